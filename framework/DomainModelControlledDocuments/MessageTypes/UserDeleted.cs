using System;
using System.Linq;
using DordaDor.Core.MessageQueue;

namespace DomainModelControlledDocuments.MessageTypes
{
    /// <summary>
    /// A user was deleted: the documents it was responsible for are released (no OwnerUserId).
    /// </summary>
    [Serializable]
    public class UserDeleted : BaseEntityMessageExecutable
    {
        private Guid m_DeletedUserId;

        public UserDeleted(Guid deletedUserId, string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, Guid appUserId)
            : base(userName, timeStamp, entityId, entityType, entityDescription, appUserId, ExecutionStrategyTypes.Synchronous)
        {
            m_DeletedUserId = deletedUserId;
        }

        /// <summary>
        /// From the proxy message "DomainModelControlledDocuments.MessageTypes.UserDeleted" about the deleted user (its entity).
        /// </summary>
        internal UserDeleted(BaseProxyMessage proxy)
            : this(proxy.EntityId, proxy.Username, proxy.Timestamp, proxy.EntityId, proxy.EntityType, proxy.EntityDescription, proxy.AppUserId)
        {
        }

        protected override void DoExecute()
        {
            Guid userId = m_DeletedUserId;
            var documents = EntityManager.GetQuery<cdDocument>()
                .Where(d => d.OwnerUserId.HasValue && d.OwnerUserId.Value.Equals(userId))
                .ToList();
            foreach (cdDocument document in documents)
            {
                document.OwnerUserId = null;
                SetChanged(document);
            }
        }
    }
}
