/*
 * Maps one row of a data source to a small DevForce entity keyed by a single Guid and carrying
 * three nullable columns: an employee id, a training version id and a date. As in the other entity
 * classes, each property reads and writes through a static DataEntityProperty in the nested
 * PropertyMetadata class. The nested EntityPropertyNames class holds the property names as
 * constants.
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
  /// LightRegisterLST entity class.
  /// </summary>
  [DataSourceKeyName("SkillConDataWarehouseContext")]
  [DataContract(IsReference = true)]
  [DefaultEntitySetName("SkillConDataWarehouseContext.dwViewLightRegisterLSTs")]
  public partial class dwViewLightRegisterLST : Entity {

    #region IEntity interface 
    
    /// <summary>
    /// Generate a property path suitable for referencing metadata.
    /// </summary>
    /// <param name="expr">Lambda expression evaluating to a property</param>
    /// <returns>Property path string</returns>
    public static string PathFor(Expression<Func<dwViewLightRegisterLST, object>> expr) { return PropertyPath.For(expr); }
    #endregion

    #region Public Properties 
    /// <summary>
    /// Gets or sets the InternalId.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "dwViewLightRegisterLST_InternalId")]
    public System.Guid InternalId {
      // InternalId is the only [Key] column and the only non-nullable one. Entity identity rests
      // on it alone, and a RequiredValueVerifier checks it.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the EmployeeId.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "EmployeeId", AutoGenerateField = true)]
    public System.Guid? EmployeeId {
      // Nullable Guid with no verifier attribute, so a row can have no employee id at all; readers
      // must handle null.
      get { return PropertyMetadata.EmployeeId.GetValue(this); }
      set { PropertyMetadata.EmployeeId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the TrainingVersionId.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingVersionId", AutoGenerateField = true)]
    public System.Guid? TrainingVersionId {
      // Same nullable pattern as EmployeeId. A missing value reads back as null rather than
      // Guid.Empty.
      get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
      set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
    }

    /// <summary>
    /// Gets or sets the LastSuccessfulAttended.
    /// </summary>
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "LastSuccessfulAttended", AutoGenerateField = true)]
    public System.DateTime? LastSuccessfulAttended {
      // Nullable DateTime, so code using it must check HasValue before taking Value.
      get { return PropertyMetadata.LastSuccessfulAttended.GetValue(this); }
      set { PropertyMetadata.LastSuccessfulAttended.SetValue(this, value); }
    }
    #endregion

    #region Property Metadata

    /// <summary>
    /// dwViewLightRegisterLST property metadata.
    /// </summary>
    public partial class PropertyMetadata {
      /// <summary>
      /// The booleans after the name are false then true, the same pairing every [Key] column in
      /// these classes uses.
      /// </summary>
      public static readonly DataEntityProperty<dwViewLightRegisterLST,System.Guid> InternalId =
           new DataEntityProperty<dwViewLightRegisterLST, System.Guid>("InternalId",false,true,ConcurrencyStrategy.None, false, null, true);
      /// <summary>
      /// The three nullable columns switch the pairing to true then false, in line with their
      /// nullable types and the missing [Key] attribute.
      /// </summary>
      public static readonly DataEntityProperty<dwViewLightRegisterLST,System.Guid?> EmployeeId =
           new DataEntityProperty<dwViewLightRegisterLST, System.Guid?>("EmployeeId",true,false,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewLightRegisterLST,System.Guid?> TrainingVersionId =
           new DataEntityProperty<dwViewLightRegisterLST, System.Guid?>("TrainingVersionId",true,false,ConcurrencyStrategy.None, false, null, true);
      public static readonly DataEntityProperty<dwViewLightRegisterLST,System.DateTime?> LastSuccessfulAttended =
           new DataEntityProperty<dwViewLightRegisterLST, System.DateTime?>("LastSuccessfulAttended",true,false,ConcurrencyStrategy.None, false, null, true);
    }
    #endregion

    #region EntityPropertyNames

    /// <summary>
    /// Hides the base Entity.EntityPropertyNames while deriving from it. Each constant must stay
    /// equal to its property name and to the descriptor's name string.
    /// </summary>
    public new class EntityPropertyNames : Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string EmployeeId = "EmployeeId";
      public const string TrainingVersionId = "TrainingVersionId";
      public const string LastSuccessfulAttended = "LastSuccessfulAttended";
    }
    #endregion
  }
}
