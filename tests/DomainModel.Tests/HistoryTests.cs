/*
 * Checks the training-history and due-training queries against the rows in ListRows.json, always
 * as admin. Employee history methods and DataCatalogue methods (mostly the ones ending WithSP) are
 * compared as sorted "last name/training id" or "person: title" strings. Sorting means row order
 * does not matter, except where a test checks latest-first order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using DomainModel.Fetchers;
using DordaDor.Core;
using Xunit;

namespace DomainModel.Tests
{
    public class HistoryTests
    {
        /// <summary>
        /// Key of the employee in ListRows.json whose history is read.
        /// </summary>
        private static readonly Guid Ben = new Guid("12000000-0000-0000-0000-000000000002");

        /// <summary>
        /// Every test starts from the same rows and the same admin login.
        /// </summary>
        private static DomainModelEntityManager Start()
        {
            Db.Reset("ListRows.json");
            return Db.Login();
        }

        [Fact]
        public void EmployeeTrainingHistoryListsTheAttendedAppointmentsLatestFirst()
        {
            DomainModelEntityManager em = Start();
            Employee ben = em.Employees.Where(e => e.InternalId == Ben).ToList().Single();
#pragma warning disable 618
            // Latest first: the successful quality course comes before the failed fire-safety one.
            Assert.Equal(new[] { "Quality basics/Successful", "Fire safety/Failed" },
                ben.GetTrainingHistory(em).Select(h => h.Title + "/" + h.AppointmentStatus));
#pragma warning restore 618
            Assert.Equal(new[] { "Trainer", "Trainer" }, ben.GetTrainingHistoryWithTrainers(em).Select(h => h.TrainerLastName));
            // Within the one-year range only the QUA-01 appointment remains. Its trainers are
            // joined as "last, first".
            ViewEmployeesTrainingHistoryReport report = ben.GetTrainingHistoryReport(em, new TimeRange(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31))).Single();
            Assert.Equal("QUA-01", report.TrainingID);
            Assert.Equal(true, report.SuccessFlag);
            Assert.Equal("Trainer, Tom", report.Trainers);
        }

        [Fact]
        public void DataCatalogueListsTheAttendancesInRangeAndOfTheFilter()
        {
            DomainModelEntityManager em = Start();
            DataCatalogue catalogue = new DataCatalogue(em);
            TimeRange year2023 = new TimeRange(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            Func<IEnumerable<ViewTrainingHistoryAttendance>, string[]> names = rows => rows.Select(r => r.PersonLastName + "/" + r.TrainingIDName).OrderBy(n => n).ToArray();

            // The 2023 range yields two attendances. A null range yields all three in the rows.
            IList<ViewTrainingHistoryAttendance> in2023 = catalogue.GetAppointmentsInTimeRangeWithSP(year2023);
            Assert.Equal(new[] { "Adams/SAF-01", "Baker/SAF-01" }, names(in2023));
            Assert.Equal("Assembly", in2023.Single(r => r.PersonLastName == "Baker").OrganisationName);
            Assert.Equal(3, catalogue.GetAppointmentsInTimeRangeWithSP(null).Count);
            AppointmentStatusType successful = em.GetQuery<AppointmentStatusType>().ToList().Single(s => s.InternalId == GUIDsSetupForDefaultValues.AppointmentStatusSuccessfulGUID);
            // The seventh argument filters by appointment status. Passing only Successful keeps
            // one SAF-01 row and the QUA-01 row.
            Assert.Equal(new[] { "Adams/SAF-01", "Baker/QUA-01" }, names(catalogue.GetAppointmentsInTimeRangeWithSP(null, null, null, null, null, null, new[] { successful })));

            Organisation assembly = em.GetQuery<Organisation>().Where(o => o.Name == "Assembly").ToList().Single();
            // The organisation list narrows the history to Assembly's person, and adding the 2023
            // range narrows it further to SAF-01.
            Assert.Equal(new[] { "Baker/QUA-01", "Baker/SAF-01" }, names(catalogue.GetTrainingHistoryWithSP(null, new[] { assembly }, null, null, null, null)));
            Assert.Equal(new[] { "Baker/SAF-01" }, names(catalogue.GetTrainingHistoryWithSP(year2023, new[] { assembly }, null, null, null, null)));
            // The cast makes the call pick the overload that takes an organisation list, since a
            // bare null would not choose one.
            Assert.Equal(3, catalogue.GetTrainingHistoryWithSP(null, (IList<Organisation>)null, null, null, null, null).Count);
            // After all these calls, a fresh read finds no rows left in SPQueryIds.
            Assert.Empty(Db.Fresh(em).SPQueryIds.ToList());
        }

        [Fact]
        public void DueTrainingsCombinedByTrainingAloneOrForAPersonExpiringLater()
        {
            DomainModelEntityManager em = Start();
            DataCatalogue catalogue = new DataCatalogue(em);
            Func<IEnumerable<EmployeeTrainingsData>, string[]> rows = data => data.Select(d => d.Person.Name + ": " + d.TrainingVersion.Title).OrderBy(n => n).ToArray();
            List<Training> trainings = em.GetQuery<Training>().ToList();
            Person clark = em.GetQuery<Person>().Where(p => p.Name == "Clark").ToList().Single();
            // Sets the person's expiry 30 days ahead in this manager only. The change is not
            // saved.
            clark.ExpiryDate = DateTime.Today.AddDays(30);

            // Filtered by training SAF-01 alone, one due row remains.
            Assert.Equal(new[] { "Baker: Fire safety" }, rows(catalogue.GetDueTrainingCombineAND(null, false, null, null, null, null, trainings.Where(t => t.ID == "SAF-01").ToList())));
            // Filtered by the person alone, that person's single due training is returned.
            Assert.Equal(new[] { "Clark: Quality basics" }, rows(catalogue.GetDueTrainingCombineAND(null, false, new[] { clark }, null, null, null, null)));
            // a training nobody has due leaves nothing of the person's dues
            Assert.Empty(catalogue.GetDueTrainingCombineAND(null, false, new[] { clark }, null, null, null, trainings.Where(t => t.ID == "SAF-02").ToList()));
        }

        [Fact]
        public void AppointmentsOfADepartmentWithoutStatusFilterAreAllListed()
        {
            DomainModelEntityManager em = Start();
            Organisation assembly = em.GetQuery<Organisation>().Where(o => o.Name == "Assembly").ToList().Single();
            // With Assembly as the organisation and a null status filter, every appointment of
            // that department is listed, both successful and failed.
            IList<ViewTrainingHistoryAttendance> rows = new DataCatalogue(em).GetAppointmentsInTimeRangeWithSP(null, new[] { assembly }, null, null, null, null, null);
            Assert.Equal(new[] { "Baker/QUA-01", "Baker/SAF-01" }, rows.Select(r => r.PersonLastName + "/" + r.TrainingIDName).OrderBy(n => n));
        }
    }
}
