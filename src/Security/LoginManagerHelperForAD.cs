namespace DomainModel.Security
{
    using DordaDor.Core;
    using DordaDor.Security;
    using DordaDor.SkillCon;
    using IdeaBlade.EntityModel;
    using IdeaBlade.EntityModel.Security;
    using System;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Security.Principal;
    using System.Threading;

    public class LoginManagerHelperForAD : LoginManagerHelper
    {
        #region Constructor
        public LoginManagerHelperForAD(DomainModelEntityManager em) : base(em, false) { }

        #endregion

        // Override this method to provide your own authentication.
        public override IPrincipal Authenticate(ILoginCredential credential)
        {
            string username = credential.UserName;
            string domain = credential.Domain;
            AppUser userFound = null;

            // Lookup the user in the security database.
            try
            {
                if (string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(username))
                {
                    // Thrown inside the try, so a missing domain or name reaches the caller
                    // wrapped in a SecurityException, not as a FormatException.
                    throw new FormatException(DomainModel.Resources.ErrorMessages.WindowsLoginNameFormatError);
                }

                // DataSourceOnly skips the entity cache, so a status or name change made in the
                // database is seen at login.
                userFound = EntityManager.GetQuery<AppUser>().With(QueryStrategy.DataSourceOnly) 
                    .Where(u => u.Status == (int)BaseEntity.EntityStatus.Active)
                    .Where(u => u.Domain.Equals(domain, StringComparison.OrdinalIgnoreCase))
                    .Where(u => u.Name.Equals(username, StringComparison.OrdinalIgnoreCase))
                    .FirstOrDefault();
            }
            catch (Exception e)
            {
                throw new SecurityException(DomainModel.Resources.ErrorMessages.SE_AuthenticationWithDatabaseFailed, e);
            }


            if (userFound == null)
            {
                // When no active user matches, the error is bad credentials rather than a database
                // failure.
                throw new DordaDor.SkillCon.LoginException(LoginExceptionType.BadCredentials, 2001, Defines.AppLoginCredentialDomain, username);
            }

            // Update LastLoggedIn Date
            UpdateLastLoggedIn(userFound);

            // Create Identity
            string fullUsername = string.Format("{0}\\{1}", domain, username);
            UserIdentity iden = UserIdentity.CreateUserIdentity(fullUsername, userFound.InternalId);
            iden.IsSysAdmin = userFound.IsSysAdmin;
            Guid employeeId;
            string employeeName;
            // An empty employee id or name leaves the identity's default value in place.
            GetUserEmployeeIdentity(userFound, out employeeId, out employeeName);
            if (employeeId != Guid.Empty)
                iden.EmployeeId = employeeId;
            if (!string.IsNullOrEmpty(employeeName))
                iden.EmployeeName = employeeName;

            // Find the first Group of User if he is a member of Group
            AppUserGroupMember userGroupMember = EntityManager.ExecuteQuery<AppUserGroupMember>(
                new EntityQuery<AppUserGroupMember>()
                            .Where(ugm => ugm.AppUserId.Equals(userFound.InternalId))
                            .Where(ugm => ugm.Status == (int)BaseEntity.EntityStatus.Active)
            ).FirstOrDefault();

            // With no active group membership, the principal gets a null group id.
            IPrincipal princ = userGroupMember == null ?
                            new UserPrincipal(iden, default(Guid?)) :
                            new UserPrincipal(iden, userGroupMember.AppUserGroupId);

            Thread.CurrentPrincipal = princ;

            return princ;
        }

    }
}
