using System;
using System.Collections.Generic;
using System.Linq;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;
using DordaDor.Core.MessageQueue;
using DordaDor.Core.Serialization;
using DordaDor.Core;
using DordaDor.SkillCon;
using DomainModel.Resources;
using DordaDor.ForgotPassword;

namespace DomainModel.MessageProcessing
{
    /// <summary>
    /// Workgroup-specific message the Skill Consolidation application (a.k.a. permissioning)
    /// </summary>
    public class SkillConEntityMessage : IEntityMessage
    {
        #region Member Variables

        /// <summary>
        /// When false, every action only changes entities in the manager and the caller must save
        /// them.
        /// </summary>
        private bool m_CommitOnMethodCompletion = false;

        #endregion Member Variables

        #region Interface Over-Rides

        /// <summary>
        /// Specify whether to commit the changes to DB within the IEntityMessage method.
        /// </summary>
        /// <value><c>true</c> if [commit after completion]; otherwise, <c>false</c>.</value>
        public bool CommitOnMethodCompletion
        {
            get { return m_CommitOnMethodCompletion; }
            set { m_CommitOnMethodCompletion = value; }
        }

        #endregion Interface Over-Rides

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SkillConEntityMessage()
            : this(false)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commitOnMethodCompletion"></param>
        public SkillConEntityMessage(bool commitOnMethodCompletion)
        {
            m_CommitOnMethodCompletion = commitOnMethodCompletion;
        }

        #endregion Constructors

        #region Actions
        /// <summary>
        /// Method to create new message.
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <param name="userName">User creating the messae.</param>
        /// <param name="state"><see cref="DordaDor.Core.MessageQueue.MessageState"/></param>
        /// <returns><see cref="IdeaBlade.EntityModel.Entity"/></returns>
        public virtual Entity Create(EntityManager em, string userName, MessageState state)
        {
            return dwMessage.Create(em, userName, state);
        }

        /// <summary>
        /// Method to retrieve the next Message to process from the Message Queue Server.
        /// Must be overriden such that it returns a concrete instance of the Message.
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <returns><see cref="IdeaBlade.EntityModel.Entity"/></returns>
        public virtual Entity GetQueuedMessage(EntityManager em)
        {
            return dwMessage.GetQueuedMessage(em);
        }

        /// <summary>
        /// Method to retrieve the next Message in the specified state to process.
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <param name="state"><see cref="DordaDor.Core.MessageQueue.MessageState"/></param>
        /// <returns><see cref="IdeaBlade.EntityModel.Entity"/></returns>
        public virtual Entity GetQueuedMessage(EntityManager em, MessageState state)
        {
            return dwMessage.GetQueuedMessage(em, state);
        }

        /// <summary>
        /// Method to retrieve the next Message in the specified state to process.
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <param name="messageId">Message unique id.</param>
        /// <returns><see cref="IdeaBlade.EntityModel.Entity"/></returns>
        public virtual Entity GetQueuedMessage(EntityManager em, Guid messageId)
        {
            return dwMessage.GetQueuedMessage(em, messageId);
        }

        /// <summary>
        /// Method to retrieve the type of message with specified state to process.
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <param name="state"><see cref="DordaDor.Core.MessageQueue.MessageState"/></param>
        /// <returns><see cref="int"/> Count of message in the queue.</returns>
        public virtual int GetQueueMessagesCount(EntityManager em, MessageState state)
        {
            // The count query needs the domain manager, so any other manager type is rejected with
            // an exception rather than returning zero.
            DomainModelEntityManager domainEmanager = em as DomainModelEntityManager;
            if (domainEmanager == null)
            {
                throw new SkillConException(ErrorMessages.PE_ExpectedDomainModelEntityManager);
            }

            return dwMessage.GetQueuedMessagesCount(domainEmanager, state);
        }

        /// <summary>
        /// Method to de-serializer BaseMessage from byte array stored in Sql table.
        /// </summary>
        /// <param name="ent"><see cref="IdeaBlade.EntityModel.Entity"/></param>
        /// <returns><see cref="DordaDor.Core.MessageQueue.BaseMessage"/></returns>
        public virtual BaseMessage GetMessageBody(Entity ent)
        {
            BaseMessage msgBody = null;

            // A non-message entity or an empty body gives null rather than an exception.
            dwMessage msg = ent as dwMessage;
            if (msg != null)
            {
                if (msg.Body != null)
                {
                    // de-serialize the entity  message 
                    MessageSerializer<BaseMessage> messageSer = new MessageSerializer<BaseMessage>();
                    msgBody = messageSer.Deserialize(msg.Body);
                }
            }

            return msgBody;
        }

        /// <summary>
        /// Copy message to processed list; commit if specified and remove from queued table.
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <param name="ent"><see cref="IdeaBlade.EntityModel.Entity"/></param>
        /// <param name="newState"><see cref="DordaDor.Core.MessageQueue.MessageState"/></param>
        public virtual void MoveToProcessed(EntityManager em, Entity ent, MessageState newState)
        {
            dwMessage msg = ent as dwMessage;
            if (msg == null)
            {
                return;
            }

            // Reuses an existing processed row with the same id, so moving a message twice updates
            // one archive row instead of adding a duplicate.
            dwMessageProcessed processed = (from m in em.GetQuery<dwMessageProcessed>()
                                            where m.InternalId.Equals(msg.InternalId)
                                            select m).FirstOrDefault();

            if (processed == null)
            {
                processed = dwMessageProcessed.CreateFrom(em, msg, msg.InternalId);
            }

            processed.State = (int)newState;
            // The processed time is set only on the first completion and never overwritten.
            if (newState == MessageState.Completed)
            {
                if (!processed.ProcessedOn.HasValue)
                {
                    processed.ProcessedOn = SystemTime.Now();
                }
            }

            // Delete only marks the queued row; it is removed when the manager saves, together
            // with the processed row.
            msg.EntityAspect.Delete();

            if (CommitOnMethodCompletion)
            {
                AppHelperEntityManager mgr = new AppHelperEntityManager(em);
                IList<Entity> entities = new List<Entity>();

                // Both the new archive row and the deleted queue row go in one commit so the
                // message is never in both tables or in neither.
                entities.Add(processed);
                entities.Add(msg);

                mgr.Commit(entities);

                entities.Clear();
            }
        }

        /// <summary>
        /// Copy message to processed list; commit if specified and remove from queued table.
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <param name="baseMsg"><see cref="DordaDor.Core.MessageQueue.BaseMessage"/></param>
        /// <param name="newState"><see cref="DordaDor.Core.MessageQueue.MessageState"/></param>
        public virtual void MoveToProcessed(EntityManager em, BaseMessage baseMsg, MessageState newState)
        {
            // Looks the queued row and the processed row up by the message id; a message taken
            // with Dequeue has only its processed row left. If neither is there, nothing happens.
            Entity ent = dwMessage.GetQueuedMessage(em, baseMsg.MessageId);
            dwMessage msg = ent as dwMessage;
            dwMessageProcessed processedMsg = (from m in em.GetQuery<dwMessageProcessed>()
                                               where m.InternalId.Equals(baseMsg.MessageId)
                                               select m).FirstOrDefault();
            if (msg == null && processedMsg == null)
            {
                return;
            }

            if (processedMsg == null)
            {
                processedMsg = dwMessageProcessed.CreateFrom(em, msg, msg.InternalId);
            }
            processedMsg.State = (int)newState;
            if (newState == MessageState.Completed)
            {
                if (!processedMsg.ProcessedOn.HasValue)
                {
                    processedMsg.ProcessedOn = SystemTime.Now();
                }
            }

            if (!string.IsNullOrEmpty(baseMsg.Description))
            {
                processedMsg.Description = baseMsg.Description;
            }

            // Any error text overrides the requested state with Failed, even when Completed was
            // asked for.
            if (!string.IsNullOrEmpty(baseMsg.ErrorInfo))
            {
                // If there is an error, move message to Processed table and set the error info.                
                processedMsg.State = (int)MessageState.Failed;
                processedMsg.ErrorInfo = baseMsg.ErrorInfo;
            }

            if (msg != null) msg.EntityAspect.Delete();

            if (CommitOnMethodCompletion)
            {
                AppHelperEntityManager mgr = new AppHelperEntityManager(em);
                List<Entity> entities = new List<Entity>();

                entities.Add(processedMsg);
                if (msg != null) entities.Add(msg);
                mgr.Commit(entities);

                entities.Clear();
            }
        }

        /// <summary>
        /// Method to update resolved message state w/ using Stored Procedures
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <param name="ent"><see cref="IdeaBlade.EntityModel.Entity"/></param>
        /// <param name="newState"><see cref="DordaDor.Core.MessageQueue.MessageState"/></param>
        public virtual void SetProcessedState(EntityManager em, Entity ent, MessageState newState)
        {
            dwMessage msg = ent as dwMessage;
            if (msg == null)
            {
                return;
            }

            // State changes through a stored procedure, so the change happens in the database, not
            // in the manager's cached entity.
            dwMessage.SetMessageStateBySP(em, msg.InternalId, newState);
        }

        /// <summary>
        /// If the message is grouped, add a GroupId to Queue Table.
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <param name="ent"><see cref="IdeaBlade.EntityModel.Entity"/></param>
        /// <param name="groupId">Unique Identifier</param>
        public virtual void SetMessageGroup(EntityManager em, Entity ent, Guid groupId)
        {
            dwMessage msg = ent as dwMessage;
            if (msg == null)
            {
                return;
            }

            // Only the group id changes here; the state is left alone.
            msg.GroupId = groupId;
            if (CommitOnMethodCompletion)
            {
                AppHelperEntityManager mgr = new AppHelperEntityManager(em);
                IList<Entity> entities = new List<Entity>();

                entities.Add(msg);
                mgr.Commit(entities);

                entities.Clear();
            }
        }

        /// <summary>
        /// If the message is grouped, query for that message, add group id and update the queue table.
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <param name="msgId">Message Id</param>
        /// <param name="groupId">Unique Identifier</param>
        /// <param name="newState"><see cref="DordaDor.Core.MessageQueue.MessageState"/></param>
        public virtual void SetMessageGroupState(EntityManager em, Guid msgId, Guid groupId, MessageState newState)
        {
            dwMessage msg = dwMessage.GetQueuedMessage(em, msgId);
            if (msg == null)
            {
                return;
            }

            msg.GroupId = groupId;

            msg.State = (int)newState;
            // As when archiving, the processed time is stamped only on the first completion.
            if (newState == MessageState.Completed)
            {
                if (!msg.ProcessedOn.HasValue)
                {
                    msg.ProcessedOn = SystemTime.Now();
                }
            }

            if (CommitOnMethodCompletion)
            {
                AppHelperEntityManager mgr = new AppHelperEntityManager(em);
                IList<Entity> entities = new List<Entity>();

                entities.Add(msg);
                mgr.Commit(entities);

                entities.Clear();
            }
        }

        /// <summary>
        /// Method to set the properties of Message Entity
        /// </summary>
        /// <param name="em"><see cref="IdeaBlade.EntityModel.EntityManager"/></param>
        /// <param name="ent"><see cref="IdeaBlade.EntityModel.Entity"/></param>
        /// <param name="props"><see cref="DordaDor.ThirdParty.IdeaBlade.EntityMessageProperties"/></param>
        public virtual void SetProperties(EntityManager em, Entity ent, EntityMessageProperties props)
        {
            dwMessage msg = ent as dwMessage;
            if (msg == null)
            {
                return;
            }

            // Overwrites the message's id too, so call this before the entity is saved or attached
            // elsewhere by its old id.
            msg.InternalId = props.MessageId;
            msg.Type = props.MessageType;
            msg.Body = props.Body;
            msg.PrimaryEntityType = props.PrimaryEntityType;
            msg.PrimaryEntityId = props.PrimaryEntityId;
            msg.PrimaryEntityDescription = props.PrimaryEntityDescription;

            if (CommitOnMethodCompletion)
            {
                AppHelperEntityManager mgr = new AppHelperEntityManager(em);
                IList<Entity> entities = new List<Entity>();

                entities.Add(msg);
                mgr.Commit(entities);

                entities.Clear();
            }
        }

        #endregion  Actions
    }

}
