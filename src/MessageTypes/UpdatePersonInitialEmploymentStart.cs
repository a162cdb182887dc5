/*
 * Recalculates a person's initial employment from all of their employments whenever the employment
 * named by EntityId is processed. GetEntity loads that employment into m_SourceEntity, and a
 * SimpleRetryer, given this object as its IRetryable, takes over when the first lookup finds
 * nothing. DoExecute then reads the person. It clears the initial-employment fields when no
 * employment remains, or sets them to the employment with the earliest EffectiveFrom. Errors are
 * rethrown when synchronous and appended to error info otherwise, and only non-synchronous runs
 * commit in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Common.Configuration.Settings;
using DordaDor.Core;
using DordaDor.Core.Retryer;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using DomainModel;
using IdeaBlade.EntityModel;

namespace DomainModel.MessageTypes
{
    [Serializable]
    public class UpdatePersonInitialEmploymentStart : BaseEntityMessageExecutable, IRetryable 
    {
        /// <summary>
        /// Employment loaded by GetEntity; it is NonSerialized, so it is null after deserialization
        /// until GetEntity runs again.
        /// </summary>
        [NonSerialized] private Employment m_SourceEntity;

        public Employment SourceEntity { get { return m_SourceEntity; } }

        public UpdatePersonInitialEmploymentStart(String userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId)
                :base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {}

        #region IMessage Members

        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        #endregion

        #region IMessageExecutable Members

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), base.EntityId, base.EntityType);
        }

        protected override void DoExecute()
        {
            String errorMsg = string.Empty;
            DomainModelEntityManager entMgr = this.DomainEntityManager;
            AppHelperEntityManager entMgrHelper = new AppHelperEntityManager(entMgr);
            try
            {
                Guid entId = this.EntityId;
                this.GetEntity();

                // IsNullEntity covers a missing employment. After the retry the field is checked
                // again, because Attempt refills it through GetEntity.
                if (BaseEntity.IsNullEntity(m_SourceEntity))
                {
                    SimpleRetryer retryer = new SimpleRetryer(this, 5, 2000, 2000);
                    bool ok = retryer.Perform();
                    if (!ok || BaseEntity.IsNullEntity(m_SourceEntity))
                    {
                        if (!string.IsNullOrEmpty(retryer.RetryerErrorMessage))
                        {
                            this.AppendErrorInfo(retryer.RetryerErrorMessage);
                            if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                                throw new MessageException(retryer.RetryerErrorMessage);
                        }
                        return;
                    }
                }

                Person person = SourceEntity.Person;
                // An employment without a person ends the message quietly, with no error info and
                // no change.
                if (person == null) 
                {
                    return;
                }


                IList<Employment> employments = person.GetAllEmployments(entMgr);
                
                // For a null or empty list, the initial employment id and start are cleared and
                // OnlyUpdatedByEmployment is set to true, the same flag that the update below
                // sets.
                if(employments == null || employments.FirstOrDefault() == null)
                {
                    person.InitialEmploymentId = null;
                    person.InitialEmploymentStart = null;
                    person.OnlyUpdatedByEmployment = true;
                    AppendFormattedDescription("Person {0} has no more Employment, InitialEmploymentStart Nullified.", person.FullName);
                    return;
                }

                // OrderBy sorts ascending: with employments starting at A and at a later B, the
                // first element is A's employment, and on equal dates the stable sort keeps the
                // order GetAllEmployments returned.
                IList<Employment> employmentsSortedByEffectiveFrom = 
                    employments.OrderBy<Employment,DateTime>(e=> e.EffectiveFrom)
                               .ToList();
                Employment actualEmploymentSortedByLatestStartDate = employmentsSortedByEffectiveFrom.FirstOrDefault();

                // The person is written only when the stored id or start is missing or differs
                // from the chosen employment, so a person already in step is left untouched and
                // gets no description line.
                if (person.InitialEmploymentId == null || person.InitialEmploymentStart == null
                    || person.InitialEmploymentId == null || !person.InitialEmploymentId.Equals(actualEmploymentSortedByLatestStartDate.InternalId)
                    || person.InitialEmploymentStart == null || !person.InitialEmploymentStart.Equals(actualEmploymentSortedByLatestStartDate.EffectiveFrom)
                    )
                {
                    person.InitialEmploymentId = actualEmploymentSortedByLatestStartDate.InternalId;
                    person.InitialEmploymentStart = actualEmploymentSortedByLatestStartDate.EffectiveFrom;
                    person.OnlyUpdatedByEmployment = true;
                    AppendFormattedDescription("Person {0} InitialEmploymentStart {1}", person.FullName, person.InitialEmploymentStart);
                }
            }
            catch (EntityManagerSaveException emsex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                    throw;

                errorMsg = Utils.ConstructErrorInfo(emsex);
                if (!string.IsNullOrEmpty(errorMsg))
                    this.AppendErrorInfo(errorMsg);
            }
            catch (EntityServerException eex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                    throw;

                errorMsg = Utils.ConstructErrorInfo(eex);
                if (!string.IsNullOrEmpty(errorMsg))
                    this.AppendErrorInfo(errorMsg);
            }
            catch (Exception ex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                    throw;

                errorMsg = Utils.ConstructErrorInfo(ex);
                if (!string.IsNullOrEmpty(errorMsg))
                    this.AppendErrorInfo(errorMsg);
            }
            finally
            {
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                    this.CommitAndCleanup(entMgrHelper);
            
                entMgrHelper = null;
            }
        }

        #endregion

        #region IRetryable Members

        public bool Attempt()
        {
            return GetEntity();
        }

        public void Recover()
        {
            RecoverGetEntity();
        }

        /// <summary>
        /// Returns false when the employment is absent, which is what sends DoExecute down the
        /// retry path.
        /// </summary>
        private bool GetEntity()
        {
            Guid entId = this.EntityId;
            DomainModelEntityManager entMgr = this.DomainEntityManager;
            m_SourceEntity =
                entMgr.GetQuery<Employment>()
                    .Where(e => e.InternalId.Equals(entId))
                    .FirstOrDefault();

            if (BaseEntity.IsNullEntity(m_SourceEntity))
            {
                return false;
            }
            return true;

        }

        private void RecoverGetEntity()
        {
            string errorMsg = string.Format("[{0}] ignored. Cannot get Entity by Guid [{1}] at this time point.", this.TypeName, this.EntityId);
            this.AppendErrorInfo(errorMsg);
        }
        #endregion
    } // public class UpdatePersonInitialEmploymentStart : BaseEntityMessageExecutable, IRetryable 
}
