/*
 * Stores messages as dwMessage rows reached through one DomainModelEntityManager, with bodies
 * serialized by MessageSerializer; the fetch, lookup and count queries belong to dwMessage and are
 * not chosen here. The Enqueue variants serialize a body and create a Queued row, and all but
 * EnqueueNoCommit commit it on their own. Dequeue and Remove take a message out of the queue by
 * deleting its dwMessage row and writing a dwMessageProcessed row in the same commit. Peek without
 * a state only reads, Peek(newState) changes the row's state but keeps it queued, and three
 * members only throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core;
using DordaDor.Core.MessageQueue;
using DordaDor.Core.Serialization;


namespace DomainModel.MessageProcessing
{
    public class SampleMessageQueue : IMessageQueueEx
    {

        /// <summary>
        /// Both fields are set once in the constructor and shared by every instance method; the
        /// helper is built over the same manager and makes every commit in this class.
        /// </summary>
        private DomainModelEntityManager m_EM = null;
        private AppHelperEntityManager m_EmHelper = null;


        public SampleMessageQueue(DomainModelEntityManager em)
        {
            m_EM = em;
            m_EmHelper = new AppHelperEntityManager(em);
        }


        /// <summary>
        /// Creates the Queued row in m_EM but issues no commit, so it is saved only if something
        /// later commits that manager; unlike the BaseMessage overload it copies no message id into
        /// InternalId.
        /// </summary>
        public void EnqueueNoCommit<T>(T msgBody, string username)        
        {

            MessageSerializer<T> serializer = new MessageSerializer<T>();
            byte[] body = serializer.Serialize(msgBody);
            // An empty serialized body means nothing is queued and no error is raised.
            if (body.Length == 0) { return; }

            dwMessage dwMsg = dwMessage.Create(m_EM, username, MessageState.Queued);

            // The runtime type name is stored, not T's: a derived message passed as its base type
            // is recorded under the derived name.
            dwMsg.Type = msgBody.GetType().Name;
            dwMsg.Body = body;

            body = null;


        }
        
        
        /// <summary>
        /// Static form for callers without a queue instance: it builds its own helper over the
        /// given manager and commits the new row at once, as a one-item save list; no InternalId is
        /// set.
        /// </summary>
        public static void Enqueue<T>(DomainModelEntityManager em, T msgBody, string username)
        {

            MessageSerializer<T> serializer = new MessageSerializer<T>();
            byte[] body = serializer.Serialize(msgBody);
            if (body.Length == 0) { return; }

            AppHelperEntityManager emHelper = new AppHelperEntityManager(em);
            dwMessage dwMsg = dwMessage.Create(em, username, MessageState.Queued);
            
            dwMsg.Type = msgBody.GetType().Name;
            dwMsg.Body = body;                       
                        
            IList<Entity> saveList = new List<Entity>();
            saveList.Add(dwMsg);

            emHelper.Commit(saveList);

            body = null;
            
        }


        /// <summary>
        /// Restricted to BaseMessage so the message's own MessageId can be stored as InternalId,
        /// the value Dequeue copies into the processed record and the id Remove passes when it
        /// looks the row up.
        /// </summary>
        public void Enqueue<T>(T msgBody, string username) where T : BaseMessage        
        {

            MessageSerializer<T> serializer = new MessageSerializer<T>();            
            byte[] body = serializer.Serialize(msgBody);
            if (body.Length == 0) { return; }

            dwMessage dwMsg = dwMessage.Create(m_EM, username, MessageState.Queued);
            dwMsg.InternalId = msgBody.MessageId;
            dwMsg.Type = msgBody.GetType().Name;
            dwMsg.Body = body;         
            
            IList<Entity> saveList = new List<Entity>();
            saveList.Add(dwMsg);

            m_EmHelper.Commit(saveList);

            body = null;

            
        }


        /// <summary>
        /// Takes whatever row dwMessage.GetQueuedMessage returns, deserializes it as BaseMessage
        /// and removes it from the queue; returns null when no row comes back.
        /// </summary>
        public BaseMessage Dequeue()
        {

            BaseMessage msg = null;

            dwMessage dwMsg = dwMessage.GetQueuedMessage(m_EM);
            if (dwMsg != null)
            {
                // A row without a body is still deleted below, so it leaves the queue while msg
                // stays null, which a caller cannot tell apart from an empty queue.
                if (dwMsg.Body != null)
                {
                    MessageSerializer<BaseMessage> serializer = new MessageSerializer<BaseMessage>();
                    msg = serializer.Deserialize(dwMsg.Body);
                }

                List<Entity> saveList = new List<Entity>();
                if (msg != null)
                {
                    // Only a message with a non-empty id gets a processed record in state
                    // Dequeued; that record is keyed on the row's InternalId, and Remove finds and
                    // updates it rather than creating a second one.
                    if (msg.MessageId != Guid.Empty)
                    {
                        dwMessageProcessed dwMsgProce = dwMessageProcessed.CreateFrom(m_EM, dwMsg, dwMsg.InternalId);
                        dwMsgProce.State = (int)MessageState.Dequeued;
                        saveList.Add(dwMsgProce);
                    }
                }

                // Marking the row deleted and saving it in the same list as the processed record
                // keeps both changes in one commit.
                dwMsg.EntityAspect.Delete();
                saveList.Add(dwMsg);   

                m_EmHelper.Commit(saveList);

                saveList.Clear();
            }

            return msg;
        }


        /// <summary>
        /// Read-only: deserializes the next row but neither changes nor commits it, so the row
        /// stays queued.
        /// </summary>
        public BaseMessage Peek()
        {

            BaseMessage msg = null;

            dwMessage dwMsg = dwMessage.GetQueuedMessage(m_EM);
            if (dwMsg != null)
            {
                if (dwMsg.Body != null)
                {
                    MessageSerializer<BaseMessage> serializer = new MessageSerializer<BaseMessage>();
                    msg = serializer.Deserialize(dwMsg.Body);
                }
            }

            return msg;

        }


        /// <summary>
        /// Unlike Dequeue the row is not deleted; only its State and ProcessedOn change, so whether
        /// it is returned again depends on how GetQueuedMessage filters by state.
        /// </summary>
        public BaseMessage Peek(MessageState newState)
        {

            BaseMessage msg = null;

            dwMessage dwMsg = dwMessage.GetQueuedMessage(m_EM);
            if (dwMsg != null)
            {
                if (dwMsg.Body != null)
                {
                    MessageSerializer<BaseMessage> serializer = new MessageSerializer<BaseMessage>();
                    msg = serializer.Deserialize(dwMsg.Body);
                }

                List<Entity> saveList = new List<Entity>();

                // The state is written even when the body is null and msg comes back null.
                dwMsg.State = (int)newState;
                dwMsg.ProcessedOn = DateTime.Now;               
                saveList.Add(dwMsg);

                m_EmHelper.Commit(saveList);

                saveList.Clear();
            }



            return msg;
        }


        /// <summary>
        /// Not implemented; any call throws NotSupportedException.
        /// </summary>
        public BaseMessage Peek(MessageState currentState, MessageState newState)
        {

            throw new NotSupportedException();

        }

        /// <summary>
        /// Finishes a message: reuses the processed record Dequeue may have created, or builds one
        /// from the still-queued row, and deletes that row if present. Null, an empty MessageId, or
        /// an id found in neither table is ignored.
        /// </summary>
        public void Remove(BaseMessage baseMsg)
        {
            if ((baseMsg == null) || (baseMsg.MessageId == Guid.Empty)) { return; }

            dwMessage dwMsg = dwMessage.GetQueuedMessage(m_EM, baseMsg.MessageId);
            dwMessageProcessed processed =
                m_EM.dwMessageProcessedQueue.FirstOrDefault(dwm => dwm.InternalId.Equals(baseMsg.MessageId));
            if (dwMsg != null || processed != null)
            {
                List<Entity> saveList = new List<Entity>();
                
                // When processed is null the check above guarantees dwMsg is non-null, so
                // CreateFrom has a row to copy.
                if(processed == null)
                    processed = dwMessageProcessed.CreateFrom(m_EM, dwMsg, dwMsg.InternalId);

                processed.State = (int)MessageState.Processed;
                processed.ProcessedOn = DateTime.Now;

                if (!string.IsNullOrEmpty(baseMsg.Description))
                {
                    processed.Description = baseMsg.Description;
                }

                // ErrorInfo takes priority over Processed: any non-empty ErrorInfo sets the Error
                // state, whatever the Description.
                if (!string.IsNullOrEmpty(baseMsg.ErrorInfo))
                {
                    processed.State = (int)MessageState.Error;
                    processed.ErrorInfo = baseMsg.ErrorInfo;
                }

                saveList.Add(processed);

                if (dwMsg != null)
                {
                    dwMsg.EntityAspect.Delete();
                    saveList.Add(dwMsg);
                }

                m_EmHelper.Commit(saveList);

                saveList.Clear();

            }


        }

        /// <summary>
        /// Same flow as Remove(BaseMessage), but the caller's state is applied as given and the
        /// message's Description and ErrorInfo are not copied.
        /// </summary>
        public void Remove(BaseMessage baseMsg, MessageState newState)
        {

            if ((baseMsg == null) || (baseMsg.MessageId == Guid.Empty)) { return; }

            dwMessage msg = dwMessage.GetQueuedMessage(m_EM, baseMsg.MessageId);          
            dwMessageProcessed processed =
                m_EM.dwMessageProcessedQueue.Where(dwm => dwm.InternalId.Equals(baseMsg.MessageId))
                .FirstOrDefault();
            if (msg != null || processed != null)
            {
                List<Entity> saveList = new List<Entity>();
               
                if (processed == null)
                    processed = dwMessageProcessed.CreateFrom(m_EM, msg, msg.InternalId);

                processed.State = (int)newState;
                processed.ProcessedOn = DateTime.Now;
                saveList.Add(processed);

                if (msg != null)
                {
                    msg.EntityAspect.Delete();
                    saveList.Add(msg);
                }

                m_EmHelper.Commit(saveList);

                saveList.Clear();

            }
        }




        /// <summary>
        /// Neither setter is implemented; both always throw NotSupportedException.
        /// </summary>
        public void SetMessageState(Guid msgId, MessageState newState)
        {

            throw new NotSupportedException();            
        }

        public void SetMessageGroup(Guid msgId, Guid groupId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Delegates counting to dwMessage.GetQueuedMessagesCount on the shared manager.
        /// </summary>
        public int Count()
        {
            int count = dwMessage.GetQueuedMessagesCount(m_EM);
            return count;
        }
    }
}
