/*
 * Soft-deletes the documents of a deleted owner. DoExecute sets Status 1 on each of the owner's
 * active documents and passes it to SetChanged, which stamps it and adds it to UnsavedEntities;
 * saving is left to the sender.
 */
using System;
using DordaDor.Security;

namespace DomainModelControlledDocuments.MessageTypes
{
    /// <summary>
    /// The owner entity was deleted: its documents are deleted with it (Status 1).
    /// </summary>
    [Serializable]
    public class OwnerEntityDeleted : BaseEntityMessageExecutable
    {
        public OwnerEntityDeleted(UserIdentity user, DateTime timeStamp, Guid ownerEntityId, string ownerEntityType, string ownerEntityDescription, ExecutionStrategyTypes executionStrategy)
            : base(user.Name, timeStamp, ownerEntityId, ownerEntityType, ownerEntityDescription, user.UserId, executionStrategy)
        {
        }

        protected override void DoExecute()
        {
            // Only Status 0 documents come back, so a repeated delete stamps nothing.
            foreach (cdDocument document in GetOwnerDocuments())
            {
                document.Status = 1;
                SetChanged(document);
            }
        }
    }
}
