/*
 * Tests Organisation as a tree of units. The operations covered are building units from
 * slash-separated paths, moving them under another unit or to the root, renaming under restricted
 * rights, listing trainees, recording heads and ending employments, and refusing deletes. Each
 * test calls Db.Reset, sometimes with a row file, then Db.Login. It saves through
 * EntityManagerWrapper.SaveChanges and then checks entities from Db.Fresh(em) rather than the ones
 * it changed. What a test creates is saved before it is moved, renamed or deleted.
 */
using System;
using System.Linq;
using DomainModel;
using DordaDor.Core;
using DordaDor.Core.Permission;
using Xunit;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel.Tests
{
    public class OrganisationTests
    {
        /// <summary>
        /// Id of a unit held in OrgRows.json; the delete test expects it to have effective
        /// employments.
        /// </summary>
        static readonly Guid PlantId = new Guid("c0000000-0000-0000-0000-000000000001");

        [Fact]
        public void CreateFromFullPathBuildsTreeAndMoveReparents()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            // Missing ancestors are created along the path. This call yields Head, Head/Sales and
            // Head/Sales/North, and the next call reuses Head and adds only Head/Support, which is
            // why exactly four paths are asserted.
            Organisation north = Organisation.CreateFromFullPath(em, "Department", "Head/Sales/North");
            Organisation support = Organisation.CreateFromFullPath(em, "Department", "Head/Support");
            EntityManagerWrapper.SaveChanges(em);

            // Position 0 under Support. After saving, North's path becomes Head/Support/North
            // while Head/Sales remains.
            Organisation.Move(em, north, support, 0);
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            var orgs = read.GetQuery<Organisation>().ToList();
            // Sorting the paths makes the comparison independent of the order the query returns
            // rows.
            Assert.Equal(new[] { "Head", "Head/Sales", "Head/Support", "Head/Support/North" }, orgs.Select(o => o.FullPath).OrderBy(p => p));
            Assert.Equal("Support", orgs.Single(o => o.Name == "North").Parent.Name);
        }

        [Fact]
        public void RenameByUserWithoutRightsOnTheParentsKeepsTheFullPath()
        {
            // The row file must hold a group named Clerks and a user clerk, both looked up below.
            Db.Reset("SecurityRows.json");
            DomainModelEntityManager em = Db.Login();
            Organisation north = Organisation.CreateFromFullPath(em, "Department", "Head/Sales/North");
            // The grant is on North only, not on its ancestors Head and Head/Sales.
            em.AppUsers.OfType<AppUserGroup>().Single(g => g.Name == "Clerks").AddEntityPermission(north, EntityPermission.View | EntityPermission.Update, ContainmentPermission.View);
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager clerk = Db.Login("clerk");
            // North is fetched through the clerk's own manager, so both the rename and its save
            // happen under the clerk's login.
            clerk.GetQuery<Organisation>().Single(o => o.InternalId == north.InternalId).Name = "Nord";
            EntityManagerWrapper.SaveChanges(clerk);

            // Head/Sales/Nord shows the ancestor names are kept although the clerk holds no rights
            // on them.
            Assert.Equal("Head/Sales/Nord", Db.Fresh(em).GetQuery<Organisation>().Single(o => o.InternalId == north.InternalId).FullName);
        }

        [Fact]
        public void GetAllTraineesGivesOnlyThisOrganisationsTrainees()
        {
            Db.Reset("SecurityRows.json");
            DomainModelEntityManager em = Db.Login();
            Organisation granted = em.GetQuery<Organisation>().Single(o => o.ID == "Granted");
            // Only Inside is expected, so trainees of the other units in the row file are left
            // out.
            Assert.Equal(new[] { "Inside" }, granted.GetAllTrainees().Select(p => p.Name));
        }

        [Fact]
        public void HeadTrainerAndEmploymentEndAreSaved()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            Organisation sales = Organisation.CreateFromFullPath(em, "Department", "Sales");
            Person boss = Person.Create(em, true, Salutation.GetMr(em), null);
            boss.ID = "B1"; boss.Name = "Boss";
            Person teacher = Person.Create(em, false, Salutation.GetMs(em), null);
            teacher.ID = "T1"; teacher.Name = "Teacher";
            // One Employment is made for the boss; the delete test finds it with Single on
            // PersonId.
            sales.AssignHead(boss);
            Institution school = Institution.Create(em, "S", "School", InstitutionType.GetInstTypeTrainingOrg(em), null, 0);
            Employment teaching = school.AddTrainer(teacher);
            EntityManagerWrapper.SaveChanges(em);

            // An end 30 days ahead is stored as the last second of that day. For today D,
            // EffectiveTo becomes D+31 minus one second, i.e. 23:59:59 on D+30.
            sales.EndEmployment(teaching, DateTime.Today.AddDays(30));
            // An end before EffectiveFrom throws, and the readback shows the earlier valid end is
            // what gets saved.
            Assert.Throws<ValidationException>(() => sales.EndEmployment(teaching, teaching.EffectiveFrom.AddDays(-1)));
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            Organisation readSales = read.GetQuery<Organisation>().Single(o => o.Name == "Sales");
            Assert.Equal("Boss", readSales.HeadPerson.Name);
            Employment readTeaching = read.GetQuery<Employment>().Single(e => e.InternalId == teaching.InternalId);
            Assert.Equal("School", readTeaching.Organisation.Name);
            Assert.Equal(GUIDsSetupForDefaultValues.TrainerRoleGUID, readTeaching.RoleInOrganisationId);
            Assert.Equal(DateTime.Today.AddDays(31).AddSeconds(-1), readTeaching.EffectiveTo);
        }

        [Fact]
        public void DeletingTheHeadEmploymentOfAnExpiredHeadClearsTheHead()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            Organisation sales = Organisation.CreateFromFullPath(em, "Department", "Sales");
            Person boss = Person.Create(em, true, Salutation.GetMr(em), null);
            boss.ID = "B1"; boss.Name = "Boss";
            sales.AssignHead(boss);
            EntityManagerWrapper.SaveChanges(em);

            boss.ExpiryDate = DateTime.Today.AddDays(-1);
            // Runs before any save, so the head is cleared by the delete itself.
            em.GetQuery<Employment>().Single(e => e.PersonId == boss.InternalId).EntityAspect.Delete();
            Assert.True(BaseEntity.IsNullEntity(sales.HeadPerson));
        }

        [Fact]
        public void DeletingOrganisationWithSubUnitsOrTraineesIsRefused()
        {
            Db.Reset("OrgRows.json");
            DomainModelEntityManager em = Db.Login();
            // Gives Head a saved child, which is what makes its delete fail.
            Organisation sales = Organisation.CreateFromFullPath(em, "Department", "Head/Sales");
            EntityManagerWrapper.SaveChanges(em);
            Organisation head = sales.Parent;
            Organisation plant = em.GetQuery<Organisation>().Single(o => o.InternalId == PlantId);

            // The messages name the reason: Children for Head, effective employments for the plant
            // unit from the row file.
            Assert.Contains("Children", Assert.Throws<ValidationException>(() => head.EntityAspect.Delete()).Message);
            Assert.Contains("effective employments", Assert.Throws<ValidationException>(() => plant.EntityAspect.Delete()).Message);
            // Both refused deletes leave nothing pending in em.
            Assert.False(em.HasChanges());
        }

        [Fact]
        public void MoveToNullTargetMakesRoot()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            Organisation north = Organisation.CreateFromFullPath(em, "Department", "Head/North");
            EntityManagerWrapper.SaveChanges(em);

            // A null target makes North a root, so its FullPath drops the Head prefix and is just
            // North.
            Organisation.Move(em, north, null, 0);
            EntityManagerWrapper.SaveChanges(em);

            Organisation readNorth = Db.Fresh(em).GetQuery<Organisation>().Single(o => o.Name == "North");
            Assert.Equal("North", readNorth.FullPath);
        }
    }
}
