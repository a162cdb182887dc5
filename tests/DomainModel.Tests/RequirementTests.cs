/*
 * Covers requirement ids and an employee's training requirements. ReqIdConfig.GenerateNextId
 * builds an id from prefix, zero-padded counter and suffix, replacing the type merge field in the
 * prefix. The second test gives one employee trainings, a curriculum, a not-required training and
 * a required count, and sets due and manual dates. It then copies everything to another employee
 * and removes it from the first, checking each step on freshly read employees.
 */
using System;
using System.Linq;
using DomainModel;
using DordaDor.Core;
using DordaDor.SkillCon;
using Xunit;

namespace DomainModel.Tests
{
    public class RequirementTests
    {
        [Fact]
        public void GenerateNextIdGivesPrefixPaddedNumberAndSuffix()
        {
            Db.Reset();
            DomainModelEntityManager em = Db.Login();
            // With the reset rows, the counter 1 comes out as REQ-00001, padded to five digits.
            Assert.Equal("REQ-00001", ReqIdConfig.GenerateNextId(em, null));

            ReqIdConfig config = ReqIdConfig.GetReqIdConfig(em);
            config.IdPrefix = "[TYPE]-";
            config.IdSuffix = "/A";
            config.NoOfDigits = 3;
            config.NextNo = 42;
            EntityManagerWrapper.SaveChanges(em);
            // Trace: the stored merge field matches [TYPE] in the prefix, so it becomes GMP. Then
            // 42 is padded to NoOfDigits 3 as 042 and the suffix /A is appended, giving GMP-042/A.
            // Passing null makes the call read the saved config through the fresh manager.
            Assert.Equal("GMP-042/A", ReqIdConfig.GenerateNextId(Db.Fresh(em), null, true, "GMP"));
            // the merge field is optional
            config.ReqTypeMergeField = "";
            // With no merge field set, nothing is replaced and [TYPE]- stays literally. The
            // changed config is passed directly, unsaved.
            Assert.Equal("[TYPE]-042/A", ReqIdConfig.GenerateNextId(em, config, true, "GMP"));

            config.NextNo = 1000;
            // NextNo 1000 needs four digits while NoOfDigits is 3, so the call throws.
            Assert.Throws<ValidationException>(() => ReqIdConfig.GenerateNextId(em, config));
        }

        static readonly Guid OlafId = new Guid("e0000000-0000-0000-0000-000000000004");

        /// <summary>
        /// Looks the employee up by id through Db.Fresh(em) instead of em.
        /// </summary>
        static Employee Read(DomainModelEntityManager em, Guid id)
        {
            return Db.Fresh(em).Employees.Single(e => e.InternalId == id);
        }

        [Fact]
        public void AssignedRequirementsAreReadBackAndCopied()
        {
            Db.Reset("ReqRows.json");
            DomainModelEntityManager em = Db.Login();
            Training firstAid = CurriculumTests.NewTraining(em, "FirstAid");
            Training hygiene = CurriculumTests.NewTraining(em, "Hygiene");
            Training fire = CurriculumTests.NewTraining(em, "Fire");
            Curriculum nurses = CurriculumTests.NewCurriculum(em, "Nurses", null);
            // Hygiene reaches the employee only through the curriculum's current version.
            nurses.GetCurrentVersion(em).AssignTraining(em, hygiene);
            EntityManagerWrapper.SaveChanges(em);

            Employee nina = em.Employees.Single(e => e.InternalId == CurriculumTests.NinaId);
            nina.AssignTraining(em, firstAid);
            nina.AssignCurriculum(em, nurses, true);
            nina.AddNotRequiredTraining(fire);
            nina.AddTrainingRequiredCount(firstAid, 2);
            EntityManagerWrapper.SaveChanges(em);
            DateTime due = DateTime.Today.AddDays(30);
            // Hygiene came from Nurses, so its due date is set per curriculum. Fire, which is not
            // in Nurses, is refused for the same call below.
            nina.SetToBeDone(nurses, hygiene, due);
            nina.SetManualNextAttendance(firstAid, due.AddDays(1));
            Assert.Throws<ValidationException>(() => nina.SetToBeDone(nurses, fire, due));
            // A second assignment of FirstAid, this time with dates, is refused.
            Assert.Throws<ValidationException>(() => nina.AssignTraining(em, firstAid, due, due));
            EntityManagerWrapper.SaveChanges(em);

            Employee readNina = Read(em, CurriculumTests.NinaId);
            var required = readNina.GetRelEmployeeTrainings().ToDictionary(r => r.Training.ID);
            // Fire is absent here because it is recorded under RelNotRequiredTrainings.
            Assert.Equal(new[] { "FirstAid", "Hygiene" }, required.Keys.OrderBy(k => k));
            Assert.Equal(due, required["Hygiene"].ToBeDoneDate);
            Assert.Equal(nurses.InternalId, required["Hygiene"].CurriculumId);
            Assert.Equal(due.AddDays(1), required["FirstAid"].ManualNextAttendance);
            Assert.Equal("Fire", readNina.RelNotRequiredTrainings.Single().Training.ID);
            Assert.Equal(2, readNina.RelEmployeeTrainingRequiredCounts.Single().RequiredAttendanceCount);

            Employee olaf = em.Employees.Single(e => e.InternalId == OlafId);
            // The copy is made before Nina's assignments are removed and survives that removal.
            // Olaf keeps Nurses with Hygiene tied to it, FirstAid without a curriculum, Fire as
            // not required and the count 2.
            olaf.CopyRequiredTrainingAssignment(em, nina, true);
            nina.RemoveTraining(firstAid);
            nina.RemoveCurriculum(nurses);
            EntityManagerWrapper.SaveChanges(em);

            // Removing FirstAid and Nurses leaves nothing; Hygiene goes with its curriculum.
            Assert.Empty(Read(em, CurriculumTests.NinaId).GetRelEmployeeTrainings());
            Employee readOlaf = Read(em, OlafId);
            Assert.Equal("Nurses", readOlaf.GetCurriculums().Single().Name);
            Assert.Equal("Hygiene", readOlaf.GetRelEmployeeTrainings().Single(r => r.CurriculumId == nurses.InternalId).Training.ID);
            Assert.Contains(readOlaf.GetRelEmployeeTrainings(), r => r.Training.ID == "FirstAid" && r.CurriculumId == null);
            Assert.Equal("Fire", readOlaf.RelNotRequiredTrainings.Single().Training.ID);
            Assert.Equal(2, readOlaf.RelEmployeeTrainingRequiredCounts.Single().RequiredAttendanceCount);
        }
    }
}
