/*
 * Queues messages through an IEntityMessage store. Enqueue serializes a message body and records
 * it with its id, type name and, for entity messages, the primary entity details. Dequeue, Peek,
 * Remove and the state and group setters read and update stored entries through the same store.
 * The store is chosen in the constructor by the virtual Initialize, which tries a type named in
 * SkillConMessageQueueConfig and falls back to SkillConEntityMessage. GroupMessageQueue uses a
 * SkillConEntityGroupMessage bound to its GroupId instead.
 */
using IdeaBlade.EntityModel;
using DordaDor.Core.Security;
using DordaDor.Core.MessageQueue;
using DordaDor.Core.Serialization;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core.Logger;

namespace DomainModel.MessageProcessing
{
    using System;
    using DomainModel;

    public class SimpleMessageQueue : IMessageQueueEx
    {
        protected EntityManager m_EM;

        /// <summary>
        /// Backend for every queue operation; Initialize falls back to a default when configuration
        /// yields nothing, so it is not left null after construction.
        /// </summary>
        protected IEntityMessage m_MessageQueue;
        #region Properties

        public IEntityMessage MessageQueue
        {
            get { return m_MessageQueue; }
            protected set { m_MessageQueue = value; }
        }

        #endregion
        
        #region Constructors

        public SimpleMessageQueue(EntityManager em)
        {
            m_EM = em;

            // Initialize is called from the base constructor, so an override runs before any
            // derived constructor body; GroupMessageQueue's override therefore still sees GroupId
            // as Guid.Empty.
            Initialize();
        }

        #endregion        

        #region IMessageQueue

        public void Enqueue<T>(T msgBody, string username) where T : BaseMessage
        {
            MessageSerializer<T> serializer = new MessageSerializer<T>();
            byte[] msgBodyBytes = serializer.Serialize(msgBody);
            // An empty serialization counts as nothing to store, and the call returns without
            // creating a queue entry.
            if (msgBodyBytes.Length == 0)
                return;

            // The entry is created in the New state first, and its content is attached by
            // SetProperties below.
            Entity anMQ = MessageQueue.Create(m_EM, username, MessageState.New);

            EntityMessageProperties properties = new EntityMessageProperties();
            properties.MessageId = msgBody.MessageId;
            // Records the runtime class name of the body, so a derived message passed as a base
            // type T is stored under its own name.
            properties.MessageType = msgBody.GetType().Name;
            properties.Body = msgBodyBytes;

            // Entity messages also record which entity they concern: its type, id and description.
            if (msgBody is BaseEntityMessage)
            {
                properties.PrimaryEntityType = (msgBody as BaseEntityMessage).EntityType;
                properties.PrimaryEntityId = (msgBody as BaseEntityMessage).EntityId;
                properties.PrimaryEntityDescription = (msgBody as BaseEntityMessage).EntityDescription;
            }

            MessageQueue.SetProperties(m_EM, anMQ, properties);

            msgBodyBytes = null;
        }
        public BaseMessage Dequeue()
        {
            BaseMessage baseMsg = null;

            // The store picks the next queued entry; null means nothing is waiting and Dequeue
            // returns null.
            Entity newMessage = MessageQueue.GetQueuedMessage(m_EM);
            if (newMessage != null)
            {
                baseMsg = MessageQueue.GetMessageBody(newMessage);
                // Only a body with a non-empty id is moved to InProgress; otherwise the body, or
                // null, is returned and the entry is not moved.
                if (baseMsg != null && baseMsg.MessageId != Guid.Empty)
                {
                    MessageQueue.MoveToProcessed(m_EM, newMessage, MessageState.InProgress);
                }
            }

            return baseMsg;
        }

        public BaseMessage Peek(MessageState newState)
        {
            return Peek(MessageState.Queued, newState);
        }

        public BaseMessage Peek(MessageState currentState, MessageState newState)
        {
            BaseMessage baseMsg = null;

            Entity newMessage = MessageQueue.GetQueuedMessage(m_EM);
            if (newMessage != null)
            {
                baseMsg = MessageQueue.GetMessageBody(newMessage);
                // Unlike Dequeue, the new state is set here even when the body is null or has an
                // empty id.
                MessageQueue.SetProcessedState(m_EM, newMessage, newState);
            }

            return baseMsg;
        }

        public void Remove(BaseMessage baseMsg)
        {
            Remove(baseMsg, MessageState.Processed);
        }

        public void Remove(BaseMessage baseMsg, MessageState newState)
        {
            // Null messages or messages with an empty id are ignored, the same id check Dequeue
            // applies.
            if (baseMsg == null || baseMsg.MessageId == Guid.Empty)
                return;

            MessageQueue.MoveToProcessed(m_EM, baseMsg, newState);
            
        }

        public void SetMessageState(Guid msgId, MessageState newState)
        {
            // Looks the entry up by id; an unknown id is ignored without error.
            Entity msg = MessageQueue.GetQueuedMessage(m_EM, msgId);
            if (msg != null)
            {
                MessageQueue.SetProcessedState(m_EM, msg, newState);
            }
        }

        public void SetMessageGroup(Guid msgId, Guid groupId)
        {
            // An unknown id leaves every group assignment unchanged.
            Entity msg = MessageQueue.GetQueuedMessage(m_EM, msgId);
            if (msg != null)
            {
                MessageQueue.SetMessageGroup(m_EM, msg, groupId);
            }
        }
        public int Count()
        {
            // Counts the entries the store reports in the Queued state.
            int count = MessageQueue.GetQueueMessagesCount(m_EM, MessageState.Queued);
            return count;
        }

        #endregion

        #region Initialize

        protected virtual void Initialize()
        {
            m_MessageQueue = CreateFromConfig();

            if (m_MessageQueue == null)
            {
                m_MessageQueue = new SkillConEntityMessage();
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Returns null when either setting is missing or empty, letting Initialize fall back to
        /// the built-in store; a setting whose read throws is logged as an error and treated as
        /// empty.
        /// </summary>
        protected IEntityMessage CreateFromConfig()
        {
            IEntityMessage mq = null;

            string assemblyName = string.Empty;
            string typeName = string.Empty;

            try
            {
                assemblyName = SkillConMessageQueueConfig.Settings.DomainModelAssembly;
            }
            catch
            {
                string msg = string.Format("Missing {0} Setting In ConfigFile", "DomainModelAssembly");
                Log(msg, LogSeverity.Error);
            }

            try
            {
                typeName = SkillConMessageQueueConfig.Settings.IEntityMessageType;
            }
            catch
            {
                string msg = string.Format("Missing {0} Setting In ConfigFile", "IEntityMessageType");
                Log(msg, LogSeverity.Error);
            }

            // Cannot loaded
            if (string.IsNullOrEmpty(assemblyName) || string.IsNullOrEmpty(typeName))
            {
                return mq;
            }

            MessageQueueFactory msgQueueFactory = new MessageQueueFactory(assemblyName, typeName);
            // A null returned by the factory is also covered by the fallback in Initialize.
            mq = msgQueueFactory.CreateMessageQueue(m_EM);

            return mq;
        }

        protected void Log(string message, LogSeverity severity)
        {
            // A new logger is created per call; the output is the severity name, a colon and the
            // message, e.g. "Error: Missing DomainModelAssembly Setting In ConfigFile".
            BaseLogger logger = new DordaDor.ThirdParty.IdeaBlade.IdeaBladeLogger();

            string outputmsg = string.Format("{0}: {1}", severity.ToString(), message);
            logger.LogMessage(outputmsg);
        }

        #endregion
    }

    #region Group

    public class GroupMessageQueue : SimpleMessageQueue
    {
        public Guid GroupId { get; set; }

        #region Constructors

        public GroupMessageQueue(DomainModelEntityManager em, Guid groupId)
            : base(em)
        {
            GroupId = groupId;

            // Initialize ran during base construction while GroupId was still empty, so a default
            // group store is rebuilt here with the real id; a store of another type loaded from
            // configuration is kept.
            if (m_MessageQueue is SkillConEntityGroupMessage)
            {
                m_MessageQueue = new SkillConEntityGroupMessage(GroupId);
            }
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Same lookup as the base class, but the fallback is a group store whose id the
        /// constructor then corrects.
        /// </summary>
        protected override void Initialize()
        {
            m_MessageQueue = CreateFromConfig();

            if (m_MessageQueue == null)
            {
                m_MessageQueue = new SkillConEntityGroupMessage(GroupId);
            }
        }

        #endregion
    }

    #endregion
}
