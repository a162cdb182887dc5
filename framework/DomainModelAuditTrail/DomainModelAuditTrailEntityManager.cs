using System;
using IdeaBlade.EntityModel;

namespace DomainModelAuditTrail
{
    /// <summary>
    /// The entity manager of the audit-trail model (data source "DomainModelAuditTrailContext"):
    /// auActions and auActionDetails.
    /// </summary>
    public class DomainModelAuditTrailEntityManager : EntityManager
    {
        /// <summary>
        /// Registers the relations of this assembly once, before the first manager is used.
        /// </summary>
        static DomainModelAuditTrailEntityManager()
        {
            IdeaBlade.EntityModel.EntityRelation.InitializeEntityRelations(System.Reflection.Assembly.GetExecutingAssembly());
        }

        public DomainModelAuditTrailEntityManager(bool shouldConnect = true, string dataSourceExtension = null, EntityServiceOption entityServiceOption = EntityServiceOption.UseDefaultService, string compositionContextName = null) :
            base(shouldConnect, dataSourceExtension, entityServiceOption, compositionContextName)
        {}

        /// <summary>
        /// A manager with its own cache that shares the given manager's connection and login.
        /// </summary>
        public DomainModelAuditTrailEntityManager(EntityManager entityManager, EntityManagerContext entityManagerContext = null) :
            base(entityManager, entityManagerContext)
        {}
    }
}
