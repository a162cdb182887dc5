/*
 * Defines an entity that links a notification set to a receiving party, with a key, a concurrency
 * counter, a status, two foreign keys and audit fields. Each property keeps its value through a
 * static IdeaBlade property descriptor, not through a backing field. Create builds a new instance
 * inside an EntityManager, gives it a new Guid key, resolves both related entities into that
 * manager, marks it Active and attaches it. Removal is logical: Delete sets Status to Deleted, and
 * GetEntityStatus reads that value back. OnLogAction uses the entity state to write an audit entry
 * when a receiver is added or logically removed, and AddLogDetail adds the person's full name to
 * that entry.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using IdeaBlade.Validation;
using DordaDor.Security;

namespace DomainModel
{
    /// <summary>
    /// There are no comments for RelNotificationSetParty in the schema.
    /// </summary>
    [DataSourceKeyName("DataModelSkillConContext")]
    [DataContract(IsReference = true)]
    [DefaultEntitySetName("DataModelSkillConContext.RelNotificationSetParty")]
    public class RelNotificationSetParty : global::DomainModel.BaseEntity
    {
        /// <summary>
        /// Obtains the string path to a property of RelNotificationSetParty instances.
        /// </summary>
        public static string PathFor(Expression<Func<RelNotificationSetParty, Object>> expr)
        {
            // PropertyPath.For turns the lambda into the string path of the property it selects.
            // AddLogDetail passes rnsp => rnsp.Party here and uses the resulting path as the key
            // of its audit detail.
            return PropertyPath.For(expr);
        }
    
        #region Property Metadata
    
        /// <summary>
        /// Type-safe access to RelNotificationSetParty metadata.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// InternalId is the only descriptor whose third argument is true, which matches the
            /// [Key] attribute on the InternalId property. For the non-nullable Guid and Int32
            /// columns the second argument is false. It is true only for the string and nullable
            /// DateTime audit columns, the ones that may hold null.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Guid> InternalId = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// RowVersion is the only descriptor that uses ConcurrencyStrategy.AutoIncrement, and
            /// the attribute on the RowVersion property repeats it. The descriptor and the
            /// attribute must be changed together.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Int32> RowVersion = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Int32> Status = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The sixth argument names the navigation property, "NotificationSet" here and "Party"
            /// for PartyID. This ties each foreign-key column to the navigation descriptors
            /// declared below.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Guid> NotificationSetID = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Guid>("NotificationSetID", false, false, ConcurrencyStrategy.None, false, "NotificationSet", true);
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Guid> PartyID = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Guid>("PartyID", false, false, ConcurrencyStrategy.None, false, "Party", true);
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.String> CreatedBy = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Nullable<System.DateTime>> CreatedOn = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.String> LastModifiedBy = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Nullable<System.DateTime>> LastModifiedOn = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.String> CreatedByEmployee = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.String> LastModifiedByEmployee = new global::IdeaBlade.EntityModel.DataEntityProperty<RelNotificationSetParty, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Each navigation descriptor names a model association and its QueryDirection. The
            /// association names must match the entity model, or navigation between the linked
            /// entities cannot be resolved.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.NavigationScalarEntityProperty<RelNotificationSetParty, global::DomainModel.NotificationSet> NotificationSet = new global::IdeaBlade.EntityModel.NavigationScalarEntityProperty<RelNotificationSetParty, global::DomainModel.NotificationSet>("NotificationSet", true, "NotificationSet_RelNotificationSetParty", QueryDirection.ToRole2, true);
            public static readonly global::IdeaBlade.EntityModel.NavigationScalarEntityProperty<RelNotificationSetParty, global::DomainModel.Party> Party = new global::IdeaBlade.EntityModel.NavigationScalarEntityProperty<RelNotificationSetParty, global::DomainModel.Party>("Party", true, "Party_RelNotificationSetParty", QueryDirection.ToRole2, true);
        }
    
        /// <summary>
        /// Type-safe property names for the RelNotificationSetParty entity type.
        /// </summary>
        public class EntityPropertyNames : global::IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {
            /// <summary>
            /// These constants repeat, character for character, the names passed to the descriptors
            /// above. If a property is renamed, both places must be updated.
            /// </summary>
            public const string InternalId = "InternalId";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string NotificationSetID = "NotificationSetID";
            public const string PartyID = "PartyID";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public const string NotificationSet = "NotificationSet";
            public const string Party = "Party";
        }
    
        #endregion
    
        #region Property InternalId
    
        /// <summary>
        /// There are no comments for InternalId in the schema.
        /// </summary>
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelNotificationSetParty_InternalId")]
        [Key]
        [DataMember]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public global::System.Guid InternalId
        {
            get
            {
                // Reading and writing through the descriptor lets IdeaBlade track the value as
                // part of the entity's state. The same pattern is used by every property of this
                // class.
                return PropertyMetadata.InternalId.GetValue(this);
            }
            set
            {
                PropertyMetadata.InternalId.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property RowVersion
    
        /// <summary>
        /// There are no comments for RowVersion in the schema.
        /// </summary>
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelNotificationSetParty_RowVersion")]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [DataMember]
        [Display(Name = "RowVersion", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public global::System.Int32 RowVersion
        {
            // RowVersion is the optimistic-concurrency column under the AutoIncrement strategy. It
            // is declared on both the descriptor and the property.
            get
            {
                return PropertyMetadata.RowVersion.GetValue(this);
            }
            set
            {
                PropertyMetadata.RowVersion.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property Status
    
        /// <summary>
        /// There are no comments for Status in the schema.
        /// </summary>
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelNotificationSetParty_Status")]
        [DataMember]
        [Display(Name = "Status", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public global::System.Int32 Status
        {
            // Status holds an EntityStatus value cast to int. Create stores Active, Delete stores
            // Deleted, and GetEntityStatus casts it back without checking the range.
            get
            {
                return PropertyMetadata.Status.GetValue(this);
            }
            set
            {
                PropertyMetadata.Status.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property NotificationSetID
    
        /// <summary>
        /// There are no comments for NotificationSetID in the schema.
        /// </summary>
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelNotificationSetParty_NotificationSetID")]
        [Display(Name = "NotificationSetID", AutoGenerateField = false)]
        [DataMember]
        [Bindable(false)]
        public global::System.Guid NotificationSetID
        {
            // This is the foreign key to the notification set, kept out of generated UI and
            // binding. Create sets the NotificationSet navigation instead of assigning this ID
            // directly.
            get
            {
                return PropertyMetadata.NotificationSetID.GetValue(this);
            }
            set
            {
                PropertyMetadata.NotificationSetID.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property PartyID
    
        /// <summary>
        /// There are no comments for PartyID in the schema.
        /// </summary>
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelNotificationSetParty_PartyID")]
        [Display(Name = "PartyID", AutoGenerateField = false)]
        [DataMember]
        [Bindable(false)]
        public global::System.Guid PartyID
        {
            // This is the foreign key to the receiving party. AddLogDetail reads its original
            // version when the Party navigation gives no Person.
            get
            {
                return PropertyMetadata.PartyID.GetValue(this);
            }
            set
            {
                PropertyMetadata.PartyID.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property CreatedBy
    
        /// <summary>
        /// There are no comments for CreatedBy in the schema.
        /// </summary>
        [Editable(true)]
        [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "RelNotificationSetParty_CreatedBy")]
        [DataMember]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public global::System.String CreatedBy
        {
            // This field is optional and limited to 150 characters by StringLengthVerifier. No
            // code in this class assigns it.
            get
            {
                return PropertyMetadata.CreatedBy.GetValue(this);
            }
            set
            {
                PropertyMetadata.CreatedBy.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property CreatedOn
    
        /// <summary>
        /// There are no comments for CreatedOn in the schema.
        /// </summary>
        [Editable(true)]
        [DataMember]
        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public global::System.Nullable<System.DateTime> CreatedOn
        {
            // This field is nullable and has no verifier, so any DateTime or null is accepted.
            get
            {
                return PropertyMetadata.CreatedOn.GetValue(this);
            }
            set
            {
                PropertyMetadata.CreatedOn.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property LastModifiedBy
    
        /// <summary>
        /// There are no comments for LastModifiedBy in the schema.
        /// </summary>
        [Editable(true)]
        [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "RelNotificationSetParty_LastModifiedBy")]
        [DataMember]
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public global::System.String LastModifiedBy
        {
            // This field is optional and limited to 150 characters, like CreatedBy.
            get
            {
                return PropertyMetadata.LastModifiedBy.GetValue(this);
            }
            set
            {
                PropertyMetadata.LastModifiedBy.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property LastModifiedOn
    
        /// <summary>
        /// There are no comments for LastModifiedOn in the schema.
        /// </summary>
        [Editable(true)]
        [DataMember]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public global::System.Nullable<System.DateTime> LastModifiedOn
        {
            // This field is nullable and has no verifier, like CreatedOn.
            get
            {
                return PropertyMetadata.LastModifiedOn.GetValue(this);
            }
            set
            {
                PropertyMetadata.LastModifiedOn.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property CreatedByEmployee
    
        /// <summary>
        /// There are no comments for CreatedByEmployee in the schema.
        /// </summary>
        [Editable(true)]
        [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "RelNotificationSetParty_CreatedByEmployee")]
        [DataMember]
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public global::System.String CreatedByEmployee
        {
            // This field is optional and limited to 150 characters, checked by its own
            // StringLengthVerifier.
            get
            {
                return PropertyMetadata.CreatedByEmployee.GetValue(this);
            }
            set
            {
                PropertyMetadata.CreatedByEmployee.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property LastModifiedByEmployee
    
        /// <summary>
        /// There are no comments for LastModifiedByEmployee in the schema.
        /// </summary>
        [Editable(true)]
        [StringLengthVerifier(IsRequired = false, MaxValue = 150, ErrorMessageResourceName = "RelNotificationSetParty_LastModifiedByEmployee")]
        [DataMember]
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public global::System.String LastModifiedByEmployee
        {
            // This field is optional and limited to 150 characters, checked by its own
            // StringLengthVerifier.
            get
            {
                return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
            }
            set
            {
                PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property NotificationSet
    
        /// <summary>
        /// There are no comments for NotificationSet in the schema.
        /// </summary>
        [DataMember]
        [Display(Name = "NotificationSet", AutoGenerateField = false)]
        [Bindable(false)]
        public global::DomainModel.NotificationSet NotificationSet
        {
            // This is the linked notification set. OnLogAction passes it to the audit logger as
            // the related entity of both the add and the remove entries.
            get
            {
                return PropertyMetadata.NotificationSet.GetValue(this);
            }
            set
            {
                PropertyMetadata.NotificationSet.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Property Party
    
        /// <summary>
        /// There are no comments for Party in the schema.
        /// </summary>
        [DataMember]
        [Display(Name = "Party", AutoGenerateField = false)]
        [Bindable(false)]
        public global::DomainModel.Party Party
        {
            // This navigation is typed as Party. AddLogDetail casts it to Person, so a party that
            // is not a Person produces no name detail unless the fallback lookup finds one.
            get
            {
                return PropertyMetadata.Party.GetValue(this);
            }
            set
            {
                PropertyMetadata.Party.SetValue(this, value);
            }
        }
    
        #endregion
    
        #region Create Method
    
        /// <summary>
        /// The order of steps matters. The entity is created by the manager, but it is attached
        /// only at the end, after its key, links and status are set. Each related entity goes
        /// through ResolveEntity with the same manager before assignment. The receiver parameter
        /// becomes the Party navigation.
        /// </summary>
        public static RelNotificationSetParty Create(EntityManager manager, NotificationSet notificationSet, Party receiver)
        {
            var relNotificationSetParty = manager.CreateEntity<RelNotificationSetParty>();
    
            // The key is generated on the client before attaching, so the entity has its identity
            // when it enters the manager.
            relNotificationSetParty.InternalId = Guid.NewGuid();
            relNotificationSetParty.NotificationSet = ResolveEntity<NotificationSet>(notificationSet, manager);
            relNotificationSetParty.Party = ResolveEntity<Party>(receiver, manager);
            // Every new link starts Active. Only Delete changes the status afterwards.
            relNotificationSetParty.Status = (int)EntityStatus.Active;
    
            // Attaching puts the entity in the Added state, which OnLogAction records as
            // ReceiverAddedToNotificationSet.
            relNotificationSetParty.EntityAspect.AddToManager();
    
            return relNotificationSetParty;
        }
    
        #endregion

        #region ToString
    
        public override string ToString()
        {
            // The result is the type name, a colon, a space and the key's Guid string.
            string s = string.Format("{0}: {1}", GetType().Name, InternalId.ToString());
    
            return s;
        }
    
        #endregion

        #region Logical Deletion
    
        /// <summary>
        /// Deletion is logical. The row stays and only Status changes, so the entity becomes
        /// Modified rather than Deleted, and OnLogAction logs that change as a removal.
        /// </summary>
        protected override void Delete()
        {
            Status = (int)EntityStatus.Deleted;
        }
    
        #endregion
    
        #region Metadata for common properties
    
        public override EntityStatus GetEntityStatus()
        {
            // A plain cast, so an int stored in Status that is not defined in EntityStatus is
            // returned as is, without an error.
            EntityStatus status = (EntityStatus)Status;
    
            return status;
        }
    
        #endregion
    
        /// <summary>
        /// The entity state selects the audit entry. Added logs the receiver being added. Modified
        /// logs a removal only when the status is Deleted, so other edits write nothing. A
        /// physically deleted entity throws. Any other state writes nothing.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            var ea = EntityAspect;
    
            switch (ea.EntityState)
            {
                case EntityState.Added:
                    // A new AuditTrailLogger is created on the audit-trail manager. The entry is
                    // built from the category, the action, this entity, its NotificationSet, a
                    // null argument, the user's name and the supplied timestamp.
                    var alu = new AuditTrailLogger(em);
                    var aua = alu.LogAction(
                        AuditActionCategoryID.Notification,
                        AuditActionID.ReceiverAddedToNotificationSet,
                        this,
                        NotificationSet,
                        null,
                        user.Name,
                        dateTimeStamp
                        );
    
                    // This adds the receiver's name to the new action when a Person can be found.
                    AddLogDetail(em, aua);
                    break;
                case EntityState.Modified:
                    // For example, after Delete sets Status to Deleted and the entity is saved in
                    // the Modified state, this check passes and ReceiverRemovedFromNotificationSet
                    // is logged.
                    if (GetEntityStatus() == EntityStatus.Deleted)
                    {
                        var dlu = new AuditTrailLogger(em);
                        var dua = dlu.LogAction(
                            AuditActionCategoryID.Notification,
                            AuditActionID.ReceiverRemovedFromNotificationSet,
                            this,
                            NotificationSet,
                            null,
                            user.Name,
                            dateTimeStamp
                        );
    
                        // A removal gets the same name detail as an addition, found by the same
                        // lookup.
                        AddLogDetail(em, dua);
                    }
                    break;
                case EntityState.Deleted:
                    // Physical deletion is rejected here. Only the logical Delete path produces an
                    // audit entry.
                    throw new NotSupportedException();
            }
        }
    
        /// <summary>
        /// Adds one detail to the audit action, keyed by the Party property path, with a null first
        /// value and the person's full name second. It does nothing when no Person can be found.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DomainModelAuditTrail.auAction auAct)
        {
            // The as cast gives null when Party is not a Person, and IsNullEntity then sends the
            // code to the fallback below.
            var person = Party as Person;
    
            if (IsNullEntity(person))
            {
                // The fallback reads the original version of PartyID, not the current one, and
                // looks that Guid up as a Person in this entity's own EntityManager.
                var rawPropValue = GetRawPropertyValue(RelNotificationSetParty.PropertyMetadata.PartyID, EntityVersion.Original);
                if (rawPropValue != null)
                {
                    // The type test makes sure only a boxed Guid is unboxed. Any other raw value
                    // leaves person unresolved.
                    if (rawPropValue is Guid)
                        person = ResolveEntityByGuid<Person>((Guid)rawPropValue, this.EntityAspect.EntityManager);
                }
            }
    
            // If neither the navigation nor the lookup by original key yields a Person, no detail
            // is added and the action keeps only its main fields.
            if (!IsNullEntity(person))
            {
                auAct.AddDetail(em,
                    RelNotificationSetParty.PathFor(rnsp => rnsp.Party),
                    null,
                    person.FullName);
            }
        }
    
        #region Initialization
        /// <summary>
        /// Initializes a new instance of the RelNotificationSetParty class.
        /// </summary>
        public RelNotificationSetParty() : base() {}
    
        #endregion
    }
}
