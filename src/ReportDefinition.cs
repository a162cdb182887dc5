/*
 * Defines the ReportDefinition entity, which holds a report's type, subtype, name, visibility,
 * owner and status, plus the report template file stored as an attached document. Each data
 * property reads and writes through a static descriptor in PropertyMetadata, so IdeaBlade tracks
 * the values rather than plain fields. The static Create overloads turn a typed Standard or
 * Compliance subtype into the int columns, set the owner to the current user, mark the entity
 * Active and add it to the manager. The template is reached through a lazily built
 * ReportDefinitionDocumentManager, and the first document it returns is treated as the template.
 * Delete is a soft delete that removes the documents and sets Status to Deleted, queries return
 * only Active rows, BeforeSave refuses a live definition without template contents, and the audit
 * hooks rewrite the int type and subtype values as enum names.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.Security;
using IdeaBlade.Aop;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;
using IdeaBlade.Rdb;
using IdeaBlade.Validation;
using DomainModel.ControlledDocuments;
using DomainModelAuditTrail;
using ValidationException = DordaDor.SkillCon.ValidationException;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel {
  
  /// <summary>
  /// IsReference=true makes the DataContract serializer keep object identity, so an instance
  /// reached twice in one graph is written once and referenced after that.
  /// </summary>
  [DataContract(IsReference=true)]
  [DataSourceKeyName("DataModelSkillConContext")]
  [DefaultEntitySetName("DataModelSkillConContext.ReportDefinition")]
  public class ReportDefinition : BaseEntity {

    #region Data Properties

    /// <summary>
    /// Turns a lambda such as rd =&gt; rd.ReportType into the property-path string that
    /// PropertyPath.For builds. The audit methods below use it both to find and to add
    /// auActionDetail entries, so those lookups follow a property rename at compile time.
    /// </summary>
    public static string PathFor(Expression<Func<ReportDefinition, object>> expr) {
      return PropertyPath.For<ReportDefinition>(expr);
    }

    /// <summary>
    /// Primary key. Create and Duplicate assign a fresh Guid.NewGuid() before the entity is added
    /// to the manager, and Upload(byte[]) uses it to link a new Document to this definition.
    /// </summary>
    [Key]
    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "ReportDefinition_InternalId")]
    public Guid InternalId {
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Holds a ReportDefinitionType cast to int. Code in this class treats Standard and Compliance
    /// specially, and any other value falls back to the class name when a file name is picked.
    /// </summary>
    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "ReportType", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "ReportDefinition_ReportType")]
    public int ReportType {
      get { return PropertyMetadata.ReportType.GetValue(this); }
      set { PropertyMetadata.ReportType.SetValue(this, value); }
    }

    /// <summary>
    /// Holds an int that is read as a ReportDefinitionStandardSubType when ReportType is Standard
    /// and as a ReportDefinitionComplianceSubType otherwise. The same number therefore means
    /// different subtypes under the two types.
    /// </summary>
    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "ReportSubType", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "ReportDefinition_ReportSubType")]
    public int ReportSubType {
      get { return PropertyMetadata.ReportSubType.GetValue(this); }
      set { PropertyMetadata.ReportSubType.SetValue(this, value); }
    }

    /// <summary>
    /// When true, GetReportDefinitions shows the definition to every user, whoever owns it.
    /// </summary>
    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "IsPublic", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "ReportDefinition_IsPublic")]
    public bool IsPublic {
      get { return PropertyMetadata.IsPublic.GetValue(this); }
      set { PropertyMetadata.IsPublic.SetValue(this, value); }
    }

    /// <summary>
    /// Required, at most 250 characters. The protected Create skips the assignment for a null or
    /// empty name, which leaves the default value for the verifier to reject.
    /// </summary>
    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "ReportName", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 250, IsRequired = true, ErrorMessageResourceName = "ReportDefinition_ReportName")]
    public string ReportName {
      get { return PropertyMetadata.ReportName.GetValue(this); }
      set { PropertyMetadata.ReportName.SetValue(this, value); }
    }

    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "Description", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "ReportDefinition_Description")]
    public string Description {
      get { return PropertyMetadata.Description.GetValue(this); }
      set { PropertyMetadata.Description.SetValue(this, value); }
    }

    /// <summary>
    /// Set to the creating user's InternalId. A null owner makes the row visible to every user in
    /// GetReportDefinitions, the same as IsPublic.
    /// </summary>
    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "OwnerId", AutoGenerateField = true)]
    public Guid? OwnerId {
      get { return PropertyMetadata.OwnerId.GetValue(this); }
      set { PropertyMetadata.OwnerId.SetValue(this, value); }
    }

    /// <summary>
    /// Marked AutoIncrement, both by the attribute and in PropertyMetadata, so the value serves as
    /// the optimistic concurrency check on save.
    /// </summary>
    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "RowVersion", AutoGenerateField = true)]
    [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
    [RequiredValueVerifier(ErrorMessageResourceName = "ReportDefinition_RowVersion")]
    public int RowVersion {
      get { return PropertyMetadata.RowVersion.GetValue(this); }
      set { PropertyMetadata.RowVersion.SetValue(this, value); }
    }

    /// <summary>
    /// Holds an EntityStatus cast to int. Create and Duplicate set it to Active and Delete sets it
    /// to Deleted. The queries return only Active rows, and BeforeSave skips its template check for
    /// Deleted ones.
    /// </summary>
    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "Status", AutoGenerateField = true)]
    [RequiredValueVerifier(ErrorMessageResourceName = "ReportDefinition_Status")]
    public int Status {
      get { return PropertyMetadata.Status.GetValue(this); }
      set { PropertyMetadata.Status.SetValue(this, value); }
    }

    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CreatedBy", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "ReportDefinition_CreatedBy")]
    public string CreatedBy {
      get { return PropertyMetadata.CreatedBy.GetValue(this); }
      set { PropertyMetadata.CreatedBy.SetValue(this, value); }
    }

    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CreatedOn", AutoGenerateField = true)]
    public DateTime? CreatedOn {
      get { return PropertyMetadata.CreatedOn.GetValue(this); }
      set { PropertyMetadata.CreatedOn.SetValue(this, value); }
    }

    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "ReportDefinition_LastModifiedBy")]
    public string LastModifiedBy {
      get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
      set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
    }

    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
    public DateTime? LastModifiedOn {
      get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
      set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
    }

    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "ReportDefinition_CreatedByEmployee")]
    public string CreatedByEmployee {
      get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
      set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
    }

    [DataMember]
    [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
    [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "ReportDefinition_LastModifiedByEmployee")]
    public string LastModifiedByEmployee {
      get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
      set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
    }

    #endregion Data Properties

    #region Document Manager
    /// <summary>
    /// Cache for the document manager, built on first use by the DocumentManager property.
    /// </summary>
    private ReportDefinitionDocumentManager m_documentManager;
    private ReportDefinitionDocumentManager DocumentManager {
      get {
        // Built only once. The `as` cast passes null when the entity's manager is not a
        // DomainModelEntityManager, for example while the entity is still detached. The cached
        // instance keeps whatever manager was seen on that first access.
        if (m_documentManager == null) {
          m_documentManager = new ReportDefinitionDocumentManager(EntityAspect.EntityManager as DomainModelEntityManager, this);
      } 
        return m_documentManager;
      }
    }
    #endregion

    #region Create

    /// <summary>
    /// Creates and adds the entity through the overload without a file, then registers fileInfo's
    /// Name and FullName as its template document. A null fileInfo fails only after the entity has
    /// already been added to the manager.
    /// </summary>
    public static ReportDefinition Create(EntityManager manager, string reportName, ReportDefinitionStandardSubType reportSubType, bool isPublic, string description, FileInfo fileInfo) {
      ReportDefinition reportDefinition = ReportDefinition.Create(manager, reportName, reportSubType, isPublic, description);
      reportDefinition.DocumentManager.CreateDocument(fileInfo.Name, string.Empty, fileInfo.FullName);
      return reportDefinition;
    }

    /// <summary>
    /// Standard-report entry point: it fixes ReportType to Standard and stores the subtype's int
    /// value.
    /// </summary>
    public static ReportDefinition Create(EntityManager manager, string reportName, ReportDefinitionStandardSubType reportSubType, bool isPublic, string description) {
      ReportDefinition reportDefinition = Create(manager, reportName, ReportDefinitionType.Standard, (int)reportSubType, isPublic, description);
      return reportDefinition;
    }

    /// <summary>
    /// Compliance counterpart of the file-taking overload above, with the same order of steps:
    /// create the entity first, then the document.
    /// </summary>
    public static ReportDefinition Create(EntityManager manager, string reportName, ReportDefinitionComplianceSubType reportSubType, bool isPublic, string description, FileInfo fileInfo) {
      ReportDefinition reportDefinition = ReportDefinition.Create(manager, reportName, reportSubType, isPublic, description);
      reportDefinition.DocumentManager.CreateDocument(fileInfo.Name, string.Empty, fileInfo.FullName);
      return reportDefinition;
    }

    /// <summary>
    /// Compliance-report entry point: it fixes ReportType to Compliance and stores the subtype's
    /// int value.
    /// </summary>
    public static ReportDefinition Create(EntityManager manager, string reportName, ReportDefinitionComplianceSubType reportSubType, bool isPublic, string description) {
      ReportDefinition reportDefinition = Create(manager, reportName, ReportDefinitionType.Compliance, (int)reportSubType, isPublic, description);
      return reportDefinition;
    }

    /// <summary>
    /// Common builder for the typed overloads. CreateEntity returns an entity that is not yet
    /// attached; every field is filled in first, and AddToManager comes last so the entity joins
    /// the manager fully populated.
    /// </summary>
    protected static ReportDefinition Create(EntityManager manager, string reportName, ReportDefinitionType reportType, int reportSubType, bool isPublic, string description) {
      ReportDefinition reportDefinition = manager.CreateEntity<ReportDefinition>();
      reportDefinition.InternalId = Guid.NewGuid();
      reportDefinition.ReportType = (int)reportType;
      reportDefinition.ReportSubType = reportSubType;
      if (!string.IsNullOrEmpty(reportName)) {
        reportDefinition.ReportName = reportName;
      }
      reportDefinition.IsPublic = isPublic;
      reportDefinition.Description = description;
      // Making the current user the owner keeps a private definition visible to its creator in
      // GetReportDefinitions.
      reportDefinition.OwnerId = AppUser.GetCurrentUser(manager).InternalId;
      reportDefinition.Status = (int)EntityStatus.Active;

      reportDefinition.EntityAspect.AddToManager();

      return reportDefinition;
    }

    #endregion Create

    #region Duplicate

    /// <summary>
    /// Copies type, subtype, visibility and description from source under a new name and a new key.
    /// The owner becomes the current user, not the source's owner, and a fresh copy of the source's
    /// template document is attached to the new key.
    /// </summary>
    public static ReportDefinition Duplicate(EntityManager manager, ReportDefinition source, string newReportName) {
      ReportDefinition reportDefinition = manager.CreateEntity<ReportDefinition>();
      reportDefinition.InternalId = Guid.NewGuid();
      reportDefinition.ReportType = source.ReportType;
      reportDefinition.ReportSubType = source.ReportSubType;
      reportDefinition.ReportName = newReportName;
      reportDefinition.IsPublic = source.IsPublic;
      reportDefinition.Description = source.Description;
      reportDefinition.OwnerId = AppUser.GetCurrentUser(manager).InternalId;

      // The first document of the source, found through the source's own document manager.
      var doc = source.GetDocument();

      // The new document is tied to the copy's InternalId and takes the source document's file
      // name, path, extension, size and comment. The contents are copied as bytes on the next
      // line, so the copy does not share storage with the source.
      var newDoc = Document.Create(manager, reportDefinition.InternalId, source.ReportName, doc.Name, doc.FileFullPath, doc.FileExtension, doc.FileSizeInBytes, doc.Comment);
      newDoc.SetContents(doc.GetContents());

      reportDefinition.Status = (int)EntityStatus.Active;
      reportDefinition.EntityAspect.AddToManager();

      return reportDefinition;
    }

    #endregion

    #region Query

    /// <summary>
    /// A principal whose IgnorePermissionChecks returns true gets every Active definition. Any
    /// other user gets the Active ones that are public, have no owner, or are owned by them.
    /// Example: user U with A (public, owner V), B (private, owner U), C (private, owner V) and D
    /// (private, owner null) gets A, B and D.
    /// </summary>
    static public IList<ReportDefinition> GetReportDefinitions(DomainModelEntityManager em) {
      List<ReportDefinition> reportDefinitions = null;

      var helper = new AppHelperEntityManager(em);
      var user = helper.GetUserPrincipal();
      if (user.IgnorePermissionChecks()) {
        reportDefinitions = em.ReportDefinition.Where(rd => rd.Status == (int)EntityStatus.Active).ToList();
        return reportDefinitions;
      }

      var currentUserId = AppUser.GetCurrentUser(em).InternalId;
      var query = em.ReportDefinition
        .Where(rd => rd.Status == (int)EntityStatus.Active)
        .Where(rd => rd.IsPublic || rd.OwnerId == null || rd.OwnerId.Value.Equals(currentUserId));
      
      reportDefinitions = query.ToList();

      return reportDefinitions;
    }

    /// <summary>
    /// Same filtering as the overload above. The caller's QueryStrategy is applied with With() on
    /// both branches, which lets the caller choose how IdeaBlade resolves the query.
    /// </summary>
    static public IList<ReportDefinition> GetReportDefinitions(DomainModelEntityManager em, QueryStrategy queryStrategy) {
      List<ReportDefinition> reportDefinitions = null;

      var helper = new AppHelperEntityManager(em);
      var user = helper.GetUserPrincipal();
      if (user.IgnorePermissionChecks()) {
        reportDefinitions = em.ReportDefinition.Where(rd => rd.Status == (int)EntityStatus.Active).With(queryStrategy).ToList();
        return reportDefinitions;
      }

      var currentUserId = AppUser.GetCurrentUser(em).InternalId;
      var query = em.ReportDefinition
        .Where(rd => rd.Status == (int)EntityStatus.Active)
        .Where(rd => rd.IsPublic || rd.OwnerId == null || rd.OwnerId.Value.Equals(currentUserId));

      reportDefinitions = query.With(queryStrategy).ToList();

      return reportDefinitions;
    }
    #endregion Query

    #region Helper
    /// <summary>
    /// True only for the three listed standard subtypes. Every other standard subtype returns
    /// false.
    /// </summary>
    public static bool HasDataWarehouse(ReportDefinitionStandardSubType reportSubType) {
      switch (reportSubType) {
        case ReportDefinitionStandardSubType.LatestSuccessfulAttendances:
        case ReportDefinitionStandardSubType.DueTraining:
        case ReportDefinitionStandardSubType.RequiredTraining:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Among standard subtypes, only DueTraining returns true.
    /// </summary>
    public static bool SupportTBDDates(ReportDefinitionStandardSubType reportSubType) {
      switch (reportSubType) {
        case ReportDefinitionStandardSubType.DueTraining:
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// Returns true for every compliance subtype. The argument is not examined.
    /// </summary>
    public static bool SupportTBDDates(ReportDefinitionComplianceSubType reportSubType) {
      return true;
    }

    #endregion Helper

    #region Document Related Methods
    /// <summary>
    /// Returns the first document the manager lists, or null when there is none. Every other
    /// document method here relies on it, so a definition is treated as having at most one
    /// template.
    /// </summary>
    private Document GetDocument(){
      //use DocumentManager.
      var docs = DocumentManager.GetDocuments();
      return docs.FirstOrDefault();
    }

    #region Upload
    /// <summary>
    /// Replaces the template with the file on disk. An empty file raises ValidationException with
    /// its full path. When ValidateFileSize returns false the method returns without doing
    /// anything. Otherwise a missing document is created, its name, path, extension and size are
    /// overwritten from fInfo, and the document manager uploads it.
    /// </summary>
    public void Upload(FileInfo fInfo) {
      // FileInfo.Length throws FileNotFoundException when the file does not exist, so a missing
      // file fails here before any document is touched.
      var fi_fileLength = fInfo.Length;
      if (fi_fileLength == 0) {
        throw new ValidationException(string.Format(DomainModel.Resources.ErrorMessages.SE_FileSizeFor0IsZeroCanotCreate, fInfo.FullName));
      }
      if (DomainModel.DocumentManager.ValidateFileSize(EntityAspect.EntityManager, fi_fileLength))
      {
        var doc = GetDocument();
        if (BaseEntity.IsNullEntity(doc)) {
          doc = DocumentManager.CreateDocument(fInfo.Name, string.Empty, fInfo.FullName);
        }
        doc.Name = fInfo.Name;
        doc.FileName = fInfo.Name;
        doc.FileFullPath = fInfo.FullName;
        doc.FileExtension = fInfo.Extension;
        doc.FileSizeInBytes = fi_fileLength;
       
        DocumentManager.Upload(doc);
      }
    }

    /// <summary>
    /// Uploads the existing template document again. Unlike the other overloads it does not first
    /// check whether a document exists.
    /// </summary>
    public void Upload() {
      Document doc = GetDocument();
      DocumentManager.Upload(doc);
    }

    #endregion Upload

    #region Download
    /// <summary>
    /// Passes the template document and the destination path to the document manager for writing.
    /// </summary>
    public void Download(string destinationFileFullPath) {
      var doc = GetDocument();
      DocumentManager.Download(doc, destinationFileFullPath);
    }
    #endregion Download

    /// <summary>
    /// Returns the template bytes, or null when the definition has no document.
    /// </summary>
    public byte[] Download() {
      var doc = GetDocument();
      if (BaseEntity.IsNullEntity(doc)) {
        return null;
      }
      var result = doc.GetContents();
      return result;
    }

    /// <summary>
    /// Stores raw template bytes. When no document exists, one is created with a name taken from
    /// ReportName. If ReportName is empty, the name of the subtype enum value is used, and failing
    /// that, the class name. When a document exists and DordaDor.Core.Utils.Equals reports the old
    /// and new bytes equal, the method returns without calling SetContents.
    /// </summary>
    public void Upload(byte[] content) {
      var doc = GetDocument();
      if (BaseEntity.IsNullEntity(doc)) {
        // pick a name for the file.

        string name = this.ReportName;
        if (string.IsNullOrEmpty(name))
        {
            if (this.ReportType == (int)ReportDefinitionType.Standard)
            {
                // Example: an empty ReportName, a Standard ReportType and a ReportSubType equal to
                // DueTraining give the name "DueTraining" and the file "DueTraining.repx".
                name = ((ReportDefinitionStandardSubType)this.ReportSubType).ToString();
            }
            else if (this.ReportType == (int)ReportDefinitionType.Compliance)
            {
                name = ((ReportDefinitionComplianceSubType)this.ReportSubType).ToString();
            }
            else
            {
                name = this.GetType().Name;
            }
        }

        string fname = name + ".repx";
        // The new document uses the same string for both its file name and its full path, and
        // takes content.Length as its size.
        doc = Document.Create(this.EntityAspect.EntityManager, this.InternalId, name, fname, fname, "repx", content.Length, string.Empty);
      }
      else {
        var oldContent = doc.GetContents();
        if (DordaDor.Core.Utils.Equals(oldContent, content)) {
          // its the same. just return don't write it
          return;
        }
      }
      doc.SetContents(content);
    }
    #endregion

    #region Helper methods set/get Document
    /// <summary>
    /// True when GetDocument finds a template document that is not a null entity.
    /// </summary>
    public bool HasDocument() {
      var doc = GetDocument();
      return !BaseEntity.IsNullEntity(doc);
    }

    #endregion

    /// <summary>
    /// Returns the EntityStatus static enumeration associate to the entity's status.
    /// This enumeration can be string and is preferred.
    /// </summary>
    public override BaseEntity.EntityStatus GetEntityStatus() {
      // A direct cast of the stored int, so a number outside EntityStatus comes back as that
      // unnamed value.
      return (EntityStatus)this.Status;
    }

    /// <summary>
    /// Returns a string representation of this entity, typically containing type and name.
    /// </summary>
    public override string ToString() {
      // Example: a ReportName of "Monthly" gives "ReportDefinition: Monthly". A subclass would put
      // its own type name first.
      return String.Format("{0}: {1}", this.GetType().Name, this.ReportName);
    }

    #region Entity Override Methods

    #region Delete

    /// <summary>
    /// Soft delete. The entity is not removed; each attached document is deleted through the
    /// document manager, and then Status becomes Deleted. Saving therefore arrives as a
    /// modification, which OnLogAction records as a Deleted action and which BeforeSave lets
    /// through without a template.
    /// </summary>
    protected override void Delete() {
      // delete the document manually
      var docs = DocumentManager.GetDocuments();
      foreach (var doc in docs) {
        DocumentManager.DeleteDocument(doc);
      }
     
      Status = (int)EntityStatus.Deleted;
    }
    #endregion Delete

    /// <summary>
    /// Added entities are logged as Created together with their current values. A Modified entity
    /// whose status is now Deleted is logged as Deleted with the same values. Any other
    /// modification goes to OnLogDataEdited for a field-by-field record. EntityState.Deleted
    /// throws, because removal is expected to go through the soft delete above. Other states log
    /// nothing.
    /// </summary>
    protected override void OnLogAction(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp) {
      var es = EntityAspect.EntityState;
      switch (es) {
        case EntityState.Added: {
            var logger = new AuditTrailLogger(em);
            auAction auAct = logger.LogAction(AuditActionCategoryID.ReportDefinition, AuditActionID.Created, this, this, null, user.Name, dateTimeStamp);
            AddLogDetail(em, auAct);

            break;
          }
        case EntityState.Modified: {
            if (GetEntityStatus() == EntityStatus.Deleted) {
              var logger = new AuditTrailLogger(em);
              auAction auAct = logger.LogAction(AuditActionCategoryID.ReportDefinition, AuditActionID.Deleted, this, this, null, user.Name, dateTimeStamp);
              AddLogDetail(em, auAct);
            } else {
              OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.ReportDefinition, null);
            }
            break;
          }
        case EntityState.Deleted:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// The base method builds the edit record with old and new values as strings. This override
    /// rewrites the ReportType and ReportSubType entries as enum names. When the base returns null,
    /// null is passed straight back.
    /// </summary>
    protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct) {
      auAct = base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAct);
      if (auAct == null) {
        return auAct;
      }

      // update old and new value for ReportType
      auActionDetail auad0 = auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(ReportDefinition.PathFor(rd => rd.ReportType)));
      if (auad0 != null) {
        // An empty old or new string counts as 1 before the cast. Example: OldValue "" and
        // NewValue "2" become the names of ReportDefinitionType values 1 and 2. A number with no
        // enum member stays as its digits after ToString, and a non-numeric string makes
        // Convert.ToInt32 throw FormatException.
        int oldValue = 1;
        int newValue = 1;
        if (!string.IsNullOrEmpty(auad0.OldValue)) {
          oldValue = Convert.ToInt32(auad0.OldValue);
        }
        if (!string.IsNullOrEmpty(auad0.NewValue)) {
          newValue = Convert.ToInt32(auad0.NewValue);
        }
        auad0.OldValue = ((ReportDefinitionType)oldValue).ToString();
        auad0.NewValue = ((ReportDefinitionType)newValue).ToString();
      }

      auActionDetail auad1 = auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(ReportDefinition.PathFor(rd => rd.ReportSubType)));
      if (auad1 != null) {
        // Both the old and the new subtype are named using the current ReportType. If type and
        // subtype change in the same save, the old subtype number is therefore read against the
        // new type's enum.
        bool isStandard = ReportType == (int)ReportDefinitionType.Standard;
        // Empty values default to the first named subtype of whichever enum applies, mirroring the
        // default of 1 used for ReportType above.
        int oldValue = isStandard ? (int)ReportDefinitionStandardSubType.LatestSuccessfulAttendances : (int)ReportDefinitionComplianceSubType.TrainingPercentageBySupervisorOveralls;
        int newValue = isStandard ? (int)ReportDefinitionStandardSubType.LatestSuccessfulAttendances : (int)ReportDefinitionComplianceSubType.TrainingPercentageBySupervisorOveralls;
        if (!string.IsNullOrEmpty(auad1.OldValue)) {
          oldValue = Convert.ToInt32(auad1.OldValue);
        }
        if (!string.IsNullOrEmpty(auad1.NewValue)) {
          newValue = Convert.ToInt32(auad1.NewValue);
        }
        auad1.OldValue = isStandard ? ((ReportDefinitionStandardSubType)oldValue).ToString() : ((ReportDefinitionComplianceSubType)oldValue).ToString();
        auad1.NewValue = isStandard ? ((ReportDefinitionStandardSubType)newValue).ToString() : ((ReportDefinitionComplianceSubType)newValue).ToString();
      }

      return auAct;
    }

    /// <summary>
    /// Adds the creation and deletion details, each with a null old value: the name and description
    /// only when non-empty, the type and the matching subtype as enum values, and IsPublic always.
    /// </summary>
    private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct) {
      if (!string.IsNullOrEmpty(ReportName)) {
        auAct.AddDetail(em, ReportDefinition.PathFor(rd => rd.ReportName), null, ReportName);
      }
      if (!string.IsNullOrEmpty(Description)) {
        auAct.AddDetail(em, ReportDefinition.PathFor(rd => rd.Description), null, Description);
      }
      auAct.AddDetail(em, ReportDefinition.PathFor(rd => rd.ReportType), null, (ReportDefinitionType)ReportType);
      bool isStandard = ReportType == (int)ReportDefinitionType.Standard;
      if (isStandard) {
        auAct.AddDetail(em, ReportDefinition.PathFor(rd => rd.ReportSubType), null, (ReportDefinitionStandardSubType)ReportSubType);
      } else {
        auAct.AddDetail(em, ReportDefinition.PathFor(rd => rd.ReportSubType), null, (ReportDefinitionComplianceSubType)ReportSubType);
      }
      auAct.AddDetail(em, ReportDefinition.PathFor(rd => rd.IsPublic), null, IsPublic);
    }


    /// <summary>
    /// Runs before saving. Deleted definitions are skipped, because Delete has already removed
    /// their documents. A live definition must have a first document with at least one
    /// DocumentContents entry, otherwise ValidationException aborts the save. A definition from
    /// Create without a file therefore needs an Upload before it can be saved.
    /// </summary>
    protected override void BeforeSave() {
      Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));
      if (Status == (int)EntityStatus.Deleted) {
        return;
      }
      var doc = GetDocument();
      if (doc == null || doc.DocumentContents.Count < 1) {
        throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_ReportDefinitionDoesNotContainReportTemplate);
      }
    }
    #endregion

    #region Metadata

    /// <summary>
    /// Static descriptors that every data property getter and setter goes through. The second
    /// constructor argument is true exactly for the optional properties (Description, OwnerId and
    /// the audit fields), the third only for the key InternalId, and RowVersion alone carries
    /// AutoIncrement.
    /// </summary>
    public class PropertyMetadata {
      public static readonly DataEntityProperty<ReportDefinition, Guid> InternalId = new DataEntityProperty<ReportDefinition, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, int> ReportType = new DataEntityProperty<ReportDefinition, int>("ReportType", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, int> ReportSubType = new DataEntityProperty<ReportDefinition, int>("ReportSubType", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, bool> IsPublic = new DataEntityProperty<ReportDefinition, bool>("IsPublic", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, string> ReportName = new DataEntityProperty<ReportDefinition, string>("ReportName", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, string> Description = new DataEntityProperty<ReportDefinition, string>("Description", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, Guid?> OwnerId = new DataEntityProperty<ReportDefinition, Guid?>("OwnerId", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, int> RowVersion = new DataEntityProperty<ReportDefinition, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, int> Status = new DataEntityProperty<ReportDefinition, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, string> CreatedBy = new DataEntityProperty<ReportDefinition, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, DateTime?> CreatedOn = new DataEntityProperty<ReportDefinition, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, string> LastModifiedBy = new DataEntityProperty<ReportDefinition, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, DateTime?> LastModifiedOn = new DataEntityProperty<ReportDefinition, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, string> CreatedByEmployee = new DataEntityProperty<ReportDefinition, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<ReportDefinition, string> LastModifiedByEmployee = new DataEntityProperty<ReportDefinition, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
    }

    /// <summary>
    /// Compile-time constant names for each data property, matching the property names. The `new`
    /// modifier hides the base Entity.EntityPropertyNames, which this class extends.
    /// </summary>
    public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string ReportType = "ReportType";
      public const string ReportSubType = "ReportSubType";
      public const string IsPublic = "IsPublic";
      public const string ReportName = "ReportName";
      public const string Description = "Description";
      public const string OwnerId = "OwnerId";
      public const string RowVersion = "RowVersion";
      public const string Status = "Status";
      public const string CreatedBy = "CreatedBy";
      public const string CreatedOn = "CreatedOn";
      public const string LastModifiedBy = "LastModifiedBy";
      public const string LastModifiedOn = "LastModifiedOn";
      public const string CreatedByEmployee = "CreatedByEmployee";
      public const string LastModifiedByEmployee = "LastModifiedByEmployee";
    }

    #endregion Metadata
  }
}
