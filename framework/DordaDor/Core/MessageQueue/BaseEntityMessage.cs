using System;
using System.Collections.Generic;
using IdeaBlade.EntityModel;

namespace DordaDor.Core.MessageQueue
{
    /// <summary>
    /// A message about one entity (id, type name and description) sent on behalf of an
    /// application user. EntityManager and UnsavedEntities belong to the process carrying the
    /// message out and do not travel with it.
    /// </summary>
    [Serializable]
    public abstract class BaseEntityMessage : BaseMessage
    {
        public static readonly string s_StandardDateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        private Guid m_EntityId;
        private string m_EntityType;
        private string m_EntityDescription;
        private Guid m_AppUserId;

        [NonSerialized]
        private EntityManager m_EntityManager;

        [NonSerialized]
        private List<IdeaBlade.EntityModel.Entity> m_UnsavedEntities;

        protected BaseEntityMessage(string userName, DateTime timeStamp, Guid entityId, string entityType, Guid appUserId)
            : base(userName, timeStamp, MessagePriority.Normal)
        {
            m_EntityId = entityId;
            m_EntityType = entityType;
            m_AppUserId = appUserId;
        }

        public Guid EntityId
        {
            get { return m_EntityId; }
        }

        public string EntityType
        {
            get { return m_EntityType; }
        }

        /// <summary>
        /// The message's type name, for texts about it.
        /// </summary>
        public string TypeName
        {
            get { return GetTypeName(); }
        }

        public string EntityDescription
        {
            get { return m_EntityDescription; }
            set { m_EntityDescription = value; }
        }

        public Guid AppUserId
        {
            get { return m_AppUserId; }
        }

        /// <summary>
        /// The manager the message works in.
        /// </summary>
        public EntityManager EntityManager
        {
            get { return m_EntityManager; }
            set { m_EntityManager = value; }
        }

        /// <summary>
        /// Entities the message created or changed without saving them; the sender imports them
        /// into its own manager to save them together with its changes.
        /// </summary>
        public IList<IdeaBlade.EntityModel.Entity> UnsavedEntities
        {
            get
            {
                if (m_UnsavedEntities == null)
                {
                    m_UnsavedEntities = new List<IdeaBlade.EntityModel.Entity>();
                }
                return m_UnsavedEntities;
            }
        }

        public void ClearUnsavedEntities()
        {
            if (m_UnsavedEntities != null)
            {
                m_UnsavedEntities.Clear();
            }
        }
    }

    /// <summary>
    /// An entity message that carries itself out (Execute) in one of the execution strategies.
    /// </summary>
    [Serializable]
    public abstract class BaseMessageExecutable : BaseEntityMessage
    {
        public enum ExecutionStrategyTypes
        {
            Synchronous = 1,
            Asynchronous = 2,
            Queued = 3
        }

        private ExecutionStrategyTypes m_ExecutionStrategy;

        protected BaseMessageExecutable(string userName, DateTime timeStamp, Guid entityId, string entityType, Guid appUserId, ExecutionStrategyTypes executionStrategy)
            : base(userName, timeStamp, entityId, entityType, appUserId)
        {
            m_ExecutionStrategy = executionStrategy;
        }

        public ExecutionStrategyTypes ExecutionStrategy
        {
            get { return m_ExecutionStrategy; }
        }

        public abstract void Execute();
    }
}
