/*
 * Maps one row of the supervisor notification overview data source to an IdeaBlade DevForce entity
 * with sixteen scalar columns. The columns cover a person, a supervisor, a training and its
 * version, several dates and a notification count. Each public property reads and writes through a
 * matching static DataEntityProperty in the nested PropertyMetadata class, so an instance keeps no
 * backing fields of its own. Every property carries [Key], which makes the entity key the
 * combination of all sixteen columns. The nested EntityPropertyNames class repeats each property
 * name as a string constant, and the Queries partial of this class loads lists of these entities.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using IdeaBlade.EntityModel;

namespace DomainModel {
  /// <summary>
  /// EmployeeNotificationOverviewBySupervisor entity class.
  /// </summary>
  [DataSourceKeyName("SkillConDataWarehouseContext")]
  [DataContract(IsReference = true)]
  [DefaultEntitySetName("SkillConDataWarehouseContext.dwViewEmployeeNotificationOverviewBySupervisor")]
  public partial class dwViewEmployeeNotificationOverviewBySupervisor : Entity {

    #region IEntity interface 
    
    /// <summary>
    /// Generate a property path suitable for referencing metadata.
    /// </summary>
    /// <param name="expr">Lambda expression evaluating to a property</param>
    /// <returns>Property path string</returns>
    public static string PathFor(Expression<Func<dwViewEmployeeNotificationOverviewBySupervisor, object>> expr) { return PropertyPath.For(expr); }
    #endregion

    #region Public Properties 
    /// <summary>
    /// Gets or sets the DateTimeStamp.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "DateTimeStamp", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_DateTimeStamp")]
    public System.DateTime DateTimeStamp {
      // Reads through the shared PropertyMetadata.DateTimeStamp descriptor rather than an instance
      // field; the setter below writes through the same descriptor, so both refer to one stored
      // value.
      get { return PropertyMetadata.DateTimeStamp.GetValue(this); }
      // Because every column belongs to the key, assigning a different timestamp gives this row a
      // different key, not just a different attribute.
      set { PropertyMetadata.DateTimeStamp.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the ProcessCompletedId.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "ProcessCompletedId", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_ProcessCompletedId")]
    public System.Guid ProcessCompletedId {
      // Guid key column validated by a RequiredValueVerifier; the string columns use a
      // StringLengthVerifier with a length limit instead.
      get { return PropertyMetadata.ProcessCompletedId.GetValue(this); }
      set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the PersonInternalId.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonInternalId", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_PersonInternalId")]
    public System.Guid PersonInternalId {
      // PersonInternalId is a Guid while PersonId below is a string. Both are key columns, so a
      // row matches another only when both agree along with all the remaining columns.
      get { return PropertyMetadata.PersonInternalId.GetValue(this); }
      set { PropertyMetadata.PersonInternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the PersonId.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonId", AutoGenerateField = true)]
    [Key]
    [StringLengthVerifier(MaxValue = 150,IsRequired = true,ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_PersonId")]
    public System.String PersonId {
      // The StringLengthVerifier sets MaxValue 150 and IsRequired true, so a missing value or one
      // over 150 characters is reported under the
      // dwViewEmployeeNotificationOverviewBySupervisor_PersonId resource name.
      get { return PropertyMetadata.PersonId.GetValue(this); }
      set { PropertyMetadata.PersonId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the PersonFullName.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonFullName", AutoGenerateField = true)]
    [Key]
    [StringLengthVerifier(MaxValue = 150,IsRequired = true,ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_PersonFullName")]
    public System.String PersonFullName {
      // Same required, 150-character limit as PersonId. Since the name text is part of the key,
      // two rows that differ only in how the name is written are distinct entities.
      get { return PropertyMetadata.PersonFullName.GetValue(this); }
      set { PropertyMetadata.PersonFullName.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the SupervisorInternalId.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "SupervisorInternalId", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_SupervisorInternalId")]
    public System.Guid SupervisorInternalId {
      // Has the same Guid type as the supervisorId that the Queries partial passes to the manager
      // when it loads these rows.
      get { return PropertyMetadata.SupervisorInternalId.GetValue(this); }
      set { PropertyMetadata.SupervisorInternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the TrainingInternalId.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingInternalId", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_TrainingInternalId")]
    public System.Guid TrainingInternalId {
      // TrainingInternalId and the string TrainingId below follow the same Guid-plus-string
      // pairing as the person columns above.
      get { return PropertyMetadata.TrainingInternalId.GetValue(this); }
      set { PropertyMetadata.TrainingInternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the TrainingId.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingId", AutoGenerateField = true)]
    [Key]
    [StringLengthVerifier(MaxValue = 150,IsRequired = true,ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_TrainingId")]
    public System.String TrainingId {
      // Required string of at most 150 characters, checked by its StringLengthVerifier.
      get { return PropertyMetadata.TrainingId.GetValue(this); }
      set { PropertyMetadata.TrainingId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the TrainingVersionInternalId.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersionInternalId", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_TrainingVersionInternalId")]
    public System.Guid TrainingVersionInternalId {
      // Guid that pairs with the four TrainingVersion columns after it; all five are part of the
      // key like everything else here.
      get { return PropertyMetadata.TrainingVersionInternalId.GetValue(this); }
      set { PropertyMetadata.TrainingVersionInternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the TrainingVersionTitle.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersionTitle", AutoGenerateField = true)]
    [Key]
    [StringLengthVerifier(MaxValue = 250,IsRequired = true,ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_TrainingVersionTitle")]
    public System.String TrainingVersionTitle {
      // TrainingVersionTitle is the only string column allowed 250 characters; PersonId,
      // PersonFullName, TrainingId and TrainingVersion all stop at 150.
      get { return PropertyMetadata.TrainingVersionTitle.GetValue(this); }
      set { PropertyMetadata.TrainingVersionTitle.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the TrainingVersion.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersion", AutoGenerateField = true)]
    [Key]
    [StringLengthVerifier(MaxValue = 150,IsRequired = true,ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_TrainingVersion")]
    public System.String TrainingVersion {
      // Stored as text rather than a number, required and limited to 150 characters, so any
      // comparison between versions is a string comparison.
      get { return PropertyMetadata.TrainingVersion.GetValue(this); }
      set { PropertyMetadata.TrainingVersion.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the TrainingVersionEffectiveFrom.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersionEffectiveFrom", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_TrainingVersionEffectiveFrom")]
    public System.DateTime TrainingVersionEffectiveFrom {
      // EffectiveFrom and EffectiveTo are both non-nullable DateTime, so every row carries a
      // concrete date for each; neither can be null.
      get { return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this); }
      set { PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the TrainingVersionEffectiveTo.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersionEffectiveTo", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_TrainingVersionEffectiveTo")]
    public System.DateTime TrainingVersionEffectiveTo {
      // Read and written through its own descriptor exactly like EffectiveFrom; nothing in this
      // class checks that the two dates are in order.
      get { return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this); }
      set { PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the NextDue.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "NextDue", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_NextDue")]
    public System.DateTime NextDue {
      // NextDue and ToBeDoneDate are separate non-nullable DateTime columns, and this class
      // derives neither from the other.
      get { return PropertyMetadata.NextDue.GetValue(this); }
      set { PropertyMetadata.NextDue.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the ToBeDoneDate.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "ToBeDoneDate", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_ToBeDoneDate")]
    public System.DateTime ToBeDoneDate {
      // Set independently of NextDue; changing it changes the row's key because the column is
      // marked [Key].
      get { return PropertyMetadata.ToBeDoneDate.GetValue(this); }
      set { PropertyMetadata.ToBeDoneDate.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the NumberOfNotificationSent.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "NumberOfNotificationSent", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewEmployeeNotificationOverviewBySupervisor_NumberOfNotificationSent")]
    public System.Int32 NumberOfNotificationSent {
      // NumberOfNotificationSent is the only Int32 column; as part of the key, a changed count
      // gives the row a new identity.
      get { return PropertyMetadata.NumberOfNotificationSent.GetValue(this); }
      set { PropertyMetadata.NumberOfNotificationSent.SetValue(this, value); }
    }
    #endregion

    #region Property Metadata

    /// <summary>
    /// dwViewEmployeeNotificationOverviewBySupervisor property metadata.
    /// </summary>
    public partial class PropertyMetadata {
      /// <summary>
      /// Each descriptor is created once for the type and shared by all instances. Its name string
      /// must equal the property name and matches the constant in EntityPropertyNames. The two
      /// booleans after the name are false then true for every column in this class. That is the
      /// same pairing dwViewLightRegisterLST uses for its one [Key] column, while its nullable
      /// columns use true then false.
      /// </summary>
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.DateTime> DateTimeStamp =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.DateTime>("DateTimeStamp",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.Guid> ProcessCompletedId =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.Guid>("ProcessCompletedId",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.Guid> PersonInternalId =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.Guid>("PersonInternalId",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.String> PersonId =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.String>("PersonId",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.String> PersonFullName =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.String>("PersonFullName",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.Guid> SupervisorInternalId =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.Guid>("SupervisorInternalId",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.Guid> TrainingInternalId =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.Guid>("TrainingInternalId",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.String> TrainingId =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.String>("TrainingId",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.Guid> TrainingVersionInternalId =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.Guid>("TrainingVersionInternalId",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.String> TrainingVersionTitle =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.String>("TrainingVersionTitle",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.String> TrainingVersion =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.String>("TrainingVersion",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.DateTime> TrainingVersionEffectiveFrom =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.DateTime>("TrainingVersionEffectiveFrom",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.DateTime> TrainingVersionEffectiveTo =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.DateTime>("TrainingVersionEffectiveTo",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.DateTime> NextDue =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.DateTime>("NextDue",false,true,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.DateTime> ToBeDoneDate =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.DateTime>("ToBeDoneDate",false,true,ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// Last descriptor. Adding a column means adding a property above, a descriptor here and a
      /// constant below, all spelled the same.
      /// </summary>
      public static readonly DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor,System.Int32> NumberOfNotificationSent =
           new DataEntityProperty<dwViewEmployeeNotificationOverviewBySupervisor, System.Int32>("NumberOfNotificationSent",false,true,ConcurrencyStrategy.None, false, null, true);
    }
    #endregion

    #region EntityPropertyNames

    /// <summary>
    /// The new modifier hides the base Entity.EntityPropertyNames while deriving from it, so one
    /// class exposes both the inherited names and these sixteen.
    /// </summary>
    public new class EntityPropertyNames : Entity.EntityPropertyNames {
      /// <summary>
      /// Each constant equals its property's name and the string given to its descriptor. Renaming
      /// a property without renaming these leaves string-based lookups pointing at a name the class
      /// no longer has.
      /// </summary>
      public const string DateTimeStamp = "DateTimeStamp";
      public const string ProcessCompletedId = "ProcessCompletedId";
      public const string PersonInternalId = "PersonInternalId";
      public const string PersonId = "PersonId";
      public const string PersonFullName = "PersonFullName";
      public const string SupervisorInternalId = "SupervisorInternalId";
      public const string TrainingInternalId = "TrainingInternalId";
      public const string TrainingId = "TrainingId";
      public const string TrainingVersionInternalId = "TrainingVersionInternalId";
      public const string TrainingVersionTitle = "TrainingVersionTitle";
      public const string TrainingVersion = "TrainingVersion";
      public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
      public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";
      public const string NextDue = "NextDue";
      public const string ToBeDoneDate = "ToBeDoneDate";
      public const string NumberOfNotificationSent = "NumberOfNotificationSent";
    }
    #endregion
  }
}
