/*
 * Defines the stored shape of a log-entry detail record for the entity model library. Each public
 * property keeps no backing field of its own: its getter and setter go through a static descriptor
 * in the nested PropertyMetadata class, so reads, writes and serialization all pass through those
 * descriptors. Attributes on each property drive UI binding, display generation and validation,
 * while the descriptors carry key, concurrency and relation settings under the same names. Most
 * columns are flat copies of identifiers, names and states taken from related records, plus one
 * foreign key with a navigation property back to the owning log entry. EntityPropertyNames repeats
 * every property name as a string constant.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

namespace DomainModel
{
	[DefaultEntitySetName("DataModelSkillConContext.NotificationRunLogEntryDetail")]
	[DataContract(IsReference = true)]
	[DataSourceKeyName("DataModelSkillConContext")]
	public partial class NotificationRunLogEntryDetail : BaseEntity
	{
		/// <summary>
		/// Primary key of the record. Its descriptor is the only one built with the key flag set,
		/// and the property is marked required, so a key has to be assigned before the record is
		/// saved. Create in the partial class does this with a fresh Guid.
		/// </summary>
		[Key]
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "InternalId", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_InternalId")]
		public Guid InternalId {
			// The getter and setter hand this entity to the shared static descriptor instead of
			// using a field. Every property below follows the same pattern, so renaming a property
			// means renaming its descriptor and its EntityPropertyNames constant together.
			get { return PropertyMetadata.InternalId.GetValue(this); }
			set { PropertyMetadata.InternalId.SetValue(this, value); }
		}

		[DataMember]
		[Bindable(false)]
		[Editable(true)]
		[Display(Name = "NotificationRunLogEntryId", AutoGenerateField = false)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_NotificationRunLogEntryId")]
		public Guid NotificationRunLogEntryId {
			get { return PropertyMetadata.NotificationRunLogEntryId.GetValue(this); }
			set { PropertyMetadata.NotificationRunLogEntryId.SetValue(this, value); }
		}

		/// <summary>
		/// A non-nullable DateTime, so unlike CreatedOn it always holds a value. Create copies it
		/// from the log entry.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "TransmissionDate", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_TransmissionDate")]
		public DateTime TransmissionDate {
			get { return PropertyMetadata.TransmissionDate.GetValue(this); }
			set { PropertyMetadata.TransmissionDate.SetValue(this, value); }
		}

		/// <summary>
		/// Stored as a plain int with no enum mapping in this class, so any integer is accepted
		/// here. Create fills it from the log entry's own transmission state.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "TransmissionState", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_TransmissionState")]
		public int TransmissionState {
			get { return PropertyMetadata.TransmissionState.GetValue(this); }
			set { PropertyMetadata.TransmissionState.SetValue(this, value); }
		}

		/// <summary>
		/// PartyId, TrainingId, TrainingVersionId and NotificationRunId are plain Guid columns with
		/// no navigation property. They only record which party, training, version and run this
		/// detail refers to, and loading those records needs a separate query by id.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "PartyId", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_PartyId")]
		public Guid PartyId {
			get { return PropertyMetadata.PartyId.GetValue(this); }
			set { PropertyMetadata.PartyId.SetValue(this, value); }
		}

		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "TrainingId", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_TrainingId")]
		public Guid TrainingId {
			get { return PropertyMetadata.TrainingId.GetValue(this); }
			set { PropertyMetadata.TrainingId.SetValue(this, value); }
		}

		/// <summary>
		/// Create fills TrainingId and TrainingVersionId from the training version it is given and
		/// that version's parent training. They therefore come from a different source than the
		/// other ids, which are read from the log entry.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "TrainingVersionId", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_TrainingVersionId")]
		public Guid TrainingVersionId {
			get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
			set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
		}

		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "NotificationRunId", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_NotificationRunId")]
		public Guid NotificationRunId {
			get { return PropertyMetadata.NotificationRunId.GetValue(this); }
			set { PropertyMetadata.NotificationRunId.SetValue(this, value); }
		}

		/// <summary>
		/// Limited to 80 characters, and IsRequired is true, so the verifier also rejects a missing
		/// value. A run name copied in that is longer or absent makes this record fail validation.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "NotificationRunName", AutoGenerateField = true)]
		[StringLengthVerifier(MaxValue = 80, IsRequired = true, ErrorMessageResourceName = "NotificationRunLogEntryDetail_NotificationRunName")]
		public string NotificationRunName {
			get { return PropertyMetadata.NotificationRunName.GetValue(this); }
			set { PropertyMetadata.NotificationRunName.SetValue(this, value); }
		}

		/// <summary>
		/// The run's type, stored as a plain int copied by Create; this class places no range check
		/// on it.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "NotificationRunType", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_NotificationRunType")]
		public int NotificationRunType {
			get { return PropertyMetadata.NotificationRunType.GetValue(this); }
			set { PropertyMetadata.NotificationRunType.SetValue(this, value); }
		}

		/// <summary>
		/// Sender name and subject share a 150-character limit and are both required. Longer text
		/// copied from a run fails validation on this record.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "NotificationRunSenderName", AutoGenerateField = true)]
		[StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "NotificationRunLogEntryDetail_NotificationRunSenderName")]
		public string NotificationRunSenderName {
			get { return PropertyMetadata.NotificationRunSenderName.GetValue(this); }
			set { PropertyMetadata.NotificationRunSenderName.SetValue(this, value); }
		}

		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "NotificationRunSubject", AutoGenerateField = true)]
		[StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "NotificationRunLogEntryDetail_NotificationRunSubject")]
		public string NotificationRunSubject {
			get { return PropertyMetadata.NotificationRunSubject.GetValue(this); }
			set { PropertyMetadata.NotificationRunSubject.SetValue(this, value); }
		}

		/// <summary>
		/// NotificationSetId and NotificationSetName copy the set that owns the run. The set name
		/// has the same 80-character limit as the run name.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "NotificationSetId", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_NotificationSetId")]
		public Guid NotificationSetId {
			get { return PropertyMetadata.NotificationSetId.GetValue(this); }
			set { PropertyMetadata.NotificationSetId.SetValue(this, value); }
		}

		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "NotificationSetName", AutoGenerateField = true)]
		[StringLengthVerifier(MaxValue = 80, IsRequired = true, ErrorMessageResourceName = "NotificationRunLogEntryDetail_NotificationSetName")]
		public string NotificationSetName {
			get { return PropertyMetadata.NotificationSetName.GetValue(this); }
			set { PropertyMetadata.NotificationSetName.SetValue(this, value); }
		}

		/// <summary>
		/// RowVersion is the only property whose concurrency strategy is something other than None.
		/// The strategy is given as the number 3, both in this attribute and in its descriptor, and
		/// the two must stay equal.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "RowVersion", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_RowVersion")]
		[ConcurrencyStrategy((ConcurrencyStrategy)3)]
		public int RowVersion {
			get { return PropertyMetadata.RowVersion.GetValue(this); }
			set { PropertyMetadata.RowVersion.SetValue(this, value); }
		}

		/// <summary>
		/// Holds an EntityStatus value as an int. Delete in the partial class sets it to Archived,
		/// and GetEntityStatus casts it back. Deleting therefore keeps the row and only changes
		/// this number, so queries that should hide deleted records have to filter on it.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "Status", AutoGenerateField = true)]
		[RequiredValueVerifier(ErrorMessageResourceName = "NotificationRunLogEntryDetail_Status")]
		public int Status {
			get { return PropertyMetadata.Status.GetValue(this); }
			set { PropertyMetadata.Status.SetValue(this, value); }
		}

		/// <summary>
		/// The audit fields are optional. IsRequired is false here, and CreatedOn and
		/// LastModifiedOn carry no verifier at all. Nothing in these files assigns any of them.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "CreatedBy", AutoGenerateField = true)]
		[StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "NotificationRunLogEntryDetail_CreatedBy")]
		public string CreatedBy {
			get { return PropertyMetadata.CreatedBy.GetValue(this); }
			set { PropertyMetadata.CreatedBy.SetValue(this, value); }
		}

		/// <summary>
		/// A nullable DateTime without a verifier, so null is a valid stored value; LastModifiedOn
		/// behaves the same way.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "CreatedOn", AutoGenerateField = true)]
		public DateTime? CreatedOn {
			get { return PropertyMetadata.CreatedOn.GetValue(this); }
			set { PropertyMetadata.CreatedOn.SetValue(this, value); }
		}

		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "LastModifiedBy", AutoGenerateField = true)]
		[StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "NotificationRunLogEntryDetail_LastModifiedBy")]
		public string LastModifiedBy {
			get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
			set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
		}

		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "LastModifiedOn", AutoGenerateField = true)]
		public DateTime? LastModifiedOn {
			get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
			set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
		}

		/// <summary>
		/// CreatedByEmployee and LastModifiedByEmployee are separate strings from CreatedBy and
		/// LastModifiedBy, with the same 150-character limit and no link between the two pairs.
		/// </summary>
		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
		[StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "NotificationRunLogEntryDetail_CreatedByEmployee")]
		public string CreatedByEmployee {
			get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
			set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
		}

		[DataMember]
		[Bindable(true, BindingDirection.TwoWay)]
		[Editable(true)]
		[Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
		[StringLengthVerifier(MaxValue = 150, IsRequired = false, ErrorMessageResourceName = "NotificationRunLogEntryDetail_LastModifiedByEmployee")]
		public string LastModifiedByEmployee {
			get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
			set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
		}

		/// <summary>
		/// Navigation to the owning log entry, hidden from binding and display like its foreign
		/// key. Create sets the relation through this property rather than through
		/// NotificationRunLogEntryId.
		/// </summary>
		[DataMember]
		[Bindable(false)]
		[Display(Name = "NotificationRunLogEntry", AutoGenerateField = false)]
		public NotificationRunLogEntry NotificationRunLogEntry {
			get { return PropertyMetadata.NotificationRunLogEntry.GetValue(this); }
			set { PropertyMetadata.NotificationRunLogEntry.SetValue(this, value); }
		}

		/// <summary>
		/// Holds one static descriptor per property, created once for the type and shared by every
		/// instance. The generic type arguments must match each property's type for the getters and
		/// setters above to compile. The first string argument must match the property name, which
		/// the compiler does not check.
		/// </summary>
		public class PropertyMetadata
		{
			/// <summary>
			/// The third argument is true only here, matching the [Key] attribute; every other
			/// scalar descriptor passes false.
			/// </summary>
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, Guid> InternalId = new DataEntityProperty<NotificationRunLogEntryDetail, Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// The sixth argument is the name of the NotificationRunLogEntry navigation property;
			/// every other scalar descriptor passes null there.
			/// </summary>
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, Guid> NotificationRunLogEntryId = new DataEntityProperty<NotificationRunLogEntryDetail, Guid>("NotificationRunLogEntryId", false, false, ConcurrencyStrategy.None, false, "NotificationRunLogEntry", true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, DateTime> TransmissionDate = new DataEntityProperty<NotificationRunLogEntryDetail, DateTime>("TransmissionDate", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, int> TransmissionState = new DataEntityProperty<NotificationRunLogEntryDetail, int>("TransmissionState", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, Guid> PartyId = new DataEntityProperty<NotificationRunLogEntryDetail, Guid>("PartyId", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, Guid> TrainingId = new DataEntityProperty<NotificationRunLogEntryDetail, Guid>("TrainingId", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, Guid> TrainingVersionId = new DataEntityProperty<NotificationRunLogEntryDetail, Guid>("TrainingVersionId", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, Guid> NotificationRunId = new DataEntityProperty<NotificationRunLogEntryDetail, Guid>("NotificationRunId", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, string> NotificationRunName = new DataEntityProperty<NotificationRunLogEntryDetail, string>("NotificationRunName", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, int> NotificationRunType = new DataEntityProperty<NotificationRunLogEntryDetail, int>("NotificationRunType", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, string> NotificationRunSenderName = new DataEntityProperty<NotificationRunLogEntryDetail, string>("NotificationRunSenderName", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, string> NotificationRunSubject = new DataEntityProperty<NotificationRunLogEntryDetail, string>("NotificationRunSubject", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, Guid> NotificationSetId = new DataEntityProperty<NotificationRunLogEntryDetail, Guid>("NotificationSetId", false, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, string> NotificationSetName = new DataEntityProperty<NotificationRunLogEntryDetail, string>("NotificationSetName", false, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Casts 3 to ConcurrencyStrategy, just as the attribute on RowVersion does, so a
			/// change to one must be made to both.
			/// </summary>
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, int> RowVersion = new DataEntityProperty<NotificationRunLogEntryDetail, int>("RowVersion", false, false, (ConcurrencyStrategy)3, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, int> Status = new DataEntityProperty<NotificationRunLogEntryDetail, int>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// The second argument is true for these six audit descriptors and false for every
			/// other scalar descriptor. The six are also exactly the properties without a required
			/// verifier.
			/// </summary>
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, string> CreatedBy = new DataEntityProperty<NotificationRunLogEntryDetail, string>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, DateTime?> CreatedOn = new DataEntityProperty<NotificationRunLogEntryDetail, DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, string> LastModifiedBy = new DataEntityProperty<NotificationRunLogEntryDetail, string>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, DateTime?> LastModifiedOn = new DataEntityProperty<NotificationRunLogEntryDetail, DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, string> CreatedByEmployee = new DataEntityProperty<NotificationRunLogEntryDetail, string>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			public static readonly DataEntityProperty<NotificationRunLogEntryDetail, string> LastModifiedByEmployee = new DataEntityProperty<NotificationRunLogEntryDetail, string>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
			/// <summary>
			/// Links the navigation property to the foreign key constraint named in the string. The
			/// QueryDirection is passed as a cast number, as it stands.
			/// </summary>
			public static readonly NavigationScalarEntityProperty<NotificationRunLogEntryDetail, NotificationRunLogEntry> NotificationRunLogEntry = new NavigationScalarEntityProperty<NotificationRunLogEntryDetail, NotificationRunLogEntry>("NotificationRunLogEntry", true, "FK_NotificationRunLogEntryDetail_NotificationRunLogEntry", (QueryDirection)2, true);
		}

		/// <summary>
		/// String constants for every property name, extending the base entity's name list. Code
		/// can refer to properties through these instead of scattered literals, so each value must
		/// equal its property name exactly.
		/// </summary>
		public class EntityPropertyNames : Entity.EntityPropertyNames
		{
			public const string InternalId = "InternalId";
			public const string NotificationRunLogEntryId = "NotificationRunLogEntryId";
			public const string TransmissionDate = "TransmissionDate";
			public const string TransmissionState = "TransmissionState";
			public const string PartyId = "PartyId";
			public const string TrainingId = "TrainingId";
			public const string TrainingVersionId = "TrainingVersionId";
			public const string NotificationRunId = "NotificationRunId";
			public const string NotificationRunName = "NotificationRunName";
			public const string NotificationRunType = "NotificationRunType";
			public const string NotificationRunSenderName = "NotificationRunSenderName";
			public const string NotificationRunSubject = "NotificationRunSubject";
			public const string NotificationSetId = "NotificationSetId";
			public const string NotificationSetName = "NotificationSetName";
			public const string RowVersion = "RowVersion";
			public const string Status = "Status";
			public const string CreatedBy = "CreatedBy";
			public const string CreatedOn = "CreatedOn";
			public const string LastModifiedBy = "LastModifiedBy";
			public const string LastModifiedOn = "LastModifiedOn";
			public const string CreatedByEmployee = "CreatedByEmployee";
			public const string LastModifiedByEmployee = "LastModifiedByEmployee";
			public const string NotificationRunLogEntry = "NotificationRunLogEntry";
		}
	}
}
