/*
 * Checks that organisation, curriculum and training-group trees and the entity lists are cut down
 * to what a user's group may see. Also checks that supervisor roles assigned for entities feed the
 * users' overviews. Start resets to the list rows and logs in, optionally as another user whose
 * password admin has set first. Tree turns parent/child rows into sorted text, so whole trees
 * compare as plain string arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using DordaDor.ThirdParty.IdeaBlade;
using Xunit;

namespace DomainModel.Tests
{
    public class ListTests
    {
        private static readonly Guid Anna = new Guid("12000000-0000-0000-0000-000000000001");
        private static readonly Guid FireSafety = new Guid("16000000-0000-0000-0000-000000000001");
        private static readonly Guid Basics = new Guid("19000000-0000-0000-0000-000000000001");

        /// <summary>The test rows, and a manager of the given user (the other one's password set by admin).</summary>
        private static DomainModelEntityManager Start(string userName = "admin")
        {
            Db.Reset("ListRows.json");
            DomainModelEntityManager em = Db.Login();
            if (userName == "admin") return em;
            // The password is set to Db.Password and saved through admin's manager before
            // Db.Login(userName) logs in with it.
            User(em, userName).SetPassword(Db.Password, em);
            EntityManagerWrapper.SaveChanges(em);
            return Db.Login(userName);
        }

        private static AppUser User(DomainModelEntityManager em, string name)
        {
            // ToList runs the query before Single, which throws unless exactly one user has the
            // name.
            return em.AppUsers.Where(u => u.Name == name).ToList().Single();
        }

        private static string[] Tree(IEnumerable<Tuple<string, string>> rows)
        {
            // A null parent marks a root and prints as "-". So (null, Sales) gives "-/Sales", and
            // (Production, Assembly) gives "Production/Assembly". The strings are then sorted.
            return rows.Select(r => (r.Item1 ?? "-") + "/" + r.Item2).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void TreesByUserGiveOnlyWhatTheUsersGroupMaySee()
        {
            DomainModelEntityManager em = Start();
            AppUser admin = AppUser.GetCurrentUser(em), viewer = User(em, "viewer");
            // The three funcs share Tree and differ only in which view's by-user query they call.
            // Each passes the user explicitly, while em stays logged in as admin.
            Func<AppUser, string[]> organisations = u => Tree(ViewOrganisationAll.GetOrganisationAllByUser(em, u).Select(r => Tuple.Create(r.ParentName, r.ChildName)));
            Func<AppUser, string[]> curricula = u => Tree(ViewCurriculumAll.GetCurriculumAllByUser(em, u).Select(r => Tuple.Create(r.ParentName, r.ChildName)));
            Func<AppUser, string[]> groups = u => Tree(ViewTrainingGroupsAll.GetTrainingGroupsAllByUser(em, u).Select(r => Tuple.Create(r.ParentName, r.ChildName)));

            Assert.Equal(new[] { "-/Production", "-/Sales", "Production/Assembly" }, organisations(admin));
            Assert.Equal(new[] { "-/Production" }, organisations(viewer));
            Assert.Equal(new[] { "-/Basics", "Basics/Advanced" }, curricula(admin));
            Assert.Equal(new[] { "-/Basics" }, curricula(viewer));
            Assert.Equal(new[] { "-/Trainings", "Trainings/Quality", "Trainings/Safety" }, groups(admin));
            // The viewer's group tree keeps the parent name Trainings in "Trainings/Safety", even
            // though the root row "-/Trainings" is not in its result.
            Assert.Equal(new[] { "Trainings/Safety" }, groups(viewer));
        }

        [Fact]
        public void EntitiesOfTheLoggedInUserAreThoseItsGroupMaySee()
        {
            DomainModelEntityManager em = Start("viewer");
            // These lists come from the logged-in viewer's manager and are compared in the order
            // they are returned.
            Assert.Equal(new[] { "Production" }, Organisation.GetOrganisationsByLoggedInUser(em, true).Select(o => o.Name));
            Assert.Equal(new[] { "Safety" }, TrainingGroup.GetTrainingGroups(em, true).Select(g => g.Name));
            Assert.Equal(new[] { "Basics" }, Curriculum.GetCurriculumsByUser(AppUser.GetCurrentUser(em)).Select(c => c.Name));
            // the procedures' lists follow the logged-in user's group as well (no trainer of the Academy)
            Assert.Equal(new[] { "Adams" }, ViewSearchPerson.GetPersonsByUser(em, Guid.Empty,
                Person.OrganisationPersonType.Undefined, "", false, true, true).Select(p => p.LastName));
            // With empty search text and a null filter, the trainer search still returns nothing
            // for the viewer.
            Assert.Empty(ViewSearchTrainer.SearchTrainers(em, "", false, null));
        }

        [Fact]
        public void RolesAssignedForEntitiesGiveTheUsersOverviews()
        {
            DomainModelEntityManager em = Start();
            Guid adminId = AppUser.GetCurrentUser(em).InternalId;
            // The Training assignment passes an extra true that the Curriculum assignment below
            // omits.
            wfRoleForEntity.AssignRoleForEntity(em, adminId, Anna, GUIDsSetupForDefaultValues.SupervisorRoleGUID, FireSafety, "Training", true);
            wfRoleForEntity.AssignRoleForEntity(em, adminId, Anna, GUIDsSetupForDefaultValues.SupervisorRoleGUID, Basics, "Curriculum");
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager fresh = Db.Fresh(em);
            // Read through a fresh manager: the training role yields its requirement version, and
            // the curriculum role yields one curriculum/training pair.
            Assert.Equal(new[] { "Fire safety" }, wfRoleForEntity.GetRequirementVersionsOverview(fresh, adminId).Select(v => v.Title));
            ViewCurriculumVersionsTrainingVersions profile = wfRoleForEntity.GetCurriculumVersionsOverview(fresh, adminId).Single();
            Assert.Equal("Basics", profile.CurriculumName);
            Assert.Equal("SAF-01", profile.TrainingID);
            // GetDefaultRole finds the assignment by role id and entity id.
            Assert.Equal(FireSafety, wfRoleForEntity.GetDefaultRole(fresh, GUIDsSetupForDefaultValues.SupervisorRoleGUID, FireSafety).EntityId);

            // the same role for the same user, person and entity is refused
            wfRoleForEntity.AssignRoleForEntity(fresh, adminId, Anna, GUIDsSetupForDefaultValues.SupervisorRoleGUID, FireSafety, "Training");
            // The duplicate is refused when it is saved, not when it is assigned. ThrowsAny
            // accepts any exception type.
            Assert.ThrowsAny<Exception>(() => EntityManagerWrapper.SaveChanges(fresh));
            // Counted through yet another fresh manager, which shows the failed save left only the
            // first two rows stored.
            Assert.Equal(2, Db.Fresh(em).GetQuery<wfRoleForEntity>().ToList().Count);
        }
    }
}
