/*
 * An IdeaBlade DevForce entity that stores one permission grant for an application user on a
 * target entity, optionally narrowed to a command, with integer access-control values. Every
 * property reads and writes through a static descriptor in the nested PropertyMetadata class, so
 * the entity aspect tracks current and original values. The Create overloads build a permission
 * and attach it to a manager, and Commit saves batches through a helper. On save, BeforeSave first
 * checks the rules that tie the training-command permits together, then runs an update or delete
 * message. Deletion only flips Status, and OnLogAction turns the entity state into audit-trail
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using DordaDor.Core.Permission;
using DordaDor.SkillCon;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Security;
using DomainModelAuditTrail;
using DomainModelControlledDocuments;
using DomainModel.Resources;
using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel
{
	/// <summary>
	/// The attributes bind the class to the AppUserPermissions entity set under the
	/// DataModelSkillConContext data source key. DataContract with IsReference=true keeps object
	/// references when serialized, so the permission-to-user graph can round-trip.
	/// </summary>
	[DefaultEntitySetName("DataModelSkillConContext.AppUserPermissions"),
	DataContract(IsReference=true),
	DataSourceKeyName("DataModelSkillConContext")
	]
	public class AppUserPermission : BaseEntity
	{
		/// <summary>
		/// Returns the property path to the specified property.
		/// </summary>
		/// <param name="expr">A property expression, for example  p => p.EntityType </param>
		public static string PathFor(System.Linq.Expressions.Expression<Func<AppUserPermission, object>> expr) {
			// PropertyPath.For turns the lambda into the property path string, so callers avoid
			// hard-coded names that would drift on a rename.
			return IdeaBlade.Core.PropertyPath.For<AppUserPermission>(expr);
		}

		#region Mapped EntityProperties

		/// <summary>
		/// Primary key; every Create overload fills it with Guid.NewGuid(), so a new row gets its
		/// key before it reaches the manager.
		/// </summary>
		[
			Editable(true),
			Display(AutoGenerateField = true, Name="InternalId"),
			RequiredValueVerifier(ErrorMessageResourceName = "AppUserPermission_InternalId"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay),
			Key
		]
		public System.Guid InternalId {
			get {
				// Values go through the PropertyMetadata descriptor rather than a backing field,
				// which is what lets GetRawPropertyValue later read the Original and Current
				// versions.
				return PropertyMetadata.InternalId.GetValue(this);
			}

			set {
				PropertyMetadata.InternalId.SetValue(this, value);
			}
		}

		/// <summary>
		/// Foreign key to the owning user; its descriptor names "AppUser" as the related
		/// navigation, and the Create overloads set that navigation rather than this id.
		/// </summary>
		[
			Editable(true),
			Display(AutoGenerateField = false, Name="AppUserId"),
			DataMember,
			Bindable(false)
		]
		public System.Guid? AppUserId {
			get {
				return PropertyMetadata.AppUserId.GetValue(this);
			}

			set {
				PropertyMetadata.AppUserId.SetValue(this, value);
			}
		}

		/// <summary>
		/// The target of the grant. ValidateCommandAccessControl resolves it as an Organisation for
		/// error text, and when it is null BeforeSave sends no message.
		/// </summary>
		[
			Editable(true),
			Display(AutoGenerateField = true, Name="EntityId"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public System.Guid? EntityId {
			get {
				return PropertyMetadata.EntityId.GetValue(this);
			}

			set {
				PropertyMetadata.EntityId.SetValue(this, value);
			}
		}

		/// <summary>
		/// Optional, at most 150 characters under the StringLengthVerifier.
		/// </summary>
		[
			Editable(true),
			Display(AutoGenerateField = true, Name="EntityType"),
			StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "AppUserPermission_EntityType"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public string EntityType {
			get {
				return PropertyMetadata.EntityType.GetValue(this);
			}

			set {
				PropertyMetadata.EntityType.SetValue(this, value);
			}
		}

		/// <summary>
		/// When set together with EntityId, the row counts as a command permit and
		/// ValidateCommandAccessControl applies its training rules to it.
		/// </summary>
		[
			Editable(true),
			Display(AutoGenerateField = true, Name="CommandId"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public System.Guid? CommandId {
			get {
				return PropertyMetadata.CommandId.GetValue(this);
			}

			set {
				PropertyMetadata.CommandId.SetValue(this, value);
			}
		}

		/// <summary>
		/// BeforeSave builds a notification message only when this has a value, so permits created
		/// by the command overload of Create produce none.
		/// </summary>
		[
			Editable(true),
			Display(AutoGenerateField = true, Name="EntityAccessControl"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public System.Int32? EntityAccessControl {
			get {
				return PropertyMetadata.EntityAccessControl.GetValue(this);
			}

			set {
				PropertyMetadata.EntityAccessControl.SetValue(this, value);
			}
		}

		[
			Editable(true),
			Display(AutoGenerateField = true, Name="ContainmentAccessControl"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public System.Int32? ContainmentAccessControl {
			get {
				return PropertyMetadata.ContainmentAccessControl.GetValue(this);
			}

			set {
				PropertyMetadata.ContainmentAccessControl.SetValue(this, value);
			}
		}

		/// <summary>
		/// Tested through AccessControlCommand.HasAccess against CommandPermission flags during
		/// validation.
		/// </summary>
		[
			Editable(true),
			Display(AutoGenerateField = true, Name="CommandAccessControl"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public System.Int32? CommandAccessControl {
			get {
				return PropertyMetadata.CommandAccessControl.GetValue(this);
			}

			set {
				PropertyMetadata.CommandAccessControl.SetValue(this, value);
			}
		}

		/// <summary>
		/// Marked with the AutoIncrement concurrency strategy, so the framework uses it for
		/// optimistic concurrency on save.
		/// </summary>
		[
			Editable(true),
			Display(AutoGenerateField = true, Name="RowVersion"),
			RequiredValueVerifier(ErrorMessageResourceName = "AppUserPermission_RowVersion"),
			ConcurrencyStrategyAttribute(ConcurrencyStrategy.AutoIncrement),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public System.Int32 RowVersion {
			get {
				return PropertyMetadata.RowVersion.GetValue(this);
			}

			set {
				PropertyMetadata.RowVersion.SetValue(this, value);
			}
		}

		/// <summary>
		/// Holds an EntityStatus value cast to int. Create sets Active, Delete sets Deleted, and
		/// both query helpers return only Active rows.
		/// </summary>
		[
			Editable(true),
			Display(AutoGenerateField = true, Name="Status"),
			RequiredValueVerifier(ErrorMessageResourceName = "AppUserPermission_Status"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public System.Int32 Status {
			get {
				return PropertyMetadata.Status.GetValue(this);
			}

			set {
				PropertyMetadata.Status.SetValue(this, value);
			}
		}

		[
			Editable(true),
			Display(AutoGenerateField = true, Name="CreatedBy"),
			StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "AppUserPermission_CreatedBy"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public string CreatedBy {
			get {
				return PropertyMetadata.CreatedBy.GetValue(this);
			}

			set {
				PropertyMetadata.CreatedBy.SetValue(this, value);
			}
		}

		[
			Editable(true),
			Display(AutoGenerateField = true, Name="CreatedOn"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public System.DateTime? CreatedOn {
			get {
				return PropertyMetadata.CreatedOn.GetValue(this);
			}

			set {
				PropertyMetadata.CreatedOn.SetValue(this, value);
			}
		}

		[
			Editable(true),
			Display(AutoGenerateField = true, Name="LastModifiedBy"),
			StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "AppUserPermission_LastModifiedBy"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public string LastModifiedBy {
			get {
				return PropertyMetadata.LastModifiedBy.GetValue(this);
			}

			set {
				PropertyMetadata.LastModifiedBy.SetValue(this, value);
			}
		}

		[
			Editable(true),
			Display(AutoGenerateField = true, Name="LastModifiedOn"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public System.DateTime? LastModifiedOn {
			get {
				return PropertyMetadata.LastModifiedOn.GetValue(this);
			}

			set {
				PropertyMetadata.LastModifiedOn.SetValue(this, value);
			}
		}

		[
			Editable(true),
			Display(AutoGenerateField = true, Name="CreatedByEmployee"),
			StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "AppUserPermission_CreatedByEmployee"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public string CreatedByEmployee {
			get {
				return PropertyMetadata.CreatedByEmployee.GetValue(this);
			}

			set {
				PropertyMetadata.CreatedByEmployee.SetValue(this, value);
			}
		}

		[
			Editable(true),
			Display(AutoGenerateField = true, Name="LastModifiedByEmployee"),
			StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "AppUserPermission_LastModifiedByEmployee"),
			DataMember,
			Bindable(true, BindingDirection.TwoWay)
		]
		public string LastModifiedByEmployee {
			get {
				return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
			}

			set {
				PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
			}
		}

		/// <summary>
		/// Navigation to the owning user through FK_AppUserPermission_AppUser. Validation, logging
		/// and BeforeSave read its fields directly, so it must be set before a save.
		/// </summary>
		[
			DataMember,
			Bindable(false),
			Display(AutoGenerateField=false, Name="AppUser")
		]
		public DomainModel.AppUser AppUser {
			get {
				return PropertyMetadata.AppUser.GetValue(this);
			}

			set {
				PropertyMetadata.AppUser.SetValue(this, value);
			}
		}
		#endregion

		/// <summary>
		/// Public factory that sets only the key and the Active status; the caller fills in the
		/// user and the target. AddToManager puts it in the Added state, so the next save of the
		/// manager inserts it.
		/// </summary>
		public static AppUserPermission Create(EntityManager em) {
			var appUserPermission = em.CreateEntity<AppUserPermission>();
			appUserPermission.InternalId = Guid.NewGuid();
			appUserPermission.Status = (int)EntityStatus.Active;
			appUserPermission.EntityAspect.AddToManager();
			return appUserPermission;
		}

		/// <summary>
		/// Saves a list of permissions through AppHelperEntityManager.
		/// </summary>
		public static void Commit(EntityManager em, IList<AppUserPermission> fromList) {
			// Nothing to save for an empty list.
			if (fromList.FirstOrDefault() == null) { return; }

			// The list is cast to the base Entity type because the chunking helper takes plain
			// entities.
			var fromListEntities = fromList.Cast<Entity>().ToList();

			// Save in chunks of 100.
			AppHelperEntityManager helper = new AppHelperEntityManager(em);
			// The helper performs the split and the saves, with a chunk size of 100.
			helper.CommitInChunks(fromListEntities, 100);
		}

		/// <summary>
		/// Entity-level grant: sets EntityAccessControl only, leaving the containment and command
		/// fields null.
		/// </summary>
		internal static AppUserPermission Create(EntityManager manager, AppUser user, Guid entityId, string entityType, int entityAccessControl) {
			var userPermission = manager.CreateEntity<AppUserPermission>();
			userPermission.InternalId = Guid.NewGuid();
			// ResolveEntity gets the user as known to this manager, so the relation links entities
			// held by the same manager.
			userPermission.AppUser = BaseEntity.ResolveEntity(user, manager);
			userPermission.EntityId = entityId;
			userPermission.EntityType = entityType;
			userPermission.EntityAccessControl = entityAccessControl;
			userPermission.Status = (int)EntityStatus.Active;
			userPermission.EntityAspect.AddToManager();
			return userPermission;
		}

		/// <summary>
		/// Same as the entity-level overload, but also sets ContainmentAccessControl, which chooses
		/// the richer UserPermissionUpdated overload in BeforeSave.
		/// </summary>
		internal static AppUserPermission Create(EntityManager manager, AppUser user, Guid entityId, string entityType, int entityAccessControl, int containmentAccessControl) {
			var userPermission = manager.CreateEntity<AppUserPermission>();
			userPermission.InternalId = Guid.NewGuid();
			userPermission.AppUser = BaseEntity.ResolveEntity(user, manager);
			userPermission.EntityId = entityId;
			userPermission.EntityType = entityType;
			userPermission.EntityAccessControl = entityAccessControl;
			userPermission.ContainmentAccessControl = containmentAccessControl;
			userPermission.Status = (int)EntityStatus.Active;
			userPermission.EntityAspect.AddToManager();
			return userPermission;
		}

		/// <summary>
		/// Command-level grant: sets CommandId and CommandAccessControl and leaves
		/// EntityAccessControl null, so BeforeSave validates it but sends no message for it.
		/// </summary>
		internal static AppUserPermission Create(EntityManager manager, AppUser user, Guid entityId, string entityType, Guid commandId, int commandAccessControl) {
			var userPermission = manager.CreateEntity<AppUserPermission>();
			userPermission.InternalId = Guid.NewGuid();
			userPermission.AppUser = BaseEntity.ResolveEntity(user, manager);
			userPermission.EntityId = entityId;
			userPermission.EntityType = entityType;
			userPermission.CommandId = commandId;
			userPermission.CommandAccessControl = commandAccessControl;
			userPermission.Status = (int)EntityStatus.Active;
			userPermission.EntityAspect.AddToManager();
			return userPermission;
		}

		#region Helpers

		/// <summary>
		/// Returns false, with the out parameter holding the error, only when one of the two
		/// training-permit rules fails; every other path returns true with a null exception.
		/// </summary>
		public bool ValidateCommandAccessControl(out ValidationException validationException) {
			validationException = null;

			var permit = this;
			var user = permit.AppUser;

			// System Admins have full access.
			if (user.IsSysAdmin) { return true; }

			// This is not a command permit, bail.
			if (!permit.EntityId.HasValue) { return true; }
			// Without both a target and a command there is nothing to cross-check.
			if (!permit.CommandId.HasValue) { return true; }

			// Only Training Commands
			if (permit.CommandId.Equals(Commands.ManageEmployeeRequiredTraining.CommandID) ||
				permit.CommandId.Equals(Commands.ManageEmployeeDueTraining.CommandID) ||
				permit.CommandId.Equals(Commands.ManageEmployeeCurriculum.CommandID)) {

				// Gathers, from the user's in-memory permission collection, every permit on the
				// same target that has a command and a command access value. This permit is
				// included if it is already in that collection. Status is not part of the filter.
				var permits = user.AppUserPermissions.Where(p => p.AppUser.InternalId.Equals(user.InternalId)).Where(p => p.EntityId.HasValue && p.EntityId.Value.Equals(permit.EntityId.Value)).Where(p => p.CommandId.HasValue).Where(p => p.CommandAccessControl.HasValue).ToList();
				// When several permits share a command id, FirstOrDefault takes the first one in
				// collection order.
				var requiredPermit = permits.FirstOrDefault(p => p.CommandId.Equals(Commands.ManageEmployeeRequiredTraining.CommandID));
				var dueTrainingPermit = permits.FirstOrDefault(p => p.CommandId.Equals(Commands.ManageEmployeeDueTraining.CommandID));
				var curriculumPermit = permits.FirstOrDefault(p => p.CommandId.Equals(Commands.ManageEmployeeCurriculum.CommandID));

				// If starting due training permissions, requires at least W required permissions.
				if (!IsNullEntity(dueTrainingPermit)) {
					if (dueTrainingPermit.CommandAccessControl.HasValue) {
						if (AccessControlCommand.HasAccess(dueTrainingPermit.CommandAccessControl.Value, CommandPermission.CanWriteIfExists)) {
							if (IsNullEntity(requiredPermit) || requiredPermit.CommandAccessControl.HasValue == false || !AccessControlCommand.HasAccess(requiredPermit.CommandAccessControl.Value, CommandPermission.CanWriteIfExists)) {
								// Invalid Access Control
								var org = BaseEntity.ResolveEntityByGuid<Organisation>(permit.EntityId.Value, this.EntityAspect.EntityManager);
								var sbError = new System.Text.StringBuilder();
								sbError.AppendFormat(ErrorMessages.SE_AppUser0HasInvalidPermissionAssignmentOnDepartment1, user.Name, org.FullPath);
								sbError.AppendLine();
								sbError.AppendLine(ErrorMessages.SE_PermissionDueTrainingRequiresSameOrHigherRequiredPermission);
								validationException = new ValidationException(sbError.ToString());
								return false;
							}
						}
					}
				}

				// If starting curriculum permission, requires at least CW required permissions.
				if (!IsNullEntity(curriculumPermit)) {
					if (curriculumPermit.CommandAccessControl.HasValue) {
						if (AccessControlCommand.HasAccess(curriculumPermit.CommandAccessControl.Value, CommandPermission.CanCreateIfExists | CommandPermission.CanWriteIfExists)) {
							// The required permit is tested with the same combined
							// create-and-write flags as the curriculum permit, so any of the three
							// failures (missing, no value, HasAccess false) rejects the
							// assignment.
							if (IsNullEntity(requiredPermit) || requiredPermit.CommandAccessControl.HasValue == false || AccessControlCommand.HasAccess(requiredPermit.CommandAccessControl.Value, CommandPermission.CanCreateIfExists | CommandPermission.CanWriteIfExists) == false) {
								// Invalid Access Control
								var org = BaseEntity.ResolveEntityByGuid<Organisation>(permit.EntityId.Value, this.EntityAspect.EntityManager);
								var sbError = new System.Text.StringBuilder();
								sbError.AppendFormat(ErrorMessages.SE_AppUser0HasInvalidPermissionAssignmentOnDepartment1, user.Name, org.FullPath);
								sbError.AppendLine();
								sbError.AppendLine(ErrorMessages.SE_PermissionCurriculumRequiresSameOrHigherRequiredPermission);
								validationException = new ValidationException(sbError.ToString());
								return false;
							}
						}
					}
				}

			}

			// Reached for commands other than the three training commands and for training permits
			// that satisfy both rules.
			return true;
		}

		/// <summary>
		/// Returns every Active permission of all users, using the query's default strategy.
		/// </summary>
		public static IList<AppUserPermission> GetAllPermissions(DomainModelEntityManager dm) {
			IList<AppUserPermission> permissions = dm.AppUserPermissions.Where(aup => aup.Status == (int)EntityStatus.Active).ToList();
			return permissions;
		}

		/// <summary>
		/// Returns an empty list, never null, for a null manager, a null entity user or an empty
		/// entity id. Otherwise it returns the user's Active command permits on that target.
		/// </summary>
		public static IList<AppUserPermission> GetCommandPermissionsFor(EntityManager em, AppUser user, System.Guid entityId) {
			IList<AppUserPermission> permissions = new List<AppUserPermission>();
			if (em == null || IsNullEntity(user)) { return permissions; }
			if (Guid.Empty.Equals(entityId)) { return permissions; }

			// DataSourceThenCache reads the data source first and then the local cache.
			permissions = em.GetQuery<AppUserPermission>()
				.With(QueryStrategy.DataSourceThenCache)
				.Where(p => p.AppUserId.Equals(user.InternalId))
				.Where(p => p.EntityId.HasValue && p.EntityId.Value.Equals(entityId))
				.Where(p => p.CommandId.HasValue && p.CommandAccessControl.HasValue)
				.Where(p => p.Status == (int)EntityStatus.Active)
				.ToList();

			return permissions;
		}


		/// <summary>
		/// Builds the text used as the description in BeforeSave messages. Example: EntityId g and
		/// EntityAccessControl 3, with nothing else set, gives the entity label, g, the
		/// entity-permission label and 3. Each part appears only when its value is present.
		/// </summary>
		public override string ToString() {
			string value = EntityId.HasValue ? ErrorMessages.STR_Entity + " " + EntityId.Value.ToString() : string.Empty;
			value += this.EntityAccessControl.HasValue ? " " + ErrorMessages.STR_EntityPermission + " " + EntityAccessControl.Value.ToString() : string.Empty;
			value += this.ContainmentAccessControl.HasValue ? " " + ErrorMessages.STR_ContainmentPermission + " " + ContainmentAccessControl.Value.ToString() : string.Empty;
			value += this.CommandId.HasValue ? ErrorMessages.STR_Command + " " + CommandId.Value.ToString() : string.Empty;
			value += this.CommandAccessControl.HasValue ? " " + ErrorMessages.STR_CommandPermission + " " + CommandAccessControl.Value.ToString() : string.Empty;
			return value;
		}

		#endregion

		#region Audit Trail

		/// <summary>
		/// Casts the stored int back to EntityStatus; no range check is made.
		/// </summary>
		public override EntityStatus GetEntityStatus() {
			var eStatus = (EntityStatus)this.Status;
			return eStatus;
		}

		/// <summary>
		/// Deletion is logical: the row stays, so the save is an update in the Modified state that
		/// OnLogAction and BeforeSave recognise by the Deleted status.
		/// </summary>
		protected override void Delete() {
			this.Status = (int)EntityStatus.Deleted;
		}

		/// <summary>
		/// Added rows log as created. Modified rows log as deleted when Status is Deleted and as
		/// edited otherwise. A physical delete throws NotSupportedException, and any other state
		/// logs nothing.
		/// </summary>
		protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {
			var entityState = base.EntityAspect.EntityState;
			switch (entityState) {
				case EntityState.Added:
					OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.UserPermission); break;
				case EntityState.Modified:
					if (this.GetEntityStatus() == EntityStatus.Deleted) {
						OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.UserPermission); break;
					} else {
						OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.UserPermission, null); break;
					}
				case EntityState.Deleted:
					throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Falls back to the class name when no category is given, and records the owning AppUser
		/// alongside the permission in the Created entry.
		/// </summary>
		protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory) {
			var type = this.GetType();
			actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;
			var action = AuditActionID.Created;
			var logger = new AuditTrailLogger(em);
			logger.LogAction(actionCategory, action, this, this.AppUser, null, user.Name, dateTimeStamp);
		}

		/// <summary>
		/// Adds nothing to the base edit logging.
		/// </summary>
		protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct) {
			return base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAct);
		}

		/// <summary>
		/// Mirrors OnLogDataAdded with the Deleted action id; it is reached from a Modified save
		/// whose Status is Deleted.
		/// </summary>
		protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory) {
			var type = this.GetType();
			actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;
			var action = AuditActionID.Deleted;
			var logger = new AuditTrailLogger(em);
			logger.LogAction(actionCategory, action, this, this.AppUser, null, user.Name, dateTimeStamp);
		}

		/// <summary>
		/// Compares the Original and Current versions of one Guid-typed property and logs a detail
		/// when they differ. The action record is created lazily on the first difference and
		/// returned through ref, so several properties can share one audit action.
		/// </summary>
		private void LogPermissionEdited(DomainModelAuditTrailEntityManager em, string userName, DateTime dateTimeStamp, string actionCategory, string action, DataEntityProperty entProp, string propertyName, ref auAction auAct) {
			// if the original value differs from the current value, log it
			object oCacheValue = null;
			object oCurrentValue = null;
			var cacheValue = Guid.Empty;
			var currentValue = Guid.Empty;
			var entityManager = base.EntityAspect.EntityManager;
			// Needs an attached entity, since original values come from the entity aspect.
			if (entityManager == null) { throw new SkillConException(ErrorMessages.PE_ExpectedEntityManager); }
			oCacheValue = GetRawPropertyValue(entProp, EntityVersion.Original);
			oCurrentValue = GetRawPropertyValue(entProp, EntityVersion.Current);
			if (oCacheValue != null && oCurrentValue != null) {
				cacheValue = (Guid)oCacheValue;
				currentValue = (Guid)oCurrentValue;
				// A change to or from Guid.Empty is not logged in this branch. Example: original
				// Guid.Empty and current g records nothing, while original g1 and current g2
				// records g1 to g2.
				if (cacheValue != Guid.Empty && currentValue != Guid.Empty && !currentValue.Equals(cacheValue)) {
					if (auAct == null) {
						var logger = new AuditTrailLogger(em);
						auAct = logger.LogAction(actionCategory, action, this, this.AppUser, null, userName, dateTimeStamp);
					}
					auAct.AddDetail(em, propertyName, cacheValue, currentValue);
				}
			} else {
				// Covers a null-to-value change (logged with a null old value) and a value-to-null
				// change (logged with a null new value). If both are null, nothing is logged.
				if (oCacheValue == null && oCurrentValue != null) {
					currentValue = (Guid)oCurrentValue;
					if (auAct == null) {
						var logger = new AuditTrailLogger(em);
						auAct = logger.LogAction(actionCategory, action, this, this.AppUser, null, userName, dateTimeStamp);
					}
					auAct.AddDetail(em, propertyName, null, currentValue);
				} else if (oCacheValue != null && oCurrentValue == null) {
					cacheValue = (Guid)oCacheValue;
					if (auAct == null) {
						var logger = new AuditTrailLogger(em);
						auAct = logger.LogAction(actionCategory, action, this, this.AppUser, null, userName, dateTimeStamp);
					}
					auAct.AddDetail(em, propertyName, cacheValue, null);
				}
			}
		}

		#endregion

		#region Overrides

		protected override void BeforeSave() {
			System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));
			// Validate the command access control when added or when it has changed.
			var backwardCommandAccessControl = (int?)GetRawPropertyValue(AppUserPermission.PropertyMetadata.CommandAccessControl, EntityVersion.Original);
			// Validation runs for every added row, and for modified rows only when the new value
			// is non-null and differs from the original. Example: original 1 and current 3
			// validates, while a current value of null skips validation.
			if (this.EntityAspect.EntityState == EntityState.Added || (this.CommandAccessControl.HasValue && !this.CommandAccessControl.Equals(backwardCommandAccessControl))) {
				ValidationException validationException;
				// The boolean result is ignored; the out exception alone decides whether to throw.
				ValidateCommandAccessControl(out validationException);
				if (validationException != null) {
					// The ValidationException propagates out of BeforeSave to the caller of the
					// save.
					throw validationException;
				}
			}


			// Notify permission changes
			if (!this.EntityId.HasValue) { return; }

			MessageTypes.BaseEntityMessageExecutable message = null;
			// The effective date comes from SysConfig for this manager, not from the machine
			// clock.
			var effectiveDate = SysConfig.GetCurrentDate(base.EntityAspect.EntityManager);

			var userId = this.AppUser.InternalId;
			var userName = this.AppUser.Name;
			// Added rows and non-deleted modified rows send UserPermissionUpdated, and rows whose
			// Status is Deleted send UserPermissionDeleted. The overload depends on whether
			// ContainmentAccessControl is also set, and the two deleted branches build the same
			// message.
			switch (base.EntityAspect.EntityState) {
				case EntityState.Added:
					if (this.EntityAccessControl.HasValue && this.ContainmentAccessControl.HasValue) {
						message = new MessageTypes.UserPermissionUpdated(userId, userName, effectiveDate, this.EntityId.Value, this.EntityType, this.ToString(), this.EntityAccessControl.Value, this.ContainmentAccessControl.Value, InternalId);
					} else if (this.EntityAccessControl.HasValue) {
						message = new MessageTypes.UserPermissionUpdated(userId, userName, effectiveDate, this.EntityId.Value, this.EntityType, this.ToString(), this.EntityAccessControl.Value, InternalId);
					}
					break;
				case EntityState.Modified:
					if (this.Status == (int)EntityStatus.Deleted) {
						if (this.EntityAccessControl.HasValue && this.ContainmentAccessControl.HasValue) {
							message = new MessageTypes.UserPermissionDeleted(userId, userName, effectiveDate, this.EntityId.Value, this.EntityType, this.ToString(), InternalId);
						} else if (this.EntityAccessControl.HasValue) {
							message = new MessageTypes.UserPermissionDeleted(userId, userName, effectiveDate, this.EntityId.Value, this.EntityType, this.ToString(), InternalId);
						}
					} else {
						if (this.EntityAccessControl.HasValue && this.ContainmentAccessControl.HasValue) {
							message = new MessageTypes.UserPermissionUpdated(userId, userName, effectiveDate, this.EntityId.Value, this.EntityType, this.ToString(), this.EntityAccessControl.Value, this.ContainmentAccessControl.Value, InternalId);
						} else if (this.EntityAccessControl.HasValue) {
							message = new MessageTypes.UserPermissionUpdated(userId, userName, effectiveDate, this.EntityId.Value, this.EntityType, this.ToString(), this.EntityAccessControl.Value, InternalId);
						}
					}
					break;
			}

			if (message != null) {
				var em = base.EntityAspect.EntityManager;
				// The message runs against the domain manager derived from this entity's manager.
				message.DomainEntityManager = EntityManagerEventHandler.GetEntityManager(em);
				message.Execute();
				// Entities the message produced but did not save are imported into this manager
				// with OverwriteChanges, replacing local changes to the same entities, and are
				// then cleared from the message.
				if (message.UnsavedEntities.FirstOrDefault() != null) {
					em.ImportEntities(message.UnsavedEntities, MergeStrategy.OverwriteChanges);
					message.ClearUnsavedEntities();
				}
			}
		}

		#endregion

		#region Metadata

		/// <summary>
		/// Static descriptors through which every property accessor reads and writes. The AppUserId
		/// descriptor names "AppUser" as its related navigation, and the AppUser descriptor names
		/// the foreign-key association.
		/// </summary>
		public class PropertyMetadata {
			public static readonly DataEntityProperty<AppUserPermission, System.Guid> InternalId = new DataEntityProperty<AppUserPermission, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, System.Guid?> AppUserId = new DataEntityProperty<AppUserPermission, System.Guid?>("AppUserId", true, false, ConcurrencyStrategy.None, false, "AppUser", true);
			public static readonly DataEntityProperty<AppUserPermission, System.Guid?> EntityId = new DataEntityProperty<AppUserPermission, System.Guid?>("EntityId", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, string> EntityType = new DataEntityProperty<AppUserPermission, string>("EntityType", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, System.Guid?> CommandId = new DataEntityProperty<AppUserPermission, System.Guid?>("CommandId", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, System.Int32?> EntityAccessControl = new DataEntityProperty<AppUserPermission, System.Int32?>("EntityAccessControl", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, System.Int32?> ContainmentAccessControl = new DataEntityProperty<AppUserPermission, System.Int32?>("ContainmentAccessControl", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, System.Int32?> CommandAccessControl = new DataEntityProperty<AppUserPermission, System.Int32?>("CommandAccessControl", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, System.Int32> RowVersion = new DataEntityProperty<AppUserPermission, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, System.Int32> Status = new DataEntityProperty<AppUserPermission, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, string> CreatedBy = new DataEntityProperty<AppUserPermission, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, System.DateTime?> CreatedOn = new DataEntityProperty<AppUserPermission, System.DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, string> LastModifiedBy = new DataEntityProperty<AppUserPermission, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, System.DateTime?> LastModifiedOn = new DataEntityProperty<AppUserPermission, System.DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, string> CreatedByEmployee = new DataEntityProperty<AppUserPermission, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<AppUserPermission, string> LastModifiedByEmployee = new DataEntityProperty<AppUserPermission, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly NavigationScalarEntityProperty<AppUserPermission, DomainModel.AppUser> AppUser = new NavigationScalarEntityProperty<AppUserPermission, DomainModel.AppUser>("AppUser", true, "FK_AppUserPermission_AppUser", QueryDirection.ToRole1, true);
		}

		/// <summary>
		/// Name constants for use where a property name string is needed; "new" hides the nested
		/// class of the same name inherited from Entity.
		/// </summary>
		public new class EntityPropertyNames : Entity.EntityPropertyNames {
			public const string InternalId = "InternalId";
			public const string AppUserId = "AppUserId";
			public const string EntityId = "EntityId";
			public const string EntityType = "EntityType";
			public const string CommandId = "CommandId";
			public const string EntityAccessControl = "EntityAccessControl";
			public const string ContainmentAccessControl = "ContainmentAccessControl";
			public const string CommandAccessControl = "CommandAccessControl";
			public const string RowVersion = "RowVersion";
			public const string Status = "Status";
			public const string CreatedBy = "CreatedBy";
			public const string CreatedOn = "CreatedOn";
			public const string LastModifiedBy = "LastModifiedBy";
			public const string LastModifiedOn = "LastModifiedOn";
			public const string CreatedByEmployee = "CreatedByEmployee";
			public const string LastModifiedByEmployee = "LastModifiedByEmployee";
			public const string AppUser = "AppUser";
		}

		#endregion
	}

}
