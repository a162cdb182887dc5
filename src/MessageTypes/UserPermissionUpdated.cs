using System;

namespace DomainModel.MessageTypes
{
    /// <summary>
    /// Tells that the permission of a user or group on an entity was granted or changed. Sent by
    /// AppUserPermission while it is saved, for permissions on an entity that carry entity access
    /// (and containment access when set). The message records the new access values; parts that
    /// keep their own rights per owner entity act on it.
    /// </summary>
    [Serializable]
    public class UserPermissionUpdated : BaseEntityMessageExecutable
    {
        private int m_EntityAccessControl;
        private int? m_ContainmentAccessControl;
        private Guid m_PermissionId;

        public int EntityAccessControl { get { return m_EntityAccessControl; } }

        /// <summary>
        /// Null when the permission carries no containment access.
        /// </summary>
        public int? ContainmentAccessControl { get { return m_ContainmentAccessControl; } }

        /// <summary>
        /// InternalId of the AppUserPermission row.
        /// </summary>
        public Guid PermissionId { get { return m_PermissionId; } }

        public UserPermissionUpdated(Guid appUserId, string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription,
                                     int entityAccessControl, Guid permissionId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, appUserId)
        {
            m_EntityAccessControl = entityAccessControl;
            m_PermissionId = permissionId;
        }

        public UserPermissionUpdated(Guid appUserId, string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription,
                                     int entityAccessControl, int containmentAccessControl, Guid permissionId)
            : this(appUserId, userName, timeStamp, entityId, entityType, entityDescription, entityAccessControl, permissionId)
        {
            m_ContainmentAccessControl = containmentAccessControl;
        }

        public override string GetTypeName()
        {
            return this.GetType().Name;
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}", base.ToString(), EntityId, EntityType);
        }

        protected override void DoExecute()
        {
            AppendFormattedDescription("Permission {0} of {1} on {2} {3}: entity access {4}, containment access {5}",
                PermissionId, Username, EntityType, EntityId, EntityAccessControl,
                ContainmentAccessControl.HasValue ? ContainmentAccessControl.Value.ToString() : "-");
        }
    }
}
