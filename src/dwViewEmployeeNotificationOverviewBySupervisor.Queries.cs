/*
 * Fetches the per-supervisor notification overview rows tied to the latest completed run of one
 * process type. Both public overloads funnel into one private query. The longer overload looks up
 * that run, returns its id and completion time through out parameters, then queries with the run
 * id and the supervisor id. The shorter overload gives the same list and date but drops the id.
 */
using DomainModel;
using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Core;

namespace DomainModel
{
    public partial class dwViewEmployeeNotificationOverviewBySupervisor
    {
        #region External API

        /// <summary>
        /// Convenience overload that gives the same list and lastCalculatedOn as the overload
        /// below, discarding the process id.
        /// </summary>
        public static IList<dwViewEmployeeNotificationOverviewBySupervisor> GetEmployeeNotificationOverviewBySupervisor(DomainModelEntityManager manager, Guid supervisorId, out DateTime lastCalculatedOn)
        {
            Guid lastProcessCompletedId;
            return GetEmployeeNotificationOverviewBySupervisor(manager, supervisorId, out lastProcessCompletedId, out lastCalculatedOn);
        }

        public static IList<dwViewEmployeeNotificationOverviewBySupervisor> GetEmployeeNotificationOverviewBySupervisor(DomainModelEntityManager manager, Guid supervisorId, out Guid lastProcessCompletedId, out DateTime lastCalculatedOn)
        {
            // initiate outgoing variables
            lastProcessCompletedId = Guid.Empty;
            // These defaults survive when no run exists, so callers then get Guid.Empty,
            // Defines.EmptyDate and an empty list.
            lastCalculatedOn = Defines.EmptyDate;

            // get last run Process
            var process = dwProcessCompleted.GetLastCompleted(manager, dwProcessCompleted.ProcessTypeDueTrainingsGuid); // hardcoded Guid for DueTrainings process
            if (process == null) // the DueTrainings process has never been run
                return new List<dwViewEmployeeNotificationOverviewBySupervisor>();

            // set outgoing variables
            lastProcessCompletedId = process.InternalId;
            // A run whose CompletedOn is null still returns its InternalId, but lastCalculatedOn
            // stays Defines.EmptyDate.
            lastCalculatedOn = process.CompletedOn.HasValue ? process.CompletedOn.Value : lastCalculatedOn;

            return dwViewEmployeeNotificationOverviewBySupervisor.GetEmployeeNotificationOverviewBySupervisor(manager, lastProcessCompletedId, supervisorId);
        }
        #endregion

        #region Internal Implementation

        private static IList<dwViewEmployeeNotificationOverviewBySupervisor> GetEmployeeNotificationOverviewBySupervisor(DomainModelEntityManager manager, Guid lastProcessCompletedId, Guid supervisorId)
        {
            List<dwViewEmployeeNotificationOverviewBySupervisor> result = manager.dwGetEmployeeNotificationOverviewBySupervisor(lastProcessCompletedId, supervisorId, false).ToList();

            return result;
        }
        #endregion


       }
}
