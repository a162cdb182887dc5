/*
 * Turns stored audit actions into wrapper objects that only allow reading from outside.
 * GetAuditTrails picks a query by action category. It resolves notification sets and curriculum
 * versions to the ids their actions are logged under, and falls back to a plain entity-id query.
 * It then appends document, address, e-mail and telephone actions that reference the entity. Each
 * matching auAction goes to the constructor, which copies its values, replaces missing ids and
 * type names with empty values, and wraps every detail row with a link back to the new wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DomainModel;
using DomainModelAuditTrail;
using DordaDor.Core;
using IdeaBlade.EntityModel;

namespace DomainModel.AuditTrail
{
    /// <summary>
    /// Snapshot of one auAction: its values are copied once in the constructor and are not
    /// refreshed from the entity afterwards.
    /// </summary>
    public class auActionWrapper
    {
        private string m_Action;
        private string m_ActionCategory;
        /// <summary>
        /// Filled in the constructor with one wrapper per detail row of the action, each pointing
        /// back to this object.
        /// </summary>
        private auActionDetailWrapperCollection m_ActionDetails;
        private DateTime m_DateTimeStamp;
        /// <summary>
        /// The object taken from the action's EntityAspect, kept as a reference rather than copied.
        /// </summary>
        private object m_Entity;
        private Guid m_EntityId;
        private string m_EntityType;
        private Guid m_InternalId;
        /// <summary>
        /// Guid.Empty when the action has no referenced entity; the same holds for
        /// m_RelatedEntityId.
        /// </summary>
        private Guid m_ReferencedEntityId;
        /// <summary>
        /// Empty string, never null, once the constructor has run; likewise m_RelatedEntityType.
        /// </summary>
        private string m_ReferencedEntityType;
        private Guid m_RelatedEntityId;
        private string m_RelatedEntityType;
        private string m_UserName;

        public string Action
        {
            get
            {
                return m_Action;
            }
            protected set
            {
                m_Action = value;
            }
        }

        public string ActionCategory
        {
            get
            {
                return m_ActionCategory;
            }
            protected set
            {
                m_ActionCategory = value;
            }
        }

        public auActionDetailWrapperCollection ActionDetails
        {
            get
            {
                return m_ActionDetails;
            }
            protected set
            {
                m_ActionDetails = value;
            }
        }

        public DateTime DateTimeStamp
        {
            get
            {
                return m_DateTimeStamp;
            }
            protected set
            {
                m_DateTimeStamp = value;
            }
        }

        public object Entity
        {
            get
            {
                return m_Entity;
            }
            protected set
            {
                m_Entity = value;
            }
        }

        public Guid EntityId
        {
            get
            {
                return m_EntityId;
            }
            protected set
            {
                m_EntityId = value;
            }
        }

        public string EntityType
        {
            get
            {
                return m_EntityType;
            }
            protected set
            {
                m_EntityType = value;
            }
        }

        public Guid InternalId
        {
            get
            {
                return m_InternalId;
            }
            protected set
            {
                m_InternalId = value;
            }
        }

        public Guid ReferencedEntityId
        {
            get
            {
                return m_ReferencedEntityId;
            }
            protected set
            {
                m_ReferencedEntityId = value;
            }
        }

        public string ReferencedEntityType
        {
            get
            {
                return m_ReferencedEntityType;
            }
            protected set
            {
                m_ReferencedEntityType = value;
            }
        }

        public Guid RelatedEntityId
        {
            get
            {
                return m_RelatedEntityId;
            }
            protected set
            {
                m_RelatedEntityId = value;
            }
        }

        public string RelatedEntityType
        {
            get
            {
                return m_RelatedEntityType;
            }
            protected set
            {
                m_RelatedEntityType = value;
            }
        }

        public string UserName
        {
            get
            {
                return m_UserName;
            }
            protected set
            {
                m_UserName = value;
            }
        }

        /// <summary>
        /// Expects a non-null action. Its ActionDetail collection is enumerated here, and the
        /// queries in GetAuditTrails include that path so the details arrive with each action.
        /// </summary>
        public auActionWrapper(auAction action)
        {
            Action = action.Action;
            ActionCategory = action.ActionCategory;
            DateTimeStamp = action.DateTimeStamp;
            Entity = action.EntityAspect.Entity;
            EntityId = action.EntityId;
            EntityType = action.EntityType;
            InternalId = action.InternalId;
            // Nullable ids become Guid.Empty and null type names become String.Empty, so readers
            // need no null checks on these four properties.
            ReferencedEntityId = (action.ReferencedEntityId.HasValue ? action.ReferencedEntityId.Value : Guid.Empty);
            ReferencedEntityType = (String.IsNullOrEmpty(action.ReferencedEntityType) ? String.Empty : action.ReferencedEntityType);
            RelatedEntityId = (action.RelatedEntityId.HasValue ? action.RelatedEntityId.Value : Guid.Empty);
            RelatedEntityType = (String.IsNullOrEmpty(action.RelatedEntityType) ? String.Empty : action.RelatedEntityType);            
            UserName = action.UserName;
            // Starts empty, so an action without detail rows gives an empty collection rather than
            // null.
            ActionDetails = new auActionDetailWrapperCollection();
            
            foreach (var actionDetail in action.ActionDetail)
            {
                // Passes this so each detail wrapper can reach its parent action; at this point
                // ActionDetails is still being filled.
                ActionDetails.Add(new auActionDetailWrapper(actionDetail, this));
            }
        }

        /// <summary>
        /// Returns wrappers for audit actions of one category whose timestamp lies in timeRange,
        /// both ends inclusive: with Start 09:00 and End 17:00, an action stamped exactly 17:00 is
        /// included. Throws ArgumentNullException for a null timeRange. Results come in query
        /// order, with the category query first and the cross-category document actions after.
        /// </summary>
        public static IList<auActionWrapper> GetAuditTrails(
            DomainModelEntityManager entityManager, Guid entityId, string actionCategoryID, TimeRange timeRange)
        {
            // Stays null when no category branch ran or its entity could not be resolved, which
            // sends control to the generic query below.
            List<auAction> actions = null;

            if (timeRange == null)
            {
                throw new ArgumentNullException("timeRange"); 
            }

            // This branch queries only when entityId resolves to a NotificationSet; otherwise the
            // generic query runs.
            if (AuditActionCategoryID.Notification.Equals(actionCategoryID))
            {
                var notificationSet = BaseEntity.ResolveEntityByGuid<NotificationSet>(entityId, entityManager);
                if (!BaseEntity.IsNullEntity(notificationSet))
                {
                    // The type name is held as a plain string so the query compares EntityType
                    // against a fixed value; DataEdited actions on notification runs are left out.
                    string sNotificationRunType = typeof(NotificationRun).Name;

                    // Matches the set's id as referenced, related or own entity id, in the same
                    // category and time range. Include loads the detail rows with each action, and
                    // DataSourceThenCache reads from the data source first.
                    actions = entityManager.GetQuery<auAction>()
                        .Where(au => 
                            (au.ReferencedEntityId.HasValue && au.ReferencedEntityId.Value.Equals(entityId)
                            || (au.RelatedEntityId.HasValue && au.RelatedEntityId.Value.Equals(entityId))
                            || au.EntityId.Equals(entityId))
                            && !(AuditActionID.DataEdited.Equals(au.Action) && sNotificationRunType.Equals(au.EntityType))
                            && au.ActionCategory.Equals(actionCategoryID)
                            && timeRange.Start <= au.DateTimeStamp && au.DateTimeStamp <= timeRange.End)
                        .Include(auAction.PathFor(a => a.ActionDetail))
                        .With(QueryStrategy.DataSourceThenCache)
                        .ToList();
                }
            }
            else if (AuditActionCategoryID.Curriculum.Equals(actionCategoryID))
            {
                // A curriculum version id is widened to its curriculum: actions logged against the
                // curriculum are matched, plus those whose RelatedEntityId is the version itself.
                var curriculumVersion = BaseEntity.ResolveEntityByGuid<CurriculumVersion>(entityId, entityManager);
                if (!BaseEntity.IsNullEntity(curriculumVersion))
                {
                    var curriculum = curriculumVersion.Curriculum;
                    var versionId = curriculumVersion.InternalId;
                    // Overwrites the parameter, so the document query further down also searches
                    // by the curriculum id. Example: passing version V of curriculum C matches
                    // actions tied to C and actions related to V.
                    entityId = curriculum.InternalId;
                    
                    actions = entityManager.GetQuery<auAction>()
                        .Where(au =>
                            ((au.ReferencedEntityId.HasValue && au.ReferencedEntityId.Value.Equals(entityId))
                            || (au.RelatedEntityId.HasValue && au.RelatedEntityId.Value.Equals(entityId))
                            || (au.EntityId.Equals(entityId))
                            || (au.RelatedEntityId.HasValue && au.RelatedEntityId.Value.Equals(versionId)))
                            && au.ActionCategory.Equals(actionCategoryID)
                            && timeRange.Start <= au.DateTimeStamp && au.DateTimeStamp <= timeRange.End)
                        .Include(auAction.PathFor(a => a.ActionDetail))
                        .With(QueryStrategy.DataSourceThenCache)
                        .ToList();
                }
            }
            else if (AuditActionCategoryID.SystemConfiguration.Equals(actionCategoryID))
            {
                // System configuration actions are not tied to one entity, so entityId is ignored
                // and every action of the category in the range is returned.
                actions = entityManager.GetQuery<auAction>()
                    .Where(au =>
                        au.ActionCategory.Equals(actionCategoryID)
                        && timeRange.Start <= au.DateTimeStamp && au.DateTimeStamp <= timeRange.End)
                    .Include(auAction.PathFor(a => a.ActionDetail))
                    .With(QueryStrategy.DataSourceThenCache)
                    .ToList();
            }
    
            // Covers any other category, and the two branches above when their entity lookup
            // failed; matches entityId in any of the three id columns.
            if (actions == null)
            {
                actions = entityManager.GetQuery<auAction>()
                        .Where(au =>
                            ((au.ReferencedEntityId.HasValue && au.ReferencedEntityId.Value.Equals(entityId))
                            || (au.RelatedEntityId.HasValue && au.RelatedEntityId.Value.Equals(entityId))
                            || (au.EntityId.Equals(entityId)))
                            && au.ActionCategory.Equals(actionCategoryID)
                            && timeRange.Start <= au.DateTimeStamp && au.DateTimeStamp <= timeRange.End)
                        .Include(auAction.PathFor(a => a.ActionDetail))
                        .With(QueryStrategy.DataSourceThenCache)
                        .ToList();              
            }

            // Document, address, e-mail and telephone changes are matched only through
            // ReferencedEntityId. They are added whatever actionCategoryID was requested, except
            // those of the requested category, which the query above already returned.
            var documentActions = entityManager.GetQuery<auAction>()
                .Where(au =>
                    au.ReferencedEntityId.HasValue && au.ReferencedEntityId.Value.Equals(entityId)
                    && !au.ActionCategory.Equals(actionCategoryID)
                    && (   au.ActionCategory.Equals(AuditActionCategoryID.Document)
                        || au.ActionCategory.Equals(AuditActionCategoryID.Address)
                        || au.ActionCategory.Equals(AuditActionCategoryID.Email)
                        || au.ActionCategory.Equals(AuditActionCategoryID.Telephone))
                    && timeRange.Start <= au.DateTimeStamp && au.DateTimeStamp <= timeRange.End)
                .Include(auAction.PathFor(a => a.ActionDetail))
                .With(QueryStrategy.DataSourceThenCache)
                .ToList();

            // The two lists never overlap, since one requires the requested category and the other
            // excludes it, so no action is wrapped twice.
            actions.AddRange(documentActions);

            // One wrapper per action, in the order of the combined list; nothing here sorts by
            // DateTimeStamp.
            List<auActionWrapper> auActionWrapperList = new List<auActionWrapper>();

            foreach (auAction action in actions)
            {
                auActionWrapperList.Add(new auActionWrapper(action));
            }

            return auActionWrapperList;
        }
    }        
}
