/*
 * A serializable queued message that recomputes a person's last-supervisor-change marker from
 * their employments. DoExecute loads the source Employment by EntityId, falling back to
 * SimpleRetryer, which is handed this object's Attempt and Recover, when the first lookup fails.
 * It then walks the person's employments effective up to the current date, newest first, and finds
 * the oldest one in the latest unbroken run with the same supervisor.
 * LastSupervisorChangedEmploymentId and LastSupervisorChangedOn are set to that employment or
 * cleared when none qualifies. Synchronous runs rethrow failures, while other runs record them as
 * error info and commit in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using DordaDor.Core;
using DordaDor.Core.Retryer;
using DordaDor.ThirdParty;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.SkillCon;

namespace DomainModel.MessageTypes
{
    [Serializable]
    public class UpdatePersonLastSupervisorChanged : BaseEntityMessageExecutable, IRetryable
    {
        /// <summary>
        /// Excluded from serialization, so after the message is serialized this stays null until
        /// GetEntity runs again.
        /// </summary>
        [NonSerialized]
        private Employment m_SourceEntity;

        public Employment SourceEntity { get { return m_SourceEntity; } }

        public UpdatePersonLastSupervisorChanged(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
		{
		}

        public override string GetTypeName()
        {
            return GetType().Name;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), base.EntityId, base.EntityType);
        }

        #region DoExecute

        protected override void DoExecute()
        {
            DomainModelEntityManager em = DomainEntityManager;
            AppHelperEntityManager qem = new AppHelperEntityManager(em);

            try
            {
                if (!GetEntity())
                {
                    #region SimpleRetryer

                    // Passes this message as the retry target, so each retry goes through Attempt
                    // and Recover below.
                    SimpleRetryer rtr = new SimpleRetryer(this, 5, 2 * 1000, 2 * 1000);
                    // Gives up when retrying fails or still leaves no entity; an error is
                    // recorded, and thrown only in synchronous mode, only when the retryer
                    // supplied a message.
                    if (!rtr.Perform() || SourceEntity.IsNullEntity())
                    {
                        if (!string.IsNullOrEmpty(rtr.RetryerErrorMessage))
                        {
                            AppendErrorInfo(rtr.RetryerErrorMessage);
                            if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                                throw new MessageException(rtr.RetryerErrorMessage);
                        }
                        return;
                    }
                    #endregion
                }

                Person sourcePerson = SourceEntity.Person;
                // A missing Person ends the run without touching anything.
                if (sourcePerson == null) return;

                IList<Employment> emps = sourcePerson.GetAllEmployments(em);

                // With no employments at all, both markers are cleared unconditionally.
                if(emps == null || emps.FirstOrDefault() == null)
                {
                    sourcePerson.LastSupervisorChangedEmploymentId = default(Guid?);
                    sourcePerson.LastSupervisorChangedOn = default(DateTime?);

                    AppendFormattedDescription("Person {0} has no more Employment, LastSupervisorChangedOn Nullified.",
                        sourcePerson.FullName);

                    return;
                }

                Employment empSuperChanged = null;

                // Employments effective after this date are filtered out below, so future-dated
                // supervisor changes are not counted.
                DateTime currentDate = SysConfig.GetCurrentDate(em);

                //Get Employment with changed Supervisor
                List<Employment> orderedEmps = emps.Where(e => e.EffectiveFrom <= currentDate)
                                                .OrderByDescending(e => e.EffectiveFrom).ToList();
                // Going newest to oldest and skipping employments without a supervisor,
                // empSuperChanged moves back while the supervisor stays the same and stops at the
                // first different one. Example: Mar (A), Feb (A), Jan (B) yields Feb, the start of
                // the current run under A.
                foreach (Employment e in orderedEmps)
                {
                    if (e.Supervisor.IsNullEntity())
                        continue;

                    // The first employment with a supervisor is taken as-is, because
                    // empSuperChanged is still null at that point.
                    if (!empSuperChanged.IsNullEntity())
                    {
                        if (!e.Supervisor.InternalId.Equals(empSuperChanged.Supervisor.InternalId)) break;
                    }
                    empSuperChanged = e;
                }

                if(!empSuperChanged.IsNullEntity())
                {
                    // Writes only when the stored id and date differ from the found employment, so
                    // an unchanged person gets no assignment and no description entry.
                    if (!(sourcePerson.LastSupervisorChangedEmploymentId.HasValue
                        && sourcePerson.LastSupervisorChangedOn.HasValue
                        && sourcePerson.LastSupervisorChangedEmploymentId.Value.Equals(empSuperChanged.InternalId)
                        && sourcePerson.LastSupervisorChangedOn.Value.Equals(empSuperChanged.EffectiveFrom)))
                    {
                        sourcePerson.LastSupervisorChangedEmploymentId = empSuperChanged.InternalId;
                        sourcePerson.LastSupervisorChangedOn = empSuperChanged.EffectiveFrom;

                        AppendFormattedDescription("Person {0} LastSupervisorChangedOn {1}", sourcePerson.FullName, sourcePerson.LastSupervisorChangedOn);
                    }
                }
                else
                {
                    // Reached when no employment is effective yet or none has a supervisor; the
                    // markers are cleared only if one is still set.
                    if (sourcePerson.LastSupervisorChangedEmploymentId.HasValue
                        || sourcePerson.LastSupervisorChangedOn.HasValue)
                    {
                        sourcePerson.LastSupervisorChangedEmploymentId = default(Guid?);
                        sourcePerson.LastSupervisorChangedOn = default(DateTime?);

                        AppendFormattedDescription("Person {0} LastSupervisorChangedOn Nullified", sourcePerson.FullName);
                    }
                }

            }
            #region catch

            catch (EntityManagerSaveException exSave)
            {
                // Synchronous callers get the original exception; other runs log it as error info
                // and continue to the commit in finally.
                if (ExecutionStrategy == MessageExecutionStrategy.Synchronous) throw;

                string sErrMsg = Utils.ConstructErrorInfo(exSave);
                if (!string.IsNullOrEmpty(sErrMsg)) AppendErrorInfo(sErrMsg);
            }
            catch (EntityServerException exRemote)
            {
                if (ExecutionStrategy == MessageExecutionStrategy.Synchronous) throw;

                string sErrMsg = Utils.ConstructErrorInfo(exRemote);
                if (!string.IsNullOrEmpty(sErrMsg)) AppendErrorInfo(sErrMsg);
            }
            catch (Exception exp)
            {
                if (ExecutionStrategy == MessageExecutionStrategy.Synchronous) throw;

                string sErrMsg = Utils.ConstructErrorInfo(exp);
                if (!string.IsNullOrEmpty(sErrMsg)) AppendErrorInfo(sErrMsg);
            }
            #endregion
            finally
            {
                //Remote
                if (ExecutionStrategy != MessageExecutionStrategy.Synchronous) CommitAndCleanup(qem);
                qem = null;
            }

        }

        #endregion

        #region IRetryable

        /// <summary>
        /// Each retry re-queries the employment and succeeds once it exists.
        /// </summary>
        public bool Attempt()
        {
            return GetEntity();
        }

        /// <summary>
        /// Recovery only records that the entity could not be found, leaving SourceEntity unloaded.
        /// </summary>
        public void Recover()
        {
            RecoverGetEntity();
        }
        #endregion

        #region GetEntity

        /// <summary>
        /// Overwrites m_SourceEntity with the employment whose InternalId equals EntityId and
        /// returns whether one was found.
        /// </summary>
        private bool GetEntity()
        {
            Guid entId = EntityId;
            DomainModelEntityManager em = DomainEntityManager;

            m_SourceEntity = em.GetQuery<Employment>().Where(e => e.InternalId.Equals(entId)).FirstOrDefault();
            if (m_SourceEntity.IsNullEntity()) return false;

            return true;
        }

        private void RecoverGetEntity()
        {
            string info = string.Format("[{0}] ignored. Cannot get Entity by Guid [{1}] at this time point.", TypeName, EntityId);

            AppendErrorInfo(info);
        }
        #endregion
    }
}
