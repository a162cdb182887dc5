/*
 * Registers the warehouse statistics procedures by pairing one grouping column set with a training
 * or an employee counter, and with either the caller's due-count rule (dwStats*, returned only) or
 * the stored next-due gap (dwCompute*, stored through Store). Statistics is the shared core: it
 * merges a run's enabled required rows with its due rows, groups them by the Id columns of the
 * chosen set, and copies the group's descriptive columns. It then keeps the due rows whose gap is
 * within the lead time and passes both lists to the counter. Store replaces a run's earlier rows
 * of one definition before saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using Definition = DomainModel.dwStatisticDefinitions.StatisticDefinitionType;

namespace DomainModel.Database
{
    /// <summary>
    /// Statistics of a due-trainings run, grouped by heads, heads and organisations, organisations,
    /// supervisors, or supervisors and organisations. A due row counts as due when its gap in days
    /// (next due, or with TBD the to-be-done date where one is set) is within the due lead time
    /// (SysConfig). Training statistics give per group and training version the employees, the
    /// required trainings, those due and the percentage not due; employee statistics give per
    /// group the employees, their required trainings, the employees with a due training and the
    /// percentage of employees without one.
    /// </summary>
    public static partial class Procedures
    {
        /// <summary>
        /// Each column set names properties that must exist on both the warehouse rows and the
        /// statistics rows; only the names ending in Id form the group key.
        /// </summary>
        private static readonly string[] s_HeadColumns = { "HeadPersonId", "HeadPersonFullName" };
        private static readonly string[] s_OrganisationColumns = { "OrganisationId", "OrganisationFullPath", "OrganisationHeadFullName" };
        private static readonly string[] s_SupervisorColumns = { "SupervisorId", "SupervisorFullName" };
        /// <summary>
        /// Appended for training statistics, so each group splits further by training group,
        /// training, version and type.
        /// </summary>
        private static readonly string[] s_TrainingColumns = { "TrainingGroupId", "TrainingGroupName", "TrainingGroupFullPath", "TrainingId", "TrainingIDName",
            "TrainingVersionId", "TrainingVersionTitle", "TrainingVersionName", "TrainingVersionEffectiveFrom", "TrainingVersionEffectiveTo",
            "TrainingTypeName", "TrainingTypeId", "TrainingRegulation" };

        private static void RegisterWarehouseStatistics()
        {
            // Five grouping shapes; the employee statistics have no organisation-only variant.
            string[] heads = s_HeadColumns, headsOrgs = s_HeadColumns.Concat(s_OrganisationColumns).ToArray(), orgs = s_OrganisationColumns,
                sups = s_SupervisorColumns, supsOrgs = s_SupervisorColumns.Concat(s_OrganisationColumns).ToArray();

            StatsTraining("dwStatsTrainingByHeads", Definition.TrainingPercentageByHeadOveralls, heads);
            StatsTraining("dwStatsTrainingByHeadsOrgs", Definition.TrainingPercentageByHeadAndOrganisations, headsOrgs);
            StatsTraining("dwStatsTrainingByOrgs", Definition.TrainingPercentageByOrganisation, orgs);
            StatsTraining("dwStatsTrainingBySups", Definition.TrainingPercentageBySupervisorOveralls, sups);
            StatsTraining("dwStatsTrainingBySupsOrgs", Definition.TrainingPercentageBySupervisorAndOrganisations, supsOrgs);
            StatsEmployee("dwStatsEmployeeByHeads", Definition.EmployeePercentageByHeadOveralls, heads);
            StatsEmployee("dwStatsEmployeeByHeadsOrgs", Definition.EmployeePercentageByHeadAndOrganisation, headsOrgs);
            StatsEmployee("dwStatsEmployeeBySups", Definition.EmployeePercentageBySupervisorOveralls, sups);
            StatsEmployee("dwStatsEmployeeBySupsOrgs", Definition.EmployeePercentageBySupervisorAndOrganisation, supsOrgs);

            ComputeTraining("dwComputeTrainingStatisticsByHeadOveralls", Definition.TrainingPercentageByHeadOveralls, heads);
            ComputeTraining("dwComputeTrainingStatisticsByHeadAndOrganisations", Definition.TrainingPercentageByHeadAndOrganisations, headsOrgs);
            ComputeTraining("dwComputeTrainingStatisticsByOrganisation", Definition.TrainingPercentageByOrganisation, orgs);
            ComputeTraining("dwComputeTrainingStatisticsBySupervisorOveralls", Definition.TrainingPercentageBySupervisorOveralls, sups);
            ComputeTraining("dwComputeTrainingStatisticsBySupervisorAndOrganisations", Definition.TrainingPercentageBySupervisorAndOrganisations, supsOrgs);
            ComputeEmployee("dwComputeEmployeeStatisticsByHeadOveralls", Definition.EmployeePercentageByHeadOveralls, heads);
            ComputeEmployee("dwComputeEmployeeStatisticsByHeadAndOrganisations", Definition.EmployeePercentageByHeadAndOrganisation, headsOrgs);
            ComputeEmployee("dwComputeEmployeeStatisticsBySupervisorOveralls", Definition.EmployeePercentageBySupervisorOveralls, sups);
            ComputeEmployee("dwComputeEmployeeStatisticsBySupervisorAndOrganisations", Definition.EmployeePercentageBySupervisorAndOrganisation, supsOrgs);

            // Reads back stored statistics of a run for one definition number.
            Dw("dwGetComputedStatisticsTraining", (em, p) => RunRows<dwStatisticsTraining>(em, Arg<Guid?>(p, "processCompletedId"))
                .Where(r => r.StatisticDefinition == Arg<int?>(p, "statisticDefinition")).ToList());
            Dw("dwGetComputedStatisticsEmployee", (em, p) => RunRows<dwStatisticsEmployee>(em, Arg<Guid?>(p, "processCompletedId"))
                .Where(r => r.StatisticDefinition == Arg<int?>(p, "statisticDefinition")).ToList());
            // Each detail procedure returns the run's due rows filtered by the query; the
            // procedure name does not change which rows are returned.
            foreach (string detail in new[] { "dwGetComputedStatisticsTrainingsDetailSupervisorOveralls", "dwGetComputedStatisticsTrainingsDetailOrganisations",
                "dwGetComputedStatisticsTrainingsDetailHeadPersons", "dwGetComputedStatisticsEmployeesDetailSupervisorOveralls", "dwGetComputedStatisticsEmployeesDetailHeadOveralls" })
            {
                Dw(detail, (em, p) => ByQuery(em, RunRows<dwDueTraining>(em, Arg<Guid?>(p, "processCompletedId")), Arg<Guid?>(p, "queryId")));
            }
            // Counts days from the configured current date to NextDue instead of the stored gap; a
            // missing NextDue counts as 0, so it is due whenever the lead time is 0 or more. Rows
            // share one ExecutionId per call and are returned without saving.
            Dw("dwComputeEmployeeStatisticsByHeadOverallRT", (em, p) =>
            {
                Guid executionId = Guid.NewGuid();
                DateTime now = SysConfig.GetCurrentDate(em);
                return EmployeeStatistics<dwStatistic>(em, Arg<Guid?>(p, "processCompletedId"), Definition.EmployeePercentageByHeadOveralls, heads, null,
                    d => d.NextDue.HasValue ? (d.NextDue.Value - now).Days : 0).Select(r => { r.ExecutionId = executionId; return r; }).ToList();
            });
        }

        /// <summary>dwStats*: the statistics of the run, counted by the named due-count procedure, filtered by the named function.</summary>
        private static void StatsTraining(string name, Definition definition, string[] groupColumns)
        {
            // The type filter and the gap rule are resolved from the parameters on each call, so
            // an unknown DueCountSP or filter name fails before anything is counted.
            Dw(name, (em, p) => TrainingStatistics<dwStatisticsTraining>(em, Arg<Guid?>(p, "processCompletedId"), definition, groupColumns, TrainingTypeFilter(em, p), DueGap(name, p)));
        }

        private static void StatsEmployee(string name, Definition definition, string[] groupColumns)
        {
            Dw(name, (em, p) => EmployeeStatistics<dwStatisticsEmployee>(em, Arg<Guid?>(p, "processCompletedId"), definition, groupColumns, TrainingTypeFilter(em, p), DueGap(name, p)));
        }

        /// <summary>dwCompute*: the run's statistics counted by next due, stored (replacing earlier ones of the definition) and returned.</summary>
        private static void ComputeTraining(string name, Definition definition, string[] groupColumns)
        {
            // No type filter and the stored next-due gap, with a missing gap as 0; the run id is
            // read from the same key for both calls.
            Dw(name, (em, p) => Store(em, Arg<Guid?>(p, "processCompletedId"), definition,
                TrainingStatistics<dwStatisticsTraining>(em, Arg<Guid?>(p, "processCompletedId"), definition, groupColumns, null, d => d.NextDueGapInDays ?? 0)));
        }

        private static void ComputeEmployee(string name, Definition definition, string[] groupColumns)
        {
            Dw(name, (em, p) => Store(em, Arg<Guid?>(p, "processCompletedId"), definition,
                EmployeeStatistics<dwStatisticsEmployee>(em, Arg<Guid?>(p, "processCompletedId"), definition, groupColumns, null, d => d.NextDueGapInDays ?? 0)));
        }

        private static IEnumerable Store<T>(EntityManager em, Guid? runId, Definition definition, List<T> rows) where T : Entity
        {
            // Only rows of the same run and definition are replaced; the definition is read by
            // reflection because T can be any entity.
            foreach (T old in RunRows<T>(em, runId).Where(r => (int?)Column(r, "StatisticDefinition") == (int)definition).ToList()) old.EntityAspect.Delete();
            foreach (T row in rows) row.EntityAspect.AddToManager();
            em.SaveChanges();
            return rows;
        }

        /// <summary>The gap of a due row by the due-count procedure the caller names, which must be this procedure's.</summary>
        private static Func<dwDueTraining, int> DueGap(string procedureName, IDictionary<string, object> parameters)
        {
            string dueCountSP = Arg<string>(parameters, "DueCountSP");
            // The expected name embeds this procedure's own name; for dwStatsTrainingByOrgs the
            // next-due variant is dw__DueCountSPdwStatsTrainingByOrgs_NextDueGap.
            if (dueCountSP == "dw__DueCountSP" + procedureName + "_NextDueGap") return d => d.NextDueGapInDays ?? 0;
            // The TBD variant uses the to-be-done gap when a real to-be-done date is set, and the
            // next-due gap otherwise; a missing gap counts as 0.
            if (dueCountSP == "dw__DueCountSP" + procedureName + "_TBDorNextDueGap")
                return d => (d.ToBeDoneDate.HasValue && !DordaDor.Core.Defines.IsEmptyDate(d.ToBeDoneDate.Value) ? d.ToBeDoneDateGapInDays : d.NextDueGapInDays) ?? 0;
            // Any other value, including none, is rejected with a message naming it.
            throw new EntityServerException("Could not find stored procedure '" + dueCountSP + "'.");
        }

        /// <summary>The training types of the filter function's query (null: no filter function).</summary>
        private static HashSet<Guid> TrainingTypeFilter(EntityManager em, IDictionary<string, object> parameters)
        {
            // An empty name means no filter; the only accepted name is the one
            // dwStatisticDefinitions defines.
            string function = Arg<string>(parameters, "dwCountFilterFN");
            if (string.IsNullOrEmpty(function)) return null;
            if (function != dwStatisticDefinitions.s_SqlFunction_dwRequiredTrainingFilterBySPQueryTrainingType)
                throw new EntityServerException("Invalid object name '" + function + "'.");
            Guid queryId = Arg<Guid?>(parameters, "dwCountFilterFNQueryId") ?? Guid.Empty;
            // The training types listed under the query id; an empty set filters out every row.
            return new HashSet<Guid>(em.GetQuery<SPQueryId>().Where(q => q.QueryId == queryId && q.EntityType == (int)SPQueryId.SPQueryEntityType.TrainingType)
                .ToList().Select(q => q.EntityId));
        }

        /// <summary>One statistics row per group (for training statistics: and training) of the run's required and due rows.</summary>
        private static List<T> Statistics<T>(EntityManager em, Guid? runId, Definition definition, string[] columns, HashSet<Guid> trainingTypes, Func<dwDueTraining, int> gap,
            Action<T, List<dwRequiredTraining>, List<dwDueTraining>> count) where T : Entity
        {
            int leadDays = SysConfig.GetParamDueLeadTimeInDays(em);
            // The key joins only the Id columns, so rows with equal ids but different names fall
            // into one group, and a required row and a due row with equal ids share a group.
            Func<object, string> key = r => string.Join("|", columns.Where(c => c.EndsWith("Id")).Select(c => Column(r, c)));
            // With no filter, every row passes.
            Func<object, bool> typed = r => trainingTypes == null || trainingTypes.Contains((Guid?)Column(r, "TrainingTypeId") ?? Guid.Empty);
            List<dwRequiredTraining> required = RunRows<dwRequiredTraining>(em, runId).Where(r => !r.IsDisabled && typed(r)).ToList();
            List<dwDueTraining> dues = RunRows<dwDueTraining>(em, runId).Where(r => typed(r)).ToList();
            // Groups are built from required and due rows together, so a group can consist of due
            // rows only.
            return required.Cast<Entity>().Concat(dues).GroupBy(key).Select(g =>
            {
                T row = em.CreateEntity<T>();
                CopyColumns(row, new { InternalId = Guid.NewGuid(), DateTimeStamp = (DateTime?)DateTime.Now, ProcessCompletedId = runId, StatisticDefinition = (int?)definition },
                    "InternalId", "DateTimeStamp", "ProcessCompletedId", "StatisticDefinition");
                // Descriptive columns come from the group's first row, which is a required row
                // whenever the group has one, since those come first in the concatenation.
                CopyColumns(row, g.First(), columns);
                // Due rows are kept when their gap is at most leadDays. Example: with a lead of
                // 30, gaps of 10, 30 and 31 keep the first two.
                count(row, g.OfType<dwRequiredTraining>().ToList(), g.OfType<dwDueTraining>().Where(d => gap(d) <= leadDays).ToList());
                return row;
            }).ToList();
        }

        private static List<T> TrainingStatistics<T>(EntityManager em, Guid? runId, Definition definition, string[] groupColumns, HashSet<Guid> trainingTypes, Func<dwDueTraining, int> gap) where T : Entity
        {
            // SuccessPercent sets due rows against required rows. Example: 10 required and 3 due
            // give 70.00; a group of due rows only has RequiredCount 0 and a null percentage.
            return Statistics<T>(em, runId, definition, groupColumns.Concat(s_TrainingColumns).ToArray(), trainingTypes, gap, (row, required, due) =>
                CopyColumns(row, new { EmployeeCount = (int?)required.Select(r => r.EmployeeId).Distinct().Count(), RequiredCount = (int?)required.Count,
                    DueCount = (int?)due.Count, SuccessPercent = Percent(required.Count - due.Count, required.Count) },
                    "EmployeeCount", "RequiredCount", "DueCount", "SuccessPercent"));
        }

        private static List<T> EmployeeStatistics<T>(EntityManager em, Guid? runId, Definition definition, string[] groupColumns, HashSet<Guid> trainingTypes, Func<dwDueTraining, int> gap) where T : Entity
        {
            return Statistics<T>(em, runId, definition, groupColumns, trainingTypes, gap, (row, required, due) =>
            {
                // Employees are counted from required and due rows together. Example: employees A,
                // B and C with only A due give 3 and 1, so 66.67.
                int employees = required.Select(r => r.EmployeeId).Union(due.Select(d => d.EmployeeId)).Distinct().Count();
                int dueEmployees = due.Select(d => d.EmployeeId).Distinct().Count();
                CopyColumns(row, new { EmployeeCount = (int?)employees, RequiredCount = (int?)required.Count, DueCount = (int?)dueEmployees,
                    SuccessPercent = Percent(employees - dueEmployees, employees) }, "EmployeeCount", "RequiredCount", "DueCount", "SuccessPercent");
            });
        }
    }
}
