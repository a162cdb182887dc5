/*
 * Loads employees with their appointments and training versions, then runs further appointment and
 * status-type queries whose results are thrown away, so their only effect is that the entities are
 * fetched through the entity manager before later fetches need them. Employees is filled either by
 * the caller or by DoPreFetch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IdeaBlade.EntityModel;
using System.Collections;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// Query for all employees
    /// </summary>
    public class AllEmployeesAppointmentTrainingsPreFetcher
        : BasePreFetcher
    {
        private IList<Employee> m_Employees = new List<Employee>();

        public IList<Employee> Employees
        {
            get
            {
                return m_Employees;
            }
        }

        public AllEmployeesAppointmentTrainingsPreFetcher(DomainModelEntityManager entityManager)
            : base(entityManager)
        {
        }

        public AllEmployeesAppointmentTrainingsPreFetcher(DomainModelEntityManager entityManager, IList<Employee> employeesPreFetched)
            : base(entityManager)
        {
            // The caller's list is kept as is; DoPreFetch replaces it only when it is empty.
            m_Employees = employeesPreFetched;
        }
        protected override void DoPreFetch()
        {
            // An empty list, whether the default or one supplied empty, triggers the full employee
            // query.
            if (m_Employees.Count == 0)
            {
                // Query all Employees using Appointments, Appointment and TrainingsVersions
                var q = EntityManager.Employees
                    .Include("Appointments")
                    .Include("Appointments.Appointment")
                    .Include("Appointments.Appointment.TrainingVersions");
                var anonymous = q.Select(all => all);
                // Filtering runs in memory after ToList, and (Count == 0) == false keeps only
                // employees with at least one Person; for example, Count 2 gives false == false,
                // which is true.
                m_Employees = anonymous.ToList().Where(e => e.Person.Count == 0 == false).ToList();
            }

            // PreFetch the EmployeesAppointments
            m_Employees
                .ToQuery()
                .Include("Appointments")
                .Include("Appointments.Appointment")
                .Select(e => e.Appointments)
                .ToList();

            // Prefetch all Appointments with their Employees and TrainingVersions
            var queryAppointments = EntityManager.Appointments
                .Include("Employees")
                .Include("TrainingVersions")
                .Include("TrainingVersions.TrainingVersion");
            var anonymousAppointments = queryAppointments.Select(alls => alls);
            // The result is discarded; only the query's execution matters.
            anonymousAppointments.ToList();

            // Prefetch AppointmentStatusType since we will need them in the following fetches
            var q1 = EntityManager.GetQuery<AppointmentStatusType>();
            q1.ToList();
            // The status types are queried before GetCodes is called.
            BaseCodeTable.GetCodes<AppointmentStatusType>(EntityManager);
        }
    }
}
