/*
 * Fills the entity manager's cache in a single DoPreFetch pass. It keeps active employees whose
 * first person is present and not expired, then queries the related employments, trainings,
 * curriculums, organisations, tracking data, roles and a config parameter. Employees and Persons
 * expose only the filtered employees and their persons, and both lists are replaced with new lists
 * each time DoPreFetch runs. The other query results are discarded locally and serve only the
 * entities they leave in the manager.
 */
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// Contains all Employee's and their Person jobs. 
    /// <p/>
    /// Transforms queries for ALL Employees into EntityCache.
    /// Primarily intended to optimize retrieval speed for EmployeeSummaryData queries.<p/>
    /// NOTE: Should inherit from BaseRetrieve so that nested 'Transactions'
    /// work in threaded envirenment, but other base class was selected
    /// to avoid potential funcitonality failures in released 11.0 code.
    /// </summary>
    public class AllEmployeesInfoPreFetcher : BasePreFetcher
    {
        /// <summary>
        /// This list is empty until DoPreFetch runs, and afterwards holds only the employees that
        /// passed both filters.
        /// </summary>
        public IList<Employee> Employees
        {
            get { return m_Employees; }
        }

        private IList<Employee> m_Employees = new List<Employee>();

        /// <summary>
        /// Built from Employees in the same order, so Persons[i] is the first person of
        /// Employees[i].
        /// </summary>
        public IList<Person> Persons
        {
            get { return m_Persons; }
        }

        private IList<Person> m_Persons = new List<Person>();

        #region Construct
        /// <summary>
        /// Construct
        /// </summary>
        public AllEmployeesInfoPreFetcher(DomainModelEntityManager entityManager)
            : base(entityManager)
        {
        }
        #endregion Construct

        /// <summary>
        /// Gets  the employee information, and loads the cache.
        /// </summary>
        protected override void DoPreFetch()
        {
            // The server query returns only employees with Status Active, with the related graph
            // loaded; the check that a person exists runs in memory after ToList.
            m_Employees
                = EntityManager.Employees
                    .Where(emp => emp.Status == (int)BaseEntity.EntityStatus.Active)
                    .Include("Person")
                    .Include("Person.Employments")
                    .Include("Person.Employments.RoleInOrganisation")
                    .Include("Person.Employments.RoleInOrganisation")
                    .Include("Person.Addresses")
                    .Include("Person.EmailAddresses")
                    .Include("Person.TelephoneNumbers")
                    .Include("Person.TrackingDetails")
                    .Include("Trainings")
                    .Include("Trainings.Training")
                    .Include("Trainings.Training.TrainingGroup")
                    .Include("Trainings.Training.TrainingGroup.SubGroupsParent")
                    .Include("Trainings.Training.TrainingGroup.SubGroupsChildren")
                    .Include("Trainings.Training.TrainingVersions")
                    .Include("Trainings.Training.Frequencies")
                    .Include("Curriculums")
                    .Include("RelNotRequiredTrainings")
                    .Select(all => all)
                    .ToList()
                    .Where(e => 0 != e.Person.Count)
                    .ToList();

            // The current date comes from SysConfig rather than the machine clock, so the expiry
            // filter follows the configured system date.
            DateTime today = SysConfig.GetCurrentDate(EntityManager);

            // Safenet: Only a valid FIRST (only) person.
            m_Employees
                = m_Employees
                    .Select(all => new { all, person = all.Person.FirstOrDefault() })
                    .Where(a => null != a.person)
                    .Where(a =>
                     {
                         // A person with an ExpiryDate is kept only when that date is strictly
                         // after today. For example, an expiry equal to today drops the employee.
                         if (a.person.ExpiryDate != null)
                         {
                             { return ((a.person.ExpiryDate ?? DateTime.MinValue) > today); }
                         }
                         else
                         {
                             // A person with no ExpiryDate never expires, so the employee is kept.
                             return true;
                         }
                     })
                    .Select(a => a.all)
                    .ToList();

            // FirstOrDefault cannot yield null here, because the earlier filter already removed
            // employees without a person.
            m_Persons
                = m_Employees.Select(e => e.Person.FirstOrDefault()).ToList();

            // Organisation Prefetch
            IQueryable<Employment> employmentRoot = 
                EntityManager.Employments.Include("Person")
                                         .Include("Person.Employee")
                                         .Include("Person.Employments");
            // The whole employments table is loaded with persons and employees; the list is not
            // used again in this method.
            List<Employment> collectedEmployments 
                = employmentRoot
                    .Select(all => all)
                    .ToList();

            // Runs only when at least one employee remains after filtering.
            if (m_Employees.FirstOrDefault() != null)
            {
                // CacheOnly resolves the training graph from entities already loaded by the first
                // query instead of going to the server; the result is not used afterwards.
                var x
                    = m_Employees.ToQuery()
                        .With(QueryStrategy.CacheOnly)
                        .Include("Trainings")
                        .Include("Trainings.Training")
                        .Include("Trainings.Training.TrainingGroup")
                        .Include("Trainings.Training.TrainingGroup.SubGroupsParent")
                        .Include("Trainings.Training.TrainingGroup.SubGroupsChildren")
                        .Include("RelNotRequiredTrainings")
                        .Select(all => all)
                        .ToList();
            }
            // All curriculums and their versions with linked trainings are loaded; neither this
            // list nor the next one is read again here.
            var curriculums
                = EntityManager.Curriculums.Include("CurriculumVersions")
                                           .Include("CurriculumVersions.RelCurriculumVersionTraining.Training")
                                           .Include("CurriculumVersions.RelCurriculumVersionTraining.Training.TrainingVersions")
                                           .Select(all => all)
                                           .ToList();
            var allCurriculums 
                = EntityManager.CurriculumVersion.Include("RelCurriculumVersionTraining")
                                                 .Include("RelCurriculumVersionTraining.Training")
                                                 .Include("RelCurriculumVersionTraining.Training.TrainingGroup")
                                                 .Include("RelCurriculumVersionTraining.Training.TrainingGroup.SubGroupsParent")
                                                 .Include("RelCurriculumVersionTraining.Training.TrainingGroup.SubGroupsChildren")
                                                 .Include("RelCurriculumVersionTraining.Training.TrainingVersions")
                                                 .Select(all => all)
                                                 .ToList();

            // The return value of GetOrganisations is ignored; the call is made only for what it
            // loads.
            Organisation.GetOrganisations(EntityManager, true);

            // Cache new queries (for future use) ..            
            TrackingDetail.GetTrackingDetails(EntityManager);
            // As with the tracking details above, the returned tracking issues are not kept.
            TrackingIssue.GetTrackingIssues(EntityManager);

            // All base roles are queried and discarded locally, like the other lookups.
            var roles
                = EntityManager.BaseRoles
                    .Select(all => all)
                    .ToList();

            // The lead-time parameter is read and its value ignored, ending the prefetch.
            SysConfig.GetParamVersionLeadTimeInDays(EntityManager);
        }
    }
}
