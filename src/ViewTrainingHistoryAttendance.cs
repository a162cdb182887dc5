/*
 * Represents one row of attendance data that joins organisation, head person, person, employment,
 * supervisor, appointment and training-version columns, as a DevForce entity tied to the
 * DataModelSkillConContext data source. Each column appears three times: as a PropertyMetadata
 * descriptor, as a name constant, and as a property whose getter and setter go through that
 * descriptor, so the three must be changed together. Of the 55 columns, the 44 whose descriptors
 * pass false, true carry [Key], which makes the entity's identity a composite of all of them. A
 * few computed properties reshape names for display. Static methods fetch lists by passing a query
 * id or a time range to DomainModelEntityManager and running the result with ToList.
 */
namespace DomainModel {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using IdeaBlade.Core;
    using IdeaBlade.EntityModel;
    using IdeaBlade.Validation;

    /// <summary>
    /// No documentation available for this type.
    /// </summary>
    [DataSourceKeyName("DataModelSkillConContext")]
    [DefaultEntitySetName("DataModelSkillConContext.ViewTrainingHistoryAttendances")]
    [DataContract(IsReference=true)]
    public class ViewTrainingHistoryAttendance : Entity{
        /// <summary>
        /// No documentation available for this method.
        /// </summary>
        public static string PathFor(Expression<Func<ViewTrainingHistoryAttendance, Object>> expr) {
            // The string comes from PropertyPath.For applied to a lambda such as x =>
            // x.PersonFirstName. A misspelled or renamed property then fails to compile instead of
            // surfacing later as a bad string, which can happen with the EntityPropertyNames
            // constants.
            return PropertyPath.For(expr);
        }

        /// <summary>
        /// Metadata for strongly typed properties.
        /// </summary>
        public class PropertyMetadata{

          /// <summary>
          /// The first argument is the name under which the ViewInternalId property below stores
          /// its value. The two booleans after it are false and true here. Every property that
          /// carries [Key] in this class uses that same pair, and every property without [Key] uses
          /// true and false.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid> ViewInternalId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid>("ViewInternalId", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// OrganisationId uses the same false, true pattern, so it is also a [Key] column and
          /// must be set for the composite identity to be complete.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid> OrganisationId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid>("OrganisationId", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// The name string must match the OrganisationName property and its EntityPropertyNames
          /// constant exactly, because the property reads and writes through this object.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> OrganisationName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("OrganisationName", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> OrganisationFullPath = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("OrganisationFullPath", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// HeadPersonId is one of the eleven columns whose descriptor passes true, false. Its
          /// property has a nullable Guid type, no [Key] and no verifier, so a null here is an
          /// accepted value.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>> HeadPersonId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>>("HeadPersonId", true, false, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// The head person's first, last and full names are key columns, which means they are
          /// part of the identity even though HeadPersonId itself is not.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> HeadPersonFirstName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("HeadPersonFirstName", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> HeadPersonLastName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("HeadPersonLastName", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> HeadPersonFullName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("HeadPersonFullName", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// PersonId is a non-nullable Guid with the key pattern, so every row carries a person id
          /// even though the head person and supervisor ids may be missing.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid> PersonId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid>("PersonId", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// The capital "ID" in PersonIDName is part of the name used for storage and must be kept
          /// exactly as written. The same applies to TrainingIDName further down.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> PersonIDName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("PersonIDName", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> PersonFirstName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("PersonFirstName", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> PersonLastName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("PersonLastName", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// Boolean columns such as IsMale cannot hold null, yet they still appear in the
          /// composite key. Two rows that differ only in this flag are therefore distinct entities.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Boolean> IsMale = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Boolean>("IsMale", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// Alias is a string, like the key columns, yet its descriptor passes true, false. The
          /// pair follows the verifier's IsRequired=false and the lack of [Key], not the CLR type.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> Alias = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("Alias", true, false, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> Salutation = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("Salutation", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> Title = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("Title", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// DOB is a nullable DateTime outside the key, so a row with no date of birth is still
          /// valid as far as these attributes go.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.DateTime>> DOB = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.DateTime>>("DOB", true, false, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// PersonType is a plain Int32 and part of the key. No range or set of allowed values is
          /// enforced in this class.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Int32> PersonType = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Int32>("PersonType", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Boolean> IsEmployee = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Boolean>("IsEmployee", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// Notes is optional text outside the key, paired with a 1000-character limit on its
          /// property.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> Notes = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("Notes", true, false, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// ExpiryDate is nullable and outside the key, so a missing expiry does not affect which
          /// entity a row maps to.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.DateTime>> ExpiryDate = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.DateTime>>("ExpiryDate", true, false, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid> EmploymentId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid>("EmploymentId", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// The employment start and end dates are both non-nullable and part of the key. Nothing
          /// in this class checks that the start date comes before the end date.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime> EmploymentEffectiveFrom = new DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime>("EmploymentEffectiveFrom", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime> EmploymentEffectiveTo = new DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime>("EmploymentEffectiveTo", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Boolean> InternalEmployee = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Boolean>("InternalEmployee", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Boolean> FieldSalesForce = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Boolean>("FieldSalesForce", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> Position = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("Position", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> Company = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("Company", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// SupervisorId may be null, while the supervisor's first, last and full names are key
          /// strings. A row without a supervisor id still has to supply those names to pass their
          /// required verifiers.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>> SupervisorId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>>("SupervisorId", true, false, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// RoleInOrganisationId is nullable and outside the key. No other member in this class
          /// reads it.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>> RoleInOrganisationId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>>("RoleInOrganisationId", true, false, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> SupervisorFirstName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("SupervisorFirstName", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> SupervisorLastName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("SupervisorLastName", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> SupervisorFullName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("SupervisorFullName", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// AppointmentId is nullable even though AppointmentStart and AppointmentEnd are required
          /// key dates.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>> AppointmentId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>>("AppointmentId", true, false, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// The appointment start and end dates are key columns. GetAppointmentsInTimeRange below
          /// is the method that retrieves rows by a date range.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime> AppointmentStart = new DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime>("AppointmentStart", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime> AppointmentEnd = new DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime>("AppointmentEnd", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> AppointmentRemarks = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("AppointmentRemarks", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Boolean> IsAllDay = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Boolean>("IsAllDay", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> Trainers = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("Trainers", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// The status type id may be null, but the matching AppointmentStatusName is a required
          /// key string limited to 50 characters.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>> AppointmentStatusTypeId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>>("AppointmentStatusTypeId", true, false, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> AppointmentStatusName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("AppointmentStatusName", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// The attendance type id follows the same pattern as the status type: a nullable id
          /// paired with a required name of at most 50 characters.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>> AppointmentAttendanceTypeId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>>("AppointmentAttendanceTypeId", true, false, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> AppointmentAttendanceName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("AppointmentAttendanceName", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// TrainingVersionId may be null, while the version's effective dates, title and name are
          /// all required key columns.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>> TrainingVersionId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Nullable<System.Guid>>("TrainingVersionId", true, false, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime> TrainingVersionEffectiveFrom = new DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime>("TrainingVersionEffectiveFrom", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime> TrainingVersionEffectiveTo = new DataEntityProperty<ViewTrainingHistoryAttendance, System.DateTime>("TrainingVersionEffectiveTo", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> TrainingVersionTitle = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("TrainingVersionTitle", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> TrainingVersionName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("TrainingVersionName", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// TrainingId and TrainingGroupId are non-nullable key Guids, unlike TrainingVersionId.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid> TrainingId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid>("TrainingId", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> TrainingIDName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("TrainingIDName", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid> TrainingGroupId = new DataEntityProperty<ViewTrainingHistoryAttendance, System.Guid>("TrainingGroupId", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> TrainingGroupName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("TrainingGroupName", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> TrainingGroupFullPath = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("TrainingGroupFullPath", false, true, ConcurrencyStrategy.None, false, null, true);

          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> TrainingTypeName = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("TrainingTypeName", false, true, ConcurrencyStrategy.None, false, null, true);

          /// <summary>
          /// This is the last descriptor. A column added to the entity needs a descriptor here, a
          /// constant in EntityPropertyNames and a property that uses the descriptor.
          /// </summary>
          public static readonly DataEntityProperty<ViewTrainingHistoryAttendance, System.String> TrainingRegulation = new DataEntityProperty<ViewTrainingHistoryAttendance, System.String>("TrainingRegulation", false, true, ConcurrencyStrategy.None, false, null, true);
        }
    
        /// <summary>
        /// Provides strongly typed entity property names.
        /// </summary>
        public new class EntityPropertyNames : Entity.EntityPropertyNames{
          /// <summary>
          /// The new modifier hides the base Entity.EntityPropertyNames. Because this class derives
          /// from it, the base class's constants stay reachable through this class as well. Each
          /// value equals its property's name, so a renamed property needs its constant updated by
          /// hand.
          /// </summary>
          public const string ViewInternalId = "ViewInternalId";

          public const string OrganisationId = "OrganisationId";

          public const string OrganisationName = "OrganisationName";

          public const string OrganisationFullPath = "OrganisationFullPath";

          public const string HeadPersonId = "HeadPersonId";

          public const string HeadPersonFirstName = "HeadPersonFirstName";

          public const string HeadPersonLastName = "HeadPersonLastName";

          public const string HeadPersonFullName = "HeadPersonFullName";

          public const string PersonId = "PersonId";

          /// <summary>
          /// This constant keeps the capital "ID" spelling so that it matches the PersonIDName
          /// property and its descriptor.
          /// </summary>
          public const string PersonIDName = "PersonIDName";

          public const string PersonFirstName = "PersonFirstName";

          public const string PersonLastName = "PersonLastName";

          public const string IsMale = "IsMale";

          public const string Alias = "Alias";

          public const string Salutation = "Salutation";

          public const string Title = "Title";

          /// <summary>
          /// DOB is written in capitals here, exactly as in its descriptor and property.
          /// </summary>
          public const string DOB = "DOB";

          public const string PersonType = "PersonType";

          public const string IsEmployee = "IsEmployee";

          public const string Notes = "Notes";

          public const string ExpiryDate = "ExpiryDate";

          public const string EmploymentId = "EmploymentId";

          public const string EmploymentEffectiveFrom = "EmploymentEffectiveFrom";

          public const string EmploymentEffectiveTo = "EmploymentEffectiveTo";

          public const string InternalEmployee = "InternalEmployee";

          public const string FieldSalesForce = "FieldSalesForce";

          public const string Position = "Position";

          public const string Company = "Company";

          /// <summary>
          /// The supervisor constants are only strings. Changing one does not rename anything else,
          /// so a mismatch shows up only where the string is used.
          /// </summary>
          public const string SupervisorId = "SupervisorId";

          public const string RoleInOrganisationId = "RoleInOrganisationId";

          public const string SupervisorFirstName = "SupervisorFirstName";

          public const string SupervisorLastName = "SupervisorLastName";

          public const string SupervisorFullName = "SupervisorFullName";

          public const string AppointmentId = "AppointmentId";

          public const string AppointmentStart = "AppointmentStart";

          public const string AppointmentEnd = "AppointmentEnd";

          public const string AppointmentRemarks = "AppointmentRemarks";

          public const string IsAllDay = "IsAllDay";

          public const string Trainers = "Trainers";

          public const string AppointmentStatusTypeId = "AppointmentStatusTypeId";

          public const string AppointmentStatusName = "AppointmentStatusName";

          public const string AppointmentAttendanceTypeId = "AppointmentAttendanceTypeId";

          public const string AppointmentAttendanceName = "AppointmentAttendanceName";

          public const string TrainingVersionId = "TrainingVersionId";

          public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";

          public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";

          public const string TrainingVersionTitle = "TrainingVersionTitle";

          public const string TrainingVersionName = "TrainingVersionName";

          public const string TrainingId = "TrainingId";

          /// <summary>
          /// TrainingIDName keeps the same capital "ID" spelling as PersonIDName.
          /// </summary>
          public const string TrainingIDName = "TrainingIDName";

          public const string TrainingGroupId = "TrainingGroupId";

          public const string TrainingGroupName = "TrainingGroupName";

          public const string TrainingGroupFullPath = "TrainingGroupFullPath";

          public const string TrainingTypeName = "TrainingTypeName";

          /// <summary>
          /// This is the last constant. The list follows the same order as the PropertyMetadata
          /// descriptors.
          /// </summary>
          public const string TrainingRegulation = "TrainingRegulation";

        }
    
        #region Property Backing Values
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_ViewInternalId")]
        [Display(Name="ViewInternalId", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid ViewInternalId {
            // There is no C# backing field. The value lives behind the PropertyMetadata
            // descriptor, and this getter returns whatever that descriptor holds for this
            // instance.
            get { return PropertyMetadata.ViewInternalId.GetValue(this); }
            // ViewInternalId is part of the composite key, so writing to it changes one part of
            // this entity's identity.
            set { PropertyMetadata.ViewInternalId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_OrganisationId")]
        [Display(Name="OrganisationId", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid OrganisationId {
            // OrganisationId is a required key Guid that is read and written through its
            // descriptor in the same way as ViewInternalId.
            get { return PropertyMetadata.OrganisationId.GetValue(this); }
            set { PropertyMetadata.OrganisationId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_OrganisationName")]
        [Display(Name="OrganisationName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String OrganisationName {
            // The StringLengthVerifier above allows at most 250 characters and marks the value as
            // required, so a null or a 251-character name fails verification.
            get { return PropertyMetadata.OrganisationName.GetValue(this); }
            set { PropertyMetadata.OrganisationName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=1000, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_OrganisationFullPath")]
        [Display(Name="OrganisationFullPath", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String OrganisationFullPath {
            // The organisation full path may be up to 1000 characters, four times the limit on the
            // organisation name.
            get { return PropertyMetadata.OrganisationFullPath.GetValue(this); }
            set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name="HeadPersonId", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.Guid> HeadPersonId {
            // HeadPersonId returns null when the row has no head person. Callers must handle the
            // empty Nullable before using .Value.
            get { return PropertyMetadata.HeadPersonId.GetValue(this); }
            set { PropertyMetadata.HeadPersonId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_HeadPersonFirstName")]
        [Display(Name="HeadPersonFirstName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String HeadPersonFirstName {
            // The head person's first name is limited to 50 characters and is required.
            get { return PropertyMetadata.HeadPersonFirstName.GetValue(this); }
            set { PropertyMetadata.HeadPersonFirstName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_HeadPersonLastName")]
        [Display(Name="HeadPersonLastName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String HeadPersonLastName {
            // The head person's last name allows 250 characters, five times the first-name limit.
            get { return PropertyMetadata.HeadPersonLastName.GetValue(this); }
            set { PropertyMetadata.HeadPersonLastName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=302, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_HeadPersonFullName")]
        [Display(Name="HeadPersonFullName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String HeadPersonFullName {
            // The head person's full name has its own stored column with a 302-character limit.
            // OrganisationHeadFullName returns it unchanged.
            get { return PropertyMetadata.HeadPersonFullName.GetValue(this); }
            set { PropertyMetadata.HeadPersonFullName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_PersonId")]
        [Display(Name="PersonId", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid PersonId {
            // PersonId is the required Guid for the person who attended.
            get { return PropertyMetadata.PersonId.GetValue(this); }
            set { PropertyMetadata.PersonId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_PersonIDName")]
        [Display(Name="PersonIDName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String PersonIDName {
            // PersonIDName allows up to 150 characters and is required.
            get { return PropertyMetadata.PersonIDName.GetValue(this); }
            set { PropertyMetadata.PersonIDName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_PersonFirstName")]
        [Display(Name="PersonFirstName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String PersonFirstName {
            // PersonFirstName is limited to 50 characters. PersonFullName puts it after the last
            // name.
            get { return PropertyMetadata.PersonFirstName.GetValue(this); }
            set { PropertyMetadata.PersonFirstName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_PersonLastName")]
        [Display(Name="PersonLastName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String PersonLastName {
            // PersonLastName allows 250 characters. With the 50-character first name and the
            // two-character separator, PersonFullName can reach 250 + 2 + 50 = 302 characters.
            get { return PropertyMetadata.PersonLastName.GetValue(this); }
            set { PropertyMetadata.PersonLastName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_IsMale")]
        [Display(Name="IsMale", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Boolean IsMale {
            // IsMale is a key boolean that is read and written through its descriptor.
            get { return PropertyMetadata.IsMale.GetValue(this); }
            set { PropertyMetadata.IsMale.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=15, IsRequired=false, ErrorMessageResourceName="ViewTrainingHistoryAttendance_Alias")]
        [Display(Name="Alias", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String Alias {
            // Alias is optional (IsRequired=false) but, when present, must not exceed 15
            // characters, so a 16-character alias fails verification.
            get { return PropertyMetadata.Alias.GetValue(this); }
            set { PropertyMetadata.Alias.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_Salutation")]
        [Display(Name="Salutation", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String Salutation {
            // Salutation is a required key string of at most 50 characters.
            get { return PropertyMetadata.Salutation.GetValue(this); }
            set { PropertyMetadata.Salutation.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_Title")]
        [Display(Name="Title", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String Title {
            // Title is also limited to 50 characters and is part of the key.
            get { return PropertyMetadata.Title.GetValue(this); }
            set { PropertyMetadata.Title.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name="DOB", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.DateTime> DOB {
            // DOB has no verifier at all, so any DateTime or null is accepted here.
            get { return PropertyMetadata.DOB.GetValue(this); }
            set { PropertyMetadata.DOB.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_PersonType")]
        [Display(Name="PersonType", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Int32 PersonType {
            // PersonType is a required Int32. Its meaning is not interpreted anywhere in this
            // class.
            get { return PropertyMetadata.PersonType.GetValue(this); }
            set { PropertyMetadata.PersonType.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_IsEmployee")]
        [Display(Name="IsEmployee", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Boolean IsEmployee {
            // IsEmployee is a required key boolean.
            get { return PropertyMetadata.IsEmployee.GetValue(this); }
            set { PropertyMetadata.IsEmployee.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="ViewTrainingHistoryAttendance_Notes")]
        [Display(Name="Notes", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String Notes {
            // Notes may be null, and a value longer than 1000 characters fails its verifier.
            get { return PropertyMetadata.Notes.GetValue(this); }
            set { PropertyMetadata.Notes.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name="ExpiryDate", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.DateTime> ExpiryDate {
            // ExpiryDate has no verifier, so null and any date are both accepted.
            get { return PropertyMetadata.ExpiryDate.GetValue(this); }
            set { PropertyMetadata.ExpiryDate.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_EmploymentId")]
        [Display(Name="EmploymentId", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid EmploymentId {
            // EmploymentId is a required key Guid.
            get { return PropertyMetadata.EmploymentId.GetValue(this); }
            set { PropertyMetadata.EmploymentId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_EmploymentEffectiveFrom")]
        [Display(Name="EmploymentEffectiveFrom", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime EmploymentEffectiveFrom {
            // EmploymentEffectiveFrom is a required key DateTime.
            get { return PropertyMetadata.EmploymentEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.EmploymentEffectiveFrom.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_EmploymentEffectiveTo")]
        [Display(Name="EmploymentEffectiveTo", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime EmploymentEffectiveTo {
            // EmploymentEffectiveTo is a required key DateTime. No ordering against
            // EmploymentEffectiveFrom is checked here.
            get { return PropertyMetadata.EmploymentEffectiveTo.GetValue(this); }
            set { PropertyMetadata.EmploymentEffectiveTo.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_InternalEmployee")]
        [Display(Name="InternalEmployee", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Boolean InternalEmployee {
            // InternalEmployee is a required key boolean.
            get { return PropertyMetadata.InternalEmployee.GetValue(this); }
            set { PropertyMetadata.InternalEmployee.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_FieldSalesForce")]
        [Display(Name="FieldSalesForce", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Boolean FieldSalesForce {
            // FieldSalesForce is a required key boolean.
            get { return PropertyMetadata.FieldSalesForce.GetValue(this); }
            set { PropertyMetadata.FieldSalesForce.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=100, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_Position")]
        [Display(Name="Position", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String Position {
            // Position is limited to 100 characters. EmploymentPosition below returns it
            // unchanged.
            get { return PropertyMetadata.Position.GetValue(this); }
            set { PropertyMetadata.Position.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=100, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_Company")]
        [Display(Name="Company", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String Company {
            // Company shares the 100-character limit of Position and is required.
            get { return PropertyMetadata.Company.GetValue(this); }
            set { PropertyMetadata.Company.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name="SupervisorId", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.Guid> SupervisorId {
            // SupervisorId has no verifier, so null is allowed.
            get { return PropertyMetadata.SupervisorId.GetValue(this); }
            set { PropertyMetadata.SupervisorId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name="RoleInOrganisationId", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.Guid> RoleInOrganisationId {
            // RoleInOrganisationId is nullable and not verified.
            get { return PropertyMetadata.RoleInOrganisationId.GetValue(this); }
            set { PropertyMetadata.RoleInOrganisationId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_SupervisorFirstName")]
        [Display(Name="SupervisorFirstName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String SupervisorFirstName {
            // The supervisor's first name is required and limited to 50 characters, even when
            // SupervisorId is null.
            get { return PropertyMetadata.SupervisorFirstName.GetValue(this); }
            set { PropertyMetadata.SupervisorFirstName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_SupervisorLastName")]
        [Display(Name="SupervisorLastName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String SupervisorLastName {
            // The supervisor's last name allows 250 characters.
            get { return PropertyMetadata.SupervisorLastName.GetValue(this); }
            set { PropertyMetadata.SupervisorLastName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=302, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_SupervisorFullName")]
        [Display(Name="SupervisorFullName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String SupervisorFullName {
            // The supervisor's full name is limited to 302 characters, the same limit as
            // HeadPersonFullName.
            get { return PropertyMetadata.SupervisorFullName.GetValue(this); }
            set { PropertyMetadata.SupervisorFullName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name="AppointmentId", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.Guid> AppointmentId {
            // AppointmentId may be null.
            get { return PropertyMetadata.AppointmentId.GetValue(this); }
            set { PropertyMetadata.AppointmentId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_AppointmentStart")]
        [Display(Name="AppointmentStart", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime AppointmentStart {
            // AppointmentStart is a required key DateTime.
            get { return PropertyMetadata.AppointmentStart.GetValue(this); }
            set { PropertyMetadata.AppointmentStart.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_AppointmentEnd")]
        [Display(Name="AppointmentEnd", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime AppointmentEnd {
            // AppointmentEnd is a required key DateTime. No check that it falls after
            // AppointmentStart is made here.
            get { return PropertyMetadata.AppointmentEnd.GetValue(this); }
            set { PropertyMetadata.AppointmentEnd.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=1000, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_AppointmentRemarks")]
        [Display(Name="AppointmentRemarks", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String AppointmentRemarks {
            // AppointmentRemarks is required and may be up to 1000 characters.
            get { return PropertyMetadata.AppointmentRemarks.GetValue(this); }
            set { PropertyMetadata.AppointmentRemarks.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_IsAllDay")]
        [Display(Name="IsAllDay", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Boolean IsAllDay {
            // IsAllDay is a required key boolean. The start and end values are stored as they are,
            // whatever its value.
            get { return PropertyMetadata.IsAllDay.GetValue(this); }
            set { PropertyMetadata.IsAllDay.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=1000, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_Trainers")]
        [Display(Name="Trainers", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String Trainers {
            // Trainers is a single required string of up to 1000 characters, not a collection.
            get { return PropertyMetadata.Trainers.GetValue(this); }
            set { PropertyMetadata.Trainers.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name="AppointmentStatusTypeId", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.Guid> AppointmentStatusTypeId {
            // AppointmentStatusTypeId is a nullable Guid with no verifier.
            get { return PropertyMetadata.AppointmentStatusTypeId.GetValue(this); }
            set { PropertyMetadata.AppointmentStatusTypeId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_AppointmentStatusName")]
        [Display(Name="AppointmentStatusName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String AppointmentStatusName {
            // AppointmentStatusName is required and limited to 50 characters.
            get { return PropertyMetadata.AppointmentStatusName.GetValue(this); }
            set { PropertyMetadata.AppointmentStatusName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name="AppointmentAttendanceTypeId", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.Guid> AppointmentAttendanceTypeId {
            // AppointmentAttendanceTypeId is a nullable Guid with no verifier.
            get { return PropertyMetadata.AppointmentAttendanceTypeId.GetValue(this); }
            set { PropertyMetadata.AppointmentAttendanceTypeId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_AppointmentAttendanceName")]
        [Display(Name="AppointmentAttendanceName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String AppointmentAttendanceName {
            // AppointmentAttendanceName is required and limited to 50 characters.
            get { return PropertyMetadata.AppointmentAttendanceName.GetValue(this); }
            set { PropertyMetadata.AppointmentAttendanceName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [Display(Name="TrainingVersionId", AutoGenerateField=true)]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Nullable<System.Guid> TrainingVersionId {
            // TrainingVersionId may be null.
            get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
            set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingVersionEffectiveFrom")]
        [Display(Name="TrainingVersionEffectiveFrom", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime TrainingVersionEffectiveFrom {
            // TrainingVersionEffectiveFrom is a required key DateTime.
            get { return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingVersionEffectiveTo")]
        [Display(Name="TrainingVersionEffectiveTo", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.DateTime TrainingVersionEffectiveTo {
            // TrainingVersionEffectiveTo is a required key DateTime. No ordering against the start
            // date is enforced here.
            get { return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this); }
            set { PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingVersionTitle")]
        [Display(Name="TrainingVersionTitle", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String TrainingVersionTitle {
            // TrainingVersionTitle allows 250 characters, while TrainingVersionName allows 150.
            get { return PropertyMetadata.TrainingVersionTitle.GetValue(this); }
            set { PropertyMetadata.TrainingVersionTitle.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingVersionName")]
        [Display(Name="TrainingVersionName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String TrainingVersionName {
            // TrainingVersionName is required and limited to 150 characters.
            get { return PropertyMetadata.TrainingVersionName.GetValue(this); }
            set { PropertyMetadata.TrainingVersionName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingId")]
        [Display(Name="TrainingId", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid TrainingId {
            // TrainingId is a required key Guid.
            get { return PropertyMetadata.TrainingId.GetValue(this); }
            set { PropertyMetadata.TrainingId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=150, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingIDName")]
        [Display(Name="TrainingIDName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String TrainingIDName {
            // TrainingIDName is required and limited to 150 characters.
            get { return PropertyMetadata.TrainingIDName.GetValue(this); }
            set { PropertyMetadata.TrainingIDName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingGroupId")]
        [Display(Name="TrainingGroupId", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.Guid TrainingGroupId {
            // TrainingGroupId is a required key Guid.
            get { return PropertyMetadata.TrainingGroupId.GetValue(this); }
            set { PropertyMetadata.TrainingGroupId.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=80, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingGroupName")]
        [Display(Name="TrainingGroupName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String TrainingGroupName {
            // TrainingGroupName has the tightest limit among the training strings, at 80
            // characters.
            get { return PropertyMetadata.TrainingGroupName.GetValue(this); }
            set { PropertyMetadata.TrainingGroupName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=1000, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingGroupFullPath")]
        [Display(Name="TrainingGroupFullPath", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String TrainingGroupFullPath {
            // TrainingGroupFullPath allows 1000 characters, the same as OrganisationFullPath.
            get { return PropertyMetadata.TrainingGroupFullPath.GetValue(this); }
            set { PropertyMetadata.TrainingGroupFullPath.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingTypeName")]
        [Display(Name="TrainingTypeName", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String TrainingTypeName {
            // TrainingTypeName is required and limited to 50 characters.
            get { return PropertyMetadata.TrainingTypeName.GetValue(this); }
            set { PropertyMetadata.TrainingTypeName.SetValue(this, value); }
        }
    
        /// <summary>
        /// No documentation available for this member.
        /// </summary>
        [DataMember]
        [Editable(true)]
        [StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName="ViewTrainingHistoryAttendance_TrainingRegulation")]
        [Display(Name="TrainingRegulation", AutoGenerateField=true)]
        [Key]
        [Bindable(true, BindingDirection.TwoWay)]
        public System.String TrainingRegulation {
            // TrainingRegulation is the last backed property: required, a key column and limited
            // to 250 characters.
            get { return PropertyMetadata.TrainingRegulation.GetValue(this); }
            set { PropertyMetadata.TrainingRegulation.SetValue(this, value); }
        }
        #endregion Property Backing Values

        /// <summary>
        /// OrganisationHeadFullName returns the stored HeadPersonFullName as it is, with no
        /// formatting. It has no [DataMember], so a DataContract serializer does not write it.
        /// </summary>
        public String OrganisationHeadFullName { get {return HeadPersonFullName;} }
        /// <summary>
        /// The last name comes first, then a comma and a space. For example, "Lee" and "Sam" give
        /// "Lee, Sam". A null name becomes empty in string.Format, so a null last name yields ",
        /// Sam".
        /// </summary>
        public String PersonFullName { get {return string.Format("{0}, {1}", PersonLastName, PersonFirstName);} }
        /// <summary>
        /// EmploymentPosition is a read-only alias for Position. It has no verifier or [DataMember]
        /// of its own.
        /// </summary>
        public String EmploymentPosition { get {return Position;} }
        
        #region GetTrainingHistoryAttendanceByQuery For EntityManager
        #region Retrieve All, Using Store Procedure
        /// <summary>
        /// Gets the TrainingHistoryAttendance by using SP Query Id.
        /// </summary>
        /// <param name="em">The pertinent <see cref="EntityManager" />.</param>
        /// <returns>A IList<ViewTrainingHistoryAttendance></returns>
        public static IList<ViewTrainingHistoryAttendance> GetAllTrainingHistoryAttendanceBySPQuery(DomainModelEntityManager em){
          // A null manager raises ArgumentNullException before any query is attempted.
          if(em == null) { throw new ArgumentNullException(); }

          // This is the same manager call as the Guid overload but with Guid.Empty fixed as the
          // argument. ToList runs the query now and returns a list.
          var result = em.GetTrainingHistoryAttendance(Guid.Empty).ToList();
          return result;
        }
        #endregion Retrieve All, Using Store Procedure
        
        #region Using Store Procedure
        /// <summary>
        /// Gets the TrainingHistoryAttendance by using SP Query .
        /// </summary>
        /// <param name="em">The pertinent <see cref="EntityManager" />.</param>
        /// <param name="spQuery">The SPQueryDisposable.</param>
        /// <returns>A IList<ViewTrainingHistoryAttendance></returns>
        public static IList<ViewTrainingHistoryAttendance> GetTrainingHistoryAttendanceBySPQuery(DomainModelEntityManager em, SPQueryDisposable spQuery){
          // The public entry point takes the disposable wrapper. The two overloads after it are
          // internal, so code outside this assembly reaches them only through this one.
          if(em == null || spQuery == null) { throw new ArgumentNullException(); }

          // The overloads form a chain: the wrapper's Instance goes to the next overload, which
          // hands on its QueryId. The chain ends in the single manager call that takes a Guid.
          var result = GetTrainingHistoryAttendanceBySPQuery(em, spQuery.Instance);
          return result;
        }
        
        /// <summary>
        /// Gets the TrainingHistoryAttendance by using SP Query .
        /// </summary>
        /// <param name="em">The pertinent <see cref="EntityManager" />.</param>
        /// <param name="spQuery">The SPQueryId.</param>
        /// <returns>A IList<ViewTrainingHistoryAttendance></returns>
        internal static IList<ViewTrainingHistoryAttendance> GetTrainingHistoryAttendanceBySPQuery(DomainModelEntityManager em, SPQueryId spQuery){
          // A null SPQueryId is rejected here, so a wrapper whose Instance is null still fails
          // with ArgumentNullException, not when QueryId is read.
          if(em == null || spQuery == null) { throw new ArgumentNullException(); }

          // The id is unwrapped and passed on. Only the overload that takes a Guid calls the
          // manager.
          var result = GetTrainingHistoryAttendanceBySPQuery(em, spQuery.QueryId);
          return result;
        }
        
        /// <summary>
        /// This is the end of the chain. Any Guid is passed through, and no id is checked here.
        /// </summary>
        internal static IList<ViewTrainingHistoryAttendance> GetTrainingHistoryAttendanceBySPQuery(DomainModelEntityManager em, Guid spQueryId){
          if(em == null) { throw new ArgumentNullException(); }
          
          // ToList runs the query at once, so the caller receives a list filled at the time of
          // this call.
          var result = em.GetTrainingHistoryAttendance(spQueryId).ToList();
          return result;
        }
        
        ///<summary>
        /// Gets a IList<ViewTrainingHistoryAttendance> that match the given parameters.
        ///</summary>
        ///<param name="em">The pertinent <see cref="EntityManager" />.</param>
        ///<param name="rangeStart">A parameter used to filter the result.</param>
        ///<param name="rangeEnd">A parameter used to filter the result.</param>
        ///<returns>A IList<ViewTrainingHistoryAttendance></returns>
        public static IList<ViewTrainingHistoryAttendance> GetAppointmentsInTimeRange(DomainModelEntityManager em, DateTime rangeStart, DateTime rangeEnd){
          // Both bounds go to the manager unchanged, and em is used without a null check. Any
          // filtering and the handling of bounds happen inside that call.
          var result = em.GetAppointmentsInTimeRange(rangeStart, rangeEnd).ToList();
          return result;
        }
        #endregion Using Store Procedure
        
        #region Using Store Procedure - Query Id
        /// <summary>
        /// Unlike the chain above, this method unwraps the query id itself and calls a different
        /// manager query, GetAppointmentsByStatusTypes.
        /// </summary>
        public static IList<ViewTrainingHistoryAttendance> GetAppointmentsByStatusTypesSPQuery(DomainModelEntityManager em, SPQueryDisposable spQuery) {
          // A null manager or a null wrapper is rejected first, with the same exception type.
          if(em == null || spQuery == null) { throw new ArgumentNullException(); }
          
          // Instance is read once into a local, so the null check and the QueryId read below use
          // the same object.
          var queryId = spQuery.Instance;
          // A wrapper without an instance raises ArgumentNullException here, before QueryId is
          // read.
          if(queryId == null){ throw new ArgumentNullException(); }

          // The id is read from the checked instance.
          var queryGuid = queryId.QueryId;
          // ToList runs the status-type query immediately and returns the results as a list.
          var result = em.GetAppointmentsByStatusTypes(queryGuid).ToList();
          return result;
        }
        #endregion Using Store Procedure - Query Id
        
        #endregion GetTrainingHistoryAttendanceByQuery For EntityManager
    }
}
