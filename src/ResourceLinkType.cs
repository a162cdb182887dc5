using System;
using System.Linq.Expressions;
using IdeaBlade.Core; // needed for PropertyPath
using IdeaBlade.EntityModel;
using System.ComponentModel;         // needed for PropertyMetadata.cs
using System.ComponentModel.DataAnnotations;
using IdeaBlade.Validation;
using System.Runtime.Serialization;

namespace DomainModel
{
    /// <summary>
    /// A lookup type with no rules of its own; it lives in the shared BaseTypes set and inherits
    /// all behaviour from BaseType.
    /// </summary>
    [DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.BaseTypes")]
    [DataContract(IsReference = true)]
    public class ResourceLinkType : BaseType
    {
        /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<ResourceLinkType, object>> expr)
        {
            // Typed overload so that property paths can be built against ResourceLinkType members.
            return PropertyPath.For<ResourceLinkType>(expr);
        }

      
        /// <summary>
        /// PropertyMetadata for
        /// </summary>              
        public new class PropertyMetadata : BaseType.PropertyMetadata
        {
                             
         

            
        }
        
        /// <summary>
        /// Entity MetaData class with static constant metadata property names
        /// for getting required DataEntityProperty metadata.
        /// </summary>
        /// <remarks>
        /// Maintained by developer
        /// </remarks>
        public new class EntityPropertyNames : BaseType.EntityPropertyNames
        {


             

            
        }

    }
}
