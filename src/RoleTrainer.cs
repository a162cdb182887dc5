using System;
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
  /// RoleTrainer is stored in the BaseRoles entity set, and the single trainer role is found by its
  /// fixed InternalId.
  /// </summary>
  [DataSourceKeyName("DataModelSkillConContext")]
  [DefaultEntitySetNameAttribute("DataModelSkillConContext.BaseRoles")]
  [DataContract(IsReference = true)]
  public class RoleTrainer : RoleInOrganisation {

    #region Static Property Path Methods

    /// <summary>
    /// Returns a property path string based on a property lambda expression.
    /// </summary> 
    /// <param name="expr">Property selector</param>
    public static String PathFor(Expression<Func<RoleTrainer, Object>> expr) {
      // The lambda is typed on RoleTrainer, so property paths are checked when compiled.
      return PropertyPath.For(expr);
    }

    #endregion

    #region Static Methods 

    /// <summary>
    /// This returns the trainer role from reference data. It never returns null and throws
    /// SkillConException when the role is not set up.
    /// </summary>
    public static RoleTrainer GetTrainerRole(EntityManager entMgr) {

      //Method that returns RoleTrainer
      var foundRoleTrainer = from ents in GetRoles<RoleTrainer>(entMgr)
                                      where ents.InternalId.Equals(GUIDsSetupForDefaultValues.TrainerRoleGUID)
                                      select ents;

      //Since there can only be 1 defined RoleTrainer, the natural choice is to use FirstOrDefault which returns null if it doesn;t exist.
      //Throw the relevant SkillCon exception here if it's null

      RoleTrainer roleTrainer = foundRoleTrainer.FirstOrDefault();

      // A missing trainer role means setup is incomplete, so this throws instead of passing null
      // on.
      if (roleTrainer == null) {

        // The message names the trainer role as the missing piece of reference data.
        throw new SkillConException(Resources.ErrorMessages.SE_TrainerRoleNotSetUp);

      }

      // The returned value is never null.
      return roleTrainer;

    }

    #endregion
    
    #region Constructor(s) 
    #endregion
    
    #region Metadata 
    
    /// <summary>
    /// Provides easy access to the PropertyPaths of each mapped property 
    /// and any associated metadata.
    /// </summary>
    public new class PropertyMetadata : RoleInOrganisation.PropertyMetadata {
      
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
    public new class EntityPropertyNames : RoleInOrganisation.EntityPropertyNames {
    }

    #endregion
  }

}
