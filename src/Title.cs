using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using System.Linq.Dynamic;
using DomainModel;

namespace DomainModel {
  /// <summary>
  /// Titles share the BaseDefinitions entity set with salutations, and the generic lookup keeps
  /// each type's rows apart.
  /// </summary>
  [DataContract(IsReference = true)]
  [DataSourceKeyName("DataModelSkillConContext")]
  [DefaultEntitySetNameAttribute("DataModelSkillConContext.BaseDefinitions")]
  public class Title : BaseDefinition {

    #region Static Property Path Methods

    /// <summary>
    /// Returns a property path string based on a property lambda expression.
    /// </summary> 
    /// <param name="expr">Property selector</param>
    public static String PathFor(Expression<Func<Title, Object>> expr) {
      // The lambda is typed on Title, so property paths are checked when compiled.
      return PropertyPath.For(expr);
    }

    #endregion

    #region Static Methods 

    /// <summary>
    /// This needs a DomainModelEntityManager, unlike Salutation.GetDefinitions, which takes any
    /// EntityManager. It has no per-title lookups, and titles with no fixed GUID can be returned.
    /// </summary>
    public static IList<Title> GetDefinitions(DomainModelEntityManager manager) {
      // Unlike the role and salutation getters, this does not throw when nothing is set up.
      return GetDefinitions<Title>(manager);
    }
    #endregion
    
    #region Constructor(s) 
    #endregion
    
    #region Metadata 
    
    /// <summary>
    /// Provides easy access to the PropertyPaths of each mapped property 
    /// and any associated metadata.
    /// </summary>
    public new class PropertyMetadata : BaseDefinition.PropertyMetadata {
      
      /// <summary>
      /// This is empty and adds no metadata beyond BaseDefinition.
      /// </summary>
      static PropertyMetadata() {
      }
      
      public PropertyMetadata() {
      }
    }

    /// <summary>
    /// Provides easy access to unique strings containing just the property names of mapped properties
    /// Useful with the 'Include' method which I would use instead of 'Expand' because Include will
    /// not throw an exception if the related entities are NULL...
    /// </summary>
    public new class EntityPropertyNames : BaseDefinition.EntityPropertyNames {
    }

    #endregion
  }

}
