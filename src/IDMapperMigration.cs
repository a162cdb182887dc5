using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Design;
using IdeaBlade.Validation;
using System;

namespace DomainModel {
	[DataSourceKeyName("DataModelSkillConContext"), 
	DataContract(IsReference = true), 
	DefaultEntitySetName("DataModelSkillConContext.IDMapperMigration")]
	public class IDMapperMigration: BaseEntity {

		/// <summary>
		/// Used to build a PropertyPath in a type-safe manner.
		/// </summary>
		/// <example>mgr.Find&lt;IDMapperMigration&gt;(someKey).EntityAspect.ExpandProperties(IDMapperMigration.PathFor(x => x.RelatedProperty))</example>
		/// <param name="expr">Supply lambda in the form: x => x.RelatedProperty. where RelatedProperty is one of the related properties of IDMapperMigration.</param>
		/// <returns>Returns string representing the PropertyPath.</returns>

		public static string PathFor(Expression<Func<IDMapperMigration, Object>> expr) {
			// Expression-based so a renamed property breaks at compile time instead of producing a
			// wrong path string.
			return PropertyPath.For(expr);
		}

		/// <summary>
		/// Provides PropertyMetadata for each property of IDMapperMigration. Usefull when you need information about the type such as RelationName, DataType, IsNullable, IsUnmapped etc.
		/// </summary>
		public class PropertyMetadata {
			/// <summary>
			/// IdOldSystem is the only key column, so each old-system record number can have at
			/// most one mapping row. The second and third arguments (false, true) match the
			/// non-nullable key marked with KeyAttribute on the property.
			/// </summary>
			public static readonly DataEntityProperty<IDMapperMigration, Int32> IdOldSystem =
				new DataEntityProperty<IDMapperMigration, Int32>("IdOldSystem", false, true, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Not part of the key, so nothing in this class stops two old record numbers from
			/// mapping to the same new Guid.
			/// </summary>
			public static readonly DataEntityProperty<IDMapperMigration, Guid> GuidNewSystem =
				new DataEntityProperty<IDMapperMigration, Guid>("GuidNewSystem", false, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Status holds an EntityStatus value as a plain Int32, which GetEntityStatus reads
			/// back and Delete sets.
			/// </summary>
			public static readonly DataEntityProperty<IDMapperMigration, Int32> Status =
				new DataEntityProperty<IDMapperMigration, Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// RowVersion uses the AutoIncrement concurrency strategy, so it is bumped on each save
			/// and a stale copy fails to save instead of overwriting newer data. Callers should not
			/// set it by hand.
			/// </summary>
			public static readonly DataEntityProperty<IDMapperMigration, Int32> RowVersion =
				new DataEntityProperty<IDMapperMigration, Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
			/// <summary>
			/// The audit name fields are nullable strings, each limited to 150 characters by
			/// StringLengthVerifier on its property. Null or empty passes because IsRequired is
			/// false.
			/// </summary>
			public static readonly DataEntityProperty<IDMapperMigration, String> CreatedBy =
				new DataEntityProperty<IDMapperMigration, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Nullable, so a row created through Create has no creation time until something sets
			/// one.
			/// </summary>
			public static readonly DataEntityProperty<IDMapperMigration, System.DateTime?> CreatedOn =
				new DataEntityProperty<IDMapperMigration, System.DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<IDMapperMigration, String> LastModifiedBy =
				new DataEntityProperty<IDMapperMigration, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<IDMapperMigration, System.DateTime?> LastModifiedOn =
				new DataEntityProperty<IDMapperMigration, System.DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<IDMapperMigration, String> CreatedByEmployee =
				new DataEntityProperty<IDMapperMigration, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<IDMapperMigration, String> LastModifiedByEmployee =
				new DataEntityProperty<IDMapperMigration, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
		}

		/// <summary>
		/// Provides Friendly names for each property on IDMapperMigration.
		/// </summary>
		public new class EntityPropertyNames: Entity.EntityPropertyNames  {
			public const string IdOldSystem = "IdOldSystem";
			public const string GuidNewSystem = "GuidNewSystem";
			public const string Status = "Status";
			public const string RowVersion = "RowVersion";
			public const string CreatedBy = "CreatedBy";
			public const string CreatedOn = "CreatedOn";
			public const string LastModifiedBy = "LastModifiedBy";
			public const string LastModifiedOn = "LastModifiedOn";
			public const string CreatedByEmployee = "CreatedByEmployee";
			public const string LastModifiedByEmployee = "LastModifiedByEmployee";
		}

		#region public properties
		/// <summary>
		/// Gets and sets the IdOldSystem property value.
		/// </summary>
		[KeyAttribute, DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "IdOldSystem", AutoGenerateField = true), RequiredValueVerifier(ErrorMessageResourceName = "IDMapperMigration_IdOldSystem")]
		public System.Int32 IdOldSystem {
			get {
				return PropertyMetadata.IdOldSystem.GetValue(this);
			} 
			set {
				PropertyMetadata.IdOldSystem.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the GuidNewSystem property value.
		/// </summary>
		[DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "GuidNewSystem", AutoGenerateField = true), RequiredValueVerifier(ErrorMessageResourceName = "IDMapperMigration_GuidNewSystem")]
		public System.Guid GuidNewSystem {
			get {
				return PropertyMetadata.GuidNewSystem.GetValue(this);
			} 
			set {
				PropertyMetadata.GuidNewSystem.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the Status property value.
		/// </summary>
		[DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "Status", AutoGenerateField = true), RequiredValueVerifier(ErrorMessageResourceName = "IDMapperMigration_Status")]
		public System.Int32 Status {
			get {
				return PropertyMetadata.Status.GetValue(this);
			} 
			set {
				PropertyMetadata.Status.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the RowVersion property value.
		/// </summary>
		[ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement), DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "RowVersion", AutoGenerateField = true), RequiredValueVerifier(ErrorMessageResourceName = "IDMapperMigration_RowVersion")]
		public System.Int32 RowVersion {
			get {
				return PropertyMetadata.RowVersion.GetValue(this);
			} 
			set {
				PropertyMetadata.RowVersion.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the CreatedBy property value.
		/// </summary>
		[DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "CreatedBy", AutoGenerateField = true), StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "IDMapperMigration_CreatedBy")]
		public System.String CreatedBy {
			get {
				return PropertyMetadata.CreatedBy.GetValue(this);
			} 
			set {
				PropertyMetadata.CreatedBy.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the CreatedOn property value.
		/// </summary>
		[DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "CreatedOn", AutoGenerateField = true)]
		public System.DateTime? CreatedOn {
			get {
				return PropertyMetadata.CreatedOn.GetValue(this);
			} 
			set {
				PropertyMetadata.CreatedOn.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the LastModifiedBy property value.
		/// </summary>
		[DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "LastModifiedBy", AutoGenerateField = true), StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "IDMapperMigration_LastModifiedBy")]
		public System.String LastModifiedBy {
			get {
				return PropertyMetadata.LastModifiedBy.GetValue(this);
			} 
			set {
				PropertyMetadata.LastModifiedBy.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the LastModifiedOn property value.
		/// </summary>
		[DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "LastModifiedOn", AutoGenerateField = true)]
		public System.DateTime? LastModifiedOn {
			get {
				return PropertyMetadata.LastModifiedOn.GetValue(this);
			} 
			set {
				PropertyMetadata.LastModifiedOn.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the CreatedByEmployee property value.
		/// </summary>
		[DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "CreatedByEmployee", AutoGenerateField = true), StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "IDMapperMigration_CreatedByEmployee")]
		public System.String CreatedByEmployee {
			get {
				return PropertyMetadata.CreatedByEmployee.GetValue(this);
			} 
			set {
				PropertyMetadata.CreatedByEmployee.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets and sets the LastModifiedByEmployee property value.
		/// </summary>
		[DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "LastModifiedByEmployee", AutoGenerateField = true), StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "IDMapperMigration_LastModifiedByEmployee")]
		public System.String LastModifiedByEmployee {
			get {
				return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
			} 
			set {
				PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
			}
		}
		#endregion
		#region protected methods
		/// <summary>
		/// Deleting does not remove the row. It only sets Status to Deleted, and base.Delete is never
		/// called, so the mapping stays in the manager and the database. Code that reads mappings
		/// has to check Status or GetEntityStatus to skip rows marked this way.
		/// </summary>
		protected override void Delete() {
        	this.Status = (int)BaseEntity.EntityStatus.Deleted;
        }


		#endregion
		#region public methods
		/// <summary>
		/// Static method to create a new IDMapperMigration. 
		/// </summary>
		/// <param name="manager">The EntityManager that this entity will be added to.</param>
		public static IDMapperMigration Create(EntityManager manager, Int32 idOldSystem, Guid guidNewSystem) {
			// IdOldSystem is the key and comes from the caller, not from a generator. Mapping the
			// same old record number twice gives two entities with the same key. Status,
			// RowVersion and the audit fields are left at their defaults (0 or null) here.
			IDMapperMigration entity = manager.CreateEntity<IDMapperMigration>();
			entity.IdOldSystem = idOldSystem;
			entity.GuidNewSystem = guidNewSystem;
			// Both key and GuidNewSystem are assigned before the entity is attached, so the
			// manager sees a complete key when it is added.
			entity.EntityAspect.AddToManager();
			return entity;
		}

		/// <summary>
		/// Reads the raw Status integer as a BaseEntity.EntityStatus member, so the stored numbers
		/// must match that enum's values. After Delete the value is Deleted, and an unset Status on a new
		/// entity reads as 0.
		/// </summary>
		public override BaseEntity.EntityStatus GetEntityStatus() {
			BaseEntity.EntityStatus status = (BaseEntity.EntityStatus) this.Status;
			return status;
		}
		#endregion
	}

}
