#pragma warning disable 1591

namespace DomainModel {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Metadata = System.ComponentModel.DataAnnotations.MetadataTypeAttribute;
    using DataAnnotationsBindable = System.ComponentModel.BindableAttribute;
    using DataAnnotationsEditable = System.ComponentModel.DataAnnotations.EditableAttribute;
    using DataAnnotationsKey = System.ComponentModel.DataAnnotations.KeyAttribute;
    using DataAnnotationsDisplay = System.ComponentModel.DataAnnotations.DisplayAttribute;
    using IdeaBlade.Validation;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Core;

    /// <summary>
    /// With IsReference set, the data contract serializer preserves object identity, so an instance
    /// reached twice in one graph is written once and restored as a single object. Only members
    /// marked DataMember are serialized. FullName and InstanceStateName lack it and are recomputed
    /// from the column values after transfer. Both the entity set name and the data source key use
    /// the DataModelSkillConContext prefix, so changing one without the other splits the type
    /// across keys.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::IdeaBlade.EntityModel.DefaultEntitySetNameAttribute("DataModelSkillConContext.ViewSearchTrainerWithTrainingDetailsSet")]
    [global::IdeaBlade.EntityModel.DataSourceKeyNameAttribute("DataModelSkillConContext")]
    public class ViewSearchTrainerWithTrainingDetails : Entity {
        /// <summary>
        /// Turns a lambda over this type into its property path by handing it to PropertyPath.For,
        /// so callers can pass PathFor(x =&gt; x.LastName) instead of a literal that a rename would
        /// leave stale. The lambda returns object, so value-typed members such as PersonType or
        /// IsEmployee reach the expression wrapped in a boxing conversion node rather than as a
        /// bare member access.
        /// </summary>
        public static string PathFor(Expression<Func<ViewSearchTrainerWithTrainingDetails, object>> expr) {
            return PropertyPath.For<ViewSearchTrainerWithTrainingDetails>(expr);
        }
        /// <summary>
        /// Guid column and the first of the 34 composite-key members. Its RequiredValueVerifier
        /// reports failures under the resource key ViewSearchTrainerWithTrainingDetails_InternalId;
        /// every verifier in this class follows that TypeName_PropertyName pattern. Editable(true)
        /// and two-way binding are set even on key columns, so generated forms offer them for
        /// editing like any other field.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_InternalId")]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="InternalId", AutoGenerateField=true)]
        [DataMember]
        public global::System.Guid InternalId {
            // There is no field here. The getter asks the shared static descriptor
            // PropertyMetadata.InternalId for this instance's value, so the storage lives behind
            // the Entity base class and the same descriptor serves every instance.
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.InternalId.GetValue(this); }
            // Writes go through SetValue on that same descriptor rather than a field, so anything
            // done on assignment lives in the descriptor and not in this accessor; every other
            // column property repeats this get/set pair with its own descriptor.
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.InternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Required string key column capped at 150 characters by StringLengthVerifier. A
        /// 151-character value exceeds MaxValue and fails the check, and IsRequired=true makes a
        /// missing value fail as well. Its descriptor is typed String, matching this property, so
        /// the generic GetValue returns a string without a cast.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="ID", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=150, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_ID")]
        [DataMember]
        public global::System.String ID {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.ID.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.ID.SetValue(this, value); }
        }

        /// <summary>
        /// Required surname column limited to 250 characters, five times the FirstName limit.
        /// FullName puts this value first, before the comma, so the displayed name sorts and reads
        /// surname-first.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="LastName", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=250, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_LastName")]
        [DataMember]
        public global::System.String LastName {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.LastName.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.LastName.SetValue(this, value); }
        }

        /// <summary>
        /// Required given-name column with the tight 50-character limit. A 60-character first name
        /// fails the length verifier even though the same text would fit in LastName's 250.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="FirstName", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=50, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_FirstName")]
        [DataMember]
        public global::System.String FirstName {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.FirstName.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.FirstName.SetValue(this, value); }
        }

        /// <summary>
        /// Int32 key column validated only for presence. No range or enum mapping is applied here,
        /// so any integer the data supplies is held and bound as-is.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="PersonType", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_PersonType")]
        [DataMember]
        public global::System.Int32 PersonType {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.PersonType.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.PersonType.SetValue(this, value); }
        }

        /// <summary>
        /// Non-nullable Boolean key column, so it only ever holds true or false. InternalEmployee
        /// below is a separate Nullable&lt;Boolean&gt; that can also be null and sits outside the
        /// key.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="IsEmployee", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_IsEmployee")]
        [DataMember]
        public global::System.Boolean IsEmployee {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.IsEmployee.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.IsEmployee.SetValue(this, value); }
        }

        /// <summary>
        /// Guid key column for the organisation. OrganisationName is held alongside it in the same
        /// row rather than reached through a navigation property; this type declares no navigation
        /// properties.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="OrganisationId", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_OrganisationId")]
        [DataMember]
        public global::System.Guid OrganisationId {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.OrganisationId.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.OrganisationId.SetValue(this, value); }
        }

        /// <summary>
        /// Required organisation name with a 1000-character ceiling, the largest limit in this
        /// class, shared only with TrainingGroupName.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="OrganisationName", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=1000, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_OrganisationName")]
        [DataMember]
        public global::System.String OrganisationName {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.OrganisationName.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.OrganisationName.SetValue(this, value); }
        }

        /// <summary>
        /// Non-nullable DateTime key column that opens the period closed by EffectiveTo. Being a
        /// value type, it always holds some date once read; the required verifier is its only
        /// declared check.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="EffectiveFrom", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_EffectiveFrom")]
        [DataMember]
        public global::System.DateTime EffectiveFrom {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.EffectiveFrom.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.EffectiveFrom.SetValue(this, value); }
        }

        /// <summary>
        /// Closing date of the period started by EffectiveFrom, also a required key column. Both
        /// dates take part in the composite key, so two rows with the same person and training but
        /// different periods have different keys.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="EffectiveTo", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_EffectiveTo")]
        [DataMember]
        public global::System.DateTime EffectiveTo {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.EffectiveTo.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.EffectiveTo.SetValue(this, value); }
        }

        /// <summary>
        /// First of the three nullable columns. It has no Key attribute and no verifier, and its
        /// descriptor passes true, false after the name instead of false, true. Binding code has to
        /// handle three states here: true, false and null.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsDisplay(Name="InternalEmployee", AutoGenerateField=true)]
        [DataMember]
        public global::System.Nullable<global::System.Boolean> InternalEmployee {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.InternalEmployee.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.InternalEmployee.SetValue(this, value); }
        }

        /// <summary>
        /// Second nullable Boolean outside the key, declared exactly like InternalEmployee. A null
        /// here is a distinct value from false and is kept as null through GetValue and SetValue.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsDisplay(Name="FieldSalesForce", AutoGenerateField=true)]
        [DataMember]
        public global::System.Nullable<global::System.Boolean> FieldSalesForce {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.FieldSalesForce.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.FieldSalesForce.SetValue(this, value); }
        }

        /// <summary>
        /// Guid key column for the e-mail entry, paired with the Email text column that follows.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="EmailId", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_EmailId")]
        [DataMember]
        public global::System.Guid EmailId {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.EmailId.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.EmailId.SetValue(this, value); }
        }

        /// <summary>
        /// Required e-mail text limited to 150 characters. Only presence and length are declared,
        /// so any string of 1 to 150 characters passes these attributes whatever its format.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="Email", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=150, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_Email")]
        [DataMember]
        public global::System.String Email {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.Email.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.Email.SetValue(this, value); }
        }

        /// <summary>
        /// Guid key column for the address. City is the only address text carried in this row.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="AddressId", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_AddressId")]
        [DataMember]
        public global::System.Guid AddressId {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.AddressId.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.AddressId.SetValue(this, value); }
        }

        /// <summary>
        /// Required city text with an 80-character limit, the same limit as TrainingTypeName,
        /// TrainingRegulation and AcquiredQualification.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="City", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=80, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_City")]
        [DataMember]
        public global::System.String City {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.City.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.City.SetValue(this, value); }
        }

        /// <summary>
        /// Guid key column for the telephone entry, paired with the Telephone text below.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TelephoneId", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TelephoneId")]
        [DataMember]
        public global::System.Guid TelephoneId {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TelephoneId.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TelephoneId.SetValue(this, value); }
        }

        /// <summary>
        /// Telephone number held as text, limited to 50 characters. Spaces, dashes and a leading
        /// plus all count toward the limit, so "+44 20 7946 0000" uses 16 of the 50.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="Telephone", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=50, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_Telephone")]
        [DataMember]
        public global::System.String Telephone {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.Telephone.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.Telephone.SetValue(this, value); }
        }

        /// <summary>
        /// Guid key column identifying the training group. TrainingGroupName, the next column,
        /// carries its display text.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingGroupId", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingGroupId")]
        [DataMember]
        public global::System.Guid TrainingGroupId {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingGroupId.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingGroupId.SetValue(this, value); }
        }

        /// <summary>
        /// Required group name with the same 1000-character ceiling as OrganisationName.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingGroupName", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=1000, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingGroupName")]
        [DataMember]
        public global::System.String TrainingGroupName {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingGroupName.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingGroupName.SetValue(this, value); }
        }

        /// <summary>
        /// Guid key column for the training record. It is a different column from the TrainingID
        /// string two members down, and the two are validated separately.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingInternalId", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingInternalId")]
        [DataMember]
        public global::System.Guid TrainingInternalId {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingInternalId.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingInternalId.SetValue(this, value); }
        }

        /// <summary>
        /// Required textual training identifier capped at 150 characters, the same limit as ID and
        /// TrainingVersion.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingID", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=150, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingID")]
        [DataMember]
        public global::System.String TrainingID {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingID.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingID.SetValue(this, value); }
        }

        /// <summary>
        /// The only nullable date. It has no Key attribute and no verifier, and its descriptor is
        /// typed DateTime? with the true, false flag pair, so a row without an expiry holds null
        /// here rather than some sentinel date.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsDisplay(Name="TrainingExpiryDate", AutoGenerateField=true)]
        [DataMember]
        public global::System.Nullable<global::System.DateTime> TrainingExpiryDate {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingExpiryDate.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingExpiryDate.SetValue(this, value); }
        }

        /// <summary>
        /// Int32 key column with only a presence check. As with PersonType, the integer is held
        /// as-is, without any mapping to a name.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingStatus", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingStatus")]
        [DataMember]
        public global::System.Int32 TrainingStatus {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingStatus.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingStatus.SetValue(this, value); }
        }

        /// <summary>
        /// Non-nullable Boolean key column, validated the same way as IsEmployee.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="IsIntegrated", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_IsIntegrated")]
        [DataMember]
        public global::System.Boolean IsIntegrated {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.IsIntegrated.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.IsIntegrated.SetValue(this, value); }
        }

        /// <summary>
        /// Required training title limited to 250 characters, matching the LastName limit.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingTitle", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=250, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingTitle")]
        [DataMember]
        public global::System.String TrainingTitle {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingTitle.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingTitle.SetValue(this, value); }
        }

        /// <summary>
        /// The version is stored as text up to 150 characters, not as a number. Ordering or
        /// comparing it as a string puts "10" before "9", so any numeric ordering has to parse the
        /// value first.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingVersion", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=150, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingVersion")]
        [DataMember]
        public global::System.String TrainingVersion {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingVersion.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingVersion.SetValue(this, value); }
        }

        /// <summary>
        /// Start of the version's validity period, a required DateTime key column. It is
        /// independent of the EffectiveFrom column above, which has its own period.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingVersionEffectiveFrom", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingVersionEffectiveFrom")]
        [DataMember]
        public global::System.DateTime TrainingVersionEffectiveFrom {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value); }
        }

        /// <summary>
        /// End of the version's validity period, the partner of TrainingVersionEffectiveFrom. Like
        /// every DateTime key column here, it is non-nullable.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingVersionEffectiveTo", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingVersionEffectiveTo")]
        [DataMember]
        public global::System.DateTime TrainingVersionEffectiveTo {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value); }
        }

        /// <summary>
        /// Guid key column for the training version. TrainingVersion holds the human-readable
        /// version text for the same row.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingVersionId", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingVersionId")]
        [DataMember]
        public global::System.Guid TrainingVersionId {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingVersionId.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingVersionId.SetValue(this, value); }
        }

        /// <summary>
        /// Required training type name limited to 80 characters.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingTypeName", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=80, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingTypeName")]
        [DataMember]
        public global::System.String TrainingTypeName {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingTypeName.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingTypeName.SetValue(this, value); }
        }

        /// <summary>
        /// Required regulation text, also limited to 80 characters.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="TrainingRegulation", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=80, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_TrainingRegulation")]
        [DataMember]
        public global::System.String TrainingRegulation {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingRegulation.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.TrainingRegulation.SetValue(this, value); }
        }

        /// <summary>
        /// Non-nullable Boolean key column. Its required verifier and key membership follow the
        /// same pattern as IsIntegrated.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="UseIntegratedFrequency", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_UseIntegratedFrequency")]
        [DataMember]
        public global::System.Boolean UseIntegratedFrequency {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.UseIntegratedFrequency.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.UseIntegratedFrequency.SetValue(this, value); }
        }

        /// <summary>
        /// Required qualification text limited to 80 characters, the last of the string columns in
        /// declaration order.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="AcquiredQualification", AutoGenerateField=true)]
        [StringLengthVerifier(IsRequired=true, MaxValue=80, ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_AcquiredQualification")]
        [DataMember]
        public global::System.String AcquiredQualification {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.AcquiredQualification.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.AcquiredQualification.SetValue(this, value); }
        }

        /// <summary>
        /// Non-nullable Boolean key column, declared the same way as the other flags in the key.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="CanBeAchievedBySupervisor", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_CanBeAchievedBySupervisor")]
        [DataMember]
        public global::System.Boolean CanBeAchievedBySupervisor {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.CanBeAchievedBySupervisor.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.CanBeAchievedBySupervisor.SetValue(this, value); }
        }

        /// <summary>
        /// Non-nullable Boolean key column. Unlike InternalEmployee, it cannot be null, because
        /// Boolean here is not wrapped in Nullable.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="IsMandatoryTraining", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_IsMandatoryTraining")]
        [DataMember]
        public global::System.Boolean IsMandatoryTraining {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.IsMandatoryTraining.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.IsMandatoryTraining.SetValue(this, value); }
        }

        /// <summary>
        /// Int32 key column whose raw value InstanceStateName uses as the lookup key for its
        /// display text.
        /// </summary>
        [DataAnnotationsEditable(true)]
        [DataAnnotationsBindable(true, BindingDirection.TwoWay)]
        [DataAnnotationsKey]
        [DataAnnotationsDisplay(Name="InstanceState", AutoGenerateField=true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewSearchTrainerWithTrainingDetails_InstanceState")]
        [DataMember]
        public global::System.Int32 InstanceState {
            get { return global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.InstanceState.GetValue(this); }
            set { global::DomainModel.ViewSearchTrainerWithTrainingDetails.PropertyMetadata.InstanceState.SetValue(this, value); }
        }


        /// <summary>
        /// Read-only and computed on every read, with no descriptor, no DataMember and no
        /// EntityPropertyNames constant, so it is neither serialized nor known to the property-name
        /// lists. string.Format renders a null argument as empty text: LastName "Smith" with
        /// FirstName "Ann" gives "Smith, Ann", and a null FirstName gives "Smith, ".
        /// </summary>
        public string FullName { 
            get { 
                return string.Format("{0}, {1}", LastName, FirstName);
            }
        }

        public string InstanceStateName {
            get {
                // The lookup table is fetched through GetInstanceStateTypes on every read of this
                // property rather than held in a field of this class.
                var instanceStateTypesDictionary = DordaDor.Core.DomainEntity.InstanceStateTypesDictionary.GetInstanceStateTypes();
                // Starts from empty text before the lookup runs; the out argument of TryGetValue
                // then supplies the value this property returns.
                string instanceStateName = string.Empty;
                // The Boolean result of TryGetValue is not inspected; the property returns
                // whatever the lookup leaves in instanceStateName. For example, an InstanceState
                // with an entry in the table yields that entry's text.
                instanceStateTypesDictionary.TryGetValue(InstanceState, out instanceStateName);
                return instanceStateName;
            }
        }
        /// <summary>
        /// Static (shared in VB.NET) type members class.
        /// </summary>
        public class PropertyMetadata {
            /// <summary>
            /// Each column gets one static readonly descriptor, created once for the type and
            /// shared by every instance through the accessors above. The name string must equal
            /// both the property name and its EntityPropertyNames constant. The two flags after the
            /// name follow the attributes: false, true for the 34 key columns and true, false for
            /// the three nullable ones. No descriptor uses a concurrency strategy.
            /// </summary>
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid> InternalId =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid>("InternalId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Its type argument String must match the ID property's type, or the getter's GetValue
            /// result would not fit the property.
            /// </summary>
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> ID =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("ID", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> LastName =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("LastName", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> FirstName =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("FirstName", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Int32> PersonType =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Int32>("PersonType", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean> IsEmployee =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean>("IsEmployee", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid> OrganisationId =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid>("OrganisationId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> OrganisationName =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("OrganisationName", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, DateTime> EffectiveFrom =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, DateTime>("EffectiveFrom", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, DateTime> EffectiveTo =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, DateTime>("EffectiveTo", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// One of the three descriptors built with the true, false flag pair and a nullable
            /// type argument. It matches InternalEmployee's Nullable&lt;Boolean&gt; and its missing
            /// Key attribute.
            /// </summary>
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean?> InternalEmployee =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean?>("InternalEmployee", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Same nullable pattern as InternalEmployee, with the Boolean? type argument matching
            /// the FieldSalesForce property.
            /// </summary>
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean?> FieldSalesForce =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean?>("FieldSalesForce", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid> EmailId =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid>("EmailId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> Email =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("Email", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid> AddressId =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid>("AddressId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> City =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("City", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid> TelephoneId =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid>("TelephoneId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> Telephone =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("Telephone", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid> TrainingGroupId =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid>("TrainingGroupId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> TrainingGroupName =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("TrainingGroupName", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid> TrainingInternalId =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid>("TrainingInternalId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> TrainingID =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("TrainingID", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Built with the DateTime? type argument and the true, false flags, the last of the
            /// three nullable descriptors in declaration order.
            /// </summary>
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, DateTime?> TrainingExpiryDate =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, DateTime?>("TrainingExpiryDate", true, false, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Int32> TrainingStatus =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Int32>("TrainingStatus", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean> IsIntegrated =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean>("IsIntegrated", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> TrainingTitle =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("TrainingTitle", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> TrainingVersion =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("TrainingVersion", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Both version-period descriptors use a plain DateTime type argument and the key flag
            /// pair, matching their non-nullable properties.
            /// </summary>
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, DateTime> TrainingVersionEffectiveFrom =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, DateTime>("TrainingVersionEffectiveFrom", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, DateTime> TrainingVersionEffectiveTo =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, DateTime>("TrainingVersionEffectiveTo", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid> TrainingVersionId =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Guid>("TrainingVersionId", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> TrainingTypeName =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("TrainingTypeName", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> TrainingRegulation =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("TrainingRegulation", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean> UseIntegratedFrequency =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean>("UseIntegratedFrequency", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String> AcquiredQualification =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, String>("AcquiredQualification", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean> CanBeAchievedBySupervisor =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean>("CanBeAchievedBySupervisor", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean> IsMandatoryTraining =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Boolean>("IsMandatoryTraining", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
            /// <summary>
            /// Last descriptor. Its declaration order matches the property order above and the
            /// constant order below, which keeps the three lists easy to check against each other.
            /// </summary>
            public static readonly DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Int32> InstanceState =
                new DataEntityProperty<ViewSearchTrainerWithTrainingDetails, Int32>("InstanceState", false, true, IdeaBlade.EntityModel.ConcurrencyStrategy.None, false, null, true);
        }
        /// <summary>
        /// Static (shared in VB.NET) properties names exposure class.
        /// </summary>
        public class EntityPropertyNames : global::IdeaBlade.EntityModel.Entity.EntityPropertyNames {
            /// <summary>
            /// These constants are compile-time strings copied into every caller that uses them.
            /// After a rename, any dependent assembly keeps the old text until it is rebuilt. The
            /// class derives from the base Entity.EntityPropertyNames, so members declared there
            /// stay reachable through this type as well.
            /// </summary>
            public const string InternalId = "InternalId";
            public const string ID = "ID";
            public const string LastName = "LastName";
            public const string FirstName = "FirstName";
            public const string PersonType = "PersonType";
            public const string IsEmployee = "IsEmployee";
            public const string OrganisationId = "OrganisationId";
            public const string OrganisationName = "OrganisationName";
            public const string EffectiveFrom = "EffectiveFrom";
            public const string EffectiveTo = "EffectiveTo";
            public const string InternalEmployee = "InternalEmployee";
            public const string FieldSalesForce = "FieldSalesForce";
            public const string EmailId = "EmailId";
            public const string Email = "Email";
            public const string AddressId = "AddressId";
            public const string City = "City";
            public const string TelephoneId = "TelephoneId";
            public const string Telephone = "Telephone";
            public const string TrainingGroupId = "TrainingGroupId";
            public const string TrainingGroupName = "TrainingGroupName";
            public const string TrainingInternalId = "TrainingInternalId";
            /// <summary>
            /// Its spelling keeps the capitalised suffix of the TrainingID property exactly; the
            /// strings match property names case for case.
            /// </summary>
            public const string TrainingID = "TrainingID";
            public const string TrainingExpiryDate = "TrainingExpiryDate";
            public const string TrainingStatus = "TrainingStatus";
            public const string IsIntegrated = "IsIntegrated";
            public const string TrainingTitle = "TrainingTitle";
            public const string TrainingVersion = "TrainingVersion";
            public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
            public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";
            public const string TrainingVersionId = "TrainingVersionId";
            public const string TrainingTypeName = "TrainingTypeName";
            public const string TrainingRegulation = "TrainingRegulation";
            public const string UseIntegratedFrequency = "UseIntegratedFrequency";
            public const string AcquiredQualification = "AcquiredQualification";
            public const string CanBeAchievedBySupervisor = "CanBeAchievedBySupervisor";
            public const string IsMandatoryTraining = "IsMandatoryTraining";
            /// <summary>
            /// Constants exist only for the 37 mapped columns. FullName and InstanceStateName are
            /// computed, so no constant names them.
            /// </summary>
            public const string InstanceState = "InstanceState";
        }
    }
}

#pragma warning restore 1591
