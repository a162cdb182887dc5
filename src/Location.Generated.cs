/*
 * Defines a persisted Location entity and the factory and audit hooks around it; each of its
 * properties reads and writes through a static metadata descriptor instead of a backing field.
 * Callers build a Location with Create, which sets a fresh key, non-null names, resolved or null
 * related entities and an Active status before attaching it to the EntityManager. Deletion is
 * logical: Delete only sets Status to Deleted, so the entity reaches the audit hook in the
 * Modified state. OnLogAction then records a Created, Deleted or edited action under the
 * Appointment category, with the non-empty names as details. When the Location is new, it also
 * passes the logging on to the address, e-mail and telephone entities.
 */
namespace DomainModel {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using DomainModelAuditTrail;
    using DordaDor.Security;
    using IdeaBlade.Core;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Validation;
    using SkillConResourceCode;

    /// <summary>
    ///     A data entity class representing the Location type.
    /// </summary>
    [DefaultEntitySetName("DataModelSkillConContext.Locations")]
    [DataContract(IsReference = true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class Location : BaseEntity {
        /// <summary>
        /// String constants for each property name, extending the inherited set, so code can refer
        /// to a property by name without a literal; each value matches both the property and the
        /// name given to its metadata descriptor.
        /// </summary>
        public class EntityPropertyNames : Entity.EntityPropertyNames {
            public const string InternalId = "InternalId";
            public const string Name1 = "Name1";
            public const string Name2 = "Name2";
            public const string Name3 = "Name3";
            public const string AppointmentId = "AppointmentId";
            public const string AddressId = "AddressId";
            public const string EmailId = "EmailId";
            public const string TelephoneId = "TelephoneId";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public const string Address = "Address";
            public const string Appointment = "Appointment";
            public const string EmailAddress = "EmailAddress";
            public const string TelephoneNumber = "TelephoneNumber";
        }
        /// <summary>
        /// Get an expression path to a property of Location.
        /// </summary>
        /// <param name="expr">
        /// A lambda expression indicating a property of Location.
        /// </param>
        /// <returns>
        ///  A PropertyPath.
        /// </returns>
        public static string PathFor(Expression<Func<Location, object>> expr) {
            // Turns a lambda such as l => l.Name1 into its property path string; AddLogDetail uses
            // it to name the audited field.
            return PropertyPath.For(expr);
        }

        /// <summary>
        /// Gets a instance of PropertyMetadata that contains the metadata for this entity type's properties.
        /// </summary>
        /// <value>
        /// A PropertyMetadata.
        /// </value>
        public new class PropertyMetadata {
            /// <summary>
            /// Every getter and setter below delegates to one of these static descriptors, so a
            /// property, its descriptor and its name constant are changed together.
            /// </summary>
            public static readonly DataEntityProperty<Location, Guid> InternalId = new DataEntityProperty<Location, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Location, String> Name1 = new DataEntityProperty<Location, String>("Name1", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Location, String> Name2 = new DataEntityProperty<Location, String>("Name2", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Location, String> Name3 = new DataEntityProperty<Location, String>("Name3", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The foreign-key descriptors name their navigation property, Appointment here, which
            /// ties each nullable Guid to the related entity exposed further down.
            /// </summary>
            public static readonly DataEntityProperty<Location, Nullable<Guid>> AppointmentId = new DataEntityProperty<Location, Nullable<Guid>>("AppointmentId", true, false, ConcurrencyStrategy.None, false, "Appointment", true);
            public static readonly DataEntityProperty<Location, Nullable<Guid>> AddressId = new DataEntityProperty<Location, Nullable<Guid>>("AddressId", true, false, ConcurrencyStrategy.None, false, "Address", true);
            public static readonly DataEntityProperty<Location, Nullable<Guid>> EmailId = new DataEntityProperty<Location, Nullable<Guid>>("EmailId", true, false, ConcurrencyStrategy.None, false, "EmailAddress", true);
            public static readonly DataEntityProperty<Location, Nullable<Guid>> TelephoneId = new DataEntityProperty<Location, Nullable<Guid>>("TelephoneId", true, false, ConcurrencyStrategy.None, false, "TelephoneNumber", true);
            /// <summary>
            /// RowVersion is the only descriptor built with ConcurrencyStrategy.AutoIncrement,
            /// matching the attribute on its property.
            /// </summary>
            public static readonly DataEntityProperty<Location, Int32> RowVersion = new DataEntityProperty<Location, Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
            public static readonly DataEntityProperty<Location, Int32> Status = new DataEntityProperty<Location, Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Location, String> CreatedBy = new DataEntityProperty<Location, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Location, Nullable<DateTime>> CreatedOn = new DataEntityProperty<Location, Nullable<DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Location, String> LastModifiedBy = new DataEntityProperty<Location, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Location, Nullable<DateTime>> LastModifiedOn = new DataEntityProperty<Location, Nullable<DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Location, String> CreatedByEmployee = new DataEntityProperty<Location, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Location, String> LastModifiedByEmployee = new DataEntityProperty<Location, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Navigation descriptors carry the relation name, such as FK_Location_Address, and
            /// QueryDirection.ToRole2 toward the related entity.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<Location, Address> Address = new NavigationScalarEntityProperty<Location, Address>("Address", true, "FK_Location_Address", QueryDirection.ToRole2, true);
            public static readonly NavigationScalarEntityProperty<Location, Appointment> Appointment = new NavigationScalarEntityProperty<Location, Appointment>("Appointment", true, "FK_Location_Appointments", QueryDirection.ToRole2, true);
            public static readonly NavigationScalarEntityProperty<Location, EmailAddress> EmailAddress = new NavigationScalarEntityProperty<Location, EmailAddress>("EmailAddress", true, "FK_Location_EmailAddress", QueryDirection.ToRole2, true);
            public static readonly NavigationScalarEntityProperty<Location, TelephoneNumber> TelephoneNumber = new NavigationScalarEntityProperty<Location, TelephoneNumber>("TelephoneNumber", true, "FK_Location_TelephoneNumber", QueryDirection.ToRole2, true);
        }
        /// <summary>
        /// Primary key, marked required; Create fills it with Guid.NewGuid, so a Location made
        /// there starts with a fresh key.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        [Key]
        [RequiredValueVerifier(ErrorMessageResourceName = "Location_InternalId")]
        [Bindable(true, BindingDirection.TwoWay)]
        public Guid InternalId {
            get {
                // Reads go through the static descriptor for this instance rather than through a
                // field on the object.
                return PropertyMetadata.InternalId.GetValue(this);
            }
            set {
                PropertyMetadata.InternalId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Optional name line of at most 50 characters; Create stores an empty string instead of
        /// null, and AddLogDetail records it only when it is non-empty.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "Name1", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "Location_Name1")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String Name1 {
            get {
                return PropertyMetadata.Name1.GetValue(this);
            }
            set {
                PropertyMetadata.Name1.SetValue(this, value);
            }
        }

        /// <summary>
        /// Same optional 50-character limit as Name1.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "Name2", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "Location_Name2")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String Name2 {
            get {
                return PropertyMetadata.Name2.GetValue(this);
            }
            set {
                PropertyMetadata.Name2.SetValue(this, value);
            }
        }

        /// <summary>
        /// Same optional 50-character limit as Name1.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "Name3", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "Location_Name3")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String Name3 {
            get {
                return PropertyMetadata.Name3.GetValue(this);
            }
            set {
                PropertyMetadata.Name3.SetValue(this, value);
            }
        }

        /// <summary>
        /// Foreign key to the Appointment, hidden from generated fields and not bindable;
        /// OnLogAction reads its original value when a logical delete has left the Appointment
        /// reference as a null entity.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "AppointmentId", AutoGenerateField = false)]
        [Bindable(false)]
        public Nullable<Guid> AppointmentId {
            get {
                return PropertyMetadata.AppointmentId.GetValue(this);
            }
            set {
                PropertyMetadata.AppointmentId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Foreign key paired with the Address navigation property; like the other id columns it is
        /// nullable, so the column can hold no address at all.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "AddressId", AutoGenerateField = false)]
        [Bindable(false)]
        public Nullable<Guid> AddressId {
            get {
                return PropertyMetadata.AddressId.GetValue(this);
            }
            set {
                PropertyMetadata.AddressId.SetValue(this, value);
            }
        }

        [DataMember]
        [Editable(true)]
        [Display(Name = "EmailId", AutoGenerateField = false)]
        [Bindable(false)]
        public Nullable<Guid> EmailId {
            get {
                return PropertyMetadata.EmailId.GetValue(this);
            }
            set {
                PropertyMetadata.EmailId.SetValue(this, value);
            }
        }

        [DataMember]
        [Editable(true)]
        [Display(Name = "TelephoneId", AutoGenerateField = false)]
        [Bindable(false)]
        public Nullable<Guid> TelephoneId {
            get {
                return PropertyMetadata.TelephoneId.GetValue(this);
            }
            set {
                PropertyMetadata.TelephoneId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Concurrency column, marked with the AutoIncrement strategy both here and in its metadata
        /// descriptor.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "RowVersion", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Location_RowVersion")]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [Bindable(true, BindingDirection.TwoWay)]
        public Int32 RowVersion {
            get {
                return PropertyMetadata.RowVersion.GetValue(this);
            }
            set {
                PropertyMetadata.RowVersion.SetValue(this, value);
            }
        }

        /// <summary>
        /// Holds an EntityStatus value as an int: Create sets Active, Delete sets Deleted, and
        /// GetEntityStatus casts it back, which is how the audit hook tells a logical delete from
        /// an edit.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "Status", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Location_Status")]
        [Bindable(true, BindingDirection.TwoWay)]
        public Int32 Status {
            get {
                return PropertyMetadata.Status.GetValue(this);
            }
            set {
                PropertyMetadata.Status.SetValue(this, value);
            }
        }

        /// <summary>
        /// The four audit text fields allow up to 150 characters each and are optional; this class
        /// itself never assigns them.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Location_CreatedBy")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String CreatedBy {
            get {
                return PropertyMetadata.CreatedBy.GetValue(this);
            }
            set {
                PropertyMetadata.CreatedBy.SetValue(this, value);
            }
        }

        /// <summary>
        /// Nullable timestamp; Create leaves it unset, so it stays null until some other code fills
        /// it.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public Nullable<DateTime> CreatedOn {
            get {
                return PropertyMetadata.CreatedOn.GetValue(this);
            }
            set {
                PropertyMetadata.CreatedOn.SetValue(this, value);
            }
        }

        [DataMember]
        [Editable(true)]
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Location_LastModifiedBy")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String LastModifiedBy {
            get {
                return PropertyMetadata.LastModifiedBy.GetValue(this);
            }
            set {
                PropertyMetadata.LastModifiedBy.SetValue(this, value);
            }
        }

        /// <summary>
        /// Nullable like CreatedOn and not set anywhere in this class.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public Nullable<DateTime> LastModifiedOn {
            get {
                return PropertyMetadata.LastModifiedOn.GetValue(this);
            }
            set {
                PropertyMetadata.LastModifiedOn.SetValue(this, value);
            }
        }

        [DataMember]
        [Editable(true)]
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Location_CreatedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String CreatedByEmployee {
            get {
                return PropertyMetadata.CreatedByEmployee.GetValue(this);
            }
            set {
                PropertyMetadata.CreatedByEmployee.SetValue(this, value);
            }
        }

        [DataMember]
        [Editable(true)]
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Location_LastModifiedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String LastModifiedByEmployee {
            get {
                return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
            }
            set {
                PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
            }
        }

        /// <summary>
        /// Navigation to the related Address through relation FK_Location_Address; Create assigns
        /// either a resolved Address or the manager's null entity, and a new Location's audit
        /// logging calls LogAction on it.
        /// </summary>
        [DataMember]
        [Display(Name = "Address", AutoGenerateField = false)]
        [Bindable(false)]
        public Address Address {
            get {
                return PropertyMetadata.Address.GetValue(this);
            }
            set {
                PropertyMetadata.Address.SetValue(this, value);
            }
        }

        /// <summary>
        /// Every audit action in OnLogAction references this Appointment; after a logical delete it
        /// can be a null entity, hence the lookup by the original key there.
        /// </summary>
        [DataMember]
        [Display(Name = "Appointment", AutoGenerateField = false)]
        [Bindable(false)]
        public Appointment Appointment {
            get {
                return PropertyMetadata.Appointment.GetValue(this);
            }
            set {
                PropertyMetadata.Appointment.SetValue(this, value);
            }
        }

        /// <summary>
        /// Like Address, it receives a cascaded LogAction when the Location is logged as Created.
        /// </summary>
        [DataMember]
        [Display(Name = "EmailAddress", AutoGenerateField = false)]
        [Bindable(false)]
        public EmailAddress EmailAddress {
            get {
                return PropertyMetadata.EmailAddress.GetValue(this);
            }
            set {
                PropertyMetadata.EmailAddress.SetValue(this, value);
            }
        }

        /// <summary>
        /// Like Address, it receives a cascaded LogAction when the Location is logged as Created.
        /// </summary>
        [DataMember]
        [Display(Name = "TelephoneNumber", AutoGenerateField = false)]
        [Bindable(false)]
        public TelephoneNumber TelephoneNumber {
            get {
                return PropertyMetadata.TelephoneNumber.GetValue(this);
            }
            set {
                PropertyMetadata.TelephoneNumber.SetValue(this, value);
            }
        }

        /// <summary>
        /// Create a new Location instance.
        /// </summary>
        /// <param name ="manager" >
        /// A parameter of type EntityManager ( EntityManager ) providing context for the new instance.
        /// </param>
        /// <param name ="name1" >
        /// A parameter of type System.String ( System.String ) for the new instance.
        /// </param>
        /// <param name ="name2" >
        /// A parameter of type System.String ( System.String ) for the new instance.
        /// </param>
        /// <param name ="name3" >
        /// A parameter of type System.String ( System.String ) for the new instance.
        /// </param>
        /// <param name ="appointment" >
        /// A parameter of type Appointment ( Appointment ) for the new instance.
        /// </param>
        /// <param name ="address" >
        /// A parameter of type Address ( Address ) for the new instance.
        /// </param>
        /// <param name ="email" >
        /// A parameter of type EmailAddress ( EmailAddress ) for the new instance.
        /// </param>
        /// <param name ="phone" >
        /// A parameter of type TelephoneNumber ( TelephoneNumber ) for the new instance.
        /// </param>
        /// <returns>
        /// A new instance of Location.
        /// </returns>
        public static Location Create(EntityManager manager,
            string name1, string name2, string name3, Appointment appointment,
            Address address, EmailAddress email, TelephoneNumber phone) {

            // The entity is filled in first and attached only by AddToManager below, so it joins
            // the manager with every field already set.
            var location = manager.CreateEntity<Location>();

            // The key is made on the client, so the Location has its identity before any save.
            location.InternalId = Guid.NewGuid();

            // Don't allow null strings, set them to empty
            location.Name1 = string.IsNullOrEmpty(name1) ? string.Empty : name1;
            // For example, a null or "" name2 becomes "", while "Hall B" is kept as it is.
            location.Name2 = string.IsNullOrEmpty(name2) ? string.Empty : name2;
            location.Name3 = string.IsNullOrEmpty(name3) ? string.Empty : name3;

            // Each related entity is checked with IsNullEntity first: a null entity input is
            // replaced by this manager's own null entity, otherwise ResolveEntity is given the
            // entity and this manager to supply the instance the Location references.
            location.Appointment = IsNullEntity(appointment)
                ? manager.GetNullEntity<Appointment>()
                : ResolveEntity(appointment, manager);

            location.Address = IsNullEntity(address)
                ? manager.GetNullEntity<Address>()
                : ResolveEntity(address, manager);

            location.EmailAddress = IsNullEntity(email)
                ? manager.GetNullEntity<EmailAddress>()
                : ResolveEntity(email, manager);

            location.TelephoneNumber = IsNullEntity(phone)
                ? manager.GetNullEntity<TelephoneNumber>()
                : ResolveEntity(phone, manager);

            // New Locations start Active; GetEntityStatus reads this back, and Delete later
            // overwrites it.
            location.Status = (int)DomainModel.BaseEntity.EntityStatus.Active;

            // Attaching last means the entity enters the manager already holding its key, names,
            // references and status; the same instance is then returned.
            location.EntityAspect.AddToManager();

            return location;
        }

        /// <summary>
        /// Audit hook that branches on the entity state: Added logs a Created action, Modified logs
        /// either a logical delete or an edit, and Deleted throws because removal goes through
        /// Status instead.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user,
                                            DateTime dateTimeStamp) {
            EntityState state = EntityAspect.EntityState;
            switch (state) {
            case EntityState.Added:
                // The Created action is filed under the Appointment category, with this Location
                // as subject and its Appointment as the referenced entity; AddLogDetail then
                // attaches the non-empty names to it.
                AddLogDetail(em,
                             new AuditTrailLogger(em).LogAction(AuditActionCategoryID.Appointment, AuditActionID.Created,
                                                                this, this.Appointment, null, user.Name, dateTimeStamp));
                //calling OnLogAction on sub objects to log them with proper type
                Address.LogAction(em, user, dateTimeStamp);
                // Only the address, e-mail and telephone get cascaded logging; the Appointment is
                // referenced by the action but is not logged from here.
                EmailAddress.LogAction(em, user, dateTimeStamp);
                TelephoneNumber.LogAction(em, user, dateTimeStamp);
                break;
            case EntityState.Modified:
                // A Modified entity whose Status is Deleted comes from Delete, not from an
                // ordinary edit, so it gets its own Deleted action and skips the edit comparison.
                if (GetEntityStatus() == EntityStatus.Deleted) { //Logical delete (status set to EntityStatus.Deleted)
                    var appointment = this.Appointment;
                    //When the object is deleted the reference to Appointment is changed to null, so appointment object is null
                    if (IsNullEntity(appointment)) {
                        // Falls back to the AppointmentId as it was originally loaded; if that
                        // value is a Guid, the Appointment is looked up in this entity's manager,
                        // so the Deleted action still references it.
                        object val = GetRawPropertyValue(PropertyMetadata.AppointmentId, EntityVersion.Original);
                        // When no Guid is found, appointment stays the null entity and is passed
                        // on as it is.
                        if (val != null && val is Guid) {
                            appointment = ResolveEntityByGuid<Appointment>((Guid)val, EntityAspect.EntityManager);
                        }
                    }
                    // The names are added as details here as well, so the Deleted action carries
                    // the same fields a Created one does.
                    AddLogDetail(em,
                             new AuditTrailLogger(em).LogAction(AuditActionCategoryID.Appointment, AuditActionID.Deleted,
                                                                this, appointment, null, user.Name, dateTimeStamp));
                    // Returns instead of breaking, so OnLogDataEdited below does not also log the
                    // Status change as a plain edit.
                    return;
                }
                // Ordinary edits are logged by OnLogDataEdited under the Appointment category; its
                // result may be null, which the check below allows for.
                auAction changedAction = OnLogDataEdited(em, user, dateTimeStamp,
                                                         AuditActionCategoryID.Appointment, null);
                // Points the edit action at the current Appointment when it has no referenced id
                // or a different one; for example, an action referencing appointment A after the
                // Location moved to appointment B is retargeted to B's KeyId.
                if (changedAction != null && Appointment != null && (!changedAction.ReferencedEntityId.HasValue ||
                                                                     (changedAction.ReferencedEntityId.HasValue &&
                                                                      !changedAction.ReferencedEntityId.Value.Equals(
                                                                          Appointment.KeyId)))) {
                    changedAction.ReferencedEntityId = Appointment.KeyId;
                    // The type name is stored next to the id, so the kind of the referenced entity
                    // is recorded with it.
                    changedAction.ReferencedEntityType = Appointment.GetType().Name;
                }
                break;
            case EntityState.Deleted:
                // Physical deletion is rejected; Delete only changes Status, so a Location reaches
                // this state only if it was removed by some other route.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Adds one detail per non-empty name, using the property path as the field name, null as
        /// the old value and the current name as the new value; for example, Name1 "Main", Name2 ""
        /// and Name3 "Annex" give two details.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct) {
            if (!String.IsNullOrEmpty(Name1))
                auAct.AddDetail(em, PathFor(l => l.Name1), null, Name1);
            if (!String.IsNullOrEmpty(Name2))
                auAct.AddDetail(em, PathFor(l => l.Name2), null, Name2);
            if (!String.IsNullOrEmpty(Name3))
                auAct.AddDetail(em, PathFor(l => l.Name3), null, Name3);
        }

        public override string ToString() {
            // Gives the runtime type name and the key, for example "Location: " followed by the
            // Guid.
            string results = String.Format("{0}: {1}", GetType().Name, InternalId.ToString());
            return results;
        }

        /// <summary>
        /// Answers the base status query from the Status column; OnLogAction relies on it to detect
        /// logical deletes.
        /// </summary>
        public override BaseEntity.EntityStatus GetEntityStatus() {
            // The stored int is cast straight to EntityStatus, so an int with no matching member
            // comes back as an unnamed enum value rather than raising an error.
            return (EntityStatus)Status;
        }

        /// <summary>
        /// Marks the Location as deleted.
        /// </summary>
        protected override void Delete() {
            // The row is kept; OnLogAction later finds the Deleted status in its Modified branch
            // and logs a Deleted action instead of an edit.
            this.Status = (int)DomainModel.BaseEntity.EntityStatus.Deleted;
            //When an entity is set to deleted its state is actually Modified
        }
    }
}
