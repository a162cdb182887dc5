using System;
using System.Linq;
using IdeaBlade.Core;
using IdeaBlade.EntityModel.Security;
using DordaDor.Core;
using DordaDor.Core.Logger;
using DordaDor.SkillCon;
using DordaDor.SkillCon.ResourceCode;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Server;
using System.Threading;

namespace DomainModel.Security
{
    /// <summary>
    /// Logs an application user in. A system login runs first to get the encryption keys, and the
    /// password is encrypted before the user's own credential is sent.
    /// </summary>
    public class LoginAppUser : LoginBase
    {
        #region Overrides

        /// <summary>
        /// Logs in user as LoginAppUser.
        /// Returns string value of application user if login was successful, otherwise an empty string.
        /// </summary>
        /// <returns></returns>
        public string Login(DomainModelEntityManager entMgr, string userId, string password, bool ignoreSessionLimit)
        {
            try
            {
                return LoginInternal(entMgr, userId, password, ignoreSessionLimit);
            }
            catch (DordaDor.SkillCon.LoginException le)
            {
                // The LoginException is turned into a SecurityException only when a localized
                // message exists for its code. Otherwise it is rethrown as it was.
                string msg = ExceptionCodes.GetLocalizedMessage(le.ExceptionCode,
                    le.GetExceptionCodeArguments());
                if (!String.IsNullOrEmpty(msg))
                {
                    throw new SecurityException(msg, le);
                }
                else
                {
                    throw;
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns an empty string when a session is already logged in or the server did not finish
        /// the login. Returns the principal's name on success.
        /// </summary>
        private string LoginInternal(DomainModelEntityManager entMgr,
            string userId, string password, bool ignoreSessionLimit)
        {
            string userName = String.Empty;

            AppHelperEntityManager helper = new AppHelperEntityManager(entMgr);
            // An existing session is left alone. No second login is attempted on the same entity
            // manager.
            if (helper.IsLoggedIn())
            {
                return userName;
            }

            string encrypt = String.Empty;

            try
            {
                //Login system user to obtain security keys
                ILoginCredential sysCred = new SysLoginCredential();
                // The system credential has to be authenticated before EncryptionKeysHolder can
                // supply the key and IV used below.
                entMgr.AuthenticationContext = Authenticator.Instance.Login(sysCred, null);

                //Call server to check session limit
                if (!ignoreSessionLimit)
                {
                    // SessionQuotaReached is expected to throw when the limit is hit. The catch
                    // below logs the error and rethrows it, so the user login is never reached.
                    entMgr.InvokeServerMethod("DomainModelLicenseManagement.LicenseManager,DomainModelLicenseManagement", "SessionQuotaReached", null);
                }

                //Call to encrypt password
                DefaultEncryptor encryptor = new DefaultEncryptor(password, EncryptionKeysHolder.GetKey(entMgr), EncryptionKeysHolder.GetIV(entMgr));
                encrypt = encryptor.Encrypt();
            }
            catch (Exception e)
            {
                // The finally block still logs the system user out before the exception leaves the
                // method.
                string error = DordaDor.Core.Utils.ConstructErrorInfo(e);
                TraceFns.WriteLine(error);
                throw;
            }
            finally
            {
                //Logout sys user
                Authenticator.Instance.Logout(entMgr.AuthenticationContext);
            }

            //Login actual user
            ILoginCredential cred = new LoginCredential(userId, encrypt, Defines.AppLoginCredentialDomain);
            // At this point the system context has already been logged out, so this context
            // replaces it.
            entMgr.AuthenticationContext = Authenticator.Instance.Login(cred, null);
            // The login call can return without the helper seeing a logged-in session. The context
            // is released, and the caller gets an empty name instead of an exception.
            if (!helper.IsLoggedIn())
            {
                // This is possible if server dropped the connection before completing the login task.
                Authenticator.Instance.Logout(entMgr.AuthenticationContext);
                return userName;
            }

            // Windows login name may include Domain.
            userName = Thread.CurrentPrincipal.Identity.Name;
            // A valid login with no matching AppUser record is treated as a failure. The session
            // is closed before throwing.
            AppUser user = AppUser.GetCurrentUser(entMgr);

            if (user == null)
            {
                // If cannot get user by user name, log out immediately.
                Authenticator.Instance.Logout(entMgr.AuthenticationContext);
                throw new SecurityException(Resources.ErrorMessages.SE_UnableToGetUserWithName + userName);
            }

            // Associate AppSecurityPrincipal object with current app user
            AppSecurityPrincipal principal = AppSecurityPrincipal.CreateSecurityPrincipal(user);
            // The principal is attached to the user before permissions are read, so later
            // permission checks see this user.
            user.SetSecurityPrincipal(principal);

            // # Load permissions.
            var userPermissions = user.AppUserPermissions.ToList();
            return userName;
        }

        #endregion
    }
}
