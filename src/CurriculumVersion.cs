/*
 * Holds one version of a curriculum as a DevForce entity mapped to the DataModelSkillConContext
 * store, with an effectivity window (EffectiveFrom to EffectiveTo), a status, audit columns and
 * links to trainings. Every property read and write goes through a static descriptor in
 * PropertyMetadata, so the AfterGet and AfterSet interceptors defined further down run on each
 * access. The two dates are mirrored in a cached TimeRange, and an unsaved EffectivityValidated
 * flag tracks whether the current dates have passed validation. BeforeSave closes the previously
 * open-ended sibling version when a new one is added, runs VersionValidatorCurriculum and
 * synchronously executes curriculum update messages. OnLogAction and its helpers write audit-trail
 * records and queue follow-up messages. Delete marks the version as deleted through Status and
 * refuses to remove a curriculum's only version.
 */
namespace DomainModel
{
    using DomainModel.Resources;
    using DordaDor.Security;
using DordaDor.Core.Config;
using DordaDor.ThirdParty.IdeaBlade;
    using DordaDor.Core;
    using DordaDor.Core.CustomFields;
    using DordaDor.Core.MessageQueue;
    using DordaDor.Core.MessageTrigger;
    using DordaDor.Core.Permissions;
    using DordaDor.Security.Permissions;
    using DordaDor.SkillCon;
    using DomainModel.MessageProcessing;
    using DomainModel.MessageTypes;
    using IdeaBlade.EntityModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Linq.Expressions;
    using IdeaBlade.Core;
    using IdeaBlade.Validation;
    
    /// <summary>
    /// 
    /// <para>
    /// Mapped to data source object: DataModelSkillConContext.CurriculumVersion
    /// </para>
    /// </summary>
	[DataSourceKeyName("DataModelSkillConContext")]
	[DataContract(IsReference=true)]
	[DefaultEntitySetName("DataModelSkillConContext.CurriculumVersion")]
    public class CurriculumVersion : BaseEntity
    {

        /// <summary>
        /// <para>Returns a <see cref="PropertyPath"/> representing a CurriculumVersion property or nested property.</para>
        /// <example>
        /// <para>Example 1:</para>
        /// <code>PropertyPath path = CurriculumVersion.PathFor(p => p.XYZ);</code>
        /// <para>
        /// Whenever this form is available it is recommended over hard-coding property
        /// names because the compiler will validate the reference and the editing
        /// environment will automatically update references if the property name later changes.
        /// </para>
        /// <para>Example 2:</para>
        /// <code>PropertyPath path = CurriculumVersion.PathFor(p => p.XYZ.ABC);</code>
        /// <para>Any navigation property references can also be nested. If XYZ had a property named ABC, the example shows how to specify a path for it.</para>
        /// </example>
        /// </summary>
        public static string PathFor(Expression<Func<CurriculumVersion, Object>> expr) {
            // Turns a lambda such as cv => cv.EffectiveFrom into its property path string.
            // OnLogDataEdited and AddLogDetail use it to name and match audit details, so renaming
            // a property keeps those strings in step without hand-edited literals.
            return PropertyPath.For<CurriculumVersion>(expr);
        }

        /// <summary>
        /// Defines metadata for properties and relations on the <see cref="CurriculumVersion"/> class.
        /// </summary> 
        public class PropertyMetadata {
            /// <summary>Represents the property <see cref="InternalId"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, System.Guid> InternalId;
            /// <summary>Represents the property <see cref="CurriculumId"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, System.Guid> CurriculumId;
            /// <summary>Represents the property <see cref="Version"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, string> Version;
            /// <summary>Represents the property <see cref="EffectiveFrom"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, System.DateTime> EffectiveFrom;
            /// <summary>Represents the property <see cref="EffectiveTo"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, System.DateTime> EffectiveTo;
            /// <summary>Represents the property <see cref="RowVersion"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, int> RowVersion;
            /// <summary>Represents the property <see cref="Status"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, int> Status;
            /// <summary>Represents the property <see cref="InstanceState"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, int> InstanceState;
            /// <summary>Represents the property <see cref="StateChangedBy"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, string> StateChangedBy;
            /// <summary>Represents the property <see cref="StateChangedOn"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, System.DateTime?> StateChangedOn;
            /// <summary>Represents the property <see cref="CreatedBy"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, string> CreatedBy;
            /// <summary>Represents the property <see cref="CreatedOn"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, DateTime?> CreatedOn;
            /// <summary>Represents the property <see cref="LastModifiedBy"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, string> LastModifiedBy;
            /// <summary>Represents the property <see cref="LastModifiedOn"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, DateTime?> LastModifiedOn;
            /// <summary>Represents the property <see cref="CreatedByEmployee"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, string> CreatedByEmployee;
            /// <summary>Represents the property <see cref="LastModifiedByEmployee"/>.</summary>
            public static readonly DataEntityProperty<CurriculumVersion, string> LastModifiedByEmployee;

            /// <summary>Represents the relation <see cref="CurriculumsCurrentVersion"/>.</summary>
            public static readonly NavigationListEntityProperty<CurriculumVersion, Curriculum> CurriculumsCurrentVersion;
            /// <summary>Represents the relation <see cref="CurriculumVersionInUse"/>.</summary>
            public static readonly NavigationListEntityProperty<CurriculumVersion, Curriculum> CurriculumVersionInUse;
            /// <summary>Represents the relation <see cref="Curriculum"/>.</summary>
            public static readonly NavigationScalarEntityProperty<CurriculumVersion, Curriculum> Curriculum;
            /// <summary>Represents the relation <see cref="RelCurriculumVersionTraining"/>.</summary>
            public static readonly NavigationListEntityProperty<CurriculumVersion, RelCurriculumVersionTraining> RelCurriculumVersionTraining;

            /// <summary>
            /// Builds each descriptor once per type, before any property is used. Across the data
            /// properties, the second constructor argument is true exactly for the string and
            /// nullable DateTime properties. The third argument is true only for InternalId, which
            /// is also the property marked [Key].
            /// </summary>
            static PropertyMetadata() {
                PropertyMetadata.InternalId = new DataEntityProperty<CurriculumVersion, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
                // The "Curriculum" argument ties this foreign-key column to the Curriculum scalar
                // navigation built below. Setting either one therefore refers to the same
                // relation.
                PropertyMetadata.CurriculumId = new DataEntityProperty<CurriculumVersion, System.Guid>("CurriculumId", false, false, ConcurrencyStrategy.None, false, @"Curriculum", true);
                PropertyMetadata.Version = new DataEntityProperty<CurriculumVersion, string>("Version", true, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.EffectiveFrom = new DataEntityProperty<CurriculumVersion, System.DateTime>("EffectiveFrom", false, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.EffectiveTo = new DataEntityProperty<CurriculumVersion, System.DateTime>("EffectiveTo", false, false, ConcurrencyStrategy.None, false, null, true);
                // AutoIncrement marks RowVersion as the optimistic-concurrency column. This
                // matches the ConcurrencyStrategy attribute on the RowVersion property.
                PropertyMetadata.RowVersion = new DataEntityProperty<CurriculumVersion, int>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
                PropertyMetadata.Status = new DataEntityProperty<CurriculumVersion, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.InstanceState = new DataEntityProperty<CurriculumVersion, int>("InstanceState", false, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.StateChangedBy = new DataEntityProperty<CurriculumVersion, string>("StateChangedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.StateChangedOn = new DataEntityProperty<CurriculumVersion, System.DateTime?>("StateChangedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.CreatedBy = new DataEntityProperty<CurriculumVersion, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.CreatedOn = new DataEntityProperty<CurriculumVersion, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.LastModifiedBy = new DataEntityProperty<CurriculumVersion, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.LastModifiedOn = new DataEntityProperty<CurriculumVersion, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.CreatedByEmployee = new DataEntityProperty<CurriculumVersion, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
                PropertyMetadata.LastModifiedByEmployee = new DataEntityProperty<CurriculumVersion, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

                // Each relation is bound to a named foreign key. Two different keys
                // (FK_Curriculum_CurriculumVersion and FK_Curriculum_VersionInUse) link Curriculum
                // rows back to a version, so a version can be pointed at in two separate roles.
                // The three list relations query toward role 1, and the single Curriculum
                // reference queries toward role 2.
                PropertyMetadata.CurriculumsCurrentVersion = new NavigationListEntityProperty<CurriculumVersion, Curriculum>("CurriculumsCurrentVersion", true, @"FK_Curriculum_CurriculumVersion", QueryDirection.ToRole1, false, true);
                PropertyMetadata.CurriculumVersionInUse = new NavigationListEntityProperty<CurriculumVersion, Curriculum>("CurriculumVersionInUse", true, @"FK_Curriculum_VersionInUse", QueryDirection.ToRole1, false, true);
                PropertyMetadata.Curriculum = new NavigationScalarEntityProperty<CurriculumVersion, Curriculum>("Curriculum", true, @"FK_CurriculumVersion_Curriculum", QueryDirection.ToRole2, true);
                PropertyMetadata.RelCurriculumVersionTraining = new NavigationListEntityProperty<CurriculumVersion, RelCurriculumVersionTraining>("RelCurriculumVersionTraining", true, @"FK_RelCurriculumVersionTraining_CurriculumVersion", QueryDirection.ToRole1, false, true);
            }
        }

        /// <summary>
        /// Defines name constants for properties and relations on the <see cref="CurriculumVersion"/> class.
        /// </summary>
        public class EntityPropertyNames :  IdeaBlade.EntityModel.Entity.EntityPropertyNames  {
            /// <summary>Corresponds to the property <see cref="InternalId"/></summary>
            public const string InternalId = @"InternalId";
            /// <summary>Corresponds to the property <see cref="CurriculumId"/></summary>
            public const string CurriculumId = @"CurriculumId";
            /// <summary>Corresponds to the property <see cref="Version"/></summary>
            public const string Version = @"Version";
            /// <summary>Corresponds to the property <see cref="EffectiveFrom"/></summary>
            public const string EffectiveFrom = @"EffectiveFrom";
            /// <summary>Corresponds to the property <see cref="EffectiveTo"/></summary>
            public const string EffectiveTo = @"EffectiveTo";
            /// <summary>Corresponds to the property <see cref="RowVersion"/></summary>
            public const string RowVersion = @"RowVersion";
            /// <summary>Corresponds to the property <see cref="Status"/></summary>
            public const string Status = @"Status";
            /// <summary>Corresponds to the property <see cref="InstanceState"/></summary>
            public const string InstanceState = @"InstanceState";
			/// <summary>Corresponds to the property <see cref="StateChangedBy"/></summary>
            public const string StateChangedBy = @"StateChangedBy";
            /// <summary>Corresponds to the property <see cref="StateChangedOn"/></summary>
            public const string StateChangedOn = @"StateChangedOn";
            /// <summary>Corresponds to the property <see cref="CreatedBy"/></summary>
            public const string CreatedBy = @"CreatedBy";
            /// <summary>Corresponds to the property <see cref="CreatedOn"/></summary>
            public const string CreatedOn = @"CreatedOn";
            /// <summary>Corresponds to the property <see cref="LastModifiedBy"/></summary>
            public const string LastModifiedBy = @"LastModifiedBy";
            /// <summary>Corresponds to the property <see cref="LastModifiedOn"/></summary>
            public const string LastModifiedOn = @"LastModifiedOn";
            /// <summary>Corresponds to the property <see cref="CreatedByEmployee"/></summary>
            public const string CreatedByEmployee = @"CreatedByEmployee";
            /// <summary>Corresponds to the property <see cref="LastModifiedByEmployee"/></summary>
            public const string LastModifiedByEmployee = @"LastModifiedByEmployee";

            /// <summary>Corresponds to the relation <see cref="CurriculumsCurrentVersion"/></summary>
            public const string CurriculumsCurrentVersion = @"CurriculumsCurrentVersion";
            /// <summary>Corresponds to the relation <see cref="CurriculumVersionInUse"/></summary>
            public const string CurriculumVersionInUse = @"CurriculumVersionInUse";
            /// <summary>Corresponds to the relation <see cref="Curriculum"/></summary>
            public const string Curriculum = @"Curriculum";
            /// <summary>Corresponds to the relation <see cref="RelCurriculumVersionTraining"/></summary>
            public const string RelCurriculumVersionTraining = @"RelCurriculumVersionTraining";
        };

        #region Primary Key Properties
        /// <summary>
        /// Primary key, marked required. Both factory methods assign a fresh Guid before the entity
        /// is added to its manager.
        /// </summary>
        [DataMember]
		[Key()]
        [RequiredValueVerifier(ErrorMessageResourceName = "CurriculumVersion_InternalId")]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "InternalId", AutoGenerateField = true)]
        public System.Guid InternalId {
            // Going through the metadata GetValue/SetValue pair, rather than a backing field, is
            // what lets DevForce fire the property interceptors. Every property in this class
            // follows the same pattern.
            get { return CurriculumVersion.PropertyMetadata.InternalId.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.InternalId.SetValue(this, value); }
        }
        #endregion
        #region Primary FK
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.No)]
		[Display(Name = "CurriculumId", AutoGenerateField = false)]
        [RequiredValueVerifier(ErrorMessageResourceName = "CurriculumVersion_CurriculumId")]
        public System.Guid CurriculumId {
            get { return CurriculumVersion.PropertyMetadata.CurriculumId.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.CurriculumId.SetValue(this, value); }
        }
        #endregion
        #region Scalar Properties
        /// <summary>
        /// Optional label of at most 25 characters. The factory overload without a version stores
        /// string.Empty, not null.
        /// </summary>
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "Version", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 25, IsRequired = false, ErrorMessageResourceName = "CurriculumVersion_Version")]
        public string Version {
            get { return CurriculumVersion.PropertyMetadata.Version.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.Version.SetValue(this, value); }
        }
        /// <summary>
        /// Required start of the effectivity window. Assigning it runs AfterSetEffectiveFrom, which
        /// clears EffectivityValidated so that BeforeSave validates again.
        /// </summary>
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "EffectiveFrom", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "CurriculumVersion_EffectiveFrom")]
        public System.DateTime EffectiveFrom {
            get { return CurriculumVersion.PropertyMetadata.EffectiveFrom.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.EffectiveFrom.SetValue(this, value); }
        }
        /// <summary>
        /// Required end of the effectivity window. Two AfterSet interceptors are registered for it
        /// below: AfterSetEffectiveTo keeps the cached TimeRange in step, and AfterSet rewrites the
        /// value through SysConfig.GetOfficialEffectiveTo.
        /// </summary>
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "EffectiveTo", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "CurriculumVersion_EffectiveTo")]
        public System.DateTime EffectiveTo {
            get { return CurriculumVersion.PropertyMetadata.EffectiveTo.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.EffectiveTo.SetValue(this, value); }
        }
        /// <summary>
        /// Concurrency column with AutoIncrement strategy. Code in this class never writes it.
        /// </summary>
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [ConcurrencyStrategy(IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement)]
		[Display(Name = "RowVersion", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "CurriculumVersion_RowVersion")]
        public int RowVersion {
            get { return CurriculumVersion.PropertyMetadata.RowVersion.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.RowVersion.SetValue(this, value); }
        }
        /// <summary>
        /// Stores a BaseEntity.EntityStatus as an int. The factories set Active, Delete sets
        /// Deleted, and GetEntityStatus casts it back without a range check.
        /// </summary>
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "Status", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "CurriculumVersion_Status")]
        public int Status {
            get { return CurriculumVersion.PropertyMetadata.Status.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.Status.SetValue(this, value); }
        }
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "InstanceState", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "CurriculumVersion_InstanceState")]
        public int InstanceState {
            get { return CurriculumVersion.PropertyMetadata.InstanceState.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.InstanceState.SetValue(this, value); }
        }
        /// <summary>
        /// This and the audit strings that follow (CreatedBy, LastModifiedBy and the *Employee
        /// columns) are optional and limited to 150 characters. No code in this class assigns them.
        /// </summary>
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "StateChangedBy", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "CurriculumVersion_StateChangedBy")]
        public string StateChangedBy {
            get { return CurriculumVersion.PropertyMetadata.StateChangedBy.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.StateChangedBy.SetValue(this, value); }
        }
        /// <summary>
        /// Nullable, unlike the effectivity dates, so an unset value is null rather than
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "StateChangedOn", AutoGenerateField = true)]
        public System.DateTime? StateChangedOn {
            get { return CurriculumVersion.PropertyMetadata.StateChangedOn.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.StateChangedOn.SetValue(this, value); }
        }
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "CreatedBy", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "CurriculumVersion_CreatedBy")]
        public string CreatedBy {
            get { return CurriculumVersion.PropertyMetadata.CreatedBy.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.CreatedBy.SetValue(this, value); }
        }
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "CreatedOn", AutoGenerateField = true)]
        public System.DateTime? CreatedOn {
            get { return CurriculumVersion.PropertyMetadata.CreatedOn.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.CreatedOn.SetValue(this, value); }
        }
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "LastModifiedBy", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "CurriculumVersion_LastModifiedBy")]
        public string LastModifiedBy {
            get { return CurriculumVersion.PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "LastModifiedOn", AutoGenerateField = true)]
        public System.DateTime? LastModifiedOn {
            get { return CurriculumVersion.PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "CurriculumVersion_CreatedByEmployee")]
        public string CreatedByEmployee {
            get { return CurriculumVersion.PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }
        [DataMember]
		[Editable(true)]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "CurriculumVersion_LastModifiedByEmployee")]
        public string LastModifiedByEmployee {
            get { return CurriculumVersion.PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { CurriculumVersion.PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// Curricula whose FK_Curriculum_CurriculumVersion key points at this version. It is
        /// read-only here and hidden from binding.
        /// </summary>
        [DataMember]
        [Bindable(BindableSupport.No)]
		[Display(Name = "CurriculumsCurrentVersion", AutoGenerateField = false)]
        public RelatedEntityList<Curriculum> CurriculumsCurrentVersion {
                get {return CurriculumVersion.PropertyMetadata.CurriculumsCurrentVersion.GetValue(this);}
        }
                        
        /// <summary>
        /// Curricula whose FK_Curriculum_VersionInUse key points at this version, a second relation
        /// separate from CurriculumsCurrentVersion.
        /// </summary>
        [DataMember]
        [Bindable(BindableSupport.No)]
		[Display(Name = "CurriculumVersionInUse", AutoGenerateField = false)]
        public RelatedEntityList<Curriculum> CurriculumVersionInUse {
                get {return CurriculumVersion.PropertyMetadata.CurriculumVersionInUse.GetValue(this);}
        }
                        
        /// <summary>
        /// The owning curriculum. Delete, BeforeSave, the logging overrides and the training-link
        /// interceptor all read it. Most of them use its InternalId, status or CurriculumVersions
        /// list directly.
        /// </summary>
        [DataMember]
        [Bindable(BindableSupport.No)]
		[Display(Name = "Curriculum", AutoGenerateField = false)]
        public Curriculum Curriculum {
            get {return CurriculumVersion.PropertyMetadata.Curriculum.GetValue(this);}
            set {CurriculumVersion.PropertyMetadata.Curriculum.SetValue(this, value);}
        }
                        
        /// <summary>
        /// Link rows to trainings. Every read passes through AfterGetRelCurriculumVersionTraining,
        /// so callers see only active links, and none at all when the parent curriculum denies
        /// viewing containment.
        /// </summary>
        [DataMember]
        [Bindable(BindableSupport.No)]
		[Display(Name = "RelCurriculumVersionTraining", AutoGenerateField = false)]
        public RelatedEntityList<RelCurriculumVersionTraining> RelCurriculumVersionTraining {
                get {return CurriculumVersion.PropertyMetadata.RelCurriculumVersionTraining.GetValue(this);}
        }
                #endregion

        #region Dynamic properties

        /// <summary>
        /// Not a data member, so it is neither persisted nor serialized. It becomes true only after
        /// a VersionValidatorCurriculum.Validate call in BeforeSave returns, and any assignment of
        /// either date resets it. A version whose dates are unchanged since its last validation
        /// therefore skips validation on later saves.
        /// </summary>
        private bool EffectivityValidated { get; set; }

        /// <summary>
        /// Lazily created cache behind Effectivity. It is null until the first get or set.
        /// </summary>
        TimeRange m_Effectivity;
        /// <summary>
        /// Gets or sets the effectivity of the curriculum version. 
        /// </summary>
        public TimeRange Effectivity
        {
            // The getter creates the range on first use, then copies the stored dates over any
            // difference before returning. The same instance is returned each time, so changing
            // Start or End on the returned object does not change EffectiveFrom or EffectiveTo,
            // and the next get overwrites that change.
            get
            {
                if (m_Effectivity == null)
                {
                    m_Effectivity = new TimeRange(this.EffectiveFrom, this.EffectiveTo);
                }

                // We do check on start
                if (!m_Effectivity.Start.Equals(this.EffectiveFrom))
                {
                    m_Effectivity.Start = this.EffectiveFrom;
                }

                if (!m_Effectivity.End.Equals(this.EffectiveTo))
                {
                    m_Effectivity.End = this.EffectiveTo;
                }

                return m_Effectivity;
            }
            set
            {
                // A null range throws ArgumentNullException. The factories therefore fail when
                // given a null effectivity, unless CreateFrom substitutes the source's range.
                if (value == null)
                {
                    throw new ArgumentNullException(ErrorMessages.PE_Effectivity);
                }

                // The cache gets a new TimeRange built from the given bounds, so later edits to
                // the caller's object do not reach this entity.
                m_Effectivity = new TimeRange(value.Start, value.End);

                // We do check on start
                if (!m_Effectivity.Start.Equals(this.EffectiveFrom))
                {
                    // SetValueRaw writes the field without running the AfterSet interceptors, so
                    // setting Effectivity does not re-enter the interceptors. EffectivityValidated
                    // is reset here instead. It also skips the EffectiveTo normalization done by
                    // AfterSet, so the end is stored exactly as given.
                    this.EntityAspect.SetValueRaw(CurriculumVersion.PropertyMetadata.EffectiveFrom, m_Effectivity.Start);
                    this.EffectivityValidated = false;
                }

                // The end date is checked on its own, so passing a range whose start is unchanged
                // still writes a new end. Either raw write clears the validation flag.
                if (!m_Effectivity.End.Equals(this.EffectiveTo))
                {
                    this.EntityAspect.SetValueRaw(CurriculumVersion.PropertyMetadata.EffectiveTo, m_Effectivity.End);
                    this.EffectivityValidated = false;
                }
            }
        }
        #endregion
        #region Interceptors

        // Want to clear the cache when now From is set. Set happens before interceptor is called.
        /// <summary>
        /// Interceptor for AfterSet of property EffectiveFrom
        /// </summary>
        /// <param name="args">Information about each set. Intercept execution to add additional functionality to set.</param>
        [AfterSet(CurriculumVersion.EntityPropertyNames.EffectiveFrom)]
        public void AfterSetEffectiveFrom(DataEntityPropertySetInterceptorArgs<CurriculumVersion, System.DateTime> args)
        {
            // The flag is cleared first so BeforeSave treats the new start as unvalidated. Going
            // through the Effectivity getter also creates the cache if it does not exist yet.
            this.EffectivityValidated = false;
            this.Effectivity.Start = this.EffectiveFrom;
        }

        /// <summary>
        /// Interceptor for AfterSet of property EffectiveTo
        /// </summary>
        /// <param name="args">Information about each set. Intercept execution to add additional functionality to set.</param>
        [AfterSet(CurriculumVersion.EntityPropertyNames.EffectiveTo)]
        public void AfterSetEffectiveTo(DataEntityPropertySetInterceptorArgs<CurriculumVersion, System.DateTime> args)
        {
            // Mirrors AfterSetEffectiveFrom for the end date. It also runs when BeforeSave moves a
            // version's EffectiveTo, which is why BeforeSave sets EffectivityValidated to true
            // only after such an assignment.
            this.EffectivityValidated = false;
            this.Effectivity.End = this.EffectiveTo;
        }
        #endregion
        #region Has Changed

        /// <summary>
        /// Whether or not the effectivity interval has changed
        /// </summary>
        public bool EffectivityHasChanges
        {
            // An Added entity always counts as changed. Otherwise each current date is compared
            // with the raw original value. DateTime.Equals(object) is true only for a boxed
            // DateTime with equal ticks, so a null original counts as a change. Example: loaded
            // with EffectiveTo = day 30, then set to day 20, gives true, and setting it back to
            // day 30 gives false again.
            get
            {
                if(base.EntityAspect.EntityState == EntityState.Added)
                {
                    return true;
                }

                // EntityVersion.Original gives the values as loaded from the store, unaffected by
                // edits made since.
                object loadedFrom = this.GetRawPropertyValue(CurriculumVersion.PropertyMetadata.EffectiveFrom, EntityVersion.Original);
                object loadedTo = this.GetRawPropertyValue(CurriculumVersion.PropertyMetadata.EffectiveTo, EntityVersion.Original);

                if(!this.EffectiveFrom.Equals(loadedFrom))
                {
                    return true;
                }

                if(!this.EffectiveTo.Equals(loadedTo))
                {
                    return true;
                }

                return false;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of CurriculumVersion.
        /// </summary>
        /// <returns>The created entity.</returns>
        public static CurriculumVersion Create(EntityManager manager, DomainModel.Curriculum curriculum, string version, TimeRange effectivity)
        {
            // Overload that takes an explicit version label. Both overloads share CreateInternal.
            return CreateInternal(manager, curriculum, version, effectivity);
        }

        /// <summary>
        /// Creates a new instance of CurriculumVersion.
        /// </summary>
        /// <returns>The created entity.</returns>
        public static CurriculumVersion Create(EntityManager manager, DomainModel.Curriculum curriculum, TimeRange effectivity)
        {
            // Overload without a label. The version is stored as an empty string.
            return CreateInternal(manager, curriculum, string.Empty, effectivity);
        }

        /// <summary>
        /// The order matters. CreateEntity returns an entity not yet in the cache, the fields are
        /// filled in, and AddToManager runs last so the entity enters the manager as Added with its
        /// key, dates and curriculum already set.
        /// </summary>
        private static CurriculumVersion CreateInternal(EntityManager manager, DomainModel.Curriculum curriculum, string version, TimeRange effectivity)
        {
            CurriculumVersion entity = manager.CreateEntity<CurriculumVersion>();

            entity.InternalId = System.Guid.NewGuid();
            entity.Version = version;
            // The Effectivity setter writes both dates raw. This skips the AfterSet interceptors,
            // so the end date is stored as given rather than normalized by GetOfficialEffectiveTo.
            entity.Effectivity = effectivity;
            entity.Curriculum = BaseEntity.ResolveEntity(curriculum, manager);
            // Set as draft
            entity.Status = (int)BaseEntity.EntityStatus.Active;
            entity.EntityAspect.AddToManager();

            return entity;
        }

        /// <summary>
        /// Clone an existing Curriculum Version.
        /// </summary>
        /// <param name="manager">The EntityManager used to create the new Curriculum Version.</param>
        /// <param name="sourceVersion">The Curriculum Version to use as a source for the new Curriculum Version.</param>
        /// <param name="effectivity">The effectivity to use for the new Curriculum Version.</param>
        /// <returns>The created entity.</returns>
        public static CurriculumVersion CreateFrom(EntityManager manager, CurriculumVersion sourceVersion, TimeRange effectivity)
        {
            // Copies the label, curriculum and training links of an existing version into a new
            // Added version. The caller may give a new effectivity.
            CurriculumVersion entity = manager.CreateEntity<CurriculumVersion>();

            entity.InternalId = System.Guid.NewGuid();

            // The label, curriculum and training links come from the resolved instance. The
            // effectivity fallback on the next line reads sourceVersion directly.
            CurriculumVersion cv = BaseEntity.ResolveEntity(sourceVersion, manager);
            entity.Version = cv.Version;
            // A null effectivity reuses the source's range. The Effectivity setter copies it into
            // a new TimeRange, so the two versions do not share one object.
            entity.Effectivity = effectivity == null ? sourceVersion.Effectivity : effectivity;
            entity.Curriculum = cv.Curriculum;

            // Set as draft
            entity.Status = (int)BaseEntity.EntityStatus.Active;

            //Associate Trainings from Source.
            foreach (var tv in cv.RelCurriculumVersionTraining)
            {
                // The loop sees only what AfterGetRelCurriculumVersionTraining lets through:
                // active links, and none when the curriculum denies viewing containment. Links
                // whose Training is null are skipped.
                Training tmpTraining = tv.Training;
                if (tmpTraining != null)
                {
                    // AssignTraining looks for an existing link first, so a training that appears
                    // twice in the source produces only one link on the clone.
                    entity.AssignTraining(manager, tmpTraining);
                }
            }

            // The entity is added to the manager only after all links exist, mirroring
            // CreateInternal.
            entity.EntityAspect.AddToManager();

            return entity;
        }

        #endregion

        #region GetEntityStatus

        /// <summary>
        /// Return the status of the Curriculum Version.
        /// </summary>
        /// <returns></returns>
        public override BaseEntity.EntityStatus GetEntityStatus()
        {
            // Casts the stored int straight to the enum, so any stored number maps to an enum
            // value even if no member is defined for it.
            return (DomainModel.BaseEntity.EntityStatus)this.Status;
        }

        #endregion

        #region AssignRemove Training

        /// <summary>
        /// Assign a Training to Current CurriculumVersion
        /// </summary>
        /// <param name="manager">An EntityManager used to create RelCurriculumVersionTraining Object</param>
        /// <param name="training">The Training to be updated with the Curriculum Version</param>
        /// <returns></returns>
        public RelCurriculumVersionTraining AssignTraining(EntityManager manager, DomainModel.Training training)
        {
            // Finds a visible link whose Training equals the argument, using ==. Calling the
            // method twice with the same training returns the same link. A link hidden by the
            // AfterGet filter is not found, so a new link is created in that case.
            var existingRelCurriculumVersionTraining = this.RelCurriculumVersionTraining.Where(r => r.Training == training).FirstOrDefault();

            if (null == existingRelCurriculumVersionTraining)
            {
                // A new link is created through RelCurriculumVersionTraining.Create with the given
                // manager, this version and the training.
                existingRelCurriculumVersionTraining = DomainModel.RelCurriculumVersionTraining.Create(manager, this, training);
            }

            return existingRelCurriculumVersionTraining;

        }


        /// <summary>
        /// Remove a training from current CurriculumVersion 
        /// </summary>
        /// <param name="training">The Training need to be removed from Current CurriculumVersion</param>
        public void RemoveTraining(DomainModel.Training training)
        {
            // Does nothing when no visible link matches the training. Otherwise the link entity is
            // marked deleted and then taken out of the list that was returned.
            var existingRelCurriculumVersionTraining = this.RelCurriculumVersionTraining.Where(r => r.Training == training).FirstOrDefault();

            if (null != existingRelCurriculumVersionTraining)
            {
                existingRelCurriculumVersionTraining.EntityAspect.Delete();
                this.RelCurriculumVersionTraining.Remove(existingRelCurriculumVersionTraining);
            }
        }
        
	    #endregion

        #region GetTrainings

        /// <summary>
        /// Return all Trainings related the Current CurriculumVersion .
        /// </summary>
        public IList<Training> GetTrainings()
        {
            // The empty list assigned here is replaced by the projection below. The result is a
            // new list, independent of the relation.
            IList<Training> trainings = new List<Training>();

            // The projection does not filter, so a link whose Training is null shows up as a null
            // entry. It reads the filtered relation, so the result is empty when the curriculum
            // denies viewing containment.
            var listTrainings = this.RelCurriculumVersionTraining.Select(tv => tv.Training);

            trainings = listTrainings.ToList();

            return trainings;
        }

        #endregion

        #region Delete

        /// <summary>
        /// Delete a CurriculumVersion.
        /// </summary>
        protected override void Delete()
        {
            // Decides whether to mark this version Deleted. That happens when the curriculum is
            // already Deleted, or when it is not Deleted and has more than one version. Example:
            // an active curriculum with three versions sets the flag. A curriculum with one
            // version, this one, throws. With one version that is not this one, or with no
            // curriculum, the flag stays false and only the training links are deleted.
            bool logCurriculumCurrentUpdate = false;

            if (null != this.Curriculum)
            {
                if (this.Curriculum.Status == (int)BaseEntity.EntityStatus.Deleted)
                {
                    logCurriculumCurrentUpdate = true;
                }
                else if (this.Curriculum.CurriculumVersions.Count == 1)
                {
                    // With exactly one version in the list, First() is that version, and it is
                    // compared with this one.
                    CurriculumVersion firstVersion = this.Curriculum.CurriculumVersions.First();

                    // Check if it's the last one and throw validation error
                    if (firstVersion.Equals(this))
                    {
                        throw new DordaDor.SkillCon.ValidationException(ErrorMessages.SE_LastCurriculumVersionCannotBeDeleted);
                    }
                }
                else if (this.Curriculum.Status != (int)BaseEntity.EntityStatus.Deleted && this.Curriculum.CurriculumVersions.Count > 1)
                {
                    logCurriculumCurrentUpdate = true;
                }
            }

            // The check skips a null or empty list. Each visible link is marked deleted through
            // its EntityAspect, regardless of the flag.
            if(this.RelCurriculumVersionTraining != null && this.RelCurriculumVersionTraining.FirstOrDefault() != null)
            {
                foreach (RelCurriculumVersionTraining tmpTVTraining in this.RelCurriculumVersionTraining)
                {
                    tmpTVTraining.EntityAspect.Delete();
                }
            }
                        
            // Set as deleted
            if (logCurriculumCurrentUpdate)
                this.Status = (int)DomainModel.BaseEntity.EntityStatus.Deleted;
        }
        #endregion

        #region ToString

        /// <summary>
		/// Returns a short hand string describing the curriculum
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
            // Produces text such as "CurriculumVersion: <version>, <from> - <to>" using
            // DateTimeHelper's short date-time format. The queued messages and audit actions in
            // this class use it as their description.
            string description = string.Format(@"{0}: {1}, {2} - {3}", GetType().Name, this.Version, DordaDor.Core.DateTimeHelper.ToShortDateTimeString(this.EffectiveFrom), DordaDor.Core.DateTimeHelper.ToShortDateTimeString(this.EffectiveTo));
            return description;
		}

        #endregion

        #region Interface implementations

        #region IOnLogAction Implementation

        /// <summary>
        /// Log actions using Audit Trail.
        /// </summary>
        /// <param name="em">Current domain entity cache manager.</param>
        /// <param name="user">Logged in user.</param>
        /// <param name="dateTimeStamp">Time stamp.</param>
        protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            // Get Entity state
            EntityState entityState = this.EntityAspect.EntityState;

            // Chooses the audit record and messages by entity state. Unchanged or Detached states
            // fall through with no logging.
            switch (entityState)
            {
                // A new version gets a VersionCreated audit record and a queued
                // UpdateCurriculumCurrent message for its curriculum.
                case EntityState.Added:
                    this.OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.Curriculum);
                    // This uses this.Curriculum.InternalId, so it needs the curriculum to be set.
                    EnqueueMessageType<UpdateCurriculumCurrent>(new UpdateCurriculumCurrent(user.Name, dateTimeStamp, this.Curriculum.InternalId, GetType().Name, ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId));
                    break;

                // A status of Deleted on a Modified entity is how Delete's change shows up here.
                // It is logged as a deletion, and the break below skips the edit log.
                case EntityState.Modified:
                    // Check if the CurriculumVersion is in Deleted state
                    if (GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                    {
                        this.OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.Curriculum);

                        // UpdateCurriculumCurrent is queued only while the parent curriculum is
                        // Active. UpdateRelEmployeeTrainingByCurriculumSP is queued for every
                        // deleted version.
                        if(this.Curriculum.GetEntityStatus() == DomainModel.BaseEntity.EntityStatus.Active)
                        {
                            // Log Curriculum Update()
                            EnqueueMessageType<UpdateCurriculumCurrent>(new UpdateCurriculumCurrent(user.Name, dateTimeStamp, this.Curriculum.InternalId, GetType().Name, ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId));
                        }

                        // Log UpdateRelEmployeeTrainingByCurriculum()
                        EnqueueMessageType<UpdateRelEmployeeTrainingByCurriculumSP>(
                            new UpdateRelEmployeeTrainingByCurriculumSP(user.Name, this.InternalId, UpdateRelEmployeeTrainingByCurriculumSP.EntityTypes.CurriculumVersion, ToString(), user.UserId)
                        );
                        break;
                    }
                    else if (EffectivityHasChanges)
                    {
                        EnqueueMessageType<UpdateCurriculumCurrent>(new UpdateCurriculumCurrent(user.Name, dateTimeStamp, this.Curriculum.InternalId, GetType().Name, ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId));
                    }
                    this.OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Curriculum, null);
                    break;

                // The Deleted state is rejected with NotSupportedException.
                case EntityState.Deleted:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// A null or empty category falls back to the type name. OnLogAction always passes
        /// AuditActionCategoryID.Curriculum. The action is recorded against this version with its
        /// curriculum, and AddLogDetail attaches the current values.
        /// </summary>
        protected override void OnLogDataAdded(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type t = this.GetType();
            actionCategory = actionCategory == null || actionCategory.Equals(string.Empty) ? t.Name : actionCategory;

            string actionCategoryID = AuditActionID.VersionCreated;

            AuditTrailLogger logger = new AuditTrailLogger(em);

            DomainModelAuditTrail.auAction auAct = logger.LogAction(actionCategory, actionCategoryID, this, this.Curriculum, null, user.Name, dateTimeStamp);

            AddLogDetail(em, auAct);
        }

        /// <summary>
        /// Records a VersionDataEdited action, then lets the base method add the property details
        /// and return the action. The incoming auAct argument is replaced by that result.
        /// </summary>
        protected override DomainModelAuditTrail.auAction OnLogDataEdited(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory, DomainModelAuditTrail.auAction auAct)
        {
            string actionCategoryID = AuditActionID.VersionDataEdited;

            AuditTrailLogger logger = new AuditTrailLogger(em);

            DomainModelAuditTrail.auAction audAct = logger.LogAction(actionCategory, actionCategoryID, this, this.Curriculum, null, user.Name, dateTimeStamp);

            auAct = base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, audAct);

            if(null != auAct)
            {
                // Detail property names are compared with PathFor strings, so this only matches if
                // the base method names details by the same property path. A changed EffectiveFrom
                // or EffectiveTo queues the SP recalculation plus a
                // WaitForMessageCompletionAggregable that carries the SP message's MessageId and
                // type name, linking the two messages.
                if(auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(PathFor(c=>c.EffectiveFrom)) || ad.PropertyName.Equals(PathFor(c => c.EffectiveTo))) != null)
                {
                    UpdateRelEmployeeTrainingByCurriculumSP updateRelEmployeeTrainingByCurriculum = new UpdateRelEmployeeTrainingByCurriculumSP(user.Name,
                        this.InternalId, UpdateRelEmployeeTrainingByCurriculumSP.EntityTypes.CurriculumVersion, this.ToString(), user.UserId);
                    this.EnqueueMessageType(updateRelEmployeeTrainingByCurriculum);
                    this.EnqueueMessageNRtDW(
                        new WaitForMessageCompletionAggregable(this.Curriculum.InternalId, user.Name, dateTimeStamp, updateRelEmployeeTrainingByCurriculum.MessageId,
                            updateRelEmployeeTrainingByCurriculum.GetType().Name, user.UserId, updateRelEmployeeTrainingByCurriculum.MessageId, "SkillConNRtDWMessageTypes.CurriculumEffectivityUpdated")
                        );
                }
            }

            return auAct;
        }

        /// <summary>
        /// Same pattern as OnLogDataAdded, using the VersionDeleted action id.
        /// </summary>
        protected override void OnLogDataDeleted(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type t = this.GetType();
            actionCategory = actionCategory == null || actionCategory.Equals(string.Empty) ? t.Name : actionCategory;

            string actionCategoryID = AuditActionID.VersionDeleted;

            AuditTrailLogger logger = new AuditTrailLogger(em);

            DomainModelAuditTrail.auAction auAct = logger.LogAction(actionCategory, actionCategoryID, this, this.Curriculum, null, user.Name, dateTimeStamp);

            AddLogDetail(em, auAct);
        }

        /// <summary>
        /// Adds three details with a null old value and the current value as the new one. The dates
        /// are written with ToShortDateString, so their time part does not appear in the log.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, DomainModelAuditTrail.auAction auAct)
        {
            auAct.AddDetail(em, CurriculumVersion.PathFor(cv => cv.Version), null, Version);
            auAct.AddDetail(em, CurriculumVersion.PathFor(cv => cv.EffectiveFrom), null, DordaDor.Core.DateTimeHelper.ToShortDateString(EffectiveFrom));
            auAct.AddDetail(em, CurriculumVersion.PathFor(cv => cv.EffectiveTo), null, DordaDor.Core.DateTimeHelper.ToShortDateString(EffectiveTo));
        }
        #endregion

        #region IMessageService Implementation

        /// <summary>
        /// Returns null when settings are missing or the endpoint is empty. Otherwise each call
        /// builds a new MessageProcessorTrigger for the configured endpoint.
        /// </summary>
        protected override BaseMessageTrigger OnGetTrigger()
        {
            if (SkillConConfig.Settings == null || string.IsNullOrEmpty(SkillConConfig.Settings.MessageProcessorEndpoint))
            {
                return null;
            }

            DordaDor.Core.MessageTrigger.BaseMessageTrigger trigger = new MessageProcessorTrigger(SkillConConfig.Settings.MessageProcessorEndpoint);
            return trigger;
        }
		#endregion

        #region IDataEntity Implementation

        /// <summary>
        /// This class provides global intercepts which are triggered when certain CurriculumVersion actions (Add, Modify, Update) occur.
        /// The intercepts are overwritten by this as this method is visited before the class specific intercepts.
        /// </summary>
        protected override void BeforeSave()
        {
            // Two independent blocks follow. The first runs only when the effectivity changed, or
            // always for an Added version, and validates and adjusts dates. The second runs on
            // every save and may synchronously update the parent curriculum.
            Trace.WriteLine(string.Format(@"{0} {1}", GetType().ToString(), "BeforeSave"));

            EntityManager entityManager = this.EntityAspect.EntityManager;

            AppHelperEntityManager appHelperEntityManager = new AppHelperEntityManager(entityManager);
            UserIdentity currentUser = appHelperEntityManager.GetUserIdentity();

            // EffectivityHasChanges is true for every Added version, so new versions always enter
            // this block.
            if (this.EffectivityHasChanges)
            {
                // A version already validated since its last date change skips validation. Setting
                // a date clears this flag.
                if (!EffectivityValidated)
                {
                    // The validation and automatic updates of other Curriculum Versions are only done on Added and Modified Curriculum Versions

                    // The validation of the Effectivity also takes the Added and Deleted Curriculum Versions into account
                    // - Added CurriculumVersions will potentially modify the already existing CurriculumVersions
                    if (this.EntityAspect.EntityState == EntityState.Added)
                    {
                        // For a new version, look at Modified siblings whose original EffectiveTo
                        // was the max date and whose EffectiveTo has since changed. Each such
                        // sibling is closed on the day before this version starts. Example:
                        // sibling starts day 1, new version starts day 10, so the sibling's
                        // EffectiveTo becomes day 9. A sibling starting on day 10 or later throws
                        // instead.
                        var deletedCurriculumVersions = this.Curriculum.CurriculumVersions.Where(cv => cv.EntityAspect.EntityState == EntityState.Modified);
                        foreach (var deletedCurriculumVersion in deletedCurriculumVersions)
                        {
                            if (!deletedCurriculumVersion.EffectivityValidated)
                            {
                                // The value is read as originally loaded. A null or non-DateTime
                                // value skips the sibling.
                                var eto = deletedCurriculumVersion.GetRawPropertyValue(CurriculumVersion.PropertyMetadata.EffectiveTo, EntityVersion.Original);
                                if (null != eto && (eto is DateTime))
                                {
                                    var etoTemp = (DateTime)(eto);
                                    if (Defines.IsMaxDate(etoTemp))
                                    {
                                        if (!deletedCurriculumVersion.EffectiveTo.Equals(etoTemp))
                                        {
                                            DateTime tempNewCurrentDT = default(DateTime);
                                            // Date drops the time of day before stepping back one
                                            // day. A start of day 10 at 08:00 still gives day 9 at
                                            // midnight.
                                            tempNewCurrentDT = this.EffectiveFrom.Date.AddDays(-1);
                                            if (!deletedCurriculumVersion.EffectiveTo.Equals((tempNewCurrentDT)))
                                            {
                                                if (deletedCurriculumVersion.EffectiveFrom >= this.EffectiveFrom)
                                                {
                                                    string errorMessage = string.Format(ErrorMessages.SE_TheNewVersion0CannotBeStartedOn1WhichIsBeforeTheLastVersion2EffectiveFrom3,
                                                        this.Version, this.EffectiveFrom.ToString(DateTimeHelper.ShortDateFormat), deletedCurriculumVersion.Version, deletedCurriculumVersion.EffectiveFrom.ToString(DateTimeHelper.ShortDateFormat));
                                                    throw new DordaDor.SkillCon.ValidationException(errorMessage);
                                                }

                                                // Assigning EffectiveTo runs its interceptors, which
                                                // normalize the value and clear the sibling's flag.
                                                // The flag is set to true only after Validate
                                                // returns, so that true value is kept.
                                                deletedCurriculumVersion.EffectiveTo = tempNewCurrentDT;

                                                VersionValidatorCurriculum versionValidatorCurriculum = new VersionValidatorCurriculum(deletedCurriculumVersion, this.EntityAspect.EntityManager as DomainModelEntityManager);
                                                versionValidatorCurriculum.Validate();
                                                deletedCurriculumVersion.EffectivityValidated = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (this.EntityAspect.EntityState == EntityState.Modified)
                    {
                        // Mirror case for an edited version. If it was open-ended when loaded and
                        // its end has changed, it is closed on the day before an Added sibling
                        // starts. It throws if it starts on or after that sibling. The message
                        // arguments are swapped so the added sibling is named as the new version.
                        if (!this.EffectivityValidated)
                        {
                            object eto = this.GetRawPropertyValue(CurriculumVersion.PropertyMetadata.EffectiveTo, EntityVersion.Original);
                            // When no original DateTime exists, EmptyDate is used, so the
                            // IsMaxDate test below fails and nothing is adjusted.
                            var etoTemp = Defines.EmptyDate;
                            if (null != eto && (eto is DateTime))
                            {
                                etoTemp = (DateTime)(eto);
                            }

                            if (Defines.IsMaxDate(etoTemp))
                            {
                                if (!this.EffectiveTo.Equals(etoTemp))
                                {
                                    // Only the first Added sibling found is considered.
                                    CurriculumVersion addedCV = this.Curriculum.CurriculumVersions.Where(cv => cv.EntityAspect.EntityState == EntityState.Added).FirstOrDefault();
                                    if (!BaseEntity.IsNullEntity(addedCV))
                                    {
                                        DateTime tempEffectiveToDT = default(DateTime);
                                        tempEffectiveToDT = addedCV.EffectiveFrom.Date.AddDays(-1);
                                        if (!this.EffectiveTo.Equals((tempEffectiveToDT)))
                                        {
                                            if (this.EffectiveFrom >= addedCV.EffectiveFrom)
                                            {
                                                string errorMessage = string.Format(ErrorMessages.SE_TheNewVersion0CannotBeStartedOn1WhichIsBeforeTheLastVersion2EffectiveFrom3,
                                                    addedCV.Version, addedCV.EffectiveFrom.ToString(DateTimeHelper.ShortDateFormat), this.Version, this.EffectiveFrom.ToString(DateTimeHelper.ShortDateFormat));
                                                throw new DordaDor.SkillCon.ValidationException(errorMessage);
                                            }

                                            // This assignment runs the EffectiveTo interceptors
                                            // and clears the flag. The validation block below sets
                                            // it again.
                                            this.EffectiveTo = tempEffectiveToDT;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // If we are here we need to validate the current curriculum version
                    {
                        // Every version that reaches this point is validated. The flag is set only
                        // after Validate returns, so if Validate throws, the flag stays false and
                        // the next save validates again.
                        VersionValidatorCurriculum versionValidatorCurriculum = new VersionValidatorCurriculum(this, this.EntityAspect.EntityManager as DomainModelEntityManager);
                        versionValidatorCurriculum.Validate();
                        EffectivityValidated = true;
                    }
                }

                // Create any missing pseudos.
                if (MessageProcessorFactory.Instance().IsCreatingPseudos() && this.EntityAspect.EntityState != EntityState.Added)
                {
                    UpdateRelEmployeeTrainings updateRelEmployeeTrainings = new UpdateRelEmployeeTrainings(
                        currentUser.Name, SysConfig.GetCurrentDate(this.EntityAspect.EntityManager), this.Curriculum.InternalId, typeof(Curriculum).Name, this.ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, currentUser.UserId);

                    // The message is pointed at this entity's own manager before it runs.
                    updateRelEmployeeTrainings.DomainEntityManager = this.EntityAspect.EntityManager as DomainModelEntityManager;
                    updateRelEmployeeTrainings.Execute();
                }
            }
            // If it is not added - it should be assigned.
            {
                // Runs on every save. It reads this.Curriculum without a null check. An Added or
                // Deleted curriculum is skipped here, as the existing comments note.
                bool curriculumIsAdded = this.Curriculum.EntityAspect.EntityState == EntityState.Added;
                // If the Curriculum is added do nothing (it will be handled in the curriculms hasAdded and hasDeleted Methods)

                bool curriculumIsDeleted = this.Curriculum.GetEntityStatus() == BaseEntity.EntityStatus.Deleted;
                // If the Curriculum is deleted do nothing (it will be handled in the curriculms hasAdded and hasDeleted Methods)

                if (!curriculumIsAdded && !curriculumIsDeleted)
                {
                    // Update the curricula after they have been processed
                    if (MessageProcessorFactory.Instance().IsCreatingPseudos())
                    {
                        // The curriculum is updated synchronously when this version is new, its
                        // dates changed, or its status is Deleted, and only while pseudos are
                        // being created.
                        if (this.EntityAspect.EntityState == EntityState.Added || this.EffectivityHasChanges || this.GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                        {
                            DateTime currentDateTime = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);

                            DomainModelEntityManager domainModelEmployeeEntityManager = this.EntityAspect.EntityManager as DomainModelEntityManager;
                            UpdateCurriculumCurrent updateCurriculumStatus =
                                new UpdateCurriculumCurrent(
                                    currentUser.Name, currentDateTime, this.Curriculum.InternalId, GetType().Name, this.ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, currentUser.UserId);
                        
                            // The message gets the entity's manager before Execute, in the same
                            // way as UpdateRelEmployeeTrainings above.
                            updateCurriculumStatus.DomainEntityManager = domainModelEmployeeEntityManager;

                            updateCurriculumStatus.Execute();
                        }
                    }
                }
            }

        }
        #endregion

        #region Interceptors
        /// <summary>
        /// Interceptor for AfterGet of property RelCurriculumVersionTraining
        /// </summary>
        /// <param name="args">Information about each get. Intercept execution to change value before it is returned to caller.</param>
        [AfterGet(CurriculumVersion.EntityPropertyNames.RelCurriculumVersionTraining)]
        public void AfterGetRelCurriculumVersionTraining(NavigationEntityPropertyGetInterceptorArgs<CurriculumVersion, RelatedEntityList<RelCurriculumVersionTraining>> args)
        {
            // A null argument or value is returned unchanged.
            if(null != args && null != args.Value)
            {
                List<RelCurriculumVersionTraining> relCurriculumVersionTrainingTempList;
                IPermissable parentIPermissable = this.Curriculum; //CurriculumVersions don't have their own permissions, use the curricula ones.
                if(null != parentIPermissable && parentIPermissable.CanViewContainment())
                {
                    // When the parent curriculum allows viewing containment, only links accepted
                    // by BaseEntity.IsActive are kept.
                    relCurriculumVersionTrainingTempList = args.Value.Where(BaseEntity.IsActive).ToList();
                }
                else
                {
                    // With no curriculum, or without permission, the caller gets an empty list.
                    relCurriculumVersionTrainingTempList = new List<RelCurriculumVersionTraining>();
                }

                // The new list reuses the original ListReference, so it stays tied to the same
                // relation even though it holds a filtered copy.
                ListEntityReference<RelCurriculumVersionTraining> tempReference = args.Value.ListReference;
                RelatedEntityList<RelCurriculumVersionTraining> tempList = new RelatedEntityList<RelCurriculumVersionTraining>(relCurriculumVersionTrainingTempList, tempReference);
                // Callers receive this filtered list instead of the full relation. AssignTraining,
                // RemoveTraining, GetTrainings, Delete and CreateFrom all work on it.
                args.Value = tempList;
            }
        }

        /// <summary>
        /// Interceptor for AfterSet of property EffectiveTo
        /// </summary>
        /// <param name="args">Information about each set. Intercept execution to add additional functionality to set.</param>
        [AfterSet(CurriculumVersion.EntityPropertyNames.EffectiveTo)]
        public void AfterSet(DataEntityPropertySetInterceptorArgs<CurriculumVersion, System.DateTime> args)
        {
            // A null argument or instance leaves the value as assigned.
            if (null == args || null == args.Instance)
            {
                return;
            }
            // args.Value is the value just set. It is passed through
            // SysConfig.GetOfficialEffectiveTo and written back through the property setter.
            // Writes made by the Effectivity setter use SetValueRaw and never reach this
            // interceptor.
            args.Instance.EffectiveTo = SysConfig.GetOfficialEffectiveTo(args.Value);
        }
		#endregion
        #endregion
    }
}
