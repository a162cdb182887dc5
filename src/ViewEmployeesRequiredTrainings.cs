/*
 * Defines an entity type whose instances are rows from the data source keyed
 * "DataModelSkillConContext", each pairing a person with a curriculum, a curriculum version and a
 * training, plus an Excluded flag. Every data property reads and writes through a static
 * DataEntityProperty in the nested PropertyMetadata class rather than through a backing field. The
 * nested EntityPropertyNames class repeats those property names as string constants. The
 * stored-procedure helpers unwrap their query argument step by step (SPQueryDisposable to
 * SPQueryId to Guid) and then ask the DomainModelEntityManager for the rows, returning them as a
 * list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;

using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;

using DomainModel;

namespace DomainModel {

  /// <summary>
  /// IsReference = true makes the data contract serializer keep object identity, so an instance
  /// reached twice in one graph is written once and referenced afterwards.
  /// </summary>
  [DataContract(IsReference = true)]
  [DataSourceKeyName("DataModelSkillConContext")]
  [DefaultEntitySetName("DataModelSkillConContext.ViewEmployeesRequiredTrainings")]
  public class ViewEmployeesRequiredTrainings : Entity {

    /// <summary>
    /// Turns a lambda such as x =&gt; x.TrainingId into the framework's property path string, so
    /// callers can name a property without a hard-coded string that a rename would silently break.
    /// </summary>
    public static string PathFor(Expression<Func<ViewEmployeesRequiredTrainings, object>> expr) {
      return PropertyPath.For<ViewEmployeesRequiredTrainings>(expr);
    }

    #region Data Properties

    /// <summary>
    /// This is the first of nine [Key] properties; an instance's identity is the combination of all
    /// nine values, so changing any of them makes it a different entity.
    /// </summary>
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_InternalId")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "InternalId", AutoGenerateField = true)]
    public Guid InternalId {
      // The getter and setter delegate to the shared metadata object, so every read and write
      // passes through the framework's property handling instead of a field on this class.
      get { return PropertyMetadata.InternalId.GetValue(this); }
      set { PropertyMetadata.InternalId.SetValue(this, value); }
    }

    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_PersonId")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonId", AutoGenerateField = true)]
    public Guid PersonId {
      get { return PropertyMetadata.PersonId.GetValue(this); }
      set { PropertyMetadata.PersonId.SetValue(this, value); }
    }

    /// <summary>
    /// A null value fails the IsRequired check, and a 151-character name fails the 150 limit.
    /// </summary>
    [Key]
    [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_PersonIDName")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonIDName", AutoGenerateField = true)]
    public string PersonIDName {
      get { return PropertyMetadata.PersonIDName.GetValue(this); }
      set { PropertyMetadata.PersonIDName.SetValue(this, value); }
    }

    /// <summary>
    /// The limit here is 250 characters, wider than the 150 allowed for PersonIDName.
    /// </summary>
    [Key]
    [StringLengthVerifier(MaxValue = 250, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_PersonLastName")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonLastName", AutoGenerateField = true)]
    public string PersonLastName {
      get { return PropertyMetadata.PersonLastName.GetValue(this); }
      set { PropertyMetadata.PersonLastName.SetValue(this, value); }
    }

    /// <summary>
    /// Unlike its neighbours, this property is not part of the key and IsRequired is false, so null
    /// passes; only values longer than 50 characters fail.
    /// </summary>
    [StringLengthVerifier(MaxValue = 50, IsRequired = false, ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_PersonFirstName")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "PersonFirstName", AutoGenerateField = true)]
    public string PersonFirstName {
      get { return PropertyMetadata.PersonFirstName.GetValue(this); }
      set { PropertyMetadata.PersonFirstName.SetValue(this, value); }
    }

    /// <summary>
    /// Required and part of the key, with an 80-character limit.
    /// </summary>
    [Key]
    [StringLengthVerifier(MaxValue = 80, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_CurriculumName")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CurriculumName", AutoGenerateField = true)]
    public string CurriculumName {
      get { return PropertyMetadata.CurriculumName.GetValue(this); }
      set { PropertyMetadata.CurriculumName.SetValue(this, value); }
    }

    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_CurriculumVersionId")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CurriculumVersionId", AutoGenerateField = true)]
    public Guid CurriculumVersionId {
      get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
    }

    /// <summary>
    /// Optional and outside the key like PersonFirstName; 25 characters is the maximum.
    /// </summary>
    [StringLengthVerifier(MaxValue = 25, IsRequired = false, ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_CurriculumVersionName")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "CurriculumVersionName", AutoGenerateField = true)]
    public string CurriculumVersionName {
      get { return PropertyMetadata.CurriculumVersionName.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); }
    }

    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_TrainingId")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingId", AutoGenerateField = true)]
    public Guid TrainingId {
      get { return PropertyMetadata.TrainingId.GetValue(this); }
      set { PropertyMetadata.TrainingId.SetValue(this, value); }
    }

    [Key]
    [StringLengthVerifier(MaxValue = 150, IsRequired = true, ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_TrainingIDName")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "TrainingIDName", AutoGenerateField = true)]
    public string TrainingIDName {
      get { return PropertyMetadata.TrainingIDName.GetValue(this); }
      set { PropertyMetadata.TrainingIDName.SetValue(this, value); }
    }

    /// <summary>
    /// Because a bool key can only be true or false, two rows that agree on every other key value
    /// but differ in Excluded are distinct entities.
    /// </summary>
    [Key]
    [RequiredValueVerifier(ErrorMessageResourceName = "ViewEmployeesRequiredTrainings_Excluded")]
    [DataMember]
    [Bindable(true, BindingDirection.TwoWay)]
    [Editable(true)]
    [Display(Name = "Excluded", AutoGenerateField = true)]
    public bool Excluded {
      get { return PropertyMetadata.Excluded.GetValue(this); }
      set { PropertyMetadata.Excluded.SetValue(this, value); }
    }

    #endregion Data Properties

    /// <summary>
    /// Each constant must stay equal to the name string passed to the matching DataEntityProperty
    /// below; the class derives from Entity.EntityPropertyNames, so it also exposes the names that
    /// base declares.
    /// </summary>
    public class EntityPropertyNames : Entity.EntityPropertyNames {
      public const string InternalId = "InternalId";
      public const string PersonId = "PersonId";
      public const string PersonIDName = "PersonIDName";
      public const string PersonLastName = "PersonLastName";
      public const string PersonFirstName = "PersonFirstName";
      public const string CurriculumName = "CurriculumName";
      public const string CurriculumVersionId = "CurriculumVersionId";
      public const string CurriculumVersionName = "CurriculumVersionName";
      public const string TrainingId = "TrainingId";
      public const string TrainingIDName = "TrainingIDName";
      public const string Excluded = "Excluded";
    }

    #region Property Metadata

    /// <summary>
    /// The two booleans after each name follow the attributes above: the two optional non-key
    /// properties (PersonFirstName, CurriculumVersionName) pass true, false, while the nine key
    /// properties pass false, true.
    /// </summary>
    public class PropertyMetadata {
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, Guid> InternalId =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,Guid>("InternalId", false, true, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, Guid> PersonId =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,Guid>("PersonId", false, true, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, string> PersonIDName =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,string>("PersonIDName", false, true, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, string> PersonLastName =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,string>("PersonLastName", false, true, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
      /// <summary>
      /// One of the two entries whose boolean pair is true, false, matching the optional, non-key
      /// attributes on the property.
      /// </summary>
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, string> PersonFirstName =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,string>("PersonFirstName", true, false, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, string> CurriculumName =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,string>("CurriculumName", false, true, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, Guid> CurriculumVersionId =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,Guid>("CurriculumVersionId", false, true, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, string> CurriculumVersionName =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,string>("CurriculumVersionName", true, false, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, Guid> TrainingId =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,Guid>("TrainingId", false, true, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, string> TrainingIDName =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,string>("TrainingIDName", false, true, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
      /// <summary>
      /// The last argument is true for every entry in this class.
      /// </summary>
      public static readonly DataEntityProperty<ViewEmployeesRequiredTrainings, bool> Excluded =
          new DataEntityProperty<ViewEmployeesRequiredTrainings,bool>("Excluded", false, true, ConcurrencyStrategy.None, false, /*PROTECTED*/null, true);
    }

    #endregion Property Metadata

    #region Stored Procedure Queries

    /// <summary>
    /// This is the public entry point; the two internal overloads below take the unwrapped forms of
    /// the query argument.
    /// </summary>
    public static IList<ViewEmployeesRequiredTrainings> GetEmployeesRequiredTrainingsBySPQuery(
        DomainModelEntityManager em, SPQueryDisposable spQuery) {
      // Both arguments are checked together, so the exception carries no parameter name telling
      // which one was null.
      if (em == null || spQuery == null) throw new ArgumentNullException();
      // Passes the SPQueryId held in Instance to the next overload, which checks it for null
      // again.
      IList<ViewEmployeesRequiredTrainings> _result = GetEmployeesRequiredTrainingsBySPQuery(em, spQuery.Instance);
      return _result;
    }

    internal static IList<ViewEmployeesRequiredTrainings> GetEmployeesRequiredTrainingsBySPQuery(
        DomainModelEntityManager em, SPQueryId spQuery) {
      // Repeats the null checks because internal callers can reach this overload directly without
      // going through the public one.
      if (em == null || spQuery == null) throw new ArgumentNullException();
      IList<ViewEmployeesRequiredTrainings> _result = GetEmployeesRequiredTrainingsBySPQuery(em, spQuery.QueryId);
      return _result;
    }

    /// <summary>
    /// A Guid cannot be null, so only em is checked here; whatever query id arrives is passed on
    /// unchanged.
    /// </summary>
    internal static IList<ViewEmployeesRequiredTrainings> GetEmployeesRequiredTrainingsBySPQuery(
        DomainModelEntityManager em, Guid spQueryId) {
      if (em == null) throw new ArgumentNullException();
      // ToList runs the manager's query at once and copies the rows into a new list, so the caller
      // gets materialized results rather than a deferred sequence.
      IList<ViewEmployeesRequiredTrainings> _result = em.GetEmployeesRequiredTrainings(spQueryId).ToList<ViewEmployeesRequiredTrainings>();
      return _result;
    }

    #endregion

  }
}
