/*
 * Maps one row of the cdDocumentContents entity set to an object with three columns: its own id,
 * the id of the document it belongs to, and the file bytes. Each property reads and writes its
 * value through a static DataEntityProperty descriptor in the nested metadata class, so the class
 * declares no backing fields. Other rows point at this one only by Guid, through the content id
 * columns on documents and on recorded versions.
 */
namespace DomainModelControlledDocuments
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using IdeaBlade.EntityModel;

    /// <summary>
    /// The file content of one version of a controlled document.
    /// </summary>
    [DataContract(IsReference = true), DefaultEntitySetName("DomainModelControlledDocumentsContext.cdDocumentContents")]
    [DataSourceKeyName("DomainModelControlledDocumentsContext")]
    public class cdDocumentContent : BaseEntity
    {
        /// <summary>
        /// One static descriptor per column, shared by all instances; the property accessors below
        /// pass the current instance to them. Each descriptor's name string equals the name of its
        /// property. The third constructor argument is true only for InternalId, the one property
        /// marked [Key].
        /// </summary>
        public class PropertyMetadata
        {
            public static readonly DataEntityProperty<cdDocumentContent, Guid> InternalId = new DataEntityProperty<cdDocumentContent, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<cdDocumentContent, Guid> cdDocumentId = new DataEntityProperty<cdDocumentContent, Guid>("cdDocumentId", false, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The second constructor argument is true here and false for the two Guid columns, and
            /// this is the only reference-typed column of the three.
            /// </summary>
            public static readonly DataEntityProperty<cdDocumentContent, byte[]> Content = new DataEntityProperty<cdDocumentContent, byte[]>("Content", true, false, ConcurrencyStrategy.None, false, null, true);
        }

        #region -- Data Column Properties

        [DataMember()]
        [Key()]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public Guid InternalId
        {
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        [DataMember()]
        [Display(Name = "cdDocumentId", AutoGenerateField = true)]
        public Guid cdDocumentId
        {
            get { return PropertyMetadata.cdDocumentId.GetValue(this); }
            set { PropertyMetadata.cdDocumentId.SetValue(this, value); }
        }

        /// <summary>
        /// The whole file body as one byte array, which as a reference type can also hold null.
        /// </summary>
        [DataMember()]
        [Display(Name = "Content", AutoGenerateField = true)]
        public byte[] Content
        {
            get { return PropertyMetadata.Content.GetValue(this); }
            set { PropertyMetadata.Content.SetValue(this, value); }
        }

        #endregion
    }
}
