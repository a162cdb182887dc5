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
    [DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.BaseCodeTables")]
    [DataContract(IsReference = true)]
    public class TrainingType : BaseCodeTable
    {
        /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<TrainingType, object>> expr)
        {
            return PropertyPath.For<TrainingType>(expr);
        }
                
        /// <summary>
        /// Stored as text in Generic1; text that cannot be read as a boolean gives false.
        /// </summary>
        public bool IsIntegrated
        {
            get
            {
                bool returnValue = false;
                try
                {
                    returnValue = Convert.ToBoolean(Generic1);
                }
                catch (InvalidCastException)
                {
                    //nothing to do
                }
                catch (FormatException)
                {
                    //nothing to do
                }

                return returnValue;
            }
            set
            {
                Generic1 = value.ToString();
            }
        }

        /// <summary>
        /// Holds the raw Generic2 text with no conversion; null passes through unchanged.
        /// </summary>
        public string Alias
        {
            get
            {
                return Generic2;
            }
            set
            {
                Generic2 = value;
            }
        }
        /// <summary>
        /// PropertyMetadata for
        /// </summary>              
        public new class PropertyMetadata : BaseCodeTable.PropertyMetadata 
        {
                             
          
         

            
        }
        
        /// <summary>
        /// Entity MetaData class with static constant metadata property names
        /// for getting required DataEntityProperty metadata.
        /// </summary>
        /// <remarks>
        /// Maintained by developer
        /// </remarks>
        public new class EntityPropertyNames : BaseCodeTable.EntityPropertyNames
        {


            

            
        }

    }
}
