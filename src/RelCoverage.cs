/*
 * Stores a link in which one Training, the parent, covers another, the child, along with the
 * validation, permission and audit logic the entity framework needs for it. Every column and
 * navigation property is read and written through a static descriptor in PropertyMetadata, which
 * the public accessors wrap. Create rejects self-coverage and duplicates, then builds and attaches
 * an active record. Delete sets Status to Deleted instead of removing the row. OnLogAction uses
 * the entity state and that status to choose the added or removed audit entry, and AddLogDetail
 * appends the child's ID and version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DomainModel.Security;
using DomainModel.Resources;

namespace DomainModel
{
	/// <summary>
	/// There are no comments for RelCoverage entity.
	/// </summary>
	[DataContract(IsReference=true)]
	[DataSourceKeyNameAttribute("DataModelSkillConContext")]
	[DefaultEntitySetNameAttribute("DataModelSkillConContext.RelCoverages")]
	public class RelCoverage : BaseEntity, IPermissable
    {

        #region Property and Entity metadata
        /// <summary>
        /// There are no comments for RelCoveragePropertyMetadata in the schema.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// Static descriptors, one per column of the record; each public accessor below calls
            /// GetValue or SetValue on its matching descriptor instead of holding a backing field.
            /// </summary>
            public static readonly DataEntityProperty<RelCoverage, System.Guid> InternalId;
            public static readonly DataEntityProperty<RelCoverage, System.Nullable<System.Guid>> ParentId;
            public static readonly DataEntityProperty<RelCoverage, System.Nullable<System.Guid>> ChildId;
            public static readonly DataEntityProperty<RelCoverage, string> Comments;
            public static readonly DataEntityProperty<RelCoverage, int> RowVersion;
            public static readonly DataEntityProperty<RelCoverage, int> Status;
            public static readonly DataEntityProperty<RelCoverage, string> CreatedBy;
            public static readonly DataEntityProperty<RelCoverage, System.Nullable<System.DateTime>> CreatedOn;
            public static readonly DataEntityProperty<RelCoverage, string> LastModifiedBy;
            public static readonly DataEntityProperty<RelCoverage, System.Nullable<System.DateTime>> LastModifiedOn;
            public static readonly DataEntityProperty<RelCoverage, string> CreatedByEmployee;
            public static readonly DataEntityProperty<RelCoverage, string> LastModifiedByEmployee;
            /// <summary>
            /// Navigation descriptors for the two Training ends of the link; their names, Child and
            /// Parent, are the ones ChildId and ParentId pass as their related property in the
            /// static constructor.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelCoverage, Training> Child;
            public static readonly NavigationScalarEntityProperty<RelCoverage, Training> Parent;

            /// <summary>
            /// Runs once, before any descriptor is first used, so the accessors can rely on every
            /// field being set. Among the data properties, the second argument is false only for
            /// InternalId, RowVersion and Status, the non-nullable columns. The third argument is
            /// true only for InternalId, the property marked [Key].
            /// </summary>
            static PropertyMetadata()
            {
                InternalId = new DataEntityProperty<RelCoverage, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
                // ParentId and ChildId are the only data properties that pass a navigation name,
                // Parent and Child, which ties each foreign-key column to its navigation property.
                ParentId = new DataEntityProperty<RelCoverage, System.Nullable<System.Guid>>("ParentId", true, false, ConcurrencyStrategy.None, false, "Parent", true);
                ChildId = new DataEntityProperty<RelCoverage, System.Nullable<System.Guid>>("ChildId", true, false, ConcurrencyStrategy.None, false, "Child", true);
                Comments = new DataEntityProperty<RelCoverage, string>("Comments", true, false, ConcurrencyStrategy.None, false, null, true);
                // RowVersion is the only descriptor built with ConcurrencyStrategy.AutoIncrement,
                // matching the attribute on its accessor, so it serves as this entity's optimistic
                // concurrency column.
                RowVersion = new DataEntityProperty<RelCoverage, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
                Status = new DataEntityProperty<RelCoverage, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
                CreatedBy = new DataEntityProperty<RelCoverage, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedOn = new DataEntityProperty<RelCoverage, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedBy = new DataEntityProperty<RelCoverage, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedOn = new DataEntityProperty<RelCoverage, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedByEmployee = new DataEntityProperty<RelCoverage, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedByEmployee = new DataEntityProperty<RelCoverage, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                // Each navigation names the association it follows, FK_RelCoverage_ToChild or
                // FK_RelCoverage_ToParent, so the two Training ends use separate relations even
                // though they share a target type.
                Child = new NavigationScalarEntityProperty<RelCoverage, Training>("Child", true, "FK_RelCoverage_ToChild", QueryDirection.ToRole2, true);
                Parent = new NavigationScalarEntityProperty<RelCoverage, Training>("Parent", true, "FK_RelCoverage_ToParent", QueryDirection.ToRole2, true);
            }
        }
        #endregion

        #region Path commands
        /// <summary>
        /// Returns a string representation of a property path consisting of the properties identified in a lambda expression.
        /// </summary>
        /// <param name="expr">A lambda expression representing the path.  For example r => r.EntityAspect.AdditionalProperties</param>
        /// <returns>A string representation of the property path. ex "EntityAspect.AdditionalProperties"</returns>
        public static string PathFor(Expression<Func<RelCoverage, object>> expr)
        {
            // Delegates to PropertyPath.For, which builds the path from the lambda's member chain;
            // AddLogDetail uses the same pattern on Training and TrainingVersion to name its
            // detail rows.
            return PropertyPath.For<RelCoverage>(expr);
		}
        #endregion

        #region Property Accessors
        /// <summary>
        /// There are no comments for InternalId in the schema.
        /// </summary>
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name="InternalId", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="RelCoverage_InternalId")]
        [Key]
        [DataMember]
        public System.Guid InternalId
        {
            get 
            {
                // The value lives in the entity's framework-managed storage and is reached only
                // through the static descriptor, like every accessor here; InternalId is the
                // primary key, and Create assigns it a fresh Guid.
                return PropertyMetadata.InternalId.GetValue(this);
            }
            set 
            {
                PropertyMetadata.InternalId.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for ParentId in the schema.
        /// </summary>
        [Editable(true)]
        [Display(Name="ParentId", AutoGenerateField=false)]
        [Bindable(false)]
        [DataMember]
        public System.Nullable<System.Guid> ParentId
        {
            get 
            {
                // ParentId and ChildId are hidden from generated UI and are not bindable; the
                // Parent and Child navigation properties expose the same links as entities.
                return PropertyMetadata.ParentId.GetValue(this);
            }
            set 
            {
                PropertyMetadata.ParentId.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for ChildId in the schema.
        /// </summary>
        [Editable(true)]
        [Display(Name="ChildId", AutoGenerateField=false)]
        [Bindable(false)]
        [DataMember]
        public System.Nullable<System.Guid> ChildId
        {
            get 
            {
                return PropertyMetadata.ChildId.GetValue(this);
            }
            set 
            {
                PropertyMetadata.ChildId.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for Comments in the schema.
        /// </summary>
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [Display(Name="Comments", AutoGenerateField=true)]
        [Editable(true)]
        [DataMember]
        [StringLengthVerifier(IsRequired=false, MaxValue=1000, ErrorMessageResourceName="RelCoverage_Comments")]
        public string Comments
        {
            get 
            {
                // Optional free text: null passes validation because IsRequired is false, and the
                // StringLengthVerifier rejects values longer than 1000 characters.
                return PropertyMetadata.Comments.GetValue(this);
            }
            set 
            {
                PropertyMetadata.Comments.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for RowVersion in the schema.
        /// </summary>
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name="RowVersion", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="RelCoverage_RowVersion")]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [DataMember]
        public int RowVersion
        {
            get 
            {
                // Required column whose value is driven by the AutoIncrement concurrency strategy,
                // declared both on this accessor and in PropertyMetadata.
                return PropertyMetadata.RowVersion.GetValue(this);
            }
            set 
            {
                PropertyMetadata.RowVersion.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for Status in the schema.
        /// </summary>
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [Display(Name="Status", AutoGenerateField=true)]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="RelCoverage_Status")]
        [DataMember]
        public int Status
        {
            get 
            {
                // Holds a BaseEntity.EntityStatus value as an int: Create writes Active, Delete
                // writes Deleted, and GetEntityStatus casts it back for the audit logic.
                return PropertyMetadata.Status.GetValue(this);
            }
            set 
            {
                PropertyMetadata.Status.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for CreatedBy in the schema.
        /// </summary>
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [Display(Name="CreatedBy", AutoGenerateField=true)]
        [Editable(true)]
        [DataMember]
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelCoverage_CreatedBy")]
        public string CreatedBy
        {
            get 
            {
                // The four audit text columns, CreatedBy, LastModifiedBy and their Employee
                // variants, are optional and capped at 150 characters by their verifiers; nothing
                // in this class sets them or the two date columns.
                return PropertyMetadata.CreatedBy.GetValue(this);
            }
            set 
            {
                PropertyMetadata.CreatedBy.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for CreatedOn in the schema.
        /// </summary>
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [Display(Name="CreatedOn", AutoGenerateField=true)]
        [Editable(true)]
        [DataMember]
        public System.Nullable<System.DateTime> CreatedOn
        {
            get 
            {
                return PropertyMetadata.CreatedOn.GetValue(this);
            }
            set 
            {
                PropertyMetadata.CreatedOn.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for LastModifiedBy in the schema.
        /// </summary>
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [Display(Name="LastModifiedBy", AutoGenerateField=true)]
        [Editable(true)]
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelCoverage_LastModifiedBy")]
        public string LastModifiedBy
        {
            get 
            {
                return PropertyMetadata.LastModifiedBy.GetValue(this);
            }
            set 
            {
                PropertyMetadata.LastModifiedBy.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for LastModifiedOn in the schema.
        /// </summary>
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [Display(Name="LastModifiedOn", AutoGenerateField=true)]
        [Editable(true)]
        [DataMember]
        public System.Nullable<System.DateTime> LastModifiedOn
        {
            get 
            {
                return PropertyMetadata.LastModifiedOn.GetValue(this);
            }
            set 
            {
                PropertyMetadata.LastModifiedOn.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for CreatedByEmployee in the schema.
        /// </summary>
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [Display(Name="CreatedByEmployee", AutoGenerateField=true)]
        [Editable(true)]
        [DataMember]
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelCoverage_CreatedByEmployee")]
        public string CreatedByEmployee
        {
            get 
            {
                return PropertyMetadata.CreatedByEmployee.GetValue(this);
            }
            set 
            {
                PropertyMetadata.CreatedByEmployee.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for LastModifiedByEmployee in the schema.
        /// </summary>
        [DataMember]
        [Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
        [Editable(true)]
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelCoverage_LastModifiedByEmployee")]
        public string LastModifiedByEmployee
        {
            get 
            {
                return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
            }
            set 
            {
                PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for Child in the schema.
        /// </summary>
        [Bindable(false)]
        [Display(Name="Child", AutoGenerateField=false)]
        [DataMember]
        public Training Child
        {
            get 
            {
                // The Training that the parent covers; AddLogDetail reads its ID and VersionInUse,
                // so a coverage being logged must have a Child.
                return PropertyMetadata.Child.GetValue(this);
            }
            set 
            {
                PropertyMetadata.Child.SetValue(this, value);
            }
        }
        /// <summary>
        /// There are no comments for Parent in the schema.
        /// </summary>
        [Bindable(false)]
        [Display(Name="Parent", AutoGenerateField=false)]
        [DataMember]
        public Training Parent
        {
            get 
            {
                // The covering Training; GetRootContainer reads its TrainingGroup, so permission
                // checks need Parent to be available.
                return PropertyMetadata.Parent.GetValue(this);
            }
            set 
            {
                PropertyMetadata.Parent.SetValue(this, value);
            }
        }
        #endregion

        #region Factory Method

        /// <summary>
        /// Creates a new RelCoverage instance.
        /// </summary>
        /// <param name="manager">The EntityManager to which this entity belongs.</param>
        /// <returns>A new RelCoverage instance.</returns>
        public static RelCoverage Create(EntityManager manager, string comments, Training parent, Training child)
        {
            // Create new Entity
            var relCov = manager.CreateEntity<RelCoverage>();
            // The entity returned by CreateEntity stays detached until AddToManager runs at the
            // end, so a throw from either check leaves nothing in the manager. This check matches
            // the same object or two objects that share an InternalId, such as one training loaded
            // into two managers.
            if (Object.ReferenceEquals(parent, child) || parent.InternalId == child.InternalId)
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_TrainingCannotCoverSelf);

            // Duplicate detection compares Child by reference or by InternalId against the parent's
            // existing coverage children, so a second copy of the same training loaded into another
            // manager is caught as well. RelCoverageChildren lists only active records, so a
            // soft-deleted coverage does not block adding the same child again.
            if (parent.RelCoverageChildren != null && parent.RelCoverageChildren.FirstOrDefault() != null &&
                    parent.RelCoverageChildren.Where(r => r.Child == child || (r.Child != null && r.Child.InternalId == child.InternalId)).FirstOrDefault() != null)
                throw new DordaDor.SkillCon.ValidationException(string.Format(ErrorMessages.SE_Training0AlreadyCovered, child.ID));

            // The key is generated on the client, so the record has its identity before it is
            // attached or saved.
            relCov.InternalId = Guid.NewGuid();
            // Parent and Child are set from ResolveEntity with this manager rather than directly
            // from the arguments; the checks above already ran on the arguments themselves.
            relCov.Parent = ResolveEntity(parent, manager);
            relCov.Child = ResolveEntity(child, manager);
            relCov.Comments = comments;
            // New links start Active; Delete later switches this to Deleted instead of removing
            // the row.
            relCov.Status = (int)EntityStatus.Active;

            // Add to Entity Manager
            relCov.EntityAspect.AddToManager();
            // After AddToManager the entity is in the Added state, which OnLogAction maps to a
            // CoverageAdded audit entry when changes are logged.
            return relCov;
        }
        #endregion

        #region Initialization (ctor, Init, Create)
        public RelCoverage()
        {
        }

        #endregion

        #region Cascade delete
        /// <summary>
        /// Overrides the framework delete path with a soft delete: the row stays and its state
        /// becomes Modified. OnLogAction then records a CoverageRemoved entry because Status now
        /// reads Deleted.
        /// </summary>
        protected override void Delete()
        {
            // Only mark as deleted.
            this.Status = (int)EntityStatus.Deleted;
        }
        #endregion

        #region IPermissable Members

        /// <summary>
        /// Check access to this entity.  Access is not restricted by user.
        /// </summary>
        /// <returns>true</returns>
        public bool CanAccess()
        {
            // Returns true unconditionally, so no per-user filter applies to coverage records.
            return true;
        }

        /// <summary>
        /// Determines if the current user has read access to the Containment hierarchy.
        /// </summary>
        /// <returns>true</returns>
        public bool CanViewContainment()
        {
            // Also unconditional, so reading the containment hierarchy is never denied for this
            // entity.
            return true;
        }

        /// <summary>
        /// Determines if the current user can make changes to a Coverage.
        /// </summary>
        public bool CanSaveChanges()
        {
            // Resolves the current user from this entity's manager, so the entity must be attached
            // when this is called.
            var user = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
            // Permissions are checked on the parent training's group, not on the coverage record
            // itself.
            var root = GetRootContainer();
            var principal = user.GetSecurityPrincipal();
            // Any one of AddChild, Delete or ModifyProperties on the root container is enough. For
            // example, a user who may only delete within the group can still save a changed
            // coverage.
            if (principal.HasContainmentPermission(root, DordaDor.Core.Permission.ContainmentPermission.AddChild) ||
                    principal.HasContainmentPermission(root, DordaDor.Core.Permission.ContainmentPermission.Delete) ||
                        principal.HasContainmentPermission(root, DordaDor.Core.Permission.ContainmentPermission.ModifyProperties)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the cmmand permissions for the specified user.
        /// </summary>
        /// <returns>List of AppUserPermissions matching the given User.</returns>
        public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user)
        {
            // returns a list of all command permissions relating to this entity and the given user
            return AppUserPermission.GetCommandPermissionsFor(EntityAspect.EntityManager, user, this.InternalId);
        }

        /// <summary>
        /// Not currently supported.
        /// </summary>
        /// <returns>null</returns>
        public AppUserPermission GetPermissionFor(AppUser user)
        {
            // Always returns null, so callers get no per-entity permission record from this type.
            return null;
        }
        /// <summary>
        /// No operation.
        /// </summary>
        public void OnAddEntityPermission(AppUser user, AppUserPermission aup)
        {
            return;
        }

        /// <summary>
        /// No operation.
        /// </summary>
        public void OnCreateEntity()
        {
            return;
        }
        public override string ToString()
        {
            // Combines the runtime type name with the key, for example "RelCoverage: " followed by
            // the InternalId Guid in its default hyphenated form.
            var retVal = string.Format("{0}: {1}", this.GetType().Name, this.InternalId.ToString());
            return retVal;
        }
        #endregion

        #region IContainable Members

        public BaseEntity GetRootContainer()
        {
            // The parent training's group is the root container whose permissions govern this link
            // in CanSaveChanges.
            return this.Parent.TrainingGroup;
        }

        #endregion

        #region IVersionable Members

        public override BaseEntity.EntityStatus GetEntityStatus()
        {
            // Reverses the int cast used by Create and Delete, turning Status back into the enum
            // value that OnLogAction compares.
            return (BaseEntity.EntityStatus)this.Status;
        }

        #endregion

        #region Log methods
        protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
        {
            // Reads the pending state the framework tracks for this entity; the switch has no
            // default, so an entity in any state not listed logs nothing.
            var state = this.EntityAspect.EntityState;
            switch (state)
            {
                // A newly created coverage logs CoverageAdded under the Training action category.
                case IdeaBlade.EntityModel.EntityState.Added:
                    this.OnLogDataAdded(em, user, dateTimeStamp, DomainModel.AuditActionCategoryID.Training);
                    break;
                // Modified entries are logged only after a soft delete; any other edit, such as a
                // change to Comments, produces no audit entry here.
                case IdeaBlade.EntityModel.EntityState.Modified:
                    if (this.GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                        this.OnLogDataDeleted(em, user, dateTimeStamp, DomainModel.AuditActionCategoryID.Training);
                    break;
                // Delete only changes Status, so this state is reached only if the row is removed
                // some other way, and the exception then halts logging.
                case IdeaBlade.EntityModel.EntityState.Deleted:
                    {
                        // this should never be physically deleted
                        throw new NotSupportedException();
                    }
            }
        }
        protected override void OnLogDataAdded(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type thisType = this.GetType();
            // Falls back to the runtime type name when no category is given; both calls in
            // OnLogAction pass Training, so the fallback serves only other callers.
            actionCategory = string.IsNullOrEmpty(actionCategory) ? thisType.Name : actionCategory;
            String auActionID = DomainModel.AuditActionID.CoverageAdded;
            var logger = new AuditTrailLogger(em);
            var parent = this.Parent == null ? null : this.Parent;
            var child = this.Child == null ? null : this.Child;
            // Records the action with this coverage as the subject and its parent and child as
            // related entities, stamped with the user's name and the given time.
            var auAct = logger.LogAction(actionCategory, auActionID, this, parent, child, user.Name, dateTimeStamp);
            // Appends the child's ID and version details to the action that LogAction returned.
            AddLogDetail(em, auAct);
        }
        protected override void OnLogDataDeleted(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type thisType = this.GetType();
            actionCategory = string.IsNullOrEmpty(actionCategory) ? thisType.Name : actionCategory;
            // Matches OnLogDataAdded except for the CoverageRemoved action id, so added and
            // removed entries carry the same details.
            String auActionID = DomainModel.AuditActionID.CoverageRemoved;
            var logger = new AuditTrailLogger(em);
            var parent = this.Parent == null ? null : this.Parent;
            var child = this.Child == null ? null : this.Child;
            var auAct = logger.LogAction(actionCategory, auActionID, this, parent, child, user.Name, dateTimeStamp);
            AddLogDetail(em, auAct);
        }
        private void AddLogDetail(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DomainModelAuditTrail.auAction auAct)
        {
                // Each detail passes null as the first value and the new text as the second; the
                // detail name comes from Training.PathFor, here the ID path, and Child must be set
                // at this point.
                auAct.AddDetail(em, Training.PathFor(t => t.ID), null, this.Child.ID);
            // VersionInUse may be the framework's null entity, which IsNullEntity detects; in that
            // case only the ID detail is written.
            var childVersion = this.Child.VersionInUse;
            if (!BaseEntity.IsNullEntity(childVersion))
            {
                // Formats the LiLTVersion01 resource with the version's Title and Version number.
                auAct.AddDetail(em, TrainingVersion.PathFor(v => v.Version), null,
                    String.Format(DomainModel.Resources.Common.LiLTVersion01, 
                                    childVersion.Title, childVersion.Version));
            }
        }
        #endregion

        /// <summary>
        /// Compile-time names for the same properties, usable where a constant is required; they
        /// repeat the names passed to the PropertyMetadata descriptors, so renaming a property
        /// means changing both places.
        /// </summary>
        public class EntityPropertyNames : Entity.EntityPropertyNames
        {

			public const string InternalId = "InternalId";
			public const string ParentId = "ParentId";
			public const string ChildId = "ChildId";
			public const string Comments = "Comments";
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
    }
}
