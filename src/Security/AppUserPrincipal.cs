using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using DordaDor;
using DordaDor.Core.Permission;
using DordaDor.Security;
using DordaDor.SkillCon;
using DomainModel.Resources;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Framework;

namespace DomainModel.Security
{
    [Serializable]
    public class AppUserPrincipal : UserPrincipal
    {
         UserIdentity m_TheUserIdentity;
         #region Security Project Properties
 
         public EntityManager TheEntityManager { get; set; }
 
         public UserIdentity TheUserIdentity {
             get {
                // The cast result is cached on the first read after Identity is set. If Identity
                // is not a UserIdentity, the result is null and it is retried on the next read.
                if (m_TheUserIdentity == null && Identity != null) {
                    m_TheUserIdentity = Identity as UserIdentity;
                            }
                return m_TheUserIdentity; }
         }
         #endregion Security Project Properties
 
         #region GetCurrentPrincipal Methods
 
         /// <summary>
         /// Get the user that is currently logged in
         /// </summary>
         /// <param name="em"></param>
         /// <param name="principalSource">principal passed in by the DomainServiceFactory from the WCF authentication</param>
         /// <returns></returns>
         public static AppUserPrincipal GetCurrentPrincipal(EntityManager em, IPrincipal principalSource = null) {
 
             // On the server there is no ambient client principal, so the caller must pass the one
             // that came from authentication. On the client, a null principal falls back to the
             // EntityManager's authentication context and then to the thread principal.
             if (!em.IsClient) {
                 if (principalSource == null) {
                     throw new ArgumentNullException("principalSource");
                 }
             }
             IPrincipal principal = principalSource ?? em.AuthenticationContext.Principal ?? Thread.CurrentPrincipal;
 
             // no identity will be returned when security has not been setup
             if (principal == null || principal.Identity == null) {
                 throw new SecurityException(ErrorMessages.PE_SecurityHasNotBeenSetup);
             }
             // get the current user and instantiate an AppUserPrincipal and return it
             UserPrincipal up = principal as UserPrincipal;
             // Any principal that is not a UserPrincipal is treated the same as missing security,
             // because UserGroupId and the typed identity come from UserPrincipal.
             if (up == null) {
                 throw new SecurityException(ErrorMessages.PE_SecurityHasNotBeenSetup);
             }
 
             var aup = new AppUserPrincipal(em, up);
 
             return aup;
         }
 
         /// <summary>
         /// Get the AppUser for the current principal
         /// </summary>
         /// <param name="em"></param>
         /// <param name="principal"></param>
         /// <returns></returns>
         public static AppUser GetCurrentPrincipalUser(EntityManager em, IPrincipal principal = null) {
 
             var aup = GetCurrentPrincipal(em, principal);
             
             var userId = aup.GetPrincipalId();
             var user = em.GetQuery<AppUser>().Where(u => u.InternalId.Equals(userId)).FirstOrDefault();
 
             // Only non-admin users must exist in the database and hold at least one permission
             // row. For a sysadmin, the result may be a null entity, which is returned to the
             // caller as is.
             if (!aup.TheUserIdentity.IsSysAdmin) {
                 // System admin users have not permissions. This could be a problem when a system admin has not been saved to the database.
                 // In such a case a non-existant (null) user will be returned. The DBA will have to add this user to the database.
                 // Otherwise there is no valid user for the app to use.
                 if (user.IsNullEntity() || user.AppUserPermissions.FirstOrDefault().IsNullEntity()) {
                     throw new SecurityException(ErrorMessages.PE_SecurityHasNotBeenSetup);
                 }
             }
 
             return user;
         }
         #endregion GetCurrentPrincipal Methods
 
         #region IgnorePermissions
 
         public static bool IgnorePermissionChecksForCurrentUser(EntityManager em, IPrincipal principal = null) {
             var aup = GetCurrentPrincipal(em, principal);
             var identity = aup.TheUserIdentity;
             return IgnorePermissionChecks(identity);
         }
 
         public static bool IgnorePermissionChecks(UserIdentity user) {
             // Sysadmin and Cron (scheduled-job) users bypass every permission check. Any other
             // user type returns false and goes through the checks.
             if (user.IsSysAdmin) {
                 return true;
             }
             if (user.UserType == UserIdentity.UserTypes.Cron) {
                 return true;
             }
             return false;
         }
         #endregion IgnorePermissions
         #region Constructors
 
         /// <summary>
         /// Delegates with optimization off, then assigns the same three members again. The
         /// delegated constructor has already set them, so the result is the same.
         /// </summary>
         public AppUserPrincipal(EntityManager em, UserPrincipal principal) 
             : this(em, principal, false) {
             TheEntityManager = em;
             Identity = principal.Identity;
             UserGroupId = principal.UserGroupId;
         }
         
         /// <summary>
         /// The base is built with an empty id and name. Identity and UserGroupId taken from the
         /// source principal give this instance its real identity.
         /// </summary>
         public AppUserPrincipal(EntityManager em, UserPrincipal principal, 
 bool optimizeSubsequentUserPermissionsRetrieval)
             : base(Guid.Empty, String.Empty) 
         {
     
             TheEntityManager = em;
             Identity = principal.Identity;
             UserGroupId = principal.UserGroupId;
 
             // since the user info is being exchanged, 
             // may as well return all the auxillary info
             // primarily users permissions
             if (optimizeSubsequentUserPermissionsRetrieval) {
                 DoQueryUserPermissions();
             }
         }
 
         public AppUserPrincipal(EntityManager em, UserIdentity identity)
             : this(em, identity.UserId, identity.Name) {
 
         }
 
         public AppUserPrincipal(EntityManager em, UserIdentity identity, bool optimizeSubsequentUserPermissionsRetrieval)
             : this(em, identity.UserId, identity.Name, optimizeSubsequentUserPermissionsRetrieval) {
 
         }
 
         public AppUserPrincipal(EntityManager em, Guid userId, String userName)
             : this(em, userId, userName, false) {
         }
 
         /// <summary>
         /// Permissions are preloaded only when asked for. Otherwise each check queries the data
         /// source on demand.
         /// </summary>
         public AppUserPrincipal(EntityManager em, Guid userId, String userName, 
 bool optimizeSubsequentUserPermissionsRetrieval) : 
             base(userId, userName) {
     
             TheEntityManager = em;
 
             // since the user info is being exchanged, 
             // may as well return all the auxillary info
             // primarily users permissions
             if (optimizeSubsequentUserPermissionsRetrieval) {
                 DoQueryUserPermissions();
             }
         }
         #endregion Constructors
 
         #region Entity Permissions
 
         public override bool HasEntityPermission(Guid entityId, EntityPermission permissionToCheck) {
             AppUserPermission aup;
             var hasUserIdPermission = TryHasEntityPermission(entityId, out aup);
             if (!hasUserIdPermission) {
                 return false;
             }
 
             // A permission row whose access-control value is null grants nothing, even though the
             // row exists. Otherwise the stored int is tested against the requested permission.
             var ace = 0;
             int? ac = aup.EntityAccessControl;
             if (!ac.HasValue) {
                 return false;
             } else {
                 ace = aup.EntityAccessControl.Value;
             }
 
             if (AccessControlEntity.HasAccess(ace, permissionToCheck)) {
                 return true;
             }
 
             return false;
         }
 
         public override bool HasContainmentPermission(Guid entityId, ContainmentPermission permissionToCheck) {
             AppUserPermission aup;
             var hasUserIdPermission = TryHasEntityPermission(entityId, out aup);
             if (!hasUserIdPermission) {
                 return false;
             }
 
             var ace = 0;
             // Uses the same row as entity permissions but reads the separate containment access
             // value. Having entity access does not imply containment access.
             int? ac = aup.ContainmentAccessControl;
             if (!ac.HasValue) {
                 return false;
             }
             else {
                 ace = aup.ContainmentAccessControl.Value;
             }
 
             if (AccessControlContainment.HasAccess(ace, permissionToCheck)) {
                 return true;
             }
 
             return false;
         }
 
 
         protected bool TryHasEntityPermission(Guid entityId, out AppUserPermission aup) {
             // check to see if we already have a collection of these users permissions
             var principalId = GetPrincipalId();
             // DataSourceOnly always queries the database and skips the cache. Edits to saved
             // permissions that have not been saved yet are not seen here.
             aup = TheEntityManager.GetQuery<AppUserPermission>()
                     .WithQueryStrategy(QueryStrategy.DataSourceOnly)
                     .Where(p => p.AppUserId.Equals(principalId))
                     .Where(p => p.EntityId.HasValue)
                     .Where(p => p.EntityId.Equals(entityId))
                     .Where(p => p.CommandId.HasValue == false)
                     .Where(p => p.Status == (int)BaseEntity.EntityStatus.Active).FirstOrDefault();
             // if not, look for one that was added to the cache but not yet saved
             if (aup.IsNullEntity()) {
                 // A permission added in this session but not yet saved does not exist in the data
                 // source. Only Added entities are searched in the cache, so cached copies of
                 // saved rows are never matched twice. Both passes apply the same filters, so a
                 // row counts only if it is active (Status Active), tied to this entity, and has no
                 // command.
                 aup = TheEntityManager.GetQuery<AppUserPermission>()
                         .WithQueryStrategy(QueryStrategy.CacheOnly)
                         .Where(p => p.EntityAspect.EntityState == EntityState.Added)
                         .Where(p => p.AppUserId.Equals(principalId))
                         .Where(p => p.EntityId.HasValue)
                         .Where(p => p.EntityId.Equals(entityId))
                         .Where(p => p.CommandId.HasValue == false)
                         .Where(p => p.Status == (int)BaseEntity.EntityStatus.Active).FirstOrDefault();
             }
 
             return !aup.IsNullEntity();
         }
 
         #endregion Entity Permissions
         #region Command Permissions
 
         public override bool HasCommandPermission(Guid commandId) {
             // Only checks that an active command permission row exists. Its access-control value
             // is not examined.
             return TryHasCommandPermission(commandId);
         }
 
         public override bool HasCommandPermission(Guid commandId, CommandPermission permissionToCheck) {
             AppUserPermission aup;
             var hasUserIdPermission = TryHasCommandPermission(commandId, out aup);
             if (!hasUserIdPermission) {
                 return false;
             }
 
             var ace = 0;
             // Null CommandAccessControl denies access, the same as having no row.
             int? ac = aup.CommandAccessControl;
             if (!ac.HasValue) {
                 return false;
             }
             else {
                 ace = aup.CommandAccessControl.Value;
             }
 
             if (AccessControlCommand.HasAccess(ace, permissionToCheck)) {
                 return true;
             }
 
             return false;
         }
 
         public override bool HasCommandPermission(Guid entityId, Guid commandId, CommandPermission permissionToCheck) {
             AppUserPermission aup;
             var hasUserIdPermission = TryHasCommandPermission(entityId, commandId, out aup);
             if (!hasUserIdPermission) {
                 return false;
             }
 
             var ace = 0;
             int? ac = aup.CommandAccessControl;
             if (!ac.HasValue) {
                 return false;
             }
             else {
                 ace = aup.CommandAccessControl.Value;
             }
 
             if (AccessControlCommand.HasAccess(ace, permissionToCheck)) {
                 return true;
             }
 
             return false;
         }
 
 
         protected bool TryHasCommandPermission(Guid commandId) {
             AppUserPermission aup = null;
             return TryHasCommandPermission(commandId, out aup);
         }
 
         protected bool TryHasCommandPermission(Guid commandId, out AppUserPermission aup) {
             // check to see if we already have a collection of these users permissions
             var principalId = GetPrincipalId();
             // There is no cache fallback here, unlike the entity-scoped overload, so a command
             // permission that has not been saved is not found. Only an active row for the command
             // without an EntityId matches; entity-scoped rows are for the entity overload.
             aup = TheEntityManager.GetQuery<AppUserPermission>()
                         .WithQueryStrategy(QueryStrategy.DataSourceOnly)
                         .Where(p => p.AppUserId.Equals(principalId))
                         .Where(p => p.EntityId.HasValue == false)
                         .Where(p => p.CommandId.HasValue)
                         .Where(p => p.CommandId.Equals(commandId))
                         .Where(p => p.Status == (int)BaseEntity.EntityStatus.Active).FirstOrDefault();
 
             return !aup.IsNullEntity();
         }
 
         protected bool TryHasCommandPermission(Guid entityId, Guid commandId, out AppUserPermission aup) {
             // check to see if we already have a collection of these users permissions
             var principalId = GetPrincipalId();
             // An entity-scoped command permission needs both EntityId and CommandId to match. A
             // row with only the command set does not grant it. Unsaved Added rows are checked
             // next, as in TryHasEntityPermission.
             aup = TheEntityManager.GetQuery<AppUserPermission>()
                            .WithQueryStrategy(QueryStrategy.DataSourceOnly)
                            .Where(p => p.AppUserId.Equals(principalId))
                            .Where(p => p.EntityId.HasValue)
                            .Where(p => p.EntityId.Equals(entityId))
                            .Where(p => p.CommandId.HasValue)
                            .Where(p => p.CommandId.Equals(commandId))
                            .Where(p => p.Status == (int)BaseEntity.EntityStatus.Active).FirstOrDefault();
             // if not, look for one that was added to the cache but not yet saved
             if (aup.IsNullEntity()) {
                 aup = TheEntityManager.GetQuery<AppUserPermission>()
                                .WithQueryStrategy(QueryStrategy.CacheOnly)
                                .Where(p => p.EntityAspect.EntityState == EntityState.Added)
                                .Where(p => p.AppUserId.Equals(principalId))
                                .Where(p => p.EntityId.HasValue)
                                .Where(p => p.EntityId.Equals(entityId))
                                .Where(p => p.CommandId.HasValue)
                                .Where(p => p.CommandId.Equals(commandId))
                                .Where(p => p.Status == (int)BaseEntity.EntityStatus.Active).FirstOrDefault();
             }
             return !aup.IsNullEntity();
         }
 
       [MethodImpl(MethodImplOptions.NoOptimization)]
         void DoQueryUserPermissions() {
 
             // Get the users PermissionCache
             if (UserGroupId != System.Guid.Empty) {
                 // Runs only for its side effect: the query loads the matching rows into the
                 // EntityManager cache so that later permission lookups can be served from it. The
                 // result list is never read. NoOptimization keeps the unused locals and the query
                 // calls from being dropped. A non-empty UserGroupId makes the group's rows load
                 // in place of the user's own.
                 var results = TheEntityManager.GetQuery<AppUserPermission>()
                         .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                         .Where(e => e.AppUserId.HasValue)
                         .Where(e => e.AppUserId.Value.Equals(UserGroupId)).ToList();
             } else {
                 var results = TheEntityManager.GetQuery<AppUserPermission>()
                         .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                         .Where(e => e.AppUserId.HasValue)
                         .Where(e => e.AppUserId.Value.Equals(TheUserIdentity.UserId)).ToList();
             }
         }
 
         #endregion Command Permissions
    }
}
