/*
 * Represents one row of an employee's training history: the employee, the training version and
 * title, the appointment's start, end and status, and an optional success flag. GetHistory loads
 * the rows for one employee through the entity manager that already holds that employee, then
 * reads them into a list. As in ViewCurriculumVersions, each property reads and writes through a
 * static descriptor in PropertyMetadata. Nine of the ten properties form a composite key, leaving
 * only SuccessFlag outside it, and EntityPropertyNames repeats the property names as string
 * constants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using DomainModel;
using System.Linq;

namespace DomainModel {

[DefaultEntitySetName("DataModelSkillConContext.ViewEmployeesTrainingHistories")]
[DataSourceKeyName("DataModelSkillConContext")]
[DataContract(IsReference = true)]
public class ViewEmployeesTrainingHistory : Entity {
  /// <summary>
  /// Takes no manager argument and instead uses the one the employee is attached to. It queries by
  /// employee.InternalId, and ToList reads the result immediately. There is no argument check, so a
  /// null employee throws NullReferenceException. So does an employee whose EntityManager is null
  /// or not a DomainModelEntityManager, because the as-cast then yields null.
  /// </summary>
  public static System.Collections.Generic.IList<ViewEmployeesTrainingHistory> GetHistory(Employee employee) {
    var query = (employee.EntityAspect.EntityManager as DomainModelEntityManager)
                      .GetEmployeeTrainingHistory(employee.InternalId).ToList();
    return query;
  }

  /// <summary>
  /// This is the same helper as in ViewCurriculumVersions. It resolves a lambda such as x =&gt;
  /// x.AppointmentStatus to a property path string through PropertyPath.For.
  /// </summary>
  public static string PathFor(System.Linq.Expressions.Expression<Func<ViewEmployeesTrainingHistory, object>> expr) {
    return PropertyPath.For(expr);
  }

  /// <summary>
  /// EmployeeId through AppointmentStatus all carry [Key], so two history rows count as the same
  /// entity only when all nine values match. Two rows that differ only in SuccessFlag share a key.
  /// </summary>
  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "EmployeeId", AutoGenerateField = true)]
  [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesTrainingHistory_EmployeeId")]
  public System.Guid EmployeeId {
      // Accessors keep nothing in fields; the PropertyMetadata descriptor gets and sets the value
      // on this instance.
      get { return PropertyMetadata.EmployeeId.GetValue(this); }
      set { PropertyMetadata.EmployeeId.SetValue(this, value); }
  }

  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "FirstName", AutoGenerateField = true)]
  [StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTrainingHistory_FirstName")]
  public string FirstName {
      get { return PropertyMetadata.FirstName.GetValue(this); }
      set { PropertyMetadata.FirstName.SetValue(this, value); }
  }

  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "LastName", AutoGenerateField = true)]
  [StringLengthVerifier(MaxValue = 250, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTrainingHistory_LastName")]
  public string LastName {
      get { return PropertyMetadata.LastName.GetValue(this); }
      set { PropertyMetadata.LastName.SetValue(this, value); }
  }

  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "TrainingVersionId", AutoGenerateField = true)]
  [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesTrainingHistory_TrainingVersionId")]
  public System.Guid TrainingVersionId {
      get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
      set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
  }

  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "Title", AutoGenerateField = true)]
  [StringLengthVerifier(MaxValue = 250, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTrainingHistory_Title")]
  public string Title {
      get { return PropertyMetadata.Title.GetValue(this); }
      set { PropertyMetadata.Title.SetValue(this, value); }
  }

  /// <summary>
  /// This Version is required, capped at 150 characters and part of the key. In
  /// ViewCurriculumVersions, Version is optional, capped at 25 characters and outside the key.
  /// </summary>
  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "Version", AutoGenerateField = true)]
  [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTrainingHistory_Version")]
  public string Version {
      get { return PropertyMetadata.Version.GetValue(this); }
      set { PropertyMetadata.Version.SetValue(this, value); }
  }

  /// <summary>
  /// Start and end times are both key parts. Two appointments for the same employee, training
  /// version and status are therefore told apart by their times.
  /// </summary>
  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "AppointmentStart", AutoGenerateField = true)]
  [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesTrainingHistory_AppointmentStart")]
  public System.DateTime AppointmentStart {
      get { return PropertyMetadata.AppointmentStart.GetValue(this); }
      set { PropertyMetadata.AppointmentStart.SetValue(this, value); }
  }

  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "AppointmentEnd", AutoGenerateField = true)]
  [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesTrainingHistory_AppointmentEnd")]
  public System.DateTime AppointmentEnd {
      get { return PropertyMetadata.AppointmentEnd.GetValue(this); }
      set { PropertyMetadata.AppointmentEnd.SetValue(this, value); }
  }

  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "AppointmentStatus", AutoGenerateField = true)]
  [StringLengthVerifier(MaxValue = 50, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesTrainingHistory_AppointmentStatus")]
  public string AppointmentStatus {
      get { return PropertyMetadata.AppointmentStatus.GetValue(this); }
      set { PropertyMetadata.AppointmentStatus.SetValue(this, value); }
  }

  /// <summary>
  /// Nullable with no verifier, so it takes three states, true, false or null, and no value is
  /// required.
  /// </summary>
  [DataMember]
  [Editable(true)]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "SuccessFlag", AutoGenerateField = true)]
  public System.Nullable<System.Boolean> SuccessFlag {
      get { return PropertyMetadata.SuccessFlag.GetValue(this); }
      set { PropertyMetadata.SuccessFlag.SetValue(this, value); }
  }
  
  public class PropertyMetadata {
    /// <summary>
    /// Each descriptor's name string matches its property and its EntityPropertyNames constant;
    /// change all three together when renaming.
    /// </summary>
    public readonly static DataEntityProperty<ViewEmployeesTrainingHistory, System.Guid> EmployeeId = new DataEntityProperty<ViewEmployeesTrainingHistory, System.Guid>("EmployeeId", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewEmployeesTrainingHistory, System.String> FirstName = new DataEntityProperty<ViewEmployeesTrainingHistory, System.String>("FirstName", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewEmployeesTrainingHistory, System.String> LastName = new DataEntityProperty<ViewEmployeesTrainingHistory, System.String>("LastName", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewEmployeesTrainingHistory, System.Guid> TrainingVersionId = new DataEntityProperty<ViewEmployeesTrainingHistory, System.Guid>("TrainingVersionId", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewEmployeesTrainingHistory, System.String> Title = new DataEntityProperty<ViewEmployeesTrainingHistory, System.String>("Title", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewEmployeesTrainingHistory, System.String> Version = new DataEntityProperty<ViewEmployeesTrainingHistory, System.String>("Version", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewEmployeesTrainingHistory, System.DateTime> AppointmentStart = new DataEntityProperty<ViewEmployeesTrainingHistory, System.DateTime>("AppointmentStart", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewEmployeesTrainingHistory, System.DateTime> AppointmentEnd = new DataEntityProperty<ViewEmployeesTrainingHistory, System.DateTime>("AppointmentEnd", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewEmployeesTrainingHistory, System.String> AppointmentStatus = new DataEntityProperty<ViewEmployeesTrainingHistory, System.String>("AppointmentStatus", false, true, ConcurrencyStrategy.None, false, null, true);
    /// <summary>
    /// SuccessFlag's descriptor passes true, false as the two flags after the name, while all keyed
    /// properties pass false, true. The non-keyed Version in ViewCurriculumVersions uses the same
    /// flip.
    /// </summary>
    public readonly static DataEntityProperty<ViewEmployeesTrainingHistory, System.Nullable<System.Boolean>> SuccessFlag = new DataEntityProperty<ViewEmployeesTrainingHistory, System.Nullable<System.Boolean>>("SuccessFlag", true, false, ConcurrencyStrategy.None, false, null, true);
  
  }
  
  /// <summary>
  /// Adds constants for the ten property names on top of those inherited from
  /// Entity.EntityPropertyNames, for code that refers to properties by string.
  /// </summary>
  public class EntityPropertyNames : Entity.EntityPropertyNames {
    public const string EmployeeId = "EmployeeId";
    public const string FirstName = "FirstName";
    public const string LastName = "LastName";
    public const string TrainingVersionId = "TrainingVersionId";
    public const string Title = "Title";
    public const string Version = "Version";
    public const string AppointmentStart = "AppointmentStart";
    public const string AppointmentEnd = "AppointmentEnd";
    public const string AppointmentStatus = "AppointmentStatus";
    public const string SuccessFlag = "SuccessFlag";
  }
}
}
