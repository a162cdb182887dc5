using System;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections;

using DomainModel.Resources;
using DomainModelAuditTrail;
using DomainModelAuditTrail.Constants;

using DordaDor.Core;
using DordaDor.Security;

using DomainModel;

namespace DomainModel
{
	/// <summary>
	/// There are no comments for DomainModel.NotificationSet in the schema.
	/// </summary>
	/// <remarks>Notice how this class is decorated with the <see cref="DataContractAttribute" /> as well as each
 	/// property is decorated with a <see cref="DataMemberAttribute" />attribute.  All persistent domain model
 	/// classes need to be  decorated. If using 'self-tracking' entities then the class must also implement
 	/// the <see cref="System.Data.Objects.DataClasses.IEntityWithChangeTracker" /> and
 	/// <see cref="System.Data.Objects.DataClasses.IEntityWithRelationships" /> interfaces.</remarks>
	[DefaultEntitySetName("DataModelSkillConContext.NotificationSet") ]
    [DataSourceKeyName("DataModelSkillConContext")]
	[DataContract(IsReference = true)]
	public class NotificationSet : BaseEntity
	{
		#region Property Path Helpers

        /// <summary>
        /// Returns the path of the specified property accessor for use in a ComplexCondition.
        /// </summary>
        /// <param name="expr">The expression representing the property.</param>
        /// <returns>The dot-delimited property path.</returns>
		public static string PathFor(Expression<Func<NotificationSet, object>> expr)
		{
			return PropertyPath.For(expr);
        }
        #endregion

		#region Entity Metadata



		#region InternalId

		/// <summary>
        /// Gets or sets the value for InternalId.
        /// </summary>
		[Key]
		[Display(Name = "InternalId", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),RequiredValueVerifier(ErrorMessageResourceName="NotificationSet_InternalId"),DataMember]
        public System.Guid InternalId
		{
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
		}

		#endregion

		#region RowVersion

		/// <summary>
        /// Gets or sets the value for RowVersion.
        /// </summary>
		[ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
		[Display(Name = "RowVersion", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),RequiredValueVerifier(ErrorMessageResourceName="NotificationSet_RowVersion"),DataMember]
        public System.Int32 RowVersion
		{
            get { return PropertyMetadata.RowVersion.GetValue(this); }
            set { PropertyMetadata.RowVersion.SetValue(this, value); }
		}

		#endregion

		#region Status

		/// <summary>
        /// Gets or sets the value for Status.
        /// </summary>
		[Display(Name = "Status", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),RequiredValueVerifier(ErrorMessageResourceName="NotificationSet_Status"),DataMember]
        public System.Int32 Status
		{
            get { return PropertyMetadata.Status.GetValue(this); }
            set { PropertyMetadata.Status.SetValue(this, value); }
		}

		#endregion

		#region Name

		/// <summary>
        /// Gets or sets the value for Name.
        /// </summary>
		[Display(Name = "Name", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),StringLengthVerifier(ErrorMessageResourceName="NotificationSet_Name", IsRequired=true, MaxValue=80),DataMember]
        public System.String Name
		{
            get { return PropertyMetadata.Name.GetValue(this); }
            set { PropertyMetadata.Name.SetValue(this, value); }
		}

		#endregion

		#region Description

		/// <summary>
        /// Gets or sets the value for Description.
        /// </summary>
		[Display(Name = "Description", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),StringLengthVerifier(ErrorMessageResourceName="NotificationSet_Description", IsRequired=false, MaxValue=1000),DataMember]
        public System.String Description
		{
            get { return PropertyMetadata.Description.GetValue(this); }
            set { PropertyMetadata.Description.SetValue(this, value); }
		}

		#endregion

		#region SendToAllReceiversWhereTrainingAreDue

		/// <summary>
        /// Gets or sets the value for SendToAllReceiversWhereTrainingAreDue.
        /// </summary>
		[Display(Name = "SendToAllReceiversWhereTrainingAreDue", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),RequiredValueVerifier(ErrorMessageResourceName="NotificationSet_SendToAllReceiversWhereTrainingAreDue"),DataMember]
        public System.Boolean SendToAllReceiversWhereTrainingAreDue
		{
            get { return PropertyMetadata.SendToAllReceiversWhereTrainingAreDue.GetValue(this); }
            set { PropertyMetadata.SendToAllReceiversWhereTrainingAreDue.SetValue(this, value); }
		}

		#endregion

		#region TBDHandlingMode

		/// <summary>
        /// Gets or sets the value for TBDHandlingMode.
        /// </summary>
		[Display(Name = "TBDHandlingMode", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),RequiredValueVerifier(ErrorMessageResourceName="NotificationSet_TBDHandlingMode"),DataMember]
        public System.Int32 TBDHandlingMode
		{
            get { return PropertyMetadata.TBDHandlingMode.GetValue(this); }
            set { PropertyMetadata.TBDHandlingMode.SetValue(this, value); }
		}

		#endregion

		#region SenderEmailAddress

		/// <summary>
        /// Gets or sets the value for SenderEmailAddress.
        /// </summary>
		[Display(Name = "SenderEmailAddress", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),StringLengthVerifier(ErrorMessageResourceName="NotificationSet_SenderEmailAddress", IsRequired=false, MaxValue=150),DataMember]
        public System.String SenderEmailAddress
		{
            get { return PropertyMetadata.SenderEmailAddress.GetValue(this); }
            set { PropertyMetadata.SenderEmailAddress.SetValue(this, value); }
		}

		#endregion

		#region SenderDisplayName

		/// <summary>
        /// Gets or sets the value for SenderDisplayName.
        /// </summary>
		[Display(Name = "SenderDisplayName", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),StringLengthVerifier(ErrorMessageResourceName="NotificationSet_SenderDisplayName", IsRequired=false, MaxValue=150),DataMember]
        public System.String SenderDisplayName
		{
            get { return PropertyMetadata.SenderDisplayName.GetValue(this); }
            set { PropertyMetadata.SenderDisplayName.SetValue(this, value); }
		}

		#endregion

		#region ToBeDoneDate

		/// <summary>
        /// Gets or sets the value for ToBeDoneDate.
        /// </summary>
		[Display(Name = "ToBeDoneDate", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),DataMember]
        public Nullable<System.DateTime> ToBeDoneDate
		{
            get { return PropertyMetadata.ToBeDoneDate.GetValue(this); }
            set { PropertyMetadata.ToBeDoneDate.SetValue(this, value); }
		}

		#endregion

		#region SendAsConfirmation

		/// <summary>
        /// Gets or sets the value for SendAsConfirmation.
        /// </summary>
		[Display(Name = "SendAsConfirmation", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),DataMember]
        public Nullable<System.Boolean> SendAsConfirmation
		{
            get { return PropertyMetadata.SendAsConfirmation.GetValue(this); }
            set { PropertyMetadata.SendAsConfirmation.SetValue(this, value); }
		}

		#endregion

		#region AttendanceTypeId

		/// <summary>
        /// Gets or sets the value for AttendanceTypeId.
        /// </summary>
		[Display(Name = "AttendanceTypeId", AutoGenerateField = false), Editable(true), Bindable(false),DataMember]
        public Nullable<System.Guid> AttendanceTypeId
		{
            get { return PropertyMetadata.AttendanceTypeId.GetValue(this); }
            set { PropertyMetadata.AttendanceTypeId.SetValue(this, value); }
		}

		#endregion

		#region TrainingDueFrom

		/// <summary>
        /// Gets or sets the value for TrainingDueFrom.
        /// </summary>
		[Display(Name = "TrainingDueFrom", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),DataMember]
        public Nullable<System.DateTime> TrainingDueFrom
		{
            get { return PropertyMetadata.TrainingDueFrom.GetValue(this); }
            set { PropertyMetadata.TrainingDueFrom.SetValue(this, value); }
		}

		#endregion

		#region TrainingDueTo

		/// <summary>
        /// Gets or sets the value for TrainingDueTo.
        /// </summary>
		[Display(Name = "TrainingDueTo", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),DataMember]
        public Nullable<System.DateTime> TrainingDueTo
		{
            get { return PropertyMetadata.TrainingDueTo.GetValue(this); }
            set { PropertyMetadata.TrainingDueTo.SetValue(this, value); }
		}

		#endregion

		#region TrainingDueByTBD

		/// <summary>
        /// Gets or sets the value for TrainingDueByTBD.
        /// </summary>
		[Display(Name = "TrainingDueByTBD", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),RequiredValueVerifier(ErrorMessageResourceName="NotificationSet_TrainingDueByTBD"),DataMember]
        public System.Boolean TrainingDueByTBD
		{
            get { return PropertyMetadata.TrainingDueByTBD.GetValue(this); }
            set { PropertyMetadata.TrainingDueByTBD.SetValue(this, value); }
		}

		#endregion

		#region CreatedBy

		/// <summary>
        /// Gets or sets the value for CreatedBy.
        /// </summary>
		[Display(Name = "CreatedBy", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),StringLengthVerifier(ErrorMessageResourceName="NotificationSet_CreatedBy", IsRequired=false, MaxValue=150),DataMember]
        public System.String CreatedBy
		{
            get { return PropertyMetadata.CreatedBy.GetValue(this); }
            set { PropertyMetadata.CreatedBy.SetValue(this, value); }
		}

		#endregion

		#region CreatedOn

		/// <summary>
        /// Gets or sets the value for CreatedOn.
        /// </summary>
		[Display(Name = "CreatedOn", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),DataMember]
        public Nullable<System.DateTime> CreatedOn
		{
            get { return PropertyMetadata.CreatedOn.GetValue(this); }
            set { PropertyMetadata.CreatedOn.SetValue(this, value); }
		}

		#endregion

		#region LastModifiedBy

		/// <summary>
        /// Gets or sets the value for LastModifiedBy.
        /// </summary>
		[Display(Name = "LastModifiedBy", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),StringLengthVerifier(ErrorMessageResourceName="NotificationSet_LastModifiedBy", IsRequired=false, MaxValue=150),DataMember]
        public System.String LastModifiedBy
		{
            get { return PropertyMetadata.LastModifiedBy.GetValue(this); }
            set { PropertyMetadata.LastModifiedBy.SetValue(this, value); }
		}

		#endregion

		#region LastModifiedOn

		/// <summary>
        /// Gets or sets the value for LastModifiedOn.
        /// </summary>
		[Display(Name = "LastModifiedOn", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),DataMember]
        public Nullable<System.DateTime> LastModifiedOn
		{
            get { return PropertyMetadata.LastModifiedOn.GetValue(this); }
            set { PropertyMetadata.LastModifiedOn.SetValue(this, value); }
		}

		#endregion

		#region CreatedByEmployee

		/// <summary>
        /// Gets or sets the value for CreatedByEmployee.
        /// </summary>
		[Display(Name = "CreatedByEmployee", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),StringLengthVerifier(ErrorMessageResourceName="NotificationSet_CreatedByEmployee", IsRequired=false, MaxValue=150),DataMember]
        public System.String CreatedByEmployee
		{
            get { return PropertyMetadata.CreatedByEmployee.GetValue(this); }
            set { PropertyMetadata.CreatedByEmployee.SetValue(this, value); }
		}

		#endregion

		#region LastModifiedByEmployee

		/// <summary>
        /// Gets or sets the value for LastModifiedByEmployee.
        /// </summary>
		[Display(Name = "LastModifiedByEmployee", AutoGenerateField = true), Editable(true), Bindable(true, BindingDirection.TwoWay),StringLengthVerifier(ErrorMessageResourceName="NotificationSet_LastModifiedByEmployee", IsRequired=false, MaxValue=150),DataMember]
        public System.String LastModifiedByEmployee
		{
            get { return PropertyMetadata.LastModifiedByEmployee.GetValue(this); }
            set { PropertyMetadata.LastModifiedByEmployee.SetValue(this, value); }
		}

		#endregion

		#region AttendanceType (umc)

        /// <summary>
        /// Gets or sets the related AttendanceType entity.
        /// </summary>
		[Display(Name = "AttendanceType", AutoGenerateField = false), Bindable(false),DataMember]
        public BaseCodeTable AttendanceType
        {
            get { return PropertyMetadata.AttendanceType.GetValue(this); }
            set { PropertyMetadata.AttendanceType.SetValue(this, value); }
        }
		#endregion

		#region Runs (lm)

        /// <summary>
        /// Gets the Runs, i.e. the list of related NotificationRun entities.
        /// </summary>
		[Display(Name = "Runs", AutoGenerateField = false), Bindable(false),DataMember]
        public RelatedEntityList<NotificationRun> Runs
        {
            get { return PropertyMetadata.Runs.GetValue(this); }
        }
		#endregion

		#region RelNotificationSetParty (lm)

        /// <summary>
        /// Gets the RelNotificationSetParty, i.e. the list of related RelNotificationSetParty entities.
        /// </summary>
		[Display(Name = "RelNotificationSetParty", AutoGenerateField = false), Bindable(false),DataMember]
        public RelatedEntityList<RelNotificationSetParty> RelNotificationSetParty
        {
            get { return PropertyMetadata.RelNotificationSetParty.GetValue(this); }
        }
		#endregion

		#region RelNotificationSetTrainingVersion (lm)

        /// <summary>
        /// Gets the RelNotificationSetTrainingVersion, i.e. the list of related RelNotificationSetTrainingVersion entities.
        /// </summary>
		[Display(Name = "RelNotificationSetTrainingVersion", AutoGenerateField = false), Bindable(false),DataMember]
        public RelatedEntityList<RelNotificationSetTrainingVersion> RelNotificationSetTrainingVersion
        {
            get { return PropertyMetadata.RelNotificationSetTrainingVersion.GetValue(this); }
        }
		#endregion
        #endregion

		#region PropertyMetadata

		/// <summary>
		/// The PropertyMetadata nested class contains a <see cref="DataEntityProperty{T}" /> or <see cref="NavigationProperty"/>
 		/// instance for each persistent property or navigation property on the the NotificationSet entity.  
		/// </summary>
		public class PropertyMetadata
	    {
			/// <summary>The Metadata object for the InternalId property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Guid> InternalId = new DataEntityProperty<NotificationSet, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the RowVersion property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Int32> RowVersion = new DataEntityProperty<NotificationSet, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement, false, null, true);
    		/// <summary>The Metadata object for the Status property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Int32> Status = new DataEntityProperty<NotificationSet, System.Int32>("Status", false, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the Name property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.String> Name = new DataEntityProperty<NotificationSet, System.String>("Name", false, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the Description property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.String> Description = new DataEntityProperty<NotificationSet, System.String>("Description", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the SendToAllReceiversWhereTrainingAreDue property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Boolean> SendToAllReceiversWhereTrainingAreDue = new DataEntityProperty<NotificationSet, System.Boolean>("SendToAllReceiversWhereTrainingAreDue", false, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the TBDHandlingMode property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Int32> TBDHandlingMode = new DataEntityProperty<NotificationSet, System.Int32>("TBDHandlingMode", false, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the SenderEmailAddress property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.String> SenderEmailAddress = new DataEntityProperty<NotificationSet, System.String>("SenderEmailAddress", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the SenderDisplayName property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.String> SenderDisplayName = new DataEntityProperty<NotificationSet, System.String>("SenderDisplayName", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the ToBeDoneDate property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Nullable<System.DateTime>> ToBeDoneDate = new DataEntityProperty<NotificationSet, System.Nullable<System.DateTime>>("ToBeDoneDate", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the SendAsConfirmation property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Nullable<System.Boolean>> SendAsConfirmation = new DataEntityProperty<NotificationSet, System.Nullable<System.Boolean>>("SendAsConfirmation", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the AttendanceTypeId property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Nullable<System.Guid>> AttendanceTypeId = new DataEntityProperty<NotificationSet, System.Nullable<System.Guid>>("AttendanceTypeId", true, false, ConcurrencyStrategy.None, false, "AttendanceType", true);
    		/// <summary>The Metadata object for the TrainingDueFrom property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Nullable<System.DateTime>> TrainingDueFrom = new DataEntityProperty<NotificationSet, System.Nullable<System.DateTime>>("TrainingDueFrom", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the TrainingDueTo property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Nullable<System.DateTime>> TrainingDueTo = new DataEntityProperty<NotificationSet, System.Nullable<System.DateTime>>("TrainingDueTo", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the TrainingDueByTBD property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Boolean> TrainingDueByTBD = new DataEntityProperty<NotificationSet, System.Boolean>("TrainingDueByTBD", false, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the CreatedBy property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.String> CreatedBy = new DataEntityProperty<NotificationSet, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the CreatedOn property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Nullable<System.DateTime>> CreatedOn = new DataEntityProperty<NotificationSet, System.Nullable<System.DateTime>>("CreatedOn", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the LastModifiedBy property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.String> LastModifiedBy = new DataEntityProperty<NotificationSet, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the LastModifiedOn property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.Nullable<System.DateTime>> LastModifiedOn = new DataEntityProperty<NotificationSet, System.Nullable<System.DateTime>>("LastModifiedOn", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the CreatedByEmployee property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.String> CreatedByEmployee = new DataEntityProperty<NotificationSet, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);
    		/// <summary>The Metadata object for the LastModifiedByEmployee property.</summary>
			public static readonly DataEntityProperty<NotificationSet, System.String> LastModifiedByEmployee = new DataEntityProperty<NotificationSet, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None, false, null, true);

			/// <summary>The Metadata object for the AttendanceType navigation property.</summary>
			public static readonly NavigationScalarEntityProperty<NotificationSet, BaseCodeTable> AttendanceType = new NavigationScalarEntityProperty<NotificationSet, BaseCodeTable>("AttendanceType", true, "FK_NotificationSet_AttendanceType", QueryDirection.ToRole2, true);
			/// <summary>The Metadata object for the Runs navigation property.</summary>
			public static readonly NavigationListEntityProperty<NotificationSet, NotificationRun> Runs = new NavigationListEntityProperty<NotificationSet, NotificationRun>("Runs", true, "NotificationSet_NotificationRun", QueryDirection.ToRole1, false, true);
			/// <summary>The Metadata object for the RelNotificationSetParty navigation property.</summary>
			public static readonly NavigationListEntityProperty<NotificationSet, RelNotificationSetParty> RelNotificationSetParty = new NavigationListEntityProperty<NotificationSet, RelNotificationSetParty>("RelNotificationSetParty", true, "NotificationSet_RelNotificationSetParty", QueryDirection.ToRole1, false, true);
			/// <summary>The Metadata object for the RelNotificationSetTrainingVersion navigation property.</summary>
			public static readonly NavigationListEntityProperty<NotificationSet, RelNotificationSetTrainingVersion> RelNotificationSetTrainingVersion = new NavigationListEntityProperty<NotificationSet, RelNotificationSetTrainingVersion>("RelNotificationSetTrainingVersion", true, "NotificationSet_RelNotificationSetTrainingVersion", QueryDirection.ToRole1, false, true);
        }
		#endregion

        /// <summary>
        /// The EntityPropertyNames class provides an accessor to the names of all properties for the
        /// NotificationSet class.  It uses the constants defined in the base class as well as the new
        /// constants defined here.
        /// </summary>
		public new class EntityPropertyNames : Entity.EntityPropertyNames
		{
			/// <summary>The property name constant for the InternalId property.</summary>
			public const string InternalId = "InternalId";
			/// <summary>The property name constant for the RowVersion property.</summary>
			public const string RowVersion = "RowVersion";
			/// <summary>The property name constant for the Status property.</summary>
			public const string Status = "Status";
			/// <summary>The property name constant for the Name property.</summary>
			public const string Name = "Name";
			/// <summary>The property name constant for the Description property.</summary>
			public const string Description = "Description";
			/// <summary>The property name constant for the SendToAllReceiversWhereTrainingAreDue property.</summary>
			public const string SendToAllReceiversWhereTrainingAreDue = "SendToAllReceiversWhereTrainingAreDue";
			/// <summary>The property name constant for the TBDHandlingMode property.</summary>
			public const string TBDHandlingMode = "TBDHandlingMode";
			/// <summary>The property name constant for the SenderEmailAddress property.</summary>
			public const string SenderEmailAddress = "SenderEmailAddress";
			/// <summary>The property name constant for the SenderDisplayName property.</summary>
			public const string SenderDisplayName = "SenderDisplayName";
			/// <summary>The property name constant for the ToBeDoneDate property.</summary>
			public const string ToBeDoneDate = "ToBeDoneDate";
			/// <summary>The property name constant for the SendAsConfirmation property.</summary>
			public const string SendAsConfirmation = "SendAsConfirmation";
			/// <summary>The property name constant for the AttendanceTypeId property.</summary>
			public const string AttendanceTypeId = "AttendanceTypeId";
			/// <summary>The property name constant for the TrainingDueFrom property.</summary>
			public const string TrainingDueFrom = "TrainingDueFrom";
			/// <summary>The property name constant for the TrainingDueTo property.</summary>
			public const string TrainingDueTo = "TrainingDueTo";
			/// <summary>The property name constant for the TrainingDueByTBD property.</summary>
			public const string TrainingDueByTBD = "TrainingDueByTBD";
			/// <summary>The property name constant for the CreatedBy property.</summary>
			public const string CreatedBy = "CreatedBy";
			/// <summary>The property name constant for the CreatedOn property.</summary>
			public const string CreatedOn = "CreatedOn";
			/// <summary>The property name constant for the LastModifiedBy property.</summary>
			public const string LastModifiedBy = "LastModifiedBy";
			/// <summary>The property name constant for the LastModifiedOn property.</summary>
			public const string LastModifiedOn = "LastModifiedOn";
			/// <summary>The property name constant for the CreatedByEmployee property.</summary>
			public const string CreatedByEmployee = "CreatedByEmployee";
			/// <summary>The property name constant for the LastModifiedByEmployee property.</summary>
			public const string LastModifiedByEmployee = "LastModifiedByEmployee";

		/// <summary>The property name constant for the AttendanceType navigation property.</summary>
			public const string AttendanceType = "AttendanceType";
			/// <summary>The property name constant for the Runs navigation property.</summary>
			public const string Runs = "Runs";
			/// <summary>The property name constant for the RelNotificationSetParty navigation property.</summary>
			public const string RelNotificationSetParty = "RelNotificationSetParty";
			/// <summary>The property name constant for the RelNotificationSetTrainingVersion navigation property.</summary>
			public const string RelNotificationSetTrainingVersion = "RelNotificationSetTrainingVersion";
		}


		#region Utility Methods and Properties

		/// <summary>
		///  Creates a new NotificationSet and adds it to the given EntityManager.
		/// </summary>
		public static NotificationSet Create(EntityManager manager, bool calculateReceiversBasedOnDueTraining)
		{
			// Builds the entity through the manager and then attaches it with AddToManager, so the
			// returned object is tracked and will be part of the next save.
			var obj = manager.CreateEntity<NotificationSet>();
			// The key is generated on the client, so the entity has its final InternalId before it
			// is saved and relation entities can point at it straight away.
			obj.InternalId = Guid.NewGuid();
			// Mode LeaveAsDefined is stored as an int; AddLogDetail treats
			// NotificationTBDHandlingMode.Undefined as the value to leave out of the audit log,
			// and BeforeSave only checks ToBeDoneDate for the AlwaysOverride and
			// UpdateUndefinedOnly modes.
			obj.TBDHandlingMode = (int)NotificationTBDHandlingMode.LeaveAsDefined;
			obj.SendToAllReceiversWhereTrainingAreDue = calculateReceiversBasedOnDueTraining;
			// Status Active is the starting state; GetNotificationSets and the AfterGet filters only
			// exclude rows whose Status equals EntityStatus.Deleted.
			obj.Status = (int)EntityStatus.Active;

			obj.EntityAspect.AddToManager();
			return obj;
		}

        /// <summary>
        /// Gets the NotificationSet entities where Status is not 'Deleted'.
		/// </summary>
        public static IList<NotificationSet> GetNotificationSets(DomainModelEntityManager entMgr)
        {
            // Soft-deleted rows remain in the table with Status set to Deleted, so every list
            // query has to filter them out itself.
            IEntityQuery<NotificationSet> notificationsQuery = 
                entMgr.NotificationSet
                    .Where(ent => ent.Status != (int)EntityStatus.Deleted);

            // ToList runs the query at once, so the caller gets a snapshot and not a deferred
            // query against the manager.
            List<NotificationSet> notifications = notificationsQuery.ToList();
            return notifications;
        }
        #endregion


        /// <summary>
        /// Exposes the int mode as a double for bindings that work with floating values. The setter
        /// uses Convert.ToInt32, which rounds to the nearest even number on a tie: 1.5 becomes 2
        /// and 2.5 becomes 2.
        /// </summary>
        public double TBDHandlingModeDouble {
            get { return Convert.ToDouble(TBDHandlingMode); }
            set { TBDHandlingMode = Convert.ToInt32(value); }
        }


        #region DisplayInPortal
        /// <summary>
        /// Stored as a nullable flag; null reads as false, and the setter always writes a non-null
        /// value, so once this has been set the column is never null again.
        /// </summary>
        public bool DisplayInPortal {
            get {
                if (SendAsConfirmation == null) return false;
                return (bool)SendAsConfirmation;
            }
            set { SendAsConfirmation = value; }
        }
        #endregion

        #region TrainingDueTimeRange
        public TimeRange TrainingDueTimeRange {
            get {
                // The due window comes straight from the two nullable dates; BeforeSave uses
                // TimeRange.HasDateRange to test whether a range exists, so either bound may be
                // null here.
                return TimeRange.GetDateRange(this.TrainingDueFrom, this.TrainingDueTo);
            }
        }
        #endregion

        public override string ToString() {
            // Gives the type name and key, for example "NotificationSet: <guid>", for trace output
            // and debugging.
            string str = string.Format("{0}: {1}", this.GetType().Name, this.InternalId.ToString());
            return str;
        }


        /// <summary>
        /// This is a soft delete. The party links, training-version links and runs are removed
        /// first, then only Status is changed, so the row itself stays in place. On save it will
        /// show up as Modified, and OnLogAction relies on exactly that.
        /// </summary>
        protected override void Delete()
        {
            DeleteRelatedEntities(this.RelNotificationSetParty);
            DeleteRelatedEntities(this.RelNotificationSetTrainingVersion);
            DeleteRelatedEntities(this.Runs);
            // Must be the last step, because the AfterGet filters hide inactive children. Once
            // Status is Deleted, OnLogAction records a Deleted audit entry instead of an edit.
            this.Status = (int)BaseEntity.EntityStatus.Deleted;
        }

        public override EntityStatus GetEntityStatus() {
            // Casts the raw int directly. A value with no matching EntityStatus member still casts
            // without error and simply matches none of the named checks.
            EntityStatus status = (EntityStatus)this.Status;
            return status;
        }

        /// <summary>
        /// Runs validation just before the entity is persisted. Throwing a ValidationException here
        /// stops the save of this entity.
        /// </summary>
        protected override void BeforeSave() {
            Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));

            // Detached or Unchanged entities have nothing to write, so validation is skipped for
            // them.
            if (EntityAspect.EntityState == EntityState.Detached || EntityAspect.EntityState == EntityState.Unchanged) return;


            NotificationTBDHandlingMode currentMode = (NotificationTBDHandlingMode)this.TBDHandlingMode;
            // In both override modes a to-be-done date is written to the receivers. That is only
            // allowed when due training is not itself selected by TBD, and the date must be set.
            if (currentMode == NotificationTBDHandlingMode.AlwaysOverride || currentMode == NotificationTBDHandlingMode.UpdateUndefinedOnly) {
                if (this.TrainingDueByTBD) {
                    throw new DordaDor.SkillCon.ValidationException(DomainModel.Resources.ErrorMessages.SE_OverridingTBDIsNotAllowed);
                }
                if (!this.ToBeDoneDate.HasValue) {
                    throw new DordaDor.SkillCon.ValidationException(DomainModel.Resources.ErrorMessages.SE_ToBeDoneDateCannotBeEmpty);
                }
            }

            // The computed range is not used afterwards; all this block does is build the range
            // whenever both checks pass.
            if (TimeRange.HasDateRange(this.TrainingDueFrom, this.TrainingDueTo)) {
                TimeRange dueTimeRange = TimeRange.GetDateRange(this.TrainingDueFrom, this.TrainingDueTo);
            }
        }

        /// <summary>
        /// Assignes the specified receiver indirectively via a RelNotificationSetParty entity.
        /// </summary>
        public RelNotificationSetParty AssignReceiver(EntityManager manager, Party receiver) {
            // Party.Equals compares entity instances, so the same receiver is not linked twice
            // inside this manager. A repeated call returns the existing link and does not create a
            // new one.
            IEnumerable<RelNotificationSetParty> existing = RelNotificationSetParty.Where(p => p.Party.Equals(receiver));
            RelNotificationSetParty rel = existing.FirstOrDefault();
            if(rel == null) {
                rel  = DomainModel.RelNotificationSetParty.Create(manager, this, receiver);
            }

            return rel;
        }

        /// <summary>
        /// Each item goes through the single-receiver overload, so duplicates in the list or
        /// parties that are already linked add no extra rows. An empty list does nothing, and a
        /// null list throws.
        /// </summary>
        public void AssignReceiver(EntityManager manager, IList<Party> receivers) {
            foreach(Party receiver in receivers) {
                AssignReceiver(manager, receiver);
            }
        }

        public void AssignReceiver(EntityManager manager,  IList<Employee> receivers) {
            foreach(Employee receiver in receivers) {
                // Employees are linked through their organisation person. An employee who has no
                // such person passes that value on to the single-receiver overload.
                AssignReceiver(manager, receiver.AsOrganisationPerson);
            }
        }

        public void RemoveReceiver(EntityManager manager, Party receiver) {
            // Matches on InternalId, not on instance equality as AssignReceiver does, so a Party
            // loaded in a different manager is still found. Only the first matching link is
            // deleted.
            IEnumerable<RelNotificationSetParty> existing = RelNotificationSetParty.Where(p => p.Party.InternalId.Equals(receiver.InternalId));
            RelNotificationSetParty rel = existing.FirstOrDefault();
            if(rel != null) {
                // Deletes the link entity outright; the party itself stays untouched.
                rel.EntityAspect.Delete();
            }
        }

        public IList<Party> Receivers 
        {            
            get { 
                // The list is already filtered to active links by AfterGetRelNotificationSetParty.
                // The check on NotificationSet.Equals(this) also drops links that now point to
                // another set.
                IEnumerable<Party> parties = RelNotificationSetParty.Where(et => et.NotificationSet.Equals(this)).Select(et => et.Party);
                // Read-only snapshot, so adding to it does not create links. Use AssignReceiver
                // and RemoveReceiver for that.
                return parties.ToList().AsReadOnly();
            }
            }


        /// <summary>
        /// Assignes the specified trainingVersion indirectively via a RelNotificationSetTrainingVersion entity.
        /// </summary>
        public RelNotificationSetTrainingVersion AssignTrainingVersion(EntityManager manager, TrainingVersion trainingVersion) {
            // Same de-duplication rule as AssignReceiver: instance equality on the
            // TrainingVersion, and an existing link is returned unchanged.
            IEnumerable<RelNotificationSetTrainingVersion> existing = this.RelNotificationSetTrainingVersion.Where(et => et.TrainingVersion.Equals(trainingVersion));
            RelNotificationSetTrainingVersion rel = existing.FirstOrDefault();
            if(rel == null) {
                rel = DomainModel.RelNotificationSetTrainingVersion.Create(manager, this, trainingVersion);
            }
            return rel;
        }

        public void AssignTrainingVersion(EntityManager manager, IList<TrainingVersion> trainingVersions) {
            foreach(TrainingVersion trainingVersion in trainingVersions) {
                AssignTrainingVersion(manager, trainingVersion);
            }
        }

        public void RemoveTrainingVersion(EntityManager manager, TrainingVersion trainingVersion) {
            // Matches by InternalId, so a TrainingVersion instance from another manager still
            // removes the link.
            IEnumerable<RelNotificationSetTrainingVersion> existing = this.RelNotificationSetTrainingVersion.Where(et => et.TrainingVersion.InternalId.Equals(trainingVersion.InternalId));
            RelNotificationSetTrainingVersion rel = existing.FirstOrDefault();
            if(rel != null) {
                rel.EntityAspect.Delete();
            }
        }

        public IList<TrainingVersion> TrainingVersions {
            get {
                // Unlike Receivers, this returns a plain mutable List. Changing it has no effect
                // on the stored links.
                IEnumerable<TrainingVersion> trainingVersions = RelNotificationSetTrainingVersion.Where(et => et.NotificationSet.Equals(this)).Select(et => et.TrainingVersion);
                List<TrainingVersion> results = trainingVersions.ToList();
                return results;
            }
        }


        /// <summary>
        /// Returns precalculated due-training rows for this set, limited to its linked training
        /// versions. calculatedDate reports when the cached data was produced. This method needs an
        /// attached entity, because the manager comes from EntityAspect.
        /// </summary>
        public IList<dwDueTraining> ReceiversActualTrainingDataPreCalculated(out DateTime calculatedDate) {
            DomainModelEntityManager manager = (DomainModelEntityManager)EntityAspect.EntityManager;
            TimeRange dueTimeRange = this.TrainingDueTimeRange;
            List<dwDueTraining> results = new List<dwDueTraining>();

            // TrainingDueByTBD decides whether the catalogue treats training as due by its
            // to-be-done date.
            DataCatalogue dataCatalogue = new DataCatalogue(manager, this.TrainingDueByTBD);

            // In send-to-all mode, receivers are not taken from the linked parties. Everyone who
            // has due training for the linked trainings counts.
            if(this.SendToAllReceiversWhereTrainingAreDue) {
                // Maps versions to their trainings for the query. A training can then return rows
                // for other versions of it, which is why the next filter narrows the results back
                // to the linked versions.
                List<Training> mandatoryTrainings = TrainingVersions.Select(tv => tv.Training).ToList();

                IList<dwDueTraining> combiResults = dataCatalogue.GetDueTrainingCombineANDPreCached(null, null, null, null, null, null, mandatoryTrainings, dueTimeRange, out calculatedDate);

                // Keeps only rows whose TrainingVersionId is linked to this set. TrainingVersions
                // is rebuilt for each row, so the cost grows with rows times links.
                results = combiResults
                    .Where(due => null != TrainingVersions.FirstOrDefault(tv => tv.InternalId.Equals(due.TrainingVersionId)))
                    .ToList();

                return results;
            }

            // Only Person receivers can have training data; any other Party type is left out. With
            // no person receivers, the list passed to the catalogue is empty.
            List<Person> persons = Receivers.Where(e => e is Person).ToList().Cast<Person>().ToList();

            // In this branch no training filter is passed. Narrowing to this set's versions
            // happens only in the Where that follows.
            IList<dwDueTraining> tmpResults = dataCatalogue.GetDueTrainingCombineANDPreCached(null, null, persons, null, null, null, null, dueTimeRange, out calculatedDate);

            results = tmpResults
                .Where(due => null != TrainingVersions.FirstOrDefault(tv => tv.InternalId.Equals(due.TrainingVersionId)))
                .ToList();

            return results;
        }


        /// <summary>
        /// The single-employee form of the query above. It always filters by person, even when
        /// SendToAllReceiversWhereTrainingAreDue is set. A null entity or a missing organisation
        /// person yields an empty list and no query is run.
        /// </summary>
        public IList<dwDueTraining> ReceiversActualTrainingDataPreCalculated(Employee employee) {
            List<dwDueTraining> results = new List<dwDueTraining>();
            if(IsNullEntity(employee)) return results;

            Person person = employee.AsOrganisationPerson;
            if(IsNullEntity(person)) return results;

            DomainModelEntityManager manager = (DomainModelEntityManager)EntityAspect.EntityManager;

            List<Person> persons = new List<Person>(new Person[] { person });

            // Required by the out parameter of the catalogue call. This overload does not pass the
            // value on.
            DateTime calculatedDate;
            TimeRange dueTimeRange = this.TrainingDueTimeRange;
            DataCatalogue dataCatalogue = new DataCatalogue(manager, this.TrainingDueByTBD);

            IList<dwDueTraining> tmpResults = dataCatalogue.GetDueTrainingCombineANDPreCached(null, null, persons, null, null, null, null, dueTimeRange, out calculatedDate);

            results = tmpResults
                .Where(due => null != TrainingVersions.FirstOrDefault(tv => tv.InternalId.Equals(due.TrainingVersionId)))
                .ToList();

            return results;
        }

        #region GetRelevantReceiversPreCalculated
        /// <summary>
        /// Turns due-training rows into distinct receiver parties. Rows without a PersonId are
        /// dropped, and so are ids that do not resolve in the given manager.
        /// </summary>
        public IList<Party> GetRelevantReceiversPreCalculated(DomainModelEntityManager manager, out DateTime calculatedDate) {
            IList<dwDueTraining> results = ReceiversActualTrainingDataPreCalculated(out calculatedDate);

            var newResults = from r in results
                             where r.PersonId != null
                             select r.PersonId.Value;

            // Distinct runs before resolution, so each person is looked up only once; for example,
            // five rows for two persons lead to two lookups.
            IList<Party> parties = newResults.Distinct().ToList().Select(rg => BaseEntity.ResolveEntityByGuid<Party>(rg, manager))
                .Where(pt => pt != null)
                .ToList();

            return parties;
        }
        #endregion

        #region ClearReceivers
        public void ClearReceivers() {
            // Works on a copy, because deleting a link while enumerating the live related list
            // would change that list during the loop.
            IEnumerable<RelNotificationSetParty> existing = this.RelNotificationSetParty.Where(et => et.NotificationSet.Equals(this));
            List<RelNotificationSetParty> existingCopied = existing.ToList();

            foreach(RelNotificationSetParty rel in existingCopied) {
                rel.EntityAspect.Delete();
            }
        }
        #endregion

        #region GetAvailableTemplateDefinitions
        /// <summary>
        /// Returns the non-deleted templates of the per-attendant template type, compared against a
        /// fixed GUID. The set has to be attached to a DomainModelEntityManager.
        /// </summary>
        public IList<TemplateDefinition> GetAvailableTemplateDefinitions() {
            DomainModelEntityManager manager = (DomainModelEntityManager)this.EntityAspect.EntityManager;

            IEntityQuery<TemplateDefinition> query = manager.TemplateDefinitions
                .Where(templ => templ.Status != (int)EntityStatus.Deleted)
                .Where(templ => templ.TemplateType.InternalId == GUIDsSetupForDefaultValues.TemplateTypePerAttendantGUID);


            return query.ToList();
        }
        #endregion

        #region AfterGets
        [AfterGet("RelNotificationSetTrainingVersion")]
        public void AfterGetRelNotificationSetTrainingVersion(NavigationEntityPropertyGetInterceptorArgs<NotificationSet, RelatedEntityList<RelNotificationSetTrainingVersion>> args) {
            if(args != null && args.Value != null) {
                // Replaces the navigation list with only active links, so soft-deleted relation
                // rows never show up through this property or through anything built on it.
                var filtered = args.Value.Where(BaseEntity.IsActive).ToList();

                var originalPropertyRelationship = args.Value.ListReference;
                // The new list is built on the original ListReference, so it stays tied to the
                // same relationship.
                RelatedEntityList<RelNotificationSetTrainingVersion> newPropertyRelationship = new RelatedEntityList<RelNotificationSetTrainingVersion>(filtered, originalPropertyRelationship);
                args.Value = newPropertyRelationship;
            }
        }

        [AfterGet("RelNotificationSetParty")]
        public void AfterGetRelNotificationSetParty(NavigationEntityPropertyGetInterceptorArgs<NotificationSet, RelatedEntityList<RelNotificationSetParty>> args) {
            if(args != null && args.Value != null) {
                var filtered = args.Value.Where(BaseEntity.IsActive).ToList();

                var originalPropertyRelationship = args.Value.ListReference;
                RelatedEntityList<RelNotificationSetParty> newPropertyRelationship = new RelatedEntityList<RelNotificationSetParty>(filtered, originalPropertyRelationship);
                args.Value = newPropertyRelationship;
            }
        }

        [AfterGet("Runs")]
        public void AfterGetRuns(NavigationEntityPropertyGetInterceptorArgs<NotificationSet, RelatedEntityList<NotificationRun>> args) {
            if(args != null && args.Value != null) {
                var filtered = args.Value.Where(BaseEntity.IsActive).ToList();

                var originalPropertyRelationship = args.Value.ListReference;
                RelatedEntityList<NotificationRun> newPropertyRelationship = new RelatedEntityList<NotificationRun>(filtered, originalPropertyRelationship);
                args.Value = newPropertyRelationship;
            }
        }
        #endregion


        /// <summary>
        /// Picks the audit entry from the entity state. Deletion is expected as a soft delete, that
        /// is Modified with Status set to Deleted, and a real Deleted state throws
        /// NotSupportedException.
        /// </summary>
        protected override void OnLogAction(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp) {
            EntityState myEntityState = this.EntityAspect.EntityState;
            switch(myEntityState) {
                case EntityState.Added:
                    OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.Notification);
                    break;
                case EntityState.Deleted:
                throw new NotSupportedException();
                case EntityState.Modified:
                    if(this.GetEntityStatus() == EntityStatus.Deleted) {
                        OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.Notification);
                    } else {
                        OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Notification, null);
                    }
                    break;
                default:
                    break;
            }
        }

        protected override void OnLogDataAdded(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory) {
            Type me = this.GetType();
            // An empty category falls back to the type name, for example "NotificationSet".
            actionCategory = string.IsNullOrEmpty(actionCategory) ? me.Name : actionCategory;

            string actionDetail = AuditActionID.Created;

            AuditTrailLogger logger = new AuditTrailLogger(em);
            // The details are added by AddLogDetail as name/value pairs with no old value, so a
            // creation entry lists the starting values.
            auAction action = logger.LogAction(actionCategory, actionDetail, this, this, null, user.Name, dateTimeStamp);

            AddLogDetail(em, action);
        }

        protected override auAction OnLogDataEdited(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct) {
            string actionDetail = AuditActionID.DataEdited;
            // The base class builds the property-change details. This override then turns the
            // stored TBDHandlingMode ints into enum names to make them readable.
            auAct = base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAct);
            if(auAct != null) {
                auActionDetail myAuActDetail = auAct.ActionDetail.FirstOrDefault(ad => NotificationSet.PathFor(ns => ns.TBDHandlingMode).Equals(ad.PropertyName));
                if(myAuActDetail != null) {
                    // Undefined stands in when a value is missing, so a missing value is logged as
                    // "Undefined".
                    int oldMode = (int)NotificationTBDHandlingMode.Undefined;
                    int newMode = (int)NotificationTBDHandlingMode.Undefined;

                    if(!string.IsNullOrEmpty(myAuActDetail.OldValue)) {
                        // Throws FormatException if the logged value is not an integer string.
                        oldMode = Convert.ToInt32(myAuActDetail.OldValue);
                    }
                    if(!string.IsNullOrEmpty(myAuActDetail.NewValue)) {
                        newMode = Convert.ToInt32(myAuActDetail.NewValue);
                    }
                    myAuActDetail.OldValue = ((NotificationTBDHandlingMode)oldMode).ToString();
                    myAuActDetail.NewValue = ((NotificationTBDHandlingMode)newMode).ToString();
                }
            }

            return auAct;
        }




        /// <summary>
        /// Reached through OnLogAction when a soft-deleted set is saved. It logs the same snapshot
        /// of details that a creation does.
        /// </summary>
        protected override void OnLogDataDeleted(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory) {
            Type me = this.GetType();
            actionCategory = string.IsNullOrEmpty(actionCategory) ? me.Name : actionCategory;

            string actionDetail = AuditActionID.Deleted;

            AuditTrailLogger logger = new AuditTrailLogger(em);
            auAction action = logger.LogAction(actionCategory, actionDetail, this, this, null, user.Name, dateTimeStamp);

            AddLogDetail(em, action);
        }


        /// <summary>
        /// Records only values that are set. Empty strings, a null or empty-date ToBeDoneDate, and
        /// the Undefined mode are left out. SendToAllReceiversWhereTrainingAreDue is a non-nullable
        /// bool and is always recorded.
        /// </summary>
        private void AddLogDetail(DomainModelAuditTrail.DomainModelAuditTrailEntityManager em, auAction auAct) {
            if(!string.IsNullOrEmpty(this.Name)) {
                auAct.AddDetail(em, NotificationSet.PathFor(ns => ns.Name), null, this.Name);
            }
            if(!string.IsNullOrEmpty(this.Description)) {
                auAct.AddDetail(em, NotificationSet.PathFor(ns => ns.Description), null, this.Description);
            }
            if(NotificationTBDHandlingMode.Undefined != ((NotificationTBDHandlingMode)this.TBDHandlingMode)) {
                auAct.AddDetail(em, NotificationSet.PathFor(ns => ns.TBDHandlingMode), null, ((NotificationTBDHandlingMode)this.TBDHandlingMode).ToString());
            }
            if (!string.IsNullOrEmpty(this.SenderDisplayName))
            {
                auAct.AddDetail(em, NotificationSet.PathFor(ns => ns.SenderDisplayName), null, this.SenderDisplayName);
            }
            if (!string.IsNullOrEmpty(this.SenderEmailAddress))
            {
                auAct.AddDetail(em, NotificationSet.PathFor(ns => ns.SenderEmailAddress), null, this.SenderEmailAddress);
            }
            if(this.ToBeDoneDate != null) {
                // A date that Defines.IsEmptyDate treats as empty is not logged, just like a null
                // one.
                if(!(DordaDor.Core.Defines.IsEmptyDate(this.ToBeDoneDate.Value))) {
                    auAct.AddDetail(em, NotificationSet.PathFor(ns => ns.ToBeDoneDate), null, this.ToBeDoneDate.Value);
                }
            }
            auAct.AddDetail(em, NotificationSet.PathFor(ns => ns.SendToAllReceiversWhereTrainingAreDue), null, this.SendToAllReceiversWhereTrainingAreDue);
        }
    }
}
