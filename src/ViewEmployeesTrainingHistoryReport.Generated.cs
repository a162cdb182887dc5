using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DataAnnotations = System.ComponentModel.DataAnnotations;

namespace DomainModel
{	
    /// <summary>
    /// There are no comments for ViewEmployeesTrainingHistoryReport in the schema.
    /// </summary>	
	[DataContract(IsReference=true)]
	[DataSourceKeyName("DataModelSkillConContext")]
    [DefaultEntitySetName("DataModelSkillConContext.ViewEmployeesTrainingHistoriesReports")]	
	public partial class ViewEmployeesTrainingHistoryReport : Entity
	{
	
		#region Property metadata
			
        /// <summary>
        /// Holds one static DataEntityProperty descriptor per column. Each property getter and
        /// setter goes through its descriptor rather than a backing field, so the entity framework
        /// sees and tracks every read and write.
        /// </summary>
        public class PropertyMetadata
        {
			
			/// <summary>
			/// The field order here differs from the order of the properties below, with
			/// TrainingTypeName placed after EffectiveTo. Code should look fields up by name, not
			/// by position.
			/// </summary>
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.Guid> ViewInternalId;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.Guid> EmployeeId;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> FirstName;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> LastName;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> TrainingID;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.Guid> TrainingVersionId;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> Title;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> Version;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.DateTime> EffectiveFrom;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.DateTime> EffectiveTo;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> TrainingTypeName;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.DateTime> AppointmentStart;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.DateTime> AppointmentEnd;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> AppointmentStatus;
			/// <summary>
			/// SuccessFlag is bool? and has no verifier. Null is a valid third state beside true
			/// and false, so "not passed" and "no result" must not be treated as the same.
			/// </summary>
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,bool?> SuccessFlag;
			/// <summary>
			/// TrainerInternalId and AppointmentId are nullable Guids. A history row can exist
			/// without a trainer or an appointment id, so callers must check HasValue before using
			/// .Value.
			/// </summary>
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.Guid?> TrainerInternalId;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> TrainerFirstName;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> TrainerLastName;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> AttendanceType;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> ApptNotes;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.Guid?> AppointmentId;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> Trainers;
			public static readonly DataEntityProperty<ViewEmployeesTrainingHistoryReport,string> TrainingRegulation;
			
			/// <summary>
			/// The second and third arguments follow the attributes on each property. Members
			/// marked [Key] pass false, true, and the optional members pass true, false. When a
			/// column is made part of the key, or taken out of it, change this call and the [Key]
			/// attribute together, or the two descriptions of the key will disagree.
			/// </summary>
			static PropertyMetadata () 
            {
				// ViewInternalId is the first of many key members. The identity of a row is the
				// combination of every [Key] column, not this Guid alone.
				ViewInternalId = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.Guid>("ViewInternalId", false, true, ConcurrencyStrategy.None, false, null, true);				
				EmployeeId = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.Guid>("EmployeeId", false, true, ConcurrencyStrategy.None, false, null, true);				
				// FirstName is nullable and outside the key, which matches IsRequired=false on its
				// verifier.
				FirstName = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("FirstName", true, false, ConcurrencyStrategy.None, false, null, true);				
				LastName = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("LastName", false, true, ConcurrencyStrategy.None, false, null, true);				
				TrainingID = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("TrainingID", false, true, ConcurrencyStrategy.None, false, null, true);				
				TrainingVersionId = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.Guid>("TrainingVersionId", false, true, ConcurrencyStrategy.None, false, null, true);				
				Title = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("Title", false, true, ConcurrencyStrategy.None, false, null, true);				
				Version = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("Version", false, true, ConcurrencyStrategy.None, false, null, true);				
				EffectiveFrom = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.DateTime>("EffectiveFrom", false, true, ConcurrencyStrategy.None, false, null, true);				
				EffectiveTo = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.DateTime>("EffectiveTo", false, true, ConcurrencyStrategy.None, false, null, true);				
				TrainingTypeName = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("TrainingTypeName", false, true, ConcurrencyStrategy.None, false, null, true);				
				AppointmentStart = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.DateTime>("AppointmentStart", false, true, ConcurrencyStrategy.None, false, null, true);				
				AppointmentEnd = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.DateTime>("AppointmentEnd", false, true, ConcurrencyStrategy.None, false, null, true);				
				AppointmentStatus = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("AppointmentStatus", false, true, ConcurrencyStrategy.None, false, null, true);				
				// From SuccessFlag onward every column except TrainingRegulation is declared
				// nullable and outside the key. This matches their bool?, Guid? or optional string
				// types.
				SuccessFlag = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,bool?>("SuccessFlag", true, false, ConcurrencyStrategy.None, false, null, true);				
				TrainerInternalId = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.Guid?>("TrainerInternalId", true, false, ConcurrencyStrategy.None, false, null, true);				
				TrainerFirstName = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("TrainerFirstName", true, false, ConcurrencyStrategy.None, false, null, true);				
				TrainerLastName = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("TrainerLastName", true, false, ConcurrencyStrategy.None, false, null, true);				
				AttendanceType = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("AttendanceType", true, false, ConcurrencyStrategy.None, false, null, true);				
				ApptNotes = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("ApptNotes", true, false, ConcurrencyStrategy.None, false, null, true);				
				AppointmentId = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,System.Guid?>("AppointmentId", true, false, ConcurrencyStrategy.None, false, null, true);				
				Trainers = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("Trainers", true, false, ConcurrencyStrategy.None, false, null, true);				
				// TrainingRegulation is declared non-nullable and part of the key even though it
				// is listed with the optional trailing columns. CreateInMemoryInstance replaces a
				// null value here with string.Empty for the same reason.
				TrainingRegulation = new DataEntityProperty<ViewEmployeesTrainingHistoryReport,string>("TrainingRegulation", false, true, ConcurrencyStrategy.None, false, null, true);				
			}			
        }
        #endregion
    								
		#region Entity property definitions
		
        /// <summary>
        /// Gets or sets the value for ViewInternalId.
        /// There are no comments for ViewInternalId in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="ViewInternalId", AutoGenerateField=true)]
        [Key]
		[DataMember]		
		[RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_ViewInternalId")]
 		public System.Guid ViewInternalId
		{
			// Reads through the metadata descriptor so the value comes from the entity's tracked
			// storage. A plain field would bypass change tracking and property-change
			// notification.
			get { return PropertyMetadata.ViewInternalId.GetValue(this); }			
			set { PropertyMetadata.ViewInternalId.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for EmployeeId.
        /// There are no comments for EmployeeId in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="EmployeeId", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_EmployeeId")]
		public System.Guid EmployeeId
		{
			get { return PropertyMetadata.EmployeeId.GetValue(this); }			
			set { PropertyMetadata.EmployeeId.SetValue(this, value); }
		}
 		
 
        /// <summary>
        /// Gets or sets the value for FirstName.
        /// There are no comments for FirstName in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="FirstName", AutoGenerateField=true)]
		[DataMember]		
		[StringLengthVerifier(IsRequired=false, MaxValue=50, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_FirstName")]
 		public string FirstName
		{
			get { return PropertyMetadata.FirstName.GetValue(this); }			
			set { PropertyMetadata.FirstName.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for LastName.
        /// There are no comments for LastName in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="LastName", AutoGenerateField=true)]
		[DataMember]	
        [Key]		
		[StringLengthVerifier(IsRequired=true, MaxValue=250, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_LastName")]
 		public string LastName
		{
			get { return PropertyMetadata.LastName.GetValue(this); }			
			set { PropertyMetadata.LastName.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for TrainingID.
        /// There are no comments for TrainingID in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="TrainingID", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[StringLengthVerifier(IsRequired=true, MaxValue=150, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_TrainingID")]
 		public string TrainingID
		{
			get { return PropertyMetadata.TrainingID.GetValue(this); }			
			set { PropertyMetadata.TrainingID.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for TrainingVersionId.
        /// There are no comments for TrainingVersionId in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="TrainingVersionId", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_TrainingVersionId")]
		public System.Guid TrainingVersionId
		{
			get { return PropertyMetadata.TrainingVersionId.GetValue(this); }			
			set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
		}
		
 
 		
		
        /// <summary>
        /// Gets or sets the value for Title.
        /// There are no comments for Title in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="Title", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[StringLengthVerifier(IsRequired=true, MaxValue=250, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_Title")]
 		public string Title
		{
			get { return PropertyMetadata.Title.GetValue(this); }			
			set { PropertyMetadata.Title.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for Version.
        /// There are no comments for Version in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="Version", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[StringLengthVerifier(IsRequired=true, MaxValue=150, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_Version")]
 		public string Version
		{
			get { return PropertyMetadata.Version.GetValue(this); }			
			set { PropertyMetadata.Version.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for EffectiveFrom.
        /// There are no comments for EffectiveFrom in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="EffectiveFrom", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_EffectiveFrom")]
		public System.DateTime EffectiveFrom
		{
			get { return PropertyMetadata.EffectiveFrom.GetValue(this); }			
			set { PropertyMetadata.EffectiveFrom.SetValue(this, value); }
		}
		
 
 		
		
        /// <summary>
        /// Gets or sets the value for EffectiveTo.
        /// There are no comments for EffectiveTo in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="EffectiveTo", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_EffectiveTo")]
		public System.DateTime EffectiveTo
		{
			get { return PropertyMetadata.EffectiveTo.GetValue(this); }			
			set { PropertyMetadata.EffectiveTo.SetValue(this, value); }
		}
		
 
 		
		
        /// <summary>
        /// Gets or sets the value for TrainingTypeName.
        /// There are no comments for TrainingTypeName in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="TrainingTypeName", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[StringLengthVerifier(IsRequired=true, MaxValue=50, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_TrainingTypeName")]
 		public string TrainingTypeName
		{
			get { return PropertyMetadata.TrainingTypeName.GetValue(this); }			
			set { PropertyMetadata.TrainingTypeName.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for AppointmentStart.
        /// There are no comments for AppointmentStart in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="AppointmentStart", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_AppointmentStart")]
		public System.DateTime AppointmentStart
		{
			get { return PropertyMetadata.AppointmentStart.GetValue(this); }			
			set { PropertyMetadata.AppointmentStart.SetValue(this, value); }
		}
		
 
 		
		
        /// <summary>
        /// Gets or sets the value for AppointmentEnd.
        /// There are no comments for AppointmentEnd in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="AppointmentEnd", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[RequiredValueVerifier(ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_AppointmentEnd")]
		public System.DateTime AppointmentEnd
		{
			get { return PropertyMetadata.AppointmentEnd.GetValue(this); }			
			set { PropertyMetadata.AppointmentEnd.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for AppointmentStatus.
        /// There are no comments for AppointmentStatus in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="AppointmentStatus", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[StringLengthVerifier(IsRequired=true, MaxValue=50, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_AppointmentStatus")]
 		public string AppointmentStatus
		{
			get { return PropertyMetadata.AppointmentStatus.GetValue(this); }			
			set { PropertyMetadata.AppointmentStatus.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for SuccessFlag.
        /// There are no comments for SuccessFlag in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="SuccessFlag", AutoGenerateField=true)]
		[DataMember]		
 		public bool? SuccessFlag
		{
			get { return PropertyMetadata.SuccessFlag.GetValue(this); }			
			set { PropertyMetadata.SuccessFlag.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for TrainerInternalId.
        /// There are no comments for TrainerInternalId in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="TrainerInternalId", AutoGenerateField=true)]
		[DataMember]		
 		public System.Guid? TrainerInternalId
		{
			get { return PropertyMetadata.TrainerInternalId.GetValue(this); }			
			set { PropertyMetadata.TrainerInternalId.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for TrainerFirstName.
        /// There are no comments for TrainerFirstName in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="TrainerFirstName", AutoGenerateField=true)]
		[DataMember]		
		[StringLengthVerifier(IsRequired=false, MaxValue=50, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_TrainerFirstName")]
 		public string TrainerFirstName
		{
			get { return PropertyMetadata.TrainerFirstName.GetValue(this); }			
			set { PropertyMetadata.TrainerFirstName.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for TrainerLastName.
        /// There are no comments for TrainerLastName in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="TrainerLastName", AutoGenerateField=true)]
		[DataMember]		
		[StringLengthVerifier(IsRequired=false, MaxValue=250, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_TrainerLastName")]
 		public string TrainerLastName
		{
			get { return PropertyMetadata.TrainerLastName.GetValue(this); }			
			set { PropertyMetadata.TrainerLastName.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for AttendanceType.
        /// There are no comments for AttendanceType in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="AttendanceType", AutoGenerateField=true)]
		[DataMember]		
		[StringLengthVerifier(IsRequired=false, MaxValue=50, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_AttendanceType")]
 		public string AttendanceType
		{
			get { return PropertyMetadata.AttendanceType.GetValue(this); }			
			set { PropertyMetadata.AttendanceType.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for ApptNotes.
        /// There are no comments for ApptNotes in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="ApptNotes", AutoGenerateField=true)]
		[DataMember]		
		[StringLengthVerifier(IsRequired=false, MaxValue=1000, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_ApptNotes")]
 		public string ApptNotes
		{
			get { return PropertyMetadata.ApptNotes.GetValue(this); }			
			set { PropertyMetadata.ApptNotes.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for AppointmentId.
        /// There are no comments for AppointmentId in the schema.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="AppointmentId", AutoGenerateField=true)]
		[DataMember]		
 		public System.Guid? AppointmentId
		{
			get { return PropertyMetadata.AppointmentId.GetValue(this); }			
			set { PropertyMetadata.AppointmentId.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for Trainers.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="Trainers", AutoGenerateField=true)]
		[DataMember]		
		[StringLengthVerifier(IsRequired=false, MaxValue=1000, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_Trainers")]
 		public string Trainers
		{
			get { return PropertyMetadata.Trainers.GetValue(this); }			
			set { PropertyMetadata.Trainers.SetValue(this, value); }
		}
 
 
        /// <summary>
        /// Gets or sets the value for TrainingRegulation.
        /// </summary>	
        [Bindable(true, BindingDirection.TwoWay)]
		[DataAnnotations.Editable(true)]		
        [Display(Name="TrainingRegulation", AutoGenerateField=true)]
        [Key]
		[DataMember]	
		[StringLengthVerifier(IsRequired=true, MaxValue=250, ErrorMessageResourceName="ViewEmployeesTrainingHistoryReport_TrainingRegulation")]
 		public string TrainingRegulation
		{
			get { return PropertyMetadata.TrainingRegulation.GetValue(this); }			
			set { PropertyMetadata.TrainingRegulation.SetValue(this, value); }
		}
 
		#endregion
		
		#region Property name class
		
        /// <summary>
        /// Contains the names for all the properties on the <see cref="ViewEmployeesTrainingHistoryReport"/> entity.
        /// </summary>
        public new class EntityPropertyNames : Entity.EntityPropertyNames
        {
            
			/// <summary>
			/// These constants must match the names passed to the DataEntityProperty constructors
			/// above. Renaming a property means changing both, or name-based lookups will find
			/// nothing. The 'new' modifier hides any member of the same name in the base
			/// Entity.EntityPropertyNames.
			/// </summary>
			public new const string ViewInternalId = "ViewInternalId";
			public new const string EmployeeId = "EmployeeId";
			public new const string FirstName = "FirstName";
			public new const string LastName = "LastName";
			public new const string TrainingID = "TrainingID";
			public new const string TrainingVersionId = "TrainingVersionId";
			public new const string Title = "Title";
			public new const string Version = "Version";
			public new const string EffectiveFrom = "EffectiveFrom";
			public new const string EffectiveTo = "EffectiveTo";
			public new const string TrainingTypeName = "TrainingTypeName";
			public new const string AppointmentStart = "AppointmentStart";
			public new const string AppointmentEnd = "AppointmentEnd";
			public new const string AppointmentStatus = "AppointmentStatus";
			public new const string SuccessFlag = "SuccessFlag";
			public new const string TrainerInternalId = "TrainerInternalId";
			public new const string TrainerFirstName = "TrainerFirstName";
			public new const string TrainerLastName = "TrainerLastName";
			public new const string AttendanceType = "AttendanceType";
			public new const string ApptNotes = "ApptNotes";
			public new const string AppointmentId = "AppointmentId";
			public new const string Trainers = "Trainers";
			public new const string TrainingRegulation = "TrainingRegulation";

        }

        #endregion
	}
}
