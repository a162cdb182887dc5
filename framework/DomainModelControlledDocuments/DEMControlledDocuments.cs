using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DomainModelControlledDocuments
{
    /// <summary>
    /// The entity manager of the controlled-documents model (data source "DomainModelControlledDocumentsContext").
    /// </summary>
    public class DEMControlledDocuments : EntityManager
    {
        /// <summary>
        /// A manager with its own cache that shares the given manager's connection and login.
        /// </summary>
        public DEMControlledDocuments(EntityManager entityManager, EntityManagerContext entityManagerContext = null) :
            base(entityManager, entityManagerContext)
        {}

        /// <summary>
        /// The active documents the given user is responsible for.
        /// </summary>
        public IList<cdViewDocument> GetDocumentsOwnedByUser(Guid userId)
        {
            return GetQuery<cdDocument>()
                .Where(d => d.Status == 0 && d.OwnerUserId.HasValue && d.OwnerUserId.Value.Equals(userId))
                .ToList()
                .Select(d => cdViewDocument.Create(this, d))
                .ToList();
        }
    }

    /// <summary>
    /// Gives the controlled-documents manager for a manager of another model.
    /// </summary>
    public static class EntityManagerEventHandler
    {
        /// <summary>
        /// A new DEMControlledDocuments with its own cache, logged in as em is.
        /// </summary>
        public static DEMControlledDocuments GetEntityManager(EntityManager em)
        {
            return new DEMControlledDocuments(em);
        }
    }
}
