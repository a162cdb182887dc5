/*
 * Ties document operations to one report definition. It wraps a DocumentManager built on the given
 * entity manager and passes the report's InternalId when creating or listing documents. Upload,
 * download and delete act on Document objects directly. AttachFileAsDocument chains CreateDocument
 * and Upload.
 */
using System.Collections.Generic;
using IdeaBlade.EntityModel;
using System.Linq.Expressions;

namespace DomainModel
{
    internal class ReportDefinitionDocumentManager
    {
        private DocumentManager m_DocumentManager;

        #region Properties

        private ReportDefinition m_ReportDefinition;

        protected DocumentManager DocumentManager
        {
            get { return m_DocumentManager; }
        }

        public ReportDefinition ReportDefinition
        {
            get { return m_ReportDefinition; }
        }

        #endregion

        #region Functions

        #region Initialization function

        /// <summary>
        /// Each instance makes its own DocumentManager from the entity manager, and the report
        /// definition is fixed for the instance's lifetime.
        /// </summary>
        public ReportDefinitionDocumentManager(DomainModelEntityManager em, ReportDefinition reportDefinition)
        {
            m_DocumentManager = new DocumentManager(em);
            m_ReportDefinition = reportDefinition;
        }

        #endregion

        #region Public database access functions

        public Document AttachFileAsDocument(string docName, string docComment, string sourceFileFullPath)
        {
            Document docUpload = CreateDocument(docName, docComment,sourceFileFullPath);

            // Upload is skipped when creation yields a null entity, and that null entity is still
            // returned, so callers must check it.
            if (! BaseEntity.IsNullEntity(docUpload))
            {
                Upload(docUpload);
            }

            return docUpload;
        }

        public Document CreateDocument(string docName, string docComment, string sourceFileFullPath)
        {
            // The report's InternalId links the new document to this report definition;
            // GetDocuments filters by the same key.
            Document doc = this.DocumentManager.CreateDocument(this.ReportDefinition.InternalId,docName,docComment,sourceFileFullPath);
            return doc;
        }

        public void Upload(Document docUpload)
        {
            this.DocumentManager.Upload(docUpload);
        }

        public IList<Document> GetDocuments()
        {
            IList<Document> docs = DocumentManager.GetDocuments(ReportDefinition.InternalId);
            return docs;
        }

        public void Download(Document docDownload,string destinationFileFullPath)
        {
            this.DocumentManager.Download(docDownload, destinationFileFullPath);
        }

        public void DeleteDocument(Document docDelete)
        {
            this.DocumentManager.DeleteDocument(docDelete);
        }

        #endregion

        #endregion
    }
}
