using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Collections.Generic;
using IdeaBlade.EntityModel;
using DomainModel.Resources;
using IdeaBlade.Core;
using System.IO;
using IdeaBlade.Validation;
using System.ComponentModel.DataAnnotations;
using DomainModel;
using System.Data.SqlClient;
using SkillConResourceCode;
using DomainModel.Security;
using DordaDor.SkillCon;
using DordaDor.Core.Permission;
using DomainModel.Commands;
using DomainModelAuditTrail;

namespace DomainModel {
    /// <summary>
    /// 
    /// </summary>
    [DataContract(IsReference=true)]
    [DefaultEntitySetName("DataModelSkillConContext.Documents")]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class Document : BaseEntity, IPermissable
    {
        /// <summary>
        ///  This property metadata subclass provides a typesafe way to access property values and related metadata.
        /// Instead of typing <c>entity.GetValue("MyProperty")</c>, type <c>entity.MyProperty</c>.  Instead of 
        /// typing <c>entity.EntityAspect.Validate("MyProperty")</c>, type <c>entity.MyProperty.Validate()</c>.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, Guid> InternalId;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, Guid> OwnerId;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> Name;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> FileName;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> FileFullPath;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> FileExtension;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, Int64> FileSizeInBytes;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> Comment;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> ComputerId;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> UserId;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, Int32> RowVersion;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, Int32> Status;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> CreatedBy;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, DateTime?> CreatedOn;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> LastModifiedBy;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, DateTime?> LastModifiedOn;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> CreatedByEmployee;
            
            /// <summary>
            ///  This property is used internally by the entity framework.
            /// </summary>
            public static readonly DataEntityProperty<Document, String> LastModifiedByEmployee;
		public static readonly NavigationListEntityProperty<Document, DocumentContent> DocumentContents;
            static PropertyMetadata()
            {
                InternalId = new DataEntityProperty<Document, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
                OwnerId = new DataEntityProperty<Document, Guid>("OwnerId", false, false, ConcurrencyStrategy.None, false, null, true);
                Name = new DataEntityProperty<Document, String>("Name", false, false, ConcurrencyStrategy.None, false, null, true);
                FileName = new DataEntityProperty<Document, String>("FileName", false, false, ConcurrencyStrategy.None, false, null, true);
                FileFullPath = new DataEntityProperty<Document, String>("FileFullPath", false, false, ConcurrencyStrategy.None, false, null, true);
                FileExtension = new DataEntityProperty<Document, String>("FileExtension", false, false, ConcurrencyStrategy.None, false, null, true);
                FileSizeInBytes = new DataEntityProperty<Document, Int64>("FileSizeInBytes", false, false, ConcurrencyStrategy.None, false, null, true);
                // From here the second flag is set on the properties whose verifiers do not
                // require a value, and on the nullable dates.
                Comment = new DataEntityProperty<Document, String>("Comment", true, false, ConcurrencyStrategy.None, false, null, true);
                ComputerId = new DataEntityProperty<Document, String>("ComputerId", true, false, ConcurrencyStrategy.None, false, null, true);
                UserId = new DataEntityProperty<Document, String>("UserId", true, false, ConcurrencyStrategy.None, false, null, true);
                // RowVersion is the only property with AutoIncrement concurrency. The InternalId
                // entry is the only one whose third flag is set, and that property carries the Key
                // attribute.
                RowVersion = new DataEntityProperty<Document, Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
                Status = new DataEntityProperty<Document, Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
                CreatedBy = new DataEntityProperty<Document, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedOn = new DataEntityProperty<Document, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedBy = new DataEntityProperty<Document, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedOn = new DataEntityProperty<Document, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                CreatedByEmployee = new DataEntityProperty<Document, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                LastModifiedByEmployee = new DataEntityProperty<Document, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                
                // The child list is defined by the FK_DocumentContent_Document association and is
                // read toward the DocumentContent side.
                DocumentContents = new NavigationListEntityProperty<Document, DocumentContent>("DocumentContents", true, @"FK_DocumentContent_Document", QueryDirection.ToRole2, false, true);
    
            }
        }
        
		/// <summary>
		/// These names must match the strings passed to the property metadata above, since both
		/// identify the same properties.
		/// </summary>
		public new class EntityPropertyNames : Entity.EntityPropertyNames {
            public new const string InternalId = "InternalId";
            public new const string OwnerId = "OwnerId";
            public new const string Name = "Name";
            public new const string FileName = "FileName";
            public new const string FileFullPath = "FileFullPath";
            public new const string FileExtension = "FileExtension";
            public new const string FileSizeInBytes = "FileSizeInBytes";
            public new const string Comment = "Comment";
            public new const string ComputerId = "ComputerId";
            public new const string UserId = "UserId";
            public new const string RowVersion = "RowVersion";
            public new const string Status = "Status";
            public new const string CreatedBy = "CreatedBy";
            public new const string CreatedOn = "CreatedOn";
            public new const string LastModifiedBy = "LastModifiedBy";
            public new const string LastModifiedOn = "LastModifiedOn";
            public new const string CreatedByEmployee = "CreatedByEmployee";
            public new const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public new const string DocumentContents = "DocumentContents";
        }
        
        /// <summary>
        /// This method is used internally by the entity framework in its implementation of queries and of expressions in <c>Where</c>, <c>Select</c>
        /// and <c>OrderBy</c> clauses.
        /// Example:  
        /// Instead of typing "<c>Where(c => c.LastName == "Jordan")</c>", you will type <c>Where(c => c.LastName.Path() == "Jordan")</c>.
        /// </summary>
        public static string PathFor(Expression<Func<Document, Object>> expr) {
            // Used by AddLogDetail to turn a property lambda into the property name written to the
            // audit trail.
            return PropertyPath.For(expr);    
        }

        /// <summary>
        /// Gets or sets the value for the InternalId property.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName="Document_InternalId"), Bindable(true, BindingDirection.TwoWay), Key, Editable(true), Display(AutoGenerateField=true, Name="InternalId"), DataMember]
        public Guid InternalId {
            get {
                return PropertyMetadata.InternalId.GetValue(this);
            }            
            set {
                PropertyMetadata.InternalId.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the OwnerId property.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName="Document_OwnerId"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="OwnerId"), DataMember]
        public Guid OwnerId {
            get {
                return PropertyMetadata.OwnerId.GetValue(this);
            }            
            set {
                PropertyMetadata.OwnerId.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the Name property.
        /// </summary>
        [StringLengthVerifier(IsRequired=true, MaxValue=150, ErrorMessageResourceName="Document_Name"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="Name"), DataMember]
        public String Name {
            get {
                return PropertyMetadata.Name.GetValue(this);
            }            
            set {
                PropertyMetadata.Name.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the FileName property.
        /// </summary>
        [StringLengthVerifier(IsRequired=true, MaxValue=100, ErrorMessageResourceName="Document_FileName"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="FileName"), DataMember]
        public String FileName {
            get {
                return PropertyMetadata.FileName.GetValue(this);
            }            
            set {
                PropertyMetadata.FileName.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the FileFullPath property.
        /// </summary>
        [StringLengthVerifier(IsRequired=true, MaxValue=1000, ErrorMessageResourceName="Document_FileFullPath"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="FileFullPath"), DataMember]
        public String FileFullPath {
            get {
                return PropertyMetadata.FileFullPath.GetValue(this);
            }            
            set {
                PropertyMetadata.FileFullPath.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the FileExtension property.
        /// </summary>
        [StringLengthVerifier(IsRequired=true, MaxValue=10, ErrorMessageResourceName="Document_FileExtension"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="FileExtension"), DataMember]
        public String FileExtension {
            get {
                return PropertyMetadata.FileExtension.GetValue(this);
            }            
            set {
                PropertyMetadata.FileExtension.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the FileSizeInBytes property.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName="Document_FileSizeInBytes"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="FileSizeInBytes"), DataMember]
        public Int64 FileSizeInBytes {
            get {
                return PropertyMetadata.FileSizeInBytes.GetValue(this);
            }            
            set {
                PropertyMetadata.FileSizeInBytes.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the Comment property.
        /// </summary>
        [StringLengthVerifier(IsRequired=false, MaxValue=1000, ErrorMessageResourceName="Document_Comment"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="Comment"), DataMember]
        public String Comment {
            get {
                return PropertyMetadata.Comment.GetValue(this);
            }            
            set {
                PropertyMetadata.Comment.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the ComputerId property.
        /// </summary>
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="Document_ComputerId"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="ComputerId"), DataMember]
        public String ComputerId {
            get {
                return PropertyMetadata.ComputerId.GetValue(this);
            }            
            set {
                PropertyMetadata.ComputerId.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the UserId property.
        /// </summary>
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="Document_UserId"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="UserId"), DataMember]
        public String UserId {
            get {
                return PropertyMetadata.UserId.GetValue(this);
            }            
            set {
                PropertyMetadata.UserId.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the RowVersion property.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName="Document_RowVersion"), ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="RowVersion"), DataMember]
        public Int32 RowVersion {
            get {
                return PropertyMetadata.RowVersion.GetValue(this);
            }            
            set {
                PropertyMetadata.RowVersion.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the Status property.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName="Document_Status"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="Status"), DataMember]
        public Int32 Status {
            get {
                return PropertyMetadata.Status.GetValue(this);
            }            
            set {
                PropertyMetadata.Status.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the CreatedBy property.
        /// </summary>
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="Document_CreatedBy"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="CreatedBy"), DataMember]
        public String CreatedBy {
            get {
                return PropertyMetadata.CreatedBy.GetValue(this);
            }            
            set {
                PropertyMetadata.CreatedBy.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the CreatedOn property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="CreatedOn"), DataMember]
        public DateTime? CreatedOn {
            get {
                return PropertyMetadata.CreatedOn.GetValue(this);
            }            
            set {
                PropertyMetadata.CreatedOn.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the LastModifiedBy property.
        /// </summary>
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="Document_LastModifiedBy"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="LastModifiedBy"), DataMember]
        public String LastModifiedBy {
            get {
                return PropertyMetadata.LastModifiedBy.GetValue(this);
            }            
            set {
                PropertyMetadata.LastModifiedBy.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the LastModifiedOn property.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="LastModifiedOn"), DataMember]
        public DateTime? LastModifiedOn {
            get {
                return PropertyMetadata.LastModifiedOn.GetValue(this);
            }            
            set {
                PropertyMetadata.LastModifiedOn.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the CreatedByEmployee property.
        /// </summary>
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="Document_CreatedByEmployee"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="CreatedByEmployee"), DataMember]
        public String CreatedByEmployee {
            get {
                return PropertyMetadata.CreatedByEmployee.GetValue(this);
            }            
            set {
                PropertyMetadata.CreatedByEmployee.SetValue(this, value);
            }
        }            
    
        /// <summary>
        /// Gets or sets the value for the LastModifiedByEmployee property.
        /// </summary>
        [StringLengthVerifier(IsRequired=false, MaxValue=150, ErrorMessageResourceName="Document_LastModifiedByEmployee"), Bindable(true, BindingDirection.TwoWay), Editable(true), Display(AutoGenerateField=true, Name="LastModifiedByEmployee"), DataMember]
        public String LastModifiedByEmployee {
            get {
                return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
            }            
            set {
                PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
            }
        }            
    
    /// <summary>
    /// This is a 1-M navigation property for a list of subordinate entities related to this entity.
    ///
    /// This navigation property is defined in metadata via the 'DocumentContents' association,
    /// from which its QueryDirection, child and parent entity types may be determined.
    /// </summary>
        [Bindable(false), Display(AutoGenerateField=false, Name="DocumentContents"), DataMember]
	public RelatedEntityList<DomainModel.DocumentContent> DocumentContents
    	{
    		get {
          	  return PropertyMetadata.DocumentContents.GetValue(this);
    	}
    }
    
        /// <summary>
        /// The constructor.  This may be used by inheriting classes.
        /// </summary>
        public Document() {
        }

internal static Document Create(EntityManager manager, Guid ownerId, String name, String fileName, String fileFullPath, String fileExtension, Int64 fileSizeInBytes, String comment) {
    Document entity = manager.CreateEntity<Document>();
    // Each created document gets a new Guid key, including copies.
    entity.InternalId = Guid.NewGuid();
    entity.OwnerId = ownerId;
    entity.Name = name;
    entity.FileName = fileName;
    entity.FileFullPath = fileFullPath;
    entity.FileExtension = fileExtension;
    entity.FileSizeInBytes = fileSizeInBytes;
    // Null or empty comments are never assigned, so an empty string is not stored as a Comment.
    if (!string.IsNullOrEmpty(comment))
    {
        entity.Comment = comment;
    }
    // Every new document starts Active, which is the only status GetDocuments returns.
    entity.Status = ((int) EntityStatus.Active);
    // The entity joins the manager only after every required value has been set.
    entity.EntityAspect.AddToManager();

    return entity;
}

/// <summary>
/// Gets all documents
/// </summary>
public static IList<Document> GetDocuments(DomainModelEntityManager entMgr)
{
    // Only Active documents are returned, and ToList runs the query at once.
    IList<Document> lDocuments = entMgr.Documents.Where(d => d.Status == (Int32)EntityStatus.Active).ToList();
    return lDocuments;
}

/// <summary>
/// Returns a copy of the Document and assigns it to a new owner
/// </summary>
public Document CopyAndAssignNewOwner(Guid ownerId)
{
    // The copy goes into this document's own entity manager. Create always gives it a fresh
    // InternalId and Active status, whatever this document's status is.
    Document lCopiedTo = Document.Create(this.EntityAspect.EntityManager, ownerId, this.Name, this.FileName, this.FileFullPath,
        this.FileExtension, this.FileSizeInBytes, this.Comment);
    // This document must have a content row. GetContents throws without one, and by then the copy
    // has already been created with a new InternalId and added to the manager.
    lCopiedTo.SetContents(this.GetContents());
    return lCopiedTo;
}

/// <summary>
/// The type is double, but the value is always a whole number of kilobytes.
/// </summary>
public double FileSizeInKiloByte
{
    get
    {
        long lByte = FileSizeInBytes;

        // Zero or negative sizes report 0 rather than going into the division.
        if (lByte <= 0)
        {
            return 0;
        }
     
        // Integer division by 1024 truncates before the result becomes a double, so this only ever
        // yields whole kilobytes. For example, 1536 bytes gives 1 and 1023 bytes gives 0.
        long lKB = lByte / Convert.ToInt64(Math.Pow(2, 10));

        return lKB;
    }
}

public void SetContents(byte[] binaryData)
{
    // Only the first content row is used. An existing row is overwritten in place, and a new one
    // is created only when there is none.
    DocumentContent lContent = this.DocumentContents.FirstOrDefault<DocumentContent>();
    if (lContent == null)
    {
        // New content is created in the same manager as this document and linked to it.
        lContent = DocumentContent.Create(this.EntityAspect.EntityManager, this);
    }

    lContent.Contents = binaryData;
}

/// <summary>
/// Gets the binary data for this document
/// </summary>
public Byte[] GetContents()
{
    DocumentContent lContent = this.DocumentContents.FirstOrDefault<DocumentContent>();
    if (lContent == null)
    {
        // Requesting contents of a document that never had a content row is a validation error.
        throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_DocumentHasNoContent);
    }

    // A null or zero-length Contents both come back as an empty array, so callers cannot tell them
    // apart. A missing content row throws instead.
    if (lContent.Contents == null || lContent.Contents.Length == 0)
    {
        return new Byte[0];    
    }

    return lContent.Contents;
}

/// <summary>
/// Checks whether the current user can access this document
/// </summary>
public bool CanAccess()
{
    // The current user is looked up through this document's own entity manager.
    AppUser lUser = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
    //get the root
    BaseEntity lRootContainer = this.GetRootContainer();
    if (lRootContainer != null)
    {
        AppSecurityPrincipal lSecurityPrincipal = lUser.GetSecurityPrincipal();
        // Only an Organisation root is checked here, for Access on ManageAttachments. Every other
        // root, including the document itself, reaches the final return true.
        if (lRootContainer is Organisation)
        {
            Guid commandID = ManageAttachments.CommandID;
            if (lSecurityPrincipal.HasCommandPermission(lRootContainer, commandID, CommandPermission.Access))
            {
                return true;
            }
            else
            {
                return false;
            }
        }        
    }

    //hmmmmm, Owned by TM or something else we have not coded yet.  Not sure how we can handle as yet.  It is a new concept for us.  We will 
    //give access everyone for now
    return true;

}

/// <summary>
/// Checks whether the current user can save to the database
/// </summary>
public bool CanSaveChanges()
{
    // The current user is looked up through this document's own entity manager.
    AppUser lUser = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
    //Find out where in the containment ancestory the document resides
    //get the root
    BaseEntity lRootContainer = this.GetRootContainer();
    if (lRootContainer != null)
    {
        // The document is its own root when no owner resolves. Saving is still allowed so the
        // containing entity can later reference the saved document.
        if (lRootContainer is Document)
        {
            //when there is no root container, we want to save the document to the database so we can create the containment by referencing the document
            return true;
        }
        AppSecurityPrincipal lSecurityPrincipal = lUser.GetSecurityPrincipal();
        if (lRootContainer is Organisation)
        {
            Guid commandID = ManageAttachments.CommandID;
            // An Organisation root needs Create on the ManageAttachments command. Any other root
            // passes with Create, Edit or Delete containment permission.
            if (lSecurityPrincipal.HasCommandPermission(lRootContainer, commandID, CommandPermission.Create))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (lSecurityPrincipal.HasContainmentPermission(lRootContainer, ContainmentPermission.Create) 
            || lSecurityPrincipal.HasContainmentPermission(lRootContainer, ContainmentPermission.Edit)
            || lSecurityPrincipal.HasContainmentPermission(lRootContainer, ContainmentPermission.Delete)
            )
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    
    //hmmmmm, Owned by TM or something else we have not coded yet.  Not sure how we can handle as yet.  It is a new concept for us.  We will 
    //give access everyone for now
    return true;
}
#region IPermissable Members

public bool CanViewContainment()
{
    // Containment view is always allowed for documents.
    return true;
}

public AppUserPermission GetPermissionFor(AppUser user)
{
    // No per-document permission is ever returned. Callers receive null.
    return null;
}

#endregion

#region IPermissable Members


public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user)
{
    // Command permissions are looked up by this document's InternalId.
    return AppUserPermission.GetCommandPermissionsFor(this.EntityAspect.EntityManager, user, InternalId);
}

#endregion



#region IPermissable Members


/// <summary>
/// Nothing happens when a permission is added for a document.
/// </summary>
public void OnAddEntityPermission(AppUser user, AppUserPermission aup)
{

}

#endregion
#region IPermissable Members


/// <summary>
/// Creating a document needs no extra permission setup.
/// </summary>
public void OnCreateEntity()
{
}

#endregion

#region IPermissable Members


/// <summary>
/// The root is found through the owner resolved from OwnerId. When no owner resolves, the owner is
/// not IPermissable, or its own root is null, the document itself is returned, so this never
/// returns null.
/// </summary>
public BaseEntity GetRootContainer()
{
    BaseEntity lRootContainer = null;
    BaseEntity lPossibleOwner = FindPossibleOwner();
    if (lPossibleOwner != null)
    {
        // An Employee is swapped for its organisation person before the IPermissable check. If
        // that person is null, the `as` cast yields null and the document becomes its own root.
        if (lPossibleOwner is Employee)
        {
            //need to resolve from organisation person for employees
            lPossibleOwner = ((Employee)lPossibleOwner).AsOrganisationPerson;
        }

        IPermissable lPermissableObj = lPossibleOwner as IPermissable;
        if (lPermissableObj != null)
        {
            lRootContainer = lPermissableObj.GetRootContainer();
        }
    }

    if (lRootContainer != null)
    {
        return lRootContainer;
    }
    return this;
}

#endregion

#region IPersistent Members

/// <summary>
/// Status is cast directly to EntityStatus without any range check, so an unknown number passes
/// through as is.
/// </summary>
public override BaseEntity.EntityStatus GetEntityStatus() {
    return (EntityStatus)this.Status;
}

#endregion
                
#region IPersistent Members

   /// <summary>
   /// Soft delete: the row stays and Status becomes Archived, so GetDocuments no longer returns it.
   /// The content rows are deleted through DeleteRelatedEntities.
   /// </summary>
   protected override void Delete()
   {
       // Related deletion only runs when at least one content row exists.
       if (this.DocumentContents != null && this.DocumentContents.FirstOrDefault<DocumentContent>() != null)
       {
           this.DeleteRelatedEntities(this.DocumentContents);
       }

       // Status is set after the content rows are handed to DeleteRelatedEntities.
       this.Status = (int)EntityStatus.Archived;  
   }

#endregion


#region IPersistent Members

protected override void OnLogAction(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
{
    EntityState entityState = EntityAspect.EntityState;
    switch (entityState)
    {
        case EntityState.Added:
            // Newly added documents are logged as created, with their Name and Comment details.
            OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.Document);
            break;
        case EntityState.Modified:
            // A modified document whose Status reads as Deleted is logged as a deletion rather
            // than an edit.
            if (GetEntityStatus() == EntityStatus.Deleted)
            {
                OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.Document);
            }
            else
            {
                OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Document, null);
            }
            break;
        case EntityState.Deleted:
            // Removing the entity outright from the store is rejected while logging. Delete below
            // keeps the row and only changes Status.
            throw new NotSupportedException();
    }
}

/// <summary>
/// Logs data added
/// </summary>
/// <param name="user"></param>
/// <param name="em"></param>
/// <param name="dateTimeStamp"></param>
/// <param name="actionCategory"></param>
protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user,
    DateTime dateTimeStamp, string actionCategory)
{
    Type type = GetType();
    // An empty category falls back to the runtime type name.
    actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;
    string actionID = AuditActionID.Created;
    AuditTrailLogger auditTrailLogger = new AuditTrailLogger(em);
    BaseEntity possibleTransOwner = FindPossibleOwner();
    // The resolved owner is recorded with the action and may be null when no owner type matches.
    auAction auAct = auditTrailLogger.LogAction(actionCategory, actionID, this, possibleTransOwner, null, user.Name, dateTimeStamp);
    AddLogDetail(em, auAct);
}

/// <summary>
/// Logs data edited
/// </summary>
/// <param name="user"></param>
/// <param name="em"></param>
/// <param name="dateTimeStamp"></param>
/// <param name="actionCategory"></param>
protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, 
    string actionCategory, auAction auAct)
{
    string actionID = AuditActionID.DataEdited;
    AuditTrailLogger auditTrailLogger = new AuditTrailLogger(em);
    BaseEntity possibleTransOwner = FindPossibleOwner();
    // Edits record the action without the Name and Comment details that adds and deletes write.
    auAction newAuAct = auditTrailLogger.LogAction(actionCategory, actionID, this, possibleTransOwner, null, user.Name, dateTimeStamp);
    // The base receives the action just logged here.
    return base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, newAuAct);

}

/// <summary>
/// Logs data deleted
/// </summary>
/// <param name="user"></param>
/// <param name="em"></param>
/// <param name="dateTimeStamp"></param>
/// <param name="actionCategory"></param>
protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, 
    DateTime dateTimeStamp, string actionCategory)
{
    Type type = GetType();
    // Same fallback as for additions: an empty category uses the runtime type name.
    actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;
    string actionID = AuditActionID.Deleted;
    AuditTrailLogger auditTrailLogger = new AuditTrailLogger(em);
    BaseEntity possibleTransOwner = FindPossibleOwner();
    auAction auAct = auditTrailLogger.LogAction(actionCategory, actionID, this, possibleTransOwner, null, user.Name, dateTimeStamp);
    // Deletions carry the same Name and Comment details as additions.
    AddLogDetail(em, auAct);
}

/// <summary>
/// Adds the log detail
/// </summary>
/// <param name="auAct"></param>
private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
{

    // Name is always written as a detail with a null old value. Comment is added only when
    // non-empty.
    auAct.AddDetail(em, PathFor(d => d.Name), null, Name);
    if (!string.IsNullOrEmpty(Comment))
    {
        auAct.AddDetail(em, PathFor(d => d.Comment), null, Comment);
    }
}

/// <summary>
/// Owner types are tried in a fixed order: Training, Employee, Appointment, Curriculum,
/// ReportDefinition, NotificationRun. The first match wins, so this order decides the owner if one
/// Guid resolves in more than one type. The result is null when none match.
/// </summary>
public BaseEntity FindPossibleOwner()
{
    BaseEntity possibleOwner = null;
    // Every lookup uses this document's entity manager.
    possibleOwner = BaseEntity.ResolveEntityByGuid<Training>(OwnerId, EntityAspect.EntityManager);
    if (possibleOwner != null)
    {
        return possibleOwner;
    }
    possibleOwner = BaseEntity.ResolveEntityByGuid<Employee>(OwnerId, EntityAspect.EntityManager);
    if (possibleOwner != null)
    {
        return possibleOwner;
    }
    possibleOwner = BaseEntity.ResolveEntityByGuid<Appointment>(OwnerId, EntityAspect.EntityManager);
    if (possibleOwner != null)
    {
        return possibleOwner;
    }
    possibleOwner = BaseEntity.ResolveEntityByGuid<Curriculum>(OwnerId, EntityAspect.EntityManager);
    if (possibleOwner != null)
    {
        return possibleOwner;
    }
    possibleOwner = BaseEntity.ResolveEntityByGuid<ReportDefinition>(OwnerId, EntityAspect.EntityManager);
    if (possibleOwner != null)
    {
        return possibleOwner;
    }
    possibleOwner = BaseEntity.ResolveEntityByGuid<NotificationRun>(OwnerId, EntityAspect.EntityManager);
    // NotificationRun is the last type tried, so its lookup result is returned as is, null
    // included.
    return possibleOwner;
}




#endregion
}
}
