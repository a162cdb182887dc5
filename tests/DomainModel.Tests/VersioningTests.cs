using System;
using System.Linq;
using DomainModel;
using DordaDor.Core;
using DordaDor.Core.DomainEntity;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using Xunit;

namespace DomainModel.Tests
{
    public class VersioningTests
    {
        private static readonly DateTime Jan = new DateTime(2030, 1, 1), Jun30 = new DateTime(2030, 6, 30), Jul = new DateTime(2030, 7, 1);
        private static readonly Guid RootGroup = new Guid("6f097b1b-be83-4273-99e3-ab2307af4f19");

        /// <summary>A saved training with versions Jan–Jun and an open one from Jul.</summary>
        private static Training TwoVersionTraining(DomainModelEntityManager em)
        {
            TrainingGroup group = em.TrainingGroups.Where(g => g.InternalId == RootGroup).First();
            Training training = Training.Create(em, "1", new TimeRange(Jan, Jun30), "First", group);
            training.ID = "T-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            training.TrainingVersions.First().InstanceState = (int)InstanceStateTypes.Approved;
            TrainingVersion.Create(em, training, "2", new TimeRange(Jul, Defines.MaxDate), "Second");
            EntityManagerWrapper.SaveChanges(em);
            return training;
        }

        /// <summary>A saved curriculum with versions Jan–Jun and an open one from Jul.</summary>
        private static Curriculum TwoVersionCurriculum(DomainModelEntityManager em)
        {
            Curriculum curriculum = Curriculum.Create(em, "C-" + Guid.NewGuid().ToString("N").Substring(0, 8), "1", new TimeRange(Jan, Jun30), "", null, 0);
            CurriculumVersion.Create(em, curriculum, "2", new TimeRange(Jul, Defines.MaxDate));
            EntityManagerWrapper.SaveChanges(em);
            return curriculum;
        }

        [Fact]
        public void VersionCalculatorSuggestsRangeAfterTheVersions()
        {
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            Guid id = TwoVersionTraining(em).InternalId;
            Training training = Db.Fresh(em).Trainings.Where(t => t.InternalId == id).First();
            Assert.Equal(2, training.TrainingVersions.Count);

            TimeRange wanted = new TimeRange(new DateTime(2030, 3, 1), new DateTime(2030, 4, 30));
            TimeRange range = new VersionCalculatorForTraining(training, wanted).Calculate();
            Assert.Equal(Jul.AddDays(1), range.Start);
            Assert.Equal(Defines.MaxDate, range.End);
#pragma warning disable CS0612
            range = new VersionCalculator(training, new TimeRange(new DateTime(2030, 3, 1), new DateTime(2030, 4, 30))).Calculate();
#pragma warning restore CS0612
            Assert.Equal(Jul.AddDays(1), range.Start);

            Guid cid = TwoVersionCurriculum(em).InternalId;
            Curriculum curriculum = Db.Fresh(em).Curriculums.Where(c => c.InternalId == cid).First();
            range = new VersionCalculatorCurriculum(curriculum, new TimeRange(new DateTime(2030, 3, 1), new DateTime(2030, 4, 30))).Calculate();
            Assert.Equal(Jul.AddDays(1), range.Start);
            Assert.Equal(Defines.MaxDate, range.End);
        }

        [Fact]
        public void CurriculumCalculatorEndsTheOpenVersionOrRefusesWhenItWouldCoverIt()
        {
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            Guid cid = TwoVersionCurriculum(em).InternalId;
            DomainModelEntityManager fresh = Db.Fresh(em);
            Curriculum curriculum = fresh.Curriculums.Where(c => c.InternalId == cid).First();

            VersionCalculatorCurriculum calculator = new VersionCalculatorCurriculum(curriculum, new TimeRange(Jul, Jul.AddDays(9)));
            calculator.AutoUpdateFlag = VersionCalculatorBase.AutoUpdate.AutoEndLastEndlessVersionRequested;
            Assert.Throws<CalculationException>(() => calculator.Calculate());

            calculator = new VersionCalculatorCurriculum(curriculum, new TimeRange(new DateTime(2030, 8, 1), new DateTime(2030, 8, 10)));
            calculator.AutoUpdateFlag = VersionCalculatorBase.AutoUpdate.AutoEndLastEndlessVersionRequested;
            TimeRange range = calculator.Calculate();
            Assert.Equal(new DateTime(2030, 8, 1), range.Start);
            Assert.Equal(Defines.MaxDate, range.End);
            Assert.Equal(VersionCalculatorBase.AutoUpdate.AutoEndLastEndlessVersionDone, calculator.AutoUpdateFlag);
            CurriculumVersion.Create(fresh, curriculum, "3", range);
            EntityManagerWrapper.SaveChanges(fresh);

            var versions = Db.Fresh(em).Curriculums.Where(c => c.InternalId == cid).First().CurriculumVersions.OrderBy(v => v.EffectiveFrom).ToList();
            Assert.Equal(3, versions.Count);
            Assert.Equal(new DateTime(2030, 7, 31), versions[1].EffectiveTo.Date);
            Assert.Equal(new DateTime(2030, 8, 1), versions[2].EffectiveFrom);
        }
    }
}
