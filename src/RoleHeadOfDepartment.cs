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
  /// RoleHeadOfDepartment rows share the BaseRoles entity set with the other roles, and the single
  /// head of department role is found by its fixed InternalId rather than by name.
  /// </summary>
  [DefaultEntitySetNameAttribute("DataModelSkillConContext.BaseRoles")]
  [DataContract(IsReference = true)]
  [DataSourceKeyName("DataModelSkillConContext")]
  public class RoleHeadOfDepartment : RoleInOrganisation {

    #region Static Property Path Methods

    /// <summary>
    /// Returns a property path string based on a property lambda expression.
    /// </summary> 
    /// <param name="expr">Property selector</param>
    public static String PathFor(Expression<Func<RoleHeadOfDepartment, Object>> expr) {
      // The lambda is typed on RoleHeadOfDepartment, so paths to subclass members are checked at
      // compile time instead of being written as strings.
      return PropertyPath.For(expr);
    }

    #endregion

    #region Static Methods 

    /// <summary>
    /// Method to retrieve the RoleHeadOfDepartment role
    /// </summary>
    /// <param name="entMgr">DomainModelEntityManager</param>
    /// <returns>RoleHeadOfDepartment</returns>
    public static RoleHeadOfDepartment GetHeadOfDepartmentRole(EntityManager entMgr) {

      //Method that returns RoleHeadOfDepartment
      var foundRoleHeadOfDepartment = from ents in GetRoles<RoleHeadOfDepartment>(entMgr)
                                      where ents.InternalId.Equals(GUIDsSetupForDefaultValues.HeadOfDepartmentRoleGUID)
                           select ents;

      //Since there can only be 1 define RoleHeadOfDepartment, the natural choice is to use FirstOrDefault which returns null if it doesn;t exist.
      //Throw the relevant SkillCon exception here if it's null

      RoleHeadOfDepartment roleHeadOfDepartment = foundRoleHeadOfDepartment.FirstOrDefault();

      // The role is reference data, so a null result means setup has not been done. Throwing here
      // keeps callers from ever receiving null.
      if (roleHeadOfDepartment == null) {

        // The message names the missing role, which tells the user the reference data must be
        // added before this feature is used.
        throw new SkillConException(Resources.ErrorMessages.SE_HeadOfDepartmentRoleNotSetUp);

      }
    
      // Only a non-null role reaches this point.
      return roleHeadOfDepartment;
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
      
      /// <summary>
      /// Both constructors are empty, and this nested class adds nothing to the inherited metadata,
      /// so the PropertyMetadata type name resolves on this subclass.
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
    public new class EntityPropertyNames : RoleInOrganisation.EntityPropertyNames {
    }

    #endregion
  }

}
