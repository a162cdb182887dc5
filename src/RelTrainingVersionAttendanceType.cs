/*
 * Defines a stored link row that ties one training version to one attendance type code, with soft
 * deletion, permission checks and audit logging. Every property accessor reads and writes through
 * a static descriptor in the nested PropertyMetadata class, so the entity manager sees each
 * change. Create must be given a manager: it sets a fresh key, resolves both navigations and sets
 * Active status before adding the row. CanSaveChanges checks the current user's containment rights
 * on the training group reached through GetRootContainer. OnLogAction writes Created or Deleted
 * audit actions and hands other edits to OnLogDataEdited, which records a change of attendance
 * type by name.
 */
#pragma warning disable 1591

namespace DomainModel {

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Validation;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// No documentation is available for this entity. Please add a summary
    /// attribute to the appropriate table or view extended metadata definition
    /// in the business metadata project.
    /// </summary>
    [DataContract(IsReference=true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    [DefaultEntitySetName("DataModelSkillConContext.RelTrainingVersionAttendanceType")]
    public class RelTrainingVersionAttendanceType : BaseEntity, IPermissable {

        /// <summary>
        /// Gets the internal property path for the specified expression.
        /// </summary>
        /// <param name="expr">The expression.</param>
        /// <returns></returns>
        public static String PathFor(System.Linq.Expressions.Expression<Func<RelTrainingVersionAttendanceType, Object>> expr) {
          // Turns a lambda such as r => r.AttendanceType into its property path string.
          // OnLogAction and OnLogDataEdited use it to name the audited property in each detail
          // row, so renaming the navigation changes what the audit trail records.
          return IdeaBlade.Core.PropertyPath.For(expr);
        }

        #region Data Properties

        /// <summary>
        /// Primary key, marked required and [Key]. Create fills it with a new Guid. ToString and
        /// GetCommandPermissionsFor both read it, so it must be set before either is called.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelTrainingVersionAttendanceType_InternalId")]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        [Editable(true)]
        [Key]
        [DataMember]
        public System.Guid InternalId {
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Foreign key to the training version. Create never assigns it directly; it sets the
        /// TrainingVersion navigation instead, and the descriptor at the bottom names that
        /// navigation.
        /// </summary>
        [Bindable(false)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelTrainingVersionAttendanceType_TrainingVersionId")]
        [Display(Name = "TrainingVersionId", AutoGenerateField = false)]
        [Editable(true)]
        [DataMember]
        public System.Guid TrainingVersionId {
            get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
            set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
        }

        /// <summary>
        /// Foreign key to the attendance type code. OnLogDataEdited compares its original and
        /// current versions to decide whether the attendance type was changed and should be logged.
        /// </summary>
        [Bindable(false)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelTrainingVersionAttendanceType_AttendanceTypeId")]
        [Display(Name = "AttendanceTypeId", AutoGenerateField = false)]
        [Editable(true)]
        [DataMember]
        public System.Guid AttendanceTypeId {
            get { return PropertyMetadata.AttendanceTypeId.GetValue(this); }
            set { PropertyMetadata.AttendanceTypeId.SetValue(this, value); }
        }

        /// <summary>
        /// Concurrency token. It uses the AutoIncrement strategy here and in its descriptor, and
        /// Create leaves it at its default.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelTrainingVersionAttendanceType_RowVersion")]
        [Display(Name = "RowVersion", AutoGenerateField = true)]
        [Editable(true)]
        [DataMember]
        public int RowVersion {
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Holds an EntityStatus value stored as an int. Create sets Active, Delete sets Deleted,
        /// and GetEntityStatus casts it back, so a deleted row stays stored with a changed status.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelTrainingVersionAttendanceType_Status")]
        [Display(Name = "Status", AutoGenerateField = true)]
        [Editable(true)]
        [DataMember]
        public int Status {
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        /// <summary>
        /// Optional audit string capped at 150 characters by its verifier; nothing in this class
        /// assigns it.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelTrainingVersionAttendanceType_CreatedBy")]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
        [Editable(true)]
        [DataMember]
        public String CreatedBy {
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable timestamp with no verifier, so a missing value passes validation; nothing in
        /// this class assigns it.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "CreatedOn", AutoGenerateField = true)]
        [Editable(true)]
        [DataMember]
        public DateTime? CreatedOn {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        [Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelTrainingVersionAttendanceType_LastModifiedBy")]
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        [Editable(true)]
        [DataMember]
        public String LastModifiedBy {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        [Bindable(true, BindingDirection.TwoWay)]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        [Editable(true)]
        [DataMember]
        public DateTime? LastModifiedOn {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        [Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelTrainingVersionAttendanceType_CreatedByEmployee")]
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        [Editable(true)]
        [DataMember]
        public String CreatedByEmployee {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        [Bindable(true, BindingDirection.TwoWay)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelTrainingVersionAttendanceType_LastModifiedByEmployee")]
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        [Editable(true)]
        [DataMember]
        public String LastModifiedByEmployee {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Typed as the base code table. The audit methods read its Name for detail values, so it
        /// must be loaded when this row is logged.
        /// </summary>
        [Bindable(false)]
        [Display(Name = "AttendanceType", AutoGenerateField = false)]
        [DataMember]
        public BaseCodeTable AttendanceType {
            get { return PropertyMetadata.AttendanceType.GetValue(this); }
            set { PropertyMetadata.AttendanceType.SetValue(this, value); }
        }

        /// <summary>
        /// GetRootContainer and every audit call walk from this navigation to its Training, so both
        /// must be reachable whenever permissions are checked or actions are logged.
        /// </summary>
        [Bindable(false)]
        [Display(Name = "TrainingVersion", AutoGenerateField = false)]
        [DataMember]
        public TrainingVersion TrainingVersion {
            get { return PropertyMetadata.TrainingVersion.GetValue(this); }
            set { PropertyMetadata.TrainingVersion.SetValue(this, value); }
        }

        #endregion

        #region Public Order Dependent Methods

        /// <summary>
        /// Creates a new RelTrainingVersionAttendanceType and adds it to the manager.
        /// </summary>
        public static RelTrainingVersionAttendanceType Create(EntityManager manager, TrainingVersion trainingVersion, AttendanceType attendanceType) {
            
            // The manager builds the instance, but it is added to the cache only at AddToManager
            // below, after the key, navigations and status are set.
            var newEntity = manager.CreateEntity<RelTrainingVersionAttendanceType>();
            // A new Guid per call, so two rows that link the same pair still get distinct keys.
            newEntity.InternalId = System.Guid.NewGuid();
            // Both navigations go through ResolveEntity with the same manager that will own the
            // new row.
            newEntity.TrainingVersion = ResolveEntity<TrainingVersion>(trainingVersion, manager);
            newEntity.AttendanceType = ResolveEntity<AttendanceType>(attendanceType, manager);
            // New rows start Active; Delete later moves them to Deleted without removing them.
            newEntity.Status = (int) BaseEntity.EntityStatus.Active;
            newEntity.EntityAspect.AddToManager();
            return newEntity;
        }

        /// <summary>
        /// Gets the entity status for this entity.
        /// </summary>
        public override BaseEntity.EntityStatus GetEntityStatus() {
            // A plain enum cast, so a stored number with no matching EntityStatus member is
            // returned as is, without an error.
            var entityStatus = (EntityStatus) this.Status;
            return entityStatus;
        }

        /// <summary>
        /// Creates and returns a formatted string containing the type name and InternalId of this instance.
        /// </summary>
        public override String ToString() {
            // Uses the runtime type name. For example, a row whose key is a given Guid prints as
            // "RelTrainingVersionAttendanceType: " followed by that Guid's default string form.
            var typeName = this.GetType().Name;
            var description = String.Format("{0}: {1}", typeName, this.InternalId.ToString());
            return description;
        }
        #endregion

        #region IPermissable

            #region ICommandCriteria
                /// <summary>
                /// Determines whether the user has permission to access this entity
                /// </summary>
                public bool CanAccess() {
                    // No check is made: every user may access every row of this type.
                    return true;
                }
            #endregion

            #region Base Permissions
                // Note: Be sure to add the following to get proper CanSaveChanges function
                /// <summary>
                /// Determines whether the item can be saved
                /// </summary>
                public bool CanSaveChanges() {
                    // Saving is allowed when the principal holds any one of Add, Update or Delete
                    // on the root training group. Holding none of the three returns false, even if
                    // the user can view the group.
                    AppUser user = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
                    BaseEntity root = GetRootContainer();
                    DomainModel.Security.AppSecurityPrincipal asp = user.GetSecurityPrincipal();
                    if (asp.HasContainmentPermission(root, DordaDor.Core.Permission.ContainmentPermission.Add)
                        || asp.HasContainmentPermission(root, DordaDor.Core.Permission.ContainmentPermission.Update)
                        || asp.HasContainmentPermission(root, DordaDor.Core.Permission.ContainmentPermission.Delete)) {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Determines whether the current user has query permission on the object
                /// </summary>
                /// <returns>true/false</returns>
                public bool CanViewContainment() {
                    // case 7577 decided 'View' is not needed
                    return true;
                }
            #endregion
            #region Entity Permissions
            /// <summary>
            /// Always returns null, so this type carries no per-entity permission record of its
            /// own.
            /// </summary>
            public AppUserPermission GetPermissionFor(AppUser user) {
                AppUserPermission aup = null;
                return aup;
            }

            public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user) {
                // Looks up command permissions keyed by this row's InternalId, using the manager
                // the entity belongs to.
                return AppUserPermission.GetCommandPermissionsFor(this.EntityAspect.EntityManager, user, this.InternalId);
            }

            /// <summary>
            /// Ignores the added permission; nothing is stored on this row.
            /// </summary>
            public void OnAddEntityPermission(AppUser user, AppUserPermission aup) {
                //do nothing
            }
            #endregion
        #endregion

        /// <summary>
        /// Empty creation hook; Create does its own setup and does not call it.
        /// </summary>
        public void OnCreateEntity() {

        }

        public BaseEntity GetRootContainer() {
            // The permission root is two levels up: training version, then its training, then that
            // training's group. A null TrainingVersion or Training here ends in a
            // NullReferenceException.
            return TrainingVersion.Training.TrainingGroup;
        }

        protected override void Delete()
        {
            // Soft delete. The entity state becomes Modified rather than Deleted, which is how
            // OnLogAction's Modified branch tells a deletion apart from an edit.
            Status = (int)EntityStatus.Deleted;
        }

        /// <summary>
        /// Determine the action type and generate the logger class - when overridden for each object
        /// </summary>
        /// <param name="em">Audit trail entity manager.</param>
        /// <param name="user">The user identity.</param>
        /// <param name="dateTimeStamp">The date time stamp since all of the actions should match.</param>
        protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp)
        {
            // Only the Added, Deleted and Modified states are handled; any other state falls
            // through and logs nothing.
            switch (EntityAspect.EntityState)
            {
                case EntityState.Added:
                    // An insert logs one Created action under the Training category, tied to this
                    // row, its training version and its training. A single detail records the
                    // attendance type going from null to its name.
                    AuditTrailLogger logger = new AuditTrailLogger(em);
                    DomainModelAuditTrail.auAction action = logger.LogAction(AuditActionCategoryID.Training, AuditActionID.Created, this, this.TrainingVersion, this.TrainingVersion.Training, user.Name, dateTimeStamp);
                    action.AddDetail(em, PathFor(rtvat => rtvat.AttendanceType), null, this.AttendanceType.Name);
                    break;
                case EntityState.Deleted:
                    // Physical deletion is refused while logging, so rows must be removed through
                    // Delete, which only changes Status.
                    throw new NotSupportedException();
                case EntityState.Modified:
                    // A Modified row whose status is now Deleted is logged as a Deleted action.
                    // Its detail has the same shape as Created, null to the attendance type name,
                    // rather than the name to null.
                    if (GetEntityStatus() == EntityStatus.Deleted)
                    {
                        AuditTrailLogger mlogger = new AuditTrailLogger(em);
                        DomainModelAuditTrail.auAction maction = mlogger.LogAction(AuditActionCategoryID.Training, AuditActionID.Deleted, this, this.TrainingVersion, this.TrainingVersion.Training, user.Name, dateTimeStamp);
                        maction.AddDetail(em, PathFor(rtvat => rtvat.AttendanceType), null, this.AttendanceType.Name);
                    }
                    else
                    {
                        // Any other modification is passed on with no action yet, so
                        // OnLogDataEdited creates an action only if it finds a change worth
                        // recording.
                        OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Training, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Adds an attendance type detail to auAct when the foreign key's original and current
        /// codes have different names. It creates the action lazily with the given category, then
        /// always defers to the base method with whatever action results. The raw values are boxed
        /// Guids, and each one is turned into a name through the manager's code list.
        /// </summary>
        protected override DomainModelAuditTrail.auAction OnLogDataEdited(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DordaDor.Security.UserIdentity user, DateTime dateTimeStamp, string actionCategory, DomainModelAuditTrail.auAction auAct)
        {
            // Every action created here is a data-edit action, whatever the category the caller
            // supplies.
            string action = AuditActionID.DataEdited;
            DataEntityProperty dep = null;
            object originalRaw = null;
            object currentRaw = null;
            AttendanceType originalObject = null;
            AttendanceType currentObject = null;

            EntityManager manager = this.EntityAspect.EntityManager;
            // The code lookups below need the entity's manager, so a detached entity raises the
            // resource error instead of logging.
            if (manager == null)
            {
                throw new DordaDor.SkillCon.SkillConException(DomainModel.Resources.ErrorMessages.PE_ExpectedEntityManager);
            }
            // Reads the same property in its Original and Current versions; the four null
            // combinations are handled in the branches below.
            dep = RelTrainingVersionAttendanceType.PropertyMetadata.AttendanceTypeId;
            originalRaw = GetRawPropertyValue(dep, EntityVersion.Original);
            currentRaw = GetRawPropertyValue(dep, EntityVersion.Current);

            // Both present: the row changed from one code to another. If both are null, no branch
            // matches and nothing is added here.
            if (originalRaw != null && currentRaw != null)
            {
                // Each lookup scans the code list for a matching InternalId. FirstOrDefault yields
                // null for an unknown id, and that skips logging.
                originalObject = BaseCodeTable.GetCodes<AttendanceType>(manager).Where(def => def.InternalId.Equals(originalRaw)).FirstOrDefault();
                currentObject = BaseCodeTable.GetCodes<AttendanceType>(manager).Where(def => def.InternalId.Equals(currentRaw)).FirstOrDefault();

                if (originalObject != null && currentObject != null)
                {
                    // Equals is a case-sensitive ordinal comparison. For example, original
                    // "Online" and current "Classroom" add a detail Online to Classroom, while two
                    // equal names or either name empty add nothing.
                    if (!string.IsNullOrEmpty(currentObject.Name) && !string.IsNullOrEmpty(originalObject.Name) && !currentObject.Name.Equals(originalObject.Name))
                    {
                        // The caller's action is reused when one is given. Otherwise one is
                        // created, so each call contributes at most one action.
                        if (auAct == null)
                        {
                            AuditTrailLogger logger = new AuditTrailLogger(em);
                            auAct = logger.LogAction(actionCategory, action, this, this.TrainingVersion, this.TrainingVersion.Training, user.Name, dateTimeStamp);
                        }
                        auAct.AddDetail(em, PathFor(r => r.AttendanceType), originalObject.Name, currentObject.Name);
                    }
                }
            }
            else if (originalRaw == null && currentRaw != null)
            {
                // Only a current value exists: the detail records the raw null as the old value
                // and the new code's name as the new value.
                currentObject = BaseCodeTable.GetCodes<AttendanceType>(manager).Where(def => def.InternalId.Equals(currentRaw)).FirstOrDefault();
                if (currentObject != null)
                {
                    if (!string.IsNullOrEmpty(currentObject.Name))
                    {
                        if (auAct == null)
                        {
                            AuditTrailLogger logger = new AuditTrailLogger(em);
                            auAct = logger.LogAction(actionCategory, action, this, this.TrainingVersion, this.TrainingVersion.Training, user.Name, dateTimeStamp);
                        }
                        // The old value is passed as the raw null rather than a name.
                        auAct.AddDetail(em, PathFor(r => r.AttendanceType), originalRaw, currentObject.Name);
                    }
                }
            }
            else if (originalRaw != null && currentRaw == null)
            {
                // Only an original value exists: the detail records the old name and a null new
                // value.
                originalObject = BaseCodeTable.GetCodes<AttendanceType>(manager).Where(def => def.InternalId.Equals(originalRaw)).FirstOrDefault();
                if (originalObject != null)
                {
                    if (!string.IsNullOrEmpty(originalObject.Name))
                    {
                        if (auAct == null)
                        {
                            AuditTrailLogger logger = new AuditTrailLogger(em);
                            auAct = logger.LogAction(actionCategory, action, this, this.TrainingVersion,this.TrainingVersion.Training, user.Name, dateTimeStamp);
                        }
                        // The new value is passed as the raw null rather than a name.
                        auAct.AddDetail(em, PathFor(r => r.AttendanceType), originalObject.Name, currentRaw);
                    }
                }
            }
            // Passes the action on, still null if nothing was found, so the base method works on
            // the same action. Its return value becomes this method's result.
            return base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAct);

        }


        #region Property Metadata

        /// <summary>
        /// PropertyMetadata provides You with a convenient lookup service for retrieving DataProperty
        /// and Property information. It also provides names for all Data and Navigation Properties and
        /// descriptions for Data Properties that are defined on this EntityType.
        /// </summary>
        public class PropertyMetadata {

            /// <summary>
            /// Static descriptors shared by every instance. The accessors above delegate to them,
            /// and OnLogDataEdited passes the AttendanceTypeId descriptor to GetRawPropertyValue to
            /// read both versions.
            /// </summary>
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, System.Guid> InternalId = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, System.Guid> TrainingVersionId = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, System.Guid>("TrainingVersionId", false, false, ConcurrencyStrategy.None, false, "TrainingVersion", true);
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, System.Guid> AttendanceTypeId = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, System.Guid>("AttendanceTypeId", false, false, ConcurrencyStrategy.None, false, "AttendanceType", true);
            /// <summary>
            /// The only descriptor given the AutoIncrement concurrency strategy, matching the
            /// attribute on RowVersion.
            /// </summary>
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, int> RowVersion = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, int> Status = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, String> CreatedBy = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, DateTime?> CreatedOn = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, String> LastModifiedBy = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, DateTime?> LastModifiedOn = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, String> CreatedByEmployee = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<RelTrainingVersionAttendanceType, String> LastModifiedByEmployee = 
                new DataEntityProperty<RelTrainingVersionAttendanceType, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// Navigation descriptors, each bound to a named foreign key relationship and queried
            /// toward the related end.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelTrainingVersionAttendanceType, BaseCodeTable> AttendanceType = 
                new NavigationScalarEntityProperty<RelTrainingVersionAttendanceType, BaseCodeTable>("AttendanceType", true, "FK_RelTrainingVersionAttendanceType_AttendanceTypes", QueryDirection.ToRole2, true);
            public static readonly NavigationScalarEntityProperty<RelTrainingVersionAttendanceType, TrainingVersion> TrainingVersion = 
                new NavigationScalarEntityProperty<RelTrainingVersionAttendanceType, TrainingVersion>("TrainingVersion", true, "FK_RelTrainingVersionAttendanceType_TrainingVersions", QueryDirection.ToRole2, true);
        }

        /// <summary>
        /// EntityPropertyNames provides You with a convenient way of defining Linq to
        /// Entities queries that refer to the properties of this entity.  For example:
        /// <code>var query = TestEntities.Employees.Where(EntityPropertyNames.Employee.LastName,
        /// FilterQueryOp.Equals, "Smith");</code>
        /// </summary>
        public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
            /// <summary>
            /// String constants that match the property names exactly, for building string-based
            /// queries. The new modifier hides any base member with the same name.
            /// </summary>
            public new const String InternalId = "InternalId";
            public new const String TrainingVersionId = "TrainingVersionId";
            public new const String AttendanceTypeId = "AttendanceTypeId";
            public new const String RowVersion = "RowVersion";
            public new const String Status = "Status";
            public new const String CreatedBy = "CreatedBy";
            public new const String CreatedOn = "CreatedOn";
            public new const String LastModifiedBy = "LastModifiedBy";
            public new const String LastModifiedOn = "LastModifiedOn";
            public new const String CreatedByEmployee = "CreatedByEmployee";
            public new const String LastModifiedByEmployee = "LastModifiedByEmployee";

            /// <summary>
            /// Navigation names live in the same constant set, so a query can refer to
            /// AttendanceType or TrainingVersion by name.
            /// </summary>
            public new const String AttendanceType = "AttendanceType";
            public new const String TrainingVersion = "TrainingVersion";
        }

        #endregion // Property Metadata
    }
}
#pragma warning restore 1591
