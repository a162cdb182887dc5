/*
 * Collects the training versions reached through an employee's active appointments, as a list of
 * T. Fetch walks the employee's appointment links and keeps those whose appointment status is not
 * system-only and whose appointment is active. It then follows each kept appointment's
 * training-version relations and adds every version that is a T.
 */
namespace DomainModel.Fetchers {
    using System.Collections.Generic;
    using System.Linq;
    using IdeaBlade.EntityModel;

    public class AppointmentUnsuccessfulTrainingFetcher<T> : IFetcher<T> where T : Entity {
        private Employee m_Employee;

        public AppointmentUnsuccessfulTrainingFetcher(Employee emp) {
            m_Employee = emp;
        }
        IList<T> IFetcher<T>.Fetch() {
            IList<T> list = new List<T>();
            // SystemUseOnly may be null; false and null both count as not system-only, so only
            // links whose status flag is true are dropped.
            var queryAppEmp = from ea in m_Employee.Appointments
                              where (ea.AppointmentStatus.SystemUseOnly == false || ea.AppointmentStatus.SystemUseOnly == null) &&
                              ea.Appointment.Status == (int)Appointment.EntityStatus.Active
                              select ea;
            var appShedEmps = queryAppEmp.ToList();
            if ((null != appShedEmps) && (0 < appShedEmps.Count)) {
                foreach (var ase in appShedEmps) {
                    var app = ase.Appointment;
                    if (null != app) {
                        var trainVers = app.TrainingVersions;
                        if ((null != trainVers) && (0 < trainVers.Count)) {
                            foreach (var rel in trainVers) {
                                var trainVer = rel.TrainingVersion;
                                if (null != trainVer) {
                                    // Versions that are not a T are skipped, and there is no
                                    // deduplication, so a version linked to two appointments is
                                    // added twice.
                                    var t = trainVer as T;
                                    if (null != t) {
                                        list.Add(t);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return (list);
        }
    }
}
