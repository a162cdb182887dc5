using System;

namespace DordaDor.Core.MessageQueue
{
    /// <summary>
    /// Stands for a message of a type the sender does not know (named by TargetMessageType, e.g.
    /// "SkillConNRtDWMessageTypes.EmploymentUpdated"); the processor that takes it turns it into
    /// that message.
    /// </summary>
    [Serializable]
    public class BaseProxyMessage : BaseEntityMessage
    {
        private string m_TargetMessageType;

        public BaseProxyMessage(string userName, DateTime timeStamp, Guid entityId, string entityType, string entityDescription, Guid appUserId, string targetMessageType)
            : base(userName, timeStamp, entityId, entityType, appUserId)
        {
            EntityDescription = entityDescription;
            m_TargetMessageType = targetMessageType;
        }

        public string TargetMessageType
        {
            get { return m_TargetMessageType; }
        }
    }

    /// <summary>
    /// A proxy message to be carried out only once the message WaitForMessageId is done.
    /// </summary>
    [Serializable]
    public class WaitForMessageCompletion : BaseProxyMessage
    {
        private Guid m_WaitForMessageId;

        public WaitForMessageCompletion(string userName, DateTime timeStamp, Guid entityId, string entityType, Guid appUserId, Guid waitForMessageId, string targetMessageType)
            : base(userName, timeStamp, entityId, entityType, null, appUserId, targetMessageType)
        {
            m_WaitForMessageId = waitForMessageId;
        }

        public Guid WaitForMessageId
        {
            get { return m_WaitForMessageId; }
        }
    }

    /// <summary>
    /// A waiting proxy message that may be merged with the others of the same aggregate
    /// (e.g. all the changes of one curriculum) into one.
    /// </summary>
    [Serializable]
    public class WaitForMessageCompletionAggregable : WaitForMessageCompletion
    {
        private Guid m_AggregateId;

        public WaitForMessageCompletionAggregable(Guid aggregateId, string userName, DateTime timeStamp, Guid entityId, string entityType, Guid appUserId, Guid waitForMessageId, string targetMessageType)
            : base(userName, timeStamp, entityId, entityType, appUserId, waitForMessageId, targetMessageType)
        {
            m_AggregateId = aggregateId;
        }

        public Guid AggregateId
        {
            get { return m_AggregateId; }
        }
    }
}
