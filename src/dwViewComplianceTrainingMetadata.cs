/*
 * Maps one row of a data-warehouse view of training compliance onto a DevForce entity: nullable
 * training and version identifiers, names and dates, plus three non-nullable figures. No property
 * has a backing field. Each getter and setter goes through a static DataEntityProperty in the
 * nested PropertyMetadata class. C# initializes those static readonly fields before the class is
 * first used, so every property can rely on them. EntityPropertyNames repeats each property name
 * as a string constant, and PathFor derives the same kind of name from a lambda. The class
 * attributes bind the type to the SkillConDataWarehouseContext data source and entity set and mark
 * it as a reference-preserving data contract.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using System.Runtime.Serialization;
using IdeaBlade.Validation;

namespace DomainModel
{
    #region Entity Class

    /// <summary>
    /// View of training compliance figures for status reporting purposes.
    /// </summary>
    [DefaultEntitySetName("SkillConDataWarehouseContext.dwViewComplianceTraining")]
    [DataContract(IsReference = true)]
    [DataSourceKeyName("SkillConDataWarehouseContext")]
    public partial class dwViewComplianceTraining : Entity
    {
        /// <summary>
        /// Turns a lambda such as x =&gt; x.TrainingVersionTitle into its property path string
        /// through PropertyPath.For. Callers get a name checked by the compiler instead of a
        /// literal, and a rename in this class shows up at compile time.
        /// </summary>
        public static String PathFor(System.Linq.Expressions.Expression<Func<dwViewComplianceTraining, Object>> expr)
        {
            return PropertyPath.For(expr);
        }

        #region Data Properties

        /// <summary>
        /// One of four [Key] properties; the others are RequiredCount, DueCount and
        /// OverallCompliance. The entity's identity is the combination of all four, so two rows
        /// with the same InternalId but different counts count as different entities. That follows
        /// directly from the composite key.
        /// </summary>
        [DataMember]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwViewComplianceTraining_InternalId")]
        public Guid InternalId
        {
            // Reads through the shared static metadata object, passing this entity as the target,
            // because the entity keeps no field of its own for the value.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            // Writes go through the same metadata object as reads. Any verification or change
            // handling the framework attaches to the property runs here rather than in this class.
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Nullable, so a row with no calculation time loads as null rather than a default
        /// DateTime.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CalculatedOn", AutoGenerateField = true)]
        public DateTime? CalculatedOn
        {
            get { return PropertyMetadata.CalculatedOn.GetValue(this); }
            set { PropertyMetadata.CalculatedOn.SetValue(this, value); }
        }

        /// <summary>
        /// A nullable Guid like the other non-key identifiers, so the view may return rows without
        /// this link.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "ProcessCompletedId", AutoGenerateField = true)]
        public Guid? ProcessCompletedId
        {
            get { return PropertyMetadata.ProcessCompletedId.GetValue(this); }
            set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingId", AutoGenerateField = true)]
        public Guid? TrainingId
        {
            get { return PropertyMetadata.TrainingId.GetValue(this); }
            set { PropertyMetadata.TrainingId.SetValue(this, value); }
        }

        /// <summary>
        /// The length verifier allows null or empty (IsRequired = false) but rejects anything over
        /// 150 characters; a 151-character name fails. The error text comes from the named
        /// resource, not from this attribute.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingIDName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwViewComplianceTraining_TrainingIDName")]
        public string TrainingIDName
        {
            get { return PropertyMetadata.TrainingIDName.GetValue(this); }
            set { PropertyMetadata.TrainingIDName.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionId", AutoGenerateField = true)]
        public Guid? TrainingVersionId
        {
            get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
            set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
        }

        /// <summary>
        /// Same rule as TrainingIDName, but the limit here is 250 characters rather than 150.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionTitle", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 250, IsRequired = false, ErrorMessageResourceName = "dwViewComplianceTraining_TrainingVersionTitle")]
        public string TrainingVersionTitle
        {
            get { return PropertyMetadata.TrainingVersionTitle.GetValue(this); }
            set { PropertyMetadata.TrainingVersionTitle.SetValue(this, value); }
        }

        /// <summary>
        /// Limited to 150 characters like TrainingIDName, and also optional.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionName", AutoGenerateField = true)]
        [StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "dwViewComplianceTraining_TrainingVersionName")]
        public string TrainingVersionName
        {
            get { return PropertyMetadata.TrainingVersionName.GetValue(this); }
            set { PropertyMetadata.TrainingVersionName.SetValue(this, value); }
        }

        /// <summary>
        /// Both effective dates are nullable and carry no verifier, so this class never checks that
        /// From comes before To.
        /// </summary>
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionEffectiveFrom", AutoGenerateField = true)]
        public DateTime? TrainingVersionEffectiveFrom
        {
            get { return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value); }
        }

        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionEffectiveTo", AutoGenerateField = true)]
        public DateTime? TrainingVersionEffectiveTo
        {
            get { return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this); }
            set { PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value); }
        }

        /// <summary>
        /// A non-nullable int that is also part of the composite key. RequiredValueVerifier sits
        /// here and on the other key figures, with its message drawn from the resource named after
        /// the property.
        /// </summary>
        [DataMember]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "RequiredCount", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwViewComplianceTraining_RequiredCount")]
        public int RequiredCount
        {
            get { return PropertyMetadata.RequiredCount.GetValue(this); }
            set { PropertyMetadata.RequiredCount.SetValue(this, value); }
        }

        /// <summary>
        /// Key member with the same shape and verifier as RequiredCount; changing either count
        /// changes the entity's key.
        /// </summary>
        [DataMember]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "DueCount", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwViewComplianceTraining_DueCount")]
        public int DueCount
        {
            get { return PropertyMetadata.DueCount.GetValue(this); }
            set { PropertyMetadata.DueCount.SetValue(this, value); }
        }

        /// <summary>
        /// Declared decimal, unlike the int counts, and included in the key. This class does not
        /// compute it from RequiredCount and DueCount; it holds whatever value is loaded or set.
        /// </summary>
        [DataMember]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "OverallCompliance", AutoGenerateField = true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwViewComplianceTraining_OverallCompliance")]
        public decimal OverallCompliance
        {
            get { return PropertyMetadata.OverallCompliance.GetValue(this); }
            set { PropertyMetadata.OverallCompliance.SetValue(this, value); }
        }

        #endregion

        #region Entity Property Definitions
        public partial class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {
            /// <summary>
            /// Each constant equals its property's name exactly, so string-based lookups stay valid
            /// only while the two stay in step. The class extends the framework's base name list,
            /// so base entity names remain reachable through it.
            /// </summary>
            public const string InternalId = "InternalId";
            public const string CalculatedOn = "CalculatedOn";
            public const string ProcessCompletedId = "ProcessCompletedId";
            public const string TrainingId = "TrainingId";
            public const string TrainingIDName = "TrainingIDName";
            public const string TrainingVersionId = "TrainingVersionId";
            public const string TrainingVersionTitle = "TrainingVersionTitle";
            public const string TrainingVersionName = "TrainingVersionName";
            public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
            public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";
            public const string RequiredCount = "RequiredCount";
            public const string DueCount = "DueCount";
            public const string OverallCompliance = "OverallCompliance";
        } 
        #endregion
    }
    #endregion

    #region Entity Metadata Class
    public partial class dwViewComplianceTraining
    {
        public partial class PropertyMetadata
        {
            /// <summary>
            /// The property name passed as the first argument must match the entity property it
            /// backs. In every definition here, the second and third arguments follow the
            /// property's type and attributes. False, true appears on the four [Key] properties
            /// with non-nullable types.
            /// </summary>
            public static readonly DataEntityProperty<dwViewComplianceTraining, Guid> InternalId = 
                  new DataEntityProperty<dwViewComplianceTraining, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// True, false appears on every nullable or string property, none of which is part of
            /// the key.
            /// </summary>
            public static readonly DataEntityProperty<dwViewComplianceTraining, DateTime?> CalculatedOn = 
                  new DataEntityProperty<dwViewComplianceTraining, DateTime?>("CalculatedOn", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwViewComplianceTraining, Guid?> ProcessCompletedId = 
                  new DataEntityProperty<dwViewComplianceTraining, Guid?>("ProcessCompletedId", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwViewComplianceTraining, Guid?> TrainingId = 
                  new DataEntityProperty<dwViewComplianceTraining, Guid?>("TrainingId", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwViewComplianceTraining, string> TrainingIDName = 
                  new DataEntityProperty<dwViewComplianceTraining, string>("TrainingIDName", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwViewComplianceTraining, Guid?> TrainingVersionId = 
                  new DataEntityProperty<dwViewComplianceTraining, Guid?>("TrainingVersionId", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwViewComplianceTraining, string> TrainingVersionTitle = 
                  new DataEntityProperty<dwViewComplianceTraining, string>("TrainingVersionTitle", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwViewComplianceTraining, string> TrainingVersionName = 
                  new DataEntityProperty<dwViewComplianceTraining, string>("TrainingVersionName", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwViewComplianceTraining, DateTime?> TrainingVersionEffectiveFrom = 
                  new DataEntityProperty<dwViewComplianceTraining, DateTime?>("TrainingVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwViewComplianceTraining, DateTime?> TrainingVersionEffectiveTo = 
                  new DataEntityProperty<dwViewComplianceTraining, DateTime?>("TrainingVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// RequiredCount, DueCount and OverallCompliance use the same false, true pattern as
            /// InternalId, matching their [Key] attributes in the entity class.
            /// </summary>
            public static readonly DataEntityProperty<dwViewComplianceTraining, int> RequiredCount = 
                  new DataEntityProperty<dwViewComplianceTraining, int>("RequiredCount", false, true, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<dwViewComplianceTraining, int> DueCount = 
                  new DataEntityProperty<dwViewComplianceTraining, int>("DueCount", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// The generic type here must stay decimal to match the OverallCompliance property,
            /// whose getter returns GetValue's result directly with no conversion.
            /// </summary>
            public static readonly DataEntityProperty<dwViewComplianceTraining, decimal> OverallCompliance = 
                  new DataEntityProperty<dwViewComplianceTraining, decimal>("OverallCompliance", false, true, ConcurrencyStrategy.None, false, null, true);
        }
    }
    #endregion
}
