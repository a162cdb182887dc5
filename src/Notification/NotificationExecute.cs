/*
 * Sends training-due notification emails for a single notification run and records the outcome of
 * each one. The constructor stores the run, which also sets the entity manager and decides whether
 * to-be-done (TBD) dates get written. Execute parses the run's Word template, then
 * GetNotificationReceivers builds a map from person to due-training rows, and ExecuteCore walks
 * that map. For each person, ExecutePerReceiver may update TBD dates, mail-merges a cloned
 * template into an MHTML email, sends it over SMTP and writes log entries; GenerateAppointments
 * then runs only when the send succeeded. Changes are saved after each receiver, and any unsaved
 * changes are rejected if Execute fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using DordaDor.Core;
using DordaDor.Fn;
using DordaDor.SkillCon;
using DomainModel.Fetchers;
using Aspose.Words;
using Aspose.Email.Mail;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using IdeaBlade.Core.Linq;
using DomainModel.Resources;
using Aspose.Words.Reporting;
using DomainModelControlledDocuments;

namespace DomainModel.Notification
{
    /// <summary>
    /// Each instance handles one run. After Execute completes without an exception, a second call
    /// throws, because Executed is set only on that path.
    /// </summary>
    public class NotificationExecute
    {
        /// <summary>
        /// Becomes true only once Execute has finished without throwing, so a failed Execute can be
        /// called again.
        /// </summary>
        private bool m_Executed;
        private IdeaBlade.EntityModel.EntityManager m_EntityManager;
        private NotificationRun m_NotificationRun;
        /// <summary>
        /// Created lazily in the SMTPMail getter from the EntityManager that is current at that
        /// moment.
        /// </summary>
        private SmtpMail m_SMTPMail;
        /// <summary>
        /// Parsed once in Execute and cloned for each receiver, so merging for one person never
        /// changes the template used for the next.
        /// </summary>
        private Aspose.Words.Document m_DocumentTemplate;
        private int m_NumberOfNotificationSent;
        private int m_NumberOfNotificationProcessed;
        /// <summary>
        /// Computed in the NotificationRun setter and then used as the first check in
        /// UpdateTBDDatePerReceiver.
        /// </summary>
        private bool m_SetTBDDate;

        private bool Executed
        {
            get
            {
                return this.m_Executed;
            }
            set
            {
                this.m_Executed = value;
            }
        }
        protected IdeaBlade.EntityModel.EntityManager EntityManager
        {
            get { return m_EntityManager; }
            private set { m_EntityManager = value; }
        }
        protected NotificationRun NotificationRun
        {
            get { return m_NotificationRun; }
            // Assigning the run also sets EntityManager and SetTBDDate, so every later method
            // works against the manager that owns the run.
            set 
            { 
                m_NotificationRun = value;
                if (BaseEntity.IsNullEntity(m_NotificationRun))
                {
                    EntityManager = null;
                }
                else
                {
                    EntityManager = m_NotificationRun.EntityAspect.EntityManager;
                    // True only when the mode is UpdateUndefinedOnly or AlwaysOverride and the set
                    // holds a non-empty ToBeDoneDate, so UpdateTBDDatePerReceiver can read
                    // ToBeDoneDate.Value without it being null.
                    SetTBDDate = ((m_NotificationRun.NotificationSet.TBDHandlingMode == (int)NotificationTBDHandlingMode.UpdateUndefinedOnly
                        || m_NotificationRun.NotificationSet.TBDHandlingMode == (int)NotificationTBDHandlingMode.AlwaysOverride)
                        && m_NotificationRun.NotificationSet.ToBeDoneDate.HasValue && !DordaDor.Core.Defines.IsEmptyDate(m_NotificationRun.NotificationSet.ToBeDoneDate.Value));
                }
            }
        }
        protected NotificationSet NotificationSet
        {
            get
            {
                // Returns null when no run is assigned. The constructor rejects a null run, so in
                // practice this branch is reached only if the run is later cleared.
                if (BaseEntity.IsNullEntity(this.NotificationRun))
                {
                    return null;
                }
                else
                {
                    return this.NotificationRun.NotificationSet;
                }
            }
        }
        private SmtpMail SMTPMail
        {
            get
            {
                // Built from EntityManager on first access. Execute touches it early so that an
                // SmtpMail construction failure happens before any receiver is processed.
                if (m_SMTPMail == null)
                {
                    m_SMTPMail = new SmtpMail(EntityManager);
                }
                return m_SMTPMail;
            }
        }
        protected Aspose.Words.Document DocumentTemplate
        {
            get { return m_DocumentTemplate; }
            private set { m_DocumentTemplate = value; }
        }
        public int NumberOfNotificationSent
        {
            get { return m_NumberOfNotificationSent; }
            protected set { m_NumberOfNotificationSent = value; }
        }
        public int NumberOfNotificationProcessed
        {
            get { return m_NumberOfNotificationProcessed; }
            protected set { m_NumberOfNotificationProcessed = value; }
        }
        private bool SetTBDDate
        {
            get { return m_SetTBDDate; }
            set { m_SetTBDDate = value; }
        }

        public NotificationExecute(NotificationRun notificationRun)
        {
            // A null or null-entity run is rejected here, which keeps the NotificationRun setter
            // from leaving EntityManager null for Execute.
            if (BaseEntity.IsNullEntity(notificationRun))
            {
                throw new ArgumentNullException("notificationRun");
            }
            this.NotificationRun = notificationRun;
        }

        public void Execute()
        {
            if (this.Executed)
            {
                throw new SkillConException("The NotificationExecute instance can't be executed more than once.");
            }
            try
            {
                // A Reminder run must list only the individually due trainings. Any other
                // combination fails validation before mail or template work starts.
                if (!this.NotificationRun.ListIndiviualDueTrainingOnly
                    && this.NotificationRun.RunType == (int)NotificationRunType.Reminder)
                {
                    throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_ShowingAllTrainingVersionsInNotificationOfTypeReminderINotAllowed);
                }
                EmailConfig.CheckMailTransmissionEnabled();
                // The value is discarded; the read exists only to force SmtpMail creation inside
                // the try block, so a failure is rolled back by the catch below.
                var notImportant = this.SMTPMail;
                // The template bytes are parsed into an Aspose document, and the stream is
                // disposed in the finally block whether or not parsing succeeds.
                MemoryStream memStream = new MemoryStream(this.NotificationRun.TemplateDefinition.GetContents());
                try
                {
                    this.DocumentTemplate = new Aspose.Words.Document(memStream);
                }
                finally
                {
                    if (memStream != null)
                        memStream.Dispose();
                }

                var receivers = this.GetNotificationReceivers();

                this.ExecuteCore(receivers);

                this.Executed = true;
            }
            catch (Exception)
            {
                // Only changes not yet saved are rejected here. Receivers already handled in
                // ExecuteCore were saved after each iteration and stay saved, and Executed stays
                // false.
                if (this.EntityManager.HasChanges())
                {
                    this.EntityManager.RejectChanges();
                }
                throw;
            }
        }

        /// <summary>
        /// Chooses between two modes. When SendToAllReceiversWhereTrainingAreDue is set, it queries
        /// due trainings for the trainings behind the set's versions; otherwise it queries for the
        /// Person entries among the set's receivers. The rows are then filtered and grouped by
        /// person. Example: rows (P1,TV1), (P1,TV2), (P2,TV9) with TV9 not in the set give P1 → two
        /// rows, and P2 is dropped.
        /// </summary>
        protected virtual IDictionary<Person, IList<dwDueTraining>> GetNotificationReceivers()
        {
            var timeRange = this.NotificationSet.TrainingDueTimeRange;
            IList<dwDueTraining> dueTrainings = new List<dwDueTraining>();
            var dataCatalogue = new DataCatalogue(this.EntityManager as DomainModelEntityManager, this.NotificationSet.TrainingDueByTBD);
            if (this.NotificationSet.SendToAllReceiversWhereTrainingAreDue)
            {
                var trainings = this.NotificationSet.TrainingVersions.Select(tv => { return tv.Training; }).ToList();
                DateTime startDate;
                // The startDate output is required by the call signature but is not used
                // afterwards.
                dueTrainings = dataCatalogue.GetDueTrainingCombineANDPreCached(null, null, null, null, null,
                    null, trainings, timeRange, out startDate);
            }
            else
            {
                // Receivers can hold entities other than Person; only Person instances are passed
                // to the query.
                var personsList = this.NotificationSet.Receivers.Where(e => e is Person).ToList().Cast<Person>().ToList();
                DateTime startDate;
                dueTrainings = dataCatalogue.GetDueTrainingCombineANDPreCached(null, null, personsList, null, null,
                    null, null, timeRange, out startDate);
            }
            // Keeps only rows that have a person and whose TrainingVersionId matches a version in
            // the set. A row with a null TrainingVersionId never matches, so later code can call
            // TrainingVersionId.Value on these rows.
            dueTrainings = dueTrainings.Where(due => due.PersonId.HasValue).Where(due => null != this.NotificationSet.TrainingVersions.FirstOrDefault(tv => { return tv.InternalId.Equals(due.TrainingVersionId); })).ToList();
            var retDict = new Dictionary<Person, IList<dwDueTraining>>();
            var groupedDueTrainings = dueTrainings.GroupBy(dt => { return dt.PersonId.Value; }).ToList();
            foreach (var group in groupedDueTrainings)
            {
                // Persons that do not resolve, or that have no SkillCon employee, are skipped.
                // They receive no email and are not counted as processed.
                var recv = BaseEntity.ResolveEntityByGuid<Person>(group.Key, this.EntityManager);
                if (!BaseEntity.IsNullEntity(recv))
                {
                    var emp = recv.AsSkillConEmployee;
                    if (!BaseEntity.IsNullEntity(emp))
                    {
                        retDict.Add(recv, group.ToList());
                    }
                }
            }
            return retDict;
        }

        /// <summary>
        /// Processes receivers one at a time and saves after each, so log entries and appointments
        /// persist even if a later receiver fails. At the end it records the sent count on the run,
        /// marks the run Executed, and saves again.
        /// </summary>
        protected virtual void ExecuteCore(IDictionary<Person, IList<dwDueTraining>> receivers)
        {
            this.NumberOfNotificationProcessed = 0;
            this.NumberOfNotificationSent = 0;
            foreach (var receiver in receivers)
            {
                // Counts every receiver in the map, including ones skipped because a successful
                // send was already logged.
                this.NumberOfNotificationProcessed++;
                IList<TrainingVersion> trainingVersionsUsedInEmail;
                var sent = this.ExecutePerReceiver(receiver.Key, receiver.Value, out trainingVersionsUsedInEmail);
                if (sent)
                {
                    this.NumberOfNotificationSent++;
                    // Appointments are created only after a successful send, using the training
                    // versions that actually appeared in that email.
                    this.GenerateAppointments(receiver.Key, trainingVersionsUsedInEmail);
                }
                else
                {
                    //Reject any changes
                    var changedRelEmployeeTrainings = this.EntityManager.FindEntities<RelEmployeeTraining>(IdeaBlade.EntityModel.EntityState.Added | IdeaBlade.EntityModel.EntityState.Deleted | IdeaBlade.EntityModel.EntityState.Modified).ToList();
                    // After a failed or skipped send, pending RelEmployeeTraining changes are
                    // rolled back. Because the manager is saved after every receiver, the only
                    // changes pending here come from this receiver; the failure log entries are
                    // not RelEmployeeTraining entities, so they remain and are saved below.
                    foreach (var rel in changedRelEmployeeTrainings)
                    {
                        rel.EntityAspect.RejectChanges();
                    }
                }
                if (this.EntityManager.HasChanges())
                {
                    this.EntityManager.SaveChanges();
                }
            }
            // NoOfReceivers holds the number of emails sent, not the number of receivers
            // processed.
            this.NotificationRun.NoOfReceivers = this.NumberOfNotificationSent;
            this.NotificationRun.RunStatus = (int)NotificationRunStatus.Executed;
            if (this.EntityManager.HasChanges())
            {
                this.EntityManager.SaveChanges();
            }
        }

        /// <summary>
        /// Returns true only when an email went out. It returns false in three cases: a successful
        /// send is already logged for this person in the run (no new log entry is written), no
        /// recipient address is available, or an exception occurs. The last two write an
        /// UnsuccessfulSend log entry.
        /// </summary>
        protected virtual bool ExecutePerReceiver(Person receiver, IList<dwDueTraining> dueTrainings, out IList<TrainingVersion> trainingVersionsUsedInEmail)
        {
            trainingVersionsUsedInEmail = new List<TrainingVersion>();
            //Check if there is already a notification created
            var existingNotificationSent = this.NotificationRun.LogEntries.Where(le => le.Reiceiver.InternalId.Equals(receiver.InternalId))
                .Where(le => le.TransmissionState.GetValueOrDefault() == (int)NotificationRunLogEntryTransmissionState.SuccessfulSent && le.TransmissionState.HasValue).FirstOrDefault();
            // Prevents a second email to someone who already has a SuccessfulSent log entry in
            // this run.
            if (!BaseEntity.IsNullEntity(existingNotificationSent))
            {
                return false;
            }
            GeneratedNotificationEMail generatedMail = null;
            MailMessage mailMessage = null;
            try
            {
                // TBD dates are written before the email is generated, so the merge step that
                // reads to-be-done dates from RelEmployeeTraining runs after those updates.
                this.UpdateTBDDatePerReceiver(receiver, dueTrainings);
                mailMessage = this.GenerateNotificationEmailPerReceiver(receiver, dueTrainings, out trainingVersionsUsedInEmail);

                // The full rendered message is stored as bytes using the platform default
                // encoding, even when it is not sent afterwards.
                generatedMail = GeneratedNotificationEMail.Create(EntityManager, Encoding.Default.GetBytes(mailMessage.ToString()));
                // To is empty when mail is not redirected to the default receiver and the person
                // has no default address that passes CheckValidEmailAddress.
                if (mailMessage.To.Count < 1)
                {
                    var logEntryE = NotificationRunLogEntry.Create(EntityManager, this.NotificationRun, receiver, generatedMail, "", "");
                    logEntryE.LogText = "Not sent - No valid email available.";
                    logEntryE.TransmissionState = (int)NotificationRunLogEntryTransmissionState.UnsuccessfulSend;
                    return false;
                }
                this.SendEmail(mailMessage);
                var logEntry = NotificationRunLogEntry.Create(EntityManager, this.NotificationRun, receiver, generatedMail, mailMessage.To.ToString(), mailMessage.ToString());
                if (this.NotificationRun.SendAsConfirmation)
                {
                    logEntry.LogText = "Sent successfully for confirmation.";
                }
                else
                {
                    logEntry.LogText = "Sent successfully.";
                }
                foreach (var tv in trainingVersionsUsedInEmail)
                {
                    // Adds one detail row per training version listed in the email, linking the
                    // log entry to what the person was told about.
                    NotificationRunLogEntryDetail.Create(EntityManager, logEntry, tv);
                }

                return true;
            }
            catch (Exception ex)
            {
                // generatedMail is still null here if the exception was thrown before it was
                // created, so the log entry may carry no stored mail.
                var logEntryE = NotificationRunLogEntry.Create(EntityManager, this.NotificationRun, receiver, generatedMail, "", "");
                var logText = string.Format("Unhandled Exception: {0}\r\n{1}", ex.Message, ex.StackTrace);
                // The log text is cut to 250 characters; a 400-character message and stack trace
                // keeps only its first 250.
                logEntryE.LogText = logText.Length > 250 ? logText.Substring(0, 250) : logText;
                logEntryE.TransmissionState = (int)NotificationRunLogEntryTransmissionState.UnsuccessfulSend;
            }
            return false;
        }

        /// <summary>
        /// For each training the employee is required to do that has a matching due row (matched by
        /// TrainingId), this writes the set's ToBeDoneDate. AlwaysOverride replaces any existing
        /// date; UpdateUndefinedOnly writes only where the current date is empty. The employee is
        /// not null-checked, which relies on receivers being filtered to employees in
        /// GetNotificationReceivers.
        /// </summary>
        protected void UpdateTBDDatePerReceiver(Person receiver, IList<dwDueTraining> dueTrainings)
        {
            if (!this.SetTBDDate)
            {
                return;
            }
            var emp = receiver.AsSkillConEmployee;
            var reqs = emp.TrainingsDetail.GetAllRequiredTrainings();
            foreach (var reqData in reqs)
            {
                var dueTraining = dueTrainings.Where(dt => { return dt.TrainingId.HasValue; })
                    .Where(dt => { return dt.TrainingId.Value.Equals(reqData.TrainingVersion.Training.InternalId); })
                    .FirstOrDefault();
                if (dueTraining != null)
                {
                    var setTBDDate = this.NotificationSet.TBDHandlingMode == (int)NotificationTBDHandlingMode.AlwaysOverride
                        || (this.NotificationSet.TBDHandlingMode == (int)NotificationTBDHandlingMode.UpdateUndefinedOnly
                        && DordaDor.Core.Defines.IsEmptyDate(reqData.ToBeDoneDate)
                        );
                    if (setTBDDate)
                    {
                        // Requirements without a curriculum version are set on the training alone;
                        // the others are set through their curriculum.
                        if (BaseEntity.IsNullEntity(reqData.CurriculumVersion))
                        {
                            emp.SetToBeDone(reqData.Training, this.NotificationSet.ToBeDoneDate.Value);
                        }
                        else
                        {
                            emp.SetToBeDone(reqData.Curriculum, reqData.Training, this.NotificationSet.ToBeDoneDate.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges the person fields and the user name as simple fields, then fills the
        /// TrainingVersions region from the data table. The result is saved as MHTML and reloaded
        /// as a MailMessage, so the merged document becomes the email body. The run's documents are
        /// attached, then subject, message id, sender and recipient are set.
        /// </summary>
        protected MailMessage GenerateNotificationEmailPerReceiver(Person receiver, IList<dwDueTraining> dueTrainings, out IList<TrainingVersion> trainingVersionsUsedInEmail)
        {
            var clonedTemplate = this.DocumentTemplate.Clone();
            //Get the name of the current user
            var createdByUserName = AppUser.GetCurrentUserName(EntityManager);
            clonedTemplate.MailMerge.Execute(new string[] { "Attendant-Salutation", "Attendant-Title", "Attendant-FirstName", "Attendant-LastName", "User-Name" }, new object[] { receiver.Salutation.Name, receiver.Title.Name, receiver.FirstName, receiver.Name, createdByUserName });
            var dataTable = this.GetDataForMailMergePerReceiver(receiver, dueTrainings, out trainingVersionsUsedInEmail);
            // ExecuteWithRegions matches the region by the DataTable name, so the template's
            // region must be named TrainingVersions and its fields must use the column names.
            clonedTemplate.MailMerge.ExecuteWithRegions(dataTable);
            Stream stream = new MemoryStream();
            clonedTemplate.Save(stream, SaveFormat.Mhtml);
            // The stream is rewound so MailMessage.Load reads the MHTML from its beginning.
            stream.Position = 0;
            MailMessage message = MailMessage.Load(stream, new MhtmlLoadOptions());
            var documentManager = new NotificationRunDocumentManager(EntityManager as DomainModelEntityManager, this.NotificationRun);
            var retList = documentManager.GetDocuments();
            foreach (var doc in retList)
            {
                var data = doc.GetContents();
                var at = new Aspose.Email.Mail.Attachment(new MemoryStream(data), doc.FileName);
                message.Attachments.Add(at);
            }
            message.Subject = this.NotificationRun.Subject;
            // The message id is the receiver's internal id, so it is the same for every email sent
            // to that person.
            message.MessageId = receiver.InternalId.ToString();
            if (string.IsNullOrEmpty(this.NotificationRun.SenderEmailAddress))
            {
                // When the run has no sender address, the configured default address is used;
                // otherwise the run's address is used, wrapped with its display name when one is
                // set.
                message.From = EmailConfig.Settings.DefaultSendingEmailAddress;
            }
            else
            {
                message.From = string.IsNullOrEmpty(this.NotificationRun.SenderDisplayName) ? this.NotificationRun.SenderEmailAddress : new MailAddress(this.NotificationRun.SenderEmailAddress, this.NotificationRun.SenderDisplayName);
            }
            // When configured, every email is redirected to one default receiving address instead
            // of the person's own address.
            if (EmailConfig.Settings.MailToDefaultReceiver)
            {
                message.To = EmailConfig.Settings.DefaultReceivingEmailAddress;
            }
            else if (!BaseEntity.IsNullEntity(receiver.DefaultEmailAddress) && EmailConfig.CheckValidEmailAddress(receiver.DefaultEmailAddress.Email))
            {
                // The display name is built as "FirstName Name", for example "Anna Berg".
                var ma = new MailAddress(receiver.DefaultEmailAddress.Email, string.Format("{0} {1}", receiver.FirstName, receiver.Name));
                message.To.Add(ma);
            }

            return message;
        }

        protected void SendEmail(MailMessage mailMessage)
        {
            this.SMTPMail.Send(mailMessage);
        }

        /// <summary>
        /// Builds one row per training for the merge region and reports which training versions
        /// ended up in the email. In individual mode there is one row per due row, using the row's
        /// own data. Otherwise there is one row per version in the set, whether or not it is due,
        /// and only the attendance type comes from a matching due row. Missing dates and types are
        /// shown as "-".
        /// </summary>
        private DataTable GetDataForMailMergePerReceiver(Person receiver, IList<dwDueTraining> dueTrainings, out IList<TrainingVersion> trainingVersionsUsedInEmail)
        {
            var employee = receiver.AsSkillConEmployee;
            var table = new DataTable("TrainingVersions");
            table.Columns.Add("Training-InternalID");
            table.Columns.Add("Training-ID");
            table.Columns.Add("Training-Title");
            table.Columns.Add("Training-Version");
            table.Columns.Add("Training-EffectiveStart");
            table.Columns.Add("TBD-Date");
            table.Columns.Add("Attendance-Type");
            table.Columns.Add("Training-AcquiredQualification");
            table.Columns.Add("Training-BasedOnRegulation");
            table.Columns.Add("Training-Type");
            trainingVersionsUsedInEmail = new List<TrainingVersion>();
            if (this.NotificationRun.ListIndiviualDueTrainingOnly)
            {
                foreach (var trainingData in dueTrainings)
                {
                    // Versions that do not resolve still get a table row but are left out of
                    // trainingVersionsUsedInEmail, so they get no log detail and no appointment.
                    var tv = BaseEntity.ResolveEntityByGuid<TrainingVersion>(trainingData.TrainingVersionId.Value, this.EntityManager);
                    if (!BaseEntity.IsNullEntity(tv))
                    {
                        trainingVersionsUsedInEmail.Add(tv);
                    }
                    var tbdDateText = "-";
                    RelEmployeeTraining rel = null;
                    if (trainingData.TrainingId.HasValue && trainingData.EmployeeId.HasValue)
                    {
                        // The displayed TBD date comes from the first active RelEmployeeTraining
                        // for this training and employee. If there is no such link or its date is
                        // empty, "-" is kept.
                        rel = this.EntityManager.GetQuery<RelEmployeeTraining>()
                                   .Where(ret => ret.Status == (int)BaseEntity.EntityStatus.Active)
                                   .Where(ret => ret.Training.InternalId.Equals(trainingData.TrainingId.Value))
                                   .Where(ret => ret.Employee.InternalId.Equals(trainingData.EmployeeId.Value))
                                   .FirstOrDefault();
                    }
                    if (!BaseEntity.IsNullEntity(rel) && rel.ToBeDoneDate != null && rel.ToBeDoneDate.HasValue && !Defines.IsEmptyDate(rel.ToBeDoneDate.Value))
                    {
                        tbdDateText = rel.ToBeDoneDate.Value.ToShortDateString();
                    }
                    // Defaults to the localized "not specified" text when the due row carries no
                    // attendance name.
                    var apptTypeName = DomainModel.Resources.ErrorMessages.STR_NotSpecified;
                    if (!string.IsNullOrEmpty(trainingData.AppointmentAttendanceName))
                    {
                        apptTypeName = trainingData.AppointmentAttendanceName;
                    }
                    var row = table.NewRow();
                    row.SetField("Training-InternalID", trainingData.TrainingVersionId.Value.ToString());
                    row.SetField("Training-ID", trainingData.TrainingIDName);
                    row.SetField("Training-Title", trainingData.TrainingVersionTitle);
                    row.SetField("Training-Version", trainingData.TrainingVersionName);
                    row.SetField("Training-EffectiveStart", trainingData.TrainingVersionEffectiveFrom.HasValue && !Defines.IsEmptyDate(trainingData.TrainingVersionEffectiveFrom.Value) ? trainingData.TrainingVersionEffectiveFrom.Value.ToShortDateString() : "-");
                    row.SetField("TBD-Date", tbdDateText);
                    row.SetField("Attendance-Type", apptTypeName);
                    row.SetField("Training-AcquiredQualification", trainingData.AcquiredQualification);
                    row.SetField("Training-BasedOnRegulation", trainingData.TrainingRegulation);
                    row.SetField("Training-Type", string.IsNullOrEmpty(trainingData.TrainingTypeName) ? "-" : trainingData.TrainingTypeName);
                    table.Rows.Add(row);
                }
            }
            else
            {
                foreach (var tv in this.NotificationSet.TrainingVersions)
                {
                    trainingVersionsUsedInEmail.Add(tv);
                    var tbdDateText = "-";
                    // The employee is matched via the receiver's employee record, because in this
                    // mode versions of the set may have no due row to supply an EmployeeId.
                    var rel = this.EntityManager.GetQuery<RelEmployeeTraining>()
                                .Where(ret => ret.Status == (int)BaseEntity.EntityStatus.Active)
                                .Where(ret => ret.Training.InternalId.Equals(tv.Training.InternalId))
                                .Where(ret => ret.Employee.InternalId.Equals(employee.InternalId))
                                .FirstOrDefault();
                    if (!BaseEntity.IsNullEntity(rel) && rel.ToBeDoneDate != null && rel.ToBeDoneDate.HasValue && !Defines.IsEmptyDate(rel.ToBeDoneDate.Value))
                    {
                        tbdDateText = rel.ToBeDoneDate.Value.ToShortDateString();
                    }
                    var apptTypeName = DomainModel.Resources.ErrorMessages.STR_NotSpecified;
                    // A version that is not due for this person has no matching row, so its
                    // Attendance-Type stays at the default text.
                    var trainingData = dueTrainings.Where(dt => { return dt.TrainingVersionId.HasValue; })
                                               .Where(dt => { return dt.TrainingVersionId.Value.Equals(tv.InternalId); })
                                               .FirstOrDefault();
                    if (trainingData != null && !String.IsNullOrEmpty(trainingData.AppointmentAttendanceName))
                    {
                        apptTypeName = trainingData.AppointmentAttendanceName;
                    }
                    var row = table.NewRow();
                    row.SetField("Training-InternalID", tv.InternalId.ToString());
                    row.SetField("Training-ID", tv.Training.ID);
                    row.SetField("Training-Title", tv.Title);
                    row.SetField("Training-Version", tv.Version);
                    row.SetField("Training-EffectiveStart", Defines.IsEmptyDate(tv.EffectiveFrom) ? "-" : tv.EffectiveFrom.ToShortDateString());
                    row.SetField("Training-AcquiredQualification", tv.AcquiredQualification);
                    row.SetField("Training-BasedOnRegulation", tv.BasedOnRegulation);
                    row.SetField("TBD-Date", tbdDateText);
                    row.SetField("Attendance-Type", apptTypeName);
                    row.SetField("Training-Type", BaseEntity.IsNullEntity(tv.Training.TrainingType) ? "-" : tv.Training.TrainingType.Name);
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        /// <summary>
        /// Runs only for InitialNotification runs whose set has DisplayInPortal. For each training
        /// version it creates a scheduled appointment dated today, unless the employee's latest
        /// appointment for that version and attendance type is already linked to the employee with
        /// Scheduled status. It returns the appointments it created, or an empty list when any
        /// condition fails.
        /// </summary>
        private IList<Appointment> GenerateAppointments(Person receiver, IList<TrainingVersion> trainingVersions)
        {
            IList<Appointment> retList = new List<Appointment>();
            if (BaseEntity.IsNullEntity(receiver))
            {
                return retList;
            }
            Employee emp = receiver.AsSkillConEmployee;
            if (BaseEntity.IsNullEntity(emp))
            {
                return retList;
            }
            if (this.NotificationRun.RunType != (int)NotificationRunType.InitialNotification
                || BaseEntity.IsNullEntity(this.NotificationSet)
                || !this.NotificationSet.DisplayInPortal)
            {
                return retList;
            }
            // The as-cast yields null if the set's attendance type is not an AttendanceType, and
            // that null is passed on to the lookups below.
            AttendanceType attType = this.NotificationSet.AttendanceType as AttendanceType;
            IList<RelAppointmentTrainingVersion> rels = new List<RelAppointmentTrainingVersion>();
            trainingVersions.ForEach(tv =>
            {
                if (!BaseEntity.IsNullEntity(tv))
                {
                    bool apptExists = false;
                    Appointment apptLatest = emp.GetLastAppointmentFor(tv, attType);
                    if (!BaseEntity.IsNullEntity(apptLatest))
                    {
                        // Example: if the latest appointment is linked but has a status other than
                        // Scheduled, apptExists stays false and a new appointment is created.
                        apptExists = ((emp.Appointments.Where(a => { return a != null && a.AppointmentId != null && a.AppointmentId.HasValue && a.AppointmentId.Value == apptLatest.InternalId && a.AppointmentStatusId != null && a.AppointmentStatusId.HasValue && a.AppointmentStatusId == GUIDsSetupForDefaultValues.AppointmentStatusScheduledGUID; }).FirstOrDefault() == null) ? false : true);
                    }
                    if (!apptExists)
                    {
                        // The new appointment starts and ends today. It is saved by the
                        // SaveChanges call that follows in ExecuteCore.
                        var appt = Appointment.Create(EntityManager, DateTime.Today, DateTime.Today, true, string.Empty);
                        appt.AssignEmployee(EntityManager, emp, AppointmentStatusType.GetScheduled(EntityManager));
                        // The rels output overwrites the list declared above and is not read
                        // afterwards.
                        appt.AssignTrainingVersion(EntityManager, tv, attType, out rels);
                        retList.Add(appt);
                    }
                }
            });
            return retList;
        }
    }
}
