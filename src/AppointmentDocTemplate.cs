/*
 * Builds appointment documents from a stored Word template and then saves them as files, sends
 * them as mails, or renders a preview. Construction writes the template bytes into a directory,
 * loads them as the template document, and fills a struct of formatted appointment date, time and
 * location strings. Derived classes supply the single and multiple document paths. They use the
 * protected helpers to build tables of trainers, training versions and attendants, to clone and
 * append the template, and to save per document or per recipient. Mails and their streams build up
 * in shared lists until Generate sends them or Preview renders the first one, and CleanUp then
 * disposes them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Aspose.Email.Mail;
using Aspose.Words;
using Aspose.Words.Fields;
using Aspose.Words.Reporting;
using DordaDor.Core;
using DordaDor.SkillCon;
using IdeaBlade.EntityModel;

namespace DomainModel
{
    /// <summary>
    /// Each instance serves one appointment and one template definition, and its output files go
    /// into the instance's file directory.
    /// </summary>
    public abstract class AppointmentDocTemplate : IDisposable
    {
        #region Fields
        private Appointment m_Appt = null;
        private IList<RelAppointmentEmployee> m_AttendanceList = null;
        /// <summary>
        /// Held per instance. Setting FileDirectory or FileExtension replaces the template used
        /// by this instance.
        /// </summary>
        private Aspose.Words.Document m_DocumentTemplate = null;
        private TemplateDefinition m_TemplateDef = null;
        /// <summary>
        /// Decides whether the recipient overload of SaveDocument builds mail messages instead of
        /// files. It also makes Generate and the single SaveDocument overload reject
        /// single-document output.
        /// </summary>
        private bool m_SendByEmail = false;
        /// <summary>
        /// Preview sets this to true and Generate sets it to false before either one calls the
        /// derived generation methods.
        /// </summary>
        protected bool m_SaveForPreview = false;
        #endregion
        /// <summary>
        /// The template copy and every output file are written under this directory.
        /// </summary>
        private string m_FileDir = string.Empty;
        private string m_FileExt = ".doc";
        /// <summary>
        /// Full path of the template copy written by DownloadTemplate.
        /// </summary>
        private string m_FileName = string.Empty;

        /// <summary>
        /// Path of the most recent file written by SaveToFile, exposed through OutFile.
        /// </summary>
        private string m_OutFileName = string.Empty;
        private string m_SenderEmailAddress = string.Empty;
        private string m_EmailSubject = string.Empty;

        private ApptInformation m_apptinfo = new ApptInformation();
        /// <summary>
        /// Every output path in the order it was saved. Nothing here clears it, so repeated
        /// Generate calls on one instance keep adding to it.
        /// </summary>
        private List<string> m_arrOutFileName = new List<string>();


        /// <summary>
        /// Mails registered during generation stay here until Generate sends them or Preview
        /// renders the first one, and CleanUp then disposes them.
        /// </summary>
        private MailMessageCollection m_MailCollection = new MailMessageCollection();
        /// <summary>
        /// Streams backing mail bodies and attachments are kept open here until CleanUp, because
        /// the collected messages still use them.
        /// </summary>
        private List<Stream> m_MemoryStreams = new List<Stream>();

        #region Constructor
        /// <summary>
        /// Uses C:\Temp as the working directory for the template copy and the output files.
        /// </summary>
        public AppointmentDocTemplate(Appointment appt, IList<RelAppointmentEmployee> attendanceList, TemplateDefinition template) :
            this(appt, attendanceList, template, @"C:\Temp")
        { }

        /// <summary>
        /// Appointment and template must not be null entities. The attendance list is stored as
        /// given: GetAttendants reads its Count directly, while GetEmployeeAsPerson accepts null.
        /// </summary>
        public AppointmentDocTemplate(Appointment appt, IList<RelAppointmentEmployee> attendanceList, TemplateDefinition template, string filedir)
        {
            if (BaseEntity.IsNullEntity(appt))
                throw new ArgumentNullException("appt");
            if (BaseEntity.IsNullEntity(template))
                throw new ArgumentNullException("template");

            m_Appt = appt;
            m_TemplateDef = template;
            m_AttendanceList = attendanceList;
            m_FileDir = filedir;
            // Runs after the fields are set, because DownloadTemplate reads FileDirectory,
            // FileExtension and Template through the properties.
            Initialize();
        }
        #endregion

        #region Download Output / Generation
        /// <summary>
        /// Reads a whole file into memory and returns its bytes along with the bare file name. A
        /// missing file returns an empty array and an empty name. An empty file returns an empty
        /// array but with the name set. For example, C:\Temp\a.doc yields the name a.doc.
        /// </summary>
        public byte[] Download(string infileName, out string outfileName)
        {
            outfileName = string.Empty;
            FileInfo fileInfo = new FileInfo(infileName);
            if (!fileInfo.Exists)
                return new byte[0];

            outfileName = Path.GetFileName(infileName);
            long fileSize = fileInfo.Length;
            if (fileSize == 0)
                return new byte[0];

            byte[] content = null;
            using (FileStream fs = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read))
            {
                // The length is cast to int, so the buffer size is limited to int.MaxValue bytes.
                content = new Byte[(int)fs.Length];
                fs.Read(content, 0, (int)fs.Length);
            }

            return content;
        }

        /// <summary>
        /// Resets preview mode, runs the derived generation for the chosen mode, sends any
        /// collected mails if mailing is on, and then releases mails and streams.
        /// </summary>
        public void Generate(bool multiDoc)
        {
            m_SaveForPreview = false;
            if (multiDoc)
            {
                //send doc by email must refer to single doc only.
                if (m_SendByEmail)
                {
                    Appointment.GetOrganizerEmailAddress();
                }

                GenerateMultipleDoc();
            }
            else
            {
                // Single-document mode cannot mail, so the validation error is raised before any
                // document is generated.
                if (m_SendByEmail)
                    throw new ValidationException(Resources.ErrorMessages.SE_SystemUnableToSendSingleGeneratedDocumentByEmail);

                GenerateSingleDoc();
            }

            // Sending comes after generation because the derived classes register mails only while
            // they save documents.
            if (m_SendByEmail)
                SendMails();

            // If SendMails throws, this line is skipped, and the collected mails and streams stay
            // until a later CleanUp or Dispose.
            CleanUp();
        }

        /// <summary>
        /// Sends every collected mail through the appointment's entity manager. Any failure is
        /// rethrown as a SkillConException with the original as the inner exception.
        /// </summary>
        private void SendMails()
        {
            try
            {
                SmtpMail mailClient = new SmtpMail(m_Appt.EntityAspect.EntityManager);
                mailClient.BulkSend(m_MailCollection);
            }
            catch (Exception e)
            {
                throw new SkillConException(Resources.ErrorMessages.SE_FailedToEmailAppointmentToAttendants, e);
            }
        }

        protected abstract void GenerateMultipleDoc();
        protected abstract void GenerateSingleDoc();

        #endregion

        #region Preview Output
        /// <summary>
        /// Generates in preview mode, saves the first collected mail as MHTML into the caller's
        /// stream, and returns that mail's HTML body. Through SaveDocument, mails are only
        /// collected when SendByEmail is set. Otherwise files are written, the stream is left
        /// untouched and an empty string is returned.
        /// </summary>
        public string Preview(bool multiDoc, Stream stream)
        {
            m_SaveForPreview = true;
            string messageBody = string.Empty;
            if (multiDoc)
                GenerateMultipleDoc();
            else
                GenerateSingleDoc();

            if (m_MailCollection != null && m_MailCollection.Count > 0)
            {
                MailMessage message = m_MailCollection.FirstOrDefault();
                if (message != null)
                {
                    messageBody = message.HtmlBody;
                    //to save email message into stream
                    MhtSaveOptions options = new MhtSaveOptions();
                    options.MailMessageSaveType = MailMessageSaveType.MHtmlFormat;
                    options.MhtFormatOptions = MhtFormatOptions.None;
                    message.Save(stream, options);
                }
            }
            // The message is disposed here after its body was read, so only the returned string
            // outlives the call.
            CleanUp();
            return messageBody;
        }
        #endregion

        #region Properties
        public Appointment Appointment
        {
            get { return m_Appt; }
        }
        public TemplateDefinition Template
        {
            get { return m_TemplateDef; }
        }
        /// <summary>
        /// Setting this rewrites the template copy in the new directory and reloads it. Documents
        /// cloned before the change keep the old template.
        /// </summary>
        public string FileDirectory
        {
            get { return m_FileDir; }
            set
            {
                m_FileDir = value;
                // Changing the directory rewrites the template file there and reloads the
                // template.
                DownloadTemplate();
            }
        }
        /// <summary>
        /// Setting this also reloads the template under the new extension. SaveToFile always writes
        /// Doc format, whatever the extension says.
        /// </summary>
        public string FileExtension
        {
            get { return m_FileExt; }
            set
            {
                m_FileExt = value;
                DownloadTemplate();
            }
        }
        /// <summary>
        /// Last saved output path; it stays empty until a file has been written.
        /// </summary>
        public string OutFile
        {
            get { return m_OutFileName; }
        }

        /// <summary>
        /// Returns a copy of the struct, so changes made through the returned value do not reach
        /// this instance.
        /// </summary>
        public ApptInformation ApptInfo
        {
            get { return m_apptinfo; }
        }
        public List<string> OutFileNames
        {
            get { return m_arrOutFileName; }
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public string User {
            get { return string.Empty; }
        }

        public bool SendByEmail
        {
            get { return m_SendByEmail; }
            set { m_SendByEmail = value; }
        }

        public string EmailSubject
        {
            get { return m_EmailSubject; }
            set { m_EmailSubject = value; }
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// One row per assigned trainer. Person.Name fills the last-name column. The table and
        /// column names are string keys, so any consumer matching them by name depends on these
        /// exact spellings.
        /// </summary>
        protected DataTable GetTrainers()
        {
            DataTable dt = new DataTable("Trainers");
            dt.Columns.Add("Trainer-LastName");
            dt.Columns.Add("Trainer-FirstName");

            IList<Person> trainers = m_Appt.GetAssignedTrainers();
            foreach (Person trainer in trainers)
            {
                DataRow row = dt.NewRow();
                row.SetField<string>("Trainer-LastName", trainer.Name);
                row.SetField<string>("Trainer-FirstName", trainer.FirstName);
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// One row per training version linked to the appointment, sorted by training ID and then
        /// by title. Empty effective dates and missing training types show "-". The TBD-Date column
        /// stays unset when person is null. Attendance-Type stays unset when no link matches the
        /// version.
        /// </summary>
        protected DataTable GetTrainingVersions(Person person)
        {
            DataTable dt = new DataTable("TrainingVersions");
            dt.Columns.Add("Training-ID");
            dt.Columns.Add("Training-Title");
            dt.Columns.Add("Training-Version");
            dt.Columns.Add("Training-EffectiveStart");
            dt.Columns.Add("TBD-Date");
            dt.Columns.Add("Attendance-Type");
            dt.Columns.Add("Training-AcquiredQualification");
            dt.Columns.Add("Training-BasedOnRegulation");
            dt.Columns.Add("Training-Type");
            dt.Columns.Add("Training-UserDefinedSynonyms");
            dt.Columns.Add("Training-IntegratedSynonyms");

            IList<TrainingVersion> trainingVersions = m_Appt.TrainingVersions
                .Select(rel => rel.TrainingVersion)
                .OrderBy(v => v.Training.ID)
                .ThenBy(v=>v.Title)
                .ToList();
           
            foreach (TrainingVersion version in trainingVersions)
            {
                DataRow row = dt.NewRow();
                row.SetField<string>("Training-ID", version.Training.ID);
                row.SetField<string>("Training-Title", version.Title);
                row.SetField<string>("Training-Version", version.Version);
                row.SetField<string>("Training-EffectiveStart", Defines.IsEmptyDate(version.EffectiveFrom) ? "-" : version.EffectiveFrom.ToString(DordaDor.Core.DateTimeHelper.ShortDateFormat));
                row.SetField<string>("Training-AcquiredQualification", version.AcquiredQualification);
                row.SetField<string>("Training-BasedOnRegulation", version.BasedOnRegulation);
                row.SetField<string>("Training-Type", version.Training.TrainingType.IsNullEntity() ? "-" : version.Training.TrainingType.Name);
                row.SetField<string>("Training-UserDefinedSynonyms", version.UserDefinedSynonym);
                row.SetField<string>("Training-IntegratedSynonyms", version.IntegratedSynonym);

                if (person != null)
                {
                    Employee emp = person.AsSkillConEmployee;
                    // Runs one query per version row to find the person's employee-training record
                    // for that training.
                    IEntityQuery<RelEmployeeTraining> query =
                        person.EntityAspect.EntityManager.GetQuery<RelEmployeeTraining>()
                        .Where(re => re.Training.InternalId.Equals(version.Training.InternalId))
                        .Where(re => re.Employee.InternalId.Equals(emp.InternalId));

                    RelEmployeeTraining reditem = query.FirstOrDefault();
                    // Stays "-" when no record exists, when the date is null, or when it is an
                    // empty date.
                    string tbdDate = "-";
                    if (reditem != null)
                    {
                        if (reditem.ToBeDoneDate != null)
                            if (!Defines.IsEmptyDate(reditem.ToBeDoneDate.Value))
                                tbdDate = reditem.ToBeDoneDate.Value.ToString(DordaDor.Core.DateTimeHelper.ShortDateFormat);
                    }
                    row.SetField<string>("TBD-Date", tbdDate);
                }

                // The first appointment link whose version InternalId matches provides the
                // attendance type name.
                var order2 = m_Appt.TrainingVersions.Where(appt => appt.TrainingVersion.InternalId == version.InternalId);
                var attendanceType = order2.FirstOrDefault();
                if (attendanceType != null)
                    row.SetField<string>("Attendance-Type", attendanceType.AttendanceType.Name.ToString());

                dt.Rows.Add(row);
            }

            return dt;
        }

        /// <summary>
        /// Lists the appointment's employees as persons, sorted by name, with their title,
        /// salutation, name and current department path.
        /// </summary>
        protected DataTable GetAttendants()
        {
            DataTable dt = new DataTable("Attendants");
            dt.Columns.Add("Attendant-ID");
            dt.Columns.Add("Attendant-Title");
            dt.Columns.Add("Attendant-Salutation");
            dt.Columns.Add("Attendant-LastName");
            dt.Columns.Add("Attendant-FirstName");
            dt.Columns.Add("Attendant-DepartmentFull");

            IList<Person> persons = Appointment.Employees
                .Select(emp => emp.Employee.AsOrganisationPerson)
                .ToList();

            // Filtering only happens when the counts differ. With 5 appointment employees and 3
            // attendance entries, only persons whose InternalId matches an EmployeeId are kept.
            // With equal counts, all persons are kept without comparing ids.
            if (m_AttendanceList.Count != persons.Count)
            {
                List<Guid?> keys = m_AttendanceList.Select(x => x.EmployeeId).ToList();
                persons = persons.Where(x => keys.Contains(x.InternalId)).ToList();
            }

            persons = persons.OrderBy(p => p.Name).ToList();
            foreach (Person person in persons)
            {
                DataRow row = dt.NewRow();
                row.SetField<string>("Attendant-ID", person.ID);
                row.SetField<string>("Attendant-Title", person.Title.IsNullEntity() ? string.Empty : person.Title.Name);
                row.SetField<string>("Attendant-Salutation", person.Salutation.IsNullEntity() ? string.Empty : person.Salutation.Name);
                row.SetField<string>("Attendant-LastName", person.Name);
                row.SetField<string>("Attendant-FirstName", person.FirstName);

                string department = string.Empty;
                // The department stays empty unless there is a current employment with a non-null
                // organisation.
                if (person.VersionableEmployment != null &&
                    !person.VersionableEmployment.Current.IsNullEntity() &&
                    !person.VersionableEmployment.Current.Organisation.IsNullEntity())
                {
                    department = person.VersionableEmployment.Current.Organisation.FullPath;
                }

                row.SetField<string>("Attendant-DepartmentFull", department);

                dt.Rows.Add(row);
            }

            return dt;
        }

        /// <summary>
        /// Takes the first Person of each attendance entry that has both an employee and a person,
        /// sorted by name. The result is empty when the list is null or empty.
        /// </summary>
        protected IList<Person> GetEmployeeAsPerson()
        {
            IList<Person> persons = new List<Person>();
            if (m_AttendanceList != null && m_AttendanceList.Count > 0)
            {
                IList<Employee> employees = m_AttendanceList
                    .Where(rel => rel.Employee != null && rel.Employee.Person != null)
                    .Select(rel => rel.Employee)
                    .ToList();

                persons = employees.Select(e => e.Person.FirstOrDefault()).ToList();
            }
            persons = persons.OrderBy(p => p.Name).ToList();
            return persons;
        }

        /// <summary>
        /// Replaces the caller's reference with a fresh deep clone of the template. With
        /// clearContent, every section is removed, leaving an empty document that keeps the
        /// template's document-level settings for AppendDocument to fill.
        /// </summary>
        protected void CloneDocument(ref Aspose.Words.Document doc, bool clearContent)
        {
            // Every clone comes from this instance's template, so the most recent template load in
            // this instance is the one used.
            doc = m_DocumentTemplate.Clone();
            if (clearContent)
                doc.Sections.Clear();
        }

        protected void AppendDocument(Aspose.Words.Document maindoc, Aspose.Words.Document doc)
        {
            AppendDoc(maindoc, doc);
        }

        /// <summary>
        /// With SuppressParagraph, each merge field's parent node, which is normally its paragraph,
        /// is removed together with any other text in it. Otherwise only the merge fields are
        /// deleted through the mail merge engine.
        /// </summary>
        protected void SuppressUnassignedMergeFields(Aspose.Words.Document doc, bool SuppressParagraph)
        {
            //To suppress the unassigned merge fields before saving out file
            if (SuppressParagraph)
            {
                NodeList fieldStartNodes = doc.SelectNodes("//FieldStart");
                foreach (FieldStart fieldStart in fieldStartNodes)
                {
                    //This example checks for a MERGEFIELD type of field.
                    if (fieldStart.FieldType.Equals(FieldType.FieldMergeField))
                    {
                        //Remove the node
                        fieldStart.ParentNode.Remove();
                    }
                }
            }    
            else
                doc.MailMerge.DeleteFields();
        }

        /// <summary>
        /// For templates that produce one combined file. An existing file at the target path is
        /// deleted, the path is recorded, and the document is saved.
        /// </summary>
        protected void SaveDocument(Aspose.Words.Document doc)
        {
            // Suppress  because the client is able to produce only single document.
            if (m_SendByEmail)
                throw new ValidationException(Resources.ErrorMessages.SE_SystemUnableToSendSingleGeneratedDocumentByEmail);

            string outFile = GetOutputFilePath();
            if (File.Exists(outFile))
                File.Delete(outFile);

            AddOutFileList(outFile);
            SaveToFile(doc, outFile);
        }

        /// <summary>
        /// Per-recipient save. When mailing, the document becomes a mail and no file is written.
        /// Otherwise the recipient's name goes into the file name.
        /// </summary>
        protected void SaveDocument(Aspose.Words.Document doc, string recipientFirstName, string recipientLastName, string recipientEmailAddress)
        {
            //send email...
            if (m_SendByEmail)
            {
                //to save into stream
                SaveToStream(doc, recipientEmailAddress, recipientFirstName, recipientLastName);
                return;
            }
           
            //save into file
            string outFile = GetOutputFilePath(recipientFirstName, recipientLastName);
            if (File.Exists(outFile))
                File.Delete(outFile);

            AddOutFileList(outFile);
            SaveToFile(doc, outFile);
        }

        /// <summary>
        /// Attaches every document returned by GetDocuments to the message. Each backing stream is
        /// registered rather than disposed here, because the attachment still reads from it when
        /// the mail is sent or saved.
        /// </summary>
        protected void AssignAttachment(MailMessage message)
        {
            IList<Document> documents = GetDocuments();

            foreach (Document document in documents)
            {
                byte[] content = document.GetContents();

                MemoryStream memoryStream = new MemoryStream(content);
                RegisterStream(memoryStream);

                Aspose.Email.Mail.Attachment attactment = new Aspose.Email.Mail.Attachment(memoryStream, document.FileName);
                message.Attachments.Add(attactment);
            }
        }

        protected void AddOutFileList(string outFile)
        {
            m_arrOutFileName.Add(outFile);
        }

        protected void RegisterStream(Stream stream)
        {
            m_MemoryStreams.Add(stream);
        }

        protected void RegisterMail(MailMessage mail)
        {
            m_MailCollection.Add(mail);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// The license is set before the template is loaded. When there is no location, all
        /// location strings are empty.
        /// </summary>
        private void Initialize()
        {
            SysConfig.SetLicense();

            // Download Document template
            DownloadTemplate();

            m_apptinfo.apptStartDate = m_Appt.StartDateTime.ToString(DordaDor.Core.DateTimeHelper.ShortDateFormat);
            m_apptinfo.apptEndDate = m_Appt.EndDateTime.ToString(DordaDor.Core.DateTimeHelper.ShortDateFormat);
            m_apptinfo.apptStartTime = m_Appt.StartDateTime.ToString(DordaDor.Core.DateTimeHelper.ShortTimeFormat);
            m_apptinfo.apptEndTime = m_Appt.EndDateTime.ToString(DordaDor.Core.DateTimeHelper.ShortTimeFormat);

            Location location = m_Appt.AppointmentLocation;

            m_apptinfo.apptLocationName = location.IsNullEntity()? string.Empty : location.Name1;
            m_apptinfo.apptLocationName2 = location.IsNullEntity()? string.Empty : location.Name2;
            m_apptinfo.apptLocationName3 = location.IsNullEntity()? string.Empty : location.Name3;
            m_apptinfo.apptLocationStreet = location.IsNullEntity()? string.Empty : location.Address.Street;
            m_apptinfo.apptLocationZipCode = location.IsNullEntity()? string.Empty : location.Address.AreaCode;
            m_apptinfo.apptLocationCity = location.IsNullEntity()? string.Empty : location.Address.City;
        }

        /// <summary>
        /// Throws with the template name when the stored content is empty. Otherwise it creates the
        /// directory if needed, overwrites the copy named after the template and extension, and
        /// loads that file as the template document.
        /// </summary>
        private void DownloadTemplate()
        {
            byte[] content = m_TemplateDef.GetContents();
            if (content.Length == 0)
                throw new SkillConException(Resources.ErrorMessages.SE_ContentIsEmptyInDocumentTemplate + m_TemplateDef.Name);

            if (!Directory.Exists(FileDirectory))
                Directory.CreateDirectory(FileDirectory);

            string filename = string.Format("{0}{1}", Template.Name, FileExtension);
            m_FileName = Utils.GetValidFilePath(FileDirectory, filename);
            if (File.Exists(m_FileName))
                File.Delete(m_FileName);

            using (BinaryWriter writer = new BinaryWriter(File.Open(m_FileName, FileMode.Create)))
            { writer.Write(content); }

            m_DocumentTemplate = new Aspose.Words.Document(m_FileName);
        }

        /// <summary>
        /// Each source section is imported into the destination first, because a node must belong
        /// to the document it is added to. Sections keep their original order.
        /// </summary>
        private void AppendDoc(Aspose.Words.Document dstDoc, Aspose.Words.Document srcDoc)
        {
            // Use the following options to keep original formatting the same wheater the destination
            // document has same styles as with the source document or different from it.
            for (int counter = 0; counter < srcDoc.Sections.Count; counter++)
            {
                Section dstSection = (Section)dstDoc.ImportNode(srcDoc.Sections[counter], true);
                dstDoc.Sections.Add(dstSection);
            }
        }

        private string GetOutputFilePath()
        {
            // The template name, appointment InternalId and extension are joined without
            // separators, so every call for one appointment targets the same path.
            string filename = string.Format("{0}{1}{2}", Template.Name, Appointment.InternalId, FileExtension);
            string outfile = Utils.GetValidFilePath(FileDirectory, filename);
            return outfile;
        }

        private string GetOutputFilePath(string FirstName, string LastName)
        {
            string filename = string.Format("{0}_{1} {2}{3}{4}", Template.Name, LastName, FirstName, Appointment.InternalId, FileExtension);
            string outfile = Utils.GetValidFilePath(FileDirectory, filename);
            return outfile;
        }

        /// <summary>
        /// Remaining merge fields are deleted before saving, so the file does not contain them. The
        /// path is then recorded in OutFile.
        /// </summary>
        private void SaveToFile(Aspose.Words.Document doc, string outFile)
        {
            SuppressUnassignedMergeFields(doc, false);
            doc.Save(outFile, SaveFormat.Doc);
            m_OutFileName = outFile;
        }

        /// <summary>
        /// Disposes and then clears both lists, so a second call finds nothing left to release.
        /// </summary>
        private void CleanUp()
        {
            foreach (MailMessage mail in m_MailCollection)
            {
                mail.Dispose();
            }
            m_MailCollection.Clear();

            foreach (Stream stream in m_MemoryStreams)
            {
                stream.Dispose();
            }
            m_MemoryStreams.Clear();
        }

        /// <summary>
        /// Checks that mail transmission is enabled. Without a default receiver and without a
        /// recipient address, it returns and no mail is created. The document is rendered as MHTML
        /// and loaded as the message, so the document becomes the mail body.
        /// </summary>
        protected void SaveToStream(Aspose.Words.Document doc, string recipientEmailAddress,
            string recipientFirstName, string recipientLastName)
        {
            EmailConfig.CheckMailTransmissionEnabled();

            if (!EmailConfig.Settings.MailToDefaultReceiver && string.IsNullOrEmpty(recipientEmailAddress))
            {
                return;
            }

            MailMessage message = null;

            // Save Sneding for each person
            Stream outStr = new MemoryStream();
            RegisterStream(outStr);

            doc.Save(outStr, SaveFormat.Mhtml);
            // Saving leaves the stream at its end, so it is rewound before the message is loaded
            // from it.
            outStr.Position = 0;
            message = MailMessage.Load(outStr, new MhtmlLoadOptions());

            string organizerFullName = string.Empty;
            Person recipientEnt = this.Appointment.ResponsiblePerson;
            // The organizer display name is first name, a space, then name, with blanks for
            // missing parts. For example, a person with only a name gives a display name with a
            // leading space.
            if (!recipientEnt.IsNullEntity())
            {                
                organizerFullName = string.Format("{0} {1}",
                    string.IsNullOrEmpty(recipientEnt.FirstName) ? "" : recipientEnt.FirstName,
                    string.IsNullOrEmpty(recipientEnt.Name) ? "" : recipientEnt.Name);
            }

            MailAddress organizerAddr = new MailAddress(this.Appointment.GetOrganizerEmailAddress(), organizerFullName); 
            // An organizer address that fails validation is replaced by the configured default
            // sending address.
            message.From = EmailConfig.CheckValidEmailAddress(organizerAddr.Address) ? organizerAddr : EmailConfig.Settings.DefaultSendingEmailAddress;

            message.Subject = this.EmailSubject;

            string recipientFullName = string.Format("{0} {1}", recipientFirstName, recipientLastName);
            // In default-receiver mode, every mail goes to the configured address but keeps the
            // intended recipient's display name.
            message.To = EmailConfig.Settings.MailToDefaultReceiver ?
                new MailAddress(EmailConfig.Settings.DefaultReceivingEmailAddress, recipientFullName) : new MailAddress(recipientEmailAddress, recipientFullName);

            AssignAttachment(message);

            RegisterMail(message);
        }


        /// <summary>
        /// Picks the active employee link with the lowest InternalId and loads its documents. The
        /// result is an empty list when there is no active link. Every mail built by this instance
        /// therefore gets the same attachments.
        /// </summary>
        private IList<Document> GetDocuments()
        {
            IList<Document> documents = new List<Document>();
            if (m_Appt.Employees != null && m_Appt.Employees.Count >= 0)
            {
                RelAppointmentEmployee currentUser = (from ent in m_Appt.Employees
                                                      where BaseEntity.IsActive(ent)
                                                      orderby ent.InternalId
                                                      select ent).FirstOrDefault();

                if (currentUser != null)
                {
                    DocumentManager docmgr = new DocumentManager(m_Appt.EntityAspect.EntityManager as DomainModelEntityManager);
                    documents = docmgr.GetDocuments(currentUser.InternalId);
                }
            }
            return documents;
        }
        #endregion

        #region Clean-up
        bool m_alreadyDisposedOpObjectBase = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// A second call throws ObjectDisposedException. Mails and streams are released only when
        /// isDisposing is true.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (m_alreadyDisposedOpObjectBase)
                throw new ObjectDisposedException(Resources.ErrorMessages.PE_ThisInstanceIsDisposedAndNoLongerValid);

            if (isDisposing)
            {
                CleanUp();
            }

            m_alreadyDisposedOpObjectBase = true;
        }
        #endregion

        #region ApptInfo Struct Definition
        /// <summary>
        /// Formatted appointment strings filled once by Initialize using the short date and time
        /// formats.
        /// </summary>
        public struct ApptInformation
        {
            public string apptStartDate;
            public string apptEndDate;
            public string apptStartTime;
            public string apptEndTime;

            public string apptLocationName;
            public string apptLocationName2;
            public string apptLocationName3;
            public string apptLocationStreet;
            public string apptLocationZipCode;
            public string apptLocationCity;
        }
        #endregion
    }
}
