/*
 * Address type records stored in the shared BaseTypes entity set. Two lookups fetch fixed records
 * by their preset InternalId and throw a SkillConException when the record is missing or is not an
 * AddressType. HideFromUI reports true only for the appointment address type.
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
    [DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.BaseTypes")]
    [DataContract(IsReference = true)]
    public class AddressType : BaseType
    {
        /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<AddressType, object>> expr)
        {
            return PropertyPath.For<AddressType>(expr);
        }

        /// <summary>
        /// Returns true only when this record's InternalId is the appointment address type id, so
        /// every other address type reports false.
        /// </summary>
        protected override bool HideFromUI()
        {
            return (InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentAddressTypeGUID));
        }

        public static AddressType GetAppointmentAddressType(EntityManager entMgr)
        {
            // Queries the whole BaseType set rather than AddressType alone, with no Status filter,
            // so an inactive record with this id still matches.
            IEntityQuery<BaseType> query = entMgr.GetQuery<BaseType>().Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentAddressTypeGUID));
            BaseType rt = query.FirstOrDefault();

            // The as cast turns both a missing row and a row of another BaseType subtype into
            // null, and both cases end in the exception below.
            AddressType bodyType = rt as AddressType;
            if (bodyType == null)
            {
                throw new SkillConException(ErrorMessages.SE_AppointmentAddressTypeNotSetUp);
            }

            return bodyType;
        }

        public static AddressType GetDefaultAddressType(EntityManager entMgr)
        {
            // Same lookup pattern as GetAppointmentAddressType, keyed on the default address type
            // id and raising its own error message.
            IEntityQuery<BaseType> query = entMgr.GetQuery<BaseType>().Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.DefaultAddressTypeGUID));
            BaseType rt = query.FirstOrDefault();

            AddressType bodyType = rt as AddressType;
            if (bodyType == null)
            {
                throw new SkillConException(ErrorMessages.SE_DefaultAddressTypeNotSetUp);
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
