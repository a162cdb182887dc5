/*
 * Fetches from the server whether integrated security is enabled, and caches the answer after the
 * first success. Instance returns one shared object and calls Initialize on every access;
 * Initialize returns at once after a success. To make the call, it logs in with system credentials
 * if no session exists, invokes a server method by type and method name, and logs out again only
 * if it did the login itself.
 */
using System.Linq;

using DordaDor.Core.Logger;

using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;
using DordaDor;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel.EntityHelpers
{
    public class ServerInfoGetter
    {
        public static ServerInfoGetter Instance
        {
            get
            {
                ServerInfoGetter instance = Nested.instance;

                instance.Initialize();

                return instance;
            }
        }

        /// <summary>
        /// The empty static constructor keeps the runtime from initialising the instance field
        /// early, so the object is created on first access to Nested.
        /// </summary>
        private class Nested
        {
            static Nested()
            {
            }

            internal static readonly ServerInfoGetter instance = new ServerInfoGetter();
        }

        public bool IntegratedSecurity { get { return m_IntegratedSecurity; } }

        private bool m_IntegratedSecurity;
        private bool m_Initialized;
        private void Initialize()
        {
            if (m_Initialized)
            {
                return;
            }
            DomainModelEntityManager em = EntityManagerEventHandler.GetEntityManager();

            // get info from server via invoking server method
            bool isLoggedIn = new AppHelperEntityManager((EntityManager)em).IsLoggedIn();

            try
            {
                if (!isLoggedIn)
                {
                    ILoginCredential login = new SysLoginCredential();
                    em.AuthenticationContext = Authenticator.Instance.Login(login, null);
                }

                // Invokes the server method by assembly-qualified type name with no arguments and
                // casts the returned object to bool.
                this.m_IntegratedSecurity = (bool)em.InvokeServerMethod("DomainModel.EntityHelpers.ServerInfoServices,DomainModel",
                                                            "GetIntegratedSecurity", null);
                m_Initialized = true;
            }
            catch (EntityServerException ex)
            {
                m_Initialized = false;
                m_IntegratedSecurity = false;

                string strError = string.Format("Error getting IntegratedSecurity:\n {0} \n", ex.Message);
                InternalLogger.Instance().Log(strError, LogSeverity.Error);

                // Both flags are reset first, so the next Instance access retries; the exception
                // still reaches the caller after logging.
                throw;
            }
            finally
            {
                // Logs out only when this call did the login and the session is still active.
                if (!isLoggedIn)
                {
                    if (new AppHelperEntityManager((EntityManager)em).IsLoggedIn())
                    {
                        Authenticator.Instance.Logout(em.AuthenticationContext);
                    }
                }
            }
        }
    }
}
