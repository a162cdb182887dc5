/*
 * Records one stored version of a controlled document as an entity row: which document it belongs
 * to, which content row holds its file, its numeric state, its version text, and who created and
 * last changed it and when. Every column is read and written through a static DataEntityProperty
 * descriptor in the nested metadata class, and the properties hold no fields of their own. Links
 * to the document and to the content row are plain Guid columns, not navigation properties.
 * cdViewVersionControlHistory.Create joins this row with its document and takes the state,
 * version, content id and audit stamps from here.
 */
namespace DomainModelControlledDocuments
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using IdeaBlade.EntityModel;

    /// <summary>
    /// One recorded version of a controlled document: its state, version text and content at that time.
    /// </summary>
    [DataContract(IsReference = true), DefaultEntitySetName("DomainModelControlledDocumentsContext.cdVersionControlHistories")]
    [DataSourceKeyName("DomainModelControlledDocumentsContext")]
    public class cdVersionControlHistory : BaseEntity
    {
        /// <summary>
        /// Eleven descriptors, one per column, each named exactly like its property. The third
        /// constructor argument is true only for InternalId, matching its [Key] attribute. The
        /// second is true for the five string columns and false for the three Guid columns, the int
        /// and the two DateTime columns.
        /// </summary>
        public class PropertyMetadata
        {
            public static readonly DataEntityProperty<cdVersionControlHistory, Guid> InternalId = new DataEntityProperty<cdVersionControlHistory, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdVersionControlHistory, Guid> cdDocumentId = new DataEntityProperty<cdVersionControlHistory, Guid>("cdDocumentId", false, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Unlike the document's content id, which the view code reads as nullable, this column
            /// is a plain Guid, so it always holds some Guid value and is copied to the history
            /// view without a null check.
            /// </summary>
            public static readonly DataEntityProperty<cdVersionControlHistory, Guid> cdDocumentContentId = new DataEntityProperty<cdVersionControlHistory, Guid>("cdDocumentContentId", false, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Stored as an int; both view builders cast it to cdDocument.DocumentStateTypes to
            /// produce text, so stored values are read against that enum's members.
            /// </summary>
            public static readonly DataEntityProperty<cdVersionControlHistory, int> State = new DataEntityProperty<cdVersionControlHistory, int>("State", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdVersionControlHistory, string> Version = new DataEntityProperty<cdVersionControlHistory, string>("Version", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdVersionControlHistory, DateTime> CreatedOn = new DataEntityProperty<cdVersionControlHistory, DateTime>("CreatedOn", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdVersionControlHistory, string> CreatedBy = new DataEntityProperty<cdVersionControlHistory, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdVersionControlHistory, string> CreatedByEmployee = new DataEntityProperty<cdVersionControlHistory, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdVersionControlHistory, DateTime> LastModifiedOn = new DataEntityProperty<cdVersionControlHistory, DateTime>("LastModifiedOn", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdVersionControlHistory, string> LastModifiedBy = new DataEntityProperty<cdVersionControlHistory, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdVersionControlHistory, string> LastModifiedByEmployee = new DataEntityProperty<cdVersionControlHistory, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        }

        #region -- Data Column Properties

        /// <summary>
        /// The identity of this version row; cdViewVersionControlHistory copies it into its own
        /// key, so each history row gives its own view row.
        /// </summary>
        [DataMember()]
        [Key()]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public Guid InternalId
        {
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Refers to the owning document by id only; nothing in this class checks that such a
        /// document exists.
        /// </summary>
        [DataMember()]
        [Display(Name = "cdDocumentId", AutoGenerateField = true)]
        public Guid cdDocumentId
        {
            get { return PropertyMetadata.cdDocumentId.GetValue(this); }
            set { PropertyMetadata.cdDocumentId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "cdDocumentContentId", AutoGenerateField = true)]
        public Guid cdDocumentContentId
        {
            get { return PropertyMetadata.cdDocumentContentId.GetValue(this); }
            set { PropertyMetadata.cdDocumentContentId.SetValue(this, value); }
        }

        /// <summary>
        /// Kept apart from the document's own State column, and the history view shows this value,
        /// not the document's current one.
        /// </summary>
        [DataMember()]
        [Display(Name = "State", AutoGenerateField = true)]
        public int State
        {
            get { return PropertyMetadata.State.GetValue(this); }
            set { PropertyMetadata.State.SetValue(this, value); }
        }

        /// <summary>
        /// Version label as free text; no format is checked here and, being a string, it can be
        /// null.
        /// </summary>
        [DataMember()]
        [Display(Name = "Version", AutoGenerateField = true)]
        public string Version
        {
            get { return PropertyMetadata.Version.GetValue(this); }
            set { PropertyMetadata.Version.SetValue(this, value); }
        }

        /// <summary>
        /// CreatedOn and LastModifiedOn are non-nullable DateTime columns, unlike the four string
        /// By and ByEmployee columns beside them.
        /// </summary>
        [DataMember()]
        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        public DateTime CreatedOn
        {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        /// <summary>
        /// The By and ByEmployee values are separate string columns, and both are copied unchanged
        /// into the history view.
        /// </summary>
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
    }
}
