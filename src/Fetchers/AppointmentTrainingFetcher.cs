/*
 * Collects the training versions reachable from one employee. It walks the employee's appointment
 * links, then each appointment's training-version links, and keeps only versions of type T. Null
 * appointments and versions are skipped, and an employee without appointments yields an empty
 * list.
 */
using System.Collections.Generic;
using System.Collections;
using IdeaBlade.EntityModel;

namespace DomainModel.Fetchers
{
    public class AppointmentTrainingFetcher<T> : IFetcher<T> where T : Entity
    {
        private Employee m_Employee;

        public AppointmentTrainingFetcher(Employee emp)
        {
            m_Employee = emp;
        }

        #region IFetcher<T> Members

        /// <summary>
        /// Implemented explicitly, so it can only be called through an IFetcher&lt;T&gt; reference.
        /// A version linked from several appointments is added once per link, because duplicates
        /// are not removed.
        /// </summary>
        IList<T> IFetcher<T>.Fetch()
        {
            IList<T> ret = new List<T>();

            IList<RelAppointmentEmployee>  appointments = m_Employee.Appointments;

            if (appointments != null && appointments.Count > 0)
            {
                foreach (var ea in appointments)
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

                                    T e = tversion as T;

                                    if (e != null)
                                        ret.Add(e);
                                }
                            }
                        }
                    }
                }
            }

            return ret;
        }

        #endregion
    }
}
