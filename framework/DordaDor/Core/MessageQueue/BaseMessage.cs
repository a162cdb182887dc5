using System;
using System.Text;

namespace DordaDor.Core.MessageQueue
{
    public enum MessagePriority
    {
        Stop = 0,
        Normal = 1
    }

    /// <summary>
    /// State of a message in the queue tables (kept there as int, so the values stay fixed).
    /// </summary>
    public enum MessageState
    {
        New = 0,
        Queued = 10,
        Ready = 20,
        InProgress = 25,
        Dequeued = 30,
        Processed = 40,
        Completed = 50,
        Error = 90,
        Failed = 99
    }

    /// <summary>
    /// A message put in a queue and carried out later, possibly by another process: it travels
    /// serialized (see MessageSerializer), so subclasses are [Serializable] and mark what must
    /// not travel [NonSerialized].
    /// </summary>
    [Serializable]
    public abstract class BaseMessage
    {
        private Guid m_MessageId = Guid.NewGuid();
        private string m_Username;
        private DateTime m_Timestamp;
        private MessagePriority m_Priority;
        private string m_Description = string.Empty;
        private string m_ErrorInfo = string.Empty;

        protected BaseMessage(string userName, DateTime timeStamp, MessagePriority priority)
        {
            m_Username = userName;
            m_Timestamp = timeStamp;
            m_Priority = priority;
        }

        public Guid MessageId
        {
            get { return m_MessageId; }
        }

        /// <summary>
        /// Gives the message the id of the queue row that holds it.
        /// </summary>
        public void SetMessageId(Guid messageId)
        {
            m_MessageId = messageId;
        }

        public string Username
        {
            get { return m_Username; }
        }

        public DateTime Timestamp
        {
            get { return m_Timestamp; }
        }

        public MessagePriority Priority
        {
            get { return m_Priority; }
        }

        /// <summary>
        /// What the message did, as written by AppendFormattedDescription.
        /// </summary>
        public string Description
        {
            get { return m_Description; }
        }

        /// <summary>
        /// The errors met while carrying the message out; empty when there were none.
        /// </summary>
        public string ErrorInfo
        {
            get { return m_ErrorInfo; }
        }

        public void AppendErrorInfo(string errorInfo)
        {
            m_ErrorInfo = Append(m_ErrorInfo, errorInfo);
        }

        public void AppendFormattedDescription(string format, params object[] args)
        {
            m_Description = Append(m_Description, string.Format(format, args));
        }

        public virtual string GetTypeName()
        {
            return GetType().Name;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", GetTypeName(), m_MessageId);
        }

        private static string Append(string text, string line)
        {
            if (string.IsNullOrEmpty(line))
            {
                return text;
            }
            if (string.IsNullOrEmpty(text))
            {
                return line;
            }
            return new StringBuilder(text).AppendLine().Append(line).ToString();
        }
    }
}
