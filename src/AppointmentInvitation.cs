/*
 * Generates appointment invitation documents from a template by mail-merging attendant,
 * appointment, training and trainer data, either into one combined document or into one document
 * per attendant. GenerateSingleDoc appends every attendant's merged copy into a single main
 * document and saves it once. GenerateMultipleDoc saves a separate document per attendant, or,
 * when SendByEmail is set, hands off to GenerateMultipleDocForEmail. That method builds one shared
 * document and one mail addressed to all reachable attendants, with a calendar meeting request
 * attached. The template, appointment data (ApptInfo, Appointment), User, cloning, saving and the
 * stream and mail registration all come from AppointmentDocTemplate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Net.Mail;
using Aspose.Words;
using Aspose.Words.Reporting;
using DordaDor.SkillCon;

namespace DomainModel
{
    public class AppointmentInvitation : AppointmentDocTemplate
    {
        public AppointmentInvitation(Appointment appt, IList<RelAppointmentEmployee> attendantlist, TemplateDefinition template)
            : base(appt, attendantlist, template)
        {
        }

        public AppointmentInvitation(Appointment appt, IList<RelAppointmentEmployee> attendantlist, TemplateDefinition template, string filedir)
            : base(appt, attendantlist, template, filedir)
        {
        }

        /// <summary>
        /// Each attendant gets a fresh clone of the template, merged with that attendant's own
        /// fields and training rows and then appended to mainDoc. Three attendants therefore give
        /// one saved document holding three merged copies.
        /// </summary>
        protected override void GenerateSingleDoc()
        {
            Aspose.Words.Document mainDoc = null;
            // The main document is cloned with true while the per-attendant copies pass false, so
            // the flag decides how the container differs from the pieces appended into it.
            CloneDocument(ref mainDoc, true);

            IList<Person> persons = GetEmployeeAsPerson();

            foreach (Person p in persons)
            {
                Aspose.Words.Document doc = null;
                CloneDocument(ref doc, false);

                // Stays empty unless the person has an employment record, a current version and an
                // organisation; in that case it is the organisation's FullPath.
                string departmentFull = string.Empty;
                if(p.VersionableEmployment != null
                    && !BaseEntity.IsNullEntity(p.VersionableEmployment.Current)
                    && !BaseEntity.IsNullEntity(p.VersionableEmployment.Current.Organisation))
                {
                    departmentFull = p.VersionableEmployment.Current.Organisation.FullPath;
                }

                // This is set before any merge so that paragraphs left empty by merged blank
                // values are removed rather than left as blank lines.
                doc.MailMerge.RemoveEmptyParagraphs = true;

                // Field names and values are paired by array position, 16 of each, so a field
                // added here needs its value at the same index in the second array.
                doc.MailMerge.Execute(new string[] { "Attendant-Salutation", "Attendant-Title", "Attendant-FirstName", "Attendant-LastName", "Attendant-DepartmentFull",
                    "Appt-StartDate", "Appt-EndDate", "Appt-StartTime", "Appt-EndTime", "Appt-Location-Name", "Appt-Location-Name2", "Appt-Location-Name3",
                    "Appt-Location-StreetAndNo", "Appt-Location-Zip", "Appt-Location-City", "UserName"},
                    new object[] { p.Salutation.Name, p.Title.Name, p.FirstName, p.Name, departmentFull,
                        ApptInfo.apptStartDate, ApptInfo.apptEndDate, ApptInfo.apptStartTime, ApptInfo.apptEndTime, ApptInfo.apptLocationName, ApptInfo.apptLocationName2, ApptInfo.apptLocationName3, 
                        ApptInfo.apptLocationStreet, ApptInfo.apptLocationZipCode, ApptInfo.apptLocationCity, User});

                // The training table is built for this person and fills the template's repeating
                // region; the trainer table is the same for every attendant.
                DataTable dataTable = GetTrainingVersions(p);
                doc.MailMerge.ExecuteWithRegions(dataTable);

                DataTable dataTableTrainer = GetTrainers();
                doc.MailMerge.ExecuteWithRegions(dataTableTrainer);

                // Runs last, after all plain and region merges, so it only deals with fields that
                // no data source filled.
                SuppressUnassignedMergeFields(doc, false);

                // The attendant's merged copy is appended into mainDoc before the next clone is
                // made.
                AppendDocument(mainDoc, doc);
            }
            // Saved once after the loop; with no attendants, the unmerged main clone is saved.
            SaveDocument(mainDoc);
        }

        /// <summary>
        /// Without e-mail, each attendant's document is merged like in GenerateSingleDoc but saved
        /// on its own, together with the attendant's names and address.
        /// </summary>
        protected override void GenerateMultipleDoc()
        {
            // The e-mail path sends one shared document to all attendants instead of personal
            // documents, so none of the per-person work below runs.
            if(SendByEmail)
            {
                GenerateMultipleDocForEmail();
                return;
            }

            IList<Person> persons = GetEmployeeAsPerson();
            
            foreach (Person p in persons)
            {
                Aspose.Words.Document doc = null;
                CloneDocument(ref doc, false);

                string departmentFull = string.Empty;
                if (p.VersionableEmployment != null
                    && !BaseEntity.IsNullEntity(p.VersionableEmployment.Current)
                    && !BaseEntity.IsNullEntity(p.VersionableEmployment.Current.Organisation))
                {
                    departmentFull = p.VersionableEmployment.Current.Organisation.FullPath;
                }

                doc.MailMerge.RemoveEmptyParagraphs = true;

                doc.MailMerge.Execute(new string[] { "Attendant-Salutation", "Attendant-Title", "Attendant-FirstName", "Attendant-LastName", "Attendant-DepartmentFull",
                    "Appt-StartDate", "Appt-EndDate", "Appt-StartTime", "Appt-EndTime", "Appt-Location-Name","Appt-Location-Name2", "Appt-Location-Name3",
                    "Appt-Location-StreetAndNo", "Appt-Location-Zip", "Appt-Location-City", "UserName"},
                    new object[] { p.Salutation.Name, p.Title.Name, p.FirstName, p.Name, departmentFull,
                        ApptInfo.apptStartDate, ApptInfo.apptEndDate, ApptInfo.apptStartTime, ApptInfo.apptEndTime, ApptInfo.apptLocationName, ApptInfo.apptLocationName2, ApptInfo.apptLocationName3,
                        ApptInfo.apptLocationStreet, ApptInfo.apptLocationZipCode, ApptInfo.apptLocationCity, User});

                DataTable dataTable = GetTrainingVersions(p);
                doc.MailMerge.ExecuteWithRegions(dataTable);

                DataTable dataTableTrainer = GetTrainers();
                doc.MailMerge.ExecuteWithRegions(dataTableTrainer);

                SuppressUnassignedMergeFields(doc, false);

                // The default address wins over the first listed one, but only when the person has
                // at least one address in EmailAddresses. Otherwise the address passed on is an
                // empty string.
                string toAddress = string.Empty;
                if(p.EmailAddresses != null && p.EmailAddresses.Count > 0)
                {
                    if(!BaseEntity.IsNullEntity(p.DefaultEmailAddress))
                    {
                        toAddress = p.DefaultEmailAddress.Email;
                    }
                    else
                    {
                        toAddress = p.EmailAddresses.FirstOrDefault().Email;
                    }
                }

                SaveDocument(doc, p.FirstName, p.Name, toAddress);
            }
        }

        /// <summary>
        /// Adds a calendar meeting request to the message as an alternate view. It reads
        /// message.From and message.To as organiser and attendees, so it must be called after both
        /// are set.
        /// </summary>
        private void ApendMeetingRequest(Aspose.Email.Mail.MailMessage message)
        {
            DateTime meetingStart = this.Appointment.StartDateTime;

            DateTime meetingTate = this.Appointment.EndDateTime;

            string meetingPlace = string.Empty;
            // Only the first location is used; without a location or address, the meeting place is
            // an empty string.
            Location apptLocation = this.Appointment.Locations.FirstOrDefault();
            if(!BaseEntity.IsNullEntity(apptLocation) && !BaseEntity.IsNullEntity(apptLocation.Address))
            {
                meetingPlace = apptLocation.Address.ToString();
            }

            Aspose.Email.Mail.Appointment apt = new Aspose.Email.Mail.Appointment(meetingPlace, meetingStart, meetingTate, message.From, message.To);
            // Start and end times are read from the appointment as-is, so the request is tagged
            // with the local machine's time zone.
            apt.SetTimeZone(TimeZoneInfo.Local.Id);
            message.AddAlternateView(apt.RequestApointment());
        }
        /// <summary>
        /// Builds one mail for all attendants. The document is merged once with appointment data
        /// only, then attached as a Word file or, in preview mode, turned into the mail body. The
        /// recipients, meeting request and a copy to the sender are added before the mail is
        /// registered.
        /// </summary>
        private void GenerateMultipleDocForEmail()
        {
            // Mail transmission is checked before any document is built.
            EmailConfig.CheckMailTransmissionEnabled();

            Aspose.Words.Document mainDoc = null;
            CloneDocument(ref mainDoc, false);

            mainDoc.MailMerge.RemoveEmptyParagraphs = true;

            // Only appointment fields and UserName are merged here, because the single document is
            // shared by every recipient and carries no attendant-specific values.
            mainDoc.MailMerge.Execute(new string[] { 
                    "Appt-StartDate", "Appt-EndDate", "Appt-StartTime", "Appt-EndTime", 
                    "Appt-Location-Name", "Appt-Location-Name2", "Appt-Location-Name3",
                    "Appt-Location-StreetAndNo", "Appt-Location-Zip", "Appt-Location-City",
                    "UserName"},
                new object[] { 
                    ApptInfo.apptStartDate, ApptInfo.apptEndDate, ApptInfo.apptStartTime, ApptInfo.apptEndTime, 
                    ApptInfo.apptLocationName, ApptInfo.apptLocationName2, ApptInfo.apptLocationName3,
                    ApptInfo.apptLocationStreet, ApptInfo.apptLocationZipCode, ApptInfo.apptLocationCity,
                    User});

            // A null person is passed because the shared document cannot list one attendant's
            // trainings.
            DataTable dataTable = GetTrainingVersions(null);
            mainDoc.MailMerge.ExecuteWithRegions(dataTable);

            DataTable dataTableTrainer = GetTrainers();
            mainDoc.MailMerge.ExecuteWithRegions(dataTableTrainer);

            SuppressUnassignedMergeFields(mainDoc, false);

            Aspose.Email.Mail.MailMessage mail = null;
            // In normal mode the document is saved in Doc format into a memory stream and attached
            // to an HTML mail whose body is a fixed instruction text from resources.
            if(!m_SaveForPreview)
            {
                System.IO.Stream outFile = new System.IO.MemoryStream();
                RegisterStream(outFile);

                mainDoc.Save(outFile, Aspose.Words.SaveFormat.Doc);
                // The position is reset after saving so the attachment reads the stream from the
                // start rather than from its end.
                outFile.Position = 0;

                mail = new Aspose.Email.Mail.MailMessage();
                mail.IsBodyHtml = true;
                mail.HtmlBody = Resources.Common.AppointmentEmailInstruction;
                mail.AddAttachment(new Aspose.Email.Mail.Attachment(outFile, Resources.Common.AppointmentEmailDetailsFileName));
            }
            else
            {
                // In preview mode the document is saved as MHTML and loaded back as a MailMessage,
                // so the document itself becomes the mail body.
                System.IO.Stream outStreamForPreview = new System.IO.MemoryStream();
                RegisterStream(outStreamForPreview);
                mainDoc.Save(outStreamForPreview, Aspose.Words.SaveFormat.Mhtml);
                outStreamForPreview.Position = 0;

                mail = Aspose.Email.Mail.MailMessage.Load(outStreamForPreview, new Aspose.Email.Mail.MhtmlLoadOptions());
            }

            // This runs for both the attachment form and the preview form of the mail.
            AssignAttachment(mail);

            string emailFromDisplayName = string.Empty;
            Person responsible = this.Appointment.ResponsiblePerson;
            if (!BaseEntity.IsNullEntity(responsible))
            {
                // A missing first name or last name is replaced by an empty string, so a first
                // name "A" with no last name gives the display name "A " with a trailing space.
                emailFromDisplayName = string.Format("{0} {1}", (string.IsNullOrEmpty(responsible.FirstName)) ? "" : responsible.FirstName,
                        (string.IsNullOrEmpty(responsible.Name)) ? "" : responsible.Name);
            }

            Aspose.Email.Mail.MailAddress defaultSender = new Aspose.Email.Mail.MailAddress(this.Appointment.GetOrganizerEmailAddress(), emailFromDisplayName);

            // The organiser's address is used only if EmailConfig accepts it; otherwise the
            // configured default sending address replaces the whole sender, display name included.
            mail.From = EmailConfig.CheckValidEmailAddress(defaultSender.Address) ? defaultSender : EmailConfig.Settings.DefaultSendingEmailAddress;
   
            mail.Subject = this.EmailSubject;


            IList<Person> persons = GetEmployeeAsPerson();

            foreach (Person p in persons)
            {
                string legalName = p.Name;
                string firstName = p.FirstName;
                string toName = string.Format("{0} {1}", firstName, legalName);

                string toAddress = string.Empty;

                if (p.EmailAddresses != null && p.EmailAddresses.Count > 0)
                {
                    if (!BaseEntity.IsNullEntity(p.DefaultEmailAddress))
                    {
                        toAddress = p.DefaultEmailAddress.Email;
                    }
                    else
                    {
                        toAddress = p.EmailAddresses.FirstOrDefault().Email;
                    }
                }

                // Attendants without an address are skipped unless mail is redirected to the
                // default receiver.
                if (!EmailConfig.Settings.MailToDefaultReceiver && string.IsNullOrEmpty(toAddress))
                {
                    continue;
                }

                // When redirection is on, every attendant is addressed to the default receiving
                // address but keeps their own display name.
                Aspose.Email.Mail.MailAddress recipient = EmailConfig.Settings.MailToDefaultReceiver 
                    ? new Aspose.Email.Mail.MailAddress(EmailConfig.Settings.DefaultReceivingEmailAddress, toName)
                    : new Aspose.Email.Mail.MailAddress(toAddress, toName);

                // Recipients already in To are not added a second time.
                if (!mail.To.Contains(recipient))
                {
                    mail.To.Add(recipient);
                }
            }


            // This is called after From and the attendant recipients are set, because the meeting
            // request takes its organiser and attendees from them.
            ApendMeetingRequest(mail);


            // copy to self
            Aspose.Email.Mail.MailAddress copy2Self = EmailConfig.Settings.MailToDefaultReceiver
                                                    ? new Aspose.Email.Mail.MailAddress(EmailConfig.Settings.DefaultReceivingEmailAddress, mail.From.DisplayName)
                                                    : mail.From;
            // The sender copy is added after the meeting request is built. Under redirection it
            // goes to the default receiving address with the sender's display name.
            if (!mail.To.Contains(copy2Self))
            {
                mail.To.Add(copy2Self);
            }

            // The finished mail is handed to the base class through RegisterMail; nothing is sent
            // in this method.
            RegisterMail(mail);
        }
    }
}
