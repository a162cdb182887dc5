/*
 * Defines the abstract base for domain entities, combining auditing, soft-delete status, outbound
 * message queuing and save-time hooks. Static helpers resolve entities by GUID and drive the save
 * cycle: BeforeSaveChanges walks every added, modified or deleted entity in an EntityManager
 * (repeating while BeforeSave creates more), and AfterSaveChanges calls AfterSave on a given list.
 * Entities queue message ids during their changes, and Trigger later marks them Ready or processes
 * them as a group. Permission checks on IPermissable entities run in IsActive, in the saving
 * handler and in DeleteMe, each with slightly different rules for a missing user principal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using DordaDor.Security;
using System.Runtime.Serialization;
using System.Reflection;
using DomainModelAuditTrail;
using System.Collections;
using System.Diagnostics;
using Aspose.Email.Mail;
using DomainModel.MessageProcessing;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core.MessageQueue;
using DordaDor.Core.MessageTrigger;
using DordaDor.Core.MessageProcessing.Intervals;
using DordaDor.Core.DomainEntity;

namespace DomainModel
{
    /// <summary>
    /// Subclasses supply GetEntityStatus and Delete, and may override the virtual hooks for
    /// auditing (OnLogAction, OnGetCustomEntityAuditable), messaging (OnGetTrigger, OnTrigger) and
    /// saving (BeforeSave, AfterSave, SoftDeleteApplicable).
    /// </summary>
    [DataContract(IsReference = true)]
    [DiscoverableType(DiscoverableTypeMode.KnownType)]
    public abstract class BaseEntity : Entity, IAuditable, IEntityAuditable, ITrigger, IEntitySoftDeletable
    {

        #region IEntitySoftDeletable Members

        /// <summary>
        /// Lists the possible values for the status of entities.
        /// </summary>
        public enum EntityStatus
        {
            /// <summary>
            /// Each member has an explicit number, so adding or reordering members does not change
            /// the stored value of existing ones; the gap before Expired is intentional in the
            /// sense that any value between 3 and 10 is simply unused.
            /// </summary>
            Active = 0,
            Deleted = 1,
            Archived = 2,
            Deleting = 3, // During the transition from Deleted to finally removed
            Expired = 10,
            Undefined = 99 // A new state that has not been saved yet.
        }

        /// <summary>
        /// Read by IsActive (only Active passes), IsSoftDeleted (only Deleted) and the saving
        /// handler (Deleted entities skip the permission check).
        /// </summary>
        public abstract EntityStatus GetEntityStatus();

        /// <summary>
        /// Only reached through DeleteMe, after SoftDeleteApplicable and the permission checks have
        /// passed.
        /// </summary>
        protected abstract void Delete();

        #endregion
        /// <summary>
        /// Provides a default (non-)implementation of checking whether a deferred entity
        /// is null. Equivalent to server-side Entity.IsNullEntity, but may be of benefit
        /// for silverlight clients.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static bool IsNullEntity(Entity entity)
        {
            // A plain null reference counts as a null entity, so callers can pass either without
            // checking first.
            if (entity == null) return true;
            return entity.EntityAspect.IsNullEntity;
        }
        /// <summary>
        /// The subtype map is rebuilt on every call and handed to AppHelperEntityManager, which
        /// does the actual lookup; refetch is passed through unchanged.
        /// </summary>
        public static T ResolveEntityByGuid<T>(Guid guid, EntityManager em, bool refetch) where T : Entity
        {
            // Maps a super type to one of its more specialized types.
            // We cannot create an instance of base type for these to substitute by.
            IDictionary<Type, Type> subtypeMap = new Dictionary<Type, Type>();
            // Both Person and Organisation map to Party, so the resolver is given Party for either
            // of these requested types.
            subtypeMap.Add(typeof(Person), typeof(Party));
            subtypeMap.Add(typeof(Organisation), typeof(Party));

            AppHelperEntityManager appEM = new AppHelperEntityManager(em);
            return appEM.ResolveEntityByGuid<T>(guid, refetch, subtypeMap);
        }
        public static T ResolveEntityByGuid<T>(Guid guid, EntityManager em) where T : Entity
        {
            // Overload that never forces a refetch.
            return ResolveEntityByGuid<T>(guid, em, false);
        }

        /// <summary>
        /// Same map and helper as ResolveEntityByGuid, but resolves from an existing entity
        /// instance instead of a GUID.
        /// </summary>
        public static T ResolveEntity<T>(T ent, EntityManager em) where T : Entity
        {
            // Maps a super type to one of its more specialized types.
            // We cannot create an instance of base type for these to substitute by.
            IDictionary<Type, Type> subtypeMap = new Dictionary<Type, Type>();
            subtypeMap.Add(typeof(Person), typeof(Party));
            subtypeMap.Add(typeof(Organisation), typeof(Party));
            AppHelperEntityManager appEM = new AppHelperEntityManager(em);
            return appEM.ResolveEntity<T>(ent, subtypeMap);
        }
        /// <summary>
        /// Returns false with Guid.Empty for a null or null-entity argument, a missing key, or a
        /// first key value that is not a Guid; only the first key value is examined, so other parts
        /// of a composite key are ignored.
        /// </summary>
        public static bool TryGetEntityInternalId(BaseEntity entity, out Guid entityInternalId)
        {
            entityInternalId = Guid.Empty;
            if (IsNullEntity(entity)) return false;
            var key = entity.EntityAspect.EntityKey;
            if (key == null) return false;
            object keyValue = key.Values.FirstOrDefault();
            if (!(keyValue is Guid)) return false;
            entityInternalId = (Guid)keyValue;
            return true;
        }

        /// <summary>
        /// The primary key value as a GUID, or Guid.Empty when the key is not set or is not a GUID.
        /// </summary>
        public Guid KeyId
        {
            // Unlike TryGetEntityInternalId there is no null-entity check here, and a null first
            // value and a non-Guid first value both yield Guid.Empty, so callers cannot tell those
            // cases apart.
            get
            {
                Guid iD = Guid.Empty;
                // get the primary id
                // suspect this is a primary key, there is no generic way to locate it.
                EntityKey key = EntityAspect.EntityKey;
                if (key.Values.FirstOrDefault() != null)
                {
                    object value = key.Values.FirstOrDefault();
                    if (value is Guid)
                    {
                        iD = (Guid)value;
                    }
                    else
                    {
                        return iD;
                    }
                }
                return iD;
            }
        }

        /// <summary>
        /// An added entity has never been saved, so it has no original values; for any other state
        /// the original value of the first key property decides, and null means no original version
        /// exists.
        /// </summary>
        public bool HasOriginalVersion
        {
            get
            {
                if (EntityStateFns.IsAdded(EntityAspect.EntityState)) // If it's an added entity there's no OriginalVersion
                    return false;

                DataEntityProperty keyProp = EntityAspect.EntityMetadata.KeyProperties.First();
                object origVersionKeyPropValue = DordaDor.ThirdParty.IdeaBlade.EntityIndicator.GetRawPropertyValue(this, keyProp, EntityVersion.Original);
                return origVersionKeyPropValue != null;
            }
        }

        /// <summary>
        /// Thin wrapper around the EntityIndicator helper; OnLogDataEdited uses it to read the
        /// Original and Current versions of each property.
        /// </summary>
        public object GetRawPropertyValue(DataEntityProperty property, EntityVersion version)
        {
            return DordaDor.ThirdParty.IdeaBlade.EntityIndicator.GetRawPropertyValue(this, property, version);
        }

        /// <summary>
        /// Defaults to ToString; subclasses override it to give a longer description.
        /// </summary>
        public virtual string VerboseDescription
        {
            get
            {
                return this.ToString();
            }
        }

        /// <summary>
        /// Generic so any value can be tested; anything that is not a BaseEntity is reported
        /// inactive. Checks run in order: status must be Active, the entity must be attached to an
        /// EntityManager, an IExpirable must expire strictly after the current system date, and an
        /// IPermissable must pass CanAccess.
        /// </summary>
        public static bool IsActive<T>(T entity)
        {
            // Null conditions
            if (entity == null)
                return false;

            BaseEntity domainModelEntity = entity as BaseEntity;
            if (domainModelEntity != null)
            {
                if (domainModelEntity.GetEntityStatus() != BaseEntity.EntityStatus.Active)
                    return false;

                if (domainModelEntity.EntityAspect.EntityManager == null)
                    return false;

                EntityManager em = domainModelEntity.EntityAspect.EntityManager;
                if (em == null)
                    return false;

                // Expiry equal to the current date already counts as expired, e.g. expiry and
                // SysConfig date both on the same day gives false.
                if (entity is IExpirable)
                {
                    IExpirable exEntity = entity as IExpirable;
                    if (exEntity.GetExpiry() <= SysConfig.GetCurrentDate(em))
                        return false;
                }

                AppHelperEntityManager appEm = new AppHelperEntityManager(em);
                UserPrincipal usr = appEm.GetUserPrincipal();
                // A missing user principal does not bypass the check; only a principal whose
                // IgnorePermissionChecks returns true skips CanAccess.
                if ((usr == null || !usr.IgnorePermissionChecks()) && entity is IPermissable)
                {
                    IPermissable pEnt = entity as IPermissable;
                    if (!pEnt.CanAccess())
                        return false;
                }
                return true;
            }
            return false;
        }


        #region Private Methods

        /// <summary>
        /// Lets the audit setters write system fields by name on entities that may not define them:
        /// a missing property returns false silently, and a failing set is traced and also returns
        /// false.
        /// </summary>
        private bool TrySetValue(string propertyName, object val)
        {
            try
            {
                if (EntityAspect.GetDataProperty(propertyName) != null)
                {
                    EntityAspect.GetDataProperty(propertyName).SetValue(this, val);
                    return true;
                }
            }
            catch
            {
                TraceFns.WriteLine(string.Format("Failed to set property {0} to Type {1}", propertyName, this.GetType().Name));
            }
            return false;
        }

        #endregion

        #region IAuditable Members

        /// <summary>
        /// Return values of TrySetValue are ignored, so entities lacking any of these fields are
        /// still accepted; the employee field is written only when a name is present, leaving any
        /// existing value otherwise.
        /// </summary>
        public void SetCreatedBy(UserIdentity user, DateTime createdOn)
        {
            TrySetValue(BaseEntitySystemField.CreatedBy, user.Name);
            TrySetValue(BaseEntitySystemField.CreatedOn, createdOn);

            if (!string.IsNullOrEmpty(user.EmployeeName))
                TrySetValue(BaseEntitySystemField.CreatedByEmployee, user.EmployeeName);
        }

        /// <summary>
        /// Same pattern as SetCreatedBy, for the last-modified fields.
        /// </summary>
        public void SetLastModifiedBy(UserIdentity user, DateTime lastModifiedOn)
        {
            TrySetValue(BaseEntitySystemField.LastModifiedBy, user.Name);
            TrySetValue(BaseEntitySystemField.LastModifiedOn, lastModifiedOn);

            if (!string.IsNullOrEmpty(user.EmployeeName))
                TrySetValue(BaseEntitySystemField.LastModifiedByEmployee, user.EmployeeName);
        }

        #endregion

        #region IEntityAuditable Members

        /// <summary>
        /// Audit entries are written only into a DomainModelAuditTrailEntityManager; any other
        /// manager makes this a silent no-op.
        /// </summary>
        public void LogAction(EntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            DomainModelAuditTrailEntityManager dmAuditEM = em as DomainModelAuditTrailEntityManager;
            if (dmAuditEM == null)
                return;

            // The default OnLogAction does nothing, so a subclass decides which of OnLogDataAdded,
            // OnLogDataEdited or OnLogDataDeleted to call.
            OnLogAction(dmAuditEM, user, dateTimeStamp);
        }

        #endregion

        /// <summary>
        /// Delegates to the virtual hook, which returns null unless a subclass overrides it.
        /// </summary>
        public ICustomEntityAuditable GetCustomEntityAuditable()
        {
            return OnGetCustomEntityAuditable();
        }

        /// <summary>
        /// Overrides should return a non-null entity if the SDDocument can provide
        /// additional context when creating the audit entry.
        /// </summary>
        /// <returns></returns>
        protected virtual ICustomEntityAuditable OnGetCustomEntityAuditable()
        {
            return null;
        }

        #region Audit Event Methods

        /// <summary>
        /// Override this method in order to produce custom events in response to data actions
        /// e.g. LogDataAdded, LogDataEdited, LogDataDeleted etc...
        /// 
        /// The audit trail is automatically loaded in to the DomainModelAutditTrailEntityManager em parameter.
        /// </summary>
        /// <param name="em"></param>
        /// <param name="user"></param>
        /// <param name="dateTimeStamp"></param>
        protected virtual void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            // no op.
        }

        /// <summary>
        /// When no category is given, the runtime type name is used, e.g. a Person instance logs
        /// under "Person"; one Created action is written with this entity in both entity arguments.
        /// </summary>
        protected virtual void OnLogDataAdded(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type entityType = this.GetType();
            actionCategory = String.IsNullOrEmpty(actionCategory) ? entityType.Name : actionCategory;
            string actionName = AuditActionID.Created;

            AuditTrailLogger auditLogger = new AuditTrailLogger(em);
            // No combinedActionKey at the moment
            auditLogger.LogAction(actionCategory, actionName, this, this, null, user.Name, dateTimeStamp);
        }

        /// <summary>
        /// Finds the nested type named "&lt;entity FullName&gt;+PropertyMetadata" in the entity's
        /// assembly and compares the Original and Current value of each non-foreign-key, non-system
        /// DataEntityProperty it exposes. One audit action is created lazily on the first
        /// difference and each changed property adds a detail; passing an existing auAct appends
        /// details to it instead. With no metadata type or no differences, auAct is returned as
        /// given, possibly null.
        /// </summary>
        protected virtual auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct = null)
        {
            Type entityType = this.GetType();

            actionCategory = String.IsNullOrEmpty(actionCategory) ? entityType.Name : actionCategory;
            string actionName = AuditActionID.DataEdited;

            // Get an original and a current version of this entity and log the differences.
            BindingFlags staticComparisonFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.GetField;
            Binder binder = null;
            object[] parameterObjects = null;
            object fieldValue = null;

            // Get Fields (static) in <Type>.PropertyMetadata
            string typeMetadataName = string.Format("{0}+PropertyMetadata", entityType.FullName);
            // From here entityType holds the metadata type, not the entity's own type;
            // actionCategory has already been computed from the entity type.
            entityType = entityType.Assembly.GetType(typeMetadataName, false, false);

            if (entityType == null) // there are no PropertyMetadata on this entity (not editable in Inspect, presumably)
                return auAct;    //  return silently

            // Public static fields, including those declared on base metadata types because of
            // FlattenHierarchy.
            FieldInfo[] fields = entityType.GetFields(staticComparisonFlags);

            foreach (FieldInfo fld in fields)
            {
                string methodName = fld.Name;
                // Reads the static field's value by name; only values that are DataEntityProperty
                // instances are compared.
                fieldValue = entityType.InvokeMember(methodName, staticComparisonFlags, binder, this, parameterObjects);

                DataEntityProperty dataProperty = fieldValue as DataEntityProperty;
                if ((dataProperty != null) && (!dataProperty.IsForeignKeyProperty) && (!BaseEntitySystemField.IsSystemField(dataProperty.Name)))
                {
                    object originalValue = this.GetRawPropertyValue(dataProperty, EntityVersion.Original);
                    object currentValue = this.GetRawPropertyValue(dataProperty, EntityVersion.Current);

                    // Three cases produce a detail: both set and not Equal (e.g. "A" to "B"), null
                    // to a value, and a value to null; both null produces nothing.
                    if (originalValue != null && currentValue != null)
                    {
                        if ((currentValue != null) && (!currentValue.Equals(originalValue)))
                        {
                            if (auAct == null)
                            {
                                AuditTrailLogger auditLogger = new AuditTrailLogger(em);
                                auAct = auditLogger.LogAction(actionCategory, actionName, this, this, null, user.Name, dateTimeStamp);
                            }
                            auAct.AddDetail(em, dataProperty.Name, originalValue, currentValue);
                        }
                    }
                    else if (originalValue == null && currentValue != null)
                    {
                        if (auAct == null)
                        {
                            AuditTrailLogger auditLogger = new AuditTrailLogger(em);
                            auAct = auditLogger.LogAction(actionCategory, actionName, this, this, null, user.Name, dateTimeStamp);
                        }
                        auAct.AddDetail(em, dataProperty.Name, originalValue, currentValue);
                    }
                    else if (originalValue != null && currentValue == null)
                    {
                        if (auAct == null)
                        {
                            AuditTrailLogger auditLogger = new AuditTrailLogger(em);
                            auAct = auditLogger.LogAction(actionCategory, actionName, this, this, null, user.Name, dateTimeStamp);
                        }
                        auAct.AddDetail(em, dataProperty.Name, originalValue, currentValue);
                    }
                }
            }

            return auAct;
        }

        /// <summary>
        /// Same category rule as OnLogDataAdded, logging one Deleted action.
        /// </summary>
        protected virtual void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type entityType = this.GetType();
            actionCategory = String.IsNullOrEmpty(actionCategory) ? entityType.Name : actionCategory;
            string actionName = AuditActionID.Deleted;

            AuditTrailLogger auditLogger = new AuditTrailLogger(em);
            auditLogger.LogAction(actionCategory, actionName, this, this, null, user.Name, dateTimeStamp);
        }

        #endregion

        #region Messages To Send on SaveChanges

        /// <summary>
        /// Holds ids of messages queued by EnqueueMessageType until OnTrigger marks them Ready;
        /// created lazily by the property below.
        /// </summary>
        Queue<Guid> m_TransientMessageIds; // NOT serialized - get created when first queued in OnTrigger
        protected Queue<Guid> TransientMessageIds
        {
            get
            {
                if (m_TransientMessageIds == null) m_TransientMessageIds = new Queue<Guid>();
                return m_TransientMessageIds;
            }
        }
        /// <summary>
        /// Holds ids returned by the controlled-document group processor until OnTrigger processes
        /// and clears them.
        /// </summary>
        Queue<Guid> m_cdTransientMessageIds; // NOT serialized - get created when first queued in cdOnTrigger

        protected Queue<Guid> cdTransientMessageIds
        {
            get
            {
                if (m_cdTransientMessageIds == null) m_cdTransientMessageIds = new Queue<Guid>();
                return m_cdTransientMessageIds;
            }
        }
        /// <summary>
        /// Overwritten on every cdEnqueueMessageType call, so OnTrigger processes all accumulated
        /// ids under the most recently generated group id.
        /// </summary>
        Guid m_cdMessageGroupId; // NOT serialized - created on EnqueueMessageType

        protected Guid cdMessageGroupId
        {
            get { return m_cdMessageGroupId; }
            set { m_cdMessageGroupId = value; }
        }

        /// <summary>
        /// Does nothing while the factory is creating pseudos; otherwise the message goes into the
        /// queue for this entity's EntityManager under the message's Username, and its id is kept
        /// so OnTrigger can later set it Ready.
        /// </summary>
        protected void EnqueueMessageType<T>(T actualMessage) where T : BaseMessage
        {
            if (MessageProcessorFactory.Instance().IsCreatingPseudos()) return;
            IMessageQueue queue = MessageProcessorFactory.Instance().CreateMessageProcessor(EntityAspect.EntityManager);
            queue.Enqueue<T>(actualMessage, actualMessage.Username);
            TransientMessageIds.Enqueue(actualMessage.MessageId);
        }
        /// <summary>
        /// Each call starts a new group id; the processor returns a queue of message ids, which is
        /// drained into cdTransientMessageIds for OnTrigger.
        /// </summary>
        protected void cdEnqueueMessageType<T>(T actualMessage) where T : BaseMessage
        {
            DomainModelControlledDocuments.MessageProcessing.cdMessageGroupProcessor queue = new DomainModelControlledDocuments.MessageProcessing.cdMessageGroupProcessor(EntityAspect.EntityManager);
            cdMessageGroupId = Guid.NewGuid();
            Queue<Guid> newQueue = queue.EnqueueMessage<T>(actualMessage, cdMessageGroupId);
            while (newQueue.Count > 0)
            {
                cdTransientMessageIds.Enqueue(newQueue.Dequeue());
            }
        }

        protected virtual DordaDor.Core.MessageTrigger.BaseMessageTrigger OnGetTrigger()
        {
            return null;
        }
        public DordaDor.Core.MessageTrigger.BaseMessageTrigger GetTrigger()
        {
            return OnGetTrigger();
        }

        /// <summary>
        /// Order matters: standard ids are set Ready first, then NRtDW ids, both skipped while
        /// creating pseudos; controlled-document ids are then processed even while creating
        /// pseudos; the custom trigger fires last. Dequeuing and clearing empty the queues, so a
        /// repeated Trigger does not handle the same ids twice.
        /// </summary>
        protected virtual void OnTrigger()
        {
            if (!MessageProcessorFactory.Instance().IsCreatingPseudos())
            {
                // Set the messages status to Ready.
                EntityManager em = EntityAspect.EntityManager;
                IMessageQueueEx queue = MessageProcessorFactory.Instance().CreateMessageProcessor(em);
                while (TransientMessageIds.Count > 0)
                {
                    Guid tmpMessageId = TransientMessageIds.Dequeue();
                    queue.SetMessageState(tmpMessageId, MessageState.Ready);
                }
                // The NRtDW processor is created only when there are NRtDW ids waiting.
                if (NRtDWTransientMessageIds.Count > 0)
                {
                    EntityManager emNRtDW = em;
                    IMessageQueueEx queueNRtDW = NRtDWMessageProcessorFactory.Instance().CreateMessageProcessor(emNRtDW);
                    while (NRtDWTransientMessageIds.Count > 0)
                    {
                        Guid tmpMessageId = NRtDWTransientMessageIds.Dequeue();
                        queueNRtDW.SetMessageState(tmpMessageId, MessageState.Ready);
                    }
                }
            }

            DomainModelControlledDocuments.MessageProcessing.cdMessageGroupProcessor cdqueue = new DomainModelControlledDocuments.MessageProcessing.cdMessageGroupProcessor(EntityAspect.EntityManager);
            // Runs even when no controlled-document messages were queued, with the current group
            // id.
            cdqueue.ProcessMessages(cdTransientMessageIds, cdMessageGroupId);
            cdTransientMessageIds.Clear();

            // A subclass supplies this through OnGetTrigger; null means no extra action.
            BaseMessageTrigger customTrigger = GetTrigger();
            if (customTrigger == null) return;
            customTrigger.PullTrigger();
        }

        /// <summary>
        /// Created lazily like the other id queues; the attribute lets deserialization proceed when
        /// the field is absent.
        /// </summary>
        [OptionalField]
        Queue<Guid> m_NRtDWTransientMessageIds; // NOT serialized - get created when first queued in OnTrigger
        Queue<Guid> NRtDWTransientMessageIds
        {
            get
            {
                if (m_NRtDWTransientMessageIds == null) m_NRtDWTransientMessageIds = new Queue<Guid>();
                return m_NRtDWTransientMessageIds;
            }
        }
        /// <summary>
        /// Unlike EnqueueMessageType this has no IsCreatingPseudos check; the id is kept for
        /// OnTrigger, which sets it Ready through the NRtDW processor.
        /// </summary>
        protected void EnqueueMessageNRtDW<T>(T actualMessage) where T : BaseProxyMessage
        {
            EntityManager em = EntityAspect.EntityManager;
            IMessageQueue queue = NRtDWMessageProcessorFactory.Instance().CreateMessageProcessor(em);
            queue.Enqueue<T>(actualMessage, actualMessage.Username);
            NRtDWTransientMessageIds.Enqueue(actualMessage.MessageId);
        }

        #endregion

        #region Virtual Methods For Controlling Save Process

        /// <summary>
        /// Called for each entity before its changes are saved.
        /// </summary>
        protected virtual void BeforeSave()
        {
        }

        /// <summary>
        /// Calls BeforeSave on all added, modified and deleted entities of the entity manager.
        /// </summary>
        /// <param name="em"></param>
        public static void BeforeSaveChanges(EntityManager em)
        {
            // With a null list the second stage of the two-argument overload processes nothing, so
            // only the EntityManager's own changes get BeforeSave.
            BeforeSaveChanges(em, null);
        }

        /// <summary>
        /// entListToExclude records every entity already handled and must be non-null when there is
        /// work, since each processed entity is added to it; nulls are filtered only when the
        /// exclusion list is non-empty.
        /// </summary>
        private static void BeforeSaveInternal(IList<Entity> entities, IList<Entity> entListToExclude)
        {
            // remove already checked entities
            IList<Entity> entitiesToProcess = entities == null || entities.FirstOrDefault() == null || entListToExclude == null || entListToExclude.FirstOrDefault() == null ? entities : entities.Where(ent => ent != null && !entListToExclude.Contains(ent)).ToList();
            if (entitiesToProcess == null || entitiesToProcess.FirstOrDefault() == null) return;

            foreach (Entity entity in entitiesToProcess)
            {
                // 11242 : don't re-check
                entListToExclude.Add(entity);

                // workaround, see comment at the top of the class dwTrainingAttendance
                if (entity is dwTrainingAttendance)
                {
                    dwTrainingAttendance baseEntity = entity as dwTrainingAttendance;
                    if (baseEntity != null)
                    {
                        Trace.WriteLine(string.Format("  before save a dwTrainingAttendance"));
                        baseEntity.BeforeSave();
                    }
                }
                else if (entity is BaseEntity)
                {
                    BaseEntity baseEntity = entity as BaseEntity;
                    if (!BaseEntity.IsNullEntity(baseEntity))
                    {
                        baseEntity.BeforeSave();
                    }
                }
                else if (entity is DomainModelControlledDocuments.BaseEntity)
                {
                    DomainModelControlledDocuments.BaseEntity baseEntity = entity as DomainModelControlledDocuments.BaseEntity;
                    if (!DomainModelControlledDocuments.BaseEntity.IsNullEntity(baseEntity))
                    {
                        baseEntity.BeforeSave();
                    }
                }

            }
        }

        /// <summary>
        /// This one isn't visible to the public.
        /// Useful for getting all entities that got any value changes in the EM.
        /// </summary>
        /// <param name="em"></param>
        /// <returns></returns>
        private static IList<Entity> CallBeforeSaveOnAllChanges(EntityManager em)
        {
            // BeforeSave can add, modify or delete further entities, so after the first pass the
            // manager is queried again and only unseen entities are handled; the loop stops when a
            // pass adds nothing or at the threshold.
            if (em == null) return new List<Entity>();
            IEnumerable<Entity> entities = em.FindEntities<object>(EntityState.AnyAddedModifiedOrDeleted).Cast<Entity>();
            if (entities.FirstOrDefault() == null) return new List<Entity>();
            IList<Entity> listOfAllSavedEntities = new List<Entity>();
            BeforeSaveInternal(entities.ToList(), listOfAllSavedEntities);
            
            // Tracing the counter: i starts at 1 and becomes 2 on the first loop pass, so re-query
            // passes run at i = 2 through 6 and i = 7 breaks, giving at most six passes including
            // the initial one.
            int listCount = listOfAllSavedEntities.Count;
            int threshold = 6;
            int i = 1;

            do
            {
                i++;
                // Count() enumerates the query again, so this trace line costs an extra
                // FindEntities evaluation per pass.
                Trace.WriteLine(string.Format("Index:{0}, entities count: {1}, already checked: {2}", i, entities.Count(), listOfAllSavedEntities.Count));
                if (i > threshold)
                {
                    string msg = string.Format("Warning!!! your code reached the threshold for checking recursive BeforeSave");
                    TraceFns.WriteLine(msg);
                    break;
                }

                // Recursively check saved entities.
                entities = em.FindEntities<object>(EntityState.AnyAddedModifiedOrDeleted).Cast<Entity>();
                listCount = listOfAllSavedEntities.Count;
                BeforeSaveInternal(entities.ToList(), listOfAllSavedEntities);

            } while (listCount < listOfAllSavedEntities.Count);

            return listOfAllSavedEntities;
        }

        /// <summary>
        /// All pending changes in the EntityManager are handled first, then any extra given
        /// entities not already handled get BeforeSave.
        /// </summary>
        public static void BeforeSaveChanges(EntityManager em, IList<Entity> entities)
        {
            // 11242 : Always start from all entities cached to make sure the process gets all entities.
            IList<Entity> listOfAllSavedEntities = CallBeforeSaveOnAllChanges(em);
            // If the manager has no pending changes, the given entities are not processed either.
            if (listOfAllSavedEntities == null || listOfAllSavedEntities.FirstOrDefault() == null) return;
            BeforeSaveInternal(entities, listOfAllSavedEntities);
        }

        // 11242
        internal bool IsEntityOfTrainingProvider()
        {
            // True only for an Address, TelephoneNumber or EmailAddress whose Party is an
            // Organisation with OrganisationType equal to the InternalId of the type from
            // InstitutionType.GetInstTypeTrainingOrg; the save and delete permission checks are
            // skipped for these.
            EntityManager em = EntityAspect.EntityManager;
            if (this is Address && ((Address)this).Party is Organisation)
            {
                Guid? organisationType = ((Organisation)((Address)this).Party).OrganisationType;
                if (organisationType.HasValue && organisationType.GetValueOrDefault() == InstitutionType.GetInstTypeTrainingOrg(em).InternalId) return true;
            }
            if (this is TelephoneNumber && ((TelephoneNumber)this).Party is Organisation)
            {
                Guid? organisationType = ((Organisation)((TelephoneNumber)this).Party).OrganisationType;
                if (organisationType.HasValue && organisationType.GetValueOrDefault() == InstitutionType.GetInstTypeTrainingOrg(em).InternalId) return true;
            }
            if (this is EmailAddress && ((EmailAddress)this).Party is Organisation)
            {
                Guid? organisationType = ((Organisation)((EmailAddress)this).Party).OrganisationType;
                if (organisationType.HasValue && organisationType.GetValueOrDefault() == InstitutionType.GetInstTypeTrainingOrg(em).InternalId) return true;
            }
            return false;
        }

        // Server side : always triggered before SaveChanges.
        internal void OnBaseEntityManagerSaving(object sender, EntitySavingEventArgs e)
        {
            // 11139 : check if user has sufficient permission to modify entities
            if (this is IPermissable)
            {
                // Only IPermissable entities are checked; soft-deleted ones, a missing user
                // principal, a principal that ignores checks, and training-provider contact
                // entities all let the save proceed.
                if (GetEntityStatus() == BaseEntity.EntityStatus.Deleted) return;
                EntityManager em = EntityAspect.EntityManager;
                AppHelperEntityManager appEM = new AppHelperEntityManager(em);
                UserPrincipal usr = appEM.GetUserPrincipal();
                if (usr == null) return;
                if (usr.IgnorePermissionChecks()) return;

                // 11242 : default action for anonymous user is to check for entities
                // belonging to result manager type organisation.
                if (IsEntityOfTrainingProvider()) return;

                IPermissable pEnt = this as IPermissable;
                if (!pEnt.CanSaveChanges())
                {
                    string userName = usr.Identity.Name;
                    string errMsg = string.Format(DomainModel.Resources.ErrorMessages.SE_User0HasNoPermissionForEntity1, userName, GetType().Name);
                    // The exception carries a message formatted with the user name and entity type
                    // name, and propagates out of the saving event handler.
                    throw new DordaDor.SkillCon.SecurityException(errMsg);
                }
            }
        }

        /// <summary>
        /// Empty by default; called by AfterSaveChanges once per entity.
        /// </summary>
        protected virtual void AfterSave()
        {
        }

        /// <summary>
        /// Calls AfterSave on each of the given entities.
        /// </summary>
        /// <param name="entities"></param>
        public static void AfterSaveChanges(IList<Entity> entities)
        {
            // Nulls are removed before the loop; only dwTrainingAttendance and this BaseEntity
            // type get AfterSave here, so DomainModelControlledDocuments.BaseEntity instances,
            // handled in BeforeSaveInternal, get no AfterSave call.
            if (entities == null || entities.FirstOrDefault() == null) return;
            List<Entity> entitiesToProcess = entities.Where(e => e != null).ToList();
            foreach (Entity entity in entitiesToProcess)
            {
                if (entity is dwTrainingAttendance)
                {
                    dwTrainingAttendance baseEntity = entity as dwTrainingAttendance;
                    if (baseEntity != null)
                    {
                        Trace.WriteLine(string.Format("  before save a dwTrainingAttendance"));
                        baseEntity.AfterSave();
                    }
                }
                else if (entity is BaseEntity)
                {
                    BaseEntity baseEntity = entity as BaseEntity;
                    if (!BaseEntity.IsNullEntity(baseEntity))
                    {
                        baseEntity.AfterSave();
                    }
                }
            }
        }

        // Server side : always triggered after SaveChanges.
        internal void OnBaseEntityManagerSaved(object sender, EntitySavedEventArgs e)
        {
        }

        /// <summary>
        /// The public fields of GUIDsSetupForDefaultValues are read once into a static cache shared
        /// by all instances; each field must be a static Guid, since the value is read with a null
        /// target and cast to Guid.
        /// </summary>
        public bool IsKeyPredefined
        {
            get
            {
                if (m_FieldInfo == null)
                {
                    Type t = typeof(GUIDsSetupForDefaultValues);
                    m_FieldInfo = t.GetFields();
                }
                foreach (FieldInfo fieldValue in m_FieldInfo)
                {
                    Guid guidValue = (Guid)fieldValue.GetValue(null);
                    if (guidValue == KeyId)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Only Deleted counts; Deleting, Archived and Expired return false.
        /// </summary>
        public bool IsSoftDeleted()
        {
            return GetEntityStatus() == EntityStatus.Deleted;
        }
        private static FieldInfo[] m_FieldInfo;
        #endregion

        #region ITrigger Members

        /// <summary>
        /// Calls OnTrigger virtual method.
        /// </summary>
        public void Trigger()
        {
            // ITrigger entry point; all work happens in the overridable OnTrigger.
            OnTrigger();
        }

        #endregion

        /// <summary>
        /// Overriding this to return false makes DeleteMe return false without checking permissions
        /// or deleting.
        /// </summary>
        protected virtual bool SoftDeleteApplicable
        {
            get { return true; }
        }

        /// <summary>
        /// Checks permissions and then deletes this entity.
        /// </summary>
        public bool DeleteMe()
        {
            // The permission logic mirrors the saving handler, except that a missing user
            // principal returns false instead of allowing the operation and Deleted status gives
            // no bypass; a failed CanSaveChanges throws the same SecurityException.
            if (SoftDeleteApplicable)
            {
                if (this is IPermissable)
                {
                    EntityManager em = EntityAspect.EntityManager;
                    AppHelperEntityManager appEM = new AppHelperEntityManager(em);
                    UserPrincipal usr = appEM.GetUserPrincipal();
                    if (usr == null) return false;
                    if (!usr.IgnorePermissionChecks())
                    {
                        // 11242 : default action for anonymous user is to check for entities
                        // belonging to result manager type organisation.
                        if (!IsEntityOfTrainingProvider())
                        {
                            IPermissable pEnt = this as IPermissable;
                            if (!pEnt.CanSaveChanges())
                            {
                                string userName = usr.Identity.Name;
                                string errMsg = string.Format(DomainModel.Resources.ErrorMessages.SE_User0HasNoPermissionForEntity1, userName, GetType().Name);
                                throw new DordaDor.SkillCon.SecurityException(errMsg);
                            }
                        }
                    }
                }

                // Runs only after all checks pass; returning true means Delete was called.
                Delete();
                return true;
            }
            return false;
        }

        protected void DeleteRelatedEntities<T>(IList<T> entities) where T : Entity
        {
            // Nothing is deleted when the list is null or its first element is null.
            if (entities == null || entities.FirstOrDefault() == null) return;
            foreach (T entity in entities)
            {
                // Marks each entity deleted in its EntityManager; the change is saved with the
                // rest of the manager's changes.
                entity.EntityAspect.Delete();
            }
        }

        protected void DeleteRelatedEntity<T>(T entity) where T : Entity
        {
            // Both a null reference and a null entity are ignored.
            if (entity == null) return;
            if (entity.EntityAspect.IsNullEntity) return;

            entity.EntityAspect.Delete();
        }

    }
}
