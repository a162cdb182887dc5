/*
 * Writes an audit-trail entry when a code-typed property of an entity changes, recording the
 * code's display name instead of its raw id. The constructor fixes the entity and up to two
 * related entities that accompany every logged action. LogEdited reads the property's original and
 * current raw values, resolves each through the list of codes of type T, and adds a before/after
 * detail to a shared action record, creating that record on the first change it logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using System.Data;
using DordaDor.SkillCon;
using DomainModel.Resources;
using DomainModelAuditTrail.MessageProcessing;
using DomainModelAuditTrail;

namespace DomainModel
{
    public class AuditBaseTypeLogger
    {
        #region private variables

        /// <summary>
        /// Unset references stay null and are passed to LogAction as they are.
        /// </summary>
        private BaseEntity m_Entity;
        private BaseEntity m_ReferencedEntity;
        private BaseEntity m_RelatedEntity;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditBaseTypeLogger"/> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public AuditBaseTypeLogger(BaseEntity entity)
        {
            m_Entity = entity;
        }

        public AuditBaseTypeLogger(BaseEntity entity, BaseEntity referencedEntity)
        {
            m_Entity = entity;
            m_ReferencedEntity = referencedEntity;
        }

        public AuditBaseTypeLogger(BaseEntity entity, BaseEntity referencedEntity, BaseEntity relatedEntity)
        {
            m_Entity = entity;
            m_ReferencedEntity = referencedEntity;
            m_RelatedEntity = relatedEntity;
        }

        #endregion

        #region public method

        /// <summary>
        /// auAct is created lazily and passed by ref, so successive calls for different properties
        /// of one edit add their details to a single action; pass null to start a new one.
        /// </summary>
        public void LogEdited<T>(DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp, string actionCategory, string action, DataEntityProperty entProp, string propertyName, ref auAction auAct)
            where T:BaseType
        {
            EntityManager skillConEm = m_Entity.EntityAspect.EntityManager;
            // The code lists are queried through the entity's own manager, so an entity whose
            // EntityAspect has no manager cannot be resolved and raises an error.
            if (null == skillConEm)
                throw new SkillConException(ErrorMessages.PE_ExpectedEntityManager);

            object originalRaw = null;
            object currentRaw = null;

            BaseType originalBaseType = null;
            BaseType currentBaseType = null;

            originalRaw = m_Entity.GetRawPropertyValue(entProp, EntityVersion.Original);
            currentRaw = m_Entity.GetRawPropertyValue(entProp, EntityVersion.Current);
            // Three cases follow: both values set, only current set, only original set; when both
            // are null nothing is logged.
            if (null != originalRaw && null != currentRaw)
            {
                IList<T> ocList = BaseType.GetCodes<T>(skillConEm);
                originalBaseType = ocList.Where(def => def.InternalId.Equals(originalRaw)).FirstOrDefault();
                IList<T> ecList = BaseType.GetCodes<T>(skillConEm);
                currentBaseType = ecList.Where(def => def.InternalId.Equals(currentRaw)).FirstOrDefault();
                // A raw id with no matching code of type T skips the property without logging.
                if (null != originalBaseType && null != currentBaseType)
                {
                    // Comparison is by display name, ordinal and case-sensitive: ids 3 and 7 both
                    // named Open log nothing, while Open changing to Closed logs the detail
                    // (propertyName, Open, Closed). An empty name on either side also suppresses
                    // the entry.
                    if (!string.IsNullOrEmpty(currentBaseType.Name) && !string.IsNullOrEmpty(originalBaseType.Name) &&
                        !currentBaseType.Name.Equals(originalBaseType.Name))
                    {
                        if (null == auAct)
                        {
                            AuditTrailLogger atl = new AuditTrailLogger(em);

                            auAct = atl.LogAction(actionCategory, action, this.m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                        }

                        auAct.AddDetail(em, propertyName, originalBaseType.Name, currentBaseType.Name);
                    }
                }
            }
            else if (null == originalRaw && null != currentRaw)
            {
                IList<T> ecList = BaseType.GetCodes<T>(skillConEm);
                currentBaseType = ecList.Where(def => def.InternalId.Equals(currentRaw)).FirstOrDefault();
                if (null != currentBaseType)
                {
                    if (!string.IsNullOrEmpty(currentBaseType.Name))
                    {
                        if (null == auAct)
                        {
                            AuditTrailLogger atl = new AuditTrailLogger(em);

                            auAct = atl.LogAction(actionCategory, action, this.m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                        }

                        // originalRaw is null here, so the detail records a null old value against
                        // the new code name.
                        auAct.AddDetail(em, propertyName, originalRaw, currentBaseType.Name);
                    }
                }
            }
            else if (null != originalRaw && null == currentRaw)
            {
                IList<T> ocList = BaseType.GetCodes<T>(skillConEm);
                originalBaseType = ocList.Where(def => def.InternalId.Equals(originalRaw)).FirstOrDefault();
                if (null != originalBaseType)
                {
                    if (!string.IsNullOrEmpty(originalBaseType.Name))
                    {
                        if (null == auAct)
                        {
                            AuditTrailLogger atl = new AuditTrailLogger(em);

                            auAct = atl.LogAction(actionCategory, action, this.m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                        }

                        // Mirror of the previous case: the old code name is recorded against a
                        // null new value.
                        auAct.AddDetail(em, propertyName, originalBaseType.Name, currentRaw);
                    }
                }
            }
        }
                
        #endregion
    }
}
