/*
 * These tests build a training version that offers e-learning, a trainer and the employee Nina
 * from the ReqRows data. They then put one-day appointments over that version and save them
 * through EntityManagerWrapper. Each test first resets the data source and logs in, so no rows
 * carry over from another test. Saved state is read back through Db.Fresh, so the assertions check
 * what was stored and not the cached entities. One test covers what a successful past appointment
 * writes; the other covers the refusal of a successful status in the future and the copying of an
 * appointment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using DomainModel.Validation;
using DordaDor.SkillCon;
using Xunit;

namespace DomainModel.Tests
{
    public class AppointmentTests
    {
        /// <summary>A training whose version offers e-learning, a trainer and Nina (ReqRows.json), unsaved.</summary>
        static TrainingVersion Setup(DomainModelEntityManager em, out Person teacher, out Employee nina)
        {
            Training firstAid = CurriculumTests.NewTraining(em, "FirstAid");
            TrainingVersion version = firstAid.TrainingVersions.Single();
            // NewAppointment assigns the version with this same e-learning type, so the version is
            // given it here first.
            version.AddAttendanceType(AttendanceType.GetELearningType(em));
            teacher = Person.Create(em, false, Salutation.GetMs(em), null);
            // The name "Teacher" is what both tests later expect as the trainer's name after
            // reading back.
            teacher.ID = "TR1";
            teacher.Name = "Teacher";
            // Single throws unless ReqRows holds exactly one employee with this id.
            nina = em.Employees.Single(e => e.InternalId == CurriculumTests.NinaId);
            return version;
        }

        static Appointment NewAppointment(DomainModelEntityManager em, DateTime day, TrainingVersion version, Person teacher, Employee attendant, AppointmentStatusType status)
        {
            // The appointment runs from 09:00 to 17:00 of the given day: with day = today − 1,
            // that is yesterday 09:00–17:00, and its EndDateTime is the time the register is
            // expected to hold.
            Appointment appointment = Appointment.Create(em, day.AddHours(9), day.AddHours(17), false, "First aid course");
            IList<RelAppointmentTrainingVersion> versions;
            // The out list of version relations is not used by the tests.
            appointment.AssignTrainingVersion(em, version, AttendanceType.GetELearningType(em), out versions);
            appointment.AssignTrainer(em, teacher);
            appointment.AssignEmployee(em, attendant, status);
            return appointment;
        }

        [Fact]
        public void SuccessfulAppointmentWritesAttendanceAndRegisterAndClearsToBeDone()
        {
            Db.Reset("ReqRows.json");
            DomainModelEntityManager em = Db.Login();
            Person teacher;
            Employee nina;
            TrainingVersion version = Setup(em, out teacher, out nina);
            Training basics = CurriculumTests.NewTraining(em, "Basics");
            // Basics becomes a prerequisite of first aid that Nina has not passed.
            RelPreRequisite.Create(em, "", version.Training, basics);
            // Nina gets a to-be-done date 30 days ahead, which the successful appointment is
            // expected to clear to null.
            nina.AssignTraining(em, version.Training, DordaDor.Core.Defines.EmptyDate, DateTime.Today.AddDays(30));
            // With a required count of 2, the one successful attendance gives
            // CurrentAttendanceCount 1, not completion.
            nina.AddTrainingRequiredCount(version.Training, 2);
            EntityManagerWrapper.SaveChanges(em);

            Appointment appointment = NewAppointment(em, DateTime.Today.AddDays(-1), version, teacher, nina, AppointmentStatusType.GetSuccessful(em));
            // The missing prerequisite shows as a "Prerequisite" message, yet the save below still
            // goes through, so this check reports and does not block the save.
            Assert.Contains(appointment.CheckQualifications(), r => r.Message.StartsWith("Prerequisite"));
            EntityManagerWrapper.SaveChanges(em);

            DomainModelEntityManager read = Db.Fresh(em);
            dwTrainingAttendance attendance = read.dwTrainingAttendances.Single();
            Assert.Equal(appointment.InternalId, attendance.AppointmentId);
            Assert.Equal(CurriculumTests.NinaId, attendance.EmployeeId);
            Assert.True(attendance.AppointmentSuccessful);
            // The register's last success for Nina and this version equals the appointment's end,
            // for example yesterday 17:00.
            Assert.Equal(appointment.EndDateTime, dwRegisterLatestSuccessfulTraining.GetLastSuccessfulDateTime(read, CurriculumTests.NinaId, version.InternalId));
            Employee readNina = read.Employees.Single(e => e.InternalId == CurriculumTests.NinaId);
            Assert.Null(readNina.GetRelEmployeeTrainings().Single().ToBeDoneDate);
            Assert.Equal(1, readNina.RelEmployeeTrainingRequiredCounts.Single().CurrentAttendanceCount);
            Assert.Equal("Teacher", read.Appointments.Single().GetAssignedTrainers().Single().Name);
        }

        [Fact]
        public void CopiedAppointmentSchedulesTheAttendantsAndFutureSuccessIsRefused()
        {
            Db.Reset("ReqRows.json");
            DomainModelEntityManager em = Db.Login();
            Person teacher;
            Employee nina;
            TrainingVersion version = Setup(em, out teacher, out nina);
            Appointment appointment = NewAppointment(em, DateTime.Today.AddDays(7), version, teacher, nina, AppointmentStatusType.GetSuccessful(em));
            // A successful status on a day seven days ahead is refused by the validator.
            Assert.Throws<ValidationException>(() => AppointmentValidator.ValidateFutureSuccessfulAppointment(appointment));
            // Assigning Nina again, now as scheduled, also throws a ValidationException.
            Assert.Throws<ValidationException>(() => appointment.AssignEmployee(em, nina, AppointmentStatusType.GetScheduled(em)));

            Appointment copy = Appointment.CreateFrom(appointment);
            // The copy passes the validator, so its attendant no longer carries the successful
            // status; after reading back it has the scheduled status.
            AppointmentValidator.ValidateFutureSuccessfulAppointment(copy);
            EntityManagerWrapper.SaveChanges(em);

            Appointment readCopy = Db.Fresh(em).Appointments.Single(a => a.InternalId == copy.InternalId);
            // The copy keeps the training version, the trainer and the attendant of the original.
            Assert.Equal(version.InternalId, readCopy.TrainingVersions.Single().TrainingVersionId);
            Assert.Equal("Teacher", readCopy.GetAssignedTrainers().Single().Name);
            RelAppointmentEmployee attendant = readCopy.Employees.Single();
            Assert.Equal(CurriculumTests.NinaId, attendant.Employee.InternalId);
            Assert.Equal(GUIDsSetupForDefaultValues.AppointmentStatusScheduledGUID, attendant.AppointmentStatus.InternalId);
        }
    }
}
