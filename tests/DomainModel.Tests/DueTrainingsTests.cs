/*
 * These tests compare the due and required trainings that several fetchers give over the ListRows
 * data, later with DueRows added to make Quality basics yearly. The fetchers checked are each
 * employee's detail, DueTrainings, the organisation fetchers and DataCatalogue. Rows and Dues
 * reduce every result type to sorted strings of last name and title, with the due date in Dues, so
 * lists from different types compare as plain arrays. Each fetcher gets its own Db.Fresh manager,
 * so it starts from an empty cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using DomainModel.Fetchers;
using DomainModel.Logger;
using Xunit;

namespace DomainModel.Tests
{
    public class DueTrainingsTests
    {
        private static DomainModelEntityManager Start()
        {
            Db.Reset("ListRows.json");
            return Db.Login();
        }

        /// <summary>Production (with Assembly below it) and Sales, read into the given manager.</summary>
        private static List<Organisation> Organisations(DomainModelEntityManager em)
        {
            // All organisations are loaded first and filtered by name in memory; Assembly is not
            // in the list and is only reached through fetchers that include lower organisations.
            return em.GetQuery<Organisation>().ToList().Where(o => o.Name == "Production" || o.Name == "Sales").ToList();
        }

        /// <summary>"last name: title" per row, sorted, so lists of different fetchers compare.</summary>
        private static string[] Rows(IEnumerable<Tuple<Person, string>> rows)
        {
            // Sorting ordinally makes the comparison independent of the order each fetcher
            // returns.
            return rows.Select(r => r.Item1.Name + ": " + r.Item2).OrderBy(s => s).ToArray();
        }

        private static string[] Rows(IEnumerable<EmployeeTrainingsData> data)
        {
            return Rows(data.Select(d => Tuple.Create(d.Person, d.TrainingVersion.Title)));
        }

        [Fact]
        public void DueAndRequiredTrainingsOfEveryoneAndOfOrganisationsAgreeWithEachEmployeesDetail()
        {
            DomainModelEntityManager em = Start();
            List<Employee> employees = em.Employees.ToList();
            string[] due = Rows(employees.SelectMany(e => e.TrainingsDetail.GetDueTrainings(false)));
            string[] required = Rows(employees.SelectMany(e => e.TrainingsDetail.GetAllRequiredTrainings()));
            // Adams and Baker passed one training each (the register has them); Baker failed Fire safety
            Assert.Equal(new[] { "Baker: Fire safety", "Clark: Quality basics" }, due);
            Assert.Equal(new[] { "Adams: Fire safety", "Baker: Fire safety", "Baker: Quality basics", "Clark: Quality basics" }, required);

            // everyone, with the successes of the register as DataCatalogue hands them over
            DomainModelEntityManager fresh = Db.Fresh(em);
            // This DueTrainings is given the register's successes as a dictionary read beforehand.
            Assert.Equal(due, Rows(new DueTrainings(fresh, new ProgressSender(), dwRegisterLatestSuccessfulTraining.GetAllLightAsDict(fresh)).FetchAll()));
#pragma warning disable 618
            // GetAll is marked obsolete, so warning 618 is silenced around this call alone.
            Assert.Equal(due, Rows(new DueTrainings(Db.Fresh(em)).GetAll()
                .SelectMany(d => d.m_DueVersions.Select(v => Tuple.Create(d.m_Employee.Person.Single(), v.Title)))));
#pragma warning restore 618

            // two organisations and the one below them
            fresh = Db.Fresh(em);
            // With these flags, the fetcher over Production and Sales also gives Baker, who is in
            // Assembly, so the lower organisation is included.
            Assert.Equal(due, Rows(new DueTrainingsForOrganisationsFetcher(fresh, Organisations(fresh), false).Fetch(true, true)
                .SelectMany(d => d.m_DueVersions.Select(v => Tuple.Create(d.m_Person, v.m_TrainingVersion.Title)))));
            fresh = Db.Fresh(em);
            // Each required training here has a single version, whose title is compared.
            Assert.Equal(required, Rows(new RequiredTrainingsForOrganisationsFetcher(fresh, Organisations(fresh)).Fetch(true)
                .SelectMany(r => r.m_Trainings.Select(t => Tuple.Create(r.m_Person, t.TrainingVersions.Single().Title)))));
            // every training when none is given: the dues of their own trainees (Baker is in Assembly)
            fresh = Db.Fresh(em);
            Assert.Equal(new[] { "Clark: Quality basics" }, Rows(new DueTrainingsForOrganisationsFetcher(fresh, Organisations(fresh), false).Fetch()));
        }

        [Fact]
        public void DataCatalogueGivesDueRequiredLatestAndGeneralInformationOfOrganisations()
        {
            DomainModelEntityManager em = Start();
            DataCatalogue catalogue = new DataCatalogue(em);
            List<Organisation> organisations = Organisations(em);
            IList<EmployeeTrainingsData> requireds;
            // each organisation on its own, without the ones below it
            Assert.Equal(new[] { "Clark: Quality basics" }, Rows(catalogue.GetDueTrainingByOrgs(organisations, out requireds)));
            // Without the lower organisations, Baker in Assembly is left out, leaving Adams and
            // Clark.
            Assert.Equal(new[] { "Adams: Fire safety", "Clark: Quality basics" }, Rows(catalogue.GetRequiredTraining(organisations, null, null)));
            // With every filter null, the latest attendances are the two passes the register
            // holds.
            Assert.Equal(new[] { "Adams: Fire safety", "Baker: Quality basics" }, Rows(catalogue.GetLatestAttendances(null, null, null, null)));
            Assert.Equal(new[] { "Adams", "Clark" }, catalogue.GetEmployeeGeneralInfo(organisations, null, null).Select(i => i.Person.Name).OrderBy(n => n));

            // Ordering by full name puts "Adams, Anna" first.
            AccountabilityMasterDetailRaw adams = catalogue.GetEmployeeGeneralInfoWithSP(organisations, null, null).OrderBy(i => i.PersonFullName).First();
            Assert.Equal("Adams, Anna", adams.PersonFullName);
            Assert.Equal("Production", adams.Employments.Single().EmploymentOrganisation);
            Assert.Equal("Basics", adams.Curriculums.Single().CurriculumName);
            // With no organisations given, all three employees are returned.
            Assert.Equal(3, catalogue.GetEmployeeGeneralInfoWithSP(null, null, null).Count);
            // The stored-procedure calls leave no rows behind in SPQueryIds.
            Assert.Empty(Db.Fresh(em).SPQueryIds.ToList());
        }

        /// <summary>The list rows with Quality basics yearly: Baker passed it 2024-05-10, so it is due again 2025-05-10.</summary>
        private static DomainModelEntityManager StartYearly()
        {
            Db.Reset("ListRows.json", "DueRows.json");
            return Db.Login();
        }

        private static string[] Dues(IEnumerable<EmployeeTrainingsData> data)
        {
            // The due date is printed as yyyy-MM-dd so dates compare as text.
            return data.Select(d => d.Person.Name + ": " + d.TrainingVersion.Title + " " + d.NextDue.ToString("yyyy-MM-dd")).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void DueTrainingsOfEveryoneWithoutAGivenRegisterLeaveOutPassedTrainingsUntilDueAgain()
        {
            DomainModelEntityManager em = StartYearly();
            // Baker's yearly Quality basics is due on 2025-05-10, a year after his pass, while the
            // dues with no pass show 2020-01-01 in these rows.
            Assert.Equal(new[] { "Baker: Fire safety 2020-01-01", "Baker: Quality basics 2025-05-10", "Clark: Quality basics 2020-01-01" },
                Dues(new DueTrainings(em).FetchAll()));
        }

        [Fact]
        public void DueTrainingsOfOrganisationsAreTheDuesOfTheirCurrentTrainees()
        {
            DomainModelEntityManager em = StartYearly();
            IList<EmployeeTrainingsData> required;
            List<Organisation> assembly = em.GetQuery<Organisation>().ToList().Where(o => o.Name == "Assembly").ToList();
            // Only Assembly is asked for, and its single trainee Baker has both of his dues
            // listed.
            Assert.Equal(new[] { "Baker: Fire safety 2020-01-01", "Baker: Quality basics 2025-05-10" },
                Dues(new DueTrainings(em).FetchAll(assembly, null, out required)));
        }

        [Fact]
        public void DataCatalogueGivesDueTrainingsOfEachOrganisationInARange()
        {
            DomainModelEntityManager em = StartYearly();
            IList<EmployeeTrainingsData> required;
            // Of all the dues, only 2025-05-10 falls in the 2025 range; the 2020-01-01 dues lie
            // outside it.
            Assert.Equal(new[] { "Baker: Quality basics 2025-05-10" }, Dues(new DataCatalogue(em)
                .GetDueTrainingByOrgs(em.GetQuery<Organisation>().ToList(), new DordaDor.Core.TimeRange(new DateTime(2025, 1, 1), new DateTime(2025, 12, 31)), out required)));
        }
    }
}
