/*
 * Builds certificate documents for an appointment's attendants by mail-merging a template once per
 * attendant. Both generators take the appointment's first training version and the attendant list.
 * For every attendant they clone the template, fill the person, training and appointment date
 * fields, merge the trainer rows into their region and then call SuppressUnassignedMergeFields.
 * GenerateSingleDoc appends each filled certificate onto one document and saves it once at the
 * end. GenerateMultipleDoc saves each certificate on its own, passing the attendant's names and
 * first email address for naming the file. The field names in both Execute calls must match the
 * template's merge fields.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DordaDor.Core;
using Aspose.Words;
using Aspose.Words.Reporting;

namespace DomainModel
{
    public class AppointmentCertification : AppointmentDocTemplate
    {
        public AppointmentCertification(Appointment appt, IList<RelAppointmentEmployee> attendantlist, TemplateDefinition template):base(appt,attendantlist,template)
        {
        }

        public AppointmentCertification(Appointment appt, IList<RelAppointmentEmployee> attendantlist,
            TemplateDefinition template, string filedir):base(appt,attendantlist,template,filedir)
        {
        }

        protected override void GenerateSingleDoc()
        {
            Aspose.Words.Document doc = null;
            // Clones with true into the target document that every certificate is appended to;
            // each certificate below clones with false instead.
            CloneDocument(ref doc, true);
            // Only the first training version of the appointment is printed; if the appointment
            // has none, the training fields are left empty.
            var training = Appointment.TrainingVersions.Select(rel => rel.TrainingVersion).FirstOrDefault();
            var attendantList = GetEmployeeAsPerson();
            foreach (var att in attendantList)
            {
                //clone from empty and append after
                Aspose.Words.Document cert = null;
                CloneDocument(ref cert, false);
                // With RemoveEmptyParagraphs set, a paragraph whose merge fields all merge to
                // empty is removed, so a missing training title or version leaves no blank line.
                cert.MailMerge.RemoveEmptyParagraphs = true;

                // Values pair with field names by position. With no training, title and version
                // merge as null and the effective start shows "-"; it also shows "-" when
                // EffectiveFrom is an empty date.
                cert.MailMerge.Execute(new[] { "Attendant-Title", "Attendant-FirstName", "Attendant-LastName", "Training-Title","Training-Version","Training-EffectiveStart","Appt-StartDate","Appt-EndDate"},
                new object[] { att.Title.Name, att.FirstName, att.Name, training == null ? null : training.Title, training == null ? null : training.Version, training == null || Defines.IsEmptyDate(training.EffectiveFrom)? "-" : training.EffectiveFrom.ToString(DateTimeHelper.ShortDateFormat), ApptInfo.apptStartDate, ApptInfo.apptEndDate});

                // Each certificate gets its own trainers table and region merge;
                // ExecuteWithRegions repeats the template's trainer region once per row.
                DataTable dtTrainers = GetTrainers();
                //merge trainers
                cert.MailMerge.ExecuteWithRegions(dtTrainers);
                SuppressUnassignedMergeFields(cert, false);

                // Each certificate goes after the one before, so the combined document keeps
                // attendant order.
                AppendDocument(doc, cert);
            }

            // Saved once after the loop; with no attendants the document from the first clone is
            // saved without any certificate added.
            SaveDocument(doc);
        }

        protected override void GenerateMultipleDoc()
        {
            //merge Person table first then using document.MailMerge.ExecuteWithRegions(table) for table other than Person
            var training = Appointment.TrainingVersions.Select(rel => rel.TrainingVersion).FirstOrDefault();
            var attendantList = GetEmployeeAsPerson();
            foreach (var att in attendantList)
            {
                Aspose.Words.Document cert = null;
                CloneDocument(ref cert, false);
                cert.MailMerge.RemoveEmptyParagraphs = true;

                cert.MailMerge.Execute(new[] { "Attendant-Title", "Attendant-FirstName", "Attendant-LastName", "Training-Title", "Training-Version" , "Training-EffectiveStart", "Appt-StartDate", "Appt-EndDate" },
                new object[] { att.Title.Name, att.FirstName, att.Name, training == null ? null : training.Title, training == null ? null : training.Version, training == null || Defines.IsEmptyDate(training.EffectiveFrom)? "-" : training.EffectiveFrom.ToString(DateTimeHelper.ShortDateFormat), ApptInfo.apptStartDate, ApptInfo.apptEndDate });

                DataTable dtTrainers = GetTrainers();
                //merge trainers
                cert.MailMerge.ExecuteWithRegions(dtTrainers);
                SuppressUnassignedMergeFields(cert, false);

                //filename to save
                string email = string.Empty;
                // The null and count checks guard the FirstOrDefault call, which returns null on
                // an empty list; with no address an empty string is passed.
                if (att.EmailAddresses != null && att.EmailAddresses.Count > 0)
                {
                    email = att.EmailAddresses.FirstOrDefault().Email;
                }

                // One save per attendant, so the number of saved documents equals the number of
                // attendants.
                SaveDocument(cert, att.FirstName, att.Name, email);
            }
        }

    }
}
