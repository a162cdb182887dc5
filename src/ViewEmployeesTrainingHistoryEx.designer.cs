#pragma warning disable 1591

namespace DomainModel {
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.Runtime.Serialization;
	using System;
	using IdeaBlade.Core;
	using IdeaBlade.EntityModel;
	using IdeaBlade.EntityModel.Validation;
	using IdeaBlade.Validation;
	
	
		/// <summary>
		/// There are no comments for ViewEmployeesTrainingHistoryEx in the schema.
		/// </summary>
		[DefaultEntitySetNameAttribute("DataModelSkillConContext.ViewEmployeesTrainingHistoryExes")]
		[DataSourceKeyNameAttribute("DataModelSkillConContext")]
		[DataContractAttribute(IsReference=true)]
		public class ViewEmployeesTrainingHistoryEx : Entity {

			public static String PathFor(Expression<Func<ViewEmployeesTrainingHistoryEx, Object>> expr) {
				return (PropertyPath.For<ViewEmployeesTrainingHistoryEx>(expr));
			}
			#region Properties
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Key()]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="EmployeeId")]
			[RequiredValueVerifier(ErrorMessageResourceName=@"ViewEmployeesTrainingHistoryEx_EmployeeId")]
			public System.Guid EmployeeId {
				get {
					return (System.Guid) (PropertyMetadata.EmployeeId.GetValue(this));
				}
				set {
					PropertyMetadata.EmployeeId.SetValue(this, value);
				}
			}
			
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Key()]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="FirstName")]
			[StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName=@"ViewEmployeesTrainingHistoryEx_FirstName")]
			public string FirstName {
				get {
					return (string) (PropertyMetadata.FirstName.GetValue(this));
				}
				set {
					PropertyMetadata.FirstName.SetValue(this, value);
				}
			}
			
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Key()]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="LastName")]
			[StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName=@"ViewEmployeesTrainingHistoryEx_LastName")]
			public string LastName {
				get {
					return (string) (PropertyMetadata.LastName.GetValue(this));
				}
				set {
					PropertyMetadata.LastName.SetValue(this, value);
				}
			}
			
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Key()]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="TrainingVersionId")]
			[RequiredValueVerifier(ErrorMessageResourceName=@"ViewEmployeesTrainingHistoryEx_TrainingVersionId")]
			public System.Guid TrainingVersionId {
				get {
					return (System.Guid) (PropertyMetadata.TrainingVersionId.GetValue(this));
				}
				set {
					PropertyMetadata.TrainingVersionId.SetValue(this, value);
				}
			}
			
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Key()]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="Title")]
			[StringLengthVerifier(MaxValue=250, IsRequired=true, ErrorMessageResourceName=@"ViewEmployeesTrainingHistoryEx_Title")]
			public string Title {
				get {
					return (string) (PropertyMetadata.Title.GetValue(this));
				}
				set {
					PropertyMetadata.Title.SetValue(this, value);
				}
			}
			
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Key()]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="Version")]
			[StringLengthVerifier(MaxValue=150, IsRequired=true, ErrorMessageResourceName=@"ViewEmployeesTrainingHistoryEx_Version")]
			public string Version {
				get {
					return (string) (PropertyMetadata.Version.GetValue(this));
				}
				set {
					PropertyMetadata.Version.SetValue(this, value);
				}
			}
			
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Key()]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="AppointmentStart")]
			[RequiredValueVerifier(ErrorMessageResourceName=@"ViewEmployeesTrainingHistoryEx_AppointmentStart")]
			public System.DateTime AppointmentStart {
				get {
					return (System.DateTime) (PropertyMetadata.AppointmentStart.GetValue(this));
				}
				set {
					PropertyMetadata.AppointmentStart.SetValue(this, value);
				}
			}
			
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Key()]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="AppointmentEnd")]
			[RequiredValueVerifier(ErrorMessageResourceName=@"ViewEmployeesTrainingHistoryEx_AppointmentEnd")]
			public System.DateTime AppointmentEnd {
				get {
					return (System.DateTime) (PropertyMetadata.AppointmentEnd.GetValue(this));
				}
				set {
					PropertyMetadata.AppointmentEnd.SetValue(this, value);
				}
			}
			
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Key()]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="AppointmentStatus")]
			[StringLengthVerifier(MaxValue=50, IsRequired=true, ErrorMessageResourceName=@"ViewEmployeesTrainingHistoryEx_AppointmentStatus")]
			public string AppointmentStatus {
				get {
					return (string) (PropertyMetadata.AppointmentStatus.GetValue(this));
				}
				set {
					PropertyMetadata.AppointmentStatus.SetValue(this, value);
				}
			}
			
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="SuccessFlag")]
			public System.Boolean? SuccessFlag {
				get {
					return (System.Boolean?) (PropertyMetadata.SuccessFlag.GetValue(this));
				}
				set {
					PropertyMetadata.SuccessFlag.SetValue(this, value);
				}
			}
			
			[DataMemberAttribute()]
			[Bindable(true, BindingDirection.TwoWay)]
			[Editable(true)]
			[Display(AutoGenerateField=true, Name="AppointmentId")]
			public System.Guid? AppointmentId {
				get {
					return (System.Guid?) (PropertyMetadata.AppointmentId.GetValue(this));
				}
				set {
					PropertyMetadata.AppointmentId.SetValue(this, value);
				}
			}
			
			#endregion Properties
			
			#region Initialize
			
			/// <summary>
			/// Initializes a new <see cref="ViewEmployeesTrainingHistoryEx"/> instance.
			/// </summary>
			public ViewEmployeesTrainingHistoryEx() : base() {
			}
			#endregion Initialize
			
			#region Property Metadata
			
			/// <summary>
			/// Type-specific metadata for Entity properties.
			/// </summary>
			public class PropertyMetadata {
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, System.Guid> EmployeeId = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, System.Guid>("EmployeeId", false, true, ConcurrencyStrategy.None, false, null, true);
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, String> FirstName = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, String>("FirstName", false, true, ConcurrencyStrategy.None, false, null, true);
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, String> LastName = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, String>("LastName", false, true, ConcurrencyStrategy.None, false, null, true);
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, System.Guid> TrainingVersionId = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, System.Guid>("TrainingVersionId", false, true, ConcurrencyStrategy.None, false, null, true);
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, String> Title = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, String>("Title", false, true, ConcurrencyStrategy.None, false, null, true);
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, String> Version = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, String>("Version", false, true, ConcurrencyStrategy.None, false, null, true);
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, System.DateTime> AppointmentStart = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, System.DateTime>("AppointmentStart", false, true, ConcurrencyStrategy.None, false, null, true);
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, System.DateTime> AppointmentEnd = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, System.DateTime>("AppointmentEnd", false, true, ConcurrencyStrategy.None, false, null, true);
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, String> AppointmentStatus = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, String>("AppointmentStatus", false, true, ConcurrencyStrategy.None, false, null, true);
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, Nullable<System.Boolean>> SuccessFlag = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, Nullable<System.Boolean>>("SuccessFlag", true, false, ConcurrencyStrategy.None, false, null, true);
				public readonly static DataEntityProperty<ViewEmployeesTrainingHistoryEx, Nullable<System.Guid>> AppointmentId = new DataEntityProperty<ViewEmployeesTrainingHistoryEx, Nullable<System.Guid>>("AppointmentId", true, false, ConcurrencyStrategy.None, false, null, true);
			}
			#endregion Property Metadata
			
			#region EntityPropertyNames
			
			/// <summary>
			/// Type-specific collection of EntityProperty names for Entity properties and complex type properties.
			/// </summary>
			public new class EntityPropertyNames : Entity.EntityPropertyNames{
				public const String EmployeeId = @"EmployeeId";
				public const String FirstName = @"FirstName";
				public const String LastName = @"LastName";
				public const String TrainingVersionId = @"TrainingVersionId";
				public const String Title = @"Title";
				public const String Version = @"Version";
				public const String AppointmentStart = @"AppointmentStart";
				public const String AppointmentEnd = @"AppointmentEnd";
				public const String AppointmentStatus = @"AppointmentStatus";
				public const String SuccessFlag = @"SuccessFlag";
				public const String AppointmentId = @"AppointmentId";
			}
			#endregion EntityPropertyNames
		}
}
#pragma warning restore 1591
