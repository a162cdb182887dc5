/*
 * Maps records of the dwMessageProcessedQueue entity set and moves them to and from the dwMessage
 * queue. CreateFrom builds one record from a dequeued dwMessage, copying its fields and attaching
 * the new entity to the given EntityManager. Requeue goes the other way: it builds dwMessage
 * records from processed ones, marks the processed ones deleted and commits both changes in one
 * call. Every property reads and writes through a static DataEntityProperty held in
 * PropertyMetadata, which its static constructor creates once for the type. EntityPropertyNames
 * gives matching string constants for code that names properties by string.
 */
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using IdeaBlade.Core.Composition;
using IdeaBlade.Validation;
using DordaDor;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel {
  /// <summary>
  /// DataContract with IsReference = true makes the DataContractSerializer keep object identity, so
  /// an entity reached twice in one graph is written once and then referenced.
  /// </summary>
  [DataSourceKeyName("SkillConDataWarehouseContext")]
  [DefaultEntitySetName("SkillConDataWarehouseContext.dwMessageProcessedQueue")]
  [DataContract(IsReference = true)]
public class dwMessageProcessed : Entity {
    
		/// <summary>
		/// Create a <see cref="dwMessageProcessed"/> from the <paramref name="msgDequeued"/>. (Already added to entity manager).
		/// </summary>
		public static 
        dwMessageProcessed CreateFrom(EntityManager em, 
			dwMessage msgDequeued, Guid messageId) {
			
            // CreateEntity only builds the entity; it stays outside the manager's cache until
            // AddToManager at the end, so every property below is set before the manager tracks
            // it.
            dwMessageProcessed message = em.CreateEntity<dwMessageProcessed>();
            
            // InternalId is the entity key ([Key], and the only property built as key in
            // PropertyMetadata), so each call needs a distinct messageId.
            message.InternalId = messageId; // passed in BECAUSE won't assigned in constructor.
            message.SequenceId = msgDequeued.SequenceId;
            message.State = (int)DordaDor.Core.MessageQueue.MessageState.Dequeued;
            
            // The nullable fields are copied only when the source has a value; otherwise the new
            // record keeps the value CreateEntity gave it. The same guard is used for
            // GroupSequence, Priority, ReceivedOn, ProcessedOn, CreatedOn, SourceId and
            // PrimaryEntityId.
            if (msgDequeued.GroupId != null)
            {
                message.GroupId = msgDequeued.GroupId;
            }

            if (msgDequeued.GroupSequence != null)
            {
                message.GroupSequence = msgDequeued.GroupSequence;
            }

            // Label, Type, CreatedBy, PrimaryEntityType and PrimaryEntityDescription are copied
            // without a check, so a null in the source becomes a null here.
            message.Label = msgDequeued.Label;

            if (msgDequeued.Priority.HasValue)
            {
                message.Priority = msgDequeued.Priority;
            }

            if (msgDequeued.ReceivedOn.HasValue)
            {
                message.ReceivedOn = msgDequeued.ReceivedOn;
            }

            if (msgDequeued.ProcessedOn.HasValue)
            {
                message.ProcessedOn = msgDequeued.ProcessedOn;
            }

            message.SequenceId = msgDequeued.SequenceId;
            message.Type = msgDequeued.Type;
            message.CreatedBy = msgDequeued.CreatedBy;

            if (msgDequeued.CreatedOn != null)
            {
                message.CreatedOn = msgDequeued.CreatedOn;
            }

            // Body is copied only when it holds at least one byte; for an empty array the record
            // keeps the Body value CreateEntity gave it.
            if (msgDequeued.Body != null && msgDequeued.Body.Length > 0)
            {
                message.Body = msgDequeued.Body;
            }
                
            // State is assigned again here, so the record ends with the source's State value, not
            // the Dequeued value set above.
            message.State = msgDequeued.State;

            // An empty Description is treated like null and not copied, so "" in the source leaves
            // the record's default in place.
            if (!String.IsNullOrEmpty(msgDequeued.Description))
            {
                message.Description = msgDequeued.Description;
            }

            if (msgDequeued.SourceId.HasValue)
            {
                message.SourceId = msgDequeued.SourceId;
            }

            message.PrimaryEntityType = msgDequeued.PrimaryEntityType;
            message.PrimaryEntityDescription = msgDequeued.PrimaryEntityDescription;

            if (msgDequeued.PrimaryEntityId.HasValue)
            {
                // Wrapping Value in a new Guid? gives the same value as the source; the HasValue
                // check above means Value cannot throw here.
                message.PrimaryEntityId = new Guid?(msgDequeued.PrimaryEntityId.Value);
            }

            // Attaching here makes the entity part of the manager's pending changes, so the
            // caller's next save of this manager inserts it.
            message.EntityAspect.AddToManager();

            return message;
		}
		
        /// <summary>
        /// Moves record from <see cref="dwMessageProcessed"/> back into <see cref="dwMessage"/> virtual queue manager.
        /// </summary>
        public static 
        bool Requeue(EntityManager em, IList<dwMessageProcessed> messages, string userName) 
        {
            // An empty list, or a list whose first entry is null, ends the call with false before
            // any entity is built or deleted. A null list throws here, because FirstOrDefault
            // needs a source.
            if (messages.FirstOrDefault() == null) {
                return false;
            }
            // Declared outside the try so the finally block can clear it on every exit path,
            // including an exception from CreateFrom or Commit.
            var addMessages = new List<Entity>();
            try {
                // The helper wraps the same EntityManager, so the identity it returns and the
                // Commit below both work against the caller's manager.
                var helper = new AppHelperEntityManager(em);
                UserIdentity ui = helper.GetUserIdentity();
                // dwMessage.CreateFrom builds the replacement queue entries, stamped with the
                // current identity's Name. Null results are dropped, and OfType<Entity> turns the
                // rest into a List<Entity>, so the processed entities can be appended to the same
                // list below.
                addMessages = dwMessage.CreateFrom(messages, ui.Name).Where(m => m != null).OfType<Entity>().ToList();

                // Processed records are deleted only when at least one replacement exists. If
                // every CreateFrom result was null, nothing is deleted and the method falls
                // through to return false.
                if (addMessages.FirstOrDefault() != null)
                { // dwMessage constructor should point to 'pending' queue.
                    foreach (var processedMessage in messages)
                    {
                        // Delete only marks the entity for removal. Adding it to addMessages puts
                        // the deletion in the same Commit as the new dwMessage inserts. Every
                        // entry in messages is marked deleted here once any replacement exists,
                        // whether or not that entry produced one.
                        processedMessage.EntityAspect.Delete();
                        addMessages.Add(processedMessage);
                    }

                    // One Commit call saves the new queue entries and the deletions together. If
                    // it throws, the exception leaves the method after the finally block runs.
                    helper.Commit(addMessages);
                    return true;
                }
            } finally {
                // Clearing empties only this local list; the entities in it stay as the manager
                // holds them.
                addMessages.Clear();
            }

            // Reached when CreateFrom gave no usable dwMessage, so the processed records are left
            // as they were.
            return false;
        }

        /// <summary>
        /// Return the property path for the given <c>dwMessageProcessed</c> expression.
        /// </summary>
        /// <exclude/>
        public static string PathFor(Expression<Func<dwMessageProcessed, object>> expr) {
          // For a lambda such as m => m.Label, the path comes from the expression tree, not from a
          // string. A renamed property therefore changes the result and breaks no literal.
          return PropertyPath.For<dwMessageProcessed>(expr);
        }

        /// <summary>
        /// This is a default key that gets generated by the database.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName = "dwMessageProcessed_InternalId")]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public System.Guid InternalId {
          // Every property getter and setter goes through its PropertyMetadata field rather than a
          // backing field, so the entity framework sees each read and write. Verifiers and change
          // tracking depend on that.
          get { return PropertyMetadata.InternalId.GetValue(this); }
          set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// SequenceId and State are Int32 and carry RequiredValueVerifier, so a record always has a
        /// value for them. CreateFrom copies SequenceId straight from the source.
        /// </summary>
        [Display(Name = "SequenceId", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwMessageProcessed_SequenceId")]
        [DataMember]
        public System.Int32 SequenceId {
          get { return PropertyMetadata.SequenceId.GetValue(this); }
          set { PropertyMetadata.SequenceId.SetValue(this, value); }
        }

        /// <summary>
        /// Type, Label, CreatedBy and PrimaryEntityType are limited to 150 characters by
        /// StringLengthVerifier. IsRequired = false lets null pass, so only over-long text fails
        /// validation.
        /// </summary>
        [Display(Name = "Type", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwMessageProcessed_Type")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        public System.String Type {
          get { return PropertyMetadata.Type.GetValue(this); }
          set { PropertyMetadata.Type.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwMessageProcessed_Label")]
        [Display(Name = "Label", AutoGenerateField = true)]
        public System.String Label {
          get { return PropertyMetadata.Label.GetValue(this); }
          set { PropertyMetadata.Label.SetValue(this, value); }
        }

        /// <summary>
        /// Body has no length verifier, so any array size passes validation here.
        /// </summary>
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Display(Name = "Body", AutoGenerateField = true)]
        public System.Byte[] Body {
          get { return PropertyMetadata.Body.GetValue(this); }
          set { PropertyMetadata.Body.SetValue(this, value); }
        }

        /// <summary>
        /// Priority, GroupId, GroupSequence, the date fields, SourceId and PrimaryEntityId are
        /// nullable. In CreateFrom, a source without a value leaves them unset rather than writing
        /// null.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "Priority", AutoGenerateField = true)]
        public System.Nullable<System.Int32> Priority {
          get { return PropertyMetadata.Priority.GetValue(this); }
          set { PropertyMetadata.Priority.SetValue(this, value); }
        }

        [DataMember]
        [Display(Name = "GroupId", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public System.Nullable<System.Guid> GroupId {
          get { return PropertyMetadata.GroupId.GetValue(this); }
          set { PropertyMetadata.GroupId.SetValue(this, value); }
        }

        [Display(Name = "GroupSequence", AutoGenerateField = true)]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public System.Nullable<System.Int32> GroupSequence {
          get { return PropertyMetadata.GroupSequence.GetValue(this); }
          set { PropertyMetadata.GroupSequence.SetValue(this, value); }
        }

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwMessageProcessed_CreatedBy")]
        [DataMember]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
        public System.String CreatedBy {
          get { return PropertyMetadata.CreatedBy.GetValue(this); }
          set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public System.Nullable<System.DateTime> CreatedOn {
          get { return PropertyMetadata.CreatedOn.GetValue(this); }
          set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        [Display(Name = "ProcessedOn", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        public System.Nullable<System.DateTime> ProcessedOn {
          get { return PropertyMetadata.ProcessedOn.GetValue(this); }
          set { PropertyMetadata.ProcessedOn.SetValue(this, value); }
        }

        /// <summary>
        /// State holds an int; CreateFrom writes the MessageState.Dequeued enum cast to int and
        /// then the source's own State.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Editable(true)]
        [Display(Name = "State", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwMessageProcessed_State")]
        public System.Int32 State {
          get { return PropertyMetadata.State.GetValue(this); }
          set { PropertyMetadata.State.SetValue(this, value); }
        }

        /// <summary>
        /// Optimistic Locking support.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwMessageProcessed_RowVersion")]
        [DataMember]
        [Editable(true)]
        [Display(Name = "RowVersion", AutoGenerateField = true)]
        public System.Int32 RowVersion {
          // RowVersion is required like the key, but neither CreateFrom nor Requeue sets it; it is
          // read and written only through its PropertyMetadata field.
          get { return PropertyMetadata.RowVersion.GetValue(this); }
          set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        /// To track if failed for Processed messages
        /// </summary>
        [Display(Name = "ErrorInfo", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [DataMember]
        public System.String ErrorInfo {
          // ErrorInfo has no length verifier, and neither method here sets it, so CreateFrom
          // leaves it at its created value.
          get { return PropertyMetadata.ErrorInfo.GetValue(this); }
          set { PropertyMetadata.ErrorInfo.SetValue(this, value); }
        }

        /// <summary>
        /// Description allows up to 2000 characters, the largest limit on this type;
        /// PrimaryEntityDescription allows 500.
        /// </summary>
        [Editable(true)]
        [StringLengthVerifier(MaxValue = 2000, IsRequired = false, ErrorMessageResourceName = "dwMessageProcessed_Description")]
        [Display(Name = "Description", AutoGenerateField = true)]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String Description {
          get { return PropertyMetadata.Description.GetValue(this); }
          set { PropertyMetadata.Description.SetValue(this, value); }
        }

        [DataMember]
        [Editable(true)]
        [Display(Name = "SourceId", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.Guid> SourceId {
          get { return PropertyMetadata.SourceId.GetValue(this); }
          set { PropertyMetadata.SourceId.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "PrimaryEntityType", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwMessageProcessed_PrimaryEntityType")]
        [Editable(true)]
        public System.String PrimaryEntityType {
          get { return PropertyMetadata.PrimaryEntityType.GetValue(this); }
          set { PropertyMetadata.PrimaryEntityType.SetValue(this, value); }
        }

        [Display(Name = "PrimaryEntityId", AutoGenerateField = true)]
        [Editable(true)]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.Guid> PrimaryEntityId {
          get { return PropertyMetadata.PrimaryEntityId.GetValue(this); }
          set { PropertyMetadata.PrimaryEntityId.SetValue(this, value); }
        }

        [Editable(true)]
        [DataMember]
        [StringLengthVerifier(MaxValue = 500, IsRequired = false, ErrorMessageResourceName = "dwMessageProcessed_PrimaryEntityDescription")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "PrimaryEntityDescription", AutoGenerateField = true)]
        public System.String PrimaryEntityDescription {
          get { return PropertyMetadata.PrimaryEntityDescription.GetValue(this); }
          set { PropertyMetadata.PrimaryEntityDescription.SetValue(this, value); }
        }

        /// <summary>
        /// Time message is first received by taBulk
        /// </summary>
        [Display(Name = "ReceivedOn", AutoGenerateField = true)]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        public System.Nullable<System.DateTime> ReceivedOn {
          get { return PropertyMetadata.ReceivedOn.GetValue(this); }
          set { PropertyMetadata.ReceivedOn.SetValue(this, value); }
        }

        /// <summary>
        /// Holds one static DataEntityProperty per entity property. The property accessors above
        /// call GetValue and SetValue on these, so the name passed to each constructor must match
        /// the property it serves.
        /// </summary>
        public class PropertyMetadata {
          /// <summary>
          /// This is a default key that gets generated by the database.
          /// </summary>
          public static readonly DataEntityProperty<dwMessageProcessed, System.Guid> InternalId;
          public static readonly DataEntityProperty<dwMessageProcessed, System.Int32> SequenceId;
          public static readonly DataEntityProperty<dwMessageProcessed, System.String> Type;
          public static readonly DataEntityProperty<dwMessageProcessed, System.String> Label;
          public static readonly DataEntityProperty<dwMessageProcessed, System.Byte[]> Body;
          public static readonly DataEntityProperty<dwMessageProcessed, System.Nullable<System.Int32>> Priority;
          public static readonly DataEntityProperty<dwMessageProcessed, System.Nullable<System.Guid>> GroupId;
          public static readonly DataEntityProperty<dwMessageProcessed, System.Nullable<System.Int32>> GroupSequence;
          public static readonly DataEntityProperty<dwMessageProcessed, System.String> CreatedBy;
          public static readonly DataEntityProperty<dwMessageProcessed, System.Nullable<System.DateTime>> CreatedOn;
          // purposefully not the 'ApprovedOn'
          public static readonly DataEntityProperty<dwMessageProcessed, System.Nullable<System.DateTime>> ProcessedOn;
          public static readonly DataEntityProperty<dwMessageProcessed, System.Int32> State;
          // Optimistic Locking support.
          public static readonly DataEntityProperty<dwMessageProcessed, System.Int32> RowVersion;
          // To track if failed for Processed messages
          public static readonly DataEntityProperty<dwMessageProcessed, System.String> ErrorInfo;
          public static readonly DataEntityProperty<dwMessageProcessed, System.String> Description;
          public static readonly DataEntityProperty<dwMessageProcessed, System.Nullable<System.Guid>> SourceId;
          public static readonly DataEntityProperty<dwMessageProcessed, System.String> PrimaryEntityType;
          public static readonly DataEntityProperty<dwMessageProcessed, System.Nullable<System.Guid>> PrimaryEntityId;
          public static readonly DataEntityProperty<dwMessageProcessed, System.String> PrimaryEntityDescription;
          // Time message is first received by taBulk
          public static readonly DataEntityProperty<dwMessageProcessed, System.Nullable<System.DateTime>> ReceivedOn;

          static PropertyMetadata() {
            // The second constructor argument is true for every string, byte array and Nullable
            // property and false for the Guid and Int32 ones. The third is true only for
            // InternalId, matching its [Key] attribute.
            InternalId = new DataEntityProperty<dwMessageProcessed, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            SequenceId = new DataEntityProperty<dwMessageProcessed, System.Int32>("SequenceId", false, false, ConcurrencyStrategy.None, false, null, true);
            Type = new DataEntityProperty<dwMessageProcessed, System.String>("Type", true, false, ConcurrencyStrategy.None, false, null, true);
            Label = new DataEntityProperty<dwMessageProcessed, System.String>("Label", true, false, ConcurrencyStrategy.None, false, null, true);
            Body = new DataEntityProperty<dwMessageProcessed, System.Byte[]>("Body", true, false, ConcurrencyStrategy.None, false, null, true);
            Priority = new DataEntityProperty<dwMessageProcessed, System.Nullable<System.Int32>>("Priority", true, false, ConcurrencyStrategy.None, false, null, true);
            GroupId = new DataEntityProperty<dwMessageProcessed, System.Nullable<System.Guid>>("GroupId", true, false, ConcurrencyStrategy.None, false, null, true);
            GroupSequence = new DataEntityProperty<dwMessageProcessed, System.Nullable<System.Int32>>("GroupSequence", true, false, ConcurrencyStrategy.None, false, null, true);
            CreatedBy = new DataEntityProperty<dwMessageProcessed, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            CreatedOn = new DataEntityProperty<dwMessageProcessed, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            ProcessedOn = new DataEntityProperty<dwMessageProcessed, System.Nullable<System.DateTime>>("ProcessedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            State = new DataEntityProperty<dwMessageProcessed, System.Int32>("State", false, false, ConcurrencyStrategy.None, false, null, true);
            RowVersion = new DataEntityProperty<dwMessageProcessed, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.None, false, null, true);
            ErrorInfo = new DataEntityProperty<dwMessageProcessed, System.String>("ErrorInfo", true, false, ConcurrencyStrategy.None, false, null, true);
            Description = new DataEntityProperty<dwMessageProcessed, System.String>("Description", true, false, ConcurrencyStrategy.None, false, null, true);
            SourceId = new DataEntityProperty<dwMessageProcessed, System.Nullable<System.Guid>>("SourceId", true, false, ConcurrencyStrategy.None, false, null, true);
            PrimaryEntityType = new DataEntityProperty<dwMessageProcessed, System.String>("PrimaryEntityType", true, false, ConcurrencyStrategy.None, false, null, true);
            PrimaryEntityId = new DataEntityProperty<dwMessageProcessed, System.Nullable<System.Guid>>("PrimaryEntityId", true, false, ConcurrencyStrategy.None, false, null, true);
            PrimaryEntityDescription = new DataEntityProperty<dwMessageProcessed, System.String>("PrimaryEntityDescription", true, false, ConcurrencyStrategy.None, false, null, true);
            ReceivedOn = new DataEntityProperty<dwMessageProcessed, System.Nullable<System.DateTime>>("ReceivedOn", true, false, ConcurrencyStrategy.None, false, null, true);
          }
        } // PropertyMetadata
        
    /// <summary>
    /// Each constant equals its property's name, so code that refers to properties by string, such
    /// as property-change handling or dynamic queries, can use these instead of literals. A renamed
    /// property needs its constant renamed too.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      /// <summary>
      /// This is a default key that gets generated by the database.
      /// </summary>
      public const string InternalId = "InternalId";
      public const string SequenceId = "SequenceId";
      public const string Type = "Type";
      public const string Label = "Label";
      public const string Body = "Body";
      public const string Priority = "Priority";
      public const string GroupId = "GroupId";
      public const string GroupSequence = "GroupSequence";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      // purposefully not the 'ApprovedOn'
      public const string ProcessedOn = "ProcessedOn";
      public const string State = "State";
      // Optimistic Locking support.
      public const string RowVersion = "RowVersion";
      // To track if failed for Processed messages
      public const string ErrorInfo = "ErrorInfo";
      public const string Description = "Description";
      public const string SourceId = "SourceId";
      public const string PrimaryEntityType = "PrimaryEntityType";
      public const string PrimaryEntityId = "PrimaryEntityId";
      public const string PrimaryEntityDescription = "PrimaryEntityDescription";
      // Time message is first received by taBulk
      public const string ReceivedOn = "ReceivedOn";

    } // EntityPropertyNames
  }
}
