/*
 * Attendance type code-table entries in the BaseCodeTables set, with two flags packed into generic
 * text columns. Generic1 holds a bool for hiding the type from the training calendar, and Generic2
 * holds a SubTypeFlag number marking self study. Static helpers pick the self-study types out of
 * all codes and fetch the fixed e-learning type by preset id, throwing if it is absent.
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
    [DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.BaseCodeTables")]
    [DataContract(IsReference = true)]
    public class AttendanceType : BaseCodeTable
    {
        /// <summary>
        /// The numeric values are what gets written to Generic2 as text, so renumbering them
        /// changes how stored rows are read.
        /// </summary>
        public enum SubTypeFlag
        {
            NotDefined = 0,
            SelfStudy = 1,
        }

        /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<AttendanceType, object>> expr)
        {
            return PropertyPath.For<AttendanceType>(expr);
        }

        /// <summary>
        /// Parsed from Generic1 with Convert.ToBoolean. A null value, or text other than a bool
        /// word, reads as false.
        /// </summary>
        public bool HideInTrainingCalender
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
        /// Generic2 holds the flag number as text: "1" reads as true; "0", empty or null read as
        /// false; non-numeric text is caught and also gives false. The setter always writes "1" or
        /// "0".
        /// </summary>
        public bool IsSelfStudy
        {
            get
            {
                bool returnValue = false;
                try
                {
                    if (!string.IsNullOrEmpty(Generic2))
                    {
                        returnValue = int.Parse(Generic2) == (int)SubTypeFlag.SelfStudy;
                    }
                }
                catch (FormatException)
                {
                    //nothing to do
                }
                return returnValue;
            }
            set
            {
                if (value)
                {
                    Generic2 = ((int)SubTypeFlag.SelfStudy).ToString();
                }
                else
                {
                    Generic2 = ((int)SubTypeFlag.NotDefined).ToString();
                }
            }
        }

      

      

        /// <summary>
        /// Returns an empty list when the first code is null, which includes an empty code list.
        /// Otherwise it keeps the non-null codes whose IsSelfStudy is true.
        /// </summary>
        public static IList<AttendanceType> GetSelfStudyTypes(EntityManager em)
        {
            IList<AttendanceType> returnCodes = new List<AttendanceType>();
            IList<AttendanceType> codes = BaseCodeTable.GetCodes<AttendanceType>(em);
            if (codes.FirstOrDefault() != null)
            {
                returnCodes = codes.Where(c => c != null && c.IsSelfStudy).ToList();
            }

            return returnCodes;
                      
        }

        public static AttendanceType GetELearningType(EntityManager em)
        {
            // Queries AttendanceType directly with no Status filter, and uses IsNullEntity rather
            // than a plain null check as the not-found test.
            AttendanceType at = em.GetQuery<AttendanceType>().Where(c => c.InternalId.Equals(GUIDsSetupForDefaultValues.AttendanceTyeELearningGUID)).FirstOrDefault();
            if (BaseEntity.IsNullEntity(at))
            {
                throw new SkillConException(ErrorMessages.SE_AttendanceTypeNotSetUp + "E-Learning");
            }

            return at;            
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
