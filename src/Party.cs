/*
 * Defines the persisted Party entity for an IdeaBlade entity model: its key, descriptive columns,
 * default-contact foreign keys, audit fields and related lists. No public property stores a value
 * itself. Each getter and setter hands off to a static field of the nested PropertyMetadata class
 * with the same name. The static constructor builds each of those fields once, with the column
 * name, nullability, key and concurrency settings, and for navigations the relation name and query
 * direction. Attributes on each property drive serialization, validation and generated UI, and
 * EntityPropertyNames repeats every property name as a string constant.
 */
namespace DomainModel {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    using DordaDor.Core;
    using DordaDor.SkillCon;

    using IdeaBlade.EntityModel;
    using IdeaBlade.Validation;


    using System.ComponentModel.DataAnnotations;
    using IdeaBlade.Core;
  

    /// <summary>
    /// <para>
    ///  Party
    /// </para>    
    /// </summary>
    [DefaultEntitySetNameAttribute("DataModelSkillConContext.Parties")]
    [DataContract(IsReference = true)]
    [DataSourceKeyName("DataModelSkillConContext")]

    public partial class Party : BaseEntity, IExpirable {

        /// <summary>
        /// An alternative way to get a strongly-typed property path from an <see cref="Expression"/>
        /// </summary>
        public static String PathFor(Expression<Func<Party, object>> expr) {
            // Lets callers name a property with a lambda such as p => p.Name instead of a literal
            // string, so renaming the property breaks compilation rather than silently breaking
            // the path.
            return PropertyPath.For(expr);
        }

        /// <summary>
        /// Key of the entity. Its metadata is the only one built with the key flag set, and
        /// RequiredValueVerifier rejects a missing value.
        /// </summary>
        [DataMember, Key]
        [RequiredValueVerifier(ErrorMessageResourceName = "Party_InternalId")]
                               
        [Display(Name = "InternalId", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public Guid InternalId
        {
        // Reads go through PropertyMetadata.InternalId rather than a private field, so the entity
        // framework owns the stored value. Every property below follows the same pattern.
        get { return PropertyMetadata.InternalId.GetValue(this); }
        set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// StringLengthVerifier caps the value at 100 characters and allows it to be absent,
        /// matching the nullable flag given to its metadata.
        /// </summary>
        [DataMember, ]
        [StringLengthVerifier(MaxValue=100, IsRequired=false, ErrorMessageResourceName = "Party_PartyType")]
                               
        [Display(Name = "PartyType", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public string PartyType
        {
        get { return PropertyMetadata.PartyType.GetValue(this); }
        set { PropertyMetadata.PartyType.SetValue(this, value); }
        }

        /// <summary>
        /// Required and limited to 150 characters. IDHasChanges in this partial class reports true
        /// for an added entity, and for a modified one only when ID differs from its Original
        /// version.
        /// </summary>
        [DataMember, ]
        [StringLengthVerifier(MaxValue=150, IsRequired=true, ErrorMessageResourceName = "Party_ID")]
                               
        [Display(Name = "ID", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public string ID
        {
        get { return PropertyMetadata.ID.GetValue(this); }
        set { PropertyMetadata.ID.SetValue(this, value); }
        }

        /// <summary>
        /// Required, up to 250 characters. ToString formats it as "TypeName: Name", so a subclass
        /// Foo with Name "Bar" prints "Foo: Bar". Trainer-role error messages also insert it.
        /// </summary>
        [DataMember, ]
        [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName = "Party_Name")]
                               
        [Display(Name = "Name", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public string Name
        {
        get { return PropertyMetadata.Name.GetValue(this); }
        set { PropertyMetadata.Name.SetValue(this, value); }
        }

        /// <summary>
        /// Foreign key behind DefaultAddress, as its metadata names that navigation. Null means no
        /// default address. AutoGenerateField=false and Bindable(false) keep it out of generated
        /// UI.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "DefaultAddressId", AutoGenerateField = false)]

        [Bindable(false)]
        [Editable(true)]
        public Guid? DefaultAddressId
        {
        get { return PropertyMetadata.DefaultAddressId.GetValue(this); }
        set { PropertyMetadata.DefaultAddressId.SetValue(this, value); }
        }

        /// <summary>
        /// Foreign key behind DefaultEmailAddress. When that navigation is a null entity,
        /// GetEmailAddress falls back to the first entry of EmailAddresses.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "DefaultEmailId", AutoGenerateField = false)]

        [Bindable(false)]
        [Editable(true)]
        public Guid? DefaultEmailId
        {
        get { return PropertyMetadata.DefaultEmailId.GetValue(this); }
        set { PropertyMetadata.DefaultEmailId.SetValue(this, value); }
        }

        /// <summary>
        /// Foreign key behind DefaultTelephoneNumber. It is nullable, so a party may have no
        /// default phone.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "DefaultTelephoneId", AutoGenerateField = false)]

        [Bindable(false)]
        [Editable(true)]
        public Guid? DefaultTelephoneId
        {
        get { return PropertyMetadata.DefaultTelephoneId.GetValue(this); }
        set { PropertyMetadata.DefaultTelephoneId.SetValue(this, value); }
        }

        /// <summary>
        /// Optional free text, limited to 250 characters by the verifier.
        /// </summary>
        [DataMember, ]
        [StringLengthVerifier(MaxValue=250, IsRequired=false, ErrorMessageResourceName = "Party_Comments")]
                               
        [Display(Name = "Comments", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public string Comments
        {
        get { return PropertyMetadata.Comments.GetValue(this); }
        set { PropertyMetadata.Comments.SetValue(this, value); }
        }

        /// <summary>
        /// Optimistic concurrency column. The AutoIncrement strategy set here and in its metadata
        /// must agree; the framework increments it on save and uses it to detect a conflicting
        /// update of the same row.
        /// </summary>
        [DataMember, ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Party_RowVersion")]
                               
        [Display(Name = "RowVersion", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public int RowVersion
        {
        get { return PropertyMetadata.RowVersion.GetValue(this); }
        set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Holds an EntityStatus value as an int. GetEntityStatus casts it back, and the Delete
        /// override writes EntityStatus.Deleted here instead of removing the row. GetParties leaves
        /// out parties in that state.
        /// </summary>
        [DataMember, ]
        [RequiredValueVerifier(ErrorMessageResourceName = "Party_Status")]
                               
        [Display(Name = "Status", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public int Status
        {
        get { return PropertyMetadata.Status.GetValue(this); }
        set { PropertyMetadata.Status.SetValue(this, value); }
        }

        /// <summary>
        /// Null means the party never expires: GetExpiry then returns Defines.MaxDate, otherwise it
        /// returns this value.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "ExpiryDate", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public DateTime? ExpiryDate
        {
        get { return PropertyMetadata.ExpiryDate.GetValue(this); }
        set { PropertyMetadata.ExpiryDate.SetValue(this, value); }
        }

        /// <summary>
        /// Audit text, optional and limited to 150 characters. It is paired with the nullable
        /// CreatedOn timestamp.
        /// </summary>
        [DataMember, ]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "Party_CreatedBy")]
                               
        [Display(Name = "CreatedBy", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public string CreatedBy
        {
        get { return PropertyMetadata.CreatedBy.GetValue(this); }
        set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        [DataMember, ]
                               
        [Display(Name = "CreatedOn", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public DateTime? CreatedOn
        {
        get { return PropertyMetadata.CreatedOn.GetValue(this); }
        set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        /// <summary>
        /// Audit text for the latest change, optional, up to 150 characters. It is paired with
        /// LastModifiedOn.
        /// </summary>
        [DataMember, ]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "Party_LastModifiedBy")]
                               
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public string LastModifiedBy
        {
        get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
        set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        [DataMember, ]
                               
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public DateTime? LastModifiedOn
        {
        get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
        set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        /// <summary>
        /// Optional audit text of up to 150 characters, kept separately from CreatedBy.
        /// </summary>
        [DataMember, ]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "Party_CreatedByEmployee")]
                               
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public string CreatedByEmployee
        {
        get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
        set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        /// <summary>
        /// Optional audit text of up to 150 characters, kept separately from LastModifiedBy.
        /// </summary>
        [DataMember, ]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "Party_LastModifiedByEmployee")]
                               
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]

        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public string LastModifiedByEmployee
        {
        get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
        set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }
	#region  Navigation Properties 

        /// <summary>
        /// Read-only list. The AfterGet("Addresses") handler in this partial class replaces the
        /// returned list with a new RelatedEntityList holding only items for which IsActive is
        /// true, reusing the original ListReference.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "Addresses", AutoGenerateField = false)]

        [Bindable(false)]
        public RelatedEntityList<Address> Addresses {
            get { return PropertyMetadata.Addresses.GetValue(this); }
        }
        /// <summary>
        /// Resolved through the FK_Party_DefaultAddress relation to the Address whose key is in
        /// DefaultAddressId.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "DefaultAddress", AutoGenerateField = false)]

        [Bindable(false)]
        public Address DefaultAddress {
            get { return PropertyMetadata.DefaultAddress.GetValue(this); }
            set { PropertyMetadata.DefaultAddress.SetValue(this, value); }
        }
        /// <summary>
        /// Filtered like Addresses by its AfterGet handler, so GetEmailAddress falls back to the
        /// first active email, or null when there is none.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "EmailAddresses", AutoGenerateField = false)]

        [Bindable(false)]
        public RelatedEntityList<EmailAddress> EmailAddresses {
            get { return PropertyMetadata.EmailAddresses.GetValue(this); }
        }
        /// <summary>
        /// GetEmailAddress returns this when IsNullEntity says it is set; otherwise it uses the
        /// filtered EmailAddresses list.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "DefaultEmailAddress", AutoGenerateField = false)]

        [Bindable(false)]
        public EmailAddress DefaultEmailAddress {
            get { return PropertyMetadata.DefaultEmailAddress.GetValue(this); }
            set { PropertyMetadata.DefaultEmailAddress.SetValue(this, value); }
        }
        /// <summary>
        /// Related through Party_NotificationRunLogEntry. The property is named Notifications, but
        /// its items are NotificationRunLogEntry entities.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "Notifications", AutoGenerateField = false)]

        [Bindable(false)]
        public RelatedEntityList<NotificationRunLogEntry> Notifications {
            get { return PropertyMetadata.Notifications.GetValue(this); }
        }
        /// <summary>
        /// Resolved through FK_Party_DefaultTelephoneNumber from the key in DefaultTelephoneId.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "DefaultTelephoneNumber", AutoGenerateField = false)]

        [Bindable(false)]
        public TelephoneNumber DefaultTelephoneNumber {
            get { return PropertyMetadata.DefaultTelephoneNumber.GetValue(this); }
            set { PropertyMetadata.DefaultTelephoneNumber.SetValue(this, value); }
        }
        /// <summary>
        /// Filtered to active entries by its AfterGet handler. AddRole throws a ValidationException
        /// when an entry here already has an equal BaseRole. GetRole matches entries by RoleId
        /// against the role's InternalId.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "PartyRoles", AutoGenerateField = false)]

        [Bindable(false)]
        public RelatedEntityList<PartyRole> PartyRoles {
            get { return PropertyMetadata.PartyRoles.GetValue(this); }
        }
        /// <summary>
        /// Filtered to active numbers by its AfterGet handler. AddTelephoneNumber creates new
        /// entries through TelephoneNumber.Create with this party as owner.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "TelephoneNumbers", AutoGenerateField = false)]

        [Bindable(false)]
        public RelatedEntityList<TelephoneNumber> TelephoneNumbers {
            get { return PropertyMetadata.TelephoneNumbers.GetValue(this); }
        }
        /// <summary>
        /// Related through Party_RelNotificationSetParty. Like every navigation here, it is
        /// read-only and exposes the framework's RelatedEntityList.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "RelNotificationSetParty", AutoGenerateField = false)]

        [Bindable(false)]
        public RelatedEntityList<RelNotificationSetParty> RelNotificationSetParty {
            get { return PropertyMetadata.RelNotificationSetParty.GetValue(this); }
        }
        /// <summary>
        /// Filtered to active entries by the AfterGet("TrackingDetails") handler in this partial
        /// class.
        /// </summary>
        [DataMember, ]
                               
        [Display(Name = "TrackingDetails", AutoGenerateField = false)]

        [Bindable(false)]
        public RelatedEntityList<TrackingDetail> TrackingDetails {
            get { return PropertyMetadata.TrackingDetails.GetValue(this); }
        }
	#endregion

        
        /// <summary>
        /// The metadata for this entity type.
        /// </summary>
        public partial class PropertyMetadata {
            /// <summary>
            /// Runs once, before the first use of any PropertyMetadata member, and is the only
            /// place the readonly fields are assigned. The name passed to each constructor must
            /// equal the property name and its EntityPropertyNames constant.
            /// </summary>
            static PropertyMetadata() {
                // Arguments keep one layout: the name, then a flag that is true exactly for
                // nullable columns, then a flag that is set only here, for the Key property.
                InternalId = new DataEntityProperty<Party,System.Guid>("InternalId",false,true,ConcurrencyStrategy.None,false,null,true);
                PartyType = new DataEntityProperty<Party,string>("PartyType",true,false,ConcurrencyStrategy.None,false,null,true);
                ID = new DataEntityProperty<Party,string>("ID",false,false,ConcurrencyStrategy.None,false,null,true);
                Name = new DataEntityProperty<Party,string>("Name",false,false,ConcurrencyStrategy.None,false,null,true);
                // The sixth argument names the navigation property this foreign key backs. Plain
                // data properties pass null.
                DefaultAddressId = new DataEntityProperty<Party,Nullable<Guid>>("DefaultAddressId",true, false, ConcurrencyStrategy.None, false, "DefaultAddress", true);
                DefaultEmailId = new DataEntityProperty<Party,Nullable<Guid>>("DefaultEmailId",true, false, ConcurrencyStrategy.None, false, "DefaultEmailAddress", true);
                DefaultTelephoneId = new DataEntityProperty<Party,Nullable<Guid>>("DefaultTelephoneId",true, false, ConcurrencyStrategy.None, false, "DefaultTelephoneNumber", true);
                Comments = new DataEntityProperty<Party,string>("Comments",true,false,ConcurrencyStrategy.None,false,null,true);
                // The only data property built with ConcurrencyStrategy.AutoIncrement, mirroring
                // the attribute on RowVersion.
                RowVersion = new DataEntityProperty<Party,int>("RowVersion",false,false,ConcurrencyStrategy.AutoIncrement,false,null,true);
                // Non-nullable int, matching the RequiredValueVerifier on Status.
                Status = new DataEntityProperty<Party,int>("Status",false,false,ConcurrencyStrategy.None,false,null,true);
                ExpiryDate = new DataEntityProperty<Party,Nullable<DateTime>>("ExpiryDate",true,false,ConcurrencyStrategy.None,false,null,true);
                CreatedBy = new DataEntityProperty<Party,string>("CreatedBy",true,false,ConcurrencyStrategy.None,false,null,true);
                CreatedOn = new DataEntityProperty<Party,Nullable<DateTime>>("CreatedOn",true,false,ConcurrencyStrategy.None,false,null,true);
                LastModifiedBy = new DataEntityProperty<Party,string>("LastModifiedBy",true,false,ConcurrencyStrategy.None,false,null,true);
                LastModifiedOn = new DataEntityProperty<Party,Nullable<DateTime>>("LastModifiedOn",true,false,ConcurrencyStrategy.None,false,null,true);
                CreatedByEmployee = new DataEntityProperty<Party,string>("CreatedByEmployee",true,false,ConcurrencyStrategy.None,false,null,true);
                LastModifiedByEmployee = new DataEntityProperty<Party,string>("LastModifiedByEmployee",true,false,ConcurrencyStrategy.None,false,null,true);
                // List navigations take the relation name, QueryDirection.ToRole1 and two trailing
                // flags. The relation names must match those in the underlying model.
                Addresses = new NavigationListEntityProperty<Party,Address>("Addresses", true, "FK_Address_Party", QueryDirection.ToRole1, false, true);
                // Scalar navigations for the three defaults use the FK_Party_* relations with
                // QueryDirection.ToRole2.
                DefaultAddress = new NavigationScalarEntityProperty<Party,Address>("DefaultAddress", true, "FK_Party_DefaultAddress", QueryDirection.ToRole2, true);
                EmailAddresses = new NavigationListEntityProperty<Party,EmailAddress>("EmailAddresses", true, "FK_EmailAddress_Party", QueryDirection.ToRole1, false, true);
                DefaultEmailAddress = new NavigationScalarEntityProperty<Party,EmailAddress>("DefaultEmailAddress", true, "FK_Party_DefaultEmailAddress", QueryDirection.ToRole2, true);
                Notifications = new NavigationListEntityProperty<Party,NotificationRunLogEntry>("Notifications", true, "Party_NotificationRunLogEntry", QueryDirection.ToRole1, false, true);
                DefaultTelephoneNumber = new NavigationScalarEntityProperty<Party,TelephoneNumber>("DefaultTelephoneNumber", true, "FK_Party_DefaultTelephoneNumber", QueryDirection.ToRole2, true);
                PartyRoles = new NavigationListEntityProperty<Party,PartyRole>("PartyRoles", true, "FK_PartyRole_Party", QueryDirection.ToRole1, false, true);
                TelephoneNumbers = new NavigationListEntityProperty<Party,TelephoneNumber>("TelephoneNumbers", true, "FK_TelephoneNumber_Party", QueryDirection.ToRole1, false, true);
                RelNotificationSetParty = new NavigationListEntityProperty<Party,RelNotificationSetParty>("RelNotificationSetParty", true, "Party_RelNotificationSetParty", QueryDirection.ToRole1, false, true);
                TrackingDetails = new NavigationListEntityProperty<Party,TrackingDetail>("TrackingDetails", true, "Party_TrackingDetail", QueryDirection.ToRole1, false, true);
            }

	        #region Metadata
            /// <summary>
            /// Shared by all Party instances. The property accessors call GetValue and SetValue on
            /// these, passing the entity.
            /// </summary>
            public static readonly DataEntityProperty<Party, System.Guid> InternalId;
            public static readonly DataEntityProperty<Party, string> PartyType;
            public static readonly DataEntityProperty<Party, string> ID;
            public static readonly DataEntityProperty<Party, string> Name;
            public static readonly DataEntityProperty<Party, Nullable<Guid>> DefaultAddressId;
            public static readonly DataEntityProperty<Party, Nullable<Guid>> DefaultEmailId;
            public static readonly DataEntityProperty<Party, Nullable<Guid>> DefaultTelephoneId;
            public static readonly DataEntityProperty<Party, string> Comments;
            public static readonly DataEntityProperty<Party, int> RowVersion;
            public static readonly DataEntityProperty<Party, int> Status;
            public static readonly DataEntityProperty<Party, Nullable<DateTime>> ExpiryDate;
            public static readonly DataEntityProperty<Party, string> CreatedBy;
            public static readonly DataEntityProperty<Party, Nullable<DateTime>> CreatedOn;
            public static readonly DataEntityProperty<Party, string> LastModifiedBy;
            public static readonly DataEntityProperty<Party, Nullable<DateTime>> LastModifiedOn;
            public static readonly DataEntityProperty<Party, string> CreatedByEmployee;
            public static readonly DataEntityProperty<Party, string> LastModifiedByEmployee;
            /// <summary>
            /// Navigation metadata is typed by the related entity, so the getter of Addresses
            /// returns RelatedEntityList&lt;Address&gt; directly.
            /// </summary>
            public static readonly NavigationListEntityProperty<Party, Address> Addresses;
            public static readonly NavigationScalarEntityProperty<Party, Address> DefaultAddress;
            public static readonly NavigationListEntityProperty<Party, EmailAddress> EmailAddresses;
            public static readonly NavigationScalarEntityProperty<Party, EmailAddress> DefaultEmailAddress;
            public static readonly NavigationListEntityProperty<Party, NotificationRunLogEntry> Notifications;
            public static readonly NavigationScalarEntityProperty<Party, TelephoneNumber> DefaultTelephoneNumber;
            public static readonly NavigationListEntityProperty<Party, PartyRole> PartyRoles;
            public static readonly NavigationListEntityProperty<Party, TelephoneNumber> TelephoneNumbers;
            public static readonly NavigationListEntityProperty<Party, RelNotificationSetParty> RelNotificationSetParty;
            public static readonly NavigationListEntityProperty<Party, TrackingDetail> TrackingDetails;
	        #endregion

        }
      

        /// <summary>
        /// The names of all data and navigation properties for this entity type. Also available RelatedEntityNames nested class with navigation property names only.
        /// </summary>
        public new partial class EntityPropertyNames : Entity.EntityPropertyNames {
            /// <summary>
            /// Constants give each property name for string-based APIs. Each value must stay equal
            /// to the name given to its metadata, or lookups by name will miss.
            /// </summary>
            public new const string InternalId = "InternalId";
            public new const string PartyType = "PartyType";
            public new const string ID = "ID";
            public new const string Name = "Name";
            public new const string DefaultAddressId = "DefaultAddressId";
            public new const string DefaultEmailId = "DefaultEmailId";
            public new const string DefaultTelephoneId = "DefaultTelephoneId";
            public new const string Comments = "Comments";
            public new const string RowVersion = "RowVersion";
            public new const string Status = "Status";
            public new const string ExpiryDate = "ExpiryDate";
            public new const string CreatedBy = "CreatedBy";
            public new const string CreatedOn = "CreatedOn";
            public new const string LastModifiedBy = "LastModifiedBy";
            public new const string LastModifiedOn = "LastModifiedOn";
            public new const string CreatedByEmployee = "CreatedByEmployee";
            public new const string LastModifiedByEmployee = "LastModifiedByEmployee";
            /// <summary>
            /// Navigation names follow the data-property names in the same class.
            /// </summary>
            public new const string Addresses = "Addresses";
            public new const string DefaultAddress = "DefaultAddress";
            public new const string EmailAddresses = "EmailAddresses";
            public new const string DefaultEmailAddress = "DefaultEmailAddress";
            public new const string Notifications = "Notifications";
            public new const string DefaultTelephoneNumber = "DefaultTelephoneNumber";
            public new const string PartyRoles = "PartyRoles";
            public new const string TelephoneNumbers = "TelephoneNumbers";
            public new const string RelNotificationSetParty = "RelNotificationSetParty";
            public new const string TrackingDetails = "TrackingDetails";
        }
    }
}
