/*
 * Message that runs the entity manager's UpdateAllCurriculumsCurrent operation under the message's
 * user name and timestamp and records the returned result code in its description. Failures are
 * rethrown when the message runs synchronously and otherwise appended to the message as error
 * info, after which the asynchronous path commits and cleans up its unit of work.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using IdeaBlade.EntityModel;
using IdeaBlade.Linq;
using DordaDor.Core;
using DordaDor.SkillCon;
using DordaDor.Core.Logger;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel.MessageTypes
{
    /// <summary>
    /// Integration message that executes UpdateAllCurriculumsCurrent on the domain entity manager.
    /// </summary>
    [Serializable]
    public class UpdateAllCurriculumsCurrent : BaseEntityMessageExecutable
    {

        /// <summary>
        /// Overloads without an execution strategy default to Asynchronous; the others forward the
        /// given strategy, logger and entity manager to the base unchanged.
        /// </summary>
        public UpdateAllCurriculumsCurrent(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, MessageExecutionStrategy.Asynchronous, appUserId)
        {
        }
        
        public UpdateAllCurriculumsCurrent(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, executionStrategy, appUserId)
        {
        }

        public UpdateAllCurriculumsCurrent(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, BaseLogger logger, DomainModelEntityManager dem, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, logger, dem, MessageExecutionStrategy.Asynchronous, appUserId)
        {
        }

        public UpdateAllCurriculumsCurrent(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, BaseLogger logger, DomainModelEntityManager dem, MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, logger, dem, executionStrategy, appUserId)
        {
        }       

        #region Methods - Public

        /// <summary>
        /// Returns the runtime type name, so a subclass reports its own name rather than this one.
        /// </summary>
        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), this.EntityId, this.EntityType);
        }
        #endregion
                
        #region Methods - Protected
        protected override void DoExecute()
        {
            // The helper manager wraps the same domain manager and is what CommitAndCleanup
            // receives at the end.
            DomainModelEntityManager dem = this.DomainEntityManager;

            AppHelperEntityManager uow = new AppHelperEntityManager(dem);
            try
            {
                // Only the first row of the operation's result is read; when it yields no row the
                // code logged is 0.
                var curriculumResult = (from s in dem.UpdateAllCurriculumsCurrent(base.Username, base.Timestamp) select s).FirstOrDefault();
                int res = 0;
                if (curriculumResult != null)
                {
                     res = curriculumResult.Result;
                }
                 
                  
                base.AppendFormattedDescription(@"UpdateAllCurriculumsCurrent executed with result code {0}", res.ToString());

            }
            catch (EntityManagerSaveException exc)
            {
                // The three handlers behave identically; C# requires the specific exception types
                // to be caught before the general Exception catch. In synchronous mode a bare
                // throw keeps the original stack trace.
                if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    // to propagate the data for out of scope exception handling
                    throw;
                }
                else
                {
                    // Asynchronous failures stop here and survive only as error text on the
                    // message; an empty error string adds nothing.
                    string errorInfo = Utils.ConstructErrorInfo(exc);
                    if (!string.IsNullOrEmpty(errorInfo)) base.AppendErrorInfo(errorInfo);
                }
            }
            catch (EntityServerException exc)
            {
                if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    // to propagate the data for out of scope exception handling
                    throw;
                }
                else
                {
                    string errorInfo = Utils.ConstructErrorInfo(exc);
                    if (!string.IsNullOrEmpty(errorInfo)) base.AppendErrorInfo(errorInfo);
                }
            }
            catch (Exception exc)
            {
                if (ExecutionStrategy == MessageExecutionStrategy.Synchronous)
                {
                    // to propagate the data for out of scope exception handling
                    throw;
                }
                else
                {
                    string errorInfo = Utils.ConstructErrorInfo(exc);
                    if (!string.IsNullOrEmpty(errorInfo)) base.AppendErrorInfo(errorInfo);
                }
            }
            finally
            {
                // Synchronous runs never commit here, whether or not an exception occurred.
                if(ExecutionStrategy != MessageExecutionStrategy.Synchronous) base.CommitAndCleanup(uow);//this would do the extra call to SaveChanges

                uow = null;
            }
        }
        #endregion
    }
}
