/*
 * Defines the telephone-number entity: its persisted fields, its links to a party, a phone type
 * and locations, and how it is created, soft-deleted, permission-checked and audited. Each
 * property reads and writes through a static descriptor in PropertyMetadata, so values live in the
 * entity framework's storage rather than in fields. Create builds and attaches a number and may
 * make it the party's default, while Delete marks it deleted and may move the default to another
 * number. OnLogAction reads the entity state and the Status field to choose between the added,
 * edited and deleted audit methods. Each of those methods attaches the audit entry to the owning
 * Person or Organisation, or else to the Appointment reached through a Location.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using DomainModelAuditTrail;
using DordaDor.Core.Permission;
using DordaDor.Security;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel {
  [DataSourceKeyName("DataModelSkillConContext")]
  [DefaultEntitySetName("DataModelSkillConContext.TelephoneNumbers")]
  [DataContract(IsReference=true)]
  public class TelephoneNumber : BaseEntity, IPermissable {
    /// <summary>
    /// Turns a lambda such as e =&gt; e.AreaCode into a property path string; the audit methods
    /// below use it to name logged properties.
    /// </summary>
    public static string PathFor(Expression<Func<TelephoneNumber, object>> expr) {
      return PropertyPath.For(expr);
    }

    #region Property metadata
    /// <summary>
    /// One static descriptor per property. The property getters and setters delegate to these, so
    /// renaming or retyping a property needs its descriptor changed to match.
    /// </summary>
    public class PropertyMetadata {
      public static readonly DataEntityProperty<TelephoneNumber, Guid> InternalId =
        new DataEntityProperty<TelephoneNumber, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<TelephoneNumber, Guid?> PartyId =
        new DataEntityProperty<TelephoneNumber, Guid?>("PartyId", true, false, ConcurrencyStrategy.None, false, "Party", true);
      public static readonly DataEntityProperty<TelephoneNumber, Guid> PhoneNumberType =
        new DataEntityProperty<TelephoneNumber, Guid>("PhoneNumberType", false, false, ConcurrencyStrategy.None, false, "BaseType", true);
      public static readonly DataEntityProperty<TelephoneNumber, string> AreaCode =
        new DataEntityProperty<TelephoneNumber, string>("AreaCode", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// The only descriptor declared with ConcurrencyStrategy.AutoIncrement, which makes
      /// RowVersion the field used for optimistic concurrency checks.
      /// </summary>
      public static readonly DataEntityProperty<TelephoneNumber, int> RowVersion =
        new DataEntityProperty<TelephoneNumber, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
      public static readonly DataEntityProperty<TelephoneNumber, int> Status =
        new DataEntityProperty<TelephoneNumber, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<TelephoneNumber, string> CreatedBy =
        new DataEntityProperty<TelephoneNumber, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<TelephoneNumber, DateTime?> CreatedOn =
        new DataEntityProperty<TelephoneNumber, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<TelephoneNumber, string> LastModifiedBy =
        new DataEntityProperty<TelephoneNumber, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<TelephoneNumber, DateTime?> LastModifiedOn =
        new DataEntityProperty<TelephoneNumber, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<TelephoneNumber, string> CreatedByEmployee =
        new DataEntityProperty<TelephoneNumber, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<TelephoneNumber, string> LastModifiedByEmployee =
        new DataEntityProperty<TelephoneNumber, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// Navigation descriptors name the foreign-key relationships they follow, and the descriptors
      /// for PartyId and PhoneNumberType name "Party" and "BaseType", the navigations that share
      /// their keys.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<TelephoneNumber, BaseType> BaseType =
        new NavigationScalarEntityProperty<TelephoneNumber, BaseType>("BaseType", true, "FK_TelephoneNumber_BaseType", QueryDirection.ToRole2, true);
      public static readonly NavigationListEntityProperty<TelephoneNumber, Location> Location =
        new NavigationListEntityProperty<TelephoneNumber, Location>("Location", true, "FK_Location_TelephoneNumber", QueryDirection.ToRole1, false, true);
      public static readonly NavigationListEntityProperty<TelephoneNumber, Party> PartyDefault =
        new NavigationListEntityProperty<TelephoneNumber, Party>("PartyDefault", true, "FK_Party_DefaultTelephoneNumber", QueryDirection.ToRole1, false, true);
      public static readonly NavigationScalarEntityProperty<TelephoneNumber, Party> Party =
        new NavigationScalarEntityProperty<TelephoneNumber, Party>("Party", true, "FK_TelephoneNumber_Party", QueryDirection.ToRole2, true);
    }
    #endregion

    #region Entity property name class
    /// <summary>
    /// String constants equal to the property names, for code that refers to properties by name
    /// instead of through lambdas.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string PartyId = "PartyId";
      public const string PhoneNumberType = "PhoneNumberType";
      public const string AreaCode = "AreaCode";
      public const string RowVersion = "RowVersion";
      public const string Status = "Status";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      public const string LastModifiedBy = "LastModifiedBy";
      public const string LastModifiedOn = "LastModifiedOn";
      public const string CreatedByEmployee = "CreatedByEmployee";
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public const string BaseType = "BaseType";
      public const string Location = "Location";
      public const string PartyDefault = "PartyDefault";
      public const string Party = "Party";
    }
    #endregion
    #region Property InternalId

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Key]
    [Editable(true)]
    [Display(Name="InternalId", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName="TelephoneNumber_InternalId")]
    public System.Guid InternalId {
      // Reads and writes go through the descriptor, which keeps change tracking and verification
      // in step with the entity manager.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }
    #endregion

    #region Property PartyId

    [DataMember]
    [Bindable(false)]
    [Editable(true)]
    [Display(Name="PartyId", AutoGenerateField=false)]
    public System.Nullable<System.Guid> PartyId {
      get { return PropertyMetadata.PartyId.GetValue(this); }
      set { PropertyMetadata.PartyId.SetValue(this, value); }
    }
    #endregion

    #region Property PhoneNumberType

    [DataMember]
    [Bindable(false)]
    [Editable(true)]
    [Display(Name="PhoneNumberType", AutoGenerateField=false)]
    [RequiredValueVerifier(ErrorMessageResourceName="TelephoneNumber_PhoneNumberType")]
    public System.Guid PhoneNumberType {
      // Holds the key of the related BaseType, so assigning BaseType (as Create does) also
      // determines this value.
      get { return PropertyMetadata.PhoneNumberType.GetValue(this); }
      set { PropertyMetadata.PhoneNumberType.SetValue(this, value); }
    }
    #endregion

    #region Property AreaCode

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="AreaCode", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="TelephoneNumber_AreaCode")]
    public string AreaCode {
      // Despite its name, this field holds the whole number text that Create receives; the
      // verifier limits it to 50 characters and allows it to be empty.
      get { return PropertyMetadata.AreaCode.GetValue(this); }
      set { PropertyMetadata.AreaCode.SetValue(this, value); }
    }
    #endregion

    #region Property RowVersion

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="RowVersion", AutoGenerateField=true)]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [RequiredValueVerifier(ErrorMessageResourceName="TelephoneNumber_RowVersion")]
    public int RowVersion {
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }
    #endregion

    #region Property Status

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="Status", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName="TelephoneNumber_Status")]
    public int Status {
      // Stored as an int and cast to EntityStatus by GetEntityStatus. Create writes Active and
      // Delete writes Deleted.
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }
    #endregion

    #region Property CreatedBy

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CreatedBy", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="TelephoneNumber_CreatedBy")]
    public string CreatedBy {
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }
    #endregion

    #region Property CreatedOn

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CreatedOn", AutoGenerateField=true)]
    public System.Nullable<System.DateTime> CreatedOn {
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }
    #endregion

    #region Property LastModifiedBy

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="LastModifiedBy", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="TelephoneNumber_LastModifiedBy")]
    public string LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }
    #endregion

    #region Property LastModifiedOn

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="LastModifiedOn", AutoGenerateField=true)]
    public System.Nullable<System.DateTime> LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }
    #endregion

    #region Property CreatedByEmployee

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="CreatedByEmployee", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="TelephoneNumber_CreatedByEmployee")]
    public string CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }
    #endregion

    #region Property LastModifiedByEmployee

    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="TelephoneNumber_LastModifiedByEmployee")]
    public string LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }
    #endregion

    #region Property BaseType

    [DataMember]
    [Bindable(false)]
    [Display(Name="BaseType", AutoGenerateField=false)]
    public BaseType BaseType {
      get { return PropertyMetadata.BaseType.GetValue(this); }
      set { PropertyMetadata.BaseType.SetValue(this, value); }
    }
    #endregion

    #region Property Location

    [DataMember]
    [Bindable(false)]
    [Display(Name="Location", AutoGenerateField=false)]
    public RelatedEntityList<Location> Location {
      // Read-only list of locations that point at this number. GetRootContainer and the audit
      // methods use its first entry to reach an Appointment.
      get { return PropertyMetadata.Location.GetValue(this); }
    }
    #endregion

    #region Property PartyDefault

    [DataMember]
    [Bindable(false)]
    [Display(Name="PartyDefault", AutoGenerateField=false)]
    public RelatedEntityList<Party> PartyDefault {
      get { return PropertyMetadata.PartyDefault.GetValue(this); }
    }
    #endregion

    #region Property Party

    [DataMember]
    [Bindable(false)]
    [Display(Name="Party", AutoGenerateField=false)]
    public Party Party {
      get { return PropertyMetadata.Party.GetValue(this); }
      set { PropertyMetadata.Party.SetValue(this, value); }
    }
    #endregion
    /// <summary>
    /// Casts the raw Status column directly, so an int with no matching EntityStatus member comes
    /// back as an unnamed enum value.
    /// </summary>
    public override EntityStatus GetEntityStatus() {
      EntityStatus entityStatus = (EntityStatus)Status;
      return entityStatus;
    }

    /// <summary>
    /// Creates, initialises and attaches a new number. It throws ArgumentNullException when the
    /// manager is null, and it may change the party's default number.
    /// </summary>
    public static TelephoneNumber Create(EntityManager manager, Party party, PhoneNumberType phoneType, string phoneNo) {
      if (manager == null) throw new ArgumentNullException();
      var telephoneNumber = manager.CreateEntity<TelephoneNumber>();

      telephoneNumber.InternalId = Guid.NewGuid();
      // A null-entity party leaves the number linked to the manager's null Party rather than to a
      // C# null. Otherwise ResolveEntity receives the party together with this manager before it
      // is linked.
      telephoneNumber.Party = IsNullEntity(party) ? manager.GetNullEntity<Party>() : ResolveEntity(party, manager);
      telephoneNumber.BaseType = ResolveEntity(phoneType, manager);
      telephoneNumber.AreaCode = phoneNo;
      // New numbers start Active. Delete later writes Deleted instead of removing the row.
      telephoneNumber.Status = (int)EntityStatus.Active;

      telephoneNumber.EntityAspect.AddToManager();

      // The default-number check runs after AddToManager. It makes this number the default only
      // when the party has no default and its TelephoneNumbers list holds exactly one entry; a
      // party that already has two numbers listed keeps its default unset.
      if (!IsNullEntity(telephoneNumber.Party)) {
        if (IsNullEntity(telephoneNumber.Party.DefaultTelephoneNumber) && telephoneNumber.Party.TelephoneNumbers.Count == 1) {
          telephoneNumber.Party.DefaultTelephoneNumber = telephoneNumber;
        }
      }

      return telephoneNumber;
    }
    /// <summary>
    /// Never returns null: an empty or null AreaCode gives String.Empty.
    /// </summary>
    public override string ToString() {
      
      if (!String.IsNullOrEmpty(AreaCode)) return AreaCode;

      return String.Empty;
    }

    #region IPermissable Members

    public bool CanAccess() {

      return true;
    }

    /// <summary>
    /// Saving is allowed at once when the root container is an Appointment. Otherwise the current
    /// user's principal needs any one of the add-child, delete or update containment permissions on
    /// the root container.
    /// </summary>
    public bool CanSaveChanges() {
      var appUser = AppUser.GetCurrentUser(EntityAspect.EntityManager);
      var entity = GetRootContainer();

      if (entity is Appointment) return true;

      var prin = appUser.GetSecurityPrincipal();

      if (prin.HasContainmentPermission(entity, ContainmentPermission.EntityAddChild) ||
          prin.HasContainmentPermission(entity, ContainmentPermission.EntityDelete) ||
          prin.HasContainmentPermission(entity, ContainmentPermission.EntityUpdate))
        return true;

      return false;
    }

    public bool CanViewContainment() {
      return true;
    }

    public AppUserPermission GetPermissionFor(AppUser user) {
      return null;
    }

    public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user) {
      // Looks up command permissions by this number's InternalId in the entity's own manager.
      return AppUserPermission.GetCommandPermissionsFor(EntityAspect.EntityManager, user, this.InternalId);
    }

    public void OnAddEntityPermission(AppUser user, AppUserPermission aup) {
    }

    public void OnCreateEntity() {
    }

    #endregion

    #region Containment methods

    /// <summary>
    /// Picks the Appointment of the first linked Location when that Location exists and has a real
    /// appointment. In every other case it returns Party, which may be the null entity.
    /// </summary>
    public BaseEntity GetRootContainer() {
      if (Location.FirstOrDefault() != null) {
        var appointment = Location.FirstOrDefault().Appointment;
        if (!IsNullEntity(appointment)) return appointment;
      }
      return Party;
    }

    #endregion

    #region Audit Trail Logging

    /// <summary>
    /// A soft delete: the row stays and only Status changes, so OnLogAction later sees the entity
    /// as Modified rather than Deleted.
    /// </summary>
    protected override void Delete() {
      // If this number is the party's default, the default is cleared first so that the following
      // check can choose a replacement.
      if (Party.DefaultTelephoneNumber.InternalId.Equals(InternalId)) Party.DefaultTelephoneNumber = null;
      if (IsNullEntity(Party.DefaultTelephoneNumber)) {
        // A replacement default is picked only when exactly one other number remains. With numbers
        // A and B and A deleted, B becomes the default; with A, B and C and A deleted, two remain
        // and the default stays unset.
        List<TelephoneNumber> telephoneNumbers = Party.TelephoneNumbers.Where(c => !c.InternalId.Equals(InternalId)).ToList();
        if (telephoneNumbers.Count == 1) Party.DefaultTelephoneNumber = telephoneNumbers.FirstOrDefault();
      }
      Status = (int)EntityStatus.Deleted;
    }

    /// <summary>
    /// Chooses the audit entry from the tracked state. Added means created, and Modified means
    /// edited unless Status says Deleted. Other states log nothing, and a real Deleted state
    /// throws.
    /// </summary>
    protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {
      EntityState entityState = EntityAspect.EntityState;
      switch (entityState) {
        case EntityState.Added:
          
          OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.Telephone);
          break;
        case EntityState.Modified:
          // Because Delete only sets Status, a soft-deleted number arrives here as Modified, and
          // this check turns it into a deletion entry.
          if (GetEntityStatus() == EntityStatus.Deleted) {
            OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.Telephone);
          } else {
            
            OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Telephone, null);
          }
          break;
        case EntityState.Deleted:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Logs an edit, tying it to a container: the Person or Organisation party, or else an
    /// Appointment reached through a Location. When neither is found there is no container, and
    /// only the base edit logging runs.
    /// </summary>
    protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user,
      DateTime dateTimeStamp, string actionCategory, auAction auAct)
    {
      string auditActionId = AuditActionID.DataEdited;

      BaseEntity container = null;
      BaseEntity relatedEntity = null;

      // Any other kind of party, including the null entity, falls through to the location lookup.
      if (Party is Person || Party is Organisation) {
        container = Party;
      } else {
        Location location = Location.FirstOrDefault();
        // When the navigation list is empty, the manager is queried for a Location whose
        // TelephoneNumber has this InternalId, which can find locations not loaded into the list.
        if (IsNullEntity(location))
          location = EntityAspect.EntityManager.GetQuery<Location>().FirstOrDefault(l => l.TelephoneNumber.InternalId.Equals(InternalId));
        if (!IsNullEntity(location) && !IsNullEntity(location.Appointment)) {
          container = location.Appointment;
          // Only the appointment path records a related entity; on the party path relatedEntity
          // stays null.
          relatedEntity = location;
        }
      }
      if (container != null) {
        AuditBaseTypeLogger auditBaseTypeLogger = new AuditBaseTypeLogger(this, container, relatedEntity);
        // Logs a change to the PhoneNumberType key under the BaseType path, passing auAct by ref
        // so this call can create or fill the entry that the base call then continues.
        auditBaseTypeLogger.LogEdited<PhoneNumberType>(em, user.Name, dateTimeStamp, actionCategory, auditActionId, PropertyMetadata.PhoneNumberType, PathFor(e => e.BaseType), ref auAct);
      }
      auAct = base.OnLogDataEdited(em, user, dateTimeStamp, auditActionId, auAct);
      if (auAct != null) {
        // ActionCategory is set after the base call, using the given category or, if that is
        // empty, the runtime type name.
        auAct.ActionCategory = String.IsNullOrEmpty(actionCategory) ? GetType().Name : actionCategory;
        // Points the entry at the container whenever it has no referenced id or a different one,
        // so the container always wins over whatever the earlier calls stored.
        if (container != null && (!auAct.ReferencedEntityId.HasValue || (auAct.ReferencedEntityId.HasValue && !auAct.ReferencedEntityId.Value.Equals(container.KeyId)))) {
          auAct.ReferencedEntityId = container.KeyId;
          auAct.ReferencedEntityType = container.GetType().Name;
        }
        // Uses the same rule for the related Location: an entry with no related id or a different
        // one is repointed.
        if (relatedEntity != null && (!auAct.RelatedEntityId.HasValue || !auAct.RelatedEntityId.Value.Equals(relatedEntity.KeyId))) {
          auAct.RelatedEntityId = relatedEntity.KeyId;
          auAct.RelatedEntityType = relatedEntity.GetType().Name;
        }
      }
      return auAct;
    }

    /// <summary>
    /// Records creation against the same container the edit path uses. When no party or appointment
    /// container is found, no entry is written.
    /// </summary>
    protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory) {
      Type entityType = GetType();
      actionCategory = String.IsNullOrEmpty(actionCategory) ? entityType.Name : actionCategory;
      string auditActionId = AuditActionID.Created;

      auAction auAct = null;
      AuditTrailLogger auditTrailLogger = new AuditTrailLogger(em);

      // A Person or Organisation party is logged as the referenced entity with no related entity.
      if (Party is Person || Party is Organisation) {
        auAct = auditTrailLogger.LogAction(actionCategory, auditActionId, this, Party, null, user.Name,
                                         dateTimeStamp);
      } else {
        Location location = Location.FirstOrDefault();
        if (IsNullEntity(location)) location = EntityAspect.EntityManager.GetQuery<Location>().FirstOrDefault(l => l.TelephoneNumber.InternalId.Equals(InternalId));
        if (!IsNullEntity(location) && !IsNullEntity(location.Appointment)){
          // On the appointment path the Appointment is the referenced entity and the Location is
          // the related one.
          auAct = auditTrailLogger.LogAction(actionCategory, auditActionId, this, location.Appointment, location, user.Name, dateTimeStamp);
        }
      }
      // Details are added only when an entry was actually created.
      if (auAct != null) AddLogDetail(em, auAct);
    }

    /// <summary>
    /// Mirrors OnLogDataAdded with the Deleted action id; it is reached for soft deletes through
    /// the Status check in OnLogAction.
    /// </summary>
    protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory) {
      Type entityType = GetType();
      actionCategory = String.IsNullOrEmpty(actionCategory) ? entityType.Name : actionCategory;
      string auditActionId = AuditActionID.Deleted;

      auAction auAct = null;
      AuditTrailLogger auditTrailLogger = new AuditTrailLogger(em);

      if (Party is Person || Party is Organisation) {
        auAct = auditTrailLogger.LogAction(actionCategory, auditActionId, this, Party, null, user.Name,
                                         dateTimeStamp);
      } else {
        Location location = Location.FirstOrDefault();
        if (IsNullEntity(location)) location = EntityAspect.EntityManager.GetQuery<Location>().FirstOrDefault(l => l.TelephoneNumber.InternalId.Equals(InternalId));
        if (!IsNullEntity(location) && !IsNullEntity(location.Appointment)) {
          auAct = auditTrailLogger.LogAction(actionCategory, auditActionId, this, location.Appointment, location, user.Name, dateTimeStamp);
        }
      }
      if (auAct != null) AddLogDetail(em, auAct);
    }

    /// <summary>
    /// Adds the number text as a detail with a null first value argument, and skips the detail when
    /// AreaCode is null or empty.
    /// </summary>
    private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct) {
      if (!String.IsNullOrEmpty(AreaCode)) auAct.AddDetail(em, PathFor(t => t.AreaCode), null, AreaCode);
    }

    #endregion
  }

}
