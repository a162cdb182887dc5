/*
 * Bulk-loads into the entity manager the employees who have required trainings, plus the data
 * around them: employments, employee-training links, trainings, groups, subgroups, versions,
 * curricula, organisations and roles. The constructors only store optional organisation and
 * training filters and choose a progress sender; all work happens in DoPreFetch. DoPreFetch first
 * asks a stored procedure which current employees have required trainings. It then narrows the
 * employees by organisation or by a caller-supplied Employees list and walks a chain of joins.
 * Most query results are discarded after being materialised, so their value is what they leave in
 * the entity manager's cache; Employees and the three PreFetched lists keep their results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// After DoPreFetch runs to the end, Employees holds the selected active employees that have a
    /// Person entry, and the three PreFetched lists hold all active frequencies, not-required links
    /// and required-count links. An early return leaves earlier values in place.
    /// </summary>
    public class AllEmployeesRequiredTrainingsPreFetcher : BasePreFetcher
    {
        /// <summary>
        /// An empty list means no organisation filter; only the constructors that take filterOrgs
        /// replace it.
        /// </summary>
        private IList<Organisation> m_FilterOrgs = new List<Organisation>();

        private IList<Training> m_FilterTrainings = new List<Training>();

        /// <summary>
        /// Created without a receiver by default; the overloads either wrap an IProgressReceiver or
        /// use a caller's sender as is, so messages go wherever that sender sends them.
        /// </summary>
        private DomainModel.Logger.ProgressSender m_ProgressSender = new DomainModel.Logger.ProgressSender();

        /// <summary>
        /// Both input and output. With no organisation filter, a non-empty list set by the caller
        /// limits loading to those employees. With a filter it is overwritten from employments. In
        /// every case DoPreFetch replaces it with the reloaded, filtered result.
        /// </summary>
        private IList<Employee> m_Employees = new List<Employee>();

        public IList<Employee> Employees {
            get { return m_Employees; }
            set { m_Employees = value; }
        }

        /// <summary>
        /// Active Frequency rows loaded by DoPreFetch; not limited to the selected employees.
        /// </summary>
        private IList<Frequency> m_PreFetchedTrainingFrequencies = new List<Frequency>();

        public IList<Frequency> PreFetchedTrainingFrequencies {
            get { return m_PreFetchedTrainingFrequencies; }
            set { m_PreFetchedTrainingFrequencies = value; }
        }

        /// <summary>
        /// Active RelNotRequiredTraining rows, loaded for all employees, not just the selected
        /// ones.
        /// </summary>
        private IList<RelNotRequiredTraining> m_PreFetchedRelNotRequiredTrainings = new List<RelNotRequiredTraining>();

        public IList<RelNotRequiredTraining> PreFetchedRelNotRequiredTrainings {
            get { return m_PreFetchedRelNotRequiredTrainings; }
            set { m_PreFetchedRelNotRequiredTrainings = value; }
        }

        /// <summary>
        /// Active RelEmployeeTrainingRequiredCount rows, again loaded without any per-employee
        /// filter.
        /// </summary>
        private IList<RelEmployeeTrainingRequiredCount> m_PreFetchedRelEmployeeTrainingRequiredCounts = new List<RelEmployeeTrainingRequiredCount>();

        public IList<RelEmployeeTrainingRequiredCount> PreFetchedRelEmployeeTrainingRequiredCounts {
            get { return m_PreFetchedRelEmployeeTrainingRequiredCounts; }
            set { m_PreFetchedRelEmployeeTrainingRequiredCounts = value; }
        }

        /// <summary>
        /// No filters and a receiver-less progress sender, so Employees decides which employees are
        /// loaded.
        /// </summary>
        public AllEmployeesRequiredTrainingsPreFetcher(DomainModelEntityManager dem)
            : base(dem)
        {
        }

        public AllEmployeesRequiredTrainingsPreFetcher(DomainModelEntityManager dem, IProgressReceiver receiver)
            : base(dem)
        {
            m_ProgressSender = new DomainModel.Logger.ProgressSender(receiver);
        }

        public AllEmployeesRequiredTrainingsPreFetcher(DomainModelEntityManager dem, DomainModel.Logger.ProgressSender sender)
            : base(dem)
        {
            m_ProgressSender = sender;
        }

        public AllEmployeesRequiredTrainingsPreFetcher(DomainModelEntityManager dem, IList<Organisation> filterOrgs, IList<Training> filterTrainings)
            : base(dem)
        {
            m_FilterOrgs = filterOrgs;
            m_FilterTrainings = filterTrainings;
        }

        public AllEmployeesRequiredTrainingsPreFetcher(DomainModelEntityManager dem, IList<Organisation> filterOrgs, IList<Training> filterTrainings, IProgressReceiver receiver)
            : base(dem)
        {
            m_FilterOrgs = filterOrgs;
            m_FilterTrainings = filterTrainings;
            m_ProgressSender = new DomainModel.Logger.ProgressSender(receiver);
        }

        public AllEmployeesRequiredTrainingsPreFetcher(DomainModelEntityManager dem, IList<Organisation> filterOrgs, IList<Training> filterTrainings, DomainModel.Logger.ProgressSender sender)
            : base(dem)
        {
            m_FilterOrgs = filterOrgs;
            m_FilterTrainings = filterTrainings;
            m_ProgressSender = sender;
        }

        /// <summary>
        /// Steps run in a fixed order: stored procedure, employee selection, employee-specific
        /// joins, then data shared by all employees. Later joins read the lists built by earlier
        /// ones.
        /// </summary>
        protected override void DoPreFetch()
        {

            // Stops with no message when there are no employees or no training versions at all.
            if (EntityManager.Employees.FirstOrNullEntity() == null || EntityManager.TrainingVersions.FirstOrDefault() == null)
                return;

            IList<Employee> employeesWithRequired = new List<Employee>(0);
            //need to load emloyess info. is any has present required
            StoredProcQuery q = EntityManager.GetCurrentEmployeesWithRequiredTrainingsQuery();
            // The stored procedure covers all current employees, so it is given a long command
            // timeout of 3600.
            q.CommandTimeout = 3600;
            System.Collections.IEnumerable results = q.Execute();
            // OfType keeps only Employee rows from the untyped result.
            IEnumerable<Employee> emps = results.OfType<Employee>();
            if (emps != null)
            {
                employeesWithRequired = emps.ToList();
            }

            // No employee has a required training, so only a message is sent and nothing else is
            // loaded.
            if (employeesWithRequired.FirstOrDefault() == null)
            {
                m_ProgressSender.Send(Resources.Progress.NoEmployeesFoundWithRequiredTraining);
                return;
            }

            // empCount feeds the progress messages; it stays 0 if no employee survives selection.
            int empCount = 0;
            string progressMessage = string.Empty;
            // Organisations given select the employees: their current trainee employments there.
            if (m_FilterOrgs.FirstOrDefault() != null)
            {
                // The reference date comes from SysConfig rather than the machine clock.
                DateTime now = SysConfig.GetCurrentDate(EntityManager);
                // The first three filters run in the query. After ToList, the organisation match
                // runs in memory against the m_FilterOrgs list. One person with trainee
                // employments in two chosen organisations yields the same employee twice; the
                // Intersect below returns each at most once.
                m_Employees = EntityManager.GetQuery<Employment>()
                    .Where(empl => empl.Status == (int)BaseEntity.EntityStatus.Active)
                    .Where(empl => empl.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID))
                    .Where(empl => empl.EffectiveFrom <= now && empl.EffectiveTo >= now).ToList()
                    .Where(empl => m_FilterOrgs.Any(o => o.InternalId.Equals(empl.Organisation.InternalId)))
                    .Select(empl => empl.Person.Employee).ToList();
            }
            // An empty Employees list without organisations means every active employee; a
            // non-empty list limits loading to those employees.
            if (m_Employees.FirstOrDefault() == null && m_FilterOrgs.FirstOrDefault() == null)
            {
                // This branch does not intersect with the stored procedure result, so it keeps
                // every active employee that has a person.
                m_ProgressSender.Send(Resources.Progress.PreFetchingEmploymentsOfALLEmployees);
                // The Includes load each employee's Person, that person's Employments and each
                // employment's RoleInOrganisation in the same query.
                IEntityQuery<Employee> q2 = (from emp in EntityManager.Employees
                                            where emp.Status == (int)BaseEntity.EntityStatus.Active
                                            select emp)
                              .Include(Employee.PathFor(e => e.Person))
                              .Include(string.Format("{0}.{1}", Employee.PathFor(e => e.Person), Person.PathFor(e => e.Employments)))
                              .Include(string.Format("{0}.{1}.{2}", Employee.PathFor(e => e.Person), Person.PathFor(e => e.Employments), Employment.PathFor(e => e.RoleInOrganisation)))
                              .Select(all => all);
                // Person is a collection here; employees with no Person entry are dropped.
                m_Employees = q2.ToList().Where<Employee>(e => e.Person.Count != 0).ToList();
            }
            else
            {
                // Matched by EmployeeIdComparer against the stored procedure result. Example:
                // given A, B, C and a result of B, C, D, this keeps B and C. When an organisation
                // filter matched no employments, the list is empty and the method stops below.
                m_Employees = m_Employees.Intersect(employeesWithRequired, new DomainModel.EntityHelpers.EmployeeIdComparer()).ToList();

                if (m_Employees.FirstOrDefault() == null)
                {
                    m_ProgressSender.Send(Resources.Progress.SelectedEmployeesHasNoRequiredTraining);
                    return;
                }

                empCount = m_Employees.Count;
                progressMessage = string.Format(Resources.Progress.PreFetchingEmploymentsOf0Employees, empCount);
                m_ProgressSender.Send(progressMessage);
                // ToQuery turns the in-memory list into a query so that Include can reload the
                // same employees with Person, Employments and roles; inactive ones drop out here.
                IEntityQuery<Employee> q2 = (from emp in m_Employees.ToQuery()
                                           where emp.Status == (int)BaseEntity.EntityStatus.Active
                                            select emp)
                              .Include(Employee.PathFor(e => e.Person))
                              .Include(string.Format("{0}.{1}", Employee.PathFor(e => e.Person), Person.PathFor(e => e.Employments)))
                              .Include(string.Format("{0}.{1}.{2}", Employee.PathFor(e => e.Person), Person.PathFor(e => e.Employments), Employment.PathFor(e => e.RoleInOrganisation)))
                              .Select(all => all);

                // Same Person filter as the all-employees branch, so both paths leave Employees in
                // the same shape.
                m_Employees = q2.ToList().Where<Employee>(e => e.Person.Count != 0).ToList();
            }

            #region Prefetch RelEmployeeTrainings
            // Status is compared as an int in every filter below.
            int active = (int)BaseEntity.EntityStatus.Active;
            if (m_Employees.FirstOrDefault() != null)
            {
                empCount = m_Employees.Count;
                progressMessage = string.Format(Resources.Progress.PreFetchingTrainingGroupsOf0Employees, empCount);
                m_ProgressSender.Send(progressMessage);
                
                // The employee id is cast to Nullable<Guid> so both join keys have the type of the
                // nullable foreign key.
                IEnumerable<RelEmployeeTraining> rets = m_Employees.Join(EntityManager.GetQuery<RelEmployeeTraining>(),
                    e => (Nullable<Guid>)e.InternalId,
                    r => r.EmployeeId,
                    (e, r) => r);

                // The join is lazy; ToList runs it, and status filtering happens in memory on the
                // joined links.
                IList<RelEmployeeTraining> filteredRETs = rets
                    .Where(result => result.Status == active)
                    .ToList();

                // Each stage joins the previous stage's list, so trainings come only from active
                // links, groups only from active trainings, and so on.
                IEnumerable<Training> trs = filteredRETs.Join(EntityManager.Trainings,
                    r => r.TrainingId,
                    t => (Nullable<Guid>)t.InternalId,
                    (r, t) => t);

                // Distinct is needed because several employees' links point to the same training.
                IList<Training> filteredTrainings = trs.Where(result => result.Status == active).Distinct().ToList();     
                
                IEnumerable<TrainingGroup> tgs = filteredTrainings.Join(EntityManager.TrainingGroups,
                    t => t.GroupId,
                    tg => tg.InternalId,
                    (t, tg) => tg);

                IList<TrainingGroup> filteredGroups = tgs.Where(result => result.Status == active).Distinct().ToList();

                // Subgroup rows where a loaded group is the parent.
                IEnumerable<SubGroup> sgsChildren = filteredGroups.Join(EntityManager.SubGroups,
                    tg => (Nullable<Guid>)tg.InternalId,
                    sg => sg.ParentId,
                    (tg, sg) => sg);

                IList<SubGroup> filteredSGsChidren = sgsChildren.Where(result => result.Status == active).Distinct().ToList();

                // Subgroup rows where a loaded group is the child, so the hierarchy is cached in
                // both directions.
                IEnumerable<SubGroup> sgsParents = filteredGroups.Join(EntityManager.SubGroups,
                    tg => (Nullable<Guid>)tg.InternalId,
                    sg => sg.ChildId,
                    (tg, sg) => sg);

                IList<SubGroup> filteredSGsParents = sgsParents.Where(result => result.Status == active).Distinct().ToList();

                progressMessage = string.Format(Resources.Progress.PreFetchingTrainingsAndTrainingVersionsOf0Employees, empCount);
                m_ProgressSender.Send(progressMessage);

                // Only the version each training has in use is loaded here, unlike the curriculum
                // section below, which loads every version per training.
                IEnumerable<TrainingVersion> tvs = filteredTrainings.Join(EntityManager.TrainingVersions,
                    t => t.VersionInUseId,
                    tv => (Nullable<Guid>)tv.InternalId,
                    (t, tv) => tv);

                IList<TrainingVersion> filteredTrainingVersions = tvs.Where(result => result.Status == active).Distinct().ToList();

                PreFetchedTrainingFrequencies = EntityManager.GetQuery<Frequency>()
                .Where(result => result.Status == active)
                .ToList();

                PreFetchedRelNotRequiredTrainings = EntityManager.GetQuery<RelNotRequiredTraining>()
                .Where(result => result.Status == active)
                .ToList();

                PreFetchedRelEmployeeTrainingRequiredCounts = EntityManager.GetQuery<RelEmployeeTrainingRequiredCount>()
               .Where(result => result.Status == active)
               .ToList();

                progressMessage = string.Format(Resources.Progress.PreFetchingCurriculumsOf0Employees, empCount);
                m_ProgressSender.Send(progressMessage);

                // Runs the query over each selected employee's Curriculums; the list itself is
                // discarded.
                IEntityQuery<RelEmployeeCurriculum> rels = m_Employees.ToQuery().SelectMany(e => e.Curriculums);
                rels.ToList();
            }
            #endregion

            // Prefetch the Employments and its related data
            IEntityQuery<Employment> q3 = EntityManager.Employments
                .Include(Employment.PathFor(e => e.Person))
                .Include(Employment.PathFor(e => e.Person.Employee))
                .Include(Employment.PathFor(e => e.Person.Employments));
            // Loads all employments with person, employee and the person's other employments,
            // regardless of status. This runs even when no employee was selected.
            q3.ToList();

            #region Prefetch non-employee-specific data that will not take a long time
            // From here on nothing depends on the selected employees, except empCount in the
            // messages.
            progressMessage = string.Format(Resources.Progress.PreFetchingCurriculumVersionsOf0Employees, empCount);
            m_ProgressSender.Send(progressMessage);

            IList<Curriculum> curricula = EntityManager.GetQuery<Curriculum>().Where(result => result.Status == active).ToList();

            // Versions of every active curriculum, then their training links, trainings and all
            // versions of those trainings.
            IEnumerable<CurriculumVersion> cvs = curricula.Join(EntityManager.GetQuery<CurriculumVersion>(),
                c => c.InternalId,
                cv => cv.CurriculumId,
                (c, cv) => cv);

            IList<CurriculumVersion> filteredCurriculumVersions = cvs.Where(result => result.Status == active).Distinct().ToList();

            //prefetch reltrainings of the filtered cvs
            IEnumerable<RelCurriculumVersionTraining> rcvts = filteredCurriculumVersions.Join(EntityManager.GetQuery<RelCurriculumVersionTraining>(),
                cv => (Nullable<Guid>)cv.InternalId,
                r => r.CurriculumVersionId,
                (cv, r) => r);

            // Distinct because the same link can be reached through more than one version.
            IList<RelCurriculumVersionTraining> filteredRCVTs = rcvts.Where(result => result.Status == active).Distinct().ToList();

            IEnumerable<Training> trainings = filteredRCVTs.Join(EntityManager.GetQuery<Training>(),
                r => r.TrainingId,
                t => (Nullable<Guid>)t.InternalId,
                (r, t) => t);

            IList<Training> filteredCurriculumTrainings = trainings.Where(result => result.Status == active).Distinct().ToList();

            IEnumerable<TrainingVersion> curriculumTvs = filteredCurriculumTrainings.Join(EntityManager.GetQuery<TrainingVersion>(),
                t => t.InternalId,
                tv => tv.TrainingId,
                (t, tv) => tv);

            IList<TrainingVersion> filteredCurriculumTrainingVersions = curriculumTvs.Where(result => result.Status == active).Distinct().ToList();

            progressMessage = string.Format(Resources.Progress.PreFetchingOrganisationsOf0Employees, empCount);
            m_ProgressSender.Send(progressMessage);
            // Loads organisations through Organisation.GetOrganisations; the returned value is not
            // kept.
            Organisation.GetOrganisations(EntityManager, true);
            progressMessage = string.Format(Resources.Progress.PreFetchingRolesOf0Employees, empCount);
            m_ProgressSender.Send(progressMessage);
            // Every BaseRole row is materialised, without a status filter.
            IEntityQuery<BaseRole> roles = EntityManager.BaseRoles.Select(all => all);
            roles.ToList();

            #endregion

            int versionLeadTime = DomainModel.SysConfig.GetParamVersionLeadTimeInDays(EntityManager);
        }

    }
}
