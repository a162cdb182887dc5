/*
 * Defines a flattened row describing one recorded version of a controlled document, plus a factory
 * that builds it from two sources: a cdVersionControlHistory row and the cdDocument it belongs to.
 * The version-specific columns (state, version text, content id and all six audit stamps) come
 * from the history row. Ownership, title, file and the remaining descriptive columns come from the
 * document as it is when Create runs. The numeric State is also turned into text through the
 * cdDocument.DocumentStateTypes enum. The key is the history row's id, so each recorded version
 * maps to its own view row, and many rows can share one document id.
 */
namespace DomainModelControlledDocuments
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using IdeaBlade.EntityModel;

    /// <summary>
    /// View of one recorded version of a controlled document with its state as text (read-only; built by cdDataCatalogue).
    /// </summary>
    [DataContract(IsReference = true), DefaultEntitySetName("DomainModelControlledDocumentsContext.cdViewVersionControlHistories")]
    [DataSourceKeyName("DomainModelControlledDocumentsContext")]
    public class cdViewVersionControlHistory : Entity
    {
        /// <summary>
        /// Twenty-three descriptors, one per column, each named like its property. The set matches
        /// cdViewDocument's, except that this view adds cdVersionControlHistoryId as its key and
        /// names the content id cdVersionControlHistoryContentId.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// Only this descriptor passes true as the third constructor argument, matching the
            /// [Key] attribute on cdVersionControlHistoryId.
            /// </summary>
            public static readonly DataEntityProperty<cdViewVersionControlHistory, Guid> cdVersionControlHistoryId = new DataEntityProperty<cdViewVersionControlHistory, Guid>("cdVersionControlHistoryId", false, true, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Not the key here, unlike in cdViewDocument: several versions of one document give
            /// several rows with the same cdDocumentId.
            /// </summary>
            public static readonly DataEntityProperty<cdViewVersionControlHistory, Guid> cdDocumentId = new DataEntityProperty<cdViewVersionControlHistory, Guid>("cdDocumentId", false, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Holds the history row's content id, not the document's current one. It is a plain
            /// Guid on both the source row and here, so Create copies it without the null handling
            /// cdViewDocument needs.
            /// </summary>
            public static readonly DataEntityProperty<cdViewVersionControlHistory, Guid> cdVersionControlHistoryContentId = new DataEntityProperty<cdViewVersionControlHistory, Guid>("cdVersionControlHistoryContentId", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, Guid> OwnerEntityId = new DataEntityProperty<cdViewVersionControlHistory, Guid>("OwnerEntityId", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> OwnerEntityType = new DataEntityProperty<cdViewVersionControlHistory, string>("OwnerEntityType", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, Guid> OwnerEntityGroupId = new DataEntityProperty<cdViewVersionControlHistory, Guid>("OwnerEntityGroupId", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> OwnerEntityGroupType = new DataEntityProperty<cdViewVersionControlHistory, string>("OwnerEntityGroupType", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// State and StateDescription describe the recorded version's state, not the document's
            /// current state; Create sets both from the history row.
            /// </summary>
            public static readonly DataEntityProperty<cdViewVersionControlHistory, int> State = new DataEntityProperty<cdViewVersionControlHistory, int>("State", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> StateDescription = new DataEntityProperty<cdViewVersionControlHistory, string>("StateDescription", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> Title = new DataEntityProperty<cdViewVersionControlHistory, string>("Title", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Also taken from the history row, so rows of one document differ here even though
            /// they share a title.
            /// </summary>
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> Version = new DataEntityProperty<cdViewVersionControlHistory, string>("Version", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// FileExtension and FileSizeInBytes are taken from the document by Create. For an
            /// older version they therefore show the document's current file details, which may not
            /// describe the bytes behind cdVersionControlHistoryContentId.
            /// </summary>
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> FileExtension = new DataEntityProperty<cdViewVersionControlHistory, string>("FileExtension", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, long> FileSizeInBytes = new DataEntityProperty<cdViewVersionControlHistory, long>("FileSizeInBytes", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, int> Language = new DataEntityProperty<cdViewVersionControlHistory, int>("Language", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> Activity = new DataEntityProperty<cdViewVersionControlHistory, string>("Activity", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> FieldOfWork = new DataEntityProperty<cdViewVersionControlHistory, string>("FieldOfWork", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> WorkArea = new DataEntityProperty<cdViewVersionControlHistory, string>("WorkArea", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The audit columns come from the history row, so they describe when and by whom that
            /// version record was created and changed.
            /// </summary>
            public static readonly DataEntityProperty<cdViewVersionControlHistory, DateTime> CreatedOn = new DataEntityProperty<cdViewVersionControlHistory, DateTime>("CreatedOn", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> CreatedBy = new DataEntityProperty<cdViewVersionControlHistory, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> CreatedByEmployee = new DataEntityProperty<cdViewVersionControlHistory, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, DateTime> LastModifiedOn = new DataEntityProperty<cdViewVersionControlHistory, DateTime>("LastModifiedOn", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> LastModifiedBy = new DataEntityProperty<cdViewVersionControlHistory, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdViewVersionControlHistory, string> LastModifiedByEmployee = new DataEntityProperty<cdViewVersionControlHistory, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        }

        #region -- Data Column Properties

        [DataMember()]
        [Key()]
        [Display(Name = "cdVersionControlHistoryId", AutoGenerateField = true)]
        public Guid cdVersionControlHistoryId
        {
            get { return PropertyMetadata.cdVersionControlHistoryId.GetValue(this); }
            set { PropertyMetadata.cdVersionControlHistoryId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "cdDocumentId", AutoGenerateField = true)]
        public Guid cdDocumentId
        {
            get { return PropertyMetadata.cdDocumentId.GetValue(this); }
            set { PropertyMetadata.cdDocumentId.SetValue(this, value); }
        }

        /// <summary>
        /// The name differs from the source property cdDocumentContentId, so code mapping between
        /// this view and cdViewDocument or the history entity has to pair the names by hand.
        /// </summary>
        [DataMember()]
        [Display(Name = "cdVersionControlHistoryContentId", AutoGenerateField = true)]
        public Guid cdVersionControlHistoryContentId
        {
            get { return PropertyMetadata.cdVersionControlHistoryContentId.GetValue(this); }
            set { PropertyMetadata.cdVersionControlHistoryContentId.SetValue(this, value); }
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
        /// Settable like any column; nothing after Create keeps StateDescription in step with it.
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
        /// The view row of a recorded version: state, version, content and stamps of the version,
        /// the rest from its document.
        /// </summary>
        internal static cdViewVersionControlHistory Create(EntityManager em, cdVersionControlHistory history, cdDocument document)
        {
            // Neither history nor document is read before this call, so a null argument throws
            // only after the view entity exists, while a null em throws here.
            cdViewVersionControlHistory view = em.CreateEntity<cdViewVersionControlHistory>();
            // The version's own id becomes the view key; as the first use of history, a null
            // history throws a NullReferenceException here.
            view.cdVersionControlHistoryId = history.InternalId;
            // The document id comes from the document argument, not from history.cdDocumentId, and
            // the two are never compared. The caller must pass the document that the history row
            // belongs to, or the row will combine data from two documents.
            view.cdDocumentId = document.InternalId;
            // Both sides are Guid, so the value passes through as stored on the history row.
            view.cdVersionControlHistoryContentId = history.cdDocumentContentId;
            view.OwnerEntityId = document.OwnerEntityId;
            view.OwnerEntityType = document.OwnerEntityType;
            view.OwnerEntityGroupId = document.OwnerEntityGroupId;
            view.OwnerEntityGroupType = document.OwnerEntityGroupType;
            view.State = history.State;
            // The same conversion as in cdViewDocument.Create, but applied to the history row's
            // State. A value with a named member gives that name, and one without gives its
            // digits, so 42 with no member becomes "42".
            view.StateDescription = ((cdDocument.DocumentStateTypes)history.State).ToString();
            // Title and the descriptive columns below, apart from Version, are read from the
            // document at call time. If the document has been renamed, building views for its old
            // versions shows the new title on every row.
            view.Title = document.Title;
            // The version text stored with the recorded version, not the document's current
            // version.
            view.Version = history.Version;
            // Read from the document, so every version row of a document reports the same
            // extension and size.
            view.FileExtension = document.FileExtension;
            view.FileSizeInBytes = document.FileSizeInBytes;
            view.Language = document.Language;
            view.Activity = document.Activity;
            view.FieldOfWork = document.FieldOfWork;
            view.WorkArea = document.WorkArea;
            // From here on every stamp comes from history, so CreatedOn is when the version record
            // was made, not when the document was.
            view.CreatedOn = history.CreatedOn;
            view.CreatedBy = history.CreatedBy;
            view.CreatedByEmployee = history.CreatedByEmployee;
            view.LastModifiedOn = history.LastModifiedOn;
            view.LastModifiedBy = history.LastModifiedBy;
            view.LastModifiedByEmployee = history.LastModifiedByEmployee;
            // All 23 columns are assigned above. A column added to PropertyMetadata needs a
            // matching assignment here, with a choice of whether the history row or the document
            // supplies it.
            return view;
        }
    }
}
