using System;
using System.Linq;
using DordaDor.Core;
using DordaDor.Core.DomainEntity;
using DordaDor.Core.MessageTrigger;
using DordaDor.Security;
using DordaDor.ThirdParty.IdeaBlade;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Server;

namespace DomainModelAuditTrail.Controllers
{
    /// <summary>
    /// The server's save interceptor: stamps who created and last modified each auditable entity,
    /// writes the save's audit trail with it, and pulls each entity's trigger once the save is done.
    /// </summary>
    public class AuditSaveInterceptor : EntityServerSaveInterceptor
    {
        protected override bool ExecuteSave()
        {
            UserIdentity user = new AppHelperEntityManager(EntityManager).GetUserIdentity();
            DateTime now = SystemTime.Now();
            if (user != null)
            {
                foreach (Entity entity in Entities.ToList())
                {
                    IAuditable auditable = entity as IAuditable;
                    EntityState state = entity.EntityAspect.EntityState;
                    if (auditable == null) continue;
                    if (state == EntityState.Added) auditable.SetCreatedBy(user, now);
                    if (state == EntityState.Added || state == EntityState.Modified) auditable.SetLastModifiedBy(user, now);
                }
                new AuditTrailController(EntityManager).LogActions(Entities.ToList(), user, now);
            }

            base.ExecuteSave();

            foreach (ITrigger trigger in Entities.OfType<ITrigger>().ToList())
            {
                trigger.Trigger();
            }
            return true;
        }
    }
}
