/*
 * Caches two maps per employee, keyed by training id: the trainings from the employee's
 * not-required relations, and the employee's required-count relations. These maps are handed to
 * fetcher classes that build EmployeeTrainingsData lists. The constructor fills the maps through
 * Refresh, and they stay a snapshot until Refresh is called again. Curriculum, assigned and
 * all-required queries pass the not-required map unless disabled trainings are requested, in which
 * case an empty map is passed so no employee override applies. GetDueTrainings returns results
 * only when HasReadPermission grants Read on the due-training command for the employee's
 * organisation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel.Fetchers;
using DomainModel.Commands;
using DomainModel.Security;
using DordaDor.Core;
using DordaDor.Core.Permission;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;

namespace DomainModel
{
    /// <summary>
    /// Contains loaded employee trainings.
    /// Used as a cach for some precalculations.
    /// </summary>
    public class EmployeeTrainingsDetail
    {


        private Employee m_Employee;

        public Employee Employee
        {
            get { return m_Employee; }
        }

        /// <summary>
        /// Filled from RelNotRequiredTrainings; passed to the fetchers as the employee's overrides
        /// unless includeEmployeeDisabledTrainings is true.
        /// </summary>
        private IDictionary<Guid, Training> m_NotRequiredTrainings = new Dictionary<Guid, Training>();

        /// <summary>
        /// Required-count relations keyed by their training's InternalId; every fetcher variant
        /// receives this map.
        /// </summary>
        private IDictionary<Guid, RelEmployeeTrainingRequiredCount> m_ReqCountEmpTrainings = new Dictionary<Guid, RelEmployeeTrainingRequiredCount>();

        public EmployeeTrainingsDetail(Employee employee)
        {
            this.m_Employee = employee;
            // Refresh reads the employee's relations at once, so a null employee fails here.
            Refresh();
        }

        /// <summary>
        /// Relations whose Training is a null entity are dropped before keying. ToDictionary throws
        /// on a repeated key, so e.g. two relations to the same training make Refresh throw.
        /// </summary>
        public void Refresh()
        {
            if (this.m_Employee.RelNotRequiredTrainings != null)
            {
                this.m_NotRequiredTrainings = this.m_Employee.RelNotRequiredTrainings
                    .Where(e => !BaseEntity.IsNullEntity(e.Training))
                    .ToDictionary(rel => rel.Training.InternalId, rel => rel.Training);
            }
            if (this.m_Employee.RelNotRequiredTrainings != null)
            {
                this.m_ReqCountEmpTrainings = this.m_Employee.RelEmployeeTrainingRequiredCounts
                    .Where(e => !BaseEntity.IsNullEntity(e.Training))
                    .ToDictionary(rel => rel.Training.InternalId, rel => rel);
            }
        }

        /// <summary>
        /// Default overload: overrides applied and null training versions left out.
        /// </summary>
        public IList<EmployeeTrainingsData> GetTrainingsFromCurriculum()
        {
            return GetTrainingsFromCurriculum(false);
        }

        public IList<EmployeeTrainingsData> GetTrainingsFromCurriculum(bool includeEmployeeDisabledTrainings)
        {
            return GetTrainingsFromCurriculum(includeEmployeeDisabledTrainings, false);
        }

        /// <summary>
        /// Passing a fresh empty map instead of m_NotRequiredTrainings is how disabled trainings
        /// get included; includeNullTrainingVersion is forwarded unchanged.
        /// </summary>
        public IList<EmployeeTrainingsData> GetTrainingsFromCurriculum(bool includeEmployeeDisabledTrainings, bool includeNullTrainingVersion)
        {
            IList<EmployeeTrainingsData> trainings = new List<EmployeeTrainingsData>();

            EmployeeRequiredTrainingOfCurriculumFetcher fetcher;
            if (includeEmployeeDisabledTrainings)
            {
                fetcher = new EmployeeRequiredTrainingOfCurriculumFetcher(
                        this.Employee,
                        new Dictionary<Guid, Training>(),
                        this.m_ReqCountEmpTrainings,
                        includeNullTrainingVersion);
            }
            else
            {
                fetcher = new EmployeeRequiredTrainingOfCurriculumFetcher(
                        this.Employee,
                        this.m_NotRequiredTrainings,
                        this.m_ReqCountEmpTrainings,
                        includeNullTrainingVersion);
            }
            trainings = fetcher.Fetch();
            return trainings;
        }

        public IList<EmployeeTrainingsData> GetAssignedTrainings(bool includeEmployeeDisabledTrainings, out IList<EmployeeTrainingsData> excludedByRequiredCount)
        {
            return GetAssignedTrainings(includeEmployeeDisabledTrainings, false, out excludedByRequiredCount);
        }

        /// <summary>
        /// Chooses the override map like GetTrainingsFromCurriculum; entries the fetcher drops
        /// because of required counts come back through excludedByRequiredCount.
        /// </summary>
        public IList<EmployeeTrainingsData> GetAssignedTrainings(bool includeEmployeeDisabledTrainings, bool includeNullTrainingVersion, out IList<EmployeeTrainingsData> excludedByRequiredCount)
        {
            IList<EmployeeTrainingsData> trainings = new List<EmployeeTrainingsData>();

            EmployeeRequiredTrainingFetcher fetcher;
            if (includeEmployeeDisabledTrainings)
            {
                fetcher = new EmployeeRequiredTrainingFetcher(
                        this.Employee,
                        new Dictionary<Guid, Training>(),
                        this.m_ReqCountEmpTrainings,
                        includeNullTrainingVersion);
            }
            else
            {
                fetcher = new EmployeeRequiredTrainingFetcher(
                        this.Employee,
                        this.m_NotRequiredTrainings,
                        this.m_ReqCountEmpTrainings,
                        includeNullTrainingVersion);
            }

            trainings = fetcher.Fetch(out excludedByRequiredCount);
            return trainings;
        }

        public IList<EmployeeTrainingsData> GetAllRequiredTrainings()
        {
            return GetAllRequiredTrainings(false);
        }

        /// <summary>
        /// Includes null training versions and appends the count-excluded entries after the
        /// deduplicated list; e.g. 3 assigned and 1 excluded give 4 entries, while with nothing
        /// excluded the deduplicated list is returned itself. Appended entries are not deduplicated
        /// against the first list.
        /// </summary>
        public IList<EmployeeTrainingsData> GetAllRequiredTrainings(bool includeEmployeeDisabledTrainings)
        {
            IList<EmployeeTrainingsData> r = null;
            var k = GetAllRequiredTrainings(includeEmployeeDisabledTrainings, true, out r);
            var plist = r.FirstOrDefault() == null ? k : k.Concat(r).ToList();
            return plist;
        }

        /// <summary>
        /// Applies the overrides, leaves null training versions out and discards the count-excluded
        /// list.
        /// </summary>
        public IList<EmployeeTrainingsData> GetActualRequiredTrainings()
        {
            IList<EmployeeTrainingsData> r = null;
            var k = GetAllRequiredTrainings(false, false, out r);
            return k;
        }

        /// <summary>
        /// Returns all required trainings for the employee including trainings of the curriculums
        /// </summary>
        /// <param name="includeEmployeeDisabledTrainings">If true all trainings will be returned disregarding the 'Enabled' Flag for a Training and those already created overwrites in the employee profile.
        /// If false all trainings not disabled by the 'Enabled' Flag or an employee related overwrite will be returned.</param>
        /// <returns></returns>
        /// <seealso cref="DomainModel.Fetchers.EmployeeTrainingsData"/>
        public IList<EmployeeTrainingsData> GetAllRequiredTrainings(bool includeEmployeeDisabledTrainings, bool includeNullTrainingVersion, out IList<EmployeeTrainingsData> excludedByRequiredCount)
        {
            IList<EmployeeTrainingsData> trainings = new List<EmployeeTrainingsData>();
            // The result is the assigned-trainings fetch alone, collapsed with
            // EmployeeTrainingsDataComparer; Distinct keeps the first of each group of equal
            // entries, so the fetcher's order decides which copy survives.
            IList<EmployeeTrainingsData> trainings2 = GetAssignedTrainings(includeEmployeeDisabledTrainings, includeNullTrainingVersion, out excludedByRequiredCount);

            EmployeeTrainingsDataComparer<EmployeeTrainingsData> myCompare = new EmployeeTrainingsDataComparer<EmployeeTrainingsData>();

            trainings = trainings2.Distinct(myCompare).ToList();
            return trainings;
        }

        public IList<EmployeeTrainingsData> GetAppointmentTrainingsUnSuccessful()
        {
            // Unlike GetDueTrainings, these appointment queries run no permission check.
            EmployeeUnsuccessfulTrainingFetcher appointmentFetcher = new EmployeeUnsuccessfulTrainingFetcher(this.Employee);
            return appointmentFetcher.Fetch();
        }

        public IList<EmployeeTrainingsData> GetAppointmentTrainingSuccessful()
        {
            EmployeeSuccessfulTrainingFetcher appointmentFetcher = new EmployeeSuccessfulTrainingFetcher(this.Employee);
            return appointmentFetcher.Fetch();
        }

        /// <summary>
        /// Due dates are derived from the list passed in, not from the cached maps, so the caller
        /// decides which required set is used.
        /// </summary>
        public IList<EmployeeTrainingsData> GetFrequencyDueTrainings(IList<EmployeeTrainingsData> allRequiredTrainings)
        {
            EmployeeDueTrainingFrequencyFetcher frequencyFetcher = new EmployeeDueTrainingFrequencyFetcher(this.Employee, allRequiredTrainings);
            return frequencyFetcher.Fetch();
        }

        /// <summary>
        /// Returns occurred due trainings of the employee
        /// </summary>
        /// <param name="useTBD">Determines if ToBeDoneVersion trainings are takeninto account</param>
        /// <returns></returns>
        public IList<EmployeeTrainingsData> GetDueTrainings(bool useTBD)
        {
            // Without Read permission the caller gets an empty list, not an exception.
            if (!HasReadPermission())
            {
                return new List<EmployeeTrainingsData>();
            }
            
            EmployeeDueTrainingFetcher fetcher = new EmployeeDueTrainingFetcher(this.Employee);
            IList<EmployeeTrainingsData> lstTrainings = fetcher.Fetch();
            // With useTBD, each item with a non-empty ToBeDoneDate gets it copied into NextDue in
            // place; items with an empty date keep their fetched NextDue.
            if (useTBD && lstTrainings != null && lstTrainings.FirstOrDefault() != null)
            {
                foreach (EmployeeTrainingsData emp in lstTrainings)
                {
                    if (!Defines.IsEmptyDate(emp.ToBeDoneDate))
                    {
                        emp.NextDue = emp.ToBeDoneDate;
                    }
                }
            }
            return lstTrainings;
        }

        /// <summary>
        /// Returns false for a missing employee and true when the principal bypasses checks;
        /// otherwise the current user's security principal must hold Read for
        /// ManageEmployeeDueTraining on the organisation the employee belongs to, so access is
        /// granted per organisation, not per employee.
        /// </summary>
        internal bool HasReadPermission()
        {
            if (this.Employee == null)
            {
                return false;
            }
            EntityManager em = this.Employee.EntityAspect.EntityManager;
            AppHelperEntityManager emHelper = new AppHelperEntityManager(em);
            UserPrincipal prin = emHelper.GetUserPrincipal();
            if (prin.IgnorePermissionChecks() == true)
            {
                return true;
            }
            AppUser currUser = AppUser.GetCurrentUser(em);
            BaseEntity organisation = this.Employee.AsOrganisationPerson.Organisation;
            AppSecurityPrincipal principal = currUser.GetSecurityPrincipal();
            if (principal.HasCommandPermission(organisation, ManageEmployeeDueTraining.CommandID, CommandPermission.Read))
            {
                return true;
            }
            return false;
        }
    }
}
