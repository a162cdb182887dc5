/*
 * Serves training report data (latest successful attendances, due trainings, required trainings,
 * employee information and compliance) through one entity manager. Each report has two kinds of
 * source. One computes rows in memory with fetcher classes and then filters them with LINQ. The
 * other reads precomputed tables or runs stored-procedure queries, handing the filter ids to the
 * database inside an SPQueryDisposable scope. Entity-list overloads turn their entities into
 * InternalId Guid lists and delegate to the Guid overloads. The in-memory paths set the static
 * AppUserEntitiesRetriever.UseCache to true for the duration of the work and always reset it in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using DomainModel.Fetchers;
using DomainModel.Logger;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Linq;
using DomainModel.Resources;

namespace DomainModel
{
    /// <summary>
    /// Each instance holds one entity manager, a UseTBD flag and a progress sender, and reads every
    /// report through them; the public methods share no other state between calls apart from that
    /// static cache flag.
    /// </summary>
    public class DataCatalogue
    {
        /// <summary>
        /// Source of every query and fetcher in this class; it is set only by the constructors.
        /// </summary>
        DomainModelEntityManager m_EntityManager;
        /// <summary>
        /// When true, the due-training results take ToBeDoneDate as NextDue wherever it is set, and
        /// the flag is passed on to the employee and precomputed due-training queries.
        /// </summary>
        bool m_UseTBD;
        public bool UseTBD
        {
            get { return m_UseTBD; }
            set { m_UseTBD = value; }
        }
        /// <summary>
        /// Starts as a sender with no receiver and is replaced only by the constructor that takes a
        /// progress receiver; progress messages from the due-training computations go through it.
        /// </summary>
        ProgressSender m_ProgressSender = new ProgressSender();
        public DataCatalogue(DomainModelEntityManager em)
        {
            // With this constructor the default progress sender from the field initializer stays
            // in use and UseTBD starts as false.
            m_EntityManager = em;
            m_UseTBD = false;
        }

        /// <summary>
        /// Chains to the two-argument constructor for the manager and flag, then swaps the
        /// initializer's sender for one bound to the given receiver.
        /// </summary>
        public DataCatalogue(DomainModelEntityManager em, bool useTBD, IProgressReceiver progressReceiver)
            : this(em, useTBD)
        {
            m_ProgressSender = new ProgressSender(progressReceiver);
        }

        public DataCatalogue(DomainModelEntityManager em, bool useTBD)
        {
            m_EntityManager = em;
            m_UseTBD = useTBD;
        }

        /// <summary>
        /// Computes the latest successful attendance per person and training version in memory. It
        /// fetches every attendance row for every training version, keeps only the rows that record
        /// a successful completion, applies the filters, then reduces each person and version pair
        /// to one row. Filters inside the person side are OR-ed, filters inside the training side
        /// are OR-ed, and the two sides are AND-ed.
        /// </summary>
        public IList<EmployeeTrainingsData> GetLatestAttendances(
            IList<Organisation> departments,
            IList<Person> employees,
            IList<TrainingGroup> trainingGroups,
            IList<Training> trainings)
        {
            IList<EmployeeTrainingsData> latestAttendances = new List<EmployeeTrainingsData>();

            // The flag stays on while the fetchers and filters run and is turned off in the
            // finally block, so an exception cannot leave it set.
            AppUserEntitiesRetriever.UseCache = true;
            try
            {
                var preFetcher = new AllTrainingVersionsPreFetcher(m_EntityManager);
                var fetcher = new AllTrainingVersionsFetcher(preFetcher);
                IList<EmployeeTrainingsData> trainingAttendances = fetcher.FetchAll();

                // Drops rows with an empty last-success date, then keeps only rows whose
                // appointment ended exactly at that last success, so each remaining row is a
                // successful appointment itself.
                trainingAttendances = trainingAttendances.Where(etd => !DordaDor.Core.Defines.IsEmptyDate(etd.LastSuccessfulAttended))
                         .Where(etd => etd.AppointmentEnd.Equals(etd.LastSuccessfulAttended)).ToList();

                IList<EmployeeTrainingsData> attendances = new List<EmployeeTrainingsData>();
                // IsNothing counts null, an empty list, or a list whose first element is null as
                // "no filter", so such lists never restrict the result.
                var hasFilter = !IsNothing(departments) || !IsNothing(employees);
                var hasGroupFilter = !IsNothing(trainingGroups) || !IsNothing(trainings);
                if (hasFilter || hasGroupFilter)
                {
                    foreach (var item in trainingAttendances)
                    {

                        // A row passes the person side if its Organisation is in departments or
                        // its Person is in employees. For example, with departments {A} and
                        // employees {P}, a row for person Q in A and a row for P in B both pass.
                        if (hasFilter && !((departments != null && departments.Contains(item.Organisation)) ||
                             (employees != null && employees.Contains(item.Person))))
                        {
                            continue;
                        }

                        // The training side works the same way on TrainingGroup and Training. A
                        // row that passed the person side is still skipped here unless it matches
                        // a listed group or training.
                        if (hasGroupFilter && !((trainingGroups != null && trainingGroups.Contains(item.TrainingGroup))
                            || (trainings != null && trainings.Contains(item.Training))))
                        {
                            continue;
                        }

                        attendances.Add(item);
                    }
                }
                else
                {
                    // Without any filter the fetched list is used as it stands, with no copy made.
                    attendances = trainingAttendances;
                }

                // Groups by Person and then by TrainingVersion, so each pair yields exactly one
                // row. If one version has rows ending at t1 and t2 with t2 later, only the t2 row
                // is added.
                foreach (var tps in from tta in attendances
                                    group tta by tta.Person)
                {
                    foreach (var tvs in from ta in tps
                                        group ta by ta.TrainingVersion)
                    {
                        // Every group has at least one row, so FirstOrDefault never yields null
                        // here.
                        var data = tvs.OrderByDescending(g => g.AppointmentEnd)
                                     .FirstOrDefault();
                        latestAttendances.Add(data);
                    }
                }
            }
            finally
            {
                AppUserEntitiesRetriever.UseCache = false;
            }

            return latestAttendances;
        } 

        #region LatestAttendance

        /// <summary>
        /// Reads the precomputed latest-success table and reports when it was calculated through
        /// dtCompletedOn. Without filters the whole table comes back. Otherwise each given entity
        /// list becomes a Guid list, a null list becomes an empty one, and the Guid overload does
        /// the work.
        /// </summary>
        public IList<dwLatestSuccessfulTraining> GetLatestAttendancesPreCached(
            out DateTime dtCompletedOn, IList<Organisation> departments, 
            IList<Person> employees, IList<TrainingGroup> trainingGroups,
            IList<Training> trainings)
        {
            var hasFilter = !IsNothing(departments) || !IsNothing(employees)
                || !IsNothing(trainingGroups) || !IsNothing(trainings);
            if (!hasFilter)
            {
                IList<dwLatestSuccessfulTraining> data;
                // GetLastCompleted returns the calculation time and hands back the rows through
                // the out parameter.
                dtCompletedOn = dwLatestSuccessfulTraining.GetLastCompleted(m_EntityManager, out data);
                return data;
            }
            else
            {
                List<Guid> departmentIds = new List<Guid>();
                List<Guid> employeeIds = new List<Guid>();
                List<Guid> trainingGroupIds = new List<Guid>();
                List<Guid> trainingIds = new List<Guid>();

                if (departments != null)
                {
                    departmentIds = departments.Select(org => org.InternalId).ToList();
                }

                if (employees != null)
                {
                    employeeIds = employees.Select(emp => emp.InternalId).ToList();
                }

                if (trainingGroups != null)
                {
                    trainingGroupIds = trainingGroups.Select(tg => tg.InternalId).ToList();
                }

                if (trainings != null)
                {
                    trainingIds = trainings.Select(t => t.InternalId).ToList();
                }
                IList<dwLatestSuccessfulTraining> data
                    = GetLatestAttendancesPreCached(out dtCompletedOn, departmentIds, employeeIds, trainingGroupIds, trainingIds);
                return data;
            }
        }

        /// <summary>
        /// Guid form of the precomputed latest-success query. Null lists are first replaced by
        /// empty ones, so every list handed to SPQueryDisposable is non-null. When every list is
        /// empty the whole precomputed table is returned; otherwise a stored-procedure query
        /// filters it.
        /// </summary>
        public IList<dwLatestSuccessfulTraining> GetLatestAttendancesPreCached(
            out DateTime dtCompletedOn, IList<Guid> departmentIds, 
            IList<Guid> employeeIds, IList<Guid> trainingGroupIds,
            IList<Guid> trainingIds)
        {
            if (departmentIds == null)
            {
                departmentIds = new List<Guid>();
            }
            // Created empty here and never filled, so it contributes nothing to hasFilter and
            // fills the second slot of SPQueryDisposable.
            IList<Guid> headIds = new List<Guid>();

            if (employeeIds == null)
            {
                employeeIds = new List<Guid>();
            }

            if (trainingGroupIds == null)
            {
                trainingGroupIds = new List<Guid>();
            }

            if (trainingIds == null)
            {
                trainingIds = new List<Guid>();
            }
            var hasFilter = departmentIds.Count != 0 || headIds.Count != 0
                            || employeeIds.Count != 0 || trainingGroupIds.Count != 0
                            || trainingIds.Count != 0;
            if (!hasFilter)
            {
                IList<dwLatestSuccessfulTraining> data;
                dtCompletedOn = dwLatestSuccessfulTraining.GetLastCompleted(m_EntityManager, out data);
                return data;
            }
            else
            {
                // The rows are read inside the using block, before the query scope is disposed;
                // returning from inside the block still disposes the scope.
                using (var spId = new SPQueryDisposable(m_EntityManager
                   , departmentIds, headIds, employeeIds, trainingGroupIds
                   , trainingIds, null))
                {
                    IList<dwLatestSuccessfulTraining> data;
                    dtCompletedOn = dwLatestSuccessfulTraining.GetLastCompletedBySPQuery(m_EntityManager, out data, spId);
                    return data;
                }
            }
        } 
        #endregion

        #region GetAppointment

        /// <summary>
        /// Loads every training-history attendance row whose appointment falls in the range. A null
        /// range becomes the whole span from EmptyDate to MaxDate, so the method never reaches the
        /// database without bounds.
        /// </summary>
        public IList<ViewTrainingHistoryAttendance> GetAppointmentsInTimeRangeWithSP(DordaDor.Core.TimeRange dateRange)
        {
            if (dateRange == null)
            {
                dateRange = new DordaDor.Core.TimeRange(DordaDor.Core.Defines.EmptyDate, DordaDor.Core.Defines.MaxDate);
            }
            var data = ViewTrainingHistoryAttendance.GetAppointmentsInTimeRange(m_EntityManager, dateRange.Start, dateRange.End);
            return data;
        }


        /// <summary>
        /// Loads the range through the single-argument overload and filters in memory. A row passes
        /// the hierarchy filter if its organisation, supervisor or person is listed. It passes the
        /// group filter if its training group or training is listed. The two filters are AND-ed,
        /// and the status filter is applied after both.
        /// </summary>
        public IList<ViewTrainingHistoryAttendance> GetAppointmentsInTimeRangeWithSP(DordaDor.Core.TimeRange dateRange, IList<Organisation> departments, IList<Person> supervisors, IList<Person> employees, IList<TrainingGroup> trainingGroups, IList<Training> trainings, IList<AppointmentStatusType> appointmentStatus)
        {
            IList<ViewTrainingHistoryAttendance> dataSource = GetAppointmentsInTimeRangeWithSP(dateRange);
            var hasFilter = !IsNothing(departments) || !IsNothing(supervisors) || !IsNothing(employees);
            var hasGroupFilter = !IsNothing(trainingGroups) || !IsNothing(trainings);

            // Filtering runs only if some list is non-empty; otherwise the unfiltered range result
            // is returned as loaded.
            if (hasFilter || hasGroupFilter || !IsNothing(appointmentStatus))
            {
                // Each list becomes Guids once, outside the loop, so every row is tested with
                // plain Guid Contains. An empty list simply never matches.
                List<Guid> organisationIds = IsNothing(departments) ? new List<Guid>() : departments.Select(d => d.InternalId).ToList();
                List<Guid> supervisorIds = IsNothing(supervisors) ? new List<Guid>() : supervisors.Select(s => s.InternalId).ToList();
                List<Guid> employeeIds = IsNothing(employees) ? new List<Guid>() : employees.Select(e => e.InternalId).ToList();
                List<Guid> appointmentStatusIds = IsNothing(appointmentStatus) ? new List<Guid>() : appointmentStatus.Select(a => a.InternalId).ToList();
                List<Guid> trainingGroupIds = IsNothing(trainingGroups) ? new List<Guid>() : trainingGroups.Select(g => g.InternalId).ToList();
                List<Guid> trainingIds = IsNothing(trainings) ? new List<Guid>() : trainings.Select(t => t.InternalId).ToList();

                List<ViewTrainingHistoryAttendance> viewDataSourceFiltered = new List<ViewTrainingHistoryAttendance>();
                foreach (var item in dataSource)
                {
                    // Starts as true so that, without a hierarchy filter, every row goes on to the
                    // group and status checks; after those checks it holds their combined result.
                    var hasHierarchyFilter = true;

                    if (hasFilter)
                    {
                        // A null SupervisorId is never matched by the supervisor list. Such a row
                        // can still pass through its organisation or person.
                        hasHierarchyFilter = organisationIds.Contains(item.OrganisationId)
                                || (item.SupervisorId != null && supervisorIds.Contains(item.SupervisorId.Value))
                                || (employeeIds.Contains(item.PersonId));
                    }

                    // The group check runs only for rows that already passed, which gives the AND
                    // between the two filters. For example, a row in a listed department whose
                    // training is not listed is dropped.
                    if (hasHierarchyFilter && hasGroupFilter)
                    {
                        hasHierarchyFilter = trainingGroupIds.Contains(item.TrainingGroupId)
                                                || trainingIds.Contains(item.TrainingId);
                    }

                    if (hasHierarchyFilter)
                    {
                        // With a status filter, a row must also carry a status listed in
                        // appointmentStatusIds; rows with a null status are then dropped.
                        if (appointmentStatusIds.Count == 0 || item.AppointmentStatusTypeId != null)
                        {
                            if (appointmentStatusIds.Count == 0 || appointmentStatusIds.Contains(item.AppointmentStatusTypeId.Value))
                            {
                                viewDataSourceFiltered.Add(item);
                            }
                        }
                    }
                }

                return viewDataSourceFiltered;
            }

            return dataSource;
        }
        #endregion

        #region GetTrainingHistory
        /// <summary>
        /// Entity form of the training-history query. Without any filter it passes an empty
        /// organisation list and nulls, which the Guid overload treats as no filter. Otherwise it
        /// maps each non-null list to InternalIds.
        /// </summary>
        public IList<ViewTrainingHistoryAttendance> GetTrainingHistoryWithSP(DordaDor.Core.TimeRange dateRange, IList<Organisation> departments, IList<Person> supervisors, IList<Person> employees, IList<TrainingGroup> trainingGroups, IList<Training> trainings)
        {
            var hasFilter = !IsNothing(departments) || !IsNothing(supervisors)
                            || !IsNothing(employees) || !IsNothing(trainingGroups)
                            || !IsNothing(trainings);

            if (!hasFilter)
            {
                return GetTrainingHistoryWithSP(dateRange, new List<Guid>(), null, null, null, null);
            }

            List<Guid> organisationIds = new List<Guid>();
            List<Guid> supervisorIds = new List<Guid>();
            List<Guid> employeeIds = new List<Guid>();
            List<Guid> trainingGroupIds = new List<Guid>();
            List<Guid> trainingIds = new List<Guid>();

            if (departments != null)
            {
                organisationIds = departments.Select(org => org.InternalId).ToList();
            }

            if (supervisors != null)
            {
                supervisorIds = supervisors.Select(sup => sup.InternalId).ToList();
            }

            if (employees != null)
            {
                employeeIds = employees.Select(emp => emp.InternalId).ToList();
            }

            if (trainingGroups != null)
            {
                trainingGroupIds = trainingGroups.Select(tg => tg.InternalId).ToList();
            }

            if (trainings != null)
            {
                trainingIds = trainings.Select(t => t.InternalId).ToList();
            }


            return GetTrainingHistoryWithSP(dateRange, organisationIds, supervisorIds,
                employeeIds, trainingGroupIds, trainingIds);
        }
        /// <summary>
        /// Guid form of the training-history query. Null and empty lists both mean "no filter".
        /// With no filter at all, the stored procedure for the full history runs; otherwise the ids
        /// are handed over through an SPQueryDisposable. The date range is applied afterwards in
        /// memory.
        /// </summary>
        public IList<ViewTrainingHistoryAttendance> GetTrainingHistoryWithSP(DordaDor.Core.TimeRange dateRange,
            IList<Guid> organisationIds, IList<Guid> supervisorIds,
            IList<Guid> employeeIds, IList<Guid> trainingGroupIds,
            IList<Guid> trainingIds)
        {
            var hasFilter = !(organisationIds == null || organisationIds.Count == 0)
                            || !(supervisorIds == null || supervisorIds.Count == 0)
                               || !(employeeIds == null || employeeIds.Count == 0)
                               || !(trainingGroupIds == null || trainingGroupIds.Count == 0)
                               || !(trainingIds == null || trainingIds.Count == 0);

            IList<ViewTrainingHistoryAttendance> data;
            if (!hasFilter)
            {
                data = ViewTrainingHistoryAttendance.GetAllTrainingHistoryAttendanceBySPQuery(m_EntityManager);
            }
            else
            {
                // The ids go in the order organisations, supervisors, employees, training groups,
                // trainings, with null in the last slot.
                using (var spId = new SPQueryDisposable(m_EntityManager
                   , organisationIds, supervisorIds, employeeIds, trainingGroupIds
                   , trainingIds, null))
                {

                    data = ViewTrainingHistoryAttendance.GetTrainingHistoryAttendanceBySPQuery(m_EntityManager,
                                                                                               spId);
                }
            }

            if (dateRange != null)
            {
                // A row is kept if the range includes its appointment start or its appointment
                // end. For example, an appointment that starts before the range but ends inside it
                // is kept.
                data = data.Where(vr => dateRange.Includes(vr.AppointmentStart)
                                        || dateRange.Includes(vr.AppointmentEnd)).ToList();
            }

            return data;
        }
        #endregion

        #region GetDueTraining

        /// <summary>
        /// Marked obsolete, so the compiler warns every caller; the employee's history comes back
        /// newest appointment end first.
        /// </summary>
        [Obsolete]
        public IList<ViewEmployeesTrainingHistory> GetTrainingHistory(Employee employee)
        {
            IList<ViewEmployeesTrainingHistory> list = ViewEmployeesTrainingHistory.GetHistory(employee)
                .OrderByDescending(v => v.AppointmentEnd).ToList();
            return list;
        }

        /// <summary>
        /// Due trainings for one employee come from the employee's own TrainingsDetail, with UseTBD
        /// passed through. The cache flag is on only for that call.
        /// </summary>
        public IList<EmployeeTrainingsData> GetDueTraining(Employee employee)
        {
            AppUserEntitiesRetriever.UseCache = true;
            try
            {
                return employee.TrainingsDetail.GetDueTrainings(UseTBD);
            }
            finally
            {
                AppUserEntitiesRetriever.UseCache = false;
            }
        }

        public IList<EmployeeTrainingsData> GetDueTraining(Person person)
        {
            AppUserEntitiesRetriever.UseCache = true;
            try
            {
                // The person's employee is read from AsSkillConEmployee before the same
                // per-employee computation runs.
                Employee employee = person.AsSkillConEmployee;
                return employee.TrainingsDetail.GetDueTrainings(UseTBD);
            }
            finally
            {
                AppUserEntitiesRetriever.UseCache = false;
            }
        }

        /// <summary>
        /// Computes due trainings for every employee before the cache flag is set, then narrows
        /// them to the given persons with FetcherFilter.
        /// </summary>
        public IList<EmployeeTrainingsData> GetDueTraining(IList<Person> persons)
        {
            DueTrainings fetcher = new DueTrainings(m_EntityManager);
            IList<EmployeeTrainingsData> dataComputed = fetcher.FetchAll();

            AppUserEntitiesRetriever.UseCache = true;
            try
            {
                FetcherFilter filter = new FetcherFilter();
                IList<EmployeeTrainingsData> list = filter.Filter(dataComputed, persons);
                // With UseTBD, each returned row whose ToBeDoneDate is set gets that date as
                // NextDue. The rows are changed in place, and rows with an empty ToBeDoneDate keep
                // their computed NextDue.
                if (UseTBD)
                {
                    if (list != null && list.FirstOrDefault() != null)
                    {
                        foreach (EmployeeTrainingsData data in list)
                        {
                            if (!DordaDor.Core.Defines.IsEmptyDate(data.ToBeDoneDate))
                            {
                                data.NextDue = data.ToBeDoneDate;
                            }
                        }
                    }
                }

                return list;
            }
            finally
            {
                AppUserEntitiesRetriever.UseCache = false;
            }
        }

        /// <summary>
        /// Same flow as the person overload, except that FetcherFilter narrows the rows by
        /// organisations.
        /// </summary>
        public IList<EmployeeTrainingsData> GetDueTraining(IList<Organisation> orgs)
        {
            DueTrainings fetcher = new DueTrainings(m_EntityManager);
            IList<EmployeeTrainingsData> dataComputed = fetcher.FetchAll();

            AppUserEntitiesRetriever.UseCache = true;
            try
            {
                FetcherFilter filter = new FetcherFilter();
                IList<EmployeeTrainingsData> list = filter.Filter(dataComputed, orgs);
                if (UseTBD)
                {
                    if (list != null && list.FirstOrDefault() != null)
                    {
                        foreach (EmployeeTrainingsData data in list)
                        {
                            if (!DordaDor.Core.Defines.IsEmptyDate(data.ToBeDoneDate))
                            {
                                data.NextDue = data.ToBeDoneDate;
                            }
                        }
                    }
                }

                return list;
            }
            finally
            {
                AppUserEntitiesRetriever.UseCache = false;
            }
        }

        /// <summary>
        /// Convenience form with no success dictionary. The required-trainings list from the main
        /// overload is cleared and dropped, and only the due trainings are returned.
        /// </summary>
        public IList<EmployeeTrainingsData> GetDueTrainingCombineAND(IList<Organisation> orgs, bool includeSubOrgs, IList<Person> employees, IList<Person> supervisors, IList<Person> heads, IList<TrainingGroup> trainingGroups, IList<Training> trainings)
        {
            IList<EmployeeTrainingsData> requiredTrainings;
            var computed = GetDueTrainingCombineAND(orgs, includeSubOrgs, employees, supervisors, heads,
                trainingGroups,
                trainings, null, out requiredTrainings);
            requiredTrainings.Clear();
            return computed;
        }

        /// <summary>
        /// Main in-memory due-training computation. With no filter at all, every employee is
        /// computed. Otherwise it preloads the related entities, gathers persons from
        /// organisations, explicit employees, supervisors and heads, and computes due trainings for
        /// the ones who are still current. A training filter is computed separately and intersected
        /// with that person result. requiredTrainings receives the output of the last FetchAll that
        /// ran.
        /// </summary>
        public IList<EmployeeTrainingsData> GetDueTrainingCombineAND(IList<Organisation> orgs, bool includeSubOrgs,
            IList<Person> employees, IList<Person> supervisors, IList<Person> heads, IList<TrainingGroup> trainingGroups,
            IList<Training> trainings, IDictionary<string, DateTime> successes,
            out IList<EmployeeTrainingsData> requiredTrainings)
        {
            requiredTrainings = new List<EmployeeTrainingsData>();
            IList<EmployeeTrainingsData> list = new List<EmployeeTrainingsData>();
            AppUserEntitiesRetriever.UseCache = true;

            try
            {

                #region Collect Employee
                // successes may be null, as the convenience overload passes it; the
                // per-organisation callers pass one dictionary they load once and reuse.
                DueTrainings fetcher = new DueTrainings(m_EntityManager, m_ProgressSender, successes);
                if (IsNothing(orgs) && IsNothing(employees) && IsNothing(supervisors)
                    && IsNothing(heads) && IsNothing(trainingGroups) && IsNothing(trainings))
                {
                    // Unfiltered case: every employee is computed, and the cache flag is still
                    // reset by the finally block.
                    list = fetcher.FetchAll(out requiredTrainings);
                    return list;
                }

                // These queries are executed only to pull employees, employments, roles and
                // configuration into the entity manager before the person filters run. The loops
                // just print a console line for active rows that have no person.
                m_ProgressSender.Send(Progress.PreloadingEmployeeInformation);
                IEntityQuery<Employee> loadEmployeeQuery = m_EntityManager.Employees.Include("Person").Select(all => all);
                loadEmployeeQuery.ToList(); //will execute this, just load it in

                foreach (var mmm in loadEmployeeQuery)
                {
                    if (mmm.Person == null && mmm.Status == (int)BaseEntity.EntityStatus.Active)
                    {
                        Console.WriteLine("Empty person");
                    }
                }

                IEntityQuery<Employment> loadEmploymentQuery =
                    m_EntityManager.Employments.Include("Person").Include("RoleInOrganisation").Select(all => all);
                loadEmploymentQuery.ToList(); //will execute this, just load it in
                foreach (var mmm in loadEmploymentQuery)
                {
                    if (mmm.Person == null && mmm.Status == (int)BaseEntity.EntityStatus.Active)
                    {
                        Console.WriteLine("Empty person. PersonId: " + mmm.PersonId);
                    }
                }
                // The return value is not used.
                Organisation.GetOrganisations(m_EntityManager, true);

                IEntityQuery<BaseRole> loadBaseRoleQuery = m_EntityManager.BaseRoles.Where(br => br.Status == (int)BaseEntity.EntityStatus.Active).Select(all => all);
                loadBaseRoleQuery.ToList(); //will execute this, just load it in

                IEntityQuery<SysConfig> loadSysConfigQuery = m_EntityManager.SysConfigs.Where(sc => sc.Status == (int)BaseEntity.EntityStatus.Active).Select(all => all);
                loadSysConfigQuery.ToList(); //will execute this, just load it in

                // With includeSubOrgs, each given organisation and all its descendants are
                // collected by RecursiveGetOrgs. That method reads only the entity manager's
                // cache, so it relies on those organisations and their links already being loaded.
                IList<Organisation> orgsFilter = new List<Organisation>();
                if (!IsNothing(orgs))
                {
                    if (includeSubOrgs)
                    {
                        orgsFilter = new List<Organisation>();
                        foreach (Organisation org in orgs)
                        {
                            RecursiveGetOrgs(org, ref orgsFilter);
                        }
                    }
                    else
                    {
                        orgsFilter = orgs;
                    }
                }

                // Uses the simulated system date when one is configured, so "current employment"
                // follows that date rather than the clock.
                var now = GetCurrentDate();
                IList<Person> persons = new List<Person>();
                if (!IsNothing(orgsFilter))
                {
                    m_ProgressSender.Send(Progress.RetrievingEmployeesWithCurrentEmploymentsFromOrganisationsFilter);
                    // Candidate employments must be active, in the trainee role, and effective at
                    // now, with both ends inclusive.
                    var employmentList = m_EntityManager.GetQuery<Employment>()
                        .Where(empl => empl.Status == (int)BaseEntity.EntityStatus.Active)
                        .Where(empl => empl.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID))
                        .Where(empl => empl.EffectiveFrom <= now && empl.EffectiveTo >= now).ToList();

                    // If no employment qualifies, the method returns the empty result right away,
                    // even when employees, supervisors, heads or trainings were also given.
                    if (employmentList.FirstOrDefault() == null)
                    {
                        return list;
                    }

                    // This pairs every employment with every filter organisation and keeps the
                    // pairs with the same organisation id. An organisation listed twice, which
                    // happens when sub-trees overlap, yields the employment twice; the later
                    // Distinct removes the repeated persons.
                    var employments = from eList in employmentList
                                      from oList in orgsFilter
                                      select new { eList, oList };
                    var filteredOrgs = from a in employments
                                       where a.eList.Organisation.InternalId.Equals(a.oList.InternalId)
                                       select a.eList;

                    // Traces the filter organisation ids joined by "\",\"", so they can be read as
                    // one quoted list.
                    Trace.WriteLine(string.Join("\",\"", (from x in orgsFilter select x.InternalId.ToString()).ToArray()));

                    var filteredList2 = filteredOrgs.ToList();
                    // A person appears once per matching employment at this point, and null
                    // entries are possible; both are handled after all sources have been added.
                    persons = filteredList2.Select(empl => empl.Person).ToList();
                    filteredList2.Where(empl => empl.Person == null).ToList();
                    Trace.WriteLine(string.Join("\",\"", (from empl in filteredList2 select empl.InternalId.ToString()).ToArray()));
                    LogPersons(persons);
                }

                if (!IsNothing(employees))
                {
                    // Explicit employees are appended to the organisation persons, so these person
                    // sources are combined with OR.
                    persons = persons.Concat(employees).ToList();
                    LogPersons(persons);
                }

                if (!IsNothing(supervisors))
                {
                    m_ProgressSender.Send(Progress.RetrievingEmployeesWithCurrentEmploymentsFromSupervisorsFilter);
                    IList<Employment> test1 = m_EntityManager.Employments.Where(empl => empl.EffectiveFrom <= now && empl.EffectiveTo >= now).ToList();
                    if (test1.Count > 0)
                    {
                        Console.WriteLine("Empty person");
                    }

                    // Current employments are loaded once with no status or role condition and
                    // reused for every supervisor. Each supervisor adds the persons of employments
                    // whose Supervisor compares equal to it with ==.
                    IList<Employment> employmentsList = m_EntityManager.Employments.Where(empl => empl.EffectiveFrom <= now && empl.EffectiveTo >= now).ToList();

                    foreach (var super in supervisors)
                    {
                        IList<Employment> employmentList = employmentsList;
                        IList<Person> empssup = employmentList.Where(e => e.Supervisor != null && e.Supervisor == super).Select(e => e.Person).ToList();
                        persons = persons.Concat(empssup).ToList();
                        LogPersons(persons);
                    }
                }

                if (!IsNothing(heads))
                {
                    m_ProgressSender.Send(Progress.RetrievingEmployeesFromOrganisationHeadsFilter);
                    foreach (var head in heads)
                    {
                        // Any exception from GetHeadedPersons is caught and ignored, so that head
                        // adds nobody and the loop goes on with the next head.
                        try
                        {
                            IList<Person> empshead = head.GetHeadedPersons();
                            persons = persons.Concat(empshead).ToList();
                            LogPersons(persons);
                        }
                        catch
                        { }
                    }
                }

                // Distinct removes repeated persons from all sources, and any nulls collapse into
                // a single null entry.
                persons = persons.Distinct().ToList();
                var nullPersons = persons.Where(p => p == null).ToList();

                #endregion

                if (nullPersons.Count > 0)
                {
                    Console.WriteLine("Empty person");
                }
                // Persons with an Employee record and no expiry date or one after today are computed.
                var employees2 = persons.Where(p => p.Employee != null && (p.ExpiryDate == null || p.ExpiryDate > DateTime.Today))
                    .Select(p => p.Employee).ToList();

                // The progress message carries the number of current employees about to be
                // computed.
                m_ProgressSender.Send(string.Format(Progress.StartingToCompute0Employees, employees2.Count));

                #region Empolyee filter computing

                IList<EmployeeTrainingsData> listEmp = new List<EmployeeTrainingsData>();
                // If no current employee was found, listEmp stays empty, and the merge below then
                // yields an empty result whenever a person filter was given.
                if (!IsNothing(employees2))
                {
                    // FilterEmployees limits this computation to the collected employees.
                    fetcher.FilterEmployees = employees2;
                    listEmp = fetcher.FetchAll(out requiredTrainings);
                }

                #endregion

                // Trainings from the listed groups and the listed trainings are merged, and
                // Distinct keeps each training once.
                IList<Training> listTraining = new List<Training>();
                if (!IsNothing(trainingGroups))
                {
                    foreach (TrainingGroup group in trainingGroups)
                    {
                        listTraining = listTraining.Concat(group.Trainings).ToList();
                    }
                }

                if (!IsNothing(trainings))
                {
                    listTraining = listTraining.Concat(trainings).ToList();
                }

                listTraining = listTraining.Distinct().ToList();

                #region training computing

                IList<EmployeeTrainingsData> listTrainings = new List<EmployeeTrainingsData>();
                if (!IsNothing(listTraining))
                {
                    // A fresh fetcher is used here, without the progress sender or success
                    // dictionary. When both steps run, requiredTrainings is overwritten with this
                    // step's output.
                    fetcher = new DueTrainings(m_EntityManager);
                    fetcher.FilterTrainings = listTraining;
                    listTrainings = fetcher.FetchAll(out requiredTrainings);
                }

                #endregion

                #region Merge

                // Without an organisation or person filter the training step alone gives the
                // result. With both, the two steps are intersected, so an empty step gives an
                // empty result.
                if (listEmp.FirstOrDefault() != null)
                {
                    // listEmp is used only when it has rows; otherwise list stays as the empty
                    // list created at the top.
                    list = listEmp;
                }

                if (!IsNothing(listTraining))
                {
                    // With a person-side filter, only rows the comparer finds in both lists
                    // remain. For example, if listEmp holds rows for P1 and P2 and the training
                    // step matches only P1's row, just P1's row is returned.
                    list = (IsNothing(orgs) && IsNothing(employees) && IsNothing(supervisors) && IsNothing(heads)) ? listTrainings
                        : list.Intersect(listTrainings, new EmployeeTrainingsDataComparer<EmployeeTrainingsData>()).ToList();
                }

                #endregion

                // Same ToBeDoneDate replacement as in the list overloads, applied to the merged
                // rows in place.
                if (UseTBD)
                {
                    if (list != null && list.FirstOrDefault() != null)
                    {
                        foreach (EmployeeTrainingsData data in list)
                        {
                            if (!DordaDor.Core.Defines.IsEmptyDate(data.ToBeDoneDate))
                            {
                                data.NextDue = data.ToBeDoneDate;
                            }
                        }
                    }
                }
            }
            finally
            {
                AppUserEntitiesRetriever.UseCache = false;
            }
            return list;
        }

        /// <summary>
        /// Writes each person's name, employee id, person id and expiry to the trace, and marks
        /// null entries and persons without an employee. Callers pass the whole list after every
        /// addition, so earlier persons are traced again each time.
        /// </summary>
        private void LogPersons(IList<Person> persons)
        {
            foreach (var person in persons)
            {
                if (person == null)
                {
                    Trace.WriteLine("PERSON IS EMPTY");
                    continue;
                }

                Trace.WriteLine(string.Format("{0} ", person.FullName));
                Trace.WriteLine(string.Format("EmployeeId: {0} ", person.EmployeeId));
                Trace.WriteLine(string.Format("PersonId: {0}", person.ID, person.ExpiryDate));
                Trace.WriteLine(string.Format("Expiry: {0}", person.ExpiryDate));

                Trace.WriteLine(string.Format("{0} - EmployeeId: {1} - PersonId: {2} - Expiry: {3}",
                    person.FullName, person.EmployeeId, person.ID, person.ExpiryDate));
                if (person.Employee == null)
                {
                    Trace.WriteLine("NO EMPLOYEE ASSIGNED");
                }
            }
        }

        /// <summary>
        /// Entity form of the precomputed due-training query. orgIds takes precedence over orgs:
        /// orgs are mapped only when orgIds is null, so an empty non-null orgIds hides orgs.
        /// Without a filter and a range, it delegates with nulls, which selects the whole
        /// last-completed table.
        /// </summary>
        public IList<dwDueTraining> GetDueTrainingCombineANDPreCached(IList<Organisation> orgs,
            IList<Guid> orgIds, IList<Person> employees, IList<Person> supervisors, IList<Person> heads,
            IList<TrainingGroup> trainingGroups, IList<Training> trainings, DordaDor.Core.TimeRange range,
           out DateTime calculatedDate)
        {
            var hasNoFilter = (orgIds == null || orgIds.Count == 0) &&
                                    IsNothing(orgs) && IsNothing(employees)
                                    && IsNothing(supervisors) && IsNothing(heads)
                                    && IsNothing(trainingGroups) && IsNothing(trainings);
            // Equals(range, null) is the static object.Equals, so it is true only when range is
            // null.
            var withRange = !Equals(range, null);
            if (!withRange && hasNoFilter)
            {
                return GetDueTrainingCombineANDPreCached(null, null,
                            null, null, null, null, null, out calculatedDate);
            }
            else
            {
                List<Guid> employeeIds = new List<Guid>();
                List<Guid> supervisorIds = new List<Guid>();
                List<Guid> headIds = new List<Guid>();
                List<Guid> trainingGroupIds = new List<Guid>();
                List<Guid> trainingIds = new List<Guid>();
                if (orgIds == null && orgs != null)
                {
                    orgIds = orgs.Select(org => org.InternalId).ToList();
                }

                if (supervisors != null)
                {
                    supervisorIds = supervisors.Select(sup => sup.InternalId).ToList();
                }

                if (heads != null)
                {
                    headIds = heads.Select(h => h.InternalId).ToList();
                }

                if (employees != null)
                {
                    employeeIds = employees.Select(emp => emp.InternalId).ToList();
                }

                if (trainingGroups != null)
                {
                    trainingGroupIds = trainingGroups.Select(tg => tg.InternalId).ToList();
                }

                if (trainings != null)
                {
                    trainingIds = trainings.Select(t => t.InternalId).ToList();
                }

                IList<dwDueTraining> list = GetDueTrainingCombineANDPreCached(
                    orgIds, employeeIds, supervisorIds, headIds,
                    trainingGroupIds, trainingIds, range,
                    out calculatedDate);
                return list;
            }
        }

        /// <summary>
        /// Guid form of the precomputed due-training query. Null and empty lists both mean "no
        /// filter". With no filter and no range, the last completed table is returned. Otherwise it
        /// looks up the latest calculation's time and id, then runs the due-training stored
        /// procedure either without a filter scope or with an SPQueryDisposable holding the ids.
        /// </summary>
        public IList<dwDueTraining> GetDueTrainingCombineANDPreCached(
            IList<Guid> organisationIds, IList<Guid> employeeIds, IList<Guid> supervisorIds, 
            IList<Guid> headIds, IList<Guid> trainingGroupIds,
            IList<Guid> trainingIds, DordaDor.Core.TimeRange range,
           out DateTime calculatedDate)
        {
            IList<dwDueTraining> list = new List<dwDueTraining>();

            var hasNoFilter = (organisationIds == null || organisationIds.Count == 0)
                            && (employeeIds == null || employeeIds.Count == 0)
                            && (supervisorIds == null || supervisorIds.Count == 0)
                            && (headIds == null || headIds.Count == 0)
                            && (trainingGroupIds == null || trainingGroupIds.Count == 0)
                            && (trainingIds == null || trainingIds.Count == 0);
            var withRange = !Equals(range, null);
            if (!withRange && hasNoFilter)
            {
                calculatedDate = dwDueTraining.GetLastCompleted(m_EntityManager, out list, UseTBD);
                return list;
            }
            else
            {
                // A missing range becomes EmptyDate to MaxDate, so a filter without a range still
                // covers every date.
                DateTime startTime = range == null ? DordaDor.Core.Defines.EmptyDate : range.Start;

                DateTime endTime = range == null ? DordaDor.Core.Defines.MaxDate : range.End;
                Guid spId = Guid.Empty;
                // spId is the id returned with the last completion time, and it is passed on to
                // the stored procedure below.
                calculatedDate = dwDueTraining.GetLastCompletionTime(m_EntityManager, out spId);

                if (hasNoFilter)
                {
                    // Guid.Empty stands in place of a query scope when only a range was given.
                    list = dwDueTraining.dwGetDueTrainingsSPQuery(m_EntityManager, spId,
                                                        Guid.Empty,
                                                        startTime, endTime,
                                                        UseTBD);
                }
                else
                {
                    // The scope takes organisations, supervisors, employees, training groups,
                    // trainings and heads in that order, which differs from the parameter order of
                    // this method.
                    using (var spQuery = new SPQueryDisposable(m_EntityManager
                        , organisationIds, supervisorIds, employeeIds, trainingGroupIds
                        , trainingIds, headIds))
                    {
                        list = dwDueTraining.dwGetDueTrainingsSPQuery(m_EntityManager, spId, spQuery, startTime,
                                                            endTime, UseTBD);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Runs the in-memory computation, then keeps rows whose NextDue lies within the range,
        /// both ends inclusive. For example, a range from day 1 to day 31 keeps NextDue on day 1
        /// and on day 31.
        /// </summary>
        public IList<EmployeeTrainingsData> GetDueTrainingCombineAND(IList<Organisation> orgs, bool includeSubOrgs, IList<Person> employees, IList<Person> supervisors, IList<Person> heads, IList<TrainingGroup> trainingGroups, IList<Training> trainings, DordaDor.Core.TimeRange range)
        {
            IList<EmployeeTrainingsData> list = GetDueTrainingCombineAND(orgs, includeSubOrgs, employees, supervisors, heads, trainingGroups, trainings);
            if (range == null)
            {
                return list;
            }

            IList<EmployeeTrainingsData> intended = list.Where(f => f.NextDue >= range.Start && f.NextDue <= range.End).ToList();
            return intended;
        }

        /// <summary>
        /// Convenience form that discards the required trainings after the call.
        /// </summary>
        public IList<EmployeeTrainingsData> GetDueTrainingByOrgs(IList<Organisation> orgs, DordaDor.Core.TimeRange range)
        {
            IList<EmployeeTrainingsData> requiredts = null;
            IList<EmployeeTrainingsData> ds = GetDueTrainingByOrgs(orgs, range, out requiredts);
            requiredts.Clear();
            return ds;
        }

        /// <summary>
        /// Computes due trainings one organisation at a time, without sub-organisations, and
        /// concatenates the results. The latest-success dictionary is loaded once and shared by
        /// every per-organisation call. A null orgs throws at orgs.Count.
        /// </summary>
        public IList<EmployeeTrainingsData> GetDueTrainingByOrgs(IList<Organisation> orgs, DordaDor.Core.TimeRange range, out IList<EmployeeTrainingsData> requiredTrainings)
        {
            m_ProgressSender.Send(Progress.RetrievingSuccessfulAttendances);
            IDictionary<string, DateTime> successAttendances = dwRegisterLatestSuccessfulTraining.GetAllLightAsDict(m_EntityManager);

            IList<EmployeeTrainingsData> list = new List<EmployeeTrainingsData>();
            requiredTrainings = new List<EmployeeTrainingsData>();
            IList<EmployeeTrainingsData> subList = null;
            IList<EmployeeTrainingsData> subRequired = null;
            // This single-element list is refilled for each organisation and cleared after use, so
            // each call sees exactly one organisation.
            IList<Organisation> listOrgs = new List<Organisation>(1);
            int totalNoOrgs = orgs.Count;
            int orgCnt = 0;
            string messageHeaderFormat = Progress.OrganisationDepartment_0_Of_1_2;
            string messageHeader = string.Empty;
            foreach (Organisation org in orgs)
            {
                orgCnt++;
                // The progress header reads as "organisation i of n" with its name, and it is
                // cleared again at the end of each iteration.
                messageHeader = string.Format(messageHeaderFormat, orgCnt.ToString(), totalNoOrgs.ToString(), org.Name);
                m_ProgressSender.MessageHeader = messageHeader;
                listOrgs.Add(org);
                subList = GetDueTrainingCombineAND(listOrgs, false, null, null, null, null, null, successAttendances, out subRequired);
                if (subList.FirstOrDefault() != null)
                {
                    // ToList makes a new list, so clearing subList afterwards does not touch the
                    // accumulated rows.
                    list = list.Concat(subList).ToList();
                    subList.Clear();
                }

                listOrgs.Clear();

                if (subRequired != null && subRequired.FirstOrDefault() != null)
                {
                    requiredTrainings = requiredTrainings.Concat(subRequired).ToList();
                    subRequired.Clear();
                    subRequired = null;
                }

                m_ProgressSender.MessageHeader = string.Empty;
            }

            if (successAttendances != null)
            {
                successAttendances.Clear();
            }

            // The same inclusive NextDue range filter as the range overload of
            // GetDueTrainingCombineAND, applied to the combined rows.
            if (range == null)
            {
                return list;
            }
            else
            {
                IList<EmployeeTrainingsData> intended = list.Where(f => f.NextDue >= range.Start && f.NextDue <= range.End).ToList();
                return intended;
            }
        }

        /// <summary>
        /// Same per-organisation loop without a range or a progress header; required trainings from
        /// every organisation are collected into requireds.
        /// </summary>
        public IList<EmployeeTrainingsData> GetDueTrainingByOrgs(IList<Organisation> orgs, out IList<EmployeeTrainingsData> requireds)
        {
            m_ProgressSender.Send(Progress.RetrievingSuccessfulAttendances);
            IDictionary<string, DateTime> successAttendances = dwRegisterLatestSuccessfulTraining.GetAllLightAsDict(m_EntityManager);

            requireds = new List<EmployeeTrainingsData>();
            IList<EmployeeTrainingsData> list = new List<EmployeeTrainingsData>();
            IList<EmployeeTrainingsData> subList, subRequiredTrainings;
            IList<Organisation> listOrgs = new List<Organisation>(1);

            try
            {
                foreach (Organisation org in orgs)
                {
                    listOrgs.Add(org);
                    subList = GetDueTrainingCombineAND(listOrgs, false, null, null, null, null, null, successAttendances, out subRequiredTrainings);
                    if (subList.FirstOrDefault() != null)
                    {
                        list = list.Concat(subList).ToList();
                        subList.Clear();
                    }

                    if (subRequiredTrainings.FirstOrDefault() != null)
                    {
                        requireds = requireds.Concat(subRequiredTrainings).ToList();
                        subRequiredTrainings.Clear();
                    }

                    listOrgs.Clear();
                }

                if (successAttendances != null)
                {
                    successAttendances.Clear();
                    successAttendances = null;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return list;
        }

        /// <summary>
        /// Computes required trainings for all employees in memory. includeNullVersionInUse chooses
        /// the fetcher subclass. Rows are then kept if their organisation, supervisor or person is
        /// listed, with these three filters OR-ed.
        /// </summary>
        public IList<EmployeeTrainingsData> GetRequiredTraining(IList<Organisation> departments, IList<Person> supervisors, IList<Person> employees, bool includeNullVersionInUse = false)
        {
            AppUserEntitiesRetriever.UseCache = true;
            try
            {
                var preFetcher = new AllEmployeesRequiredTrainingsPreFetcher(m_EntityManager, m_ProgressSender.ProgressReceiver);
                AllEmployeesRequiredTrainingFetcher fetcher = null;
                if (includeNullVersionInUse)
                {
                    fetcher = new AllEmployeesRequiredTrainingIncludeNullVersionInUseFetcher(preFetcher);
                }
                else
                {
                    fetcher = new AllEmployeesRequiredTrainingFetcher(preFetcher);
                }
                IList<EmployeeTrainingsData> list;
                fetcher.Fetch(out list);

                #region Filtering

                if (!IsNothing(departments) || !IsNothing(supervisors) || !IsNothing(employees))
                {
                    IList<EmployeeTrainingsData> data = new List<EmployeeTrainingsData>();
                    foreach (EmployeeTrainingsData etd in list)
                    {
                        if ((departments != null && departments.Contains(etd.Organisation))
                            || (supervisors != null && supervisors.Contains(etd.Supervisor))
                            || (employees != null && employees.Contains(etd.Person)))
                        {
                            data.Add(etd);
                        }
                    }
                    return data;
                }

                #endregion

                return list;
            }
            finally
            {
                AppUserEntitiesRetriever.UseCache = false;
            }
        }

        /// <summary>
        /// Reads the whole precomputed required-training table, then filters by id in memory. In
        /// the chained checks below, a match on any list falls through to Add, and a row matching
        /// none is skipped. For example, a row whose supervisor is listed is kept even if its
        /// organisation is not.
        /// </summary>
        public IList<dwRequiredTraining> GetRequiredTrainingPreCached(
            IList<Organisation> departments, IList<Person> supervisors,
            IList<Person> employees, out DateTime dtCalculatedOn)
        {
            IList<dwRequiredTraining> data;
            dtCalculatedOn = dwRequiredTraining.GetLastCompleted(m_EntityManager, out data);
            if (IsNothing(departments) && IsNothing(supervisors) && IsNothing(employees))
            {
                return data;
            }

            IList<dwRequiredTraining> filteredData = new List<dwRequiredTraining>();
            foreach (var item in data)
            {
                if (departments != null && departments.FirstOrDefault(dpt => dpt.InternalId.Equals(item.OrganisationId)) != null)
                {

                }
                else
                    if (supervisors != null && supervisors.FirstOrDefault(sup => sup.InternalId.Equals(item.SupervisorId)) != null)
                    {

                    }
                    else
                        if (employees != null && employees.FirstOrDefault(emp => emp.InternalId.Equals(item.PersonId)) != null)
                        {

                        }
                        else
                            continue;

                filteredData.Add(item);
            }
            return filteredData;

        }

        /// <summary>
        /// Guid form of the precomputed required-training query. Null and empty lists both mean "no
        /// filter". Unfiltered, it returns the last completed table. Filtered, it takes the
        /// calculation time and id from the due-training completion lookup and runs the
        /// required-training stored procedure through a scope of the ids.
        /// </summary>
        public IList<dwRequiredTraining> GetRequiredTrainingCombineANDPreCached(
            IList<Guid> organisationIds,
            IList<Guid> employeeIds, IList<Guid> supervisorIds,
            IList<Guid> headIds, IList<Guid> trainingGroupIds,
            IList<Guid> trainingIds, out DateTime calculatedDate)
        {
            IList<dwRequiredTraining> list = new List<dwRequiredTraining>();

            var hasNoFilter = (organisationIds == null || organisationIds.Count == 0)
                            && (employeeIds == null || employeeIds.Count == 0)
                            && (supervisorIds == null || supervisorIds.Count == 0)
                            && (headIds == null || headIds.Count == 0)
                            && (trainingGroupIds == null || trainingGroupIds.Count == 0)
                            && (trainingIds == null || trainingIds.Count == 0);
            if (hasNoFilter)
            {
                calculatedDate = dwRequiredTraining.GetLastCompleted(m_EntityManager, out list);
                return list;
            }
            else
            {
                Guid spId = Guid.Empty;
                calculatedDate = dwDueTraining.GetLastCompletionTime(m_EntityManager, out spId);

                using (var spQuery = new SPQueryDisposable(m_EntityManager
                    , organisationIds, supervisorIds, employeeIds, trainingGroupIds
                    , trainingIds, headIds))
                {
                    list = dwRequiredTraining.dwGetRequiredTrainingsSPQuery(m_EntityManager, spId, spQuery);
                }

            }

            return list;
        }
        #endregion

        #region GetEmployeeGeneralInformation EmployeesRequiredTrainings
        /// <summary>
        /// Computes general employee information for everyone in memory, then keeps rows matching a
        /// listed department, supervisor or person, with these three filters OR-ed.
        /// </summary>
        public IList<AccountabilityMasterDetail> GetEmployeeGeneralInfo(IList<Organisation> departments,
            IList<Person> supervisors, IList<Person> employees)
        {
            AppUserEntitiesRetriever.UseCache = true;
            try
            {
                var preFetcher = new AllEmployeesInfoPreFetcher(m_EntityManager);
                var fetcher = new AllEmployeesInfoFetcher(preFetcher);
                IList<AccountabilityMasterDetail> entityData = fetcher.FetchAll();

                if (!IsNothing(departments) || !IsNothing(supervisors) || !IsNothing(employees))
                {
                    IList<AccountabilityMasterDetail> data = new List<AccountabilityMasterDetail>();
                    foreach (AccountabilityMasterDetail amd in entityData)
                    {
                        if ((departments != null && departments.Contains(amd.Organisation))
                            || (supervisors != null && supervisors.Contains(amd.Supervisor))
                            || (employees != null && employees.Contains(amd.Person)))
                        {
                            data.Add(amd);
                        }
                    }
                    return data;
                }

                return entityData;
            }
            finally
            {
                AppUserEntitiesRetriever.UseCache = false;
            }
        }


        /// <summary>
        /// Stored-procedure form of the employee information report. The three-list
        /// SPQueryDisposable carries the filter ids, and the view rows are converted into
        /// AccountabilityMasterDetailRaw rows.
        /// </summary>
        public IList<AccountabilityMasterDetailRaw> GetEmployeeGeneralInfoWithSP(IList<Organisation> departments,
          IList<Person> supervisors, IList<Person> employees)
        {
            var hasNoFilter = IsNothing(departments) && IsNothing(supervisors) && IsNothing(employees);

            IList<ViewEmployeeInfo> data;
            if (hasNoFilter)
            {
                data = ViewEmployeeInfo.GetAllEmployeeInfoBySPQuery(m_EntityManager);
            }
            else
            {
                List<Guid> organisationIds = new List<Guid>();
                List<Guid> supervisorIds = new List<Guid>();
                List<Guid> employeeIds = new List<Guid>();

                if (departments != null)
                {
                    organisationIds = departments.Select(org => org.InternalId).ToList();
                }

                if (supervisors != null)
                {
                    supervisorIds = supervisors.Select(sup => sup.InternalId).ToList();
                }

                if (employees != null)
                {
                    employeeIds = employees.Select(emp => emp.InternalId).ToList();
                }

                using (var spId = new SPQueryDisposable(m_EntityManager, organisationIds, supervisorIds, employeeIds))
                {
                    data = ViewEmployeeInfo.GetEmployeeInfoBySPQuery(m_EntityManager, spId);
                }
            }

            IList<AccountabilityMasterDetailRaw> masterDetails = AccountabilityMasterDetailRaw.ConvertFromViewEmployeeInfo(data);
            return masterDetails;

        }
        #endregion

        #region GetCompliance
        /// <summary>
        /// Computes compliance of persons against requirement profiles at asAt. The empty result
        /// with EmptyDate comes back only when both lists are missing; if one side is given, the
        /// other is passed as an empty id collection.
        /// </summary>
        public IList<dwViewComplianceCurriculumEmployee> GetComplianceOfEmployeesRequirementsProfiles(out DateTime dateCalculated,
            IList<Person> persons, IList<Curriculum> requirementProfiles, DateTime asAt)
        {
            dateCalculated = DordaDor.Core.Defines.EmptyDate;
            IList<dwViewComplianceCurriculumEmployee> data = new List<dwViewComplianceCurriculumEmployee>();
            // FirstOrDefault() == null also holds when the first element is null, so such a list
            // counts as missing.
            if (persons == null || persons.FirstOrDefault() == null)
            {
                if (requirementProfiles == null || requirementProfiles.FirstOrDefault() == null)
                {
                    return data;
                }
            }

            SPQueryEntityCollection personIds = new SPQueryEntityCollection(SPQueryId.SPQueryEntityType.Employee);
            if (persons != null)
            {
                personIds.AddRange(persons.Select(p => p.InternalId));
            }

            SPQueryEntityCollection curriculumIds = new SPQueryEntityCollection(SPQueryId.SPQueryEntityType.Curriculum);
            if (requirementProfiles != null)
            {
                curriculumIds.AddRange(requirementProfiles.Select(c => c.InternalId));
            }

            // The scope gets the person collection first and the curriculum collection second,
            // each tagged with its entity type.
            List<SPQueryEntityCollection> args = new List<SPQueryEntityCollection>(2)
            {
                personIds, curriculumIds
            };
            using (var spId = new SPQueryDisposable(m_EntityManager, args))
            {
                dateCalculated = dwComplianceCurriculumDetail.GetComplianceOfEmployeeCurriculumBySPQuery(m_EntityManager,
                    out data , spId, asAt);
            }
            
            return data;
        }

        /// <summary>
        /// Without persons, the result is empty and no query runs; otherwise the person ids go to a
        /// scope keyed by employee id.
        /// </summary>
        public IList<dwSimulatedComplianceCurriculum> GetSimulatedComplianceEmployeesReqProfiles(IList<Person> persons)
        {
            IList<dwSimulatedComplianceCurriculum> data = new List<dwSimulatedComplianceCurriculum>();
            if (persons == null || persons.FirstOrDefault() == null)
            {
                return data;
            }

            List<Guid> personIds = new List<Guid>();
            personIds = persons.Select(ps => ps.InternalId).ToList();

            using (var spId = new SPQueryByEmployeeId(m_EntityManager, personIds))
            {
                data = dwSimulatedComplianceCurriculum.GetSimulatedComplianceEmployeeReqProfileBySPQuery(m_EntityManager, spId);
            }

            return data;
        }

        /// <summary>
        /// A null or empty list, or one whose first entry is null, becomes an empty id list, so the
        /// Guid overload returns an empty result with EmptyDate.
        /// </summary>
        public IList<dwViewComplianceTraining> GetComplianceOfRequirements(out DateTime dateCalculated,
            IList<Training> trainings, DateTime asAt)
        {
            List<Guid> trainingIds = trainings == null || trainings.FirstOrDefault() == null
                ? new List<Guid>() : trainings.Select(ps => ps.InternalId).ToList();
            return GetComplianceOfRequirements(out dateCalculated, trainingIds, asAt);
        }

        /// <summary>
        /// No query runs without ids; dateCalculated stays EmptyDate unless the stored procedure
        /// sets it.
        /// </summary>
        public IList<dwViewComplianceTraining> GetComplianceOfRequirements(out DateTime dateCalculated,
            IList<Guid> trainingIds
            , DateTime asAt)
        {
            dateCalculated = DordaDor.Core.Defines.EmptyDate;
            IList<dwViewComplianceTraining> data = new List<dwViewComplianceTraining>();
            if (trainingIds == null || trainingIds.Count == 0)
            {
                return data;
            }

            using (var spId = new SPQueryByTrainingId(m_EntityManager, trainingIds))
            {
                dateCalculated = dwComplianceTrainingDetail.GetComplianceOfTrainingBySPQuery(m_EntityManager,
                    out data, spId, asAt);
            }

            return data;
        }

        /// <summary>
        /// Maps requirement profiles to ids the same way as the training overload, then delegates.
        /// </summary>
        public IList<dwViewComplianceCurriculum> GetComplianceOfRequirementsProfiles(out DateTime dateCalculated,
            IList<Curriculum> curriculums
            , DateTime asAt)
        {
            List<Guid> curricumumIds = curriculums == null || curriculums.FirstOrDefault() == null
                ? new List<Guid>() : curriculums.Select(ps => ps.InternalId).ToList();
            return GetComplianceOfRequirementsProfiles(out dateCalculated, curricumumIds, asAt);
        }

        public IList<dwViewComplianceCurriculum> GetComplianceOfRequirementsProfiles(out DateTime dateCalculated,
            IList<Guid> curricumumIds
            , DateTime asAt)
        {
            dateCalculated = DordaDor.Core.Defines.EmptyDate;
            IList<dwViewComplianceCurriculum> data = new List<dwViewComplianceCurriculum>();
            if (curricumumIds == null || curricumumIds.Count == 0)
            {
                return data;
            }

            using (var spId = new SPQueryByCurriculumId(m_EntityManager, curricumumIds))
            {
                dateCalculated = dwComplianceCurriculumDetail.GetComplianceOfCurriculumBySPQuery(m_EntityManager,
                    out data, spId, asAt);
            }

            return data;
        }

        #endregion

        /// <summary>
        /// Only the first element is checked, so a list beginning with null counts as empty even if
        /// later entries exist. The Entity constraint makes FirstOrDefault yield null for an empty
        /// list.
        /// </summary>
        bool IsNothing<T>(IList<T> entities) where T : Entity
        {
            if (entities == null || entities.FirstOrDefault() == null)
                return true;
            return false;
        }

        /// <summary>
        /// Returns the simulated system date from configuration when it is set, and otherwise the
        /// local clock. For example, a configured simulated date makes all "current employment"
        /// checks use that date.
        /// </summary>
        DateTime GetCurrentDate()
        {
            DateTime dtNowDateTime = DateTime.Now;
            DateTime sqlNowDate = SysConfig.GetSimulatedSystemDateValue(m_EntityManager);

            if (!DordaDor.Core.Defines.IsEmptyDate(sqlNowDate))
            {
                dtNowDateTime = sqlNowDate;
            }

            return dtNowDateTime;
        }

        /// <summary>
        /// Depth-first collection of an organisation and all its descendants. The parent is added
        /// before its children, and each child is visited through SubOrganisationChildren. Both
        /// lookups use QueryStrategy.CacheOnly, so only organisations already in the entity
        /// manager's cache are seen. Repeated organisations are not checked here.
        /// </summary>
        void RecursiveGetOrgs(Organisation parent, ref IList<Organisation> collectedOrgs)
        {
            collectedOrgs.Add(parent);
            IEntityQuery<Organisation> query = (IEntityQuery<Organisation>)parent.ToQuery().With(QueryStrategy.CacheOnly)
                .Where(o => o.SubOrganisationChildren != null);
            Organisation org = query.With(QueryStrategy.CacheOnly).Select(o => o).FirstOrNullEntity();
            IList<SubOrganisation> subOrgs = org.SubOrganisationChildren;
            foreach (SubOrganisation subOrg in subOrgs)
            {
                RecursiveGetOrgs(subOrg.Child, ref collectedOrgs);
            }
        }
    }
}
