using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using IdeaBlade.Core; // needed for PropertyPath
using System.Linq;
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
    public class InstitutionType : BaseOrgType
    {
        /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<InstitutionType, object>> expr)
        {
            return PropertyPath.For<InstitutionType>(expr);
        }

        /// <summary>
        /// Returns all Institution Types.
        /// </summary>
        public static IList<InstitutionType> GetTypes(EntityManager manager)
        {
            return BaseOrgType.GetTypes<InstitutionType>(manager);
        }

        /// <summary>
        /// Filters in memory over every institution type and throws when the preset training
        /// organisation type is missing.
        /// </summary>
        public static InstitutionType GetInstTypeTrainingOrg(EntityManager entMgr)
        {         

            IEnumerable<InstitutionType> query = GetTypes(entMgr).Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.InstTypeTrainingOrgGUID));
            InstitutionType rt = query.FirstOrDefault();

            if (rt == null)
            {
                throw new SkillConException(ErrorMessages.SE_DefaultInstitutionTypeNotSetUp);
            }

            return rt;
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
