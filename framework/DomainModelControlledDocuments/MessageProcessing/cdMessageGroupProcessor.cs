using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.Core.MessageQueue;
using DomainModelControlledDocuments.MessageTypes;
using IdeaBlade.EntityModel;

namespace DomainModelControlledDocuments.MessageProcessing
{
    /// <summary>
    /// Holds controlled-document messages queued during a save (EnqueueMessage) until the saved
    /// entity triggers them (ProcessMessages), then carries them out and saves the documents they change.
    /// A proxy message names its message type; that type is made from it.
    /// </summary>
    public class cdMessageGroupProcessor
    {
        private static readonly Dictionary<Guid, BaseEntityMessageExecutable> s_Queued = new Dictionary<Guid, BaseEntityMessageExecutable>();

        private EntityManager m_EntityManager;

        public cdMessageGroupProcessor(EntityManager em)
        {
            m_EntityManager = em;
        }

        /// <summary>
        /// Queues the message in the group and returns the ids of the queued messages.
        /// </summary>
        public Queue<Guid> EnqueueMessage<T>(T message, Guid groupId) where T : BaseMessage
        {
            BaseEntityMessageExecutable executable = message as BaseEntityMessageExecutable;
            BaseProxyMessage proxy = message as BaseProxyMessage;
            if (executable == null && proxy != null)
            {
                Type type = typeof(cdMessageGroupProcessor).Assembly.GetType(proxy.TargetMessageType, false);
                if (type == null || !typeof(BaseEntityMessageExecutable).IsAssignableFrom(type))
                {
                    throw new NotSupportedException(string.Format("Unknown controlled-documents message type '{0}'.", proxy.TargetMessageType));
                }
                executable = (BaseEntityMessageExecutable)Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new object[] { proxy }, null);
            }
            if (executable == null)
            {
                throw new NotSupportedException(string.Format("{0} is not a controlled-documents message.", message.GetTypeName()));
            }

            lock (s_Queued)
            {
                s_Queued[executable.MessageId] = executable;
            }
            Queue<Guid> ids = new Queue<Guid>();
            ids.Enqueue(executable.MessageId);
            return ids;
        }

        /// <summary>
        /// Carries out the queued messages of the given ids (of the group groupId) in one manager
        /// and saves the documents they changed. Ids not queued (e.g. already processed) are skipped.
        /// </summary>
        public void ProcessMessages(Queue<Guid> messageIds, Guid groupId)
        {
            List<BaseEntityMessageExecutable> messages = new List<BaseEntityMessageExecutable>();
            lock (s_Queued)
            {
                foreach (Guid id in messageIds)
                {
                    BaseEntityMessageExecutable message;
                    if (s_Queued.TryGetValue(id, out message))
                    {
                        s_Queued.Remove(id);
                        messages.Add(message);
                    }
                }
            }
            if (messages.Count == 0) return;

            DEMControlledDocuments documentsManager = EntityManagerEventHandler.GetEntityManager(m_EntityManager);
            List<Entity> changed = new List<Entity>();
            foreach (BaseEntityMessageExecutable message in messages)
            {
                message.EntityManager = documentsManager;
                message.Execute();
                changed.AddRange(message.UnsavedEntities.Where(e => !changed.Contains(e)));
                message.ClearUnsavedEntities();
            }
            if (changed.Count > 0)
            {
                documentsManager.SaveChanges(changed);
            }
        }
    }
}
