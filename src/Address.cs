/*
 * Defines the persisted Address entity, the rules that keep each party's default address in step
 * with its addresses, and how address changes are logged to the audit trail. Every property reads
 * and writes through a static descriptor in the nested PropertyMetadata class rather than a
 * backing field. Create builds an address, attaches it to the entity manager, and may make it the
 * party's default. Delete only marks the row as deleted through Status, so OnLogAction treats a
 * Modified entity with Deleted status as a deletion. Permission checks and audit entries are tied
 * to the address's owner: a Person or Organisation party, or else the Appointment reached through
 * the first linked Location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IdeaBlade.EntityModel;
using System.Runtime.Serialization;
using DordaDor.Core.Permission;
using System.ComponentModel.DataAnnotations;
using DordaDor.Security;
using DomainModel.Security;
using DomainModelAuditTrail;

namespace DomainModel {
  /// <summary>
  /// These attributes bind the entity to its data source key and entity set and make it
  /// serialisable with object references preserved, so shared related entities are not duplicated
  /// in the serialised graph.
  /// </summary>
  [IdeaBlade.EntityModel.DataSourceKeyName("DataModelSkillConContext")]
  [DataContract(IsReference = true)]
  [IdeaBlade.EntityModel.DefaultEntitySetName("DataModelSkillConContext.Addresses")]
  public class Address : BaseEntity, IPermissable {
    /// <summary>
    /// Turns a property lambda such as a =&gt; a.Street into the string path of that property. The
    /// audit methods below use these paths as detail keys and for the BaseType change.
    /// </summary>
    public static string PathFor(Expression<Func<Address, object>> expr) {
      return IdeaBlade.Core.PropertyPath.For<Address>(expr);
    }

    /// <summary>
    /// Primary key and required value. Create always fills it with a fresh Guid, and it is the
    /// value used to match this address in Delete, GetCommandPermissionsFor and the Location
    /// lookups.
    /// </summary>
    [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = "Address_InternalId")]
    [Key()]
    [Editable(true)]
    [Display(Name = "InternalId", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [DataMember()]
    public global::System.Guid InternalId {
      get { return PropertyMetadata.InternalId.GetValue(this);} 
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Nullable foreign-key column behind the Party navigation property. Its PropertyMetadata
    /// descriptor names "Party" as the related navigation.
    /// </summary>
    [Editable(true)]
    [Display(Name = "PartyId", AutoGenerateField=false)]
    [System.ComponentModel.Bindable(false)]
    [DataMember()]
    public global::System.Nullable<global::System.Guid> PartyId {
      get { return PropertyMetadata.PartyId.GetValue(this);} 
      set { PropertyMetadata.PartyId.SetValue(this, value); }
    }

    /// <summary>
    /// Required foreign-key column behind the BaseType navigation, as the "BaseType" argument in
    /// PropertyMetadata shows. Create fills it indirectly by assigning BaseType, not by setting
    /// this Guid.
    /// </summary>
    [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = "Address_AddressType")]
    [Editable(true)]
    [Display(Name = "AddressType", AutoGenerateField=false)]
    [System.ComponentModel.Bindable(false)]
    [DataMember()]
    public global::System.Guid AddressType {
      get { return PropertyMetadata.AddressType.GetValue(this);} 
      set { PropertyMetadata.AddressType.SetValue(this, value); }
    }

    /// <summary>
    /// Optional free text limited to 80 characters by the verifier. ToString and AddLogDetail treat
    /// null and empty the same.
    /// </summary>
    [Editable(true)]
    [Display(Name = "Street", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 80, IsRequired = false, ErrorMessageResourceName = "Address_Street")]
    [DataMember()]
    public string Street {
      get { return PropertyMetadata.Street.GetValue(this);} 
      set { PropertyMetadata.Street.SetValue(this, value); }
    }

    /// <summary>
    /// Optional and limited to 10 characters, the shortest limit of the address text fields.
    /// </summary>
    [Editable(true)]
    [Display(Name = "AreaCode", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 10, IsRequired = false, ErrorMessageResourceName = "Address_AreaCode")]
    [DataMember()]
    public string AreaCode {
      get { return PropertyMetadata.AreaCode.GetValue(this);} 
      set { PropertyMetadata.AreaCode.SetValue(this, value); }
    }

    [Editable(true)]
    [Display(Name = "City", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 80, IsRequired = false, ErrorMessageResourceName = "Address_City")]
    [DataMember()]
    public string City {
      get { return PropertyMetadata.City.GetValue(this);} 
      set { PropertyMetadata.City.SetValue(this, value); }
    }

    /// <summary>
    /// Optimistic concurrency column whose value is incremented automatically on save
    /// (AutoIncrement strategy). It is not meant to be set by hand.
    /// </summary>
    [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = "Address_RowVersion")]
    [IdeaBlade.EntityModel.ConcurrencyStrategyAttribute(IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement)]
    [Editable(true)]
    [Display(Name = "RowVersion", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [DataMember()]
    public global::System.Int32 RowVersion {
      get { return PropertyMetadata.RowVersion.GetValue(this);} 
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    /// <summary>
    /// Holds a BaseEntity.EntityStatus value as an int. Create sets Active, Delete sets Deleted,
    /// and GetEntityStatus casts it back. The audit code reads it to tell a soft delete from an
    /// ordinary edit.
    /// </summary>
    [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = "Address_Status")]
    [Editable(true)]
    [Display(Name = "Status", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [DataMember()]
    public global::System.Int32 Status {
      get { return PropertyMetadata.Status.GetValue(this);} 
      set { PropertyMetadata.Status.SetValue(this, value); }
    }

    /// <summary>
    /// Audit stamp, optional and capped at 150 characters. Nothing in this class assigns it.
    /// </summary>
    [Editable(true)]
    [Display(Name = "CreatedBy", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Address_CreatedBy")]
    [DataMember()]
    public string CreatedBy {
      get { return PropertyMetadata.CreatedBy.GetValue(this);} 
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }

    [Editable(true)]
    [Display(Name = "CreatedOn", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [DataMember()]
    public global::System.Nullable<global::System.DateTime> CreatedOn {
      get { return PropertyMetadata.CreatedOn.GetValue(this);} 
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }

    [Editable(true)]
    [Display(Name = "LastModifiedBy", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Address_LastModifiedBy")]
    [DataMember()]
    public string LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this);} 
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }

    [Editable(true)]
    [Display(Name = "LastModifiedOn", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [DataMember()]
    public global::System.Nullable<global::System.DateTime> LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this);} 
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }

    [Editable(true)]
    [Display(Name = "CreatedByEmployee", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Address_CreatedByEmployee")]
    [DataMember()]
    public string CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this);} 
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }

    [Editable(true)]
    [Display(Name = "LastModifiedByEmployee", AutoGenerateField=true)]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Address_LastModifiedByEmployee")]
    [DataMember()]
    public string LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this);} 
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }

    /// <summary>
    /// Navigation to the address type through the FK_Address_BaseType relation, backed by the
    /// AddressType column. It is typed as the general BaseType, and Create passes it a resolved
    /// DomainModel.AddressType.
    /// </summary>
    [Display(Name = "BaseType", AutoGenerateField=false)]
    [System.ComponentModel.Bindable(false)]
    [DataMember()]
    public BaseType BaseType {
      get { return PropertyMetadata.BaseType.GetValue(this);} 
      set { PropertyMetadata.BaseType.SetValue(this, value); }
    }

    /// <summary>
    /// Owning party through FK_Address_Party, backed by PartyId. Create stores the manager's null
    /// entity here instead of null when no party is given, so callers test it with IsNullEntity.
    /// </summary>
    [Display(Name = "Party", AutoGenerateField=false)]
    [System.ComponentModel.Bindable(false)]
    [DataMember()]
    public Party Party {
      get { return PropertyMetadata.Party.GetValue(this);} 
      set { PropertyMetadata.Party.SetValue(this, value); }
    }

    /// <summary>
    /// Read-only list of Location rows that point at this address through FK_Location_Address. Only
    /// its first element is consulted, to reach an Appointment.
    /// </summary>
    [Display(Name = "Location", AutoGenerateField=false)]
    [System.ComponentModel.Bindable(false)]
    [DataMember()]
    public RelatedEntityList<Location> Location {
      get { return PropertyMetadata.Location.GetValue(this);} 
    }

    /// <summary>
    /// Read-only list of parties whose DefaultAddress is this address, through
    /// FK_Party_DefaultAddress.
    /// </summary>
    [Display(Name = "PartyDefault", AutoGenerateField=false)]
    [System.ComponentModel.Bindable(false)]
    [DataMember()]
    public RelatedEntityList<Party> PartyDefault {
      get { return PropertyMetadata.PartyDefault.GetValue(this);} 
    }

    /// <summary>
    /// Factory that creates the entity in the given manager, links it to the party and type, sets
    /// it Active and attaches it to the manager. A null party produces an address owned by the null
    /// Party entity.
    /// </summary>
    public static Address Create(EntityManager manager, 
      Party party, AddressType addressType, string street, string areaCode, string city) {
      if (manager == null) {
        // Thrown with no parameter name, so the message will not say which argument was null.
        throw new ArgumentNullException();
      }
      Address a = manager.CreateEntity<Address>();
      a.InternalId = Guid.NewGuid();
      // Resolving brings a party from another context into this manager. A null or null-entity
      // party becomes the manager's null Party, which the default-address check below skips.
      a.Party = (BaseEntity.IsNullEntity(party)) ? manager.GetNullEntity<Party>() : BaseEntity.ResolveEntity<Party>(party, manager);
      // The address type is resolved into this manager the same way but has no null-entity branch.
      a.BaseType = BaseEntity.ResolveEntity<DomainModel.AddressType>(addressType, manager);
      a.Street = street;
      a.AreaCode = areaCode;
      a.City = city;
      a.Status = (int)BaseEntity.EntityStatus.Active;
      // Attaching happens before the default-address check, and that check counts this address in
      // the party's Addresses.
      a.EntityAspect.AddToManager();

      // Makes this the default only when the party has no default yet and this is its sole
      // address. For example, a party with no addresses gets this one as default, while a party
      // that already had one address (count 2) is left without a default.
      if (!BaseEntity.IsNullEntity(a.Party) && BaseEntity.IsNullEntity(a.Party.DefaultAddress) && a.Party.Addresses.Count == 1) {
        a.Party.DefaultAddress = a;
      }

      return a;
    }

    public override string ToString() {
      // Joins the parts as "AreaCode, City, Street" and keeps both separators even when a part is
      // missing. For example, AreaCode "1000", no City and Street "Main" give "1000, , Main".
      string val = (String.IsNullOrEmpty(AreaCode) ? String.Empty : AreaCode) + ", "
        +(string.IsNullOrEmpty(City) ? string.Empty : City) + ", "
        + (string.IsNullOrEmpty(Street) ? string.Empty : Street);

      return val;
    }

    public override EntityStatus GetEntityStatus() {
      // Converts the stored int directly to the enum. A value outside the enum's defined members
      // is returned unchanged as a plain number.
      return (EntityStatus)this.Status;
    }

    // Permissions
    public bool CanAccess() {
      // Every caller gets read access. No user or container check is made.
      return true;
    }

    /// <summary>
    /// Saving is allowed outright under an Appointment. Otherwise the current user needs any one of
    /// the Edit, Create or Delete containment permissions on the root container, which is then the
    /// Party.
    /// </summary>
    public bool CanSaveChanges() {
      // The user comes from the entity's own manager, so the address must be attached for this
      // lookup to have a manager to use.
      AppUser user = AppUser.GetCurrentUser(EntityAspect.EntityManager);
      BaseEntity root = GetRootContainer();

      if (root is Appointment) {
        return true;
      }

      AppSecurityPrincipal principal = user.GetSecurityPrincipal();
      if (principal.HasContainmentPermission(root, ContainmentPermission.Edit) ||
        principal.HasContainmentPermission(root, ContainmentPermission.Create) ||
        principal.HasContainmentPermission(root, ContainmentPermission.Delete)) {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Containment is always viewable. Unlike CanSaveChanges, no permission lookup is made.
    /// </summary>
    public bool CanViewContainment() {
      return true;
    }

    /// <summary>
    /// No per-user permission record is kept for an address, so this always returns null.
    /// </summary>
    public AppUserPermission GetPermissionFor(AppUser user) {
      return null;
    }

    /// <summary>
    /// Command permissions are looked up for this address by its InternalId in its own manager.
    /// </summary>
    public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user) {
      return AppUserPermission.GetCommandPermissionsFor(this.EntityAspect.EntityManager, user, this.InternalId);
    }

    public void OnAddEntityPermission(AppUser user, AppUserPermission aup) {
     
    }

    public void OnCreateEntity() {
     
    }

    /// <summary>
    /// Owner used by CanSaveChanges: the Appointment of the first Location when that appointment is
    /// not the null entity. Otherwise it falls back to Party, which may itself be the null entity.
    /// </summary>
    public BaseEntity GetRootContainer() {
      if (Location.FirstOrDefault() != null) {
        Appointment a = Location.FirstOrDefault().Appointment;
        if (!BaseEntity.IsNullEntity(a)) {
          return a;
        }
      }

      return Party;
    }

    /// <summary>
    /// Soft delete: only Status changes here, and the row is saved as a modification. The rest
    /// keeps the party's default address consistent.
    /// </summary>
    protected override void Delete() {
      Status = (int)BaseEntity.EntityStatus.Deleted;
      // If this address was the party's default, the default is cleared first so a replacement can
      // be chosen below.
      if (Party.DefaultAddress.InternalId.Equals(InternalId)) {
        Party.DefaultAddress = null;
      }

      // When the party has no default, the single remaining address is promoted. For example, with
      // addresses A and B and default A, deleting A makes B the default. With A, B and C, deleting
      // A leaves the party without a default.
      if (BaseEntity.IsNullEntity(Party.DefaultAddress)) {
        // Other addresses are filtered out by InternalId only, so their Status is not checked
        // here.
        List<Address> addrs = Party.Addresses.Where(c => !c.InternalId.Equals(InternalId)).ToList();
        if (addrs.Count == 1) {
          Party.DefaultAddress = addrs.FirstOrDefault();
        }
      }
    }

    /// <summary>
    /// Audit dispatcher chosen by entity state. Added logs a creation. Modified logs a deletion
    /// when Status is Deleted, because Delete only changes Status, and an edit otherwise. A
    /// physically Deleted entity throws. Any other state logs nothing.
    /// </summary>
    protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {
      EntityState entState = this.EntityAspect.EntityState;

      switch (entState) {
        case EntityState.Added:
          OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.Address);
          break;
        case EntityState.Modified:
          if (this.GetEntityStatus().Equals(EntityStatus.Deleted)) {
            OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.Address);
          } else {
            OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Address, null);
          }
          break;
        case EntityState.Deleted:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Works out the entity to log against. A Person or Organisation party becomes the primary.
    /// Otherwise the Appointment of a linked Location becomes the primary and that Location the
    /// related entity. Type changes are logged first, then the base class logs the other changes
    /// and the reference fields are set.
    /// </summary>
    protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct) {
      string actionEvent = AuditActionID.DataEdited;
      BaseEntity primary = null;
      BaseEntity related = null;

      if (Party is Person || Party is Organisation) {
        primary = Party;
      } else {
        // Prefers the loaded navigation list. When it yields nothing, the manager is queried for
        // any Location whose Address key matches this one.
        Location loc = Location.FirstOrDefault();
        if (BaseEntity.IsNullEntity(loc)) {
          loc = this.EntityAspect.EntityManager.GetQuery<Location>().FirstOrDefault(l => l.Address.InternalId.Equals(this.InternalId));
        }

        if (!BaseEntity.IsNullEntity(loc) && !BaseEntity.IsNullEntity(loc.Appointment)) {
          primary = loc.Appointment;
          related = loc;
        }
      }

      // With no primary, the address-type change is not logged, but the base edit logging below
      // still runs.
      if (primary != null) {
        AuditBaseTypeLogger logger = new AuditBaseTypeLogger(this, primary, related);
        // Logs a change of the AddressType column under the BaseType path, adding to auAct through
        // the ref parameter.
        logger.LogEdited<AddressType>(em, user.Name, dateTimeStamp, actionCategory, actionEvent, Address.PropertyMetadata.AddressType, Address.PathFor(a => a.BaseType), ref auAct);
      }

      auAct = base.OnLogDataEdited(em, user, dateTimeStamp, actionEvent, auAct);
      if (auAct != null) {
        // An empty category falls back to the runtime type name.
        auAct.ActionCategory = (string.IsNullOrEmpty(actionCategory)) ? this.GetType().Name : actionCategory;

        if (primary != null) {
          // Referenced fields are replaced only when missing or pointing at a different key, so an
          // action already tied to the primary keeps them unchanged.
          if (!auAct.ReferencedEntityId.HasValue || !auAct.ReferencedEntityId.Value.Equals(primary.KeyId)) {
            auAct.ReferencedEntityId = primary.KeyId;
            auAct.ReferencedEntityType = primary.GetType().Name;
          }
        }

        if (related != null) {
          // The same rule applies to the related entity, which is only set in the Location branch.
          if (!auAct.RelatedEntityId.HasValue || !auAct.RelatedEntityId.Value.Equals(related.KeyId)) {
            auAct.RelatedEntityId = related.KeyId;
            auAct.RelatedEntityType = related.GetType().Name;
          }
        }
      }

      return auAct;
    }

    /// <summary>
    /// Logs creation against the party, or against the appointment with the location as related
    /// entity. When neither owner is found, no action and no details are written.
    /// </summary>
    protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory) {
      Type entType = this.GetType();
      // An empty category becomes the type name, "Address" for this class.
      actionCategory = (string.IsNullOrEmpty(actionCategory)) ? entType.Name : actionCategory;
      string actionEvent = AuditActionID.Created;
      auAction auAct = null;

      AuditTrailLogger logger = new AuditTrailLogger(em);

      if (this.Party is Person || this.Party is Organisation) {
        auAct = logger.LogAction(actionCategory, actionEvent, this, this.Party, null, user.Name, dateTimeStamp);
      } else {
        Location loc = Location.FirstOrDefault();
        if (BaseEntity.IsNullEntity(loc)) {
          loc = this.EntityAspect.EntityManager.GetQuery<Location>().FirstOrDefault(l => l.Address.InternalId.Equals(this.InternalId));
        }

        if (!BaseEntity.IsNullEntity(loc) && !BaseEntity.IsNullEntity(loc.Appointment)) {
          auAct = logger.LogAction(actionCategory, actionEvent, this, loc.Appointment, loc, user.Name, dateTimeStamp);
        }
      }

      if (auAct != null) {
        // Detail rows are added only when an action was created.
        AddLogDetail(em, auAct);
      }
    }

    /// <summary>
    /// Mirrors OnLogDataAdded, using the Deleted action id. It is reached from OnLogAction when a
    /// Modified entity has Deleted status.
    /// </summary>
    protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory) {
      Type entType = this.GetType();
      actionCategory = (string.IsNullOrEmpty(actionCategory)) ? entType.Name : actionCategory;
      string actionEvent = AuditActionID.Deleted;
      auAction auAct = null;

      AuditTrailLogger logger = new AuditTrailLogger(em);

      if (this.Party is Person || this.Party is Organisation) {
        auAct = logger.LogAction(actionCategory, actionEvent, this, this.Party, null, user.Name, dateTimeStamp);
      } else {
        Location loc = Location.FirstOrDefault();
        if (BaseEntity.IsNullEntity(loc)) {
          loc = this.EntityAspect.EntityManager.GetQuery<Location>().FirstOrDefault(l => l.Address.InternalId.Equals(this.InternalId));
        }

        if (!BaseEntity.IsNullEntity(loc) && !BaseEntity.IsNullEntity(loc.Appointment)) {
          auAct = logger.LogAction(actionCategory, actionEvent, this, loc.Appointment, loc, user.Name, dateTimeStamp);
        }
      }

      if (auAct != null) {
        AddLogDetail(em, auAct);
      }
    }

    /// <summary>
    /// Writes Street, City and AreaCode as detail rows with a null old value and the current value
    /// as the new one, skipping null or empty parts.
    /// </summary>
    private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct) {
      if (!string.IsNullOrEmpty(this.Street)) {
        auAct.AddDetail(em, Address.PathFor(a => a.Street), null, this.Street);
      }

      if (!string.IsNullOrEmpty(this.City)) {
        auAct.AddDetail(em, Address.PathFor(a => a.City), null, this.City);
      }
      
      if (!string.IsNullOrEmpty(this.AreaCode)) {
        auAct.AddDetail(em, Address.PathFor(a => a.AreaCode), null, this.AreaCode);
      }
    }

    /// <summary>
    /// Static property descriptors that every accessor above goes through. The navigation name
    /// passed for PartyId ("Party") and AddressType ("BaseType") links each foreign-key column to
    /// its relation, and RowVersion carries the AutoIncrement concurrency strategy.
    /// </summary>
    public class PropertyMetadata {
      public static readonly DataEntityProperty<Address, Guid> InternalId =
        new DataEntityProperty<Address, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<Address, Nullable<Guid>> PartyId =
        new DataEntityProperty<Address, Nullable<Guid>>("PartyId", true, false, ConcurrencyStrategy.None, false, "Party", true);
      public static readonly DataEntityProperty<Address, Guid> AddressType =
        new DataEntityProperty<Address, Guid>("AddressType", false, false, ConcurrencyStrategy.None, false, "BaseType", true);
      public static readonly DataEntityProperty<Address, string> Street =
        new DataEntityProperty<Address, string>("Street", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<Address, string> AreaCode =
        new DataEntityProperty<Address, string>("AreaCode", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<Address, string> City =
        new DataEntityProperty<Address, string>("City", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<Address, int> RowVersion =
        new DataEntityProperty<Address, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
      public static readonly DataEntityProperty<Address, int> Status =
        new DataEntityProperty<Address, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<Address, string> CreatedBy =
        new DataEntityProperty<Address, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<Address, Nullable<DateTime>> CreatedOn =
        new DataEntityProperty<Address, Nullable<DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<Address, string> LastModifiedBy =
        new DataEntityProperty<Address, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<Address, Nullable<DateTime>> LastModifiedOn =
        new DataEntityProperty<Address, Nullable<DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<Address, string> CreatedByEmployee =
        new DataEntityProperty<Address, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<Address, string> LastModifiedByEmployee =
        new DataEntityProperty<Address, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// Scalar navigations query toward Role2 of their named foreign-key relations, from this
      /// address to the single related BaseType or Party.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<Address, BaseType> BaseType =
        new NavigationScalarEntityProperty<Address, BaseType>("BaseType", true, "FK_Address_BaseType", QueryDirection.ToRole2, true);
      public static readonly NavigationScalarEntityProperty<Address, Party> Party =
        new NavigationScalarEntityProperty<Address, Party>("Party", true, "FK_Address_Party", QueryDirection.ToRole2, true);
      /// <summary>
      /// List navigations query toward Role1, collecting the rows whose foreign key references this
      /// address.
      /// </summary>
      public static readonly NavigationListEntityProperty<Address, Location> Location =
        new NavigationListEntityProperty<Address, Location>("Location", true, "FK_Location_Address", QueryDirection.ToRole1, false, true);
      public static readonly NavigationListEntityProperty<Address, Party> PartyDefault =
        new NavigationListEntityProperty<Address, Party>("PartyDefault", true, "FK_Party_DefaultAddress", QueryDirection.ToRole1, false, true);
    }

    /// <summary>
    /// Constant property names for string-based lookups. The new modifier hides the base
    /// Entity.EntityPropertyNames class, and each constant must match its descriptor's name in
    /// PropertyMetadata.
    /// </summary>
    public new class EntityPropertyNames : Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string PartyId = "PartyId";
      public const string AddressType = "AddressType";
      public const string Street = "Street";
      public const string AreaCode = "AreaCode";
      public const string City = "City";
      public const string RowVersion = "RowVersion";
      public const string Status = "Status";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      public const string LastModifiedBy = "LastModifiedBy";
      public const string LastModifiedOn = "LastModifiedOn";
      public const string CreatedByEmployee = "CreatedByEmployee";
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public const string BaseType = "BaseType";
      public const string Party = "Party";
      public const string Location = "Location";
      public const string PartyDefault = "PartyDefault";
    }
  }
}
