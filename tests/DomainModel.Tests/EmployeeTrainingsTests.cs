/*
 * Checks how an employee's training detail sorts five yearly trainings into the required, actually
 * required, successful, unsuccessful and due lists. Yearly builds each training with a single
 * version, and Attend books an appointment of that version for the employee with a chosen status.
 * The test saves everything and reads the employee back through Db.Fresh. It compares sorted
 * training IDs, so the order of each list never matters. Due dates are judged against SysConfig's
 * current date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using DomainModel.Fetchers;
using DordaDor.Core;
using DordaDor.Core.DomainEntity;
using DordaDor.ThirdParty.IdeaBlade;
using Xunit;

namespace DomainModel.Tests
{
    public class EmployeeTrainingsTests
    {
        /// <summary>
        /// Id of the employee who gets every assignment and attendance. The versioning rows must
        /// hold exactly one employee with it, or Single throws.
        /// </summary>
        private static readonly Guid EmmaId = new Guid("f0000000-0000-0000-0000-000000000002");

        /// <summary>A yearly training with one version from 2000 on.</summary>
        private static Training Yearly(DomainModelEntityManager em, string id)
        {
            // The training is valid from a fixed start up to Defines.MaxDate, so every appointment
            // day the test uses falls inside the range of its single version.
            Training training = Training.Create(em, "1", new TimeRange(new DateTime(2000, 1, 1), Defines.MaxDate), id, em.TrainingGroups.First());
            training.ID = id;
            // Attaches the repetition rule. The due assertions below show its effect: a successful
            // attendance makes the training due again one year after that attendance ended.
            Frequency.Create(em, 0, 12, "yearly", training);
            // Single() relies on Create having made exactly one version. The first AttendanceType
            // is added here, and Attend passes that same type when it assigns the version.
            training.TrainingVersions.Single().AddAttendanceType(em.GetQuery<AttendanceType>().First());
            return training;
        }

        /// <summary>An appointment of the training's version on the day, attended by the employee with the status.</summary>
        private static void Attend(DomainModelEntityManager em, Training training, DateTime day, Employee employee, AppointmentStatusType status)
        {
            // The appointment runs from 09:00 to 17:00 on the given day. The 17:00 end is what
            // GetLastAppointmentFor and NextDue report later.
            Appointment appointment = Appointment.Create(em, day.AddHours(9), day.AddHours(17), false, training.ID);
            IList<RelAppointmentTrainingVersion> scheduled;
            appointment.AssignTrainingVersion(em, training.TrainingVersions.Single(), em.GetQuery<AttendanceType>().First(), out scheduled);
            appointment.AssignEmployee(em, employee, status);
        }

        [Fact]
        public void YearlyTrainingAttendedThirteenMonthsAgoIsDueAndLastMonthIsNot()
        {
            Db.Reset("VersioningRows.json");
            DomainModelEntityManager em = Db.Login();
            Employee emma = em.Employees.Single(e => e.InternalId == EmmaId);
            Training old = Yearly(em, "OLD"), recent = Yearly(em, "RECENT"), failed = Yearly(em, "FAILED"), never = Yearly(em, "NEVER"), once = Yearly(em, "ONCE");
            // The new trainings are saved before their versions are set Active and assigned to the
            // employee.
            EntityManagerWrapper.SaveChanges(em);
            foreach (Training training in new[] { old, recent, failed, never, once })
            {
                training.TrainingVersions.Single().InstanceState = (int)InstanceStateTypes.Active;
                emma.AssignTraining(em, training);
            }
            // ONCE requires only one attendance, and its successful appointment below meets that.
            emma.AddTrainingRequiredCount(once, 1);
            // OLD's successful attendance lies more than a year before RECENT's. FAILED gets the
            // failed status, and NEVER gets no appointment at all.
            Attend(em, old, new DateTime(2029, 6, 1), emma, AppointmentStatusType.GetSuccessful(em));
            Attend(em, recent, new DateTime(2030, 6, 1), emma, AppointmentStatusType.GetSuccessful(em));
            Attend(em, once, new DateTime(2030, 6, 15), emma, AppointmentStatusType.GetSuccessful(em));
            Attend(em, failed, new DateTime(2030, 5, 1), emma, AppointmentStatusType.GetFailed(em));
            EntityManagerWrapper.SaveChanges(em);

            // Reads back through Db.Fresh(em), so the asserted lists come from the saved rows.
            Employee read = Db.Fresh(em).Employees.Single(e => e.InternalId == EmmaId);
            DateTime today = SysConfig.GetCurrentDate(read.EntityAspect.EntityManager);
            EmployeeTrainingsDetail detail = read.TrainingsDetail;
            // Maps each entry to its training ID and sorts the IDs, so an input of RECENT, OLD
            // gives OLD, RECENT.
            Func<IEnumerable<EmployeeTrainingsData>, IEnumerable<string>> ids = list => list.Select(d => d.TrainingVersion.Training.ID).OrderBy(id => id);
            Assert.Equal(new[] { "FAILED", "NEVER", "OLD", "ONCE", "RECENT" }, ids(detail.GetAllRequiredTrainings()));
            // ONCE's required count of one attendance is met: it is no longer an actual requirement, nor due.
            Assert.Equal(new[] { "FAILED", "NEVER", "OLD", "RECENT" }, ids(detail.GetActualRequiredTrainings()));
            // The successful and unsuccessful lists split by the status passed to Attend. ONCE
            // stays among the successful trainings although it is no longer required.
            Assert.Equal(new[] { "OLD", "ONCE", "RECENT" }, ids(detail.GetAppointmentTrainingSuccessful()));
            Assert.Equal(new[] { "FAILED" }, ids(detail.GetAppointmentTrainingsUnSuccessful()));
            Assert.Equal(new[] { "OLD", "ONCE", "RECENT" }, read.GetAppointmentTrainingsSuccessful().Select(v => v.Training.ID).OrderBy(id => id));
            Assert.Equal("FAILED", read.GetAppointmentTrainingsUnSuccessful().Single().Training.ID);
            // One appointment per Attend call gives four; NEVER has none.
            Assert.Equal(4, read.GetAppointmentTrainings().Count);
            TrainingVersion oldVersion = read.GetAppointmentTrainingsSuccessful().Single(v => v.Training.ID == "OLD");
            Assert.Equal(new DateTime(2029, 6, 1, 17, 0, 0), read.GetLastAppointmentFor(oldVersion).EndDateTime);

            // Keyed by training ID. ToDictionary throws if a training appears twice, so this also
            // checks that each due training is listed once. ONCE is absent from the due list.
            Dictionary<string, DateTime> due = detail.GetDueTrainings(false).ToDictionary(d => d.TrainingVersion.Training.ID, d => d.NextDue);
            Assert.Equal(new[] { "FAILED", "NEVER", "OLD", "RECENT" }, due.Keys.OrderBy(id => id));
            Assert.True(due["OLD"] <= today);
            Assert.True(due["RECENT"] > today);
            // RECENT's next due time is the 17:00 end of its attendance, moved exactly one year
            // later.
            Assert.Equal(new DateTime(2031, 6, 1, 17, 0, 0), due["RECENT"]);
            // A training that was never attended is already due.
            Assert.True(due["NEVER"] <= today);
        }
    }
}
