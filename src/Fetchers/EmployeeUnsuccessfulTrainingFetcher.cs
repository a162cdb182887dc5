/*
 * Builds one EmployeeTrainingsData row for each training version attached to an employee's usable,
 * active appointments. Each row gets the appointment, the attendance type and the employee's
 * person, current employment, organisation, supervisor and head person. Appointments are filtered
 * first, then their training-version links are expanded, skipping null appointments and versions.
 */
using System.Collections.Generic;
using System.Linq;
using DomainModel;

namespace DomainModel.Fetchers
{
   public class EmployeeUnsuccessfulTrainingFetcher
    {
        Employee m_Employee;

        public EmployeeUnsuccessfulTrainingFetcher(Employee emp)
        {
            m_Employee = emp;
        }

        public IList<EmployeeTrainingsData> Fetch()
        {

            IList<EmployeeTrainingsData> ret = new List<EmployeeTrainingsData>();

            // SystemUseOnly is tested for both false and null, so links whose flag is unset count
            // as usable; only appointments whose Status equals the Active entity status pass.
            var appointments = m_Employee.Appointments
                .Where(ea => (ea.AppointmentStatus.SystemUseOnly == false || ea.AppointmentStatus.SystemUseOnly == null) && ea.Appointment.Status == (int)BaseEntity.EntityStatus.Active);

            var list = appointments.ToList();

            if (list != null && list.Count > 0)
            {
                foreach (var ea in list)
                {
                    var app = ea.Appointment;

                    if (app != null)
                    {
                        var tvList = app.TrainingVersions;

                        if (tvList != null && tvList.Count > 0)
                        {
                            foreach (var tv in tvList)
                            {
                                var tversion = tv.TrainingVersion;

                                if (tversion != null)
                                {
                                    EmployeeTrainingsData item = new EmployeeTrainingsData();
                                    item.Appointment = app;

                                    if (tv.AttendanceType != null)
                                        item.AttendanceType = tv.AttendanceType as AttendanceType;

                                    item.Employee = m_Employee;
                                    // Employment, organisation and supervisor are all derived from
                                    // this organisation person, so it must be set before them.
                                    item.Person = m_Employee.AsOrganisationPerson;
                                    item.Employment = item.Person.GetCurrentEmployeeEmployment();
                                    item.Organisation = item.Person.Organisation;
                                    item.Supervisor = item.Person.GetSupervisor();
                                    

                                    // HeadPerson is set only when both the organisation and its
                                    // head person are real entities; otherwise it keeps its
                                    // default.
                                    if (!BaseEntity.IsNullEntity(item.Organisation) && !BaseEntity.IsNullEntity(item.Organisation.HeadPerson))
                                        item.HeadPerson = item.Organisation.HeadPerson;

                                    item.TrainingVersion = tversion;
                                    ret.Add(item);
                                }

                            }
                        }
                    }
                }

                

            }

            return ret;
        }
    }
}
