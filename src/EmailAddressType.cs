/*
 * Email address type records in the BaseTypes set, looked up by preset InternalId through one
 * shared query that matches only Active records. The default and appointment getters build on that
 * query and throw when it returns null. HideFromUI reports true only for the appointment email
 * type.
 */
using System;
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
    [DataContract(IsReference = true)]
    [DefaultEntitySetName("DataModelSkillConContext.BaseTypes")]
    [DataSourceKeyName("DataModelSkillConContext")]
    public class EmailAddressType : BaseType
    {
        /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<EmailAddressType, object>> expr)
        {
            return PropertyPath.For<EmailAddressType>(expr);
        }
        /// <summary>
        /// An inactive default type counts as missing here, because the shared lookup filters by
        /// Active status.
        /// </summary>
        public static EmailAddressType GetDefaultEmailAddressType(EntityManager em)
        {
            EmailAddressType rt = GetEmailAddressTypeById(em, GUIDsSetupForDefaultValues.DefaultEmailTypeGUID);
                 

            if (rt == null)
            {
                throw new SkillConException(ErrorMessages.SE_DefaultEmailAddressTypeNotSetUp);
            }
            return rt;

        }


        /// <summary>
        /// Returns null, with no exception, when no Active email address type has the id; both
        /// named getters turn that null into their own error.
        /// </summary>
        public static EmailAddressType GetEmailAddressTypeById(EntityManager em, Guid typeId)
        {
            EmailAddressType addrCode = em.GetQuery<EmailAddressType>().Where(e=>e.Status == (int)BaseEntity.EntityStatus.Active).Where(e => e.InternalId.Equals(typeId)).FirstOrDefault();
            return addrCode;
        }


        /// <summary>
        /// Same as GetDefaultEmailAddressType, keyed on the appointment email type id and raising
        /// its own message.
        /// </summary>
        public static EmailAddressType GetAppointmentEmailType(EntityManager em)
        {
            EmailAddressType rt = GetEmailAddressTypeById(em, GUIDsSetupForDefaultValues.AppointmentEmailTypeGUID);

            if (rt == null)
            {
                throw new SkillConException(ErrorMessages.SE_AppointmentEmailAddressTypeNotSetUp);
            }
            return rt;

        }

        /// <summary>
        /// True only for the appointment email type record; every other email type reports false.
        /// </summary>
        protected override bool HideFromUI()
        {
            return (InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentEmailTypeGUID));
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
