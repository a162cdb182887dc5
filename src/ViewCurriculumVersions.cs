/*
 * Represents one row of a curriculum-version listing as an IdeaBlade entity. Its six properties
 * hold a curriculum's id and name together with one version's id, version label and effective
 * dates. Rows come from two paths: CreateInMemory copies values from a CurriculumVersion and its
 * Curriculum, and GetCurriculumVersionsByCurriculum asks the domain entity manager for the rows of
 * one curriculum. Every property getter and setter goes through a static descriptor in
 * PropertyMetadata rather than a backing field. EntityPropertyNames repeats the same names as
 * string constants.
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

[DataSourceKeyName("DataModelSkillConContext")]
[DataContract(IsReference = true)]
[DefaultEntitySetName("DataModelSkillConContext.ViewCurriculumVersions")]
public class ViewCurriculumVersions : Entity
{
    /// <summary>
    /// Builds a row from an already loaded version without running a query. The curriculum fields
    /// are read through the Curriculum navigation and the version fields from curriculumVersion
    /// itself, and the new entity is not added to any entity manager here. A null
    /// curriculumVersion, or one whose Curriculum is null, throws NullReferenceException at the
    /// first property read.
    /// </summary>
    public static ViewCurriculumVersions CreateInMemory(CurriculumVersion curriculumVersion) {
            var curriculum = curriculumVersion.Curriculum;
            var entity = new ViewCurriculumVersions {
                                                    CurriculumId = curriculum.InternalId,
                                                    CurriculumName = curriculum.Name,
                                                    CurriculumVersionId = curriculumVersion.InternalId,
                                                    EffectiveFrom = curriculumVersion.EffectiveFrom,
                                                    EffectiveTo = curriculumVersion.EffectiveTo,
                                                    Version = curriculumVersion.Version
                                                };
            return entity;
        }

  /// <summary>
  /// Throws ArgumentNullException, with no parameter name, when em is null. Otherwise it runs the
  /// manager's query for curriculumId, and ToList enumerates the result at once, so the caller
  /// receives the rows already read into a list.
  /// </summary>
  public static System.Collections.Generic.IList<ViewCurriculumVersions> GetCurriculumVersionsByCurriculum(DomainModelEntityManager em, Guid curriculumId) {
      if (em == null) throw new ArgumentNullException();
      var query = em.GetCurriculumVersionsByCurriculum(curriculumId).ToList();
      return query;
  }

  /// <summary>
  /// Turns a lambda such as x =&gt; x.CurriculumName into a property path string through
  /// PropertyPath.For, so callers can name properties with checked expressions instead of literal
  /// strings.
  /// </summary>
  public static string PathFor(System.Linq.Expressions.Expression<Func<ViewCurriculumVersions, object>> expr) {
    return PropertyPath.For(expr);
  }

  /// <summary>
  /// Five of the six properties carry [Key], so a row is identified by the combination of
  /// curriculum id, curriculum name, version id and both effective dates; Version is the only one
  /// left out of the key.
  /// </summary>
  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "CurriculumId", AutoGenerateField = true)]
  [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersions_CurriculumId")]
  public System.Guid CurriculumId {
      // Reads through the shared PropertyMetadata descriptor instead of a field, and every
      // accessor in this class follows the same pattern.
      get { return PropertyMetadata.CurriculumId.GetValue(this); }
      set { PropertyMetadata.CurriculumId.SetValue(this, value); }
  }

  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "CurriculumName", AutoGenerateField = true)]
  [StringLengthVerifier(MaxValue = 80, IsRequired = true, ErrorMessageResourceName = "ViewCurriculumVersions_CurriculumName")]
  public string CurriculumName {
      get { return PropertyMetadata.CurriculumName.GetValue(this); }
      set { PropertyMetadata.CurriculumName.SetValue(this, value); }
  }

  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "CurriculumVersionId", AutoGenerateField = true)]
  [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersions_CurriculumVersionId")]
  public System.Guid CurriculumVersionId {
      get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
      set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
  }

  /// <summary>
  /// Version is optional and capped at 25 characters, and it is the only property of this class
  /// outside the key.
  /// </summary>
  [DataMember]
  [Editable(true)]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "Version", AutoGenerateField = true)]
  [StringLengthVerifier(MaxValue = 25, IsRequired = false, ErrorMessageResourceName = "ViewCurriculumVersions_Version")]
  public string Version {
      get { return PropertyMetadata.Version.GetValue(this); }
      set { PropertyMetadata.Version.SetValue(this, value); }
  }

  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "EffectiveFrom", AutoGenerateField = true)]
  [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersions_EffectiveFrom")]
  public System.DateTime EffectiveFrom {
      get { return PropertyMetadata.EffectiveFrom.GetValue(this); }
      set { PropertyMetadata.EffectiveFrom.SetValue(this, value); }
  }

  [DataMember]
  [Editable(true)]
  [Key]
  [Bindable(true, BindingDirection.TwoWay)]
  [Display(Name = "EffectiveTo", AutoGenerateField = true)]
  [RequiredValueVerifier(ErrorMessageResourceName = "ViewCurriculumVersions_EffectiveTo")]
  public System.DateTime EffectiveTo {
      get { return PropertyMetadata.EffectiveTo.GetValue(this); }
      set { PropertyMetadata.EffectiveTo.SetValue(this, value); }
  }
  
  public class PropertyMetadata {
    /// <summary>
    /// There is one static descriptor per property, shared by all instances. Each name string
    /// repeats the property's name and the matching EntityPropertyNames constant, so keep all three
    /// identical when renaming a property.
    /// </summary>
    public readonly static DataEntityProperty<ViewCurriculumVersions, System.Guid> CurriculumId = new DataEntityProperty<ViewCurriculumVersions, System.Guid>("CurriculumId", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewCurriculumVersions, System.String> CurriculumName = new DataEntityProperty<ViewCurriculumVersions, System.String>("CurriculumName", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewCurriculumVersions, System.Guid> CurriculumVersionId = new DataEntityProperty<ViewCurriculumVersions, System.Guid>("CurriculumVersionId", false, true, ConcurrencyStrategy.None, false, null, true);
    /// <summary>
    /// Version's descriptor passes true, false as the two flags after the name, where every keyed
    /// property passes false, true.
    /// </summary>
    public readonly static DataEntityProperty<ViewCurriculumVersions, System.String> Version = new DataEntityProperty<ViewCurriculumVersions, System.String>("Version", true, false, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewCurriculumVersions, System.DateTime> EffectiveFrom = new DataEntityProperty<ViewCurriculumVersions, System.DateTime>("EffectiveFrom", false, true, ConcurrencyStrategy.None, false, null, true);
    public readonly static DataEntityProperty<ViewCurriculumVersions, System.DateTime> EffectiveTo = new DataEntityProperty<ViewCurriculumVersions, System.DateTime>("EffectiveTo", false, true, ConcurrencyStrategy.None, false, null, true);
  
  }
  
  /// <summary>
  /// Adds string constants for the six property names to those inherited from
  /// Entity.EntityPropertyNames, for code that refers to properties by name.
  /// </summary>
  public class EntityPropertyNames : Entity.EntityPropertyNames {
    public const string CurriculumId = "CurriculumId";
    public const string CurriculumName = "CurriculumName";
    public const string CurriculumVersionId = "CurriculumVersionId";
    public const string Version = "Version";
    public const string EffectiveFrom = "EffectiveFrom";
    public const string EffectiveTo = "EffectiveTo";
  }
}
}
