using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using DomainModel.Validation;
using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Filtering;
using IdeaBlade.Validation;
using IdeaBlade.Core;

using DomainModel.MessageProcessing;
using DomainModel.MessageTypes;

using DomainModel.Security;
using DordaDor.Core;
using DordaDor.Core.DomainEntity;
using DordaDor.ThirdParty.IdeaBlade;
using DordaDor.Core.Permission;
using DordaDor.Security;
using DomainModelAuditTrail;
using DomainModelControlledDocuments;
using DomainModelControlledDocuments.Management;
using DordaDor.Core.MessageTrigger;
using DordaDor.SkillCon;
using S=DordaDor.SkillCon;
using S1=DomainModel.Security;
using DomainModelControlledDocuments.MessageTypes;

namespace DomainModel 
{
	[DefaultEntitySetName("DataModelSkillConContext.TrainingVersions")]
	[DataContract(IsReference = true)]
	[DataSourceKeyName("DataModelSkillConContext")]
	public class TrainingVersion : BaseEntity, IPermissable,IVersioning
	{
        #region Path

		/// <summary>
        /// Gets an metadata path string for the specified property.
        /// </summary>
        /// <param name="expr">An expression defined as an property on the associated type.</param>
        /// <returns>A metadata path string.</returns>
		public static string PathFor(Expression<Func<TrainingVersion, Object>> expr)
		{
			return PropertyPath.For(expr);
		}

        #endregion
        	
        #region PropertyMetadata

		/// <summary>
		/// This  class provides typed meta-data about the properties on a entity.
		/// </summary>
		public new class PropertyMetadata
		{
			#region Fields

			  /// <summary>
 			/// Gets the metadata for the  InternalId property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.Guid> InternalId =
			   new DataEntityProperty<TrainingVersion, System.Guid>("InternalId", false, true, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  TrainingId property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.Guid> TrainingId =
			   new DataEntityProperty<TrainingVersion, System.Guid>("TrainingId", false, false, ConcurrencyStrategy.None,false		, "Training");
			  /// <summary>
 			/// Gets the metadata for the  Version property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> Version =
			   new DataEntityProperty<TrainingVersion, System.String>("Version", false, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  Title property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> Title =
			   new DataEntityProperty<TrainingVersion, System.String>("Title", false, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  EffectiveFrom property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, DateTime> EffectiveFrom =
			   new DataEntityProperty<TrainingVersion, DateTime>("EffectiveFrom", false, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  EffectiveTo property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, DateTime> EffectiveTo =
			   new DataEntityProperty<TrainingVersion, DateTime>("EffectiveTo", false, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  IsMandatoryTraining property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.Boolean> IsMandatoryTraining =
			   new DataEntityProperty<TrainingVersion, System.Boolean>("IsMandatoryTraining", false, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  CanBeAchievedBySupervisor property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.Boolean> CanBeAchievedBySupervisor =
			   new DataEntityProperty<TrainingVersion, System.Boolean>("CanBeAchievedBySupervisor", false, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  IntegratedSynonym property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> IntegratedSynonym =
			   new DataEntityProperty<TrainingVersion, System.String>("IntegratedSynonym", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  UserDefinedSynonym property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> UserDefinedSynonym =
			   new DataEntityProperty<TrainingVersion, System.String>("UserDefinedSynonym", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  BasedOnRegulation property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> BasedOnRegulation =
			   new DataEntityProperty<TrainingVersion, System.String>("BasedOnRegulation", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  AcquiredQualification property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> AcquiredQualification =
			   new DataEntityProperty<TrainingVersion, System.String>("AcquiredQualification", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  LinkToRelevantResource property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> LinkToRelevantResource =
			   new DataEntityProperty<TrainingVersion, System.String>("LinkToRelevantResource", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  RowVersion property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.Int32> RowVersion =
			   new DataEntityProperty<TrainingVersion, System.Int32>("RowVersion", false, false, ConcurrencyStrategy.AutoIncrement,false		);
			  /// <summary>
 			/// Gets the metadata for the  Status property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.Int32> Status =
			   new DataEntityProperty<TrainingVersion, System.Int32>("Status", false, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  InstanceState property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.Int32> InstanceState =
			   new DataEntityProperty<TrainingVersion, System.Int32>("InstanceState", false, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  StateChangedBy property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> StateChangedBy =
			   new DataEntityProperty<TrainingVersion, System.String>("StateChangedBy", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  StateChangedOn property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.DateTime?> StateChangedOn =
			   new DataEntityProperty<TrainingVersion, System.DateTime?>("StateChangedOn", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  MappingIDExternalSystem property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> MappingIDExternalSystem =
			   new DataEntityProperty<TrainingVersion, System.String>("MappingIDExternalSystem", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  CreatedBy property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> CreatedBy =
			   new DataEntityProperty<TrainingVersion, System.String>("CreatedBy", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  CreatedOn property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.DateTime?> CreatedOn =
			   new DataEntityProperty<TrainingVersion, System.DateTime?>("CreatedOn", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  LastModifiedBy property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> LastModifiedBy =
			   new DataEntityProperty<TrainingVersion, System.String>("LastModifiedBy", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  LastModifiedOn property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.DateTime?> LastModifiedOn =
			   new DataEntityProperty<TrainingVersion, System.DateTime?>("LastModifiedOn", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  CreatedByEmployee property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> CreatedByEmployee =
			   new DataEntityProperty<TrainingVersion, System.String>("CreatedByEmployee", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  LastModifiedByEmployee property.
			/// </summary>
			public static readonly DataEntityProperty<TrainingVersion, System.String> LastModifiedByEmployee =
			   new DataEntityProperty<TrainingVersion, System.String>("LastModifiedByEmployee", true, false, ConcurrencyStrategy.None,false		);
			  /// <summary>
 			/// Gets the metadata for the  Appointments property.
			/// </summary>
			public static readonly NavigationListEntityProperty<TrainingVersion, RelAppointmentTrainingVersion> Appointments =
			   new NavigationListEntityProperty<TrainingVersion, RelAppointmentTrainingVersion>("Appointments", true, "FK_RelAppointmentTrainingVersion_TrainingVersion", QueryDirection.Forward, false);
			  /// <summary>
 			/// Gets the metadata for the  RelNotificationSetTrainingVersion property.
			/// </summary>
			public static readonly NavigationListEntityProperty<TrainingVersion, RelNotificationSetTrainingVersion> RelNotificationSetTrainingVersion =
			   new NavigationListEntityProperty<TrainingVersion, RelNotificationSetTrainingVersion>("RelNotificationSetTrainingVersion", true, "TrainingVersions_RelNotificationSetTrainingVersion", QueryDirection.Forward, false);
			  /// <summary>
 			/// Gets the metadata for the  AttendanceTypes property.
			/// </summary>
			public static readonly NavigationListEntityProperty<TrainingVersion, RelTrainingVersionAttendanceType> AttendanceTypes =
			   new NavigationListEntityProperty<TrainingVersion, RelTrainingVersionAttendanceType>("AttendanceTypes", true, "FK_RelTrainingVersionAttendanceType_TrainingVersions", QueryDirection.Forward, false);
			  /// <summary>
 			/// Gets the metadata for the  RelTrainingVersionResourceLinks property.
			/// </summary>
			public static readonly NavigationListEntityProperty<TrainingVersion, RelTrainingVersionResourceLink> RelTrainingVersionResourceLinks =
			   new NavigationListEntityProperty<TrainingVersion, RelTrainingVersionResourceLink>("RelTrainingVersionResourceLinks", true, "FK_RelTrainingVersionResourceLink_TrainingVersion", QueryDirection.Forward, false);
			  /// <summary>
 			/// Gets the metadata for the  TrainingsLiLTVersion property.
			/// </summary>
			public static readonly NavigationListEntityProperty<TrainingVersion, Training> TrainingsLiLTVersion =
			   new NavigationListEntityProperty<TrainingVersion, Training>("TrainingsLiLTVersion", true, "FK_Training_TrainingVersion", QueryDirection.Forward, false);
			  /// <summary>
 			/// Gets the metadata for the  TrainingVersionInUse property.
			/// </summary>
			public static readonly NavigationListEntityProperty<TrainingVersion, Training> TrainingVersionInUse =
			   new NavigationListEntityProperty<TrainingVersion, Training>("TrainingVersionInUse", true, "FK_Training_VersionInUse", QueryDirection.Forward, false);
			  /// <summary>
 			/// Gets the metadata for the  Training property.
			/// </summary>
			public static readonly NavigationScalarEntityProperty<TrainingVersion, Training> Training =
			   new NavigationScalarEntityProperty<TrainingVersion, Training>("Training", true, "FK_TrainingVersions_Training", QueryDirection.Backward, true);
			  /// <summary>
 			/// Gets the metadata for the  TrainingVersionFreeTexts property.
			/// </summary>
			public static readonly NavigationListEntityProperty<TrainingVersion, TrainingVersionFreeText> TrainingVersionFreeTexts =
			   new NavigationListEntityProperty<TrainingVersion, TrainingVersionFreeText>("TrainingVersionFreeTexts", true, "FK_TrainingVersionFreeText_TrainingVersions", QueryDirection.Forward, false);
			#endregion
		}
		#endregion

		#region EntityPropertyNames

		/// <summary>
		/// This class provides constant names for each of the properties on a entity.
		/// </summary>
		public new class EntityPropertyNames : IdeaBlade.EntityModel.Entity.EntityPropertyNames
		{
			#region Property Name Constants

			/// <summary>
			/// The name of the  InternalId property.
			/// </summary>
			public const string InternalId = "InternalId";

			/// <summary>
			/// The name of the  TrainingId property.
			/// </summary>
			public const string TrainingId = "TrainingId";

			/// <summary>
			/// The name of the  Version property.
			/// </summary>
			public const string Version = "Version";

			/// <summary>
			/// The name of the  Title property.
			/// </summary>
			public const string Title = "Title";

			/// <summary>
			/// The name of the  EffectiveFrom property.
			/// </summary>
			public const string EffectiveFrom = "EffectiveFrom";

			/// <summary>
			/// The name of the  EffectiveTo property.
			/// </summary>
			public const string EffectiveTo = "EffectiveTo";

			/// <summary>
			/// The name of the  IsMandatoryTraining property.
			/// </summary>
			public const string IsMandatoryTraining = "IsMandatoryTraining";

			/// <summary>
			/// The name of the  CanBeAchievedBySupervisor property.
			/// </summary>
			public const string CanBeAchievedBySupervisor = "CanBeAchievedBySupervisor";

			/// <summary>
			/// The name of the  IntegratedSynonym property.
			/// </summary>
			public const string IntegratedSynonym = "IntegratedSynonym";

			/// <summary>
			/// The name of the  UserDefinedSynonym property.
			/// </summary>
			public const string UserDefinedSynonym = "UserDefinedSynonym";

			/// <summary>
			/// The name of the  BasedOnRegulation property.
			/// </summary>
			public const string BasedOnRegulation = "BasedOnRegulation";

			/// <summary>
			/// The name of the  AcquiredQualification property.
			/// </summary>
			public const string AcquiredQualification = "AcquiredQualification";

			/// <summary>
			/// The name of the  LinkToRelevantResource property.
			/// </summary>
			public const string LinkToRelevantResource = "LinkToRelevantResource";

			/// <summary>
			/// The name of the  RowVersion property.
			/// </summary>
			public const string RowVersion = "RowVersion";

			/// <summary>
			/// The name of the  Status property.
			/// </summary>
			public const string Status = "Status";

			/// <summary>
			/// The name of the  InstanceState property.
			/// </summary>
			public const string InstanceState = "InstanceState";

			/// <summary>
			/// The name of the  StateChangedBy property.
			/// </summary>
			public const string StateChangedBy = "StateChangedBy";

			/// <summary>
			/// The name of the  StateChangedOn property.
			/// </summary>
			public const string StateChangedOn = "StateChangedOn";

			/// <summary>
			/// The name of the  MappingIDExternalSystem property.
			/// </summary>
			public const string MappingIDExternalSystem = "MappingIDExternalSystem";

			/// <summary>
			/// The name of the  CreatedBy property.
			/// </summary>
			public const string CreatedBy = "CreatedBy";

			/// <summary>
			/// The name of the  CreatedOn property.
			/// </summary>
			public const string CreatedOn = "CreatedOn";

			/// <summary>
			/// The name of the  LastModifiedBy property.
			/// </summary>
			public const string LastModifiedBy = "LastModifiedBy";

			/// <summary>
			/// The name of the  LastModifiedOn property.
			/// </summary>
			public const string LastModifiedOn = "LastModifiedOn";

			/// <summary>
			/// The name of the  CreatedByEmployee property.
			/// </summary>
			public const string CreatedByEmployee = "CreatedByEmployee";

			/// <summary>
			/// The name of the  LastModifiedByEmployee property.
			/// </summary>
			public const string LastModifiedByEmployee = "LastModifiedByEmployee";

			/// <summary>
			/// The name of the  Appointments property.
			/// </summary>
			public const string Appointments = "Appointments";

			/// <summary>
			/// The name of the  RelNotificationSetTrainingVersion property.
			/// </summary>
			public const string RelNotificationSetTrainingVersion = "RelNotificationSetTrainingVersion";

			/// <summary>
			/// The name of the  AttendanceTypes property.
			/// </summary>
			public const string AttendanceTypes = "AttendanceTypes";

			/// <summary>
			/// The name of the  RelTrainingVersionResourceLinks property.
			/// </summary>
			public const string RelTrainingVersionResourceLinks = "RelTrainingVersionResourceLinks";

			/// <summary>
			/// The name of the  TrainingsLiLTVersion property.
			/// </summary>
			public const string TrainingsLiLTVersion = "TrainingsLiLTVersion";

			/// <summary>
			/// The name of the  TrainingVersionInUse property.
			/// </summary>
			public const string TrainingVersionInUse = "TrainingVersionInUse";

			/// <summary>
			/// The name of the  Training property.
			/// </summary>
			public const string Training = "Training";

			/// <summary>
			/// The name of the  TrainingVersionFreeTexts property.
			/// </summary>
			public const string TrainingVersionFreeTexts = "TrainingVersionFreeTexts";

			#endregion
		}
		#endregion

        #region Properties

        /// <summary>
        /// This property, corresponds to the non-nullable database field InternalId, and provides both a 
        /// getter and setter for interacting with the underlying InternalId property. 
        /// </summary>
		/// <value>Gets/Sets a value indicating the Internal id of version.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
		[Key]
        [Display(Name = "InternalId", AutoGenerateField = true)]
		[Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersion_InternalId")]
		public System.Guid InternalId
		{
			get
			{
                return PropertyMetadata.InternalId.GetValue(this);
			}
			set
			{
                PropertyMetadata.InternalId.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the non-nullable database field TrainingId, and provides both a 
        /// getter and setter for interacting with the underlying TrainingId property. 
        /// </summary>
		/// <value>Gets/Sets a value indicating the training id to which version belongs.</value>
		[DataMember]
        [Bindable(false)]
        [Display(Name = "TrainingId", AutoGenerateField = false)]
		[Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersion_TrainingId")]
		public System.Guid TrainingId
		{
			get
			{
                return PropertyMetadata.TrainingId.GetValue(this);
			}
			set
			{
                PropertyMetadata.TrainingId.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the non-nullable database field Version, backed by the string
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying Version property.
        /// </summary>
		/// <value>Gets/Sets a value indicating the version number of the training.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "Version", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=true,MaxValue=150, ErrorMessageResourceName = "TrainingVersion_Version")]
		public System.String Version
		{
			get
			{
                return PropertyMetadata.Version.GetValue(this);
			}
			set
			{
                PropertyMetadata.Version.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the non-nullable database field Title, backed by the string
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying Title property.
        /// </summary>
		/// <value>Gets/Sets a value indicating the title of the training as it appears in documents.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "Title", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=true,MaxValue=250, ErrorMessageResourceName = "TrainingVersion_Title")]
		public System.String Title
		{
			get
			{
                return PropertyMetadata.Title.GetValue(this);
			}
			set
			{
                PropertyMetadata.Title.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the non-nullable database field EffectiveFrom, backed by the DateTime
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying EffectiveFrom property.
        /// </summary>
		/// <value>Gets/Sets a value indicating the date in which version comming to effect.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "EffectiveFrom", AutoGenerateField = true)]
		[Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersion_EffectiveFrom")]
		public System.DateTime EffectiveFrom
		{
			get
			{
                return PropertyMetadata.EffectiveFrom.GetValue(this);
			}
			set
			{
                PropertyMetadata.EffectiveFrom.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the non-nullable database field EffectiveTo, backed by the DateTime
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying EffectiveTo property.
        /// </summary>
		/// <value>Gets/Sets a value indicating the date in which version expiring.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "EffectiveTo", AutoGenerateField = true)]
		[Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersion_EffectiveTo")]
		public System.DateTime EffectiveTo
		{
			get
			{
                return PropertyMetadata.EffectiveTo.GetValue(this);
			}
			set
			{
                PropertyMetadata.EffectiveTo.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the non-nullable database field IsMandatoryTraining, backed by the bool
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying IsMandatoryTraining property.
        /// </summary>
		/// <value>Gets/Sets a boolean value indicating if training is mandatory. In case  Mandatory=false, then Optional.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "IsMandatoryTraining", AutoGenerateField = true)]
		[Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersion_IsMandatoryTraining")]
		public System.Boolean IsMandatoryTraining
		{
			get
			{
                return PropertyMetadata.IsMandatoryTraining.GetValue(this);
			}
			set
			{
                PropertyMetadata.IsMandatoryTraining.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the non-nullable database field CanBeAchievedBySupervisor, backed by the bool
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying CanBeAchievedBySupervisor property.
        /// </summary>
		/// <value>Gets/Sets a boolean value indicating that technically the training may have been achieved by supervisor.
        /// Usually true is system operational training, i.e. SAP transaction id given by TrainingRelatedID.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "CanBeAchievedBySupervisor", AutoGenerateField = true)]
		[Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersion_CanBeAchievedBySupervisor")]
		public System.Boolean CanBeAchievedBySupervisor
		{
			get
			{
                return PropertyMetadata.CanBeAchievedBySupervisor.GetValue(this);
			}
			set
			{
                PropertyMetadata.CanBeAchievedBySupervisor.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField IntegratedSynonym, backed by the Nullable<string>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying IntegratedSynonym property.
        /// </summary>
		/// <value>Gets/Sets a value indicating integrated synonym for registration purposes. This value is
        /// filled by system. In case there are several versions of the training and all versions
        /// have same title, the synonym id added to training id or title. I.e.
        /// title = "Title", synonym likely will be "Title_1", "Title_2" and so on. In case there are
        /// several trainings with same titleand synonyms already busy with numbers 1...9, then the new synonym will
        /// be "Title_10", "Title_11" and so on. </value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "IntegratedSynonym", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=250, ErrorMessageResourceName = "TrainingVersion_IntegratedSynonym")]
		public System.String IntegratedSynonym
		{
			get
			{
                return PropertyMetadata.IntegratedSynonym.GetValue(this);
			}
			set
			{
                PropertyMetadata.IntegratedSynonym.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField UserDefinedSynonym, backed by the Nullable<string>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying UserDefinedSynonym property.
        /// </summary>
		/// <value>Gets/Sets a value indicating synonym of the training which is entered by the user manually.
        /// This value will be used during registration and SAP maintenance but will not appear in documents.
        /// This value is optional. In case the value is provided, it will be used instead of integrated synonym for mentioned purposes.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "UserDefinedSynonym", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=250, ErrorMessageResourceName = "TrainingVersion_UserDefinedSynonym")]
		public System.String UserDefinedSynonym
		{
			get
			{
                return PropertyMetadata.UserDefinedSynonym.GetValue(this);
			}
			set
			{
                PropertyMetadata.UserDefinedSynonym.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField BasedOnRegulation, backed by the Nullable<string>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying BasedOnRegulation property.
        /// </summary>
		/// <value>Gets/Sets a value indicating which regulation this training is based on. It is an optional field,
        /// mostly usefull for all externally acquired knowledge and documents.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "BasedOnRegulation", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=250, ErrorMessageResourceName = "TrainingVersion_BasedOnRegulation")]
		public System.String BasedOnRegulation
		{
			get
			{
                return PropertyMetadata.BasedOnRegulation.GetValue(this);
			}
			set
			{
                PropertyMetadata.BasedOnRegulation.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField AcquiredQualification, backed by the Nullable<string>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying AcquiredQualification property.
        /// </summary>
		/// <value>Gets/Sets a value indicating what qualification the person is receiving as a result of completing
        /// the training. It is an optional field.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "AcquiredQualification", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=250, ErrorMessageResourceName = "TrainingVersion_AcquiredQualification")]
		public System.String AcquiredQualification
		{
			get
			{
                return PropertyMetadata.AcquiredQualification.GetValue(this);
			}
			set
			{
                PropertyMetadata.AcquiredQualification.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField LinkToRelevantResource, backed by the string
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying LinkToRelevantResource property.
        /// </summary>
		/// <value>Gets/Sets a value indicating link that leads to the place in tha code\doc\..., where the feature\requirement is implemented. </value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "LinkToRelevantResource", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=500, ErrorMessageResourceName = "TrainingVersion_LinkToRelevantResource")]
		public System.String LinkToRelevantResource
		{
			get
			{
                return PropertyMetadata.LinkToRelevantResource.GetValue(this);
			}
			set
			{
                PropertyMetadata.LinkToRelevantResource.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the non-nullable database field RowVersion, backed by the int
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying RowVersion property.
        /// </summary>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "RowVersion", AutoGenerateField = true)]
		[Editable(true)]
        [ConcurrencyStrategy(ConcurrencyStrategy.AutoIncrement)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersion_RowVersion")]
		public System.Int32 RowVersion
		{
			get
			{
                return PropertyMetadata.RowVersion.GetValue(this);
			}
			set
			{
                PropertyMetadata.RowVersion.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the non-nullable database field Status, backed by the int
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying Status property.
        /// </summary>
		/// <value>Gets/Sets a value indicating the whether entity record has been deleted (<see cref="BaseEntity.EntityStatus" />).</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "Status", AutoGenerateField = true)]
		[Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersion_Status")]
		public System.Int32 Status
		{
			get
			{
                return PropertyMetadata.Status.GetValue(this);
			}
			set
			{
                PropertyMetadata.Status.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the non-nullable database field InstanceState, backed by the int
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying InstanceState property.
        /// </summary>
		/// <value>Gets/Sets a value indicating training version transitional state (<see cref="InstanceStateTypes" />).</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "InstanceState", AutoGenerateField = true)]
		[Editable(true)]
        [RequiredValueVerifier(ErrorMessageResourceName = "TrainingVersion_InstanceState")]
		public System.Int32 InstanceState
		{
			get
			{
                return PropertyMetadata.InstanceState.GetValue(this);
			}
			set
			{
                PropertyMetadata.InstanceState.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField StateChangedBy, backed by the Nullable<string>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying StateChangedBy property.
        /// </summary>
		/// <value>Gets/Sets a value indicating user who has changed instance state.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "StateChangedBy", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=150, ErrorMessageResourceName = "TrainingVersion_StateChangedBy")]
		public System.String StateChangedBy
		{
			get
			{
                return PropertyMetadata.StateChangedBy.GetValue(this);
			}
			set
			{
                PropertyMetadata.StateChangedBy.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField StateChangedOn, backed by the Nullable<DateTime>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying StateChangedOn property.
        /// </summary>
		/// <value>Gets/Sets a value indicating date in which instance state has changed.</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "StateChangedOn", AutoGenerateField = true)]
		[Editable(true)]
		public System.DateTime? StateChangedOn
		{
			get
			{
                return PropertyMetadata.StateChangedOn.GetValue(this);
			}
			set
			{
                PropertyMetadata.StateChangedOn.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField MappingIDExternalSystem, backed by the Nullable<string>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying MappingIDExternalSystem property.
        /// </summary>
		/// <value>Gets/Sets mapping id for external systems</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "MappingIDExternalSystem", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=150, ErrorMessageResourceName = "TrainingVersion_MappingIDExternalSystem")]
		public System.String MappingIDExternalSystem
		{
			get
			{
                return PropertyMetadata.MappingIDExternalSystem.GetValue(this);
			}
			set
			{
                PropertyMetadata.MappingIDExternalSystem.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField CreatedBy, backed by the Nullable<string>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying CreatedBy property.
        /// </summary>
		/// <value>Gets/Sets the this record created by</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "CreatedBy", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=150, ErrorMessageResourceName = "TrainingVersion_CreatedBy")]
		public System.String CreatedBy
		{
			get
			{
                return PropertyMetadata.CreatedBy.GetValue(this);
			}
			set
			{
                PropertyMetadata.CreatedBy.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField CreatedOn, backed by the Nullable<DateTime>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying CreatedOn property.
        /// </summary>
		/// <value>Gets/Sets the date this record created on</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "CreatedOn", AutoGenerateField = true)]
		[Editable(true)]
		public System.DateTime? CreatedOn
		{
			get
			{
                return PropertyMetadata.CreatedOn.GetValue(this);
			}
			set
			{
                PropertyMetadata.CreatedOn.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField LastModifiedBy, backed by the Nullable<string>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying LastModifiedBy property.
        /// </summary>
		/// <value>Gets/Sets who modified data last time</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "LastModifiedBy", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=150, ErrorMessageResourceName = "TrainingVersion_LastModifiedBy")]
		public System.String LastModifiedBy
		{
			get
			{
                return PropertyMetadata.LastModifiedBy.GetValue(this);
			}
			set
			{
                PropertyMetadata.LastModifiedBy.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField LastModifiedOn, backed by the Nullable<DateTime>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying LastModifiedOn property.
        /// </summary>
		/// <value>Gets/Sets when was the data changed last time</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "LastModifiedOn", AutoGenerateField = true)]
		[Editable(true)]
		public System.DateTime? LastModifiedOn
		{
			get
			{
                return PropertyMetadata.LastModifiedOn.GetValue(this);
			}
			set
			{
                PropertyMetadata.LastModifiedOn.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField CreatedByEmployee, backed by the Nullable<string>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying CreatedByEmployee property.
        /// </summary>
		/// <value>Gets/sets the employee who created this record</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "CreatedByEmployee", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=150, ErrorMessageResourceName = "TrainingVersion_CreatedByEmployee")]
		public System.String CreatedByEmployee
		{
			get
			{
                return PropertyMetadata.CreatedByEmployee.GetValue(this);
			}
			set
			{
                PropertyMetadata.CreatedByEmployee.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the DataRelationalField LastModifiedByEmployee, backed by the Nullable<string>
        /// .NET Framework type, and provides both a getter and setter for interacting with the underlying LastModifiedByEmployee property.
        /// </summary>
		/// <value>Gets/Sets who modified data last time</value>
		[DataMember]
        [Bindable(BindableSupport.Yes, BindingDirection.TwoWay)]
        [Display(Name = "LastModifiedByEmployee", AutoGenerateField = true)]
		[Editable(true)]
		[StringLengthVerifier(IsRequired=false,MaxValue=150, ErrorMessageResourceName = "TrainingVersion_LastModifiedByEmployee")]
		public System.String LastModifiedByEmployee
		{
			get
			{
                return PropertyMetadata.LastModifiedByEmployee.GetValue(this);
			}
			set
			{
                PropertyMetadata.LastModifiedByEmployee.SetValue(this, value);
			}
		}
        /// <summary>
        /// This property, corresponds to the NavigationProperty <see cref="Appointments"/>, and provides a typed way to retrieve and assign  target entities
        /// when the source entity is in <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see>  of Added or when the target
        /// entities are materialized. If the source entity is in any other state <see cref="Appointments"/> will throw an InvalidOperationException. 
        /// You may check the <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> at anytime by checking the
        /// <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> property.
        /// </summary> 
		[DataMember]
        [Bindable(false)]
        [Display(Name = "Appointments", AutoGenerateField = false)]
		public RelatedEntityList<RelAppointmentTrainingVersion> Appointments
		{
			get { return PropertyMetadata.Appointments.GetValue(this); }		
		}
        /// <summary>
        /// This property, corresponds to the NavigationProperty <see cref="RelNotificationSetTrainingVersion"/>, and provides a typed way to retrieve and assign  target entities
        /// when the source entity is in <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see>  of Added or when the target
        /// entities are materialized. If the source entity is in any other state <see cref="RelNotificationSetTrainingVersion"/> will throw an InvalidOperationException. 
        /// You may check the <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> at anytime by checking the
        /// <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> property.
        /// </summary> 
		[DataMember]
        [Bindable(false)]
        [Display(Name = "RelNotificationSetTrainingVersion", AutoGenerateField = false)]
		public RelatedEntityList<RelNotificationSetTrainingVersion> RelNotificationSetTrainingVersion
		{
			get { return PropertyMetadata.RelNotificationSetTrainingVersion.GetValue(this); }		
		}
        /// <summary>
        /// This property, corresponds to the NavigationProperty <see cref="AttendanceTypes"/>, and provides a typed way to retrieve and assign  target entities
        /// when the source entity is in <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see>  of Added or when the target
        /// entities are materialized. If the source entity is in any other state <see cref="AttendanceTypes"/> will throw an InvalidOperationException. 
        /// You may check the <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> at anytime by checking the
        /// <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> property.
        /// </summary> 
		[DataMember]
        [Bindable(false)]
        [Display(Name = "AttendanceTypes", AutoGenerateField = false)]
		public RelatedEntityList<RelTrainingVersionAttendanceType> AttendanceTypes
		{
			get { return PropertyMetadata.AttendanceTypes.GetValue(this); }		
		}
        /// <summary>
        /// This property, corresponds to the NavigationProperty <see cref="RelTrainingVersionResourceLinks"/>, and provides a typed way to retrieve and assign  target entities
        /// when the source entity is in <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see>  of Added or when the target
        /// entities are materialized. If the source entity is in any other state <see cref="RelTrainingVersionResourceLinks"/> will throw an InvalidOperationException. 
        /// You may check the <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> at anytime by checking the
        /// <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> property.
        /// </summary> 
		[DataMember]
        [Bindable(false)]
        [Display(Name = "RelTrainingVersionResourceLinks", AutoGenerateField = false)]
		public RelatedEntityList<RelTrainingVersionResourceLink> RelTrainingVersionResourceLinks
		{
			get { return PropertyMetadata.RelTrainingVersionResourceLinks.GetValue(this); }		
		}
        /// <summary>
        /// This property, corresponds to the NavigationProperty <see cref="TrainingsLiLTVersion"/>, and provides a typed way to retrieve and assign  target entities
        /// when the source entity is in <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see>  of Added or when the target
        /// entities are materialized. If the source entity is in any other state <see cref="TrainingsLiLTVersion"/> will throw an InvalidOperationException. 
        /// You may check the <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> at anytime by checking the
        /// <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> property.
        /// </summary> 
		[DataMember]
        [Bindable(false)]
        [Display(Name = "TrainingsLiLTVersion", AutoGenerateField = false)]
		public RelatedEntityList<Training> TrainingsLiLTVersion
		{
			get { return PropertyMetadata.TrainingsLiLTVersion.GetValue(this); }		
		}
        /// <summary>
        /// This property, corresponds to the NavigationProperty <see cref="TrainingVersionInUse"/>, and provides a typed way to retrieve and assign  target entities
        /// when the source entity is in <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see>  of Added or when the target
        /// entities are materialized. If the source entity is in any other state <see cref="TrainingVersionInUse"/> will throw an InvalidOperationException. 
        /// You may check the <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> at anytime by checking the
        /// <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> property.
        /// </summary> 
		[DataMember]
        [Bindable(false)]
        [Display(Name = "TrainingVersionInUse", AutoGenerateField = false)]
		public RelatedEntityList<Training> TrainingVersionInUse
		{
			get { return PropertyMetadata.TrainingVersionInUse.GetValue(this); }		
		}
        /// <summary>
        /// This property, corresponds to the NavigationProperty <see cref="Training"/>, and provides a typed way to retrieve and assign  target entities
        /// when the source entity is in <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see>  of Added or when the target
        /// entities are materialized. If the source entity is in any other state <see cref="Training"/> will throw an InvalidOperationException. 
        /// You may check the <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> at anytime by checking the
        /// <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> property.
        /// </summary> 
		[DataMember]
        [Bindable(false)]
        [Display(Name = "Training", AutoGenerateField = false)]
		public Training Training
		{
			get { return PropertyMetadata.Training.GetValue(this); }			
			set { PropertyMetadata.Training.SetValue(this, value); }
		}
        /// <summary>
        /// This property, corresponds to the NavigationProperty <see cref="TrainingVersionFreeTexts"/>, and provides a typed way to retrieve and assign  target entities
        /// when the source entity is in <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see>  of Added or when the target
        /// entities are materialized. If the source entity is in any other state <see cref="TrainingVersionFreeTexts"/> will throw an InvalidOperationException. 
        /// You may check the <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> at anytime by checking the
        /// <see cref="IdeaBlade.EntityModel.Entity.EntityAspect.EntityState">EntityState</see> property.
        /// </summary> 
		[DataMember]
        [Bindable(false)]
        [Display(Name = "TrainingVersionFreeTexts", AutoGenerateField = false)]
		public RelatedEntityList<TrainingVersionFreeText> TrainingVersionFreeTexts
		{
			get { return PropertyMetadata.TrainingVersionFreeTexts.GetValue(this); }		
		}
		#endregion

        #region Effectivity
        private TimeRange m_Effectivity;

        public TimeRange Effectivity
        {
            get 
            {                
                if (m_Effectivity == null)
                {
                    m_Effectivity = new TimeRange(this.EffectiveFrom, this.EffectiveTo);
                }  
                
                // Let's ensure that the effectivity mirrors datastore.
                if (!m_Effectivity.Start.Equals(this.EffectiveFrom))
                {
                    m_Effectivity.Start = this.EffectiveFrom;
                }
                if (!m_Effectivity.End.Equals(this.EffectiveTo))
                {
                    m_Effectivity.End = this.EffectiveTo;
                }                

                return m_Effectivity;
            }   
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // The range is copied, so later changes to the caller's object do not reach this
                // entity.
                m_Effectivity = new TimeRange(value.Start, value.End);

                // Note that we update the underlying dataproperties EffectiveFromand EffectivTo 
                // in favor of the effectivity property, because we perform validation based on the properties (not on the effectivity).
                if (!m_Effectivity.Start.Equals(this.EffectiveFrom))
                {
                    // Raw setting writes the data property directly. This skips the property
                    // interceptors, so the AfterSet handlers do not run again from here.
                    EntityAspect.SetValueRaw(PropertyMetadata.EffectiveFrom, m_Effectivity.Start);
                }

                if (!m_Effectivity.End.Equals(this.EffectiveTo))
                {
                    EntityAspect.SetValueRaw(PropertyMetadata.EffectiveTo, m_Effectivity.End);
                }
            }
        }

        /// <summary>
        /// This keeps the cached range in step when EffectiveFrom is set through its property.
        /// </summary>
        [AfterSet("EffectiveFrom")]
        public void AfterSetEffectiveFrom(DataEntityPropertySetInterceptorArgs<DomainModel.TrainingVersion, System.DateTime> args)
        {
            Effectivity.Start = this.EffectiveFrom;
        }

        /// <summary>
        /// This keeps the cached range in step when EffectiveTo is set through its property.
        /// </summary>
        [AfterSet("EffectiveTo")]
        public void AfterSetEffectiveTo(DataEntityPropertySetInterceptorArgs<DomainModel.TrainingVersion, System.DateTime> args)
        {
            Effectivity.End = this.EffectiveTo;
        }

        public bool EffectivityHasChanges
        {
            get
            {
                // A new entity always counts as changed, so its period is always validated on
                // save.
                if (EntityAspect.EntityState.Equals(EntityState.Added))
                {
                    return true;
                }

                var rawStart = this.GetRawPropertyValue(PropertyMetadata.EffectiveFrom, EntityVersion.Original);
                if (!this.EffectiveFrom.Equals(rawStart))
                {
                    return true;
                }

                var rawEnd = this.GetRawPropertyValue(PropertyMetadata.EffectiveTo, EntityVersion.Original);
                if (!this.EffectiveTo.Equals(rawEnd))
                {
                    return true;
                }

                return false;
            }
        }
        #endregion

        /// <summary>
        /// Return true if InstanceState has changed.
        /// </summary>
        /// <param name="oldState">Original instance state</param>
        /// <param name="newState">Current instance state</param>
        /// <returns>True if InstanceState has changed else false</returns>
        public bool InstanceStateHasChanges(out int oldState, out int newState)
        {
            // Both values are overwritten on every path, so the 99 never reaches the caller.
            oldState = 99;
            newState = 99;

            // A new entity reports a change, with the old state and the new state both equal to
            // the current state.
            if (EntityAspect.EntityState.Equals(EntityState.Added))
            {
                oldState = this.InstanceState;
                newState = this.InstanceState;

                return true;
            }

            var raw = this.GetRawPropertyValue(PropertyMetadata.InstanceState, EntityVersion.Original);
            
            oldState = (int)raw;
            newState = this.InstanceState;

            if (oldState != newState)
            {
                  return true;
            }
            
            return false;
        }

        /// <summary>
        /// Create TrainingVersion and set value of ParentRelation navigation propery Training.
        /// The new version gets the given effectivity and <see cref="InstanceState" /> set to Draft.
        /// </summary>
        /// <param name="manager">EntityManager</param>
        /// <param name="trg">Training</param>
        /// <param name="effectivity">Effectivity</param>
        /// <returns>New TrainingVersion instance with InstanceState set to Draft.</returns>
        public static TrainingVersion Create(EntityManager manager, Training trg, TimeRange effectivity)
        {
            TrainingVersion entity = CreateInternal(manager, trg, string.Empty, effectivity, string.Empty);

            return entity;
        }

        /// <summary>
        /// Create TrainingVersion and set value of ParentRelation navigation propery Training.
        /// The new version gets the given version, effectivity and title and <see cref="InstanceState" /> set to Draft.
        /// </summary>
        /// <param name="manager">EntityManager</param>
        /// <param name="trg">Training</param>
        /// <param name="version">Training entity version.</param>
        /// <param name="effectivity">Effectivity</param>
        /// <param name="title">Title</param>
        /// <returns>New TrainingVersion instance with InstanceState set to Draft.</returns>
        public static TrainingVersion Create(EntityManager manager, Training trg, string version, TimeRange effectivity, string title)
        {
            TrainingVersion entity = CreateInternal(manager, trg, version, effectivity, title);

            return entity;
        }

        /// <summary>
        /// Create TrainingVersion and set value of ParentRelation navigation propery Training.
        /// Version and title are only set when provided; <see cref="InstanceState" /> is set to Draft.
        /// </summary>
        /// <param name="manager">EntityManager</param>
        /// <param name="trg">Training</param>
        /// <param name="version">Training version string.</param>
        /// <param name="effectivity">Effectivity</param>
        /// <param name="title">Title</param>
        /// <returns>New TrainingVersion instance with InstanceState set to Draft.</returns>
        private static TrainingVersion CreateInternal(EntityManager manager, Training trg, string version, TimeRange effectivity, string title)
        {
            // The version gets a new GUID key before it is added to the manager.
            TrainingVersion entity = manager.CreateEntity<TrainingVersion>();

            entity.InternalId = Guid.NewGuid();

            // Version and title are assigned only when they are non-empty, so otherwise the
            // defaults stay in place.
            if (!string.IsNullOrEmpty(version))
            {
                entity.Version = version;
            }

            entity.Effectivity = effectivity;            

            if (!string.IsNullOrEmpty(title))
            {
                entity.Title = title;
            }
            
            entity.Status = (int)EntityStatus.Active;

            // The entity is attached to the manager before the training is assigned. The training
            // is resolved into the same manager so that both ends of the relation live there.
            entity.EntityAspect.AddToManager();
            entity.Training = ResolveEntity<Training>(trg, manager);
            entity.InstanceState = (int)InstanceStateTypes.Draft;

            return entity;
        }

        /// <summary>
        /// This copies version, title, attendance types and resource links from the source. Free
        /// text is not copied. A null effectivity reuses the source's period, and the new copy
        /// always starts as Draft.
        /// </summary>
        public static TrainingVersion CreateFrom(EntityManager manager, TrainingVersion sourceVersion, TimeRange effectivity)
        {
            TrainingVersion entity = manager.CreateEntity<TrainingVersion>();

            entity.InternalId = Guid.NewGuid();
            entity.Version = sourceVersion.Version;

            if (effectivity == null)
            {
                entity.Effectivity = sourceVersion.Effectivity;
            }
            else
            {
                entity.Effectivity = effectivity;
            }

            entity.Title = sourceVersion.Title;
            entity.Status = (int)EntityStatus.Active;
            entity.EntityAspect.AddToManager();
            entity.Training = ResolveEntity<Training>(sourceVersion.Training, manager);
            
            entity.InstanceState = (int)InstanceStateTypes.Draft;

            // The source is resolved into the target manager before its relations are read.
            TrainingVersion source = ResolveEntity<TrainingVersion>(sourceVersion, manager);
            foreach (var AttTypeRel in source.AttendanceTypes)
            {
                // Relations whose target is not an AttendanceType are skipped.
                AttendanceType at = AttTypeRel.AttendanceType as AttendanceType;
                if (at != null)
                {
                    entity.AddAttendanceType(at);
                }
            }

            foreach (var TrainingVersionResourceLinkRel in source.RelTrainingVersionResourceLinks)
            {
                RelTrainingVersionResourceLink.Create(manager, entity, TrainingVersionResourceLinkRel.BaseType as ResourceLinkType, TrainingVersionResourceLinkRel.Link);
            }

            return entity;
        }
                
		public static IList<TrainingVersion> GetTrainingVersions(DomainModelEntityManager entMgr)
		{
			// Deleted versions are left out. Versions in the Deleting state are still returned.
			var query = entMgr.TrainingVersions.Where(ent => ent.Status != (int)EntityStatus.Deleted);
			var results = query.ToList();
			return results;
		}

        public RelTrainingVersionAttendanceType AddAttendanceType(AttendanceType attendanceType)
        {
            // An attendance type that is already linked is not added twice; the existing relation
            // is returned.
            RelTrainingVersionAttendanceType rel = AttendanceTypes.Where(r => r.AttendanceType == attendanceType).FirstOrDefault();
            if (rel == null)
            {
                rel = RelTrainingVersionAttendanceType.Create(EntityAspect.EntityManager, this, attendanceType);
            }

            return rel;
        }
        
        #region IEntityVersioning
        public override BaseEntity.EntityStatus GetEntityStatus()
        {
            return (EntityStatus)this.Status;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            // This text goes into the messages sent on save, so changing the format changes what
            // receivers get.
            string result = string.Format("{0}: {1}, {2} - {3}", this.GetType().Name, this.Version,
                this.EffectiveFrom.ToShortDateTimeString(), this.EffectiveTo.ToShortDateTimeString());
            
            return result;
        }

        #endregion Overrides

        public IList<AttendanceType> GetAttendanceTypes()
        {
            // The Cast throws if a related item is not an AttendanceType. ToList never returns
            // null, so the result is always a list, possibly empty.
            IList<AttendanceType> list = (from rel in this.AttendanceTypes select rel.AttendanceType).Cast<AttendanceType>().ToList();
            if (list == null)
            {
                list = new List<AttendanceType>();
            }

            return list;
        }

        private string m_FreeText = string.Empty;
        public string FreeText
        {
            get
            {
                // An empty string cannot be told apart from "not loaded", so an empty free text is
                // looked up again on every read.
                if (string.IsNullOrEmpty(m_FreeText))
                {
                    m_FreeText = this.GetFreeText();
                }

                return m_FreeText;
            }

            set
            {
                this.SetFreeText(value);
                m_FreeText = value;
            }
        }

        public string InstanceStateName
        {
            get
            {
                string s = string.Empty;
                // Any failure to map the stored number to a display name yields an empty string
                // instead of an exception.
                try
                {
                    var i = (InstanceStateTypes)this.InstanceState;
                    s = i.GetDisplayName();
                }
                catch { }

                return s;
            }
        }

        public bool Appraisable
        {
            get
            {
                // This is false when there is no training or the training's value is null. Setting
                // it without a training does nothing.
                if (!IsNullEntity(this.Training))
                {
                    if (this.Training.Appraisable != null)
                    {
                        return this.Training.Appraisable.Value;
                    }
                }

                return false;
            }
            set
            {
                if (IsNullEntity(this.Training))
                {
                    return;
                }

                this.Training.Appraisable = value;
            }
        }
        
        public void SetFreeText(string freeText)
        {
            // Only the first free-text row is used. A row is created only when none exists yet.
            TrainingVersionFreeText tvft = TrainingVersionFreeTexts.FirstOrDefault();
            if (IsNullEntity(tvft))
            {
                tvft = TrainingVersionFreeText.Create(this.EntityAspect.EntityManager, this, freeText);
                m_FreeText = freeText;
            }
            else
            {
                tvft.TextInfo = freeText;
                m_FreeText = freeText;
            }
        }

        public string GetFreeText()
        {
            string text = string.Empty;
            TrainingVersionFreeText tvft = TrainingVersionFreeTexts.FirstOrDefault();
            if (!IsNullEntity(tvft))
            {
                if (!string.IsNullOrEmpty(tvft.TextInfo))
                {
                    text = tvft.TextInfo;
                }
            }

            return text;
        }
        #region IPermissable

        public bool CanAccess()
        {
            return true;
        }

        public bool CanSaveChanges()
        {
            AppUser currUser = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
            BaseEntity volume = GetRootContainer();
            AppSecurityPrincipal asp = currUser.GetSecurityPrincipal();

            // Any one of the create, edit or delete permissions on the training group is enough to
            // save.
            if (asp.HasContainmentPermission(volume, ContainmentPermission.CanCreate) || asp.HasContainmentPermission(volume, ContainmentPermission.CanEdit)
                || asp.HasContainmentPermission(volume, ContainmentPermission.CanDelete))
            {
                return true;
            }

            return false;
        }

        public bool CanViewContainment()
        {
            return true;
        }

        public AppUserPermission GetPermissionFor(AppUser user)
        {
            return null;
        }

        public IList<AppUserPermission> GetCommandPermissionsFor(AppUser user)
        {
            return AppUserPermission.GetCommandPermissionsFor(base.EntityAspect.EntityManager, user, this.InternalId);
        }

        public void OnAddEntityPermission(AppUser user, AppUserPermission aup)
        {
        }

        #endregion IPermissable

        #region IEntityContainment
        public void OnCreateEntity()
        {
        }
        #endregion

        public BaseEntity GetRootContainer()
        {
            // This throws if Training is null.
            return this.Training.TrainingGroup;
        }

        public TimeRange GetEffectivity()
        {
            return this.Effectivity;
        }

        protected override void Delete()
        {            
            // The status is set to Deleting first, so that checks run during deletion can see the
            // delete in progress. The previous status is restored if any step throws.
            EntityStatus currentStatus = this.GetEntityStatus();
            this.Status = (int)EntityStatus.Deleting;

            bool markAsDeleted = false;
            try
            {
                // Check if TrainingVersion is in tanId and if tanId is confirmed (has uploaded documents)
                VersionValidatorTraining vvt = new VersionValidatorTraining(this, this.EntityAspect.EntityManager);
                // This throws if the version is in use. The catch below then puts the status back.
                vvt.ValidateIfInUse();
                
                if (this.Training != null)
                {
                    // When the parent training is itself being deleted, this version is simply
                    // marked deleted without the last-version check.
                    if (this.Training.Status == (int)EntityStatus.Deleting)
                    {
                        markAsDeleted = true; // Already has set to deleted, no point in executing logic below.
                    }
                    else if (this.Training.TrainingVersions.Count == 1)
                    {
                        var tvs = this.Training.TrainingVersions.First(); // We kow already that we have one entry.
                        if (tvs.InternalId.Equals(this.InternalId))
                        {
                            throw new DordaDor.SkillCon.ValidationException(DomainModel.Resources.ErrorMessages.SE_LastRemainingVersionDeletionMustBePerformedFromTraining);
                        }
                        else
                        {
                            markAsDeleted = true;
                        }
                    }
                    else if (this.Training.Status != (int)EntityStatus.Deleting && this.Training.TrainingVersions.Count > 1)
                    {
	                    markAsDeleted = true;
                    }
                }

                // Remove AttendanceTypes relations
                if (this.AttendanceTypes != null && this.AttendanceTypes.FirstOrDefault() != null)
                {
                    // The related attendance types, free texts and resource links are removed only
                    // when at least one active related row exists.
                    this.DeleteRelatedEntities(this.AttendanceTypes);
                }

                // Remove free texts
                if (this.TrainingVersionFreeTexts != null && this.TrainingVersionFreeTexts.FirstOrDefault() != null)
                {
                    this.DeleteRelatedEntities(this.TrainingVersionFreeTexts);
                }

                // Remove resources links
                if (this.RelTrainingVersionResourceLinks != null && this.RelTrainingVersionResourceLinks.FirstOrDefault() != null)
                {
                    this.DeleteRelatedEntities(this.RelTrainingVersionResourceLinks);
                }

            }
            catch
            {
                this.Status = (int)currentStatus;
                throw;
            }

            // Without a training, or in the cases that do not set the flag, the related rows are
            // removed but the status stays Deleting.
            if (markAsDeleted)
            {
                this.Status = (int)EntityStatus.Deleted;
            }
        }

        #region IIdeaBladeMessagable

        protected override void OnLogAction(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp)
        {
            EntityState state = this.EntityAspect.EntityState;

            switch (state)
            {
                case EntityState.Added:
                    this.OnLogDataAdded(em, user, dateTimeStamp, AuditActionCategoryID.Training);
                    break;
                
                case EntityState.Modified:

                    // A soft delete is saved as a modification, so it is logged as a deletion
                    // here.
                    if (this.GetEntityStatus() == EntityStatus.Deleted)
                    {
                        this.OnLogDataDeleted(em, user, dateTimeStamp, AuditActionCategoryID.Training);
                    }
                    else
                    {
                        this.OnLogDataEdited(em, user, dateTimeStamp, AuditActionCategoryID.Training, null);
                    }
                    break;
                
                case EntityState.Deleted:
                    // A hard delete is not supported, because versions are only ever marked as
                    // deleted.
                    throw new NotSupportedException();                   
            }
        }

        protected override void OnLogDataAdded(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type thisType = this.GetType();
            actionCategory = string.IsNullOrEmpty(actionCategory) ? thisType.Name : actionCategory;
            string actionName = AuditActionID.VersionCreated;

            AuditTrailLogger logger = new AuditTrailLogger(em);
            auAction auAct = logger.LogAction(actionCategory, actionName, this, this.Training, null, user.Name, dateTimeStamp);

            AddLogDetail(em, auAct);
        }

        protected override auAction OnLogDataEdited(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory, auAction auAct)
        {
            string actionName = AuditActionID.VersionDataEdited;

            AuditTrailLogger logger = new AuditTrailLogger(em);
            auAction auAction = logger.LogAction(actionCategory, actionName, this, this.Training, null, user.Name, dateTimeStamp);

            auAction result = base.OnLogDataEdited(em, user, dateTimeStamp, actionCategory, auAction);

            // When any change was logged, Title and Version are added, with the same old and new
            // value, if they are missing. This way every edit entry names the version it belongs
            // to.
            if (result.ActionDetail.Count > 0)
            {
                if (result.ActionDetail.FirstOrDefault(d => d.PropertyName.Equals(TrainingVersion.PathFor(tv => tv.Title))) == null)
                {
                    result.AddDetail(em, TrainingVersion.PathFor(tv => tv.Title), this.Title, this.Title);
                }

                if (result.ActionDetail.FirstOrDefault(d => d.PropertyName.Equals(TrainingVersion.PathFor(tv => tv.Version))) == null)
                {
                    result.AddDetail(em, TrainingVersion.PathFor(tv => tv.Version), this.Version, this.Version);
                }
            }

            return result;
        }

        protected override void OnLogDataDeleted(DomainModelAuditTrailEntityManager em, UserIdentity user, DateTime dateTimeStamp, string actionCategory)
        {
            Type thisType = this.GetType();
            actionCategory = string.IsNullOrEmpty(actionCategory) ? thisType.Name : actionCategory;
            string actionName = AuditActionID.VersionDeleted;

            AuditTrailLogger logger = new AuditTrailLogger(em);
            auAction auAct = logger.LogAction(actionCategory, actionName, this, this.Training, null, user.Name, dateTimeStamp);

            AddLogDetail(em, auAct);
        }

        private void AddLogDetail(DomainModelAuditTrailEntityManager em, auAction auAct)
        {
            // New and deleted versions log their identifying fields with a null old value.
            auAct.AddDetail(em, TrainingVersion.PathFor(tv => tv.Title), null, this.Title);
            auAct.AddDetail(em, TrainingVersion.PathFor(tv => tv.Version), null, this.Version);
            auAct.AddDetail(em, TrainingVersion.PathFor(tv => tv.EffectiveFrom), null, DateTimeHelper.ToShortDateString(this.EffectiveFrom));
            auAct.AddDetail(em, TrainingVersion.PathFor(tv => tv.EffectiveTo), null, DateTimeHelper.ToShortDateString(this.EffectiveTo));
        }

        protected override BaseMessageTrigger OnGetTrigger()
        {
            // Without a configured message processor endpoint there is no trigger, and no message
            // is sent.
            if (SkillConConfig.Settings == null || string.IsNullOrEmpty(SkillConConfig.Settings.MessageProcessorEndpoint))
            {
                return null;
            }

            BaseMessageTrigger mpt = new MessageProcessorTrigger(SkillConConfig.Settings.MessageProcessorEndpoint);
            return mpt;
        }
        #endregion IIdeaBladeMessagable

        #region IEntityValidation

        protected override void BeforeSave()
        {
            Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));

            // A new version whose end is open (max date) closes the latest other version when that
            // one is also open-ended. The latest other version is the one with the greatest
            // EffectiveFrom.
            if (this.EntityAspect.EntityState.Equals(IdeaBlade.EntityModel.EntityState.Added) && this.EffectiveTo.IsMaxDate())
            {
                // If we already have another TrainingVersions existing and theirs effective to is max date we need
                // to update it to this new TrainingVersions effective from
                IOrderedEnumerable<TrainingVersion> others = this.Training.TrainingVersions.Where(tv => !tv.InternalId.Equals(this.InternalId))
                    .OrderBy(tv => tv.EffectiveFrom);
                var tv1 = others.LastOrDefault();

                if (tv1 != null)
                {
                    if (tv1.EffectiveTo.IsMaxDate())
                    {
                        DateTime thisEffFrom = this.EffectiveFrom;
                        // The previous version ends on the day before this one starts. If this
                        // version starts on the 10th at any time of day, the previous one ends on
                        // the 9th at midnight, so the periods do not overlap.
                        DateTime maxDate = thisEffFrom.Date.AddDays(-1);
                        // If the previous version already ends on that day, it is left untouched
                        // and is not validated again.
                        if (!tv1.EffectiveTo.Equals(maxDate))
                        {
                            // A new version may not start on or before the start of the latest
                            // existing version. Closing that version would otherwise give it an
                            // end before its start.
                            if (tv1.EffectiveFrom >= EffectiveFrom)
                            {
                                string msg = string.Format(DomainModel.Resources.ErrorMessages.SE_TheNewVersion0CannotBeStartedOn1WhichIsBeforeTheLastVersion2EffectiveFrom3,
                                        this.Version, this.EffectiveFrom.ToString(DordaDor.Core.DateTimeHelper.ShortDateFormat), tv1.Version, tv1.EffectiveFrom.ToString(DordaDor.Core.DateTimeHelper.ShortDateFormat));
                                throw new DordaDor.SkillCon.ValidationException(msg);
                            }

                            // This changes a second entity inside this entity's save. It only
                            // stays consistent if that entity is saved in the same batch.
                            tv1.EffectiveTo = maxDate;
                            VersionValidatorTraining vv = new VersionValidatorTraining(tv1, this.EntityAspect.EntityManager);
                            try
                            {
                                vv.Validate();
                            }
                            catch (DordaDor.SkillCon.ValidationException)
                            {
                                // This undoes every pending change on the previous version, not
                                // just the new end date, before the validation error is passed on.
                                tv1.EntityAspect.RejectChanges();
                                throw;
                            }
                        }
                    }
                }
            }
            
            // If effectivity has been set, validate it
            if (this.EffectivityHasChanges)
            {
                VersionValidatorTraining vv = new VersionValidatorTraining(this, this.EntityAspect.EntityManager);
                vv.Validate();
            }

            // If the effective from date has changed, it may affect Training version in use, hence the expiry.
            object raw = this.GetRawPropertyValue(PropertyMetadata.EffectiveFrom, EntityVersion.Original);
            if (this.EntityAspect.EntityState.Equals(EntityState.Added) || !this.EffectiveFrom.Equals(raw))
            {
                // Moving the start date can change which version of the training is in use. The
                // training's expiry rules are therefore checked again.
                var validator = new TrainingExpiryValidator(this.Training);
                validator.Validate();
            }

            // Only allow approval if the approval percentage of associated documents is 100%.
            if (this.InstanceState == (int)InstanceStateTypes.Approved)
            {
                var em = EntityManagerEventHandler.GetEntityManager(this.EntityAspect.EntityManager);

                var dm = new cdDocumentManager(em);
                var i = dm.GetDocumentsApprovalPercentage(this.InternalId);
                if (i != 100)
                {
                    string s = InstanceStateTypes.Approved.ToString();
                    // The display name comes from the dictionary when it has an entry. Otherwise
                    // the enum name set on the line above is kept.
                    InstanceStateTypesDictionary.GetInstanceStateTypes().TryGetValue((int)InstanceStateTypes.Approved, out s);
                    string msg = string.Format(DomainModel.Resources.ErrorMessages.SE_StateCannotBeSetTo0_DocumentsApprovalPercentage1, s, i.ToString());
                    throw new DocumentException(msg);
                }
            }

            // Check that requirement used in documents (connected to Tan) cannot be disapproved.
            if (!this.EntityAspect.EntityState.Equals(EntityState.Added) && this.Training.VersionInUse != null)
            {
                if (this.Training.VersionInUse.InternalId == this.InternalId)
                {
                    // If we are trying to disapprove version that we are using in document,
                    // then throw error, since that version is already used.
                    object state = GetRawPropertyValue(PropertyMetadata.InstanceState, EntityVersion.Original);
                    object current = GetRawPropertyValue(PropertyMetadata.InstanceState, EntityVersion.Current);
                    // The rule applies only when the state really changed and the original state
                    // was Approved. Other transitions of the version in use pass.
                    if (state != null && (int)state != (int)current)
                    {
                        if ((int)state == (int)InstanceStateTypes.Approved)
                        {
                            throw new DordaDor.SkillCon.ValidationException(Resources.ErrorMessages.SE_StateOfApprovedRequirementCannotBeChanged);
                        }
                    }
                }
            }

            DateTime now = SysConfig.GetCurrentDate(this.EntityAspect.EntityManager);
            AppUser currUser = AppUser.GetCurrentUser(this.EntityAspect.EntityManager);
            Guid currUserId = currUser.InternalId;
            var uid = currUser.Name;

            int oldInstStateTemp;
            int newInstStateTemp;

            // A deleted version is always forced to Inactive and stamped with the current user and
            // date. If the training still uses it, that reference is cleared.
            if (this.GetEntityStatus() == EntityStatus.Deleted)
            {
                this.InstanceState = (int)InstanceStateTypes.Inactive;
                this.StateChangedBy = uid;
                this.StateChangedOn = now;

                if (!IsNullEntity(this.Training.VersionInUse))
                {
                    // This compares references, so only this exact instance is detached. A
                    // different instance with the same key is not matched.
                    if ((object)this.Training.VersionInUse == (object)this)
                    {
                        this.Training.VersionInUse = null;
                    }
                }
            }
            else
            {
                var addedState = this.Training.EntityAspect.EntityState.Equals(EntityState.Added);
                var deleted = this.Training.GetEntityStatus() == EntityStatus.Deleted;                

                // The in-use update message is sent only for an existing, non-deleted training
                // whose version state changed. New versions count as changed, so they send it too,
                // unless the training is new as well.
                if (!addedState && !deleted && this.InstanceStateHasChanges(out oldInstStateTemp, out newInstStateTemp))
                {
                    this.StateChangedBy = uid;
                    this.StateChangedOn = now;

                    var em = this.EntityAspect.EntityManager as DomainModelEntityManager;
                    var msg = new UpdateTrainingVersionInUse(uid, now, this.InternalId, this.GetType().Name, this.ToString(),
                         DomainModel.MessageTypes.BaseEntityMessageExecutable.MessageExecutionStrategy.Synchronous, currUserId);
                    msg.DomainEntityManager = em;
                    msg.Execute();
                }
            }

            DomainModelControlledDocuments.MessageTypes.BaseEntityMessageExecutable msgOw = null;
            switch (this.EntityAspect.EntityState)
            {
                case EntityState.Added:
                    // For a new entity, the old state and the new state passed are both the
                    // current state.
                    msgOw = new OwnerEntityStateChanged(uid, currUserId, now, this.InternalId, this.GetType().Name, this.ToString(), this.InstanceState, this.InstanceState);
                    break;

                case EntityState.Modified:
                    // Deleted versions are excluded here because they get the OwnerEntityDeleted
                    // message below instead.
                    if (this.Status != (int)BaseEntity.EntityStatus.Deleted && InstanceStateHasChanges(out oldInstStateTemp, out newInstStateTemp))
                    {
                        msgOw = new OwnerEntityStateChanged(uid, currUserId, now, this.InternalId, this.GetType().Name, this.ToString(), oldInstStateTemp, newInstStateTemp);
                    }
                    break;
            }

            if (msgOw != null)
            {
                var em = this.EntityAspect.EntityManager;

                // The message runs against the manager returned by EntityManagerEventHandler.
                // Entities it changed but did not save are merged back into this manager, and they
                // overwrite pending changes.
                msgOw.EntityManager = (EntityManagerEventHandler.GetEntityManager(em));
                msgOw.Execute();
                if (msgOw.UnsavedEntities.FirstOrDefault() != null)
                {
                    em.ImportEntities(msgOw.UnsavedEntities, MergeStrategy.OverwriteChanges);
                    msgOw.ClearUnsavedEntities();
                }
            }

            // If deleted send triggers
            if (this.EntityAspect.EntityState.Equals(EntityState.Modified) && this.Status == (int)EntityStatus.Deleted)
            {
                var em = this.EntityAspect.EntityManager;
                var apphelper = new AppHelperEntityManager(em);
                var ui = apphelper.GetUserIdentity();

                // Deletion is announced asynchronously, unlike the synchronous state-change
                // handling above.
                msgOw = new OwnerEntityDeleted(ui, now, this.InternalId, this.GetType().Name, this.ToString(), DordaDor.Core.MessageQueue.BaseMessageExecutable.ExecutionStrategyTypes.Asynchronous);
                msgOw.EntityManager = (EntityManagerEventHandler.GetEntityManager(em));
                msgOw.Execute();

                // When deleting TrainingVersion owner with all content, its entities may have been
                // discared from tobe saved. Lets import it in.
                var aph = new AppHelperEntityManager(msgOw.EntityManager);
                // Entities the delete message changed are moved back into this manager so that
                // they are saved in the same batch.
                aph.TransferEntitiesToAndDisown(em);
            }

            // Check that tow training versions with same status cannot be active (Approved) or draft at once.
            if (this.Training.Status == (int)BaseEntity.EntityStatus.Active)
            {
                var id = this.Training.InternalId;
                var result = this.EntityAspect.EntityManager.GetQuery<TrainingVersion>().Where(e => e.Training.InternalId.Equals(id))
                    .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                    .Where(e => e.InstanceState == (int)InstanceStateTypes.Approved)
				    .ToList();

                if (result.Count > 1)
                {
                    // The error message reports how many approved versions were found.
                    string msg = string.Format(DomainModel.Resources.ErrorMessages.SE_RequirementMustHaveOnlyOneApprovedVersionCurrentApprovedCountIs0, result.Count.ToString());
                    throw new DordaDor.SkillCon.ValidationException(msg);
                }

                // Check that tow training versions with same status cannot be active (Approved) or draft at once.
                var instate = this.EntityAspect.EntityManager.GetQuery<TrainingVersion>().Where(e => e.Training.InternalId.Equals(id))
                                    .Where(e => e.Status == (int)BaseEntity.EntityStatus.Active)
                                    .Where(e => e.InstanceState == (int)InstanceStateTypes.Draft)
				                    .ToList();

                if (instate.Count > 1)
                {
                    // The error message reports how many draft versions were found.
                    string msg = string.Format(DomainModel.Resources.ErrorMessages.SE_RequirementMustHaveOnlyOneDraftVersionCurrentDraftCountIs0, instate.Count.ToString());
                    throw new DordaDor.SkillCon.ValidationException(msg);
                }
            }
        }

        private void OnEntityGroupChanged(object sender, EntityChangedEventArgs e)
        {
            // Events without an entity are ignored. Only changes to this same entity, matched by
            // key, are validated, using its unsaved values.
            if (e.Entity == null)
            {
                return;
            }
            
            // If related Training version is changed, then we must check our current
            // TrainingVersion without saving it, i.e. the value provided here via Entity, since
            // we are told that Entity has change we need check it considering current property changes.
            TrainingVersion tv = (e.Entity as TrainingVersion);
            if (tv != null)
            {
                if (tv.EntityAspect.EntityKey.Equals(this.EntityAspect.EntityKey))
                {
                    VersionValidatorTraining vv = new VersionValidatorTraining(tv, tv.EntityAspect.EntityManager);
                    vv.Validate();
                }
            }
        }
        #endregion IEntityValidation

        #region Loading

        [AfterGet("Appointments")]
        public void AfterGetAppointments(NavigationEntityPropertyGetInterceptorArgs<DomainModel.TrainingVersion, RelatedEntityList<RelAppointmentTrainingVersion>> args)
        {
            if (args != null)
            {
                if (args.Value != null)
                {
                    // Only active rows are exposed, so soft-deleted appointment relations never
                    // show through this property. The list reference is kept, so the list stays
                    // bound to this entity.
                    List<RelAppointmentTrainingVersion> activeRelsOnly = args.Value.Where(BaseEntity.IsActive).ToList();
                    var lr = args.Value.ListReference;
                    RelatedEntityList<RelAppointmentTrainingVersion> lst = new RelatedEntityList<RelAppointmentTrainingVersion>(activeRelsOnly, lr);
                    args.Value = lst;
                }
            }
        }

        [AfterGet("AttendanceTypes")]
        public void AfterGetAttendanceTypes(NavigationEntityPropertyGetInterceptorArgs<DomainModel.TrainingVersion, RelatedEntityList<RelTrainingVersionAttendanceType>> args)
        {
            if (args != null)
            {
                if (args.Value != null)
                {
                    List<RelTrainingVersionAttendanceType> activeRelsOnly = args.Value.Where(BaseEntity.IsActive).ToList();
                    var lr = args.Value.ListReference;
                    RelatedEntityList<RelTrainingVersionAttendanceType> lst = new RelatedEntityList<RelTrainingVersionAttendanceType>(activeRelsOnly, lr);
                    args.Value = lst;
                }
            }
        }

        [AfterGet("TrainingVersionFreeTexts")]
        public void AfterGetTrainingVersionFreeTexts(NavigationEntityPropertyGetInterceptorArgs<DomainModel.TrainingVersion, RelatedEntityList<TrainingVersionFreeText>> args)
        {
            if (args != null)
            {
                if (args.Value != null)
                {
                    List<TrainingVersionFreeText> activeRelsOnly = args.Value.Where(BaseEntity.IsActive).ToList();
                    var lr = args.Value.ListReference;
                    RelatedEntityList<TrainingVersionFreeText> lst = new RelatedEntityList<TrainingVersionFreeText>(activeRelsOnly, lr);
                    args.Value = lst;
                }
            }
        }
        #endregion Loading

        /// <summary>
        /// Every EffectiveTo that is set is replaced by the value SysConfig.GetOfficialEffectiveTo
        /// gives for it.
        /// </summary>
        [AfterSet("EffectiveTo")]
        public void AfterSet(DataEntityPropertySetInterceptorArgs<DomainModel.TrainingVersion, DateTime> args)
        {
            if (args == null || args.Instance == null)
            {
                return;
            }

            args.Instance.EffectiveTo = SysConfig.GetOfficialEffectiveTo(args.Value);
        }
    }
}
