/*
 * Maps one read-only row shape from the SkillConDataWarehouseContext data source onto an IdeaBlade
 * entity, one property per column. Every property getter and setter routes through a static
 * DataEntityProperty descriptor held in the nested PropertyMetadata class instead of a backing
 * field, so the entity framework stores the values. Four properties carry [Key] and together form
 * the entity's identity. EntityPropertyNames gives string constants for the same properties, and
 * PathFor turns a lambda selector into a property path.
 */
namespace DomainModel
{
    /// <summary>
    /// The data source key and the default entity set name tie this type to its store; DataContract
    /// with IsReference = true makes the data contract serializer keep object references, so an
    /// entity reached twice in one graph is written once.
    /// </summary>
    [IdeaBlade.EntityModel.DataSourceKeyNameAttribute("SkillConDataWarehouseContext")]
    [IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("SkillConDataWarehouseContext.dwViewComplianceCurriculumEmployee")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    public class dwViewComplianceCurriculumEmployee : IdeaBlade.EntityModel.Entity
    {
        #region Data Properties

        /// <summary>
        /// InternalId is one of four [Key] properties; the entity's identity is the combination of
        /// InternalId, RequiredCount, DueCount and OverallCompliance, not InternalId alone. The
        /// required-value verifier looks up its error text by the resource name given.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "InternalId", AutoGenerateField = true)]
        [System.ComponentModel.DataAnnotations.Key]
        [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_InternalId")]
        public System.Guid InternalId
        {
            // The value lives in the entity's storage, reached through the static descriptor, so
            // there is no field in this class to read or set directly.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            // Writes go through the same descriptor, so the framework handles the change instead
            // of a plain field assignment.
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// A nullable Guid with no verifier and no [Key], so null is an accepted value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "ProcessCompletedId", AutoGenerateField = true)]
        public System.Nullable<System.Guid> ProcessCompletedId
        {
            get { return PropertyMetadata.ProcessCompletedId.GetValue(this); }
            set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable DateTime; null is accepted and no range is checked.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "CalculatedOn", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> CalculatedOn
        {
            get { return PropertyMetadata.CalculatedOn.GetValue(this); }
            set { PropertyMetadata.CalculatedOn.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable Guid, not part of the key, so changing it does not change the entity's
        /// identity.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "EmployeeId", AutoGenerateField = true)]
        public System.Nullable<System.Guid> EmployeeId
        {
            get { return PropertyMetadata.EmployeeId.GetValue(this); }
            set { PropertyMetadata.EmployeeId.SetValue(this, value); }
        }

        /// <summary>
        /// The length verifier sets a maximum of 150 characters with IsRequired = false, so null or
        /// empty passes while a 151-character value fails with the message found under the named
        /// resource.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "PersonID", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_PersonID")]
        public string PersonID
        {
            get { return PropertyMetadata.PersonID.GetValue(this); }
            set { PropertyMetadata.PersonID.SetValue(this, value); }
        }

        /// <summary>
        /// Same 150-character limit as PersonID, and also optional.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "PersonFullName", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_PersonFullName")]
        public string PersonFullName
        {
            get { return PropertyMetadata.PersonFullName.GetValue(this); }
            set { PropertyMetadata.PersonFullName.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable int with no range verifier, so any int value or null is accepted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "Age", AutoGenerateField = true)]
        public System.Nullable<int> Age
        {
            get { return PropertyMetadata.Age.GetValue(this); }
            set { PropertyMetadata.Age.SetValue(this, value); }
        }

        /// <summary>
        /// Allows up to 1000 characters, the largest limit among these strings, alongside
        /// CurriculumParentFullPath.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "OrganisationFullPath", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_OrganisationFullPath")]
        public string OrganisationFullPath
        {
            get { return PropertyMetadata.OrganisationFullPath.GetValue(this); }
            set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); }
        }

        /// <summary>
        /// Optional, with a 150-character limit.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "SupervisorFullName", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_SupervisorFullName")]
        public string SupervisorFullName
        {
            get { return PropertyMetadata.SupervisorFullName.GetValue(this); }
            set { PropertyMetadata.SupervisorFullName.SetValue(this, value); }
        }

        /// <summary>
        /// Limited to 100 characters, so a 101-character value fails verification.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "Position", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 100, IsRequired = false, ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_Position")]
        public string Position
        {
            get { return PropertyMetadata.Position.GetValue(this); }
            set { PropertyMetadata.Position.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable Guid, not part of the key.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumId", AutoGenerateField = true)]
        public System.Nullable<System.Guid> CurriculumId
        {
            get { return PropertyMetadata.CurriculumId.GetValue(this); }
            set { PropertyMetadata.CurriculumId.SetValue(this, value); }
        }

        /// <summary>
        /// Optional, with the same 1000-character limit as OrganisationFullPath.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumParentFullPath", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 1000, IsRequired = false, ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_CurriculumParentFullPath")]
        public string CurriculumParentFullPath
        {
            get { return PropertyMetadata.CurriculumParentFullPath.GetValue(this); }
            set { PropertyMetadata.CurriculumParentFullPath.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable Guid with no verifier.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumVersionId", AutoGenerateField = true)]
        public System.Nullable<System.Guid> CurriculumVersionId
        {
            get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
        }

        /// <summary>
        /// Has the tightest limit here, 25 characters: a 26-character name fails verification.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumVersionName", AutoGenerateField = true)]
        [IdeaBlade.Validation.StringLengthVerifierAttribute(MaxValue = 25, IsRequired = false, ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_CurriculumVersionName")]
        public string CurriculumVersionName
        {
            get { return PropertyMetadata.CurriculumVersionName.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable DateTime; nothing here checks that it comes before
        /// CurriculumVersionEffectiveTo.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumVersionEffectiveFrom", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> CurriculumVersionEffectiveFrom
        {
            get { return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable DateTime; it is not compared with CurriculumVersionEffectiveFrom anywhere in
        /// this type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "CurriculumVersionEffectiveTo", AutoGenerateField = true)]
        public System.Nullable<System.DateTime> CurriculumVersionEffectiveTo
        {
            get { return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value); }
        }

        /// <summary>
        /// A non-nullable int that is part of the composite key, so two rows with the same
        /// InternalId but different RequiredCount values count as different entities.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "RequiredCount", AutoGenerateField = true)]
        [System.ComponentModel.DataAnnotations.Key]
        [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_RequiredCount")]
        public int RequiredCount
        {
            get { return PropertyMetadata.RequiredCount.GetValue(this); }
            set { PropertyMetadata.RequiredCount.SetValue(this, value); }
        }

        /// <summary>
        /// Also part of the composite key and required; being a non-nullable int, it can never be
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "DueCount", AutoGenerateField = true)]
        [System.ComponentModel.DataAnnotations.Key]
        [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_DueCount")]
        public int DueCount
        {
            get { return PropertyMetadata.DueCount.GetValue(this); }
            set { PropertyMetadata.DueCount.SetValue(this, value); }
        }

        /// <summary>
        /// The last of the four key properties; as a non-nullable decimal it is always present, and
        /// its value takes part in the entity's identity.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.Bindable(true, System.ComponentModel.BindingDirection.TwoWay)]
        [System.ComponentModel.DataAnnotations.Editable(true)]
        [System.ComponentModel.DataAnnotations.Display(Name = "OverallCompliance", AutoGenerateField = true)]
        [System.ComponentModel.DataAnnotations.Key]
        [IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName = "dwViewComplianceCurriculumEmployee_OverallCompliance")]
        public decimal OverallCompliance
        {
            get { return PropertyMetadata.OverallCompliance.GetValue(this); }
            set { PropertyMetadata.OverallCompliance.SetValue(this, value); }
        }

        #endregion

        #region Property Metadata

        /// <summary>
        /// Represents all properties with name as path and validator provided.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// One static descriptor per property; its generic value type has to match the matching
            /// property's type, or the GetValue and SetValue calls above would not compile.
            /// </summary>
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Guid> InternalId;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.Guid>> ProcessCompletedId;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.DateTime>> CalculatedOn;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.Guid>> EmployeeId;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string> PersonID;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string> PersonFullName;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<int>> Age;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string> OrganisationFullPath;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string> SupervisorFullName;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string> Position;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.Guid>> CurriculumId;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string> CurriculumParentFullPath;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.Guid>> CurriculumVersionId;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string> CurriculumVersionName;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.DateTime>> CurriculumVersionEffectiveFrom;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.DateTime>> CurriculumVersionEffectiveTo;
            /// <summary>
            /// The descriptors for RequiredCount, DueCount and OverallCompliance belong to key
            /// properties, like InternalId.
            /// </summary>
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, int> RequiredCount;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, int> DueCount;
            public static readonly
            IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, decimal> OverallCompliance;

            /// <summary>
            /// Initializes the <see cref="PropertyMetadata"/> class.
            /// </summary>
            static PropertyMetadata()
            {
                // The static constructor runs once, before the first use of PropertyMetadata, so
                // every getter and setter above finds its descriptor assigned. Each name string
                // matches its property name, and the boolean pair after it is false/true for the
                // four [Key] properties and true/false for all others.
                InternalId = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Guid>("InternalId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                ProcessCompletedId = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.Guid>>("ProcessCompletedId", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                CalculatedOn = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.DateTime>>("CalculatedOn", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                EmployeeId = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.Guid>>("EmployeeId", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                PersonID = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string>("PersonID", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                PersonFullName = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string>("PersonFullName", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                Age = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<int>>("Age", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                OrganisationFullPath = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string>("OrganisationFullPath", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                SupervisorFullName = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string>("SupervisorFullName", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                Position = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string>("Position", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                CurriculumId = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.Guid>>("CurriculumId", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                CurriculumParentFullPath = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string>("CurriculumParentFullPath", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                CurriculumVersionId = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.Guid>>("CurriculumVersionId", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                CurriculumVersionName = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, string>("CurriculumVersionName", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                CurriculumVersionEffectiveFrom = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.DateTime>>("CurriculumVersionEffectiveFrom", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                CurriculumVersionEffectiveTo = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, System.Nullable<System.DateTime>>("CurriculumVersionEffectiveTo", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                // The false/true pair here and on the next two lines matches the [Key] attributes
                // on RequiredCount, DueCount and OverallCompliance.
                RequiredCount = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, int>("RequiredCount", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                DueCount = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, int>("DueCount", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
                OverallCompliance = new IdeaBlade.EntityModel.DataEntityProperty<dwViewComplianceCurriculumEmployee, decimal>("OverallCompliance", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null,  true);
            }
       }

        #endregion

        #region Entity Property Names

        /// <summary>
        /// Defines a string-typed constant for each entity property on the <see cref="dwViewComplianceCurriculumEmployee"/> type.
        /// </summary>

        public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {
            /// <summary>
            /// `new` hides the base Entity.EntityPropertyNames class so the inherited names stay
            /// reachable through it. Each constant equals its property name and the name given to
            /// its descriptor, so renaming a property means changing all three.
            /// </summary>
            public const string InternalId = "InternalId";
            public const string ProcessCompletedId = "ProcessCompletedId";
            public const string CalculatedOn = "CalculatedOn";
            public const string EmployeeId = "EmployeeId";
            public const string PersonID = "PersonID";
            public const string PersonFullName = "PersonFullName";
            public const string Age = "Age";
            public const string OrganisationFullPath = "OrganisationFullPath";
            public const string SupervisorFullName = "SupervisorFullName";
            public const string Position = "Position";
            public const string CurriculumId = "CurriculumId";
            public const string CurriculumParentFullPath = "CurriculumParentFullPath";
            public const string CurriculumVersionId = "CurriculumVersionId";
            public const string CurriculumVersionName = "CurriculumVersionName";
            public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
            public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
            /// <summary>
            /// The last three constants name the key properties, alongside InternalId.
            /// </summary>
            public const string RequiredCount = "RequiredCount";
            public const string DueCount = "DueCount";
            public const string OverallCompliance = "OverallCompliance";
        }

        #endregion

        /// <summary>
        /// Gets the metadata path for a property described by a property selector expression.
        /// </summary>
        public static string PathFor(System.Linq.Expressions.Expression<System.Func<dwViewComplianceCurriculumEmployee, object>> expr) {
          // Hands the selector expression to PropertyPath.For and returns its result, so callers
          // get a property path checked at compile time instead of a hand-typed string.
          return IdeaBlade.Core.PropertyPath.For(expr);
        }
    }  // dwViewComplianceCurriculumEmployee
}  // namespace DomainModel
