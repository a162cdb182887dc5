/*
 * Loads ahead of time the entities that later fetchers read. DoPreFetch runs a series of queries
 * against the EntityManager, and most are executed with ToList only so that their results reach
 * the manager's cache; the lists themselves are thrown away. Two results are kept. Employees holds
 * the active employees whose person has no expiry date or expires after the current system date.
 * TrainingHistory holds those employees' history rows, joined in the same order. Both start empty
 * and are filled only by DoPreFetch.
 */
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// PreFetcher for: CrossCheckElletraPreFetcher
    /// </summary>
    public class AllTrainingVersionsPreFetcher : BasePreFetcher
    {
        #region Public Members

        /// <summary>
        /// Empty until DoPreFetch runs; afterwards holds only the employees kept by both person
        /// checks.
        /// </summary>
        public IList<Employee> Employees
        {
            get { return m_Employees; }
        }

        public IList<ViewEmployeesTrainingHistory> TrainingHistory
        {
            get { return m_TrainingHistory; }
        }

        #endregion

        #region Private Members

        private IList<Employee> m_Employees = new List<Employee>();
        private IList<ViewEmployeesTrainingHistory> m_TrainingHistory = new List<ViewEmployeesTrainingHistory>();

        #endregion

        public AllTrainingVersionsPreFetcher(DomainModelEntityManager entityManager)
            : base(entityManager)
        {
        }

        protected override void DoPreFetch()
        {
            // get employees
            var employees = EntityManager.Employees.Where(emp => emp.Status == (int)BaseEntity.EntityStatus.Active);
            //and query all its child entites
            var employeesWithPersons = employees
                    .Include("Person")
                    .Include("Person.Employments")
                    .Include("Person.Employments.RoleInOrganisation");

            // The query runs first, then employees whose Person collection is empty are dropped in
            // memory.
            m_Employees = employeesWithPersons.ToList().
                Where(e => e.Person.FirstOrDefault() != null).ToList(); // Ensuring person exists.

            // required training
            var requiredTraining = employees
                .SelectMany(e => e.Trainings)
                .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                .Include(RelEmployeeTraining.PathFor(e => e.Training));
            // The result is discarded: running the query is what puts the active employee-training
            // links and their trainings in the cache.
            requiredTraining.ToList();

            // Unlike the employee queries, this keeps every status except Deleted, so inactive
            // trainings are loaded too.
            EntityManager.Trainings.Where(e => e.Status != (int)BaseEntity.EntityStatus.Deleted)
                .Include(Training.PathFor(e => e.Frequencies))
                .ToList();

            EntityManager.TrainingVersions.Where(e => e.Status != (int)BaseEntity.EntityStatus.Deleted)
                .Include(TrainingVersion.PathFor(e => e.Training))
                .ToList();

            // This reuses the active-employee query rather than m_Employees, so these relations
            // also load for employees dropped by the person check.
            employees.Include(Employee.PathFor(e => e.RelNotRequiredTrainings))
                .Include(Employee.PathFor(e => e.RelEmployeeTrainingRequiredCounts))
                .ToList();

            // all curriculum use in prefetcher must be downloaded 
            employees.SelectMany(e => e.Curriculums)
                .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                .Include(RelEmployeeCurriculum.PathFor(e => e.Curriculum))
                .Include(RelEmployeeCurriculum.PathFor(e => e.Curriculum.CurriculumVersions))
                .ToList();

            // Both directions of the group hierarchy are included, so the parents and children of
            // each active group end up in the cache.
            EntityManager.TrainingGroups
                .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                .Include(TrainingGroup.PathFor(e => e.SubGroupsParent))
                .Include(TrainingGroup.PathFor(e => e.SubGroupsChildren))
                .ToList();

            var today = SysConfig.GetCurrentDate(EntityManager);
            // Keeps an employee when its first person has no expiry date or expires strictly after
            // today; an expiry equal to today drops the employee, and one a day later keeps it.
            var tempEmployees = from all in m_Employees
                                let person = all.Person.FirstOrDefault()
                                where
                                    person != null &&
                                    (!person.ExpiryDate.HasValue || person.ExpiryDate.Value > today)
                                select all;

            m_Employees = tempEmployees.ToList();

            // wide persons employment
            var personEmployments = EntityManager.Employments
                .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                .Include("Person")
                .Include("Person.Employee")
                .Include("Person.Employments");
            // Loads every active employment with its person, not only the employments of the kept
            // employees.
            personEmployments.ToList();

            // Versions of training
            TrainingVersion.GetTrainingVersions(EntityManager).ToList();
            // Appointments
            Appointment.GetAppointments(EntityManager).ToList();

            // appointemnt employees relation
            EntityManager.RelAppointmentEmployees.Where(rel => rel.Status == (int)BaseEntity.EntityStatus.Active).ToList();
            // appointemnt training relation
            EntityManager.RelAppointmentTrainingVersions.Where(rel => rel.Status == (int)BaseEntity.EntityStatus.Active).ToList();

            //query all organisations data
            Organisation.GetOrganisations(EntityManager, true);

            //query all role data
            EntityManager.BaseRoles.Select(all => all).ToList();

            //query Appointment Status - used in CrossCheckFetcher for filtering not blocked or not expired
            BaseCodeTable.GetCodes<AppointmentStatusType>(EntityManager);

            //query all employees history of trainings
            foreach (Employee employee in m_Employees)
            {
                var trainingHistory = ViewEmployeesTrainingHistory.GetHistory(employee);
                // Each pass builds a new list of the earlier rows followed by this employee's
                // rows, so the history follows the order of the filtered m_Employees.
                m_TrainingHistory = m_TrainingHistory.Concat(trainingHistory).ToList();
            }

            //query number of days before effective to be version current
            SysConfig.GetParamVersionLeadTimeInDays(EntityManager);
        }
    }
}
