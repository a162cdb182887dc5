using System;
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
    /// <summary>
    /// Stored in the shared BaseRoles set, so every role subtype shares one table.
    /// </summary>
    [DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.BaseRoles")]
    [DataContract(IsReference = true)]
    public class RoleInOrganisation:BaseRole
    {
         /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<RoleInOrganisation, object>> expr)
        {
            return PropertyPath.For<RoleInOrganisation>(expr);
        }

     
        /// <summary>
        /// PropertyMetadata for
        /// </summary>              
        public new class PropertyMetadata : BaseRole.PropertyMetadata
        {

            
        }
        
        /// <summary>
        /// Entity MetaData class with static constant metadata property names
        /// for getting required DataEntityProperty metadata.
        /// </summary>
        /// <remarks>
        /// Maintained by developer
        /// </remarks>
        public new class EntityPropertyNames : BaseRole.EntityPropertyNames
        {
           
           

            
        }

    }

    /// <summary>
    /// RoleEmployee inherits from RoleInOrganisation and adds no members of its own; it stays in
    /// the BaseRoles set with its parent.
    /// </summary>
    [DataContract(IsReference = true)]
    [DefaultEntitySetName("DataModelSkillConContext.BaseRoles")]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class RoleEmployee : RoleInOrganisation 
    {
         /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<RoleEmployee, object>> expr)
        {
            // Typed overload, so paths can be built from RoleEmployee members while the base
            // overloads stay hidden.
            return PropertyPath.For<RoleEmployee>(expr);
        }

      
        /// <summary>
        /// PropertyMetadata for
        /// </summary>              
        public new class PropertyMetadata : RoleInOrganisation.PropertyMetadata
        {
            
           
         

            
        }
        
        /// <summary>
        /// Entity MetaData class with static constant metadata property names
        /// for getting required DataEntityProperty metadata.
        /// </summary>
        /// <remarks>
        /// Maintained by developer
        /// </remarks>
        public new class EntityPropertyNames : RoleInOrganisation.EntityPropertyNames
        {
           
           

            
        }

    }

}
