/*
 * Opens a session through the base login with a fixed domain and an empty password. It then finds
 * the application user whose name and domain match the given ones, ignoring case, and attaches a
 * security principal built from that user. When no user matches, the session fails to construct.
 */
using System;
using System.Linq;
using IdeaBlade;
using System.Security.Principal;
using System.Security.Cryptography;
using DomainModel.Security;
using IdeaBlade.EntityModel.Security;
using DomainModel;
using DordaDor.SkillCon;

namespace DomainModel
{
    public class AppUserADSession : BaseAppUserSession
    {
        private static readonly string s_Domain = "ObdeLix";


        #region CONSTRUCTORS/INITIALIZATION
        /// <summary>
        /// The base constructor runs first, so login is tried before the user lookup; the domain
        /// argument is used only for matching, not for login.
        /// </summary>
        public AppUserADSession(DomainModelEntityManager em, string user, string domain)
            : base(em, s_Domain, user, String.Empty)
        {
            SetUserSecurityPrincipal(user, domain);
        }
        #endregion
        #region PRIVATE FUNCTIONS

        private void SetUserSecurityPrincipal(string user, string domain)
        {
            DomainModelEntityManager dm = this.TheEntityManager as DomainModelEntityManager;
            if (dm == null)
                throw new InvalidProgramException();

            AppUser appUser = AppUser.GetAllAppUsers((this.TheEntityManager as DomainModelEntityManager))
                .Where(u => !String.IsNullOrEmpty(u.Domain) && domain.ToLower().Equals(u.Domain.ToLower()) && u.Name.ToLower().Equals(user.ToLower()))
                .FirstOrDefault<AppUser>();

            // Logging out before throwing leaves no authenticated context when no user is found.
            if (appUser == null)
            {
                Authenticator.Instance.Logout(this.TheEntityManager.AuthenticationContext);
                throw new SecurityException(String.Format("ObdeLix Login failed: {0}, {1}", user, domain));
            }

            DomainModel.Security.AppSecurityPrincipal wsp = DomainModel.Security.AppSecurityPrincipal.CreateSecurityPrincipal(appUser);  //  app user includes roles by query
            appUser.SetSecurityPrincipal(wsp);
        }


        #endregion
    }
}
