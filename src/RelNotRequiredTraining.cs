/*
 * Stores one link between an Employee and a Training, and each link marks that training as not
 * required for that employee. Every mapped property reads and writes its value through a static
 * descriptor in the nested PropertyMetadata class, so no field on the instance holds the value.
 * Create builds, keys and attaches a new link. The IPermissable members grant access from command
 * and containment permissions checked against the employee's organisation, which GetRootContainer
 * returns. Removal is a soft delete that sets Status to Deleted. OnLogAction logs a new link as
 * the training being disabled and a soft-deleted link as it being enabled again, then writes an
 * audit detail and a queued message.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using DomainModel.Security;
using DomainModelAuditTrail;
using DordaDor.Core;
using DordaDor.Core.Permission;
using DomainModel.Commands;
using DordaDor.Security;
#pragma warning disable 1591

namespace DomainModel {
    /// <summary>
    /// Strongly typed entity
    /// </summary>
    [DataContract(IsReference = true), DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.RelNotRequiredTrainings")]
    public class RelNotRequiredTraining : BaseEntity, IPermissable {

        /// <summary>Returns a dynamic path using the specified expression.</summary>
        /// <param name="expr">A LINQ lambda expression which references a property of RelNotRequiredTraining. Ex: 'ret => ret.Property1.SubProperty'.</param>
        /// <returns>A string containing the full path.</returns>
        public static string PathFor(Expression<Func<RelNotRequiredTraining, Object>> expr) { 
          // PropertyPath.For turns the lambda into a property path string, so callers such as
          // AddLogDetail can name a property without a hard-coded literal.
          return PropertyPath.For(expr); 
        } 
        #region Entity Properties
        /// <summary>
        ///  Mapped InternalId property.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelNotRequiredTraining_InternalId"), Key(), Display(Name = "InternalId", AutoGenerateField = true), Bindable(true, BindingDirection.TwoWay), Editable(true)]
        public System.Guid InternalId {
            // Key of the entity; Create fills it with a new Guid before the entity is added to the
            // manager.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped EmployeeId property.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelNotRequiredTraining_EmployeeId"), Display(Name = "EmployeeId", AutoGenerateField = false), Bindable(false), Editable(true)]
        public System.Guid EmployeeId {
            // Foreign key behind the Employee navigation, because its metadata descriptor names
            // "Employee" as the related property; assigning Employee in Create is how it gets its
            // value.
            get { return PropertyMetadata.EmployeeId.GetValue(this); }
            set { PropertyMetadata.EmployeeId.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped TrainingId property.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelNotRequiredTraining_TrainingId"), Display(Name = "TrainingId", AutoGenerateField = false), Bindable(false), Editable(true)]
        public System.Guid TrainingId {
            // Foreign key behind the Training navigation, because its descriptor names "Training"
            // as the related property.
            get { return PropertyMetadata.TrainingId.GetValue(this); }
            set { PropertyMetadata.TrainingId.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped RowVersion property.
        /// </summary>
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement), DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelNotRequiredTraining_RowVersion"), Display(Name = "RowVersion", AutoGenerateField = true), Bindable(true, BindingDirection.TwoWay), Editable(true)]
        public Int32 RowVersion {
            // Marked with ConcurrencyStrategy.AutoIncrement in both the attribute and its
            // descriptor, so the framework uses this counter as the concurrency column for the
            // row.
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped Status property.
        /// </summary>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "RelNotRequiredTraining_Status"), Display(Name = "Status", AutoGenerateField = true), Bindable(true, BindingDirection.TwoWay), Editable(true)]
        public Int32 Status {
            // Holds a BaseEntity.EntityStatus value stored as an int: Create writes Active, Delete
            // writes Deleted, and GetEntityStatus casts it back.
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped CreatedBy property.
        /// </summary>
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelNotRequiredTraining_CreatedBy"), Display(Name = "CreatedBy", AutoGenerateField = true), Bindable(true, BindingDirection.TwoWay), Editable(true)]
        public String CreatedBy {
            // Optional audit text limited to 150 characters by its verifier; nothing in this class
            // assigns it or the other Created/LastModified fields.
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped CreatedOn property.
        /// </summary>
        [DataMember]
        [Display(Name = "CreatedOn", AutoGenerateField = true), Bindable(true, BindingDirection.TwoWay), Editable(true)]
        public System.Nullable<System.DateTime> CreatedOn {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped LastModifiedBy property.
        /// </summary>
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelNotRequiredTraining_LastModifiedBy"), Display(Name = "LastModifiedBy", AutoGenerateField = true), Bindable(true, BindingDirection.TwoWay), Editable(true)]
        public String LastModifiedBy {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped LastModifiedOn property.
        /// </summary>
        [DataMember]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true), Bindable(true, BindingDirection.TwoWay), Editable(true)]
        public System.Nullable<System.DateTime> LastModifiedOn {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped CreatedByEmployee property.
        /// </summary>
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelNotRequiredTraining_CreatedByEmployee"), Display(Name = "CreatedByEmployee", AutoGenerateField = true), Bindable(true, BindingDirection.TwoWay), Editable(true)]
        public String CreatedByEmployee {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped LastModifiedByEmployee property.
        /// </summary>
        [DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "RelNotRequiredTraining_LastModifiedByEmployee"), Display(Name = "LastModifiedByEmployee", AutoGenerateField = true), Bindable(true, BindingDirection.TwoWay), Editable(true)]
        public String LastModifiedByEmployee {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped Employee property.
        /// </summary>
        [DataMember]
        [Display(Name = "Employee", AutoGenerateField = false), Bindable(false)]
        public Employee Employee {
            // Navigation through the association named FK_RelNotRequiredTraining_Employees;
            // GetRootContainer, ToString and OnLogAction all read it, so it must be set for
            // permission checks and logging to work.
            get { return PropertyMetadata.Employee.GetValue(this); }
            set { PropertyMetadata.Employee.SetValue(this, value); }
        }

        /// <summary>
        ///  Mapped Training property.
        /// </summary>
        [DataMember]
        [Display(Name = "Training", AutoGenerateField = false), Bindable(false)]
        public Training Training {
            // Navigation through FK_RelNotRequiredTraining_Trainings; AddLogDetail falls back to
            // the original TrainingId when this yields a null entity.
            get { return PropertyMetadata.Training.GetValue(this); }
            set { PropertyMetadata.Training.SetValue(this, value); }
        }

        #endregion

        #region Custom Query support

        /// <summary>
        /// Available Query property values
        /// </summary>
        public class PropertyMetadata {
            /// <summary>
            ///  InternalId property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, System.Guid> InternalId = new DataEntityProperty<RelNotRequiredTraining, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            ///  EmployeeId property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, System.Guid> EmployeeId = new DataEntityProperty<RelNotRequiredTraining, System.Guid>("EmployeeId", false, false, ConcurrencyStrategy.None, false, "Employee", true);

            /// <summary>
            ///  TrainingId property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, System.Guid> TrainingId = new DataEntityProperty<RelNotRequiredTraining, System.Guid>("TrainingId", false, false, ConcurrencyStrategy.None, false, "Training", true);

            /// <summary>
            ///  RowVersion property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, Int32> RowVersion = new DataEntityProperty<RelNotRequiredTraining, Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);

            /// <summary>
            ///  Status property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, Int32> Status = new DataEntityProperty<RelNotRequiredTraining, Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            ///  CreatedBy property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, String> CreatedBy = new DataEntityProperty<RelNotRequiredTraining, String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            ///  CreatedOn property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, System.Nullable<System.DateTime>> CreatedOn = new DataEntityProperty<RelNotRequiredTraining, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            ///  LastModifiedBy property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, String> LastModifiedBy = new DataEntityProperty<RelNotRequiredTraining, String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            ///  LastModifiedOn property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, System.Nullable<System.DateTime>> LastModifiedOn = new DataEntityProperty<RelNotRequiredTraining, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            ///  CreatedByEmployee property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, String> CreatedByEmployee = new DataEntityProperty<RelNotRequiredTraining, String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            ///  LastModifiedByEmployee property path.
            /// </summary>
            public static readonly DataEntityProperty<RelNotRequiredTraining, String> LastModifiedByEmployee = new DataEntityProperty<RelNotRequiredTraining, String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            ///  Employee property path.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelNotRequiredTraining, Employee> Employee = new NavigationScalarEntityProperty<RelNotRequiredTraining, Employee>("Employee", true, "FK_RelNotRequiredTraining_Employees", QueryDirection.ToRole2, true);

            /// <summary>
            ///  Training property path.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<RelNotRequiredTraining, Training> Training = new NavigationScalarEntityProperty<RelNotRequiredTraining, Training>("Training", true, "FK_RelNotRequiredTraining_Trainings", QueryDirection.ToRole2, true);
        }

        /// <summary>
        /// Property names
        /// </summary>
        public new class EntityPropertyNames : Entity.EntityPropertyNames {
            /// <summary>
            /// The new modifier hides the base Entity.EntityPropertyNames, and each constant
            /// repeats the name string given to the matching PropertyMetadata descriptor, so the
            /// two must change together.
            /// </summary>
            public const string InternalId = "InternalId";
            public const string EmployeeId = "EmployeeId";
            public const string TrainingId = "TrainingId";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public const string Employee = "Employee";
            public const string Training = "Training";
        }

        #endregion


        #region Create Methods
        /// <summary>
        ///  Create a new RelNotRequiredTraining entity.
        /// </summary>
        public static RelNotRequiredTraining Create(EntityManager manager, Employee employee, Training training) {
            // The order of steps matters: the entity is created by the manager, gets its key and
            // associations, and only then is attached at the end.
            var entity = manager.CreateEntity<RelNotRequiredTraining>();
            entity.InternalId = System.Guid.NewGuid();
            // Mandatory associations.
            entity.Employee = ResolveEntity<DomainModel.Employee>(employee, manager);
            // Training is resolved against the same manager as Employee on the line above before
            // it is assigned; both associations are mandatory because the permission and logging
            // code dereference them.
            entity.Training = ResolveEntity<DomainModel.Training>(training, manager);
            // Status Active is the initial status of a new exemption. OnLogAction treats the row as
            // removed only once Status equals Deleted.
            entity.Status = (int)BaseEntity.EntityStatus.Active;
            // Attaching comes last, so the entity enters the manager already keyed, linked and
            // Active; on save it is in the Added state, which OnLogAction logs as
            // RequiredTrainingDisabled.
            entity.EntityAspect.AddToManager();
            return entity;
        }
        #endregion

        #region IPermissable


        /// <summary>
        /// Grants read access only through the ManageEmployeeRequiredTraining command with
        /// RequireAccess, checked against the employee's organisation; containment permissions play
        /// no part here.
        /// </summary>
        public bool CanAccess() {
            AppUser user = AppUser.GetCurrentUser(base.EntityAspect.EntityManager);
            BaseEntity rootContainer = GetRootContainer();
            AppSecurityPrincipal securityPrincipal = user.GetSecurityPrincipal();
            // Check user command
            bool manageEmployeeRequiredTrainingCommand = securityPrincipal.HasCommandPermission(rootContainer, DomainModel.Commands.ManageEmployeeRequiredTraining.CommandID, CommandPermission.RequireAccess);
            if (manageEmployeeRequiredTrainingCommand) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Two gates, in order: the user needs at least one of delete, edit or save containment on
        /// the organisation, and only then is the command checked with RequireChanges. Example:
        /// EditAccess without RequireChanges gives false, and with no containment permission the
        /// command is never checked.
        /// </summary>
        public bool CanSaveChanges() {
            AppUser user = AppUser.GetCurrentUser(base.EntityAspect.EntityManager);
            BaseEntity rootContainer = GetRootContainer();
            AppSecurityPrincipal securityPrincipal = user.GetSecurityPrincipal();
            // Check user containment
            bool hasDeleteAccess = securityPrincipal.HasContainmentPermission(rootContainer, ContainmentPermission.DeleteAccess);
            bool hasEditAccess = securityPrincipal.HasContainmentPermission(rootContainer, ContainmentPermission.EditAccess);
            bool hasSaveAccess = securityPrincipal.HasContainmentPermission(rootContainer, ContainmentPermission.SaveAccess);
            if (hasDeleteAccess || hasEditAccess || hasSaveAccess) {
                bool manageEmployeeRequiredTrainingCommand = securityPrincipal.HasCommandPermission(rootContainer, DomainModel.Commands.ManageEmployeeRequiredTraining.CommandID, CommandPermission.RequireChanges);
                if (manageEmployeeRequiredTrainingCommand) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Containment is always visible for this entity type, so no permission is checked.
        /// </summary>
        public bool CanViewContainment() {
            return true;
        }

        /// <summary>
        /// No per-entity permission object exists for these links, so callers get null.
        /// </summary>
        public AppUserPermission GetPermissionFor(AppUser user) {
            return null;
        }

        /// <summary>
        /// Looks up command permissions by this entity's InternalId through the entity's own
        /// manager.
        /// </summary>
        public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user) {
            return AppUserPermission.GetCommandPermissionsFor(base.EntityAspect.EntityManager, user, this.InternalId);
        }

        /// <summary>
        /// Hook required by IPermissable; this entity does nothing when a permission is added.
        /// </summary>
        public void OnAddEntityPermission(AppUser user, AppUserPermission aup) {
        }

        /// <summary>
        /// Creation hook required by IPermissable; it is empty here.
        /// </summary>
        public void OnCreateEntity() {
        }
        /// <summary>
        /// Every permission check is scoped to the organisation reached through the employee's
        /// organisation-person view; with no Employee set, this dereference fails.
        /// </summary>
        public BaseEntity GetRootContainer() {
            return this.Employee.AsOrganisationPerson.Organisation;
        }

        /// <summary>
        /// Builds text such as "RelNotRequiredTraining: &lt;person&gt;, &lt;training&gt;" from the
        /// runtime type name, the employee's organisation-person view and the training; OnLogAction
        /// sends this text in its queued messages.
        /// </summary>
        public override String ToString() {
            String result = String.Format("{0}: {1}, {2}", base.GetType().Name, this.Employee.AsOrganisationPerson, this.Training);
            return result;
        }
        #endregion



        #region EntityStatus
        /// <summary>
        /// Plain cast of the stored int, so a number outside the enum still yields an enum value
        /// rather than an error.
        /// </summary>
        public override BaseEntity.EntityStatus GetEntityStatus() {
            EntityStatus status = (EntityStatus)Status;
            return status;
        }


        /// <summary>
        /// Soft delete: the row stays in place and only its Status changes, so on save the entity
        /// is Modified rather than Deleted, which is the case OnLogAction logs.
        /// </summary>
        protected override void Delete() {
            Status = (int)BaseEntity.EntityStatus.Deleted;
        }
        #endregion  //EntityStatus


        #region Logging
        /// <summary>
        /// Logs based on the entity's state when the save happens. A new link means the requirement
        /// was switched off, and a soft-deleted link means it was switched back on; each case
        /// writes an audit action, adds details and enqueues a message with the matching type
        /// string.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {
            EntityState state = this.EntityAspect.EntityState;
            switch (state) {
                // A new link is recorded as RequiredTrainingDisabled, with Training and Employee
                // as the related objects.
                case EntityState.Added:
                    AuditTrailLogger atlAdd = new AuditTrailLogger(em);
                    auAction auActAdd = atlAdd.LogAction(AuditActionCategoryID.Employee, AuditActionID.RequiredTrainingDisabled, this, this.Training, this.Employee, user.Name, dateTimeStamp);
                    this.AddLogDetail(em, auActAdd);
                    this.EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, base.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.RequiredTrainingDisabled")); ;
                    break;
                // Only a modification that leaves Status at Deleted is logged, as
                // RequiredTrainingEnabled; any other edit to an existing link logs nothing.
                case EntityState.Modified:
                    if (GetEntityStatus() == BaseEntity.EntityStatus.Deleted) {
                        AuditTrailLogger atlModi = new AuditTrailLogger(em);
                        auAction auActModi = atlModi.LogAction(AuditActionCategoryID.Employee, AuditActionID.RequiredTrainingEnabled, this, this.Training, this.Employee, user.Name, dateTimeStamp);
                        this.AddLogDetail(em, auActModi);
                        this.EnqueueMessageNRtDW(new DordaDor.Core.MessageQueue.BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, base.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.RequiredTrainingEnabled")); ;
                    }
                    break;
                // A hard delete is rejected outright, because removal is expected to go through
                // the Status-based Delete.
                case EntityState.Deleted:
                    throw new System.NotSupportedException();
                // Any other state, such as Unchanged, leaves the audit trail and message queue
                // untouched.
                default:
                    return;
            }
        }

        /// <summary>
        /// Adds the training id and, when one is set, the training's version in use as details of
        /// the given audit action.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct) {
            Training training = this.Training;
            // When the navigation yields a null entity, the training is found again from the
            // original TrainingId value and resolved by Guid through the entity's manager.
            if (IsNullEntity(training)) { // entity was deleted or is loaded as new from db
                object o = this.GetRawPropertyValue(RelEmployeeTraining.PropertyMetadata.TrainingId, EntityVersion.Original);
                // The type check covers both a null value and a stored value that is not a Guid;
                // in either case the null training entity is kept.
                if (o != null && o is System.Guid) {
                    training = ResolveEntityByGuid<Training>((System.Guid)o, this.EntityAspect.EntityManager);
                }
            }
            // The detail records no old value and the training id as the new value, under the path
            // built from the Training.ID lambda.
            auAct.AddDetail(em, RelEmployeeTraining.PathFor(ret => ret.Training.ID), null, training.ID);
            TrainingVersion tVersion = training.VersionInUse;
            // Version detail is added only when the training has a version in use; the value is
            // the title and version formatted through the LiLTVersion01 resource string.
            if (!IsNullEntity(tVersion)) {
                auAct.AddDetail(em, TrainingVersion.PathFor(v => v.Version), null, String.Format(DomainModel.Resources.Common.LiLTVersion01, tVersion.Title, tVersion.Version));
            }
        }
        #endregion  //Logging


    }
}
