using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Core.MessageQueue;

namespace DomainModelControlledDocuments.MessageTypes
{
    /// <summary>
    /// A message about an owner entity or user that changes controlled documents in its EntityManager
    /// without saving them: the changed documents are left in UnsavedEntities for the sender to save.
    /// </summary>
    [Serializable]
    public abstract class BaseEntityMessageExecutable : BaseMessageExecutable
    {
        protected BaseEntityMessageExecutable(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, Guid appUserId, ExecutionStrategyTypes executionStrategy)
            : base(userName, timeStamp, entityId, entityType, appUserId, executionStrategy)
        {
            EntityDescription = entityDescription;
        }

        /// <summary>
        /// Runs the message at once, whatever its strategy: the sender takes the changed documents
        /// right after this call.
        /// </summary>
        public override void Execute()
        {
            if (EntityManager == null)
            {
                throw new InvalidOperationException(string.Format("{0}: no EntityManager to execute in.", GetTypeName()));
            }
            DoExecute();
        }

        protected abstract void DoExecute();

        /// <summary>
        /// The active documents owned by this message's entity.
        /// </summary>
        protected IList<cdDocument> GetOwnerDocuments()
        {
            Guid ownerId = EntityId;
            return EntityManager.GetQuery<cdDocument>().Where(d => d.OwnerEntityId.Equals(ownerId) && d.Status == 0).ToList();
        }

        /// <summary>
        /// Stamps a document as changed by this message and hands it to the sender.
        /// </summary>
        protected void SetChanged(cdDocument document)
        {
            document.LastModifiedOn = Timestamp;
            document.LastModifiedBy = Username;
            if (!UnsavedEntities.Contains(document))
            {
                UnsavedEntities.Add(document);
            }
        }
    }
}
