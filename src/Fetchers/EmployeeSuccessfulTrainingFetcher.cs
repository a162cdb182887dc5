/*
 * Turns an employee's appointments into a flat list of training records, one per training version
 * linked to each appointment whose status has SystemUseOnly set. Each record repeats the
 * employee's person, current employment, organisation, supervisor and, when present, the
 * organisation's head, and takes the appointment's end time as the date last attended.
 * Appointments or versions that are null are skipped.
 */
using IdeaBlade.EntityModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.ThirdParty.IdeaBlade.Validation;
using DordaDor.Core;

namespace DomainModel.Fetchers
{
    public class EmployeeSuccessfulTrainingFetcher
    {
         
        #region Public Methods

        public EmployeeSuccessfulTrainingFetcher(Employee emp)
        {
            m_Employee = emp;
        }

        public IList<EmployeeTrainingsData> Fetch()
        {
            IList<EmployeeTrainingsData> employees = new List<EmployeeTrainingsData>();
            // Example: two qualifying appointments with three and one linked versions give four
            // records; a qualifying appointment with no versions adds none.
            var empAppToTrainings = m_Employee.Appointments.Where(
                                                            ea => ea.AppointmentStatus.SystemUseOnly == true).ToList();
            if (empAppToTrainings != null && empAppToTrainings.Count > 0)
            {
                foreach(RelAppointmentEmployee sEmp in empAppToTrainings)
                {
                    Appointment app = sEmp.Appointment;
                    if (app != null)
                    {
                        var relAppTV = app.TrainingVersions;
                        if(relAppTV!=null && relAppTV.Count!=0)
                        {
                            foreach(RelAppointmentTrainingVersion aTV in relAppTV)
                            {
                                TrainingVersion tv = aTV.TrainingVersion;
                                
                                    if (tv != null)
                                    {
                                        EmployeeTrainingsData emp = new EmployeeTrainingsData();

                                        emp.Employee = m_Employee;
                                        // Person, employment, organisation and supervisor are
                                        // looked up again for every record, although they depend
                                        // only on the employee.
                                        emp.Person = m_Employee.AsOrganisationPerson;
                                        
                                        emp.Employment = emp.Person.GetCurrentEmployeeEmployment();
                                        
                                        emp.Organisation = emp.Person.Organisation;
                                        
                                        emp.Supervisor = emp.Person.GetSupervisor();
                                        
                                        // HeadPerson is left unset unless both the organisation
                                        // and its head are present.
                                        if(!(BaseEntity.IsNullEntity(emp.Organisation))
                                                        && !(BaseEntity.IsNullEntity(emp.Organisation.HeadPerson)))
                                        {
                                            emp.HeadPerson = emp.Organisation.HeadPerson;
                                        }
                                        
                                        emp.TrainingVersion = tv;
                                        // The appointment's end time, not its start, is recorded
                                        // as the attendance date.
                                        emp.LastSuccessfulAttended = aTV.Appointment.EndDateTime;

                                        employees.Add(emp);
                                    }
                             }
                       }
                    }
                   
                }
            }
            return employees;
        }
        #endregion

        #region Private Fields

        private Employee m_Employee;

        #endregion Private Fields
    }
}
