using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;


namespace DomainModel
{
    #region DomainModelEntityManager
    public partial class DomainModelEntityManager : EntityManager
         {

            #region StoredProcQuery and Execute methods

            /// <summary>
            /// Invokes the dwCleanupProcessedTasks sproc.
            /// </summary>
            /// <param name="ProcessTypeId"></param>
            /// <param name="Max"></param>
            /// <returns>A result of type <see cref=" dwProcessCompleted "/>.</returns>
            public IEnumerable<dwProcessCompleted> dwCleanupProcessedTasks(Nullable<System.Guid> ProcessTypeId, Nullable<int> Max)
            {
              var query = dwCleanupProcessedTasksQuery(ProcessTypeId, Max);

                // Cast throws if a row does not map to this type; the type is fixed by the query
                // below.
                return ExecuteQuery(query).Cast<dwProcessCompleted>();
            }

            /// <summary>
            /// Returns a query for the dwCleanupProcessedTasks sproc.
            /// </summary>
            /// <param name="ProcessTypeId"></param>
            /// <param name="Max"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwCleanupProcessedTasksQuery(Nullable<System.Guid> ProcessTypeId, Nullable<int> Max)
            {
                // Every procedure in this file runs against the warehouse data source selected by
                // this key, not the operational one.
                return new StoredProcQuery(this, typeof(dwProcessCompleted), "dwCleanupProcessedTasks", new QueryParameter("ProcessTypeId", typeof(Nullable<System.Guid>), ProcessTypeId), new QueryParameter("Max", typeof(Nullable<int>), Max)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwComplianceCurriculumDetail sproc.
            /// </summary>
            /// <param name="dwProcessCompletedId"></param>
            /// <returns>A result of type <see cref=" dwComplianceCurriculumDetail "/>.</returns>
            public IEnumerable<dwComplianceCurriculumDetail> dwComputeComplianceByCurriculumsDetail(Nullable<System.Guid> dwProcessCompletedId)
            {
              // The method is named after the compute procedure, while the doc names the result
              // type.
              var query = dwComputeComplianceByCurriculumsDetailQuery(dwProcessCompletedId);

                return ExecuteQuery(query).Cast<dwComplianceCurriculumDetail>();
            }

            /// <summary>
            /// Returns a query for the dwComplianceCurriculumDetail sproc.
            /// </summary>
            /// <param name="dwProcessCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeComplianceByCurriculumsDetailQuery(Nullable<System.Guid> dwProcessCompletedId)
            {
                // dwProcessCompletedId is sent unchanged; null is passed as a database null.
                return new StoredProcQuery(this, typeof(dwComplianceCurriculumDetail), "dwComputeComplianceByCurriculumsDetail", new QueryParameter("dwProcessCompletedId", typeof(Nullable<System.Guid>), dwProcessCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwComplianceTrainingDetail sproc.
            /// </summary>
            /// <param name="dwProcessCompletedId"></param>
            /// <returns>A result of type <see cref=" dwComplianceTrainingDetail "/>.</returns>
            public IEnumerable<dwComplianceTrainingDetail> dwComputeComplianceByTrainingsDetail(Nullable<System.Guid> dwProcessCompletedId)
            {
              var query = dwComputeComplianceByTrainingsDetailQuery(dwProcessCompletedId);

                return ExecuteQuery(query).Cast<dwComplianceTrainingDetail>();
            }

            /// <summary>
            /// Returns a query for the dwComplianceTrainingDetail sproc.
            /// </summary>
            /// <param name="dwProcessCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeComplianceByTrainingsDetailQuery(Nullable<System.Guid> dwProcessCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwComplianceTrainingDetail), "dwComputeComplianceByTrainingsDetail", new QueryParameter("dwProcessCompletedId", typeof(Nullable<System.Guid>), dwProcessCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsEmployee "/>.</returns>
            public IEnumerable<dwStatisticsEmployee> dwComputeEmployeeStatisticsByHeadAndOrganisations(Nullable<System.Guid> processCompletedId)
            {
              var query = dwComputeEmployeeStatisticsByHeadAndOrganisationsQuery(processCompletedId);

                return ExecuteQuery(query).Cast<dwStatisticsEmployee>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeEmployeeStatisticsByHeadAndOrganisationsQuery(Nullable<System.Guid> processCompletedId)
            {
                // The processCompletedId parameter ties the computation to one completed process,
                // as the procedure reads it.
                return new StoredProcQuery(this, typeof(dwStatisticsEmployee), "dwComputeEmployeeStatisticsByHeadAndOrganisations", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatistic sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A result of type <see cref=" dwStatistic "/>.</returns>
            public IEnumerable<dwStatistic> dwComputeEmployeeStatisticsByHeadOverallRT(Nullable<System.Guid> processCompletedId)
            {
              var query = dwComputeEmployeeStatisticsByHeadOverallRTQuery(processCompletedId);

                return ExecuteQuery(query).Cast<dwStatistic>();
            }

            /// <summary>
            /// Returns a query for the dwStatistic sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeEmployeeStatisticsByHeadOverallRTQuery(Nullable<System.Guid> processCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwStatistic), "dwComputeEmployeeStatisticsByHeadOverallRT", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsEmployee "/>.</returns>
            public IEnumerable<dwStatisticsEmployee> dwComputeEmployeeStatisticsByHeadOveralls(Nullable<System.Guid> processCompletedId)
            {
              var query = dwComputeEmployeeStatisticsByHeadOverallsQuery(processCompletedId);

                return ExecuteQuery(query).Cast<dwStatisticsEmployee>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeEmployeeStatisticsByHeadOverallsQuery(Nullable<System.Guid> processCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsEmployee), "dwComputeEmployeeStatisticsByHeadOveralls", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsEmployee "/>.</returns>
            public IEnumerable<dwStatisticsEmployee> dwComputeEmployeeStatisticsBySupervisorAndOrganisations(Nullable<System.Guid> processCompletedId)
            {
              var query = dwComputeEmployeeStatisticsBySupervisorAndOrganisationsQuery(processCompletedId);

                return ExecuteQuery(query).Cast<dwStatisticsEmployee>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeEmployeeStatisticsBySupervisorAndOrganisationsQuery(Nullable<System.Guid> processCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsEmployee), "dwComputeEmployeeStatisticsBySupervisorAndOrganisations", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsEmployee "/>.</returns>
            public IEnumerable<dwStatisticsEmployee> dwComputeEmployeeStatisticsBySupervisorOveralls(Nullable<System.Guid> processCompletedId)
            {
              var query = dwComputeEmployeeStatisticsBySupervisorOverallsQuery(processCompletedId);

                return ExecuteQuery(query).Cast<dwStatisticsEmployee>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeEmployeeStatisticsBySupervisorOverallsQuery(Nullable<System.Guid> processCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsEmployee), "dwComputeEmployeeStatisticsBySupervisorOveralls", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwComputeTrainingStatisticsByHeadAndOrganisations(Nullable<System.Guid> processCompletedId)
            {
              var query = dwComputeTrainingStatisticsByHeadAndOrganisationsQuery(processCompletedId);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeTrainingStatisticsByHeadAndOrganisationsQuery(Nullable<System.Guid> processCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwComputeTrainingStatisticsByHeadAndOrganisations", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwComputeTrainingStatisticsByHeadOveralls(Nullable<System.Guid> processCompletedId)
            {
              var query = dwComputeTrainingStatisticsByHeadOverallsQuery(processCompletedId);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeTrainingStatisticsByHeadOverallsQuery(Nullable<System.Guid> processCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwComputeTrainingStatisticsByHeadOveralls", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwComputeTrainingStatisticsByOrganisation(Nullable<System.Guid> processCompletedId)
            {
              var query = dwComputeTrainingStatisticsByOrganisationQuery(processCompletedId);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeTrainingStatisticsByOrganisationQuery(Nullable<System.Guid> processCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwComputeTrainingStatisticsByOrganisation", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwComputeTrainingStatisticsBySupervisorAndOrganisations(Nullable<System.Guid> processCompletedId)
            {
              var query = dwComputeTrainingStatisticsBySupervisorAndOrganisationsQuery(processCompletedId);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeTrainingStatisticsBySupervisorAndOrganisationsQuery(Nullable<System.Guid> processCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwComputeTrainingStatisticsBySupervisorAndOrganisations", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwComputeTrainingStatisticsBySupervisorOveralls(Nullable<System.Guid> processCompletedId)
            {
              var query = dwComputeTrainingStatisticsBySupervisorOverallsQuery(processCompletedId);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwComputeTrainingStatisticsBySupervisorOverallsQuery(Nullable<System.Guid> processCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwComputeTrainingStatisticsBySupervisorOveralls", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwRegisterLatestSuccessfulTraining sproc.
            /// </summary>
            /// <returns>A result of type <see cref=" dwRegisterLatestSuccessfulTraining "/>.</returns>
            public IEnumerable<dwRegisterLatestSuccessfulTraining> dwGetALLRegisterLatestSuccessfulTraining()
            {
              var query = dwGetALLRegisterLatestSuccessfulTrainingQuery();

                return ExecuteQuery(query).Cast<dwRegisterLatestSuccessfulTraining>();
            }

            /// <summary>
            /// Returns a query for the dwRegisterLatestSuccessfulTraining sproc.
            /// </summary>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetALLRegisterLatestSuccessfulTrainingQuery()
            {
                // No parameters; the procedure name carries ALL in capitals and must match
                // exactly.
                return new StoredProcQuery(this, typeof(dwRegisterLatestSuccessfulTraining), "dwGetALLRegisterLatestSuccessfulTraining"){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwViewLightRegisterLST sproc.
            /// </summary>
            /// <returns>A result of type <see cref=" dwViewLightRegisterLST "/>.</returns>
            public IEnumerable<dwViewLightRegisterLST> dwGetALLRegisterLatestSuccessfulTrainingLight()
            {
              var query = dwGetALLRegisterLatestSuccessfulTrainingLightQuery();

                return ExecuteQuery(query).Cast<dwViewLightRegisterLST>();
            }

            /// <summary>
            /// Returns a query for the dwViewLightRegisterLST sproc.
            /// </summary>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetALLRegisterLatestSuccessfulTrainingLightQuery()
            {
                // The light variant maps to a smaller view type than the full register query.
                return new StoredProcQuery(this, typeof(dwViewLightRegisterLST), "dwGetALLRegisterLatestSuccessfulTrainingLight"){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwRegisterLatestSuccessfulTraining sproc.
            /// </summary>
            /// <param name="queryId"></param>
            /// <param name="startTime"></param>
            /// <param name="endTime"></param>
            /// <returns>A result of type <see cref=" dwRegisterLatestSuccessfulTraining "/>.</returns>
            public IEnumerable<dwRegisterLatestSuccessfulTraining> dwGetALLRegisterLatestSuccessfulTrainingSPQuery(Nullable<System.Guid> queryId, Nullable<System.DateTime> startTime, Nullable<System.DateTime> endTime)
            {
              var query = dwGetALLRegisterLatestSuccessfulTrainingSPQueryQuery(queryId, startTime, endTime);

                return ExecuteQuery(query).Cast<dwRegisterLatestSuccessfulTraining>();
            }

            /// <summary>
            /// Returns a query for the dwRegisterLatestSuccessfulTraining sproc.
            /// </summary>
            /// <param name="queryId"></param>
            /// <param name="startTime"></param>
            /// <param name="endTime"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetALLRegisterLatestSuccessfulTrainingSPQueryQuery(Nullable<System.Guid> queryId, Nullable<System.DateTime> startTime, Nullable<System.DateTime> endTime)
            {
                // queryId, startTime and endTime are passed in this order; each may be null.
                return new StoredProcQuery(this, typeof(dwRegisterLatestSuccessfulTraining), "dwGetALLRegisterLatestSuccessfulTrainingSPQuery", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId), new QueryParameter("startTime", typeof(Nullable<System.DateTime>), startTime), new QueryParameter("endTime", typeof(Nullable<System.DateTime>), endTime)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwViewComplianceCurriculum sproc.
            /// </summary>
            /// <param name="queryId"></param>
            /// <param name="ComplianceAsAt"></param>
            /// <returns>A result of type <see cref=" dwViewComplianceCurriculum "/>.</returns>
            public IEnumerable<dwViewComplianceCurriculum> dwGetComplianceByCurriculumsSPQuery(Nullable<System.Guid> queryId, Nullable<System.DateTime> ComplianceAsAt)
            {
              var query = dwGetComplianceByCurriculumsSPQueryQuery(queryId, ComplianceAsAt);

                return ExecuteQuery(query).Cast<dwViewComplianceCurriculum>();
            }

            /// <summary>
            /// Returns a query for the dwViewComplianceCurriculum sproc.
            /// </summary>
            /// <param name="queryId"></param>
            /// <param name="ComplianceAsAt"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetComplianceByCurriculumsSPQueryQuery(Nullable<System.Guid> queryId, Nullable<System.DateTime> ComplianceAsAt)
            {
                // ComplianceAsAt is nullable and sent as is.
                return new StoredProcQuery(this, typeof(dwViewComplianceCurriculum), "dwGetComplianceByCurriculumsSPQuery", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId), new QueryParameter("ComplianceAsAt", typeof(Nullable<System.DateTime>), ComplianceAsAt)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwViewComplianceCurriculumEmployee sproc.
            /// </summary>
            /// <param name="queryId"></param>
            /// <param name="ComplianceAsAt"></param>
            /// <returns>A result of type <see cref=" dwViewComplianceCurriculumEmployee "/>.</returns>
            public IEnumerable<dwViewComplianceCurriculumEmployee> dwGetComplianceByEmployeesCurriculumsSPQuery(Nullable<System.Guid> queryId, Nullable<System.DateTime> ComplianceAsAt)
            {
              var query = dwGetComplianceByEmployeesCurriculumsSPQueryQuery(queryId, ComplianceAsAt);

                return ExecuteQuery(query).Cast<dwViewComplianceCurriculumEmployee>();
            }

            /// <summary>
            /// Returns a query for the dwViewComplianceCurriculumEmployee sproc.
            /// </summary>
            /// <param name="queryId"></param>
            /// <param name="ComplianceAsAt"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetComplianceByEmployeesCurriculumsSPQueryQuery(Nullable<System.Guid> queryId, Nullable<System.DateTime> ComplianceAsAt)
            {
                return new StoredProcQuery(this, typeof(dwViewComplianceCurriculumEmployee), "dwGetComplianceByEmployeesCurriculumsSPQuery", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId), new QueryParameter("ComplianceAsAt", typeof(Nullable<System.DateTime>), ComplianceAsAt)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwViewComplianceTraining sproc.
            /// </summary>
            /// <param name="queryId"></param>
            /// <param name="ComplianceAsAt"></param>
            /// <returns>A result of type <see cref=" dwViewComplianceTraining "/>.</returns>
            public IEnumerable<dwViewComplianceTraining> dwGetComplianceByTrainingsSPQuery(Nullable<System.Guid> queryId, Nullable<System.DateTime> ComplianceAsAt)
            {
              var query = dwGetComplianceByTrainingsSPQueryQuery(queryId, ComplianceAsAt);

                return ExecuteQuery(query).Cast<dwViewComplianceTraining>();
            }

            /// <summary>
            /// Returns a query for the dwViewComplianceTraining sproc.
            /// </summary>
            /// <param name="queryId"></param>
            /// <param name="ComplianceAsAt"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetComplianceByTrainingsSPQueryQuery(Nullable<System.Guid> queryId, Nullable<System.DateTime> ComplianceAsAt)
            {
                return new StoredProcQuery(this, typeof(dwViewComplianceTraining), "dwGetComplianceByTrainingsSPQuery", new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId), new QueryParameter("ComplianceAsAt", typeof(Nullable<System.DateTime>), ComplianceAsAt)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="statisticDefinition"></param>
            /// <returns>A result of type <see cref=" dwStatisticsEmployee "/>.</returns>
            public IEnumerable<dwStatisticsEmployee> dwGetComputedStatisticsEmployee(Nullable<System.Guid> processCompletedId, Nullable<int> statisticDefinition)
            {
              var query = dwGetComputedStatisticsEmployeeQuery(processCompletedId, statisticDefinition);

                return ExecuteQuery(query).Cast<dwStatisticsEmployee>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="statisticDefinition"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetComputedStatisticsEmployeeQuery(Nullable<System.Guid> processCompletedId, Nullable<int> statisticDefinition)
            {
                // statisticDefinition is an int whose values are defined by the procedure.
                return new StoredProcQuery(this, typeof(dwStatisticsEmployee), "dwGetComputedStatisticsEmployee", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("statisticDefinition", typeof(Nullable<int>), statisticDefinition)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwDueTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A result of type <see cref=" dwDueTraining "/>.</returns>
            public IEnumerable<dwDueTraining> dwGetComputedStatisticsEmployeesDetailHeadOveralls(Nullable<System.Guid> processCompletedId, Nullable<System.Guid> queryId)
            {
              var query = dwGetComputedStatisticsEmployeesDetailHeadOverallsQuery(processCompletedId, queryId);

                return ExecuteQuery(query).Cast<dwDueTraining>();
            }

            /// <summary>
            /// Returns a query for the dwDueTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetComputedStatisticsEmployeesDetailHeadOverallsQuery(Nullable<System.Guid> processCompletedId, Nullable<System.Guid> queryId)
            {
                return new StoredProcQuery(this, typeof(dwDueTraining), "dwGetComputedStatisticsEmployeesDetailHeadOveralls", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwDueTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A result of type <see cref=" dwDueTraining "/>.</returns>
            public IEnumerable<dwDueTraining> dwGetComputedStatisticsEmployeesDetailSupervisorOveralls(Nullable<System.Guid> processCompletedId, Nullable<System.Guid> queryId)
            {
              var query = dwGetComputedStatisticsEmployeesDetailSupervisorOverallsQuery(processCompletedId, queryId);

                return ExecuteQuery(query).Cast<dwDueTraining>();
            }

            /// <summary>
            /// Returns a query for the dwDueTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetComputedStatisticsEmployeesDetailSupervisorOverallsQuery(Nullable<System.Guid> processCompletedId, Nullable<System.Guid> queryId)
            {
                return new StoredProcQuery(this, typeof(dwDueTraining), "dwGetComputedStatisticsEmployeesDetailSupervisorOveralls", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="statisticDefinition"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwGetComputedStatisticsTraining(Nullable<System.Guid> processCompletedId, Nullable<int> statisticDefinition)
            {
              var query = dwGetComputedStatisticsTrainingQuery(processCompletedId, statisticDefinition);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="statisticDefinition"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetComputedStatisticsTrainingQuery(Nullable<System.Guid> processCompletedId, Nullable<int> statisticDefinition)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwGetComputedStatisticsTraining", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("statisticDefinition", typeof(Nullable<int>), statisticDefinition)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwDueTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A result of type <see cref=" dwDueTraining "/>.</returns>
            public IEnumerable<dwDueTraining> dwGetComputedStatisticsTrainingsDetailHeadPersons(Nullable<System.Guid> processCompletedId, Nullable<System.Guid> queryId)
            {
              var query = dwGetComputedStatisticsTrainingsDetailHeadPersonsQuery(processCompletedId, queryId);

                return ExecuteQuery(query).Cast<dwDueTraining>();
            }

            /// <summary>
            /// Returns a query for the dwDueTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetComputedStatisticsTrainingsDetailHeadPersonsQuery(Nullable<System.Guid> processCompletedId, Nullable<System.Guid> queryId)
            {
                return new StoredProcQuery(this, typeof(dwDueTraining), "dwGetComputedStatisticsTrainingsDetailHeadPersons", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwDueTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A result of type <see cref=" dwDueTraining "/>.</returns>
            public IEnumerable<dwDueTraining> dwGetComputedStatisticsTrainingsDetailOrganisations(Nullable<System.Guid> processCompletedId, Nullable<System.Guid> queryId)
            {
              var query = dwGetComputedStatisticsTrainingsDetailOrganisationsQuery(processCompletedId, queryId);

                return ExecuteQuery(query).Cast<dwDueTraining>();
            }

            /// <summary>
            /// Returns a query for the dwDueTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetComputedStatisticsTrainingsDetailOrganisationsQuery(Nullable<System.Guid> processCompletedId, Nullable<System.Guid> queryId)
            {
                return new StoredProcQuery(this, typeof(dwDueTraining), "dwGetComputedStatisticsTrainingsDetailOrganisations", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwDueTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A result of type <see cref=" dwDueTraining "/>.</returns>
            public IEnumerable<dwDueTraining> dwGetComputedStatisticsTrainingsDetailSupervisorOveralls(Nullable<System.Guid> processCompletedId, Nullable<System.Guid> queryId)
            {
              var query = dwGetComputedStatisticsTrainingsDetailSupervisorOverallsQuery(processCompletedId, queryId);

                return ExecuteQuery(query).Cast<dwDueTraining>();
            }

            /// <summary>
            /// Returns a query for the dwDueTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetComputedStatisticsTrainingsDetailSupervisorOverallsQuery(Nullable<System.Guid> processCompletedId, Nullable<System.Guid> queryId)
            {
                return new StoredProcQuery(this, typeof(dwDueTraining), "dwGetComputedStatisticsTrainingsDetailSupervisorOveralls", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwDueTraining sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <returns>A result of type <see cref=" dwDueTraining "/>.</returns>
            public IEnumerable<dwDueTraining> dwGetDueTrainings(Nullable<System.Guid> ProcessCompletedId)
            {
              var query = dwGetDueTrainingsQuery(ProcessCompletedId);

                return ExecuteQuery(query).Cast<dwDueTraining>();
            }

            /// <summary>
            /// Returns a query for the dwDueTraining sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetDueTrainingsQuery(Nullable<System.Guid> ProcessCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwDueTraining), "dwGetDueTrainings", new QueryParameter("ProcessCompletedId", typeof(Nullable<System.Guid>), ProcessCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwDueTraining sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <param name="PersonId"></param>
            /// <returns>A result of type <see cref=" dwDueTraining "/>.</returns>
            public IEnumerable<dwDueTraining> dwGetDueTrainingsByPerson(Nullable<System.Guid> ProcessCompletedId, Nullable<System.Guid> PersonId)
            {
              var query = dwGetDueTrainingsByPersonQuery(ProcessCompletedId, PersonId);

                return ExecuteQuery(query).Cast<dwDueTraining>();
            }

            /// <summary>
            /// Returns a query for the dwDueTraining sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <param name="PersonId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetDueTrainingsByPersonQuery(Nullable<System.Guid> ProcessCompletedId, Nullable<System.Guid> PersonId)
            {
                return new StoredProcQuery(this, typeof(dwDueTraining), "dwGetDueTrainingsByPerson", new QueryParameter("ProcessCompletedId", typeof(Nullable<System.Guid>), ProcessCompletedId), new QueryParameter("PersonId", typeof(Nullable<System.Guid>), PersonId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwDueTraining sproc.
            /// </summary>
            /// <param name="processedCompletedId"></param>
            /// <param name="queryId"></param>
            /// <param name="startTime"></param>
            /// <param name="endTime"></param>
            /// <param name="useTBD"></param>
            /// <returns>A result of type <see cref=" dwDueTraining "/>.</returns>
            public IEnumerable<dwDueTraining> dwGetDueTrainingsBySPQuery(Nullable<System.Guid> processedCompletedId, Nullable<System.Guid> queryId, Nullable<System.DateTime> startTime, Nullable<System.DateTime> endTime, Nullable<bool> useTBD)
            {
              var query = dwGetDueTrainingsBySPQueryQuery(processedCompletedId, queryId, startTime, endTime, useTBD);

                return ExecuteQuery(query).Cast<dwDueTraining>();
            }

            /// <summary>
            /// Returns a query for the dwDueTraining sproc.
            /// </summary>
            /// <param name="processedCompletedId"></param>
            /// <param name="queryId"></param>
            /// <param name="startTime"></param>
            /// <param name="endTime"></param>
            /// <param name="useTBD"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetDueTrainingsBySPQueryQuery(Nullable<System.Guid> processedCompletedId, Nullable<System.Guid> queryId, Nullable<System.DateTime> startTime, Nullable<System.DateTime> endTime, Nullable<bool> useTBD)
            {
                // The parameter is spelled processedCompletedId, unlike processCompletedId
                // elsewhere; the string must match the procedure.
                return new StoredProcQuery(this, typeof(dwDueTraining), "dwGetDueTrainingsBySPQuery", new QueryParameter("processedCompletedId", typeof(Nullable<System.Guid>), processedCompletedId), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId), new QueryParameter("startTime", typeof(Nullable<System.DateTime>), startTime), new QueryParameter("endTime", typeof(Nullable<System.DateTime>), endTime), new QueryParameter("useTBD", typeof(Nullable<bool>), useTBD)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwDueTraining sproc.
            /// </summary>
            /// <param name="processedCompletedId"></param>
            /// <param name="queryId"></param>
            /// <param name="startTime"></param>
            /// <param name="endTime"></param>
            /// <returns>A result of type <see cref=" dwDueTraining "/>.</returns>
            public IEnumerable<dwDueTraining> dwGetDueTrainingsSPQuery(Nullable<System.Guid> processedCompletedId, Nullable<System.Guid> queryId, Nullable<System.DateTime> startTime, Nullable<System.DateTime> endTime)
            {
              var query = dwGetDueTrainingsSPQueryQuery(processedCompletedId, queryId, startTime, endTime);

                return ExecuteQuery(query).Cast<dwDueTraining>();
            }

            /// <summary>
            /// Returns a query for the dwDueTraining sproc.
            /// </summary>
            /// <param name="processedCompletedId"></param>
            /// <param name="queryId"></param>
            /// <param name="startTime"></param>
            /// <param name="endTime"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetDueTrainingsSPQueryQuery(Nullable<System.Guid> processedCompletedId, Nullable<System.Guid> queryId, Nullable<System.DateTime> startTime, Nullable<System.DateTime> endTime)
            {
                return new StoredProcQuery(this, typeof(dwDueTraining), "dwGetDueTrainingsSPQuery", new QueryParameter("processedCompletedId", typeof(Nullable<System.Guid>), processedCompletedId), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId), new QueryParameter("startTime", typeof(Nullable<System.DateTime>), startTime), new QueryParameter("endTime", typeof(Nullable<System.DateTime>), endTime)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwViewEmployeeNotificationOverviewBySupervisor sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <param name="SupervisorId"></param>
            /// <param name="DEBUG"></param>
            /// <returns>A result of type <see cref=" dwViewEmployeeNotificationOverviewBySupervisor "/>.</returns>
            public IEnumerable<dwViewEmployeeNotificationOverviewBySupervisor> dwGetEmployeeNotificationOverviewBySupervisor(Nullable<System.Guid> ProcessCompletedId, Nullable<System.Guid> SupervisorId, Nullable<bool> DEBUG)
            {
              var query = dwGetEmployeeNotificationOverviewBySupervisorQuery(ProcessCompletedId, SupervisorId, DEBUG);

                return ExecuteQuery(query).Cast<dwViewEmployeeNotificationOverviewBySupervisor>();
            }

            /// <summary>
            /// Returns a query for the dwViewEmployeeNotificationOverviewBySupervisor sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <param name="SupervisorId"></param>
            /// <param name="DEBUG"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetEmployeeNotificationOverviewBySupervisorQuery(Nullable<System.Guid> ProcessCompletedId, Nullable<System.Guid> SupervisorId, Nullable<bool> DEBUG)
            {
                // The DEBUG flag is sent as a nullable bool in the parameter list like any other
                // value.
                return new StoredProcQuery(this, typeof(dwViewEmployeeNotificationOverviewBySupervisor), "dwGetEmployeeNotificationOverviewBySupervisor", new QueryParameter("ProcessCompletedId", typeof(Nullable<System.Guid>), ProcessCompletedId), new QueryParameter("SupervisorId", typeof(Nullable<System.Guid>), SupervisorId), new QueryParameter("DEBUG", typeof(Nullable<bool>), DEBUG)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwProcessCompleted sproc.
            /// </summary>
            /// <param name="ProcessTypeId"></param>
            /// <returns>A result of type <see cref=" dwProcessCompleted "/>.</returns>
            public IEnumerable<dwProcessCompleted> dwGetLastCompleted(Nullable<System.Guid> ProcessTypeId)
            {
              var query = dwGetLastCompletedQuery(ProcessTypeId);

                return ExecuteQuery(query).Cast<dwProcessCompleted>();
            }

            /// <summary>
            /// Returns a query for the dwProcessCompleted sproc.
            /// </summary>
            /// <param name="ProcessTypeId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetLastCompletedQuery(Nullable<System.Guid> ProcessTypeId)
            {
                return new StoredProcQuery(this, typeof(dwProcessCompleted), "dwGetLastCompleted", new QueryParameter("ProcessTypeId", typeof(Nullable<System.Guid>), ProcessTypeId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwLatestSuccessfulTraining sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <returns>A result of type <see cref=" dwLatestSuccessfulTraining "/>.</returns>
            public IEnumerable<dwLatestSuccessfulTraining> dwGetLatestSuccessfulTrainings(Nullable<System.Guid> ProcessCompletedId)
            {
              var query = dwGetLatestSuccessfulTrainingsQuery(ProcessCompletedId);

                return ExecuteQuery(query).Cast<dwLatestSuccessfulTraining>();
            }

            /// <summary>
            /// Returns a query for the dwLatestSuccessfulTraining sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetLatestSuccessfulTrainingsQuery(Nullable<System.Guid> ProcessCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwLatestSuccessfulTraining), "dwGetLatestSuccessfulTrainings", new QueryParameter("ProcessCompletedId", typeof(Nullable<System.Guid>), ProcessCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwLatestSuccessfulTraining sproc.
            /// </summary>
            /// <param name="processedCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A result of type <see cref=" dwLatestSuccessfulTraining "/>.</returns>
            public IEnumerable<dwLatestSuccessfulTraining> dwGetLatestSuccessfulTrainingsSPQuery(Nullable<System.Guid> processedCompletedId, Nullable<System.Guid> queryId)
            {
              var query = dwGetLatestSuccessfulTrainingsSPQueryQuery(processedCompletedId, queryId);

                return ExecuteQuery(query).Cast<dwLatestSuccessfulTraining>();
            }

            /// <summary>
            /// Returns a query for the dwLatestSuccessfulTraining sproc.
            /// </summary>
            /// <param name="processedCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetLatestSuccessfulTrainingsSPQueryQuery(Nullable<System.Guid> processedCompletedId, Nullable<System.Guid> queryId)
            {
                return new StoredProcQuery(this, typeof(dwLatestSuccessfulTraining), "dwGetLatestSuccessfulTrainingsSPQuery", new QueryParameter("processedCompletedId", typeof(Nullable<System.Guid>), processedCompletedId), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwProcessCompleted sproc.
            /// </summary>
            /// <param name="ProcessTypeId"></param>
            /// <returns>A result of type <see cref=" dwProcessCompleted "/>.</returns>
            public IEnumerable<dwProcessCompleted> dwGetNRtDW(Nullable<System.Guid> ProcessTypeId)
            {
              var query = dwGetNRtDWQuery(ProcessTypeId);

                return ExecuteQuery(query).Cast<dwProcessCompleted>();
            }

            /// <summary>
            /// Returns a query for the dwProcessCompleted sproc.
            /// </summary>
            /// <param name="ProcessTypeId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetNRtDWQuery(Nullable<System.Guid> ProcessTypeId)
            {
                return new StoredProcQuery(this, typeof(dwProcessCompleted), "dwGetNRtDW", new QueryParameter("ProcessTypeId", typeof(Nullable<System.Guid>), ProcessTypeId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwViewResultString sproc.
            /// </summary>
            /// <returns>A result of type <see cref=" dwViewResultString "/>.</returns>
            public IEnumerable<dwViewResultString> dwGetProductionDbNameSP()
            {
              var query = dwGetProductionDbNameSPQuery();

                return ExecuteQuery(query).Cast<dwViewResultString>();
            }

            /// <summary>
            /// Returns a query for the dwViewResultString sproc.
            /// </summary>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetProductionDbNameSPQuery()
            {
                // No parameters; the single string result maps to the string result view.
                return new StoredProcQuery(this, typeof(dwViewResultString), "dwGetProductionDbNameSP"){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwRegisterLatestSuccessfulTraining sproc.
            /// </summary>
            /// <param name="TrainingVersionId"></param>
            /// <param name="EmployeeId"></param>
            /// <returns>A result of type <see cref=" dwRegisterLatestSuccessfulTraining "/>.</returns>
            public IEnumerable<dwRegisterLatestSuccessfulTraining> dwGetRegisteredLatestSuccessfulTraining(Nullable<System.Guid> TrainingVersionId, Nullable<System.Guid> EmployeeId)
            {
              var query = dwGetRegisteredLatestSuccessfulTrainingQuery(TrainingVersionId, EmployeeId);

                return ExecuteQuery(query).Cast<dwRegisterLatestSuccessfulTraining>();
            }

            /// <summary>
            /// Returns a query for the dwRegisterLatestSuccessfulTraining sproc.
            /// </summary>
            /// <param name="TrainingVersionId"></param>
            /// <param name="EmployeeId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetRegisteredLatestSuccessfulTrainingQuery(Nullable<System.Guid> TrainingVersionId, Nullable<System.Guid> EmployeeId)
            {
                return new StoredProcQuery(this, typeof(dwRegisterLatestSuccessfulTraining), "dwGetRegisteredLatestSuccessfulTraining", new QueryParameter("TrainingVersionId", typeof(Nullable<System.Guid>), TrainingVersionId), new QueryParameter("EmployeeId", typeof(Nullable<System.Guid>), EmployeeId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwRequiredTraining sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <returns>A result of type <see cref=" dwRequiredTraining "/>.</returns>
            public IEnumerable<dwRequiredTraining> dwGetRequiredTrainings(Nullable<System.Guid> ProcessCompletedId)
            {
              var query = dwGetRequiredTrainingsQuery(ProcessCompletedId);

                return ExecuteQuery(query).Cast<dwRequiredTraining>();
            }

            /// <summary>
            /// Returns a query for the dwRequiredTraining sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetRequiredTrainingsQuery(Nullable<System.Guid> ProcessCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwRequiredTraining), "dwGetRequiredTrainings", new QueryParameter("ProcessCompletedId", typeof(Nullable<System.Guid>), ProcessCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwRequiredTraining sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <param name="PersonId"></param>
            /// <returns>A result of type <see cref=" dwRequiredTraining "/>.</returns>
            public IEnumerable<dwRequiredTraining> dwGetRequiredTrainingsByPerson(Nullable<System.Guid> ProcessCompletedId, Nullable<System.Guid> PersonId)
            {
              var query = dwGetRequiredTrainingsByPersonQuery(ProcessCompletedId, PersonId);

                return ExecuteQuery(query).Cast<dwRequiredTraining>();
            }

            /// <summary>
            /// Returns a query for the dwRequiredTraining sproc.
            /// </summary>
            /// <param name="ProcessCompletedId"></param>
            /// <param name="PersonId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetRequiredTrainingsByPersonQuery(Nullable<System.Guid> ProcessCompletedId, Nullable<System.Guid> PersonId)
            {
                return new StoredProcQuery(this, typeof(dwRequiredTraining), "dwGetRequiredTrainingsByPerson", new QueryParameter("ProcessCompletedId", typeof(Nullable<System.Guid>), ProcessCompletedId), new QueryParameter("PersonId", typeof(Nullable<System.Guid>), PersonId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwViewResultInt sproc.
            /// </summary>
            /// <returns>A result of type <see cref=" dwViewResultInt "/>.</returns>
            public IEnumerable<dwViewResultInt> dwMessageQueueCount()
            {
              var query = dwMessageQueueCountQuery();

                return ExecuteQuery(query).Cast<dwViewResultInt>();
            }

            /// <summary>
            /// Returns a query for the dwViewResultInt sproc.
            /// </summary>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwMessageQueueCountQuery()
            {
                // No parameters; the count comes back as one row of the int result view.
                return new StoredProcQuery(this, typeof(dwViewResultInt), "dwMessageQueueCount"){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwViewResultInt sproc.
            /// </summary>
            /// <param name="state"></param>
            /// <returns>A result of type <see cref=" dwViewResultInt "/>.</returns>
            public IEnumerable<dwViewResultInt> dwMessageQueueCountByState(Nullable<int> state)
            {
              var query = dwMessageQueueCountByStateQuery(state);

                return ExecuteQuery(query).Cast<dwViewResultInt>();
            }

            /// <summary>
            /// Returns a query for the dwViewResultInt sproc.
            /// </summary>
            /// <param name="state"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwMessageQueueCountByStateQuery(Nullable<int> state)
            {
                // state is an int whose values are defined by the procedure.
                return new StoredProcQuery(this, typeof(dwViewResultInt), "dwMessageQueueCountByState", new QueryParameter("state", typeof(Nullable<int>), state)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwSimulatedComplianceCurriculum sproc.
            /// </summary>
            /// <param name="dwProcessCompletedId"></param>
            /// <returns>A result of type <see cref=" dwSimulatedComplianceCurriculum "/>.</returns>
            public IEnumerable<dwSimulatedComplianceCurriculum> dwSimulatedComputeComplianceEmployeesCurriculumsAll(Nullable<System.Guid> dwProcessCompletedId)
            {
              var query = dwSimulatedComputeComplianceEmployeesCurriculumsAllQuery(dwProcessCompletedId);

                return ExecuteQuery(query).Cast<dwSimulatedComplianceCurriculum>();
            }

            /// <summary>
            /// Returns a query for the dwSimulatedComplianceCurriculum sproc.
            /// </summary>
            /// <param name="dwProcessCompletedId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwSimulatedComputeComplianceEmployeesCurriculumsAllQuery(Nullable<System.Guid> dwProcessCompletedId)
            {
                return new StoredProcQuery(this, typeof(dwSimulatedComplianceCurriculum), "dwSimulatedComputeComplianceEmployeesCurriculumsAll", new QueryParameter("dwProcessCompletedId", typeof(Nullable<System.Guid>), dwProcessCompletedId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwSimulatedComplianceCurriculum sproc.
            /// </summary>
            /// <param name="dwProcessCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A result of type <see cref=" dwSimulatedComplianceCurriculum "/>.</returns>
            public IEnumerable<dwSimulatedComplianceCurriculum> dwSimulatedGetComplianceEmployeeReqProfileSPQuery(Nullable<System.Guid> dwProcessCompletedId, Nullable<System.Guid> queryId)
            {
              var query = dwSimulatedGetComplianceEmployeeReqProfileSPQueryQuery(dwProcessCompletedId, queryId);

                return ExecuteQuery(query).Cast<dwSimulatedComplianceCurriculum>();
            }

            /// <summary>
            /// Returns a query for the dwSimulatedComplianceCurriculum sproc.
            /// </summary>
            /// <param name="dwProcessCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwSimulatedGetComplianceEmployeeReqProfileSPQueryQuery(Nullable<System.Guid> dwProcessCompletedId, Nullable<System.Guid> queryId)
            {
                return new StoredProcQuery(this, typeof(dwSimulatedComplianceCurriculum), "dwSimulatedGetComplianceEmployeeReqProfileSPQuery", new QueryParameter("dwProcessCompletedId", typeof(Nullable<System.Guid>), dwProcessCompletedId), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsEmployee "/>.</returns>
            public IEnumerable<dwStatisticsEmployee> dwStatsEmployeeByHeads(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
              var query = dwStatsEmployeeByHeadsQuery(processCompletedId, DueCountSP, dwCountFilterFN, dwCountFilterFNQueryId);

                return ExecuteQuery(query).Cast<dwStatisticsEmployee>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwStatsEmployeeByHeadsQuery(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
                // DueCountSP and dwCountFilterFN are strings passed as parameter values; how the
                // procedure uses them is decided in the database.
                return new StoredProcQuery(this, typeof(dwStatisticsEmployee), "dwStatsEmployeeByHeads", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("DueCountSP", typeof(string), DueCountSP), new QueryParameter("dwCountFilterFN", typeof(string), dwCountFilterFN), new QueryParameter("dwCountFilterFNQueryId", typeof(Nullable<System.Guid>), dwCountFilterFNQueryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsEmployee "/>.</returns>
            public IEnumerable<dwStatisticsEmployee> dwStatsEmployeeByHeadsOrgs(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
              var query = dwStatsEmployeeByHeadsOrgsQuery(processCompletedId, DueCountSP, dwCountFilterFN, dwCountFilterFNQueryId);

                return ExecuteQuery(query).Cast<dwStatisticsEmployee>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwStatsEmployeeByHeadsOrgsQuery(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsEmployee), "dwStatsEmployeeByHeadsOrgs", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("DueCountSP", typeof(string), DueCountSP), new QueryParameter("dwCountFilterFN", typeof(string), dwCountFilterFN), new QueryParameter("dwCountFilterFNQueryId", typeof(Nullable<System.Guid>), dwCountFilterFNQueryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsEmployee "/>.</returns>
            public IEnumerable<dwStatisticsEmployee> dwStatsEmployeeBySups(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
              var query = dwStatsEmployeeBySupsQuery(processCompletedId, DueCountSP, dwCountFilterFN, dwCountFilterFNQueryId);

                return ExecuteQuery(query).Cast<dwStatisticsEmployee>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwStatsEmployeeBySupsQuery(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsEmployee), "dwStatsEmployeeBySups", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("DueCountSP", typeof(string), DueCountSP), new QueryParameter("dwCountFilterFN", typeof(string), dwCountFilterFN), new QueryParameter("dwCountFilterFNQueryId", typeof(Nullable<System.Guid>), dwCountFilterFNQueryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsEmployee "/>.</returns>
            public IEnumerable<dwStatisticsEmployee> dwStatsEmployeeBySupsOrgs(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
              var query = dwStatsEmployeeBySupsOrgsQuery(processCompletedId, DueCountSP, dwCountFilterFN, dwCountFilterFNQueryId);

                return ExecuteQuery(query).Cast<dwStatisticsEmployee>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsEmployee sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwStatsEmployeeBySupsOrgsQuery(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsEmployee), "dwStatsEmployeeBySupsOrgs", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("DueCountSP", typeof(string), DueCountSP), new QueryParameter("dwCountFilterFN", typeof(string), dwCountFilterFN), new QueryParameter("dwCountFilterFNQueryId", typeof(Nullable<System.Guid>), dwCountFilterFNQueryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwStatsTrainingByHeads(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
              var query = dwStatsTrainingByHeadsQuery(processCompletedId, DueCountSP, dwCountFilterFN, dwCountFilterFNQueryId);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwStatsTrainingByHeadsQuery(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwStatsTrainingByHeads", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("DueCountSP", typeof(string), DueCountSP), new QueryParameter("dwCountFilterFN", typeof(string), dwCountFilterFN), new QueryParameter("dwCountFilterFNQueryId", typeof(Nullable<System.Guid>), dwCountFilterFNQueryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwStatsTrainingByHeadsOrgs(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
              var query = dwStatsTrainingByHeadsOrgsQuery(processCompletedId, DueCountSP, dwCountFilterFN, dwCountFilterFNQueryId);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwStatsTrainingByHeadsOrgsQuery(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwStatsTrainingByHeadsOrgs", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("DueCountSP", typeof(string), DueCountSP), new QueryParameter("dwCountFilterFN", typeof(string), dwCountFilterFN), new QueryParameter("dwCountFilterFNQueryId", typeof(Nullable<System.Guid>), dwCountFilterFNQueryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwStatsTrainingByOrgs(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
              var query = dwStatsTrainingByOrgsQuery(processCompletedId, DueCountSP, dwCountFilterFN, dwCountFilterFNQueryId);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwStatsTrainingByOrgsQuery(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwStatsTrainingByOrgs", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("DueCountSP", typeof(string), DueCountSP), new QueryParameter("dwCountFilterFN", typeof(string), dwCountFilterFN), new QueryParameter("dwCountFilterFNQueryId", typeof(Nullable<System.Guid>), dwCountFilterFNQueryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwStatsTrainingBySups(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
              var query = dwStatsTrainingBySupsQuery(processCompletedId, DueCountSP, dwCountFilterFN, dwCountFilterFNQueryId);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwStatsTrainingBySupsQuery(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwStatsTrainingBySups", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("DueCountSP", typeof(string), DueCountSP), new QueryParameter("dwCountFilterFN", typeof(string), dwCountFilterFN), new QueryParameter("dwCountFilterFNQueryId", typeof(Nullable<System.Guid>), dwCountFilterFNQueryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A result of type <see cref=" dwStatisticsTraining "/>.</returns>
            public IEnumerable<dwStatisticsTraining> dwStatsTrainingBySupsOrgs(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
              var query = dwStatsTrainingBySupsOrgsQuery(processCompletedId, DueCountSP, dwCountFilterFN, dwCountFilterFNQueryId);

                return ExecuteQuery(query).Cast<dwStatisticsTraining>();
            }

            /// <summary>
            /// Returns a query for the dwStatisticsTraining sproc.
            /// </summary>
            /// <param name="processCompletedId"></param>
            /// <param name="DueCountSP"></param>
            /// <param name="dwCountFilterFN"></param>
            /// <param name="dwCountFilterFNQueryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwStatsTrainingBySupsOrgsQuery(Nullable<System.Guid> processCompletedId, string DueCountSP, string dwCountFilterFN, Nullable<System.Guid> dwCountFilterFNQueryId)
            {
                return new StoredProcQuery(this, typeof(dwStatisticsTraining), "dwStatsTrainingBySupsOrgs", new QueryParameter("processCompletedId", typeof(Nullable<System.Guid>), processCompletedId), new QueryParameter("DueCountSP", typeof(string), DueCountSP), new QueryParameter("dwCountFilterFN", typeof(string), dwCountFilterFN), new QueryParameter("dwCountFilterFNQueryId", typeof(Nullable<System.Guid>), dwCountFilterFNQueryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            /// <summary>
            /// Invokes the dwRequiredTraining sproc.
            /// </summary>
            /// <param name="processedCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A result of type <see cref=" dwRequiredTraining "/>.</returns>
            public IEnumerable<dwRequiredTraining> dwGetRequiredTrainingsBySPQuery(Nullable<System.Guid> processedCompletedId, Nullable<System.Guid> queryId)
            {
              var query = dwGetRequiredTrainingsBySPQueryQuery(processedCompletedId, queryId);

                return ExecuteQuery(query).Cast<dwRequiredTraining>();
            }

            /// <summary>
            /// Returns a query for the dwRequiredTraining sproc.
            /// </summary>
            /// <param name="processedCompletedId"></param>
            /// <param name="queryId"></param>
            /// <returns>A StoredProcQuery.</returns>
            public StoredProcQuery dwGetRequiredTrainingsBySPQueryQuery(Nullable<System.Guid> processedCompletedId, Nullable<System.Guid> queryId)
            {
                // The parameter is spelled processedCompletedId here as well.
                return new StoredProcQuery(this, typeof(dwRequiredTraining), "dwGetRequiredTrainingsBySPQuery", new QueryParameter("processedCompletedId", typeof(Nullable<System.Guid>), processedCompletedId), new QueryParameter("queryId", typeof(Nullable<System.Guid>), queryId)){ DataSourceKeyName = "SkillConDataWarehouseContext" };
            }

            #endregion

            #region EntityQueries
            /// <summary>
            /// <see cref="dwComplianceCurriculumDetail"/> entities returned as an IQueryable of dwComplianceCurriculumDetail.
            /// </summary>
            public EntityQuery<dwComplianceCurriculumDetail> dwComplianceCurriculumDetails
            {
                  get
                  {
                      // Each read builds a new query over the warehouse entity set named by the
                      // string.
                      return new EntityQuery<dwComplianceCurriculumDetail>("dwComplianceCurriculumDetails", this);
                  }
            }

            /// <summary>
            /// <see cref="dwComplianceTrainingDetail"/> entities returned as an IQueryable of dwComplianceTrainingDetail.
            /// </summary>
            public EntityQuery<dwComplianceTrainingDetail> dwComplianceTrainingDetails
            {
                  get
                  {
                      return new EntityQuery<dwComplianceTrainingDetail>("dwComplianceTrainingDetails", this);
                  }
            }

            /// <summary>
            /// <see cref="dwDueTraining"/> entities returned as an IQueryable of dwDueTraining.
            /// </summary>
            public EntityQuery<dwDueTraining> dwDueTrainings
            {
                  get
                  {
                      return new EntityQuery<dwDueTraining>("dwDueTrainings", this);
                  }
            }

            /// <summary>
            /// <see cref="dwEventStatus"/> entities returned as an IQueryable of dwEventStatus.
            /// </summary>
            public EntityQuery<dwEventStatus> dwEventStatuses
            {
                  get
                  {
                      return new EntityQuery<dwEventStatus>("dwEventStatuses", this);
                  }
            }

            /// <summary>
            /// <see cref="dwLatestSuccessfulTraining"/> entities returned as an IQueryable of dwLatestSuccessfulTraining.
            /// </summary>
            public EntityQuery<dwLatestSuccessfulTraining> dwLatestSuccessfulTrainings
            {
                  get
                  {
                      return new EntityQuery<dwLatestSuccessfulTraining>("dwLatestSuccessfulTrainings", this);
                  }
            }

            /// <summary>
            /// <see cref="dwMessage"/> entities returned as an IQueryable of dwMessage.
            /// </summary>
            public EntityQuery<dwMessage> dwMessageQueue
            {
                  get
                  {
                      // The property name differs from the type name; the string names the set.
                      return new EntityQuery<dwMessage>("dwMessageQueue", this);
                  }
            }

            /// <summary>
            /// <see cref="dwMessageProcessed"/> entities returned as an IQueryable of dwMessageProcessed.
            /// </summary>
            public EntityQuery<dwMessageProcessed> dwMessageProcessedQueue
            {
                  get
                  {
                      // The property name differs from the type name; the string names the set.
                      return new EntityQuery<dwMessageProcessed>("dwMessageProcessedQueue", this);
                  }
            }

            /// <summary>
            /// <see cref="dwProcessCompleted"/> entities returned as an IQueryable of dwProcessCompleted.
            /// </summary>
            public EntityQuery<dwProcessCompleted> dwProcessCompletedSet
            {
                  get
                  {
                      // The set name carries a Set suffix that the type name does not.
                      return new EntityQuery<dwProcessCompleted>("dwProcessCompletedSet", this);
                  }
            }

            /// <summary>
            /// <see cref="dwRegisterLatestSuccessfulTraining"/> entities returned as an IQueryable of dwRegisterLatestSuccessfulTraining.
            /// </summary>
            public EntityQuery<dwRegisterLatestSuccessfulTraining> dwRegisterLatestSuccessfulTrainings
            {
                  get
                  {
                      return new EntityQuery<dwRegisterLatestSuccessfulTraining>("dwRegisterLatestSuccessfulTrainings", this);
                  }
            }

            /// <summary>
            /// <see cref="dwRequiredTraining"/> entities returned as an IQueryable of dwRequiredTraining.
            /// </summary>
            public EntityQuery<dwRequiredTraining> dwRequiredTrainings
            {
                  get
                  {
                      return new EntityQuery<dwRequiredTraining>("dwRequiredTrainings", this);
                  }
            }

            /// <summary>
            /// <see cref="dwSimulatedComplianceCurriculum"/> entities returned as an IQueryable of dwSimulatedComplianceCurriculum.
            /// </summary>
            public EntityQuery<dwSimulatedComplianceCurriculum> dwSimulatedComplianceCurriculums
            {
                  get
                  {
                      return new EntityQuery<dwSimulatedComplianceCurriculum>("dwSimulatedComplianceCurriculums", this);
                  }
            }

            /// <summary>
            /// <see cref="dwStatistic"/> entities returned as an IQueryable of dwStatistic.
            /// </summary>
            public EntityQuery<dwStatistic> dwStatistic
            {
                  get
                  {
                      // Singular set name sharing its name with the type.
                      return new EntityQuery<dwStatistic>("dwStatistic", this);
                  }
            }

            /// <summary>
            /// <see cref="dwStatisticsEmployee"/> entities returned as an IQueryable of dwStatisticsEmployee.
            /// </summary>
            public EntityQuery<dwStatisticsEmployee> dwStatisticsEmployees
            {
                  get
                  {
                      return new EntityQuery<dwStatisticsEmployee>("dwStatisticsEmployees", this);
                  }
            }

            /// <summary>
            /// <see cref="dwStatisticsTraining"/> entities returned as an IQueryable of dwStatisticsTraining.
            /// </summary>
            public EntityQuery<dwStatisticsTraining> dwStatisticsTrainings
            {
                  get
                  {
                      return new EntityQuery<dwStatisticsTraining>("dwStatisticsTrainings", this);
                  }
            }

            /// <summary>
            /// <see cref="dwSysConfig"/> entities returned as an IQueryable of dwSysConfig.
            /// </summary>
            public EntityQuery<dwSysConfig> dwSysConfigs
            {
                  get
                  {
                      return new EntityQuery<dwSysConfig>("dwSysConfigs", this);
                  }
            }

            /// <summary>
            /// <see cref="dwTrainingAttendance"/> entities returned as an IQueryable of dwTrainingAttendance.
            /// </summary>
            public EntityQuery<dwTrainingAttendance> dwTrainingAttendances
            {
                  get
                  {
                      return new EntityQuery<dwTrainingAttendance>("dwTrainingAttendances", this);
                  }
            }

            /// <summary>
            /// <see cref="dwViewComplianceCurriculum"/> entities returned as an IQueryable of dwViewComplianceCurriculum.
            /// </summary>
            public EntityQuery<dwViewComplianceCurriculum> dwViewComplianceCurriculum
            {
                  get
                  {
                      return new EntityQuery<dwViewComplianceCurriculum>("dwViewComplianceCurriculum", this);
                  }
            }

            /// <summary>
            /// <see cref="dwViewComplianceCurriculumEmployee"/> entities returned as an IQueryable of dwViewComplianceCurriculumEmployee.
            /// </summary>
            public EntityQuery<dwViewComplianceCurriculumEmployee> dwViewComplianceCurriculumEmployee
            {
                  get
                  {
                      return new EntityQuery<dwViewComplianceCurriculumEmployee>("dwViewComplianceCurriculumEmployee", this);
                  }
            }

            /// <summary>
            /// <see cref="dwViewComplianceTraining"/> entities returned as an IQueryable of dwViewComplianceTraining.
            /// </summary>
            public EntityQuery<dwViewComplianceTraining> dwViewComplianceTraining
            {
                  get
                  {
                      return new EntityQuery<dwViewComplianceTraining>("dwViewComplianceTraining", this);
                  }
            }

            /// <summary>
            /// <see cref="dwViewEmployeeNotificationOverviewBySupervisor"/> entities returned as an IQueryable of dwViewEmployeeNotificationOverviewBySupervisor.
            /// </summary>
            public EntityQuery<dwViewEmployeeNotificationOverviewBySupervisor> dwViewEmployeeNotificationOverviewBySupervisor
            {
                  get
                  {
                      return new EntityQuery<dwViewEmployeeNotificationOverviewBySupervisor>("dwViewEmployeeNotificationOverviewBySupervisor", this);
                  }
            }

            /// <summary>
            /// <see cref="dwViewLightRegisterLST"/> entities returned as an IQueryable of dwViewLightRegisterLST.
            /// </summary>
            public EntityQuery<dwViewLightRegisterLST> dwViewLightRegisterLSTs
            {
                  get
                  {
                      return new EntityQuery<dwViewLightRegisterLST>("dwViewLightRegisterLSTs", this);
                  }
            }

            /// <summary>
            /// <see cref="dwViewResultInt"/> entities returned as an IQueryable of dwViewResultInt.
            /// </summary>
            public EntityQuery<dwViewResultInt> dwViewResultInts
            {
                  get
                  {
                      return new EntityQuery<dwViewResultInt>("dwViewResultInts", this);
                  }
            }

            /// <summary>
            /// <see cref="dwViewResultString"/> entities returned as an IQueryable of dwViewResultString.
            /// </summary>
            public EntityQuery<dwViewResultString> dwViewResultStrings
            {
                  get
                  {
                      return new EntityQuery<dwViewResultString>("dwViewResultStrings", this);
                  }
            }

            /// <summary>
            /// <see cref="dwViewStatistic"/> entities returned as an IQueryable of dwViewStatistic.
            /// </summary>
            public EntityQuery<dwViewStatistic> dwViewStatistic
            {
                  get
                  {
                      return new EntityQuery<dwViewStatistic>("dwViewStatistic", this);
                  }
            }

            #endregion
        }//class
    #endregion
}//namespace
