/*
 * Defines a DevForce entity whose 18 properties hold the curriculum, curriculum version, training
 * version, training, training group and training type fields of one row, identified by 17 of those
 * properties together as a composite key. No property keeps a field of its own. Each getter and
 * setter goes through a static DataEntityProperty descriptor in PropertyMetadata, so values live
 * in the entity state that DevForce manages. EntityPropertyNames repeats every property name as a
 * string constant. Per-property attributes declare key membership, required or length
 * verification, serialization and two-way binding, and the class attributes tie the entity to the
 * DataModelSkillConContext data source key and entity set.
 */
namespace DomainModel
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using IdeaBlade.EntityModel;
    using IdeaBlade.EntityModel.Configuration;
    using IdeaBlade.Validation;

    [DefaultEntitySetName("DataModelSkillConContext.ViewCurriculumVersionTrainings")]
    [DataSourceKeyName("DataModelSkillConContext")]
    [DataContract(IsReference = true)]
    public partial class ViewCurriculumVersionTraining : Entity
    {
        #region PropertyMetadata class

        /// <summary>
        /// Provides metadata about the ViewCurriculumVersionTraining property informations.
        /// </summary>
        public class PropertyMetadata
        {
            /// <summary>
            /// Each descriptor gets the property name, two flags, ConcurrencyStrategy.None and
            /// three further arguments. The name string matches both the property it backs and its
            /// EntityPropertyNames constant, so renaming one without the others puts them out of
            /// step. ConcurrencyStrategy.None means this column takes no part in optimistic
            /// concurrency checks. Every descriptor except CurriculumVersionName passes false, true
            /// as its second and third arguments.
            /// </summary>
            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, Guid> CurriculumId = new DataEntityProperty<ViewCurriculumVersionTraining, Guid>(
                "CurriculumId", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// String descriptors for key properties take exactly the same arguments as the Guid
            /// and DateTime ones. Only the type parameter changes, and it fixes what GetValue
            /// returns and SetValue accepts.
            /// </summary>
            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, String> CurriculumName = new DataEntityProperty<ViewCurriculumVersionTraining, String>(
                "CurriculumName", false, true, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, Guid> CurriculumVersionId = new DataEntityProperty<ViewCurriculumVersionTraining, Guid>(
                "CurriculumVersionId", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// This is the only descriptor with true, false as its second and third arguments. It
            /// matches the only property without [Key] and the only verifier with IsRequired=false.
            /// </summary>
            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, String> CurriculumVersionName = new DataEntityProperty<ViewCurriculumVersionTraining, String>(
                "CurriculumVersionName", true, false, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// Both curriculum-version dates are key parts. Two rows that differ only in an
            /// effective date are therefore distinct entities.
            /// </summary>
            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, DateTime> CurriculumVersionEffectiveFrom = new DataEntityProperty<ViewCurriculumVersionTraining, DateTime>(
                "CurriculumVersionEffectiveFrom", false, true, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, DateTime> CurriculumVersionEffectiveTo = new DataEntityProperty<ViewCurriculumVersionTraining, DateTime>(
                "CurriculumVersionEffectiveTo", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// TrainingVersionId and TrainingId (below) are separate Guid descriptors, and both
            /// belong to the composite key.
            /// </summary>
            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, Guid> TrainingVersionId = new DataEntityProperty<ViewCurriculumVersionTraining, Guid>(
                "TrainingVersionId", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// The training-version date pair is independent of the curriculum-version pair, so one
            /// row carries two separate date ranges.
            /// </summary>
            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, DateTime> TrainingVersionEffectiveFrom = new DataEntityProperty<ViewCurriculumVersionTraining, DateTime>(
                "TrainingVersionEffectiveFrom", false, true, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, DateTime> TrainingVersionEffectiveTo = new DataEntityProperty<ViewCurriculumVersionTraining, DateTime>(
                "TrainingVersionEffectiveTo", false, true, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, String> TrainingVersionTitle = new DataEntityProperty<ViewCurriculumVersionTraining, String>(
                "TrainingVersionTitle", false, true, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, String> TrainingVersionName = new DataEntityProperty<ViewCurriculumVersionTraining, String>(
                "TrainingVersionName", false, true, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, Guid> TrainingId = new DataEntityProperty<ViewCurriculumVersionTraining, Guid>(
                "TrainingId", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// TrainingIDName is a String descriptor, distinct from the Guid TrainingId descriptor.
            /// </summary>
            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, String> TrainingIDName = new DataEntityProperty<ViewCurriculumVersionTraining, String>(
                "TrainingIDName", false, true, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, Guid> TrainingGroupId = new DataEntityProperty<ViewCurriculumVersionTraining, Guid>(
                "TrainingGroupId", false, true, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, String> TrainingGroupName = new DataEntityProperty<ViewCurriculumVersionTraining, String>(
                "TrainingGroupName", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// This column carries the largest length limit in the class (1000 on its property
            /// verifier).
            /// </summary>
            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, String> TrainingGroupFullPath = new DataEntityProperty<ViewCurriculumVersionTraining, String>(
                "TrainingGroupFullPath", false, true, ConcurrencyStrategy.None, false, null, true);

            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, String> TrainingTypeName = new DataEntityProperty<ViewCurriculumVersionTraining, String>(
                "TrainingTypeName", false, true, ConcurrencyStrategy.None, false, null, true);

            /// <summary>
            /// Last descriptor. Any new column needs a descriptor here, a constant in
            /// EntityPropertyNames and a delegating property, all using the same name string.
            /// </summary>
            public static readonly DataEntityProperty<ViewCurriculumVersionTraining, String> TrainingRegulation = new DataEntityProperty<ViewCurriculumVersionTraining, String>(
                "TrainingRegulation", false, true, ConcurrencyStrategy.None, false, null, true);

        } // class PropertyMetadata

        #endregion

        #region EntityPropertyNames class

        public partial class EntityPropertyNames : Entity.EntityPropertyNames
        {
            /// <summary>
            /// Compile-time string constants, one for each descriptor and in the same order. Being
            /// const, they can appear where only constants are allowed, such as attribute arguments
            /// and switch cases. The class derives from Entity.EntityPropertyNames, so names from
            /// the base entity are reachable through it as well.
            /// </summary>
            public const string CurriculumId = "CurriculumId";
            public const string CurriculumName = "CurriculumName";
            public const string CurriculumVersionId = "CurriculumVersionId";
            public const string CurriculumVersionName = "CurriculumVersionName";
            public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
            public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
            public const string TrainingVersionId = "TrainingVersionId";
            public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
            public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";
            public const string TrainingVersionTitle = "TrainingVersionTitle";
            public const string TrainingVersionName = "TrainingVersionName";
            public const string TrainingId = "TrainingId";
            public const string TrainingIDName = "TrainingIDName";
            public const string TrainingGroupId = "TrainingGroupId";
            public const string TrainingGroupName = "TrainingGroupName";
            public const string TrainingGroupFullPath = "TrainingGroupFullPath";
            public const string TrainingTypeName = "TrainingTypeName";
            /// <summary>
            /// Last constant. It must stay equal to the TrainingRegulation descriptor name and
            /// property name.
            /// </summary>
            public const string TrainingRegulation = "TrainingRegulation";

        } // class EntityPropertyNames

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets CurriculumId property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: CURRICULUM_ID
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "CurriculumId")]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersionTraining_CurriculumId")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public Guid CurriculumId
        {
            // Reads through the shared static descriptor, passing this instance, so the value
            // comes from the entity's managed state. Every property below repeats this get/set
            // pattern and differs only in its descriptor and attributes.
            get
            {
                return PropertyMetadata.CurriculumId.GetValue(this);
            }
            set
            {
                // Writes go through the descriptor's SetValue instead of a field assignment, so
                // whatever the descriptor does on a set applies here. Because this Guid is one of
                // the 17 key parts, setting it changes the entity's composite key value.
                PropertyMetadata.CurriculumId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets CurriculumName property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: CURRICULUM_NAME
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "CurriculumName")]
        [StringLengthVerifier(MaxValue=80, IsRequired=true, ErrorMessageResourceName="ViewCurriculumVersionTraining_CurriculumName")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public String CurriculumName
        {
            // Key part limited to 80 characters and required. A 81-character name fails
            // verification, and so does a missing value, because IsRequired=true.
            get
            {
                return PropertyMetadata.CurriculumName.GetValue(this);
            }
            set
            {
                PropertyMetadata.CurriculumName.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets CurriculumVersionId property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: CURRICULUM_VERSION_ID
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "CurriculumVersionId")]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersionTraining_CurriculumVersionId")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public Guid CurriculumVersionId
        {
            get
            {
                // Guid key part with only a presence verifier attached, the same as CurriculumId,
                // TrainingVersionId, TrainingId and TrainingGroupId.
                return PropertyMetadata.CurriculumVersionId.GetValue(this);
            }
            set
            {
                PropertyMetadata.CurriculumVersionId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets CurriculumVersionName property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: CURRICULUM_VERSION_NAME
        /// </remarks>
        [Editable(true)]
        [Display(AutoGenerateField = true, Name = "CurriculumVersionName")]
        [StringLengthVerifier(MaxValue=25, IsRequired=false, ErrorMessageResourceName="ViewCurriculumVersionTraining_CurriculumVersionName")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public String CurriculumVersionName
        {
            // The only non-key property. Its verifier allows up to 25 characters and accepts a
            // missing value, since IsRequired=false. A 26-character value fails. Changing it
            // leaves the composite key untouched.
            get
            {
                return PropertyMetadata.CurriculumVersionName.GetValue(this);
            }
            set
            {
                PropertyMetadata.CurriculumVersionName.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets CurriculumVersionEffectiveFrom property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: CURRICULUM_VERSION_FROM
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "CurriculumVersionEffectiveFrom")]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersionTraining_CurriculumVersionEffectiveFrom")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public DateTime CurriculumVersionEffectiveFrom
        {
            get
            {
                // Key part checked only by a presence verifier. Nothing in this class compares it
                // with CurriculumVersionEffectiveTo, so the order of the two dates is not enforced
                // here.
                return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this);
            }
            set
            {
                PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets CurriculumVersionEffectiveTo property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: CURRICULUM_VERSION_TO
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "CurriculumVersionEffectiveTo")]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersionTraining_CurriculumVersionEffectiveTo")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public DateTime CurriculumVersionEffectiveTo
        {
            get
            {
                // Upper bound of the curriculum-version range, also a key part. Like the From
                // date, it carries only a presence verifier.
                return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this);
            }
            set
            {
                PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingVersionId property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRNV_ID
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingVersionId")]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersionTraining_TrainingVersionId")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public Guid TrainingVersionId
        {
            get
            {
                // Guid key part with only a presence verifier, reached through the
                // TrainingVersionId descriptor.
                return PropertyMetadata.TrainingVersionId.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingVersionId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingVersionEffectiveFrom property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRNV_VALID_FROM
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingVersionEffectiveFrom")]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersionTraining_TrainingVersionEffectiveFrom")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public DateTime TrainingVersionEffectiveFrom
        {
            get
            {
                // Training-version start date. It is a key part with only a presence verifier, and
                // nothing here relates it to TrainingVersionEffectiveTo or to the
                // curriculum-version dates.
                return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingVersionEffectiveTo property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRNV_VALID_TO
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingVersionEffectiveTo")]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersionTraining_TrainingVersionEffectiveTo")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public DateTime TrainingVersionEffectiveTo
        {
            get
            {
                // Training-version end date. Like the other three dates, it is a key part, so a
                // change to it alters the entity's identity.
                return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingVersionTitle property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRNV_TITLE
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingVersionTitle")]
        [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewCurriculumVersionTraining_TrainingVersionTitle")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public String TrainingVersionTitle
        {
            get
            {
                // Key part limited to 250 characters and required. A 251-character title fails
                // verification.
                return PropertyMetadata.TrainingVersionTitle.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingVersionTitle.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingVersionName property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRNV_NAME
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingVersionName")]
        [StringLengthVerifier(MaxValue=150, IsRequired=true, ErrorMessageResourceName="ViewCurriculumVersionTraining_TrainingVersionName")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public String TrainingVersionName
        {
            get
            {
                // Key part limited to 150 characters and required. The limit is counted separately
                // from the 250 allowed for TrainingVersionTitle.
                return PropertyMetadata.TrainingVersionName.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingVersionName.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingId property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRN_ID
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingId")]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersionTraining_TrainingId")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public Guid TrainingId
        {
            get
            {
                // Guid key part held separately from TrainingVersionId. Many training-version rows
                // can share one TrainingId, and they remain distinct through their other key
                // parts.
                return PropertyMetadata.TrainingId.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingIDName property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRN_IDENTIFIER
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingIDName")]
        [StringLengthVerifier(MaxValue=150, IsRequired=true, ErrorMessageResourceName="ViewCurriculumVersionTraining_TrainingIDName")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public String TrainingIDName
        {
            get
            {
                // String key part limited to 150 characters and required. It is separate from the
                // Guid TrainingId, so setting one does not touch the other.
                return PropertyMetadata.TrainingIDName.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingIDName.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingGroupId property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRNG_ID
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingGroupId")]
        [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersionTraining_TrainingGroupId")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public Guid TrainingGroupId
        {
            get
            {
                // Guid key part with only a presence verifier.
                return PropertyMetadata.TrainingGroupId.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingGroupId.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingGroupName property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRNG_NAME
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingGroupName")]
        [StringLengthVerifier(MaxValue=80, IsRequired=true, ErrorMessageResourceName="ViewCurriculumVersionTraining_TrainingGroupName")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public String TrainingGroupName
        {
            get
            {
                // Key part limited to 80 characters and required, the same limit as
                // CurriculumName.
                return PropertyMetadata.TrainingGroupName.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingGroupName.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingGroupFullPath property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: FULL_PATH
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingGroupFullPath")]
        [StringLengthVerifier(MaxValue=1000, IsRequired=true, ErrorMessageResourceName="ViewCurriculumVersionTraining_TrainingGroupFullPath")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public String TrainingGroupFullPath
        {
            get
            {
                // Key part with the largest limit in the class, 1000 characters, and required. A
                // 1001-character path fails verification.
                return PropertyMetadata.TrainingGroupFullPath.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingGroupFullPath.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingTypeName property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRNT_NAME
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingTypeName")]
        [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewCurriculumVersionTraining_TrainingTypeName")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public String TrainingTypeName
        {
            get
            {
                // Key part limited to 50 characters and required, the tightest limit among the
                // required strings.
                return PropertyMetadata.TrainingTypeName.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingTypeName.SetValue(this, value);
            }
        }

        /// <summary>
        /// Gets or sets TrainingRegulation property value.
        /// </summary>
        /// <remarks>
        /// Mapped column/field: TRNV_REGULATION
        /// </remarks>
        [Editable(true)]
        [Key]
        [Display(AutoGenerateField = true, Name = "TrainingRegulation")]
        [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewCurriculumVersionTraining_TrainingRegulation")]
        [DataMember]
        [Bindable(true, BindingDirection.TwoWay)]
        public String TrainingRegulation
        {
            get
            {
                // Last property: a required key part of up to 250 characters. Like every other
                // property, it is also marked [DataMember] for the DataContract serializer, where
                // IsReference=true keeps shared references as references rather than duplicating
                // them, and it is marked Bindable two-way.
                return PropertyMetadata.TrainingRegulation.GetValue(this);
            }
            set
            {
                PropertyMetadata.TrainingRegulation.SetValue(this, value);
            }
        }

        #endregion


    } // class ViewCurriculumVersionTraining
} // namespace DomainModel
