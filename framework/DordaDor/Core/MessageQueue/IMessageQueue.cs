using System;

namespace DordaDor.Core.MessageQueue
{
    public interface IMessageQueue
    {
        void Enqueue<T>(T msgBody, string username) where T : BaseMessage;

        /// <summary>
        /// The next message, taken out of the queue; null when there is none.
        /// </summary>
        BaseMessage Dequeue();

        int Count();
    }

    public interface IMessageQueueEx : IMessageQueue
    {
        BaseMessage Peek(MessageState newState);

        BaseMessage Peek(MessageState currentState, MessageState newState);

        void Remove(BaseMessage baseMsg);

        void Remove(BaseMessage baseMsg, MessageState newState);

        void SetMessageState(Guid msgId, MessageState newState);

        void SetMessageGroup(Guid msgId, Guid groupId);
    }
}
