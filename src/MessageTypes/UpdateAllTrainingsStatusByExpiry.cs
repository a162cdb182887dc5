/*
 * A message that runs a server-side update of every training's status by expiry, using the
 * message's user name and timestamp. The first integer result of that call is recorded in the
 * message description. When the strategy is synchronous, errors are rethrown to the caller. For
 * any other strategy, errors are added to the message's error info and the work is committed
 * through CommitAndCleanup.
 */
using System;
using System.Linq;
using System.ServiceModel;
using IdeaBlade.EntityModel;
using DordaDor.Core;
using DordaDor.Core.Logger;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel.MessageTypes
{
    /// <summary>
	/// Message that updates the status of all trainings according to their expiry
	/// </summary>
    [Serializable]
	public class UpdateAllTrainingsStatusByExpiry : BaseEntityMessageExecutable
	{
        #region construct

        public UpdateAllTrainingsStatusByExpiry(string userName,
            DateTime timeStamp, 
			Guid entityID,
			string entityType,
            string entityDescription,
            BaseLogger logger,
			DomainModelEntityManager dem,
            MessageExecutionStrategy executionStrategy,
            Guid appUserId)
			: base(userName, timeStamp, entityID, entityType, entityDescription, logger, dem, executionStrategy, appUserId)
		{
		}
        #endregion construct

        #region IMessagePost Members
        
        public override string GetTypeName()
        {
            return this.GetType().Name; 
        }
        #endregion IMessagePost Members

        #region public override methods

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), this.EntityId, this.EntityType); 
        }
        #endregion public override methods

        #region protected methods

        /// <summary>
        /// The outcome is kept in the description: a call that returns no row records result code
        /// 0.
        /// </summary>
        protected override void DoExecute()
        {
            string errorInfo = string.Empty;
            DomainModelEntityManager currentEm = this.DomainEntityManager;

            //create temp em
            AppHelperEntityManager tmpAcheMgr = new AppHelperEntityManager(currentEm);

            try
            {
                Guid trainingId = this.EntityId;

                // Only the first row of the result set is read; any further rows are ignored.
                ViewResultInt vri = currentEm.UpdateAllTrainingsStatusByExpiry(this.Username, this.Timestamp).FirstOrDefault();
                int result = 0;
                if (vri != null) result = vri.Result;

                base.AppendFormattedDescription("UpdateAllTrainingsExpiry executed with result code {0}", new object[] { result.ToString() });
            }
            catch (EntityManagerSaveException ex)
            {
                // A synchronous caller gets the original exception. Otherwise the formatted error
                // is recorded only when it is non-empty, and execution continues to the commit in
                // finally.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous) throw;

                string tmpErrorInfo = Utils.ConstructErrorInfo(ex);

                if (!string.IsNullOrEmpty(tmpErrorInfo))
                {
                    this.AppendErrorInfo(tmpErrorInfo);
                }
            }
            catch (EntityServerException ex)
            {
                // Handled the same way as a save failure: rethrown when synchronous, otherwise
                // recorded as error info.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous) throw;

                string tmpErrorInfo = Utils.ConstructErrorInfo(ex);

                if (!string.IsNullOrEmpty(tmpErrorInfo))
                {
                    this.AppendErrorInfo(tmpErrorInfo);
                }
            }
            catch (Exception ex)
            {
                // Any other exception follows the same rule, so a non-synchronous message never
                // throws from here.
                if (this.ExecutionStrategy == MessageExecutionStrategy.Synchronous) throw;

                string tmpErrorInfo = Utils.ConstructErrorInfo(ex);

                if (!string.IsNullOrEmpty(tmpErrorInfo))
                {
                    this.AppendErrorInfo(tmpErrorInfo);
                }
            }
            finally
            {
                // The commit and cleanup run only for non-synchronous execution, whether or not an
                // exception was recorded.
                if (this.ExecutionStrategy != MessageExecutionStrategy.Synchronous)
                {
                    CommitAndCleanup(tmpAcheMgr);
                }

                tmpAcheMgr = null;
            }
        }
        #endregion protected methods
	}
}
