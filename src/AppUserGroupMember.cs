/*
 * Defines the persisted link between a user and a user group, with an optional expiry date, an
 * integer status, a row version and audit fields, all stored through per-property metadata objects
 * rather than backing fields. New links are built by the internal Create factories, which set a
 * fresh Guid key, both related entities and an Active status before adding the entity to the
 * manager. Removal is a soft delete that only sets Status to Deleted, so the entity later arrives
 * at OnLogAction in the Modified state. OnLogAction uses the entity state and this status to write
 * a user-added, user-removed or edited entry to the audit trail, and the added and removed entries
 * also record the user and group names as details.
 */
namespace DomainModel
{
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using IdeaBlade.Core;
    using IdeaBlade.Validation;
    using IdeaBlade.EntityModel;
    using DomainModelAuditTrail;
    
    /// <summary>
    /// AppUserGroupMember
    /// </summary>
    [DataContract(IsReference=true), DefaultEntitySetName("DataModelSkillConContext.AppUserGroupMembers")]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class AppUserGroupMember : BaseEntity
    {
        /// <summary>
        /// One static descriptor per column, shared by all instances; each property getter and
        /// setter below delegates to the matching descriptor with this instance, so the entity's
        /// values are kept and tracked by the entity framework. The string after the concurrency
        /// strategy names the navigation property that a foreign key column belongs to, as
        /// AppUserGroupId does with "AppUserGroup".
        /// </summary>
        public class PropertyMetadata
        {
            public static readonly DataEntityProperty<AppUserGroupMember, System.Guid> InternalId = new DataEntityProperty<AppUserGroupMember, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<AppUserGroupMember, System.Guid> AppUserGroupId = new DataEntityProperty<AppUserGroupMember, System.Guid>("AppUserGroupId", false, false, ConcurrencyStrategy.None, false, "AppUserGroup", true);
            public static readonly DataEntityProperty<AppUserGroupMember, System.Guid> AppUserId = new DataEntityProperty<AppUserGroupMember, System.Guid>("AppUserId", false, false, ConcurrencyStrategy.None, false, "AppUser", true);
            public static readonly DataEntityProperty<AppUserGroupMember, System.DateTime?> ExpiryDate = new DataEntityProperty<AppUserGroupMember, System.DateTime?>("ExpiryDate", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// RowVersion is the only column given the AutoIncrement concurrency strategy, which
            /// matches the ConcurrencyStrategy attribute on its property.
            /// </summary>
            public static readonly DataEntityProperty<AppUserGroupMember, int> RowVersion = new DataEntityProperty<AppUserGroupMember, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
            public static readonly DataEntityProperty<AppUserGroupMember, int> Status = new DataEntityProperty<AppUserGroupMember, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<AppUserGroupMember, string> CreatedBy = new DataEntityProperty<AppUserGroupMember, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<AppUserGroupMember, System.DateTime?> CreatedOn = new DataEntityProperty<AppUserGroupMember, System.DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<AppUserGroupMember, string> LastModifiedBy = new DataEntityProperty<AppUserGroupMember, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<AppUserGroupMember, System.DateTime?> LastModifiedOn = new DataEntityProperty<AppUserGroupMember, System.DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<AppUserGroupMember, string> CreatedByEmployee = new DataEntityProperty<AppUserGroupMember, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<AppUserGroupMember, string> LastModifiedByEmployee = new DataEntityProperty<AppUserGroupMember, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// Navigation descriptors name the foreign key associations that link a member row to
            /// its user and its group.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<AppUserGroupMember, AppUser> AppUser = new NavigationScalarEntityProperty<AppUserGroupMember, AppUser>("AppUser", true, "FK_AppUserGroupMember_AppUser", QueryDirection.ToRole2, true);
            public static readonly NavigationScalarEntityProperty<AppUserGroupMember, AppUserGroup> AppUserGroup = new NavigationScalarEntityProperty<AppUserGroupMember, AppUserGroup>("AppUserGroup", true, "FK_AppUserGroupMember_AppUserGroup", QueryDirection.ToRole2, true);

        }
        /// <summary>
        /// String constants for every column and navigation name, extending the base entity's name
        /// list so callers can refer to properties without typing literals.
        /// </summary>
        public class EntityPropertyNames : Entity.EntityPropertyNames
        {
            public const string InternalId = "InternalId";
            public const string AppUserGroupId = "AppUserGroupId";
            public const string AppUserId = "AppUserId";
            public const string ExpiryDate = "ExpiryDate";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";

            public const string AppUser = "AppUser";
            public const string AppUserGroup = "AppUserGroup";
        }

        /// <summary>
        /// Builds the property path string for the member that the lambda selects; AddLogDetail
        /// uses it with e =&gt; e.AppUser and e =&gt; e.AppUserGroup to label audit details.
        /// </summary>
        public static string PathFor(Expression<Func<AppUserGroupMember, object>> expr)
        {
            return PropertyPath.For<AppUserGroupMember>(expr);
        }

	    #region -- Data Column Properties

        /// <summary>
        /// Gets or sets the internal identifier for the AppUserGroupMember entity.
        /// </summary>
        /// <value>System.Guid value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="InternalId", AutoGenerateField=true)]
        [Key()]
        [RequiredValueVerifier(ErrorMessageResourceName="AppUserGroupMember_InternalId")]
        public System.Guid InternalId
        {
            // Reads and writes go through the shared metadata descriptor, not a field, so every
            // property in this region follows the same pattern.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the internal identifier for the AppUserGroup entity.
        /// </summary>
        /// <value>System.Guid value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(false)]
        [Display(Name="AppUserGroupId", AutoGenerateField=false)]
        [RequiredValueVerifier(ErrorMessageResourceName="AppUserGroupMember_AppUserGroupId")]
        public System.Guid AppUserGroupId
        {
            get { return PropertyMetadata.AppUserGroupId.GetValue(this); }
            set { PropertyMetadata.AppUserGroupId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the internal identifier for the AppUser entity.
        /// </summary>
        /// <value>System.Guid value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(false)]
        [Display(Name="AppUserId", AutoGenerateField=false)]
        [RequiredValueVerifier(ErrorMessageResourceName="AppUserGroupMember_AppUserId")]
        public System.Guid AppUserId
        {
            get { return PropertyMetadata.AppUserId.GetValue(this); }
            set { PropertyMetadata.AppUserId.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the ExpiryDate value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value>System.Nullable&lt;System.DateTime&gt; value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="ExpiryDate", AutoGenerateField=true)]
        public System.DateTime? ExpiryDate
        {
            // Null means no expiry; only the four-argument Create factory sets it.
            get { return PropertyMetadata.ExpiryDate.GetValue(this); }
            set { PropertyMetadata.ExpiryDate.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the RowVersion value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value>System.Int32 value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="RowVersion", AutoGenerateField=true)]
        [ConcurrencyStrategy(IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement)]
        [RequiredValueVerifier(ErrorMessageResourceName="AppUserGroupMember_RowVersion")]
        public int RowVersion
        {
            // Incremented automatically on save under the AutoIncrement strategy and used for
            // optimistic concurrency checks.
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the Status value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value>System.Int32 value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="Status", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="AppUserGroupMember_Status")]
        public int Status
        {
            // Holds an EntityStatus value as an int; Create sets Active and Delete sets Deleted.
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the CreatedBy value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value>System.String value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="CreatedBy", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="AppUserGroupMember_CreatedBy")]
        public string CreatedBy
        {
            // Optional text limited to 150 characters by its StringLengthVerifier, like the other
            // three audit name columns.
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the CreatedOn value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value>System.Nullable&lt;System.DateTime&gt; value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="CreatedOn", AutoGenerateField=true)]
        public System.DateTime? CreatedOn
        {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the LastModifiedBy value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value>System.String value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="LastModifiedBy", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="AppUserGroupMember_LastModifiedBy")]
        public string LastModifiedBy
        {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the LastModifiedOn value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value>System.Nullable&lt;System.DateTime&gt; value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="LastModifiedOn", AutoGenerateField=true)]
        public System.DateTime? LastModifiedOn
        {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the CreatedByEmployee value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value>System.String value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="CreatedByEmployee", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="AppUserGroupMember_CreatedByEmployee")]
        public string CreatedByEmployee
        {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the LastModifiedByEmployee value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value>System.String value.</value>
        [DataMember()]
        [Editable(true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="AppUserGroupMember_LastModifiedByEmployee")]
        public string LastModifiedByEmployee
        {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }

	    #endregion

        #region -- Navigation Scalar Properties

        /// <summary>
        /// Gets or sets the AppUser value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value><see cref="DomainModel.AppUser"/> value.</value>
        [DataMember()]
        [Bindable(false)]
        [Display(Name="AppUser", AutoGenerateField=false)]
        public AppUser AppUser
        {
            // Related user, reached through the FK_AppUserGroupMember_AppUser association and kept
            // in step with AppUserId.
            get { return PropertyMetadata.AppUser.GetValue(this); }
            set { PropertyMetadata.AppUser.SetValue(this, value); }
        }

        /// <summary>
        /// Gets or sets the AppUserGroup value for the specified AppUserGroupMember entity.
        /// </summary>
        /// <value><see cref="DomainModel.AppUserGroup"/> value.</value>
        [DataMember()]
        [Bindable(false)]
        [Display(Name="AppUserGroup", AutoGenerateField=false)]
        public AppUserGroup AppUserGroup
        {
            get { return PropertyMetadata.AppUserGroup.GetValue(this); }
            set { PropertyMetadata.AppUserGroup.SetValue(this, value); }
        }
	    #endregion

        #region Factory Method
        /// <summary>
        /// Creates an active membership with no expiry date in the given manager.
        /// </summary>
        internal static AppUserGroupMember Create(EntityManager manager, AppUserGroup group, AppUser user)
        {
            var member = manager.CreateEntity<AppUserGroupMember>();
            // The key is assigned before the entity is added to the manager, so it is attached
            // under its final Guid.
            member.InternalId = Guid.NewGuid();
            // ResolveEntity is passed the target manager, so the group and user are resolved
            // against the manager that will hold this member.
            member.AppUserGroup = ResolveEntity(group, manager);
            member.AppUser = ResolveEntity(user, manager);
            member.Status = (int)EntityStatus.Active;

            // Attaching makes the new member an Added entity, which OnLogAction later reports with
            // the user-added action.
            member.EntityAspect.AddToManager();
            return member;
        }

        /// <summary>
        /// Same steps as the other factory, plus an expiry date that is always set here.
        /// </summary>
        internal static AppUserGroupMember Create(EntityManager manager, AppUserGroup group, AppUser user, DateTime expiryDate)
        {
            var member = manager.CreateEntity<AppUserGroupMember>();
            member.InternalId = Guid.NewGuid();
            member.AppUserGroup = ResolveEntity(group, manager);
            member.AppUser = ResolveEntity(user, manager);
            member.ExpiryDate = expiryDate;
           member.Status = (int)EntityStatus.Active;

            member.EntityAspect.AddToManager();
            return member;
        }
        #endregion

        /// <summary>
        /// Casts the stored int straight to the enum, so a number with no matching member comes
        /// back as an unnamed EntityStatus value rather than failing.
        /// </summary>
        public override EntityStatus GetEntityStatus()
        {
            var result = (EntityStatus)Status;
            return result;
        }

        public override string ToString()
        {
            // For example "AppUserGroupMember: <group name>, <user name>", with the group name
            // before the user name.
            var result = String.Format("{0}: {1}, {2}",GetType().Name,AppUserGroup.Name, AppUser.Name);
            return result;
        }

        /// <summary>
        /// Soft delete: the row stays and only its status changes, which leaves the entity Modified
        /// rather than Deleted.
        /// </summary>
        protected override void Delete()
        {
            Status = (int)EntityStatus.Deleted;
        }
        /// <summary>
        /// Chooses the audit entry from the entity state and the soft-delete status; states with no
        /// case here, such as Unchanged, write nothing.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
        {
            var entityState = this.EntityAspect.EntityState;
            switch (entityState)
            {
                case EntityState.Added:
                    OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity);
                    break;
                case EntityState.Modified:
                    // A Modified entity whose status is Deleted came from the soft delete in
                    // Delete, so it is logged as a removal; any other change is logged as an edit
                    // with a null final argument.
                    if (GetEntityStatus() == EntityStatus.Deleted)
                    {
                        OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity);
                    }
                    else
                    {
                        OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.UserSecurity, null);
                    }

                    break;
                case EntityState.Deleted:
                    // Physical deletion is rejected, since membership removal is expected to use
                    // the Status-based soft delete.
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Writes the user-added-to-group action, passing this member, its group, its user and the
        /// acting user's name, then adds the name details.
        /// </summary>
        protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {

            var entityType = GetType();
            // A null or empty category falls back to the type name, so a call with "" would log
            // under "AppUserGroupMember"; OnLogAction always passes the UserSecurity category.
            actionCategory = string.IsNullOrEmpty(actionCategory) ? entityType.Name : actionCategory;

            var action = AuditActionID.AppUserAddedToGroup;
            var auAudit = new AuditTrailLogger(em);
            var auAct = auAudit.LogAction(actionCategory, action, this, AppUserGroup, AppUser, user.Name, dateTimeStamp);

            // Adds the user and group names as details on the action just logged.
            AddLogDetail(em,auAct);
        }
        /// <summary>
        /// Mirrors OnLogDataAdded but logs the removal action; it is reached from OnLogAction when
        /// a modified member carries the Deleted status.
        /// </summary>
        protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {

            var entityType = GetType();
            actionCategory = string.IsNullOrEmpty(actionCategory) ? entityType.Name : actionCategory;

            var action = AuditActionID.AppUserRemovedFromGroup;
            var auAudit = new AuditTrailLogger(em);
            var auAct = auAudit.LogAction(actionCategory, action, this, AppUserGroup, AppUser, user.Name, dateTimeStamp);

            AddLogDetail(em,auAct);
        }


        /// <summary>
        /// Records the related user's name as a detail of the given audit action, reading it from
        /// the navigation property or, when that is empty, from the original foreign key value.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
        {
            AppUser newAppUser = this.AppUser;

            // When the navigation gives a null entity, the user is found again from the key as it
            // was when loaded.
            if (IsNullEntity(newAppUser))
            {
                // Reads the original version, not the current one, so the value that was stored
                // before any change is used.
                object newVal = GetRawPropertyValue(PropertyMetadata.AppUserId, EntityVersion.Original);
                // Only a Guid result is used for the lookup; anything else leaves the user
                // unresolved and no detail is added.
                if (newVal != null && newVal is Guid)
                {
                    newAppUser = ResolveEntityByGuid<AppUser>((Guid)newVal, this.EntityAspect.EntityManager);
                }
            }
            // The detail is added only when a real user was found, with the path from PathFor as
            // its label and the name as its new value.
            if(!IsNullEntity(newAppUser))
                auAct.AddDetail( em, AppUserGroupMember.PathFor(e => e.AppUser), newAppUser.Name ,null);

            AppUser newAppUserGroup = this.AppUserGroup;
            if (IsNullEntity(newAppUserGroup))
            {
                object newVal = GetRawPropertyValue(PropertyMetadata.AppUserGroupId, EntityVersion.Original);
                if (newVal != null && newVal is Guid)
                {
                    newAppUserGroup = ResolveEntityByGuid<AppUserGroup>((Guid)newVal, this.EntityAspect.EntityManager);
                }
            }
            if (!IsNullEntity(newAppUserGroup))
                auAct.AddDetail(em, AppUserGroupMember.PathFor(e => e.AppUserGroup), newAppUserGroup.Name, null);

        }
    }
}
