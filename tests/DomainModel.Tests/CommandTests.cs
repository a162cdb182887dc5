/*
 * Checks that a command's IsPermitable answer follows the permissions that the logged-in user's
 * group holds in SecurityRows.json. Each test resets the in-memory data source, logs in, loads
 * entities by fixed keys through Get, binds each entity to a new command and asks IsPermitable
 * through Permitable. For the clerk user, edits are expected on granted entities, while deletes
 * and creates are refused, and nothing is allowed on entities outside the grant. The second test
 * changes a stored permission with the admin manager and saves it before the clerk logs in, so
 * that the clerk's new session reads the changed row.
 */
using System;
using System.Linq;
using DomainModel;
using DomainModel.Commands;
using Xunit;

namespace DomainModel.Tests
{
    public class CommandTests
    {
        /// <summary>
        /// Loads every row of type T into memory and picks the one whose KeyId matches. Single
        /// throws if the key is missing or occurs twice, so a fixture row that failed to load
        /// breaks the test here rather than at an assertion.
        /// </summary>
        private static T Get<T>(DomainModelEntityManager em, string id) where T : BaseEntity
        {
            return em.GetQuery<T>().ToList().Single(e => e.KeyId == new Guid(id));
        }

        /// <summary>
        /// The entity must be bound before IsPermitable is asked, because the answer depends on
        /// that entity. The target lambda lets each caller choose the binding: TheEntity,
        /// TheContainmentEntity or SetEntity.
        /// </summary>
        private static bool Permitable<T>(T command, Action<T> target) where T : EntityCommand
        {
            target(command);
            return command.IsPermitable();
        }

        [Fact]
        public void CommandsArePermitableAsTheUsersPermissionsAllow()
        {
            // SecurityRows.json is loaded on top of the default and test rows and defines the
            // clerk's group and its grants. Resetting first means no other test's saves can leak
            // into this one.
            Db.Reset("SecurityRows.json");
            DomainModelEntityManager em = Db.Login("clerk");
            Organisation granted = Get<Organisation>(em, "b0000000-0000-0000-0000-000000000001");
            Organisation other = Get<Organisation>(em, "b0000000-0000-0000-0000-000000000002");
            Person inside = Get<Person>(em, "b0000000-0000-0000-0000-000000000051");
            Person outside = Get<Person>(em, "b0000000-0000-0000-0000-000000000053");
            TrainingGroup group = Get<TrainingGroup>(em, "b0000000-0000-0000-0000-000000000061");
            Training training = Get<Training>(em, "b0000000-0000-0000-0000-000000000063");
            Training foreign = Get<Training>(em, "b0000000-0000-0000-0000-000000000064");
            Curriculum curriculum = Get<Curriculum>(em, "b0000000-0000-0000-0000-000000000071");

            // On the granted organisation, Edit passes but Delete fails. On the other
            // organisation, even Edit fails.
            Assert.True(Permitable(new EditOrganisation(em), c => c.TheEntity = granted));
            Assert.False(Permitable(new DeleteOrganisation(em), c => c.TheEntity = granted));
            Assert.False(Permitable(new EditOrganisation(em), c => c.TheEntity = other));
            // Create is asked with no entity bound, and the clerk is still refused.
            Assert.False(new CreateOrganisation(em).IsPermitable());
            // Employee commands bind to the person as the containment entity, so the containment
            // grant decides: the person inside is editable, the person outside is not.
            Assert.True(Permitable(new EditEmployee(em), c => c.TheContainmentEntity = inside));
            Assert.False(Permitable(new DeleteEmployee(em), c => c.TheContainmentEntity = inside));
            Assert.False(Permitable(new EditEmployee(em), c => c.TheContainmentEntity = outside));
            Assert.True(Permitable(new EditTrainingGroup(em), c => c.TheEntity = group));
            Assert.False(Permitable(new DeleteTrainingGroup(em), c => c.TheEntity = group));
            Assert.True(Permitable(new EditTraining(em), c => c.TheContainmentEntity = training));
            Assert.False(Permitable(new CreateTraining(em), c => c.TheContainmentEntity = training));
            Assert.False(Permitable(new EditTraining(em), c => c.TheContainmentEntity = foreign));
            // Curriculum commands are bound through SetEntity rather than through a property.
            Assert.True(Permitable(new EditCurriculum(em), c => c.SetEntity(curriculum)));
            Assert.False(Permitable(new DeleteCurriculum(em), c => c.SetEntity(curriculum)));
            Assert.True(EditIntegratedData.UserIsPermitted(em));

            // The admin gets a separate manager, and the organisation is fetched through that
            // manager. In that session, deleting the organisation the clerk could not even edit is
            // permitted.
            DomainModelEntityManager admin = Db.Login();
            Assert.True(Permitable(new DeleteOrganisation(admin), c => c.TheEntity = Get<Organisation>(admin, "b0000000-0000-0000-0000-000000000002")));
            Assert.True(EditIntegratedData.UserIsPermitted(admin));
        }

        [Fact]
        public void CurriculumTrainingDeleteNeedsTheDeleteRight()
        {
            Db.Reset("SecurityRows.json");
            DomainModelEntityManager admin = Db.Login();
            // Creating a curriculum version that runs to Defines.MaxDate and assigning training
            // …063 to it ties that training to the curriculum, which the CurriculaTraining
            // commands then check against.
            CurriculumVersion.Create(admin, Get<Curriculum>(admin, "b0000000-0000-0000-0000-000000000071"), new DordaDor.Core.TimeRange(new DateTime(2000, 1, 1), DordaDor.Core.Defines.MaxDate))
                .AssignTraining(admin, Get<Training>(admin, "b0000000-0000-0000-0000-000000000063"));
            // The permission row's ContainmentAccessControl is set to 3 and saved with the admin
            // manager before the clerk logs in. Only a login made after this save sees the value.
            Get<AppUserPermission>(admin, "b0000000-0000-0000-0000-000000000072").ContainmentAccessControl = 3;
            EntityManagerWrapper.SaveChanges(admin);

            DomainModelEntityManager em = Db.Login("clerk");
            Training training = Get<Training>(em, "b0000000-0000-0000-0000-000000000063");
            // With that value, the clerk may edit the curriculum's training but not delete it.
            Assert.True(Permitable(new EditCurriculaTraining(em), c => c.TheContainmentEntity = training));
            Assert.False(Permitable(new DeleteCurriculaTraining(em), c => c.TheContainmentEntity = training));
        }
    }
}
