/*
 * Message that asks the entity manager to delete user permissions for one entity, passing
 * DeleteUserPermissionsByEntityId the message's EntityId, Username and Timestamp. Failures are
 * handled according to ExecutionStrategy: synchronous runs rethrow and commit nothing here. Other
 * strategies record the error text on the message and then commit through CommitAndCleanup in the
 * finally block.
 */
using System;
using IdeaBlade.EntityModel;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core;
using DordaDor.Core.MessageQueue;
using System.ServiceModel;
using DomainModel.MessageProcessing;


namespace DomainModel.MessageTypes
{
    [Serializable]
    public class DeletePermissionByOwnerEntity : BaseEntityMessageExecutable
    {
        #region Constructor

        public DeletePermissionByOwnerEntity(
            string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription,
            MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {  }

        #endregion

        #region Implements abstract methods

        public override string GetTypeName()
        {
            return this.GetType().Name;

        }

        public override string ToString()
        {
            // Produces the base text followed by EntityId and EntityType, separated by commas.
            return string.Format("{0}, {1}, {2}", base.ToString(), EntityId, EntityType);

        }

        protected override void DoExecute()
        {

            DomainModelEntityManager em = this.DomainEntityManager;
            AppHelperEntityManager emHelper = new AppHelperEntityManager(em);

            try
            {
                Guid entId = this.EntityId;
                string userId = this.Username;
                // This date comes from SysConfig and is used only in the description text; the
                // delete call itself receives the message's own Timestamp.
                DateTime timestamp = SysConfig.GetCurrentDate(em);

                em.DeleteUserPermissionsByEntityId(new Nullable<Guid>(this.EntityId), this.Username, new Nullable<DateTime>(this.Timestamp));
                
                AppendFormattedDescription("DeleteUserPermissionsByEntityId {0}, {1}, {2}", entId, userId, timestamp.ToShortDateTimeString());
            }
            catch (EntityManagerSaveException saex)
            {
                // Synchronous callers get the original exception back through a bare throw, which
                // keeps its stack trace; other strategies record it with AppendErrorInfo and carry
                // on to the finally block.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string info = Utils.ConstructErrorInfo(saex);
                    // An empty error text is not appended.
                    if (!string.IsNullOrEmpty(info))
                    {
                        this.AppendErrorInfo(info);
                    }
                }

            }
            catch (IdeaBlade.EntityModel.EntityServerException es)
            {

                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string info = Utils.ConstructErrorInfo(es);
                    if (!string.IsNullOrEmpty(info))
                    {
                        this.AppendErrorInfo(info);
                    }
                }
            } // try - catch
            catch (Exception ex)
            {
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    throw;
                }
                else
                {
                    string info = Utils.ConstructErrorInfo(ex);
                    if (!string.IsNullOrEmpty(info))
                    {
                        this.AppendErrorInfo(info);
                    }
                }
            }
            finally
            {
                // Runs after success and after a caught error alike, so in non-synchronous mode
                // whatever the manager holds is committed even after a failure.
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    CommitAndCleanup(emHelper);
                }
                
                emHelper = null;
                
            } // try - catch - finally
        }





        #endregion
    }
}
