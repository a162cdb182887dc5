/*
 * Drives messages through the queue with SimpleMessageQueue as processor, for an admin and a clerk
 * login. After a save, messages wait in dwMessage and no attendance exists yet. One
 * ServerPass.RunOnce empties the queue into dwMessageProcessed and writes the attendance,
 * latest-success, requirement and count rows. The test then repeats the pass for a curriculum
 * assignment and for an appointment without a training, whose message ends Failed. The processor
 * choice is set through reflection and restored in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DomainModel;
using DomainModel.MessageProcessing;
using DordaDor.Core.MessageQueue;
using DordaDor.ThirdParty.IdeaBlade;
using SkillCon.Example;
using Xunit;

namespace DomainModel.Tests
{
    /// <summary>Queued processing: saves leave dwMessage rows in state Ready that the start's pass executes.</summary>
    public class QueuedProcessingTests
    {
        /// <summary>The message processor type of the factory (it reads the configured one once, at its start).</summary>
        static void UseProcessor(string typeName)
        {
            // Writes the private instance field on the factory's shared instance; a renamed field
            // makes GetField return null and SetValue throw.
            typeof(MessageProcessorFactory).GetField("m_MessageProcessorTypeName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(MessageProcessorFactory.Instance(), typeName);
        }

        [Theory]
        [InlineData("admin")]
        [InlineData("clerk")]
        public void SavesQueueReadyMessagesThatTheStartsPassExecutesAsPseudoModeWould(string userName)
        {
            Db.Reset("MessageRows.json");
            // Set before the first save in the try, so every save in the test goes through the
            // queue.
            UseProcessor(typeof(SimpleMessageQueue).FullName);
            try
            {
                DomainModelEntityManager em = Db.Login(userName);
                Appointment appt = MessageTests.SaveAppointment(em, MessageTests.Successful);
                DomainModelEntityManager read = Db.Fresh(em);
                Assert.Contains(read.GetQuery<dwMessage>().ToList(), m => m.Type == "UpdateTrainingAttendanceEmployee");
                // Every message is Ready, not just the attendance one.
                Assert.All(read.GetQuery<dwMessage>().ToList(), m => Assert.Equal((int)MessageState.Ready, m.State));
                Assert.Empty(read.dwTrainingAttendances);

                // TextWriter.Null discards what the pass writes.
                ServerPass.RunOnce(TextWriter.Null);
                read = Db.Fresh(em);
                // Handled messages leave dwMessage and appear in dwMessageProcessed with state
                // Processed.
                Assert.Empty(read.GetQuery<dwMessage>());
                Assert.All(read.GetQuery<dwMessageProcessed>().ToList(), m => Assert.Equal((int)MessageState.Processed, m.State));
                Assert.Equal(appt.InternalId, read.dwTrainingAttendances.Single().AppointmentId);
                Assert.Equal(appt.EndDateTime, read.dwRegisterLatestSuccessfulTrainings.Single().LastSuccessfulAttended);
                Assert.Null(read.RelEmployeeTrainings.Single().ToBeDoneDate);
                // Both values are compared as one array. LastModifiedBy equals the login name from
                // InlineData, so the derived count row records the user who saved.
                Assert.Equal(new object[] { 1, userName }, new object[] { read.RelEmployeeTrainingRequiredCounts.Single().CurrentAttendanceCount, read.RelEmployeeTrainingRequiredCounts.Single().LastModifiedBy });

                // The curriculum assignment is also queued and only takes effect after the next
                // pass. The resulting row lists Nurses; as ReferencedCurriculumNames, the name
                // ending in a semicolon.
                em.Employees.First(e => e.InternalId == MessageTests.EmployeeId).AssignCurriculum(em, em.Curriculums.Single(), true);
                EntityManagerWrapper.SaveChanges(em);
                ServerPass.RunOnce(TextWriter.Null);
                RelEmployeeTraining byCurriculum = Db.Fresh(em).RelEmployeeTrainings.Single(r => r.CurriculumId != null);
                Assert.Equal(new Guid("b2000000-0000-0000-0000-000000000001"), byCurriculum.TrainingId);
                Assert.Equal("Nurses;", byCurriculum.ReferencedCurriculumNames);

                // An appointment without a training version; assigning the employee queues
                // UpdateTrainingAttendanceEmployee, which the pass cannot complete.
                Appointment empty = Appointment.Create(em, new DateTime(2020, 6, 1, 9, 0, 0), new DateTime(2020, 6, 1, 17, 0, 0), false, "no training");
                empty.AssignEmployee(em, em.Employees.First(e => e.InternalId == MessageTests.EmployeeId), em.GetQuery<AppointmentStatusType>().First(s => s.InternalId == MessageTests.Scheduled));
                EntityManagerWrapper.SaveChanges(em);
                ServerPass.RunOnce(TextWriter.Null);
                // Found by the employee's id as PrimaryEntityId; the message stays in
                // dwMessageProcessed with state Failed and the cause in ErrorInfo.
                dwMessageProcessed failed = Db.Fresh(em).GetQuery<dwMessageProcessed>().Single(m => m.PrimaryEntityId == empty.Employees.Single().InternalId && m.Type == "UpdateTrainingAttendanceEmployee");
                Assert.Equal((int)MessageState.Failed, failed.State);
                Assert.Contains("Appointment has no TrainingVersion", failed.ErrorInfo);
            }
            finally
            {
                // Runs even when an assertion fails, so later tests see the factory's default
                // processor.
                UseProcessor(MessageProcessorFactory.s_DefaultMessageProcessorTypeName);
            }
        }
    }
}
