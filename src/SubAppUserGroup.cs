/*
 * Models a link in which one AppUserGroup, the Parent, contains another, the Child, with every
 * property value read and written through the static descriptors in PropertyMetadata. Create
 * builds a new link, runs both groups through ResolveEntity with the given manager and starts the
 * link as Active. Removal is a soft delete that Delete records in Status, so a removed link
 * reaches the audit code as a Modified entity. OnLogAction picks the audit entry from the entity
 * state plus Status; the added and removed entries then go through AddLogDetail, which writes the
 * names of both groups, recovering a group from its original foreign key when the navigation
 * reference is empty.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System.Runtime.Serialization;
using DordaDor.Security;
using DomainModel;
using DomainModelAuditTrail;



namespace DomainModel {
  /// <summary>
  /// The entity set and data source key bind the type to the DataModelSkillConContext model;
  /// IsReference on the data contract makes serialization keep object identity, so an object that
  /// is reached more than once through Parent, Child and their groups is written once and then
  /// referenced.
  /// </summary>
  [DefaultEntitySetName("DataModelSkillConContext.SubAppUserGroups")]
  [DataSourceKeyName("DataModelSkillConContext")]
  [DataContract(IsReference = true)]
  public class SubAppUserGroup : BaseEntity {
    /// <summary>
    /// Turns a lambda such as e =&gt; e.Parent into its property path string; AddLogDetail uses it
    /// so the audit detail name follows the property if it is renamed.
    /// </summary>
    public static string PathFor(System.Linq.Expressions.Expression<Func<SubAppUserGroup, Object>> expr) { return PropertyPath.For<SubAppUserGroup>(expr); }

    #region Primitive Properties

    #region InternalId

    /// <summary>
    /// Gets the value of the InternalId property for a specified SubAppUserGroup entity.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "SubAppUserGroup_InternalId")]
    [Key]
    public System.Guid InternalId {
      // The value lives behind the InternalId descriptor in PropertyMetadata rather than in a
      // backing field; the Key attribute makes it the identity that Create fills with a fresh
      // Guid.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }
    #endregion

    #region ParentId

    /// <summary>
    /// Gets the value of the ParentId property for a specified SubAppUserGroup entity.
    /// </summary>
    [DataMember]
    [Editable(true)]
    [Display(Name = "ParentId", AutoGenerateField = false)]
    [Bindable(false)]
    public System.Nullable<System.Guid> ParentId {
      // ParentId is the nullable foreign key that its descriptor pairs with the Parent navigation
      // property; it is hidden from binding and generated UI, and AddLogDetail reads its original
      // value when Parent yields nothing.
      get { return PropertyMetadata.ParentId.GetValue(this); }
      set { PropertyMetadata.ParentId.SetValue(this, value); }
    }
    #endregion

    #region ChildId

    /// <summary>
    /// Gets the value of the ChildId property for a specified SubAppUserGroup entity.
    /// </summary>
    [DataMember]
    [Editable(true)]
    [Display(Name = "ChildId", AutoGenerateField = false)]
    [Bindable(false)]
    public System.Nullable<System.Guid> ChildId {
      // Foreign key paired with the Child navigation property, hidden from binding like ParentId
      // and used by AddLogDetail in the same way.
      get { return PropertyMetadata.ChildId.GetValue(this); }
      set { PropertyMetadata.ChildId.SetValue(this, value); }
    }
    #endregion

    #region RowVersion

    /// <summary>
    /// Gets the value of the RowVersion property for a specified SubAppUserGroup entity.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "SubAppUserGroup_RowVersion")]
    [Display(Name = "RowVersion", AutoGenerateField = true)]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    public System.Int32 RowVersion {
      // AutoIncrement marks RowVersion as the optimistic concurrency column, so the persistence
      // layer raises it on each save and compares it to detect an update made by someone else in
      // the meantime.
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }
    #endregion

    #region Status

    /// <summary>
    /// Gets the value of the Status property for a specified SubAppUserGroup entity.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "Status", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "SubAppUserGroup_Status")]
    public System.Int32 Status {
      // Holds an EntityStatus value as an int; GetEntityStatus casts it back, and Delete writes
      // Deleted here instead of removing the row.
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }
    #endregion

    #region CreatedBy

    /// <summary>
    /// Gets the value of the CreatedBy property for a specified SubAppUserGroup entity.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CreatedBy", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SubAppUserGroup_CreatedBy")]
    public System.String CreatedBy {
      // Optional, and capped at 150 characters by the StringLengthVerifier; LastModifiedBy,
      // CreatedByEmployee and LastModifiedByEmployee carry the same limit.
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }
    #endregion

    #region CreatedOn

    /// <summary>
    /// Gets the value of the CreatedOn property for a specified SubAppUserGroup entity.
    /// </summary>
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CreatedOn", AutoGenerateField = true)]
    [DataMember]
    public System.Nullable<System.DateTime> CreatedOn {
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }
    #endregion

    #region LastModifiedBy

    /// <summary>
    /// Gets the value of the LastModifiedBy property for a specified SubAppUserGroup entity.
    /// </summary>
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SubAppUserGroup_LastModifiedBy")]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
    [DataMember]
    public System.String LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }
    #endregion

    #region LastModifiedOn

    /// <summary>
    /// Gets the value of the LastModifiedOn property for a specified SubAppUserGroup entity.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
    public System.Nullable<System.DateTime> LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }
    #endregion

    #region CreatedByEmployee

    /// <summary>
    /// Gets the value of the CreatedByEmployee property for a specified SubAppUserGroup entity.
    /// </summary>
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SubAppUserGroup_CreatedByEmployee")]
    [DataMember]
    [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    public System.String CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }
    #endregion

    #region LastModifiedByEmployee

    /// <summary>
    /// Gets the value of the LastModifiedByEmployee property for a specified SubAppUserGroup entity.
    /// </summary>
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "SubAppUserGroup_LastModifiedByEmployee")]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
    [DataMember]
    public System.String LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }
    #endregion

    #region Child

    /// <summary>
    /// Gets the value of the Child property for a specified SubAppUserGroup entity.
    /// </summary>
    [DataMember]
    [Display(Name = "Child", AutoGenerateField = false)]
    [Bindable(false)]
    public DomainModel.AppUserGroup Child {
      // Navigation to the contained group, tied to ChildId by the FK_SubAppUserGroup_ToChild
      // relation declared in PropertyMetadata.
      get { return PropertyMetadata.Child.GetValue(this); }
      set { PropertyMetadata.Child.SetValue(this, value); }
    }
    #endregion

    #region Parent

    /// <summary>
    /// Gets the value of the Parent property for a specified SubAppUserGroup entity.
    /// </summary>
    [DataMember]
    [Display(Name = "Parent", AutoGenerateField = false)]
    [Bindable(false)]
    public DomainModel.AppUserGroup Parent {
      // Navigation to the containing group, tied to ParentId by the FK_SubAppUserGroup_ToParent
      // relation.
      get { return PropertyMetadata.Parent.GetValue(this); }
      set { PropertyMetadata.Parent.SetValue(this, value); }
    }
    #endregion

    #endregion

    #region Create Methods

    /// <summary>
    /// Create a new SubAppUserGroup entity.
    /// </summary>
    public static SubAppUserGroup Create(EntityManager manager, DomainModel.AppUserGroup parent, DomainModel.AppUserGroup child) {
      // The new instance is not yet in the manager; every field is set before AddToManager below
      // attaches it.
      var entity = manager.CreateEntity<SubAppUserGroup>();

      // Assign unique identifier.
      entity.InternalId = System.Guid.NewGuid();
      // Both groups go through ResolveEntity with the same manager that receives the new link,
      // before they are assigned to the navigation properties.
      entity.Parent = ResolveEntity(parent, manager);
      entity.Child = ResolveEntity(child, manager);
      // Status carries the soft-delete state that GetEntityStatus reads; a new link starts at
      // Active.
      entity.Status = (int)EntityStatus.Active;

      // Invoke the following method to automatically add the newly
      // created entity to the EntityManager. You can also set properties
      // and decide if and when to call this (thus allowing you to
      // extend the create functionality).
      entity.EntityAspect.AddToManager();

      // The returned link is in the Added state, so when it is audited in that state OnLogAction
      // routes it to OnLogDataAdded.
      return entity;
    }

    #endregion

    /// <summary>
    /// Casts the stored int straight to the enum with no range check; an int with no matching
    /// member comes back as that raw value rather than failing.
    /// </summary>
    public override BaseEntity.EntityStatus GetEntityStatus() {
      var status = (EntityStatus)Status;
      return status;
    }

    /// <summary>
    /// Soft delete: changing Status leaves an attached entity Modified rather than Deleted, which
    /// is why OnLogAction detects removals inside its Modified case.
    /// </summary>
    protected override void Delete() {
      Status = (int)EntityStatus.Deleted;
    }

    /// <summary>
    /// Example: a new link is Added and logs AppSubGroupAddedToGroup; a stored link whose Delete
    /// set Status to Deleted is Modified with status Deleted and logs AppSubGroupRemovedFromGroup;
    /// any other Modified link goes to OnLogDataEdited. All three use the UserSecurity category.
    /// </summary>
    protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {
      var es = EntityAspect.EntityState;
      switch (es) {
        case EntityState.Added:
          OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity);
          break;
        case EntityState.Modified:
          if (GetEntityStatus() == EntityStatus.Deleted) {
            OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity);
          }
          else {
            OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity);
          }
          break;
        case EntityState.Deleted:
          // SubAppUserGroup entities should never be deleted using Delete because deleted state is controlled through the Status property.
          throw new NotSupportedException();
        default:
          // Do nothing, because not interested in any other entity states.
          break;
      }
    }

    /// <summary>
    /// The category falls back to the runtime type name only when it is null or empty; OnLogAction
    /// passes UserSecurity, so on that path the fallback is not used.
    /// </summary>
    protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory) {
      var type = this.GetType();
      actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;

      var actionType = AuditActionID.AppSubGroupAddedToGroup;

      // The logger receives the link itself, both groups and the user's name, and returns the
      // action record that AddLogDetail then attaches detail rows to.
      var logger = new AuditTrailLogger(em);
      var auAct = logger.LogAction(actionCategory, actionType, this, this.Parent, this.Child, user.Name, dateTimeStamp);
      this.AddLogDetail(em, auAct);
    }

    /// <summary>
    /// Mirrors OnLogDataAdded apart from the action ID; AddLogDetail copes with a Parent or Child
    /// reference that no longer yields a group by falling back to the original key values.
    /// </summary>
    protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory) {
      var type = this.GetType();
      actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;

      var actionType = AuditActionID.AppSubGroupRemovedFromGroup;

      var logger = new AuditTrailLogger(em);
      var auAct = logger.LogAction(actionCategory, actionType, this, this.Parent, this.Child, user.Name, dateTimeStamp);
      this.AddLogDetail(em, auAct);
    }

    /// <summary>
    /// Writes at most one detail per side, Parent first and then Child, each with a null original
    /// value and the group's Name as the new value; a side whose group cannot be found adds no
    /// detail.
    /// </summary>
    private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct) {
      var entity = Parent;
      // When the navigation reference yields nothing, the original ParentId snapshot can still
      // identify the group that was linked, so it is looked up by Guid through this entity's own
      // manager.
      if (IsNullEntity(entity)) {
        var entityIdObj = GetRawPropertyValue(PropertyMetadata.ParentId, EntityVersion.Original);
        // A nullable Guid that has a value is boxed as a plain Guid, so the type check passes for
        // a set key and fails for a null one, which skips the lookup.
        if (entityIdObj != null && entityIdObj is Guid) {
          var entityId = (Guid)entityIdObj;
          entity = ResolveEntityByGuid<AppUserGroup>(entityId, EntityAspect.EntityManager);
        }
      }

      if (!IsNullEntity(entity)) {
        // Create an action record linked to the above action.
        var propertyOrRelationName = (PathFor(e => e.Parent));
        // The detail always records the group name as the new value with no original, for removals
        // as well as additions; the action ID is what tells them apart.
        const string originalValue = null;
        var newValue = entity.Name;

        auAct.AddDetail(em, propertyOrRelationName, originalValue, newValue);
      }

      entity = Child;
      // Same fallback as for Parent, using the original ChildId value.
      if (IsNullEntity(entity)) {
        var entityIdObj = GetRawPropertyValue(PropertyMetadata.ChildId, EntityVersion.Original);
        if (entityIdObj != null && entityIdObj is Guid) {
          var entityId = (Guid)entityIdObj;
          entity = ResolveEntityByGuid<AppUserGroup>(entityId, EntityAspect.EntityManager);
        }
      }

      if (!IsNullEntity(entity)) {
        // Create an action record linked to the above action.
        var propertyOrRelationName = (PathFor(e => e.Child));
        const string originalValue = null;
        var newValue = entity.Name;

        auAct.AddDetail(em, propertyOrRelationName, originalValue, newValue);
      }

    }

    #region PropertyMetadata

    public class PropertyMetadata {
      public static readonly DataEntityProperty<SubAppUserGroup, System.Guid> InternalId;
      public static readonly DataEntityProperty<SubAppUserGroup, System.Nullable<System.Guid>> ParentId;
      public static readonly DataEntityProperty<SubAppUserGroup, System.Nullable<System.Guid>> ChildId;
      public static readonly DataEntityProperty<SubAppUserGroup, System.Int32> RowVersion;
      public static readonly DataEntityProperty<SubAppUserGroup, System.Int32> Status;
      public static readonly DataEntityProperty<SubAppUserGroup, System.String> CreatedBy;
      public static readonly DataEntityProperty<SubAppUserGroup, System.Nullable<System.DateTime>> CreatedOn;
      public static readonly DataEntityProperty<SubAppUserGroup, System.String> LastModifiedBy;
      public static readonly DataEntityProperty<SubAppUserGroup, System.Nullable<System.DateTime>> LastModifiedOn;
      public static readonly DataEntityProperty<SubAppUserGroup, System.String> CreatedByEmployee;
      public static readonly DataEntityProperty<SubAppUserGroup, System.String> LastModifiedByEmployee;
      public static readonly NavigationScalarEntityProperty<SubAppUserGroup, DomainModel.AppUserGroup> Child;
      public static readonly NavigationScalarEntityProperty<SubAppUserGroup, DomainModel.AppUserGroup> Parent;

      /// <summary>
      /// Descriptor arguments follow the property types: the second is true exactly for the
      /// nullable and string columns, the third only for the InternalId key, the fourth carries
      /// RowVersion's AutoIncrement, and the seventh names the navigation property that a foreign
      /// key belongs to.
      /// </summary>
      static PropertyMetadata() {
        InternalId = new DataEntityProperty<SubAppUserGroup, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
        ParentId = new DataEntityProperty<SubAppUserGroup, System.Nullable<System.Guid>>("ParentId", true, false, ConcurrencyStrategy.None, false, "Parent", true);
        ChildId = new DataEntityProperty<SubAppUserGroup, System.Nullable<System.Guid>>("ChildId", true, false, ConcurrencyStrategy.None, false, "Child", true);
        RowVersion = new DataEntityProperty<SubAppUserGroup, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
        Status = new DataEntityProperty<SubAppUserGroup, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
        CreatedBy = new DataEntityProperty<SubAppUserGroup, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
        CreatedOn = new DataEntityProperty<SubAppUserGroup, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
        LastModifiedBy = new DataEntityProperty<SubAppUserGroup, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
        LastModifiedOn = new DataEntityProperty<SubAppUserGroup, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
        CreatedByEmployee = new DataEntityProperty<SubAppUserGroup, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        LastModifiedByEmployee = new DataEntityProperty<SubAppUserGroup, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        // Each navigation descriptor names the relation it follows, one per foreign key, which
        // keeps Child and Parent apart although both point at AppUserGroup.
        Child = new NavigationScalarEntityProperty<SubAppUserGroup, DomainModel.AppUserGroup>("Child", true, "FK_SubAppUserGroup_ToChild", QueryDirection.ToRole2, true);
        Parent = new NavigationScalarEntityProperty<SubAppUserGroup, DomainModel.AppUserGroup>("Parent", true, "FK_SubAppUserGroup_ToParent", QueryDirection.ToRole2, true);
      }
    }

    #endregion

    #region EntityPropertyNames

    /// <summary>
    /// Name constants that hide the base class's nested type with new; each must match the name
    /// given to the matching descriptor in PropertyMetadata.
    /// </summary>
    public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string ParentId = "ParentId";
      public const string ChildId = "ChildId";
      public const string RowVersion = "RowVersion";
      public const string Status = "Status";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      public const string LastModifiedBy = "LastModifiedBy";
      public const string LastModifiedOn = "LastModifiedOn";
      public const string CreatedByEmployee = "CreatedByEmployee";
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public const string Child = "Child";
      public const string Parent = "Parent";
    }

    #endregion
  }
}
