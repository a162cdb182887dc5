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
  /// RoleSupervisor also lives in the BaseRoles entity set, and the supervisor is picked out by its
  /// fixed InternalId among all supervisor rows.
  /// </summary>
  [DefaultEntitySetNameAttribute("DataModelSkillConContext.BaseRoles")]
  [DataContract(IsReference = true)]
  [DataSourceKeyName("DataModelSkillConContext")]
  public class RoleSupervisor : RoleInOrganisation {

    #region Static Property Path Methods

    /// <summary>
    /// Returns a property path string based on a property lambda expression.
    /// </summary> 
    /// <param name="expr">Property selector</param>
    public static String PathFor(Expression<Func<RoleSupervisor, Object>> expr) {
      // The lambda is typed on RoleSupervisor, so property paths are checked when compiled.
      return PropertyPath.For(expr);
    }

    #endregion

    #region Static Methods 

    ///<Summary>
    ///Method to Get the Defined Values for Supervisor Role
    ///</Summary>
    public static RoleSupervisor GetSupervisorRole(EntityManager entMgr) {

      //Method that returns SupervisorRole

      var foundSupervisorRole = from ents in GetRoles<RoleSupervisor>(entMgr)
                                where ents.InternalId.Equals(GUIDsSetupForDefaultValues.SupervisorRoleGUID)
                                      select ents;
      
      //Since there can only be 1 defined SupervisorRole, the natural choice is to use FirstOrDefault which returns null if it doesn;t exist.
      //Throw the relevant SkillCon exception here if it's null

      RoleSupervisor roleSupervisor = foundSupervisorRole.FirstOrDefault();

      // A missing supervisor role is a setup error, so this throws instead of handing null to
      // callers.
      if (roleSupervisor == null) {

        // The message names the supervisor role as the piece of reference data that is missing.
        throw new SkillConException(Resources.ErrorMessages.SE_SupervisorRoleNotSetUp);

      }
    
      // The returned value is never null.
      return roleSupervisor;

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
      /// This is empty and adds no metadata beyond RoleInOrganisation.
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
