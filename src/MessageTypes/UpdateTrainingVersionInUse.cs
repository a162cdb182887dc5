/*
 * Sets or clears a training's version in use according to the instance state of one training
 * version. DoExecute loads the TrainingVersion matching EntityId with an active status. If it is
 * missing, it runs a SimpleRetryer that uses this object as its IRetryable: Attempt reruns the
 * lookup and Recover records an error. For an Active version, the training's other active versions
 * become Dormant and the training points to this version. For any other state, the pointer is
 * cleared if it refers to this version. Errors are rethrown only under Synchronous execution, and
 * only non-synchronous runs commit through CommitAndCleanup.
 */
using System;
using System.Linq;
using DordaDor;
using DordaDor.Core;
using DordaDor.Core.DomainEntity;
using DordaDor.Core.Retryer;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using DomainModel;
using IdeaBlade.EntityModel;

namespace DomainModel.MessageTypes
{
    [Serializable]
    public class UpdateTrainingVersionInUse : BaseEntityMessageExecutable, IRetryable
    {
        /// <summary>
        /// Not serialized with the message, so it is reloaded by GetEntity each time the message
        /// executes.
        /// </summary>
        [NonSerialized]
        TrainingVersion m_TrainingVersion;

        public UpdateTrainingVersionInUse(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        { }

        #region Common

        public override string GetTypeName()
        {
            return GetType().Name;
        }

        public override string ToString()
        {
            return String.Format("{0}, {1}, {2}", base.ToString(), base.EntityId, base.EntityType);
        }

        #endregion // Common

        #region Execution

        protected override void DoExecute()
        {
            var eventDescription = String.Empty;
            var em = this.DomainEntityManager;
            var bem = new AppHelperEntityManager(em);
            try
            {
                // The boolean result is ignored here; the null check on the field below decides
                // whether to retry.
                this.GetEntity();

                if (BaseEntity.IsNullEntity(this.m_TrainingVersion))
                {
                    // should not happen but if it still happens
                    // we invoke retryer to get entity again anyway!
                    var retryer = new SimpleRetryer(this, maxNumberRetry: 5, retryWaitTime: 2000, waitTimeIncrement: 2000);
                    var hasEntity = retryer.Perform();
                    // Checks the retryer's result and the field, which Attempt refills on each
                    // try.
                    if (!hasEntity ||
                        BaseEntity.IsNullEntity(this.m_TrainingVersion))
                    {
                        // If the retryer leaves no error message, the method returns silently,
                        // recording nothing and throwing nothing even in synchronous mode.
                        if (!string.IsNullOrEmpty(retryer.RetryerErrorMessage))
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

                // InstanceState is stored as an integer; only Active sets the version in use, and
                // every other state clears it.
                var currentTV_InstanceState = (InstanceStateTypes)this.m_TrainingVersion.InstanceState;
                switch (currentTV_InstanceState)
                {
                    case InstanceStateTypes.Active:
                        this.SetVersionInUse(em);
                        break;
                    default:
                        this.ClearVersionInUse();
                        break;
                }
            }
            catch (EntityManagerSaveException ex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                eventDescription = Utils.ConstructErrorInfo(ex);
                if (!String.IsNullOrEmpty(eventDescription))
                {
                    this.AppendErrorInfo(eventDescription);
                }
            }
            catch (EntityServerException ex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                eventDescription = Utils.ConstructErrorInfo(ex);
                if (!String.IsNullOrEmpty(eventDescription))
                {
                    this.AppendErrorInfo(eventDescription);
                }
            }
            catch (Exception ex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                eventDescription = Utils.ConstructErrorInfo(ex);
                if (!String.IsNullOrEmpty(eventDescription))
                {
                    this.AppendErrorInfo(eventDescription);
                }
            }
            finally
            {
                // Synchronous execution does not commit here, so the changes made above stay
                // pending in the entity manager.
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    this.CommitAndCleanup(bem);
                }

                bem = null;
            }
        }

        #endregion // Execution

        // performs an attempt to get the entity; if not successful,
        // the retryer will invoke Recover
        public bool Attempt()
        {
            // Besides its result, this call refreshes m_TrainingVersion, which DoExecute reads
            // after Perform returns.
            var retGetEntity = this.GetEntity();

            return retGetEntity;
        }
        // an attempt method which is automatically called by Retryer when attempt fails -
        // a chance to recover the attempt
        public void Recover()
        {
            this.RecoverGetEntity();
        }


        private bool GetEntity()
        {
            var em = this.DomainEntityManager;
            // Matches only rows whose Status is Active, so a version with any other status counts
            // as not found.
            this.m_TrainingVersion = (from a in em.GetQuery<TrainingVersion>()
                                      where (a.InternalId.Equals(EntityId) && a.Status == (Int32)Status.Active)
                                      select a).FirstOrDefault();

            if (BaseEntity.IsNullEntity(this.m_TrainingVersion))
            {
                return false;
            }

            // A null or empty Version still logs a message, with nothing in the placeholder.
            base.AppendFormattedDescription("Found VersionInUse {0}...",
                                            String.IsNullOrEmpty(this.m_TrainingVersion.Version)
                                                ? ""
                                                : this.m_TrainingVersion.Version);

            return true;
        }

        private void RecoverGetEntity()
        {
            var message = String.Format("[{0}] ignored. Cannot get Entity by Guid [{1}] at this time point.",
                                        this.TypeName, this.EntityId);
            this.AppendErrorInfo(message);
        }


        private void SetVersionInUse(DomainModelEntityManager em)
        {
            var t = this.m_TrainingVersion.Training;
            var tId = t.InternalId;
            var tvId = this.m_TrainingVersion.InternalId;
            // Selects the training's other versions that are Active in both InstanceState and
            // Status, excluding this version so it is never made dormant itself.
            var tVersionToBeDeactivated = (from a in em.GetQuery<TrainingVersion>()
                                           where (a.Training.InternalId.Equals(tId) && a.InternalId.Equals(tvId) == false && a.InstanceState == (Int32)InstanceStateTypes.Active && a.Status == (Int32)Status.Active)
                                           select a).ToList();

            foreach (var tv in tVersionToBeDeactivated)
            {
                // Each displaced version is stamped with this message's username and timestamp
                // rather than the current time.
                tv.InstanceState = (Int32)InstanceStateTypes.Dormant;
                tv.StateChangedBy = base.Username;
                tv.StateChangedOn = base.Timestamp;
            }

            // Changes are only made in memory here; they are saved later by CommitAndCleanup in
            // non-synchronous mode.
            t.VersionInUse = this.m_TrainingVersion;

            // The training is labelled by ID, falling back to InternalId when ID is blank.
            base.AppendFormattedDescription("{0} Version In Use set to {1}",
                                            String.IsNullOrWhiteSpace(t.ID) ? t.InternalId.ToString() : t.ID,
                                            this.m_TrainingVersion);
        }

        private void ClearVersionInUse()
        {
            var t = this.m_TrainingVersion.Training;
            // Clears only when the training currently points at this exact version, so a pointer
            // to another version is left untouched.
            if (t.VersionInUse == this.m_TrainingVersion)
            {
                t.VersionInUse = null;
                base.AppendFormattedDescription("{0} Version In Use cleared.",
                                                String.IsNullOrWhiteSpace(t.ID) ? t.InternalId.ToString() : t.ID);
            }
        }
    }
}
