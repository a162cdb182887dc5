/*
 * Fills an appointment's Word template through Aspose mail merge and saves the result, either once
 * for the whole appointment or once per attendee. Both paths clone the template, merge the
 * appointment's dates, times, location and the user name as plain fields, then merge trainer,
 * attendant and training-version tables into regions before saving. They differ only in the
 * training-version filter and in the per-person name and email handed to SaveDocument.
 */
using System.Collections.Generic; 
using System.Linq;
using Aspose.Words; 
using System.Data;
using DordaDor.Core.AsposeDocomentGenerator;
using DordaDor.SkillCon;
using Aspose.Words.Reporting;

namespace DomainModel
{
    /// <summary>
    /// Construction is delegated entirely to the base template; the overloads differ only in
    /// whether a target directory is passed.
    /// </summary>
    public class AppointmentAttendantList : AppointmentDocTemplate 
    {
        public AppointmentAttendantList(Appointment appt, IList<RelAppointmentEmployee> attendantlist, TemplateDefinition template)
            : base(appt, attendantlist, template) { }
        public AppointmentAttendantList(Appointment appt, IList<RelAppointmentEmployee> attendantlist, TemplateDefinition template, string filedir)
            : base(appt, attendantlist, template,filedir) { }

        #region Methods
        protected override void GenerateSingleDoc()
        { 
            Aspose.Words.Document doc = null;
            CloneDocument(ref doc, false);
            // Set before any merge so fields that end up empty remove their paragraph instead of
            // leaving blank lines.
            doc.MailMerge.RemoveEmptyParagraphs = true;

            // Aspose pairs names and values by index, so both arrays must keep the same length and
            // order; inserting a field name without its value shifts every later field.
            doc.MailMerge.Execute(new string[] {   "Appt-StartDate", "Appt-EndDate",
                                                        "Appt-StartTime", "Appt-EndTime",
                                                        "Appt-Location-Name","Appt-Location-Name2","Appt-Location-Name3", "Appt-Location-StreetAndNo", "Appt-Location-Zip","Appt-Location-City",
                                                        "UserName"},
                                                    new object[] {  ApptInfo.apptStartDate, ApptInfo.apptEndDate,
                                                        ApptInfo.apptStartTime, ApptInfo.apptEndTime,   
                                                        ApptInfo.apptLocationName, ApptInfo.apptLocationName2, ApptInfo.apptLocationName3,ApptInfo.apptLocationStreet,ApptInfo.apptLocationZipCode, ApptInfo.apptLocationCity,
                                                        User});

            DataTable trainers = GetTrainers();
            // Each DataTable fills the template region whose name matches the table's TableName.
            doc.MailMerge.ExecuteWithRegions(trainers);

            DataTable attendants = GetAttendants();
            doc.MailMerge.ExecuteWithRegions(attendants);

            DataTable trainingIds = GetTrainingVersions(null);//null => do not consider the employee, i.e. no privilege filter is applied
            doc.MailMerge.ExecuteWithRegions(trainingIds);
            SaveDocument(doc);
        }

        protected override void GenerateMultipleDoc()
        {
            // Each person gets a separately cloned and merged document, so merged values never
            // carry over between iterations.
            IList<Person> emps = GetEmployeeAsPerson();
            foreach (var emp in emps)
            {
                Aspose.Words.Document doc = null;
                CloneDocument(ref doc, false);
                doc.MailMerge.RemoveEmptyParagraphs = true;

                doc.MailMerge.Execute(new string[] {   "Appt-StartDate", "Appt-EndDate",
                                                        "Appt-StartTime", "Appt-EndTime",
                                                        "Appt-Location-Name","Appt-Location-Name2","Appt-Location-Name3", "Appt-Location-StreetAndNo", "Appt-Location-Zip","Appt-Location-City",
                                                        "UserName"},
                                                    new object[] {  ApptInfo.apptStartDate, ApptInfo.apptEndDate,
                                                        ApptInfo.apptStartTime, ApptInfo.apptEndTime,   
                                                        ApptInfo.apptLocationName, ApptInfo.apptLocationName2, ApptInfo.apptLocationName3,ApptInfo.apptLocationStreet,ApptInfo.apptLocationZipCode, ApptInfo.apptLocationCity,
                                                        User});

               DataTable trainers = GetTrainers();
               doc.MailMerge.ExecuteWithRegions(trainers);

               DataTable attendants = GetAttendants();
               doc.MailMerge.ExecuteWithRegions(attendants);

               // Unlike the single document, the person is passed here, so the training-version
               // list is built for this employee rather than unfiltered.
               DataTable trainingIds = GetTrainingVersions(emp);
               doc.MailMerge.ExecuteWithRegions(trainingIds);

               string email = string.Empty;
               // The Count check makes FirstOrDefault return an element; a person without
               // addresses is saved with an empty email string.
               if (emp.EmailAddresses != null && emp.EmailAddresses.Count > 0)
               {
                   email = emp.EmailAddresses.FirstOrDefault().Email; 
               }
                SaveDocument(doc,emp.FirstName,emp.Name, email);
            }
        }
        #endregion
    }
}
