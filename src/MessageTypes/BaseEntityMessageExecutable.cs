/*
 * Runs entity-related work, implemented in DoExecute, as a serialisable message under a chosen
 * execution strategy. Execute calls DoExecute directly on the supplied manager when a user is
 * logged in and the strategy is Synchronous. Otherwise it looks up the message's app user, creates
 * an empty manager, logs it in either as that user or with an identity temporarily raised to
 * system admin, and swaps it into DomainEntityManager for the run. Afterwards it logs out,
 * restores the identity's flags and puts the previous manager back. GetAppUser and
 * CommitAndCleanup are helpers for that work.
 */
using System;
using System.Linq;
using DordaDor.Core;
using DordaDor.Core.MessageQueue;
using DordaDor.Core.Logger;
using DordaDor.SkillCon;
using IdeaBlade.EntityModel;
using DomainModel.Resources;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Security;
using IdeaBlade.EntityModel.Security;
using DordaDor.Core.Retryer;
using DordaDor.Core.Tasks;

namespace DomainModel.MessageTypes
{
    [Serializable()]
    public abstract class BaseEntityMessageExecutable : BaseEntityMessage, ITask
    {
        /// <summary>
        /// Values start at 1, so default(MessageExecutionStrategy), which is 0, matches none of
        /// them.
        /// </summary>
        [Serializable()]
        public enum MessageExecutionStrategy
        {
            /// <summary>
            /// Execute synchronously
            /// </summary>
            Synchronous = 1,
            /// <summary>
            /// Execute asynchronously
            /// </summary>
            Asynchronous = 2,
            /// <summary>
            /// persist message in db
            /// </summary>
            Queued = 3
        }

        /// <summary>
        /// Synchronous by default; only that strategy lets Execute reuse a manager whose user is
        /// logged in.
        /// </summary>
        private MessageExecutionStrategy m_ExecutionStrategy = MessageExecutionStrategy.Synchronous;

        public MessageExecutionStrategy ExecutionStrategy
        {
            get { return m_ExecutionStrategy; }
            set { m_ExecutionStrategy = value; }
        }

        /// <summary>
        /// Not serialised, so a message read back from storage has no manager until
        /// DomainEntityManager is assigned, and Execute throws before then.
        /// </summary>
        [NonSerialized]
        private DomainModelEntityManager m_EM;

        public DomainModelEntityManager DomainEntityManager
        {
            get { return m_EM; }
            set { m_EM = value; }
        }

        [NonSerialized]
        private BaseLogger m_Logger;

        private SimpleRetryer m_Retryer;

        protected SimpleRetryer Retryer
        {
            get { return m_Retryer; }
        }

        #region Constructors

        /// <summary>
        /// Constructors without a manager or logger leave both null; DomainEntityManager must be
        /// assigned before Execute.
        /// </summary>
        public BaseEntityMessageExecutable(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription,
                                           MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, appUserId)
        {
            m_ExecutionStrategy = executionStrategy;
            this.EntityDescription = entityDescription;
        }

        public BaseEntityMessageExecutable(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, appUserId)
        {
			this.EntityDescription = entityDescription;
        }

        public BaseEntityMessageExecutable(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription,
                                           BaseLogger logger, DomainModelEntityManager dem, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, appUserId)
        {
            m_Logger = logger;
            m_EM = dem;
            this.EntityDescription = entityDescription;
        }

        public BaseEntityMessageExecutable(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription,
                                           BaseLogger logger, DomainModelEntityManager dem,
                                           MessageExecutionStrategy executionStrategy, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, appUserId)
        {
            m_Logger = logger;
            m_EM = dem;
            m_ExecutionStrategy = executionStrategy;
            this.EntityDescription = entityDescription;
        }
        #endregion

        /// <summary>
        /// Execute message depending on the processing strategy
        /// </summary>
        public void Execute()
        {
            // Both paths need the supplied manager: the logged-in path executes on it, and the
            // other looks the user up through it and derives the temporary manager from it.
            if (DomainEntityManager == null)
            {
                throw new SkillConException(ErrorMessages.PE_ExpectedDomainModelEntityManager);
            }

            // Determine EntityManager: if user is logged in, take the original entityManager else create a server side entitymanager and login with an encapsulated UserId 
            AppHelperEntityManager emHelper = new AppHelperEntityManager(m_EM);
            // Any other strategy, or no logged-in user, takes the temporary-manager path; e.g. a
            // logged-in user with a Queued message still gets a separate login.
            if (emHelper.IsLoggedIn() == true && this.ExecutionStrategy == MessageExecutionStrategy.Synchronous)
            {
                // user is logged in so don't create a separate entity manager with subscribers
                DoExecute();
            }
            else
            {
                // The user must exist and be Active in the data source; otherwise the run is
                // logged and skipped without an exception.
                AppUser appUser = this.GetAppUser();
                if (appUser == null)
                {
                    string info = String.Format("User with Guid {0} not found in application database. Execution aborted.",
                                                this.AppUserId.ToString());
                    InternalLogger.Instance().Log(info, LogSeverity.Error);
                    return;
                }
                // Saved so the finally block can hand the message back the manager it came with.
                var lastEntityManager = DomainEntityManager;
                var tempManager = EntityManagerEventHandler.CreateEmptyEntityManager(m_EM);

                // Credentials
                ILoginCredential loginCredential = null;
                // promotedIdent stays null on the login-as-user path, so the finally block
                // restores flags only after a promotion.
                UserIdentity promotedIdent = null;
                bool promotedWasSysAdmin = false;
                UserIdentity.UserTypes promotedUserType = default(UserIdentity.UserTypes);
                // An empty AppUserId has already ended Execute through GetAppUser, so the
                // promotion branch runs only when the id is set but Username is null or empty.
                if ((this.AppUserId.Equals(Guid.Empty) == false) && (string.IsNullOrEmpty(this.Username) == false))
                {
                    loginCredential = new ServerLoginCredential(this.AppUserId, this.Username);
                }
                else
                {
                    // With no principal on the current manager, the default system user is
                    // created. Otherwise the existing identity is promoted to system admin for the run.
                    UserIdentity ident = (m_EM.AuthenticationContext == null) || (m_EM.AuthenticationContext.Principal == null) || (m_EM.AuthenticationContext.Principal.Identity == null) 
                                                       ? UserIdentity.CreateUserIdentity(Defines.DefaultSysUserName, Defines.ZennovexGUID) 
                                                       : m_EM.AuthenticationContext.Principal.Identity as UserIdentity;
                    // The original flags are saved first because the identity may be the one
                    // attached to m_EM, which stays in use after this run.
                    promotedIdent = ident;
                    promotedWasSysAdmin = ident.IsSysAdmin;
                    promotedUserType = ident.UserType;
                    ident.IsSysAdmin = true;
                    ident.UserType = UserIdentity.UserTypes.System;
                    loginCredential = new ServerLoginCredential(ident);
                }

                // The login result becomes the temporary manager's authentication context, so the
                // run's queries and saves are made as this login.
                tempManager.AuthenticationContext = Authenticator.Instance.Login(loginCredential);
                // As the client logins do, the logged-in user gets its security principal, so the
                // message's saves are checked against that user's group.
                AppUser loginUser = AppUser.GetCurrentUser(tempManager);
                if (loginUser != null) loginUser.SetSecurityPrincipal(Security.AppSecurityPrincipal.CreateSecurityPrincipal(loginUser));

                // Until the finally block, DoExecute and helpers reading m_EM, such as GetAppUser,
                // see the temporary manager.
                this.DomainEntityManager = tempManager;
                try
                {
                    // we need to change over to the server side, else we get errors for children stuff;
                    // currently this has to be done, before action is executed
                    DomainEntityManager.DefaultQueryStrategy = QueryStrategy.DataSourceOnly;
                    DoExecute();
                }
                finally
                {
                    // Logout, restoring the identity's saved flags and putting back the previous
                    // manager all run even when DoExecute throws; the exception still propagates
                    // to the caller.
                    Authenticator.Instance.Logout(tempManager.AuthenticationContext);
                    if (promotedIdent != null)
                    {
                        promotedIdent.IsSysAdmin = promotedWasSysAdmin;
                        promotedIdent.UserType = promotedUserType;
                    }
                    tempManager = null;
                    this.DomainEntityManager = lastEntityManager;
                }
            }
        }

        /// <summary>
        /// Terminate
        /// </summary>
        public void Terminate()
        {
            // Leaves the managers and login state untouched and only forwards to DoTerminate.
            DoTerminate();
        }

        /// <summary>
        /// Implement this core operation...will be called in Execute()
        /// </summary>
        protected virtual void DoExecute()
        {
        }

        /// <summary>
        /// Implement this for cleanup...will be called in Terminate()
        /// </summary>
        protected virtual void DoTerminate()
        {
        }

        #region Helper

        /// <summary>
        /// Calls emHelper.Commit...intercepts occuring exceptions and logs them
        /// </summary>
        /// <param name="emHelper"></param>
        protected void CommitAndCleanup(AppHelperEntityManager emHelper)
        {
            // A failed commit never reaches the caller; when ConstructErrorInfo returns an empty
            // text the failure is dropped without a log entry.
            try
            {
                emHelper.Commit();
            }
            catch (System.Exception exc)
            {
                string errInfo = Utils.ConstructErrorInfo(exc);
                if (string.IsNullOrEmpty(errInfo) == false)
                {
                    InternalLogger.Instance().Log(errInfo, LogSeverity.Error);
                }
            }
        }

        /// <summary>
        /// Reads the data source only, skipping the manager's cache, for an Active user with the
        /// message's id. An empty id returns null with a log entry; no match, e.g. a deactivated
        /// user, returns null without one.
        /// </summary>
        protected AppUser GetAppUser()
        {
            if (this.AppUserId.Equals(Guid.Empty) == true)
            {
                string info = "No user Guid in message. Execution aborted.";
                InternalLogger.Instance().Log(info, LogSeverity.Error);
                return null;
            }
            AppUser appUser =
                (from au in m_EM.GetQuery<AppUser>().With(QueryStrategy.DataSourceOnly)
                where au.InternalId.Equals(this.AppUserId) && (au.Status == (int)AppUser.EntityStatus.Active)
                 select au).FirstOrDefault();

            return appUser;
        }

        private void UpdateMessageStates(AppHelperEntityManager emHelper, string errorInfo)
        {
            Guid msgId = this.MessageId;
            if (msgId == Guid.Empty)
            {
                return;
            }
            dwMessage msg = dwMessage.GetQueuedMessage(m_EM, msgId);
            if (msg == null)
            {
                return;
            }
            msg.State = (int)MessageState.Completed;
            msg.ProcessedOn = DateTime.Now;
            if (string.IsNullOrEmpty(this.Description) == false)
            {
                msg.Description = this.Description;
            }
            // A non-empty ErrorInfo overrides the Completed state set above with Failed.
            if (string.IsNullOrEmpty(this.ErrorInfo) == false)
            {
                msg.State = (int)MessageState.Failed;
            }
        }
        #endregion
    }
}
