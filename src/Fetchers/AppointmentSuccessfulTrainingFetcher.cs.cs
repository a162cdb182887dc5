using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using DomainModel.EntityHelpers;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// Fetcher for all the trainings an employee successfully completed for a specified Employee for use in the Certification Personnel screen
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class AppointmentSuccessfulTrainingFetcher<T> : IFetcher<T> where T : Entity
    {
        private Employee m_Employee;
        /// <summary>
        /// The employee's appointments are navigated lazily in Fetch, so it must remain attached to
        /// an EntityManager.
        /// </summary>
        public AppointmentSuccessfulTrainingFetcher(Employee emp) 
        {
            m_Employee = emp;
        }

        /// <summary>
        /// Returns training versions from appointments whose status is flagged SystemUseOnly; a
        /// version appearing in several such appointments is added once per appointment.
        /// </summary>
        IList<T> IFetcher<T>.Fetch()
        {
            // Find the list of trainings the employee is in an appointment that is successful for that training
            IList<T> result = new List<T>();
            
            IEnumerable<RelAppointmentEmployee> raes = from ea in m_Employee.Appointments
                        where ea.AppointmentStatus.SystemUseOnly == true
                        select ea;

             IList<RelAppointmentEmployee> raesl = raes.ToList();
            if (raesl != null && raesl.Count != 0)
            {
                foreach (RelAppointmentEmployee ea in raesl)
                {
                    Appointment a = ea.Appointment;

                    if (a != null)
                    {
                        IList<RelAppointmentTrainingVersion> tvs = a.TrainingVersions;
                        if (tvs != null && tvs.Count != 0)
                        {
                            // Iterate over each trainingversions for the appointment
                            foreach (RelAppointmentTrainingVersion atv in tvs)
                            {
                                // Cast the entity to type T and add it to the list to be returned
                                TrainingVersion tv = atv.TrainingVersion;
                                if (tv != null)
                                {
                                    // When T is not TrainingVersion or a type it derives from,
                                    // every item is dropped and the result is empty.
                                    T t = tv as T;

                                    if (t != null)
                                    {
                                        result.Add(t);
                                    }
                                }
                            }
                        }
                    }
                }
            }      
            return result;
        }
    }
}
