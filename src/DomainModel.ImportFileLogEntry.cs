using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Reflection.Emit;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel {
    /// <summary>
    /// The ImportFileLogEntry business object class.
    /// </summary>
    /// <remarks>
    /// Each instance of this type represents a single
    /// row of the ImportFileLogEntries database table. 
    /// </remarks>
    [DataSourceKeyName("DataModelSkillConContext")]
    [DefaultEntitySetName("DataModelSkillConContext.ImportFileLogEntries")]
    [DataContract(IsReference=true)]
    public class ImportFileLogEntry : Entity {

      /// <summary>
      /// This constructor is provided for use when deserializing
      /// an ImportFileLogEntry object.  It is not intended for general use.
      /// </summary>
      public ImportFileLogEntry() : base() {}

      /// <summary>
      /// Common static method for creating this type of entity.
      /// </summary>
      public static ImportFileLogEntry Create(
          EntityManager em,
          ImportedFile importedFile,
          String logType,
          DateTime timeStamp,
          String userName,
          String logMessage
          ) {
        // Create builds the entity first and attaches it to the manager only at the end, so every
        // property, the new key included, is set while the entity is still detached.
        var entity = em.CreateEntity<ImportFileLogEntry>();
        // The key is made on the client with Guid.NewGuid, so no round trip to the store is needed
        // before the entry can be added.
        entity.InternalId = Guid.NewGuid();
        // The imported file is passed through BaseEntity.ResolveEntity with this manager before it
        // is assigned, because a navigation property here should point to an entity of the same
        // EntityManager as the log entry.
        entity.ImportedFile = BaseEntity.ResolveEntity(importedFile, em);
        entity.LogType = logType;
        entity.UserName = userName;
        // The timeStamp argument is a non-nullable DateTime, so an entry made through Create
        // always has a time stamp, even though the TimeStamp property itself accepts null.
        entity.TimeStamp = timeStamp;
        entity.LogMessage = logMessage;
        // Adding to the manager must come last, after InternalId holds a fresh Guid, because the
        // entity is attached under that key; a key still at Guid.Empty would leave every new entry
        // with the same key.
        entity.EntityAspect.AddToManager();
        return entity;
      }

      /// <summary>
      /// Returns a string representation of the specified property path.
      /// </summary>
      /// <remarks>
      /// For example, ImportFileLogEntry.PathFor(p =&gt; p.Property1.Property2.SubProperty1) would return the string "Property1.Property2.SubProperty1". This method caches path strings so that
      /// repeated retrievals of the same property path return the same string instance.
      /// </remarks>
      public static string PathFor(Expression<Func<ImportFileLogEntry, Object>> expr) {
        // The lambda has to be a plain chain of property accesses on ImportFileLogEntry, because
        // its body is turned into the dotted path.
        return PropertyPath.For(expr);
      }

      /// <summary>
      /// Exposes a static field instance for each property which can be used to refer to property metadata.
      /// </summary>
      /// <remarks>
      /// This metadata can also be accessed directly from any property instance via the inherited Property.Metadata property.
      /// </remarks>
      public new class PropertyMetadata {
        /// <summary>
        /// The names passed to these constructors have to match the constants in
        /// EntityPropertyNames and the property names, since both are used to look up the same
        /// properties by string.
        /// </summary>
        public static readonly DataEntityProperty<ImportFileLogEntry,System.Guid> InternalId;
        public static readonly DataEntityProperty<ImportFileLogEntry,System.Guid?> ImportedFileId;
        public static readonly DataEntityProperty<ImportFileLogEntry,string> LogType;
        public static readonly DataEntityProperty<ImportFileLogEntry,string> LogMessage;
        public static readonly DataEntityProperty<ImportFileLogEntry,System.DateTime?> TimeStamp;
        public static readonly DataEntityProperty<ImportFileLogEntry,string> UserName;
        public static readonly NavigationScalarEntityProperty<ImportFileLogEntry,DomainModel.ImportedFile> ImportedFile;

        static PropertyMetadata() {
          // The second and third arguments differ from every other property here: InternalId is
          // not nullable and it is the key, which matches the [Key] attribute and the non-nullable
          // Guid type below.
          InternalId = new DataEntityProperty<ImportFileLogEntry,System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
          // ImportedFileId is named as the foreign key of the "ImportedFile" navigation property,
          // so the id and the reference should stay consistent with each other; it is nullable, so
          // an entry can exist without an imported file.
          ImportedFileId = new DataEntityProperty<ImportFileLogEntry,System.Guid?>("ImportedFileId", true, false, ConcurrencyStrategy.None, false, "ImportedFile", true);
          LogType = new DataEntityProperty<ImportFileLogEntry,string>("LogType", true, false, ConcurrencyStrategy.None, false, null, true);
          LogMessage = new DataEntityProperty<ImportFileLogEntry,string>("LogMessage", true, false, ConcurrencyStrategy.None, false, null, true);
          TimeStamp = new DataEntityProperty<ImportFileLogEntry,System.DateTime?>("TimeStamp", true, false, ConcurrencyStrategy.None, false, null, true);
          UserName = new DataEntityProperty<ImportFileLogEntry,string>("UserName", true, false, ConcurrencyStrategy.None, false, null, true);
          // The navigation uses the association "FK_ImportFileLogEntry_ImportedFile" and
          // ImportedFileId as its foreign key; the name has to match the association name in the
          // model.
          ImportedFile = new NavigationScalarEntityProperty<ImportFileLogEntry,DomainModel.ImportedFile>("ImportedFile", true, "FK_ImportFileLogEntry_ImportedFile", QueryDirection.ToRole2, true);
        }
      }

      /// <summary>
      /// String constants for each entity property name.
      /// </summary>
      /// <remarks>
      /// These names are provided as constants in order to prevent client errors due to misspellings or
      /// spelling changes. These names can also be used whenever an entity property name must be provided.
      /// For example:
      /// employee.SetProperty(Employee.EntityPropertyNames.LastName, "Smith");
      /// var employees = manager.GetEntities(Employee.EntityPropertyNames.LastName, SortOrder.Ascending);
      /// </remarks>
      public new class EntityPropertyNames : Entity.EntityPropertyNames {
        /// <summary>
        /// Each constant has to stay equal to the name of its property, because callers pass these
        /// strings where a property name is expected.
        /// </summary>
        public const string InternalId = "InternalId";
        public const string ImportedFileId = "ImportedFileId";
        public const string LogType = "LogType";
        public const string LogMessage = "LogMessage";
        public const string TimeStamp = "TimeStamp";
        public const string UserName = "UserName";
        public const string ImportedFile = "ImportedFile";
      }

      /// <summary>
      /// Gets or sets the value of the InternalId property.
      /// </summary>
      [DataMember]
      [Editable(true)]
      [RequiredValueVerifier(ErrorMessageResourceName="ImportFileLogEntry_InternalId")]
      [Display(Name="InternalId", AutoGenerateField=true)]
      [Key]
      [Bindable(true,BindingDirection.TwoWay)]
      public Guid InternalId { 
        get {
          return PropertyMetadata.InternalId.GetValue(this);
        }
        set {
          PropertyMetadata.InternalId.SetValue(this, value);
        }
      }

      /// <summary>
      /// Gets or sets the value of the ImportedFileId property.
      /// </summary>
      [DataMember]
      [Display(Name="ImportedFileId", AutoGenerateField=false)]
      [Editable(true)]
      [Bindable(false)]
      public Guid? ImportedFileId { 
        get {
          return PropertyMetadata.ImportedFileId.GetValue(this);
        }
        set {
          PropertyMetadata.ImportedFileId.SetValue(this, value);
        }
      }

      /// <summary>
      /// Gets or sets the value of the LogType property.
      /// </summary>
      /// <remarks>
      /// Attempting to set this property to a String with more than 50 characters will cause a ValidationException to be thrown.
      /// </remarks>
      [DataMember]
      [Editable(true)]
      [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="ImportFileLogEntry_LogType")]
      [Display(Name="LogType", AutoGenerateField=true)]
      [Bindable(true,BindingDirection.TwoWay)]
      public string LogType { 
        get {
          return PropertyMetadata.LogType.GetValue(this);
        }
        set {
          PropertyMetadata.LogType.SetValue(this, value);
        }
      }

      /// <summary>
      /// Gets or sets the value of the LogMessage property.
      /// </summary>
      /// <remarks>
      /// Attempting to set this property to a String with more than 1000 characters will cause a ValidationException to be thrown.
      /// </remarks>
      [DataMember]
      [Editable(true)]
      [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="ImportFileLogEntry_LogMessage")]
      [Display(Name="LogMessage", AutoGenerateField=true)]
      [Bindable(true,BindingDirection.TwoWay)]
      public string LogMessage { 
        get {
          return PropertyMetadata.LogMessage.GetValue(this);
        }
        set {
          PropertyMetadata.LogMessage.SetValue(this, value);
        }
      }

      /// <summary>
      /// Gets or sets the value of the TimeStamp property.
      /// </summary>
      [DataMember]
      [Editable(true)]
      [Display(Name="TimeStamp", AutoGenerateField=true)]
      [Bindable(true,BindingDirection.TwoWay)]
      public System.DateTime? TimeStamp { 
        get {
          return PropertyMetadata.TimeStamp.GetValue(this);
        }
        set {
          PropertyMetadata.TimeStamp.SetValue(this, value);
        }
      }

      /// <summary>
      /// Gets or sets the value of the UserName property.
      /// </summary>
      /// <remarks>
      /// Attempting to set this property to a String with more than 255 characters will cause a ValidationException to be thrown.
      /// </remarks>
      [DataMember]
      [Editable(true)]
      [StringLengthVerifier(MaxValue=255, IsRequired=false, ErrorMessageResourceName="ImportFileLogEntry_UserName")]
      [Display(Name="UserName", AutoGenerateField=true)]
      [Bindable(true,BindingDirection.TwoWay)]
      public string UserName { 
        get {
          return PropertyMetadata.UserName.GetValue(this);
        }
        set {
          PropertyMetadata.UserName.SetValue(this, value);
        }
      }

      /// <summary>
      /// Gets or sets the value of the ImportedFile property.
      /// </summary>
      [DataMember]
      [Display(Name="ImportedFile", AutoGenerateField=false)]
      [Bindable(false)]
      public DomainModel.ImportedFile ImportedFile { 
        get {
          return PropertyMetadata.ImportedFile.GetValue(this);
        }
        set {
          PropertyMetadata.ImportedFile.SetValue(this, value);
        }
      }
    }
}
