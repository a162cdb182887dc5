using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using System.Linq.Expressions;

using DomainModel.Resources;
using DordaDor.SkillCon;
using DordaDor.Security;

using DomainModelAuditTrail;

namespace DomainModel
{
    /// <summary>
    /// Class that defines custom aspects of the Employment entity
    /// that need to be performed after the base aspects have been executed.
    /// </summary>
    public class EmploymentCustom : DordaDor.ThirdParty.IdeaBlade.ICustomEntityAuditable
    {
        // IMPORTANT - Store a reference to the entity this EmploymentCustom is
        // associated with so that it can be accessed from the various methods 
        // in this class.
        private Employment m_Entity;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entity"></param>
        public EmploymentCustom(Employment entity)
        {
            // The entity is kept so every logging method can read its original and current values.
            m_Entity = entity;
        }

        /// <summary>
        /// Custom logging for Audit Trail purposes on the Employment entity.
        /// </summary>
        /// <param name="em"></param>
        /// <param name="user"></param>
        /// <param name="dateTimeStamp"></param>
        void DordaDor.ThirdParty.IdeaBlade.ICustomEntityAuditable.LogAction(EntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            // The state read here is the state at save time. It decides whether the entity counts
            // as a hire, an edit, a removal or nothing.
            EntityState entState = m_Entity.EntityAspect.EntityState;

            switch (entState)
            {

                // NOTE: If we inadvertently log a DataEdited event for an Employment
                // where IsCurrent has been set false because another Employment
                // for the same person and organisation is being created,
                // then the noise gets filtered out in the ServerSideValidationRuleDoc.
                // We could avoid the noise here generation by doing the processing
                // required in LogActionModified only if an Employment is in fact being
                // created or is NOT an archived Employment being marked as 
                // no longer current by the system during setting of a new current Employment.

                case EntityState.Added:
                    // Audit Trail log the fact that a person got hired under a certain
                    // job title with a certain organisation
                    AuditTrailLogger atLog = new AuditTrailLogger(em);
                    // A new Employment is recorded as a Created action linked to its person and
                    // organisation.
                    atLog.LogAction(AuditActionCategoryID.Employee, AuditActionID.Created, m_Entity, m_Entity.Person, m_Entity.Organisation, user.Name, dateTimeStamp);
                    break;

                case EntityState.Modified:
                    // This check comes before field comparison so that a removal is logged as one
                    // Deleted action rather than as a set of edited-field details.
                    if (m_Entity.GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                    {
                        AuditTrailLogger atLogDeleted = new AuditTrailLogger(em);
                        atLogDeleted.LogAction(AuditActionCategoryID.Employee, AuditActionID.Deleted, m_Entity, m_Entity.Person, m_Entity.Organisation, user.Name, dateTimeStamp);
                    }
                    else
                    {
                        // A null action is passed, so any edit details below start a new audit
                        // action instead of joining an existing one.
                        DoLogDataEdited(em, user.Name, dateTimeStamp, AuditActionCategoryID.Employee, null);
                    }
                    break;

                case EntityState.Deleted:
                    // Hard deletes are refused. A removal is expected to arrive as a Modified
                    // entity whose entity status is Deleted, so it can still be audited against
                    // its person and organisation.
                    throw new NotSupportedException();

                case EntityState.Unchanged:
                    // Nothing to do
                    break;
            }
        }



        private auAction DoLogDataEdited(EntityManager em, string userName, DateTime dateTimeStamp, string actionCategory, auAction auAct)
        {
             
            // Field-level detail logging needs the audit-trail entity manager. With any other
            // manager nothing is logged, and the incoming action (null here) is returned
            // unchanged.
            DomainModelAuditTrailEntityManager ourATManager = em as DomainModelAuditTrailEntityManager;

            if (ourATManager == null)
                return auAct;

            // Employment Audit Trailing - log Supervisor Modified and Organisation Modified as needed...
             
            LogPartyEdited(ourATManager, userName, dateTimeStamp, actionCategory, AuditActionID.SupervisorModified, Employment.PropertyMetadata.SupervisorId, Employment.PathFor(r => r.Supervisor), null);
            // Each party check is given a null action, so a supervisor change and an organisation
            // change in the same save produce two separate audit actions.
            LogPartyEdited(ourATManager, userName, dateTimeStamp, actionCategory, AuditActionID.OrganisationModified, Employment.PropertyMetadata.OrganisationId, Employment.PathFor(r => r.Organisation), null);


            // PROCESS CUSTOM PROPERTIES
            var filteredSet = new HashSet<string>();
            // filter all the fields above because they've been covered with a log specific to 
            // the particular action being performed...

            filteredSet.Add(Employment.PathFor(e=>e.Position));
          

            // Position is logged under its own action ID. It is also added to filteredSet so the
            // generic pass does not log the same change a second time as DataEdited.
            var generic = new AuditTrailGenericLogger(m_Entity, m_Entity.Person, m_Entity.Organisation);
            generic.LogEdited<string>(ourATManager, userName, dateTimeStamp, actionCategory, AuditActionIDCustom.PositionModified, Employment.PropertyMetadata.Position, Employment.PathFor(e => e.Position), ref auAct);
            
            


            // PROCESS DATA FIELD PROPERTIES
            return LogDataEditedCustom(ourATManager, userName, dateTimeStamp, actionCategory, null, filteredSet);
            // END DATA FIELD PROPERTIES
        }

        private void LogPartyEdited(
             DomainModelAuditTrailEntityManager em,
             string userName, DateTime dateTimeStamp, string actionCategory,
             string action, DataEntityProperty entProp,
             string propertyName, auAction auAct)
        {
            // The value of a Foreign Key used to reference a Party.
            Object oEntriesForeignKey = null;
            Object oCurrentForeignKey = null;

            // Current database value of a Foreign Key used to reference
            // a Party.
            Guid? gEntriesForeignKey = Guid.Empty;

            // Guid value of Foreign Key present in entity being persisted - allows
            // for direct reference to a key to be used to input deltas to the audit trail.
            Guid? gCurrentForeignKey = Guid.Empty;

            EntityManager emEmp = m_Entity.EntityAspect.EntityManager;

            // A detached entity cannot be audited, so this fails instead of silently logging
            // nothing.
            if (emEmp == null)
                throw new SkillConException(ErrorMessages.PE_ExpectedEntityManager);
                
            oEntriesForeignKey = m_Entity.GetRawPropertyValue(entProp, EntityVersion.Original);
            oCurrentForeignKey = m_Entity.GetRawPropertyValue(entProp, EntityVersion.Current);

            // Both keys are present. The change is logged only when neither is Guid.Empty and they
            // differ. For example, Empty to a real key logs nothing, while key A to key B logs one
            // detail with both values.
            if ((oEntriesForeignKey != null) && 
                (oCurrentForeignKey != null))
            {
                gEntriesForeignKey = (Guid?)oEntriesForeignKey;
                gCurrentForeignKey = (Guid?)oCurrentForeignKey;

                if ((gEntriesForeignKey != Guid.Empty) && 
                    (gCurrentForeignKey != Guid.Empty) && 
                    (!gCurrentForeignKey.Equals(gEntriesForeignKey)))
                {
                    // The first logged change creates the action, and every later detail is
                    // attached to that same action.
                    if (auAct == null)
                    {
                        AuditTrailLogger logger = new AuditTrailLogger(em);
                        auAct = logger.LogAction(actionCategory, action, m_Entity, m_Entity.Person, m_Entity.Organisation, userName, dateTimeStamp);
                    }
                    
                    auAct.AddDetail(em, propertyName, gEntriesForeignKey, gCurrentForeignKey);
                }
            }
            else if ((oEntriesForeignKey == null) && (oCurrentForeignKey != null))
            {
                // The party was assigned where there was none, so the detail records null as the
                // old value.
                gCurrentForeignKey = (Guid?)oCurrentForeignKey;
                if (auAct == null)
                {
                    AuditTrailLogger logger = new AuditTrailLogger(em);
                    auAct = logger.LogAction(actionCategory, action, m_Entity, m_Entity.Person, m_Entity.Organisation, userName, dateTimeStamp);
                }
                auAct.AddDetail(em, propertyName, null, gCurrentForeignKey);
            }
            else if ((oEntriesForeignKey != null) && (oCurrentForeignKey == null))
            {
                // The party was cleared, so the detail records null as the new value.
                gEntriesForeignKey = (Guid?)oEntriesForeignKey;
                if (auAct == null)
                {
                    AuditTrailLogger logger = new AuditTrailLogger(em);
                    auAct = logger.LogAction(actionCategory, action, m_Entity, m_Entity.Person, m_Entity.Organisation, userName, dateTimeStamp);
                }
                auAct.AddDetail(em, propertyName, gEntriesForeignKey, null);
            }
        }

        /// <summary>
        /// Examines the fields in the entity. For all of the fields
        /// not filtered out by the filteredSet it does
        /// the appropriate generic data audit trail logging
		/// for those fields that have changed value 
        /// </summary>
        /// <param name="em"></param>
        /// <param name="userName"></param>
        /// <param name="dateTimeStamp"></param>
        /// <param name="actionCategory"></param>
        /// <param name="auAct"></param>
        /// <param name="filteredSet">
        /// Use filteredSet to list entity properties which should be skipped. 
        /// Where strings are used, you must use the Property name.
        /// </param>
        /// <returns></returns>
        private auAction LogDataEditedCustom(DomainModelAuditTrailEntityManager em,
            string userName, DateTime dateTimeStamp,
            string actionCategory, auAction auAct,
             HashSet<string> filteredSet)
        {

            Type t = m_Entity.GetType();

            // An empty category falls back to the entity type name, for example "Employment".
            actionCategory = string.IsNullOrEmpty(actionCategory) ? t.Name : actionCategory;
            string action = AuditActionID.DataEdited;
            // The property descriptors are public static fields, and some are declared on base
            // classes. FlattenHierarchy is what makes the inherited ones visible here.
            System.Reflection.BindingFlags bf = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.GetField;
            System.Reflection.Binder binder = null;
            object[] arglist = null;

            System.Reflection.FieldInfo[] members = t.GetFields(bf);
            string sMember;
            object o = null;
            DataEntityProperty entPropMember;
            object ovFrom;
            object ovTo;

            foreach (System.Reflection.FieldInfo val in members)
            {
                sMember = val.Name;
                // With GetField on a static field the target instance is not used; the descriptor
                // object itself is read.
                o = t.InvokeMember(sMember, bf, binder, m_Entity, arglist);
                // Static fields that are not property descriptors are ignored.
                if (o is DataEntityProperty)
                {
                    entPropMember = (DataEntityProperty)o;

                    // An empty set filters nothing. Names are matched against the descriptor's
                    // Name, so entries must be property names.
                    if ((filteredSet != null) && (filteredSet.FirstOrDefault() != null) && filteredSet.Contains(entPropMember.Name))
                        // no audit trailing for this field
                        continue;

                    // Foreign keys are skipped because party changes are audited as key deltas
                    // above. System fields are skipped so bookkeeping values do not appear as user
                    // edits.
                    if ((!entPropMember.IsForeignKeyProperty) &&
                        (!DordaDor.Core.DomainEntity.BaseEntitySystemField.IsSystemField(entPropMember.Name)))
                    {
                        ovFrom = m_Entity.GetRawPropertyValue(entPropMember, EntityVersion.Original);
                        ovTo = m_Entity.GetRawPropertyValue(entPropMember, EntityVersion.Current);

                        // Values are compared with Equals on the boxed objects, so equal values of
                        // the same type, such as 5 and 5, produce no detail.
                        if ((ovFrom != null) && (ovTo != null))
                        {
                            if ((ovTo != null) && (!ovTo.Equals(ovFrom)))
                            {
                                if (auAct == null)
                                {
                                    AuditTrailLogger logger = new AuditTrailLogger(em);
                                    // All changed fields in this pass share one DataEdited action,
                                    // each adding its own old and new value.
                                    auAct = logger.LogAction(actionCategory, action, m_Entity, m_Entity.Person, m_Entity.Organisation, userName, dateTimeStamp);
                                }

                                auAct.AddDetail(em, entPropMember.Name, ovFrom, ovTo);

                            }
                        }
                        else if ((ovFrom == null) && (ovTo != null))
                        {
                            // The field went from null to a value, so it is logged with null as
                            // the old value.
                            if (auAct == null)
                            {
                                AuditTrailLogger logger = new AuditTrailLogger(em);
                                auAct = logger.LogAction(actionCategory, action, m_Entity, m_Entity.Person, m_Entity.Organisation, userName, dateTimeStamp);
                            }

                            auAct.AddDetail(em, entPropMember.Name, ovFrom, ovTo);
                        }
                       
                        else if ((ovFrom != null) && (ovTo == null))
                        {
                            // The field was cleared to null, so it is logged with null as the new
                            // value.
                            if (auAct == null)
                            {
                                AuditTrailLogger logger = new AuditTrailLogger(em);
                                auAct = logger.LogAction(actionCategory, action, m_Entity, m_Entity.Person, m_Entity.Organisation, userName, dateTimeStamp);
                            }

                            auAct.AddDetail(em, entPropMember.Name, ovFrom, ovTo);
                        }
                    }
                }
            }
            // The result is null when no field changed.
            return auAct;
        }
    }
}
