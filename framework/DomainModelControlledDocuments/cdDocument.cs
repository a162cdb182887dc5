/*
 * Declares the controlled-document entity that the catalogue, the approval percentage and the
 * owner and user messages all read and change. Each column is a property whose value is read and
 * written through a static DataEntityProperty in PropertyMetadata, and each carries DataMember so
 * it travels with the entity when serialized. Queries select rows by Status, OwnerEntityId or
 * OwnerUserId. The messages rewrite ExpiryDate, OwnerEntityState, OwnerUserId or Status and stamp
 * LastModifiedOn and LastModifiedBy. The catalogue searches the text columns and follows
 * cdDocumentContentId to the content. DocumentStateTypes gives State its meaning.
 */
namespace DomainModelControlledDocuments
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using IdeaBlade.EntityModel;

    /// <summary>
    /// A controlled document of an owner entity (e.g. a training version) in an owner group (e.g. the training):
    /// its state, the owner's state and expiry it follows, the user responsible for it, and its current content.
    /// Status 0 is active, 1 deleted.
    /// </summary>
    [DataContract(IsReference = true), DefaultEntitySetName("DomainModelControlledDocumentsContext.cdDocuments")]
    [DataSourceKeyName("DomainModelControlledDocumentsContext")]
    public class cdDocument : BaseEntity
    {
        /// <summary>
        /// One static descriptor per column, named exactly as its property and shared by all
        /// cdDocument instances. The first flag is true for the Guid?, int? and DateTime? columns
        /// and for strings, and false for the plain value types. The second flag is true only for
        /// InternalId, the one property marked [Key]. A new column needs both a descriptor here and
        /// a property below that uses it.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// The only descriptor with the second flag set, matching the [Key] on InternalId, so a
            /// document is identified by this Guid alone.
            /// </summary>
            public static readonly DataEntityProperty<cdDocument, Guid> InternalId = new DataEntityProperty<cdDocument, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Nullable, so a document can exist without a current content row.
            /// </summary>
            public static readonly DataEntityProperty<cdDocument, Guid?> cdDocumentContentId = new DataEntityProperty<cdDocument, Guid?>("cdDocumentContentId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, Guid> OwnerEntityId = new DataEntityProperty<cdDocument, Guid>("OwnerEntityId", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> OwnerEntityType = new DataEntityProperty<cdDocument, string>("OwnerEntityType", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, Guid> OwnerEntityGroupId = new DataEntityProperty<cdDocument, Guid>("OwnerEntityGroupId", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> OwnerEntityGroupType = new DataEntityProperty<cdDocument, string>("OwnerEntityGroupType", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Nullable int, while the state messages carry a plain int.
            /// </summary>
            public static readonly DataEntityProperty<cdDocument, int?> OwnerEntityState = new DataEntityProperty<cdDocument, int?>("OwnerEntityState", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, DateTime?> ExpiryDate = new DataEntityProperty<cdDocument, DateTime?>("ExpiryDate", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Nullable, so a document can have no responsible user; that is the state UserDeleted
            /// leaves behind.
            /// </summary>
            public static readonly DataEntityProperty<cdDocument, Guid?> OwnerUserId = new DataEntityProperty<cdDocument, Guid?>("OwnerUserId", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, int> State = new DataEntityProperty<cdDocument, int>("State", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> Title = new DataEntityProperty<cdDocument, string>("Title", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> Version = new DataEntityProperty<cdDocument, string>("Version", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> FileExtension = new DataEntityProperty<cdDocument, string>("FileExtension", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, long> FileSizeInBytes = new DataEntityProperty<cdDocument, long>("FileSizeInBytes", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, int> Language = new DataEntityProperty<cdDocument, int>("Language", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> Activity = new DataEntityProperty<cdDocument, string>("Activity", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> FieldOfWork = new DataEntityProperty<cdDocument, string>("FieldOfWork", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> WorkArea = new DataEntityProperty<cdDocument, string>("WorkArea", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, int> Status = new DataEntityProperty<cdDocument, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, DateTime> CreatedOn = new DataEntityProperty<cdDocument, DateTime>("CreatedOn", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> CreatedBy = new DataEntityProperty<cdDocument, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> CreatedByEmployee = new DataEntityProperty<cdDocument, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, DateTime> LastModifiedOn = new DataEntityProperty<cdDocument, DateTime>("LastModifiedOn", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> LastModifiedBy = new DataEntityProperty<cdDocument, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocument, string> LastModifiedByEmployee = new DataEntityProperty<cdDocument, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
        }

        #region -- Data Column Properties

        /// <summary>
        /// The catalogue joins version histories to documents by comparing their cdDocumentId with
        /// this value, and returns it as DocumentId in search results.
        /// </summary>
        [DataMember()]
        [Key()]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public Guid InternalId
        {
            // The value is kept behind the static descriptor rather than a field of this class;
            // every property below follows the same pattern.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Followed by the catalogue's Content search. A null id, an id with no matching
        /// cdDocumentContent row, or a row whose Content bytes are null all give no text and so no
        /// hits.
        /// </summary>
        [DataMember()]
        [Display(Name = "cdDocumentContentId", AutoGenerateField = true)]
        public Guid? cdDocumentContentId
        {
            get { return PropertyMetadata.cdDocumentContentId.GetValue(this); }
            set { PropertyMetadata.cdDocumentContentId.SetValue(this, value); }
        }

        /// <summary>
        /// Links the document to its owner. The owner messages select on it with their EntityId,
        /// the approval percentage with ownerEntityId, and the catalogue with its list of owner
        /// ids, always together with Status 0.
        /// </summary>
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
        /// Mirrors the owner's state, not the document's own State; OwnerEntityStateChanged keeps
        /// the two in step.
        /// </summary>
        [DataMember()]
        [Display(Name = "OwnerEntityState", AutoGenerateField = true)]
        public int? OwnerEntityState
        {
            get { return PropertyMetadata.OwnerEntityState.GetValue(this); }
            set { PropertyMetadata.OwnerEntityState.SetValue(this, value); }
        }

        /// <summary>
        /// Follows the owner's expiry through OwnerEntityExpiryDateChanged. A null from the owner
        /// is copied too, which removes the date.
        /// </summary>
        [DataMember()]
        [Display(Name = "ExpiryDate", AutoGenerateField = true)]
        public DateTime? ExpiryDate
        {
            get { return PropertyMetadata.ExpiryDate.GetValue(this); }
            set { PropertyMetadata.ExpiryDate.SetValue(this, value); }
        }

        /// <summary>
        /// GetDocumentsOwnedByUser matches it only when it has a value. UserDeleted clears it on
        /// every document of the deleted user with no Status filter, so deleted documents lose it
        /// as well.
        /// </summary>
        [DataMember()]
        [Display(Name = "OwnerUserId", AutoGenerateField = true)]
        public Guid? OwnerUserId
        {
            get { return PropertyMetadata.OwnerUserId.GetValue(this); }
            set { PropertyMetadata.OwnerUserId.SetValue(this, value); }
        }

        /// <summary>
        /// Holds a DocumentStateTypes value as an int. The approval percentage counts documents
        /// equal to Approved: 3 approved of 4 active gives 300 / 4 = 75, and 2 of 3 gives 200 / 3 =
        /// 66 after integer division.
        /// </summary>
        [DataMember()]
        [Display(Name = "State", AutoGenerateField = true)]
        public int State
        {
            get { return PropertyMetadata.State.GetValue(this); }
            set { PropertyMetadata.State.SetValue(this, value); }
        }

        /// <summary>
        /// Searched by the catalogue under the literal field name "Title". That name is matched in
        /// its own switch, apart from this property's name.
        /// </summary>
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

        /// <summary>
        /// Activity, FieldOfWork and WorkArea are searched like Title and in that order after it,
        /// so a hit in Title supplies the fragment before any hit here.
        /// </summary>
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
        /// OwnerEntityDeleted sets 1. The catalogue, the approval percentage, the owner messages
        /// and GetDocumentsOwnedByUser keep only 0, so a deleted document stops counting toward
        /// approval. An owner whose documents are all deleted reports 100.
        /// </summary>
        [DataMember()]
        [Display(Name = "Status", AutoGenerateField = true)]
        public int Status
        {
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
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

        /// <summary>
        /// Set from the message's Timestamp by SetChanged, so all documents changed by one message
        /// share that message's time rather than the time of the save.
        /// </summary>
        [DataMember()]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        public DateTime LastModifiedOn
        {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        /// <summary>
        /// Set from the message's Username by SetChanged, alongside LastModifiedOn.
        /// </summary>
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
        /// The states of a document; its State holds one of them as int.
        /// </summary>
        public enum DocumentStateTypes
        {
            /// <summary>
            /// 0 is also the default of an int, so a State that was never assigned reads as
            /// Undefined.
            /// </summary>
            Undefined = 0,
            Draft = 1,
            /// <summary>
            /// The value that both the approval percentage and the latest-approved reader compare
            /// against. The first checks the documents' State; the second checks the version
            /// histories' State, cast once to int 2 before the query.
            /// </summary>
            Approved = 2
        }
    }
}
