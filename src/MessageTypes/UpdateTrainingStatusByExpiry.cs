/*
 * A serializable message that sets a Training's status and its TrainingVersions' statuses to match
 * the Training's ExpiryDate. DoExecute loads the Training by EntityId, matching only Active or
 * Expired ones. When the Training is not yet found, it retries through SimpleRetryer with this
 * object as the IRetryable. It then compares the expiry date with the system date. A past expiry
 * moves the training and its Active versions to Expired. No expiry, or a future one, moves an
 * Expired training and its Expired versions back to Active. Non-synchronous runs record errors and
 * commit through CommitAndCleanup; synchronous runs rethrow and do not commit here.
 */
using System;
using System.Linq;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Server;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using DordaDor;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core.Logger;
using DordaDor.Core;
using DordaDor.Core.Rules;
using DordaDor.Core.Tasks;
using DordaDor.Core.Retryer;
using DordaDor.Core.CommitPerformer;
using DordaDor.SkillCon;

namespace DomainModel.MessageTypes
{
    [Serializable]
    public class UpdateTrainingStatusByExpiry : BaseEntityMessageExecutable, IRetryable
    {
        #region Variables

        /// <summary>
        /// Not serialized, so a deserialized message starts with no Training and DoExecute loads it
        /// again.
        /// </summary>
        [NonSerialized]
        private Training m_Training;

        #endregion

        #region Constructors

        public UpdateTrainingStatusByExpiry(string userName, DateTime timeStamp, Guid entityId, string entityType,
            string entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {
        }

        #endregion

        #region Overrides

        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        public override string ToString()
        {
            return String.Format("{0}, {1}, {2}", base.ToString(), base.EntityId, base.EntityType);
        }

        /// <summary>
        /// If ExpiryDate is earlier than today, update the training and its approved versions to Expired.
        /// If ExpiryDate is null or later than today, update an expired training and its expired versions to Approved.
        /// </summary>
        protected override void DoExecute()
        {
            string error = String.Empty;
            DomainModelEntityManager dataAccessor = this.DomainEntityManager;
            AppHelperEntityManager aem = new AppHelperEntityManager(dataAccessor);
            try
            {
                Guid entId = this.EntityId;
                // GetEntity fills m_Training as a side effect; its bool result is ignored here and
                // the null check below decides.
                GetEntity();
                if (BaseEntity.IsNullEntity(m_Training))
                {
                    //Retry with some delay to give the transition time to commit the training.
                    SimpleRetryer retryer = new SimpleRetryer(this, 5, 2000, 2000);
                    if (!retryer.Perform() || BaseEntity.IsNullEntity(m_Training))
                    {
                        if (!String.IsNullOrEmpty(retryer.RetryerErrorMessage))
                        {
                            this.AppendErrorInfo(retryer.RetryerErrorMessage);
                            // Only a synchronous caller gets an exception; other runs keep the
                            // error in the message's error info. An empty RetryerErrorMessage
                            // returns silently in either mode.
                            if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                            {
                                throw new MessageException(retryer.RetryerErrorMessage);
                            }
                        }
                        // This early return still runs the finally block, so a non-synchronous run
                        // commits and cleans up here too.
                        return;
                    }
                }
                // Dates come from the system's configured current date, not the machine clock, and
                // only .Date is compared, so time of day is ignored.
                DateTime nowDate = SysConfig.GetCurrentDate(dataAccessor);

                if (m_Training.ExpiryDate != null)
                {
                    // Strictly earlier only. With today as the 10th: an expiry on the 9th gives
                    // Expired, an expiry on the 10th changes nothing because neither block
                    // matches, and an expiry on the 11th restores.
                    if (m_Training.ExpiryDate.Value.Date < nowDate.Date)
                    {
                        m_Training.Status = (int)BaseEntity.EntityStatus.Expired;
                        // Only Active versions are expired; versions in any other status are left
                        // unchanged.
                        var trainingVersions = dataAccessor.GetQuery<TrainingVersion>().Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                            .Where(e => e.Training.InternalId == entId).ToList();
                        foreach (TrainingVersion tv in trainingVersions)
                        {
                            tv.Status = (int)BaseEntity.EntityStatus.Expired;
                        }
                    }
                }
                // The two conditions exclude each other, so a training is never expired and
                // restored in the same run.
                if (m_Training.ExpiryDate == null || (m_Training.ExpiryDate != null && m_Training.ExpiryDate.Value.Date > nowDate.Date))
                {
                    // Only an Expired training is changed; a training that is already Active keeps
                    // its status, but its Expired versions are still restored.
                    if (m_Training.Status == (int)BaseEntity.EntityStatus.Expired)
                    {
                        m_Training.Status = (int)BaseEntity.EntityStatus.Active;
                    }
                    var trainingVersions = dataAccessor.GetQuery<TrainingVersion>().Where(e => e.Status == (int)BaseEntity.EntityStatus.Expired)
                        .Where(e => e.Training.InternalId == entId).ToList();
                    foreach (TrainingVersion tv in trainingVersions)
                    {
                        tv.Status = (int)BaseEntity.EntityStatus.Active;
                    }
                }
            }
            catch (EntityManagerSaveException emppe)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    error = DordaDor.Core.Utils.ConstructErrorInfo(emppe);
                    if (!String.IsNullOrEmpty(error))
                    {
                        this.AppendErrorInfo(error);
                    }
                }
            }
            catch (EntityServerException emppe)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    error = DordaDor.Core.Utils.ConstructErrorInfo(emppe);
                    if (!String.IsNullOrEmpty(error))
                    {
                        this.AppendErrorInfo(error);
                    }
                }
            }
            catch (Exception e)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    error = DordaDor.Core.Utils.ConstructErrorInfo(e);
                    if (!String.IsNullOrEmpty(error))
                    {
                        this.AppendErrorInfo(error);
                    }
                }
            }
            finally
            {
                // Commits only for non-synchronous runs, and also after an error has been caught;
                // a synchronous run leaves its status edits uncommitted here.
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    CommitAndCleanup(aem);
                }
                aem = null;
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

        #endregion

        #region Private Methods
        private bool GetEntity()
        {
            Guid entId = this.EntityId;
            DomainModelEntityManager dataAccessor = this.DomainEntityManager;
            // Matches only Active or Expired Trainings, so a Training in another status counts as
            // missing and goes through the retry path.
            m_Training = dataAccessor.GetQuery<Training>().FirstOrDefault(e => e.InternalId.Equals(this.EntityId)
            && (e.Status == (int)BaseEntity.EntityStatus.Active || e.Status == (int)BaseEntity.EntityStatus.Expired));
            if (BaseEntity.IsNullEntity(m_Training))
            {
                return false;
            }
            return true;
        }

        private void RecoverGetEntity()
        {
            
            // Records that the message was skipped because its Training could not be found.
            string errorText = String.Format("[{0}] ignored. Cannot get Entity by Guid [{1}] at this time point.", this.TypeName, this.EntityId);
            this.AppendErrorInfo(errorText);
        }

        #endregion


    }
}
