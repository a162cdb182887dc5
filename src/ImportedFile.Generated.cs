/*
 * Describes one imported file as a persisted entity: its type, who imported it, its path, its raw
 * bytes, start and end times, audit fields and its list of ImportFileLogEntry rows. No field of
 * this class holds a value. Each getter and setter goes through a static DataEntityProperty in the
 * nested PropertyMetadata class, so reads, writes and change tracking go through the entity
 * framework. The attributes on each property set the key, length limits, required values, the
 * concurrency rule and display names for binding. Create builds a new instance, fills its key and
 * start data, then attaches it to an EntityManager, and EntityPropertyNames gives the property
 * names as constants.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.Serialization;

using IdeaBlade.Core;
using IdeaBlade.Validation;
using IdeaBlade.EntityModel;

namespace DomainModel {
	/// <summary>
	/// Represents the ImportedFile entity.
	/// </summary>
	[IdeaBlade.EntityModel.DefaultEntitySetName("DataModelSkillConContext.ImportedFiles")]
	[IdeaBlade.EntityModel.DataSourceKeyName("DataModelSkillConContext")]
[DataContract(IsReference=true)]
	public class ImportedFile : Entity {
	
		/// <summary>
		/// Returns the property path for the specified property expression.
		/// </summary>
		/// <param name="expr">Property expression</param>
		/// <returns>String representing the property path</returns>
		public static string PathFor(Expression<Func<ImportedFile, Object>> expr) {
			// Turns a lambda such as f => f.ImportType into the string "ImportType", so callers
			// can name a property without a hand-typed string that a rename would silently leave
			// stale.
			return PropertyPath.For<ImportedFile>(expr);
		}
		
		#region Persisted Properties
		
		/// <summary>
		/// The only [Key] property, so it alone identifies a row; it is marked required, and Create
		/// fills it with a fresh Guid.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[Key]
		[RequiredValueVerifier(ErrorMessageResourceName="ImportedFile_InternalId")]
		[Display(Name="InternalId", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.Guid InternalId { 
			// Reads through the shared static metadata descriptor rather than a field, so this
			// entity's value store is the single copy of the data.
			get { return PropertyMetadata.InternalId.GetValue(this); }
			set { PropertyMetadata.InternalId.SetValue(this, value); }
		}


		/// <summary>
		/// Up to 150 characters; IsRequired=false means null passes, while a longer value fails the
		/// length verifier.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="ImportedFile_ImportType")]
		[Display(Name="ImportType", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.String ImportType { 
			get { return PropertyMetadata.ImportType.GetValue(this); }
			set { PropertyMetadata.ImportType.SetValue(this, value); }
		}


		/// <summary>
		/// This limit is 255, wider than the 150 used by the other name fields, so a value valid
		/// here can still be too long for CreatedBy or LastModifiedBy.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(MaxValue=255, IsRequired=false, ErrorMessageResourceName="ImportedFile_ImportedBy")]
		[Display(Name="ImportedBy", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.String ImportedBy { 
			get { return PropertyMetadata.ImportedBy.GetValue(this); }
			set { PropertyMetadata.ImportedBy.SetValue(this, value); }
		}


		/// <summary>
		/// Nullable in the model, but Create always takes a non-null DateTime, so a file made there
		/// has a start time from the beginning.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="StartedOn", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.DateTime? StartedOn { 
			get { return PropertyMetadata.StartedOn.GetValue(this); }
			set { PropertyMetadata.StartedOn.SetValue(this, value); }
		}


		/// <summary>
		/// Create never sets this, so a new file stays null until other code records when the
		/// import finished.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="CompletedOn", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.DateTime? CompletedOn { 
			get { return PropertyMetadata.CompletedOn.GetValue(this); }
			set { PropertyMetadata.CompletedOn.SetValue(this, value); }
		}


		/// <summary>
		/// The longest text limit here, 500 characters, because it holds a full path and not just a
		/// file name.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(MaxValue=500, IsRequired=false, ErrorMessageResourceName="ImportedFile_FullPathFileName")]
		[Display(Name="FullPathFileName", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.String FullPathFileName { 
			get { return PropertyMetadata.FullPathFileName.GetValue(this); }
			set { PropertyMetadata.FullPathFileName.SetValue(this, value); }
		}


		/// <summary>
		/// Has no length verifier, so any byte count is accepted; Create starts it as an empty
		/// array rather than null.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="FileContent", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.Byte[] FileContent { 
			get { return PropertyMetadata.FileContent.GetValue(this); }
			set { PropertyMetadata.FileContent.SetValue(this, value); }
		}


		/// <summary>
		/// Both this attribute and the RowVersion descriptor in PropertyMetadata name
		/// ConcurrencyStrategy.AutoIncrement, and the two must stay in step if either changes.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[RequiredValueVerifier(ErrorMessageResourceName="ImportedFile_RowVersion")]
		[ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
		[Display(Name="RowVersion", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.Int32 RowVersion { 
			get { return PropertyMetadata.RowVersion.GetValue(this); }
			set { PropertyMetadata.RowVersion.SetValue(this, value); }
		}


		/// <summary>
		/// CreatedBy, CreatedOn, LastModifiedBy and LastModifiedOn are all left unset by Create, so
		/// some other code must fill them.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="ImportedFile_CreatedBy")]
		[Display(Name="CreatedBy", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.String CreatedBy { 
			get { return PropertyMetadata.CreatedBy.GetValue(this); }
			set { PropertyMetadata.CreatedBy.SetValue(this, value); }
		}


		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="CreatedOn", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.DateTime? CreatedOn { 
			get { return PropertyMetadata.CreatedOn.GetValue(this); }
			set { PropertyMetadata.CreatedOn.SetValue(this, value); }
		}


		[Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="ImportedFile_LastModifiedBy")]
		[Display(Name="LastModifiedBy", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.String LastModifiedBy { 
			get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
			set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
		}


		[Bindable(true, BindingDirection.TwoWay)]
		[Display(Name="LastModifiedOn", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.DateTime? LastModifiedOn { 
			get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
			set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
		}


		/// <summary>
		/// The employee fields sit beside the user-name fields with the same 150-character limit,
		/// and neither kind is required.
		/// </summary>
		[Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="ImportedFile_CreatedByEmployee")]
		[Display(Name="CreatedByEmployee", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.String CreatedByEmployee { 
			get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
			set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
		}


		[Bindable(true, BindingDirection.TwoWay)]
		[StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="ImportedFile_LastModifiedByEmployee")]
		[Display(Name="LastModifiedByEmployee", AutoGenerateField=true)]
		[Editable(true)]
		[DataMember]
		
		public System.String LastModifiedByEmployee { 
			get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
			set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
		}


		#endregion
		
		#region Navigation Properties
		
		/// <summary>
		/// The ImportFileLogEntry entities for the current ImportedFile.
		/// </summary>
		[Bindable(false)]
		[Display(Name="ImportFileLogEntries", AutoGenerateField=false)]
		[DataMember]
		
		public RelatedEntityList<ImportFileLogEntry> ImportFileLogEntries { 
			// There is no setter: callers add or remove log entries through the returned list, and
			// the manager resolves it through the foreign key named in PropertyMetadata.
			get { return PropertyMetadata.ImportFileLogEntries.GetValue(this); }
		}


		#endregion
		
		#region Factory
		
		/// <summary>
		/// Creates a new ImportedFile with empty content and adds it to the given manager.
		/// </summary>
		public static ImportedFile Create(EntityManager em, string userName, string importType, System.DateTime startedOn, string fullPathFileName) {
			// The entity comes from the manager's factory but is only attached at AddToManager
			// below, so every value here is set before it joins the manager.
			ImportedFile importedFile = em.CreateEntity<ImportedFile>();
			// The key is made on the client rather than by the database, so it is known before any
			// save.
			importedFile.InternalId = System.Guid.NewGuid();
			importedFile.ImportType = importType;
			importedFile.ImportedBy = userName;
			// The DateTime argument is stored in a DateTime? property, for example 09:30 becomes a
			// non-null value of 09:30.
			importedFile.StartedOn = startedOn;
			importedFile.FullPathFileName = fullPathFileName;
			// An empty array, not null, so code that reads FileContent.Length works on a new file
			// before any bytes are loaded.
			importedFile.FileContent = new byte[0];
			// Attaching comes last, so the manager receives the entity with its key and start data
			// already in place; until this call the manager does not hold it.
			importedFile.EntityAspect.AddToManager();
			return importedFile;
		}
		
		#endregion
		
		#region Metadata
		
		/// <summary>
		/// Metadata related to the ImportedFile entity or its instances.
		/// </summary>
		public class PropertyMetadata {
			/// <summary>
			/// The booleans after the name differ by property: InternalId alone has false then
			/// true, which matches its [Key] and required attributes.
			/// </summary>
			public static readonly DataEntityProperty<ImportedFile, System.Guid> InternalId = new DataEntityProperty<ImportedFile, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.String> ImportType = new DataEntityProperty<ImportedFile, System.String>("ImportType", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.String> ImportedBy = new DataEntityProperty<ImportedFile, System.String>("ImportedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.DateTime?> StartedOn = new DataEntityProperty<ImportedFile, System.DateTime?>("StartedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.DateTime?> CompletedOn = new DataEntityProperty<ImportedFile, System.DateTime?>("CompletedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.String> FullPathFileName = new DataEntityProperty<ImportedFile, System.String>("FullPathFileName", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.Byte[]> FileContent = new DataEntityProperty<ImportedFile, System.Byte[]>("FileContent", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Second argument false, like InternalId, matching its RequiredValueVerifier; its
			/// concurrency value matches the attribute on the RowVersion property.
			/// </summary>
			public static readonly DataEntityProperty<ImportedFile, System.Int32> RowVersion = new DataEntityProperty<ImportedFile, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.String> CreatedBy = new DataEntityProperty<ImportedFile, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.DateTime?> CreatedOn = new DataEntityProperty<ImportedFile, System.DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.String> LastModifiedBy = new DataEntityProperty<ImportedFile, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.DateTime?> LastModifiedOn = new DataEntityProperty<ImportedFile, System.DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.String> CreatedByEmployee = new DataEntityProperty<ImportedFile, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<ImportedFile, System.String> LastModifiedByEmployee = new DataEntityProperty<ImportedFile, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Links to ImportFileLogEntry through FK_ImportFileLogEntry_ImportedFile; the relation
			/// name must match the model for the related list to load.
			/// </summary>
			public static readonly NavigationListEntityProperty<ImportedFile, ImportFileLogEntry> ImportFileLogEntries = new NavigationListEntityProperty<ImportedFile, ImportFileLogEntry>("ImportFileLogEntries", true, "FK_ImportFileLogEntry_ImportedFile", QueryDirection.ToRole1, false, true);
		}
		#endregion
		
		#region EntityPropertyMetadata and Validation
			/// <summary>
			/// Contains constant values that can be used as the property name parameter in any method that accepts a property name.
			/// </summary>
			public class EntityPropertyNames : Entity.EntityPropertyNames {
				/// <summary>
				/// Each string must equal its property name exactly, because it is passed where a
				/// property name is expected; renaming a property means changing its constant too.
				/// </summary>
				public const string InternalId = "InternalId";
				public const string ImportType = "ImportType";
				public const string ImportedBy = "ImportedBy";
				public const string StartedOn = "StartedOn";
				public const string CompletedOn = "CompletedOn";
				public const string FullPathFileName = "FullPathFileName";
				public const string FileContent = "FileContent";
				public const string RowVersion = "RowVersion";
				public const string CreatedBy = "CreatedBy";
				public const string CreatedOn = "CreatedOn";
				public const string LastModifiedBy = "LastModifiedBy";
				public const string LastModifiedOn = "LastModifiedOn";
				public const string CreatedByEmployee = "CreatedByEmployee";
				public const string LastModifiedByEmployee = "LastModifiedByEmployee";
				/// <summary>
				/// Also names the navigation list, so code can refer to the relation by constant in
				/// the same way as a data property.
				/// </summary>
				public const string ImportFileLogEntries = "ImportFileLogEntries";
			}
		#endregion
		
	}
}
