using System;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModelControlledDocuments.Management
{
    /// <summary>
    /// Answers questions about the documents of an owner entity.
    /// </summary>
    public class cdDocumentManager
    {
        private EntityManager m_EntityManager;

        public cdDocumentManager(EntityManager em)
        {
            m_EntityManager = em;
        }

        /// <summary>
        /// The share (0-100, rounded down) of the owner's active documents that are approved; an owner
        /// without documents counts as fully approved (100).
        /// </summary>
        public int GetDocumentsApprovalPercentage(Guid ownerEntityId)
        {
            var documents = m_EntityManager.GetQuery<cdDocument>()
                .Where(d => d.OwnerEntityId.Equals(ownerEntityId) && d.Status == 0)
                .ToList();
            if (documents.Count == 0) return 100;
            int approved = documents.Count(d => d.State == (int)cdDocument.DocumentStateTypes.Approved);
            return approved * 100 / documents.Count;
        }
    }
}
