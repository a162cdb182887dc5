using System;

namespace DomainModel.MessageTypes
{
    /// <summary>
    /// Tells that the permission of a user or group on an entity was removed. Sent by
    /// AppUserPermission when the permission is soft deleted; parts that keep their own rights per
    /// owner entity withdraw them.
    /// </summary>
    [Serializable]
    public class UserPermissionDeleted : BaseEntityMessageExecutable
    {
        private Guid m_PermissionId;

        /// <summary>
        /// InternalId of the AppUserPermission row.
        /// </summary>
        public Guid PermissionId { get { return m_PermissionId; } }

        public UserPermissionDeleted(Guid appUserId, string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription,
                                     Guid permissionId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, appUserId)
        {
            m_PermissionId = permissionId;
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
            AppendFormattedDescription("Permission {0} of {1} on {2} {3} removed", PermissionId, Username, EntityType, EntityId);
        }
    }
}
