using System;
using DordaDor;
using DordaDor.SkillCon;
using IdeaBlade.EntityModel;
using System.ServiceModel;
using DomainModelAuditTrail;
using DomainModel.Resources;

namespace DomainModel
{
    /// <summary>
    /// Records, in the audit trail, changes to Guid-valued reference properties of one entity,
    /// optionally with a referenced and a related entity.
    /// </summary>
    public class AuditIdLogger
    {
        private BaseEntity m_Entity;
        private BaseEntity m_ReferencedEntity;
        private BaseEntity m_RelatedEntity;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditIdLogger"/> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public AuditIdLogger(BaseEntity entity)
        { 
            this.m_Entity = entity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditIdLogger"/> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="referencedEntity">The referenced entity.</param>
        public AuditIdLogger(BaseEntity entity, BaseEntity referencedEntity)
        {
            this.m_Entity = entity;
            this.m_ReferencedEntity = referencedEntity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuditIdLogger"/> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="referencedEntity">The referenced entity.</param>
        /// <param name="relatedEntity">The related entity.</param>
        public AuditIdLogger(BaseEntity entity, BaseEntity referencedEntity, BaseEntity relatedEntity)
        {
            this.m_Entity = entity;
            this.m_ReferencedEntity = referencedEntity;
            this.m_RelatedEntity = relatedEntity;
        }

        /// <summary>
        /// Logs the edited.
        /// </summary>
        /// <param name="em">The em.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="dateTimeStamp">The date time stamp.</param>
        /// <param name="actionCategory">The action category.</param>
        /// <param name="action">The action.</param>
        /// <param name="entProp">The ent prop.</param>
        /// <param name="propertyName">Name of the property.</param>
        public void LogEdited(DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp, string actionCategory, string action, DataEntityProperty entProp, string propertyName, ref auAction auAct)
        {
            // Compares the Original and Current versions of one reference property and adds an
            // audit detail when the link was set, cleared or changed; auAct is created lazily and
            // returned through ref so several properties share one action.
            Object previousValue = null;
            Object currentValue = null;

            // Guid versions of objects
            System.Guid previousValueID = Guid.Empty;
            System.Guid currentValueID = Guid.Empty;

            // Original values are only available while the entity is attached, so a detached
            // entity raises an exception before any comparison.
            EntityManager entityManager = m_Entity.EntityAspect.EntityManager;

            // Check to see if an entity manager is present, if not then throw exception
            if (entityManager == null)
            {
                throw new SkillConException(ErrorMessages.PE_ExpectedEntityManager);
            }

            // Both values are cast to Guid below, so entProp must be a Guid or nullable Guid
            // property; any other type throws an invalid cast.
            previousValue = m_Entity.GetRawPropertyValue(entProp, EntityVersion.Original);
            currentValue = m_Entity.GetRawPropertyValue(entProp, EntityVersion.Current);


            if (previousValue != null && currentValue != null)
            {
                previousValueID = (System.Guid)previousValue;
                currentValueID = (System.Guid)currentValue;

                // When both are set, any change, including to or from Guid.Empty, is logged, and
                // nothing is logged when the values are equal.
                if (!(currentValueID.Equals(previousValueID)))
                {
                    // Check if auditaction exists, if not then created one
                    if (auAct == null)
                    {
                        // The action is created only on the first real change, so calls that find
                        // no change add no empty action.
                        auAct = new AuditTrailLogger(em).LogAction(actionCategory, action, m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                    }
                    auAct.AddDetail(em, propertyName, previousValueID, currentValueID);
                }

            }
            else if (previousValue == null && currentValue != null)
            {
                // Newly set link: logged with a null previous value. Guid.Empty is not filtered on
                // this branch.
                currentValueID = (System.Guid)currentValue;

                // Check if auditaction exists, if not then created one
                if (auAct == null)
                {
                    auAct = new AuditTrailLogger(em).LogAction(actionCategory, action, m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                }

                auAct.AddDetail(em, propertyName, null, currentValueID);
            }
            else if (previousValue != null && currentValue == null)
            {
                // Cleared link: logged with a null current value. When both values are null
                // nothing is logged.
                previousValueID = (System.Guid)previousValue;

                // Check if auditaction exists, if not then created one
                if (auAct == null)
                {
                    auAct = new AuditTrailLogger(em).LogAction(actionCategory, action, m_Entity, m_ReferencedEntity, m_RelatedEntity, userName, dateTimeStamp);
                }

                auAct.AddDetail(em, propertyName, previousValueID, null);
                
            }
            
        }


    }
}
