/*
 * Runs a notification pass as a test, sending each email to one test address and stopping after a
 * set number of successful sends. ExecuteCore refuses to start if the entity manager already has
 * changes. It loops over receivers through ExecutePerReceiver and rejects any pending changes in
 * its finally block, so updates made during the test, such as TBD dates, are not kept. Progress
 * and failures are reported only through the OnLogExecution event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Email.Mail;
using IdeaBlade.EntityModel;

namespace DomainModel.Notification
{
    public class NotificationTest: NotificationExecute
    {
        public delegate void LogExecution(string logMessage);
        public event LogExecution OnLogExecution;

        private string m_TestReceiverEmailAddress = string.Empty;
        private int m_NumberOfNotificationToBeSent;
        private int NumberOfNotificationToBeSent
        {
            get { return this.m_NumberOfNotificationToBeSent; }
            set { this.m_NumberOfNotificationToBeSent = value; }
        }
        private string TestReceiverEmailAddress
        {
            get { return this.m_TestReceiverEmailAddress; }
            set { this.m_TestReceiverEmailAddress = value; }
        }

        public NotificationTest(NotificationRun notificationRun, int numberOfNotificationToBeSent, string testReceiverEmailAddress)
            : base(notificationRun)
        {
            // Zero or negative counts are rejected; a value of 1 stops the run after the first
            // successful send.
            if (numberOfNotificationToBeSent < 1)
            {
                throw new ArgumentOutOfRangeException("Value must be more than 0.", "numberOfNotificationToBeSent");
            }
            // The address is checked when the object is built, so every email is redirected to a
            // valid address.
            if (!EmailConfig.CheckValidEmailAddress(testReceiverEmailAddress))
            {
                throw new ArgumentException("Invalid email address.", "testReceiverEmailAddress");
            }

            this.NumberOfNotificationToBeSent = numberOfNotificationToBeSent;
            this.TestReceiverEmailAddress = testReceiverEmailAddress;
        }

        #region Protected Main Functions

        protected override void ExecuteCore(IDictionary<Person, IList<dwDueTraining>> receivers)
        {
            // Refuses to run while changes are pending, because the finally block would discard
            // them along with the test's own edits.
            if (this.EntityManager.HasChanges())
            {
                throw new DordaDor.SkillCon.SkillConException("EntityManager has changes!");
            }
            try
            {
                // Both counters are reset on each call, so repeated runs report only their own
                // totals.
                this.NumberOfNotificationProcessed = 0;
                this.NumberOfNotificationSent = 0;

                IList<TrainingVersion> trainingVersionsUsedInEmail;
                foreach (var receiverDueTraining in receivers)
                {
                    // Counts every receiver visited, including those skipped as already sent and
                    // those whose email failed.
                    this.NumberOfNotificationProcessed += 1;
                    var isEmailSent = this.ExecutePerReceiver(receiverDueTraining.Key, receiverDueTraining.Value, out trainingVersionsUsedInEmail);
                    if (isEmailSent)
                    {
                        this.NumberOfNotificationSent += 1;
                        // Example: with a limit of 3, the loop stops after the third successful
                        // send even if receivers remain; skipped or failed receivers do not count
                        // toward the limit.
                        if (this.NumberOfNotificationSent >= this.NumberOfNotificationToBeSent)
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (this.EntityManager.HasChanges())
                {
                    // Discards edits made during the test, such as the TBD date updates made for
                    // each receiver.
                    this.EntityManager.RejectChanges();
                }
            }
        }

        protected override bool ExecutePerReceiver(Person receiver, IList<dwDueTraining> dueTrainings, out IList<TrainingVersion> trainingVersionsUsedInEmail)
        {
            // to avoid sending duplicated notifications to the same person
            // for different notification types & different due training!
            // have to check if an email has already sent to this person
            var previousLogEntry = this.NotificationRun.LogEntries
                                   .Where(le => le.Reiceiver.InternalId.Equals(receiver.InternalId))
                                   .Where(le => le.TransmissionState == (int)NotificationRunLogEntryTransmissionState.SuccessfulSent)
                                   .FirstOrDefault();
            // A receiver who already has a log entry with TransmissionState SuccessfulSent in this
            // run is skipped and not counted as sent.
            if (!BaseEntity.IsNullEntity(previousLogEntry))
            {
                trainingVersionsUsedInEmail = new List<TrainingVersion>();
                this.LogExecutionCore("Email has been sent to {0}.", receiver.FullName);
                return false;
            }

            try
            {
                // The TBD dates are updated before the email is generated; ExecuteCore's finally
                // block discards these updates.
                this.UpdateTBDDatePerReceiver(receiver, dueTrainings);

                var mm = this.GenerateNotificationEmailPerReceiver(receiver, dueTrainings, out trainingVersionsUsedInEmail);
                // An empty To list after generation means the receiver had no usable address, so
                // nothing is redirected or sent.
                if (mm.To.Count < 1)
                {
                    this.LogExecutionCore("{0} has no valid email.", receiver.FullName);
                    return false;
                }
                // redirect the email to the test receiver
                mm.To.Clear();
                // The test address replaces every original recipient, so real receivers never get
                // the email.
                mm.To.Add(this.TestReceiverEmailAddress);

                // send email
                this.SendEmail(mm);
                return true;
            }
            catch (Exception ex)
            {
                // The exception is swallowed and the method falls through, returning false with an
                // empty list so the loop moves on.
                this.LogExecutionCore("Fail to email {0}. {1}.", receiver.FullName, ex.Message);
            }
            trainingVersionsUsedInEmail = new List<TrainingVersion>();
            return false;
        }

        #endregion // Protected Main Functions

        #region LogExecution Functions

        private void LogExecutionCore(string logMessage, params object[] args)
        {
            // Formats the message with the given arguments before passing it to the
            // single-argument overload.
            this.LogExecutionCore(string.Format(logMessage, args));
        }
        private void LogExecutionCore(string logMessage)
        {
            // With no subscribers attached, the log message is dropped.
            if (this.OnLogExecution != null)
            {
                OnLogExecution(logMessage);
            }
        }

        #endregion // LogExecution Functions
    }
}
