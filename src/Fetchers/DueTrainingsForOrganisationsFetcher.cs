using System;
using System.Linq;
using System.Collections.Generic;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// This class is fetcher for fetching just-what-you-need of DueTrainingsForOrganisations (TBD list).
    /// This fetcher has PreFetch mechanism and it is able to call PreFetch repeately based on the needs.
    ///  (like when we need use another DM - see example)
    /// Example:
    /// using DomainModel;
    /// using DomainModel.Fetchers;
    /// 
    /// DomainModelEntityManager entMgr = new DomainModelEntityManager();
    /// Organisation org = fetch an organisation to work on 
    /// 
    /// DueTrainingsForOrganisationsFetcher dfetcher = new DueTrainingsForOrganisationsFetcher(entMgr, org);
    /// dfetcher.PreFetch();
    /// dfetcher.Fetch(false);               // fetch organisation
    /// dfetcher.Fetch(false, true);         // fetch organisation with sub-organisations
    /// </summary>
    [Obsolete("Compliance Statistics are calculated by DW")]
    public class DueTrainingsForOrganisationsFetcher
    {
        #region Private fields
        private DomainModelEntityManager m_EntityManager;
        private IList<Organisation> m_Organisations;
        private IList<Training> m_Trainings;
        private IList<DueTrainings.DueTrainingsStructEx> m_dueTrainings = new List<DueTrainings.DueTrainingsStructEx>();
        private IList<ViewEmployeesTrainingHistory> m_TrainingHistory = new List<ViewEmployeesTrainingHistory>();

        private bool m_PreFetched;

        private bool m_ForceCreateDuesForStatistics;

        private DateTime m_DateTimePoint;

        private bool m_UseTBD;
        #endregion

        #region Public properties

        /// <summary>
        /// Fetching base
        /// </summary>
        public IList<Organisation> Organisations
        {
            get { return m_Organisations; }
            set { m_Organisations = value; }
        }

        /// <summary>
        /// List of chosen trainings that are supposed to be considered as due trainings.
        /// In case that no organisations are set, fetch only employees from passed organisations
        /// </summary>
        public IList<Training> Trainings
        { 
            get { return m_Trainings; }
            set { m_Trainings = value; } 
        }

        /// <summary>
        /// If this property is assigned, then trainings which have LastDueDate set lower than this date are not considered as required, they are not checked if they have been trained meantime
        /// </summary>
        public DateTime DateTimePoint
        {
            get { return m_DateTimePoint; }
            set { m_DateTimePoint = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public DueTrainingsForOrganisationsFetcher(DomainModelEntityManager entMgr, IList<Organisation> orgs, bool useTBD)
        {
            m_UseTBD = useTBD;

            m_EntityManager = entMgr;
            m_Organisations = orgs;

            // EmptyDate marks DateTimePoint as unset, which turns off the to-be-done date filter
            // in Process.
            m_DateTimePoint = DordaDor.Core.Defines.EmptyDate;
        }

        /// <summary>
        /// Constructor. Use if you want due trainings for organisations that are relevant only for certain training 
        /// (for example if video with you want to count competences in such way that trainier has to have certain competency only when he still have ongoing trainings for that video).
        /// </summary>
        public DueTrainingsForOrganisationsFetcher(DomainModelEntityManager entMgr, IList<Organisation> orgs, IList<Training> trainings, bool useTBD)
        {
            m_UseTBD = useTBD;
            
            m_EntityManager = entMgr;
            m_Organisations = orgs;
            // Null trainings means all required trainings are considered; an empty list makes
            // Fetch return nothing.
            m_Trainings = trainings;

            // EmptyDate marks DateTimePoint as unset, which turns off the to-be-done date filter
            // in Process.
            m_DateTimePoint = DordaDor.Core.Defines.EmptyDate;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Preload related data using recomended query strategy (when needed - otherwise just override the method to preload all data at once - for example at the beginning)
        /// </summary>
        public void PreFetch()
        {
            //
            // fetch data and put them into _cache for later in-memory processing
            //

            m_EntityManager.BaseRoles.Select(all => all).ToList();

            EntityQuery<Organisation> organisations = m_EntityManager.GetQuery<Organisation>();
            organisations
                .Include("SubOrganisationParent")
                .Include("SubOrganisationChildren")
                .Include("SubOrganisationChildren.Child")
                .Include("BaseOrgType")
                .Include("SubOrganisationChildren")
                .Include("Employments")
                .Include("Employments.Person")
                .Include("Employments.Person.Employee")
                .Include("Employments.Organisation")
                .Include("Employments.RoleInOrganisation")
                .Include("Employments.Supervisor")
                .Include("HeadPerson");
            organisations.ToList();
            
            IEntityQuery<Employment> employments = m_EntityManager
                .Employments
                .Include("Person")
                .Include("Person.Employee")
                .Include("Organisation")
                .Include("RoleInOrganisation")
                .Include("Supervisor")
                .Select(all => all);

            employments.ToList();
            
            // Loads leaving employees with their persons, employments and training details into
            // the cache; the result list itself is discarded and only the cached entities are
            // used.
            m_EntityManager.Employees
                .Where(emp => emp.Status == (int)BaseEntity.EntityStatus.Active)
                .Include("Person")
                .Include("Person.Employments")
                .Include("Person.Employments.Organisation")
                .Include("Person.Employments.RoleInOrganisation")
                .Include("Person.Employments.Supervisor")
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
                .Where(e => e.Person.FirstOrDefault() != null)
                .ToList();

            m_EntityManager.Trainings
                .Include("Employees")
                .Include("Employees.Employee")
                .Select(all => all).ToList();

            // The full training history view is loaded into the cache so that per-employee history
            // lookups can run cache-only.
            m_TrainingHistory = m_EntityManager.ViewEmployeesTrainingHistories.ToList();

            // Called so the version lead time parameter is read while data is being preloaded; the
            // return value is not used.
            SysConfig.GetParamVersionLeadTimeInDays(m_EntityManager);
            
            
            // Marks the cache as loaded so Fetch does not preload again unless asked.
            m_PreFetched = true;
        }

        /// <summary>
        /// Fetch
        /// Fetches both organisations and also middle loads all episodes
        /// </summary>
        /// <returns>List of organisations and list of their trainings.</returns>
        /// <param name="preFetchAgain">true - DueTrainingsForOrganisations * will be preloaded again: use it when first prefetch with another DomainModelEntityManager before!
        ///                              false - results of previous prefetch will be used</param>
        /// <param name="includeSubOrganisations"> if true sub-organisations are include to fetch</param>
        /// <param name="forceCreateDuesForStatistics">if true DueTraining empty dues are created if any employee isn't training </param>
        public IList<DueTrainings.DueTrainingsStructEx> Fetch(bool preFetchAgain, bool includeSubOrganisations, bool forceCreateDuesForStatistics)
        {
            // The flag stays set for later calls of the two-argument Fetch on this instance.
            m_ForceCreateDuesForStatistics = forceCreateDuesForStatistics;
            return Fetch(preFetchAgain, includeSubOrganisations);
        }

        /// <summary>
        /// Fetch
        /// Fetches both organisations and also middle loads all episodes
        /// </summary>
        /// <returns>List of organisations and list of their trainings.</returns>
        /// <param name="preFetchAgain">true - DueTrainingsForOrganisations * will be preloaded again: use it when first prefetch with another DomainModelEntityManager before!
        ///                              false - results of previous prefetch will be used</param>
        /// <param name="includeSubOrganisations"> if true sub-organisations are include to fetch</param>
        public IList<DueTrainings.DueTrainingsStructEx> Fetch(bool preFetchAgain, bool includeSubOrganisations)
        {
            // PreFetch runs at most once per instance unless preFetchAgain is true; later calls
            // work only on what is already in the entity manager cache.
            if (m_PreFetched == false || preFetchAgain)
            {
                PreFetch();
            }

            // The result list is a field reused across calls, so each Fetch clears it; a list
            // returned earlier is the same instance and is emptied too.
            m_dueTrainings.Clear();
            // An empty Trainings list (as opposed to null) means nothing is required, so the
            // result is empty; null means every required training counts.
            if (m_Organisations == null || m_Organisations.Count < 1 || (m_Trainings != null && m_Trainings.Count < 1))
            {
                return m_dueTrainings;
            }

            // Re-reads the passed organisations from the cache so the entities used below are the
            // ones loaded with their includes by PreFetch.
            IList<Organisation> parents = m_Organisations.ToQuery().With(QueryStrategy.CacheOnly).ToList();
            foreach (Organisation par in parents)
            {
                RecursiveProcess(par, includeSubOrganisations);
            }

            return m_dueTrainings;
        }

        /// <summary>
        /// Fetch Due Trainings. Trainings fetched are given by _organisations and _trainings properties.
        /// </summary>
        /// <returns>Fetched Due Trainings</returns>
        public IList<EmployeeTrainingsData> Fetch()
        {
            IList<EmployeeTrainingsData> requiredTraining;
            return Fetch(out requiredTraining);
        }

        /// <summary>
        /// Fetch Due Trainings. Trainings fetched are given by _organisations and _trainings properties.
        /// </summary>
        /// <param name="requiredTrainings">returns list of all required</param>
        /// <returns>Fetched Due Trainings</returns>
        public IList<EmployeeTrainingsData> Fetch(out IList<EmployeeTrainingsData> requiredTrainings)
        {
            IList<EmployeeTrainingsData> dueTrainingsResult = new List<EmployeeTrainingsData>();
            // Same empty rules as the other Fetch: no organisations, or an empty Trainings list,
            // returns empty required and due lists.
            if (m_Organisations == null || m_Organisations.FirstOrDefault() == null || (m_Trainings != null && m_Trainings.FirstOrDefault() == null))
            {
                requiredTrainings = new List<EmployeeTrainingsData>();
                return dueTrainingsResult;
            }

            DueTrainings dueTrainings = new DueTrainings(m_EntityManager);

            dueTrainingsResult = dueTrainings.FetchAll(m_Organisations, m_Trainings, out requiredTrainings);

            // With TBD on, NextDue is replaced by ToBeDoneDate wherever that date is set; rows
            // with an empty to-be-done date keep their NextDue.
            if (m_UseTBD && dueTrainingsResult != null && dueTrainingsResult.FirstOrDefault() != null)
            {
                foreach (EmployeeTrainingsData dueTrain in dueTrainingsResult)
                {
                    if (! DordaDor.Core.Defines.IsEmptyDate(dueTrain.ToBeDoneDate) )
                    {
                        dueTrain.NextDue = dueTrain.ToBeDoneDate;
                    }
                }
            }
            return dueTrainingsResult;
        }
        #endregion Public methods

        #region Private methods

        /// <summary>
        /// REcursive calls to Process
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="includeSubOrganisations"></param>
        private void RecursiveProcess(Organisation parent, bool includeSubOrganisations)
        {
            Process(parent);

            if (includeSubOrganisations)
            {
                // Reads the organisation back from the cache to get its child links; recursion
                // goes depth-first, each child processed right after its parent.
                IList<SubOrganisation> childs = parent.ToQuery().With(QueryStrategy.CacheOnly).Where(o => o.SubOrganisationChildren != null).With(QueryStrategy.CacheOnly).Select(o => o).With(QueryStrategy.CacheOnly).FirstOrNullEntity().SubOrganisationChildren;
                foreach (SubOrganisation s in childs)
                {
                    // There is no visited set, so an organisation reachable from two parents, or a
                    // cycle in the hierarchy, is processed more than once.
                    RecursiveProcess(s.Child, includeSubOrganisations);
                }
            }
        }

        private void Process(Organisation org)
        {
            // Organisations without any trainee employment are skipped before any employee work.
            if (!HasEmployees(org))
            {
                return;
            }
            
            IList<Employee> employeesFromOrg = FetchEmployees(org);

            foreach (Employee employee in employeesFromOrg)
            {
                IDictionary<Guid, DueTrainings.DueTrainingsWithDates> dues = new Dictionary<Guid, DueTrainings.DueTrainingsWithDates>();
                
                // ToDictionary throws if the employee lists the same not-required training twice.
                var notRedDueTrAccToEmploy = employee.RelNotRequiredTrainings.ToDictionary(rel => rel.Training.InternalId, rel => rel.Training);

                IList<RelEmployeeTraining> employeeTrainings = employee.Trainings;
                foreach (RelEmployeeTraining emTrain in employeeTrainings)
                {
                    Training trn = emTrain.Training;

                    // The not-required lookup reads trn.InternalId before the null test, so the
                    // null check on trn never guards that access.
                    if (notRedDueTrAccToEmploy.ContainsKey(trn.InternalId) == true || trn == null)
                    {
                        continue;
                    }

                    if (m_Trainings == null || m_Trainings.Contains(trn))
                    {
                        TrainingVersion ver = trn.VersionInUse;

                        if (ver != null)
                        {
                            DateTime doneDate = DordaDor.Core.Defines.EmptyDate;
                            // With no DateTimePoint set, doneDate stays empty and every required
                            // version counts as due regardless of its to-be-done date.
                            if (DateTimePoint.Equals(DordaDor.Core.Defines.EmptyDate) == false)
                            {
                                if (emTrain.ToBeDoneDate != null)
                                {
                                    doneDate = emTrain.ToBeDoneDate.Value;
                                    // Only the date parts are compared, so a to-be-done date on
                                    // the same day as DateTimePoint already skips the training;
                                    // e.g. point 10 May and to-be-done 10 May 18:00 is not
                                    // required.
                                    if (doneDate.Date >= DateTimePoint.Date)
                                    {
                                        continue;
                                    }
                                }
                            }

                            DueTrainings.DueTrainingsWithDates dueTrainWithDates = new DueTrainings.DueTrainingsWithDates();
                            dueTrainWithDates.m_TrainingVersion = ver;
                            dueTrainWithDates.m_LastSuccessfulAttended = DordaDor.Core.Defines.EmptyDate;
                            dueTrainWithDates.m_NextDue = DordaDor.Core.Defines.EmptyDate;
                            dueTrainWithDates.m_TobeDoneDate = doneDate;

                            // Two required trainings sharing one version id for the same employee
                            // abort the whole fetch with an exception rather than being merged.
                            if (dues.ContainsKey(ver.InternalId) == false)
                            {
                                dues.Add(ver.InternalId, dueTrainWithDates);
                            }
                            else
                            {
                                throw new DordaDor.SkillCon.SkillConException(DomainModel.Resources.ErrorMessages.SE_DuplicateTrainingVersionsInRequiredTrainings);
                            }

                        }
                    }
                }
                if (dues.Count >= 1)
                {// employee has some duetrainings
                    // find last successfull attended for each of the dues and get statistics as well
                    IDictionary<TrainingVersion, bool> lastSuccessful = new Dictionary<TrainingVersion, bool>();        // last successfull attended TrainingVersions

                    IEntityQuery<Employee> employeeQuery = employee.ToQuery();
                    QueryStrategy strategy = m_EntityManager.DefaultQueryStrategy;
                    try
                    {
                        // The cache-only default is swapped in only for GetTrainingHistory and is
                        // restored in finally, so the manager keeps its strategy even if the
                        // lookup throws.
                        m_EntityManager.DefaultQueryStrategy = QueryStrategy.CacheOnly;

                        IList<ViewEmployeesTrainingHistory> trainingHistory = employee.GetTrainingHistory(m_EntityManager);

                        foreach (ViewEmployeesTrainingHistory hist in trainingHistory)
                        {
                            TrainingVersion ver = m_EntityManager.TrainingVersions.Where(tv => tv.InternalId.Equals(hist.TrainingVersionId)).FirstOrDefault();
                            if (ver != null)
                            {
                                if (m_Trainings == null || m_Trainings.Contains(ver.Training))
                                {
                                    // Only the first history row per version is kept, so the order
                                    // returned by GetTrainingHistory decides which attendance
                                    // result counts.
                                    if (!lastSuccessful.ContainsKey(ver))
                                    {
                                        // SuccessFlag is compared with true so that a null flag
                                        // counts as not successful.
                                        bool value = hist.SuccessFlag == true;
                                        lastSuccessful.Add(ver, value);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        m_EntityManager.DefaultQueryStrategy = strategy;
                    }

                    int employeeTrainingSuccessCount = 0;
                    // The total is the number of required versions, so success count plus the two
                    // due lists always add up to it.
                    int employeeTotalTrainingCount = dues.Count;

                    IList<DueTrainings.DueTrainingsWithDates> trainingsWithNotPassedAttendanceCheck = new List<DueTrainings.DueTrainingsWithDates>();

                    IList<DueTrainings.DueTrainingsWithDates> trainingsWithoutAttendanceCheck = new List<DueTrainings.DueTrainingsWithDates>();

                    foreach (KeyValuePair<Guid, DueTrainings.DueTrainingsWithDates> entry in dues)
                    {
                        DueTrainings.DueTrainingsWithDates dueTrain = entry.Value;
                        TrainingVersion ver = dueTrain.m_TrainingVersion;
                        bool isSuccessful; // if false - no episodes resulting in negative passed attendance control
                        // A version with history is either passed (counted as success) or failed
                        // (listed first); a version with no history is listed after the failed
                        // ones.
                        if (lastSuccessful.TryGetValue(ver, out isSuccessful))
                        {
                            if (isSuccessful)
                            {
                                // Removing a passed version has no effect on later iterations
                                // because each version key appears once in dues.
                                lastSuccessful.Remove(ver);        // no more checks needed

                                employeeTrainingSuccessCount++;
                            }
                            else
                            {// negative results found, add reference training to list of unsuccessful attendance checks
                                trainingsWithNotPassedAttendanceCheck.Add(dueTrain);
                            }
                        }
                        else
                        {// no episodes found
                            trainingsWithoutAttendanceCheck.Add(dueTrain);
                        }
                    }

                    // order - first not passed attendance checks / then not attended at all
                    var joinLists = trainingsWithNotPassedAttendanceCheck.Concat(trainingsWithoutAttendanceCheck);

                    IList<DueTrainings.DueTrainingsWithDates> joinedLists = joinLists.ToList();

                    // With forceCreateDuesForStatistics an entry is added even when every required
                    // training was passed, so the success and total counts are still reported.
                    if (m_ForceCreateDuesForStatistics || joinedLists.Count >= 1)
                    {
                        DueTrainings.DueTrainingsStructEx structEx = new DueTrainings.DueTrainingsStructEx();
                        structEx.m_Organisation = org;
                        structEx.m_Employee = employee;

                        structEx.m_TrainingSuccessCount = employeeTrainingSuccessCount;
                        structEx.m_TrainingTotalCount = employeeTotalTrainingCount;

                        // Person is a collection on Employee; the first person found is used and
                        // the supervisor comes from that person.
                        var peson = employeeQuery.With(QueryStrategy.CacheOnly).Select(e => e.Person).ToList();
                        IList<Person> persons = peson.FirstOrDefault();
                        if (persons.Count > 0)
                        {
                            structEx.m_Person = persons.FirstOrDefault();

                            Person supervisor = structEx.m_Person.GetSupervisor();
                            // The supervisor is left unset when GetSupervisor returns null or a
                            // null entity.
                            if (supervisor != null && !supervisor.EntityAspect.IsNullEntity)
                            {
                                structEx.m_Supervisor = supervisor;
                            }
                        }
                        structEx.m_DueVersions = joinedLists;

                        // Required versions include passed ones, while m_DueVersions holds only
                        // the failed and unattended ones.
                        structEx.m_RequiredVersions = dues.Values.ToList();

                        m_dueTrainings.Add(structEx);
                    }
                }
            }
        }
        
        private bool HasEmployees(Organisation org)
        {
            IEntityQuery<Organisation> query = org.ToQuery( ) ;
            query.QueryStrategy = QueryStrategy.CacheOnly;

            // Only employments with the trainee role count; other roles never make an organisation
            // eligible.
            Organisation organisationWithTrainees = query
                .FirstOrDefault(o => o.Employments.Any(emp => emp.RoleInOrganisation.InternalId.Equals( GUIDsSetupForDefaultValues.TraineeRoleGUID )));

            return (organisationWithTrainees == null) ? false : true; 
        }
        
        /// <summary>
        /// Fetch employees
        /// </summary>
        /// <param name="org"></param>
        private IList<Employee> FetchEmployees(Organisation org)
        {
            IList<Employee> employeesRes = new List<Employee>();

            if (HasEmployees(org) == false)
            {
                return employeesRes;
            }

            IEntityQuery<Employment> query = org.Employments.ToQuery();
            query.QueryStrategy = QueryStrategy.CacheOnly;

            // Employees are kept only when they have an employee record, the trainee role and an
            // employment effective on the current system date.
            IEntityQuery<Employment> resEmployments = query.Where(emp => emp.Person.Employee != null)
                       .Where(emp => emp.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID))
                       .Where(emp => emp.Effectivity.Includes(SysConfig.GetCurrentDate(org.EntityAspect.EntityManager)))
                       .Select(emp => emp);

            resEmployments.QueryStrategy = QueryStrategy.CacheOnly;

            IEntityQuery<Employee> queryRel = resEmployments.Select(e => e.Person.Employee);
            queryRel.QueryStrategy = QueryStrategy.CacheOnly;
            // Employees whose Trainings collection is null are left out, so later loops over
            // employee.Trainings see a collection.
            queryRel = queryRel.With(QueryStrategy.CacheOnly).Where(e => e.Trainings != null);

            employeesRes = queryRel.ToList();

            return employeesRes; 
        }

        /// <summary>
        /// Fetch due trainings for employee (simplified) from employee_training table
        /// </summary>
        /// <param name="employee"></param>
        private IList<Training> FetchEmployeeDueTrainings(Employee employee)
        {
            IList<Training> requiredTrainings = new List<Training>();

            // Returns an empty list when the employee has no training relations, never null.
            if (employee.Trainings != null && employee.Trainings.Count != 0)
            {
                IEntityQuery<RelEmployeeTraining> query = employee.Trainings.ToQuery();
                query.QueryStrategy = QueryStrategy.CacheOnly;

                IEntityQuery<Training> queryRel = query.Select(et => et.Training);
                queryRel.QueryStrategy = QueryStrategy.CacheOnly;
                requiredTrainings = queryRel.ToList();
            }

            return requiredTrainings;
        }

        #endregion
    }
}
