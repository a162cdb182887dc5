using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System.ComponentModel;
using IdeaBlade.Core;
using DomainModelAuditTrail;
using DordaDor.Core.Entity;
using DordaDor.Core.Permission;
using DomainModel.Security;

namespace DomainModel {
  /// <summary>
  /// The entity class for email address details.
  /// </summary>
  [DefaultEntitySetNameAttribute("DataModelSkillConContext.EmailAddresses")]
  [DataContractAttribute(IsReference=true)]
  [DataSourceKeyNameAttribute("DataModelSkillConContext")]
  public class EmailAddress : BaseEntity
    , IPermissable
  {

    #region Fluent Query Support

    /// <summary>
    /// Gets the "dot-delimited" property path corresponding to the property on
    /// <see cref="EmailAddress"/> referenced in the supplied
    /// lambda expression.
    /// </summary>
    /// <remarks>
    /// Use this static method to lookup the "dot-delimited" property path corresponding to the property on
    /// <see cref="EmailAddress"/> referenced in the supplied
    /// lambda expression.  This method is primarily used by library
    /// methods that allow property paths to be defined with a type-safe lambda expression.
    /// </remarks>
    /// <param name="expr">
    /// A lambda expression whose body is evaluated to determine a
    /// property path.
    /// </param>
    /// <returns>
    /// The "dot-delimited" property path corresponding to the property on
    /// <see cref="EmailAddress"/>
    /// indicated in the lambda expression.
    /// </returns>
    public static string PathFor(System.Linq.Expressions.Expression<Func<EmailAddress, Object>> expr) {
      return PropertyPath.For<EmailAddress>(expr);
    }
  #endregion

    #region Data Properties

    /// <summary>Gets or sets the InternalId.</summary>
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName="EmailAddress_InternalId")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="InternalId", AutoGenerateField=true)]
    public System.Guid InternalId {
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the PartyId.</summary>
    [Editable(true)]
    [Bindable(false)]
    [DataMember]
    [Display(Name="PartyId", AutoGenerateField=false)]
    public System.Nullable<System.Guid> PartyId {
      get { return PropertyMetadata.PartyId.GetValue(this); }
      set { PropertyMetadata.PartyId.SetValue(this, value); }
    }

    /// <summary>Gets or sets the EmailAddressType.</summary>
    [Editable(true)]
    [Display(Name="EmailAddressType", AutoGenerateField=false)]
    [RequiredValueVerifier(ErrorMessageResourceName="EmailAddress_EmailAddressType")]
    [Bindable(false)]
    [DataMember]
    public System.Guid EmailAddressType {
      get { return PropertyMetadata.EmailAddressType.GetValue(this); }
      set { PropertyMetadata.EmailAddressType.SetValue(this, value); }
    }

    /// <summary>Gets or sets the Email.</summary>
    [DataMember]
    [Display(Name="Email", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="EmailAddress_Email")]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public System.String Email {
      get { return PropertyMetadata.Email.GetValue(this); }
      set { PropertyMetadata.Email.SetValue(this, value); }
    }

    /// <summary>Gets or sets the RowVersion.</summary>
    [DataMember]
    [RequiredValueVerifier(ErrorMessageResourceName="EmailAddress_RowVersion")]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="RowVersion", AutoGenerateField=true)]
    public System.Int32 RowVersion {
      // RowVersion is an auto-increment concurrency token. A save fails when the stored value no
      // longer matches the one loaded.
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    /// <summary>Gets or sets the Status.</summary>
    [Display(Name="Status", AutoGenerateField=true)]
    [RequiredValueVerifier(ErrorMessageResourceName="EmailAddress_Status")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public System.Int32 Status {
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CreatedBy.</summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name="CreatedBy", AutoGenerateField=true)]
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="EmailAddress_CreatedBy")]
    [Editable(true)]
    [DataMember]
    public System.String CreatedBy {
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CreatedOn.</summary>
    [DataMember]
    [Display(Name="CreatedOn", AutoGenerateField=true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public System.Nullable<System.DateTime> CreatedOn {
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }

    /// <summary>Gets or sets the LastModifiedBy.</summary>
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="EmailAddress_LastModifiedBy")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name="LastModifiedBy", AutoGenerateField=true)]
    public System.String LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }

    /// <summary>Gets or sets the LastModifiedOn.</summary>
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name="LastModifiedOn", AutoGenerateField=true)]
    [DataMember]
    public System.Nullable<System.DateTime> LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }

    /// <summary>Gets or sets the CreatedByEmployee.</summary>
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="EmailAddress_CreatedByEmployee")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Display(Name="CreatedByEmployee", AutoGenerateField=true)]
    [Editable(true)]
    public System.String CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }

    /// <summary>Gets or sets the LastModifiedByEmployee.</summary>
    [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="EmailAddress_LastModifiedByEmployee")]
    [DataMember]
    [Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.String LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }

    #endregion Data Properties

    #region Navigation Properties

    /// <summary>Gets or sets the BaseType.</summary>
    [Display(Name="BaseType", AutoGenerateField=false)]
    [DataMember]
    [Bindable(false)]
    public BaseType BaseType {
      get { return PropertyMetadata.BaseType.GetValue(this); }
      set { PropertyMetadata.BaseType.SetValue(this, value); }
    }

    /// <summary>Gets or sets the Party.</summary>
    [Bindable(false)]
    [Display(Name="Party", AutoGenerateField=false)]
    [DataMember]
    public Party Party {
      get { return PropertyMetadata.Party.GetValue(this); }
      set { PropertyMetadata.Party.SetValue(this, value); }
    }

    /// <summary>Gets the Location.</summary>
    [Display(Name="Location", AutoGenerateField=false)]
    [DataMember]
    [Bindable(false)]
    public RelatedEntityList<Location> Location {
      get { return PropertyMetadata.Location.GetValue(this); }
    }

    /// <summary>Gets the PartyDefault.</summary>
    [Display(Name="PartyDefault", AutoGenerateField=false)]
    [Bindable(false)]
    [DataMember]
    public RelatedEntityList<Party> PartyDefault {
      get { return PropertyMetadata.PartyDefault.GetValue(this); }
    }

    #endregion Navigation Properties

    #region Property Metadata
    /// <summary>
    /// The metadata for each property in the <see cref="EmailAddress"/> entity.
    /// </summary>
    public class PropertyMetadata {
      /// <summary>
      /// Gets a value indicating the key property, <see cref="EmailAddress.InternalId"/>.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.Guid> InternalId = new DataEntityProperty<EmailAddress, System.Guid>(
        "InternalId",
        false,
        true,
        ConcurrencyStrategy.None,
        false,
        null,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.PartyId"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.Nullable<System.Guid>> PartyId = new DataEntityProperty<EmailAddress, System.Nullable<System.Guid>>(
        "PartyId",
        true,
        false,
        ConcurrencyStrategy.None,
        false,
        "Party",
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.EmailAddressType"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.Guid> EmailAddressType = new DataEntityProperty<EmailAddress, System.Guid>(
        "EmailAddressType",
        false,
        false,
        ConcurrencyStrategy.None,
        false,
        "BaseType",
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.Email"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.String> Email = new DataEntityProperty<EmailAddress, System.String>(
        "Email",
        true,
        false,
        ConcurrencyStrategy.None,
        false,
        null,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.RowVersion"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.Int32> RowVersion = new DataEntityProperty<EmailAddress, System.Int32>(
        "RowVersion",
        false,
        false,
        ConcurrencyStrategy.AutoIncrement,
        false,
        null,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.Status"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.Int32> Status = new DataEntityProperty<EmailAddress, System.Int32>(
        "Status",
        false,
        false,
        ConcurrencyStrategy.None,
        false,
        null,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.CreatedBy"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.String> CreatedBy = new DataEntityProperty<EmailAddress, System.String>(
        "CreatedBy",
        true,
        false,
        ConcurrencyStrategy.None,
        false,
        null,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.CreatedOn"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.Nullable<System.DateTime>> CreatedOn = new DataEntityProperty<EmailAddress, System.Nullable<System.DateTime>>(
        "CreatedOn",
        true,
        false,
        ConcurrencyStrategy.None,
        false,
        null,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.LastModifiedBy"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.String> LastModifiedBy = new DataEntityProperty<EmailAddress, System.String>(
        "LastModifiedBy",
        true,
        false,
        ConcurrencyStrategy.None,
        false,
        null,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.LastModifiedOn"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.Nullable<System.DateTime>> LastModifiedOn = new DataEntityProperty<EmailAddress, System.Nullable<System.DateTime>>(
        "LastModifiedOn",
        true,
        false,
        ConcurrencyStrategy.None,
        false,
        null,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.CreatedByEmployee"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.String> CreatedByEmployee = new DataEntityProperty<EmailAddress, System.String>(
        "CreatedByEmployee",
        true,
        false,
        ConcurrencyStrategy.None,
        false,
        null,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.LastModifiedByEmployee"/> property.
      /// </summary>
      public static readonly DataEntityProperty<EmailAddress, System.String> LastModifiedByEmployee = new DataEntityProperty<EmailAddress, System.String>(
        "LastModifiedByEmployee",
        true,
        false,
        ConcurrencyStrategy.None,
        false,
        null,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.BaseType"/> property.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<EmailAddress, BaseType> BaseType = new NavigationScalarEntityProperty<EmailAddress, BaseType>(
        "BaseType",
        true,
        "FK_EmailAddress_BaseType",
        QueryDirection.ToRole2,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.Party"/> property.
      /// </summary>
      public static readonly NavigationScalarEntityProperty<EmailAddress, Party> Party = new NavigationScalarEntityProperty<EmailAddress, Party>(
        "Party",
        true,
        "FK_EmailAddress_Party",
        QueryDirection.ToRole2,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.Location"/> property.
      /// </summary>
      public static readonly NavigationListEntityProperty<EmailAddress, Location> Location = new NavigationListEntityProperty<EmailAddress, Location>(
        "Location",
        true,
        "FK_Location_EmailAddress",
        QueryDirection.ToRole1,
        false,
        true);
      /// <summary>
      /// Gets a value indicating the <see cref="EmailAddress.PartyDefault"/> property.
      /// </summary>
      public static readonly NavigationListEntityProperty<EmailAddress, Party> PartyDefault = new NavigationListEntityProperty<EmailAddress, Party>(
        "PartyDefault",
        true,
        "FK_Party_DefaultEmailAddress",
        QueryDirection.ToRole1,
        false,
        true);
    }
    #endregion

    #region EntityPropertyNames
    /// <summary>
    /// The names of the properties of the <see cref="EmailAddress"/> entity.
    /// </summary>
    public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
      public const String InternalId = "InternalId";
      public const String PartyId = "PartyId";
      public const String EmailAddressType = "EmailAddressType";
      public const String Email = "Email";
      public const String RowVersion = "RowVersion";
      public const String Status = "Status";
      public const String CreatedBy = "CreatedBy";
      public const String CreatedOn = "CreatedOn";
      public const String LastModifiedBy = "LastModifiedBy";
      public const String LastModifiedOn = "LastModifiedOn";
      public const String CreatedByEmployee = "CreatedByEmployee";
      public const String LastModifiedByEmployee = "LastModifiedByEmployee";
      public const String BaseType = "BaseType";
      public const String Party = "Party";
      public const String Location = "Location";
      public const String PartyDefault = "PartyDefault";
    }
    #endregion EntityPropertyNames

    /// <summary>
    /// Creates a new email address for the provided party and adds it to the manager.
    /// </summary>
    /// <returns>The new email address.</returns>
    /// <exception cref="ArgumentNullException">Thrown when <c>Manager</c> is null.</exception>
    public static EmailAddress Create(EntityManager manager, Party party, EmailAddressType emailType,
      string emailAddress) {

      // The manager is checked first because every later step needs it. The party and type are not
      // checked here.
      if (manager == null) {
        throw new ArgumentNullException();
      }

      EmailAddress newEmailAddress = manager.CreateEntity<EmailAddress>();
      newEmailAddress.InternalId = Guid.NewGuid();
      // A missing party is replaced by the manager's null entity, not a null reference. The
      // IsNullEntity checks further down depend on this.
      newEmailAddress.Party = IsNullEntity(party)
        ? manager.GetNullEntity<Party>()
        : ResolveEntity(party, manager);
      // The type is resolved against the same manager as the new entity, so both relations belong
      // to one manager.
      newEmailAddress.BaseType = ResolveEntity(emailType, manager);
      newEmailAddress.Email = emailAddress;
      // New addresses always start Active. Delete() later moves them to Deleted.
      newEmailAddress.Status = (Int32)EntityStatus.Active;

      newEmailAddress.EntityAspect.AddToManager();

      // This runs after AddToManager, so the count includes the new address. A count of 1 means
      // this is the party's only address, and it becomes the default. If the party already has
      // other addresses but no default, the new address does not become the default. A null party
      // is skipped.
      if (!IsNullEntity(newEmailAddress.Party) && IsNullEntity(newEmailAddress.Party.DefaultEmailAddress)
        && newEmailAddress.Party.EmailAddresses.Count == 1) {
          newEmailAddress.Party.DefaultEmailAddress = newEmailAddress;
      }

      return newEmailAddress;
    }

    /// <summary>
    /// Return the Email address entity status.
    /// </summary>
    public override EntityStatus GetEntityStatus() {
      // Status holds the integer value of EntityStatus. A value with no matching member is cast
      // without any check.
      EntityStatus entstatus = (EntityStatus)this.Status;
      return entstatus;
    }


    /// <summary>
    ///  Overriding the To String method to identify the email address
    /// </summary>
    public override string ToString() {
      // The runtime type name is used, so a subclass prints its own name before the email.
      string email = string.Format("{0}: {1}", GetType().Name, Email);
      return email;
    }

    /// <summary>
    /// Updates the existing default email address with the provided email address and type if
    /// an email address is already assigned to this party. Otherwise it creates a new default
    /// email address for the party.
    /// </summary>
    /// <param name="party">Party to which the email address is assigned.</param>
    /// <param name="emailType">Email address type.</param>
    /// <param name="newEmailAddress">New email address.</param>
    public static void UpdateDefault(EntityManager em, Party party, EmailAddressType emailType, string newEmailAddress) {

      // The party is dereferenced without a check, so a null party throws here.
      EmailAddress emailAddr = party.DefaultEmailAddress;
      if (IsNullEntity(emailAddr)) {
        // When there is no default, a new address is created. Create makes it the default only
        // when it is the party's only address. If the party already has other addresses, this
        // branch leaves the party without a default.
        Create(em, party, emailType, newEmailAddress);
      }
      else {
        // The existing default is changed in place, so its key and its links to locations stay the
        // same.
        emailAddr.BaseType = emailType;
        emailAddr.Email = newEmailAddress;
      }
    }

    /// <summary>
    /// Sets the given email address as default email address for the provided party.
    /// </summary>
    /// <param name="party">Party to which the email address is assigned.</param>
    /// <param name="email">Provided email address.</param>
    public static void SetDefault(Party party, EmailAddress email) {
      // The address is assigned as given. Whether it belongs to this party is not checked here.
      party.DefaultEmailAddress = email;
    }



    #region IPermissable Implementation

    /// <summary>
    /// Determines whether the current user can view the this Email address.
    /// </summary>
    public bool CanAccess() {
      // Viewing is never restricted for this type. Only saving is checked, in CanSaveChanges.
      return true;
    }

    /// <summary>
    /// Determines whether the current user can edit this email address.
    /// </summary>
    public bool CanSaveChanges() {

      // The current user is looked up through this entity's manager, so the entity must be
      // attached when this is called.
      AppUser user = AppUser.GetCurrentUser(EntityAspect.EntityManager);
      BaseEntity c = GetRootContainer();
      // An address whose root container is an appointment may always be saved. For these, the
      // security principal is never consulted.
      if (c is DomainModel.Appointment)
        return true;
      var p = user.GetSecurityPrincipal();
      // For party-owned addresses, any one of the Add, Edit or Delete containment permissions on
      // the root container is enough to save.
      if (p.HasContainmentPermission(c, ContainmentPermission.Add) ||
          p.HasContainmentPermission(c, ContainmentPermission.Edit) ||
          p.HasContainmentPermission(c, ContainmentPermission.Delete))
        return true;
      return false;
    }

    /// <summary>
    /// Determines whether the current user can view the containment browser of this email address.
    /// </summary>
    public bool CanViewContainment() {
      return true;
    }

    /// <summary>
    /// Gets the effective permission of the user for this entity.
    /// </summary>
    /// <param name="user">The user.</param>
    public AppUserPermission GetPermissionFor(AppUser user) {
      // No per-entity permission is kept for email addresses, so this always returns null.
      return null;
    }

    /// <summary>
    /// Returns all AppUserPermission entities for this instance for the specified user.
    /// </summary>
    /// <param name="user">The user.</param>
    /// <returns>Returns a collection of AppUserPermission entities for the speciifed user.</returns>
    public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user) {
      // Command permissions are looked up by this address's InternalId in the entity's own
      // manager.
      return AppUserPermission.GetCommandPermissionsFor(EntityAspect.EntityManager, user, InternalId);
    }


    /// <summary>
    /// Event that is raised when a new AppUserPermission entity is added for this email address
    /// </summary>
    /// <param name="user">The user.</param>
    /// <param name="aup">The AppUserPermission entity.</param>
    public void OnAddEntityPermission(AppUser user, AppUserPermission aup) {
    }

    /// <summary>
    /// Event that is called when a new EmailAddress instance is created by an EntityManager.
    /// </summary>
    public void OnCreateEntity() {
    }

    #endregion IPermissable Implementation

    /// <summary>
    /// Gets the party or parent entity to which it belongs - either location or the party.
    /// </summary>
    public BaseEntity GetRootContainer() {
      // The first linked location decides the container. If it has an appointment, the appointment
      // outranks the party.
      if (Location.FirstOrDefault() != null) {
        DomainModel.Appointment app = Location.FirstOrDefault().Appointment;
        if (!IsNullEntity(app))
          return app;
      }
      // Without an appointment, the party is returned. This may be the null entity when the
      // address was created without a party.
      return this.Party;
    }


    /// <summary>
    /// This is a soft delete. The address is marked Deleted and stays in the manager, so it is
    /// saved as a modification. Before that, the party's default is handed on when this address was
    /// the default.
    /// </summary>
    protected override void Delete() {
      // If it is the default email address & is deleted find another email address that exists in the email address list, if found make it
      // the default email address ensure that they Default is not deleted

      if (this.Party.DefaultEmailAddress.InternalId.Equals(this.InternalId)) {
        this.Party.DefaultEmailAddress = null;
      }

      // This runs both when the default was just cleared and when the party had no default to
      // begin with. In either case a replacement is chosen from the party's other addresses.
      if (IsNullEntity(this.Party.DefaultEmailAddress)) {
        // Party.EmailAddresses still contains this address, because nothing is removed from the
        // list. It must be filtered out by key, or the deleted address could be picked again.
        List<EmailAddress> eaList = this.Party.EmailAddresses.Where(c => !c.InternalId.Equals(this.InternalId)).ToList();
        // A replacement is promoted only when exactly one other address remains. With none, or
        // with two or more, the party is left without a default and no choice is made among
        // several.
        if (eaList.Count == 1) {
          this.Party.DefaultEmailAddress = eaList.FirstOrDefault();
        }
      }

      // The status is set last, after the default has been handed on. OnLogAction reads this
      // status to log a Modified entity as a deletion rather than an edit.
      Status = (int)EntityStatus.Deleted;
    }

    #region Logging methods
    protected override void OnLogAction(DomainModelAuditTrailEntityManager em,
      DordaDor.Security.UserIdentity user, DateTime dateTimeStamp) {

      EntityState eState = EntityAspect.EntityState;

      // Deletion is soft, so a deleted address reaches this switch as Modified. Any other state,
      // such as Unchanged, falls through and writes no audit entry.
      switch (eState) {
        case EntityState.Added:
          this.OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.Email);
          break;

        case EntityState.Modified:
          // A Modified entity whose Status is Deleted was removed through Delete(), so it is
          // logged as a deletion. Every other modification is logged as an edit.
          if (this.GetEntityStatus() == EntityStatus.Deleted)
            this.OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.Email);
          else this.OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Email, null);
          break;

        case EntityState.Deleted:
          // A physical delete is not supported. Entities of this type are expected to be
          // soft-deleted through Delete().
          throw new NotSupportedException();
      }
    }

    protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, 
      DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct) {
      string actionID = AuditActionID.DataEdited;
      BaseEntity mainParentEntity = null;
      BaseEntity relatedEntity = null;

      // Person and Organisation parties are logged against the party. Any other party is treated
      // as a location-owned address and logged against the location's appointment.
      if (this.Party is Person || this.Party is Organisation) {
        mainParentEntity = this.Party;
      } else {
        // address
        Location loc = this.Location.FirstOrDefault();
        // The location may not be loaded into the manager's cache. The manager is then queried for
        // the location that points at this address.
        if (IsNullEntity(loc)) {
          // fix an issue where Location was not in entitymanager
          loc = EntityAspect.EntityManager.GetQuery<Location>().FirstOrDefault(l => l.EmailAddress.InternalId.Equals(this.InternalId));
        }
        // Without an appointment, mainParentEntity stays null. The type change is then not logged
        // separately, and only the base edit entry is written.
        if (!IsNullEntity(loc) && !IsNullEntity(loc.Appointment)) {
          mainParentEntity = loc.Appointment;
          relatedEntity = loc;
        }
      }

      if (mainParentEntity != null) {
        // The type change is logged first and passed back through auAct by reference. The base
        // call can then add its details to the same action instead of starting a new one.
        AuditBaseTypeLogger biLog = new AuditBaseTypeLogger(this, mainParentEntity, relatedEntity);
        biLog.LogEdited<EmailAddressType>(em, user.Name, dateTimeStamp, actionCategory, actionID,
          PropertyMetadata.EmailAddressType, PathFor(e => e.BaseType), ref auAct);
      }

      // The base method receives actionID rather than actionCategory. The category is set on the
      // returned action right after this call.
      auAct = base.OnLogDataEdited(em, user, dateTimeStamp, actionID, auAct);
      if (auAct != null) {
        // An empty category falls back to the runtime type name, for example "EmailAddress".
        auAct.ActionCategory = string.IsNullOrEmpty(actionCategory) ? this.GetType().Name : actionCategory;
        // The referenced entity is overwritten only when it is missing or points elsewhere. The
        // action then always references the party or appointment.
        if (mainParentEntity != null
          && (!auAct.ReferencedEntityId.HasValue || !auAct.ReferencedEntityId.Value.Equals(mainParentEntity.KeyId))) {
          auAct.ReferencedEntityId = mainParentEntity.KeyId;
          auAct.ReferencedEntityType = mainParentEntity.GetType().Name;
        }
        // The related entity is set only for appointment addresses. For party addresses,
        // relatedEntity is null and whatever the base call set is kept.
        if (relatedEntity != null
          && (!auAct.RelatedEntityId.HasValue || !auAct.RelatedEntityId.Value.Equals(relatedEntity.KeyId))) {
          auAct.RelatedEntityId = relatedEntity.KeyId;
          auAct.RelatedEntityType = relatedEntity.GetType().Name;
        }
      }

      return auAct;
    }

    protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em,
      DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory) {

      Type type = GetType();
      // An empty category falls back to the runtime type name, so a subclass is logged under its
      // own name.
      actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;

      string actionID = AuditActionID.Created;
      auAction auAct = null;
      AuditTrailLogger log = new AuditTrailLogger(em);

      // Party addresses are logged against the party with no related entity. Appointment addresses
      // are logged against the appointment, with the location as the related entity.
      if (this.Party is Person || this.Party is Organisation) {
        auAct = log.LogAction(actionCategory, actionID, this, this.Party, null, user.Name, dateTimeStamp);
      } else {
        // address
        Location loc = this.Location.FirstOrDefault();
        // This is the same lookup used when logging edits, for a location that is not in the
        // manager's cache.
        if (IsNullEntity(loc)) {
          // fix an issue where Location was not in entitymanager
          loc = EntityAspect.EntityManager.GetQuery<Location>().FirstOrDefault(l => l.EmailAddress.InternalId.Equals(this.InternalId));
        }
        if (!IsNullEntity(loc) && !IsNullEntity(loc.Appointment)) {
          auAct = log.LogAction(actionCategory, actionID, this, loc.Appointment, loc, user.Name, dateTimeStamp);
        }
      }

      // When the address has neither a Person or Organisation party nor a location with an
      // appointment, no action is created and nothing is logged.
      if (auAct != null) {
        AddLogDetail(em, auAct);
      }
    }

    protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em,
      DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory) {

      Type type = GetType();
      actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;

      string actionID = AuditActionID.Deleted;
      auAction auAct = null;
      AuditTrailLogger log = new AuditTrailLogger(em);

      // Deletions use the same parent rules as additions, so both entries for one address point at
      // the same container.
      if (this.Party is Person || this.Party is Organisation) {
        auAct = log.LogAction(actionCategory, actionID, this, this.Party, null, user.Name, dateTimeStamp);
      } else {
        // address
        Location loc = this.Location.FirstOrDefault();
        // This is the same lookup used when logging edits, for a location that is not in the
        // manager's cache.
        if (IsNullEntity(loc)) {
          // fix an issue where Location was not in entitymanager
          loc = EntityAspect.EntityManager.GetQuery<Location>().FirstOrDefault(l => l.EmailAddress.InternalId.Equals(this.InternalId));
        }
        if (!IsNullEntity(loc) && !IsNullEntity(loc.Appointment)) {
          auAct = log.LogAction(actionCategory, actionID, this, loc.Appointment, loc, user.Name, dateTimeStamp);
        }
      }

      // The detail records the current email as the new value, even for a deletion, because the
      // soft-deleted entity still holds it.
      if (auAct != null) {
        AddLogDetail(em, auAct);
      }
    }

    private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct) {

      // An empty or null email adds no detail line. The old value is always recorded as null, so
      // the detail reads as a value that was set.
      if (!string.IsNullOrEmpty(Email)) {
        auAct.AddDetail(em, PathFor(e => e.Email), null as string, Email);
      }
    }
    #endregion
  }
}
