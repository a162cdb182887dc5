/*
 * Builds a training catalogue. It places groups under the root group, adds versioned and
 * unversioned trainings and gives a version an attendance type and free text. It adds a frequency,
 * coverage, follow-up, prerequisite and recommendation relations and a location, then a second
 * version, and moves a group. The second test checks that a version used by an appointment cannot
 * be deleted while an unused one can, and that expiring a training marks the training and its
 * version Expired. Results are read back through Db.Fresh(em).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using DordaDor.Core;
using DordaDor.Core.DomainEntity;
using Xunit;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel.Tests
{
    public class TrainingCatalogueTests
    {
        /// <summary>
        /// The root group, found by its fixed id in GUIDsSetupForDefaultValues.
        /// </summary>
        static TrainingGroup Root(DomainModelEntityManager em)
        {
            return em.GetQuery<TrainingGroup>().Single(g => g.InternalId == GUIDsSetupForDefaultValues.RootTrainingGroupGUID);
        }

        /// <summary>
        /// Version 1 runs from a fixed start up to Defines.MaxDate and is titled with the id plus
        /// v1; the ID is set after creation.
        /// </summary>
        static Training NewTraining(DomainModelEntityManager em, TrainingGroup group, string id)
        {
            Training training = Training.Create(em, "1", new TimeRange(new DateTime(2020, 1, 1), Defines.MaxDate), id + " v1", group);
            training.ID = id;
            return training;
        }

        [Fact]
        public void CatalogueIsBuiltAndSecondVersionClosesTheFirst()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            TrainingGroup safety = TrainingGroup.Create(em, Root(em), 1);
            safety.Name = "Safety";
            TrainingGroup fire = TrainingGroup.Create(em, Root(em), 1);
            fire.Name = "Fire";
            Training basics = NewTraining(em, safety, "BASICS");
            Training extinguisher = NewTraining(em, fire, "EXT");
            // Even without versioning, the training holds exactly one version, which Single finds
            // and titles.
            Training manual = Training.CreateNoVersioning(em, "MANUAL", safety);
            manual.TrainingVersions.Single().Title = "Manual";
            TrainingVersion first = basics.TrainingVersions.Single();
            // The first attendance type of the reset rows, read back later as E-Learning.
            first.AddAttendanceType(em.GetQuery<AttendanceType>().First());
            first.SetFreeText("Wear boots");
            Frequency.Create(em, 18, 12, "yearly", basics);
            RelCoverage.Create(em, "covers", basics, manual);
            RelFollowUp.Create(em, "then", basics, extinguisher);
            RelPreRequisite.Create(em, "needs", extinguisher, basics);
            RelRecommended.Create(em, "also", extinguisher, manual);
            Location.Create(em, "Hall", "Floor 1", null, null, null, null, null);
            EntityManagerWrapper.SaveChanges(em);

            // Activation happens in a second save, after the version was stored.
            first.InstanceState = (int)InstanceStateTypes.Active;
            EntityManagerWrapper.SaveChanges(em);

            // Position 2 under Safety; read back, Fire's parent through SubGroupsParent is Safety.
            TrainingGroup.Move(em, fire, safety, 2);
            // Built from first, whose attendance type is later found on the new version. First is
            // closed at the last second before the new start, while the new version runs to
            // Defines.MaxDate. VersionInUseId stays on first.
            TrainingVersion second = TrainingVersion.CreateFrom(em, first, new TimeRange(new DateTime(2024, 1, 1), Defines.MaxDate));
            second.Version = "2";
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            Training readBasics = read.GetQuery<Training>().Single(t => t.ID == "BASICS");
            var versions = readBasics.TrainingVersions.OrderBy(v => v.EffectiveFrom).ToList();
            Assert.Equal(new DateTime(2023, 12, 31, 23, 59, 59), versions[0].EffectiveTo);
            Assert.Equal(versions[0].InternalId, readBasics.VersionInUseId);
            Assert.Equal(Defines.MaxDate, versions[1].EffectiveTo);
            Assert.Equal("E-Learning", versions[1].GetAttendanceTypes().Single().Name);
            // The free text stays on the first version.
            Assert.Equal("Wear boots", versions[0].GetFreeText());
            Assert.Equal(12, readBasics.GetFrequencies(false).Single().FrequencyInMonths);
            Assert.Equal("MANUAL", readBasics.RelCoverageChildren.Single().Child.ID);
            Assert.Equal("Safety", read.GetQuery<TrainingGroup>().Single(g => g.Name == "Fire").SubGroupsParent.Single().Parent.Name);
            Assert.Equal("Hall", read.GetQuery<Location>().Single().Name1);
        }
    
        [Fact]
        public void VersionInUseCannotBeDeletedAndExpiryUpdatesStatus()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            Training training = NewTraining(em, Root(em), "FORKLIFT");
            TrainingVersion first = training.TrainingVersions.Single();
            AttendanceType elearning = em.GetQuery<AttendanceType>().First();
            first.AddAttendanceType(elearning);
            EntityManagerWrapper.SaveChanges(em);
            // Activated without a save, then a later second version is added in the same unsaved
            // batch.
            first.InstanceState = (int)InstanceStateTypes.Active;
            TrainingVersion second = TrainingVersion.Create(em, training, "2", new TimeRange(new DateTime(2022, 1, 1), Defines.MaxDate), "FORKLIFT v2");
            Appointment appointment = Appointment.Create(em, new DateTime(2021, 5, 3, 9, 0, 0), new DateTime(2021, 5, 3, 17, 0, 0), false, "yard");
            IList<RelAppointmentTrainingVersion> scheduled;
            appointment.AssignTrainingVersion(em, first, elearning, out scheduled);
            EntityManagerWrapper.SaveChanges(em);

            // The refusal message mentions the appointment that uses the first version.
            Assert.Contains("appointment", Assert.Throws<ValidationException>(() => first.EntityAspect.Delete()).Message);
            // With no appointment, the second version deletes; read back, its row remains with
            // status Deleted.
            second.EntityAspect.Delete();
            // Expiry in the past sets Expired on the training and on its first version after
            // saving.
            training.ExpiryDate = DateTime.Today.AddDays(-1);
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            Training readTraining = read.GetQuery<Training>().Single(t => t.ID == "FORKLIFT");
            Assert.Equal((int)BaseEntity.EntityStatus.Expired, readTraining.Status);
            Assert.Equal((int)BaseEntity.EntityStatus.Expired, read.GetQuery<TrainingVersion>().Single(v => v.InternalId == first.InternalId).Status);
            Assert.Equal((int)BaseEntity.EntityStatus.Deleted, read.GetQuery<TrainingVersion>().Single(v => v.InternalId == second.InternalId).Status);
        }
    }
}
