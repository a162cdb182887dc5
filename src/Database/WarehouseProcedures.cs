using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Core;
using IdeaBlade.EntityModel;

namespace DomainModel.Database
{
    /// <summary>
    /// The data warehouse (SkillConDataWarehouseContext): its dw* procedures over the rows of the
    /// warehouse runs. A run is a dwProcessCompleted of a process type whose rows (dwDueTraining,
    /// dwRequiredTraining, dwLatestSuccessfulTraining, statistics) point at it; the due-trainings run
    /// carries the due and the required rows the program computed (DueTrainings.FetchAll). Filters
    /// come as SPQueryId rows of one QueryId (SPQueryDisposable): rows must match one id of every
    /// entity type the query holds (the CombineAND of DataCatalogue); Guid.Empty means no filter.
    /// </summary>
    public static partial class Procedures
    {
        private const string Warehouse = "SkillConDataWarehouseContext";

        /// <summary>The columns of the warehouse rows that an SPQueryId entity type filters on.</summary>
        private static readonly Dictionary<SPQueryId.SPQueryEntityType, string[]> s_QueryColumns = new Dictionary<SPQueryId.SPQueryEntityType, string[]>
        {
            { SPQueryId.SPQueryEntityType.Organisation, new[] { "OrganisationId" } },
            { SPQueryId.SPQueryEntityType.Employee, new[] { "PersonId", "EmployeeId" } },
            { SPQueryId.SPQueryEntityType.Supervisor, new[] { "SupervisorId" } },
            { SPQueryId.SPQueryEntityType.Training, new[] { "TrainingId" } },
            { SPQueryId.SPQueryEntityType.TrainingGroup, new[] { "TrainingGroupId" } },
            { SPQueryId.SPQueryEntityType.TrainingVersion, new[] { "TrainingVersionId" } },
            { SPQueryId.SPQueryEntityType.HeadPerson, new[] { "HeadPersonId" } },
            { SPQueryId.SPQueryEntityType.Curriculum, new[] { "CurriculumId" } },
            { SPQueryId.SPQueryEntityType.TrainingType, new[] { "TrainingTypeId" } },
        };

        static partial void RegisterWarehouseProcedures()
        {
            Dw("dwGetLastCompleted", (em, p) => OneRow(LastCompleted(em, Arg<Guid?>(p, "ProcessTypeId"))));
            Dw("dwCleanupProcessedTasks", CleanupProcessedTasks);
            Dw("dwGetDueTrainingsBySPQuery", (em, p) => ByQuery(em, RunRows<dwDueTraining>(em, Arg<Guid?>(p, "processedCompletedId")), Arg<Guid?>(p, "queryId"))
                .Where(r => InRange(r, Arg<DateTime?>(p, "startTime"), Arg<DateTime?>(p, "endTime"), Arg<bool?>(p, "useTBD") == true)).ToList());
            Dw("dwGetRequiredTrainings", (em, p) => RunRows<dwRequiredTraining>(em, Arg<Guid?>(p, "ProcessCompletedId")));
            Dw("dwGetRequiredTrainingsByPerson", (em, p) => RunRows<dwRequiredTraining>(em, Arg<Guid?>(p, "ProcessCompletedId")).Where(r => r.PersonId == Arg<Guid?>(p, "PersonId")).ToList());
            Dw("dwGetRequiredTrainingsBySPQuery", (em, p) => ByQuery(em, RunRows<dwRequiredTraining>(em, Arg<Guid?>(p, "processedCompletedId")), Arg<Guid?>(p, "queryId")));
            Dw("dwGetLatestSuccessfulTrainings", (em, p) => RunRows<dwLatestSuccessfulTraining>(em, Arg<Guid?>(p, "ProcessCompletedId")));
            Dw("dwGetLatestSuccessfulTrainingsSPQuery", (em, p) => ByQuery(em, RunRows<dwLatestSuccessfulTraining>(em, Arg<Guid?>(p, "processedCompletedId")), Arg<Guid?>(p, "queryId")));
            Dw("dwGetRegisteredLatestSuccessfulTraining", (em, p) => ActiveRegister(em)
                .Where(r => r.TrainingVersionId == Arg<Guid?>(p, "TrainingVersionId") && r.EmployeeId == Arg<Guid?>(p, "EmployeeId"))
                .OrderByDescending(r => r.LastSuccessfulAttended).ToList());
            Dw("dwGetALLRegisterLatestSuccessfulTrainingLight", (em, p) => ActiveRegister(em).Select(r =>
            {
                dwViewLightRegisterLST light = em.CreateEntity<dwViewLightRegisterLST>();
                light.InternalId = r.InternalId;
                light.EmployeeId = r.EmployeeId;
                light.TrainingVersionId = r.TrainingVersionId;
                light.LastSuccessfulAttended = r.LastSuccessfulAttended;
                return light;
            }).ToList());
            Dw("dwGetEmployeeNotificationOverviewBySupervisor", NotificationOverviewBySupervisor);
            Dw("dwMessageQueueCount", (em, p) => OneRow(ResultInt(em, em.GetQuery<dwMessage>().Count())));
            Dw("dwMessageQueueCountByState", (em, p) => OneRow(ResultInt(em, em.GetQuery<dwMessage>().Count(m => m.State == Arg<int?>(p, "state")))));
            RegisterWarehouseCompliance();
            RegisterWarehouseStatistics();
        }

        private static void Dw(string name, Func<EntityManager, IDictionary<string, object>, IEnumerable> body)
        {
            EntityServer.RegisterProcedure(Warehouse, name, body);
        }

        private static IEnumerable OneRow(object row)
        {
            return row == null ? new object[0] : new[] { row };
        }

        /// <summary>The newest finished run of the process type.</summary>
        private static dwProcessCompleted LastCompleted(EntityManager em, Guid? processTypeId)
        {
            return em.GetQuery<dwProcessCompleted>().Where(r => r.TypeId == processTypeId && r.CompletedOn != null)
                .ToList().OrderByDescending(r => r.CompletedOn).FirstOrDefault();
        }

        /// <summary>The rows of one run: entities of type T whose ProcessCompletedId is the run's id.</summary>
        private static List<T> RunRows<T>(EntityManager em, Guid? processCompletedId) where T : Entity
        {
            return em.GetQuery<T>().ToList().Where(r => (Guid?)Column(r, "ProcessCompletedId") == processCompletedId).ToList();
        }

        private static object Column(object row, string name)
        {
            var property = row.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(row);
        }

        /// <summary>The rows matching the ids saved under the query id (all rows for Guid.Empty).</summary>
        private static List<T> ByQuery<T>(EntityManager em, IEnumerable<T> rows, Guid? queryId)
        {
            if (queryId == null || queryId == Guid.Empty) return rows.ToList();
            ILookup<int, Guid> ids = em.GetQuery<SPQueryId>().Where(q => q.QueryId == queryId.Value).ToList().ToLookup(q => q.EntityType, q => q.EntityId);
            return rows.Where(r => ids.All(type => s_QueryColumns[(SPQueryId.SPQueryEntityType)type.Key]
                .Any(column => type.Contains(((Guid?)Column(r, column)) ?? Guid.Empty)))).ToList();
        }

        /// <summary>Is the row's date (its to-be-done date if useTBD and one is set, else its next due) within the range?</summary>
        private static bool InRange(dwDueTraining row, DateTime? start, DateTime? end, bool useTBD)
        {
            DateTime date = (useTBD && row.ToBeDoneDate.HasValue && !Defines.IsEmptyDate(row.ToBeDoneDate.Value) ? row.ToBeDoneDate : row.NextDue) ?? Defines.EmptyDate;
            return date >= (start ?? Defines.EmptyDate) && date <= (end ?? Defines.MaxDate);
        }

        /// <summary>The register's active rows (Status 0).</summary>
        private static List<dwRegisterLatestSuccessfulTraining> ActiveRegister(EntityManager em)
        {
            return em.GetQuery<dwRegisterLatestSuccessfulTraining>().Where(r => r.Status == 0).ToList();
        }

        private static dwViewResultInt ResultInt(EntityManager em, int count)
        {
            dwViewResultInt result = em.CreateEntity<dwViewResultInt>();
            result.Result = count;
            return result;
        }

        /// <summary>
        /// The run's due trainings of the supervisor's employees, each with the number of
        /// notifications successfully sent to the employee about the training version.
        /// </summary>
        private static IEnumerable NotificationOverviewBySupervisor(EntityManager em, IDictionary<string, object> parameters)
        {
            Guid runId = Arg<Guid?>(parameters, "ProcessCompletedId") ?? Guid.Empty;
            List<NotificationRunLogEntryDetail> sent = em.GetQuery<NotificationRunLogEntryDetail>()
                .Where(n => n.Status == (int)BaseEntity.EntityStatus.Active && n.TransmissionState == (int)NotificationRunLogEntryTransmissionState.SuccessfulSent).ToList();
            return RunRows<dwDueTraining>(em, runId).Where(d => d.SupervisorId != null && d.SupervisorId == Arg<Guid?>(parameters, "SupervisorId")).Select(d =>
            {
                dwViewEmployeeNotificationOverviewBySupervisor row = em.CreateEntity<dwViewEmployeeNotificationOverviewBySupervisor>();
                row.DateTimeStamp = d.DateTimeStamp;
                row.ProcessCompletedId = runId;
                row.PersonInternalId = d.PersonId ?? Guid.Empty;
                row.PersonId = d.PersonIDName;
                row.PersonFullName = d.PersonFullName;
                row.SupervisorInternalId = d.SupervisorId.Value;
                row.TrainingInternalId = d.TrainingId ?? Guid.Empty;
                row.TrainingId = d.TrainingIDName;
                row.TrainingVersionInternalId = d.TrainingVersionId ?? Guid.Empty;
                row.TrainingVersionTitle = d.TrainingVersionTitle;
                row.TrainingVersion = d.TrainingVersionName;
                row.TrainingVersionEffectiveFrom = d.TrainingVersionEffectiveFrom ?? Defines.EmptyDate;
                row.TrainingVersionEffectiveTo = d.TrainingVersionEffectiveTo ?? Defines.MaxDate;
                row.NextDue = d.NextDue ?? Defines.EmptyDate;
                row.ToBeDoneDate = d.ToBeDoneDate ?? Defines.EmptyDate;
                row.NumberOfNotificationSent = sent.Count(n => n.PartyId == d.PersonId && n.TrainingVersionId == d.TrainingVersionId);
                return row;
            }).ToList();
        }

        /// <summary>
        /// Removes the finished runs of the process type but the newest Max (one when not given), with
        /// the rows that point at them, and records the clean-up as a run of its own, which it returns.
        /// </summary>
        private static IEnumerable CleanupProcessedTasks(EntityManager em, IDictionary<string, object> parameters)
        {
            Guid? processTypeId = Arg<Guid?>(parameters, "ProcessTypeId");
            foreach (dwProcessCompleted run in em.GetQuery<dwProcessCompleted>().Where(r => r.TypeId == processTypeId && r.CompletedOn != null)
                .ToList().OrderByDescending(r => r.CompletedOn).Skip(Arg<int?>(parameters, "Max") ?? 1).ToList())
            {
                IEnumerable<Entity> rows = RunRows<dwDueTraining>(em, run.InternalId).Cast<Entity>()
                    .Concat(RunRows<dwRequiredTraining>(em, run.InternalId)).Concat(RunRows<dwLatestSuccessfulTraining>(em, run.InternalId))
                    .Concat(RunRows<dwStatisticsTraining>(em, run.InternalId)).Concat(RunRows<dwStatisticsEmployee>(em, run.InternalId))
                    .Concat(RunRows<dwComplianceTrainingDetail>(em, run.InternalId));
                foreach (Entity row in rows.ToList()) row.EntityAspect.Delete();
                run.EntityAspect.Delete();
            }
            dwProcessCompleted cleanup = dwProcessCompleted.Create(em, dwProcessCompleted.ProcessTypeCleanupGuid, dwProcessCompleted.ProcessTypeCleanupName);
            cleanup.LinkId = processTypeId;
            cleanup.CompletedOn = DateTime.Now;
            em.SaveChanges();
            return new[] { cleanup };
        }
    }
}
