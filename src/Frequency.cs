/*
 * Defines the Frequency entity for an IdeaBlade EntityManager. A Frequency belongs to one Training
 * and records an age, an interval in months and whether it belongs to the integrated or the
 * non-integrated set. Every data property reads and writes through the static descriptors in
 * PropertyMetadata, and a before-set interceptor on Age rejects an age already used by a sibling
 * frequency. Create builds and attaches a new active row, and the GetFrequencies overloads return
 * the active rows that match the training's integration mode. Deletion is soft, by setting Status.
 * On save, BeforeSave refreshes the parent training's summary, and OnLogAction writes audit
 * entries and queues a message that depends on the entity state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using DomainModel.Resources;
using DordaDor.Core.MessageQueue;
using DordaDor.EFI;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel
{
    /// <summary>
    /// Represents a Frequency
    /// </summary>    
    [DefaultEntitySetName("DataModelSkillConContext.Frequencies")]
    [DataContract(IsReference = true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class Frequency : BaseEntity, IPermissable
    {
        #region PropertyMetadata
        /// <summary>
        /// Static descriptors that hold each property's storage, concurrency and relation settings;
        /// the public properties below do not keep fields of their own and always get and set
        /// through these instances.
        /// </summary>
        public class PropertyMetadata
        {
            #region Entity Property Metadata instances
            public static readonly DataEntityProperty<Frequency, Guid> InternalId = new DataEntityProperty<Frequency, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The "Training" argument ties this foreign-key column to the Training navigation
            /// descriptor below, so the key and the navigation describe the same relation.
            /// </summary>
            public static readonly DataEntityProperty<Frequency, Guid> TrainingId = new DataEntityProperty<Frequency, Guid>("TrainingId", false, false, ConcurrencyStrategy.None, false, "Training", true);
            public static readonly DataEntityProperty<Frequency, Int32> Age = new DataEntityProperty<Frequency, Int32>("Age", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Frequency, Int32> FrequencyInMonths = new DataEntityProperty<Frequency, Int32>("FrequencyInMonths", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Frequency, Boolean> IsIntegrated = new DataEntityProperty<Frequency, Boolean>("IsIntegrated", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Frequency, String> Comment = new DataEntityProperty<Frequency, String>("Comment", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// RowVersion is the only descriptor built with ConcurrencyStrategy.AutoIncrement, so
            /// it is the column used for optimistic concurrency checks when saving.
            /// </summary>
            public static readonly DataEntityProperty<Frequency, Int32> RowVersion = new DataEntityProperty<Frequency, Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
            public static readonly DataEntityProperty<Frequency, Int32> Status = new DataEntityProperty<Frequency, Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Frequency, String> CreatedBy = new DataEntityProperty<Frequency, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Frequency, DateTime?> CreatedOn = new DataEntityProperty<Frequency, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Frequency, String> LastModifiedBy = new DataEntityProperty<Frequency, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Frequency, DateTime?> LastModifiedOn = new DataEntityProperty<Frequency, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Frequency, String> CreatedByEmployee = new DataEntityProperty<Frequency, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<Frequency, String> LastModifiedByEmployee = new DataEntityProperty<Frequency, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// The navigation descriptor is bound to the FK_Frequency_Training relationship, which
            /// links this row's TrainingId to a Training.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<Frequency, Training> Training = new NavigationScalarEntityProperty<Frequency, Training>("Training", true, "FK_Frequency_Training", QueryDirection.ToRole2, true);
            #endregion
        }
        #endregion


        #region EntityPropertyNames
        /// <summary>
        /// String constants for property names, for code that needs names rather than expressions;
        /// the new modifier hides the base class's nested class of the same name.
        /// </summary>
        public new class EntityPropertyNames : Entity.EntityPropertyNames
        {
            public const String InternalId = "InternalId";
            public const String TrainingId = "TrainingId";
            public const String Age = "Age";
            public const String FrequencyInMonths = "FrequencyInMonths";
            public const String IsIntegrated = "IsIntegrated";
            public const String Comment = "Comment";
            public const String RowVersion = "RowVersion";
            public const String Status = "Status";
            public const String CreatedBy = "CreatedBy";
            public const String CreatedOn = "CreatedOn";
            public const String LastModifiedBy = "LastModifiedBy";
            public const String LastModifiedOn = "LastModifiedOn";
            public const String CreatedByEmployee = "CreatedByEmployee";
            public const String LastModifiedByEmployee = "LastModifiedByEmployee";
            public const String Training = "Training";
        }

        /// <summary>
        /// Turns a lambda such as f =&gt; f.Age into its property path string; AddLogDetail uses it
        /// so that audit detail names follow renames at compile time.
        /// </summary>
        public static string PathFor(System.Linq.Expressions.Expression<Func<Frequency, object>> expr)
        { return PropertyPath.For(expr); }
        #endregion

        #region Data Properties

        /// <summary>
        /// Primary key; Create assigns a fresh Guid, and the Age interceptor and
        /// GetCommandPermissionsFor identify this row by it.
        /// </summary>
        [Key]
        [RequiredValueVerifier(ErrorMessageResourceName = "Frequency_InternalId")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public Guid InternalId
        {
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Frequency_TrainingId")]
        [DataMember]
        [Bindable(false)]
        [Display(Name = "TrainingId", AutoGenerateField = false)]
        public Guid TrainingId
        {
            get { return PropertyMetadata.TrainingId.GetValue(this); }
            set { PropertyMetadata.TrainingId.SetValue(this, value); }
        }

        /// <summary>
        /// Every assignment passes first through BeforeSetAge, which throws when a sibling
        /// frequency already has the same age.
        /// </summary>
        [Display(Name = "Age", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Frequency_Age")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public Int32 Age
        {
            get { return PropertyMetadata.Age.GetValue(this); }
            set { PropertyMetadata.Age.SetValue(this, value); }
        }

        [RequiredValueVerifier(ErrorMessageResourceName = "Frequency_FrequencyInMonths")]
        [Display(Name = "FrequencyInMonths", AutoGenerateField = true)]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        public Int32 FrequencyInMonths
        {
            get { return PropertyMetadata.FrequencyInMonths.GetValue(this); }
            set { PropertyMetadata.FrequencyInMonths.SetValue(this, value); }
        }

        /// <summary>
        /// Chooses the frequency set: the queries return a row only when this matches the
        /// training's UseIntegratedFrequency. Create never assigns it, so new rows keep the default
        /// false.
        /// </summary>
        [RequiredValueVerifier(ErrorMessageResourceName = "Frequency_IsIntegrated")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "IsIntegrated", AutoGenerateField = true)]
        public Boolean IsIntegrated
        {
            get { return PropertyMetadata.IsIntegrated.GetValue(this); }
            set { PropertyMetadata.IsIntegrated.SetValue(this, value); }
        }

        /// <summary>
        /// Optional free text, checked to at most 1000 characters.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Editable(true)]
        [Display(Name = "Comment", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "Frequency_Comment")]
        public String Comment
        {
            get { return PropertyMetadata.Comment.GetValue(this); }
            set { PropertyMetadata.Comment.SetValue(this, value); }
        }

        [Editable(true)]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Display(Name = "RowVersion", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Frequency_RowVersion")]
        public Int32 RowVersion
        {
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Holds an EntityStatus as an int; Create sets Active, Delete sets Deleted, and the
        /// queries filter on Active, so soft-deleted rows stay in the table but drop out of
        /// results.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name = "Status", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Frequency_Status")]
        [Bindable(true, BindingDirection.TwoWay)]
        public Int32 Status
        {
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        /// <summary>
        /// This and the other audit name fields are optional and checked to at most 150 characters;
        /// nothing in this class assigns them.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Frequency_CreatedBy")]
        [Editable(true)]
        public String CreatedBy
        {
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        [Editable(true)]
        public DateTime? CreatedOn
        {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        [Editable(true)]
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Frequency_LastModifiedBy")]
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        public String LastModifiedBy
        {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        [Editable(true)]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        public DateTime? LastModifiedOn
        {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        [Editable(true)]
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Frequency_CreatedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        [DataMember]
        public String CreatedByEmployee
        {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Frequency_LastModifiedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        public String LastModifiedByEmployee
        {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }
        #endregion

        #region Navigation Properties

        [Display(Name = "Training", AutoGenerateField = false)]
        [DataMember]
        [Bindable(false)]
        public Training Training
        {
            get { return PropertyMetadata.Training.GetValue(this); }
            set { PropertyMetadata.Training.SetValue(this, value); }
        }
        #endregion

        #region Construction

        /// <summary>
        /// Builds and attaches a new active frequency. Training is assigned before Age because
        /// Age's interceptor reads Training to find siblings. For example, if the training already
        /// has a non-integrated frequency with age 18, passing age 18 throws ValidationException
        /// before AddToManager runs, so the entity never joins the manager.
        /// </summary>
        public static Frequency Create(EntityManager manager, int age, int months, string comment, Training training)
        {
            var frequency = manager.CreateEntity<Frequency>();
            frequency.InternalId = Guid.NewGuid();
            // The training passes through ResolveEntity together with the target manager before
            // the navigation is set.
            frequency.Training = ResolveEntity(training, manager);
            frequency.Age = age;
            frequency.FrequencyInMonths = months;
            frequency.Comment = comment;
            frequency.Status = (int)EntityStatus.Active;
            // Attaching comes last, after every field is filled, so the entity joins the manager
            // only once it is complete.
            frequency.EntityAspect.AddToManager();

            return frequency;
        }


        /// <summary>
        /// Default constructor used by Entity Framework during query materialization.  
        /// DO NOT REMOVE OR YOU'LL GET A RUN TIME ERROR!
        /// See documentation for preserving methods with Dotfuscator:
        /// http://resource.preemptive.com/dotfuscator7300/html/f7bparameters.htm
        /// </summary>
        public Frequency()
        {
        }
        #endregion

        #region Static Query Methods

        /// <summary>
        /// Convenience overload that uses QueryStrategy.Normal.
        /// </summary>
        public static IList<Frequency> GetFrequencies(EntityManager manager, TrainingVersion trainingVersion)
        {
            return GetFrequencies(manager, trainingVersion, QueryStrategy.Normal);
        }

        /// <summary>
        /// Finds the active Training whose InternalId equals the version's TrainingId, then hands
        /// it to the Training overload. A version that counts as a null entity yields a new empty
        /// list and no query runs.
        /// </summary>
        public static IList<Frequency> GetFrequencies(EntityManager manager, TrainingVersion trainingVersion, QueryStrategy queryStrategy)
        {
            var freqs = new List<Frequency>();
            if (IsNullEntity(trainingVersion)) return freqs;

            // FirstOrDefault leaves training null when no active training matches; that value
            // still goes on to the overload below, whose null-entity check decides the result.
            var training = manager.GetQuery<Training>()
                .Where(t => t.InternalId.Equals(trainingVersion.TrainingId))
                .Where(t => t.Status == (int)EntityStatus.Active)
                .With(queryStrategy)
                .FirstOrDefault();

            return GetFrequencies(manager, training, queryStrategy);
        }

        /// <summary>
        /// Convenience overload that uses QueryStrategy.Normal.
        /// </summary>
        public static IList<Frequency> GetFrequencies(EntityManager manager, Training training)
        {
            return GetFrequencies(manager, training, QueryStrategy.Normal);
        }

        /// <summary>
        /// Returns the active frequencies of one training whose IsIntegrated equals the training's
        /// UseIntegratedFrequency. For example, a training with UseIntegratedFrequency true gets
        /// only its integrated, non-deleted rows. A training that counts as a null entity yields an
        /// empty list.
        /// </summary>
        public static IList<Frequency> GetFrequencies(EntityManager manager, Training training, QueryStrategy queryStrategy)
        {
            var freqs = new List<Frequency>();
            if (IsNullEntity(training)) return freqs;

            freqs = manager.GetQuery<Frequency>()
                .Where(f => f.Training.InternalId.Equals(training.InternalId))
                .Where(f => f.IsIntegrated.Equals(training.UseIntegratedFrequency))
                .Where(f => f.Status == (int)EntityStatus.Active)
                .With(queryStrategy)
                .ToList();

            return freqs;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Casts the stored int straight to EntityStatus; OnLogAction relies on this to tell a soft
        /// delete from an ordinary edit.
        /// </summary>
        public override EntityStatus GetEntityStatus()
        {
            EntityStatus status = (EntityStatus)Status;
            return status;
        }

        /// <summary>
        /// Produces text such as "Frequency: &lt;training ID&gt;, 18, 12" from type name, training
        /// ID, age and months; it reads Training.ID, so it needs a Training to be set. OnLogAction
        /// sends this text in its queue messages.
        /// </summary>
        public override string ToString()
        {
            var s = string.Format("{0}: {1}, {2}, {3}", GetType().Name, Training.ID, Age.ToString(), FrequencyInMonths.ToString());
            return s;
        }
        #endregion

        #region IPermissable Members

        /// <summary>
        /// Determines if the user can access the entity.
        /// </summary>
        /// <returns></returns>
        public bool CanAccess()
        {
            return true;
        }
        /// <summary>
        /// Determines if the user can save the entity or its children
        /// </summary>
        /// <returns></returns>
        public bool CanSaveChanges()
        {
            // Resolves the current user from this entity's manager and checks permissions against
            // the root container, the training's group, rather than against the frequency itself.
            var user = AppUser.GetCurrentUser(EntityAspect.EntityManager);
            var owner = GetRootContainer();

            var asp = user.GetSecurityPrincipal();
            // Holding any one of the add, update or delete containment permissions on the group is
            // enough to allow saving.
            if (asp.HasContainmentPermission(owner, DordaDor.Core.Permission.ContainmentPermission.AddEntity)
               || asp.HasContainmentPermission(owner, DordaDor.Core.Permission.ContainmentPermission.UpdateEntity)
               || asp.HasContainmentPermission(owner, DordaDor.Core.Permission.ContainmentPermission.DeleteEntity))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Determines if the user can view the entity containment info.
        /// </summary>
        /// <returns></returns>
        public bool CanViewContainment()
        {
            return true;
        }
        /// <summary>
        /// Gets the user's permission for the entity.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        public AppUserPermission GetPermissionFor(AppUser user)
        {
            return null;
        }
        /// <summary>
        /// Gets Id's of items the user can access the entity as a container
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>List of Ids</returns>
        public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user)
        {
            // Looks up command permissions by this frequency's InternalId in the same manager.
            return AppUserPermission.GetCommandPermissionsFor(EntityAspect.EntityManager, user, InternalId);
        }
        /// <summary>
        /// Stamps entity in the manager on adding to user's permission or command permission list.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="aup">The aup - null when done on command permission list.</param>
        public void OnAddEntityPermission(AppUser user, AppUserPermission aup)
        {
        }
        #endregion

        #region Virtual Method Overrides

        /// <summary>
        /// Called when the entity is created.
        /// </summary>
        public void OnCreateEntity()
        {
        }

        /// <summary>
        /// Gets the root BaseEntity container.
        /// </summary>
        /// <returns></returns>
        public BaseEntity GetRootContainer()
        {
            // Permission checks for a frequency are made on its training's TrainingGroup; this
            // needs both Training and its group to be loaded.
            return this.Training.TrainingGroup;
        }
        #endregion

        #region Entity Method Overrides

        /// <summary>
        /// Soft delete: only Status changes, so the row remains and the entity is saved as
        /// Modified, which OnLogAction then logs as a deletion.
        /// </summary>
        protected override void Delete()
        {
            Status = (int)EntityStatus.Deleted;
        }

        /// <summary>
        /// Before the frequency is persisted, the parent training rebuilds its frequency summary so
        /// that the summary is saved in step with this change.
        /// </summary>
        protected override void BeforeSave()
        {
            var training = Training;
            training.UpdateFrequencySummary();
        }
        #endregion

        #region Audit Related Members

        /// <summary>
        /// Picks the audit action from the entity state: Added logs an addition, Modified logs a
        /// deletion or an edit depending on Status, and a real Deleted state throws. Any other
        /// state logs nothing. Each logged case also queues a message keyed by InternalId with the
        /// ToString text.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
        {
            var es = EntityAspect.EntityState;
            switch (es)
            {
                case EntityState.Added:
                    // Additions go out under the "TrainingFrequencyUpdated" message type, the same
                    // one edits use.
                    OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.Training);
                    this.EnqueueMessageNRtDW(new BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.TrainingFrequencyUpdated"));
                    break;
                case EntityState.Modified:
                    // A Modified entity whose Status is Deleted is one that Delete() soft-deleted,
                    // so it is logged as a removal and not as an edit.
                    if (GetEntityStatus() == EntityStatus.Deleted)
                    {
                        OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.Training);
                        this.EnqueueMessageNRtDW(new BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.TrainingFrequencyDeleted"));
                    }
                    else
                    {
                        OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Training, null);

                        this.EnqueueMessageNRtDW(new BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.TrainingFrequencyUpdated"));
                    }
                    break;
                case EntityState.Deleted:
                    // Physical deletion is not allowed for this entity; only the soft delete
                    // through Status is expected.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// When the category is empty, the type name is used instead. Logs a FrequencyAdded action
        /// with the training as the related entity, then attaches the field values.
        /// </summary>
        protected override void OnLogDataAdded(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            var t = GetType();
            actionCategory = string.IsNullOrEmpty(actionCategory) ? t.Name : actionCategory;       
            var auAct = new AuditTrailLogger(em).LogAction(actionCategory, AuditActionID.FrequencyAdded, this, Training, null, user.Name, dateTimeStamp);
            AddLogDetail(em, auAct);
        }

        protected override DomainModelAuditTrail.auAction OnLogDataEdited(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory, DomainModelAuditTrail.auAction auAct)
        {
            // Creates its own DataEdited action against the training and hands that to the base
            // implementation in place of the auAct argument; unlike the add and delete paths,
            // there is no fallback for an empty category here.
            var auAct2 = new AuditTrailLogger(em).LogAction(actionCategory, AuditActionID.DataEdited, this, Training, null, user.Name, dateTimeStamp);
            return base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAct2);
        }

        /// <summary>
        /// Mirrors OnLogDataAdded: falls back to the type name for an empty category, logs
        /// FrequencyRemoved and records the values the row held.
        /// </summary>
        protected override void OnLogDataDeleted(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            var t = GetType();
            actionCategory = string.IsNullOrEmpty(actionCategory) ? t.Name : actionCategory;
            var auAct = new AuditTrailLogger(em).LogAction(actionCategory, AuditActionID.FrequencyRemoved, this, Training, null, user.Name, dateTimeStamp);
            AddLogDetail(em, auAct);
        }

        /// <summary>
        /// Records Age and FrequencyInMonths with a null first value on every call; Comment is
        /// added only when it is non-empty.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DomainModelAuditTrail.auAction auAct)
        {
            auAct.AddDetail(em, PathFor(f => f.Age), null, Age);
            auAct.AddDetail(em, PathFor(f => f.FrequencyInMonths), null, FrequencyInMonths);
            if (!String.IsNullOrEmpty(Comment))
                auAct.AddDetail(em, PathFor(freq => freq.Comment), null, Comment);
        }
        #endregion

        #region Property Interceptors

        /// <summary>
        /// Runs before Age is stored and compares the new value with every other frequency in the
        /// same training and integration mode, skipping this row by InternalId. For example, with
        /// siblings aged 18 and 30, setting 30 throws ValidationException and Age keeps its old
        /// value, while setting this row to its own current age passes. A null args or null-entity
        /// instance skips the check.
        /// </summary>
        [BeforeSet("Age")]
        public void BeforeSetAge(PropertyInterceptorArgs<Frequency, Int32> args)
        {
            if (args == null || IsNullEntity(args.Instance)) return;

            var freqs = args.Instance.Training.GetFrequencies(args.Instance.IsIntegrated);

            // An empty list or one whose first item is null skips the loop, so the value is
            // accepted.
            if (freqs != null && freqs.FirstOrDefault() != null)
            {
                foreach (var f in freqs)
                {
                    if (IsNullEntity(f)) continue;

                    if (f.InternalId != args.Instance.InternalId)
                    {
                        if (f.Age == args.Value)
                        {
                            throw new ValidationException(ErrorMessages.SE_FrequencyMustNotBeDuplicated);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
