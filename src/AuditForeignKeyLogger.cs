/*
 * Records foreign-key edits on an entity in the audit trail by comparing the original and current
 * Guid values of one property. The logger holds the audited entity and optional referenced and
 * related entities, which LogEdited passes to AuditTrailLogger.LogAction when it first needs an
 * audit action. The action is returned through a ref parameter, so a caller can pass the same
 * auAction to several LogEdited calls and collect one detail per changed property under a single
 * action. Each side of a change is shown either as a named property of the resolved entity or as
 * its ToString text.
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
    /// <summary>
    /// The aim of this class is to centralise some of the business logic
    /// so that we can check on foreign key changes and log appropriately 
    /// whether it be one change with the NonRelationalPropCategory or with 
    /// changes
    /// </summary>
    public class AuditForeignKeyLogger
    {
        /// <summary>
        /// Entity whose property is audited; its EntityManager resolves both Guids to entities.
        /// </summary>
        private BaseEntity m_Entity;
        /// <summary>
        /// The referenced and related entities are optional; LogAction stores an empty Guid and an
        /// empty type name for any that is null.
        /// </summary>
        private BaseEntity m_ReferencedEntity;
        private BaseEntity m_RelatedEntity;

        public AuditForeignKeyLogger(BaseEntity entity)
        {
            this.m_Entity = entity;
        }

        public AuditForeignKeyLogger(BaseEntity entity, BaseEntity referencedEntity)
        {
            this.m_Entity = entity;
            this.m_ReferencedEntity = referencedEntity;
        }

        public AuditForeignKeyLogger(BaseEntity entity, BaseEntity referencedEntity, BaseEntity relatedEntity)
        {
            this.m_Entity = entity;
            this.m_ReferencedEntity = referencedEntity;
            this.m_RelatedEntity = relatedEntity;
        }

        /// <summary>
        /// T is the entity type the foreign key points at, used to resolve both Guids. A value that
        /// is null or not a Guid counts as Guid.Empty. If both Guids are set and differ, the detail
        /// gets both sides. If only one is set, the other side of the detail is null. If both are
        /// empty or equal, nothing is logged. auAct is created only when the first change is
        /// logged; a non-null action passed in is reused and just gets another detail.
        /// </summary>
        public void LogEdited<T>(DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp, string actionCategory, string action, DataEntityProperty entProp, string propertyName, string propertyNameForForeignKeyValue, ref auAction auAct)
            where T : BaseEntity
        {
            object newValue = null;
            object oldValue = null;
            Guid newGuid = Guid.Empty;
            Guid prevGuid = Guid.Empty;
            EntityManager entmanager = this.m_Entity.EntityAspect.EntityManager;
            // Checked before any value is read, because resolving the Guids to entities needs this
            // manager.
            if (entmanager == null)
            {
                throw new SkillConException(ErrorMessages.PE_ExpectedEntityManager);
            }

            newValue = this.m_Entity.GetRawPropertyValue(entProp, EntityVersion.Original);
            oldValue = this.m_Entity.GetRawPropertyValue(entProp, EntityVersion.Current);

            // A non-Guid value, such as a key of another type, leaves the Guid at Empty and is
            // treated like no value.
            if (newValue != null && (newValue is Guid))
            {
                newGuid = (Guid)newValue;
            }
            if (oldValue != null && (oldValue is Guid))
            {
                prevGuid = (Guid)oldValue;
            }

            if (!newGuid.Equals(Guid.Empty) && !prevGuid.Equals(Guid.Empty))
            {
                newGuid = (Guid)newValue;
                prevGuid = (Guid)oldValue;

                // Track only if the new value is not Guid.Empty or null and the old value is not Guid.Empty or null            
                if (newGuid != Guid.Empty && prevGuid != Guid.Empty && !prevGuid.Equals(newGuid))
                {
                    AuditTrailLogger auLogger;

                    if (auAct == null)
                    {
                        auLogger = new AuditTrailLogger(em);
                        auAct = auLogger.LogAction(actionCategory, action, this.m_Entity, this.m_ReferencedEntity, this.m_RelatedEntity, userName, dateTimeStamp);
                    }

                    T entNew = BaseEntity.ResolveEntityByGuid<T>(newGuid, entmanager);
                    T entPrev = BaseEntity.ResolveEntityByGuid<T>(prevGuid, entmanager);

                    // With propertyNameForForeignKeyValue set, the detail shows that property of
                    // the resolved entity, read by reflection; with it null or empty, the entity's
                    // ToString text is used.
                    object valueNew = !String.IsNullOrEmpty(propertyNameForForeignKeyValue) == true ? PropertyHelper.GetPropertyValue(entNew, propertyNameForForeignKeyValue) : entNew.ToString();
                    object valuePrev = !String.IsNullOrEmpty(propertyNameForForeignKeyValue) == true ? PropertyHelper.GetPropertyValue(entPrev, propertyNameForForeignKeyValue) : entPrev.ToString();
                    auAct.AddDetail(em, propertyName, valueNew, valuePrev);
                }
            }
            else
            {
                if (newGuid.Equals(Guid.Empty) && !prevGuid.Equals(Guid.Empty))
                {
                    // User had deleted a previous value
                    prevGuid = (Guid)oldValue;

                    AuditTrailLogger auLogger;

                    if (auAct == null)
                    {
                        auLogger = new AuditTrailLogger(em);
                        auAct = auLogger.LogAction(actionCategory, action, this.m_Entity, this.m_ReferencedEntity, this.m_RelatedEntity, userName, dateTimeStamp);
                    }

                    T entPrev = BaseEntity.ResolveEntityByGuid<T>(prevGuid, entmanager);

                    object valuePrev = !String.IsNullOrEmpty(propertyNameForForeignKeyValue) == true ? PropertyHelper.GetPropertyValue(entPrev, propertyNameForForeignKeyValue) : entPrev.ToString();
                    auAct.AddDetail(em, propertyName, null, valuePrev);
                }
                else
                {
                    // Example: newGuid resolves to an entity whose display property is "B" and
                    // prevGuid is Empty; AddDetail receives "B" and null.
                    if (!newGuid.Equals(Guid.Empty) && prevGuid.Equals(Guid.Empty))
                    {
                        // User had set a value where there was none before
                        newGuid = (Guid)newValue;

                        AuditTrailLogger auLogger;

                        if (auAct == null)
                        {
                            auLogger = new AuditTrailLogger(em);
                            auAct = auLogger.LogAction(actionCategory, action, this.m_Entity, this.m_ReferencedEntity, this.m_RelatedEntity, userName, dateTimeStamp);
                        }

                        T entNew = BaseEntity.ResolveEntityByGuid<T>(newGuid, entmanager);

                        object valueNew = !String.IsNullOrEmpty(propertyNameForForeignKeyValue) == true ? PropertyHelper.GetPropertyValue(entNew, propertyNameForForeignKeyValue) : entNew.ToString();
                        auAct.AddDetail(em, propertyName, valueNew, null);
                    }
                }
            }
        }

    }
}
