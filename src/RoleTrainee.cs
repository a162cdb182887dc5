using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using System.Linq.Dynamic;
using DomainModel;
using DordaDor;
using DordaDor.SkillCon;

namespace DomainModel {
  /// <summary>
  /// RoleTrainee shares the BaseRoles entity set, and the trainee role is read by its fixed GUID
  /// through RoleTraineeExt instead of a LINQ query.
  /// </summary>
  [DataContract(IsReference = true)]
  [DefaultEntitySetNameAttribute("DataModelSkillConContext.BaseRoles")]
  [DataSourceKeyName("DataModelSkillConContext")]
  public class RoleTrainee : RoleInOrganisation {

    #region Static Property Path Methods

    /// <summary>
    /// Returns a property path string based on a property lambda expression.
    /// </summary> 
    /// <param name="expr">Property selector</param>
    public static String PathFor(Expression<Func<RoleTrainee, Object>> expr) {
      // The lambda is typed on RoleTrainee, so property paths are checked when compiled.
      return PropertyPath.For(expr);
    }

    #endregion

    #region Static Methods 

    ///<Summary>
    ///Method to Get the Defined Values for Trainee Role
    ///</Summary>
    public static RoleTrainee GetTraineeRole(EntityManager em) {

      // This lookup goes through RoleTraineeExt, unlike the other roles, which use GetRoles with
      // FirstOrDefault.
      var q = new RoleTraineeExt(em);

      // GetEntity returns null when no trainee row has this GUID, which the check below handles.
      RoleTrainee roleTrainee = q.GetEntity(GUIDsSetupForDefaultValues.TraineeRoleGUID);

      //roleTrainee will be null if the role doesn't exist

      if (roleTrainee == null) {

        // Setup must create the trainee role, so a missing role throws instead of returning null.
        throw new SkillConException(Resources.ErrorMessages.SE_TraineeRoleNotSetUp);

      }

      // The returned value is never null.
      return roleTrainee;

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
