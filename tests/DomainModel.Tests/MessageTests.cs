/*
 * Drives appointments, attendance statuses, training expiry, version activation, the simulated
 * system date, employments and deletes through saves. It then reads back the rows those saves
 * maintain: training attendance, latest successful training, required attendance counts, statuses,
 * versions in use and permissions. The first three tests start from SaveAppointment's appointment.
 * Each later step changes the same in-memory entities through em and saves again, while every
 * check reads through Db.Fresh(em).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using DordaDor.Core;
using DordaDor.Core.DomainEntity;
using DordaDor.ThirdParty.IdeaBlade;
using Xunit;

namespace DomainModel.Tests
{
    /// <summary>The data-maintenance messages in pseudo mode: they run inside the saves that raise them.</summary>
    public class MessageTests
    {
        /// <summary>
        /// Used both as the employee id in SaveAppointment and as the Person id in the employment
        /// test.
        /// </summary>
        internal static readonly Guid EmployeeId = new Guid("b1000000-0000-0000-0000-000000000002");
        static readonly Guid TrainingId = new Guid("b1000000-0000-0000-0000-000000000005");
        static readonly Guid VersionId = new Guid("b1000000-0000-0000-0000-000000000006");
        /// <summary>
        /// Status ids are matched against AppointmentStatusType.InternalId; ELearning is matched
        /// against AttendanceType.InternalId.
        /// </summary>
        internal static readonly Guid Scheduled = new Guid("42a3fd7a-4ca2-4fed-89b3-6edd901f94fb");
        internal static readonly Guid Successful = new Guid("8d7be35b-f715-49b4-8b10-c1afc834b347");
        static readonly Guid Failed = new Guid("1f2783c7-139a-4c6f-8694-e9387506d9e8");
        static readonly Guid ELearning = new Guid("d0f562dc-bad8-49a4-a836-d537194a06ab");

        /// <summary>An appointment with the test version and the test employee in the given status, saved.</summary>
        internal static Appointment SaveAppointment(DomainModelEntityManager em, Guid statusId)
        {
            // A fixed one-day appointment. Its EndDateTime is what the latest-successful register
            // stores.
            Appointment appt = Appointment.Create(em, new DateTime(2020, 5, 4, 9, 0, 0), new DateTime(2020, 5, 4, 17, 0, 0), false, "course");
            IList<RelAppointmentTrainingVersion> versions;
            appt.AssignTrainingVersion(em, em.TrainingVersions.First(v => v.InternalId == VersionId), em.GetQuery<AttendanceType>().First(a => a.InternalId == ELearning), out versions);
            appt.AssignEmployee(em, em.Employees.First(e => e.InternalId == EmployeeId), em.GetQuery<AppointmentStatusType>().First(s => s.InternalId == statusId));
            // The save raises the messages, so the rows its callers check already exist when it
            // returns.
            EntityManagerWrapper.SaveChanges(em);
            return appt;
        }

        [Fact]
        public void AttendanceRowsFollowTheAppointmentItsEmployeesAndVersions()
        {
            Db.Reset("MessageRows.json");
            DomainModelEntityManager em = Db.Login();
            Appointment appt = SaveAppointment(em, Scheduled);
            dwTrainingAttendance attendance = Db.Fresh(em).dwTrainingAttendances.Single();
            // Comparing object arrays lets one assert cover all four fields. A scheduled status
            // leaves AppointmentSuccessful false.
            Assert.Equal(new object[] { appt.InternalId, EmployeeId, VersionId, false }, new object[] { attendance.AppointmentId, attendance.EmployeeId, attendance.TrainingVersionId, attendance.AppointmentSuccessful });

            // Moving both start and end by a day updates the existing attendance row rather than
            // adding one, as the Single below shows.
            appt.StartDateTime = new DateTime(2020, 5, 5, 9, 0, 0);
            appt.EndDateTime = new DateTime(2020, 5, 5, 17, 0, 0);
            EntityManagerWrapper.SaveChanges(em);
            Assert.Equal(appt.StartDateTime, Db.Fresh(em).dwTrainingAttendances.Single().AppointmentStart);

            // Removing the appointment's only version link removes the attendance row. Re-adding
            // the link brings the row back with the same employee.
            appt.TrainingVersions.Single().EntityAspect.Delete();
            EntityManagerWrapper.SaveChanges(em);
            Assert.Empty(Db.Fresh(em).dwTrainingAttendances);

            IList<RelAppointmentTrainingVersion> versions;
            appt.AssignTrainingVersion(em, em.TrainingVersions.First(v => v.InternalId == VersionId), em.GetQuery<AttendanceType>().First(a => a.InternalId == ELearning), out versions);
            EntityManagerWrapper.SaveChanges(em);
            Assert.Equal(EmployeeId, Db.Fresh(em).dwTrainingAttendances.Single().EmployeeId);

            // Removing the employee link empties the attendance rows as well.
            appt.Employees.Single().EntityAspect.Delete();
            EntityManagerWrapper.SaveChanges(em);
            Assert.Empty(Db.Fresh(em).dwTrainingAttendances);
        }

        [Fact]
        public void SuccessfulAttendanceIsRegisteredAsLatestAndUnregisteredWhenItNoLongerCounts()
        {
            Db.Reset("MessageRows.json");
            DomainModelEntityManager em = Db.Login();
            Appointment appt = SaveAppointment(em, Successful);
            dwRegisterLatestSuccessfulTraining register = Db.Fresh(em).dwRegisterLatestSuccessfulTrainings.Single();
            // The register row points at the appointment and stores its end as
            // LastSuccessfulAttended.
            Assert.Equal(new object[] { EmployeeId, VersionId, appt.InternalId, appt.EndDateTime }, new object[] { register.EmployeeId, register.TrainingVersionId, register.AppointmentId, register.LastSuccessfulAttended });
            // With the success registered, the employee's training has no ToBeDoneDate.
            Assert.Null(Db.Fresh(em).RelEmployeeTrainings.Single().ToBeDoneDate);

            RelAppointmentEmployee attendant = appt.Employees.Single();
            // Switching the same attendant to Failed removes the register row. Switching back
            // restores it, and deleting the attendant removes it again.
            attendant.AppointmentStatus = em.GetQuery<AppointmentStatusType>().First(s => s.InternalId == Failed);
            EntityManagerWrapper.SaveChanges(em);
            Assert.Empty(Db.Fresh(em).dwRegisterLatestSuccessfulTrainings);

            attendant.AppointmentStatus = em.GetQuery<AppointmentStatusType>().First(s => s.InternalId == Successful);
            EntityManagerWrapper.SaveChanges(em);
            Assert.Equal(appt.InternalId, Db.Fresh(em).dwRegisterLatestSuccessfulTrainings.Single().AppointmentId);

            attendant.EntityAspect.Delete();
            EntityManagerWrapper.SaveChanges(em);
            Assert.Empty(Db.Fresh(em).dwRegisterLatestSuccessfulTrainings);
        }

        [Fact]
        public void RequiredAttendanceCountFollowsTheAppointmentsEmployeesAndVersions()
        {
            Db.Reset("MessageRows.json");
            DomainModelEntityManager em = Db.Login();
            Appointment appt = SaveAppointment(em, Successful);
            // CurrentAttendanceCount follows the successful attendance: one after the save, zero
            // once the version link is gone, one again after re-adding, and zero after the
            // employee link goes.
            Assert.Equal(1, Db.Fresh(em).RelEmployeeTrainingRequiredCounts.Single().CurrentAttendanceCount);

            appt.TrainingVersions.Single().EntityAspect.Delete();
            EntityManagerWrapper.SaveChanges(em);
            Assert.Equal(0, Db.Fresh(em).RelEmployeeTrainingRequiredCounts.Single().CurrentAttendanceCount);

            IList<RelAppointmentTrainingVersion> versions;
            appt.AssignTrainingVersion(em, em.TrainingVersions.First(v => v.InternalId == VersionId), em.GetQuery<AttendanceType>().First(a => a.InternalId == ELearning), out versions);
            EntityManagerWrapper.SaveChanges(em);
            Assert.Equal(1, Db.Fresh(em).RelEmployeeTrainingRequiredCounts.Single().CurrentAttendanceCount);

            appt.Employees.Single().EntityAspect.Delete();
            EntityManagerWrapper.SaveChanges(em);
            Assert.Equal(0, Db.Fresh(em).RelEmployeeTrainingRequiredCounts.Single().CurrentAttendanceCount);
        }

        [Fact]
        public void TrainingStatusVersionInUseAndCurriculumCurrentVersionFollowTheirSaves()
        {
            Db.Reset("MessageRows.json");
            DomainModelEntityManager em = Db.Login();
            Training training = em.Trainings.First(t => t.InternalId == TrainingId);
            // An expiry date in the past marks both the training and its version Expired. Clearing
            // it restores Active for both.
            training.ExpiryDate = new DateTime(2010, 1, 1);
            EntityManagerWrapper.SaveChanges(em);
            DomainModelEntityManager read = Db.Fresh(em);
            Assert.Equal((int)BaseEntity.EntityStatus.Expired, read.Trainings.First(t => t.InternalId == TrainingId).Status);
            Assert.Equal((int)BaseEntity.EntityStatus.Expired, read.TrainingVersions.First(v => v.InternalId == VersionId).Status);
            training.ExpiryDate = null;
            EntityManagerWrapper.SaveChanges(em);
            read = Db.Fresh(em);
            Assert.Equal((int)BaseEntity.EntityStatus.Active, read.Trainings.First(t => t.InternalId == TrainingId).Status);
            Assert.Equal((int)BaseEntity.EntityStatus.Active, read.TrainingVersions.First(v => v.InternalId == VersionId).Status);

            // Activating the b2…03 version makes it T2's VersionInUseId and turns the b2…02
            // version Dormant.
            em.TrainingVersions.First(v => v.InternalId == new Guid("b2000000-0000-0000-0000-000000000003")).InstanceState = (int)InstanceStateTypes.Active;
            EntityManagerWrapper.SaveChanges(em);
            read = Db.Fresh(em);
            Assert.Equal(new Guid("b2000000-0000-0000-0000-000000000003"), read.Trainings.First(t => t.ID == "T2").VersionInUseId);
            Assert.Equal((int)InstanceStateTypes.Dormant, read.TrainingVersions.First(v => v.InternalId == new Guid("b2000000-0000-0000-0000-000000000002")).InstanceState);

            // Saving a new simulated system date is enough to move the curriculum's
            // CurrentVersionId to the b3…03 version.
            SysConfig.SetSimulatedSystemDate(em, new DateTime(2030, 6, 1));
            EntityManagerWrapper.SaveChanges(em);
            Assert.Equal(new Guid("b3000000-0000-0000-0000-000000000003"), Db.Fresh(em).Curriculums.Single().CurrentVersionId);
        }

        [Fact]
        public void EmploymentSaveUpdatesPersonAndEncryptedEmployeeCountAndDeletedOwnerTakesItsPermissions()
        {
            Db.Reset("MessageRows.json");
            DomainModelEntityManager em = Db.Login();
            Person person = em.GetQuery<Person>().Single(p => p.InternalId == EmployeeId);
            // The added employment starts later than the InitialEmploymentStart asserted below, so
            // that earlier start is kept.
            person.AddEmployment(em.GetQuery<Organisation>().Single(o => o.ID == "QA"), RoleSupervisor.GetSupervisorRole(em), new TimeRange(new DateTime(2010, 1, 1), Defines.MaxDate));
            EntityManagerWrapper.SaveChanges(em);
            DomainModelEntityManager read = Db.Fresh(em);
            Assert.Equal(new DateTime(2000, 1, 1), read.GetQuery<Person>().Single(p => p.InternalId == EmployeeId).InitialEmploymentStart);
            // One active employee is counted, while the stored config Value is not the plain text
            // "1".
            Assert.Equal(1, SysConfig.GetActiveEmployeesCount(read));
            Assert.NotEqual("1", SysConfig.GetActiveEmployeesCountConfig(read).Value);

            // Deleting organisation OLD leaves the permission row for entity b4…01 in place with
            // status Deleted, since Single still finds it.
            em.GetQuery<Organisation>().Single(o => o.ID == "OLD").EntityAspect.Delete();
            EntityManagerWrapper.SaveChanges(em);
            Assert.Equal((int)BaseEntity.EntityStatus.Deleted, Db.Fresh(em).GetQuery<AppUserPermission>().Single(a => a.EntityId == new Guid("b4000000-0000-0000-0000-000000000001")).Status);
        }
    }
}
