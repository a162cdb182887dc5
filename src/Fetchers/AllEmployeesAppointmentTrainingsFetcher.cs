/*
 * Builds per-employee training summaries from entities that a pre-fetcher has loaded into the
 * entity manager's cache, in three shapes: a map from employee InternalId to training version
 * InternalId and success flag, the same map keyed by TrainingVersion entity, and flat lists of
 * EmployeeTrainingsData rows built from the employee training history view. Each public method
 * first calls PreFetch on the stored pre-fetcher and then checks its concrete type, throwing
 * InvalidOperationException when it does not match. The two dictionary overloads need an
 * AllEmployeesAppointmentTrainingsPreFetcher, while the list overload of Fetch and FetchSuccessful
 * need an AllEmployeesRequiredTrainingsPreFetcher, so one instance serves only one of these
 * groups. The lookups after the pre-fetch mostly run with QueryStrategy.CacheOnly, so they see
 * only what the pre-fetch loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using DordaDor;
using DordaDor.Core;
using DomainModel;

namespace DomainModel.Fetchers
{
    /// <summary>
    /// This class provides the methods to fetch a list of attended Trainings
    /// for the AllEmployeesAppointmentTrainingsPreFetcher class.
    /// The key for this dictionary is the employee's GUID.
    /// </summary>
    public class AllEmployeesAppointmentTrainingsFetcher
    {
        /// <summary>
        /// Shared by every Fetch method; the concrete type stored here decides which of them can
        /// succeed.
        /// </summary>
        BasePreFetcher m_PreFetcher;

        /// <summary>
        /// Chosen when the argument's static type is the appointment-training pre-fetcher; it
        /// stores the reference exactly as the base overload does.
        /// </summary>
        public AllEmployeesAppointmentTrainingsFetcher(AllEmployeesAppointmentTrainingsPreFetcher preFetcher)
        {
            m_PreFetcher = preFetcher;
        }

        /// <summary>
        /// Accepts any pre-fetcher, which is how an AllEmployeesRequiredTrainingsPreFetcher reaches
        /// the list methods; a mismatched type is only detected when a Fetch method runs.
        /// </summary>
        public AllEmployeesAppointmentTrainingsFetcher(BasePreFetcher preFetcher)
        {
            m_PreFetcher = preFetcher;
        }

        /// <summary>
        /// Result maps employee InternalId to a map of training version InternalId to a success
        /// flag, where success means the status of the employee's appointment relation has
        /// SystemUseOnly set to true.
        /// </summary>
        public void Fetch(out IDictionary<Guid, IDictionary<Guid, Boolean>> appointmentTrainingStatuses)
        {
            appointmentTrainingStatuses = new Dictionary<Guid, IDictionary<Guid, Boolean>>();
            // PreFetch runs before the type check, so a wrong pre-fetcher still does its loading
            // before the exception is thrown.
            m_PreFetcher.PreFetch();
            AllEmployeesAppointmentTrainingsPreFetcher preFetcher = m_PreFetcher as AllEmployeesAppointmentTrainingsPreFetcher;
            if (preFetcher == null)
                throw new InvalidOperationException(Resources.ErrorMessages.PE_WrongFetcherUsed);
            IList<Employee> allEmployees = preFetcher.Employees;
            IEntityQuery<Employee> allEmployeesQuery = allEmployees.ToQuery();
            // CacheOnly makes the filters below run against the entities the pre-fetch placed in
            // the cache, not against the database.
            allEmployeesQuery.QueryStrategy = QueryStrategy.CacheOnly;
            IList<Employee> employees = allEmployeesQuery.Where(e => e.Appointments != null).Where(e => e.Appointments.Count != 0).ToList();
            // for each employee
            foreach (Employee employee in employees)
            {
                // Inner map for one employee; it is attached to the result only if it ends up
                // non-empty, so employees whose appointments carry no training versions are
                // absent.
                IDictionary<Guid, bool> apptTrainingStatuses = new Dictionary<Guid, bool>();
                // get employee appointments
                var q = employee.ToQuery().With(QueryStrategy.CacheOnly).Select(e => e.Appointments);
                // Selecting the Appointments navigation of this single employee yields a
                // one-element list holding the relation collection, which FirstOrDefault unwraps.
                var apps = q.ToList();
                RelatedEntityList<RelAppointmentEmployee> appointments = apps.FirstOrDefault();
                // if there are employee appointment associations, then check relation statuses for system use only appointments.
                if ((appointments != null) && (appointments.Count != 0))
                {
                    foreach (RelAppointmentEmployee apptRel in appointments)
                    {
                        // is the training actually successful?
                        Boolean? flag = apptRel.AppointmentStatus.SystemUseOnly;
                        // A null SystemUseOnly counts as false, the same as an explicit false.
                        Boolean appearanceSuccessFlag = (flag.GetValueOrDefault() == true && flag.HasValue);
                        // get the related appointment
                        var query = apptRel.Appointment.ToQuery().With(QueryStrategy.CacheOnly);
                        Appointment appointment = query.Select(a => a).Single();
                        // if there is no related appointment, then move to next appointment
                        if (appointment == null) continue;
                        IList<RelAppointmentTrainingVersion> appointmentTrainingVersions = appointment.TrainingVersions;
                        // if there are no training versions, then move to next appointment
                        if ((appointmentTrainingVersions == null) || (appointmentTrainingVersions.Count == 0)) 
                            continue;
                        // there are training versions - so process them
                        foreach (RelAppointmentTrainingVersion trainingVersionRel in appointmentTrainingVersions)
                        {
                            TrainingVersion tv = trainingVersionRel.TrainingVersion;
                            // The first appointment that mentions a training version decides its
                            // flag: if appointment A1 (flag false) and later A2 (flag true) both
                            // contain version T, T stays false.
                            if (!apptTrainingStatuses.ContainsKey(tv.InternalId))
                                apptTrainingStatuses.Add(tv.InternalId, appearanceSuccessFlag);
                        }
                    }
                }
                // The ContainsKey guard keeps the first map when the pre-fetcher's employee list
                // holds the same employee twice, instead of letting Add throw.
                if ((apptTrainingStatuses.Count != 0) && (!appointmentTrainingStatuses.ContainsKey(employee.InternalId)))
                    appointmentTrainingStatuses.Add(employee.InternalId, apptTrainingStatuses);
            } // end-foreach employee
        }


        /// <summary>
        /// Same walk as the Guid-keyed overload, but the inner dictionary is keyed by the
        /// TrainingVersion entity, and each relation and training version is read again through a
        /// cache-only query.
        /// </summary>
        public void Fetch(out IDictionary<Guid, IDictionary<TrainingVersion, Boolean>> appointmentTrainingStatusesEx)
        {
            appointmentTrainingStatusesEx = new Dictionary<Guid, IDictionary<TrainingVersion, Boolean>>();
            m_PreFetcher.PreFetch();
            AllEmployeesAppointmentTrainingsPreFetcher preFetcher = m_PreFetcher as AllEmployeesAppointmentTrainingsPreFetcher;
            if (preFetcher == null)
                throw new InvalidOperationException(Resources.ErrorMessages.PE_WrongFetcherUsed);
            IList<Employee> allEmployees = preFetcher.Employees;
            IEntityQuery<Employee> allEmployeesQuery = allEmployees.ToQuery();
            allEmployeesQuery.QueryStrategy = QueryStrategy.CacheOnly;
            IList<Employee> employees = allEmployeesQuery.Where(e => e.Appointments != null).Where(e => e.Appointments.Count != 0).ToList();
            // for each employee
            foreach (Employee employee in employees)
            {
                IDictionary<TrainingVersion, Boolean> apptTrainingStatuses = new Dictionary<TrainingVersion, Boolean>();
                // get employee appointments
                var q = employee.ToQuery().With(QueryStrategy.CacheOnly).Select(e => e.Appointments);
                var apps = q.ToList();
                RelatedEntityList<RelAppointmentEmployee> appointments = apps.FirstOrDefault();
                // if there are employee appointment associations, then check relation statuses for system use only appointments.
                if ((appointments != null) && (appointments.Count != 0))
                {
                    foreach (RelAppointmentEmployee apptEmplRel in appointments)
                    {
                        // is the training actually successful?
                        Boolean? flag = apptEmplRel.AppointmentStatus.SystemUseOnly;
                        Boolean appearanceSuccessFlag = (flag.GetValueOrDefault() == true && flag.HasValue);
                        // get the related appointment
                        var query = apptEmplRel.Appointment.ToQuery().With(QueryStrategy.CacheOnly);
                        Appointment appointment = query.Select(a => a).Single();
                        // if there is no related appointment, then move to next appointment
                        if (appointment == null) continue;
                        // if there are no training versions, then move to next appointment
                        if (appointment.TrainingVersions.Count <= 0)
                            continue;
                        // The relations are re-read from the cache after the Count check above; an
                        // empty result still skips the appointment.
                        IList<RelAppointmentTrainingVersion> appointmentTrainingVersions = appointment.TrainingVersions.ToQuery().With(QueryStrategy.CacheOnly)
                            .Select(r => r).ToList();
                        if ((appointmentTrainingVersions == null) || (appointmentTrainingVersions.Count == 0))
                            continue;
                        // there are training versions - so process them
                        foreach (RelAppointmentTrainingVersion trainingVersionRel in appointmentTrainingVersions)
                        {
                            TrainingVersion tv = trainingVersionRel.TrainingVersion.ToQuery().With(QueryStrategy.CacheOnly).Select(r => r).Single();
                            // Same first-wins rule as the Guid-keyed overload: a later appointment
                            // never overwrites a version's flag.
                            if (!apptTrainingStatuses.ContainsKey(tv))
                                apptTrainingStatuses.Add(tv, appearanceSuccessFlag);
                        }
                    }
                }
                if ((apptTrainingStatuses.Count != 0) && (!appointmentTrainingStatusesEx.ContainsKey(employee.InternalId)))
                    appointmentTrainingStatusesEx.Add(employee.InternalId, apptTrainingStatuses);
            } // end-foreach employee
        }


        /// <summary>
        /// This method fetches a list of all trainings that all available employees have attended
        /// (either &#39;successfully&#39; or &#39;unsuccessfully&#39;).
        /// </summary>
        /// <param name="apptDataList">The list of all attended Trainings.</param>
        public void Fetch
            (
                out IList<EmployeeTrainingsData> apptDataList
            )
        {
            apptDataList = new List<EmployeeTrainingsData>();
            // The manager is taken before PreFetch and serves every lookup below.
            DomainModelEntityManager mgr = m_PreFetcher.EntityManager;
            m_PreFetcher.PreFetch();
            // This overload needs the required-trainings pre-fetcher, unlike the two dictionary
            // overloads above.
            AllEmployeesRequiredTrainingsPreFetcher preFetcher = m_PreFetcher as AllEmployeesRequiredTrainingsPreFetcher;
            if (preFetcher == null)
                throw new InvalidOperationException(Resources.ErrorMessages.PE_WrongFetcherUsed);
            // Indexes all training versions and employees by InternalId so each view row is
            // resolved without a query per row; ToDictionary throws ArgumentException if two
            // entities share an InternalId.
            IDictionary<Guid, TrainingVersion> allTVs = mgr.TrainingVersions.ToDictionary<TrainingVersion, Guid>(tv => { return tv.InternalId; });
            IDictionary<Guid, Employee> allEmployees = mgr.Employees.ToDictionary<Employee, Guid>(emp => { return emp.InternalId; });
            // All view rows are read, successful or not; each row is one employee, training
            // version and appointment combination, so an employee who attended the same training
            // twice yields two list entries.
            IList<ViewEmployeesTrainingHistory> appAndTrainingList = mgr.ViewEmployeesTrainingHistories.ToList();
            try
            {
                // appAndTrainingList includes all combinations of appointments that were performed by employees
                // on different (or the same) training versions.
                foreach (ViewEmployeesTrainingHistory item in appAndTrainingList)
                {
                    // The dictionary indexer throws KeyNotFoundException when a row refers to an
                    // id that is not in the lookup.
                    Employee employee = allEmployees[item.EmployeeId];
                    TrainingVersion tv = allTVs[item.TrainingVersionId];
                    if ((employee != null) && (tv != null))
                    {
                        EmployeeTrainingsData attendedTraining = new EmployeeTrainingsData();
                        var employeeQuery = employee.ToQuery().With(QueryStrategy.CacheOnly);
                        attendedTraining.Employee = employeeQuery.FirstOrDefault();
                        // The person is taken from the cache; First throws
                        // InvalidOperationException if it is not there.
                        var personQuery = attendedTraining.Employee.Person.ToQuery().With(QueryStrategy.CacheOnly);
                        attendedTraining.Person = personQuery.First();

                        // Only employments whose role carries the trainee role GUID are
                        // considered, read from the cache.
                        var employeQuery = attendedTraining.Person.Employments.Where(empl => empl.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID)).ToQuery().With(QueryStrategy.CacheOnly);
                        IList<Employment> empL = employeQuery.ToList();
                        // The current date comes from SysConfig through the manager, not from the
                        // machine clock, and is read again for each row.
                        DateTime now = SysConfig.GetCurrentDate(mgr);
                        // Both bounds are inclusive, so an employment whose EffectiveTo equals the
                        // configured current date still counts; when several match, the first in
                        // the list is used.
                        Employment actualEmployment = empL.Where(emp => ((now >= emp.EffectiveFrom) && (now <= emp.EffectiveTo))).FirstOrDefault();
                        // Ignore Employees that have no active employment.
                        if (actualEmployment != null)
                        {
                            attendedTraining.Employment = actualEmployment;
                            attendedTraining.Organisation = actualEmployment.Organisation;
                            // Supervisor and HeadPerson stay unset when the related entity is
                            // missing or is the IdeaBlade null-entity placeholder.
                            if ((actualEmployment.Supervisor != null) && (!actualEmployment.Supervisor.EntityAspect.IsNullEntity))
                                attendedTraining.Supervisor = actualEmployment.Supervisor;
                            if ((!BaseEntity.IsNullEntity(attendedTraining.Organisation)) && (!BaseEntity.IsNullEntity(attendedTraining.Organisation.HeadPerson)))
                                attendedTraining.HeadPerson = attendedTraining.Organisation.HeadPerson;
                            attendedTraining.TrainingVersion = tv;
                            // LastSuccessfulAttended is filled with the appointment end only for
                            // rows whose SuccessFlag is true; other rows keep the default value.
                            if (item.SuccessFlag.GetValueOrDefault() && item.SuccessFlag.HasValue)
                                attendedTraining.LastSuccessfulAttended = item.AppointmentEnd;
                            apptDataList.Add(attendedTraining);
                        }
                    }
                }
            }
            finally
            {
                // Clears only the local lookup dictionaries, whether or not the loop throws; the
                // cached entities and the returned list are untouched.
                allTVs.Clear();
                allEmployees.Clear();
            }
        }

        /// <summary>
        /// This method fetches a list of trainings that all available employees have 
        /// attended successfully.
        /// </summary>
        /// <param name="apptDataList">The list of all attended Trainings.</param>
        public void FetchSuccessful
            (
                out IList<EmployeeTrainingsData> apptDataList
            )
        {
            apptDataList = new List<EmployeeTrainingsData>();
            DomainModelEntityManager mgr = m_PreFetcher.EntityManager;
            m_PreFetcher.PreFetch();
            AllEmployeesRequiredTrainingsPreFetcher preFetcher = m_PreFetcher as AllEmployeesRequiredTrainingsPreFetcher;
            if (preFetcher == null)
                throw new InvalidOperationException(Resources.ErrorMessages.PE_WrongFetcherUsed);
            IDictionary<Guid, TrainingVersion> allTVs = mgr.TrainingVersions.ToDictionary<TrainingVersion, Guid>(tv => { return tv.InternalId; });
            IDictionary<Guid, Employee> allEmployees = mgr.Employees.ToDictionary<Employee, Guid>(emp => { return emp.InternalId; });
            // Same steps as the list overload of Fetch, except that only view rows with
            // SuccessFlag true are read and LastSuccessfulAttended is never set on the results.
            IList<ViewEmployeesTrainingHistory> appAndTrainingList = mgr.ViewEmployeesTrainingHistories.Where(v => (v.SuccessFlag == true)).ToList();
            try
            {
                // appAndTrainingList includes all combinations of appointments that were performed by employees
                // on different (or the same) training versions.
                foreach (ViewEmployeesTrainingHistory item in appAndTrainingList)
                {
                    Employee employee = allEmployees[item.EmployeeId];
                    TrainingVersion tv = allTVs[item.TrainingVersionId];
                    if ((employee != null) && (tv != null))
                    {
                        EmployeeTrainingsData attendedTraining = new EmployeeTrainingsData();
                        var employeeQuery = employee.ToQuery().With(QueryStrategy.CacheOnly);
                        attendedTraining.Employee = employeeQuery.FirstOrDefault();
                        var personQuery = attendedTraining.Employee.Person.ToQuery().With(QueryStrategy.CacheOnly);
                        attendedTraining.Person = personQuery.First();

                        var employeQuery = attendedTraining.Person.Employments.Where(e => e.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID)).ToQuery().With(QueryStrategy.CacheOnly);
                        IList<Employment> empL = employeQuery.ToList();
                        DateTime now = SysConfig.GetCurrentDate(mgr);
                        // Same inclusive date window and first-match rule as in Fetch: rows
                        // without an active trainee employment on the configured date are dropped.
                        Employment actualEmployment = empL.Where(emp => ((now >= emp.EffectiveFrom) && (now <= emp.EffectiveTo))).FirstOrDefault();
                        // Ignore Employees that have no active employment.
                        if (actualEmployment != null)
                        {
                            attendedTraining.Employment = actualEmployment;
                            attendedTraining.Organisation = actualEmployment.Organisation;
                            if ((actualEmployment.Supervisor != null) && (!actualEmployment.Supervisor.EntityAspect.IsNullEntity))
                                attendedTraining.Supervisor = actualEmployment.Supervisor;
                            if ((!BaseEntity.IsNullEntity(attendedTraining.Organisation)) && (!BaseEntity.IsNullEntity(attendedTraining.Organisation.HeadPerson)))
                                attendedTraining.HeadPerson = attendedTraining.Organisation.HeadPerson;
                            attendedTraining.TrainingVersion = tv;
                            apptDataList.Add(attendedTraining);
                        }
                    }
                }
            }
            finally
            {
                allTVs.Clear();
                allEmployees.Clear();
            }
         }
    }
}
