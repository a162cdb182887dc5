/*
 * Defines the persisted organisation-type entity: a Guid key, a sequence, a name, a system-use
 * flag, a status, audit fields, and a list of related Organisation records. Each property accessor
 * reads and writes through a static descriptor in PropertyMetadata instead of a backing field. The
 * Create overloads all end in CreateInternal, which builds the entity in an EntityManager, fills
 * its key and defaults, and attaches it. Deletion is status based: Delete refuses while
 * organisations are linked and otherwise sets Status to Deleted, and GetTypes leaves Deleted rows
 * out. AfterGetOrganisation narrows the Organisation list to active entries on every read, so
 * Delete's check sees only those.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Linq;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using System.Data.SqlTypes;
using DomainModel.Resources;


namespace DomainModel {
	/// <summary>
	/// IsReference = true makes serialization keep object identity, so the links between a type and
	/// its organisations can be sent without being duplicated or looping forever.
	/// </summary>
	[DataContract(IsReference = true)]
	[DefaultEntitySetName("DataModelSkillConContext.BaseOrgTypes"), DataSourceKeyName("DataModelSkillConContext")]
	public class BaseOrgType : BaseEntity
	{
		/// <summary>
		/// Turns a lambda such as t =&gt; t.Name into a property path through PropertyPath.For, so
		/// callers don't hand-type property names.
		/// </summary>
		public static string PathFor(Expression<Func<BaseOrgType, Object>> expr)
		{
			return PropertyPath.For(expr);
		}

		#region Class PropertyMetadata

		/// <summary>
		/// Holds one static descriptor per persisted or navigation property; the public accessors
		/// below call these descriptors for every get and set.
		/// </summary>
		public class PropertyMetadata
		{
			/// <summary>
			/// InternalId is the only descriptor whose third argument is true, which matches its
			/// [Key] attribute. The audit descriptors are the only data ones whose second argument
			/// is true.
			/// </summary>
			public static readonly DataEntityProperty<BaseOrgType, System.Guid> InternalId =
				new DataEntityProperty<BaseOrgType, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<BaseOrgType, System.Int32> Sequence =
				new DataEntityProperty<BaseOrgType, System.Int32>("Sequence", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<BaseOrgType, System.String> Name =
				new DataEntityProperty<BaseOrgType, System.String>("Name", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<BaseOrgType, System.Boolean> SystemUseOnly =
				new DataEntityProperty<BaseOrgType, System.Boolean>("SystemUseOnly", false, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// RowVersion is the only descriptor with ConcurrencyStrategy.IncludeInWhereClause, so
			/// it is the column used for concurrency checks.
			/// </summary>
			public static readonly DataEntityProperty<BaseOrgType, System.Int32> RowVersion =
				new DataEntityProperty<BaseOrgType, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.IncludeInWhereClause, false, null, true);
			public static readonly DataEntityProperty<BaseOrgType, System.Int32> Status =
				new DataEntityProperty<BaseOrgType, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<BaseOrgType, System.String> CreatedBy =
				new DataEntityProperty<BaseOrgType, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<BaseOrgType, System.Nullable<System.DateTime>> CreatedOn =
				new DataEntityProperty<BaseOrgType, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<BaseOrgType, System.String> LastModifiedBy =
				new DataEntityProperty<BaseOrgType, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<BaseOrgType, System.Nullable<System.DateTime>> LastModifiedOn =
				new DataEntityProperty<BaseOrgType, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<BaseOrgType, System.String> CreatedByEmployee =
				new DataEntityProperty<BaseOrgType, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<BaseOrgType, System.String> LastModifiedByEmployee =
				new DataEntityProperty<BaseOrgType, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Describes the one-to-many link to Organisation through the
			/// FK_Organisation_OrganisationType relation, read in the forward direction.
			/// </summary>
			public static readonly NavigationListEntityProperty<BaseOrgType, DomainModel.Organisation> Organisation =
				new NavigationListEntityProperty<BaseOrgType, DomainModel.Organisation>
					("Organisation", true, "FK_Organisation_OrganisationType", QueryDirection.Forward, false, true);
		}

		#endregion
		
		#region Entity Property Name Constants

		/// <summary>
		/// Defines string constants for each entity property name.
		/// </summary>
		public new class EntityPropertyNames : BaseEntity.EntityPropertyNames
		{
			/// <summary>
			/// Because this class is declared new and derives from BaseEntity.EntityPropertyNames,
			/// BaseOrgType.EntityPropertyNames offers the base names plus these; each value matches
			/// the name given to its PropertyMetadata descriptor.
			/// </summary>
			public const string InternalId = "InternalId";
			public const string Sequence = "Sequence";
			public const string Name = "Name";
			public const string SystemUseOnly = "SystemUseOnly";
			public const string RowVersion = "RowVersion";
			public const string Status = "Status";
			public const string CreatedBy = "CreatedBy";
			public const string CreatedOn = "CreatedOn";
			public const string LastModifiedBy = "LastModifiedBy";
			public const string LastModifiedOn = "LastModifiedOn";
			public const string CreatedByEmployee = "CreatedByEmployee";
			public const string LastModifiedByEmployee = "LastModifiedByEmployee";
			public const string Organisation = "Organisation";
		}
		#endregion
		#region Data Properties

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[Key]
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "InternalId", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "BaseOrgType_InternalId")]
		public System.Guid InternalId
		{
			// Going through the descriptor instead of a field lets the entity framework see every
			// read and write, so it can apply the verifier attributes and track changes.
			get { return PropertyMetadata.InternalId.GetValue(this); }
			set { PropertyMetadata.InternalId.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "Sequence", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "BaseOrgType_Sequence")]
		public System.Int32 Sequence
		{
			get { return PropertyMetadata.Sequence.GetValue(this); }
			set { PropertyMetadata.Sequence.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "Name", AutoGenerateField = true)]
		[StringLengthVerifier(ErrorMessageResourceName = "BaseOrgType_Name", IsRequired = true, MaxValue = 50)]
		public System.String Name
		{
			get { return PropertyMetadata.Name.GetValue(this); }
			set { PropertyMetadata.Name.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "SystemUseOnly", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "BaseOrgType_SystemUseOnly")]
		public System.Boolean SystemUseOnly
		{
			get { return PropertyMetadata.SystemUseOnly.GetValue(this); }
			set { PropertyMetadata.SystemUseOnly.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "RowVersion", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "BaseOrgType_RowVersion")]
		[ConcurrencyStrategy(ConcurrencyStrategy.IncludeInWhereClause)]
		public System.Int32 RowVersion
		{
			// With IncludeInWhereClause, updates send the original RowVersion in the WHERE clause,
			// so a save fails to match a row that another save has already changed.
			get { return PropertyMetadata.RowVersion.GetValue(this); }
			set { PropertyMetadata.RowVersion.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "Status", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "BaseOrgType_Status")]
		public System.Int32 Status
		{
			get { return PropertyMetadata.Status.GetValue(this); }
			set { PropertyMetadata.Status.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "CreatedBy", AutoGenerateField = true)]
		[StringLengthVerifier(ErrorMessageResourceName = "BaseOrgType_CreatedBy", IsRequired = false, MaxValue = 150)]
		public System.String CreatedBy
		{
			get { return PropertyMetadata.CreatedBy.GetValue(this); }
			set { PropertyMetadata.CreatedBy.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "CreatedOn", AutoGenerateField = true)]
		public System.Nullable<DateTime> CreatedOn
		{
			get { return PropertyMetadata.CreatedOn.GetValue(this); }
			set { PropertyMetadata.CreatedOn.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "LastModifiedBy", AutoGenerateField = true)]
		[StringLengthVerifier(ErrorMessageResourceName = "BaseOrgType_LastModifiedBy", IsRequired = false, MaxValue = 150)]
		public System.String LastModifiedBy
		{
			get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
			set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "LastModifiedOn", AutoGenerateField = true)]
		public System.Nullable<DateTime> LastModifiedOn
		{
			get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
			set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
		[StringLengthVerifier(ErrorMessageResourceName = "BaseOrgType_CreatedByEmployee", IsRequired = false, MaxValue = 150)]
		public System.String CreatedByEmployee
		{
			get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
			set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
		}

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
		[StringLengthVerifier(ErrorMessageResourceName = "BaseOrgType_LastModifiedByEmployee", IsRequired = false, MaxValue = 150)]
		public System.String LastModifiedByEmployee
		{
			get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
			set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
		}
		#endregion  // Data Properties
		#region Navigation Properties

		/// <summary>
		/// Strongly typed, bindable entity property accessor.
		/// </summary>
		[DataMember]
		[Bindable(false), Display(Name = "Organisation", AutoGenerateField = false)]
			public RelatedEntityList<DomainModel.Organisation> Organisation
		{
			// There is no setter; the framework maintains the list, and each read passes through
			// AfterGetOrganisation before the caller gets it.
			get { return PropertyMetadata.Organisation.GetValue(this); }
		}
		#endregion  // Entity Navigation  Properties


		/// <summary>
		/// Shortcut that uses sequence 0 and systemUseOnly false; for example, Create&lt;T&gt;(mgr,
		/// "Retail") gives Sequence 0, Name "Retail", SystemUseOnly false.
		/// </summary>
		public static T Create <T>(EntityManager manager, String name) where T : BaseOrgType
		{
			return Create<T>(manager, 0, name, false);
		}

		/// <summary>
		/// Same as the full overload, with systemUseOnly set to false.
		/// </summary>
		public static T Create <T>(EntityManager manager, int seq, String name) where T : BaseOrgType
		{
			return Create<T>(manager, seq, name, false);
		}

		/// <summary>
		/// Public entry point; the flag becomes SystemUseOnly.
		/// </summary>
		public static T Create <T>(EntityManager manager, int seq, String name, bool flag) where T : BaseOrgType
		{
			return CreateInternal<T>(manager, seq, name, flag);
		}


		/// <summary>
		/// Shared builder for every Create overload. Subclasses can call it directly because it is
		/// protected.
		/// </summary>
		protected static T CreateInternal <T>(EntityManager manager, int seq, String name, bool systemUseOnly) where T : BaseOrgType
		{

			// Building the entity through the manager, with T as the concrete type, lets
			// subclasses of BaseOrgType come out with their own runtime type.
			T type = manager.CreateEntity<T>();
			// The key is a Guid made on the client, so it must be set before the entity is added
			// to the manager, where it is tracked by that key.
			type.InternalId = Guid.NewGuid();
			type.Sequence = seq;
			type.Name = name;
			type.SystemUseOnly = systemUseOnly;
			// New categories start with Status Active, read through GetEntityStatus as the active
			// state.
			type.Status = (int)EntityStatus.Active;
			// Attaching comes last, after the key and the required values are set, so the manager
			// tracks a complete new entity to insert on save.
			type.EntityAspect.AddToManager();
			return type;
		}

		/// <summary>
		/// Exposes the stored Status integer as the EntityStatus that BaseEntity code and GetTypes
		/// compare against.
		/// </summary>
		public override EntityStatus GetEntityStatus()
		{
			// This is a plain cast with no range check; a stored number with no matching enum
			// member becomes an unnamed EntityStatus value rather than an error.
			EntityStatus status = (EntityStatus)Status;
			return status;
		}

		public override String ToString()
		{
			// Uses the runtime type name, so subclasses show their own name; a BaseOrgType named
			// "Retail" gives "BaseOrgType: Retail".
			String result = String.Format("{0}: {1}", this.GetType().Name, this.Name);
			return result;
		}


		/// <summary>
		/// Returns the non-deleted organisation types of type T. A null manager gives an empty
		/// list, and so does a query that throws ArgumentNullException before any row is added.
		/// </summary>
		public static IList<T> GetTypes <T>(EntityManager entMgr) where T : BaseOrgType
		{
			IList<T> types = new List<T>();
			if (entMgr != null)
			{
				try
				{
					// The query asks for the base type, and the narrowing to T happens in memory
					// below. DataSourceOnly reads from the database rather than the manager's
					// cache, so entities that exist only in the cache are not returned.
					IList<BaseOrgType> result = entMgr.GetQuery<BaseOrgType>().With(QueryStrategy.DataSourceOnly).ToList();
					// Filter out 'deleted' items
					foreach (BaseOrgType type in result)
					{
						// Keeps only rows whose runtime type is T or a subclass of it, and skips
						// rows that Delete has marked as Deleted.
						if ((type is T) && (type.GetEntityStatus() != EntityStatus.Deleted))
						{
							T t = type as T;
							if (t != null)
							{
								types.Add(t);
							}
						}
					}
				}
				catch (ArgumentNullException)
				{
				}
			}
			// The list is a new List each call, so callers may change it without affecting the
			// manager.
			return types;
		}

		#region Delete Methods

		/// <summary>
		/// Override Delete action on entity
		/// </summary>
		protected override void Delete()
		{

            // Organisation goes through AfterGetOrganisation, so this finds only organisations
            // that BaseEntity.IsActive accepts. Inactive ones do not block the delete.
            if (Organisation != null && Organisation.FirstOrDefault() != null)
            {
                // Throws with a resource message before Status is touched, so a refused delete
                // leaves the entity unchanged.
                throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_OrganisationTypeIsUsedCannotDelete);
            }

            // Status should always be active or inactive when the entity is in cache.
            // If deleting it we need to update the status, otherwise when saving the
            // entity it will be removed from cache like in any other sequence of events
            // outside the table maintenance.
            this.Status = (int)EntityStatus.Deleted; 

		}

		#endregion // Delete Methods


        /// <summary>
        /// Registers this method to run after each read of the Organisation navigation property, so
        /// it can replace the value that is returned.
        /// </summary>
        [AfterGet("Organisation")]
        public void AfterGetOrganisation(NavigationEntityPropertyGetInterceptorArgs<BaseOrgType, RelatedEntityList<Organisation>> args)
        {
            // A null args or a null list is passed through unchanged.
            if (args != null && args.Value != null)
            {
                // Takes a snapshot of the organisations that BaseEntity.IsActive accepts. Later
                // changes to the underlying relation do not appear in this snapshot.
                List<Organisation> aList = args.Value.Where(o => BaseEntity.IsActive(o)).ToList();
                // Reuses the original list reference so the new list stays tied to the same
                // relation and owner.
                ListEntityReference<Organisation> listEntRef = args.Value.ListReference;
                RelatedEntityList<Organisation> rvList = new RelatedEntityList<Organisation>(aList, listEntRef);
                // Replacing args.Value means every reader of Organisation, including Delete, gets
                // the filtered list instead of the full one.
                args.Value = rvList;
            }
        }

	}
}
