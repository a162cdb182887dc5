/*
 * Represents one employment, which links a person to an organisation for a date range, with an
 * optional role and an optional supervisor, as an IdeaBlade entity. Every scalar and navigation
 * property reads and writes through a static descriptor in PropertyMetadata. The cached
 * Effectivity range is kept in step with EffectiveFrom and EffectiveTo both when it is read and
 * through after-set handlers. On save, BeforeSave runs version validation for changed dates,
 * checks the licence quota for trainee employments, and runs synchronous update messages.
 * OnLogAction then writes audit entries and queues messages according to the entity state. Delete
 * is soft: it runs supervision and head-of-department checks and then marks Status as Deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Data;

using System.Runtime.Serialization;

using DomainModel.MessageProcessing;
using DomainModel.MessageTypes;
using DomainModel.Resources;
using DomainModel.Security;

using DomainModelAuditTrail;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

using DordaDor;
using DordaDor.Core;
using DordaDor.Core.IdeaBladeExtended;
using DordaDor.Core.Logger;
using DordaDor.Core.MessageQueue;
using DordaDor.Core.Permission;
using DordaDor.Core.Validator;
using DordaDor.Security;
using DordaDor.SkillCon;
using DordaDor.SkillCon.ResourceCode;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.ThirdParty.IdeaBlade.Server;

namespace DomainModel
{
	[DataContract(IsReference = true)]	// For serialization need to declare entities as serializable objects
	[DefaultEntitySetName("DataModelSkillConContext.Employments")]
	[DataSourceKeyName("DataModelSkillConContext")]
	public partial class Employment : BaseEntity, IPermissable
	{
		
		/// <summary>
		/// Turns a lambda such as e =&gt; e.Supervisor into IdeaBlade's property-path string. The
		/// audit code below uses these strings to name and look up log details, so renaming a
		/// property changes the logged names along with it.
		/// </summary>
		public static string PathFor(Expression<Func<Employment, Object>> expr)
		{
			return IdeaBlade.Core.PropertyPath.For<Employment>(expr);
		}
		
		#region Custom Property Metadata

		public partial class PropertyMetadata 
        {
            #region Metadata Construction
            /// <summary>
            /// Builds one descriptor per property. Every public property below delegates its get
            /// and set to these, so a new column needs a descriptor here, a field in the Metadata
            /// Properties region and an accessor that uses it.
            /// </summary>
            static PropertyMetadata() {
                    // The boolean flags line up with the declared types. Properties declared as
                    // Nullable or string pass true in the second position, and only InternalId
                    // passes true in the third, matching its [Key] attribute. The sixth argument
                    // names the navigation property that a foreign-key column belongs to, and is
                    // null for plain columns.
                    InternalId = new IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Guid>("InternalId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    OrganisationId = new IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Guid>("OrganisationId", false, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, "Organisation", true);
                    PersonId = new IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Guid>("PersonId", false, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, "Person", true);
                    RoleInOrganisationId = new IdeaBlade.EntityModel.DataEntityProperty<Employment, Nullable<System.Guid>>("RoleInOrganisationId", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, "RoleInOrganisation", true);
                    EffectiveFrom = new IdeaBlade.EntityModel.DataEntityProperty<Employment, System.DateTime>("EffectiveFrom", false, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    EffectiveTo = new IdeaBlade.EntityModel.DataEntityProperty<Employment, System.DateTime>("EffectiveTo", false, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    InternalEmployee = new IdeaBlade.EntityModel.DataEntityProperty<Employment, Nullable<bool>>("InternalEmployee", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    FieldSalesForce = new IdeaBlade.EntityModel.DataEntityProperty<Employment, Nullable<bool>>("FieldSalesForce", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    Position = new IdeaBlade.EntityModel.DataEntityProperty<Employment, string>("Position", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    Company = new IdeaBlade.EntityModel.DataEntityProperty<Employment, string>("Company", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    SupervisorId = new IdeaBlade.EntityModel.DataEntityProperty<Employment, Nullable<System.Guid>>("SupervisorId", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, "Supervisor", true);
                    WithdrawalCode = new IdeaBlade.EntityModel.DataEntityProperty<Employment, string>("WithdrawalCode", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    WithdrawalReason = new IdeaBlade.EntityModel.DataEntityProperty<Employment, string>("WithdrawalReason", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    AlternateOrganisationName = new IdeaBlade.EntityModel.DataEntityProperty<Employment, string>("AlternateOrganisationName", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    // RowVersion is the only descriptor given ConcurrencyStrategy.AutoIncrement,
                    // which agrees with the ConcurrencyStrategy attribute on its accessor; every
                    // other column passes None.
                    RowVersion = new IdeaBlade.EntityModel.DataEntityProperty<Employment, int>("RowVersion", false, false, IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement, false, null, true);
                    Status = new IdeaBlade.EntityModel.DataEntityProperty<Employment, int>("Status", false, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    CreatedBy = new IdeaBlade.EntityModel.DataEntityProperty<Employment, string>("CreatedBy", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    CreatedOn = new IdeaBlade.EntityModel.DataEntityProperty<Employment, Nullable<System.DateTime>>("CreatedOn", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    LastModifiedBy = new IdeaBlade.EntityModel.DataEntityProperty<Employment, string>("LastModifiedBy", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    LastModifiedOn = new IdeaBlade.EntityModel.DataEntityProperty<Employment, Nullable<System.DateTime>>("LastModifiedOn", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    CreatedByEmployee = new IdeaBlade.EntityModel.DataEntityProperty<Employment, string>("CreatedByEmployee", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    LastModifiedByEmployee = new IdeaBlade.EntityModel.DataEntityProperty<Employment, string>("LastModifiedByEmployee", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
                    // The navigation descriptors each name their relationship. Person and
                    // Supervisor both lead to Person, but through the different relationships
                    // FK_Employment_Person and FK_Employment_Supervisor, so they resolve from
                    // PersonId and SupervisorId respectively.
                    RoleInOrganisation = new IdeaBlade.EntityModel.NavigationScalarEntityProperty<Employment, BaseRole>("RoleInOrganisation", true, "FK_Employment_BaseRole", IdeaBlade.EntityModel.QueryDirection.ToRole2, true);
                    Organisation = new IdeaBlade.EntityModel.NavigationScalarEntityProperty<Employment, Organisation>("Organisation", true, "FK_Employment_Organisation", IdeaBlade.EntityModel.QueryDirection.ToRole2, true);
                    Person = new IdeaBlade.EntityModel.NavigationScalarEntityProperty<Employment, Person>("Person", true, "FK_Employment_Person", IdeaBlade.EntityModel.QueryDirection.ToRole2, true);
                    Supervisor = new IdeaBlade.EntityModel.NavigationScalarEntityProperty<Employment, Person>("Supervisor", true, "FK_Employment_Supervisor", IdeaBlade.EntityModel.QueryDirection.ToRole2, true);

            } 
            #endregion
            #region Metadata Properties
            /// <summary>
            /// These static readonly fields are assigned only in the static constructor above. The
            /// accessors, the audit code and the Effectivity setter pass them to GetValue,
            /// SetValue, SetValueRaw and GetRawPropertyValue.
            /// </summary>
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Guid> InternalId;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Guid> OrganisationId;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Guid> PersonId;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Nullable<System.Guid>> RoleInOrganisationId;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.DateTime> EffectiveFrom;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.DateTime> EffectiveTo;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Nullable<bool>> InternalEmployee;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Nullable<bool>> FieldSalesForce;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, string> Position;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, string> Company;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Nullable<System.Guid>> SupervisorId;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, string> WithdrawalCode;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, string> WithdrawalReason;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, string> AlternateOrganisationName;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, int> RowVersion;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, int> Status;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, string> CreatedBy;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Nullable<System.DateTime>> CreatedOn;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, string> LastModifiedBy;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, System.Nullable<System.DateTime>> LastModifiedOn;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, string> CreatedByEmployee;
            public static readonly IdeaBlade.EntityModel.DataEntityProperty<Employment, string> LastModifiedByEmployee;
            public static readonly IdeaBlade.EntityModel.NavigationScalarEntityProperty<Employment, BaseRole> RoleInOrganisation;
            public static readonly IdeaBlade.EntityModel.NavigationScalarEntityProperty<Employment, Organisation> Organisation;
            public static readonly IdeaBlade.EntityModel.NavigationScalarEntityProperty<Employment, Person> Person;
            public static readonly IdeaBlade.EntityModel.NavigationScalarEntityProperty<Employment, Person> Supervisor;
            #endregion
		}
    	
    	#endregion
    	
    	#region  Class Attribute Accessors
    	
    	#region Scalar Properties

        /// <summary>
        /// Primary key, marked with [Key]. Create fills it with Guid.NewGuid before the entity is
        /// added to a manager. GetCommandPermissionsFor and the queued messages identify the
        /// employment by this value.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"InternalId", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Employment_InternalId")]
		[Key]
        public System.Guid InternalId {
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Hidden from binding and from generated fields. Create does not set it directly; it
        /// assigns the Organisation navigation instead, which carries the foreign key through
        /// FK_Employment_Organisation.
        /// </summary>
        [DataMember, Editable(true), Display(Name=@"OrganisationId", AutoGenerateField=false)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Employment_OrganisationId")]
        [Bindable(false)]
        public System.Guid OrganisationId {
            get { return PropertyMetadata.OrganisationId.GetValue(this); }
            set { PropertyMetadata.OrganisationId.SetValue(this, value); }
        }

        /// <summary>
        /// Like OrganisationId, this foreign key is filled through the Person navigation.
        /// DisassociateIfDepartmentHead compares it with the organisation's head person.
        /// </summary>
        [DataMember, Editable(true), Display(Name=@"PersonId", AutoGenerateField=false)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Employment_PersonId")]
        [Bindable(false)]
        public System.Guid PersonId {
            get { return PropertyMetadata.PersonId.GetValue(this); }
            set { PropertyMetadata.PersonId.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable because the role is optional in Create. Delete, ValidateSupervisions and
        /// DisassociateIfDepartmentHead test this raw foreign key against fixed role GUIDs, so they
        /// work even when the navigation is not loaded.
        /// </summary>
        [DataMember, Editable(true), Display(Name=@"RoleInOrganisationId", AutoGenerateField=false)]
        [Bindable(false)]
        public Nullable<System.Guid> RoleInOrganisationId {
            get { return PropertyMetadata.RoleInOrganisationId.GetValue(this); }
            set { PropertyMetadata.RoleInOrganisationId.SetValue(this, value); }
        }

        /// <summary>
        /// Start of the employment range. Its value is mirrored in the cached Effectivity, and
        /// AfterSetEffectiveFrom copies each new value into it.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"EffectiveFrom", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Employment_EffectiveFrom")]
        public System.DateTime EffectiveFrom {
            get { return PropertyMetadata.EffectiveFrom.GetValue(this); }
            set { PropertyMetadata.EffectiveFrom.SetValue(this, value); }
        }

        /// <summary>
        /// End of the employment range. Each set passes through two after-set handlers:
        /// AfterSetEffectiveTo copies the value into Effectivity, and AfterSet replaces it with
        /// SysConfig.GetOfficialEffectiveTo of the value.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"EffectiveTo", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Employment_EffectiveTo")]
        public System.DateTime EffectiveTo {
            get { return PropertyMetadata.EffectiveTo.GetValue(this); }
            set { PropertyMetadata.EffectiveTo.SetValue(this, value); }
        }

        /// <summary>
        /// Create sets this to true unless the seven-argument overload is called with false.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"InternalEmployee", AutoGenerateField=true)]
        public Nullable<bool> InternalEmployee {
            get { return PropertyMetadata.InternalEmployee.GetValue(this); }
            set { PropertyMetadata.InternalEmployee.SetValue(this, value); }
        }

        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"FieldSalesForce", AutoGenerateField=true)]
        public Nullable<bool> FieldSalesForce {
            get { return PropertyMetadata.FieldSalesForce.GetValue(this); }
            set { PropertyMetadata.FieldSalesForce.SetValue(this, value); }
        }

        /// <summary>
        /// The verifier allows null or empty text and limits the text to 100 characters; Company
        /// and WithdrawalReason carry the same limit.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"Position", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue = 100, IsRequired = false, ErrorMessageResourceName = "Employment_Position")]
        public string Position {
            get { return PropertyMetadata.Position.GetValue(this); }
            set { PropertyMetadata.Position.SetValue(this, value); }
        }

        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"Company", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue = 100, IsRequired = false, ErrorMessageResourceName = "Employment_Company")]
        public string Company {
            get { return PropertyMetadata.Company.GetValue(this); }
            set { PropertyMetadata.Company.SetValue(this, value); }
        }

        [DataMember, Editable(true), Display(Name=@"SupervisorId", AutoGenerateField=false)]
        [Bindable(false)]
        public Nullable<System.Guid> SupervisorId {
            get { return PropertyMetadata.SupervisorId.GetValue(this); }
            set { PropertyMetadata.SupervisorId.SetValue(this, value); }
        }

        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"WithdrawalCode", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue = 20, IsRequired = false, ErrorMessageResourceName = "Employment_WithdrawalCode")]
        public string WithdrawalCode {
            get { return PropertyMetadata.WithdrawalCode.GetValue(this); }
            set { PropertyMetadata.WithdrawalCode.SetValue(this, value); }
        }

        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"WithdrawalReason", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue = 100, IsRequired = false, ErrorMessageResourceName = "Employment_WithdrawalReason")]
        public string WithdrawalReason {
            get { return PropertyMetadata.WithdrawalReason.GetValue(this); }
            set { PropertyMetadata.WithdrawalReason.SetValue(this, value); }
        }

        /// <summary>
        /// This is the only text column here with a 1000-character limit.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"AlternateOrganisationName", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "Employment_AlternateOrganisationName")]
        public string AlternateOrganisationName {
            get { return PropertyMetadata.AlternateOrganisationName.GetValue(this); }
            set { PropertyMetadata.AlternateOrganisationName.SetValue(this, value); }
        }

        /// <summary>
        /// Concurrency column for the AutoIncrement strategy. It is editable and bindable like the
        /// business fields, but the concurrency strategy drives its value on save.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"RowVersion", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Employment_RowVersion")]
        [ConcurrencyStrategy(IdeaBlade.EntityModel.ConcurrencyStrategy.AutoIncrement)]
        public int RowVersion {
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Holds an EntityStatus value stored as an int. Create writes Active, Delete writes
        /// Deleted, and GetEntityStatus casts it back for the audit and save logic.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"Status", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "Employment_Status")]
        public int Status {
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
        }

        /// <summary>
        /// The created and modified audit columns each accept up to 150 characters, and none of
        /// them is required.
        /// </summary>
        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"CreatedBy", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Employment_CreatedBy")]
        public string CreatedBy {
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
        }

        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"CreatedOn", AutoGenerateField=true)]
        public Nullable<System.DateTime> CreatedOn {
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
        }

        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"LastModifiedBy", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Employment_LastModifiedBy")]
        public string LastModifiedBy {
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
        }

        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"LastModifiedOn", AutoGenerateField=true)]
        public Nullable<System.DateTime> LastModifiedOn {
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
        }

        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"CreatedByEmployee", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Employment_CreatedByEmployee")]
        public string CreatedByEmployee {
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
        }

        [DataMember, Editable(true), Bindable(true, BindingDirection.TwoWay), Display(Name=@"LastModifiedByEmployee", AutoGenerateField=true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "Employment_LastModifiedByEmployee")]
        public string LastModifiedByEmployee {
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
        }
     
        #endregion

        #region Navigation Properties

        /// <summary>
        /// Typed as BaseRole, although Create accepts a RoleInOrganisation.
        /// NeedValidateEmployeeCountQuota, CanSaveChanges, OnLogAction and Delete read
        /// RoleInOrganisation.InternalId directly, so these paths expect the navigation to yield an
        /// object.
        /// </summary>
        [DataMember, Display(Name=@"RoleInOrganisation", AutoGenerateField=false)]
        [Bindable(false)]
        public BaseRole RoleInOrganisation {
            get { return PropertyMetadata.RoleInOrganisation.GetValue(this); }
            set { PropertyMetadata.RoleInOrganisation.SetValue(this, value); }
        }

        /// <summary>
        /// This is also the root container returned by GetRootContainer, and the permission checks
        /// in CanSaveChanges run against it.
        /// </summary>
        [DataMember, Display(Name=@"Organisation", AutoGenerateField=false)]
        [Bindable(false)]
        public Organisation Organisation {
            get { return PropertyMetadata.Organisation.GetValue(this); }
            set { PropertyMetadata.Organisation.SetValue(this, value); }
        }

        /// <summary>
        /// Reads pass through AfterGetPerson. That handler returns null when the person fails
        /// IsActive, so this getter can give null even while PersonId holds a key. ToString and the
        /// audit code check for that case.
        /// </summary>
        [DataMember, Display(Name=@"Person", AutoGenerateField=false)]
        [Bindable(false)]
        public Person Person {
            get { return PropertyMetadata.Person.GetValue(this); }
            set { PropertyMetadata.Person.SetValue(this, value); }
        }

        /// <summary>
        /// Assigning this property directly changes only the foreign key. SetSupervisor also keeps
        /// the supervisor-role employments of the old and new supervisors in order.
        /// </summary>
        [DataMember, Display(Name=@"Supervisor", AutoGenerateField=false)]
        [Bindable(false)]
        public Person Supervisor {
            get { return PropertyMetadata.Supervisor.GetValue(this); }
            set { PropertyMetadata.Supervisor.SetValue(this, value); }
        }
     
        #endregion
        		
		#endregion
		
		#region EntityPropertyNames Sub-Class
		
	    /// <summary>
	    /// Declared with new to hide the base EntityPropertyNames while inheriting its constants.
	    /// These names match the descriptor names passed in the static constructor, one constant
	    /// per property.
	    /// </summary>
	    public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {

    	    #region Scalar Properties
    
            public const string InternalId = @"InternalId";
            public const string OrganisationId = @"OrganisationId";
            public const string PersonId = @"PersonId";
            public const string RoleInOrganisationId = @"RoleInOrganisationId";
            public const string EffectiveFrom = @"EffectiveFrom";
            public const string EffectiveTo = @"EffectiveTo";
            public const string InternalEmployee = @"InternalEmployee";
            public const string FieldSalesForce = @"FieldSalesForce";
            public const string Position = @"Position";
            public const string Company = @"Company";
            public const string SupervisorId = @"SupervisorId";
            public const string WithdrawalCode = @"WithdrawalCode";
            public const string WithdrawalReason = @"WithdrawalReason";
            public const string AlternateOrganisationName = @"AlternateOrganisationName";
            public const string RowVersion = @"RowVersion";
            public const string Status = @"Status";
            public const string CreatedBy = @"CreatedBy";
            public const string CreatedOn = @"CreatedOn";
            public const string LastModifiedBy = @"LastModifiedBy";
            public const string LastModifiedOn = @"LastModifiedOn";
            public const string CreatedByEmployee = @"CreatedByEmployee";
            public const string LastModifiedByEmployee = @"LastModifiedByEmployee";
         
	        #endregion
	
	        #region Navigation Properties
	        
			public const string RoleInOrganisation = @"RoleInOrganisation";
			public const string Organisation = @"Organisation";
			public const string Person = @"Person";
			public const string Supervisor = @"Supervisor";
			
			#endregion
		}
		#endregion
		
    	
        #region Effectiviy related properties and methods

        /// <summary>
        /// Lazily created cache behind Effectivity. It is replaced by the setter and corrected by
        /// the getter and the after-set handlers; it is not stored as a column.
        /// </summary>
        TimeRange m_Effectivity;

        /// <summary>
        /// The range view of EffectiveFrom and EffectiveTo. The stored properties are the source of
        /// truth: each read copies them back into the cached range. Changing Start or End on the
        /// returned object therefore does not reach the columns, and the next read resets them. To
        /// change the dates, assign a whole TimeRange through the setter or set the properties.
        /// </summary>
        public TimeRange Effectivity
        {
            get
            {
                // The cache is created on first read, whether the entity is new or was loaded.
                // Every later read reuses the same instance.
                if (m_Effectivity == null)
                {
                    m_Effectivity = new TimeRange(this.EffectiveFrom, this.EffectiveTo);    //for new created, unsaved entities as well as loaded entities
                }

                //check if it is still consistent
                if (this.m_Effectivity.Start != this.EffectiveFrom)
                {
                    this.m_Effectivity.Start = this.EffectiveFrom;
                }

                if (this.m_Effectivity.End != this.EffectiveTo)
                {
                    this.m_Effectivity.End = this.EffectiveTo;
                }

                return m_Effectivity;
            }
            set
            {
                // Null is rejected with the localized PE_Effectivity message, so the setter never
                // leaves the cache empty.
                if (value == null)
                {
                    throw new ArgumentNullException(DomainModel.Resources.ErrorMessages.PE_Effectivity);
                }

                // The setter copies Start and End into a new TimeRange, so later changes to the
                // caller's object do not alter this entity.
                this.m_Effectivity = new TimeRange(value.Start, value.End);

                #region Set EffectiveFrom if the value changed

                if (this.m_Effectivity.Start != this.EffectiveFrom)
                {
                    // The value is written through EntityAspect.SetValueRaw rather than through
                    // the EffectiveFrom setter, and only when it differs from the current value.
                    this.EntityAspect.SetValueRaw(PropertyMetadata.EffectiveFrom, this.m_Effectivity.Start);
                }

                #endregion

                #region Set EffectiveTo if the value changed

                if (this.m_Effectivity.End != this.EffectiveTo)
                {
                    // Written raw like EffectiveFrom. Create assigns EffectiveTo through the
                    // property right after setting Effectivity, and that sends the value through
                    // both after-set handlers.
                    this.EntityAspect.SetValueRaw(PropertyMetadata.EffectiveTo, this.m_Effectivity.End);
                }

                #endregion

            }
        }

        /// <summary>
        /// Keeps the cached Start equal to a newly set EffectiveFrom. Going through the Effectivity
        /// getter also creates the cache if it does not exist yet.
        /// </summary>
        [AfterSetAttribute("EffectiveFrom")]
        public void AfterSetEffectiveFrom(DataEntityPropertySetInterceptorArgs<Employment, System.DateTime> args)
        {
            Effectivity.Start = EffectiveFrom;
        }

        /// <summary>
        /// One of two after-set handlers on EffectiveTo; the other, AfterSet, normalises the value.
        /// Because the Effectivity getter resyncs on every read, the cached End matches the stored
        /// EffectiveTo whenever Effectivity is read.
        /// </summary>
        [AfterSetAttribute("EffectiveTo")]
        public void AfterSetEffectiveTo(DataEntityPropertySetInterceptorArgs<Employment, System.DateTime> args)
        {
            Effectivity.End = EffectiveTo;
        }

        #region Check if Effectivity has changes

        /// <summary>
        /// Find out if the ORIGINAL (ie in database) has different effective date range
        /// than the current one.
        /// </summary>
        public bool EffectivityHasChanges
        {
            get
            {
                // A newly added entity has no original version to compare with, so it always
                // counts as changed. That makes BeforeSave validate its dates and send its count
                // update.
                if (this.EntityAspect.EntityState == IdeaBlade.EntityModel.EntityState.Added)
                {
                    return true;
                }

                // read and compare Effective From
                object rawEF = GetRawPropertyValue(PropertyMetadata.EffectiveFrom, EntityVersion.Original);

                // Because the comparison stops at the first difference, EffectiveTo is not read
                // when EffectiveFrom already differs.
                if (!EffectiveFrom.Equals(rawEF))
                {
                    return true;
                }

                // read and compare EffectiveTo
                object rawET = GetRawPropertyValue(PropertyMetadata.EffectiveTo, EntityVersion.Original);

                if (!EffectiveTo.Equals(rawET))
                {
                    return true;
                }

                // False is reached only when the entity is not Added and both dates equal their
                // originals.
                return false;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Use this method to create a new Employment entity.
        /// At the very least, need to pass in the following information.
        /// </summary>        
        public static Employment Create(EntityManager manager, Organisation org, Person person,
            RoleInOrganisation role, TimeRange effectivity)
        {
            // Shortcut overload: the employee is marked as internal and not field sales force.
            return Create(manager, org, person, role, effectivity, true, false);
        }

        /// <summary>
        /// Use this method to create a new Employment entity.
        /// At the very least, need to pass in the following information.
        /// </summary>        
        public static Employment Create(
            EntityManager manager, Organisation org, Person person,
            RoleInOrganisation role, TimeRange effectivity,
            bool isInternalEmployee, bool isFieldSalesForce)
        {
            // The entity is created, filled in and only then attached with AddToManager. It
            // therefore enters the manager as Added, which EffectivityHasChanges, OnLogAction and
            // the quota count all rely on.
            Employment employment = manager.CreateEntity<Employment>();
            employment.InternalId = Guid.NewGuid();
            // Organisation and person are passed through ResolveEntity with the target manager
            // before assignment; the role gets the same treatment only when one is given.
            employment.Organisation = ResolveEntity<Organisation>(org, manager);
            employment.Person = ResolveEntity<Person>(person, manager);
            // A null role leaves RoleInOrganisation unset, so RoleInOrganisationId stays null and
            // the trainee and head-of-department branches elsewhere do not apply.
            if(role != null)
            {
                employment.RoleInOrganisation = ResolveEntity<RoleInOrganisation>(role, manager);
            }
            // effectivity must not be null: the setter throws ArgumentNullException, and the next
            // line dereferences it. Assigning the two properties after the range runs their
            // after-set handlers, so EffectiveTo ends up as its official value.
            employment.Effectivity = effectivity;
            employment.EffectiveFrom = effectivity.Start;
            employment.EffectiveTo = effectivity.End;
            employment.InternalEmployee = isInternalEmployee;
            employment.FieldSalesForce = isFieldSalesForce;
            // New employments always start Active, which is the status GetActiveEmploymentsCount
            // filters on.
            employment.Status = (int)EntityStatus.Active;

            // Attaching last means the property sets above ran before the entity was in the
            // manager.
            employment.EntityAspect.AddToManager();

            return employment;
        }

        #region Check if employment quota reaches when adding /deleting / activating (deactivating never hurts)

        /// <summary>
        /// Counts trainee employments with Active status straight from the data source
        /// (DataSourceOnly), so entities that are only in the cache are not included. An employment
        /// qualifies when its EffectiveTo falls in the same year as Defines.MaxDate, or when the
        /// current date lies within its range, both ends inclusive.
        /// </summary>
        public static int GetActiveEmploymentsCount(IdeaBlade.EntityModel.EntityManager em)
        {
            int activeEmployments = 0;
            // The current date comes from SysConfig for this manager, not from the machine clock.
            // The same source is used by every date test in this class.
            DateTime currentDateTime = SysConfig.GetCurrentDate(em);
            int maxYear = Defines.MaxDate.Year;
            // Inside the parentheses && binds tighter than ||. So a trainee whose EffectiveTo is
            // in the Defines.MaxDate year is counted even when its EffectiveFrom is still in the
            // future.
            activeEmployments = (from e in em.GetQuery<Employment>().With(IdeaBlade.EntityModel.QueryStrategy.DataSourceOnly) 
                                where e.Status == (int)Employment.EntityStatus.Active && e.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID)
                                && (e.EffectiveTo.Year.Equals(maxYear) 
                                || currentDateTime >= e.EffectiveFrom && currentDateTime <= e.EffectiveTo)
                                select e).Count();

            return activeEmployments;
        }

        /// <summary>
        /// Applies the same role and date test as the count queries to this one entity. Its only
        /// status test excludes Deleted rather than requiring Active. BeforeSave calls it to decide
        /// whether the licence quota must be checked.
        /// </summary>
        public bool NeedValidateEmployeeCountQuota()
        {
            if (this.Status == (int)EntityStatus.Deleted)
            {
                return false;
            }

            DateTime currentDateTime = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);
            int maxYear = Defines.MaxDate.Year;
            // RoleInOrganisation is dereferenced here, so a non-deleted employment reaching this
            // line needs a role object.
            if (this.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID))
            {
                if (this.EffectiveTo.Year.Equals(maxYear)
                    || currentDateTime >= this.EffectiveFrom && currentDateTime <= this.EffectiveTo)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same filter as GetActiveEmploymentsCount, run with DataSourceOnlyWithInversion. If
        /// currentEmployment is still Added, one is added for it. For example, 4 saved matches and
        /// an unsaved new trainee employment give 5. The quota check therefore counts the
        /// employment that is being saved.
        /// </summary>
        public static int GetActiveEmploymentsCountDataSourceAndCache(IdeaBlade.EntityModel.EntityManager em, Employment currentEmployment = null)
        {
            int activeEmployments = 0;
            DateTime currentDateTime = SysConfig.GetCurrentDate(em);
            int maxYear = Defines.MaxDate.Year;
            activeEmployments = (from e in em.GetQuery<Employment>().With(QueryStrategy.DataSourceOnlyWithInversion) 
                                where e.Status == (int)Employment.EntityStatus.Active && e.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID) 
                                && (e.EffectiveTo.Year.Equals(maxYear) 
                                || currentDateTime >= e.EffectiveFrom && currentDateTime <= e.EffectiveTo)
                                select e).Count();
            if (currentEmployment != null && currentEmployment.EntityAspect.EntityState == EntityState.Added)
            {
                activeEmployments++;
            }
            return activeEmployments;
        }

        #endregion

        #region Method for changing the supervisor of the employment.

        /// <summary>
        /// Sets the supervisor. Change the indirect relationship between person and organisation
        /// </summary>
        /// <param name="newSupervisor">The new supervisor.</param>
        public void SetSupervisor(Person newSupervisor)
        {
            // Four cases are handled. An existing supervisor being cleared goes through
            // CheckSupervisorEmployment and is removed. Null onto no supervisor does nothing. The
            // same supervisor again does nothing. Any other new supervisor gets a supervisor-role
            // employment when he has none current, and is then assigned.
            Person oldSupervisor = this.Supervisor;
            // IsNullEntity is used for the current value because an unset navigation may yield a
            // null entity rather than null; the new value is only compared with null.
            if (!IsNullEntity(oldSupervisor) && newSupervisor == null)
            {
                // at this point, must disassociate 
                CheckSupervisorEmployment(oldSupervisor);

                this.Supervisor = null;
                return;
            }
            if (newSupervisor == null)
            {
                return;
            }
            // Reference equality: the same Person instance counts as no change.
            if (!IsNullEntity(oldSupervisor) && oldSupervisor == newSupervisor)
            {
                // No need to change the supervisor
                return;
            }
            // VersionableEmployment is reset before CurrentEmployment is asked, so the lookup
            // below runs after the reset.
            newSupervisor.VersionableEmployment.Reset();

            RoleSupervisor rstemp = RoleSupervisor.GetSupervisorRole(this.EntityAspect.EntityManager);

            // Looks for a current employment of the new supervisor in the supervisor role. If
            // there is none, AddSupervisor is called for this employment's organisation.
            Employment res = newSupervisor.VersionableEmployment.CurrentEmployment(rstemp);

            if (res == null)
            {
                newSupervisor.AddSupervisor(this.Organisation);
            }
            
            // Only the clearing branch above runs CheckSupervisorEmployment. Replacing one
            // supervisor with another goes straight to this assignment.
            this.Supervisor = newSupervisor;
        }
        #endregion


        /// <summary>
        /// relevant enumeration for dealing with employee status
        /// 
        /// 0 = active employee 
        /// 1 = inactive employee (that means the associated role have been withdrawn)
        /// </summary>
        public override BaseEntity.EntityStatus GetEntityStatus()
        {
            // A plain cast: any int in Status becomes an EntityStatus value, including one with no
            // named member.
            BaseEntity.EntityStatus result = (BaseEntity.EntityStatus)this.Status;
            return result;
        }

        /// <summary>
        /// Produces "organisation, first name name, role range", with an empty string for each
        /// missing part. For example, with no role the result reads "X, Y Z,  range" with a double
        /// space. The text is passed as the description in every message built by OnLogAction and
        /// BeforeSave.
        /// </summary>
        public override string ToString()
        {
            Person p = this.Person;
            string personName = p != null ? p.FirstName : string.Empty;
            string effectivityString = Effectivity != null ? Effectivity.ToString() : string.Empty;
            string roleName = string.Empty;
            if (this.RoleInOrganisation != null && !string.IsNullOrEmpty(this.RoleInOrganisation.Name))
            {
                roleName = this.RoleInOrganisation.Name;
            }
            return string.Format("{0}, {1} {2}, {3} {4}", this.Organisation == null ? string.Empty : this.Organisation.Name, personName, this.Person == null ? string.Empty : this.Person.Name, roleName, effectivityString);
        }

        #region Validate Supervisions

        /// <summary>
        /// Returns without checking unless the employment has the trainee role, has a Person, is
        /// not Added, and had an original range covering the current date. It then gets the
        /// person's subordinates and throws ValidationException if emp.EffectiveTo is earlier than
        /// the latest subordinate EffectiveTo. The Added state and original dates are read from
        /// this instance, while the role, person and new EffectiveTo are read from emp.
        /// </summary>
        public void ValidateSupervisions(Employment emp)
        {
            if (emp.RoleInOrganisationId == null || emp.RoleInOrganisationId != GUIDsSetupForDefaultValues.TraineeRoleGUID)
            {
                return;
            }
            // The employment's own Person is the one checked for subordinates; the name supervisor
            // is local to this method.
            Person supervisor = emp.Person;
            if (supervisor == null)
            {
                //Should not deadly stuck on this; supervisor can be null.
                //Although not likely have an employment without a supervisor
                return;
            }

            if (EntityStateFns.IsAdded(this.EntityAspect.EntityState))
            {
                //Do not raise exception when this is a new employment
                return;
            }
            
            #region If this employment was not active before, ValidateSupervisions does not need to execute

            DateTime currentDateTime = SysConfig.GetCurrentDate(emp.EntityAspect.EntityManager);

            // The original values are unboxed with a cast. A null or non-DateTime original would
            // throw at this cast rather than return.
            DateTime oriEffectiveFrom = (DateTime)GetRawPropertyValue(PropertyMetadata.EffectiveFrom, EntityVersion.Original);

            DateTime oriEffectiveTo = (DateTime)GetRawPropertyValue(PropertyMetadata.EffectiveTo, EntityVersion.Original);

            // The original range is inclusive at both ends, so the check goes on only when the
            // current date lay between the original EffectiveFrom and EffectiveTo.
            if (oriEffectiveFrom > currentDateTime || oriEffectiveTo < currentDateTime)
            {
                return;
            }

            #endregion

            IList<Person> subordinates;
            IList<Employment> subordinatesEmp;
            supervisor.GetSubordinates(emp.EntityAspect.EntityManager as DomainModelEntityManager, out subordinates, out subordinatesEmp);
            // FirstOrDefault here only tests for a non-empty list. The message reports
            // subordinatesEmp.Count, which counts the subordinate employments. For example,
            // subordinates ending at two dates T1 < T2 give a maxDate of T2, and any
            // emp.EffectiveTo before T2 throws.
            if (subordinatesEmp.FirstOrDefault() != null)
            {
                DateTime maxDate = subordinatesEmp.Max(m => m.EffectiveTo);

                if (emp.EffectiveTo < maxDate)
                {
                    string msg = string.Format(ErrorMessages.SE_PersonIsStillSupervisingEmployees, supervisor.FullName, subordinatesEmp.Count.ToString());

                    throw new DordaDor.SkillCon.ValidationException(msg);
                }
            }
        }

        #endregion

        #region IPermissable

        /// <summary>
        /// Access is always granted; CanViewContainment below behaves the same way.
        /// </summary>
        public bool CanAccess()
        {
            return true;
        }

        /// <summary>
        /// Trainer-role employments may always be saved, without looking at the user. For any other
        /// role, the current user's principal needs EditContainedEntity, DeleteContainedEntity or
        /// EditAccess on the root container, which is the Organisation.
        /// </summary>
        public bool CanSaveChanges()
        {
            //If the employee is a trainer, teacher can give permission to each other
            if (this.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TrainerRoleGUID))            
            {
                return true; 
            }

            // The user and principal are used without null checks, so this path expects a current
            // user to exist for the manager.
            AppUser user =  AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
            BaseEntity rootEntity = this.GetRootContainer();
            AppSecurityPrincipal prin = user.GetSecurityPrincipal();
            if (prin.HasContainmentPermission(rootEntity, ContainmentPermission.EditContainedEntity)
                || prin.HasContainmentPermission(rootEntity, ContainmentPermission.DeleteContainedEntity)
                || prin.HasContainmentPermission(rootEntity, ContainmentPermission.EditAccess))
            {
                return true;
            }

            return false;
        }

        public bool CanViewContainment()
        {
            return true;
        }

        /// <summary>
        /// No per-entity permission object is provided. Command permissions are looked up by
        /// InternalId through AppUserPermission.
        /// </summary>
        public AppUserPermission GetPermissionFor(AppUser user)
        {
            return null;
        }

        public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user)
        {
            return AppUserPermission.GetCommandPermissionsFor(this.EntityAspect.EntityManager, user, this.InternalId);
        }

        /// <summary>
        /// Both hooks are empty, so permission grants and entity creation have no extra effect
        /// here.
        /// </summary>
        public void OnAddEntityPermission(AppUser user, AppUserPermission aup)
        {
        }

        public void OnCreateEntity()
        {

        }

        #region IPermissable: Some textbook method

        /// <summary>
        /// Get the root container for the given entity.
        /// </summary>
        /// <returns></returns>
        public BaseEntity GetRootContainer()
        {
            // The organisation is the root container, so CanSaveChanges evaluates containment
            // permissions against the employing organisation.
            return this.Organisation;
        }

        #endregion

        #endregion

        #region Disassociate Method when employment becomes inactive or is deleted
        /// <summary>
        /// Overridden Delete method.
        /// Instead of removing the employment, its status is set to Inactive.
        /// </summary>
        protected override void Delete()
        {
            //Validate for supervision
            {
                // Only trainee employments whose range covers the current date, both ends
                // inclusive, get the supervision check. Other roles skip straight to the
                // department-head step.
                if (RoleInOrganisationId != null && RoleInOrganisationId == GUIDsSetupForDefaultValues.TraineeRoleGUID)
                {
                    Person person = this.Person;
                    DateTime defaultDateTime = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);
                    if ((EffectiveFrom <= defaultDateTime) && EffectiveTo >= defaultDateTime)
                    {
                        #region setting employee to inactive and disassociate its supervisor from the organisation (through person supervision)

                        // The role is checked a second time through the navigation, and a null
                        // Person skips the check. If person.ValidateSupervisions throws, the later
                        // steps and the status change below are not reached.
                        if (this.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.TraineeRoleGUID) && person != null)
                        {
                            person.ValidateSupervisions();
                        }

                        #endregion
                    }
                }
            }

            // Runs before Status is set to Deleted. The entity stays in the manager, so on save
            // OnLogAction sees a Modified entity with Deleted status and logs it as a deletion.
            DisassociateIfDepartmentHead();

            //Set the Employment status to Inactive
            this.Status = (int)EntityStatus.Deleted;
        }

        protected override ICustomEntityAuditable OnGetCustomEntityAuditable()
        {
            return base.OnGetCustomEntityAuditable();
        }
        #endregion

        #region Audit trail

        /// <summary>
        /// Chooses the audit work by entity state. Added logs a creation. Modified with Deleted
        /// status logs a deletion. Any other modification logs field edits. Added and soft-deleted
        /// entities always queue an active-employee count update and an EmploymentUpdated proxy
        /// message; other edits queue the count update only when the dates changed, and send
        /// EmploymentDataUpdated. A truly Deleted state throws, and any other state does nothing.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            EntityState entityState = this.EntityAspect.EntityState;
            switch (entityState)
            {
                case EntityState.Added:
                    {
                        AuditTrailLogger logger = new AuditTrailLogger(em);

                        auAction auAct = logger.LogAction(
                            AuditActionCategoryID.Employee,
                            AuditActionID.Created,
                            this,
                            this.Person,
                            this.Organisation,
                            user.Name,
                            dateTimeStamp);
                        this.AddLogDetail(em, auAct);

                        // Head-of-department employments get a second entry under the
                        // OrganisationDepartment category, so the department history shows the
                        // change too.
                        if (this.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID))
                        {
                            auAct = logger.LogAction(
                                AuditActionCategoryID.OrganisationDepartment,
                                AuditActionID.Created,
                                this,
                                this.Person,
                                this.Organisation,
                                user.Name,
                                dateTimeStamp);
                            this.AddLogDetail(em, auAct);
                        }

                        // The count message runs with the Queued strategy here, unlike the
                        // Synchronous runs in BeforeSave.
                        UpdateActiveEmployeesCount messageTypeCount = new UpdateActiveEmployeesCount(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId);
                        this.EnqueueMessageType(messageTypeCount);

                        this.EnqueueMessageNRtDW(new BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.EmploymentUpdated"));
                    }
                    break;
                case EntityState.Modified:
                    {
                        if (this.GetEntityStatus() == BaseEntity.EntityStatus.Deleted)
                        {
                            AuditTrailLogger logger = new AuditTrailLogger(em);

                            auAction auAct = logger.LogAction(
                                AuditActionCategoryID.Employee,
                                AuditActionID.Deleted,
                                this,
                                this.Person,
                                this.Organisation,
                                user.Name,
                                dateTimeStamp);
                            this.AddLogDetail(em, auAct);

                            BaseRole role = this.RoleInOrganisation;
                            // After a soft delete the role navigation may be empty. The role is
                            // then resolved from the original RoleInOrganisationId, so the
                            // head-of-department deletion can still be logged.
                            if (IsNullEntity(role))
                            {
                                object rootValue = this.GetRawPropertyValue(PropertyMetadata.RoleInOrganisationId, EntityVersion.Original);
                                if (rootValue != null && rootValue is Guid)
                                {
                                    role = ResolveEntityByGuid<BaseRole>((Guid)rootValue, this.EntityAspect.EntityManager);
                                }
                            }
                            if (!IsNullEntity(role))
                            {
                                if (role.InternalId.Equals(GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID))
                                {
                                    auAct = logger.LogAction(
                                        AuditActionCategoryID.OrganisationDepartment,
                                        AuditActionID.Deleted,
                                        this,
                                        this.Person,
                                        this.Organisation,
                                        user.Name,
                                        dateTimeStamp);
                                    this.AddLogDetail(em, auAct);
                                }
                            }

                            #region Notify the Organisation sending the message to Active Employess Count

                            UpdateActiveEmployeesCount messageTypeCount = new UpdateActiveEmployeesCount(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId);
                            this.EnqueueMessageType(messageTypeCount);

                            #endregion

                            this.EnqueueMessageNRtDW(new BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.EmploymentUpdated"));
                        }
                        else
                        {

                            // Runs the override below, which logs supervisor and organisation
                            // foreign-key changes before the generic field edits.
                            OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Employee, null);

                            if (this.RoleInOrganisation.InternalId.Equals(GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID))
                            {
                                OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.OrganisationDepartment, null);
                            }

                            // Only date changes affect the active-employee count, so other edits
                            // do not queue the count update.
                            if (EffectivityHasChanges)
                            {
                                #region Notify the Organisation sending the message to Active Employess Count

                                UpdateActiveEmployeesCount messageTypeCount = new UpdateActiveEmployeesCount(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Queued, user.UserId);
                                this.EnqueueMessageType(messageTypeCount);

                                #endregion
                            }

                            this.EnqueueMessageNRtDW(new BaseProxyMessage(user.Name, dateTimeStamp, this.InternalId, this.GetType().Name, this.ToString(), user.UserId, "SkillConNRtDWMessageTypes.EmploymentDataUpdated"));
                        }
                    }
                    break;
                case EntityState.Deleted:
                    {
                        // Physical deletion is rejected. Employments are removed only by the soft
                        // Delete, which leaves the entity Modified.
                        throw new NotSupportedException();
                    }
            }
        }

        /// <summary>
        /// Logs supervisor changes by FullName and organisation changes by the organisation's
        /// FullName path, then the base class's generic field edits. Each non-null entry is
        /// enriched by AddLogDetail. The auAct argument is replaced by the base call's result, so
        /// the returned value is the base entry, not either foreign-key entry.
        /// </summary>
        protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct)
        {
            auAction logDetail = null;
            AuditForeignKeyLogger logger1 = new AuditForeignKeyLogger(this, this.Person, this.Organisation);
            // logDetail is passed by ref and is checked for null afterwards; only a non-null
            // result is enriched.
            logger1.LogEdited<Person>(
                   em,
                   user.Name,
                   dateTimeStamp,
                   actionCategory,
                   AuditActionID.SupervisorModified,
                   PropertyMetadata.SupervisorId,
                   PathFor(e => e.Supervisor),
                   "FullName",
                   ref logDetail);
            if (logDetail != null)
            {
                this.AddLogDetail(em, logDetail);
            }

            // Reset so that a null result from the organisation logger is not mistaken for the
            // supervisor entry above.
            logDetail = null;
            AuditForeignKeyLogger logger2 = new AuditForeignKeyLogger(this, this.Person, this.Organisation);
            logger2.LogEdited<Organisation>(
                   em,
                   user.Name,
                   dateTimeStamp,
                   actionCategory,
                   AuditActionID.OrganisationModified,
                   PropertyMetadata.OrganisationId,
                   PathFor(e => e.Organisation),
                   DomainModel.Organisation.PathFor(o => o.FullName),
                   ref logDetail);
            if (logDetail != null)
            {
                this.AddLogDetail(em, logDetail);
            }

            // null is passed to the base call; the base result is enriched and retargeted below.
            auAct = base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, null);
            if (auAct != null)
            {
                this.AddLogDetail(em, auAct);
                BaseEntity p = this.Person;
                BaseEntity o = this.Organisation;
                if (p != null)
                {
                    // The base entry is pointed at the Person as the referenced entity and the
                    // Organisation as the related entity. Each is overwritten only when missing or
                    // different.
                    if (auAct.ReferencedEntityId == null
                        || !auAct.ReferencedEntityId.Value.Equals(p.KeyId))
                    {
                        auAct.ReferencedEntityId = p.KeyId;
                        auAct.ReferencedEntityType = p.GetType().Name;
                    }
                }
                if (o != null)
                {
                    if (auAct.RelatedEntityId == null
                        || !auAct.RelatedEntityId.Value.Equals(o.KeyId))
                    {
                        auAct.RelatedEntityId = o.KeyId;
                        auAct.RelatedEntityType = o.GetType().Name;
                    }
                }
            }

            return auAct;
        }

        /// <summary>
        /// Fills in the context every employment audit entry carries: role name, both dates as
        /// short dates, the organisation for Employee entries, the person for
        /// OrganisationDepartment entries, and the supervisor. A navigation that yields nothing
        /// falls back to its original foreign key. Each detail except the role is added only if the
        /// entry lacks one with that property path.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
        {
            BaseRole role = this.RoleInOrganisation;
            // When the current navigation is empty, for example after it was cleared, the role is
            // looked up by the original RoleInOrganisationId so the log still names it. The same
            // fallback is used below for the organisation, the person and the supervisor.
            if (IsNullEntity(role))
            {
                object rootValue = this.GetRawPropertyValue(PropertyMetadata.RoleInOrganisationId, EntityVersion.Original);
                if (rootValue != null && rootValue is Guid)
                {
                    role = ResolveEntityByGuid<BaseRole>((Guid)rootValue, this.EntityAspect.EntityManager);
                }
            }
            if (!IsNullEntity(role))
            {
                // Unlike the other details, the role is added without first looking for an
                // existing entry with its path.
                auAct.AddDetail(em, PathFor(e => e.RoleInOrganisation), null, role.Name);
            }
            
            // Skips the date when OnLogDataEdited or the base logger already recorded it, so the
            // entry holds one EffectiveFrom detail. The path is recomputed by PathFor for every
            // detail compared.
            if (auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(PathFor(e => e.EffectiveFrom))) == null)
            {
                auAct.AddDetail(em, PathFor(e => e.EffectiveFrom), null, DateTimeHelper.ToShortDateString(this.EffectiveFrom));
            }
            if (auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(PathFor(e => e.EffectiveTo))) == null)
            {
                auAct.AddDetail(em, PathFor(e => e.EffectiveTo), null, DateTimeHelper.ToShortDateString(this.EffectiveTo));
            }

            // The organisation name is added only to Employee-category entries.
            // OrganisationDepartment entries get the person instead, in the block below.
            if (AuditActionCategoryID.Employee.Equals(auAct.ActionCategory))
            {
                if (auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(PathFor(e => e.Organisation))) == null)
                {
                    Organisation org = this.Organisation;
                    if (IsNullEntity(org))
                    {
                        object rootValue = this.GetRawPropertyValue(PropertyMetadata.OrganisationId, EntityVersion.Original);
                        if (rootValue != null && rootValue is Guid)
                        {
                            org = ResolveEntityByGuid<Organisation>((Guid)rootValue, this.EntityAspect.EntityManager);
                        }
                    }
                    if (!IsNullEntity(org))
                    {
                        auAct.AddDetail(em, PathFor(e => e.Organisation), null, org.FullName);
                    }
                }
            }

            if (AuditActionCategoryID.OrganisationDepartment.Equals(auAct.ActionCategory))
            {
                if (auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(PathFor(e => e.Person))) == null)
                {
                    Person person = this.Person;
                    if (IsNullEntity(person))
                    {
                        object rootValue = this.GetRawPropertyValue(PropertyMetadata.PersonId, EntityVersion.Original);
                        if (rootValue != null && rootValue is Guid)
                        {
                            person = ResolveEntityByGuid<Person>((Guid)rootValue, this.EntityAspect.EntityManager);
                        }
                    }
                    if (!IsNullEntity(person))
                    {
                        auAct.AddDetail(em, PathFor(e => e.Person), null, person.FullName);
                    }
                }
            }

            // Every category gets the supervisor name when one can be resolved, either from the
            // navigation or from the original SupervisorId.
            if (auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(PathFor(e => e.Supervisor))) == null)
            {
                Person supervisor = this.Supervisor;
                if (IsNullEntity(supervisor))
                {
                    object rootValue = this.GetRawPropertyValue(PropertyMetadata.SupervisorId, EntityVersion.Original);
                    if (rootValue != null && rootValue is Guid)
                    {
                        supervisor = ResolveEntityByGuid<Person>((Guid)rootValue, this.EntityAspect.EntityManager);
                    }
                }
                if (!IsNullEntity(supervisor))
                {
                    auAct.AddDetail(em, PathFor(e => e.Supervisor), null, supervisor.FullName);
                }
            }

        }

        #endregion

        #region Interceptors

        /// <summary>
        /// Filter out the navigation properties for non-deleted and non-Inactive properties
        /// </summary>
        /// <param name="args"></param>
        [AfterGetAttribute("Person")]
        public void AfterGetPerson(NavigationEntityPropertyGetInterceptorArgs<Employment, Person> args)
        {
            // Replaces a person that fails IsActive with null. Readers of Person therefore see
            // null for an inactive or deleted person even though PersonId still holds its key.
            if (args != null && args.Value != null)
            {
                //Filter out all deleted
                args.Value = IsActive(args.Value) ? args.Value : null;
            }
        }

        #region AfterSet Interception

        /// <summary>
        /// Handles the AfterSet event of EffectiveTo.
        /// </summary>
        /// <param name="args">The interceptor args for the EffectiveTo property.</param>
        [AfterSetAttribute("EffectiveTo")]
        public void AfterSet(DataEntityPropertySetInterceptorArgs<Employment, DateTime> args)
        {
            // Null arguments are ignored. Otherwise the value is run through
            // SysConfig.GetOfficialEffectiveTo and assigned back through the property, so it
            // passes through the setter and its after-set handlers again.
            if (args == null || args.Instance == null)
            {
                return;
            }

            //Always update EffectiveTo to the official value.
            args.Instance.EffectiveTo = SysConfig.GetOfficialEffectiveTo(args.Value);
        }

        #endregion    

        #endregion

        #region Before Save

        /// <summary>
        /// Runs in order: validate dates for Active employments whose range changed, require a user
        /// identity, check the licence quota for counting trainee employments, then run up to three
        /// synchronous messages. An exception at any step stops the steps after it.
        /// </summary>
        protected override void BeforeSave()
        {
            EntityManager manager = this.EntityAspect.EntityManager;
            // Writes the type name and the word BeforeSave to the trace listeners.
            Trace.WriteLine(String.Format("{0} {1}", this.GetType().ToString(),"BeforeSave"));
            
            // An Added entity always passes EffectivityHasChanges, so the range of a new Active
            // employment is always validated; for a loaded employment, only changed dates trigger
            // the validator.
            if (Status == (int)EntityStatus.Active && this.EntityAspect.EntityKey.Equals(this.EntityAspect.EntityKey) && EffectivityHasChanges)
            {
                VersionValidatorEmployment validator = new VersionValidatorEmployment(this, this.EntityAspect.EntityManager);
                validator.Validate();
            }

            AppHelperEntityManager helper = new AppHelperEntityManager(manager);

            //Check the user and throw out the exceptions        

            UserIdentity user = helper.GetUserIdentity();
            // A missing identity throws ArgumentNullException named after UserIdentity. This
            // happens before the quota check or any message runs.
            if (user == null)
            {
                throw new ArgumentNullException(typeof(UserIdentity).FullName);
            }

            // Only an employment that would itself be counted triggers the quota check. The count
            // then includes it when it is still Added.
            if (this.NeedValidateEmployeeCountQuota())
            {
                Employment.ValidateEmployeeCountQuota(this.EntityAspect.EntityManager, this);
            }

            #region Notify the Organisation sending the message to AuditTrailLogger

            // When pseudos are being created, the count is updated synchronously for new, re-dated
            // or soft-deleted employments. The manager is attached before Execute is called.
            if (MessageProcessorFactory.Instance().IsCreatingPseudos())
            {
                if (this.EntityAspect.EntityState == EntityState.Added || EffectivityHasChanges || this.GetEntityStatus() == EntityStatus.Deleted )
                {
                    DateTime currentDateTime = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);
                    DomainModelEntityManager domainEntityManager = this.EntityAspect.EntityManager as DomainModelEntityManager;
                    BaseEntityMessageExecutable messageTypeCount = new UpdateActiveEmployeesCount(user.Name, currentDateTime, this.InternalId, this.GetType().Name, this.ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, user.UserId);
                    messageTypeCount.DomainEntityManager = domainEntityManager;
                    messageTypeCount.Execute();
                }
            }
            #endregion

            #region Notify the Person sending the message to set start date

            // A filter registered for Employment and UpdatePersonInitialEmploymentStart suppresses
            // this message; without one, it runs synchronously on every save.
            if (!MessageProcessorFactory.Instance().HasFilter(
                                                                typeof(Employment).FullName,
                                                                typeof(UpdatePersonInitialEmploymentStart).FullName))
            {
                DateTime currentDateTime = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);
                DomainModelEntityManager domainEntityManager = this.EntityAspect.EntityManager as DomainModelEntityManager;
                BaseEntityMessageExecutable messageTypePerson = new UpdatePersonInitialEmploymentStart(user.Name, currentDateTime, this.InternalId, this.GetType().Name, this.ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, user.UserId);
                messageTypePerson.DomainEntityManager = domainEntityManager;
                messageTypePerson.Execute();
            }

            #endregion

            #region Notify the Person sending the message to update the last supervised field

            // The same filtering rule applies to UpdatePersonLastSupervisorChanged, which likewise
            // runs synchronously on every unfiltered save.
            if (!MessageProcessorFactory.Instance().HasFilter(
                typeof(Employment).FullName,
                typeof(UpdatePersonLastSupervisorChanged).FullName))
            {
                DateTime currentDateTime = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);
                DomainModelEntityManager domainEntityManager = manager as DomainModelEntityManager;
                BaseEntityMessageExecutable messageType = new UpdatePersonLastSupervisorChanged(user.Name, currentDateTime, this.InternalId, this.GetType().Name, this.ToString(), BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, user.UserId);
                messageType.DomainEntityManager = domainEntityManager;
                messageType.Execute();
            }

            #endregion
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Acts only for head-of-department employments whose range covers the current date, both
        /// ends inclusive. If the organisation's head person is this employment's person, the
        /// organisation is removed from that person's HeadsOrganisation and the head is reset.
        /// </summary>
        private void DisassociateIfDepartmentHead()
        {
            if (RoleInOrganisationId == null || RoleInOrganisationId != GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID)
            {
                return;
            }

            DateTime defaultDateTime = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);
            if ((EffectiveFrom > defaultDateTime) || EffectiveTo < defaultDateTime)
            {
                //If this employment is not within the default time range, then nothing happens.
                return;
            }

            // Organisation is dereferenced without a check, so this path expects the navigation to
            // yield an object.
            Organisation organisation = this.Organisation;
            //Take away organisation from the department list of this person
            if (!IsNullEntity(organisation.HeadPerson))
            {
                if (organisation.HeadPerson.InternalId.Equals(this.PersonId))
                {
                    if (organisation.HeadPerson.HeadsOrganisation.Contains(organisation))
                    {
                        organisation.HeadPerson.HeadsOrganisation.Remove(organisation);
                    }

                    // The head is set to the manager's null entity rather than null, which matches
                    // the IsNullEntity checks used throughout this class.
                    organisation.HeadPerson = this.EntityAspect.EntityManager.GetNullEntity<Person>();
                }
            }
        }

        /// <summary>
        /// Works on a removed supervisor's subordinates. If the list is not empty, this
        /// employment's Person is taken out; if nothing is left, the supervisor's first
        /// supervisor-role employment is deleted. For example, one subordinate becomes zero and the
        /// role employment goes, while two become one and it stays. An empty list from the start
        /// changes nothing.
        /// </summary>
        private void CheckSupervisorEmployment(Person removedSupervisor)
        {
            SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);
            IList<Person> subordinates;
            IList<Employment> subordinatesEmp;
            removedSupervisor.GetSubordinates(this.EntityAspect.EntityManager as DomainModelEntityManager, out subordinates, out subordinatesEmp);
            //If previous supervisor only supervised this employee.
            if (subordinates.Count > 0)
            {
                // Removal goes through the list's own equality, and only the local list is
                // changed, not the stored relationships.
                subordinates.Remove(this.Person);

                //release not supervisoring any employee, becomes ordinary employee
                if (subordinates.Count == 0)
                {
                    Employment empSupervisorRole = removedSupervisor.Employments.FirstOrDefault(e => e.RoleInOrganisationId != null
                        && e.RoleInOrganisationId == GUIDsSetupForDefaultValues.SupervisorRoleGUID);
                    if (empSupervisorRole != null)
                    {
                        // DeleteMe on the supervisor-role employment leads into the soft Delete of
                        // that employment.
                        empSupervisorRole.DeleteMe();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the maximum from the server method GetMaxEmployeeNo and the current count including
        /// an unsaved new employment, then builds an EntityQuota from the two. Any failure there is
        /// logged as Critical and rethrown with its stack intact. When the quota reports Reached, a
        /// LicenseException with code CP_3006 is thrown.
        /// </summary>
        private static void ValidateEmployeeCountQuota(EntityManager em, Employment currentEmployment)
        {
            EntityQuota costumerProvider = null;
            try
            {
                object maxNumber = em.InvokeServerMethod(
                                "DomainModelLicenseManagement.LicenseManager,DomainModelLicenseManagement",
                                "GetMaxEmployeeNo", null);
                // Unboxing cast: a null or non-int result throws here, and that error is logged
                // and rethrown by the catch below.
                int maxEmployees = (int)maxNumber;
                int currentEmployees = Employment.GetActiveEmploymentsCountDataSourceAndCache(em, currentEmployment);
                costumerProvider = new EntityQuota(maxEmployees, currentEmployees);
            }
            catch (Exception ex)
            {
                BaseLogger logger = new IdeaBladeLogger();
                string message = Utils.ConstructErrorInfo(ex);
                logger.LogMessage(typeof(Employment).Name, message, LogSeverity.Critical);
                throw;
            }

            if (costumerProvider != null && costumerProvider.Reached)
            {
                //exception code
                string message = DordaDor.SkillCon.ResourceCode.ExceptionCodes.GetLocalizedMessage((short)ExceptionCode.CP_3006, costumerProvider.Max, costumerProvider.Current);
                Exception ex2 = new DordaDor.SkillCon.LicenseException((int)ExceptionCode.CP_3006, message);
                // The maximum and current counts are also stored in Data under the exception-code
                // argument key, so callers can rebuild or localize the message.
                ex2.Data[ExceptionCodes.KeyForExceptionCodeArguments] = new object[] { costumerProvider.Max, costumerProvider.Current };
                throw ex2;
            }
        }

        #endregion

    }
}
