using System;

using DomainModel.Resources;
using DomainModel.MessageTypes;
using DordaDor.Core.MessageQueue;

using DomainModelAuditTrail;

namespace DomainModel
{
    public partial class RelCurriculumVersionTraining : BaseEntity
    {
        /// <summary>
        /// Convenience constructor to fill properties of new instance along with construction
        /// </summary>
        public static RelCurriculumVersionTraining Create(IdeaBlade.EntityModel.EntityManager manager, CurriculumVersion curriculumVersion, Training training)
        {
            // The entity gets its key here rather than from the database, so InternalId is set
            // before anything else can reference it.
            RelCurriculumVersionTraining entity = manager.CreateEntity<RelCurriculumVersionTraining>();
            entity.InternalId = Guid.NewGuid();

            // fill navigational and add to manager
            entity.CurriculumVersion = ResolveEntity<CurriculumVersion>(curriculumVersion, manager);
            // Both related entities go through ResolveEntity with this manager, so the navigation
            // values belong to the manager that owns the new link.
            entity.Training= ResolveEntity<Training>(training, manager);

            // Status is stored as an int; GetEntityStatus casts it straight back to EntityStatus.
            entity.Status = (int)EntityStatus.Active;
            // The entity is added only after its key, relations and status are set, so the Added
            // state always carries a complete link.
            entity.EntityAspect.AddToManager();
            return entity;
        }

        /// <summary>
        /// Get active/in-active/deleted
        /// </summary>
        public override EntityStatus GetEntityStatus()
        {
            // There is no range check: a Status value with no matching EntityStatus member still
            // casts and comes back as an unnamed enum value.
            EntityStatus status = (EntityStatus)this.Status;
            return status;
        }


        /// <summary>
        /// Generates a string representation of an instance. This method will be inherited by derived classes, so it should be specialized (override base) for the specific entity class.
        /// </summary>
        /// <returns>String representation of the curriculum version to training relation</returns>
        public override string ToString()
        {
            // The related entities format through their own ToString, and a null relation formats
            // as empty text. The result also travels as the description in queued messages.
            string str = string.Format("{0}: {1}, {2}", this.GetType().Name, this.CurriculumVersion, this.Training);
            return str;
        }


        /// <summary>
        /// We do not allow hard deleting of entities. Use this method to set the current status to the Delete status.
        /// </summary>
        protected override void Delete()
        {
            // A delete only sets Status to Deleted, the value that OnLogAction and BeforeSave test
            // for in the Modified state.
            this.Status = (int)EntityStatus.Deleted;
        }


        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
        {
            // One entity state picks which audit entries and messages are produced.
            IdeaBlade.EntityModel.EntityState detachedState = EntityAspect.EntityState;
            switch (detachedState)
            {
                case IdeaBlade.EntityModel.EntityState.Added:

                    // Two entries are written for one change, one per category, so AddLogDetail
                    // can record the curriculum view and the training view separately.
                    OnLogDataAdded(em, user, dateTimeStamp, DomainModel.AuditActionCategoryID.Curriculum);
                    OnLogDataAdded(em, user, dateTimeStamp, DomainModel.AuditActionCategoryID.Training);

                    var addCVT = new UpdateRelEmployeeTrainingByCurriculumSP(
                        user.Name,
                        InternalId,
                        UpdateRelEmployeeTrainingByCurriculumSP.EntityTypes.RelCurriculumVersionTraining, 
                        ToString(), 
                        user.UserId);

                    // The update message is queued first because the wait message that follows
                    // takes its MessageId.
                    EnqueueMessageType<UpdateRelEmployeeTrainingByCurriculumSP>(addCVT);

                    // This wait message passes addCVT.MessageId and the message type name as the
                    // first id pair; the delete branch passes InternalId and the entity type name
                    // instead.
                    EnqueueMessageNRtDW<WaitForMessageCompletion>(
                   new WaitForMessageCompletion(user.Name, dateTimeStamp,
                                               addCVT.MessageId, addCVT.GetType().Name, user.UserId,
                                               addCVT.MessageId, "SkillConNRtDWMessageTypes.RelCurriculumVersionTrainingAdded"));                    

                    break;
                case IdeaBlade.EntityModel.EntityState.Modified:
                    // In the Modified state, entries and messages are produced only when Status
                    // holds the Deleted value.
                    if (GetEntityStatus() == EntityStatus.Deleted) 
                    {

                        OnLogDataDeleted(em, user, dateTimeStamp, DomainModel.AuditActionCategoryID.Curriculum);
                        OnLogDataDeleted(em, user, dateTimeStamp, DomainModel.AuditActionCategoryID.Training);

                        var remCVT = new UpdateRelEmployeeTrainingByCurriculumSP(user.Name,
                                        InternalId, UpdateRelEmployeeTrainingByCurriculumSP.EntityTypes.RelCurriculumVersionTraining, 
                                        ToString(), 
                                        user.UserId);
                        EnqueueMessageType<UpdateRelEmployeeTrainingByCurriculumSP>(remCVT);

                        EnqueueMessageNRtDW<WaitForMessageCompletion>(
                          new WaitForMessageCompletion(user.Name, dateTimeStamp,
                            InternalId, GetType().Name, user.UserId, remCVT.MessageId, 
                            "SkillConNRtDWMessageTypes.RelCurriculumVersionTrainingDeleted"));       
                    }
                    break;
                case IdeaBlade.EntityModel.EntityState.Detached:
                    // A detached entity has no state to audit, so this throws rather than
                    // returning quietly.
                    throw new System.NotSupportedException();


            }
        }

        #region Audit logging methods
        protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type sourceObject = this.GetType();
            // A null or empty category falls back to the entity type name, and AddLogDetail then
            // adds no details.
            actionCategory = string.IsNullOrEmpty(actionCategory) ? sourceObject.Name : actionCategory;
            string actionType = AuditActionID.AssignedToCurriculum;
            AuditTrailLogger logger = new AuditTrailLogger(em);
            // Training and CurriculumVersion are passed to the logger as the two related objects
            // of the entry.
            auAction auAct = logger.LogAction(actionCategory, actionType, this, Training, CurriculumVersion, user.Name, dateTimeStamp);
            AddLogDetail(em, auAct);
        }

        protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type sourceObject = this.GetType();
            actionCategory = string.IsNullOrEmpty(actionCategory) ? sourceObject.Name : actionCategory;
            string actionType = AuditActionID.RemovedFromCurriculum;
            AuditTrailLogger logger = new AuditTrailLogger(em);
            auAction auAct = logger.LogAction(actionCategory, actionType, this, Training, CurriculumVersion, user.Name, dateTimeStamp);
            AddLogDetail(em, auAct);
        }

        /// <summary>
        /// Use this method to properly set the log details depending if the action category is Curriculum or Training.
        /// </summary>
        /// <param name="em">Audit trail entity manager</param>
        /// <param name="auAct">Domain model audit trail object action</param>
        private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
        {
            // The category decides the detail set: a curriculum-side entry names the training, and
            // a training-side entry names the curriculum.
            if (auAct.ActionCategory.Equals(DomainModel.AuditActionCategoryID.Curriculum))
            {
                auAct.AddDetail(em, DomainModel.Training.PathFor(t => t.ID), null, this.Training.ID);
                var trainingVersion = this.Training.VersionInUse;

                // The version detail is skipped when the training has no version in use.
                if (!IsNullEntity(trainingVersion))
                {
                    auAct.AddDetail(em, DomainModel.TrainingVersion.PathFor(v => v.Version), null, string.Format(DomainModel.Resources.Common.LiLTVersion01, trainingVersion.Title, trainingVersion.Version));
                }
            }
            else if (auAct.ActionCategory.Equals(DomainModel.AuditActionCategoryID.Training))
            {
                // This dereferences CurriculumVersion.Curriculum, so both must be loaded when the
                // entry is written.
                auAct.AddDetail(em, DomainModel.Curriculum.PathFor(c => c.Name), null, this.CurriculumVersion.Curriculum.Name);
                auAct.AddDetail(em, DomainModel.CurriculumVersion.PathFor(cv => cv.Version), null, this.CurriculumVersion.Version);
            }
        }
        #endregion

        protected override DordaDor.Core.MessageTrigger.BaseMessageTrigger OnGetTrigger()
        {
            // Without settings or an endpoint, null is returned and no processor trigger is set
            // up.
            var trigger = SkillConConfig.Settings != null
                            && !string.IsNullOrEmpty(SkillConConfig.Settings.MessageProcessorEndpoint)
                ? new DomainModel.MessageProcessing.MessageProcessorTrigger(SkillConConfig.Settings.MessageProcessorEndpoint)
                : (DordaDor.Core.MessageTrigger.BaseMessageTrigger)null;

            return trigger;
        }

        protected override void BeforeSave()
        {
            System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));
            // The synchronous update runs only while the message processor factory reports it is
            // creating pseudos.
            if (MessageProcessing.MessageProcessorFactory.Instance().IsCreatingPseudos())
            {
                IdeaBlade.EntityModel.EntityManager em = this.EntityAspect.EntityManager;
                var adapter = new DordaDor.ThirdParty.IdeaBlade.AppHelperEntityManager(em);
                var user = adapter.GetUserIdentity();
                // Only a removal from a curriculum version whose own status is Active rebuilds the
                // assignments.
                bool isCVActive = this.CurriculumVersion.Status == (int)EntityStatus.Active;

                // The conditions cover a soft-deleted link under an active curriculum version, or
                // a new link that is active.
                if ((EntityAspect.EntityState == IdeaBlade.EntityModel.EntityState.Modified && Status == (int)EntityStatus.Deleted && isCVActive == true) ||
                    (EntityAspect.EntityState == IdeaBlade.EntityModel.EntityState.Added && Status == (int)EntityStatus.Active))
                {
                    // The message is keyed on the parent curriculum's InternalId, not on this
                    // link, so the whole curriculum is recomputed.
                    var msg = new UpdateRelEmployeeTrainings(user.Name,
                                     SysConfig.GetCurrentDate(this.EntityAspect.EntityManager),
                                     this.CurriculumVersion.Curriculum.InternalId, typeof(Curriculum).Name, ToString(),
                                     BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, user.UserId);
                    // The message is given this entity's manager so it runs against the same
                    // unsaved changes; the cast yields null if the manager is another type.
                    msg.DomainEntityManager = this.EntityAspect.EntityManager as DomainModelEntityManager;
                    msg.Execute();
                }
            }
        }
        

    }
}
