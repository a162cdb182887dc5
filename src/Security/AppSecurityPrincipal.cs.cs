using System;
using System.Linq;
using System.Security.Principal;
using System.Transactions;
using DomainModel.Fetchers;
using DordaDor.Core.Permission;
using DordaDor.Security;
using DomainModel.Resources;
using IdeaBlade.EntityModel;
using DomainModel.Security;
using DomainModel;
using DordaDor.SkillCon;

namespace DomainModel.Security
{
    /// <summary>
    /// This is a ThreadPrincipal for use in the application. Note that the IsInRole method is unimplemented currently.
    /// </summary>
    [Serializable]
    public class AppSecurityPrincipal : IPrincipal
    {
        /// <summary>
        /// Security AppUser lookups should be specified at a SINGLE level
        /// AppUser or AppUserGroup, but NOT both.
        /// </summary>
        [NonSerialized]
        private AppUser m_User;
        /// <summary>
        /// Resolved lazily by UserOrGroup from m_User and not serialized. m_User is not serialized
        /// either, so a deserialized principal cannot resolve it; CreateSecurityPrincipal makes a new one.
        /// </summary>
        [NonSerialized]
        private AppUser m_UserOrGroup;
        private UserIdentity m_UserIdentity;

        public AppUser UserOrGroup
        {
            // Permission lookups use the user when the user is a sys admin or has at least one
            // permission row; otherwise they use the user's group. Once cached, the choice is not
            // re-evaluated.
            get
            {
                // Try to perform the permissions checking at the user level first and then down to the group level
                if (m_UserOrGroup == null)
                {
                    // If the SysAdmin flag is true or the User has permissions, then the security should be lookup at the AppUser level
                    if (m_User.IsSysAdmin || m_User.AppUserPermissions.FirstOrDefault() != null)
                    {
                        m_UserOrGroup = m_User;
                    }

                    // Otherwise, try to perform the permissions lookup at the AppUserGroup level
                    if (m_UserOrGroup == null)
                    {
                        AppUserGroup aug = m_User.MemberOf;
                        // With no group, or a group with no permission rows, no level is usable,
                        // so this throws instead of denying access silently.
                        if (aug == null || aug.AppUserPermissions.FirstOrDefault() == null)
                        {
                            // The entity must belong to an AppUserGroup and the permissions must be set for the AppUserGroup
                            throw new SecurityException(ErrorMessages.PE_SecurityHasNotBeenSetup);
                        }
                        m_UserOrGroup = aug;
                    }
                }

                return m_UserOrGroup;
            }
        }

        public static AppSecurityPrincipal CreateSecurityPrincipal(AppUser appUser)
        {
            return new AppSecurityPrincipal(appUser);
        }
        /// <summary>
        /// Returns whether to ignore permission checks for IU data binding
        /// </summary>
        /// <returns></returns>
        public static bool IgnorePermissionChecks(AppUser user)
        {
            // A sys admin or a system/default user bypasses permission checks entirely.
            if (user.IsSysAdmin)
            {
                return true;
            }
            else if (user.UserType == (int)UserIdentity.UserTypes.SystemOrDefaultUser)
            {
                return true;
            }

            return false;
        }
        #region IPrincipal Members

        /// <summary>
        /// Returns the IIdentity associated with this SecurityPrincipal.
        /// </summary>
        public IIdentity Identity
        {
            get { return m_UserIdentity; }
        }

        /// <summary>
        /// The IsInRole method is not supported and will throw an exception.  Instead, clients should use the
        /// HasCommandPermission and HasEntityPermission.
        /// </summary>
        /// <param name="role"></param>
        /// <returns></returns>
        public bool IsInRole(string role)
        {
            // Always throws; callers must use HasCommandPermission, HasEntityPermission or
            // HasContainmentPermission.
            throw new NotImplementedException();
        }

        #endregion

        #region Permissions - Command & Entity

        #region Command Permissions

        /// <summary>
        /// Only tests that an active command permission exists; its access-control bits are not
        /// checked.
        /// </summary>
        public bool HasCommandPermission(Guid commandId)
        {
            // Refactored TryHasCommandPermission to get the aup object to support the scenario in the CommandPermissions
            // editting user interface
            return TryHasCommandPermission(commandId);
        }

        public bool HasCommandPermission(Guid commandId, DordaDor.Core.Permission.CommandPermission permissionToCheck)
        {
            AppUserPermission aup;

            // If the entity permissions can't be found then return false
            if (!TryHasCommandPermission(commandId, out aup))
            {
                return false;
            }

            // A permission row with a null CommandAccessControl grants nothing.
            int? accessControlPermissions = aup.CommandAccessControl;

            // If the entity permissions were found then interrogate the permissions to determine if the entity can be worked with
            if (!accessControlPermissions.HasValue)
            {
                return false;
            }
            int permissions = aup.CommandAccessControl.Value;

            // The stored bit mask is tested against the requested permission by
            // AccessControlCommand.
            if (AccessControlCommand.HasAccess(permissions, permissionToCheck))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Purpose:    To evaluate permissions on a command when the Command.Id is not appropriate but you have a reference to the entity which the Command.Id is against
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="commandId"></param>
        /// <param name="permissionToCheck"></param>
        /// <returns></returns>
        public bool HasCommandPermission(Entity ent, Guid commandId, DordaDor.Core.Permission.CommandPermission permissionToCheck)
        {
            AppUserPermission aup;

            // If the entity permissions can't be found then return false
            if (!TryHasCommandPermission(ent, commandId, out aup))
            {
                return false;
            }

            int? accessControlPermissions = aup.CommandAccessControl;

            // If the entity permissions were found then interrogate the permissions to determine if the entity can be worked with
            if (!accessControlPermissions.HasValue)
            {
                return false;
            }
            int permissions = aup.CommandAccessControl.Value;

            if (AccessControlCommand.HasAccess(permissions, permissionToCheck))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Purpose:    To evaluate permissions on a command when the Command.Id is not appropriate but you have a reference to the entity which the Command.Id is against
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="commandId"></param>
        /// <param name="permissionToCheck"></param>
        /// <returns></returns>
        public bool HasCommandPermission(Guid entityId, Guid commandId, DordaDor.Core.Permission.CommandPermission permissionToCheck)
        {
            AppUserPermission aup;

            // If the entity permissions can't be found then return false
            if (!TryHasCommandPermission(entityId, commandId, out aup))
            {
                return false;
            }

            int? accessControlPermissions = aup.CommandAccessControl;

            // If the entity permissions were found then interrogate the permissions to determine if the entity can be worked with
            if (!accessControlPermissions.HasValue)
            {
                return false;
            }
            int permissions = aup.CommandAccessControl.Value;

            if (AccessControlCommand.HasAccess(permissions, permissionToCheck))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Containment Permissions

        /// <summary>
        /// Checks whether access to the entity is permitted for the current user.
        /// </summary>
        /// <param name="ent">The entity being checked.</param>
        /// <returns>True if permission granted; otherwise false.</returns>
        public bool HasEntityPermission(Entity ent, EntityPermission permissionToCheck)
        {
            AppUserPermission aup;

            // If the entity permissions can't be found then return false
            if (!TryHasEntityPermission(ent, out aup))
            {
                return false;
            }

            // Entity permissions read EntityAccessControl; containment checks use the same row but
            // read ContainmentAccessControl.
            int? accessControlPermissions = aup.EntityAccessControl;

            // If the entity permissions were found then interrogate the permissions to determine if the entity can be worked with
            if (!accessControlPermissions.HasValue)
            {
                return false;
            }
            int permissions = aup.EntityAccessControl.Value;

            if (AccessControlEntity.HasAccess(permissions, permissionToCheck))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether access to the entity is permitted for the current user.
        /// </summary>
        /// <param name="entityId">The id of the entity being checked.</param>
        /// <returns>True if permission granted; otherwise false.</returns>
        public bool HasEntityPermission(Guid entityId, EntityPermission permissionToCheck)
        {
            AppUserPermission aup;

            // If the entity permissions can't be found then return false
            if (!TryHasEntityPermission(entityId, out aup))
            {
                return false;
            }

            int? accessControlPermissions = aup.EntityAccessControl;

            // If the entity permissions were found then interrogate the permissions to determine if the entity can be worked with
            if (!accessControlPermissions.HasValue)
            {
                return false;
            }
            int permissions = aup.EntityAccessControl.Value;

            if (AccessControlEntity.HasAccess(permissions, permissionToCheck))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether access to the entity is permitted for the current user.
        /// </summary>
        /// <param name="ent">The entity being checked.</param>
        /// <returns>True if permission granted; otherwise false.</returns>
        public bool HasContainmentPermission(Entity ent, ContainmentPermission permissionToCheck)
        {
            AppUserPermission aup;

            // If the entity permissions can't be found then return false
            if (!TryHasEntityPermission(ent, out aup))
            {
                return false;
            }

            // Containment rights come from the same permission row found for the entity or its
            // root container.
            int? accessControlPermissions = aup.ContainmentAccessControl;

            // If the entity permissions were found then interrogate the permissions to determine if the entity can be worked with
            if (!accessControlPermissions.HasValue)
            {
                return false;
            }
            int permissions = aup.ContainmentAccessControl.Value;

            if (AccessControlContainment.HasAccess(permissions, permissionToCheck))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether access to the entity is permitted for the current user.
        /// </summary>
        /// <param name="entityId">The id of the entity being checked.</param>
        /// <returns>True if permission granted; otherwise false.</returns>
        public bool HasContainmentPermission(Guid entityId, ContainmentPermission permissionToCheck)
        {
            AppUserPermission aup;

            // If the entity permissions can't be found then return false
            if (!TryHasEntityPermission(entityId, out aup))
            {
                return false;
            }

            int? accessControlPermissions = aup.ContainmentAccessControl;

            // If the entity permissions were found then interrogate the permissions to determine if the entity can be worked with
            if (!accessControlPermissions.HasValue)
            {
                return false;
            }
            int permissions = aup.ContainmentAccessControl.Value;

            if (AccessControlContainment.HasAccess(permissions, permissionToCheck))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Try Virtuals

        protected bool TryHasCommandPermission(Guid commandId)
        {
            AppUserPermission aup = null;
            return TryHasCommandPermission(commandId, out aup);
        }

        /// <summary>
        /// Checks whether the user has entity permission via its running security principal
        /// Retrieves the entity guid to be able to lookup permissions
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="aup"></param>
        /// <returns></returns>
        protected bool TryHasEntityPermission(Entity ent, out AppUserPermission aup)
        {
            aup = null;
            // Guid from the entity key
            if (ent == null)
            {
                return false;
            }
            // Only the first key value is used; entities whose first key is not a Guid never get
            // permission.
            EntityKey key = ent.EntityAspect.EntityKey;
            if (key == null)
            {
                return false;
            }
            object idVal = key.Values.FirstOrDefault();
            if (!(idVal is Guid))
            {
                // If the id is NOT a Guid then return false to prevent an exception being thrown
                return false;
            }
            Guid id = (Guid)idVal;

            // Retrieve permission for the entity matching the guid
            // If there are none then it looks to see if the entity is within a root containment which is stored in the 
            // IPermissable interface
            bool hasPerm = TryHasEntityPermission(id, out aup);
            if (!hasPerm)
            {
                // When the entity has no permission of its own, falls back to its root container's
                // permission, one level only.
                if (ent is IPermissable)
                {
                    IPermissable ip = ent as IPermissable;
                    // Retrieve the entity's root container and if there is one, look for permissions there
                    BaseEntity root = ip.GetRootContainer();
                    // Skipped when the entity is its own root, which would repeat the same lookup.
                    if (!BaseEntity.IsNullEntity(root) && !Object.Equals(ip, root))
                    {
                        // If there is either no root container or the entity is the root container then this 3rd step
                        // does not need to be performed
                        hasPerm = TryHasEntityPermission(root, out aup);
                    }
                }
            }
            return hasPerm;
        }

        /// <summary>
        /// Where applicable, getEntityAccess calls TryHasEntityPermission after passing the entity & returns true/false as required
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="aup"></param>
        /// <returns></returns>
        protected bool TryHasEntityPermission(Guid entityId, out AppUserPermission aup)
        {
            // Try to look up the first entity level permission that can be found at the initial UserOrGroup level
            aup = (from p in UserOrGroup.EntityAspect.EntityManager.GetQuery<AppUserPermission>().With(QueryStrategy.DataSourceOnly)
                   where p.AppUserId.Equals(UserOrGroup.InternalId)
                   && p.EntityId.HasValue
                   && p.EntityId.Equals(entityId)
                   && p.CommandId.HasValue == false
                   && p.Status == (int)AppUserPermission.EntityStatus.Active
                   select p).FirstOrDefault();

            // If no AUP was found in the data source then look for a newly added one in the cache
            if (BaseEntity.IsNullEntity(aup))
            {
                // Rows added in this EntityManager but not yet saved are honoured only when no
                // saved row exists.
                aup = (from p in UserOrGroup.EntityAspect.EntityManager.GetQuery<AppUserPermission>().With(QueryStrategy.CacheOnly)
                       where p.EntityAspect.EntityState == EntityState.Added
                       && p.AppUserId.Equals(UserOrGroup.InternalId)
                       && p.EntityId.HasValue
                       && p.EntityId.Equals(entityId)
                       && p.CommandId.HasValue == false
                       && p.Status == (int)AppUserPermission.EntityStatus.Active
                       select p).FirstOrDefault();
            }

            return !BaseEntity.IsNullEntity(aup);
        }

        protected bool TryHasCommandPermission(Guid commandId, out AppUserPermission aup)
        {
            // Try to look up the first command level permission that can be found at the initial UserOrGroup level
            aup = (from p in UserOrGroup.EntityAspect.EntityManager.GetQuery<AppUserPermission>().With(QueryStrategy.DataSourceOnly)
                   where p.AppUserId.Equals(UserOrGroup.InternalId)
                   && p.EntityId.HasValue == false
                   && p.CommandId.HasValue
                   && p.CommandId.Equals(commandId)
                   && p.Status == (int)AppUserPermission.EntityStatus.Active
                   select p).FirstOrDefault();

            return !BaseEntity.IsNullEntity(aup);
        }

        /// <summary>
        /// Purpose:    To lookup permissions for a command but when the command id is not present as the reference key to the command has been lost, you have a reference to the entity which the Command.Id is against
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="commandId"></param>
        /// <param name="aup"></param>
        /// <returns></returns>
        protected bool TryHasCommandPermission(Entity ent, Guid commandId, out AppUserPermission aup)
        {
            aup = null;
            // Guid from the entity key
            if (ent == null)
            {
                return false;
            }
            EntityKey key = ent.EntityAspect.EntityKey;
            if (key == null)
            {
                return false;
            }
            object idVal = key.Values.FirstOrDefault();
            if (!(idVal is Guid))
            {
                // If the id is NOT a Guid then return false to prevent an exception being thrown
                return false;
            }
            Guid id = (Guid)idVal;

            // Retrieve permission for the entity matching the guid
            return TryHasCommandPermission(id, commandId, out aup);
        }

        /// <summary>
        /// Purpose:    To lookup permissions for a command but when the command id is not present as the reference key to the command has been lost, you have a reference to the entity which the Command.Id is against
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="commandId"></param>
        /// <param name="aup"></param>
        /// <returns></returns>
        protected bool TryHasCommandPermission(Guid entityId, Guid commandId, out AppUserPermission aup)
        {
            // Try to look up the first command level permission that can be found at the initial UserOrGroup level
            aup = (from p in UserOrGroup.EntityAspect.EntityManager.GetQuery<AppUserPermission>().With(QueryStrategy.DataSourceOnly)
                   where p.AppUserId.Equals(UserOrGroup.InternalId)
                   && p.EntityId.HasValue
                   && p.EntityId.Equals(entityId)
                   && p.CommandId.HasValue
                   && p.CommandId.Equals(commandId)
                   && p.Status == (int)AppUserPermission.EntityStatus.Active
                   select p).FirstOrDefault();

            // If no AUP was found in the data source then look for a newly added one in the cache
            if (BaseEntity.IsNullEntity(aup))
            {
                aup = (from p in UserOrGroup.EntityAspect.EntityManager.GetQuery<AppUserPermission>().With(QueryStrategy.CacheOnly)
                       where p.EntityAspect.EntityState == EntityState.Added
                       && p.AppUserId.Equals(UserOrGroup.InternalId)
                       && p.EntityId.HasValue
                       && p.EntityId.Equals(entityId)
                       && p.CommandId.HasValue
                       && p.CommandId.Equals(commandId)
                       && p.Status == (int)AppUserPermission.EntityStatus.Active
                       select p).FirstOrDefault();
            }

            return !BaseEntity.IsNullEntity(aup);
        }


        #endregion

        /// <summary>
        /// Protect the construction of the security principal but delegate the work to the UserIdentity
        /// as it knows how to construct the user identity.
        /// </summary>
        /// <param name="appUser">Guid</param>
        private AppSecurityPrincipal(AppUser appUser)
        {
            // Set the internally maintained UserIdentity object
            m_UserIdentity = UserIdentity.CreateUserIdentity(appUser.Name);

            // Set the core properties requried to implement the UserException
            m_UserIdentity.IsSysAdmin = appUser.IsSysAdmin;
            // Casting assumes the stored int is a defined UserTypes value; other values are kept
            // as undefined enum values.
            m_UserIdentity.UserType = (UserIdentity.UserTypes)appUser.UserType;
            m_User = appUser;
        }

        /// <summary>
        /// Set the specified AppUser as the current AppUser.
        /// </summary>
        /// <param name="user"></param>
        public void SetAppUser(AppUser appUser)
        {
            // The appUser argument is not used; this principal, built around its own m_User, is
            // what becomes current.
            AppUser.SetCurrentUser(this);
        }

        #endregion
    }
}
