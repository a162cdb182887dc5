/*
 * Defines a flattened, display-oriented row for a controlled document, plus a factory that fills
 * one from a cdDocument. The row carries the document's ownership, descriptive, file and audit
 * columns, and adds StateDescription, a text form of the numeric State. It also replaces the
 * nullable content id with a plain Guid. Create copies each field once and returns the new entity
 * obtained from the given EntityManager, leaving any further handling to the caller. Unlike
 * cdDocumentContent and cdVersionControlHistory, this class derives from Entity directly, and its
 * key is the document's own id.
 */
namespace DomainModelControlledDocuments
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using IdeaBlade.EntityModel;

    /// <summary>
    /// View of a controlled document with its state as text (read-only; built by cdDataCatalogue and DEMControlledDocuments).
    /// </summary>
    [DataContract(IsReference = true), DefaultEntitySetName("DomainModelControlledDocumentsContext.cdViewDocuments")]
    [DataSourceKeyName("DomainModelControlledDocumentsContext")]
    public class cdViewDocument : Entity
    {
        /// <summary>
        /// Twenty-two descriptors, one per column, each named exactly like its property. Only
        /// cdDocumentId passes true as the third constructor argument, matching the single [Key]
        /// property. The second argument is true for the string columns and false for the Guid,
        /// int, long and DateTime ones.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// The key reuses the document's own id rather than a separate view id, so two view
            /// rows built for the same document share a key.
            /// </summary>
            public static readonly DataEntityProperty<cdViewDocument, Guid> cdDocumentId = new DataEntityProperty<cdViewDocument, Guid>("cdDocumentId", false, true, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// A plain Guid here even though the document holds a nullable one, which is why Create
            /// has to map the missing case.
            /// </summary>
            public static readonly DataEntityProperty<cdViewDocument, Guid> cdDocumentContentId = new DataEntityProperty<cdViewDocument, Guid>("cdDocumentContentId", false, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The four Owner columns, two Guids and two strings, are copied from the document
            /// without change.
            /// </summary>
            public static readonly DataEntityProperty<cdViewDocument, Guid> OwnerEntityId = new DataEntityProperty<cdViewDocument, Guid>("OwnerEntityId", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> OwnerEntityType = new DataEntityProperty<cdViewDocument, string>("OwnerEntityType", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, Guid> OwnerEntityGroupId = new DataEntityProperty<cdViewDocument, Guid>("OwnerEntityGroupId", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> OwnerEntityGroupType = new DataEntityProperty<cdViewDocument, string>("OwnerEntityGroupType", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// State keeps the number and StateDescription holds the text Create derives from it.
            /// Only Create sets the two together, so assigning State later leaves StateDescription
            /// describing the old value.
            /// </summary>
            public static readonly DataEntityProperty<cdViewDocument, int> State = new DataEntityProperty<cdViewDocument, int>("State", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> StateDescription = new DataEntityProperty<cdViewDocument, string>("StateDescription", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> Title = new DataEntityProperty<cdViewDocument, string>("Title", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> Version = new DataEntityProperty<cdViewDocument, string>("Version", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> FileExtension = new DataEntityProperty<cdViewDocument, string>("FileExtension", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// A long, so file sizes above int.MaxValue still fit.
            /// </summary>
            public static readonly DataEntityProperty<cdViewDocument, long> FileSizeInBytes = new DataEntityProperty<cdViewDocument, long>("FileSizeInBytes", false, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Language stays a bare int; unlike State, no text form of it is produced.
            /// </summary>
            public static readonly DataEntityProperty<cdViewDocument, int> Language = new DataEntityProperty<cdViewDocument, int>("Language", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> Activity = new DataEntityProperty<cdViewDocument, string>("Activity", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> FieldOfWork = new DataEntityProperty<cdViewDocument, string>("FieldOfWork", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> WorkArea = new DataEntityProperty<cdViewDocument, string>("WorkArea", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, DateTime> CreatedOn = new DataEntityProperty<cdViewDocument, DateTime>("CreatedOn", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> CreatedBy = new DataEntityProperty<cdViewDocument, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> CreatedByEmployee = new DataEntityProperty<cdViewDocument, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, DateTime> LastModifiedOn = new DataEntityProperty<cdViewDocument, DateTime>("LastModifiedOn", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> LastModifiedBy = new DataEntityProperty<cdViewDocument, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewDocument, string> LastModifiedByEmployee = new DataEntityProperty<cdViewDocument, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        }

        #region -- Data Column Properties

        [DataMember()]
        [Key()]
        [Display(Name = "cdDocumentId", AutoGenerateField = true)]
        public Guid cdDocumentId
        {
            get { return PropertyMetadata.cdDocumentId.GetValue(this); }
            set { PropertyMetadata.cdDocumentId.SetValue(this, value); }
        }

        /// <summary>
        /// Because the type is Guid rather than Guid?, readers of this view cannot see a null here,
        /// only the value Create substituted.
        /// </summary>
        [DataMember()]
        [Display(Name = "cdDocumentContentId", AutoGenerateField = true)]
        public Guid cdDocumentContentId
        {
            get { return PropertyMetadata.cdDocumentContentId.GetValue(this); }
            set { PropertyMetadata.cdDocumentContentId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "OwnerEntityId", AutoGenerateField = true)]
        public Guid OwnerEntityId
        {
            get { return PropertyMetadata.OwnerEntityId.GetValue(this); }
            set { PropertyMetadata.OwnerEntityId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "OwnerEntityType", AutoGenerateField = true)]
        public string OwnerEntityType
        {
            get { return PropertyMetadata.OwnerEntityType.GetValue(this); }
            set { PropertyMetadata.OwnerEntityType.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "OwnerEntityGroupId", AutoGenerateField = true)]
        public Guid OwnerEntityGroupId
        {
            get { return PropertyMetadata.OwnerEntityGroupId.GetValue(this); }
            set { PropertyMetadata.OwnerEntityGroupId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "OwnerEntityGroupType", AutoGenerateField = true)]
        public string OwnerEntityGroupType
        {
            get { return PropertyMetadata.OwnerEntityGroupType.GetValue(this); }
            set { PropertyMetadata.OwnerEntityGroupType.SetValue(this, value); }
        }

        /// <summary>
        /// Copied as the document's current state at the time Create ran.
        /// </summary>
        [DataMember()]
        [Display(Name = "State", AutoGenerateField = true)]
        public int State
        {
            get { return PropertyMetadata.State.GetValue(this); }
            set { PropertyMetadata.State.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "StateDescription", AutoGenerateField = true)]
        public string StateDescription
        {
            get { return PropertyMetadata.StateDescription.GetValue(this); }
            set { PropertyMetadata.StateDescription.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "Title", AutoGenerateField = true)]
        public string Title
        {
            get { return PropertyMetadata.Title.GetValue(this); }
            set { PropertyMetadata.Title.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "Version", AutoGenerateField = true)]
        public string Version
        {
            get { return PropertyMetadata.Version.GetValue(this); }
            set { PropertyMetadata.Version.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "FileExtension", AutoGenerateField = true)]
        public string FileExtension
        {
            get { return PropertyMetadata.FileExtension.GetValue(this); }
            set { PropertyMetadata.FileExtension.SetValue(this, value); }
        }

        /// <summary>
        /// Taken from the document's own size column, not measured from any content bytes.
        /// </summary>
        [DataMember()]
        [Display(Name = "FileSizeInBytes", AutoGenerateField = true)]
        public long FileSizeInBytes
        {
            get { return PropertyMetadata.FileSizeInBytes.GetValue(this); }
            set { PropertyMetadata.FileSizeInBytes.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "Language", AutoGenerateField = true)]
        public int Language
        {
            get { return PropertyMetadata.Language.GetValue(this); }
            set { PropertyMetadata.Language.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "Activity", AutoGenerateField = true)]
        public string Activity
        {
            get { return PropertyMetadata.Activity.GetValue(this); }
            set { PropertyMetadata.Activity.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "FieldOfWork", AutoGenerateField = true)]
        public string FieldOfWork
        {
            get { return PropertyMetadata.FieldOfWork.GetValue(this); }
            set { PropertyMetadata.FieldOfWork.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "WorkArea", AutoGenerateField = true)]
        public string WorkArea
        {
            get { return PropertyMetadata.WorkArea.GetValue(this); }
            set { PropertyMetadata.WorkArea.SetValue(this, value); }
        }

        /// <summary>
        /// Like the other five audit columns, this holds the document's own stamp, not a time at
        /// which the view row was built.
        /// </summary>
        [DataMember()]
        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        public DateTime CreatedOn
        {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
        public string CreatedBy
        {
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        public string CreatedByEmployee
        {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        public DateTime LastModifiedOn
        {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        public string LastModifiedBy
        {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        public string LastModifiedByEmployee
        {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }

        #endregion

        /// <summary>
        /// The view row of a document (a missing content id reads Guid.Empty).
        /// </summary>
        internal static cdViewDocument Create(EntityManager em, cdDocument document)
        {
            // Create makes no further call on em after this line, so anything else done with the
            // row, such as saving it, is the caller's step. A null em throws here before anything
            // else happens.
            cdViewDocument view = em.CreateEntity<cdViewDocument>();
            // First use of document, so a null document throws a NullReferenceException here,
            // after the view entity has already been created.
            view.cdDocumentId = document.InternalId;
            // Needed because this column is a non-nullable Guid while the document's is nullable.
            // A document with a content id copies that id, and one without gets Guid.Empty.
            view.cdDocumentContentId = document.cdDocumentContentId.HasValue ? document.cdDocumentContentId.Value : Guid.Empty;
            view.OwnerEntityId = document.OwnerEntityId;
            view.OwnerEntityType = document.OwnerEntityType;
            view.OwnerEntityGroupId = document.OwnerEntityGroupId;
            view.OwnerEntityGroupType = document.OwnerEntityGroupType;
            // The raw number is copied unchanged; the next line derives its text from this same
            // source value.
            view.State = document.State;
            // Casting an int to an enum never fails in C#, so every State yields a string. A value
            // with a named member gives that name, and a value with no member gives its decimal
            // digits, so 42 becomes "42" if no member has that value. The text is fixed now and
            // does not follow later State changes.
            view.StateDescription = ((cdDocument.DocumentStateTypes)document.State).ToString();
            view.Title = document.Title;
            view.Version = document.Version;
            // File extension and size come straight from the document, with no read of the content
            // row.
            view.FileExtension = document.FileExtension;
            view.FileSizeInBytes = document.FileSizeInBytes;
            view.Language = document.Language;
            view.Activity = document.Activity;
            view.FieldOfWork = document.FieldOfWork;
            view.WorkArea = document.WorkArea;
            // All six audit fields are the document's own stamps, so the view reports when the
            // document itself was created and last changed.
            view.CreatedOn = document.CreatedOn;
            view.CreatedBy = document.CreatedBy;
            view.CreatedByEmployee = document.CreatedByEmployee;
            view.LastModifiedOn = document.LastModifiedOn;
            view.LastModifiedBy = document.LastModifiedBy;
            view.LastModifiedByEmployee = document.LastModifiedByEmployee;
            // Every one of the 22 columns is assigned above. A column added to PropertyMetadata
            // therefore also needs a line in Create, or it keeps whatever value the new entity
            // started with.
            return view;
        }
    }
}
