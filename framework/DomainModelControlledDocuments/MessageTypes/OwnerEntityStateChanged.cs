/*
 * Copies an owner's new state onto the OwnerEntityState of each of its active documents. Only
 * documents whose value differs are stamped through SetChanged and queued for the sender to save.
 * The constructor always chooses the synchronous strategy.
 */
using System;

namespace DomainModelControlledDocuments.MessageTypes
{
    /// <summary>
    /// The owner entity's state changed: its documents take the new state as their OwnerEntityState.
    /// </summary>
    [Serializable]
    public class OwnerEntityStateChanged : BaseEntityMessageExecutable
    {
        private int m_NewState;

        public OwnerEntityStateChanged(string userName, Guid appUserId, DateTime timeStamp, Guid ownerEntityId, string ownerEntityType, string ownerEntityDescription, int oldState, int newState)
            : base(userName, timeStamp, ownerEntityId, ownerEntityType, ownerEntityDescription, appUserId, ExecutionStrategyTypes.Synchronous)
        {
            m_NewState = newState;
        }

        protected override void DoExecute()
        {
            foreach (cdDocument document in GetOwnerDocuments())
            {
                // A null OwnerEntityState never equals the int, so such documents are always
                // updated. A repeated state leaves every document untouched and queues nothing.
                if (document.OwnerEntityState != m_NewState)
                {
                    document.OwnerEntityState = m_NewState;
                    SetChanged(document);
                }
            }
        }
    }
}
