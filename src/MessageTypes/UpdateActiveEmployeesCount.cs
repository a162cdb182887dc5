/*
 * Recomputes the number of active employments and stores it, encrypted, as the value of the
 * active-employees-count system configuration entry. DoExecute does the work directly. The
 * IRetryable members exist, but GetEntity always returns true, so Attempt always succeeds. Errors
 * are rethrown in synchronous mode and appended to the error info otherwise, and only
 * non-synchronous runs commit in finally.
 */
using System;
using DordaDor.Core;
using DordaDor.Core.Retryer;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;

namespace DomainModel.MessageTypes
{
    [Serializable]
    public class UpdateActiveEmployeesCount : BaseEntityMessageExecutable, IRetryable
    {
        /// <summary>
        /// Holds the count computed by the last DoExecute; it stays 0 on a new message, or when
        /// counting throws before the assignment.
        /// </summary>
        public Int32 Result { get; private set; }

        public UpdateActiveEmployeesCount(String userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId)
            :base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {   }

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

                // The count is encrypted as its Int32.ToString text, so a count of 42 is stored as
                // the encrypted form of "42".
                Result = Employment.GetActiveEmploymentsCount(entMgr);
                String countS = Result.ToString();

                //  Encrypt
                DordaDor.Core.Security.DefaultEncryptor defaultEncryptor = new DordaDor.Core.Security.DefaultEncryptor();
                // The key and IV are read through the same entity manager; a failure there lands
                // in the catch blocks before the config value is changed.
                string encrypted = defaultEncryptor.GetEncrypted(
                        countS, 
                        Security.EncryptionKeysHolder.GetKey(entMgr), 
                        Security.EncryptionKeysHolder.GetIV(entMgr) 
                    );

                SysConfig cfg = SysConfig.GetActiveEmployeesCountConfig(entMgr);
                // Only the config entity is changed here; in non-synchronous mode finally passes
                // the change on to CommitAndCleanup.
                cfg.Value = encrypted;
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
        /// This message needs no entity, so the lookup always reports success.
        /// </summary>
        private bool GetEntity()
        {
            return true;
        }

        private void RecoverGetEntity()
        {
            string errorMsg = string.Format("[{0}] ignored. Cannot get Entity by Guid [{1}] at this time point.", this.TypeName, this.EntityId);
            this.AppendErrorInfo(errorMsg);
        }
        #endregion
    } // public class UpdateActiveEmployeesCount : BaseEntityMessageExecutable, IRetryable
}
