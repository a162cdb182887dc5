using System.Collections.Generic;

namespace DomainModel
{
    /// <summary>
    /// manage document that are directly attached to a notification run
    /// </summary>
    public class NotificationRunDocumentManager 
    {
        protected DocumentManager DocumentManager
        {
            get { return m_DocumentManager; }
        }

        private DocumentManager m_DocumentManager;

        public NotificationRun NotificationRun
        {
            get { return m_NotificationRun; }
        }

        private NotificationRun m_NotificationRun;

        /// <summary>
        /// The document manager is built on the given entity manager, so every document operation
        /// runs in that manager's context.
        /// </summary>
        public NotificationRunDocumentManager(DomainModelEntityManager em, NotificationRun nr)
        {
            m_DocumentManager = new DocumentManager(em);
            m_NotificationRun = nr;
        }

        /// <summary>
        /// attach a file as being a document belonging to the crew notification
        /// </summary>
        /// <param name="docName">docName - name of the document</param>
        /// <param name="docComment">comment added to the document</param>
        /// <param name="sourceFileFullPath">sourceFileFullPath - full path of the document.</param>
        public Document AttachFileAsDocument(string docName, string docComment, string sourceFileFullPath)
        {

            Document doc = CreateDocument(docName, docComment, sourceFileFullPath);
            if (!BaseEntity.IsNullEntity(doc))
            {
                Upload(doc);
            }
            return doc;
        }
                

        /// <summary>
        /// creates document record in the database with the container for the upload available
        /// </summary>
        /// <param name="docName">docName - name of the document</param>
        /// <param name="docComment">comment added to the document</param>
        /// <param name="sourceFileFullPath">sourceFileFullPath - full path of the document.</param>
        /// <returns>the created document</returns>
        public Document CreateDocument(string docName, string docComment, string sourceFileFullPath)
        {
            // Documents are keyed by the run's InternalId, so a run that has not been saved yet
            // may not link correctly to later lookups.
            Document doc = DocumentManager.CreateDocument(NotificationRun.InternalId, docName, docComment, sourceFileFullPath);
            return doc;
        }

        /// <summary>
        /// upload an existing document entity to the database
        /// </summary>
        /// <param name="docUpload">document record in the database that is to be stored in the wcf service directory and subsequently uploaded</param>
        public void Upload(Document docUpload)
        {
            DocumentManager.Upload(docUpload);
        }

        /// <summary>
        /// retrieve the documents associated with the  notification run
        /// </summary>
        /// <returns>the documents of the notification run</returns>
        public IList<Document> GetDocuments()
        {
            // Returns only the documents stored under this run's InternalId.
            IList<Document> arrDocuments = DocumentManager.GetDocuments(NotificationRun.InternalId);
            return arrDocuments;
        }

        /// <summary>
        /// download a remote file located in the wcf service directory
        /// </summary>
        /// <param name="docDownload">the document entity to be downloaded (with a valid document id)</param>
        /// <param name="destinationFileFullPath">the destination path on the file system</param>
        public void Download(Document docDownload, string destinationFileFullPath)
        {
            DocumentManager.Download(docDownload, destinationFileFullPath);
        }

        /// <summary>
        /// delete a document entity
        /// </summary>
        /// <param name="docDelete">the document entity that is to be delete permanently (with a valid document id)</param>
        public void DeleteDocument(Document docDelete)
        {
            DocumentManager.DeleteDocument(docDelete);
        }
        
    }
}
