/*
 * Tests of the training data warehouse, each built on the rows in WarehouseRows.json. Every test
 * first calls Start, which reloads that fixture and logs in. Most tests then run a warehouse pass
 * and read its output through the catalogue and statistics classes. Reads go through Db.Fresh(em)
 * managers instead of the one that wrote the data. Results are compared as ordinally sorted
 * strings built by Names, so the order in which a query returns rows does not affect any
 * assertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DomainModel;
using IdeaBlade.EntityModel;
using SkillCon.Example;
using Xunit;

namespace DomainModel.Tests
{
    /// <summary>
    /// The data warehouse over WarehouseRows.json, as of the simulated date 1 June 2024:
    /// Eve (Production, head Hanna) needs hygiene (passed 1 May 2024, every 12 months) and safety
    /// (never attended, version from 1 Jan 2024, to be done by 31 Dec 2024, expiring 31 Jan 2025); Ed (Lab, head Hugo) needs both through the
    /// curriculum Basics and passed hygiene on 1 June 2022. Sam supervises both.
    /// </summary>
    public class WarehouseTests
    {
        /// <summary>
        /// Fixed ids of fixture rows, used both to filter queries and to check returned ids; they
        /// must match the ids in WarehouseRows.json or every lookup comes back empty.
        /// </summary>
        private static readonly Guid Production = new Guid("d0000000-0000-0000-0000-000000000101"), Lab = new Guid("d0000000-0000-0000-0000-000000000102");
        private static readonly Guid Hanna = new Guid("d0000000-0000-0000-0000-000000000201"), Sam = new Guid("d0000000-0000-0000-0000-000000000203");
        private static readonly Guid Eve = new Guid("d0000000-0000-0000-0000-000000000204"), Ed = new Guid("d0000000-0000-0000-0000-000000000205");
        private static readonly Guid Hygiene = new Guid("d0000000-0000-0000-0000-000000000401"), Basics = new Guid("d0000000-0000-0000-0000-000000000501");

        [Fact]
        public void PreCachedDueRequiredAndLatestAttendancesComeFromTheLastWarehouseRun()
        {
            DomainModelEntityManager em = Start();
            dwProcessCompleted run = ServerPass.RunWarehouse(em, TextWriter.Null);
            DomainModelEntityManager reader = Db.Fresh(em);
            DataCatalogue catalogue = new DataCatalogue(reader);
            DateTime calculated;

            // With every filter null the query returns all due rows of the run: two people times
            // two trainings gives four. The calculated time it reports must be the run's
            // CompletedOn.
            IList<dwDueTraining> all = catalogue.GetDueTrainingCombineANDPreCached(null, null, null, null, null, null, null, null, out calculated);
            Assert.Equal(run.CompletedOn, calculated);
            Assert.Equal(new[] { "Early, Eve HYG", "Early, Eve SAF", "Late, Ed HYG", "Late, Ed SAF" }, Names(all.Select(d => d.PersonFullName + " " + d.TrainingIDName)));

            // Filters by supervisor Sam, hygiene and a next-due window of 1 Jan 2020 to 1 Jun
            // 2024. Ed passed hygiene on 1 Jun 2022 and repeats every 12 months, so his row is due
            // 1 Jun 2023 17:00 and falls inside the window. Eve passed on 1 May 2024, so her row
            // falls outside it, leaving exactly one row.
            IList<dwDueTraining> overdue = catalogue.GetDueTrainingCombineANDPreCached(null, null, null, Persons(reader, Sam), null, null, Trainings(reader, Hygiene),
                new DordaDor.Core.TimeRange(new DateTime(2020, 1, 1), new DateTime(2024, 6, 1)), out calculated);
            Assert.Equal(new DateTime(2023, 6, 1, 17, 0, 0), overdue.Single().NextDue);
            Assert.Equal(Ed, overdue.Single().PersonId);
            // Reads straight from the data source, bypassing the cache, to check that the filtered
            // query leaves no SPQueryId rows behind.
            Assert.Empty(reader.GetQuery<SPQueryId>().With(QueryStrategy.DataSourceOnly).ToList());

            IList<dwDueTraining> eves;
            // Returns the same run time as the catalogue queries, and fills the out list with
            // Eve's two due trainings from that run.
            Assert.Equal(calculated, dwDueTraining.GetLastCompletedByPerson(reader, Eve, out eves, false));
            Assert.Equal(new[] { "HYG", "SAF" }, Names(eves.Select(d => d.TrainingIDName)));
            // Restricting required trainings to the Lab organisation leaves only Ed's two
            // requirements, both coming from the curriculum Basics.
            IList<dwRequiredTraining> lab = catalogue.GetRequiredTrainingPreCached(reader.GetQuery<Organisation>().Where(o => o.InternalId == Lab).ToList(), null, null, out calculated);
            Assert.True(lab.All(r => r.PersonId == Ed && r.CurriculumName == "Basics") && lab.Count == 2);
            IList<dwRequiredTraining> required;
            dwRequiredTraining.GetLastCompletedByPerson(reader, Eve, out required);
            Assert.Equal(2, required.Count);

            // Eve's latest successful hygiene attendance is reported with its stored time, 1 May
            // 2024 17:00.
            IList<dwLatestSuccessfulTraining> latest = catalogue.GetLatestAttendancesPreCached(out calculated, null, Persons(reader, Eve), null, null);
            Assert.Equal(new DateTime(2024, 5, 1, 17, 0, 0), latest.Single().LastSuccessfulAttended);
        }

        [Fact]
        public void ComplianceOfEmployeesAndRequirementsFollowsTheirDueDates()
        {
            DomainModelEntityManager em = Start();
            dwProcessCompleted run = ServerPass.RunWarehouse(em, TextWriter.Null);
            DomainModelEntityManager reader = Db.Fresh(em);
            DataCatalogue catalogue = new DataCatalogue(reader);
            DateTime asAt = new DateTime(2024, 6, 1), calculated;

            // Computing compliance as at 1 Jun 2024 returns the run's completion time and writes
            // one detail row per person and training, four in all, linked to the run id.
            Assert.Equal(run.CompletedOn, dwComplianceTrainingDetail.ComputeComplianceAllTrainings(reader, asAt));
            Assert.Equal(4, Db.Fresh(em).GetQuery<dwComplianceTrainingDetail>().Count(d => d.ProcessCompletedId == run.InternalId));

            // For hygiene, two people are required and only Ed is due, so compliance is 1 of 2,
            // that is 50.
            dwViewComplianceTraining hygiene = catalogue.GetComplianceOfRequirements(out calculated, Trainings(reader, Hygiene), asAt).Single();
            Assert.Equal(new object[] { 2, 1, 50m }, new object[] { hygiene.RequiredCount, hygiene.DueCount, hygiene.OverallCompliance });
            IList<Curriculum> basics = reader.GetQuery<Curriculum>().Where(c => c.InternalId == Basics).ToList();
            // The same curriculum gives 0 as at 1 Jun 2024 and 100 as at 1 Jan 2023, so the as-at
            // date alone decides which requirements count as due.
            Assert.Equal(0m, catalogue.GetComplianceOfRequirementsProfiles(out calculated, basics, asAt).Single().OverallCompliance);
            Assert.Equal(100m, catalogue.GetComplianceOfRequirementsProfiles(out calculated, basics, new DateTime(2023, 1, 1)).Single().OverallCompliance);
            // Eve and Ed are both passed in, but a single row comes back, for Ed as "E2": 2
            // required, 1 due, 50 percent as at 1 Dec 2023.
            dwViewComplianceCurriculumEmployee ed = catalogue.GetComplianceOfEmployeesRequirementsProfiles(out calculated, Persons(reader, Eve, Ed), null, new DateTime(2023, 12, 1)).Single();
            Assert.Equal(new object[] { "E2", 2, 1, 50m }, new object[] { ed.PersonID, ed.RequiredCount, ed.DueCount, ed.OverallCompliance });
            Assert.Equal(run.CompletedOn, calculated);

            // The simulated compliance is computed first and then read through a new catalogue on
            // a fresh manager, so the asserted counts are the ones stored by the computation.
            dwSimulatedComplianceCurriculum.ComputeSimulatedComplianceAllEmployeesAllCurriculums(reader);
            IList<dwSimulatedComplianceCurriculum> simulated = new DataCatalogue(Db.Fresh(em)).GetSimulatedComplianceEmployeesReqProfiles(Persons(reader, Eve, Ed));
            Assert.Equal(new[] { "E1 2 1 50", "E2 2 0 0" }, Names(simulated.Select(c => c.PersonID + " " + c.ExpectedCount + " " + c.ActualCount + " " + c.OverallCompliance)));
        }

        [Fact]
        public void StatisticsOfHeadsSupervisorsAndOrganisationsCountTheDueTrainings()
        {
            DomainModelEntityManager em = Start();
            dwProcessCompleted run = ServerPass.RunWarehouse(em, TextWriter.Null);
            DomainModelEntityManager reader = Db.Fresh(em);
            DataCatalogueDwStatistics statistics = new DataCatalogueDwStatistics(reader);
            dwProcessCompleted used;

            // The out run must be the latest warehouse run. Sam supervises both employees for each
            // training: hygiene has 1 of 2 due, giving 50, and safety has both due, giving 0.
            IList<dwStatisticsTraining> bySupervisor = statistics.GetTrainingStatisticsOfSupervisorsByNextDue(out used);
            Assert.Equal(run.InternalId, used.InternalId);
            Assert.Equal(new[] { "Super, Sam HYG 2 2 1 50", "Super, Sam SAF 2 2 2 0" },
                Names(bySupervisor.Select(s => s.SupervisorFullName + " " + s.TrainingIDName + " " + s.EmployeeCount + " " + s.RequiredCount + " " + s.DueCount + " " + s.SuccessPercent)));
            // Organisation statistics count due hygiene rows: Lab has Ed's one, Production has
            // none.
            Assert.Equal(new[] { "Lab HYG 1", "Production HYG 0" }, Names(statistics.GetTrainingStatisticsOfOrgsByNextDue(reader.GetQuery<TrainingType>().ToList(), out used)
                .Select(s => s.OrganisationFullPath + " " + s.TrainingIDName + " " + s.DueCount)));
            Assert.Equal(new[] { "Boss, Hugo 0", "Head, Hanna 0" }, Names(statistics.GetEmployeeStatisticsOfHeadsByNextDue(out used).Select(s => s.HeadPersonFullName + " " + s.SuccessPercent)));
            // Unlike the next-due figures above, the to-be-done view gives Hanna 100 while Hugo
            // stays at 0.
            Assert.Equal(new[] { "Boss, Hugo 0", "Head, Hanna 100" }, Names(statistics.GetEmployeeStatisticsOfHeadsByTBD(out used).Select(s => s.HeadPersonFullName + " " + s.SuccessPercent)));

            IList<dwStatisticsTraining> computed;
            Guid computedRun;
#pragma warning disable 618
            // The stored supervisor percentages must match the live figures above, 0 and 50, and
            // must come from the latest run.
            dwStatisticsTraining.GetLastComputed(reader, dwStatisticDefinitions.StatisticDefinitionType.TrainingPercentageBySupervisorOveralls, out computed, out computedRun);
            Assert.Equal(run.InternalId, computedRun);
            Assert.Equal(new decimal?[] { 0m, 50m }, computed.Select(s => s.SuccessPercent).OrderBy(p => p));
            IList<dwStatisticsEmployee> employees;
            dwStatisticsEmployee.GetLastComputed(reader, dwStatisticDefinitions.StatisticDefinitionType.EmployeePercentageByHeadOveralls, out employees, out computedRun);
#pragma warning restore 618
            Assert.Equal(2, employees.Count);
            // The query object is disposed by the using block. It selects Sam and the hygiene
            // version taken from the computed statistics, and the details list both of his
            // employees.
            using (var query = new SPQueryBySupervisorIdTrainingVersionId(reader, new[] { Sam }, new[] { computed.First(s => s.TrainingId == Hygiene).TrainingVersionId.Value }))
            {
                Assert.Equal(new[] { "Early, Eve", "Late, Ed" }, Names(dwStatisticsTraining.GetDetailSupervisorOveralls(reader, computedRun, query).Select(d => d.PersonFullName)));
            }
            // Querying by head Hanna yields her one employee's two trainings.
            using (var query = new SPQueryByHeadPersonId(reader, new[] { Hanna }))
            {
                Assert.Equal(new[] { "HYG", "SAF" }, Names(dwStatisticsEmployee.GetDetailHeadPersons(reader, computedRun, query).Select(d => d.TrainingIDName)));
            }

            IList<dwStatistic> realtime;
            // The realtime figures count, for each head, one employee with one due training.
            dwStatistic.GetLastComputedRealtime(reader, dwStatisticDefinitions.StatisticDefinitionType.EmployeePercentageByHeadOveralls, out realtime, out computedRun);
            Assert.Equal(new[] { "Boss, Hugo 1 1", "Head, Hanna 1 1" }, Names(realtime.Select(s => s.HeadPersonFullName + " " + s.EmployeeCount + " " + s.DueCount)));
            // The realtime lookup throws NotSupportedException for TrainingPercentageByEmployee.
            Assert.Throws<NotSupportedException>(() => dwStatistic.GetLastComputedRealtime(reader, dwStatisticDefinitions.StatisticDefinitionType.TrainingPercentageByEmployee, out realtime, out computedRun));
        }

        [Fact]
        public void NotificationOverviewBySupervisorListsDueTrainingsWithRemindersSent()
        {
            DomainModelEntityManager em = Start();
            dwProcessCompleted run = ServerPass.RunWarehouse(em, TextWriter.Null);
            DateTime calculated;
            // Sam's notification overview covers both employees and both trainings. Only Ed's
            // hygiene row, shown as "E2 HYG", records one reminder sent.
            IList<dwViewEmployeeNotificationOverviewBySupervisor> overview
                = dwViewEmployeeNotificationOverviewBySupervisor.GetEmployeeNotificationOverviewBySupervisor(Db.Fresh(em), Sam, out calculated);
            Assert.Equal(run.CompletedOn, calculated);
            Assert.Equal(new[] { "E1 HYG 0", "E1 SAF 0", "E2 HYG 1", "E2 SAF 0" }, Names(overview.Select(o => o.PersonId + " " + o.TrainingId + " " + o.NumberOfNotificationSent)));
            // Passing Eve, who supervises nobody, as the supervisor id gives an empty overview.
            Assert.Empty(dwViewEmployeeNotificationOverviewBySupervisor.GetEmployeeNotificationOverviewBySupervisor(Db.Fresh(em), Eve, out calculated));
        }

        [Fact]
        public void WarehouseStatusRunsAndRegisterAreKeptAndCleanedUp()
        {
            DomainModelEntityManager em = Start();
            // Before any update there is no current status.
            Assert.Null(dwEventStatus.GetCurrentStatus(em));
            dwEventStatus.CreateUpdate(em, "host1", "Info", new DateTime(2024, 6, 1), "started", 1, "Running");
            EntityManagerWrapper.SaveChanges(em);
            DomainModelEntityManager second = Db.Fresh(em);
            // A second update from another manager changes the saved status instead of adding a
            // row: one row remains and it holds host2's values.
            dwEventStatus.CreateUpdate(second, "host2", "Info", new DateTime(2024, 6, 2), "done", 2, "Idle");
            EntityManagerWrapper.SaveChanges(second);
            dwEventStatus status = dwEventStatus.GetCurrentStatus(Db.Fresh(em));
            Assert.Equal(new object[] { "host2", 2, "Idle" }, new object[] { status.EventSource, status.CurrentStatusId, status.CurrentStatusName });
            Assert.Single(Db.Fresh(em).GetQuery<dwEventStatus>().ToList());

            dwProcessCompleted older = ServerPass.RunWarehouse(em, TextWriter.Null);
            // Two runs are made so the cleanup below has an older run to remove.
            dwProcessCompleted newer = ServerPass.RunWarehouse(Db.Fresh(em), TextWriter.Null);
            Assert.Equal(newer.InternalId, dwProcessCompleted.GetLastCompleted(Db.Fresh(em), dwProcessCompleted.ProcessTypeDueTrainingsGuid).InternalId);
            // Cleanup keeps 1 due-trainings run and returns its own process row, whose type is the
            // cleanup type. Afterwards only the newer run and its four due rows remain, and the
            // older run's due rows are gone.
            dwProcessCompleted cleanup = Db.Fresh(em).dwCleanupProcessedTasks(dwProcessCompleted.ProcessTypeDueTrainingsGuid, 1).Single();
            DomainModelEntityManager reader = Db.Fresh(em);
            Assert.Equal(dwProcessCompleted.ProcessTypeCleanupGuid, dwProcessCompleted.GetLastCompleted(reader, dwProcessCompleted.ProcessTypeCleanupGuid).TypeId);
            Assert.Equal(cleanup.InternalId, dwProcessCompleted.GetLastCompleted(reader, dwProcessCompleted.ProcessTypeCleanupGuid).InternalId);
            Assert.Equal(new[] { newer.InternalId }, reader.GetQuery<dwProcessCompleted>().Where(r => r.TypeId == dwProcessCompleted.ProcessTypeDueTrainingsGuid).Select(r => r.InternalId).ToList());
            Assert.Empty(reader.GetQuery<dwDueTraining>().Where(d => d.ProcessCompletedId == older.InternalId).ToList());
            Assert.Equal(4, reader.GetQuery<dwDueTraining>().Count(d => d.ProcessCompletedId == newer.InternalId));

            // Ids of the hygiene and safety training versions in the fixture.
            Guid hygieneVersion = new Guid("d0000000-0000-0000-0000-000000000411"), safetyVersion = new Guid("d0000000-0000-0000-0000-000000000412");
            // Eve already has a hygiene register row, so it is returned with its stored date.
            Assert.Equal(new DateTime(2024, 5, 1, 17, 0, 0), dwRegisterLatestSuccessfulTraining.GetOrCreateBymployeeTrainingVersion(reader, Eve, hygieneVersion).LastSuccessfulAttended);
            // Eve has no safety register row, so a new one is created. It stays Added and unsaved
            // until SaveChanges.
            dwRegisterLatestSuccessfulTraining created = dwRegisterLatestSuccessfulTraining.GetOrCreateBymployeeTrainingVersion(reader, Eve, safetyVersion);
            Assert.Equal(EntityState.Added, created.EntityAspect.EntityState);
            EntityManagerWrapper.SaveChanges(reader);
            Assert.Equal(new DateTime(2024, 5, 1, 17, 0, 0), dwRegisterLatestSuccessfulTraining.GetLastSuccessfulDateTime(Db.Fresh(em), Eve, hygieneVersion));
            // The saved safety row has no attendance date and reads back as Defines.EmptyDate.
            Assert.Equal(DordaDor.Core.Defines.EmptyDate, dwRegisterLatestSuccessfulTraining.GetLastSuccessfulDateTime(Db.Fresh(em), Eve, safetyVersion));
            // Once saved, asking again returns that same row instead of creating another.
            Assert.Equal(created.InternalId, dwRegisterLatestSuccessfulTraining.GetOrCreateBymployeeTrainingVersion(Db.Fresh(em), Eve, safetyVersion).InternalId);
        }

        [Fact]
        public void ARegisterRowWithoutADateLeavesTheTrainingDue()
        {
            DomainModelEntityManager em = Start();
            // Creates a register row for Eve's safety version and clears its date before saving,
            // so the row exists without an attendance date.
            dwRegisterLatestSuccessfulTraining undated = dwRegisterLatestSuccessfulTraining.Create(em, Eve, new Guid("d0000000-0000-0000-0000-000000000412"));
            undated.LastSuccessfulAttended = null;
            EntityManagerWrapper.SaveChanges(em);

            ServerPass.RunWarehouse(em, TextWriter.Null);
            DateTime calculated;
            IList<dwDueTraining> dues = new DataCatalogue(Db.Fresh(em)).GetDueTrainingCombineANDPreCached(null, null, null, null, null, null, null, null, out calculated);
            // The dateless row does not count as an attendance: the run still lists all four due
            // rows, including Eve's safety.
            Assert.Equal(new[] { "Early, Eve HYG", "Early, Eve SAF", "Late, Ed HYG", "Late, Ed SAF" }, Names(dues.Select(d => d.PersonFullName + " " + d.TrainingIDName)));
        }

        [Fact]
        public void TheStartsPassExpiresAPassedTrainingAndWritesTheDueTrainingsRun()
        {
            DomainModelEntityManager em = Start();
            // 1 Feb 2025 is one day past the safety expiry of 31 Jan 2025. RunOnce receives no
            // entity manager, so the simulated date is saved before it runs.
            SysConfig.SetSimulatedSystemDate(em, new DateTime(2025, 2, 1));
            EntityManagerWrapper.SaveChanges(em);

            ServerPass.RunOnce(TextWriter.Null);
            DomainModelEntityManager reader = Db.Fresh(em);
            Assert.Equal((int)BaseEntity.EntityStatus.Expired, reader.Trainings.Single(t => t.ID == "SAF").Status);
            DateTime calculated;
            IList<dwDueTraining> dues = new DataCatalogue(reader).GetDueTrainingCombineANDPreCached(null, null, null, null, null, null, null, null, out calculated);
            // After the pass has expired safety, only the two hygiene rows remain due.
            Assert.Equal(new[] { "Early, Eve HYG", "Late, Ed HYG" }, Names(dues.Select(d => d.PersonFullName + " " + d.TrainingIDName)));
        }

        /// <summary>
        /// Loads every person, then filters in memory by id. Ids with no matching row are skipped,
        /// and no ids give an empty list.
        /// </summary>
        private static IList<Person> Persons(EntityManager em, params Guid[] ids)
        {
            return em.GetQuery<Person>().ToList().Where(p => ids.Contains(p.InternalId)).ToList();
        }

        /// <summary>
        /// Same in-memory filtering as Persons, applied to trainings.
        /// </summary>
        private static IList<Training> Trainings(EntityManager em, params Guid[] ids)
        {
            return em.GetQuery<Training>().ToList().Where(t => ids.Contains(t.InternalId)).ToList();
        }

        /// <summary>
        /// Sorts ordinally so the expected arrays can be written in a fixed order that does not
        /// depend on culture or on query order.
        /// </summary>
        private static string[] Names(IEnumerable<string> names)
        {
            return names.OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Every test calls this first, so each one starts from the same freshly loaded fixture
        /// data.
        /// </summary>
        private static DomainModelEntityManager Start()
        {
            Db.Reset("WarehouseRows.json");
            return Db.Login();
        }
    }
}
