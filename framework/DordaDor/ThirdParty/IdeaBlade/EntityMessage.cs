using System;
using DordaDor.Core.MessageQueue;
using IdeaBlade.EntityModel;

namespace DordaDor.ThirdParty.IdeaBlade
{
    /// <summary>
    /// What a queued message row gets besides its state: id, type, serialized body and the
    /// entity the message is about.
    /// </summary>
    public class EntityMessageProperties
    {
        public Guid MessageId { get; set; }

        public string MessageType { get; set; }

        public byte[] Body { get; set; }

        public string PrimaryEntityType { get; set; }

        public Guid PrimaryEntityId { get; set; }

        public string PrimaryEntityDescription { get; set; }
    }

    /// <summary>
    /// The table of queued messages of an application, as entities: the message queues keep
    /// their messages through it.
    /// </summary>
    public interface IEntityMessage
    {
        Entity Create(EntityManager em, string userName, MessageState state);

        /// <summary>
        /// The next queued message; null when there is none.
        /// </summary>
        Entity GetQueuedMessage(EntityManager em);

        Entity GetQueuedMessage(EntityManager em, MessageState state);

        Entity GetQueuedMessage(EntityManager em, Guid messageId);

        int GetQueueMessagesCount(EntityManager em, MessageState state);

        /// <summary>
        /// The message kept (serialized) in the row.
        /// </summary>
        BaseMessage GetMessageBody(Entity ent);

        void MoveToProcessed(EntityManager em, Entity ent, MessageState newState);

        void MoveToProcessed(EntityManager em, BaseMessage baseMsg, MessageState newState);

        void SetProcessedState(EntityManager em, Entity ent, MessageState newState);

        void SetMessageGroup(EntityManager em, Entity ent, Guid groupId);

        void SetMessageGroupState(EntityManager em, Guid msgId, Guid groupId, MessageState newState);

        void SetProperties(EntityManager em, Entity ent, EntityMessageProperties props);
    }
}
