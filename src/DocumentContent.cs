using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DomainModel.Resources;
using System.ComponentModel.DataAnnotations;
using DordaDor.Security;
using DomainModelAuditTrail;
using System;

/// Do not Edit! -- This file is generated and maintained by the entitymodel workbench.

namespace DomainModel {
  /// <summary>
  /// Entity wrapper for the table: DocumentContent
  /// </summary>
  [DefaultEntitySetName("DataModelSkillConContext.DocumentContents")]
  [DataSourceKeyName("DataModelSkillConContext")]
  [DataContract(IsReference = true)]
  public class DocumentContent : BaseEntity {

    /// <summary>
    /// Creates and initializes a new DocumentContent entity.
    /// </summary>
    /// <param name="manager">Manager to use to create entity.</param>
    /// <param name="doc">Document to associate to new DocumentContent.</param>
    /// <returns>New entity.</returns>
    public static DocumentContent Create(EntityManager manager,
        Document doc) {
      var entity = manager.CreateEntity<DocumentContent>();
      entity.InternalId = Guid.NewGuid();
      entity.Document = ResolveEntity(doc, manager);
      entity.Contents = null;

      entity.EntityAspect.AddToManager();
      return entity;
    }
    #region Entity Relations to other Entities

    #endregion

    #region Data Properties

    /// <summary>
    /// Convenience property alias for the 'Status' property.
    /// </summary>
    public override EntityStatus GetEntityStatus() {
      EntityStatus status = (EntityStatus)this.Status;
      return status;
    }

    /// <summary>
    /// Sets 'Status' to 'Deleted'.
    /// </summary>
    protected override void Delete() {
      this.Status = (int)EntityStatus.Deleted;
    }

    #endregion

    #region Audit Log Trail

    protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {
      switch ((EntityState)EntityAspect.EntityState) {
        case EntityState.Modified:
          if (this.GetEntityStatus() == EntityStatus.Deleted)
            return;
          //same as in EmployeRole where FK is deleted entity the audit log is intentionaly not created
          OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Document);
          break;
        case EntityState.Deleted:
          //hard delete is disabled
          throw new NotSupportedException();
        case EntityState.Added:
          //do nothing in Added state
          return;
        case EntityState.Detached:
        case EntityState.Unchanged:
        default:
          break;
      }
    }

    protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct = null) {
      if (IsNullEntity(this.Document)) return auAct;
      var referencedEntity = this.Document.FindPossibleOwner();
      auAct = base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAct);
      if (auAct == null) return null;
      auAct.Action = AuditActionID.DocumentContentModified;

      if (!IsNullEntity(referencedEntity) && (
          (auAct.ReferencedEntityId == null) ||
           !auAct.ReferencedEntityId.Value.Equals(referencedEntity.KeyId))) {
        auAct.ReferencedEntityId = referencedEntity.KeyId;
        auAct.ReferencedEntityType = referencedEntity.GetType().Name;
      }
      if (auAct.RelatedEntityId == null ||
          !auAct.RelatedEntityId.Value.Equals(this.Document.InternalId)) {
        auAct.RelatedEntityId = Document.InternalId;
        auAct.RelatedEntityType = typeof(Document).Name;
      }
      return auAct;
    }

    #endregion

    #region Static Query Expression Methods

    /// <summary>
    /// Returns internal PropertyPath.For -- 
    /// for use in Select clauses as opposed to the PropertyPath.Create() methods
    /// for use in property value access or subscription.
    /// </summary>
    public static string PathFor(Expression<Func<DocumentContent, object>> expr) {
      return PropertyPath.For(expr);
    }

    #endregion

    #region Nested EntityProperty Class

    public class PropertyMetadata {

      public static readonly DataEntityProperty<DocumentContent, Guid> InternalId;      
      public static readonly DataEntityProperty<DocumentContent, Guid> DocumentId;      
      public static readonly DataEntityProperty<DocumentContent, byte[]> Contents;      
      public static readonly DataEntityProperty<DocumentContent, int> RowVersion;      
      public static readonly DataEntityProperty<DocumentContent, int> Status;      
      public static readonly DataEntityProperty<DocumentContent, string> CreatedBy;      
      public static readonly DataEntityProperty<DocumentContent, DateTime?> CreatedOn;      
      public static readonly DataEntityProperty<DocumentContent, string> LastModifiedBy;      
      public static readonly DataEntityProperty<DocumentContent, DateTime?> LastModifiedOn;      
      public static readonly DataEntityProperty<DocumentContent, string> CreatedByEmployee;      
      public static readonly DataEntityProperty<DocumentContent, string> LastModifiedByEmployee;      


      public static readonly NavigationScalarEntityProperty<DocumentContent, Document> Document;
      
      static PropertyMetadata() {
        InternalId = new DataEntityProperty<DocumentContent, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
        DocumentId = new DataEntityProperty<DocumentContent, Guid>("DocumentId", false, false, ConcurrencyStrategy.None, false, "Document", true);
        Contents = new DataEntityProperty<DocumentContent, byte[]>("Contents", true, false, ConcurrencyStrategy.None, false, null, true);
        RowVersion = new DataEntityProperty<DocumentContent, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
        Status = new DataEntityProperty<DocumentContent, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
        CreatedBy = new DataEntityProperty<DocumentContent, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
        CreatedOn = new DataEntityProperty<DocumentContent, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
        LastModifiedBy = new DataEntityProperty<DocumentContent, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
        LastModifiedOn = new DataEntityProperty<DocumentContent, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
        CreatedByEmployee = new DataEntityProperty<DocumentContent, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        LastModifiedByEmployee = new DataEntityProperty<DocumentContent, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

        Document = new NavigationScalarEntityProperty<DocumentContent, Document>("Document", true, "FK_DocumentContent_Document", QueryDirection.ToRole2, true);
      }
    }
    #endregion

    #region Property DataMember properties with change notification and type-safe getters and setters.

    [Editable(true)]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName="DocumentContent_InternalId")]
    public Guid InternalId {
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }
        
    [Editable(true)]
    [Display(Name = "DocumentId", AutoGenerateField = false)]
    [DataMember]
    [Bindable(false)]
    [RequiredValueVerifier(ErrorMessageResourceName="DocumentContent_DocumentId")]
    public Guid DocumentId {
      get { return PropertyMetadata.DocumentId.GetValue(this); }
      set { PropertyMetadata.DocumentId.SetValue(this, value); }
    }
        
    [Editable(true)]
    [Display(Name = "Contents", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public byte[] Contents {
      get { return PropertyMetadata.Contents.GetValue(this); }
      set { PropertyMetadata.Contents.SetValue(this, value); }
    }
        
    [Editable(true)]
    [Display(Name = "RowVersion", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [RequiredValueVerifier(ErrorMessageResourceName="DocumentContent_RowVersion")]
    public int RowVersion {
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }
        
    [Editable(true)]
    [Display(Name = "Status", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [RequiredValueVerifier(ErrorMessageResourceName="DocumentContent_Status")]
    public int Status {
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }
        
    [Editable(true)]
    [Display(Name = "CreatedBy", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [StringLengthVerifier(IsRequired=false,MaxValue=150,ErrorMessageResourceName="DocumentContent_CreatedBy")]
    public string CreatedBy {
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }
        
    [Editable(true)]
    [Display(Name = "CreatedOn", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public DateTime? CreatedOn {
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }
        
    [Editable(true)]
    [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [StringLengthVerifier(IsRequired=false,MaxValue=150,ErrorMessageResourceName="DocumentContent_LastModifiedBy")]
    public string LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }
        
    [Editable(true)]
    [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    public DateTime? LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }
        
    [Editable(true)]
    [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [StringLengthVerifier(IsRequired=false,MaxValue=150,ErrorMessageResourceName="DocumentContent_CreatedByEmployee")]
    public string CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }
        
    [Editable(true)]
    [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [StringLengthVerifier(IsRequired=false,MaxValue=150,ErrorMessageResourceName="DocumentContent_LastModifiedByEmployee")]
    public string LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }
        

    [Display(Name = "Document", AutoGenerateField = false)]
    [DataMember]
    [Bindable(false)]
    public Document Document {
      get { return PropertyMetadata.Document.GetValue(this); }
      set { PropertyMetadata.Document.SetValue(this, value); }
    }
    #endregion

    #region Public & Protected Methods

    #endregion

    #region Private Methods

    #endregion

    #region EntityPropertyNames

    /// <summary>
    /// EntityPropertyNames subclass containing all EntityProperty names.
    /// </summary>
    public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string DocumentId = "DocumentId";
      public const string Contents = "Contents";
      public const string RowVersion = "RowVersion";
      public const string Status = "Status";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      public const string LastModifiedBy = "LastModifiedBy";
      public const string LastModifiedOn = "LastModifiedOn";
      public const string CreatedByEmployee = "CreatedByEmployee";
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
      public const string Document = "Document";
    }

    #endregion
  }
}
