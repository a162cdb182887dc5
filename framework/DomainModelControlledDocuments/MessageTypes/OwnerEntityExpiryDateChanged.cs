/*
 * Copies an owner's new expiry date onto each of its active documents, and stamps and queues only
 * those whose date actually changes. The constructor always uses the synchronous strategy and
 * keeps only the new date; the sender saves the changed documents.
 */
using System;

namespace DomainModelControlledDocuments.MessageTypes
{
    /// <summary>
    /// The owner entity's expiry date changed: its documents expire with it.
    /// </summary>
    [Serializable]
    public class OwnerEntityExpiryDateChanged : BaseEntityMessageExecutable
    {
        private DateTime? m_NewExpiryDate;

        public OwnerEntityExpiryDateChanged(string userName, Guid appUserId, DateTime timeStamp, Guid ownerEntityId, string ownerEntityType, string ownerEntityDescription, DateTime? oldExpiryDate, DateTime? newExpiryDate)
            : base(userName, timeStamp, ownerEntityId, ownerEntityType, ownerEntityDescription, appUserId, ExecutionStrategyTypes.Synchronous)
        {
            m_NewExpiryDate = newExpiryDate;
        }

        protected override void DoExecute()
        {
            foreach (cdDocument document in GetOwnerDocuments())
            {
                // Nullable comparison: null against a date counts as different, while null against
                // null is equal, so clearing an already empty date changes nothing.
                if (document.ExpiryDate != m_NewExpiryDate)
                {
                    document.ExpiryDate = m_NewExpiryDate;
                    SetChanged(document);
                }
            }
        }
    }
}
