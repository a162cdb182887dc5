/*
 * Maps one row of a compliance-curriculum view from the SkillConDataWarehouseContext data source
 * onto an IdeaBlade DevForce entity. A nested PropertyMetadata class builds one static
 * DataEntityProperty descriptor per column in its static constructor. Every public property reads
 * and writes through its descriptor instead of a field, so the Entity base class holds the values.
 * Attributes on each property supply serialization, display, binding and verification rules, and
 * four properties are marked as key. EntityPropertyNames and PathFor give string names for the
 * same properties, and these must stay in step with the descriptor names.
 */
namespace DomainModel {
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using IdeaBlade.EntityModel.Validation;
using DomainModel;




/// <summary>
/// 
/// The dwViewComplianceCurriculum type.
/// 
/// </summary>
[DefaultEntitySetName("SkillConDataWarehouseContext.dwViewComplianceCurriculum")]
[DataSourceKeyName("SkillConDataWarehouseContext")]
[DataContract(IsReference=true)]
public class dwViewComplianceCurriculum : Entity {

    #region Metadata

    // Property metadata cache
    public class PropertyMetadata {
        /// <summary>
        /// Holds one descriptor per mapped column, typed by entity and value type; the getters and
        /// setters below rely on these being assigned before their first use.
        /// </summary>
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,System.Guid> InternalId;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.Guid>> ProcessCompletedId;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.DateTime>> CalculatedOn;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.Guid>> CurriculumId;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,string> CurriculumParentFullPath;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.Guid>> CurriculumVersionId;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,string> CurriculumVersionName;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.DateTime>> CurriculumVersionEffectiveFrom;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.DateTime>> CurriculumVersionEffectiveTo;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,int> RequiredCount;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,int> DueCount;
        public static readonly DataEntityProperty<dwViewComplianceCurriculum,decimal> OverallCompliance;

        /// <summary>
        /// Assigns every descriptor once, before PropertyMetadata is first touched. In each call
        /// the first argument is the property name, which must equal both the property and its
        /// EntityPropertyNames constant. The second flag is true exactly for the nullable Guid,
        /// DateTime and string columns, and the third is true exactly for the four properties
        /// marked [Key].
        /// </summary>
        static PropertyMetadata() {
            // InternalId is non-nullable and part of the key, like RequiredCount, DueCount and
            // OverallCompliance further down.
            InternalId = new DataEntityProperty<dwViewComplianceCurriculum,System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
            ProcessCompletedId = new DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.Guid>>("ProcessCompletedId", true, false, ConcurrencyStrategy.None, false, null, true);
            CalculatedOn = new DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.DateTime>>("CalculatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
            CurriculumId = new DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.Guid>>("CurriculumId", true, false, ConcurrencyStrategy.None, false, null, true);
            // A string is a reference type, so the nullable flag is true here even without
            // Nullable<T>; its length limit of 1000 sits on the property attribute, not in this
            // descriptor.
            CurriculumParentFullPath = new DataEntityProperty<dwViewComplianceCurriculum,string>("CurriculumParentFullPath", true, false, ConcurrencyStrategy.None, false, null, true);
            CurriculumVersionId = new DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.Guid>>("CurriculumVersionId", true, false, ConcurrencyStrategy.None, false, null, true);
            CurriculumVersionName = new DataEntityProperty<dwViewComplianceCurriculum,string>("CurriculumVersionName", true, false, ConcurrencyStrategy.None, false, null, true);
            CurriculumVersionEffectiveFrom = new DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.DateTime>>("CurriculumVersionEffectiveFrom", true, false, ConcurrencyStrategy.None, false, null, true);
            CurriculumVersionEffectiveTo = new DataEntityProperty<dwViewComplianceCurriculum,System.Nullable<System.DateTime>>("CurriculumVersionEffectiveTo", true, false, ConcurrencyStrategy.None, false, null, true);
            // An int, so the nullable flag is false; the key flag is true, matching the [Key]
            // attribute on RequiredCount.
            RequiredCount = new DataEntityProperty<dwViewComplianceCurriculum,int>("RequiredCount", false, true, ConcurrencyStrategy.None, false, null, true);
            DueCount = new DataEntityProperty<dwViewComplianceCurriculum,int>("DueCount", false, true, ConcurrencyStrategy.None, false, null, true);
            // Decimal key column that completes the four-part key with InternalId and the two
            // counts; a change to how any key column is described must be made both here and in
            // its attribute.
            OverallCompliance = new DataEntityProperty<dwViewComplianceCurriculum,decimal>("OverallCompliance", false, true, ConcurrencyStrategy.None, false, null, true);
        }
    }

    /// <summary>
    /// Turns a lambda into a property path string, so callers can name a property without a
    /// literal; for example, PathFor(x =&gt; x.CurriculumVersionName) yields CurriculumVersionName,
    /// and renaming the property breaks the build rather than a string lookup.
    /// </summary>
    public static string PathFor(Expression<Func<dwViewComplianceCurriculum,object>> expr) {
        return PropertyPath.For(expr);
    }
    #endregion
        
    #region Property declarations
    
    
    /// <summary>
    /// Gets or sets the InternalId.
    /// </summary>
    [DataMember]
    [Display(Name="InternalId", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [RequiredValueVerifier(ErrorMessageResourceName="dwViewComplianceCurriculum_InternalId")]
    [Key]
    public System.Guid InternalId { 
        // There is no backing field: the value is fetched through the static descriptor from
        // storage kept by the Entity base class.
        get { return PropertyMetadata.InternalId.GetValue(this); }
        // Writes also go through the descriptor, so the base class sees every assignment; the
        // RequiredValueVerifier and [Key] attributes above apply to this property.
        set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the ProcessCompletedId.
    /// </summary>
    [DataMember]
    [Display(Name="ProcessCompletedId", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.Guid> ProcessCompletedId { 
        // Nullable Guid with no verifier attached, so null is a valid stored value and the
        // property may stay unset.
        get { return PropertyMetadata.ProcessCompletedId.GetValue(this); }
        set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the CalculatedOn.
    /// </summary>
    [DataMember]
    [Display(Name="CalculatedOn", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> CalculatedOn { 
        // Nullable timestamp read through its descriptor; null is allowed and no verifier checks
        // it.
        get { return PropertyMetadata.CalculatedOn.GetValue(this); }
        set { PropertyMetadata.CalculatedOn.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the CurriculumId.
    /// </summary>
    [DataMember]
    [Display(Name="CurriculumId", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.Guid> CurriculumId { 
        get { return PropertyMetadata.CurriculumId.GetValue(this); }
        set { PropertyMetadata.CurriculumId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the CurriculumParentFullPath.
    /// </summary>
    [DataMember]
    [Display(Name="CurriculumParentFullPath", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwViewComplianceCurriculum_CurriculumParentFullPath")]
    public string CurriculumParentFullPath { 
        // The StringLengthVerifier above permits null (IsRequired=false) and caps the text at 1000
        // characters.
        get { return PropertyMetadata.CurriculumParentFullPath.GetValue(this); }
        set { PropertyMetadata.CurriculumParentFullPath.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the CurriculumVersionId.
    /// </summary>
    [DataMember]
    [Display(Name="CurriculumVersionId", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.Guid> CurriculumVersionId { 
        get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
        set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the CurriculumVersionName.
    /// </summary>
    [DataMember]
    [Display(Name="CurriculumVersionName", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [StringLengthVerifier(MaxValue=25, IsRequired=false, ErrorMessageResourceName="dwViewComplianceCurriculum_CurriculumVersionName")]
    public string CurriculumVersionName { 
        // Its verifier caps this value at 25 characters and allows null.
        get { return PropertyMetadata.CurriculumVersionName.GetValue(this); }
        set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the CurriculumVersionEffectiveFrom.
    /// </summary>
    [DataMember]
    [Display(Name="CurriculumVersionEffectiveFrom", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> CurriculumVersionEffectiveFrom { 
        // EffectiveFrom and EffectiveTo are separate nullable dates, and nothing in this class
        // checks that one comes before the other.
        get { return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this); }
        set { PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the CurriculumVersionEffectiveTo.
    /// </summary>
    [DataMember]
    [Display(Name="CurriculumVersionEffectiveTo", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    public System.Nullable<System.DateTime> CurriculumVersionEffectiveTo { 
        // May be null independently of EffectiveFrom; any range logic belongs to callers.
        get { return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this); }
        set { PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the RequiredCount.
    /// </summary>
    [DataMember]
    [Display(Name="RequiredCount", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [RequiredValueVerifier(ErrorMessageResourceName="dwViewComplianceCurriculum_RequiredCount")]
    [Key]
    public int RequiredCount { 
        // Part of the composite key with InternalId, DueCount and OverallCompliance, so two
        // instances count as the same entity only when all four agree; changing this value changes
        // the entity's identity.
        get { return PropertyMetadata.RequiredCount.GetValue(this); }
        set { PropertyMetadata.RequiredCount.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the DueCount.
    /// </summary>
    [DataMember]
    [Display(Name="DueCount", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [RequiredValueVerifier(ErrorMessageResourceName="dwViewComplianceCurriculum_DueCount")]
    [Key]
    public int DueCount { 
        // Also a key column; because it is an int it always has a value, which defaults to 0 on a
        // new instance.
        get { return PropertyMetadata.DueCount.GetValue(this); }
        set { PropertyMetadata.DueCount.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the OverallCompliance.
    /// </summary>
    [DataMember]
    [Display(Name="OverallCompliance", AutoGenerateField=true)]
    [Editable(true)]
    [Bindable(true, BindingDirection.TwoWay)]
    [RequiredValueVerifier(ErrorMessageResourceName="dwViewComplianceCurriculum_OverallCompliance")]
    [Key]
    public decimal OverallCompliance { 
        // Decimal key column; decimal holds the exact stored value, so key comparisons are not
        // subject to binary floating-point rounding.
        get { return PropertyMetadata.OverallCompliance.GetValue(this); }
        set { PropertyMetadata.OverallCompliance.SetValue(this, value); }
    }
    #endregion
    
    

    #region Construction

    /// <summary>
    /// Takes no arguments and sets nothing, so a new instance starts with every property at its
    /// type's default until the caller or the query engine fills it.
    /// </summary>
    public dwViewComplianceCurriculum() {
    }

   #endregion


    #region Entity key

    /// <summary>
    /// Entity property name constants
    /// </summary>
    public new class EntityPropertyNames : Entity.EntityPropertyNames {
        /// <summary>
        /// Each constant repeats the exact string passed to the matching DataEntityProperty; the
        /// class hides the base Entity.EntityPropertyNames with new while still inheriting its
        /// constants.
        /// </summary>
        public const string InternalId = "InternalId";
        public const string ProcessCompletedId = "ProcessCompletedId";
        public const string CalculatedOn = "CalculatedOn";
        public const string CurriculumId = "CurriculumId";
        public const string CurriculumParentFullPath = "CurriculumParentFullPath";
        public const string CurriculumVersionId = "CurriculumVersionId";
        public const string CurriculumVersionName = "CurriculumVersionName";
        public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
        public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
        public const string RequiredCount = "RequiredCount";
        public const string DueCount = "DueCount";
        /// <summary>
        /// This is the last of the twelve names, one per descriptor; adding a column means adding a
        /// descriptor, a property and a constant here together.
        /// </summary>
        public const string OverallCompliance = "OverallCompliance";
    }
    #endregion
    
}
}
