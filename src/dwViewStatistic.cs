/*
 * Exposes one dwViewStatistic row as an IdeaBlade entity whose sixty public properties have no
 * fields of their own. Every getter and setter forwards to a static DataEntityProperty descriptor
 * held in the nested PropertyMetadata class, so value storage sits behind GetValue and SetValue
 * rather than in this class. PropertyMetadata's static constructor builds all sixty descriptors,
 * and the runtime runs it before the first read of any of its fields, so the first property access
 * on any instance triggers it. Only names tie a property, its descriptor name string and its
 * EntityPropertyNames constant together, so the three must stay in step. Every property is marked
 * as a key member and as required, and string properties also carry a length limit.
 */
namespace DomainModel
{
    #region dwViewStatistic entity

    /// <summary>
    /// DefaultEntitySetName ties this type to the entity set string
    /// SkillConDataWarehouseContext.dwViewStatistic, and DataSourceKeyName ties it to the
    /// SkillConDataWarehouseContext key. Renaming the class does not change these strings, so they
    /// must be edited along with the model. DataContract with IsReference=true makes the data
    /// contract serializer keep object identity: an instance reached twice in one graph is written
    /// once and then referred to, not copied.
    /// </summary>
    [global::IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("SkillConDataWarehouseContext.dwViewStatistic")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::IdeaBlade.EntityModel.DataSourceKeyNameAttribute("SkillConDataWarehouseContext")]
    public class dwViewStatistic : global::IdeaBlade.EntityModel.Entity
    {




        /// <summary>
        /// Gets PropertyPath for an expression.
        /// </summary>
        /// <example>
        /// PropertyPathFor(e => e.Customers.First().Orders.Last()) => "Customers.0.Orders[^1]"
        /// PropertyPathFor(e => e.Owner) => "Owner"
        /// </example>
        public static string PathFor(global::System.Linq.Expressions.Expression<global::System.Func<dwViewStatistic, object>> expr)
        {
            // Delegates straight to PropertyPath.For with the entity type fixed, so the lambda is
            // checked against dwViewStatistic members at compile time while the caller gets a
            // plain string wherever a property path is expected. Because the lambda's result type
            // is object, a value-type member such as e.InternalId or e.NextDue is wrapped in a
            // conversion node inside the expression tree, while a string member such as
            // e.PersonFullName is not.
            return global::IdeaBlade.Core.PropertyPath.For<dwViewStatistic>(expr);
        }

        #region EntityProperty InternalId
    
        /// <summary>
        /// Backing field for the InternalId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="InternalId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_InternalId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid InternalId
        {
            get
            {
                // No field in this class stores the value; the read goes through the shared
                // InternalId descriptor, whose GetValue is typed to Guid, so no cast is needed
                // before returning.
                return PropertyMetadata.InternalId.GetValue(this);
            }
            set
            {
                // Writes go through SetValue on the same descriptor, passing this instance as the
                // target, so one static descriptor serves every instance while each instance keeps
                // its own value. InternalId carries Key like every other property here, so a new
                // value changes this instance's key values, not just a data column.
                PropertyMetadata.InternalId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty InternalId
		#region EntityProperty DateTimeStamp
    
        /// <summary>
        /// Backing field for the DateTimeStamp property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="DateTimeStamp")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_DateTimeStamp")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime DateTimeStamp
        {
            get
            {
                // Returns a non-nullable DateTime, so callers never need a null check on it; the
                // DateTimeKind of the value is whatever was stored, since nothing here converts
                // between local and UTC time.
                return PropertyMetadata.DateTimeStamp.GetValue(this);
            }
            set
            {
                // The setter does no range or Kind check; the RequiredValueVerifier above is a
                // separate rule keyed to the dwViewStatistic_DateTimeStamp message resource, and
                // this accessor does not call it.
                PropertyMetadata.DateTimeStamp.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty DateTimeStamp
		#region EntityProperty ProcessCompletedId
    
        /// <summary>
        /// Backing field for the ProcessCompletedId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="ProcessCompletedId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_ProcessCompletedId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid ProcessCompletedId
        {
            get
            {
                // The descriptor is a DataEntityProperty<dwViewStatistic, Guid>, so turning this
                // property into Guid? would also mean changing the field type in PropertyMetadata
                // and its construction in the static constructor; the three declarations must
                // agree.
                return PropertyMetadata.ProcessCompletedId.GetValue(this);
            }
            set
            {
                // Bindable TwoWay and Editable(true) let data-bound controls call this setter
                // directly, so an edit from a grid reaches SetValue by the same path as an
                // assignment in code.
                PropertyMetadata.ProcessCompletedId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty ProcessCompletedId
		#region EntityProperty StatisticDefinition
    
        /// <summary>
        /// Backing field for the StatisticDefinition property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="StatisticDefinition")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_StatisticDefinition")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public int StatisticDefinition
        {
            get
            {
                // Held as a plain int with no enum or range attached in this class, so any Int32
                // from int.MinValue to int.MaxValue can be read back.
                return PropertyMetadata.StatisticDefinition.GetValue(this);
            }
            set
            {
                // Because this int sits in the composite key with the other fifty-nine properties,
                // two instances that agree everywhere except here, say 1 against 2, carry
                // different keys.
                PropertyMetadata.StatisticDefinition.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty StatisticDefinition
		#region EntityProperty CurriculumId
    
        /// <summary>
        /// Backing field for the CurriculumId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="CurriculumId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_CurriculumId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid CurriculumId
        {
            get
            {
                // The descriptor's type argument is Guid, matching this property, so a mismatch
                // between the two fails to compile rather than failing at run time.
                return PropertyMetadata.CurriculumId.GetValue(this);
            }
            set
            {
                // Writing a new Guid updates only this column; no navigation property or related
                // curriculum object in this class is kept in step with it.
                PropertyMetadata.CurriculumId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty CurriculumId
		#region EntityProperty CurriculumName
    
        /// <summary>
        /// Backing field for the CurriculumName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="CurriculumName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=80, ErrorMessageResourceName="dwViewStatistic_CurriculumName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string CurriculumName
        {
            get
            {
                // Unlike the value-type properties, a string can carry null, so whether null ever
                // comes back depends on the stored value, not on this getter, which returns
                // GetValue's result unchanged.
                return PropertyMetadata.CurriculumName.GetValue(this);
            }
            set
            {
                // The StringLengthVerifier above sets IsRequired and a MaxValue of 80: a name of
                // 80 characters fits and one of 81 exceeds the rule, yet this setter passes any
                // length to SetValue without checking.
                PropertyMetadata.CurriculumName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty CurriculumName
		#region EntityProperty CurriculumParentFullPath
    
        /// <summary>
        /// Backing field for the CurriculumParentFullPath property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="CurriculumParentFullPath")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=1000, ErrorMessageResourceName="dwViewStatistic_CurriculumParentFullPath")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string CurriculumParentFullPath
        {
            get
            {
                // The stored path string is returned as is, with no trimming, splitting into
                // segments or separator handling.
                return PropertyMetadata.CurriculumParentFullPath.GetValue(this);
            }
            set
            {
                // Capped at 1000 characters by its verifier, 12.5 times the 80 allowed for
                // CurriculumName; a 1001-character path exceeds the rule, but the setter still
                // forwards it to SetValue.
                PropertyMetadata.CurriculumParentFullPath.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty CurriculumParentFullPath
		#region EntityProperty CurriculumVersionId
    
        /// <summary>
        /// Backing field for the CurriculumVersionId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="CurriculumVersionId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_CurriculumVersionId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid CurriculumVersionId
        {
            get
            {
                // No code here relates this id to CurriculumId; both are independent key members
                // read from separate descriptors.
                return PropertyMetadata.CurriculumVersionId.GetValue(this);
            }
            set
            {
                // As with every setter here, the value is handed to the descriptor's SetValue
                // along with this instance; the descriptor itself is static and shared, so it must
                // not be assumed to hold any one instance's data.
                PropertyMetadata.CurriculumVersionId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty CurriculumVersionId
		#region EntityProperty CurriculumVersionName
    
        /// <summary>
        /// Backing field for the CurriculumVersionName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="CurriculumVersionName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=25, ErrorMessageResourceName="dwViewStatistic_CurriculumVersionName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string CurriculumVersionName
        {
            get
            {
                // The stored text is returned unchanged; its 25-character ceiling, the smallest of
                // any string property on this entity, is declared only through the verifier
                // attribute.
                return PropertyMetadata.CurriculumVersionName.GetValue(this);
            }
            set
            {
                // Example: a 25-character name satisfies MaxValue=25 and a 26-character one breaks
                // it; with IsRequired=true a missing value breaks it as well. The setter checks
                // neither case before calling SetValue.
                PropertyMetadata.CurriculumVersionName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty CurriculumVersionName
		#region EntityProperty CurriculumVersionEffectiveFrom
    
        /// <summary>
        /// Backing field for the CurriculumVersionEffectiveFrom property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="CurriculumVersionEffectiveFrom")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_CurriculumVersionEffectiveFrom")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime CurriculumVersionEffectiveFrom
        {
            get
            {
                // Paired by name with CurriculumVersionEffectiveTo, but the two are independent
                // non-nullable DateTime values and this getter makes no comparison between them.
                return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this);
            }
            set
            {
                // The setter does not compare against CurriculumVersionEffectiveTo, so any
                // ordering of the two dates is accepted here; an ordering rule would have to be
                // expressed as a separate verifier.
                PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty CurriculumVersionEffectiveFrom
		#region EntityProperty CurriculumVersionEffectiveTo
    
        /// <summary>
        /// Backing field for the CurriculumVersionEffectiveTo property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="CurriculumVersionEffectiveTo")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_CurriculumVersionEffectiveTo")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime CurriculumVersionEffectiveTo
        {
            get
            {
                // Non-nullable by type, so an open range end cannot be expressed as null through
                // this property; the value is always some DateTime between DateTime.MinValue and
                // DateTime.MaxValue.
                return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this);
            }
            set
            {
                // Uses the same RequiredValueVerifier pattern as the From date, with its own
                // message resource name, dwViewStatistic_CurriculumVersionEffectiveTo, which is
                // what the verifier's failure message refers to.
                PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty CurriculumVersionEffectiveTo
		#region EntityProperty HasCurriculumVersion
    
        /// <summary>
        /// Backing field for the HasCurriculumVersion property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="HasCurriculumVersion")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_HasCurriculumVersion")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public bool HasCurriculumVersion
        {
            get
            {
                // A bool flag held separately from CurriculumVersionId; this class derives neither
                // from the other, so reading true here does not itself check any id.
                return PropertyMetadata.HasCurriculumVersion.GetValue(this);
            }
            set
            {
                // Both true and false go straight to SetValue; as a key member, flipping the flag
                // changes the instance's composite key values.
                PropertyMetadata.HasCurriculumVersion.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty HasCurriculumVersion
		#region EntityProperty IsDisabled
    
        /// <summary>
        /// Backing field for the IsDisabled property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="IsDisabled")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_IsDisabled")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public bool IsDisabled
        {
            get
            {
                // The value is only reported here; nothing in this class filters rows out of
                // queries or blocks edits when it is true.
                return PropertyMetadata.IsDisabled.GetValue(this);
            }
            set
            {
                // Bindable TwoWay means a check box bound to IsDisabled writes back through this
                // setter, which then changes a key member of the entity.
                PropertyMetadata.IsDisabled.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty IsDisabled
		#region EntityProperty LastSuccessfulAttended
    
        /// <summary>
        /// Backing field for the LastSuccessfulAttended property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="LastSuccessfulAttended")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_LastSuccessfulAttended")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime LastSuccessfulAttended
        {
            get
            {
                // Returns a concrete DateTime; callers comparing it with NextDue or ToBeDoneDate
                // get no help from this class, which computes no gaps or intervals itself.
                return PropertyMetadata.LastSuccessfulAttended.GetValue(this);
            }
            set
            {
                // Assigning a later date does not update NextDue, NextDueGapInDays or any other
                // property, because each setter writes only its own descriptor.
                PropertyMetadata.LastSuccessfulAttended.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty LastSuccessfulAttended
		#region EntityProperty ManualNextAttendance
    
        /// <summary>
        /// Backing field for the ManualNextAttendance property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="ManualNextAttendance")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_ManualNextAttendance")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime ManualNextAttendance
        {
            get
            {
                // Exposed beside NextDue as a separate column; this getter neither combines the
                // two nor prefers one over the other.
                return PropertyMetadata.ManualNextAttendance.GetValue(this);
            }
            set
            {
                // Like every DateTime setter here it accepts the full range of the type, from
                // DateTime.MinValue to DateTime.MaxValue, and forwards it unchanged.
                PropertyMetadata.ManualNextAttendance.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty ManualNextAttendance
		#region EntityProperty NextDue
    
        /// <summary>
        /// Backing field for the NextDue property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="NextDue")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_NextDue")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime NextDue
        {
            get
            {
                // NextDue is stored, not computed: the getter returns the descriptor's value and
                // does no arithmetic on LastSuccessfulAttended or on any interval.
                return PropertyMetadata.NextDue.GetValue(this);
            }
            set
            {
                // Changing NextDue leaves NextDueGapInDays untouched, so after an edit the two
                // values agree only if both are assigned.
                PropertyMetadata.NextDue.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty NextDue
		#region EntityProperty ToBeDoneDate
    
        /// <summary>
        /// Backing field for the ToBeDoneDate property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="ToBeDoneDate")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_ToBeDoneDate")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime ToBeDoneDate
        {
            get
            {
                // Returns the stored date; its companion ToBeDoneDateGapInDays is a separate int
                // column and is not derived from this value on read.
                return PropertyMetadata.ToBeDoneDate.GetValue(this);
            }
            set
            {
                // As a key member, editing ToBeDoneDate alters the entity's key values while
                // ToBeDoneDateGapInDays keeps its previous number.
                PropertyMetadata.ToBeDoneDate.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty ToBeDoneDate
		#region EntityProperty TrainingGroupId
    
        /// <summary>
        /// Backing field for the TrainingGroupId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingGroupId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_TrainingGroupId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid TrainingGroupId
        {
            get
            {
                // Guid for the training group on this row; its display text lives in
                // TrainingGroupName and TrainingGroupFullPath, each read from its own descriptor.
                return PropertyMetadata.TrainingGroupId.GetValue(this);
            }
            set
            {
                // Writing a new id does not refresh the group name or full path, because each
                // property writes only through its own descriptor.
                PropertyMetadata.TrainingGroupId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingGroupId
		#region EntityProperty TrainingGroupName
    
        /// <summary>
        /// Backing field for the TrainingGroupName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingGroupName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=80, ErrorMessageResourceName="dwViewStatistic_TrainingGroupName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string TrainingGroupName
        {
            get
            {
                // Shares the 80-character limit with CurriculumName, but each limit is declared in
                // its own StringLengthVerifier, so changing one leaves the other as it was.
                return PropertyMetadata.TrainingGroupName.GetValue(this);
            }
            set
            {
                // Example: a 79-character name fits MaxValue=80 with one to spare and an
                // 81-character name exceeds it by one; IsRequired=true makes a missing name fail
                // as well.
                PropertyMetadata.TrainingGroupName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingGroupName
		#region EntityProperty TrainingGroupFullPath
    
        /// <summary>
        /// Backing field for the TrainingGroupFullPath property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingGroupFullPath")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=1000, ErrorMessageResourceName="dwViewStatistic_TrainingGroupFullPath")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string TrainingGroupFullPath
        {
            get
            {
                // One of four string properties capped at 1000 characters, alongside
                // CurriculumParentFullPath, AppointmentRemarks and OrganisationFullPath; the whole
                // path is returned unchanged.
                return PropertyMetadata.TrainingGroupFullPath.GetValue(this);
            }
            set
            {
                // The setter does not split or normalise path separators; the assigned string is
                // exactly what is passed to SetValue.
                PropertyMetadata.TrainingGroupFullPath.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingGroupFullPath
		#region EntityProperty TrainingId
    
        /// <summary>
        /// Backing field for the TrainingId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_TrainingId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid TrainingId
        {
            get
            {
                // Training identity as a Guid key member; TrainingVersionId is kept in a separate
                // descriptor and nothing here checks that the two agree.
                return PropertyMetadata.TrainingId.GetValue(this);
            }
            set
            {
                // Guid is a value type, so the value passed to SetValue is a copy and later
                // changes to a caller's variable do not reach the entity.
                PropertyMetadata.TrainingId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingId
		#region EntityProperty TrainingIDName
    
        /// <summary>
        /// Backing field for the TrainingIDName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingIDName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=150, ErrorMessageResourceName="dwViewStatistic_TrainingIDName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string TrainingIDName
        {
            get
            {
                // The property uses uppercase ID while TrainingId uses Id; the descriptor string
                // and the EntityPropertyNames constant follow the same spelling, and all three
                // must stay identical for lookups by name.
                return PropertyMetadata.TrainingIDName.GetValue(this);
            }
            set
            {
                // Limited to 150 characters by its verifier; a 151-character value breaks that
                // rule, but the setter forwards it without checking.
                PropertyMetadata.TrainingIDName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingIDName
		#region EntityProperty TrainingVersionId
    
        /// <summary>
        /// Backing field for the TrainingVersionId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingVersionId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_TrainingVersionId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid TrainingVersionId
        {
            get
            {
                // Each training version has its own Guid here; the version's title, name and
                // effective dates are sibling columns read from separate descriptors.
                return PropertyMetadata.TrainingVersionId.GetValue(this);
            }
            set
            {
                // Setting this id does not reload TrainingVersionTitle, TrainingVersionName or the
                // version dates; those keep whatever values they had.
                PropertyMetadata.TrainingVersionId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingVersionId
		#region EntityProperty TrainingVersionTitle
    
        /// <summary>
        /// Backing field for the TrainingVersionTitle property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingVersionTitle")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=250, ErrorMessageResourceName="dwViewStatistic_TrainingVersionTitle")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string TrainingVersionTitle
        {
            get
            {
                // Title and name of the training version are separate strings with different
                // limits, 250 characters for the title and 150 for the name.
                return PropertyMetadata.TrainingVersionTitle.GetValue(this);
            }
            set
            {
                // Example: a 250-character title fits exactly and a 251-character one exceeds the
                // StringLengthVerifier limit; TrainingRegulation shares the same 250 cap.
                PropertyMetadata.TrainingVersionTitle.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingVersionTitle
		#region EntityProperty TrainingVersionName
    
        /// <summary>
        /// Backing field for the TrainingVersionName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingVersionName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=150, ErrorMessageResourceName="dwViewStatistic_TrainingVersionName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string TrainingVersionName
        {
            get
            {
                // Returns the stored name; nothing here falls back to TrainingVersionTitle or any
                // other column.
                return PropertyMetadata.TrainingVersionName.GetValue(this);
            }
            set
            {
                // Capped at 150 characters by its verifier, the same cap used for TrainingIDName,
                // PersonIDName and the person, head and supervisor full names.
                PropertyMetadata.TrainingVersionName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingVersionName
		#region EntityProperty TrainingVersionEffectiveFrom
    
        /// <summary>
        /// Backing field for the TrainingVersionEffectiveFrom property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingVersionEffectiveFrom")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_TrainingVersionEffectiveFrom")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime TrainingVersionEffectiveFrom
        {
            get
            {
                // Same shape as the curriculum version date pair: a non-nullable DateTime read
                // from its own descriptor, with no link to TrainingVersionEffectiveTo.
                return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this);
            }
            set
            {
                // Assignments are not checked against TrainingVersionEffectiveTo or the curriculum
                // version dates, so any combination of the four dates reaches SetValue.
                PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingVersionEffectiveFrom
		#region EntityProperty TrainingVersionEffectiveTo
    
        /// <summary>
        /// Backing field for the TrainingVersionEffectiveTo property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingVersionEffectiveTo")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_TrainingVersionEffectiveTo")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime TrainingVersionEffectiveTo
        {
            get
            {
                // Cannot be null by type, so the end of the range is always some concrete DateTime
                // from DateTime.MinValue to DateTime.MaxValue.
                return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this);
            }
            set
            {
                // Marked required with the message resource
                // dwViewStatistic_TrainingVersionEffectiveTo; every verifier on this entity
                // follows the pattern dwViewStatistic_ plus the property name, so a renamed
                // property also needs its resource key renamed.
                PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingVersionEffectiveTo
		#region EntityProperty AppointmentId
    
        /// <summary>
        /// Backing field for the AppointmentId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="AppointmentId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_AppointmentId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid AppointmentId
        {
            get
            {
                // Starts the appointment columns; AppointmentId groups with the start, end,
                // remarks, status and attendance columns, all of which are read independently.
                return PropertyMetadata.AppointmentId.GetValue(this);
            }
            set
            {
                // A new appointment id does not clear or refresh the other appointment columns on
                // this instance.
                PropertyMetadata.AppointmentId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty AppointmentId
		#region EntityProperty AppointmentStart
    
        /// <summary>
        /// Backing field for the AppointmentStart property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="AppointmentStart")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_AppointmentStart")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime AppointmentStart
        {
            get
            {
                // Start and end are two plain DateTime columns and no duration is computed here; a
                // caller subtracts AppointmentStart from AppointmentEnd, so 09:00 to 11:30 gives a
                // TimeSpan of 2.5 hours.
                return PropertyMetadata.AppointmentStart.GetValue(this);
            }
            set
            {
                // The setter does not move AppointmentEnd along with the start, so shifting only
                // the start changes any duration a caller computes from the two.
                PropertyMetadata.AppointmentStart.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty AppointmentStart
		#region EntityProperty AppointmentEnd
    
        /// <summary>
        /// Backing field for the AppointmentEnd property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="AppointmentEnd")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_AppointmentEnd")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.DateTime AppointmentEnd
        {
            get
            {
                // No check keeps the end after the start; with an end of 08:00 and a start of
                // 09:00, AppointmentEnd minus AppointmentStart yields a TimeSpan of minus one
                // hour.
                return PropertyMetadata.AppointmentEnd.GetValue(this);
            }
            set
            {
                // Like the start, the end is a composite-key member, so correcting an end time
                // changes the entity's key values.
                PropertyMetadata.AppointmentEnd.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty AppointmentEnd
		#region EntityProperty AppointmentRemarks
    
        /// <summary>
        /// Backing field for the AppointmentRemarks property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="AppointmentRemarks")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=1000, ErrorMessageResourceName="dwViewStatistic_AppointmentRemarks")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string AppointmentRemarks
        {
            get
            {
                // Free text of up to 1000 characters according to its verifier; the getter returns
                // it untouched.
                return PropertyMetadata.AppointmentRemarks.GetValue(this);
            }
            set
            {
                // IsRequired=true is set on this verifier as on every string property of the
                // entity, so a missing remark fails that rule just as a missing name would.
                PropertyMetadata.AppointmentRemarks.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty AppointmentRemarks
		#region EntityProperty AppointmentStatusName
    
        /// <summary>
        /// Backing field for the AppointmentStatusName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="AppointmentStatusName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=50, ErrorMessageResourceName="dwViewStatistic_AppointmentStatusName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string AppointmentStatusName
        {
            get
            {
                // Text form of the status, with AppointmentStatusTypeId holding the matching id in
                // its own column; this getter does not look one up from the other.
                return PropertyMetadata.AppointmentStatusName.GetValue(this);
            }
            set
            {
                // Capped at 50 characters: a 50-character status passes and a 51-character one
                // exceeds the rule, though the setter forwards both.
                PropertyMetadata.AppointmentStatusName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty AppointmentStatusName
		#region EntityProperty AppointmentStatusTypeId
    
        /// <summary>
        /// Backing field for the AppointmentStatusTypeId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="AppointmentStatusTypeId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_AppointmentStatusTypeId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid AppointmentStatusTypeId
        {
            get
            {
                // Guid counterpart to AppointmentStatusName; no mapping between status ids and
                // status names exists in this class.
                return PropertyMetadata.AppointmentStatusTypeId.GetValue(this);
            }
            set
            {
                // Setting this id leaves AppointmentStatusName as it was, so the id and name stay
                // consistent only if both are assigned.
                PropertyMetadata.AppointmentStatusTypeId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty AppointmentStatusTypeId
		#region EntityProperty AppointmentAttendanceName
    
        /// <summary>
        /// Backing field for the AppointmentAttendanceName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="AppointmentAttendanceName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=50, ErrorMessageResourceName="dwViewStatistic_AppointmentAttendanceName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string AppointmentAttendanceName
        {
            get
            {
                // Mirrors the status pair: the attendance name is here and its id is in
                // AppointmentAttendanceTypeId, each stored independently.
                return PropertyMetadata.AppointmentAttendanceName.GetValue(this);
            }
            set
            {
                // Same 50-character cap as AppointmentStatusName, TrainingTypeName and the person
                // and trainer first and last names.
                PropertyMetadata.AppointmentAttendanceName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty AppointmentAttendanceName
		#region EntityProperty AppointmentAttendanceTypeId
    
        /// <summary>
        /// Backing field for the AppointmentAttendanceTypeId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="AppointmentAttendanceTypeId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_AppointmentAttendanceTypeId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid AppointmentAttendanceTypeId
        {
            get
            {
                // Guid read from its descriptor; nothing in this class resolves it to
                // AppointmentAttendanceName.
                return PropertyMetadata.AppointmentAttendanceTypeId.GetValue(this);
            }
            set
            {
                // The value goes through SetValue as with every other property, using the
                // descriptor built under the name AppointmentAttendanceTypeId in the static
                // constructor.
                PropertyMetadata.AppointmentAttendanceTypeId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty AppointmentAttendanceTypeId
		#region EntityProperty EmployeeId
    
        /// <summary>
        /// Backing field for the EmployeeId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="EmployeeId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_EmployeeId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid EmployeeId
        {
            get
            {
                // EmployeeId and EmploymentId are distinct Guid columns with similar names; since
                // both are Guid, using one where the other is meant still compiles.
                return PropertyMetadata.EmployeeId.GetValue(this);
            }
            set
            {
                // Writing EmployeeId does not touch PersonId, EmploymentId or any name column,
                // each of which has its own descriptor.
                PropertyMetadata.EmployeeId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty EmployeeId
		#region EntityProperty EmploymentId
    
        /// <summary>
        /// Backing field for the EmploymentId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="EmploymentId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_EmploymentId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid EmploymentId
        {
            get
            {
                // Separate from EmployeeId and of the same type, so the type system cannot catch
                // one being passed where the other is meant.
                return PropertyMetadata.EmploymentId.GetValue(this);
            }
            set
            {
                // Editable and two-way bindable like every property here, so UI metadata offers it
                // for editing even though it is part of the key.
                PropertyMetadata.EmploymentId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty EmploymentId
		#region EntityProperty EmploymentPosition
    
        /// <summary>
        /// Backing field for the EmploymentPosition property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="EmploymentPosition")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=100, ErrorMessageResourceName="dwViewStatistic_EmploymentPosition")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string EmploymentPosition
        {
            get
            {
                // Position text, the only string on this entity capped at 100 characters.
                return PropertyMetadata.EmploymentPosition.GetValue(this);
            }
            set
            {
                // Example: a 100-character position passes MaxValue=100 and a 101-character one
                // fails it; the setter forwards both to SetValue.
                PropertyMetadata.EmploymentPosition.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty EmploymentPosition
		#region EntityProperty HeadPersonId
    
        /// <summary>
        /// Backing field for the HeadPersonId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="HeadPersonId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_HeadPersonId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid HeadPersonId
        {
            get
            {
                // Guid for the head person, paired with HeadPersonFullName;
                // OrganisationHeadFullName is another column and is not derived from either.
                return PropertyMetadata.HeadPersonId.GetValue(this);
            }
            set
            {
                // Assigning a new head id leaves HeadPersonFullName unchanged on this instance.
                PropertyMetadata.HeadPersonId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty HeadPersonId
		#region EntityProperty HeadPersonFullName
    
        /// <summary>
        /// Backing field for the HeadPersonFullName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="HeadPersonFullName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=150, ErrorMessageResourceName="dwViewStatistic_HeadPersonFullName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string HeadPersonFullName
        {
            get
            {
                // Stored as one string; this entity has no first or last name columns for the head
                // person, so nothing is assembled here.
                return PropertyMetadata.HeadPersonFullName.GetValue(this);
            }
            set
            {
                // Limited to 150 characters by its verifier; a 151-character full name fails that
                // rule.
                PropertyMetadata.HeadPersonFullName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty HeadPersonFullName
		#region EntityProperty NextDueGapInDays
    
        /// <summary>
        /// Backing field for the NextDueGapInDays property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="NextDueGapInDays")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_NextDueGapInDays")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public int NextDueGapInDays
        {
            get
            {
                // An int count of days stored alongside NextDue; the getter returns the stored
                // number and does not recompute it from NextDue and the current date.
                return PropertyMetadata.NextDueGapInDays.GetValue(this);
            }
            set
            {
                // Any int is accepted, including zero and negative values; as an int it holds
                // whole days only, so a gap of 36 hours has to be stored as either 1 or 2.
                PropertyMetadata.NextDueGapInDays.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty NextDueGapInDays
		#region EntityProperty OrganisationId
    
        /// <summary>
        /// Backing field for the OrganisationId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="OrganisationId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_OrganisationId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid OrganisationId
        {
            get
            {
                // Guid for the organisation on this row, with OrganisationFullPath and
                // OrganisationHeadFullName as separate text columns.
                return PropertyMetadata.OrganisationId.GetValue(this);
            }
            set
            {
                // Only this column changes on assignment; the organisation's path and head name
                // keep their previous values.
                PropertyMetadata.OrganisationId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty OrganisationId
		#region EntityProperty OrganisationFullPath
    
        /// <summary>
        /// Backing field for the OrganisationFullPath property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="OrganisationFullPath")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=1000, ErrorMessageResourceName="dwViewStatistic_OrganisationFullPath")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string OrganisationFullPath
        {
            get
            {
                // Read as one string of up to 1000 characters by its verifier; no parsing into
                // levels happens here.
                return PropertyMetadata.OrganisationFullPath.GetValue(this);
            }
            set
            {
                // Example: a 1000-character path fits MaxValue=1000 and a 1001-character path
                // breaks it; IsRequired=true also rejects a missing path.
                PropertyMetadata.OrganisationFullPath.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty OrganisationFullPath
		#region EntityProperty OrganisationHeadFullName
    
        /// <summary>
        /// Backing field for the OrganisationHeadFullName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="OrganisationHeadFullName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=150, ErrorMessageResourceName="dwViewStatistic_OrganisationHeadFullName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string OrganisationHeadFullName
        {
            get
            {
                // A second head-name column distinct from HeadPersonFullName; this class does not
                // require the two to match.
                return PropertyMetadata.OrganisationHeadFullName.GetValue(this);
            }
            set
            {
                // The 150-character cap equals HeadPersonFullName's but is declared separately on
                // each property, so the two limits can drift apart.
                PropertyMetadata.OrganisationHeadFullName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty OrganisationHeadFullName
		#region EntityProperty PersonId
    
        /// <summary>
        /// Backing field for the PersonId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="PersonId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_PersonId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid PersonId
        {
            get
            {
                // Guid for the person; PersonIDName, PersonFirstName, PersonLastName and
                // PersonFullName are four separate strings about the same row.
                return PropertyMetadata.PersonId.GetValue(this);
            }
            set
            {
                // Assigning a new PersonId does not update any of the four person name columns.
                PropertyMetadata.PersonId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty PersonId
		#region EntityProperty PersonIDName
    
        /// <summary>
        /// Backing field for the PersonIDName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="PersonIDName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=150, ErrorMessageResourceName="dwViewStatistic_PersonIDName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string PersonIDName
        {
            get
            {
                // Spelled with uppercase ID like TrainingIDName; the property, its descriptor
                // string and its EntityPropertyNames constant all use PersonIDName and must keep
                // that exact spelling.
                return PropertyMetadata.PersonIDName.GetValue(this);
            }
            set
            {
                // Limited to 150 characters; the setter forwards longer strings and leaves their
                // rejection to the verifier.
                PropertyMetadata.PersonIDName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty PersonIDName
		#region EntityProperty PersonFirstName
    
        /// <summary>
        /// Backing field for the PersonFirstName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="PersonFirstName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=50, ErrorMessageResourceName="dwViewStatistic_PersonFirstName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string PersonFirstName
        {
            get
            {
                // Stored separately from PersonFullName; this class does not build the full name
                // from first and last names.
                return PropertyMetadata.PersonFirstName.GetValue(this);
            }
            set
            {
                // Example: a 50-character first name passes MaxValue=50 and a 51-character one
                // fails; setting it does not rebuild PersonFullName.
                PropertyMetadata.PersonFirstName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty PersonFirstName
		#region EntityProperty PersonLastName
    
        /// <summary>
        /// Backing field for the PersonLastName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="PersonLastName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=50, ErrorMessageResourceName="dwViewStatistic_PersonLastName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string PersonLastName
        {
            get
            {
                // Read from its own descriptor, independent of PersonFirstName and PersonFullName.
                return PropertyMetadata.PersonLastName.GetValue(this);
            }
            set
            {
                // Same 50-character cap as the first name, so each part is limited on its own
                // while the full name may reach 150.
                PropertyMetadata.PersonLastName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty PersonLastName
		#region EntityProperty PersonFullName
    
        /// <summary>
        /// Backing field for the PersonFullName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="PersonFullName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=150, ErrorMessageResourceName="dwViewStatistic_PersonFullName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string PersonFullName
        {
            get
            {
                // Because the full name is stored rather than derived, it may hold up to 150
                // characters even though first and last names together reach at most 50 plus 50,
                // that is 100.
                return PropertyMetadata.PersonFullName.GetValue(this);
            }
            set
            {
                // Editing the full name leaves PersonFirstName and PersonLastName unchanged, and
                // editing either of those leaves this one unchanged.
                PropertyMetadata.PersonFullName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty PersonFullName
		#region EntityProperty SupervisorId
    
        /// <summary>
        /// Backing field for the SupervisorId property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="SupervisorId")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_SupervisorId")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public global::System.Guid SupervisorId
        {
            get
            {
                // Guid for the supervisor, paired only with SupervisorFullName; there are no
                // supervisor first or last name columns.
                return PropertyMetadata.SupervisorId.GetValue(this);
            }
            set
            {
                // Writing the id leaves SupervisorFullName as it was.
                PropertyMetadata.SupervisorId.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty SupervisorId
		#region EntityProperty SupervisorFullName
    
        /// <summary>
        /// Backing field for the SupervisorFullName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="SupervisorFullName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=150, ErrorMessageResourceName="dwViewStatistic_SupervisorFullName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string SupervisorFullName
        {
            get
            {
                // Full name string of up to 150 characters by its verifier, returned as stored.
                return PropertyMetadata.SupervisorFullName.GetValue(this);
            }
            set
            {
                // Example: 150 characters pass and 151 fail the StringLengthVerifier; the setter
                // passes either to SetValue.
                PropertyMetadata.SupervisorFullName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty SupervisorFullName
		#region EntityProperty ToBeDoneDateGapInDays
    
        /// <summary>
        /// Backing field for the ToBeDoneDateGapInDays property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="ToBeDoneDateGapInDays")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_ToBeDoneDateGapInDays")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public int ToBeDoneDateGapInDays
        {
            get
            {
                // Stored int read without recomputation, standing beside ToBeDoneDate in the same
                // way NextDueGapInDays stands beside NextDue.
                return PropertyMetadata.ToBeDoneDateGapInDays.GetValue(this);
            }
            set
            {
                // Any Int32 is accepted; the value is whole days only, and updating it does not
                // change ToBeDoneDate.
                PropertyMetadata.ToBeDoneDateGapInDays.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty ToBeDoneDateGapInDays
		#region EntityProperty TrainerFirstName
    
        /// <summary>
        /// Backing field for the TrainerFirstName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainerFirstName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=50, ErrorMessageResourceName="dwViewStatistic_TrainerFirstName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string TrainerFirstName
        {
            get
            {
                // Trainer names come as first and last only; unlike the person columns, this
                // entity has no trainer full name or trainer id.
                return PropertyMetadata.TrainerFirstName.GetValue(this);
            }
            set
            {
                // Limited to 50 characters like PersonFirstName; a 51-character trainer first name
                // fails the verifier.
                PropertyMetadata.TrainerFirstName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainerFirstName
		#region EntityProperty TrainerLastName
    
        /// <summary>
        /// Backing field for the TrainerLastName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainerLastName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=50, ErrorMessageResourceName="dwViewStatistic_TrainerLastName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string TrainerLastName
        {
            get
            {
                // Read from its own descriptor; any display joining trainer first and last names
                // has to do the joining in the caller.
                return PropertyMetadata.TrainerLastName.GetValue(this);
            }
            set
            {
                // 50-character cap, declared with the message resource
                // dwViewStatistic_TrainerLastName.
                PropertyMetadata.TrainerLastName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainerLastName
		#region EntityProperty EmployeeCount
    
        /// <summary>
        /// Backing field for the EmployeeCount property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="EmployeeCount")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_EmployeeCount")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public int EmployeeCount
        {
            get
            {
                // A count held as an int and returned as stored; this entity counts nothing
                // itself.
                return PropertyMetadata.EmployeeCount.GetValue(this);
            }
            set
            {
                // EmployeeCount, RequiredCount and DueCount are each set independently; assigning
                // one does not adjust the other two.
                PropertyMetadata.EmployeeCount.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty EmployeeCount
		#region EntityProperty RequiredCount
    
        /// <summary>
        /// Backing field for the RequiredCount property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="RequiredCount")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_RequiredCount")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public int RequiredCount
        {
            get
            {
                // Int read from the RequiredCount descriptor, one of the three int counts on the
                // row.
                return PropertyMetadata.RequiredCount.GetValue(this);
            }
            set
            {
                // As a key member, changing the count changes this instance's key values just as
                // changing an id would.
                PropertyMetadata.RequiredCount.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty RequiredCount
		#region EntityProperty DueCount
    
        /// <summary>
        /// Backing field for the DueCount property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="DueCount")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_DueCount")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public int DueCount
        {
            get
            {
                // Stored int, not derived from NextDue, ToBeDoneDate or either gap column.
                return PropertyMetadata.DueCount.GetValue(this);
            }
            set
            {
                // Any Int32 passes through to SetValue; this accessor does not reject negative
                // counts.
                PropertyMetadata.DueCount.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty DueCount
		#region EntityProperty SuccessPercent
    
        /// <summary>
        /// Backing field for the SuccessPercent property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="SuccessPercent")]
		[global::IdeaBlade.Validation.RequiredValueVerifierAttribute(ErrorMessageResourceName="dwViewStatistic_SuccessPercent")]
		[global::System.ComponentModel.DataAnnotations.Key()]
        public decimal SuccessPercent
        {
            get
            {
                // Decimal rather than double, so a value such as 33.33 is held exactly in base ten
                // instead of as a binary approximation.
                return PropertyMetadata.SuccessPercent.GetValue(this);
            }
            set
            {
                // No range check here: any decimal, negatives included, is forwarded, and the
                // value is not computed from the count columns.
                PropertyMetadata.SuccessPercent.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty SuccessPercent
		#region EntityProperty TrainingTypeName
    
        /// <summary>
        /// Backing field for the TrainingTypeName property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingTypeName")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=50, ErrorMessageResourceName="dwViewStatistic_TrainingTypeName")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string TrainingTypeName
        {
            get
            {
                // Training type is held as text only; this entity has no type id column for it.
                return PropertyMetadata.TrainingTypeName.GetValue(this);
            }
            set
            {
                // Example: a 50-character type name passes MaxValue=50 and a 51-character one
                // fails the verifier.
                PropertyMetadata.TrainingTypeName.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingTypeName
		#region EntityProperty TrainingRegulation
    
        /// <summary>
        /// Backing field for the TrainingRegulation property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.Bindable(true, global::System.ComponentModel.BindingDirection.TwoWay)]
		[global::System.ComponentModel.DataAnnotations.Editable(true)]
		[global::System.ComponentModel.DataAnnotations.Display(AutoGenerateField=true, Name="TrainingRegulation")]
		[global::IdeaBlade.Validation.StringLengthVerifierAttribute(IsRequired=true, MaxValue=250, ErrorMessageResourceName="dwViewStatistic_TrainingRegulation")]
		[global::System.ComponentModel.DataAnnotations.Key()]
            public string TrainingRegulation
        {
            get
            {
                // Last of the sixty properties; text of up to 250 characters read from its
                // descriptor.
                return PropertyMetadata.TrainingRegulation.GetValue(this);
            }
            set
            {
                // Same 250 cap as TrainingVersionTitle; a 251-character value exceeds it but still
                // reaches SetValue from this setter.
                PropertyMetadata.TrainingRegulation.SetValue(this, value);
            }
        }
        
		#endregion EntityProperty TrainingRegulation


        /// <summary>
        /// Provides strongly typed property name strings for databinding and property access.
        /// </summary>
        public class EntityPropertyNames : global::IdeaBlade.EntityModel.Entity.EntityPropertyNames
        {

			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string InternalId = "InternalId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string DateTimeStamp = "DateTimeStamp";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string ProcessCompletedId = "ProcessCompletedId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string StatisticDefinition = "StatisticDefinition";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string CurriculumId = "CurriculumId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string CurriculumName = "CurriculumName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string CurriculumParentFullPath = "CurriculumParentFullPath";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string CurriculumVersionId = "CurriculumVersionId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string CurriculumVersionName = "CurriculumVersionName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string HasCurriculumVersion = "HasCurriculumVersion";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string IsDisabled = "IsDisabled";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string LastSuccessfulAttended = "LastSuccessfulAttended";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string ManualNextAttendance = "ManualNextAttendance";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string NextDue = "NextDue";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string ToBeDoneDate = "ToBeDoneDate";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingGroupId = "TrainingGroupId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingGroupName = "TrainingGroupName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingGroupFullPath = "TrainingGroupFullPath";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingId = "TrainingId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingIDName = "TrainingIDName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingVersionId = "TrainingVersionId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingVersionTitle = "TrainingVersionTitle";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingVersionName = "TrainingVersionName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string AppointmentId = "AppointmentId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string AppointmentStart = "AppointmentStart";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string AppointmentEnd = "AppointmentEnd";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string AppointmentRemarks = "AppointmentRemarks";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string AppointmentStatusName = "AppointmentStatusName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string AppointmentStatusTypeId = "AppointmentStatusTypeId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string AppointmentAttendanceName = "AppointmentAttendanceName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string AppointmentAttendanceTypeId = "AppointmentAttendanceTypeId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string EmployeeId = "EmployeeId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string EmploymentId = "EmploymentId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string EmploymentPosition = "EmploymentPosition";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string HeadPersonId = "HeadPersonId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string HeadPersonFullName = "HeadPersonFullName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string NextDueGapInDays = "NextDueGapInDays";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string OrganisationId = "OrganisationId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string OrganisationFullPath = "OrganisationFullPath";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string OrganisationHeadFullName = "OrganisationHeadFullName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string PersonId = "PersonId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string PersonIDName = "PersonIDName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string PersonFirstName = "PersonFirstName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string PersonLastName = "PersonLastName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string PersonFullName = "PersonFullName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string SupervisorId = "SupervisorId";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string SupervisorFullName = "SupervisorFullName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string ToBeDoneDateGapInDays = "ToBeDoneDateGapInDays";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainerFirstName = "TrainerFirstName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainerLastName = "TrainerLastName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string EmployeeCount = "EmployeeCount";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string RequiredCount = "RequiredCount";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string DueCount = "DueCount";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string SuccessPercent = "SuccessPercent";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingTypeName = "TrainingTypeName";
			/// <summary>
            /// Provides strongly typed property name strings for databinding and property access.
            /// </summary>
			public const string TrainingRegulation = "TrainingRegulation";

        }

        /// <summary>
        /// Provides strongly typed EntityProperty accessors for databinding and other code that works with properties.
        /// </summary>
        public class PropertyMetadata
        {
		    /// <summary>
            /// Gets an EntityPropertyType instance for the InternalId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> InternalId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the DateTimeStamp property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> DateTimeStamp;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the ProcessCompletedId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> ProcessCompletedId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the StatisticDefinition property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int> StatisticDefinition;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the CurriculumId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> CurriculumId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the CurriculumName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> CurriculumName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the CurriculumParentFullPath property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> CurriculumParentFullPath;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the CurriculumVersionId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> CurriculumVersionId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the CurriculumVersionName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> CurriculumVersionName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the CurriculumVersionEffectiveFrom property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> CurriculumVersionEffectiveFrom;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the CurriculumVersionEffectiveTo property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> CurriculumVersionEffectiveTo;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the HasCurriculumVersion property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, bool> HasCurriculumVersion;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the IsDisabled property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, bool> IsDisabled;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the LastSuccessfulAttended property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> LastSuccessfulAttended;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the ManualNextAttendance property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> ManualNextAttendance;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the NextDue property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> NextDue;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the ToBeDoneDate property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> ToBeDoneDate;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingGroupId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> TrainingGroupId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingGroupName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> TrainingGroupName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingGroupFullPath property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> TrainingGroupFullPath;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> TrainingId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingIDName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> TrainingIDName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingVersionId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> TrainingVersionId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingVersionTitle property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> TrainingVersionTitle;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingVersionName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> TrainingVersionName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingVersionEffectiveFrom property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> TrainingVersionEffectiveFrom;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingVersionEffectiveTo property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> TrainingVersionEffectiveTo;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the AppointmentId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> AppointmentId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the AppointmentStart property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> AppointmentStart;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the AppointmentEnd property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime> AppointmentEnd;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the AppointmentRemarks property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> AppointmentRemarks;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the AppointmentStatusName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> AppointmentStatusName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the AppointmentStatusTypeId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> AppointmentStatusTypeId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the AppointmentAttendanceName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> AppointmentAttendanceName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the AppointmentAttendanceTypeId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> AppointmentAttendanceTypeId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the EmployeeId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> EmployeeId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the EmploymentId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> EmploymentId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the EmploymentPosition property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> EmploymentPosition;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the HeadPersonId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> HeadPersonId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the HeadPersonFullName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> HeadPersonFullName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the NextDueGapInDays property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int> NextDueGapInDays;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the OrganisationId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> OrganisationId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the OrganisationFullPath property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> OrganisationFullPath;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the OrganisationHeadFullName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> OrganisationHeadFullName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the PersonId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> PersonId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the PersonIDName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> PersonIDName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the PersonFirstName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> PersonFirstName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the PersonLastName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> PersonLastName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the PersonFullName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> PersonFullName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the SupervisorId property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid> SupervisorId;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the SupervisorFullName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> SupervisorFullName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the ToBeDoneDateGapInDays property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int> ToBeDoneDateGapInDays;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainerFirstName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> TrainerFirstName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainerLastName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> TrainerLastName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the EmployeeCount property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int> EmployeeCount;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the RequiredCount property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int> RequiredCount;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the DueCount property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int> DueCount;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the SuccessPercent property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, decimal> SuccessPercent;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingTypeName property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> TrainingTypeName;
		    /// <summary>
            /// Gets an EntityPropertyType instance for the TrainingRegulation property.
            /// </summary>
            public static readonly global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string> TrainingRegulation;


            /// <summary>
            /// Runs once per application domain, before the first access to any PropertyMetadata
            /// field, so every getter and setter above sees a built descriptor. The fields are
            /// static readonly, so these assignments are the only place they can be set. If any
            /// call here threw, the runtime would raise a TypeInitializationException, and every
            /// later access to PropertyMetadata, and so to every property of every dwViewStatistic,
            /// would throw again. Each call passes the same arguments apart from the name and the
            /// value type.
            /// </summary>
            static PropertyMetadata()
            {

				// The first argument is the property name and must equal both the InternalId
				// property and the EntityPropertyNames.InternalId constant; the compiler cannot
				// catch a typo in this string.
				InternalId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "InternalId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// The type argument DateTime must match the property's return type, because the
				// getter returns GetValue's result directly without a cast.
				DateTimeStamp = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "DateTimeStamp",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// ConcurrencyStrategy.None is passed here, as for all sixty descriptors, so no
				// property of this entity is given a concurrency strategy.
				ProcessCompletedId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "ProcessCompletedId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Assignment order inside this constructor carries no meaning: no descriptor
				// refers to another, so reordering these calls changes nothing.
				StatisticDefinition = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int>(
				    "StatisticDefinition",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// The arguments after the name are false, true, None, false, null, true here and
				// in every other call; a property needing different settings would be the first to
				// depart from that pattern.
				CurriculumId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "CurriculumId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor; the 80-character limit lives on the property's verifier
				// attribute, not in these constructor arguments, so raising the limit needs no
				// change here.
				CurriculumName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "CurriculumName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// The name string must match the property exactly, case included;
				// CurriculumParentFullPath here pairs with the constant of the same name.
				CurriculumParentFullPath = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "CurriculumParentFullPath",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor built like CurriculumId's; since both are Guid, swapping their
				// name strings would compile but bind each property to the other's name.
				CurriculumVersionId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "CurriculumVersionId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor; its 25-character cap is declared on the property, so changing
				// the limit means editing the attribute, not this call.
				CurriculumVersionName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "CurriculumVersionName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// DateTime descriptor; none of the arguments carries a date range, so any ordering
				// rule with the To date is not expressed here.
				CurriculumVersionEffectiveFrom = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "CurriculumVersionEffectiveFrom",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Built with the same arguments as the From date, differing only in name; the two
				// descriptors hold values separately, so neither end of the range constrains the
				// other.
				CurriculumVersionEffectiveTo = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "CurriculumVersionEffectiveTo",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// The bool type argument matches the property; moving to bool? would need the
				// field, this call and the property changed together.
				HasCurriculumVersion = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, bool>(
				    "HasCurriculumVersion",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Built with exactly the same arguments as every other key column, so nothing here
				// gives the flag a filtering role; it is an ordinary bool value.
				IsDisabled = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, bool>(
				    "IsDisabled",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// DateTime descriptor; renaming the property without changing this string leaves
				// the descriptor registered under the old name.
				LastSuccessfulAttended = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "LastSuccessfulAttended",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// A separate descriptor from NextDue's, so the two dates are stored and changed
				// independently of each other.
				ManualNextAttendance = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "ManualNextAttendance",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// DateTime descriptor for NextDue; NextDueGapInDays gets its own int descriptor
				// further down rather than one derived from this.
				NextDue = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "NextDue",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// DateTime descriptor; ToBeDoneDateGapInDays gets its own int descriptor later, so
				// the date and its gap are never linked by these objects.
				ToBeDoneDate = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "ToBeDoneDate",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor; the group name and path descriptors built next are separate
				// objects, so the three values change independently.
				TrainingGroupId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "TrainingGroupId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// The name must match TrainingGroupName exactly, case included, to line up with
				// the property and its EntityPropertyNames constant.
				TrainingGroupName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "TrainingGroupName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor; the 1000-character cap sits on the property attribute, so
				// these arguments would be identical for a much shorter field.
				TrainingGroupFullPath = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "TrainingGroupFullPath",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor for TrainingId, spelled with a lowercase d unlike TrainingIDName
				// built next; each string must copy its own property's casing.
				TrainingId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "TrainingId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// The name string uses uppercase ID; writing TrainingIdName here would no longer
				// match the property or its EntityPropertyNames constant.
				TrainingIDName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "TrainingIDName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor built like the other ids; the training version texts and dates
				// each get their own descriptor below.
				TrainingVersionId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "TrainingVersionId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor; its 250-character limit comes from the attribute, and the
				// same arguments serve TrainingRegulation at the end.
				TrainingVersionTitle = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "TrainingVersionTitle",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for the version name, separate from the title's, so title and
				// name can differ in both limit and content.
				TrainingVersionName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "TrainingVersionName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// DateTime descriptor; as with the curriculum pair, no ordering with the To date
				// is encoded in these arguments.
				TrainingVersionEffectiveFrom = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "TrainingVersionEffectiveFrom",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// DateTime descriptor mirroring the From date's construction; only the name string
				// differs.
				TrainingVersionEffectiveTo = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "TrainingVersionEffectiveTo",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor opening the appointment columns; each appointment descriptor
				// that follows is built independently of this one.
				AppointmentId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "AppointmentId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// DateTime descriptor; no duration descriptor exists, so an appointment's length
				// is only ever computed from start and end by callers.
				AppointmentStart = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "AppointmentStart",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// DateTime descriptor linked to AppointmentStart by name only; neither descriptor
				// knows about the other.
				AppointmentEnd = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.DateTime>(
				    "AppointmentEnd",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for remarks; the 1000-character cap and IsRequired flag come
				// from the property attribute, not from these arguments.
				AppointmentRemarks = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "AppointmentRemarks",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor; its Guid partner AppointmentStatusTypeId is constructed next,
				// and nothing passed here connects the two.
				AppointmentStatusName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "AppointmentStatusName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor; no reference to the status name descriptor is passed in, so the
				// id and name stay separate values.
				AppointmentStatusTypeId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "AppointmentStatusTypeId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for attendance text, built with the same arguments as the
				// status name and sharing no state with it.
				AppointmentAttendanceName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "AppointmentAttendanceName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor for the attendance type id; like the status id, it is not linked
				// to its name column.
				AppointmentAttendanceTypeId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "AppointmentAttendanceTypeId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor; EmploymentId below has the same type, so swapping the two name
				// strings would compile but bind each property to the other's name.
				EmployeeId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "EmployeeId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor distinct from EmployeeId's; its name string is the only thing
				// telling the two apart at run time.
				EmploymentId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "EmploymentId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for the only property capped at 100 characters; the cap itself
				// is on the attribute.
				EmploymentPosition = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "EmploymentPosition",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor for HeadPersonId; HeadPersonFullName's descriptor follows but
				// holds its value separately.
				HeadPersonId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "HeadPersonId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor; there are no first or last name descriptors for the head
				// person, so this is its only name column.
				HeadPersonFullName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "HeadPersonFullName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// int descriptor holding whole days, independent of the NextDue descriptor;
				// nothing recomputes it when NextDue changes.
				NextDueGapInDays = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int>(
				    "NextDueGapInDays",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor for OrganisationId; the organisation path and head name get
				// separate string descriptors next.
				OrganisationId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "OrganisationId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for a path capped at 1000 characters by its attribute, built
				// with the shared arguments.
				OrganisationFullPath = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "OrganisationFullPath",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor separate from HeadPersonFullName's, so the two head-name
				// columns never share a value through these objects.
				OrganisationHeadFullName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "OrganisationHeadFullName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor; four person-name string descriptors follow, none of them tied
				// to this one.
				PersonId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "PersonId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// The name string keeps uppercase ID to match the PersonIDName property and
				// constant.
				PersonIDName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "PersonIDName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for the first name; its 50-character cap is on the property
				// attribute.
				PersonFirstName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "PersonFirstName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for the last name, built identically to the first name's apart
				// from the name string.
				PersonLastName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "PersonLastName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor; it is not composed from the first and last name descriptors,
				// so the full name is stored in its own right.
				PersonFullName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "PersonFullName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Guid descriptor for the supervisor, paired by name only with SupervisorFullName.
				SupervisorId = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, global::System.Guid>(
				    "SupervisorId",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for the supervisor's full name; the 150-character cap is on
				// the attribute.
				SupervisorFullName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "SupervisorFullName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// int descriptor independent of the ToBeDoneDate descriptor, so the gap is
				// whatever was last stored.
				ToBeDoneDateGapInDays = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int>(
				    "ToBeDoneDateGapInDays",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for the trainer's first name; no trainer id descriptor exists
				// on this entity.
				TrainerFirstName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "TrainerFirstName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for the trainer's last name, built with the same arguments as
				// the first name.
				TrainerLastName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "TrainerLastName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// int descriptor; the three count descriptors share no state, so each count is set
				// and read on its own.
				EmployeeCount = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int>(
				    "EmployeeCount",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// int descriptor for RequiredCount, with the same arguments as the other counts.
				RequiredCount = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int>(
				    "RequiredCount",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// int descriptor for DueCount; it is not linked to the date or gap descriptors.
				DueCount = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, int>(
				    "DueCount",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// The only decimal descriptor on the entity; its type argument must stay decimal
				// for the SuccessPercent getter to compile without a cast.
				SuccessPercent = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, decimal>(
				    "SuccessPercent",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// String descriptor for the training type text; there is no matching type id
				// descriptor.
				TrainingTypeName = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "TrainingTypeName",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
				// Last descriptor built; once this assignment completes all sixty fields are set
				// and the static constructor returns, after which every property accessor can run.
				TrainingRegulation = new global::IdeaBlade.EntityModel.DataEntityProperty<dwViewStatistic, string>(
				    "TrainingRegulation",
				    false,
				    true,
				    global::IdeaBlade.EntityModel.ConcurrencyStrategy.None,
				    false,
				    null,
				    true
				    );
			}
        }

        #endregion dwViewStatistic class

    }
}
