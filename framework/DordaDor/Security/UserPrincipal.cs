using System;
using System.Security.Principal;
using DordaDor.Core.Permission;

namespace DordaDor.Security
{
    /// <summary>
    /// A logged-in user and the user group it belongs to (Guid.Empty: none). The permission
    /// checks are answered by subclasses that can read the permissions; this class knows only
    /// the system's own users, who may do everything.
    /// </summary>
    [Serializable]
    public class UserPrincipal : IPrincipal
    {
        private IIdentity m_Identity;
        private Guid m_UserGroupId;

        public UserPrincipal(UserIdentity identity, Guid? userGroupId)
        {
            m_Identity = identity;
            m_UserGroupId = userGroupId.HasValue ? userGroupId.Value : Guid.Empty;
        }

        protected UserPrincipal(Guid userId, string name)
            : this(UserIdentity.CreateUserIdentity(name, userId), null)
        {
        }

        public IIdentity Identity
        {
            get { return m_Identity; }
            protected set { m_Identity = value; }
        }

        public Guid UserGroupId
        {
            get { return m_UserGroupId; }
            protected set { m_UserGroupId = value; }
        }

        /// <summary>
        /// The id the permissions are kept under: the user's own for a system administrator,
        /// else the user group's when the user is in one, else the user's own.
        /// </summary>
        public Guid GetPrincipalId()
        {
            UserIdentity identity = m_Identity as UserIdentity;
            Guid userId = identity == null ? Guid.Empty : identity.UserId;
            if (identity != null && identity.IsSysAdmin)
            {
                return userId;
            }
            return m_UserGroupId != Guid.Empty ? m_UserGroupId : userId;
        }

        /// <summary>
        /// True for the system's own users (system administrators, system and scheduled users):
        /// no permission is checked for them.
        /// </summary>
        public bool IgnorePermissionChecks()
        {
            UserIdentity identity = m_Identity as UserIdentity;
            return identity != null && identity.IsSystemUser;
        }

        public bool IsInRole(string role)
        {
            return false;
        }

        public virtual bool HasEntityPermission(Guid entityId, EntityPermission permissionToCheck)
        {
            return IgnorePermissionChecks();
        }

        public virtual bool HasContainmentPermission(Guid entityId, ContainmentPermission permissionToCheck)
        {
            return IgnorePermissionChecks();
        }

        public virtual bool HasCommandPermission(Guid commandId)
        {
            return IgnorePermissionChecks();
        }

        public virtual bool HasCommandPermission(Guid commandId, CommandPermission permissionToCheck)
        {
            return IgnorePermissionChecks();
        }

        public virtual bool HasCommandPermission(Guid entityId, Guid commandId, CommandPermission permissionToCheck)
        {
            return IgnorePermissionChecks();
        }
    }
}
