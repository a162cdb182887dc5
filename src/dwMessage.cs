/*
 * Stores one row of a message queue as an IdeaBlade entity and gathers the static helpers that
 * add, read, count, re-state and delete those rows. New rows are built either empty by Create or
 * by copying a dwMessageProcessed row, and each is added to an EntityManager without being saved.
 * Reads use DataSourceOnly and order by SequenceId, so the row that comes back is the lowest
 * SequenceId stored in the database, optionally narrowed by State, InternalId or GroupId. State
 * changes and deletes edit the cached entities first and then pass them to
 * AppHelperEntityManager.Commit, while SetMessageStateBySP changes State through a stored
 * procedure instead. Every data property reads and writes through the static descriptors in the
 * nested PropertyMetadata class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModel
{

	#region dwMessage class

	/// <summary>
	/// These attributes bind the entity to the named data source key and default entity set.
	/// IsReference=true makes the data contract serializer keep object identity, so a message
	/// reached twice in a graph is written once and referenced after that.
	/// </summary>
	[global::IdeaBlade.EntityModel.DataSourceKeyNameAttribute("SkillConDataWarehouseContext")]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("SkillConDataWarehouseContext.dwMessageQueue")]
    public class dwMessage : global::IdeaBlade.EntityModel.Entity
    {
        /// <summary>
        /// Static, so one lock object is shared by every caller in the process. Only
        /// GetQueuedMessageThreadSafe takes it; the other Get methods read without it.
        /// </summary>
        private static object m_ObjLock = new object();

        #region Create

        /// <summary>
        /// Creates a queue row in the given manager with a fresh InternalId, Priority Normal and an
        /// empty body. The empty byte array gives later readers a Body whose Length can be checked.
        /// SequenceId is not assigned here.
        /// </summary>
        public static dwMessage Create(global::IdeaBlade.EntityModel.EntityManager em, string username, DordaDor.Core.MessageQueue.MessageState state)
        {
            // The properties are set while the entity is still detached, and AddToManager at the
            // end places it in em.
            dwMessage newEntity = em.CreateEntity<dwMessage>();

            // InternalId is the row's Guid identity and is separate from the SequenceId key.
            // GetQueuedMessage(em, messageId) and SetMessageStateBySP look rows up by it.
            newEntity.InternalId = System.Guid.NewGuid();
            newEntity.CreatedBy = username;
            // CreatedOn comes from SysConfig.GetCurrentDate through the same manager, not from the
            // local clock.
            newEntity.CreatedOn = SysConfig.GetCurrentDate(em);
            // The enum is stored as its int value. The State filters in the Get and Count methods
            // cast the same way, so the two must stay in step.
            newEntity.State = (int) state;
            newEntity.Priority = (int)DordaDor.Core.MessageQueue.MessagePriority.Normal;
            
            newEntity.Body = new byte[0];

            //add entity to manager
            newEntity.EntityAspect.AddToManager();

            // The row is in em but has not been saved; the caller still has to save it.
            return newEntity;
        }

        /// <summary>
        /// Copies a processed message into a new queue row. The new row gets a fresh InternalId and
        /// a body re-serialized to carry that id, and SourceId points back at the processed row.
        /// </summary>
        public static dwMessage CreateFrom(dwMessageProcessed msgProcessed, string userName, DordaDor.Core.MessageQueue.MessageState newState)
        {
            if (msgProcessed == null)
            {
                // Thrown with no parameter name. A null message and a message with no manager both
                // raise the same exception type.
                throw new ArgumentNullException();
            }

            // The new row goes into the processed message's own manager. A processed entity that
            // is not attached to a manager has no EntityManager and is rejected below.
            var em = msgProcessed.EntityAspect.EntityManager;
            if (em == null)
            {
                throw new ArgumentNullException();
            }


            dwMessage newEntity = em.CreateEntity<dwMessage>();

            newEntity.InternalId = Guid.NewGuid();
            newEntity.State = (int)newState;

            // GroupId and GroupSequence are copied only when present; otherwise the new row keeps
            // its defaults.
            if (msgProcessed.GroupId != null)
            {
                newEntity.GroupId = msgProcessed.GroupId;
            }

            if (msgProcessed.GroupSequence != null)
            {
                newEntity.GroupSequence = msgProcessed.GroupSequence;
            }

            // Label and Type are copied as they are, null included.
            newEntity.Label = msgProcessed.Label;
            // Unlike Create, no Priority of Normal is forced here. A processed message without a
            // priority leaves the new row's Priority at its default.
            if (msgProcessed.Priority.HasValue)
            {
                newEntity.Priority = msgProcessed.Priority;
            }

            newEntity.Type = msgProcessed.Type;

            newEntity.CreatedBy = userName;
            newEntity.CreatedOn = SysConfig.GetCurrentDate(em);

            // Precondition: msgProcessed.Body is not null. An empty body skips the
            // re-serialization, so the new row's Body stays at its default instead of the empty
            // array that Create sets.
            if (msgProcessed.Body.Length > 0)
            {
                var deserializer 
                    = new DordaDor.Core.Serialization.MessageSerializer<DordaDor.Core.MessageQueue.BaseMessage>();

                // The body is turned back into a BaseMessage so its id can be replaced. For
                // example, a processed row with InternalId A yields a new row with InternalId B, a
                // payload whose message id is B, and SourceId A.
                var message = deserializer.Deserialize(msgProcessed.Body);
                message.SetMessageId(newEntity.InternalId);

                var serializer 
                    = new DordaDor.Core.Serialization.MessageSerializer<DordaDor.Core.MessageQueue.BaseMessage>();
            
                // The stored bytes are the re-serialized message carrying the new id, not the
                // original bytes.
                newEntity.Body = serializer.Serialize(message);
            }

            // Null and empty descriptions are both skipped, so an empty string is never copied
            // over the default.
            if (!string.IsNullOrEmpty(msgProcessed.Description))
            {
                newEntity.Description = msgProcessed.Description;
            }

            // SourceId is the only link from the new row back to the processed row it came from.
            newEntity.SourceId = msgProcessed.InternalId;
            newEntity.PrimaryEntityType = msgProcessed.PrimaryEntityType;
            newEntity.PrimaryEntityDescription = msgProcessed.PrimaryEntityDescription;

            // PrimaryEntityId is copied only when it has a value, so Value cannot throw here.
            if (msgProcessed.PrimaryEntityId != null)
            {
                newEntity.PrimaryEntityId = msgProcessed.PrimaryEntityId.Value;    
            }

            // The row is added to the processed message's manager but not saved.
            newEntity.EntityAspect.AddToManager();
            
            return newEntity;
        }

        /// <summary>
        /// Re-queues a batch: each new row gets state Queued, and the result follows the input
        /// order. A null list, an empty list or a list whose first element is null returns an empty
        /// list. A null element after the first reaches CreateFrom and throws
        /// ArgumentNullException.
        /// </summary>
        public static IList<dwMessage> CreateFrom(IList<dwMessageProcessed> msgs, string userName)
        {
            var retList = new List<dwMessage>();

            if ((msgs != null) && (msgs.FirstOrDefault() != null))
            {
                // The input is copied to a List so List.ForEach can be used.
                var msgList = msgs.ToList();

                msgList.ForEach(m =>
                                     {
                                         var newMessage = CreateFrom(m, userName,
                                                                     DordaDor.Core.MessageQueue.MessageState.Queued);
                                         retList.Add(newMessage);
                                     });
            }

            return retList;
        }
        #endregion

        #region Get

        /// <summary>
        /// The lock is held only inside this process and only around the read. It does not change
        /// the row's State, so two calls in a row can return the same message.
        /// </summary>
        public static dwMessage GetQueuedMessageThreadSafe(global::IdeaBlade.EntityModel.EntityManager em)
        {
            dwMessage retVal;
            lock (m_ObjLock)
            {
                retVal = GetQueuedMessage(em);
            }
            return retVal;
        }

        public static dwMessage GetQueuedMessage(global::IdeaBlade.EntityModel.EntityManager em)
        {
            // DataSourceOnly sends the query to the database and ignores the cache, so rows added
            // to em but not yet saved are not seen. Any state matches, the lowest SequenceId wins,
            // and an empty table returns null.
            dwMessage retVal = em.GetQuery<dwMessage>().With(global::IdeaBlade.EntityModel.QueryStrategy.DataSourceOnly).OrderBy(m => m.SequenceId).FirstOrDefault();
            return retVal;
        }

        public static dwMessage GetQueuedMessage(global::IdeaBlade.EntityModel.EntityManager em, DordaDor.Core.MessageQueue.MessageState state)
        {
            // Same as the overload above, but only rows whose State equals the enum's int value
            // are considered.
            dwMessage retVal = em.GetQuery<dwMessage>().With(global::IdeaBlade.EntityModel.QueryStrategy.DataSourceOnly).Where(m => m.State == (int)state).OrderBy(m => m.SequenceId).FirstOrDefault();
            return retVal;
        }

        public static dwMessage GetQueuedMessage(global::IdeaBlade.EntityModel.EntityManager em, Guid messageId)
        {
            // Looks a row up by InternalId with no ordering; null when no row has that id.
            dwMessage retVal = em.GetQuery<dwMessage>().With(global::IdeaBlade.EntityModel.QueryStrategy.DataSourceOnly).Where(m => m.InternalId.Equals(messageId)).FirstOrDefault();
            return retVal;
        }

        /// <summary>
        /// Counts through the manager's dwMessageQueueCount function instead of a LINQ Count. When
        /// the function returns no row, the count is 0.
        /// </summary>
        public static int GetQueuedMessagesCount(global::DomainModel.DomainModelEntityManager em)
        {
            int retVal = 0;
            var queueCountResult = em.dwMessageQueueCount().FirstOrDefault();
            if (queueCountResult != null)
            {
                // Result holds the count from the first row the function returns.
                retVal = queueCountResult.Result;
            }
            return retVal;
        }

        /// <summary>
        /// Same as the overload above, with the state passed to the function as its int value.
        /// </summary>
        public static int GetQueuedMessagesCount(global::DomainModel.DomainModelEntityManager em, DordaDor.Core.MessageQueue.MessageState state)
        {
            int retVal = 0;
            var queueCountResult = em.dwMessageQueueCountByState((int)state).FirstOrDefault();
            if (queueCountResult != null)
            {
                retVal = queueCountResult.Result;
            }
            return retVal;
        }

        #endregion

        #region Set

        /// <summary>
        /// Sets State on every non-null message in memory, then commits them. It returns false when
        /// the list is empty or its first element is null, and in that case nothing changes. A null
        /// list throws from FirstOrDefault.
        /// </summary>
        public static bool SetMessagesStates(global::IdeaBlade.EntityModel.EntityManager em, IList<dwMessage> messages, DordaDor.Core.MessageQueue.MessageState newState)
        {
            if (messages.FirstOrDefault() == null)
            {
                return false;
            }

            // Null elements are skipped silently, here and in the list built below.
            foreach (var msg in messages.Where(m => m != null))
            {
                msg.State = (int)newState;
            }

            var entities = new List<Entity>();
            // OfType converts the messages to the List<Entity> that Commit takes; every non-null
            // dwMessage passes the filter.
            entities = messages
                .Where(m=>m != null)
                .OfType<Entity>()
                .ToList();

            if (entities.FirstOrDefault() != null)
            {
                // The helper wraps em, and only the entities just changed are passed to Commit.
                var adh = new global::DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);
                adh.Commit(entities);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Changes one row's State directly in the database through the dwMessageUpdateState stored
        /// procedure, bypassing the entity model. Nothing here updates a dwMessage already cached
        /// in em, which keeps its old State until it is queried again.
        /// </summary>
        public static void SetMessageStateBySP(global::IdeaBlade.EntityModel.EntityManager em, Guid msgId, DordaDor.Core.MessageQueue.MessageState newState)
        {
            string spName = "dwMessageUpdateState";
            // The parameter names must match the stored procedure's parameters. The message id
            // goes in as a Guid and the state as the enum's int value.
            var sqlParams = new List<System.Data.SqlClient.SqlParameter>(2)
                        { new System.Data.SqlClient.SqlParameter("@messageId", msgId), new System.Data.SqlClient.SqlParameter("@state", (int)newState) };
            var adh = new global::DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);
            // 60 is passed to ExecuteSP as its third argument, after the procedure name and
            // parameters.
            adh.ExecuteSP(spName, sqlParams, 60);
        }

        /// <summary>
        /// Marks each non-null message for deletion and then commits them. It returns false, with
        /// nothing marked, when the list is empty or starts with a null; a null list throws from
        /// FirstOrDefault.
        /// </summary>
        public static bool DeleteMessages(global::IdeaBlade.EntityModel.EntityManager em, IList<dwMessage> messages)
        {
            if (messages.FirstOrDefault() == null)
            {
                return false;
            }

            foreach (var msg in messages.Where(m => m != null))
            {
                // Delete only marks the entity in em; the rows leave the database with the Commit
                // below.
                msg.EntityAspect.Delete();
            }

            var entities = new List<Entity>();
            try
            {
                entities = messages
                                .Where(m => m != null)
                                .OfType<Entity>()
                                .ToList(); 
                if (entities.FirstOrDefault() != null)
                {
                    var adh = new global::DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);
                    adh.Commit(entities);
                    return true;
                }

                return false;
            }
            finally
            {
                // Runs on both return paths and when Commit throws. It clears only this local list
                // and leaves the caller's messages list untouched.
                entities.Clear();
            }
        }

        #endregion

        #region Group Extension

        /// <summary>
        /// Returns the next row of one group: the lowest SequenceId whose GroupId equals groupId.
        /// Rows with a null GroupId never match, and the result is null when the group has no rows
        /// in the database.
        /// </summary>
        public static dwMessage GetQueuedGroupMessage(global::IdeaBlade.EntityModel.EntityManager em, Guid groupId)
        {
            dwMessage retVal = em.GetQuery<dwMessage>().With(global::IdeaBlade.EntityModel.QueryStrategy.DataSourceOnly).Where(m => m.GroupId.Equals(groupId)).OrderBy(m => m.SequenceId).FirstOrDefault();
            return retVal;
        }

        /// <summary>
        /// Same as the overload above, narrowed further to rows in the given state.
        /// </summary>
        public static dwMessage GetQueuedGroupMessage(global::IdeaBlade.EntityModel.EntityManager em, DordaDor.Core.MessageQueue.MessageState state, Guid groupId)
        {
            dwMessage retVal = em.GetQuery<dwMessage>().With(global::IdeaBlade.EntityModel.QueryStrategy.DataSourceOnly).Where(m => m.GroupId.Equals(groupId)).Where(m => m.State == (int)state).OrderBy(m => m.SequenceId).FirstOrDefault();
            return retVal;
        }

        public static dwMessage GetQueuedGroupMessage(global::IdeaBlade.EntityModel.EntityManager em, Guid messageId, Guid groupId)
        {
            // Finds a row by both InternalId and GroupId. It returns null when the id exists but
            // belongs to another group.
            dwMessage retVal = em.GetQuery<dwMessage>().With(global::IdeaBlade.EntityModel.QueryStrategy.DataSourceOnly).Where(m => m.GroupId.Equals(groupId)).Where(m => m.InternalId.Equals(messageId)).FirstOrDefault();
            return retVal;
        }

        public static int GetQueuedGroupMessagesCount(global::DomainModel.DomainModelEntityManager em, Guid groupId)
        {
            int retVal = 0;
            // Unlike GetQueuedMessagesCount, this count runs as a DataSourceOnly LINQ Count
            // against the database, not through a manager function.
            retVal = em.GetQuery<dwMessage>().With(global::IdeaBlade.EntityModel.QueryStrategy.DataSourceOnly).Where(m => m.GroupId.Equals(groupId)).Count();
            return retVal;
        }

        public static int GetQueuedGroupMessagesCount(global::DomainModel.DomainModelEntityManager em, DordaDor.Core.MessageQueue.MessageState state, Guid groupId)
        {
            int retVal = 0;
            // Counts rows of the group that also match the state's int value.
            retVal = em.GetQuery<dwMessage>().With(global::IdeaBlade.EntityModel.QueryStrategy.DataSourceOnly).Where(m => m.GroupId.Equals(groupId)).Where(m => m.State == (int)state).Count();
            return retVal;
        }

        #endregion

        #region PathFor
        
		/// <summary>
		/// This static method returns the predicate path for a specified path lambda expression.
		/// </summary>
		/// <param name="expr">The lambda expression representing the path.  For example, prop => prop.SubProp1.SubProp2.</param>
		public static string PathFor(System.Linq.Expressions.Expression<System.Func<global::DomainModel.dwMessage, object>> expr)
		{
			return global::IdeaBlade.Core.PropertyPath.For<global::DomainModel.dwMessage>(expr);
		}

		#endregion

		#region Data Properties

		/// <summary>
		/// SequenceId is the only [Key] property, and it sets the queue order: each ordered Get
		/// returns the lowest value. Neither Create nor CreateFrom assigns it.
		/// </summary>
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwMessage_SequenceId")]
		[global::System.ComponentModel.DataAnnotations.Key]
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="SequenceId", AutoGenerateField=true)]
		public System.Int32 SequenceId
		{
			get { return PropertyMetadata.SequenceId.GetValue(this); }
			set { PropertyMetadata.SequenceId.SetValue(this, value); }
		}

		/// <summary>
		/// Optional, at most 150 characters. CreateFrom copies it from the processed message.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwMessage_Type")]
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="Type", AutoGenerateField=true)]
		public System.String Type
		{
			get { return PropertyMetadata.Type.GetValue(this); }
			set { PropertyMetadata.Type.SetValue(this, value); }
		}

		/// <summary>
		/// Optional, at most 150 characters; copied as-is by CreateFrom.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwMessage_Label")]
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="Label", AutoGenerateField=true)]
		public System.String Label
		{
			get { return PropertyMetadata.Label.GetValue(this); }
			set { PropertyMetadata.Label.SetValue(this, value); }
		}

		/// <summary>
		/// In rows made by CreateFrom, this holds a serialized BaseMessage whose message id matches
		/// InternalId. In rows made by Create, it is an empty array.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="Body", AutoGenerateField=true)]
		public System.Byte[] Body
		{
			get { return PropertyMetadata.Body.GetValue(this); }
			set { PropertyMetadata.Body.SetValue(this, value); }
		}

		/// <summary>
		/// Priority is nullable. Create sets Normal, while CreateFrom copies it only when the processed
		/// message has one.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="Priority", AutoGenerateField=true)]
		public System.Nullable<System.Int32> Priority
		{
			get { return PropertyMetadata.Priority.GetValue(this); }
			set { PropertyMetadata.Priority.SetValue(this, value); }
		}

		/// <summary>
		/// The group queries compare this with Equals against a Guid, so rows with no group are
		/// never counted or returned there.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="GroupId", AutoGenerateField=true)]
		public System.Nullable<System.Guid> GroupId
		{
			get { return PropertyMetadata.GroupId.GetValue(this); }
			set { PropertyMetadata.GroupId.SetValue(this, value); }
		}

		/// <summary>
		/// Copied by CreateFrom, but the group queries here order by SequenceId, not by this value.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="GroupSequence", AutoGenerateField=true)]
		public System.Nullable<System.Int32> GroupSequence
		{
			get { return PropertyMetadata.GroupSequence.GetValue(this); }
			set { PropertyMetadata.GroupSequence.SetValue(this, value); }
		}

		/// <summary>
		/// Optional, at most 150 characters; set from the userName or username argument of the
		/// create methods.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwMessage_CreatedBy")]
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="CreatedBy", AutoGenerateField=true)]
		public System.String CreatedBy
		{
			get { return PropertyMetadata.CreatedBy.GetValue(this); }
			set { PropertyMetadata.CreatedBy.SetValue(this, value); }
		}

		/// <summary>
		/// Set by both create methods from SysConfig.GetCurrentDate.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="CreatedOn", AutoGenerateField=true)]
		public System.Nullable<System.DateTime> CreatedOn
		{
			get { return PropertyMetadata.CreatedOn.GetValue(this); }
			set { PropertyMetadata.CreatedOn.SetValue(this, value); }
		}

		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="ProcessedOn", AutoGenerateField=true)]
		public System.Nullable<System.DateTime> ProcessedOn
		{
			get { return PropertyMetadata.ProcessedOn.GetValue(this); }
			set { PropertyMetadata.ProcessedOn.SetValue(this, value); }
		}

		/// <summary>
		/// Required. It holds a MessageState cast to int, and each State filter and state-changing
		/// method here uses that cast.
		/// </summary>
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwMessage_State")]
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="State", AutoGenerateField=true)]
		public System.Int32 State
		{
			get { return PropertyMetadata.State.GetValue(this); }
			set { PropertyMetadata.State.SetValue(this, value); }
		}

		/// <summary>
		/// Required, but its PropertyMetadata entry uses ConcurrencyStrategy.None, the same as
		/// every other property here.
		/// </summary>
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwMessage_RowVersion")]
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="RowVersion", AutoGenerateField=true)]
		public System.Int32 RowVersion
		{
			get { return PropertyMetadata.RowVersion.GetValue(this); }
			set { PropertyMetadata.RowVersion.SetValue(this, value); }
		}

		/// <summary>
		/// Required. Create and CreateFrom set it to a new Guid, and the payload written by
		/// CreateFrom carries the same id.
		/// </summary>
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwMessage_InternalId")]
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="InternalId", AutoGenerateField=true)]
		public System.Guid InternalId
		{
			get { return PropertyMetadata.InternalId.GetValue(this); }
			set { PropertyMetadata.InternalId.SetValue(this, value); }
		}

		/// <summary>
		/// Optional, at most 2000 characters; CreateFrom copies it only when it is not empty.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=2000, IsRequired=false, ErrorMessageResourceName="dwMessage_Description")]
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="Description", AutoGenerateField=true)]
		public System.String Description
		{
			get { return PropertyMetadata.Description.GetValue(this); }
			set { PropertyMetadata.Description.SetValue(this, value); }
		}

		/// <summary>
		/// Holds the InternalId of the processed row this row was made from. Rows made by Create
		/// leave it unset.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="SourceId", AutoGenerateField=true)]
		public System.Nullable<System.Guid> SourceId
		{
			get { return PropertyMetadata.SourceId.GetValue(this); }
			set { PropertyMetadata.SourceId.SetValue(this, value); }
		}

		/// <summary>
		/// Optional, at most 150 characters; copied by CreateFrom.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwMessage_PrimaryEntityType")]
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="PrimaryEntityType", AutoGenerateField=true)]
		public System.String PrimaryEntityType
		{
			get { return PropertyMetadata.PrimaryEntityType.GetValue(this); }
			set { PropertyMetadata.PrimaryEntityType.SetValue(this, value); }
		}

		/// <summary>
		/// Copied by CreateFrom only when the processed message has a value.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="PrimaryEntityId", AutoGenerateField=true)]
		public System.Nullable<System.Guid> PrimaryEntityId
		{
			get { return PropertyMetadata.PrimaryEntityId.GetValue(this); }
			set { PropertyMetadata.PrimaryEntityId.SetValue(this, value); }
		}

		/// <summary>
		/// Optional, at most 500 characters; copied by CreateFrom.
		/// </summary>
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue=500, IsRequired=false, ErrorMessageResourceName="dwMessage_PrimaryEntityDescription")]
		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="PrimaryEntityDescription", AutoGenerateField=true)]
		public System.String PrimaryEntityDescription
		{
			get { return PropertyMetadata.PrimaryEntityDescription.GetValue(this); }
			set { PropertyMetadata.PrimaryEntityDescription.SetValue(this, value); }
		}

		[global::System.Runtime.Serialization.DataMemberAttribute]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(Name="ReceivedOn", AutoGenerateField=true)]
		public System.Nullable<System.DateTime> ReceivedOn
		{
			get { return PropertyMetadata.ReceivedOn.GetValue(this); }
			set { PropertyMetadata.ReceivedOn.SetValue(this, value); }
		}

		#endregion

		#region dwMessage PropertyMetadata nested class
		/// <summary>
		/// Hides the base Entity.PropertyMetadata. Its static descriptors are where each property's
		/// getter and setter store values, so the entity keeps no backing fields of its own.
		/// </summary>
		public new class PropertyMetadata
        {
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Int32> SequenceId;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String> Type;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String> Label;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Byte[]> Body;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.Int32>> Priority;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.Guid>> GroupId;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.Int32>> GroupSequence;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String> CreatedBy;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.DateTime>> CreatedOn;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.DateTime>> ProcessedOn;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Int32> State;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Int32> RowVersion;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Guid> InternalId;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String> Description;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.Guid>> SourceId;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String> PrimaryEntityType;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.Guid>> PrimaryEntityId;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String> PrimaryEntityDescription;
			public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.DateTime>> ReceivedOn;

			/// <summary>
			/// Runs once, before the first use of any descriptor. The second argument is true
			/// exactly for the properties whose type accepts null, and the third and fifth are true
			/// only for SequenceId, the [Key] property. Each name string must match its property
			/// name.
			/// </summary>
			static PropertyMetadata()
			{
				SequenceId
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Int32>("SequenceId", false, true, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, true, null, true);
				Type
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String>("Type", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				Label
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String>("Label", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				Body
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Byte[]>("Body", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				Priority
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.Int32>>("Priority", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				GroupId
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.Guid>>("GroupId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				GroupSequence
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.Int32>>("GroupSequence", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				CreatedBy
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String>("CreatedBy", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				CreatedOn
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.DateTime>>("CreatedOn", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				ProcessedOn
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.DateTime>>("ProcessedOn", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				State
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Int32>("State", false, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				RowVersion
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Int32>("RowVersion", false, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				InternalId
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Guid>("InternalId", false, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				Description
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String>("Description", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				SourceId
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.Guid>>("SourceId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				PrimaryEntityType
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String>("PrimaryEntityType", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				PrimaryEntityId
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.Guid>>("PrimaryEntityId", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				PrimaryEntityDescription
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.String>("PrimaryEntityDescription", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
				ReceivedOn
					= new global::IdeaBlade.EntityModel.DataEntityProperty<global::DomainModel.dwMessage, System.Nullable<System.DateTime>>("ReceivedOn", true, false, global::IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            }
		} // PropertyMetadata
        #endregion

        #region dwMessageEntityPropertyNames nested class
		/// <summary>
		/// Hides the base class's name constants and gives each property name as a constant string.
		/// Each value must stay equal to the name passed to its DataEntityProperty, so renaming a
		/// property means changing both.
		/// </summary>
		public new class EntityPropertyNames : global::IdeaBlade.EntityModel.Entity.EntityPropertyNames
		{
		
			public new const string SequenceId = "SequenceId";
			public new const string Type = "Type";
			public new const string Label = "Label";
			public new const string Body = "Body";
			public new const string Priority = "Priority";
			public new const string GroupId = "GroupId";
			public new const string GroupSequence = "GroupSequence";
			public new const string CreatedBy = "CreatedBy";
			public new const string CreatedOn = "CreatedOn";
			public new const string ProcessedOn = "ProcessedOn";
			public new const string State = "State";
			public new const string RowVersion = "RowVersion";
			public new const string InternalId = "InternalId";
			public new const string Description = "Description";
			public new const string SourceId = "SourceId";
			public new const string PrimaryEntityType = "PrimaryEntityType";
			public new const string PrimaryEntityId = "PrimaryEntityId";
			public new const string PrimaryEntityDescription = "PrimaryEntityDescription";
			public new const string ReceivedOn = "ReceivedOn";
		
		} // EntityPropertyNames nested class
        #endregion

	} // dwMessage class
    #endregion

} // DomainModel namespace
