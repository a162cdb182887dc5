/*
 * Ties an entity manager to a login: construction logs in unless the manager is already logged in,
 * and disposal logs out and drops the manager. The manager and the credential are exposed through
 * getters that throw when their field is null. Derived sessions can rely on the login attempt made
 * here, because the base constructor runs before their own body.
 */
using System;
using IdeaBlade.EntityModel;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel.Security;
using DordaDor.SkillCon;


namespace DomainModel
{
    public abstract class BaseAppUserSession : IDisposable
    {
        /// <summary>
        /// Set at the end of Dispose(bool) and checked at its start, so a second Dispose throws
        /// instead of doing nothing.
        /// </summary>
        bool m_alreadyDisposedOpObjectBase; //used for dispose pattern

        private EntityManager m_EntityMgr;
        public EntityManager TheEntityManager
        {
            get
            {
                if (m_EntityMgr == null)
                    throw new ArgumentNullException();

                return m_EntityMgr;
            }
        }

        /// <summary>
        /// Stays null when Initialize returns early because the manager is already logged in, so
        /// reading Credential then throws.
        /// </summary>
        private ILoginCredential m_Credential;
        public ILoginCredential Credential
        {
            get
            {
                if (m_Credential == null)
                    throw new ArgumentNullException();

                return m_Credential;
            }

        }


        public BaseAppUserSession(EntityManager entityMgr, string domain, string userName, string password)
        {
            m_EntityMgr = entityMgr;
            Initialize(domain, userName, password);
        }

        public BaseAppUserSession(DomainModelEntityManager dem, string domain, string userName, string password)
            : this((EntityManager)dem, domain, userName, password)
        {

        }


        private void Initialize(string domain, string userName, string password)
        {
            AppHelperEntityManager helper = new AppHelperEntityManager(this.m_EntityMgr);

            if (helper.IsLoggedIn()) return;
            //  LOG IN
            m_Credential = new LoginCredential(userName, password, domain);

            // With integrated security the login gets a null credential, so the stored credential
            // is not used to authenticate.
            if (DomainModel.EntityHelpers.ServerInfoGetter.Instance.IntegratedSecurity)
            {
                this.m_EntityMgr.AuthenticationContext = Authenticator.Instance.Login(null);
                // A failed login does not throw: the context is logged out and construction still
                // completes, leaving detection to callers or derived classes.
                if (!helper.IsLoggedIn())
                    Authenticator.Instance.Logout(m_EntityMgr.AuthenticationContext);
            }
            else
            {  //  not integrated security
                this.m_EntityMgr.AuthenticationContext = Authenticator.Instance.Login(m_Credential);
                if (!helper.IsLoggedIn())
                {
                    Authenticator.Instance.Logout(m_EntityMgr.AuthenticationContext); //"Cleanup session"
                }

            }
        }




        public void Dispose()
        {
            Dispose(true /* isDisposing member, see dispose pattern */);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (this.m_alreadyDisposedOpObjectBase)
                throw new ObjectDisposedException(DomainModel.Resources.ErrorMessages.PE_ThisInstanceIsDisposedAndNoLongerValid);

            if (isDisposing)
            {
                AppHelperEntityManager helper = new AppHelperEntityManager(this.m_EntityMgr);
                if (helper.IsLoggedIn())
                    Authenticator.Instance.Logout(m_EntityMgr.AuthenticationContext); //logout to release licensing
                // Clearing the manager makes any later read of TheEntityManager throw
                // ArgumentNullException.
                m_EntityMgr = null;
            }
            this.m_alreadyDisposedOpObjectBase = true;
        }



    }
}
