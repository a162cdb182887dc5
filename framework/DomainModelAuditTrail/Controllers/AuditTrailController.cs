using System;
using System.Collections;
using System.Linq;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;

namespace DomainModelAuditTrail.Controllers
{
    /// <summary>
    /// Writes the audit trail of a save: called by AuditSaveInterceptor while an entity manager is
    /// saving, before the changes are written and accepted.
    /// </summary>
    public class AuditTrailController
    {
        private EntityManager m_EntityManager;

        /// <param name="em">The manager whose save is audited.</param>
        public AuditTrailController(EntityManager em)
        {
            m_EntityManager = em;
        }

        /// <summary>
        /// Lets each added, modified or deleted IEntityAuditable entity (or its own
        /// ICustomEntityAuditable) write its audit entries into a DomainModelAuditTrailEntityManager,
        /// then hands the new entries to the audited manager, so the save that is under way stores
        /// them together with the entities.
        /// </summary>
        public void LogActions(IEnumerable entities, UserIdentity user, DateTime dateTimeStamp)
        {
            DomainModelAuditTrailEntityManager auditManager = new DomainModelAuditTrailEntityManager(m_EntityManager);
            foreach (Entity entity in entities.OfType<Entity>().ToList())
            {
                IEntityAuditable auditable = entity as IEntityAuditable;
                if (auditable == null || !entity.EntityAspect.HasChanges()) continue;

                ICustomEntityAuditable custom = auditable.GetCustomEntityAuditable();
                if (custom != null)
                {
                    custom.LogAction(auditManager, user, dateTimeStamp);
                }
                else
                {
                    auditable.LogAction(auditManager, user, dateTimeStamp);
                }
            }
            m_EntityManager.ImportEntities(auditManager.FindEntities<Entity>(EntityState.Added).ToList(), MergeStrategy.OverwriteChanges);
        }
    }
}
