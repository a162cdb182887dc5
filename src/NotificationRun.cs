/*
 * Models one run of a notification set as a DevForce entity. It turns each receiver into an email
 * by mail-merging a Word template through Aspose, sends it over SMTP, records the result and
 * audits its own changes against the owning set. Every persisted value is read and written through
 * the static descriptors in PropertyMetadata, so change tracking, verifiers and the AfterGet
 * interceptor at the end see each access. Runs are made by Create, or copied by CreateFrom, and
 * must join a manager before they send. The per-receiver path runs through Execute, which calls
 * GenerateSingleNotificationMail, which calls GetDataForMailMerge; the whole run is driven by the
 * NotificationExecute, NotificationTest and NotificationPreview classes. Deletion is soft: Delete
 * removes the attached documents and marks the run Deleted, and the audit hooks log that edit as a
 * deletion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;

using System.IO;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using IdeaBlade.EntityModel.Validation;

using DordaDor.Utilities;
using DordaDor.SkillCon;
using DordaDor.Core.Reflection;
using DordaDor.Security;

using DordaDor.Resources.Resources;

using DomainModel.Fetchers;
using DomainModel;

using DomainModelAuditTrail;

using Aspose.Email.Mail;
using Aspose.Words;

using DomainModel.Notification;

using ValidationException = DordaDor.SkillCon.ValidationException;

namespace DomainModel {
	/// <summary>
	/// The first two attributes bind the entity to the DataModelSkillConContext data source and
	/// entity set. DataContract with IsReference keeps object identity during serialization, so a
	/// graph that leads from this run to its set and back again is written once rather than
	/// repeated.
	/// </summary>
	[IdeaBlade.EntityModel.DataSourceKeyName("DataModelSkillConContext")]
	[IdeaBlade.EntityModel.DefaultEntitySetName("DataModelSkillConContext.NotificationRun")]
	[System.Runtime.Serialization.DataContract(IsReference = true)]
	public class NotificationRun  : BaseEntity
	{

		/// <summary>
		/// Turns a lambda such as nr =&gt; nr.RunType into the property path string the framework
		/// uses. The audit methods below use it to name detail rows and to find detail rows by
		/// name.
		/// </summary>
		public static string PathFor(System.Linq.Expressions.Expression<System.Func<NotificationRun, object>> expr)
		{
			return IdeaBlade.Core.PropertyPath.For<NotificationRun>(expr);
		}		
		
		/// <summary>
		/// Static descriptors behind every public property of the entity. Each getter and setter
		/// below calls GetValue or SetValue on one of these instead of touching a field, which lets
		/// the framework track changes, run verifiers and apply interceptors.
		/// </summary>
		public class PropertyMetadata {
	
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Guid> InternalId;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, Nullable<System.Guid>> NotificationSetID;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, Nullable<System.Guid>> TextTemplateID;
			/// <summary>
			/// Paired below with ConcurrencyStrategy.Timestamp, so this value is what optimistic
			/// concurrency checks compare when the entity is saved.
			/// </summary>
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Int32> RowVersion;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Int32> Status;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String> Name;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String> Subject;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Boolean> ListIndiviualDueTrainingOnly;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Boolean> SendAsConfirmation;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.DateTime> TransmissionPlanned;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String> TransmissionExecuted;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, Nullable<System.Int32>> NoOfReceivers;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, Nullable<System.Int32>> RunType;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, Nullable<System.Int32>> RunStatus;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String> SenderEmailAddress;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String> SenderDisplayName;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, Nullable<System.Boolean>> UseTemplateAsText;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String> TextIfNoTemplateUsed;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String> CreatedBy;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, Nullable<System.DateTime>> CreatedOn;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String> LastModifiedBy;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, Nullable<System.DateTime>> LastModifiedOn;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String> CreatedByEmployee;
			public static readonly IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String> LastModifiedByEmployee;
	
			/// <summary>
			/// Navigation descriptors. Each scalar one is backed by a foreign-key property above,
			/// matched by the navigation name passed to that key's descriptor.
			/// </summary>
			public static readonly IdeaBlade.EntityModel.NavigationScalarEntityProperty<NotificationRun, TemplateDefinition> TemplateDefinition;
			public static readonly IdeaBlade.EntityModel.NavigationListEntityProperty<NotificationRun, NotificationRunLogEntry> LogEntries;
			public static readonly IdeaBlade.EntityModel.NavigationScalarEntityProperty<NotificationRun, NotificationSet> NotificationSet;

			/// <summary>
			/// Builds every descriptor once per AppDomain. The name strings must match the C#
			/// property names, and the constants in EntityPropertyNames, exactly.
			/// </summary>
			static PropertyMetadata() {
				// Going by the pattern across this constructor, the two flags after the name mark
				// nullability and key membership. InternalId is the only descriptor with the key
				// flag set, which matches the Key attribute on its property.
				InternalId = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
				// The sixth argument names the navigation property this key backs. That is how
				// NotificationSetID stays in step with the NotificationSet reference, and
				// TextTemplateID with TemplateDefinition.
				NotificationSetID = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Nullable<System.Guid>>("NotificationSetID", true, false, ConcurrencyStrategy.None, false, "NotificationSet", true);
				TextTemplateID = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Nullable<System.Guid>>("TextTemplateID", true, false, ConcurrencyStrategy.None, false, "TemplateDefinition", true);
				// The Timestamp strategy makes RowVersion the concurrency token. No other
				// descriptor in this class uses a strategy other than None.
				RowVersion = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.Timestamp, false, null, true);
				Status = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
				Name = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String>("Name", false, false, ConcurrencyStrategy.None, false, null, true);
				Subject = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String>("Subject", true, false, ConcurrencyStrategy.None, false, null, true);
				ListIndiviualDueTrainingOnly = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Boolean>("ListIndiviualDueTrainingOnly", false, false, ConcurrencyStrategy.None, false, null, true);
				SendAsConfirmation = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Boolean>("SendAsConfirmation", false, false, ConcurrencyStrategy.None, false, null, true);
				TransmissionPlanned = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.DateTime>("TransmissionPlanned", false, false, ConcurrencyStrategy.None, false, null, true);
				TransmissionExecuted = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String>("TransmissionExecuted", true, false, ConcurrencyStrategy.None, false, null, true);
				NoOfReceivers = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Nullable<System.Int32>>("NoOfReceivers", true, false, ConcurrencyStrategy.None, false, null, true);
				RunType = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Nullable<System.Int32>>("RunType", true, false, ConcurrencyStrategy.None, false, null, true);
				RunStatus = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Nullable<System.Int32>>("RunStatus", true, false, ConcurrencyStrategy.None, false, null, true);
				SenderEmailAddress = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String>("SenderEmailAddress", true, false, ConcurrencyStrategy.None, false, null, true);
				SenderDisplayName = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String>("SenderDisplayName", true, false, ConcurrencyStrategy.None, false, null, true);
				UseTemplateAsText = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Nullable<System.Boolean>>("UseTemplateAsText", true, false, ConcurrencyStrategy.None, false, null, true);
				TextIfNoTemplateUsed = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String>("TextIfNoTemplateUsed", true, false, ConcurrencyStrategy.None, false, null, true);
				CreatedBy = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
				CreatedOn = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
				LastModifiedBy = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
				LastModifiedOn = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
				CreatedByEmployee = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
				LastModifiedByEmployee = new IdeaBlade.EntityModel.DataEntityProperty<NotificationRun, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
	
				// Inverse direction: this run holds the foreign key (TextTemplateID) and the
				// template sits on the one side of the relation named by the constraint string.
				TemplateDefinition = new IdeaBlade.EntityModel.NavigationScalarEntityProperty<NotificationRun, TemplateDefinition>("TemplateDefinition", true, "FK_NotificationRun_TemplateDefinition", IdeaBlade.EntityModel.QueryDirection.Inverse, true);
				// Forward direction over a list: log entries point back at this run. LogEntries
				// exposes only a getter because the framework owns the list.
				LogEntries = new IdeaBlade.EntityModel.NavigationListEntityProperty<NotificationRun, NotificationRunLogEntry>("LogEntries", true, "NotificationRun_NotificationRunLogEntry", IdeaBlade.EntityModel.QueryDirection.Forward, false, true);
				NotificationSet = new IdeaBlade.EntityModel.NavigationScalarEntityProperty<NotificationRun, NotificationSet>("NotificationSet", true, "NotificationSet_NotificationRun", IdeaBlade.EntityModel.QueryDirection.Inverse, true);
			}
        }

		/// <summary >
		/// Non localized property names for use when strings are needed
		/// (e.g. when accessing named properties in an Entity)
		/// </summary > 
		public class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames {
	
			/// <summary>
			/// Plain string constants for code that addresses properties by name. They repeat the
			/// names given to the descriptors and must be renamed together with them.
			/// </summary>
			public const string InternalId = "InternalId";
			public const string NotificationSetID = "NotificationSetID";
			public const string TextTemplateID = "TextTemplateID";
			public const string RowVersion = "RowVersion";
			public const string Status = "Status";
			public const string Name = "Name";
			public const string Subject = "Subject";
			public const string ListIndiviualDueTrainingOnly = "ListIndiviualDueTrainingOnly";
			public const string SendAsConfirmation = "SendAsConfirmation";
			public const string TransmissionPlanned = "TransmissionPlanned";
			public const string TransmissionExecuted = "TransmissionExecuted";
			public const string NoOfReceivers = "NoOfReceivers";
			public const string RunType = "RunType";
			public const string RunStatus = "RunStatus";
			public const string SenderEmailAddress = "SenderEmailAddress";
			public const string SenderDisplayName = "SenderDisplayName";
			public const string UseTemplateAsText = "UseTemplateAsText";
			public const string TextIfNoTemplateUsed = "TextIfNoTemplateUsed";
			public const string CreatedBy = "CreatedBy";
			public const string CreatedOn = "CreatedOn";
			public const string LastModifiedBy = "LastModifiedBy";
			public const string LastModifiedOn = "LastModifiedOn";
			public const string CreatedByEmployee = "CreatedByEmployee";
			public const string LastModifiedByEmployee = "LastModifiedByEmployee";
			public const string TemplateDefinition = "TemplateDefinition";
			public const string LogEntries = "LogEntries";
			public const string NotificationSet = "NotificationSet";
        }
		
			/// <summary>
			/// Primary key. Create and CreateFrom set it with Guid.NewGuid, and CreateFrom then
			/// uses it as the new owner id for copied documents.
			/// </summary>
			[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "NotificationRun_InternalId")]
		[System.ComponentModel.DataAnnotations.Key]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "InternalId", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.Guid InternalId {
			get {
				return PropertyMetadata.InternalId.GetValue(this);
			}
			set {
				PropertyMetadata.InternalId.SetValue(this, value);
			}
		}

		/// <summary>
		/// Hidden from binding and from generated fields. The value is normally driven by assigning
		/// the NotificationSet navigation property.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "NotificationSetID", AutoGenerateField = false)]
		[System.Runtime.Serialization.DataMember]
		public Nullable<System.Guid> NotificationSetID {
			get {
				return PropertyMetadata.NotificationSetID.GetValue(this);
			}
			set {
				PropertyMetadata.NotificationSetID.SetValue(this, value);
			}
		}

		/// <summary>
		/// Foreign key to the template. OnLogDataEdited audits changes to it by name, and
		/// AddLogDetail reads its original value when the navigation is empty.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "TextTemplateID", AutoGenerateField = false)]
		[System.Runtime.Serialization.DataMember]
		public Nullable<System.Guid> TextTemplateID {
			get {
				return PropertyMetadata.TextTemplateID.GetValue(this);
			}
			set {
				PropertyMetadata.TextTemplateID.SetValue(this, value);
			}
		}

		/// <summary>
		/// Concurrency token. Two managers saving the same run compare this value, and the later
		/// save fails when it no longer matches.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.EntityModel.ConcurrencyStrategy(IdeaBlade.EntityModel.ConcurrencyStrategy.Timestamp)]
		[IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "NotificationRun_RowVersion")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "RowVersion", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.Int32 RowVersion {
			get {
				return PropertyMetadata.RowVersion.GetValue(this);
			}
			set {
				PropertyMetadata.RowVersion.SetValue(this, value);
			}
		}

		/// <summary>
		/// Holds an EntityStatus cast to int. Delete sets it to Deleted instead of removing the
		/// row, and GetNotificationOnQueue only returns runs with the Active value.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "NotificationRun_Status")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "Status", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.Int32 Status {
			get {
				return PropertyMetadata.Status.GetValue(this);
			}
			set {
				PropertyMetadata.Status.SetValue(this, value);
			}
		}

		/// <summary>
		/// Required and limited to 80 characters by its verifier. Create never sets it, so a run
		/// from Create needs a name before it passes validation.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.StringLengthVerifier(MaxValue=80, IsRequired=true, ErrorMessageResourceName = "NotificationRun_Name")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "Name", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.String Name {
			get {
				return PropertyMetadata.Name.GetValue(this);
			}
			set {
				PropertyMetadata.Name.SetValue(this, value);
			}
		}

		/// <summary>
		/// The verifier leaves Subject optional, but BeforeSave rejects an empty subject on any
		/// save of an added or modified run. In practice a Subject is needed before saving.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "NotificationRun_Subject")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "Subject", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.String Subject {
			get {
				return PropertyMetadata.Subject.GetValue(this);
			}
			set {
				PropertyMetadata.Subject.SetValue(this, value);
			}
		}

		/// <summary>
		/// Selects between two layouts of the mail data. When true, only the receiver's own due
		/// trainings are listed. When false, every training version of the set is listed, and
		/// GetDataForMailMerge then rejects Reminder runs.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "NotificationRun_ListIndiviualDueTrainingOnly")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "ListIndiviualDueTrainingOnly", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.Boolean ListIndiviualDueTrainingOnly {
			get {
				return PropertyMetadata.ListIndiviualDueTrainingOnly.GetValue(this);
			}
			set {
				PropertyMetadata.ListIndiviualDueTrainingOnly.SetValue(this, value);
			}
		}

		/// <summary>
		/// Reads pass through AfterGetSendAsConfirmation, which returns the set's DisplayInPortal
		/// flag whenever the run has a set. The stored value may therefore differ from what callers
		/// see.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "NotificationRun_SendAsConfirmation")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "SendAsConfirmation", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.Boolean SendAsConfirmation {
			get {
				return PropertyMetadata.SendAsConfirmation.GetValue(this);
			}
			set {
				PropertyMetadata.SendAsConfirmation.SetValue(this, value);
			}
		}

		/// <summary>
		/// Create fills this with DateTime.Today, and CreateFrom copies the source's value
		/// unchanged.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.RequiredValueVerifier(ErrorMessageResourceName = "NotificationRun_TransmissionPlanned")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "TransmissionPlanned", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.DateTime TransmissionPlanned {
			get {
				return PropertyMetadata.TransmissionPlanned.GetValue(this);
			}
			set {
				PropertyMetadata.TransmissionPlanned.SetValue(this, value);
			}
		}

		/// <summary>
		/// Stored as text of at most 40 characters, not as a DateTime like TransmissionPlanned.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.StringLengthVerifier(MaxValue=40, IsRequired=false, ErrorMessageResourceName = "NotificationRun_TransmissionExecuted")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "TransmissionExecuted", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.String TransmissionExecuted {
			get {
				return PropertyMetadata.TransmissionExecuted.GetValue(this);
			}
			set {
				PropertyMetadata.TransmissionExecuted.SetValue(this, value);
			}
		}

		/// <summary>
		/// A snapshot of the set's receiver count taken in Create. Later changes to the set's
		/// receivers do not update it.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "NoOfReceivers", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public Nullable<System.Int32> NoOfReceivers {
			get {
				return PropertyMetadata.NoOfReceivers.GetValue(this);
			}
			set {
				PropertyMetadata.NoOfReceivers.SetValue(this, value);
			}
		}

		/// <summary>
		/// Holds a NotificationRunType as a nullable int. Create chooses InitialNotification or
		/// Reminder from the set's run count.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "RunType", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public Nullable<System.Int32> RunType {
			get {
				return PropertyMetadata.RunType.GetValue(this);
			}
			set {
				PropertyMetadata.RunType.SetValue(this, value);
			}
		}

		/// <summary>
		/// Holds a NotificationRunStatus as a nullable int. Create starts it at InProgress, and
		/// GetNotificationOnQueue selects runs whose value is Queued.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "RunStatus", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public Nullable<System.Int32> RunStatus {
			get {
				return PropertyMetadata.RunStatus.GetValue(this);
			}
			set {
				PropertyMetadata.RunStatus.SetValue(this, value);
			}
		}

		/// <summary>
		/// When empty, GenerateSingleNotificationMail uses the configured default sending address
		/// in its place.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "NotificationRun_SenderEmailAddress")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "SenderEmailAddress", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.String SenderEmailAddress {
			get {
				return PropertyMetadata.SenderEmailAddress.GetValue(this);
			}
			set {
				PropertyMetadata.SenderEmailAddress.SetValue(this, value);
			}
		}

		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "NotificationRun_SenderDisplayName")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "SenderDisplayName", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.String SenderDisplayName {
			get {
				return PropertyMetadata.SenderDisplayName.GetValue(this);
			}
			set {
				PropertyMetadata.SenderDisplayName.SetValue(this, value);
			}
		}

		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "UseTemplateAsText", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public Nullable<System.Boolean> UseTemplateAsText {
			get {
				return PropertyMetadata.UseTemplateAsText.GetValue(this);
			}
			set {
				PropertyMetadata.UseTemplateAsText.SetValue(this, value);
			}
		}

		/// <summary>
		/// Limited to 1500 characters by its verifier.
		/// </summary>
		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.StringLengthVerifier(MaxValue=1500, IsRequired=false, ErrorMessageResourceName = "NotificationRun_TextIfNoTemplateUsed")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "TextIfNoTemplateUsed", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.String TextIfNoTemplateUsed {
			get {
				return PropertyMetadata.TextIfNoTemplateUsed.GetValue(this);
			}
			set {
				PropertyMetadata.TextIfNoTemplateUsed.SetValue(this, value);
			}
		}

		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "NotificationRun_CreatedBy")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "CreatedBy", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.String CreatedBy {
			get {
				return PropertyMetadata.CreatedBy.GetValue(this);
			}
			set {
				PropertyMetadata.CreatedBy.SetValue(this, value);
			}
		}

		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "CreatedOn", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public Nullable<System.DateTime> CreatedOn {
			get {
				return PropertyMetadata.CreatedOn.GetValue(this);
			}
			set {
				PropertyMetadata.CreatedOn.SetValue(this, value);
			}
		}

		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "NotificationRun_LastModifiedBy")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "LastModifiedBy", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.String LastModifiedBy {
			get {
				return PropertyMetadata.LastModifiedBy.GetValue(this);
			}
			set {
				PropertyMetadata.LastModifiedBy.SetValue(this, value);
			}
		}

		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "LastModifiedOn", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public Nullable<System.DateTime> LastModifiedOn {
			get {
				return PropertyMetadata.LastModifiedOn.GetValue(this);
			}
			set {
				PropertyMetadata.LastModifiedOn.SetValue(this, value);
			}
		}

		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "NotificationRun_CreatedByEmployee")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.String CreatedByEmployee {
			get {
				return PropertyMetadata.CreatedByEmployee.GetValue(this);
			}
			set {
				PropertyMetadata.CreatedByEmployee.SetValue(this, value);
			}
		}

		[System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
		[IdeaBlade.Validation.StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName = "NotificationRun_LastModifiedByEmployee")]
		[System.ComponentModel.DataAnnotations.Editable(true)]
		[System.ComponentModel.DataAnnotations.Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
		[System.Runtime.Serialization.DataMember]
		public System.String LastModifiedByEmployee {
			get {
				return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
			}
			set {
				PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
			}
		}

		/// <summary>
		/// Resolves through TextTemplateID. CreateFrom reuses the source run's template through
		/// this property.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.DataAnnotations.Display(Name = "TemplateDefinition", AutoGenerateField = false)]
		[System.Runtime.Serialization.DataMember]
		public TemplateDefinition TemplateDefinition {
			get {
				return PropertyMetadata.TemplateDefinition.GetValue(this);
			}
			set {
				PropertyMetadata.TemplateDefinition.SetValue(this, value);
			}
		}

		/// <summary>
		/// The history of sends. Execute searches it for a successful entry for a person before
		/// sending that person anything.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.DataAnnotations.Display(Name = "LogEntries", AutoGenerateField = false)]
		[System.Runtime.Serialization.DataMember]
		public IdeaBlade.EntityModel.RelatedEntityList<NotificationRunLogEntry> LogEntries {
			get {
				return PropertyMetadata.LogEntries.GetValue(this);
			}
		}

		/// <summary>
		/// The owning set supplies the receivers, training versions, to-be-done settings and portal
		/// flag used throughout this class.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.DataAnnotations.Display(Name = "NotificationSet", AutoGenerateField = false)]
		[System.Runtime.Serialization.DataMember]
		public NotificationSet NotificationSet {
			get {
				return PropertyMetadata.NotificationSet.GetValue(this);
			}
			set {
				PropertyMetadata.NotificationSet.SetValue(this, value);
			}
		}


		#region Factory Method

		/// <summary>
		/// Builds a new active run for belongsToSet and attaches it to manager. It copies the
		/// sender settings and the receiver count from the set and derives the run type from how
		/// many runs the set already has.
		/// </summary>
		public static NotificationRun Create(IdeaBlade.EntityModel.EntityManager manager, NotificationSet belongsToSet, bool isConfirmation) {
			
			// CreateEntity builds the entity without attaching it; it only joins the manager at
			// AddToManager below. A throw on a null set here therefore leaves nothing tracked.
			NotificationRun item = manager.CreateEntity<NotificationRun>();

			if(belongsToSet == null)
				throw new SkillConException(DomainModel.Resources.ErrorMessages.SE_NotificationSetCanNotBeNull);
			
			item.InternalId = System.Guid.NewGuid();

			// The set is passed through ResolveEntity with manager before it is linked, rather
			// than assigning the caller's instance directly.
			item.NotificationSet = ResolveEntity<NotificationSet>(belongsToSet, manager);

			item.SendAsConfirmation = isConfirmation;
			// Reads the set's Receivers collection at this moment; the count is not recomputed
			// later.
			item.NoOfReceivers = belongsToSet.Receivers.Count;
			item.SenderDisplayName = belongsToSet.SenderDisplayName;
			item.SenderEmailAddress = belongsToSet.SenderEmailAddress;
			item.TransmissionPlanned = DateTime.Today;

			// Run type comes from the set's Runs count as read here. A count of exactly 1 gives
			// InitialNotification; any other count, such as 0 or 3, gives Reminder.
			item.RunType = belongsToSet.Runs.Count == 1 ? (int)NotificationRunType.InitialNotification : (int)NotificationRunType.Reminder;
			// New runs start in progress rather than queued, so GetNotificationOnQueue does not
			// return them until RunStatus is changed.
			item.RunStatus = (int)NotificationRunStatus.InProgress;
			
			item.Status = (int)NotificationRun.EntityStatus.Active;

			// Attaches the entity so the next SaveChanges on manager inserts it.
			item.EntityAspect.AddToManager();
			return item;
		}

		/// <summary>
		/// Copies a run into a new active run under the same set. It copies the settings, the
		/// template link and every attached document. It rejects a source that is null or the null
		/// entity, and a source without a set.
		/// </summary>
		public static NotificationRun CreateFrom(IdeaBlade.EntityModel.EntityManager manager,  NotificationRun sourceRun)
		{
			// Validate
			if (sourceRun == null||sourceRun.EntityAspect.IsNullEntity)
				throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_SourceRunCannotBeNull);
			
			// The source is validated before CreateEntity, and the set check after it. Both throws
			// happen before AddToManager, so neither leaves a tracked entity behind.
			NotificationRun item = manager.CreateEntity<NotificationRun>();
			
			if(sourceRun.NotificationSet==null||sourceRun.NotificationSet.EntityAspect.IsNullEntity)
				throw new SkillConException(DomainModel.Resources.ErrorMessages.SE_NotificationSetCanNotBeNull);
		
			// New ID
			item.InternalId = System.Guid.NewGuid();
			// Each string is copied only when it is non-empty, so an empty source Name leaves the
			// new Name unset. Name is required by its verifier, so such a copy needs a name before
			// it validates.
			if(!string.IsNullOrEmpty(sourceRun.Name))
				item.Name = sourceRun.Name;
			if(!string.IsNullOrEmpty(sourceRun.Subject))
				item.Subject = sourceRun.Subject;

			// The set is resolved into manager, as in Create, before it is linked.
			item.NotificationSet = BaseEntity.ResolveEntity<NotificationSet>(sourceRun.NotificationSet, manager);
			
			item.SendAsConfirmation = sourceRun.SendAsConfirmation;
			
			if(sourceRun.NoOfReceivers!=null)
				item.NoOfReceivers = sourceRun.NoOfReceivers;
			
			if(!string.IsNullOrEmpty(sourceRun.SenderDisplayName))
				item.SenderDisplayName = sourceRun.SenderDisplayName;

			if(!string.IsNullOrEmpty(sourceRun.SenderEmailAddress))
				item.SenderEmailAddress = sourceRun.SenderEmailAddress;

			// Copied as-is, unlike Create, which always plans for today.
			item.TransmissionPlanned = sourceRun.TransmissionPlanned;
			
			// Run type and status are copied from the source when present, not recomputed from the
			// set's run count as Create does.
			if(sourceRun.RunType!=null)
				item.RunType = sourceRun.RunType;
			if(sourceRun.RunStatus!=null)
				item.RunStatus = sourceRun.RunStatus;
			
			// ListIndiviualDueTrainingOnly is copied here, while Create leaves it at its default.
			item.ListIndiviualDueTrainingOnly = sourceRun.ListIndiviualDueTrainingOnly;

			// The copy is Active even when the source run was soft-deleted.
			item.Status = (int)NotificationRun.EntityStatus.Active;

			// The run is attached before the template and documents are linked, so the document
			// copies below reference an entity already in manager.
			item.EntityAspect.AddToManager();

			// For reusable content
			if (sourceRun.TemplateDefinition != null && !sourceRun.TemplateDefinition.EntityAspect.IsNullEntity)
			{
				item.TemplateDefinition = BaseEntity.ResolveEntity<TemplateDefinition>(sourceRun.TemplateDefinition, manager);
			}

			// A document manager over the source run, resolved into manager, lists the source's
			// documents. Each one is then copied with item.InternalId as its owner.
			var destDocManager = new NotificationRunDocumentManager(manager as DomainModelEntityManager, BaseEntity.ResolveEntity<NotificationRun>(sourceRun, manager));
			var soureceDocManager = new NotificationRunDocumentManager(manager as DomainModelEntityManager, item);
			IList<Document> documents = destDocManager.GetDocuments();
			// With an empty list the block is skipped and the new run has no documents.
			if (documents.FirstOrDefault() != null)
			{
				foreach (Document doc in documents)
				{
					doc.CopyAndAssignNewOwner(item.InternalId);
				}
			}
			
			return item;
		}
		#endregion

		/// <summary>
		/// Returns every run that is both Active and Queued. ToList runs the query immediately, so
		/// the result is a fixed list.
		/// </summary>
		public static IList<NotificationRun> GetNotificationOnQueue(DomainModelEntityManager manager)
		{
			// Both filters are in the LINQ query, so a soft-deleted run stays out even if its
			// RunStatus is still Queued.
			IList<NotificationRun> lstWaitForProcess=manager.NotificationRun.Where(r=>r.Status==(int)EntityStatus.Active).Where(r=>r.RunStatus==(int)NotificationRunStatus.Queued).ToList();
			return lstWaitForProcess;
		}

		#region Status

		/// <summary>
		/// Soft delete. The run's documents are handed to DeleteRelatedEntities, and the run itself
		/// only gets Status = Deleted. The row remains, and OnLogAction later logs this Modified
		/// state as a deletion.
		/// </summary>
		protected override void Delete()
		{
			// The document manager is built from this entity's own manager, so it is only
			// meaningful while the run is attached.
			var manager = new NotificationRunDocumentManager(EntityAspect.EntityManager as DomainModelEntityManager, this);
			IList<Document> docLst=manager.GetDocuments();
			
			DeleteRelatedEntities<Document>(docLst);

			// Delete itself
			Status = (int)EntityStatus.Deleted;

		}

		/// <summary>
		/// Casts the stored int straight to EntityStatus without a range check. An unknown number
		/// comes back as an enum value with no named member.
		/// </summary>
		public override EntityStatus GetEntityStatus()
		{
			EntityStatus theStatus = (EntityStatus)Status;
			return theStatus;
		}

		#endregion

		/// <summary>
		/// Formats the type name and Name, for example "NotificationRun: Safety Reminder"; a null
		/// Name leaves the text after the colon empty.
		/// </summary>
		public override string ToString()
		{
			var s = string.Format("{0}: {1}", this.GetType().Name, this.Name);
			return s;
		}

		/// <summary>
		/// Produces one email for person. It clones the template, fills the personal fields and the
		/// TrainingVersions region, converts the result to a MailMessage, then attaches the run's
		/// documents and sets the subject, message id, sender and recipient.
		/// </summary>
		private Aspose.Email.Mail.MailMessage GenerateSingleNotificationMail(Aspose.Words.Document mailTextTemplate, Person person)
		{
			// The person's employee view supplies the training data and the id written into the
			// message id.
			Employee receiver=person.AsSkillConEmployee;

			// Aspose mail merge changes the document it runs on. Cloning keeps the shared template
			// unchanged, so the next receiver does not get this receiver's values.
			Aspose.Words.Document textTemplate=mailTextTemplate.Clone();
			
			// Resolves the user name for the User-Name field from the person's entity manager.
			string currentUserName=AppUser.GetCurrentUserName(person.EntityAspect.EntityManager);
			
			//------------>Perform single mail merge fields<------------------------
			textTemplate.MailMerge.Execute(
				// Header/personal Attributes				
				new string[]{"Attendant-Salutation",
					"Attendant-Title",
					"Attendant-FirstName",
					"Attendant-LastName",
					"User-Name"},
				new object[]{
					person.Salutation.Name,
					person.Title.Name,
					person.FirstName,
					person.Name,
					currentUserName});

			//----------->Perform mail merge regions<---------------------
			System.Data.DataTable trainingVersData=GetDataForMailMerge(receiver);
			
			// Aspose repeats a merge region once per row of the DataTable whose name matches the
			// region. The table name TrainingVersions set in GetDataForMailMerge must match the
			// region in the template.
			textTemplate.MailMerge.ExecuteWithRegions(trainingVersData);
			
			/* ===== Genenrate attachments, if they have been added ===== */
			Stream stream = new System.IO.MemoryStream();
			
			// Saving the merged document as MHTML produces MIME content that MailMessage.Load can
			// read, so the mail keeps the formatting and images of the Word template.
			textTemplate.Save(stream,Aspose.Words.SaveFormat.Mhtml);
		
			// Save leaves the stream positioned at its end, so it is rewound before Load;
			// otherwise Load would find no content.
			stream.Position = 0;

			Aspose.Email.Mail.MailMessage mail=Aspose.Email.Mail.MailMessage.Load(stream);

			// Fetches the run's documents for every mail, so each receiver gets the same set of
			// attachments, each named by the document's FileName.
			var documentManager=new NotificationRunDocumentManager(EntityAspect.EntityManager as DomainModelEntityManager, this);
			IList<Document> docLst=documentManager.GetDocuments();
			foreach(Document doc in docLst)
			{
				byte[] docByteArray = doc.GetContents();
				Aspose.Email.Mail.Attachment at=new Aspose.Email.Mail.Attachment(new System.IO.MemoryStream(docByteArray),doc.FileName);
				mail.Attachments.Add(at);
			}
			
			
			/* ===== Extend mail object with additional information ===== */
			mail.Subject = this.Subject;

			/* ===== Employee ID, we require that for audit tracking ===== */
			mail.MessageId=receiver.InternalId.ToString();

			// Joins the first column of each table row, which is Training-InternalID, into text
			// like "idA;idB;". Zero rows give an empty string.
			string UsedTrainingVersionsInTextAsList="";
			foreach(System.Data.DataRow row in trainingVersData.Rows)
			{
				UsedTrainingVersionsInTextAsList=UsedTrainingVersionsInTextAsList+row[0].ToString()+";";
			}
			// Per-run sender first, falling back to the configured default when the run's address
			// is null or empty.
			mail.From = string.IsNullOrEmpty(SenderEmailAddress) ? EmailConfig.Settings.DefaultSendingEmailAddress : SenderEmailAddress;
			// Starts empty, so when neither branch below finds an address the mail has no
			// recipient.
			string receiveEmailAddress = string.Empty;
			// When the configuration redirects mail to the default receiver, every person's mail
			// goes to that one configured address and their own addresses are ignored.
			if(EmailConfig.Settings.MailToDefaultReceiver)
			{
				receiveEmailAddress = EmailConfig.Settings.DefaultReceivingEmailAddress;
			}
			else
			{
				// The person's default address is used only when the person has at least one
				// address and that address passes CheckValidEmailAddress.
				if(person.EmailAddresses != null && person.EmailAddresses.Count > 0 && EmailConfig.CheckValidEmailAddress(person.DefaultEmailAddress.Email))
				{
					receiveEmailAddress = person.DefaultEmailAddress.Email;
				}
			}
			// Execute checks To.Count after this method returns and logs "No valid email
			// available" when there is no recipient.
			mail.To = receiveEmailAddress;
			return mail;
		}

		/// <summary>
		/// Sets the to-be-done date on the employee's required trainings whose version belongs to
		/// the set, following the set's TBD handling mode. Execute runs the same steps inline when
		/// asked to set dates.
		/// </summary>
		private void SetTBDDate(Party party)
		{
			// A party that is not a Person, or a person with no employee view, leaves employee
			// null, and nothing is changed.
			Person person = party as Person;
			Employee employee = null;
			if(person != null)
			{
				employee = person.AsSkillConEmployee;
			}
			if(employee != null)
			{
				IList<EmployeeTrainingsData> trainings = employee.TrainingsDetail.GetAllRequiredTrainings();

				foreach(EmployeeTrainingsData planItem in trainings)
				{
					// Only trainings whose version is one of the set's training versions are
					// touched.
					if(this.NotificationSet.TrainingVersions.Contains(planItem.TrainingVersion))
					{
						// AlwaysOverride replaces every matching date. UpdateUndefinedOnly fills
						// only dates that IsEmptyDate reports as empty. Any other mode changes
						// nothing.
						if(this.NotificationSet.TBDHandlingMode == (int)NotificationTBDHandlingMode.AlwaysOverride || (this.NotificationSet.TBDHandlingMode == (int)NotificationTBDHandlingMode.UpdateUndefinedOnly && DordaDor.Core.Defines.IsEmptyDate(planItem.ToBeDoneDate)))
						{
							// With no curriculum version the date goes on the bare training;
							// otherwise the curriculum overload scopes it to that curriculum.
							if(BaseEntity.IsNullEntity(planItem.CurriculumVersion))
							{
								// Reads the set's ToBeDoneDate with .Value, so the set must have a
								// date whenever a date is to be written; a null date throws
								// InvalidOperationException.
								employee.SetToBeDone(planItem.Training, this.NotificationSet.ToBeDoneDate.Value);
							}
							else
							{
								employee.SetToBeDone(planItem.Curriculum, planItem.Training, this.NotificationSet.ToBeDoneDate.Value);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Builds an EMailPreview for one receiver from a merged mail. It combines the HTML body
		/// and the receiver's trainee employment with a plain-text list of the receiver's due
		/// training versions.
		/// </summary>
		private EMailPreview GetNotificationPreview(Aspose.Email.Mail.MailMessage mail, Person receiver)
		{
			Employee employee=receiver.AsSkillConEmployee;
			// Due training rows for the employee are sorted by version title, which fixes the
			// order of the text list below.
			List<dwDueTraining> trainingData = this.NotificationSet.ReceiversActualTrainingDataPreCalculated(employee).OrderBy(dt => dt.TrainingVersionTitle).ToList();

			if (receiver != null)
			{
				// Takes the first current employment whose role is RoleTrainee. Its organisation
				// path and supervisor names fill the preview.
				Employment currentEmployment = receiver.VersionableEmployment.Currents.FirstOrDefault(empl => empl.RoleInOrganisation is RoleTrainee);
				receiver.VersionableEmployment.CurrentEmployment(new RoleTrainee());
				// Append training versions to the message text
				string usedTrainingVersInTextAsList = "";
				// Reassigned for each row before use.
				string effectiveFrom=string.Empty;
				
				foreach(var dueTraining in trainingData)
				{
					// Shows the short date when the effective-from value is present and not empty,
					// and "-" otherwise.
					effectiveFrom=dueTraining.TrainingVersionEffectiveFrom!=null&&!DordaDor.Core.Defines.IsEmptyDate(dueTraining.TrainingVersionEffectiveFrom.Value)?dueTraining.TrainingVersionEffectiveFrom.Value.ToShortDateString():"-"; 
					// Appends one line per row: title, the localized Version label and version
					// name, the Effective label and date, and the ID label and training id, ending
					// in a newline. An example is "Fire Safety, Version: 2, Effective: -, ID FS1".
					usedTrainingVersInTextAsList=usedTrainingVersInTextAsList+dueTraining.TrainingVersionTitle+", "+
						DomainModel.Resources.ErrorMessages.STR_Version+": "+
						dueTraining.TrainingVersionName+", "+
						DomainModel.Resources.ErrorMessages.STR_Effective+": "+effectiveFrom+", "+DomainModel.Resources.ErrorMessages.STR_ID+" "+
						dueTraining.TrainingIDName+"\n";
				}

				// The last constructor argument is the mail's preferred code page, with 65001 used
				// when the mail has no preferred encoding.
				return new EMailPreview(receiver.Name,
																					receiver.FirstName,
																					mail.HtmlBody,
																					receiver.InternalId.ToString(),
																					currentEmployment.Organisation.FullPath,
																					currentEmployment.Supervisor.Name,
																					currentEmployment.Supervisor.FirstName,
																					mail.PreferredTextEncoding == null ? 65001 : mail.PreferredTextEncoding.CodePage)
																					{
																					 UsedTrainingVersAsFlatText = usedTrainingVersInTextAsList
																					};
			}
			else
			{
				// Thrown when the receiver argument is null.
				throw new SkillConException(DomainModel.Resources.ErrorMessages.SE_NotificationMessageHasNoValidReceiver);
			}
		}

		//-------------------------------------------------
		public IList<dwDueTraining> GetTrainingDataForNotificationPreCalculated(out DateTime calculatedDate)
		{
			// Returns the set's precalculated due-training rows. When ListIndiviualDueTrainingOnly
			// is false, the rows are regrouped so each person gets exactly one row per training
			// version of the set, in the set's order. Missing rows are synthesized from that
			// person's first row.
			DomainModelEntityManager em = (DomainModelEntityManager)this.EntityAspect.EntityManager;
			
			// The set also fills calculatedDate, which is passed straight back to the caller.
			IList<dwDueTraining> retList=this.NotificationSet.ReceiversActualTrainingDataPreCalculated(out calculatedDate);
			
			// In due-only mode the set's rows are returned unchanged, including rows without a
			// PersonId.
			if (this.ListIndiviualDueTrainingOnly == true) {
				return retList;
			}
			
			// Rows without a PersonId are dropped in the expanded mode, because grouping needs a
			// person key.
			var trnByPerson = retList.Where(dt => dt.PersonId.HasValue).GroupBy(dt => dt.PersonId.Value).ToList();
			retList = new List<dwDueTraining>();
			// Synthesized rows are added to a separate manager built from em, not to em itself.
			DomainModelEntityManager tmpEntityManager = new DomainModelEntityManager(em);
			foreach(IGrouping<Guid, dwDueTraining> grp in trnByPerson) {
				// The person's first row supplies the value-type fields, such as person and
				// employee ids, for every row synthesized for that person.
				dwDueTraining primaryData = grp.FirstOrDefault();

				// Example: a person has due rows for versions A and C, and the set holds A, B, C.
				// The output for that person is A (existing), B (synthesized), C (existing).
				foreach(TrainingVersion trnVer in this.NotificationSet.TrainingVersions) {
					var dtRunDueTrainings = grp.FirstOrDefault(due => due.TrainingVersionId.HasValue && due.TrainingVersionId.Value.Equals(trnVer.InternalId));
					if (dtRunDueTrainings == null)
					{
						dtRunDueTrainings = new dwDueTraining();
						// Copies the value-type properties from the first row, then overwrites the
						// id and every training and version field, so only the person-related
						// values carry over.
						PropertyHelper.CopyValueTypeProperties(primaryData, dtRunDueTrainings);
						dtRunDueTrainings.InternalId = Guid.NewGuid();
						dtRunDueTrainings.TrainingGroupId = trnVer.Training.TrainingGroup.InternalId;
						dtRunDueTrainings.TrainingGroupName = trnVer.Training.TrainingGroup.Name;
						dtRunDueTrainings.TrainingGroupFullPath = trnVer.Training.TrainingGroup.FullPath;
						dtRunDueTrainings.TrainingId = trnVer.Training.InternalId;
						dtRunDueTrainings.TrainingIDName = trnVer.Training.ID;
						// A missing training type becomes an empty string.
						dtRunDueTrainings.TrainingTypeName = trnVer.Training.TrainingType == null || trnVer.Training.TrainingType.EntityAspect.IsNullEntity ? string.Empty : trnVer.Training.TrainingType.Name;
						dtRunDueTrainings.TrainingVersionId = trnVer.InternalId;
						dtRunDueTrainings.TrainingVersionTitle = trnVer.Title;
						dtRunDueTrainings.TrainingVersionName = trnVer.Version;
						dtRunDueTrainings.TrainingVersionEffectiveFrom = trnVer.EffectiveFrom;
						dtRunDueTrainings.TrainingVersionEffectiveTo = trnVer.EffectiveTo;
						dtRunDueTrainings.TrainingRegulation = trnVer.BasedOnRegulation;

						tmpEntityManager.AddEntity(dtRunDueTrainings);
					}
					// Rows are appended in the order of the set's training versions, not the order
					// of the incoming rows.
					retList.Add(dtRunDueTrainings);
				}
			}
			return retList;
		}

		//-------------------------------------------------

		public EMailPreview GetPreviewData(Person receiver)
		{
			// Delegates to NotificationPreview, which is built for this run and the given
			// receiver, and returns the preview it produced.
			var notifPreview = new DomainModel.Notification.NotificationPreview(this, receiver);
			notifPreview.Execute();
			return notifPreview.EmailPreview;
		}

		/// <summary>
		/// Builds the TrainingVersions table for the mail-merge region, with ten text columns named
		/// like the template's merge fields. In due-only mode there is one row per due training of
		/// the employee; otherwise there is one row per training version of the set.
		/// </summary>
		private System.Data.DataTable GetDataForMailMerge(Employee forEmployee)
		{
			// The table name is the merge region name Aspose looks for in the template.
			System.Data.DataTable dt=new System.Data.DataTable("TrainingVersions");
			
			dt.Columns.Add("Training-InternalID");
			dt.Columns.Add("Training-ID");
			dt.Columns.Add("Training-Title");
			dt.Columns.Add("Training-Version");
			dt.Columns.Add("Training-EffectiveStart");
			dt.Columns.Add("TBD-Date");
			dt.Columns.Add("Attendance-Type");
			dt.Columns.Add("Training-AcquiredQualification");
			dt.Columns.Add("Training-BasedOnRegulation");
			dt.Columns.Add("Training-Type");
			System.Data.DataRow dr;

			// The employee's due rows are loaded once and used by both branches below.
			var trainingData = this.NotificationSet.ReceiversActualTrainingDataPreCalculated(forEmployee);

			// All-versions mode is refused for Reminder runs, and the check comes before any rows
			// are built. Initial runs and runs with no type pass.
			if (!this.ListIndiviualDueTrainingOnly && this.RunType == (int)NotificationRunType.Reminder)
				throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_ShowingAllTrainingVersionsInNotificationOfTypeReminderINotAllowed);  

			// Due-only mode: each due row becomes one table row.
			if (this.ListIndiviualDueTrainingOnly == true)
			{
				foreach (dwDueTraining trainingData1 in trainingData)
				{
					string tbdDate = "-";
					// Looks up the employee-training link matching the row's training and employee
					// to get the current to-be-done date. Without a link or a date the field shows
					// "-".
					RelEmployeeTraining reltrn = (forEmployee.EntityAspect.EntityManager as DomainModelEntityManager).RelEmployeeTrainings.Where(
						re =>
						re.Training.InternalId == trainingData1.TrainingId && re.Employee.InternalId == trainingData1.EmployeeId).FirstOrDefault();
					if (reltrn != null && reltrn.ToBeDoneDate.HasValue)
						tbdDate = reltrn.ToBeDoneDate.Value.ToShortDateString();
					// Attendance type defaults to the localized "not specified" text.
					string attendanceType = DomainModel.Resources.ErrorMessages.STR_NotSpecified;
					if (!string.IsNullOrEmpty(trainingData1.AppointmentAttendanceName))
						attendanceType = trainingData1.AppointmentAttendanceName;

					dr = dt.NewRow();
				
					// Reads TrainingVersionId with .Value, so due rows in this mode must carry a
					// version id.
					dr.SetField<string>("Training-InternalID", trainingData1.TrainingVersionId.Value.ToString());
					dr.SetField<string>("Training-ID", trainingData1.TrainingIDName);
					dr.SetField<string>("Training-Title", trainingData1.TrainingVersionTitle);
					dr.SetField<string>("Training-Version", trainingData1.TrainingVersionName);
					// The effective start shows "-" when the date is missing or empty.
					dr.SetField<string>("Training-EffectiveStart", trainingData1.TrainingVersionEffectiveFrom.HasValue && !DordaDor.Core.Defines.IsEmptyDate(trainingData1.TrainingVersionEffectiveFrom.Value) ? trainingData1.TrainingVersionEffectiveFrom.Value.ToShortDateString() : "-");
					dr.SetField<string>("TBD-Date", tbdDate);
					dr.SetField<string>("Attendance-Type", attendanceType);
					dr.SetField<string>("Training-AcquiredQualification", trainingData1.AcquiredQualification);
					dr.SetField<string>("Training-BasedOnRegulation", trainingData1.TrainingRegulation);
					// An empty type name shows "-".
					dr.SetField<string>("Training-Type", string.IsNullOrEmpty(trainingData1.TrainingTypeName) ? "-" : trainingData1.TrainingTypeName);

					dt.Rows.Add(dr);
				}
			}
			else
			{
				// All-versions mode: every version in the set gets a row whether or not it is due.
				// TBD-Date and Attendance-Type stay empty strings, not "-", unless a due row
				// matches.
				foreach(TrainingVersion tv in this.NotificationSet.TrainingVersions)
				{
					dr = dt.NewRow();

					dr.SetField<string>("Training-InternalID", tv.InternalId.ToString());
					dr.SetField<string>("Training-ID", tv.Training.ID);
					dr.SetField<string>("Training-Title", tv.Title);
					dr.SetField<string>("Training-Version", tv.Version);
					// EffectiveFrom is a plain DateTime here, so only the empty-date check
					// applies.
					dr.SetField<string>("Training-EffectiveStart", DordaDor.Core.Defines.IsEmptyDate(tv.EffectiveFrom)?"-":tv.EffectiveFrom.ToShortDateString());
					dr.SetField<string>("Training-AcquiredQualification", tv.AcquiredQualification);
					dr.SetField<string>("Training-BasedOnRegulation", tv.BasedOnRegulation);
					dr.SetField<string>("Training-Type", tv.Training.TrainingType == null || tv.Training.TrainingType.EntityAspect.IsNullEntity ? "-" : tv.Training.TrainingType.Name);
					string tbdDate="";
					string attendanceType = "";
					// With no due rows the per-receiver fields are skipped and stay empty.
					if (trainingData != null && trainingData.FirstOrDefault() != null)
					{
						// Finds the due row for this version; rows without a version id never
						// match.
						dwDueTraining trainingData1 = trainingData.Where
						(
							ent =>
							ent.TrainingVersionId.HasValue ?
							ent.TrainingVersionId.Value == tv.InternalId : false
						)
						.FirstOrDefault();
						if (trainingData1 != null) 
						{
							// Same link lookup as the due-only branch, but a missing date leaves
							// the field empty instead of "-".
							RelEmployeeTraining reltrn = (forEmployee.EntityAspect.EntityManager as DomainModelEntityManager).RelEmployeeTrainings.Where(
							re =>
							re.Training.InternalId == trainingData1.TrainingId && re.Employee.InternalId == trainingData1.EmployeeId).FirstOrDefault();
							if (reltrn != null && reltrn.ToBeDoneDate.HasValue)
								tbdDate = reltrn.ToBeDoneDate.Value.ToShortDateString();
							if (!string.IsNullOrEmpty(trainingData1.AppointmentAttendanceName))
							attendanceType = trainingData1.AppointmentAttendanceName;
						}
					}
					dr.SetField<string>("TBD-Date", tbdDate);
					dr.SetField<string>("Attendance-Type", attendanceType);
					dt.Rows.Add(dr);
				}
			}
			return dt;
		}

		/// <summary>
		/// Runs a test send through NotificationTest to the given test addresses, sending at most
		/// the requested number of notifications. It returns how many were sent.
		/// </summary>
		public Int32 SendTestTransmissionOneByOne(Int32 noOfNotifications, string testReceiverEmailaddresses, NotificationTest.LogExecution onLogExecution)
		{
			var notifTest = new DomainModel.Notification.NotificationTest(this, noOfNotifications, testReceiverEmailaddresses);
			// A null callback is skipped, so the test runs without a log handler.
			if (onLogExecution != default(NotificationTest.LogExecution))
			{
				notifTest.OnLogExecution += onLogExecution;
			}
			notifTest.Execute();
			return notifTest.NumberOfNotificationSent;
		}

		/// <summary>
		/// Overload that always writes log entries, passing overrideReceivers through to the full
		/// version.
		/// </summary>
		private bool Execute(Person person, bool bSetTBD, Aspose.Words.Document docTemplate, System.Text.Encoding encoding, Aspose.Email.Mail.SmtpClient client, string overrideReceivers)
		{
			bool _createLog = true;
			return Execute(person, bSetTBD, docTemplate, encoding, client, overrideReceivers, _createLog);
		}

		/// <summary>
		/// Overload used without override receivers. It records the client's authentication, user
		/// name, password, host and port, sends, and then writes those values back if the
		/// authentication method changed.
		/// </summary>
		private bool Execute(Person person, bool bSetTBD, Aspose.Words.Document docTemplate, System.Text.Encoding encoding, Aspose.Email.Mail.SmtpClient client)
		{
			// Remember credentials
			Aspose.Email.Mail.SmtpAuthentication authenticationMethod = client.AuthenticationMethod;
			string userName = client.Username;
			string password = client.Password;
			string host = client.Host;
			int port = client.Port;

			// A null override keeps the recipient chosen by GenerateSingleNotificationMail.
			Boolean bExecute = Execute(person, bSetTBD, docTemplate, encoding, client, null);

			/*
				* Some times the password gets reset to null when calling the second times.
				* This loop makes sure that we restore the security settings for the time being.
				*/
			if (client.AuthenticationMethod != authenticationMethod)
			{
				client.AuthenticationMethod = authenticationMethod;
				client.Username = userName;
				client.Password = password;
				client.Host = host;
				client.Port = port;
				client.SecurityOptions = Aspose.Email.SecurityOptions.Auto;
			}
			return bExecute;
		}

		/// <summary>
		/// Sends one person's notification unless a successful log entry for that person already
		/// exists. It can set to-be-done dates first, builds the mail, optionally replaces its
		/// recipients, and stores a copy of the mail. It then sends when there is a recipient and
		/// logs the outcome. It returns true only when a mail was actually sent.
		/// </summary>
		private bool Execute(Person person, bool bSetTBD, Aspose.Words.Document docTemplate, System.Text.Encoding encoding, Aspose.Email.Mail.SmtpClient client, string overrideReceivers, Boolean createLog)
		{
			var em = (DomainModelEntityManager)EntityAspect.EntityManager;
			var receiver = person.AsSkillConEmployee;
			// Matches log entries by receiver and the SuccessfulSent state, so a person sent to
			// successfully in this run never receives a second mail.
			var successfulLogs = LogEntries.Where(l => l.Reiceiver == person && l.TransmissionState == (int)NotificationRunLogEntryTransmissionState.SuccessfulSent);
			var successfuleLog = successfulLogs.FirstOrDefault();
			if (successfuleLog == null)
			{
				// Same date logic as SetTBDDate, inlined. It runs before the mail is built, so
				// later steps see the updated dates.
				if (bSetTBD)
				{
					IList<EmployeeTrainingsData> trainings = receiver.TrainingsDetail.GetAllRequiredTrainings();

					foreach(EmployeeTrainingsData planItem in trainings)
					{
						if(this.NotificationSet.TrainingVersions.Contains(planItem.TrainingVersion))
						{
							if(this.NotificationSet.TBDHandlingMode == (int)NotificationTBDHandlingMode.AlwaysOverride || (this.NotificationSet.TBDHandlingMode == (int)NotificationTBDHandlingMode.UpdateUndefinedOnly && DordaDor.Core.Defines.IsEmptyDate(planItem.ToBeDoneDate)))
							{
								if(BaseEntity.IsNullEntity(planItem.CurriculumVersion))
								{
									receiver.SetToBeDone(planItem.Training, this.NotificationSet.ToBeDoneDate.Value);
								}
								else
								{
									receiver.SetToBeDone(planItem.Curriculum, planItem.Training, this.NotificationSet.ToBeDoneDate.Value);
								}
							}
						}
					}
				}

				// The template passed in is cloned inside the generator, so the caller can reuse
				// one docTemplate for every person.
				var mailTmp = GenerateSingleNotificationMail(docTemplate, person);
				// A non-empty override replaces all recipients with the given string, which is how
				// test sends reach test addresses.
				if (!string.IsNullOrEmpty(overrideReceivers))
				{
					mailTmp.To.Clear();
					mailTmp.To.Add(overrideReceivers);
				}

				// The stored copy is the mail text encoded with the caller's encoding. It is
				// created before the recipient check, so it exists even when nothing is sent.
				GeneratedNotificationEMail item = GeneratedNotificationEMail.Create(em, encoding.GetBytes(mailTmp.ToString()));
				// No recipient means no send: the else branch logs the failure and returns false.
				if (mailTmp.To.Count > 0)
				{
					// Sending comes before logging and saving. If Send throws, no log entry is
					// written, nothing is saved, and the exception reaches the caller.
					client.Send(mailTmp);
					if (createLog)
					{
						// The entry records the recipients and the full mail text. Its LogText
						// then depends on SendAsConfirmation, which reads the set's
						// DisplayInPortal through the AfterGet interceptor.
						NotificationRunLogEntry logEntry = NotificationRunLogEntry.Create(em, this, person, item, mailTmp.To.ToString(), mailTmp.ToString());
						if (SendAsConfirmation)
						{
							logEntry.LogText = "Sent successfully for confirmation.";
						}
						else
						{
							logEntry.LogText = "Sent successfully.";
						}
					}
					
					// One save persists the date changes, the stored mail and the log entry
					// together.
					if (em.HasChanges())
						em.SaveChanges();
					return true;
				}
				else
				{
					// The failure entry gets the UnsuccessfulSend state. This branch does not
					// save, so the entry stays pending in em until a later save.
					if (createLog)
					{
						NotificationRunLogEntry logEntry = NotificationRunLogEntry.Create(em, this, person, item, "", "");
						logEntry.LogText = "Not sent - No valid email available.";
						logEntry.TransmissionState = (int)NotificationRunLogEntryTransmissionState.UnsuccessfulSend;
					}
					return false;
				}
			}
			// An earlier successful send also returns false, so the caller cannot tell this case
			// from a failed recipient lookup.
			return false;
		}

		/// <summary>
		/// Runs the real transmission through NotificationExecute. It returns the number sent and
		/// reports the number processed through the out parameter.
		/// </summary>
		public Int32 ExecuteOneByOne(out int numberOfNotificationsProcessed)
		{
			var notifExecute = new DomainModel.Notification.NotificationExecute(this);
			notifExecute.Execute();
			numberOfNotificationsProcessed = notifExecute.NumberOfNotificationProcessed;
			return notifExecute.NumberOfNotificationSent;
		}

		/// <summary>
		/// Creates scheduled appointments dated today for the employee. Each covers a training
		/// version that has no scheduled latest appointment. Only initial runs whose set is shown
		/// in the portal get any; in every other case the list is empty.
		/// </summary>
		private IList<Appointment> GenerateAppointments(Employee emp)
		{
			IList<Appointment> retList = new List<Appointment>();
			// Empty results for a null employee or a manager of another type keep the caller's
			// loop simple.
			if (IsNullEntity(emp))
				return retList;
			var dem = EntityAspect.EntityManager as DomainModelEntityManager;
			if (dem == null)
				return retList;
			// Reminders, runs without a set, and sets not shown in the portal produce no
			// appointments.
			if (RunType != (int)NotificationRunType.InitialNotification || IsNullEntity(NotificationSet) || !NotificationSet.DisplayInPortal)
				return retList;
			// The as-cast gives null when the set's attendance type is not an AttendanceType, and
			// that null is passed on to the appointment lookups.
			var attType = NotificationSet.AttendanceType as AttendanceType;
			// Only due rows with a version id and no appointment id are candidates.
			var dueTrainingsTotal = NotificationSet.ReceiversActualTrainingDataPreCalculated(emp).Where(d => d.TrainingVersionId.HasValue && !d.AppointmentId.HasValue).ToList();
			// Receives the relations created by AssignTrainingVersion. Each call replaces it, so
			// after the loop it holds the last call's result.
			IList<RelAppointmentTrainingVersion> rels = new List<RelAppointmentTrainingVersion>();
            
			// In due-only mode the candidates come from the due rows; otherwise they are every
			// training version of the set.
			if (ListIndiviualDueTrainingOnly)
			{
				dueTrainingsTotal.ForEach(data =>
				{
					TrainingVersion tv = ResolveEntityByGuid<TrainingVersion>(data.TrainingVersionId.Value, dem);
					if (!IsNullEntity(tv))
					{
						var apptLatest = emp.GetLastAppointmentFor(tv, attType);
						// A new appointment is created when there is no latest appointment, or
						// when the employee has no link to that latest appointment with the
						// Scheduled status.
						if (IsNullEntity(apptLatest) || emp.Appointments.Where(a => a != null && a.AppointmentId == apptLatest.InternalId && a.AppointmentStatusId == GUIDsSetupForDefaultValues.AppointmentStatusScheduledGUID).FirstOrDefault() == null)
						{
							// Each appointment starts and ends today and gets the employee with
							// the Scheduled status, then the version with the set's attendance
							// type.
							var tmp = Appointment.Create(dem, DateTime.Today, DateTime.Today, true, string.Empty);
							tmp.AssignEmployee(dem, emp, AppointmentStatusType.GetScheduled(dem));
							tmp.AssignTrainingVersion(dem, tv, attType, out rels);
							retList.Add(tmp);
						}
					}
				});
			}
			else
			{
				// All-versions mode uses the same creation rule for every version in the set, due
				// or not.
				IList<TrainingVersion> tvs = NotificationSet.TrainingVersions;
				tvs.ForEach(tv =>
				{
					if (!IsNullEntity(tv))
					{
						var apptLatest = emp.GetLastAppointmentFor(tv, attType);
						if (IsNullEntity(apptLatest) || emp.Appointments.Where(a => a != null && a.AppointmentId == apptLatest.InternalId && a.AppointmentStatusId == GUIDsSetupForDefaultValues.AppointmentStatusScheduledGUID).FirstOrDefault() == null)
						{
							var tmp = Appointment.Create(dem, DateTime.Today, DateTime.Today, true, string.Empty);
							tmp.AssignEmployee(dem, emp, AppointmentStatusType.GetScheduled(dem));
							tmp.AssignTrainingVersion(dem, tv, attType, out rels);
							retList.Add(tmp);
						}
					}
				});
			}
			return retList;
		}

		#region Version Intercection

		/// <summary>
		/// Writes a trace line, then skips unchanged or detached runs. It rejects any added or
		/// modified run whose Subject is null or empty, which aborts the save with a
		/// ValidationException.
		/// </summary>
		protected override void BeforeSave()
		{
			System.Diagnostics.Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));
			if (EntityAspect.EntityState == EntityState.Unchanged ||
				EntityAspect.EntityState == EntityState.Detached)
				return;

			if(string.IsNullOrEmpty(Subject))
				throw new ValidationException(DomainModel.Resources.ErrorMessages.SE_SubjectCannotBeEmpty);
		}

		/// <summary>
		/// Maps the entity state to an audit action in the Notification category. Added is logged
		/// as a creation, and Modified as an edit unless Status is Deleted, in which case it is a
		/// deletion. A hard Deleted state throws, because Delete only changes Status.
		/// </summary>
		protected override void OnLogAction(DomainModelAuditTrailEntityManager em, 
																				UserIdentity user,
																				DateTime dateTimeStamp)
		{
			EntityState entityState = EntityAspect.EntityState;
			switch (entityState)
			{
				case EntityState.Added:
					OnLogDataAdded(em, user, dateTimeStamp,AuditActionCategoryID.Notification);
					break;
				case EntityState.Modified:
					if (GetEntityStatus() == EntityStatus.Deleted)
					{
						OnLogDataDeleted(em, user, dateTimeStamp,AuditActionCategoryID.Notification);
						break;
					}
					OnLogDataEdited(em, user, dateTimeStamp,AuditActionCategoryID.Notification);
					break;
				case EntityState.Deleted:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Records a Created action that references the owning set, then adds a snapshot of the
		/// current values as details with empty old values.
		/// </summary>
		protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory)
		{
			var type = GetType();
			// An empty category falls back to the type name.
			actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;
			var actionType = AuditActionID.Created;
			
			var logger = new AuditTrailLogger(em);
			auAction auAct = logger.LogAction(actionCategory, actionType, this, this.NotificationSet, null, user.Name, dateTimeStamp);
			
			AddLogDetail(em,auAct);
		}

		/// <summary>
		/// Audits an edit. The template key is logged first, showing template names rather than
		/// ids, and the base class then adds the generic property changes. The action is re-pointed
		/// at the owning set, and RunType and RunStatus details are rewritten as enum names.
		/// </summary>
		protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct = null) 
		{
			string actionType = AuditActionID.DataEdited;

			// we must do this check for backward compatability
			var fkLogger = new AuditForeignKeyLogger(this, NotificationSet);
			// The foreign-key logger records a TextTemplateID change under the TemplateDefinition
			// path, shown through the template's Name, and can create or extend auAct through ref.
			fkLogger.LogEdited<TemplateDefinition>(em, user.Name, dateTimeStamp, actionCategory, actionType,
				PropertyMetadata.TextTemplateID, PathFor(nr => nr.TemplateDefinition), TemplateDefinition.PathFor(td => td.Name), ref auAct);

			auAct = base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAct);
			// A null action means neither step found anything to log, so nothing is
			// post-processed.
			if (auAct == null)
			{
				// no actions to log have been detected, so return
				return auAct;
			}

			// The action is made to reference the owning set, so audit views list run changes
			// under that set.
			if (auAct.ReferencedEntityId == null || !auAct.ReferencedEntityId.Value.Equals(NotificationSet.InternalId))
			{
				auAct.ReferencedEntityId = NotificationSet.InternalId;
				auAct.ReferencedEntityType = typeof(NotificationSet).Name;
			}

			// change run type value to printable representation
			auActionDetail actnDetlTraningReq = auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(PathFor(nr => nr.RunType)));
			if (actnDetlTraningReq != null)
			{
				int oldVal = 0;
				int newVal = 0;
				if(!string.IsNullOrEmpty(actnDetlTraningReq.OldValue))
					oldVal=Convert.ToInt32(actnDetlTraningReq.OldValue);
				if(!string.IsNullOrEmpty(actnDetlTraningReq.NewValue))
					newVal=Convert.ToInt32(actnDetlTraningReq.NewValue);

				actnDetlTraningReq.OldValue = ((NotificationRunType)oldVal).ToString();
				actnDetlTraningReq.NewValue = ((NotificationRunType)newVal).ToString();
			}
			auActionDetail actnDetlTBDHM = auAct.ActionDetail.FirstOrDefault(ad => ad.PropertyName.Equals(PathFor(nr => nr.RunStatus)));
			if (actnDetlTBDHM != null)
			{
				// RunStatus uses the same rewrite, but an empty old or new value counts as 1
				// instead of 0.
				int oldVal = 1;
				int newVal = 1;
				if(!string.IsNullOrEmpty(actnDetlTBDHM.OldValue))
					oldVal=Convert.ToInt32(actnDetlTBDHM.OldValue);
				if(!string.IsNullOrEmpty(actnDetlTBDHM.NewValue))
					newVal=Convert.ToInt32(actnDetlTBDHM.NewValue);
				
				actnDetlTBDHM.OldValue = ((NotificationRunStatus)oldVal).ToString();
				actnDetlTBDHM.NewValue = ((NotificationRunStatus)newVal).ToString();
			}

			return auAct;
		}

		/// <summary>
		/// Mirrors OnLogDataAdded with the Deleted action, so a soft delete keeps a snapshot of the
		/// run's values.
		/// </summary>
		protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory)
		{
			var type = GetType();
			actionCategory = string.IsNullOrEmpty(actionCategory) ? type.Name : actionCategory;
			var actionType = AuditActionID.Deleted;

			var logger = new AuditTrailLogger(em);
			auAction auAct = logger.LogAction(actionCategory, actionType, this, this.NotificationSet, null, user.Name, dateTimeStamp);

			AddLogDetail(em, auAct);
		}

		/// <summary>
		/// Adds one detail per populated value, with a null old value, so the action captures the
		/// run as it stands. Empty strings, a null run type or status, an empty planned date, and a
		/// missing template are skipped. The two boolean flags are always recorded.
		/// </summary>
		private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
		{
			if (!string.IsNullOrEmpty(Name))
				auAct.AddDetail(em, PathFor(nr => nr.Name), null, Name);
			if (!string.IsNullOrEmpty(Subject))
				auAct.AddDetail(em, PathFor(nr => nr.Subject), null, Subject);
			if (RunType != null)
				auAct.AddDetail(em, PathFor(nr => nr.RunType), null, (NotificationRunType)RunType);
			if (RunStatus != null)
			auAct.AddDetail(em, PathFor(nr => nr.RunStatus), null, (NotificationRunStatus)RunStatus);
			auAct.AddDetail(em, PathFor(nr => nr.ListIndiviualDueTrainingOnly), null, ListIndiviualDueTrainingOnly);
			if (!DordaDor.Core.Defines.IsEmptyDate(TransmissionPlanned))
				auAct.AddDetail(em, PathFor(nr => nr.TransmissionPlanned), null, TransmissionPlanned);
			if (!string.IsNullOrEmpty(SenderEmailAddress))
				auAct.AddDetail(em, PathFor(nr => SenderEmailAddress), null, SenderEmailAddress);
			if (!string.IsNullOrEmpty(SenderDisplayName))
				auAct.AddDetail(em, PathFor(nr => SenderDisplayName), null, SenderDisplayName);
			auAct.AddDetail(em, PathFor(nr => nr.SendAsConfirmation), null, SendAsConfirmation);
			var def = TemplateDefinition;
			// When the navigation gives the null entity, the template key's original value, before
			// pending edits, is resolved instead. A deletion still names the template the run
			// pointed to.
			if (IsNullEntity(def))
			{
				object id = this.GetRawPropertyValue(PropertyMetadata.TextTemplateID, IdeaBlade.EntityModel.EntityVersion.Original);
				// The raw value may be null or not a Guid; only a Guid is looked up.
				if (id != null && id is Guid)
				{
					def = ResolveEntityByGuid<TemplateDefinition>((Guid)id, EntityAspect.EntityManager);
				}
			}
			if (!IsNullEntity(def))
				auAct.AddDetail(em, PathFor(nr => nr.TemplateDefinition), null, def.Name);
		}
		#endregion

		// In portal flag sendAsConfirmation is object to confirm set to ON when there confirmation in notification is OFF
		[AfterGet("SendAsConfirmation")]
		public void AfterGetSendAsConfirmation(DataEntityPropertyGetInterceptorArgs<NotificationRun, Boolean> args)
		{
			// Runs after each read of SendAsConfirmation and replaces the returned value with the
			// set's DisplayInPortal whenever the run and its set exist. The stored field is left
			// untouched. Create, CreateFrom and Execute all read the property, so they all see the
			// set's flag.
			if (args == null || IsNullEntity(args.Instance))
				return;
			var ns = args.Instance.NotificationSet;
			if (IsNullEntity(ns))
				return;
			// The value is only replaced when it differs, so reads that already match leave args
			// unchanged.
			if (args.Value != ns.DisplayInPortal)
			{
				args.Value = ns.DisplayInPortal;
			}
		}
	}
}
