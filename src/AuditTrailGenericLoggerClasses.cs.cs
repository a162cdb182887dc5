using System;
using System.Linq;
using System.Linq.Expressions;
using DomainModel;
using DomainModel.Security;
using DordaDor.SkillCon;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Filtering;
using IdeaBlade.EntityModel.Linq;
using IdeaBlade.EntityModel.Optimization;
using IdeaBlade.EntityModel.PowerLists;
using IdeaBlade.EntityModel.Security;
using IdeaBlade.EntityModel.Serialization;
using System.ComponentModel.DataAnnotations;
using DomainModel.Fetchers;
using DomainModel.Resources;
using IdeaBlade.DesignTime;
using IdeaBlade.Validation;
using IdeaBlade.EntityModel.Validation;
using DordaDor;
using DordaDor.Utility;
using DomainModelAuditTrail;

namespace DomainModel
{
    /// <summary>
    /// Generic behavior for audit trail generation
    /// </summary>
    public class AuditTrailGenericLogger
    {
        /// <summary>
        /// The entity whose original and current property values are compared; it must still be
        /// attached to an EntityManager.
        /// </summary>
        private BaseEntity m_Entity;
        /// <summary>
        /// Referenced and related entities are passed unchanged to LogAction and may be null when
        /// the shorter constructors are used.
        /// </summary>
        private BaseEntity m_ReferencedEntity;
        private BaseEntity m_RelatedEntity;

        public AuditTrailGenericLogger(BaseEntity entity)
        {
            m_Entity = entity;
        }
        public AuditTrailGenericLogger(BaseEntity entity, BaseEntity referencedEntity)
        {
            m_Entity = entity;
            m_ReferencedEntity = referencedEntity;
        }
        public AuditTrailGenericLogger(BaseEntity entity, BaseEntity referencedEntity, BaseEntity relatedEntity)
        {
            m_Entity = entity;
            m_ReferencedEntity = referencedEntity;
            m_RelatedEntity = relatedEntity;
        }

        /// <summary>
        /// Logs the generic EditedField detail entity
        /// Generic because you may specify specific type that is enforced at compilation
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="em"></param>
        /// <param name="userName"></param>
        /// <param name="dateTimeStamp"></param>
        /// <param name="actionCategory"></param>
        /// <param name="action"></param>
        /// <param name="entProp"></param>
        /// <param name="propertyName"></param>
        /// <param name="auAct"></param>
        public void LogEdited<T>(DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp,
            string actionCategory, string action, DataEntityProperty entProp, string propertyName,
            ref auAction auAct)
        {
            // Original value
            object origValObj = null;
            // Modified value
            object modValObj = null;
            // T must match the runtime type of the raw property value, or the casts below throw
            // InvalidCastException.
            T origVal = default(T);
            T modVal = default(T);

            // Get the entity manager of the active entity
            EntityManager entMgr = m_Entity.EntityAspect.EntityManager;

            // This will throw an exception if the entity manager from which the entities were fetched is not available
            if (entMgr == null)
            {
                throw new SkillConException(ErrorMessages.PE_ExpectedEntityManager);
            }

            // Both versions are read before comparing, so a null on either side is logged as an
            // added or removed value rather than skipped.
            origValObj = m_Entity.GetRawPropertyValue(entProp, EntityVersion.Original);
            modValObj = m_Entity.GetRawPropertyValue(entProp, EntityVersion.Current);

            if (origValObj != null && modValObj != null)
            {
                // Cast to the generic type for comparison
                origVal = (T)origValObj;
                modVal = (T)modValObj;

                // Equals is called on the boxed values, so value types compare by value and
                // reference types by their own Equals override.
                if (origVal != null && modVal != null && !(modVal.Equals(origVal)))
                {
                    // If the action is not already logged for this LogGroup, then just log it
                    if (auAct == null)
                    {
                        // The action row is created only on the first changed field; auAct is
                        // passed by ref so later fields in the same group add details to that one
                        // action.
                        AuditTrailLogger logger = new AuditTrailLogger(em);
                        // Otherwise, the action has been logged for previous changes for this LogGroup, so we must get the current action to add the new changes
                        auAct = logger.LogAction(actionCategory, action, m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                    }
                    // A property whose value did not change adds no detail and creates no action.
                    auAct.AddDetail(em, propertyName, origVal, modVal);
                }
            }
            else if (origValObj == null && modValObj != null)
            {
                // Cast to the generic type for comparison
                modVal = (T)modValObj;

                if (modVal != null)
                {
                    if (auAct == null)
                    {
                        AuditTrailLogger logger = new AuditTrailLogger(em);
                        // Otherwise, the action has been logged for previous changes for this LogGroup, so we must get the current action to add the new changes
                        auAct = logger.LogAction(actionCategory, action, m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                    }
                    // Null to value: the original is logged as null.
                    auAct.AddDetail(em, propertyName, null, modVal);
                }
            }
            else if (origValObj != null && modValObj == null)
            {
                // Cast to the generic type for comparison
                origVal = (T)origValObj;

                if (origVal != null)
                {
                    if (auAct == null)
                    {
                        AuditTrailLogger logger = new AuditTrailLogger(em);
                        // Otherwise, the action has been logged for previous changes for this LogGroup, so we must get the current action to add the new changes
                        auAct = logger.LogAction(actionCategory, action, m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                    }
                    // Value to null: the modified value is logged as null.
                    auAct.AddDetail(em, propertyName, origVal, null);
                }
            }
        }
    }
}
