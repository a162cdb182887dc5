using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using IdeaBlade.Core; // needed for PropertyPath
using IdeaBlade.EntityModel;
using System.ComponentModel;         // needed for PropertyMetadata.cs
using System.ComponentModel.DataAnnotations;
using IdeaBlade.Validation;
using System.Runtime.Serialization;
using DomainModel.Resources;
using DordaDor.SkillCon;
using DordaDor.SkillCon.ResourceCode;

namespace DomainModel
{
    [DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.BaseOrgTypes")]
    [DataContract(IsReference = true)]
    public class OrganisationType : BaseOrgType
    {
        /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<OrganisationType, object>> expr)
        {
            return PropertyPath.For<OrganisationType>(expr);
        }

        /// <summary>
        /// Returns all Organisation Types.
        /// </summary>
        public static IList<OrganisationType> GetTypes(EntityManager manager)
        {
            // The set of types returned, including whether inactive ones are included, is whatever
            // BaseOrgType.GetTypes returns.
            return BaseOrgType.GetTypes<OrganisationType>(manager);
        }
        /// <summary>
        /// Looks up the preset Department type through OrganisationTypeExt and throws when it
        /// returns null.
        /// </summary>
        public static OrganisationType GetOrgTypeDepartment(EntityManager em)
        {
            OrganisationTypeExt orgTypeExt = new OrganisationTypeExt(em);
            OrganisationType orgType = orgTypeExt.GetEntity(GUIDsSetupForDefaultValues.OrgTypeDepartmentGUID);
            if (orgType == null)
            {
                throw new SkillConException(ErrorMessages.SE_OrganisationTypeHasNotBeenSetUp);
            }
            return orgType;
        }

      
      
        /// <summary>
        /// PropertyMetadata for
        /// </summary>              
        public new class PropertyMetadata : BaseOrgType.PropertyMetadata 
        {
                             
         

            
        }
        
        /// <summary>
        /// Entity MetaData class with static constant metadata property names
        /// for getting required DataEntityProperty metadata.
        /// </summary>
        /// <remarks>
        /// Maintained by developer
        /// </remarks>
        public new class EntityPropertyNames : BaseOrgType.EntityPropertyNames 
        {
           
           

            
        }

    }
}
