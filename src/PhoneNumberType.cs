/*
 * Phone number type records in the BaseTypes set. Getters for the default and appointment phone
 * types search the list from BaseType.GetCodes by preset InternalId and throw a SkillConException
 * when there is no match. HideFromUI reports true only for the appointment phone type.
 */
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
    [DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.BaseTypes")]
    [DataContract(IsReference = true)]
    public class PhoneNumberType : BaseType
    {
        /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<PhoneNumberType, object>> expr)
        {
            return PropertyPath.For<PhoneNumberType>(expr);
        }
        protected override bool HideFromUI()
        {
            return (InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentPhoneTypeGUID));
        }
        public static PhoneNumberType GetAppointmentPhoneType(EntityManager entMgr)
        {
            // Candidates come from BaseType.GetCodes, so only records that call returns can match,
            // unlike the address and email lookups that query the entity set directly.
            IEnumerable<PhoneNumberType> query = BaseType.GetCodes<PhoneNumberType>(entMgr).Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentPhoneTypeGUID));
            // FirstOrDefault gives null when no code has the id, which leads to the exception
            // below. No cast is needed, since GetCodes is already typed to PhoneNumberType.
            PhoneNumberType bodyType = query.FirstOrDefault();

            if (bodyType == null)
            {
                throw new SkillConException(ErrorMessages.SE_PhoneNumberTypeNotSetUp);
            }

            return bodyType;
        }


        public static PhoneNumberType GetDefaultPhoneType(EntityManager entMgr)
        {
            // Same search as GetAppointmentPhoneType, keyed on the default phone type id and
            // raising its own error message.
            IEnumerable<PhoneNumberType> query = BaseType.GetCodes<PhoneNumberType>(entMgr).Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.DefaultPhoneTypeGUID));
            PhoneNumberType bodyType = query.FirstOrDefault();

            if (bodyType == null)
            {
                throw new SkillConException(ErrorMessages.SE_DefaultPhoneNumberTypeNotSetUp);
            }

            return bodyType;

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
