using System;
using System.Collections.Generic;
using System.Linq;

using IdeaBlade.EntityModel;

using DomainModel.Resources;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// Implements the EmployeeForOrganisation Fetcher. 
    /// Detects training requirements of employees in given organisations, 
    /// given current date and person effective dates.
    /// </summary>
    public class EmployeeForOrganisationFetcher
    {

        #region Fields and constructors
        /// <summary>
        /// PreFetcher used to prime intermediate entities
        /// </summary>
        private BasePreFetcher m_PreFetcher;

        private IList<Organisation> m_Organisations;

        /// <summary>
        /// Constructor
        /// </summary>
        public EmployeeForOrganisationFetcher(BasePreFetcher preFetcher)
        {
            // Only an EmployeeForOrganisationPreFetcher primes what Fetch reads from cache, so any
            // other type is rejected at construction rather than failing later.
            if (preFetcher == null || !(preFetcher is EmployeeForOrganisationPreFetcher))
            {
                throw new InvalidOperationException(ErrorMessages.PE_WrongFetcherUsed);
            }
            m_PreFetcher = preFetcher;
        }
        #endregion /*Fields and constructors*/

        #region Public
        /// <summary>
        /// Organisations to which belong employees for which this fetcher is executed
        /// </summary>
        public IList<Organisation> Organisations 
        {
            get { return m_Organisations; }
            set { m_Organisations = value; }
        }

        /// <summary>
        /// Gets employees given by input parameters
        /// </summary>
        /// <param name="dataList">output param: contains Person and employment data wrapped in DataComparer&lt;AccountabilityWithTrainingData&gt;</param>
        /// <param name="includeSubOrganisation">embrace all sub organisations with recursive call</param>
        public void Fetch(out IList<AccountabilityWithTrainingData> dataList, bool includeSubOrganisation)
        {
            dataList = new List<AccountabilityWithTrainingData>();

            // Must run before the strategy switch below; afterwards all queries are CacheOnly and
            // would see only what this call loaded.
            m_PreFetcher.PreFetch();

            EmployeeForOrganisationPreFetcher prefetcher = m_PreFetcher as EmployeeForOrganisationPreFetcher;

            QueryStrategy origStrategy = m_PreFetcher.EntityManager.DefaultQueryStrategy;
            try
            {
                // Cache-only makes navigation properties read primed entities and never go to the
                // server during the walk.
                m_PreFetcher.EntityManager.DefaultQueryStrategy = QueryStrategy.CacheOnly;

                IList<Organisation> organisations = this.Organisations;
                if (organisations == null)
                {
                    // A null Organisations property falls back to the prefetcher's list; an empty
                    // list is used as is and yields no rows.
                    organisations = prefetcher.Organisations;
                }
                Dictionary<Guid, Organisation> flattenOrgs = null;
                // Passing null makes the helper create the dictionary; every organisation then
                // appears once even if it is reached through several parents.
                FlattenOrganisationHierarchy(organisations, includeSubOrganisation, ref flattenOrgs);

                foreach(KeyValuePair<Guid, Organisation> orgKVPair in flattenOrgs)
                {
                    ProcessOrganisation(orgKVPair.Value, ref dataList);
                }

            }
            finally
            {
                //always switch back original QueryStrategy
                m_PreFetcher.EntityManager.DefaultQueryStrategy = origStrategy;
            }
        }

        #endregion /*Public*/

        #region Private core methods
        /// <summary>
        /// Flattens hierarchyensuring every organisation is overhere once.
        /// Moreover returns dictionary of these organisations for faster later work
        /// </summary>
        /// <param name="flattenOrganisations">optional param: solely for recursive purposes</param>
        private void FlattenOrganisationHierarchy(IList<Organisation> organisations, bool includeSubOrganisation, ref Dictionary<Guid, Organisation> flattenOrganisations)
        {
            if (flattenOrganisations == null)
            {
                flattenOrganisations = new Dictionary<Guid,Organisation>();
            }
            List<Organisation> subOrganisations;

            foreach (Organisation org in organisations)
            {
                // Recording the organisation before descending stops cycles in the
                // sub-organisation links and skips organisations already visited.
                if (flattenOrganisations.ContainsKey(org.InternalId) == false) //if() is necessary due to possible infinite recursion
                {
                    flattenOrganisations.Add(org.InternalId, org);
                    if (includeSubOrganisation)
                    {
                        subOrganisations = org.SubOrganisationChildren.Select(subOrg => subOrg.Child)
                                                                      .ToList();

                        FlattenOrganisationHierarchy(subOrganisations, includeSubOrganisation, ref flattenOrganisations);
                    }
                }
            }
        }

        /// <summary>
        /// Processes one organisation
        /// </summary>
        /// <param name="organisation"></param>
        /// <param name="dataList"></param>
        private void ProcessOrganisation(Organisation organisation, ref IList<AccountabilityWithTrainingData> dataList)
        {
            if (organisation == null)
            {
                return;
            }
            if (dataList == null)
            {
                dataList = new List<AccountabilityWithTrainingData>();
            }

            // Organisations without employments add nothing, and the current-date lookup below is
            // skipped for them.
            if (organisation.Employments.Count < 1)
            {
                return; //escape if organisation doesn't have employments
            }

            // Both bounds are inclusive: an employment effective from or to today counts as
            // current.
            var now = SysConfig.GetCurrentDate(organisation.EntityAspect.EntityManager);

            var persons = organisation.Employments.
                                               Where(emp => now >= emp.EffectiveFrom && now <= emp.EffectiveTo).
                                               Where(emp => emp.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID)).
                                               ToList(); // Gets persons, which have defined role "Employee" (has 100% GUID) in organization AND are employed now

            AccountabilityWithTrainingData employeeData;
            foreach (Employment employment in persons)
            {
                var person = employment.Person;
                // Null entities from DevForce are non-null placeholder objects, so the
                // IsNullEntity check is needed as well as the null check.
                if (person != null && !person.EntityAspect.IsNullEntity)
                {
                    var employee = person.Employee;
                    if (employee != null && !employee.EntityAspect.IsNullEntity)
                    {
                        employeeData = new AccountabilityWithTrainingData();
                        employeeData.Person = person;
                        employeeData.Employee = employee;
                        employeeData.Organisation = organisation;
                        employeeData.Employment = employment;
                        // Only the person's first e-mail address is kept, or null if there is
                        // none.
                        employeeData.EmailAddress = employeeData.Person.EmailAddresses.FirstOrDefault();
                        ProcessEmployee(employeeData, ref dataList);
                    }
                }

            }
        }

        /// <summary>
        /// Process one employee.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataList">Data list to be iterpolated with the data</param>
        private void ProcessEmployee(AccountabilityWithTrainingData data, ref IList<AccountabilityWithTrainingData> dataList)
        {
            // Produces one row per assigned curriculum, or one row with no curriculum data so that
            // employees without curricula still appear.
            var employee = data.Employee;

            var employeeCurrCollection = employee.Curriculums.ToList();

            bool hasCurriculums = false;

            foreach(var employeeCurr in employeeCurrCollection)
            {
                var curriculum = employeeCurr.Curriculum;
                // Current is resolved against this date, so the date is set on the shared
                // Versionable before each read.
                curriculum.Versionable.CurrentDateTime = SysConfig.GetCurrentDate(employee.EntityAspect.EntityManager);
                // This may be null when no version is effective at the current date; the row is
                // still added.
                var currCurrVersion = curriculum.Versionable.Current;

                var accData = new AccountabilityWithTrainingData();
                accData.Person = data.Person;
                accData.Employee = data.Employee;
                accData.Organisation = data.Organisation;
                accData.Employment = data.Employment;
                accData.Curriculum = curriculum;
                accData.CurriculumVersion = currCurrVersion;
                accData.IsBinding = employeeCurr.IsBinding;
                accData.EmailAddress = data.EmailAddress;
                dataList.Add(accData);
                hasCurriculums = true;
            }
            if (hasCurriculums == false)
            {
                dataList.Add(data);
            }
    
        }
        #endregion /*Private core methods*/

    }
}
