/*
 * xUnit tests of how versions of trainings and curriculums, and employments, are dated,
 * calculated, validated and looked up. Each test resets the database from VersioningRows.json,
 * logs in, builds entities through the helper builders and saves them. It then reads them back
 * through Db.Fresh and asserts what the version calculators, the time-range validators, the save
 * path and the in-effect lookups return. The helpers share the fixed 2030 dates and the root group
 * id, and SaveRefusal rejects the pending changes after each refused save so the next case starts
 * from the saved state.
 */
using System;
using System.Linq;
using DomainModel;
using DordaDor.Core;
using DordaDor.Core.DomainEntity;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using ValidationException = DordaDor.SkillCon.ValidationException;
using Xunit;

namespace DomainModel.Tests
{
    public class VersioningTests
    {
        /// <summary>
        /// Jan, Jun30 and Jul bound the two versions built by TwoVersionTraining and
        /// TwoVersionCurriculum: version 1 runs Jan 1–Jun 30 2030 and version 2 runs from Jul 1 to
        /// Defines.MaxDate. Later tests also expect Jul to be the current date used for versions
        /// after the reset.
        /// </summary>
        private static readonly DateTime Jan = new DateTime(2030, 1, 1), Jun30 = new DateTime(2030, 6, 30), Jul = new DateTime(2030, 7, 1);
        /// <summary>
        /// Id of the training group every built training is attached to; First throws if the reset
        /// rows lack a group with this id.
        /// </summary>
        private static readonly Guid RootGroup = new Guid("6f097b1b-be83-4273-99e3-ab2307af4f19");

        /// <summary>A saved training with versions Jan–Jun and an open one from Jul.</summary>
        private static Training TwoVersionTraining(DomainModelEntityManager em)
        {
            TrainingGroup group = em.TrainingGroups.Where(g => g.InternalId == RootGroup).First();
            Training training = Training.Create(em, "1", new TimeRange(Jan, Jun30), "First", group);
            // Gives each built training a distinct ID: "T-" followed by the first 8 hex digits of
            // a new Guid.
            training.ID = "T-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Only the first version is set to Approved here; the second keeps whatever state
            // Create gives it.
            training.TrainingVersions.First().InstanceState = (int)InstanceStateTypes.Approved;
            // The open-ended version 2, which the calculators either build past or end when
            // auto-end is requested.
            TrainingVersion.Create(em, training, "2", new TimeRange(Jul, Defines.MaxDate), "Second");
            // Saved before returning so callers can read the training back through Db.Fresh by its
            // InternalId.
            EntityManagerWrapper.SaveChanges(em);
            return training;
        }

        /// <summary>A saved curriculum with versions Jan–Jun and an open one from Jul.</summary>
        private static Curriculum TwoVersionCurriculum(DomainModelEntityManager em)
        {
            // The first version (Jan 1–Jun 30) comes from Curriculum.Create itself; the ID gets
            // the same random suffix as the training's.
            Curriculum curriculum = Curriculum.Create(em, "C-" + Guid.NewGuid().ToString("N").Substring(0, 8), "1", new TimeRange(Jan, Jun30), "", null, 0);
            CurriculumVersion.Create(em, curriculum, "2", new TimeRange(Jul, Defines.MaxDate));
            EntityManagerWrapper.SaveChanges(em);
            return curriculum;
        }

        [Fact]
        public void VersionCalculatorSuggestsRangeAfterTheVersions()
        {
            // Reset before login so the test sees only the rows of the file plus what it builds.
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            Guid id = TwoVersionTraining(em).InternalId;
            // The count of 2 confirms that both versions were saved and read back.
            Training training = Db.Fresh(em).Trainings.Where(t => t.InternalId == id).First();
            Assert.Equal(2, training.TrainingVersions.Count);
            Guid cid = TwoVersionCurriculum(em).InternalId;
            Curriculum curriculum = Db.Fresh(em).Curriculums.Where(c => c.InternalId == cid).First();

            // Within the first version, and from before the open version into it (open-ended too).
            foreach (TimeRange wanted in new[] { R(3, 1, 4, 30), R(5, 1, 8, 1), new TimeRange(new DateTime(2030, 5, 1), Defines.MaxDate) })
            {
#pragma warning disable CS0612
                foreach (BaseVersionCalculator calculator in new BaseVersionCalculator[] {
                    new VersionCalculatorForTraining(training, new TimeRange(wanted.Start, wanted.End)),
                    new VersionCalculator(training, new TimeRange(wanted.Start, wanted.End)),
                    new VersionCalculatorCurriculum(curriculum, new TimeRange(wanted.Start, wanted.End)) })
#pragma warning restore CS0612
                {
                    TimeRange range = calculator.Calculate();
                    Assert.Equal(Jul.AddDays(1), range.Start);
                    Assert.Equal(Defines.MaxDate, range.End);
                }
            }
        }

        [Fact]
        public void VersionCalculatorsTakeAnOpenRangeFromBeforeTheFirstVersion()
        {
            Training training;
            Curriculum curriculum;
            ReadTwoVersionTrainingAndCurriculum(out training, out curriculum);
            DateTime dec = new DateTime(2029, 12, 1);

#pragma warning disable CS0612
            // Dec 1 2029 lies before version 1. The training calculators still move the start to
            // Jul 2, while the curriculum calculator ends the range on Dec 31 2029, the day before
            // version 1 starts.
            Assert.Equal(Jul.AddDays(1), new VersionCalculatorForTraining(training, new TimeRange(dec, Defines.MaxDate)).Calculate().Start);
            Assert.Equal(Jul.AddDays(1), new VersionCalculator(training, new TimeRange(dec, Defines.MaxDate)).Calculate().Start);
#pragma warning restore CS0612
            Assert.Equal(new DateTime(2029, 12, 31), new VersionCalculatorCurriculum(curriculum, new TimeRange(dec, Defines.MaxDate)).Calculate().End);
        }

        [Fact]
        public void CurriculumCalculatorEndsTheOpenVersionOrRefusesWhenItWouldCoverIt()
        {
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            Guid cid = TwoVersionCurriculum(em).InternalId;
            DomainModelEntityManager fresh = Db.Fresh(em);
            Curriculum curriculum = fresh.Curriculums.Where(c => c.InternalId == cid).First();

            // Jul 1–Jul 10 starts on the open version's own first day, so even with auto-end
            // requested the calculator is expected to throw CalculationException instead of
            // returning a range.
            VersionCalculatorCurriculum calculator = new VersionCalculatorCurriculum(curriculum, new TimeRange(Jul, Jul.AddDays(9)));
            calculator.AutoUpdateFlag = VersionCalculatorBase.AutoUpdate.AutoEndLastEndlessVersionRequested;
            Assert.Throws<CalculationException>(() => calculator.Calculate());

            // Aug 1–10 starts after the open version's first day. With auto-end requested the
            // range keeps its start, takes Defines.MaxDate as its end, and the flag turns from
            // Requested to Done.
            calculator = new VersionCalculatorCurriculum(curriculum, new TimeRange(new DateTime(2030, 8, 1), new DateTime(2030, 8, 10)));
            calculator.AutoUpdateFlag = VersionCalculatorBase.AutoUpdate.AutoEndLastEndlessVersionRequested;
            TimeRange range = calculator.Calculate();
            Assert.Equal(new DateTime(2030, 8, 1), range.Start);
            Assert.Equal(Defines.MaxDate, range.End);
            Assert.Equal(VersionCalculatorBase.AutoUpdate.AutoEndLastEndlessVersionDone, calculator.AutoUpdateFlag);
            // Version 3 is saved on the same fresh manager the curriculum was read into.
            CurriculumVersion.Create(fresh, curriculum, "3", range);
            EntityManagerWrapper.SaveChanges(fresh);

            // Ordered by EffectiveFrom so indices 0, 1 and 2 are the Jan, Jul and Aug versions.
            var versions = Db.Fresh(em).Curriculums.Where(c => c.InternalId == cid).First().CurriculumVersions.OrderBy(v => v.EffectiveFrom).ToList();
            Assert.Equal(3, versions.Count);
            // The open version now ends on Jul 31, the day before the new version's Aug 1 start;
            // .Date compares the day only.
            Assert.Equal(new DateTime(2030, 7, 31), versions[1].EffectiveTo.Date);
            Assert.Equal(new DateTime(2030, 8, 1), versions[2].EffectiveFrom);
        }

        [Fact]
        public void CalculatorsEndTheFollowingOpenVersionWhenAskedSoTheRangeFits()
        {
            Training training;
            Curriculum curriculum;
            DomainModelEntityManager fresh = ReadTwoVersionTrainingAndCurriculum(out training, out curriculum);

            // Wanted inside the first version: the walk meets the open version that follows it.
#pragma warning disable CS0612, CS0618
            VersionCalculator old = new VersionCalculator(training, R(3, 1, 4, 30));
            // Same flag on the obsolete training calculator. The wanted range lies inside version
            // 1, and the flag is expected to come back as Done, so the open version that follows
            // has been ended.
            old.AutoUpdateFlag = VersionCalculator.AutoUpdate.AutoEndLastEndlessVersionRequested;
            TimeRange range = old.Calculate();
            Assert.Equal(VersionCalculator.AutoUpdate.AutoEndLastEndlessVersionDone, old.AutoUpdateFlag);
            // The calculated range must be accepted by the time-range validator run against the
            // manager the training was read into.
            Assert.True(new VersionTimeRangeValidator(range, training, fresh).Valid());
#pragma warning restore CS0612, CS0618
            // Version 3 is created with the Inactive state, as the Apr version in GappedVersions
            // is.
            TrainingVersion.Create(fresh, training, "3", range, "Third").InstanceState = (int)InstanceStateTypes.Inactive;

            VersionCalculatorCurriculum calculator = new VersionCalculatorCurriculum(curriculum, R(3, 1, 4, 30));
            calculator.AutoUpdateFlag = VersionCalculatorBase.AutoUpdate.AutoEndLastEndlessVersionRequested;
            // Expected start is Jul 2, so the new curriculum version begins the day after version
            // 2's start.
            TimeRange crange = calculator.Calculate();
            Assert.Equal(Jul.AddDays(1), crange.Start);
            Assert.Equal(VersionCalculatorBase.AutoUpdate.AutoEndLastEndlessVersionDone, calculator.AutoUpdateFlag);
            // A null refusal means the validator accepted the calculated range.
            Assert.Null(Refusal(new VersionTimeRangeValidatorCurriculum(crange, curriculum, fresh)));
            CurriculumVersion.Create(fresh, curriculum, "3", crange);
            EntityManagerWrapper.SaveChanges(fresh);

            DomainModelEntityManager read = Db.Fresh(fresh);
            // After the save both versions 2 end on Jul 1, their own start day, so each covers a
            // single day before the new version 3.
            Assert.Equal(Jul, read.Trainings.Where(t => t.InternalId == training.InternalId).First().TrainingVersions.Where(v => v.Version == "2").First().EffectiveTo.Date);
            Assert.Equal(Jul, read.Curriculums.Where(c => c.InternalId == curriculum.InternalId).First().CurriculumVersions.Where(v => v.Version == "2").First().EffectiveTo.Date);
        }

        /// <summary>A two-version training and curriculum, read back into a fresh manager.</summary>
        private static DomainModelEntityManager ReadTwoVersionTrainingAndCurriculum(out Training training, out Curriculum curriculum)
        {
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            Guid id = TwoVersionTraining(em).InternalId;
            Guid cid = TwoVersionCurriculum(em).InternalId;
            // The fresh manager is returned so callers can create and save further versions on the
            // manager the entities were read into.
            DomainModelEntityManager read = Db.Fresh(em);
            training = read.Trainings.Where(t => t.InternalId == id).First();
            curriculum = read.Curriculums.Where(c => c.InternalId == cid).First();
            return read;
        }

        /// <summary>
        /// Builds a range within one year, 2030 unless y is given; for example R(3, 1, 4, 30) is
        /// 2030-03-01 to 2030-04-30.
        /// </summary>
        private static TimeRange R(int m1, int d1, int m2, int d2, int y = 2030)
        {
            return new TimeRange(new DateTime(y, m1, d1), new DateTime(y, m2, d2));
        }

        /// <summary>The validator's message, or null when it accepts the range.</summary>
        private static string Refusal(VersionTimeRangeValidatorBase validator)
        {
            // ErrorMessage is read only when Valid returned false.
            return validator.Valid() ? null : validator.ErrorMessage;
        }

        /// <summary>The message of the refused save; the refused changes are dropped.</summary>
        private static string SaveRefusal(DomainModelEntityManager em)
        {
            // Assert.Throws needs exactly the SkillCon ValidationException type named by the alias
            // above; any other outcome fails the test.
            string message = Assert.Throws<ValidationException>(() => EntityManagerWrapper.SaveChanges(em)).Message;
            // Dropping the refused changes keeps the bad entity from staying pending, where it
            // would be saved again and refuse every later save in the test.
            em.RejectChanges();
            return message;
        }

        /// <summary>A saved training and curriculum, each with versions Jan–Feb, Apr and Jun–Dec 2030.</summary>
        private static void GappedVersions(DomainModelEntityManager em, out Training training, out Curriculum curriculum)
        {
            TrainingGroup group = em.TrainingGroups.Where(g => g.InternalId == RootGroup).First();
            // The training and the curriculum share the same three ranges: Jan 1–Feb 28, Apr 1–Apr
            // 30 and Jun 1–Dec 31 2030. Mar and May are gaps, and the total span is Jan 1–Dec 31.
            training = Training.Create(em, "1", R(1, 1, 2, 28), "Jan", group);
            training.ID = "T-gaps";
            training.TrainingVersions.First().InstanceState = (int)InstanceStateTypes.Approved;
            TrainingVersion.Create(em, training, "2", R(4, 1, 4, 30), "Apr").InstanceState = (int)InstanceStateTypes.Inactive;
            TrainingVersion.Create(em, training, "3", R(6, 1, 12, 31), "Jun");
            curriculum = Curriculum.Create(em, "C-gaps", "1", R(1, 1, 2, 28), "", null, 0);
            CurriculumVersion.Create(em, curriculum, "2", R(4, 1, 4, 30));
            CurriculumVersion.Create(em, curriculum, "3", R(6, 1, 12, 31));
            EntityManagerWrapper.SaveChanges(em);
        }

        /// <summary>The department Sales, the person P1 "Super" and the supervisor role, unsaved.</summary>
        private static RoleInOrganisation SalesSupervisor(DomainModelEntityManager em, out Organisation org, out Person person)
        {
            // Nothing here is saved; callers add employments and save.
            org = Organisation.CreateFromFullPath(em, "Department", "Sales");
            person = Person.Create(em, true, Salutation.GetMr(em), null);
            person.ID = "P1"; person.Name = "Super";
            // The supervisor role is looked up by its fixed id; First throws if it is absent.
            return em.GetQuery<RoleInOrganisation>().Where(r => r.InternalId == GUIDsSetupForDefaultValues.SupervisorRoleGUID).First();
        }

        [Fact]
        public void TimeRangeValidatorsRefuseBeyondOverlapAndGapAndAcceptAFit()
        {
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            GappedVersions(em, out Training training, out Curriculum curriculum);
            DomainModelEntityManager read = Db.Fresh(em);
            training = read.Trainings.Where(t => t.InternalId == training.InternalId).First();
            curriculum = read.Curriculums.Where(c => c.InternalId == curriculum.InternalId).First();

            // The same five cases run against the training validator and the curriculum validator,
            // which are expected to give the same messages.
            Func<TimeRange, string>[] validators =
            {
                r => Refusal(new VersionTimeRangeValidatorTraining(r, training, read)),
                r => Refusal(new VersionTimeRangeValidatorCurriculum(r, curriculum, read)),
            };
            foreach (Func<TimeRange, string> refusal in validators)
            {
                // Dec 1 2029–Jan 31 2031 encloses the whole Jan 1–Dec 31 2030 span.
                Assert.StartsWith("Time Range 2029-12-01 - 2031-01-31 is beyond or equals the total time range", refusal(new TimeRange(new DateTime(2029, 12, 1), new DateTime(2031, 1, 31))));
                // Feb 1 falls inside version 1 (Jan 1–Feb 28), so the start is refused even though
                // Mar 15 lies in the gap.
                Assert.StartsWith("Start Date of time range 2030-02-01 - 2030-03-15 conflicts", refusal(R(2, 1, 3, 15)));
                // Mar 1 lies in the gap but Apr 15 falls inside the Apr version, so the end is
                // refused.
                Assert.StartsWith("End Date of time range 2030-03-01 - 2030-04-15 conflicts", refusal(R(3, 1, 4, 15)));
                // Mar 1 and May 15 both lie in gaps, yet the range covers the whole Apr version.
                Assert.StartsWith("Time Range of version 2030-03-01 - 2030-05-15 is beyond the existing time range of version", refusal(R(3, 1, 5, 15)));
                // Mar 1–Mar 20 lies wholly in the Mar gap and is accepted.
                Assert.Null(refusal(R(3, 1, 3, 20)));
            }
        }

        [Fact]
        public void SavingAVersionOrEmploymentRefusesOverlapGapAndBeyondAndSavesAFit()
        {
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            GappedVersions(em, out Training training, out Curriculum curriculum);
            RoleInOrganisation supervisor = SalesSupervisor(em, out Organisation org, out Person person);
            // The employments get the same three gapped ranges so the save path is checked by the
            // same overlap, gap and beyond rules.
            foreach (TimeRange range in new[] { R(1, 1, 2, 28), R(4, 1, 4, 30), R(6, 1, 12, 31) })
            {
                Employment.Create(em, org, person, supervisor, range);
            }
            EntityManagerWrapper.SaveChanges(em);

            // Each refused create is paired with SaveRefusal, which rejects the change before the
            // next case.
            TrainingVersion.Create(em, training, "x", new TimeRange(new DateTime(2029, 12, 1), new DateTime(2031, 1, 31)), "x").InstanceState = (int)InstanceStateTypes.Inactive;
            Assert.Contains("is beyond or equals the total time range period of all versions", SaveRefusal(em));
            TrainingVersion.Create(em, training, "x", R(2, 1, 3, 15), "x").InstanceState = (int)InstanceStateTypes.Inactive;
            Assert.Contains("conflicts with one or more existing versions", SaveRefusal(em));
            CurriculumVersion.Create(em, curriculum, "x", R(3, 1, 5, 15));
            Assert.Contains("is beyond the existing time range of version", SaveRefusal(em));
            Employment.Create(em, org, person, supervisor, R(2, 1, 3, 15));
            // Employments are refused with their own wording, "Start Date of employment" and "Time
            // Range of employment", for the same overlap and cover cases as versions.
            Assert.StartsWith("Start Date of employment", SaveRefusal(em));
            Employment.Create(em, org, person, supervisor, R(3, 1, 5, 15));
            Assert.StartsWith("Time Range of employment", SaveRefusal(em));

            // The three Mar 1–Mar 20 fits are saved together in one SaveChanges.
            TrainingVersion.Create(em, training, "4", R(3, 1, 3, 20), "Mar").InstanceState = (int)InstanceStateTypes.Inactive;
            CurriculumVersion.Create(em, curriculum, "4", R(3, 1, 3, 20));
            Employment.Create(em, org, person, supervisor, R(3, 1, 3, 20));
            EntityManagerWrapper.SaveChanges(em);
            DomainModelEntityManager read = Db.Fresh(em);
            Assert.Equal(4, read.Trainings.Where(t => t.InternalId == training.InternalId).First().TrainingVersions.Count);
            Assert.Equal(4, read.Curriculums.Where(c => c.InternalId == curriculum.InternalId).First().CurriculumVersions.Count);
            // Four employments: the three from setup plus the Mar fit.
            Assert.Equal(4, read.GetQuery<Employment>().Where(e => e.PersonId == person.InternalId).ToList().Count);
        }

        [Fact]
        public void ARangeFromTheLastGapOverTheLastVersionIsRefused()
        {
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            GappedVersions(em, out Training training, out Curriculum curriculum);
            RoleInOrganisation supervisor = SalesSupervisor(em, out Organisation org, out Person person);
            // Only two employments here, so for them the gap runs from Mar 1 to May 31.
            Employment.Create(em, org, person, supervisor, R(1, 1, 2, 28));
            Employment.Create(em, org, person, supervisor, R(6, 1, 12, 31));
            EntityManagerWrapper.SaveChanges(em);
            DomainModelEntityManager read = Db.Fresh(em);
            Training readTraining = read.Trainings.Where(t => t.InternalId == training.InternalId).First();
            Curriculum readCurriculum = read.Curriculums.Where(c => c.InternalId == curriculum.InternalId).First();
            // May 1 2030–Jan 31 2031 starts in the gap before the last version and covers all of
            // it, ending after it.
            TimeRange overLast = new TimeRange(new DateTime(2030, 5, 1), new DateTime(2031, 1, 31));

            Assert.StartsWith("Time Range of version 2030-05-01 - 2031-01-31 is beyond the existing time range of version", Refusal(new VersionTimeRangeValidatorTraining(overLast, readTraining, read)));
            Assert.StartsWith("Time Range of version 2030-05-01 - 2031-01-31 is beyond the existing time range of version", Refusal(new VersionTimeRangeValidatorCurriculum(overLast, readCurriculum, read)));
            // A range starting Jan 1 2031, after the last version's end, is accepted even though
            // it is open-ended.
            Assert.Null(Refusal(new VersionTimeRangeValidatorCurriculum(new TimeRange(new DateTime(2031, 1, 1), Defines.MaxDate), readCurriculum, read)));
            // Created on em with the curriculum built there, not the read-back one, so the refusal
            // comes from the save path of that manager.
            CurriculumVersion.Create(em, curriculum, "x", new TimeRange(overLast.Start, overLast.End));
            Assert.Contains("is beyond the existing time range of version", SaveRefusal(em));
            Employment.Create(em, org, person, supervisor, new TimeRange(overLast.Start, overLast.End));
            Assert.StartsWith("Time Range of employment", SaveRefusal(em));
        }

        [Fact]
        public void ASavedCurriculumVersionIsCheckedAgainWhenItsEffectivityChanges()
        {
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            Curriculum curriculum = Curriculum.Create(em, "C-again", "1", R(1, 1, 2, 28), "", null, 0);
            CurriculumVersion second = CurriculumVersion.Create(em, curriculum, "2", R(4, 1, 4, 30));
            EntityManagerWrapper.SaveChanges(em);

            // Moving the saved Apr version's start to Feb 1 puts it inside version 1 (Jan 1–Feb
            // 28), so the save checks it again and refuses.
            second.Effectivity = R(2, 1, 4, 30);
            Assert.StartsWith("Start Date of version", SaveRefusal(em));
        }

        [Fact]
        public void VersionsInEffectFollowTheSimulatedDateAndLeadTime()
        {
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            Guid id = TwoVersionTraining(em).InternalId;
            Guid cid = TwoVersionCurriculum(em).InternalId;
            RoleInOrganisation supervisor = SalesSupervisor(em, out Organisation org, out Person person);
            // One employment ended a year ago, and one started a month ago and ends today.
            Employment.Create(em, org, person, supervisor, new TimeRange(DateTime.Today.AddYears(-2), DateTime.Today.AddYears(-1)));
            Guid endsToday = Employment.Create(em, org, person, supervisor, new TimeRange(DateTime.Today.AddMonths(-1), DateTime.Today)).InternalId;
            EntityManagerWrapper.SaveChanges(em);
            DomainModelEntityManager read = Db.Fresh(em);

            // Employments are in effect on the real clock, to the end of their last day.
            Person readPerson = read.GetQuery<Person>().Where(p => p.InternalId == person.InternalId).First();
            // Employments follow the real clock, so the one ending today is still the current one.
            Assert.Equal(endsToday, readPerson.VersionableEmployment.CurrentEmployment(supervisor).InternalId);
            // The employment that ended a year ago is not counted, leaving exactly one.
            Assert.Single(readPerson.VersionableEmployment.CurrentEmployments(supervisor));

            Training training = read.Trainings.Where(t => t.InternalId == id).First();
            TrainingVersion first = training.TrainingVersions.Where(v => v.Version == "1").First();
            TrainingVersion second = training.TrainingVersions.Where(v => v.Version == "2").First();

            // Versions, unlike employments, are expected to use Jul as their current date rather
            // than DateTime.Today.
            Assert.Equal(Jul, training.CurrentDateTime);
            // On Jul 1 the open version 2 is in effect.
            Assert.Same(second, training.Current);
            Assert.Same(first, training.GetVersionAt(new DateTime(2030, 3, 1)));
            // Jun 30 lies inside version 1, so the time point decides, even though version 2 is
            // later in the Jun 1–Jul 31 range.
            Assert.Same(first, training.GetVersionAtTimePointOrLatestInRange(new DateTime(2030, 6, 30), R(6, 1, 7, 31)));
            // With Defines.EmptyDate as time point, the latest version in the range, version 2, is
            // returned.
            Assert.Same(second, training.GetVersionAtTimePointOrLatestInRange(Defines.EmptyDate, R(6, 1, 7, 31)));
            // Jan 1 2029 matches no version, so every version in the range is returned, latest
            // first.
            Assert.Equal(new[] { second, first }, training.GetVersionAtTimePointOrAllInRange(new DateTime(2029, 1, 1), R(6, 1, 7, 31)));
            TimeRange lead = SysConfig.GetVersionLeadTimeRange(read);
            Assert.Equal(Jul, lead.Start);
            // The lead-time window runs from the current date, Jul 1, to 30 days later, Jul 31.
            Assert.Equal(Jul.AddDays(30), lead.End);

            // Three weeks earlier the lead time window reaches from the first version into the second.
            SysConfig.SetSimulatedSystemDate(read, new DateTime(2030, 6, 10));
            Curriculum curriculum = read.Curriculums.Where(c => c.InternalId == cid).First();
            // GetCurrentVersion follows the simulated date, Jun 10, which lies in version 1.
            Assert.Equal("1", curriculum.GetCurrentVersion().Version);
            // Both versions overlap the Jun 10–Jul 10 window; sorted so the check does not rely on
            // their returned order.
            Assert.Equal(new[] { "1", "2" }, curriculum.Versionable.GetVersionsInLeadTime(out lead).Select(v => v.Version).OrderBy(v => v));
            Assert.Equal(new DateTime(2030, 7, 10), lead.End);
            // The latest version touching the window is version 2.
            Assert.Equal("2", curriculum.Versionable.GetLatestInLeadTime(out lead).Version);
            // Versionable.Current is taken at the date set in CurrentDateTime; here it is set to
            // the simulated Jun 10, which gives version 1.
            curriculum.Versionable.CurrentDateTime = SysConfig.GetCurrentDate(read);
            Assert.Equal("1", curriculum.Versionable.Current.Version);
        }
}
}
