/*
 * Reconciles an employee's training rows with curricula when a curriculum or an
 * employee-curriculum link changes. DoExecute runs Process once and, if it fails, hands this
 * message as its IRetryable to a SimpleRetryer; Attempt reruns Process and Recover records that
 * the message was ignored. Process loads the changed entity, decides for each employee and
 * curriculum whether the curriculum's trainings are to be added or removed, and passes that
 * decision to ExecuteRelEmployeeCurriculum. That method creates missing RelEmployeeTraining rows
 * or edits their ';'-separated curriculum id and name lists, and uses
 * UpdateOrDeleteRelEmployeeTraining to drop a curriculum reference and delete rows left with none.
 * Every query reads with QueryStrategy.Normal in synchronous mode and DataSourceOnly otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Core;
using DordaDor.Core.Retryer;
using DordaDor.ThirdParty.Aspose.Words;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.ThirdParty.IdeaBlade.Linq;
using IdeaBlade.EntityModel;
using DModel = DomainModel;
using DordaDor.SkillCon;

namespace DomainModel.MessageTypes
{
    /// <summary>
    /// Marked serializable, so m_EmployeeId is part of the serialized state together with the base
    /// message fields.
    /// </summary>
    [Serializable]
    public class UpdateRelEmployeeTrainings : BaseEntityMessageExecutable, IRetryable
    {
        /// <summary>
        /// Optional employee restriction. Guid.Empty makes a Curriculum message apply to every
        /// active link of that curriculum. Any other value limits the message to that one active
        /// employee, and that employee's references to the curriculum are then removed.
        /// </summary>
        private Guid m_EmployeeId = Guid.Empty;

        public UpdateRelEmployeeTrainings(string userName, DateTime timeStamp, Guid entityId, string entityType, 
                                            string entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId, 
                                            Guid employeeId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {
            this.m_EmployeeId = employeeId;
        }

        /// <summary>
        /// Overload without an employee. It passes Guid.Empty, so a Curriculum message covers all
        /// linked employees.
        /// </summary>
        public UpdateRelEmployeeTrainings(string userName, DateTime timeStamp, Guid entityId, string entityType, 
                                            string entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId)
            : this(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId, Guid.Empty)
        {
        }

        /// <summary>
        /// Returns the runtime class name, so a derived type would report its own name.
        /// </summary>
        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), this.EntityId, this.EntityType);
        }

        /// <summary>
        /// Runs Process once, and the retryer takes over only if that returns false. In synchronous
        /// mode failures surface as exceptions and nothing is committed here. Otherwise failures
        /// are recorded through AppendErrorInfo, and CommitAndCleanup runs in the finally block
        /// whatever the outcome.
        /// </summary>
        protected override void DoExecute()
        {
            string errorInfo = string.Empty;
            DomainModelEntityManager dem = this.DomainEntityManager;
            // This helper manager wraps the message's entity manager and is handed to
            // CommitAndCleanup in the finally block.
            AppHelperEntityManager aem = new AppHelperEntityManager(dem);
            try
            {
                if (this.Process(out errorInfo) == true)
                {
                    return;
                }

                // The retryer receives this object as its IRetryable, so Attempt and Recover below
                // define what a retry does.
                SimpleRetryer retryer = new SimpleRetryer(this, 5, 2000, 2000);

                // A failed retry becomes a MessageException only in synchronous mode, and only
                // when the retryer supplied an error text. If the text is empty, nothing is
                // recorded and the method returns quietly.
                if (retryer.Perform() == false)
                {
                    if (string.IsNullOrEmpty(retryer.RetryerErrorMessage) == false)
                    {
                        this.AppendErrorInfo(retryer.RetryerErrorMessage);
                        if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                        {
                            throw new MessageException(retryer.RetryerErrorMessage);
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // Synchronous callers get the original exception. Other runs turn it into error
                // info, so the finally block can still commit.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                string sError = Utils.ConstructErrorInfo(ex);
                if (string.IsNullOrEmpty(sError) == false)
                {
                    this.AppendErrorInfo(sError);
                }
            }
            finally
            {
                // Asynchronous runs commit whatever Process changed, even after a failure that was
                // only recorded as error info.
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    CommitAndCleanup(aem);
                }
                aem = null;
            }
        }

        #region IRetryable Members
        /// <summary>
        /// Retry step that reruns all of Process. Its error text is discarded because Process has
        /// already appended it to the error info.
        /// </summary>
        public bool Attempt()
        {
            string sDummy;
            return this.Process(out sDummy);
        }

        /// <summary>
        /// Records that this message was ignored, naming its type name, entity type and entity id.
        /// </summary>
        public void Recover()
        {
            string sError = string.Format("Message[{0}] ignored. EntityType [{1}] of Guid [{2}].", this.TypeName, this.EntityType, this.EntityId);
            this.AppendErrorInfo(sError);
        }

        #endregion

        /// <summary>
        /// Dispatches on EntityType. Curriculum and RelEmployeeCurriculum are handled, and any
        /// other type returns true without changes. Returns false when the target entity or the
        /// requested employee cannot be found, or when a non-synchronous run catches an exception.
        /// Each failure appends its reason to the error info.
        /// </summary>
        private bool Process(out string errorInfo)
        {
            errorInfo = string.Empty;

            DomainModelEntityManager dem = this.DomainEntityManager;
            AppHelperEntityManager aem = new AppHelperEntityManager(dem);
            try
            {
                Guid entId = this.EntityId;
                // The curriculum is looked up by id regardless of status, so a deactivated
                // curriculum is still processed.
                if (this.EntityType.Equals(typeof(Curriculum).Name))
                {
                    Curriculum ent = dem.GetQuery<Curriculum>()
                        .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                        .FirstOrDefault(e => entId.Equals(e.InternalId));
                    if (ent == null)
                    {
                        errorInfo = string.Format("Cannot get Entity by Guid [{0}]. ErrorSource[{1}]", entId, this.TypeName);
                        this.AppendErrorInfo(errorInfo);
                        return false;
                    }
                    Employee empTT = null;
                    // With an employee id, only an active employee is accepted. A missing or
                    // inactive employee fails the message.
                    if (m_EmployeeId.Equals(Guid.Empty) == false)
                    {
                        empTT = dem.GetQuery<Employee>()
                            .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                            .FirstOrDefault(e => e.Status == (int)BaseEntity.EntityStatus.Active && e.InternalId.Equals(this.m_EmployeeId));
                        if (BaseEntity.IsNullEntity(empTT) == true)
                        {
                            errorInfo = string.Format("Cannot get Employee by Guid [{0}]", this.m_EmployeeId);
                            this.AppendErrorInfo(errorInfo);
                            return false;
                        }
                    }
                    // No employee was given, so every active link to this curriculum is
                    // re-evaluated with the employee taken from that link.
                    if (BaseEntity.IsNullEntity(empTT) == true)
                    {
                        List<RelEmployeeCurriculum> recs = dem.GetQuery<RelEmployeeCurriculum>()
                            .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                            .Where(rec => rec.Status == (int)BaseEntity.EntityStatus.Active)
                            .Where(rec => rec.Curriculum.InternalId.Equals(ent.InternalId))
                            .ToList();
                        foreach (RelEmployeeCurriculum rec in recs)
                        {
                            Employee emp = rec.Employee;
                            // The curriculum is loaded again with Status Active, so an inactive
                            // curriculum yields null and ExecuteRelEmployeeCurriculum skips the
                            // link.
                            Curriculum cur = dem.GetQuery<Curriculum>()
                                .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                                .FirstOrDefault(c => c.Status == (int)BaseEntity.EntityStatus.Active && c.InternalId.Equals(rec.Curriculum.InternalId));
                            // The links are already filtered to Status Active, so only IsBinding
                            // decides here.
                            bool bToCreate = (rec.Status == (int)BaseEntity.EntityStatus.Active && rec.IsBinding == true);
                            ExecuteRelEmployeeCurriculum(dem, emp, cur, bToCreate);
                        }

                    }
                    else
                    {
                        // A single named employee always gets bToCreate false. This curriculum's
                        // reference is therefore removed from that employee's trainings, and rows
                        // left without curricula are deleted.
                        ExecuteRelEmployeeCurriculum(dem, empTT, ent, false);
                    }
                }
                else if (this.EntityType.Equals(typeof(RelEmployeeCurriculum).Name))
                {
                    RelEmployeeCurriculum ent = dem.GetQuery<RelEmployeeCurriculum>()
                        .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                        .FirstOrDefault(e => entId.Equals(e.InternalId));
                    if (ent == null)
                    {
                        errorInfo = string.Format("Cannot get Entity by Guid [{0}]. ErrorSource[{1}]", entId, this.TypeName);
                        this.AppendErrorInfo(errorInfo);
                        return false;
                    }
                    // Unlike the Curriculum branch, the curriculum is read here without a status
                    // filter. The add-or-remove decision therefore rests only on the link.
                    Employee emp = ent.Employee;
                    Curriculum cur = dem.GetQuery<Curriculum>()
                        .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                        .FirstOrDefault(c => c.InternalId.Equals(ent.Curriculum.InternalId));
                    // Example: an active, binding link adds the curriculum's trainings, while an
                    // inactive or non-binding link removes them.
                    bool bToCreate = (ent.Status == (int)BaseEntity.EntityStatus.Active && ent.IsBinding == true);
                    ExecuteRelEmployeeCurriculum(dem, emp, cur, bToCreate);
                }
                // Also reached when EntityType matches neither branch.
                return true;
            }
            catch (Exception ex)
            {
                // Synchronous runs let the exception reach DoExecute, which rethrows it as well.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                string sError = Utils.ConstructErrorInfo(ex);
                if (string.IsNullOrEmpty(sError) == false)
                {
                    this.AppendErrorInfo(sError);
                }
            }
            return false;
        }

        /// <summary>
        /// Brings one employee's trainings in line with one curriculum. When bToCreate is true, the
        /// target set is the trainings of the curriculum version active on the system date. Without
        /// such a version the set is empty, so every reference to the curriculum is removed. When
        /// bToCreate is false, every reference is removed. A null employee or curriculum makes the
        /// call a no-op.
        /// </summary>
        private void ExecuteRelEmployeeCurriculum(EntityManager em, Employee emp, Curriculum cur, bool bToCreate)
        {
            if (BaseEntity.IsNullEntity(emp))
            {
                return;
            }
            if (BaseEntity.IsNullEntity(cur))
            {
                return;
            }
            // Uses the configured system date. Both EffectiveFrom and EffectiveTo are inclusive,
            // and if several versions match, the first one returned is used.
            DateTime current = SysConfig.GetCurrentDate(em);
            CurriculumVersion currVersion = em.GetQuery<CurriculumVersion>()
                .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                .Where(cv => cv.Status == (int)BaseEntity.EntityStatus.Active)
                .Where(cv => cv.Curriculum.InternalId.Equals(cur.InternalId))
                .Where(cv => current >= cv.EffectiveFrom && current <= cv.EffectiveTo)
                .ToList()
                .FirstOrDefault();
            // Lower-cased for the substring match below, which finds the id inside a stored list
            // such as 'a;b;' regardless of letter case.
            string sCurrId = cur.InternalId.ToString().ToLower();
            string sCurrName = cur.Name;
            // Existing active rows of this employee whose curriculum id list already mentions this
            // curriculum.
            List<RelEmployeeTraining> rets = em.GetQuery<RelEmployeeTraining>()
                .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                .Where(ret => ret.Status == (int)BaseEntity.EntityStatus.Active)
                .Where(ret => ret.Curriculum != null)
                .Where(ret => ret.Employee.InternalId.Equals(emp.InternalId))
                .Where(ret => ret.ReferencedCurriculumIds.ToLower().Contains(sCurrId))
                .ToList();
            if (bToCreate)
            {
                List<Training> trngs = new List<Training>();
                if (BaseEntity.IsNullEntity(currVersion) == false)
                {
                    trngs = em.GetQuery<RelCurriculumVersionTraining>()
                        .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                        .Where(rcvt => rcvt.Status == (int)BaseEntity.EntityStatus.Active)
                        .Where(rcvt => rcvt.CurriculumVersion.InternalId.Equals(currVersion.InternalId))
                        .ToList()
                        .Select( rcvt => rcvt.Training ).ToList();
                }
                // A row that references this curriculum but whose training is no longer in the
                // version loses the reference, or is deleted if that was its only reference.
                foreach (RelEmployeeTraining et in rets)
                {
                    Training trng = trngs.FirstOrDefault(t => t.InternalId.Equals(et.Training.InternalId));
                    if (BaseEntity.IsNullEntity(trng))
                    {
                        this.UpdateOrDeleteRelEmployeeTraining(em, et, cur);
                    }
                }
                foreach (Training trng in trngs)
                {
                    // Looks for any active row of this employee for the training, whichever
                    // curriculum created it. One row is thus shared by all curricula that include
                    // the training.
                    RelEmployeeTraining et = em.GetQuery<RelEmployeeTraining>()
                        .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                        .Where(ret => ret.Status == (int)BaseEntity.EntityStatus.Active && ret.Curriculum != null &&
                                        ret.Employee.InternalId.Equals(emp.InternalId) &&
                                        ret.Training.InternalId.Equals(trng.InternalId))
                        .ToList().FirstOrDefault();
                    if (BaseEntity.IsNullEntity(et))
                    {
                        // A new row gets empty dates and an id and name list holding only this
                        // curriculum.
                        et = RelEmployeeTraining.Create(em, emp, trng, cur, Defines.EmptyDate, Defines.EmptyDate);
                        et.ReferencedCurriculumIds = cur.InternalId.ToString();
                        et.ReferencedCurriculumNames = cur.Name;
                    }
                    else
                    {
                        // Example: stored ids 'A; B;' and new curriculum C become 'A;B;C;'. If C
                        // is already listed (compared case-insensitively), the list is only
                        // normalized. Every entry must parse as a Guid.
                        string sUUIDs = et.ReferencedCurriculumIds;
                        string[] strs = sUUIDs.Split(';');
                        List<string> uuids = strs.Select(s => s.Trim()).ToList();
                        uuids.RemoveAll(s => string.IsNullOrEmpty(s));
                        if (uuids.Contains(cur.InternalId.ToString(), StringComparer.OrdinalIgnoreCase) == false)
                        {
                            uuids.Add(cur.InternalId.ToString());
                        }
                        Guid[] arrUuids = uuids.Select(s => new Guid(s)).ToArray();
                        // Names are rebuilt from the curricula found, in query order. They need
                        // not match the order of the ids, and an id with no matching curriculum
                        // contributes no name.
                        List<Curriculum> curs = em.GetQuery<Curriculum>()
                            .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                            .WhereIn(c => c.InternalId, arrUuids)
                            .ToList();
                        // get both Id and Name updated
                        string s1 = string.Empty;
                        foreach (string s in uuids)
                        {
                            s1 = string.Format("{0}{1};", s1, s);
                        }
                        et.ReferencedCurriculumIds = s1;
                        s1 = string.Empty;
                        foreach (Curriculum c in curs)
                        {
                            s1 = string.Format("{0}{1};", s1, c.Name);
                        }
                        et.ReferencedCurriculumNames = s1;
                    }
                }
            }
            else
            {
                foreach (RelEmployeeTraining et in rets)
                {
                    this.UpdateOrDeleteRelEmployeeTraining(em, et, cur);
                }
            }
        }

        /// <summary>
        /// Removes one curriculum from a row's ';'-separated id list, comparing case-insensitively
        /// and dropping blank entries. Example: removing B from 'A;B;' leaves 'A;', with names
        /// rebuilt from curriculum A. Removing B from 'B;' leaves nothing, so the row is deleted
        /// through its EntityAspect. The remaining entries must parse as Guids.
        /// </summary>
        private void UpdateOrDeleteRelEmployeeTraining(EntityManager em, RelEmployeeTraining et, Curriculum curr)
        {
            string sCurrId = curr.InternalId.ToString();
            string sUUIDs = et.ReferencedCurriculumIds;
            string[] strs = sUUIDs.Split(';');
            List<string> uuuids = strs.Select(s => s.Trim()).ToList();
            uuuids.RemoveAll(s => string.IsNullOrEmpty(s) || s.Equals(sCurrId, StringComparison.OrdinalIgnoreCase));
            Guid[] arruuids = uuuids.Select(s => new Guid(s)).ToArray();
            // The query runs even when no ids remain, but its result is used only when some do.
            List<Curriculum> curs = em.GetQuery<Curriculum>()
                .With((this.ExecutionStrategy == MessageExecutionStrategy.Synchronous ? QueryStrategy.Normal : QueryStrategy.DataSourceOnly))
                .WhereIn(c => c.InternalId, arruuids)
                .ToList();
            if (uuuids.Count > 0)
            {
                string s1 = string.Empty;
                foreach (string s in uuuids)
                {
                    s1 = string.Format("{0}{1};", s1, s);
                }
                et.ReferencedCurriculumIds = s1;
                s1 = string.Empty;
                foreach (Curriculum c in curs)
                {
                    s1 = string.Format("{0}{1};", s1, c.Name);
                }
                et.ReferencedCurriculumNames = s1;
            }
            else
            {
                et.EntityAspect.Delete();
            }
        }
    }
}
