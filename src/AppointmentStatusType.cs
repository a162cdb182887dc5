/*
 * Appointment status code-table entries stored in the shared BaseCodeTables set. Typed flags are
 * kept as text in the generic columns Generic1 and Generic2, and the success flag is the nullable
 * SystemUseOnly column. The static getters fetch the fixed statuses by preset InternalId and throw
 * when one is absent, while GetById returns null instead. BeforeSave rejects a change to the
 * success flag once any appointment employee refers to the status, unless the status is being
 * deleted.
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
using System.Diagnostics;
using DordaDor.SkillCon.ResourceCode;

namespace DomainModel
{
    [DataSourceKeyName("DataModelSkillConContext"), DefaultEntitySetName("DataModelSkillConContext.BaseCodeTables")]
    [DataContract(IsReference = true)]
    public class AppointmentStatusType : BaseCodeTable
    {
        /// <summary>
        /// Return a property path string for the specified Lambda expression.
        /// </summary>
        public new static string PathFor(Expression<Func<AppointmentStatusType, object>> expr)
        {
            return PropertyPath.For<AppointmentStatusType>(expr);
        }

        /// <summary>
        /// Stored in Generic1 as the text of a bool. The setter writes "True" or "False", which the
        /// getter reads back unchanged, and a null or unparsable value reads as false.
        /// </summary>
        public bool CauseAppointmentReadOnly
        {
            get
            {
                bool returnValue = false;
                try
                {
                    // Only "True" or "False" in any letter case parse; any other text throws
                    // FormatException, which is caught below and leaves false.
                    returnValue = Convert.ToBoolean(Generic1);
                }
                catch (FormatException)
                {
                    //nothing to do
                }
                catch (InvalidCastException)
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
        /// Same scheme as CauseAppointmentReadOnly but on Generic2. For example, Generic2 "false"
        /// gives false, and "yes" is caught as a FormatException and also gives false.
        /// </summary>
        public bool UsableInFutureAppointment
        {
            get
            {
                bool returnValue = false;
                try
                {
                    returnValue = Convert.ToBoolean(Generic2);
                }
                catch (FormatException)
                {
                    //nothing to do
                }
                catch (InvalidCastException)
                {
                    //nothing to do
                }

                return returnValue;
            }
            set
            {
                Generic2 = value.ToString();
            }
        }

        /// <summary>
        /// Read-only view over SystemUseOnly: null maps to false, otherwise its value is returned,
        /// so only an explicit true counts as successful.
        /// </summary>
        public bool IsSuccessful
        {
            get
            {
                bool? returnValue = SystemUseOnly;

                if (returnValue.HasValue)
                {
                    return SystemUseOnly.Value;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Unlike the named getters, this returns null rather than throwing, both when no status
        /// has the id and when the matching status is not Active.
        /// </summary>
        public static AppointmentStatusType GetById(DomainModelEntityManager dem, Guid statusId)
        {
            AppointmentStatusType appStatus = dem.GetQuery<AppointmentStatusType>().Where(s => s.Status == (int)BaseEntity.EntityStatus.Active).Where(s => s.InternalId.Equals(statusId)).FirstOrDefault();
            return appStatus;
        }

        protected override void BeforeSave()
        {
            Trace.WriteLine(string.Format("{0} {1}", this.GetType().ToString(), "BeforeSave"));

            // Deleted entities return before the in-use check, so a deletion is never rejected by
            // that rule here.
            if (this.Status == (int)BaseEntity.EntityStatus.Deleted)
            {
                // Do nothing
                return;
            }

            // Reading both the original and the current raw values shows whether SystemUseOnly,
            // the value behind IsSuccessful, was edited since it was loaded. object.Equals treats
            // two nulls as equal.
            object origVer = GetRawPropertyValue(BaseCodeTable.PropertyMetadata.SystemUseOnly, EntityVersion.Original);
            object currVer = GetRawPropertyValue(BaseCodeTable.PropertyMetadata.SystemUseOnly, EntityVersion.Current);

            // The change is rejected only when at least one related appointment employee exists; a
            // status nobody uses may change its success flag freely.
            if (!object.Equals(origVer, currVer) && !IsNullEntity(this.RelAppointmentEmployee.FirstOrDefault()))
            {
                throw new DordaDor.SkillCon.ValidationException(string.Format(ErrorMessages.SE_AppointmentStatus0IsInUseCannotModify, this.Name));
            }
        }
        /// <summary>
        /// Looks up the fixed Successful status in the whole BaseCodeTables set with no Status
        /// filter. The as cast makes a missing row, or a row of another code-table type, null,
        /// which then throws.
        /// </summary>
        public static AppointmentStatusType GetSuccessful(EntityManager entMgr)
        {
            IEntityQuery<BaseCodeTable> query = entMgr.GetQuery<BaseCodeTable>().Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentStatusSuccessfulGUID));
            BaseCodeTable rt = query.FirstOrDefault();

            AppointmentStatusType type = rt as AppointmentStatusType;
            if (type == null)
            {
                // The status name is concatenated directly after the resource text, so each
                // getter's message differs only in that word.
                throw new SkillConException(ErrorMessages.SE_AppointmentStatusTypeNotSetUp + "Successful");
            }

            return type;
        }
        /// <summary>
        /// Same pattern as GetSuccessful, for the Scheduled status.
        /// </summary>
        public static AppointmentStatusType GetScheduled(EntityManager entMgr)
        {
            IEntityQuery<BaseCodeTable> query = entMgr.GetQuery<BaseCodeTable>().Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentStatusScheduledGUID));
            BaseCodeTable rt = query.FirstOrDefault();

            AppointmentStatusType type = rt as AppointmentStatusType;
            if (type == null)
            {
                throw new SkillConException(ErrorMessages.SE_AppointmentStatusTypeNotSetUp + "Scheduled");
            }
            return type;
        }

        /// <summary>
        /// Same pattern as GetSuccessful, for the Absent status.
        /// </summary>
        public static AppointmentStatusType GetAbsent(EntityManager entMgr)
        {
            IEntityQuery<BaseCodeTable> query = entMgr.GetQuery<BaseCodeTable>().Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentStatusAbsentGUID));
            BaseCodeTable rt = query.FirstOrDefault();

            AppointmentStatusType type = rt as AppointmentStatusType;
            if (type == null)
            {
                throw new SkillConException(ErrorMessages.SE_AppointmentStatusTypeNotSetUp + "Absent");
            }
            return type;
                        
        }

        /// <summary>
        /// Same pattern as GetSuccessful, for the Failed status.
        /// </summary>
        public static AppointmentStatusType GetFailed(EntityManager entMgr)
        {
            IEntityQuery<BaseCodeTable> query = entMgr.GetQuery<BaseCodeTable>().Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentStatusFailedGUID));
            BaseCodeTable rt = query.FirstOrDefault();

            AppointmentStatusType type = rt as AppointmentStatusType;
            if (type == null)
            {
                throw new SkillConException(ErrorMessages.SE_AppointmentStatusTypeNotSetUp + "Failed");
            }
            return type;

        }

        /// <summary>
        /// Same pattern as GetSuccessful, for the Invited status.
        /// </summary>
        public static AppointmentStatusType GetInvited(EntityManager entMgr)
        {
            IEntityQuery<BaseCodeTable> query = entMgr.GetQuery<BaseCodeTable>().Where(ents => ents.InternalId.Equals(GUIDsSetupForDefaultValues.AppointmentStatusInvitedGUID));
            BaseCodeTable rt = query.FirstOrDefault();

            AppointmentStatusType type = rt as AppointmentStatusType;
            if (type == null)
            {
                throw new SkillConException(ErrorMessages.SE_AppointmentStatusTypeNotSetUp + "Invited");
            }
            return type;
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
