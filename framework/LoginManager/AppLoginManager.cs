using System;
using System.Linq;
using System.Security.Principal;
using IdeaBlade.EntityModel;
using DordaDor.Core;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using DomainModel;
using DomainModel.Security;

namespace LoginManager
{
    /// <summary>
    /// The server's login manager. The system credential logs in the system user, a server
    /// credential the identity it carries (both without a password); an application credential
    /// (domain Defines.AppLoginCredentialDomain) is checked against the AppUsers by
    /// LoginManagerHelper, any other domain's credential by LoginManagerHelperForAD.
    /// </summary>
    public class AppLoginManager : IEntityLoginManager
    {
        public IPrincipal Login(ILoginCredential credential, EntityManager entityManager)
        {
            if (credential is SysLoginCredential)
            {
                UserIdentity sysIdentity = UserIdentity.CreateUserIdentity(Defines.DefaultSysUserName, GUIDsSetupForDefaultValues.SysUserGUID);
                sysIdentity.IsSysAdmin = true;
                sysIdentity.UserType = UserIdentity.UserTypes.System;
                return CreatePrincipal(sysIdentity, entityManager);
            }
            if (credential is ServerLoginCredential)
            {
                return CreatePrincipal(((ServerLoginCredential)credential).Identity, entityManager);
            }

            // The helpers take user name and password as given: default them here and require a name.
            string domain = credential == null ? null : credential.Domain;
            string userName = credential == null || credential.UserName == null ? string.Empty : credential.UserName;
            string password = credential == null || credential.Password == null ? string.Empty : credential.Password;
            if (String.IsNullOrEmpty(userName))
            {
                throw new DordaDor.SkillCon.LoginException(LoginExceptionType.NameNotFound, 2001, domain, userName);
            }

            DomainModelEntityManager em = new DomainModelEntityManager(entityManager);
            if (Defines.AppLoginCredentialDomain.Equals(domain))
            {
                return new LoginManagerHelper(em).Authenticate(new LoginCredential(userName, password, domain));
            }
            return new LoginManagerHelperForAD(em).Authenticate(new LoginCredential(userName, password, domain));
        }

        /// <summary>
        /// Nothing is kept per login here: the server ends the session.
        /// </summary>
        public void Logout(IPrincipal principal, EntityManager entityManager)
        {
        }

        /// <summary>
        /// The principal of a user logged in without a password, in the user group of its active
        /// membership (if any); a sysadmin user stays one, as with a password (LoginManagerHelper).
        /// </summary>
        private static IPrincipal CreatePrincipal(UserIdentity identity, EntityManager entityManager)
        {
            DomainModelEntityManager em = new DomainModelEntityManager(entityManager);
            Guid userId = identity.UserId;
            identity.IsSysAdmin |= em.GetQuery<AppUser>().Any(u => u.InternalId.Equals(userId) && u.IsSysAdmin);
            AppUserGroupMember member = em.GetQuery<AppUserGroupMember>()
                .Where(m => m.AppUserId.Equals(userId) && m.Status == (int)BaseEntity.EntityStatus.Active)
                .FirstOrDefault();
            return new UserPrincipal(identity, BaseEntity.IsNullEntity(member) ? null : member.AppUserGroupId);
        }
    }
}
