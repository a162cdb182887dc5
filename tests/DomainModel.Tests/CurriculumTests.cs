/*
 * Tests curriculum trees, curriculum versions and the employee training requirements that follow
 * from them. Entities are built with helpers valid from a fixed start to Defines.MaxDate, saved
 * with EntityManagerWrapper.SaveChanges, then read back through Db.Fresh. The fresh manager's
 * empty cache means the assertions see stored rows, not in-memory objects. The tests cover the
 * FullName path, Move and CreateFrom, requirements following the current version,
 * permission-filtered listing and a refused delete that must leave the data intact.
 */
using System;
using System.Linq;
using DomainModel;
using DordaDor.Core;
using DordaDor.SkillCon;
using IdeaBlade.EntityModel;
using Xunit;

namespace DomainModel.Tests
{
    public class CurriculumTests
    {
        /// <summary>
        /// Key of an employee row in ReqRows.json. Only tests that load that file can find it.
        /// </summary>
        internal static readonly Guid NinaId = new Guid("e0000000-0000-0000-0000-000000000002");

        /// <summary>
        /// The id is passed to Create as its fourth argument and also set on ID. The training joins
        /// the first TrainingGroup in the manager, so First throws if the loaded rows hold no
        /// group.
        /// </summary>
        internal static Training NewTraining(DomainModelEntityManager em, string id)
        {
            Training training = Training.Create(em, "1", new TimeRange(new DateTime(2000, 1, 1), Defines.MaxDate), id, em.TrainingGroups.First());
            training.ID = id;
            return training;
        }

        /// <summary>
        /// A null parent makes a root curriculum.
        /// </summary>
        internal static Curriculum NewCurriculum(DomainModelEntityManager em, string name, Curriculum parent)
        {
            return Curriculum.Create(em, name, "1", new TimeRange(new DateTime(2000, 1, 1), Defines.MaxDate), "", parent, 0);
        }

        [Fact]
        public void CurriculumCopyKeepsTrainingsAndMoveReparents()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            Training firstAid = NewTraining(em, "FirstAid");
            Curriculum care = NewCurriculum(em, "Care", null);
            Curriculum nurses = NewCurriculum(em, "Nurses", care);
            nurses.GetCurrentVersion(em).AssignTraining(em, firstAid);
            Curriculum ward = NewCurriculum(em, "Ward", null);
            EntityManagerWrapper.SaveChanges(em);
            // FullName joins the parent names with "/": child Nurses under Care gives
            // "Care/Nurses". Reading it back from a fresh manager proves the parent link was
            // saved.
            Assert.Equal("Care/Nurses", Db.Fresh(em).Curriculums.Single(c => c.Name == "Nurses").FullName);

            // Move reparents Nurses under Ward at index 0. The copy is made afterwards and renamed
            // before saving, because two curricula named "Nurses" would make the Single at the
            // later read throw.
            Curriculum.Move(em, nurses, ward, 0);
            Curriculum copy = Curriculum.CreateFrom(em, nurses, nurses.GetCurrentVersion(em));
            copy.Name = "Nurses 2";
            // Copying a curriculum with a version that belongs to a different curriculum (Care's)
            // throws.
            Assert.Throws<SkillConException>(() => Curriculum.CreateFrom(em, nurses, care.GetCurrentVersion(em)));
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            // The copy, made after the move, also sits under Ward and keeps FirstAid from the
            // copied version.
            Assert.Equal("Ward/Nurses", read.Curriculums.Single(c => c.Name == "Nurses").FullName);
            Curriculum readCopy = read.Curriculums.Single(c => c.Name == "Nurses 2");
            Assert.Equal("Ward/Nurses 2", readCopy.FullName);
            Assert.Equal("FirstAid", readCopy.GetCurrentVersion(read).GetTrainings().Single().ID);
        }

        [Fact]
        public void EmployeeTrainingsFollowTheCurrentCurriculumVersion()
        {
            Db.Reset("ReqRows.json");
            DomainModelEntityManager em = Db.Login();
            Training firstAid = NewTraining(em, "FirstAid");
            Training hygiene = NewTraining(em, "Hygiene");
            Curriculum nurses = NewCurriculum(em, "Nurses", null);
            CurriculumVersion first = nurses.GetCurrentVersion(em);
            first.AssignTraining(em, firstAid);
            Employee nina = em.Employees.Single(e => e.InternalId == NinaId);
            // After saving, the employee holds exactly one required training, FirstAid, taken from
            // the curriculum's current version.
            nina.AssignCurriculum(em, nurses, true);
            EntityManagerWrapper.SaveChanges(em);
            Assert.Equal("FirstAid", Db.Fresh(em).Employees.Single(e => e.InternalId == NinaId).GetRelEmployeeTrainings().Single().Training.ID);

            // The first version is closed the day before start, and the second runs from start
            // (ten days ago) to MaxDate, so today falls in the second. The second version starts
            // out holding FirstAid, which is why it is removed before Hygiene is added.
            DateTime start = DateTime.Today.AddDays(-10);
            first.EffectiveTo = start.AddDays(-1);
            CurriculumVersion second = CurriculumVersion.CreateFrom(em, first, new TimeRange(start, Defines.MaxDate));
            second.RemoveTraining(firstAid);
            second.AssignTraining(em, hygiene);
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            Curriculum readNurses = read.Curriculums.Single();
            // CurrentVersion resolves to the second version after reload, because today lies in
            // its range.
            Assert.Equal(second.InternalId, readNurses.CurrentVersion.InternalId);
            Assert.Equal("Hygiene", readNurses.CurrentVersion.GetTrainings().Single().ID);
            // The employee's single requirement has switched to Hygiene and still points at the
            // same curriculum.
            RelEmployeeTraining required = read.Employees.Single(e => e.InternalId == NinaId).GetRelEmployeeTrainings().Single();
            Assert.Equal("Hygiene", required.Training.ID);
            Assert.Equal(nurses.InternalId, required.Curriculum.InternalId);
        }

        [Fact]
        public void UserWithPermissionsOnHisGroupGetsTheGroupsCurriculum()
        {
            Db.Reset("SecurityRows.json");
            DomainModelEntityManager em = Db.Login("clerk");
            // The clerk's list holds only C1, the curriculum of the clerk's group, and CanAccess
            // confirms access to it.
            Curriculum c1 = Curriculum.GetCurriculums(em).Single();
            Assert.Equal("C1", c1.Name);
            Assert.True(c1.CanAccess());
        }

        [Fact]
        public void TrainingRemovedFromTheCurrentVersionIsNoLongerRequired()
        {
            Db.Reset("ReqRows.json");
            DomainModelEntityManager em = Db.Login();
            Training firstAid = NewTraining(em, "FirstAid");
            Curriculum nurses = NewCurriculum(em, "Nurses", null);
            nurses.GetCurrentVersion(em).AssignTraining(em, firstAid);
            em.Employees.Single(e => e.InternalId == NinaId).AssignCurriculum(em, nurses, true);
            EntityManagerWrapper.SaveChanges(em);

            // Removing FirstAid from the current version and saving leaves the employee with no
            // required trainings.
            nurses.GetCurrentVersion(em).RemoveTraining(firstAid);
            EntityManagerWrapper.SaveChanges(em);

            Assert.Empty(Db.Fresh(em).Employees.Single(e => e.InternalId == NinaId).GetRelEmployeeTrainings());
        }

        [Fact]
        public void RefusedCurriculumDeleteKeepsParentLinkAndVersion()
        {
            Db.Reset("ReqRows.json");
            DomainModelEntityManager em = Db.Login();
            Training firstAid = NewTraining(em, "FirstAid");
            Curriculum care = NewCurriculum(em, "Care", null);
            Curriculum nurses = NewCurriculum(em, "Nurses", care);
            nurses.GetCurrentVersion(em).AssignTraining(em, firstAid);
            em.Employees.Single(e => e.InternalId == NinaId).AssignCurriculum(em, nurses, true);
            EntityManagerWrapper.SaveChanges(em);

            // Deleting a curriculum that is assigned to an employee throws. The save that follows
            // must not store any part of the delete, which the reads check: the curriculum is
            // still Active, its parent is still Care, and its version still holds FirstAid.
            Assert.Throws<ValidationException>(() => nurses.EntityAspect.Delete());
            EntityManagerWrapper.SaveChanges(em);

            Curriculum read = Db.Fresh(em).Curriculums.Single(c => c.Name == "Nurses");
            Assert.Equal(BaseEntity.EntityStatus.Active, read.GetEntityStatus());
            Assert.Equal("Care", read.RelCurriculumParent.Single().Parent.Name);
            Assert.Equal("FirstAid", read.CurriculumVersions.Single().GetTrainings().Single().ID);
        }
    }
}
