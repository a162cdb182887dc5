/*
 * Stores the link between a parent Curriculum and a child Curriculum, with the child's level, as
 * an IdeaBlade entity. Each public property reads and writes its value through a static descriptor
 * in PropertyMetadata, so the entity framework holds the actual state. Create builds a link inside
 * an EntityManager, marks it active, attaches it, and resets the child's full path when the child
 * already existed. Deletion is soft: Delete only sets Status. OnLogAction then writes a
 * "curriculum moved" audit entry when a link is inserted or soft-deleted.
 */
using System;
using IdeaBlade.Validation;
using System.Data;
using IdeaBlade.EntityModel;
using System.Xml.Serialization;
using System.Security;
using System.Linq.Expressions;
using Aspose.Words;



using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DomainModel;
using System.Runtime.Serialization;

using IdeaBlade.Core;
using DomainModelAuditTrail;

namespace DomainModel 
{
	/// <summary>
	/// IsReference=true makes the data contract serializer keep object identity, so a Curriculum
	/// reached through both Parent and another path is serialized once rather than duplicated.
	/// </summary>
	[DataSourceKeyName("DataModelSkillConContext")]
	[DefaultEntitySetName("DataModelSkillConContext.RelCurriculum")]
	[DataContract(IsReference=true)]
	public class RelCurriculum : BaseEntity
    {
	    /// <summary>
	    /// Hides the BaseEntity version so the lambda is typed against RelCurriculum and can name
	    /// its members; the path string comes from PropertyPath.For.
	    /// </summary>
	    public new static string PathFor(Expression<Func<RelCurriculum, object>> expr) {
			return PropertyPath.For<RelCurriculum>(expr);
		}
		
	    /// <summary>
	    /// Every property accessor below delegates to one of these shared static descriptors. Among
	    /// the scalar properties, only ParentId and ChildId pass a related name ("Parent",
	    /// "Child"), which pairs each key column with its navigation property.
	    /// </summary>
	    public class PropertyMetadata {
	        public static readonly DataEntityProperty<RelCurriculum, Guid> InternalId = new DataEntityProperty<RelCurriculum, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<RelCurriculum, Guid?> ParentId = new DataEntityProperty<RelCurriculum, Guid?>("ParentId", true, false, ConcurrencyStrategy.None, false, "Parent", true);
			public static readonly DataEntityProperty<RelCurriculum, Guid?> ChildId = new DataEntityProperty<RelCurriculum, Guid?>("ChildId", true, false, ConcurrencyStrategy.None, false, "Child", true);
			public static readonly DataEntityProperty<RelCurriculum, int?> ChildLevel = new DataEntityProperty<RelCurriculum, int?>("ChildLevel", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// RowVersion is the only descriptor with ConcurrencyStrategy.AutoIncrement, so it is
			/// the column used for optimistic concurrency checks on save.
			/// </summary>
			public static readonly DataEntityProperty<RelCurriculum, int> RowVersion = new DataEntityProperty<RelCurriculum, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
			public static readonly DataEntityProperty<RelCurriculum, int> Status = new DataEntityProperty<RelCurriculum, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<RelCurriculum, string> CreatedBy = new DataEntityProperty<RelCurriculum, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<RelCurriculum, DateTime?> CreatedOn = new DataEntityProperty<RelCurriculum, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<RelCurriculum, string> LastModifiedBy = new DataEntityProperty<RelCurriculum, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<RelCurriculum, DateTime?> LastModifiedOn = new DataEntityProperty<RelCurriculum, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<RelCurriculum, string> CreatedByEmployee = new DataEntityProperty<RelCurriculum, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<RelCurriculum, string> LastModifiedByEmployee = new DataEntityProperty<RelCurriculum, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

			/// <summary>
			/// Both navigations point at Curriculum and differ only by relation name, so the link
			/// row itself holds which side is parent and which is child.
			/// </summary>
			public static readonly NavigationScalarEntityProperty<RelCurriculum, Curriculum> Child = new NavigationScalarEntityProperty<RelCurriculum, Curriculum>("Child", true, "FK_RelCurriculum_ToChild", QueryDirection.ToRole2, true);
			public static readonly NavigationScalarEntityProperty<RelCurriculum, Curriculum> Parent = new NavigationScalarEntityProperty<RelCurriculum, Curriculum>("Parent", true, "FK_RelCurriculum_ToParent", QueryDirection.ToRole2, true);
			
		}
		
		/// <summary>
		/// Constant names for use where a compile-time string is needed; `new` hides the same-named
		/// members of the base names class.
		/// </summary>
		public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
			public new const string InternalId = "InternalId";
			public new const string ParentId = "ParentId";
			public new const string ChildId = "ChildId";
			public new const string ChildLevel = "ChildLevel";
			public new const string RowVersion = "RowVersion";
			public new const string Status = "Status";
			public new const string CreatedBy = "CreatedBy";
			public new const string CreatedOn = "CreatedOn";
			public new const string LastModifiedBy = "LastModifiedBy";
			public new const string LastModifiedOn = "LastModifiedOn";
			public new const string CreatedByEmployee = "CreatedByEmployee";
			public new const string LastModifiedByEmployee = "LastModifiedByEmployee";
			public new const string Child = "Child";
			public new const string Parent = "Parent";
		}

        #region Property: InternalId 
		/// <summary>
		/// The primary key is required and is not generated here; Create assigns a new Guid before
		/// the entity is attached.
		/// </summary>
		[Editable(true)]
		[Display(Name="InternalId", AutoGenerateField=true), Bindable(true, BindingDirection.TwoWay)]
		[RequiredValueVerifier(ErrorMessageResourceName="RelCurriculum_InternalId")]
		[DataMember]
		[Key]
		public System.Guid InternalId { 
			get {
				return PropertyMetadata.InternalId.GetValue(this);
			}
			set {
				PropertyMetadata.InternalId.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: ParentId 
		/// <summary>
		/// Hidden from generated UI and not bindable, because the value is normally set through the
		/// Parent navigation.
		/// </summary>
		[Editable(true)]
		[Display(Name="ParentId", AutoGenerateField=false), Bindable(false)]
		[DataMember]
		public System.Guid? ParentId { 
			get {
				return PropertyMetadata.ParentId.GetValue(this);
			}
			set {
				PropertyMetadata.ParentId.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: ChildId 
		/// <summary>
		/// Hidden and unbound like ParentId; it is normally filled by assigning Child.
		/// </summary>
		[Editable(true)]
		[Display(Name="ChildId", AutoGenerateField=false), Bindable(false)]
		[DataMember]
		public System.Guid? ChildId { 
			get {
				return PropertyMetadata.ChildId.GetValue(this);
			}
			set {
				PropertyMetadata.ChildId.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: ChildLevel 
		/// <summary>
		/// Nullable, so a link can exist without a level; Create always sets it from its childLevel
		/// argument.
		/// </summary>
		[Editable(true)]
		[Display(Name="ChildLevel", AutoGenerateField=true), Bindable(true, BindingDirection.TwoWay)]
		[DataMember]
		public System.Int32? ChildLevel { 
			get {
				return PropertyMetadata.ChildLevel.GetValue(this);
			}
			set {
				PropertyMetadata.ChildLevel.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: RowVersion 
		/// <summary>
		/// Editable here, but its AutoIncrement strategy means saves maintain the value, so callers
		/// should not set it by hand.
		/// </summary>
		[Editable(true)]
		[Display(Name="RowVersion", AutoGenerateField=true), Bindable(true, BindingDirection.TwoWay)]
		[RequiredValueVerifier(ErrorMessageResourceName="RelCurriculum_RowVersion")]
		[DataMember]
		[ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
		public System.Int32 RowVersion { 
			get {
				return PropertyMetadata.RowVersion.GetValue(this);
			}
			set {
				PropertyMetadata.RowVersion.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: Status 
		/// <summary>
		/// Holds an EntityStatus value as an int; Create writes Active, Delete writes Deleted, and
		/// GetEntityStatus reads it back.
		/// </summary>
		[Editable(true)]
		[Display(Name="Status", AutoGenerateField=true), Bindable(true, BindingDirection.TwoWay)]
		[RequiredValueVerifier(ErrorMessageResourceName="RelCurriculum_Status")]
		[DataMember]
		public System.Int32 Status { 
			get {
				return PropertyMetadata.Status.GetValue(this);
			}
			set {
				PropertyMetadata.Status.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: CreatedBy 
		/// <summary>
		/// Optional text limited to 150 characters; the three other audit-name strings use the same
		/// verifier.
		/// </summary>
		[Editable(true)]
		[Display(Name="CreatedBy", AutoGenerateField=true), Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelCurriculum_CreatedBy")]
		[DataMember]
		public System.String CreatedBy { 
			get {
				return PropertyMetadata.CreatedBy.GetValue(this);
			}
			set {
				PropertyMetadata.CreatedBy.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: CreatedOn 
		[Editable(true)]
		[Display(Name="CreatedOn", AutoGenerateField=true), Bindable(true, BindingDirection.TwoWay)]
		[DataMember]
		public System.DateTime? CreatedOn { 
			get {
				return PropertyMetadata.CreatedOn.GetValue(this);
			}
			set {
				PropertyMetadata.CreatedOn.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: LastModifiedBy 
		[Editable(true)]
		[Display(Name="LastModifiedBy", AutoGenerateField=true), Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelCurriculum_LastModifiedBy")]
		[DataMember]
		public System.String LastModifiedBy { 
			get {
				return PropertyMetadata.LastModifiedBy.GetValue(this);
			}
			set {
				PropertyMetadata.LastModifiedBy.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: LastModifiedOn 
		[Editable(true)]
		[Display(Name="LastModifiedOn", AutoGenerateField=true), Bindable(true, BindingDirection.TwoWay)]
		[DataMember]
		public System.DateTime? LastModifiedOn { 
			get {
				return PropertyMetadata.LastModifiedOn.GetValue(this);
			}
			set {
				PropertyMetadata.LastModifiedOn.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: CreatedByEmployee 
		[Editable(true)]
		[Display(Name="CreatedByEmployee", AutoGenerateField=true), Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelCurriculum_CreatedByEmployee")]
		[DataMember]
		public System.String CreatedByEmployee { 
			get {
				return PropertyMetadata.CreatedByEmployee.GetValue(this);
			}
			set {
				PropertyMetadata.CreatedByEmployee.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: LastModifiedByEmployee 
		[Editable(true)]
		[Display(Name="LastModifiedByEmployee", AutoGenerateField=true), Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="RelCurriculum_LastModifiedByEmployee")]
		[DataMember]
		public System.String LastModifiedByEmployee { 
			get {
				return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
			}
			set {
				PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: Child 
		/// <summary>
		/// Hidden from generated UI; assigning it is how ChildId is normally set.
		/// </summary>
		[Display(Name="Child", AutoGenerateField=false), Bindable(false)]
		[DataMember]
		public Curriculum Child { 
			get {
				return PropertyMetadata.Child.GetValue(this);
			}
			set {
				PropertyMetadata.Child.SetValue(this, value);
			}
		} 
		#endregion
		
		#region Property: Parent 
		[Display(Name="Parent", AutoGenerateField=false), Bindable(false)]
		[DataMember]
		public Curriculum Parent { 
			get {
				return PropertyMetadata.Parent.GetValue(this);
			}
			set {
				PropertyMetadata.Parent.SetValue(this, value);
			}
		} 
		#endregion
		
		/// <summary>
		/// Creates a detached link, fills the key, both ends, the level and the status, and only
		/// then adds it to the manager. The key must be set before AddToManager so the entity
		/// enters the cache with a valid identity.
		/// </summary>
		public static RelCurriculum Create(EntityManager manager, Curriculum parent, Curriculum child, int childLevel) {
            var rel = manager.CreateEntity<RelCurriculum>();
            rel.InternalId = Guid.NewGuid();

            // Both ends are passed through ResolveEntity with this manager before they are
            // assigned to the navigations.
            rel.Parent = ResolveEntity(parent, manager);
            rel.Child = ResolveEntity(child, manager);

            rel.ChildLevel = childLevel;

			rel.Status = (int)BaseEntity.EntityStatus.Active;
			
            // After this call the link is in the Added state, which OnLogAction treats as a move
            // to log.
            rel.EntityAspect.AddToManager();
            
			//Reset child fullpath for new relationship
			if ((!IsNullEntity(child)) && (child.EntityAspect.EntityState != EntityState.Added)) {
                // Example: moving an existing, unchanged child under a new parent resets its path
                // here. A child created in the same unit of work is in Added state and is skipped,
                // as is a null entity.
                child.ResetFullPath(child);
            }
            
            // The caller gets a link that is already attached; it is not yet saved.
            return rel;
        }

		// Implement the GetEntityStatus method to report the entity status from Status column
		public override  EntityStatus GetEntityStatus() {
			// A plain cast with no range check: an int that is not a defined EntityStatus value
			// comes back as that raw number in enum form.
			EntityStatus status = (EntityStatus)Status;
			return status;
		}

		public override string ToString()
		{
			// Produces text such as "RelCurriculum: " followed by the InternalId Guid.
			string strReturn = string.Format("{0}: {1}", this.GetType().Name, InternalId.ToString());
			return strReturn;
		}

		/// <summary>
		/// The row is kept with Status set to Deleted. The entity is therefore saved as Modified,
		/// the case OnLogAction checks for a soft delete.
		/// </summary>
		protected override void Delete() {
			Status = (int)EntityStatus.Deleted;
		}

		/// <summary>
		/// Every entry uses the TrainingGroup category. Added logs a move. Modified logs only when
		/// Status is Deleted, so a change that only edits ChildLevel writes nothing. A hard Deleted
		/// state throws, because removal is expected to go through Delete. Other states write
		/// nothing.
		/// </summary>
		protected override void OnLogAction(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp) {
			string actionCategory = AuditActionCategoryID.TrainingGroup;

			EntityState entityState = this.EntityAspect.EntityState;
			switch (entityState) {
				case EntityState.Added:
					LogCurriculumMoved(em, user.Name, dateTimeStamp, actionCategory);
					break;
				case EntityState.Modified:
					if (this.GetEntityStatus() == EntityStatus.Deleted) {
						LogCurriculumMoved(em, user.Name, dateTimeStamp, actionCategory);
					}
					break;
				case EntityState.Deleted:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Writes one CurriculumMoved entry that references the link and both of its ends.
		/// </summary>
		private void LogCurriculumMoved(DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp, string actionCategory) {
			Type type = this.GetType();
			// Falls back to the type name, "RelCurriculum", when no category is given.
			actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;
			string actionName = AuditActionID.CurriculumMoved;
			var logger = new AuditTrailLogger(em);
			// Null-entity ends are turned into real nulls, so the logger never receives a
			// placeholder Curriculum.
			var parent = IsNullEntity(this.Parent) ? null : this.Parent;
			var child = IsNullEntity(this.Child) ? null : this.Child;
			logger.LogAction(actionCategory, actionName, this, parent, child, userName, dateTimeStamp);
		}

    }
}
