using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using DordaDor;
using DordaDor.SkillCon;
using System.Linq;
using System.Linq.Dynamic;
using DomainModel;

namespace DomainModel {
  
  /// <summary>
  /// Salutations are rows in the shared BaseDefinitions entity set, and each standard salutation is
  /// matched by its fixed InternalId GUID.
  /// </summary>
  [DataSourceKeyName("DataModelSkillConContext")]
  [DefaultEntitySetNameAttribute("DataModelSkillConContext.BaseDefinitions")]
  [DataContract(IsReference = true)]
  public class Salutation : BaseDefinition {

    #region Static Property Path Methods

    /// <summary>
    /// Returns a property path string based on a property lambda expression.
    /// </summary> 
    /// <param name="expr">Property selector</param>
    public static String PathFor(Expression<Func<Salutation, Object>> expr) {
      // The lambda is typed on Salutation, so property paths are checked when compiled.
      return PropertyPath.For(expr);
    }

    #endregion

    #region Static Methods 

    //Includes the method to retrieve the defined values

    public static IList<Salutation> GetDefinitions(EntityManager manager) {
      // This hides the generic base method so callers get salutations without naming the type. It
      // takes EntityManager, while Title takes DomainModelEntityManager.
      return GetDefinitions<Salutation>(manager);
    }

    /// <summary>
    /// Returns defined Mr salutation
    /// </summary>
    public static Salutation GetMr(EntityManager entMgr) {

      // This filters the whole in-memory definition list rather than the query, so every
      // salutation is loaded before the matching one is chosen.
      var DefinedSalutationMr = from ents in GetDefinitions(entMgr)
                                where ents.InternalId.Equals(GUIDsSetupForDefaultValues.SalutationMrGUID)
                                select ents;
      //Since there can only be 1 defined Mr salutation, the natural choice is to use FirstOrDefault which returns null if it doesn;t exist.
      //Throw the relevant SkillCon exception here if it's null

      Salutation salutationMr = DefinedSalutationMr.FirstOrDefault();

      // If Mr has not been set up, this throws instead of returning null, so callers can use the
      // result directly.
      if (salutationMr == null) {

        // The message names Mr as the missing salutation.
        throw new SkillConException(Resources.ErrorMessages.SE_SalutationMrNotSetup);

      }

      // The returned value is never null.
      return salutationMr;

    }

    /// <summary>
    /// Returns defined Mrs salutation
    /// </summary>
    public static Salutation GetMrs(EntityManager entMgr) {

      var DefinedSalutationMrs = from ents in GetDefinitions(entMgr)
                                 where ents.InternalId.Equals(GUIDsSetupForDefaultValues.SalutationMrsGUID)
                                 select ents;
      //Since there can only be 1 defined Mrs salutation, the natural choice is to use FirstOrDefault which returns null if it doesn;t exist.
      //Throw the relevant SkillCon exception here if it's null

      Salutation salutationMrs = DefinedSalutationMrs.FirstOrDefault();

      // Mrs follows the same rule: a missing definition throws instead of returning null.
      if (salutationMrs == null) {

        // The message names Mrs as the missing salutation.
        throw new SkillConException(Resources.ErrorMessages.SE_SalutationMrsNotSetup);

      }

      return salutationMrs;

    }

    /// <summary>
    /// Returns defined Ms salutation
    /// </summary>
    public static Salutation GetMs(EntityManager entMgr) {

      var DefinedSalutationMs = from ents in GetDefinitions(entMgr)
                                where ents.InternalId.Equals(GUIDsSetupForDefaultValues.SalutationMsGUID)
                                select ents;
      //Since there can only be 1 defined Ms salutation, the natural choice is to use FirstOrDefault which returns null if it doesn;t exist.
      //Throw the relevant SkillCon exception here if it's null
      
      Salutation salutationMs = DefinedSalutationMs.FirstOrDefault();

      // Ms follows the same rule: a missing definition throws instead of returning null.
      if (salutationMs == null) {

        // The message names Ms as the missing salutation.
        throw new SkillConException(Resources.ErrorMessages.SE_SalutationMsNotSetup);

      }

      return salutationMs;

    }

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
