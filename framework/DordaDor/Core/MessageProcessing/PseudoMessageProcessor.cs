using System;
using DordaDor.Core.MessageQueue;
using IdeaBlade.EntityModel;

namespace DordaDor.Core.MessageProcessing
{
    /// <summary>
    /// The message processor of the "no queue" mode: the applications carry their work out
    /// inside the save, so nothing is queued here, the queue is always empty and there is no
    /// message whose state could change.
    /// </summary>
    public class PseudoMessageProcessor : IMessageQueueEx
    {
        public PseudoMessageProcessor()
        {
        }

        public PseudoMessageProcessor(EntityManager em)
        {
        }

        public void Enqueue<T>(T msgBody, string username) where T : BaseMessage
        {
        }

        public BaseMessage Dequeue()
        {
            return null;
        }

        public int Count()
        {
            return 0;
        }

        public BaseMessage Peek(MessageState newState)
        {
            return null;
        }

        public BaseMessage Peek(MessageState currentState, MessageState newState)
        {
            return null;
        }

        public void Remove(BaseMessage baseMsg)
        {
        }

        public void Remove(BaseMessage baseMsg, MessageState newState)
        {
        }

        public void SetMessageState(Guid msgId, MessageState newState)
        {
        }

        public void SetMessageGroup(Guid msgId, Guid groupId)
        {
        }
    }
}
