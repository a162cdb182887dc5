using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace DomainModel
{
    /// <summary>
    /// Entity that is used to store status information for the DataWarehouse system
    /// </summary>
    [DataContract(IsReference = true)]
    [DefaultEntitySetName("SkillConDataWarehouseContext.dwEventStatuses")]
    [DataSourceKeyName("SkillConDataWarehouseContext")]
    public class dwEventStatus: Entity
    {

        /// <summary>
        /// Static method that encapsulates the CreateUpdate behavior of this entity.  Ensures these can be added to an EM since they are used to store context to TRANSIENT state
        /// </summary>
        /// <param name="em"></param>
        /// <param name="eventSource"></param>
        /// <param name="eventLevel"></param>
        /// <param name="eventDateTime"></param>
        /// <param name="eventDetails"></param>
        /// <param name="currentStatusId"></param>
        /// <param name="currentStatusName"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static dwEventStatus CreateUpdate(EntityManager em, string eventSource, string eventLevel, DateTime eventDateTime, string eventDetails, int currentStatusId, string currentStatusName)
        {
            // Null and empty are both rejected here, before any query runs, because EventSource is
            // required and capped at 500 characters by its verifier; a value longer than 500 is
            // not checked here and only fails when the entity is validated.
            if (String.IsNullOrEmpty(eventSource)) { throw new ArgumentNullException("eventSource"); }
            
            //---Keys--
            dwEventStatus newdwEventStatus = em.GetQuery<dwEventStatus>().FirstOrDefault();
            // The table holds a single status row: whatever row the query returns first is reused
            // for every source, so a call with a different eventSource overwrites the existing row
            // rather than adding a second one. Only when no row exists yet is one created.
            if (newdwEventStatus == null)
                newdwEventStatus = Create(em, eventSource);

            //---Reset all the fields appropriately here---
            newdwEventStatus.EventSource = eventSource;
            // Every call replaces these five fields outright, so passing null for eventLevel,
            // eventDetails or currentStatusName clears the stored value instead of keeping the
            // previous one. CurrentStartTime, LastStartTime and LastEndTime are never touched here
            // and keep whatever they held.
            newdwEventStatus.EventLevel = eventLevel;
            // The DateTime parameter is not nullable, so this path always stores a value even
            // though the property allows null.
            newdwEventStatus.EventDateTime = eventDateTime;
            newdwEventStatus.EventDetails = eventDetails;
            newdwEventStatus.CurrentStatusId = currentStatusId;
            newdwEventStatus.CurrentStatusName = currentStatusName;
            // Nothing is saved here; the caller must save the EntityManager for the change to
            // reach the database.
            return newdwEventStatus;
        }

        /// <summary>
        /// Method to create a new dwEventStatus.  We have to ensure we are adding this entity to the EM since it is used to store context to TRANSIENT state
        /// </summary>
        /// <param name="em">EntityManager this entity will be added to</param>
        /// <param name="eventSource">Source of this event.  This is typically the computer processing this data and is used if multiple SSIS packages are running on different machines</param>
        internal static dwEventStatus Create(EntityManager em, string eventSource)
        {
            // The key is assigned on the client because InternalId is a Guid with no generated
            // value; without it every new row would carry Guid.Empty and a second insert would
            // collide on the key.
            dwEventStatus newdwEventStatus = em.CreateEntity<dwEventStatus>();
            newdwEventStatus.InternalId = Guid.NewGuid();
            newdwEventStatus.EventSource = eventSource;                                
            //This adds the entity to the EM, because this is used to store state, we MUST add it to the EM
            newdwEventStatus.EntityAspect.AddToManager();
            return newdwEventStatus;
        }

        /// <summary>
        /// Gets the current status for the DataWarehouse system -> this is usually related to data movement and transformation
        /// </summary>
        /// <param name="em">EntityManager we are querying from</param>
        /// <returns>A dwEventStatus object if the NAV_dwEventStatus table has been initialized.  NULL otherwise</returns>
        public static dwEventStatus GetCurrentStatus(EntityManager em)
        {
            // DataSourceOnly bypasses the EntityManager cache so the result reflects what is
            // stored, not a pending change made earlier in this session. Returns null when the
            // table has no rows. CreateUpdate, by contrast, uses the default strategy and so can
            // pick up a cached or newly added row.
            dwEventStatus retValue = em.GetQuery<dwEventStatus>().With(QueryStrategy.DataSourceOnly).FirstOrDefault();
            return retValue;
        }

        /// <summary>
        /// Returns a strongly typed property path for supplied expression
        /// </summary>
        /// <param name="expr">A lambda expression representing a path to a property on the designated entity type.  It can navigate multiple relationships.
        /// e.g. dwEventStatus.PathFor(x => x.FirstPropertyName.SubPropertyName.FinalPropertyName);</param>
        /// <returns>The property path as a string</returns>
        public static string PathFor(System.Linq.Expressions.Expression<Func<dwEventStatus, object>> expr)
        {
            // Example: PathFor(x => x.EventSource) yields "EventSource". The expression is checked
            // at compile time, so renaming a property breaks the build instead of leaving a stale
            // string.
            return PropertyPath.For<dwEventStatus>(expr);
        }

        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwEventStatus_InternalId")]        
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public System.Guid InternalId
        {
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        } //InternalId
    
        [DataMember]
        [StringLengthVerifier(MaxValue=500, IsRequired=true, ErrorMessageResourceName = "dwEventStatus_EventSource")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EventSource", AutoGenerateField = true)]
        public string EventSource
        {
            get { return PropertyMetadata.EventSource.GetValue(this); }
            set { PropertyMetadata.EventSource.SetValue(this, value); }
        } //EventSource
    
        [DataMember]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "dwEventStatus_EventLevel")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EventLevel", AutoGenerateField = true)]
        public string EventLevel
        {
            get { return PropertyMetadata.EventLevel.GetValue(this); }
            set { PropertyMetadata.EventLevel.SetValue(this, value); }
        } //EventLevel
    
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EventDateTime", AutoGenerateField = true)]
        public System.DateTime? EventDateTime
        {
            get { return PropertyMetadata.EventDateTime.GetValue(this); }
            set { PropertyMetadata.EventDateTime.SetValue(this, value); }
        } //EventDateTime
    
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EventDetails", AutoGenerateField = true)]
        public string EventDetails
        {
            get { return PropertyMetadata.EventDetails.GetValue(this); }
            set { PropertyMetadata.EventDetails.SetValue(this, value); }
        } //EventDetails
    
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurrentStatusId", AutoGenerateField = true)]
        public int? CurrentStatusId
        {
            get { return PropertyMetadata.CurrentStatusId.GetValue(this); }
            set { PropertyMetadata.CurrentStatusId.SetValue(this, value); }
        } //CurrentStatusId
    
        [DataMember]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "dwEventStatus_CurrentStatusName")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurrentStatusName", AutoGenerateField = true)]
        public string CurrentStatusName
        {
            get { return PropertyMetadata.CurrentStatusName.GetValue(this); }
            set { PropertyMetadata.CurrentStatusName.SetValue(this, value); }
        } //CurrentStatusName
    
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurrentStartTime", AutoGenerateField = true)]
        public System.DateTime? CurrentStartTime
        {
            get { return PropertyMetadata.CurrentStartTime.GetValue(this); }
            set { PropertyMetadata.CurrentStartTime.SetValue(this, value); }
        } //CurrentStartTime
    
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "LastStartTime", AutoGenerateField = true)]
        public System.DateTime? LastStartTime
        {
            get { return PropertyMetadata.LastStartTime.GetValue(this); }
            set { PropertyMetadata.LastStartTime.SetValue(this, value); }
        } //LastStartTime
    
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "LastEndTime", AutoGenerateField = true)]
        public System.DateTime? LastEndTime
        {
            get { return PropertyMetadata.LastEndTime.GetValue(this); }
            set { PropertyMetadata.LastEndTime.SetValue(this, value); }
        } //LastEndTime
    
        public class PropertyMetadata
        {
            #pragma warning disable 1591
            /// <summary>
            /// The second and third arguments mark whether the column may be null and whether it is
            /// part of the key; InternalId is the only key and, with EventSource, the only
            /// non-nullable property. These flags must stay in step with the Key and verifier
            /// attributes on the properties above.
            /// </summary>
            public static readonly DataEntityProperty<dwEventStatus, global::System.Guid> InternalId =
                    new DataEntityProperty<dwEventStatus, global::System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwEventStatus, global::System.String> EventSource =
                    new DataEntityProperty<dwEventStatus, global::System.String>("EventSource", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwEventStatus, global::System.String> EventLevel =
                    new DataEntityProperty<dwEventStatus, global::System.String>("EventLevel", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwEventStatus, global::System.DateTime?> EventDateTime =
                    new DataEntityProperty<dwEventStatus, global::System.DateTime?>("EventDateTime", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwEventStatus, global::System.String> EventDetails =
                    new DataEntityProperty<dwEventStatus, global::System.String>("EventDetails", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwEventStatus, global::System.Int32?> CurrentStatusId =
                    new DataEntityProperty<dwEventStatus, global::System.Int32?>("CurrentStatusId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwEventStatus, global::System.String> CurrentStatusName =
                    new DataEntityProperty<dwEventStatus, global::System.String>("CurrentStatusName", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwEventStatus, global::System.DateTime?> CurrentStartTime =
                    new DataEntityProperty<dwEventStatus, global::System.DateTime?>("CurrentStartTime", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwEventStatus, global::System.DateTime?> LastStartTime =
                    new DataEntityProperty<dwEventStatus, global::System.DateTime?>("LastStartTime", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<dwEventStatus, global::System.DateTime?> LastEndTime =
                    new DataEntityProperty<dwEventStatus, global::System.DateTime?>("LastEndTime", true, false, ConcurrencyStrategy.None, false, null, true);
        }
        /// <summary>
        /// These constants must match the names passed to the DataEntityProperty constructors
        /// above, since code that looks properties up by name relies on them being identical.
        /// </summary>
        public class EntityPropertyNames : global::IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {
           public new const string InternalId = "InternalId";
           public new const string EventSource = "EventSource";
           public new const string EventLevel = "EventLevel";
           public new const string EventDateTime = "EventDateTime";
           public new const string EventDetails = "EventDetails";
           public new const string CurrentStatusId = "CurrentStatusId";
           public new const string CurrentStatusName = "CurrentStatusName";
           public new const string CurrentStartTime = "CurrentStartTime";
           public new const string LastStartTime = "LastStartTime";
           public new const string LastEndTime = "LastEndTime";
		}
    } //dwEventStatus
}
