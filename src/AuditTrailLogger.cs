/*
 * Creates an auAction audit record in a given EntityManager for an action on an entity. Each
 * involved entity is stored as its key Guid and short type name, along with the user name and
 * timestamp.
 */
using System;
using System.ServiceModel;

using DomainModelAuditTrail;
using DordaDor.Core.Reflection;
using DordaDor.Core.Time;
using DordaDor.SkillCon;
using DomainModel.Resources;
using DomainModelAuditTrail.Resources;
using IdeaBlade.EntityModel;

using DordaDor.Core;

namespace DomainModel
{
    public class AuditTrailLogger
    {
        private EntityManager m_EntityManager;

        public AuditTrailLogger(EntityManager em)
        {
            this.m_EntityManager = em;
        }

        /// <summary>
        /// entity and userName are required: a null entity or an empty user name raises
        /// ArgumentNullException. referencedEntity and relatedEntity may be null.
        /// </summary>
        public auAction LogAction(string category, string action, BaseEntity entity, BaseEntity referencedEntity, BaseEntity relatedEntity, string userName, DateTime timeStamp)
        {
            if (BaseEntity.IsNullEntity(entity))
            { throw new ArgumentNullException("entity is null"); }

            if (String.IsNullOrEmpty(userName))
            { throw new ArgumentNullException("userName is null"); }              

            // Guid.Empty and an empty string are the values stored for an absent referenced or
            // related entity.
            Guid entGuid = Guid.Empty;
            Guid refEntGuid = Guid.Empty;
            Guid relEntGuid = Guid.Empty;
            string entType = string.Empty;
            string refEntType = String.Empty;
            string relEntType = String.Empty;

            if (!BaseEntity.IsNullEntity(entity))
            {
                entGuid = entity.KeyId;
                Type type = entity.GetType();
                // Type.Name is the class name without its namespace.
                entType = type.Name;
            }

            if (!BaseEntity.IsNullEntity(referencedEntity))
            {
                refEntGuid = referencedEntity.KeyId;
                Type type = referencedEntity.GetType();
                refEntType = type.Name;
            }

            if (!BaseEntity.IsNullEntity(relatedEntity))
            {
                relEntGuid = relatedEntity.KeyId;
                Type type = relatedEntity.GetType();
                relEntType = type.Name;
            }

            // Created in the manager given to the constructor, which may differ from the entity's
            // own manager.
            auAction auAct = auAction.Create(this.m_EntityManager, category, action, entType, entGuid, refEntType, refEntGuid, relEntType, relEntGuid, userName, timeStamp);

            return auAct;

        }

    }
}
