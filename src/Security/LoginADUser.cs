using System;
using System.Linq;
using System.Security.Principal;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;
using DordaDor.Core;
using DordaDor.Core.ActiveDirectory;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using DomainModel.Resources;
using System.Dynamic;

namespace DomainModel.Security
{
    /// <summary>
    ///     Class for Active Directory user Login
    /// </summary>
    public class LoginADUser : LoginBase
    {
        /// <summary>
        ///     Logs the Active Directory user into the Domain Model.
        /// </summary>
        /// <param name="entMgr">
        ///     Passed to LoginInternal.
        /// </param>
        /// <param name="ignoreSessionLimit">
        ///     Passed to LoginInternal.  Defaults to
        ///     false 
        /// </param>
        public String Login(DomainModelEntityManager entMgr, bool ignoreSessionLimit = false)
        {
            // Turns a login failure with a known exception code into a SecurityException carrying
            // the localized text. If no localized text exists, the original exception is rethrown
            // unchanged.
            try
            {
                return LoginInternal(entMgr, ignoreSessionLimit);
            }
            catch(DordaDor.SkillCon.LoginException le)
            {
                string localizedMessage = DordaDor.SkillCon.ResourceCode.ExceptionCodes.GetLocalizedMessage(le.ExceptionCode, le.GetExceptionCodeArguments());
                if (!string.IsNullOrEmpty(localizedMessage))
                {
                    throw new DordaDor.SkillCon.SecurityException(localizedMessage, le);
                }
                throw;
            }
        }


        /// <summary>
        ///     Returns the Active Directory user that logged into the Domain Model.
        /// </summary>
        private String LoginInternal(DomainModelEntityManager entMgr, bool ignoreSessionLimit)
        {
            String loggedInUserName = string.Empty;
            String windowsIdentityName = string.Empty;

            try
            {
                AppHelperEntityManager entityManagerHelper = new AppHelperEntityManager(entMgr);
                // An existing session is kept as it is, and the returned name is empty in that
                // case.
                if (entityManagerHelper.IsLoggedIn())
                {
                    return loggedInUserName;
                }

                // The session-quota check runs under the system login. Passing ignoreSessionLimit
                // skips both the check and that temporary login.
                if (!ignoreSessionLimit)
                {
                    try
                    {
                       //Automatically login using SysLogin
                        SysLoginCredential sysLoginCredential = new SysLoginCredential();
                        entMgr.AuthenticationContext = Authenticator.Instance.Login(sysLoginCredential);
                        // The license server decides whether the session quota is reached. A
                        // failure here is traced and rethrown, so the Windows login never starts.
                        entMgr.InvokeServerMethod("DomainModelLicenseManagement.LicenseManager,DomainModelLicenseManagement", "SessionQuotaReached", null);
                    }
                    catch(Exception ex)
                    {
                        string errMsg = Utils.ConstructErrorInfo(ex);
                        IdeaBlade.Core.TraceFns.WriteLine(errMsg);
                        throw;
                    }
                    finally
                    {
                        //Log out of SysLogin so that we don't block the valid users
                        Authenticator.Instance.Logout(entMgr.AuthenticationContext);
                    }
                }

                //If Successful, proceed with the Windows Login

                WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
                // An unauthenticated Windows identity is rejected before any user lookup, with its
                // name included in the message.
                if (!windowsIdentity.IsAuthenticated)
                {
                    throw new DordaDor.SkillCon.SecurityException(ErrorMessages.SE_UnableToGetUserWithName + windowsIdentity.Name);
                }

                windowsIdentityName = windowsIdentity.Name;

                //Now we need to extract out the user name and domain in the form of domain.name\username
                QueryServices queryServices = new QueryServices();
                // Splits the Windows identity name into the user part and the domain part for the
                // credential.
                string user = queryServices.GetNameWhoAmI(windowsIdentityName);
                string domain = queryServices.GetDomainWhoAmI(windowsIdentityName);

                // The password is empty because the Windows identity already vouches for the user.
                LoginCredential credential = new LoginCredential(user, string.Empty, domain);
                entMgr.AuthenticationContext = Authenticator.Instance.Login(credential);

                // If the domain login did not take effect, the context is logged out and an empty
                // name is returned instead of throwing.
                if (!entityManagerHelper.IsLoggedIn())
                {
                    Authenticator.Instance.Logout(entMgr.AuthenticationContext);
                    return loggedInUserName;
                }

                //  Need to compare as lower case because the system stores the Domain as upper case while 
                //  using lower to differentiate the left hand side of the username.
                AppUser appUser = AppUser.GetAllAppUsers(entMgr)
                                .Where(u => !string.IsNullOrEmpty(u.Domain) && domain.ToLower().Equals(u.Domain.ToLower()) && u.Name.ToLower().Equals(user.ToLower()))
                                .FirstOrDefault();

                // A Windows account with no matching application user is logged out before the
                // error, so no half-open session is left.
                if (appUser == null)
                {
                    Authenticator.Instance.Logout(entMgr.AuthenticationContext);
                    throw new DordaDor.SkillCon.SecurityException(ErrorMessages.SE_UnableToGetUserWithName + windowsIdentityName);
                }

                //  Create the security principal for security in middle-tier and authentication in client
                AppSecurityPrincipal securityPrincipal = AppSecurityPrincipal.CreateSecurityPrincipal(appUser);
                appUser.SetSecurityPrincipal(securityPrincipal);

                // A non-empty return value only ever comes from this path, after the principal is
                // set.
                loggedInUserName = windowsIdentityName;


                //  Need this line to ensure a reference to this object.<Appuser ... > avoid re-query.
                appUser.AppUserPermissions.ToList(); 
            }
            catch(DordaDor.SkillCon.LoginException le)
            {
                // The exception-code arguments are copied into the fatal exception's data so the
                // caller can still build a localized message.
                FatalException fe = new FatalException(le.ExceptionCode, le.Message, le);
                fe.Data[DordaDor.SkillCon.ResourceCode.ExceptionCodes.KeyForExceptionCodeArguments] = le.GetExceptionCodeArguments();
                throw fe;
            }
            catch (IdeaBlade.EntityModel.LoginException le)
            {
                throw new FatalException(le.Message, le);
            }
            catch (DordaDor.SkillCon.SecurityException se)
            {
                throw new FatalException(se.Message, se);
            }
            return loggedInUserName;
        }
    }
}
