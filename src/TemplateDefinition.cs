/*
 * Defines the entity that names and describes a document template, links it to a template type and
 * to a separately stored content row, and carries status and audit fields. Create builds a
 * definition together with a new empty TemplateContent, and the content helpers read, replace or
 * clear the bytes through that link. Deletion is soft: Delete removes the content row and sets
 * Status to Deleted, and GetTemplateDefinitions filters such rows out. Validate runs from
 * BeforeSave and rejects a pending change whose name matches another live definition, ignoring
 * case. OnLogAction turns the entity state and status into audit entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using DomainModelAuditTrail;
using DomainModelControlledDocuments;
using DordaDor.Security;
using DordaDor.SkillCon;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DomainModel.Resources;

namespace DomainModel {
    /// <summary>
    /// Entity class representing the  TemplateDefinition<para/>
    /// </summary>
    [DefaultEntitySetName("DataModelSkillConContext.TemplateDefinitions"), DataContract(IsReference = true)]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class TemplateDefinition : BaseEntity {

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateDefinition"/> class.<para/>
        /// </summary>
        public TemplateDefinition() { }

        /// <summary>
        /// Builds a property-path string from a lambda such as PathFor(t =&gt; t.Name); new hides
        /// the base entity's version.
        /// </summary>
        public new static string PathFor(Expression<Func<TemplateDefinition, object>> expr) {
            return PropertyPath.For<TemplateDefinition>(expr);
        }

        #region InternalId

        /// <summary>
        /// Backs the InternalId property.
        /// </summary>
        [Key, Editable(true), DataMember, Display(Name = "InternalId", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TemplateDefinition_InternalId")]
        [Bindable(true, BindingDirection.TwoWay)]
        public Guid InternalId
        {
            // Key of the definition; Create assigns a new Guid, and the value passes through its
            // PropertyMetadata descriptor like every property here.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        #endregion

        #region Name

        /// <summary>
        /// Backs the Name property.
        /// </summary>
        [Display(Name = "Name", AutoGenerateField = true), Editable(true), DataMember]
        [StringLengthVerifier(MaxValue = 80, IsRequired = true, ErrorMessageResourceName = "TemplateDefinition_Name")]
        [Bindable(true, BindingDirection.TwoWay)]
        public string Name
        {
            // Required, and at most 80 characters by its verifier. Validate also requires it to be
            // unique among non-deleted definitions under OrdinalIgnoreCase, so "Invoice" and
            // "INVOICE" clash.
            get { return PropertyMetadata.Name.GetValue(this); }
            set { PropertyMetadata.Name.SetValue(this, value); }
        }

        #endregion

        #region Description

        /// <summary>
        /// Backs the Description property.
        /// </summary>
        [Display(Name = "Description", AutoGenerateField = true), Editable(true), DataMember]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "TemplateDefinition_Description")]
        [Bindable(true, BindingDirection.TwoWay)]
        public string Description
        {
            // Optional free text of at most 1000 characters.
            get { return PropertyMetadata.Description.GetValue(this); }
            set { PropertyMetadata.Description.SetValue(this, value); }
        }

        #endregion

        #region LocalTemplateLocation

        /// <summary>
        /// Backs the LocalTemplateLocation property.
        /// </summary>
        [Editable(true), DataMember, Display(Name = "LocalTemplateLocation", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "TemplateDefinition_LocalTemplateLocation")]
        [Bindable(true, BindingDirection.TwoWay)]
        public string LocalTemplateLocation
        {
            // Optional location text of at most 1000 characters, stored exactly as Create receives
            // it.
            get { return PropertyMetadata.LocalTemplateLocation.GetValue(this); }
            set { PropertyMetadata.LocalTemplateLocation.SetValue(this, value); }
        }

        #endregion

        #region TemplateTypeId

        /// <summary>
        /// Backs the TemplateTypeId property.
        /// </summary>
        [Editable(true), Display(Name = "TemplateTypeId", AutoGenerateField = false), DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "TemplateDefinition_TemplateTypeId")]
        [Bindable(false)]
        public Guid TemplateTypeId
        {
            // Required, non-nullable foreign key to the template type. Its descriptor names the
            // TemplateType navigation property, which is the property Create sets.
            get { return PropertyMetadata.TemplateTypeId.GetValue(this); }
            set { PropertyMetadata.TemplateTypeId.SetValue(this, value); }
        }

        #endregion

        #region TemplateContentId

        /// <summary>
        /// Backs the TemplateContentId property.
        /// </summary>
        [Editable(true), DataMember, Display(Name = "TemplateContentId", AutoGenerateField = false)]
        [Bindable(false)]
        public Guid? TemplateContentId
        {
            // Nullable foreign key to the content row, so a definition may exist without content;
            // GetContents, NullifyContent and Delete check for that case.
            get { return PropertyMetadata.TemplateContentId.GetValue(this); }
            set { PropertyMetadata.TemplateContentId.SetValue(this, value); }
        }

        #endregion

        #region RowVersion

        /// <summary>
        /// Backs the RowVersion property.
        /// </summary>
        [Editable(true), ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement), Display(Name = "RowVersion", AutoGenerateField = true), DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "TemplateDefinition_RowVersion")]
        [Bindable(true, BindingDirection.TwoWay)]
        public int RowVersion
        {
            // Marked with AutoIncrement concurrency in both the attribute and its descriptor, so
            // it acts as the row's optimistic-concurrency version.
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        #endregion

        #region Status

        /// <summary>
        /// Backs the Status property.
        /// </summary>
        [Display(Name = "Status", AutoGenerateField = true), Editable(true), DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "TemplateDefinition_Status")]
        [Bindable(true, BindingDirection.TwoWay)]
        public int Status
        {
            // Stored as an int and read back as the enum through GetEntityStatus. Create sets
            // Active, Delete sets Deleted, and GetTemplateDefinitions treats Deleted rows as gone.
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        #endregion

        #region CreatedBy

        /// <summary>
        /// Backs the CreatedBy property.
        /// </summary>
        [Display(Name = "CreatedBy", AutoGenerateField = true), Editable(true), DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "TemplateDefinition_CreatedBy")]
        [Bindable(true, BindingDirection.TwoWay)]
        public string CreatedBy
        {
            // Optional audit text of at most 150 characters.
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        #endregion

        #region CreatedOn

        /// <summary>
        /// Backs the CreatedOn property.
        /// </summary>
        [Editable(true), DataMember, Display(Name = "CreatedOn", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public DateTime? CreatedOn
        {
            // Nullable timestamp, so an unset value stays null instead of DateTime.MinValue.
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        #endregion

        #region LastModifiedBy

        /// <summary>
        /// Backs the LastModifiedBy property.
        /// </summary>
        [Display(Name = "LastModifiedBy", AutoGenerateField = true), Editable(true), DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "TemplateDefinition_LastModifiedBy")]
        [Bindable(true, BindingDirection.TwoWay)]
        public string LastModifiedBy
        {
            // Optional audit text of at most 150 characters.
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        #endregion

        #region LastModifiedOn

        /// <summary>
        /// Backs the LastModifiedOn property.
        /// </summary>
        [Editable(true), DataMember, Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public DateTime? LastModifiedOn
        {
            // Nullable timestamp for the last change; unset stays null.
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        #endregion

        #region CreatedByEmployee

        /// <summary>
        /// Backs the CreatedByEmployee property.
        /// </summary>
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true), Editable(true), DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "TemplateDefinition_CreatedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        public string CreatedByEmployee
        {
            // Optional audit text of at most 150 characters, separate from CreatedBy.
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        #endregion

        #region LastModifiedByEmployee

        /// <summary>
        /// Backs the LastModifiedByEmployee property.
        /// </summary>
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true), Editable(true), DataMember]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "TemplateDefinition_LastModifiedByEmployee")]
        [Bindable(true, BindingDirection.TwoWay)]
        public string LastModifiedByEmployee
        {
            // Optional audit text of at most 150 characters, separate from LastModifiedBy.
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }

        #endregion

        #region NotificationRun

        /// <summary>
        /// Backs the NotificationRun property.
        /// </summary>
        [Display(Name = "NotificationRun", AutoGenerateField = false), DataMember]
        [Bindable(false)]
        public RelatedEntityList<NotificationRun> NotificationRun
        {
            // Read-only list of notification runs that reference this definition through
            // FK_NotificationRun_TemplateDefinition.
            get { return PropertyMetadata.NotificationRun.GetValue(this); }
        }

        #endregion

        #region TemplateType

        /// <summary>
        /// Backs the TemplateType property.
        /// </summary>
        [Display(Name = "TemplateType", AutoGenerateField = false), DataMember]
        [Bindable(false)]
        public TemplateType TemplateType
        {
            // Scalar navigation to the template type; its descriptor is the one TemplateTypeId
            // names.
            get { return PropertyMetadata.TemplateType.GetValue(this); }
            set { PropertyMetadata.TemplateType.SetValue(this, value); }
        }

        #endregion

        #region TemplateContent

        /// <summary>
        /// Backs the TemplateContent property.
        /// </summary>
        [Display(Name = "TemplateContent", AutoGenerateField = false), DataMember]
        [Bindable(false)]
        public TemplateContent TemplateContent
        {
            // Scalar navigation to the content row. It can yield null or a null entity, which is
            // why NullifyContent and Delete test both null and EntityAspect.IsNullEntity.
            get { return PropertyMetadata.TemplateContent.GetValue(this); }
            set { PropertyMetadata.TemplateContent.SetValue(this, value); }
        }

        #endregion

        /// <summary>
        /// Builds a complete active definition with its own empty content row and adds it to the
        /// manager. The order matters: every value is set on the still-unattached instance, and
        /// AddToManager is called last.
        /// </summary>
        public static TemplateDefinition Create(EntityManager manager
        , string name
        , string localTemplateLocation
        , string description
        , TemplateType templateType)
        {
            TemplateDefinition templateDefinition = manager.CreateEntity<TemplateDefinition>();
            templateDefinition.InternalId = System.Guid.NewGuid();
            templateDefinition.Name = name;
            templateDefinition.LocalTemplateLocation = localTemplateLocation;
            templateDefinition.Description = description;
            // The type passed in goes through BaseEntity.ResolveEntity with this manager before it
            // is assigned, rather than being assigned directly.
            templateDefinition.TemplateType = BaseEntity.ResolveEntity<TemplateType>(templateType, manager);
            // Each definition made here gets its own new TemplateContent with null Contents, so
            // GetContents on it returns a zero-length array until SetContents is called.
            templateDefinition.TemplateContent = TemplateContent.Create(manager);
            // New definitions start Active, so GetTemplateDefinitions includes them once they are
            // in the manager.
            templateDefinition.Status = (int) TemplateDefinition.EntityStatus.Active;

            // TemplateContent.Create has already added the content row, so both new rows are in
            // the manager when this returns.
            templateDefinition.EntityAspect.AddToManager();
            return templateDefinition;
        }

        /// <summary>
        /// Returns a new list of every definition whose Status is not Deleted. The result is a List
        /// that callers may change; Validate removes an item from it without touching the query.
        /// </summary>
        public static IList<TemplateDefinition> GetTemplateDefinitions(EntityManager entityManager)
        {
            // A null manager yields an empty list instead of an exception.
            if (entityManager == null)
            {
                return new List<TemplateDefinition>();
            }
            // Status is compared as an int because the property is stored that way; rows with any
            // other status value, Active or not, are kept.
            var query = entityManager.GetQuery<TemplateDefinition>().Where(templateDef => templateDef.Status != (int)EntityStatus.Deleted);
            List<TemplateDefinition> templateDefinitions = query.ToList();
            return templateDefinitions;
        }

        /// <summary>
        /// Clears the bytes but keeps the content row and its link, so the definition still has
        /// content, only empty. Nothing is written when there is no content, when the navigation
        /// yields a null entity, or when Contents is already null.
        /// </summary>
        public void NullifyContent()
        {
            if (this.TemplateContent != null && !this.TemplateContent.EntityAspect.IsNullEntity
                && this.TemplateContent.Contents != null)
            {
                this.TemplateContent.Contents = null;
            }
        }

        /// <summary>
        /// Replaces the bytes on the linked content row. It expects TemplateContent to be set, as
        /// Create ensures; with a null TemplateContent the access throws NullReferenceException.
        /// </summary>
        public void SetContents(byte[] binaryData)
        {
            this.TemplateContent.Contents = binaryData;
        }

        /// <summary>
        /// Never returns null. With no content row or null Contents it returns a zero-length array;
        /// otherwise it returns the stored Contents.
        /// </summary>
        public byte[] GetContents()
        {
            if (this.TemplateContent == null || this.TemplateContent.Contents == null)
            {
                return new byte[]{};
            }
            return this.TemplateContent.Contents;
        }

        public override BaseEntity.EntityStatus GetEntityStatus()
        {
            // Casts the stored int to the enum; an int with no matching member still casts and
            // comes back as that raw value.
            var trimeEntityStatus = (EntityStatus)Status;
            return trimeEntityStatus;
        }

        /// <summary>
        /// Enforces case-insensitive unique names among non-deleted definitions. Detached and
        /// Unchanged entities are skipped, so only Added, Modified or Deleted entities reach the
        /// check. It throws ValidationException with SE_TemplateDefinitionNameAlreadyExist when a
        /// match is found.
        /// </summary>
        public void Validate()
        {
            if (this.EntityAspect.EntityState == EntityState.Detached || this.EntityAspect.EntityState == EntityState.Unchanged)
            {
                return;
            }
            // The list comes from the entity's own manager, so it has the same Status filter and
            // null-manager behaviour as GetTemplateDefinitions.
            IList<TemplateDefinition> templateDefinitions = GetTemplateDefinitions(this.EntityAspect.EntityManager);
            // Removing this entity keeps it from matching its own name. Remove does nothing when
            // the entity is not in the list, for example when its own Status is Deleted.
            templateDefinitions.Remove(this);
            // With no other live definitions, no clash is possible.
            if (templateDefinitions.Count == 0)
            {
                return;
            }
            // Example: saving a new definition named "report" while an active "Report" exists
            // finds that row here, and the method then throws.
            var templateDefWithSameName = templateDefinitions.FirstOrDefault(templateDef => templateDef.Name.Equals(this.Name, StringComparison.OrdinalIgnoreCase));
            if (templateDefWithSameName == null)
            {
                return;
            }
            throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_TemplateDefinitionNameAlreadyExist);
        }

        /// <summary>
        /// Soft delete: the content row is marked for deletion and unlinked, then Status becomes
        /// Deleted. The definition stays as a modified row that OnLogAction logs as a deletion and
        /// GetTemplateDefinitions hides.
        /// </summary>
        protected override void Delete()
        {
            // A missing link or a null entity means there is no content row to delete, so only the
            // status change happens.
            if (this.TemplateContent != null && !this.TemplateContent.EntityAspect.IsNullEntity)
            {
                this.TemplateContent.EntityAspect.Delete();
                // Clearing the navigation after deleting the content drops this definition's
                // reference to the removed row.
                this.TemplateContent = null;
            }
            Status = (int)EntityStatus.Deleted;
        }

        /// <summary>
        /// Picks the audit entry from the entity state. Added logs an addition, and Modified logs a
        /// deletion when Status is Deleted and an edit otherwise. Deleted raises
        /// NotSupportedException, since this class retires definitions through Status; any other
        /// state logs nothing.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            switch (this.EntityAspect.EntityState)
            {
                case EntityState.Added:
                    OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.TemplateDefinition);
                    break;
                case EntityState.Modified:
                    // Checked before the edit branch so that a soft delete, which arrives as a
                    // Modified row, is recorded as a deletion rather than as an edit.
                    if (GetEntityStatus() == EntityStatus.Deleted)
                    {
                        OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.TemplateDefinition);
                        break;
                    }
                    OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.TemplateDefinition);
                    break;
                case EntityState.Deleted:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Runs the name check before the entity is saved, so a duplicate name surfaces as the
        /// ValidationException thrown by Validate.
        /// </summary>
        protected override void BeforeSave()
        {
            Validate();
        }

        #region PropertyMetadata

        /// <summary>
        /// Static descriptors that every property above reads and writes through, each named to
        /// match EntityPropertyNames. TemplateTypeId and TemplateContentId name the navigation
        /// properties they back. TemplateContent uses the same relation name,
        /// FK_TemplateDefinition_TemplateContent, as TemplateContent.TemplateDefinition, with the
        /// opposite QueryDirection.
        /// </summary>
        public class PropertyMetadata {
            public static readonly DataEntityProperty<TemplateDefinition, Guid> InternalId =
                new DataEntityProperty<TemplateDefinition, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, string> Name =
                new DataEntityProperty<TemplateDefinition, string>("Name", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, string> Description =
                new DataEntityProperty<TemplateDefinition, string>("Description", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, string> LocalTemplateLocation =
                new DataEntityProperty<TemplateDefinition, string>("LocalTemplateLocation", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, Guid> TemplateTypeId =
                new DataEntityProperty<TemplateDefinition, Guid>("TemplateTypeId", false, false, ConcurrencyStrategy.None, false, "TemplateType", true);
            public static readonly DataEntityProperty<TemplateDefinition, Guid?> TemplateContentId =
                new DataEntityProperty<TemplateDefinition, Guid?>("TemplateContentId", true, false, ConcurrencyStrategy.None, false, "TemplateContent", true);
            /// <summary>
            /// RowVersion's descriptor is the only one here with AutoIncrement concurrency,
            /// matching the attribute on the property.
            /// </summary>
            public static readonly DataEntityProperty<TemplateDefinition, int> RowVersion =
                new DataEntityProperty<TemplateDefinition, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, int> Status =
                new DataEntityProperty<TemplateDefinition, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, string> CreatedBy =
                new DataEntityProperty<TemplateDefinition, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, DateTime?> CreatedOn =
                new DataEntityProperty<TemplateDefinition, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, string> LastModifiedBy =
                new DataEntityProperty<TemplateDefinition, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, DateTime?> LastModifiedOn =
                new DataEntityProperty<TemplateDefinition, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, string> CreatedByEmployee =
                new DataEntityProperty<TemplateDefinition, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<TemplateDefinition, string> LastModifiedByEmployee =
                new DataEntityProperty<TemplateDefinition, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
            public static readonly NavigationListEntityProperty<TemplateDefinition, NotificationRun> NotificationRun =
                new NavigationListEntityProperty<TemplateDefinition, NotificationRun>("NotificationRun", true, "FK_NotificationRun_TemplateDefinition", QueryDirection.ToRole1, false, true);
            public static readonly NavigationScalarEntityProperty<TemplateDefinition, TemplateType> TemplateType =
                new NavigationScalarEntityProperty<TemplateDefinition, TemplateType>("TemplateType", true, "FK_TemplateDefinition_TemplateType", QueryDirection.ToRole2, true);
            public static readonly NavigationScalarEntityProperty<TemplateDefinition, TemplateContent> TemplateContent =
                new NavigationScalarEntityProperty<TemplateDefinition, TemplateContent>("TemplateContent", true, "FK_TemplateDefinition_TemplateContent", QueryDirection.ToRole2, true);
        }

        #endregion PropertyMetadata

        #region EntityPropertyNames

        /// <summary>
        /// String constants for the property names, equal to the descriptor names; new hides the
        /// base entity's nested class of the same name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Maintainability", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "The name does not conflict with any reserved names.")]
        public new class EntityPropertyNames : Entity.EntityPropertyNames {
            public const string InternalId = "InternalId";
            public const string Name = "Name";
            public const string Description = "Description";
            public const string LocalTemplateLocation = "LocalTemplateLocation";
            public const string TemplateTypeId = "TemplateTypeId";
            public const string TemplateContentId = "TemplateContentId";
            public const string RowVersion = "RowVersion";
            public const string Status = "Status";
            public const string CreatedBy = "CreatedBy";
            public const string CreatedOn = "CreatedOn";
            public const string LastModifiedBy = "LastModifiedBy";
            public const string LastModifiedOn = "LastModifiedOn";
            public const string CreatedByEmployee = "CreatedByEmployee";
            public const string LastModifiedByEmployee = "LastModifiedByEmployee";
            public const string NotificationRun = "NotificationRun";
            public const string TemplateType = "TemplateType";
            public const string TemplateContent = "TemplateContent";
        }

        #endregion EntityPropertyNames
    }
}
