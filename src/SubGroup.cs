/*
 * Links a parent TrainingGroup to a child TrainingGroup at a given ChildLevel, and stores every
 * value through static IdeaBlade property descriptors instead of instance fields. Create builds a
 * link, attaches it to an entity manager and, for a child that is not newly added, calls
 * ResetFullPath on it. CanAccess, CanSaveChanges and the other permission members decide
 * visibility from the current user's training groups and entity permissions. Deletion is soft:
 * Status becomes Deleted, and OnLogAction writes an audit entry and queues a message when a link
 * is added or soft-deleted.
 */
using System;
using System.Collections.Generic;

namespace DomainModel {

  /// <summary>
  /// The two IdeaBlade attributes bind the entity to the DataModelSkillConContext data source and
  /// its SubGroups entity set, and DataContract with IsReference keeps shared object references
  /// when serialized.
  /// </summary>
  [IdeaBlade.EntityModel.DataSourceKeyNameAttribute("DataModelSkillConContext")]
  [IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("DataModelSkillConContext.SubGroups")]
  [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
  public class SubGroup : DomainModel.BaseEntity, IPermissable {
    /// <summary>
    /// Turns a lambda such as s =&gt; s.ParentId into the property-path string the IdeaBlade
    /// library uses, so callers avoid hard-coded names.
    /// </summary>
    public static string PathFor(System.Linq.Expressions.Expression<System.Func<SubGroup, object>> expr) {
        return IdeaBlade.Core.PropertyPath.For<SubGroup>(expr);
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.Key]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="InternalId", AutoGenerateField=true)]
    [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName="SubGroup_InternalId")]
    public System.Guid InternalId {
      // Like every property here, the getter and setter go through the static descriptor in
      // PropertyMetadata; this class holds no backing field.
      get { return SubGroup.PropertyMetadata.InternalId.GetValue(this); }
      set { SubGroup.PropertyMetadata.InternalId.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(false)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="ParentId", AutoGenerateField=false)]
    public System.Guid? ParentId {
      get { return SubGroup.PropertyMetadata.ParentId.GetValue(this); }
      set { SubGroup.PropertyMetadata.ParentId.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(false)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="ChildId", AutoGenerateField=false)]
    public System.Guid? ChildId {
      get { return SubGroup.PropertyMetadata.ChildId.GetValue(this); }
      set { SubGroup.PropertyMetadata.ChildId.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="ChildLevel", AutoGenerateField=true)]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    public System.Int32? ChildLevel {
      get { return SubGroup.PropertyMetadata.ChildLevel.GetValue(this); }
      set { SubGroup.PropertyMetadata.ChildLevel.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [IdeaBlade.EntityModel.ConcurrencyStrategy(IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement)]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="RowVersion", AutoGenerateField=true)]
    [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName="SubGroup_RowVersion")]
    public System.Int32 RowVersion {
      get { return SubGroup.PropertyMetadata.RowVersion.GetValue(this); }
      set { SubGroup.PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="Status", AutoGenerateField=true)]
    [IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName="SubGroup_Status")]
    public System.Int32 Status {
      get { return SubGroup.PropertyMetadata.Status.GetValue(this); }
      set { SubGroup.PropertyMetadata.Status.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="CreatedBy", AutoGenerateField=true)]
    [IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="SubGroup_CreatedBy")]
    public System.String CreatedBy {
      get { return SubGroup.PropertyMetadata.CreatedBy.GetValue(this); }
      set { SubGroup.PropertyMetadata.CreatedBy.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="CreatedOn", AutoGenerateField=true)]
    public System.DateTime? CreatedOn {
      // Nullable timestamp with no verifier; nothing in this class assigns it.
      get { return SubGroup.PropertyMetadata.CreatedOn.GetValue(this); }
      set { SubGroup.PropertyMetadata.CreatedOn.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="LastModifiedBy", AutoGenerateField=true)]
    [IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="SubGroup_LastModifiedBy")]
    public System.String LastModifiedBy {
      get { return SubGroup.PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { SubGroup.PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="LastModifiedOn", AutoGenerateField=true)]
    public System.DateTime? LastModifiedOn {
      get { return SubGroup.PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { SubGroup.PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="CreatedByEmployee", AutoGenerateField=true)]
    [IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="SubGroup_CreatedByEmployee")]
    public System.String CreatedByEmployee {
      get { return SubGroup.PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { SubGroup.PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
    [global::System.ComponentModel.DataAnnotations.Editable(true)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
    [IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="SubGroup_LastModifiedByEmployee")]
    public System.String LastModifiedByEmployee {
      get { return SubGroup.PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { SubGroup.PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }
    #region Navigation Properties

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(false)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="Child", AutoGenerateField=false)]
    public DomainModel.TrainingGroup Child {
      get { return SubGroup.PropertyMetadata.Child.GetValue(this); }
      set { SubGroup.PropertyMetadata.Child.SetValue(this, value); }
    }

    [global::System.Runtime.Serialization.DataMemberAttribute()]
    [global::System.ComponentModel.Bindable(false)]
    [global::System.ComponentModel.DataAnnotations.Display(Name="Parent", AutoGenerateField=false)]
    public DomainModel.TrainingGroup Parent {
      get { return SubGroup.PropertyMetadata.Parent.GetValue(this); }
      set { SubGroup.PropertyMetadata.Parent.SetValue(this, value); }
    }

    #endregion

    /// <summary>
    /// String constants equal to each property name, for code that refers to properties by name.
    /// </summary>
    public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string ParentId = "ParentId";
      public const string ChildId = "ChildId";
      public const string ChildLevel = "ChildLevel";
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

    /// <summary>
    /// One static descriptor per property, each built with its name, type and concurrency strategy
    /// and shared by all SubGroup instances.
    /// </summary>
    public class PropertyMetadata {
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Guid> InternalId = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Guid>("InternalId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// ParentId and ChildId are the only data descriptors that name a navigation property, Parent
      /// and Child respectively; all others pass null.
      /// </summary>
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Guid?> ParentId = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Guid?>("ParentId", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, "Parent", true);
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Guid?> ChildId = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Guid?>("ChildId", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, "Child", true);
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Int32?> ChildLevel = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Int32?>("ChildLevel", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// The only descriptor using ConcurrencyStrategy.AutoIncrement.
      /// </summary>
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Int32> RowVersion = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Int32>("RowVersion", false, false, IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement, false, null, true);
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Int32> Status = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.Int32>("Status", false, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.String> CreatedBy = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.String>("CreatedBy", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.DateTime?> CreatedOn = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.DateTime?>("CreatedOn", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.String> LastModifiedBy = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.String>("LastModifiedBy", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.DateTime?> LastModifiedOn = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.DateTime?>("LastModifiedOn", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.String> CreatedByEmployee = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.String>("CreatedByEmployee", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
      public static readonly IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.String> LastModifiedByEmployee = new IdeaBlade.EntityModel.DataEntityProperty<DomainModel.SubGroup, System.String>("LastModifiedByEmployee", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// Both navigation descriptors use QueryDirection.ToRole2 and differ only in name and
      /// association.
      /// </summary>
      public static readonly IdeaBlade.EntityModel.NavigationScalarEntityProperty<DomainModel.SubGroup, DomainModel.TrainingGroup> Child = new IdeaBlade.EntityModel.NavigationScalarEntityProperty<DomainModel.SubGroup, DomainModel.TrainingGroup>("Child", true, "FK_TrainingSubGroups_ToChild", IdeaBlade.EntityModel.QueryDirection.ToRole2, true);
      public static readonly IdeaBlade.EntityModel.NavigationScalarEntityProperty<DomainModel.SubGroup, DomainModel.TrainingGroup> Parent = new IdeaBlade.EntityModel.NavigationScalarEntityProperty<DomainModel.SubGroup, DomainModel.TrainingGroup>("Parent", true, "FK_TrainingSubGroups_ToParent", IdeaBlade.EntityModel.QueryDirection.ToRole2, true);
    }
    /// <summary>
    /// Builds and attaches a new link in one call; parent and child may be null entities, and
    /// childLevel is stored unchanged.
    /// </summary>
    public static SubGroup Create(IdeaBlade.EntityModel.EntityManager manager, TrainingGroup parent, TrainingGroup child, int childLevel) {
      // The entity is created by the manager but joins its cache only at AddToManager below.
      var subGroup = manager.CreateEntity<SubGroup>();

      subGroup.InternalId = Guid.NewGuid();
      // Both ends pass through ResolveEntity with this manager before being assigned.
      subGroup.Parent = ResolveEntity<TrainingGroup>(parent, manager);
      subGroup.Child = ResolveEntity<TrainingGroup>(child, manager);
      subGroup.ChildLevel = childLevel;

      // Every new link starts Active, so GetEntityStatus reports Active until Delete runs.
      subGroup.Status = (int)BaseEntity.EntityStatus.Active;

      // Runs after key, links, level and status are set, so the entity enters the manager with all
      // of them filled.
      subGroup.EntityAspect.AddToManager();

      // ResetFullPath is called only for a real child that is not in the Added state; for example,
      // a new link for a child created in the same unit of work skips it.
      if (!IsNullEntity(child) && (child.EntityAspect.EntityState != IdeaBlade.EntityModel.EntityState.Added)) {
        child.ResetFullPath(child);
      }

      return subGroup;
    }

    /// <summary>
    /// Returns true at once when the user principal ignores permission checks; otherwise a link
    /// with no child is allowed and a link with a child is allowed only if that child is among the
    /// current user's training groups.
    /// </summary>
    public bool CanAccess() {
      var em = this.EntityAspect.EntityManager;
      // The current principal is taken from a helper wrapped around this entity's own manager.
      var adoNetEm = new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);
      var principal = adoNetEm.GetUserPrincipal();
      if (principal.IgnorePermissionChecks()) {
        return true;
      }

      var child = this.Child;
      if (!IsNullEntity(child)) {  
        var appUser = AppUser.GetCurrentUser(em);
        var groups = TrainingGroup.GetTrainingGroupsByUser(appUser);

        // Membership uses the Contains of the returned collection, so the child must be equal to
        // one of the listed groups by that collection's comparison.
        var contains = groups.Contains(child);
        if (!contains) {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Each present end needs at least one of Delete, Update or Insert; for example, Update on the
    /// parent but none of the three on the child returns false. Missing ends are skipped, so a link
    /// with neither end returns true. Unlike CanAccess, no IgnorePermissionChecks shortcut is
    /// taken.
    /// </summary>
    public bool CanSaveChanges() {
      var user = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
      var grp = user.GetSecurityPrincipal();
      var parent = this.Parent;
      if (!IsNullEntity(parent)) {
        // The && chain stops at the first permission found, so later checks run only while none
        // has matched.
        if (!grp.HasEntityPermission(parent, DordaDor.Core.Permission.EntityPermission.Delete) &&
            !grp.HasEntityPermission(parent, DordaDor.Core.Permission.EntityPermission.Update) &&
            !grp.HasEntityPermission(parent, DordaDor.Core.Permission.EntityPermission.Insert)) {
          return false;
        }
      }
      var child = this.Child;
      if (!IsNullEntity(child)) {
        if (!grp.HasEntityPermission(child, DordaDor.Core.Permission.EntityPermission.Delete) &&
            !grp.HasEntityPermission(child, DordaDor.Core.Permission.EntityPermission.Update) &&
            !grp.HasEntityPermission(child, DordaDor.Core.Permission.EntityPermission.Insert)) {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Uses exactly the same rule as CanAccess.
    /// </summary>
    public bool CanViewContainment() {
      return this.CanAccess();
    }

    /// <summary>
    /// Returns null for every user, including null.
    /// </summary>
    public AppUserPermission GetPermissionFor(AppUser user) { return null; }


    /// <summary>
    /// Command permissions are looked up by this link's InternalId in its own entity manager.
    /// </summary>
    public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user) {
      return AppUserPermission.GetCommandPermissionsFor(EntityAspect.EntityManager, user, this.InternalId);
    }

    /// <summary>
    /// Adding an entity permission has no extra effect for this type.
    /// </summary>
    public void OnAddEntityPermission(AppUser user, AppUserPermission aup) { }


    /// <summary>
    /// No extra work on creation; Create already sets the key and status.
    /// </summary>
    public void OnCreateEntity() {

    }

    /// <summary>
    /// The link is its own root container.
    /// </summary>
    public BaseEntity GetRootContainer() {
      return this;
    } 


    /// <summary>
    /// A plain cast: an int outside the enum's defined values is returned as an undefined
    /// EntityStatus without error.
    /// </summary>
    public override BaseEntity.EntityStatus GetEntityStatus() {
      var entityStatus = (BaseEntity.EntityStatus)this.Status;
      return entityStatus;
    }

    /// <summary>
    /// Soft delete: the row stays, and on save OnLogAction sees a Modified entity whose status is
    /// Deleted and reports it as a deletion.
    /// </summary>
    protected override void Delete() {
      Status = (byte)EntityStatus.Deleted;
    }

    /// <summary>
    /// Chooses the audit and message by entity state: Added logs a move and queues
    /// TrainingGroupUpdated; Modified logs and queues TrainingGroupDeleted only when Status is
    /// Deleted, so other edits log nothing; Deleted throws; any other state does nothing.
    /// </summary>
    protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp) {

      // Every entry from this method uses the TrainingGroup action category.
      string action = AuditActionCategoryID.TrainingGroup;

      var entityState = this.EntityAspect.EntityState;
      switch (entityState) {
        case IdeaBlade.EntityModel.EntityState.Added:
          LogTrainingGroupMoved(em, user.Name, dateTimeStamp, action);
          // The message carries user name, timestamp, this link's id, type name, ToString text and
          // user id, with a message-type string.
          this.EnqueueMessageNRtDW(new global::DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.TrainingGroupUpdated"));
          break;
        case IdeaBlade.EntityModel.EntityState.Modified:
          if (this.GetEntityStatus() == DomainModel.BaseEntity.EntityStatus.Deleted) {
            LogTrainingGroupMoved(em, user.Name, dateTimeStamp, action);
            this.EnqueueMessageNRtDW(new global::DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.TrainingGroupDeleted"));
          }
          break;
        case IdeaBlade.EntityModel.EntityState.Deleted:
          // Removing the entity through the manager is rejected; Delete above only changes Status.
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Writes one TrainingGroupMoved audit entry naming this link and its two ends.
    /// </summary>
    private void LogTrainingGroupMoved(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp, string actionCategory) {
      var type = this.GetType();
      // A null or empty category falls back to the type name, here SubGroup; both callers pass a
      // category, so the fallback is not reached from them.
      actionCategory = String.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;
      var action = AuditActionID.TrainingGroupMoved;
      var audit = new AuditTrailLogger(em);
      // Ends for which IsNullEntity is true are passed to the logger as null.
      var parent = IsNullEntity(this.Parent) ? null : this.Parent;
      var child = IsNullEntity(this.Child) ? null : this.Child;
      audit.LogAction(actionCategory, action, this, parent, child, userName, dateTimeStamp);
    }
  }
}
