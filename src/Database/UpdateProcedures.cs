/*
 * Registers five production maintenance procedures and the warehouse message-state procedure with
 * EntityServer, each a function from an EntityManager and a parameter dictionary to the rows it
 * returns. Each procedure loads rows through Rows, changes status, version references or stamps in
 * place, and counts only rows whose value actually changed. Five of them pass that count to
 * Changed, which saves through the same manager and wraps the count in a ViewResultInt.
 * DeleteUserPermissionsByEntityId also saves through Changed but returns the permission rows
 * themselves. Parameter keys differ per procedure (ModifiedOn, @EntityId, entityId, @messageId),
 * so callers must use the exact keys read here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Core;
using DordaDor.Core.DomainEntity;
using IdeaBlade.EntityModel;

namespace DomainModel.Database
{
    /// <summary>
    /// The production database's Update* maintenance procedures that the messages call, and the
    /// queue's dwMessageUpdateState. Each writes its rows as the database does, without the
    /// application's stamps, audit trail or messages, and gives one ViewResultInt row: the number
    /// of rows it changed.
    /// </summary>
    public static partial class Procedures
    {
        /// <summary>
        /// Expired as an int, so it compares directly with the integer Status columns, just as
        /// Active does below.
        /// </summary>
        private const int Expired = (int)BaseEntity.EntityStatus.Expired;

        static partial void RegisterUpdateProcedures()
        {
            // The string names are what callers pass to the data source, so renaming one breaks
            // any caller still using the old name.
            EntityServer.RegisterProcedure(Production, "UpdateAllCurriculumsCurrent", UpdateAllCurriculumsCurrent);
            EntityServer.RegisterProcedure(Production, "UpdateAllTrainingsStatusByExpiry", UpdateAllTrainingsStatusByExpiry);
            EntityServer.RegisterProcedure(Production, "UpdateAllTrainingsVersionInUse", UpdateAllTrainingsVersionInUse);
            EntityServer.RegisterProcedure(Production, "UpdateRelEmployeeTrainingByCurriculum", UpdateRelEmployeeTrainingByCurriculum);
            EntityServer.RegisterProcedure(Production, "DeleteUserPermissionsByEntityId", DeleteUserPermissionsByEntityId);
            // Registered on the warehouse context rather than Production, under a dw name that
            // differs from the method's name.
            EntityServer.RegisterProcedure("SkillConDataWarehouseContext", "dwMessageUpdateState", UpdateMessageState);
        }

        /// <summary>Saves the changes without a principal, so no save interceptor work is done for them.</summary>
        private static IEnumerable Changed(EntityManager em, int count)
        {
            // The principal is cleared before the save; the count passed in is reported as given,
            // not recomputed from the pending changes.
            em.AuthenticationContext = null;
            em.SaveChanges();
            // Created after the save and never added to the manager, so it is not written; it only
            // carries the count back.
            ViewResultInt result = em.CreateEntity<ViewResultInt>();
            result.Result = count;
            return new[] { result };
        }

        /// <summary>Each active curriculum's current version becomes its active version in effect on ModifiedOn (none: null).</summary>
        private static IEnumerable UpdateAllCurriculumsCurrent(EntityManager em, IDictionary<string, object> p)
        {
            // A missing ModifiedOn falls back to the local clock; the same instant bounds the
            // effective range and stamps LastModifiedOn.
            DateTime on = Arg<DateTime?>(p, "ModifiedOn") ?? DateTime.Now;
            // Both bounds are inclusive and include the time of day: with EffectiveTo at midnight
            // of 31 Dec, a call at 10:00 that day no longer finds the version.
            List<CurriculumVersion> versions = Rows<CurriculumVersion>(em).Where(v => v.Status == Active && v.EffectiveFrom <= on && on <= v.EffectiveTo).ToList();
            int count = 0;
            foreach (Curriculum curriculum in Rows<Curriculum>(em).Where(c => c.Status == Active))
            {
                // When several versions cover the date, the first in loaded order wins; none gives
                // null, which clears CurrentVersionId.
                Guid? current = versions.Where(v => v.CurriculumId == curriculum.InternalId).Select(v => (Guid?)v.InternalId).FirstOrDefault();
                // Unchanged curricula are skipped, so they keep their stamps and are not counted.
                if (curriculum.CurrentVersionId == current) continue;
                curriculum.CurrentVersionId = current;
                curriculum.LastModifiedBy = Arg<string>(p, "ModifiedBy");
                curriculum.LastModifiedOn = on;
                count++;
            }
            return Changed(em, count);
        }

        /// <summary>
        /// A training whose expiry date lies before ModifiedOn's day expires with its active versions;
        /// one without expiry or expiring after that day is active again with its expired versions.
        /// </summary>
        private static IEnumerable UpdateAllTrainingsStatusByExpiry(EntityManager em, IDictionary<string, object> p)
        {
            // Only the date part is compared, so a training expiring today matches neither branch
            // below and keeps its state.
            DateTime today = (Arg<DateTime?>(p, "ModifiedOn") ?? DateTime.Now).Date;
            List<TrainingVersion> versions = Rows<TrainingVersion>(em);
            int count = 0;
            foreach (Training training in Rows<Training>(em).Where(t => t.Status == Active || t.Status == Expired))
            {
                int from, to;
                // Example: with ModifiedOn 10 May, expiry 9 May moves Active to Expired; expiry 11
                // May or none moves Expired to Active; expiry 10 May is skipped.
                if (training.ExpiryDate.HasValue && training.ExpiryDate.Value.Date < today) { from = Active; to = Expired; }
                else if (!training.ExpiryDate.HasValue || training.ExpiryDate.Value.Date > today) { from = Expired; to = Active; }
                else continue;
                // The training and its versions are handled independently: versions in the from
                // state still move when the training already has the target status, and each moved
                // row adds one to the count.
                if (training.Status == from)
                {
                    training.Status = to;
                    training.LastModifiedBy = Arg<string>(p, "ModifiedBy");
                    // Stamped with the ModifiedOn argument as passed, not with the defaulted date
                    // used for today.
                    training.LastModifiedOn = Arg<DateTime?>(p, "ModifiedOn");
                    count++;
                }
                foreach (TrainingVersion version in versions.Where(v => v.TrainingId == training.InternalId && v.Status == from))
                {
                    version.Status = to;
                    version.LastModifiedBy = Arg<string>(p, "ModifiedBy");
                    version.LastModifiedOn = Arg<DateTime?>(p, "ModifiedOn");
                    count++;
                }
            }
            return Changed(em, count);
        }

        /// <summary>Each active training's version in use becomes its active version in state Active, the latest such if several (none: null).</summary>
        private static IEnumerable UpdateAllTrainingsVersionInUse(EntityManager em, IDictionary<string, object> p)
        {
            // Sorted newest EffectiveFrom first, so FirstOrDefault below picks the latest
            // qualifying version of each training.
            List<TrainingVersion> inUse = Rows<TrainingVersion>(em).Where(v => v.Status == Active && v.InstanceState == (int)InstanceStateTypes.Active)
                .OrderByDescending(v => v.EffectiveFrom).ToList();
            int count = 0;
            foreach (Training training in Rows<Training>(em).Where(t => t.Status == Active))
            {
                // No qualifying version gives null, which clears VersionInUseId; unchanged
                // trainings are skipped and not counted.
                Guid? version = inUse.Where(v => v.TrainingId == training.InternalId).Select(v => (Guid?)v.InternalId).FirstOrDefault();
                if (training.VersionInUseId == version) continue;
                training.VersionInUseId = version;
                training.LastModifiedBy = Arg<string>(p, "ModifiedBy");
                training.LastModifiedOn = Arg<DateTime?>(p, "ModifiedOn");
                count++;
            }
            return Changed(em, count);
        }

        /// <summary>
        /// The employees' trainings of the curriculum of the entity (@EntityType 0 Curriculum, 1 CurriculumVersion,
        /// 2 RelCurriculumVersionTraining, 3 RelEmployeeCurriculum: then only that employee) follow the
        /// curriculum's version in effect: an active binding assignment of an active curriculum references it
        /// on each of that version's trainings; every other training loses the reference and is deleted
        /// (Status Deleted) when no curriculum references it any more. Changed rows carry @dwMessageId.
        /// </summary>
        private static IEnumerable UpdateRelEmployeeTrainingByCurriculum(EntityManager em, IDictionary<string, object> p)
        {
            // @EntityId is taken as the curriculum id itself for type 0, and for a missing type or
            // any type other than 1 to 3.
            Guid? id = Arg<Guid?>(p, "@EntityId");
            Guid? curriculumId = id;
            List<RelEmployeeCurriculum> assignments = Rows<RelEmployeeCurriculum>(em);
            switch (Arg<int?>(p, "@EntityType"))
            {
                // A version or version-training link resolves to its curriculum; an unknown id
                // gives null, and the procedure then ends with a count of 0.
                case 1: curriculumId = Rows<CurriculumVersion>(em).Where(v => v.InternalId == id).Select(v => (Guid?)v.CurriculumId).FirstOrDefault(); break;
                case 2: curriculumId = Rows<RelCurriculumVersionTraining>(em).Where(r => r.InternalId == id)
                    .Join(Rows<CurriculumVersion>(em), r => r.CurriculumVersionId, v => v.InternalId, (r, v) => (Guid?)v.CurriculumId).FirstOrDefault(); break;
                // For type 3 the assignment list shrinks to that one row, so only that employee is
                // processed; the id is the assignment's InternalId, not the employee's.
                case 3: assignments = assignments.Where(a => a.InternalId == id).ToList(); curriculumId = assignments.Select(a => a.CurriculumId).FirstOrDefault(); break;
            }
            Curriculum curriculum = Rows<Curriculum>(em).FirstOrDefault(c => c.InternalId == curriculumId);
            // No curriculum: nothing has changed, but Changed still saves and reports 0.
            if (curriculum == null) return Changed(em, 0);

            // The date in effect comes from SysConfig, not from a parameter as in the other Update
            // procedures.
            DateTime now = SysConfig.GetCurrentDate(em);
            Guid? versionId = Rows<CurriculumVersion>(em).Where(v => v.Status == Active && v.CurriculumId == curriculum.InternalId && v.EffectiveFrom <= now && now <= v.EffectiveTo)
                .Select(v => (Guid?)v.InternalId).FirstOrDefault();
            // A null versionId gives an empty list, so every employee loses its references to this
            // curriculum.
            List<Guid?> trainings = Rows<RelCurriculumVersionTraining>(em).Where(r => r.Status == Active && versionId != null && r.CurriculumVersionId == versionId).Select(r => r.TrainingId).Distinct().ToList();
            List<Curriculum> curricula = Rows<Curriculum>(em);
            // Only active rows linked to some curriculum are reconciled; rows created below are
            // appended, so a later assignment of the same employee sees them.
            List<RelEmployeeTraining> rows = Rows<RelEmployeeTraining>(em).Where(r => r.Status == Active && r.CurriculumId != null).ToList();
            // References are stored as Guid text in a list where each id ends with a semicolon,
            // such as "a;b;", and are compared case-insensitively.
            string key = curriculum.InternalId.ToString();
            int count = 0;
            foreach (RelEmployeeCurriculum assignment in assignments.Where(a => a.CurriculumId == curriculum.InternalId))
            {
                // An inactive or non-binding assignment, or an inactive curriculum, requires
                // nothing, which removes this curriculum from the employee's rows.
                bool binding = assignment.Status == Active && assignment.IsBinding && curriculum.Status == Active;
                List<Guid?> required = binding ? trainings : new List<Guid?>();
                // A row is created only when the employee has no active row for the training from
                // any curriculum; an existing row is reused and only gains the reference below.
                foreach (Guid? training in required.Where(t => !rows.Any(r => r.EmployeeId == assignment.EmployeeId && r.TrainingId == t)))
                {
                    RelEmployeeTraining row = em.CreateEntity<RelEmployeeTraining>();
                    row.InternalId = Guid.NewGuid();
                    row.EmployeeId = assignment.EmployeeId;
                    row.TrainingId = training;
                    row.CurriculumId = curriculum.InternalId;
                    // Starts without references; the loop below adds this curriculum's key, so the
                    // new row is also counted as changed.
                    row.ReferencedCurriculumIds = string.Empty;
                    row.ManualNextAttendance = Defines.EmptyDate;
                    row.ToBeDoneDate = Defines.EmptyDate;
                    row.Status = Active;
                    row.EntityAspect.AddToManager();
                    rows.Add(row);
                }
                // Goes over the employee's rows from all curricula, adding the key where the
                // training is required and removing it where it is not.
                foreach (RelEmployeeTraining row in rows.Where(r => r.EmployeeId == assignment.EmployeeId))
                {
                    List<string> ids = (row.ReferencedCurriculumIds ?? string.Empty).Split(';').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
                    bool referenced = ids.Contains(key, StringComparer.OrdinalIgnoreCase);
                    bool wanted = required.Contains(row.TrainingId);
                    // Rows that already agree are left untouched and not counted.
                    if (referenced == wanted) continue;
                    if (wanted) ids.Add(key);
                    else ids.RemoveAll(s => s.Equals(key, StringComparison.OrdinalIgnoreCase));
                    // Rebuilt with a semicolon after each id; the names follow the same order, and
                    // an id without a matching curriculum adds no name.
                    row.ReferencedCurriculumIds = string.Concat(ids.Select(s => s + ";"));
                    row.ReferencedCurriculumNames = string.Concat(ids.Select(s => curricula.Where(c => c.InternalId.ToString().Equals(s, StringComparison.OrdinalIgnoreCase)).Select(c => c.Name + ";").FirstOrDefault()));
                    row.dwMessageId = Arg<Guid?>(p, "@dwMessageId");
                    // A row left with no reference is marked Deleted but is still counted as
                    // changed.
                    if (ids.Count == 0) row.Status = (int)BaseEntity.EntityStatus.Deleted;
                    count++;
                }
            }
            return Changed(em, count);
        }

        /// <summary>The active permissions on the entity are deleted (Status Deleted); gives them back.</summary>
        private static IEnumerable DeleteUserPermissionsByEntityId(EntityManager em, IDictionary<string, object> p)
        {
            // These keys are lower-case (entityId, modifiedBy, modifiedOn), unlike those of the
            // other procedures.
            Guid? entityId = Arg<Guid?>(p, "entityId");
            List<AppUserPermission> permissions = Rows<AppUserPermission>(em).Where(a => a.Status == Active && a.EntityId == entityId).ToList();
            foreach (AppUserPermission permission in permissions)
            {
                permission.Status = (int)BaseEntity.EntityStatus.Deleted;
                permission.LastModifiedBy = Arg<string>(p, "modifiedBy");
                permission.LastModifiedOn = Arg<DateTime?>(p, "modifiedOn");
            }
            // Changed is called only to save; the result row it builds is discarded, and the
            // changed permissions are returned instead.
            Changed(em, permissions.Count);
            return permissions;
        }

        /// <summary>The queued message @messageId takes the state @state (dwMessage.SetMessageStateBySP).</summary>
        private static IEnumerable UpdateMessageState(EntityManager em, IDictionary<string, object> p)
        {
            // An id without a matching row gives a count of 0, and the save still runs.
            List<dwMessage> messages = Rows<dwMessage>(em).Where(m => m.InternalId == Arg<Guid>(p, "@messageId")).ToList();
            messages.ForEach(m => m.State = Arg<int>(p, "@state"));
            return Changed(em, messages.Count);
        }
    }
}
