/*
 * Writes an audit detail when a property that holds the InternalId of a BaseOrgType of type T
 * changes on a tracked entity. The logger is built with the entity and up to two further entities,
 * which are only passed on to the audit action. LogEdited reads the property's original and
 * current raw values, finds each matching type among BaseOrgType.GetTypes<T>, and compares their
 * Names. An audit action is created only when a readable change is found and is handed back
 * through the ref parameter, so one auAct can gather details for several properties.
 */
using System;
using System.Linq;
using System.ServiceModel;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using System.ServiceModel.Description;
using DomainModelAuditTrail;
using DordaDor.SkillCon;
using DordaDor.Core;

namespace DomainModel
{
    public class AuditBaseOrgTypeLogger
    {
        BaseEntity m_Entity;
        /// <summary>
        /// Passed unchanged to LogAction next to m_Entity; stays null when the one-argument
        /// constructor is used.
        /// </summary>
        BaseEntity m_ReferencedEntity;
        /// <summary>
        /// Null unless the three-argument constructor is used; also only passed on to LogAction.
        /// </summary>
        BaseEntity m_RelatedEntity;

        public AuditBaseOrgTypeLogger(BaseEntity entity)
        {
            m_Entity = entity;
        }

        public AuditBaseOrgTypeLogger(BaseEntity entity, BaseEntity referencedEntity)
        {
            m_Entity = entity;
            m_ReferencedEntity = referencedEntity;
        }

        public AuditBaseOrgTypeLogger(BaseEntity entity, BaseEntity referencedEntity, BaseEntity relatedEntity)
        {
            m_Entity = entity;
            m_ReferencedEntity = referencedEntity;
            m_RelatedEntity = relatedEntity;
        }

        public void LogEdited<T>(DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp,
            string actionCategory, string action, DataEntityProperty entProp, string propertyName, ref auAction auAct) where T : BaseOrgType
        {
            {
                // Type lookups use the entity's own manager, not em, so an entity with no manager
                // cannot be resolved and is treated as an error.
                EntityManager entMgr = m_Entity.EntityAspect.EntityManager;
                if (entMgr == null)
                {
                    throw new SkillConException(DomainModel.Resources.ErrorMessages.PE_ExpectedEntityManager);
                }

                object originalRaw = null;
                object currentRaw = null;
                T origType = default(T);
                T newType = default(T);

                originalRaw = m_Entity.GetRawPropertyValue(entProp, EntityVersion.Original);
                currentRaw = m_Entity.GetRawPropertyValue(entProp, EntityVersion.Current);

                // Both values set: a detail is logged only when both ids resolve to types with
                // non-empty, different Names. For example, ids that point at types named "A" and
                // "B" give the detail A to B, while two ids whose types share a name log nothing.
                if (originalRaw != null && currentRaw != null)
                {
                    origType = BaseOrgType.GetTypes<T>(entMgr).Where(def => def.InternalId.Equals(originalRaw)).FirstOrDefault();
                    newType = BaseOrgType.GetTypes<T>(entMgr).Where(def => def.InternalId.Equals(currentRaw)).FirstOrDefault();
                    if (origType != null && newType != null && !String.IsNullOrEmpty(newType.Name) && !String.IsNullOrEmpty(origType.Name) && !newType.Name.Equals(origType.Name))
                    {
                        // Reuses the action passed in, so a new action is logged only on the first
                        // real change and unchanged properties never create one.
                        if (auAct == null)
                        {
                            AuditTrailLogger al = new AuditTrailLogger(em);
                            auAct = al.LogAction(actionCategory, action, m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                        }
                        auAct.AddDetail(em, propertyName, origType.Name, newType.Name);
                        return;
                    }
                }
                else if (originalRaw == null && currentRaw != null)
                {
                    newType = BaseOrgType.GetTypes<T>(entMgr).Where(def => def.InternalId.Equals(currentRaw)).FirstOrDefault();
                    // An id that matches no type, or a type with an empty Name, falls through and
                    // logs nothing; both values null also logs nothing.
                    if (newType != null && !String.IsNullOrEmpty(newType.Name))
                    {
                        if (auAct == null)
                        {
                            AuditTrailLogger al = new AuditTrailLogger(em);
                            auAct = al.LogAction(actionCategory, action, m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                        }
                        auAct.AddDetail(em, propertyName, originalRaw, newType.Name);
                        return;
                    }
                }
                else if (originalRaw != null && currentRaw == null)
                {
                    origType = BaseOrgType.GetTypes<T>(entMgr).Where(def => def.InternalId.Equals(originalRaw)).FirstOrDefault();
                    if (origType != null && !String.IsNullOrEmpty(origType.Name))
                    {
                        if (auAct == null)
                        {
                            AuditTrailLogger al = new AuditTrailLogger(em);
                            auAct = al.LogAction(actionCategory, action, m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                        }
                        auAct.AddDetail(em, propertyName, origType.Name, currentRaw);
                        return;
                    }
                }
            }
        }
    }
}
