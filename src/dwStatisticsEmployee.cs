using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using IdeaBlade.Core;
using IdeaBlade.EntityModel;
using IdeaBlade.Validation;
using DordaDor.Core;

namespace DomainModel
{
    /// <summary>
    /// Entity class the wraps the database Table/View DataWarehouse.StatisticsEmployee.
    /// </summary>
    [DataContract(IsReference=true)]
    [DataSourceKeyName("SkillConDataWarehouseContext")]
    [DefaultEntitySetName("SkillConDataWarehouseContext.dwStatisticsEmployees")]
    public class dwStatisticsEmployee : Entity
    {

        /// <summary>
        /// Property metadata
        /// </summary>
        public class PropertyMetadata
        {
            #region Property Fields
            
            /// <summary>
            /// Metadata for <see cref="InternalId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, System.Guid> InternalId;
            
            /// <summary>
            /// Metadata for <see cref="DateTimeStamp" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> DateTimeStamp;
            
            /// <summary>
            /// Metadata for <see cref="ProcessCompletedId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> ProcessCompletedId;
            
            /// <summary>
            /// Metadata for <see cref="StatisticDefinition" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<int>> StatisticDefinition;
            
            /// <summary>
            /// Metadata for <see cref="CurriculumId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> CurriculumId;
            
            /// <summary>
            /// Metadata for <see cref="CurriculumName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> CurriculumName;
            
            /// <summary>
            /// Metadata for <see cref="CurriculumParentFullPath" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> CurriculumParentFullPath;
            
            /// <summary>
            /// Metadata for <see cref="CurriculumVersionId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> CurriculumVersionId;
            
            /// <summary>
            /// Metadata for <see cref="CurriculumVersionName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> CurriculumVersionName;
            
            /// <summary>
            /// Metadata for <see cref="CurriculumVersionEffectiveFrom" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> CurriculumVersionEffectiveFrom;
            
            /// <summary>
            /// Metadata for <see cref="CurriculumVersionEffectiveTo" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> CurriculumVersionEffectiveTo;
            
            /// <summary>
            /// Metadata for <see cref="HasCurriculumVersion" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, bool> HasCurriculumVersion;
            
            /// <summary>
            /// Metadata for <see cref="IsDisabled" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, bool> IsDisabled;
            
            /// <summary>
            /// Metadata for <see cref="LastSuccessfulAttended" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> LastSuccessfulAttended;
            
            /// <summary>
            /// Metadata for <see cref="ManualNextAttendance" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> ManualNextAttendance;
            
            /// <summary>
            /// Metadata for <see cref="NextDue" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> NextDue;
            
            /// <summary>
            /// Metadata for <see cref="ToBeDoneDate" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> ToBeDoneDate;
            
            /// <summary>
            /// Metadata for <see cref="TrainingGroupId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> TrainingGroupId;
            
            /// <summary>
            /// Metadata for <see cref="TrainingGroupName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> TrainingGroupName;
            
            /// <summary>
            /// Metadata for <see cref="TrainingGroupFullPath" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> TrainingGroupFullPath;
            
            /// <summary>
            /// Metadata for <see cref="TrainingId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> TrainingId;
            
            /// <summary>
            /// Metadata for <see cref="TrainingIDName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> TrainingIDName;
            
            /// <summary>
            /// Metadata for <see cref="TrainingVersionId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> TrainingVersionId;
            
            /// <summary>
            /// Metadata for <see cref="TrainingVersionTitle" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> TrainingVersionTitle;
            
            /// <summary>
            /// Metadata for <see cref="TrainingVersionName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> TrainingVersionName;
            
            /// <summary>
            /// Metadata for <see cref="TrainingVersionEffectiveFrom" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> TrainingVersionEffectiveFrom;
            
            /// <summary>
            /// Metadata for <see cref="TrainingVersionEffectiveTo" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> TrainingVersionEffectiveTo;
            
            /// <summary>
            /// Metadata for <see cref="AppointmentId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> AppointmentId;
            
            /// <summary>
            /// Metadata for <see cref="AppointmentStart" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> AppointmentStart;
            
            /// <summary>
            /// Metadata for <see cref="AppointmentEnd" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>> AppointmentEnd;
            
            /// <summary>
            /// Metadata for <see cref="AppointmentRemarks" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> AppointmentRemarks;
            
            /// <summary>
            /// Metadata for <see cref="AppointmentStatusName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> AppointmentStatusName;
            
            /// <summary>
            /// Metadata for <see cref="AppointmentStatusTypeId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> AppointmentStatusTypeId;
            
            /// <summary>
            /// Metadata for <see cref="AppointmentAttendanceName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> AppointmentAttendanceName;
            
            /// <summary>
            /// Metadata for <see cref="AppointmentAttendanceTypeId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> AppointmentAttendanceTypeId;
            
            /// <summary>
            /// Metadata for <see cref="EmployeeId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> EmployeeId;
            
            /// <summary>
            /// Metadata for <see cref="EmploymentId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> EmploymentId;
            
            /// <summary>
            /// Metadata for <see cref="EmploymentPosition" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> EmploymentPosition;
            
            /// <summary>
            /// Metadata for <see cref="HeadPersonId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> HeadPersonId;
            
            /// <summary>
            /// Metadata for <see cref="HeadPersonFullName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> HeadPersonFullName;
            
            /// <summary>
            /// Metadata for <see cref="NextDueGapInDays" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<int>> NextDueGapInDays;
            
            /// <summary>
            /// Metadata for <see cref="OrganisationId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> OrganisationId;
            
            /// <summary>
            /// Metadata for <see cref="OrganisationFullPath" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> OrganisationFullPath;
            
            /// <summary>
            /// Metadata for <see cref="OrganisationHeadFullName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> OrganisationHeadFullName;
            
            /// <summary>
            /// Metadata for <see cref="PersonId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> PersonId;
            
            /// <summary>
            /// Metadata for <see cref="PersonIDName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> PersonIDName;
            
            /// <summary>
            /// Metadata for <see cref="PersonFirstName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> PersonFirstName;
            
            /// <summary>
            /// Metadata for <see cref="PersonLastName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> PersonLastName;
            
            /// <summary>
            /// Metadata for <see cref="PersonFullName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> PersonFullName;
            
            /// <summary>
            /// Metadata for <see cref="SupervisorId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> SupervisorId;
            
            /// <summary>
            /// Metadata for <see cref="SupervisorFullName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> SupervisorFullName;
            
            /// <summary>
            /// Metadata for <see cref="ToBeDoneDateGapInDays" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<int>> ToBeDoneDateGapInDays;
            
            /// <summary>
            /// Metadata for <see cref="TrainerFirstName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> TrainerFirstName;
            
            /// <summary>
            /// Metadata for <see cref="TrainerLastName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> TrainerLastName;
            
            /// <summary>
            /// Metadata for <see cref="EmployeeCount" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<int>> EmployeeCount;
            
            /// <summary>
            /// Metadata for <see cref="RequiredCount" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<int>> RequiredCount;
            
            /// <summary>
            /// Metadata for <see cref="DueCount" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<int>> DueCount;
            
            /// <summary>
            /// Metadata for <see cref="SuccessPercent" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<decimal>> SuccessPercent;
            
            /// <summary>
            /// Metadata for <see cref="TrainingTypeName" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> TrainingTypeName;
            
            /// <summary>
            /// Metadata for <see cref="TrainingRegulation" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, string> TrainingRegulation;
            
            /// <summary>
            /// Metadata for <see cref="TrainingTypeId" /> property.
            /// </summary>
            public static readonly DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>> TrainingTypeId;
            
            /// <summary>
            /// Metadata for navigation property <see cref="ProcessCompleted" />.
            /// </summary>
            public static readonly NavigationScalarEntityProperty<dwStatisticsEmployee, dwProcessCompleted> ProcessCompleted;
            #endregion



            #region Constructors

            /// <summary>
            /// Runs once per type, before any property of this entity is used; every accessor below
            /// reads and writes through these descriptors.
            /// </summary>
            static PropertyMetadata()
            {
                // InternalId is the only key and the only non-nullable Guid column; each
                // statistics row is identified by it alone.
                InternalId = new DataEntityProperty<dwStatisticsEmployee, System.Guid>(
                "InternalId", /* propertyName  */
                false, /* IsNullable */
                true, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                DateTimeStamp = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "DateTimeStamp", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                // The foreign key to dwProcessCompleted. The navigation name given here must match
                // the ProcessCompleted property, or the relation will not resolve.
                ProcessCompletedId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "ProcessCompletedId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, /* concurrencyStrategy */
                false,
                "ProcessCompleted", /* navigationPropertyName */
                true);
                
                StatisticDefinition = new DataEntityProperty<dwStatisticsEmployee, Nullable<int>>(
                "StatisticDefinition", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                CurriculumId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "CurriculumId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                CurriculumName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "CurriculumName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                CurriculumParentFullPath = new DataEntityProperty<dwStatisticsEmployee, string>(
                "CurriculumParentFullPath", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                CurriculumVersionId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "CurriculumVersionId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                CurriculumVersionName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "CurriculumVersionName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                CurriculumVersionEffectiveFrom = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "CurriculumVersionEffectiveFrom", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                CurriculumVersionEffectiveTo = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "CurriculumVersionEffectiveTo", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                // The flags are non-nullable bools, so a row read from the database must always
                // carry a value for them.
                HasCurriculumVersion = new DataEntityProperty<dwStatisticsEmployee, bool>(
                "HasCurriculumVersion", /* propertyName  */
                false, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                IsDisabled = new DataEntityProperty<dwStatisticsEmployee, bool>(
                "IsDisabled", /* propertyName  */
                false, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                LastSuccessfulAttended = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "LastSuccessfulAttended", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                ManualNextAttendance = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "ManualNextAttendance", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                NextDue = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "NextDue", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                ToBeDoneDate = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "ToBeDoneDate", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingGroupId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "TrainingGroupId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingGroupName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "TrainingGroupName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingGroupFullPath = new DataEntityProperty<dwStatisticsEmployee, string>(
                "TrainingGroupFullPath", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "TrainingId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingIDName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "TrainingIDName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingVersionId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "TrainingVersionId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingVersionTitle = new DataEntityProperty<dwStatisticsEmployee, string>(
                "TrainingVersionTitle", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingVersionName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "TrainingVersionName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingVersionEffectiveFrom = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "TrainingVersionEffectiveFrom", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingVersionEffectiveTo = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "TrainingVersionEffectiveTo", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                AppointmentId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "AppointmentId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                AppointmentStart = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "AppointmentStart", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                AppointmentEnd = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.DateTime>>(
                "AppointmentEnd", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                AppointmentRemarks = new DataEntityProperty<dwStatisticsEmployee, string>(
                "AppointmentRemarks", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                AppointmentStatusName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "AppointmentStatusName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                AppointmentStatusTypeId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "AppointmentStatusTypeId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                AppointmentAttendanceName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "AppointmentAttendanceName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                AppointmentAttendanceTypeId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "AppointmentAttendanceTypeId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                EmployeeId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "EmployeeId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                EmploymentId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "EmploymentId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                EmploymentPosition = new DataEntityProperty<dwStatisticsEmployee, string>(
                "EmploymentPosition", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                HeadPersonId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "HeadPersonId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                HeadPersonFullName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "HeadPersonFullName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                NextDueGapInDays = new DataEntityProperty<dwStatisticsEmployee, Nullable<int>>(
                "NextDueGapInDays", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                OrganisationId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "OrganisationId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                OrganisationFullPath = new DataEntityProperty<dwStatisticsEmployee, string>(
                "OrganisationFullPath", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                OrganisationHeadFullName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "OrganisationHeadFullName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                PersonId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "PersonId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                PersonIDName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "PersonIDName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                PersonFirstName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "PersonFirstName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                PersonLastName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "PersonLastName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                PersonFullName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "PersonFullName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                SupervisorId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "SupervisorId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                SupervisorFullName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "SupervisorFullName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                ToBeDoneDateGapInDays = new DataEntityProperty<dwStatisticsEmployee, Nullable<int>>(
                "ToBeDoneDateGapInDays", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainerFirstName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "TrainerFirstName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainerLastName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "TrainerLastName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                EmployeeCount = new DataEntityProperty<dwStatisticsEmployee, Nullable<int>>(
                "EmployeeCount", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                RequiredCount = new DataEntityProperty<dwStatisticsEmployee, Nullable<int>>(
                "RequiredCount", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                DueCount = new DataEntityProperty<dwStatisticsEmployee, Nullable<int>>(
                "DueCount", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                SuccessPercent = new DataEntityProperty<dwStatisticsEmployee, Nullable<decimal>>(
                "SuccessPercent", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingTypeName = new DataEntityProperty<dwStatisticsEmployee, string>(
                "TrainingTypeName", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingRegulation = new DataEntityProperty<dwStatisticsEmployee, string>(
                "TrainingRegulation", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                TrainingTypeId = new DataEntityProperty<dwStatisticsEmployee, Nullable<System.Guid>>(
                "TrainingTypeId", /* propertyName  */
                true, /* IsNullable */
                false, /* IsPrimaryKey */
                ConcurrencyStrategy.None, false, null, true);
                
                // The relation name must equal the model's association
                // "FK_StatisticsEmployee_ProcessCompleted". Querying toward role 2 resolves the
                // process record from this row.
                ProcessCompleted = new NavigationScalarEntityProperty<dwStatisticsEmployee, dwProcessCompleted>(
                "ProcessCompleted", /* propertyName  */
                true, /* isNullable */ 
                "FK_StatisticsEmployee_ProcessCompleted", /* relationName */
                QueryDirection.ToRole2, /* queryDirection */
                true);
            }
            #endregion
        }

        /// <summary>
        /// Entity property names
        /// </summary>
        public class EntityPropertyNames : Entity.EntityPropertyNames
        {
            /// <summary>
            /// Entity property name for <see cref="InternalId" /> property.
            /// </summary>
            public const string InternalId = "InternalId";
            
            /// <summary>
            /// Entity property name for <see cref="DateTimeStamp" /> property.
            /// </summary>
            public const string DateTimeStamp = "DateTimeStamp";
            
            /// <summary>
            /// Entity property name for <see cref="ProcessCompletedId" /> property.
            /// </summary>
            public const string ProcessCompletedId = "ProcessCompletedId";
            
            /// <summary>
            /// Entity property name for <see cref="StatisticDefinition" /> property.
            /// </summary>
            public const string StatisticDefinition = "StatisticDefinition";
            
            /// <summary>
            /// Entity property name for <see cref="CurriculumId" /> property.
            /// </summary>
            public const string CurriculumId = "CurriculumId";
            
            /// <summary>
            /// Entity property name for <see cref="CurriculumName" /> property.
            /// </summary>
            public const string CurriculumName = "CurriculumName";
            
            /// <summary>
            /// Entity property name for <see cref="CurriculumParentFullPath" /> property.
            /// </summary>
            public const string CurriculumParentFullPath = "CurriculumParentFullPath";
            
            /// <summary>
            /// Entity property name for <see cref="CurriculumVersionId" /> property.
            /// </summary>
            public const string CurriculumVersionId = "CurriculumVersionId";
            
            /// <summary>
            /// Entity property name for <see cref="CurriculumVersionName" /> property.
            /// </summary>
            public const string CurriculumVersionName = "CurriculumVersionName";
            
            /// <summary>
            /// Entity property name for <see cref="CurriculumVersionEffectiveFrom" /> property.
            /// </summary>
            public const string CurriculumVersionEffectiveFrom = "CurriculumVersionEffectiveFrom";
            
            /// <summary>
            /// Entity property name for <see cref="CurriculumVersionEffectiveTo" /> property.
            /// </summary>
            public const string CurriculumVersionEffectiveTo = "CurriculumVersionEffectiveTo";
            
            /// <summary>
            /// Entity property name for <see cref="HasCurriculumVersion" /> property.
            /// </summary>
            public const string HasCurriculumVersion = "HasCurriculumVersion";
            
            /// <summary>
            /// Entity property name for <see cref="IsDisabled" /> property.
            /// </summary>
            public const string IsDisabled = "IsDisabled";
            
            /// <summary>
            /// Entity property name for <see cref="LastSuccessfulAttended" /> property.
            /// </summary>
            public const string LastSuccessfulAttended = "LastSuccessfulAttended";
            
            /// <summary>
            /// Entity property name for <see cref="ManualNextAttendance" /> property.
            /// </summary>
            public const string ManualNextAttendance = "ManualNextAttendance";
            
            /// <summary>
            /// Entity property name for <see cref="NextDue" /> property.
            /// </summary>
            public const string NextDue = "NextDue";
            
            /// <summary>
            /// Entity property name for <see cref="ToBeDoneDate" /> property.
            /// </summary>
            public const string ToBeDoneDate = "ToBeDoneDate";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingGroupId" /> property.
            /// </summary>
            public const string TrainingGroupId = "TrainingGroupId";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingGroupName" /> property.
            /// </summary>
            public const string TrainingGroupName = "TrainingGroupName";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingGroupFullPath" /> property.
            /// </summary>
            public const string TrainingGroupFullPath = "TrainingGroupFullPath";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingId" /> property.
            /// </summary>
            public const string TrainingId = "TrainingId";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingIDName" /> property.
            /// </summary>
            public const string TrainingIDName = "TrainingIDName";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingVersionId" /> property.
            /// </summary>
            public const string TrainingVersionId = "TrainingVersionId";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingVersionTitle" /> property.
            /// </summary>
            public const string TrainingVersionTitle = "TrainingVersionTitle";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingVersionName" /> property.
            /// </summary>
            public const string TrainingVersionName = "TrainingVersionName";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingVersionEffectiveFrom" /> property.
            /// </summary>
            public const string TrainingVersionEffectiveFrom = "TrainingVersionEffectiveFrom";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingVersionEffectiveTo" /> property.
            /// </summary>
            public const string TrainingVersionEffectiveTo = "TrainingVersionEffectiveTo";
            
            /// <summary>
            /// Entity property name for <see cref="AppointmentId" /> property.
            /// </summary>
            public const string AppointmentId = "AppointmentId";
            
            /// <summary>
            /// Entity property name for <see cref="AppointmentStart" /> property.
            /// </summary>
            public const string AppointmentStart = "AppointmentStart";
            
            /// <summary>
            /// Entity property name for <see cref="AppointmentEnd" /> property.
            /// </summary>
            public const string AppointmentEnd = "AppointmentEnd";
            
            /// <summary>
            /// Entity property name for <see cref="AppointmentRemarks" /> property.
            /// </summary>
            public const string AppointmentRemarks = "AppointmentRemarks";
            
            /// <summary>
            /// Entity property name for <see cref="AppointmentStatusName" /> property.
            /// </summary>
            public const string AppointmentStatusName = "AppointmentStatusName";
            
            /// <summary>
            /// Entity property name for <see cref="AppointmentStatusTypeId" /> property.
            /// </summary>
            public const string AppointmentStatusTypeId = "AppointmentStatusTypeId";
            
            /// <summary>
            /// Entity property name for <see cref="AppointmentAttendanceName" /> property.
            /// </summary>
            public const string AppointmentAttendanceName = "AppointmentAttendanceName";
            
            /// <summary>
            /// Entity property name for <see cref="AppointmentAttendanceTypeId" /> property.
            /// </summary>
            public const string AppointmentAttendanceTypeId = "AppointmentAttendanceTypeId";
            
            /// <summary>
            /// Entity property name for <see cref="EmployeeId" /> property.
            /// </summary>
            public const string EmployeeId = "EmployeeId";
            
            /// <summary>
            /// Entity property name for <see cref="EmploymentId" /> property.
            /// </summary>
            public const string EmploymentId = "EmploymentId";
            
            /// <summary>
            /// Entity property name for <see cref="EmploymentPosition" /> property.
            /// </summary>
            public const string EmploymentPosition = "EmploymentPosition";
            
            /// <summary>
            /// Entity property name for <see cref="HeadPersonId" /> property.
            /// </summary>
            public const string HeadPersonId = "HeadPersonId";
            
            /// <summary>
            /// Entity property name for <see cref="HeadPersonFullName" /> property.
            /// </summary>
            public const string HeadPersonFullName = "HeadPersonFullName";
            
            /// <summary>
            /// Entity property name for <see cref="NextDueGapInDays" /> property.
            /// </summary>
            public const string NextDueGapInDays = "NextDueGapInDays";
            
            /// <summary>
            /// Entity property name for <see cref="OrganisationId" /> property.
            /// </summary>
            public const string OrganisationId = "OrganisationId";
            
            /// <summary>
            /// Entity property name for <see cref="OrganisationFullPath" /> property.
            /// </summary>
            public const string OrganisationFullPath = "OrganisationFullPath";
            
            /// <summary>
            /// Entity property name for <see cref="OrganisationHeadFullName" /> property.
            /// </summary>
            public const string OrganisationHeadFullName = "OrganisationHeadFullName";
            
            /// <summary>
            /// Entity property name for <see cref="PersonId" /> property.
            /// </summary>
            public const string PersonId = "PersonId";
            
            /// <summary>
            /// Entity property name for <see cref="PersonIDName" /> property.
            /// </summary>
            public const string PersonIDName = "PersonIDName";
            
            /// <summary>
            /// Entity property name for <see cref="PersonFirstName" /> property.
            /// </summary>
            public const string PersonFirstName = "PersonFirstName";
            
            /// <summary>
            /// Entity property name for <see cref="PersonLastName" /> property.
            /// </summary>
            public const string PersonLastName = "PersonLastName";
            
            /// <summary>
            /// Entity property name for <see cref="PersonFullName" /> property.
            /// </summary>
            public const string PersonFullName = "PersonFullName";
            
            /// <summary>
            /// Entity property name for <see cref="SupervisorId" /> property.
            /// </summary>
            public const string SupervisorId = "SupervisorId";
            
            /// <summary>
            /// Entity property name for <see cref="SupervisorFullName" /> property.
            /// </summary>
            public const string SupervisorFullName = "SupervisorFullName";
            
            /// <summary>
            /// Entity property name for <see cref="ToBeDoneDateGapInDays" /> property.
            /// </summary>
            public const string ToBeDoneDateGapInDays = "ToBeDoneDateGapInDays";
            
            /// <summary>
            /// Entity property name for <see cref="TrainerFirstName" /> property.
            /// </summary>
            public const string TrainerFirstName = "TrainerFirstName";
            
            /// <summary>
            /// Entity property name for <see cref="TrainerLastName" /> property.
            /// </summary>
            public const string TrainerLastName = "TrainerLastName";
            
            /// <summary>
            /// Entity property name for <see cref="EmployeeCount" /> property.
            /// </summary>
            public const string EmployeeCount = "EmployeeCount";
            
            /// <summary>
            /// Entity property name for <see cref="RequiredCount" /> property.
            /// </summary>
            public const string RequiredCount = "RequiredCount";
            
            /// <summary>
            /// Entity property name for <see cref="DueCount" /> property.
            /// </summary>
            public const string DueCount = "DueCount";
            
            /// <summary>
            /// Entity property name for <see cref="SuccessPercent" /> property.
            /// </summary>
            public const string SuccessPercent = "SuccessPercent";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingTypeName" /> property.
            /// </summary>
            public const string TrainingTypeName = "TrainingTypeName";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingRegulation" /> property.
            /// </summary>
            public const string TrainingRegulation = "TrainingRegulation";
            
            /// <summary>
            /// Entity property name for <see cref="TrainingTypeId" /> property.
            /// </summary>
            public const string TrainingTypeId = "TrainingTypeId";
            
            /// <summary>
            /// Entity property name for navigation property <see cref="ProcessCompleted" />.
            /// </summary>
            public const string ProcessCompleted = "ProcessCompleted";
        }
        #region Internal use only

        /// <summary>
        /// Stored-procedure names passed as dueCountSPName. The NextDue variants count by the
        /// next-due gap. The TBDorNextDue variants use the to-be-done date gap or the next-due gap.
        /// The names must match the database procedures exactly.
        /// </summary>
        internal static readonly string s_DueCountSP_GetStatisticsOfHeadsByNextDue     = "dw__DueCountSPdwStatsEmployeeByHeads_NextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfHeadsByTBD         = "dw__DueCountSPdwStatsEmployeeByHeads_TBDorNextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfHeadsAndOrgsByNextDue = "dw__DueCountSPdwStatsEmployeeByHeadsOrgs_NextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfHeadsAndOrgsByTBD     = "dw__DueCountSPdwStatsEmployeeByHeadsOrgs_TBDorNextDueGap";

        /// <summary>
        /// Supervisor counterparts of the head procedures. Each method must get a name from its own
        /// group, because the grouping procedure and the due-count procedure have to agree.
        /// </summary>
        internal static readonly string s_DueCountSP_GetStatisticsOfSupervisorsByNextDue = "dw__DueCountSPdwStatsEmployeeBySups_NextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfSupervisorsByTBD     = "dw__DueCountSPdwStatsEmployeeBySups_TBDorNextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByNextDue = "dw__DueCountSPdwStatsEmployeeBySupsOrgs_NextDueGap";
        internal static readonly string s_DueCountSP_GetStatisticsOfSupervisorsAndOrgsByTBD     = "dw__DueCountSPdwStatsEmployeeBySupsOrgs_TBDorNextDueGap";

        /// <summary>
        /// Kept only for existing callers. It reads the employee-statistics computation process,
        /// not the due-trainings process used by the grouping methods below.
        /// </summary>
        [Obsolete("Statistics for Employees are no longer stored in DataWarehouse. Please use relevant methods in DataCatalogueDwStatistics.")]
        public static DateTime GetLastComputed(DomainModelEntityManager em, dwStatisticDefinitions.StatisticDefinitionType statisticType, out IList<dwStatisticsEmployee> retList, out Guid processCompletedId)
        {
            // The out values are set first, so every return path leaves callers with a non-null
            // list and Guid.Empty when nothing is found.
            retList = new List<dwStatisticsEmployee>();
            processCompletedId = Guid.Empty;

            // Only the last completed computation is used; statistics from older runs are never
            // merged in.
            var processTypeLatest = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.StatisticsEmployeeComputationGuid); 
            if(processTypeLatest != null)
            {
                // LinkId points to the stored statistics. A completed process without one yields
                // no data and the empty date.
                if (processTypeLatest.LinkId != null)
                {
                    // The statistic type is passed as its integer value, so the enum values must
                    // match the StatisticDefinition numbers stored in the database.
                    var res = em.dwGetComputedStatisticsEmployee(processTypeLatest.LinkId, (int)statisticType).ToList();
                    retList = res;
                    processCompletedId = processTypeLatest.LinkId.Value;

                    // A run can exist without a completion time; Defines.EmptyDate then stands in
                    // for it, so callers never receive a null date.
                    return (processTypeLatest.CompletedOn == null ) ? Defines.EmptyDate : processTypeLatest.CompletedOn.Value;
                }
            }

            // Defines.EmptyDate also signals "no computation available"; callers must compare
            // against it rather than against null.
            return Defines.EmptyDate;
        }

        /// <summary>
        /// Returns the detail rows of the supervisor overall figures for one run. The stored
        /// procedure links these rows to a query id, so they are read through an open
        /// SPQueryDisposable.
        /// </summary>
        public static IList<dwDueTraining> GetDetailSupervisorOveralls(DomainModelEntityManager em, Guid processCompletedId, SPQueryDisposable spQuery)
        {
            // Both the manager and the query wrapper are required. A null processCompletedId
            // cannot occur because Guid is a value type.
            if (em == null || (spQuery == null)) throw new ArgumentNullException();

            IList<dwDueTraining> r = new List<dwDueTraining>();

            // With no active query instance there is no query id to read by, so the result stays
            // an empty list rather than null.
            if (spQuery.Instance != null)
            {
                // The query id identifies which prepared result set the procedure should return.
                Guid spCallId = spQuery.Instance.QueryId;
                r = em.dwGetComputedStatisticsEmployeesDetailSupervisorOveralls(processCompletedId, spCallId).ToList();
            }

            return r;
        }

        /// <summary>
        /// Head-person counterpart of GetDetailSupervisorOveralls, with the same preconditions and
        /// the same empty-list result when no query instance is active.
        /// </summary>
        public static IList<dwDueTraining> GetDetailHeadPersons(DomainModelEntityManager em, Guid processCompletedId, SPQueryDisposable spQuery)
        {
            if (em == null || (spQuery == null)) throw new ArgumentNullException();

            IList<dwDueTraining> r = new List<dwDueTraining>();

            // An empty list means there was no query instance, not necessarily no data.
            if (spQuery.Instance != null)
            {
                Guid spCallId = spQuery.Instance.QueryId;
                r = em.dwGetComputedStatisticsEmployeesDetailHeadOveralls(processCompletedId, spCallId).ToList();
            }

            return r;
        }

        /// <summary>
        /// Loads statistics grouped by department heads for the latest completed due-trainings run.
        /// dueCountSPName picks the due-count procedure: one of the
        /// s_DueCountSP_GetStatisticsOfHeads* names above. Results are never null; they are empty
        /// when no run exists.
        /// </summary>
        internal static void GetStatisticsOfHeads(DomainModelEntityManager em, string dueCountSPName, out IList<dwStatisticsEmployee> results, out dwProcessCompleted processCompleted)
        {
            //obtain the ProcessCompleted 
            results = new List<dwStatisticsEmployee>();
            // Statistics are always tied to the latest completed due-trainings run. With no
            // completed run there is nothing to read, so the method returns an empty list and a
            // null processCompleted.
            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (processCompleted == null)
                return;

            // Passing null for both the filter function name and its query id asks the stored
            // procedure for the unfiltered result; the overload below takes them from the caller
            // instead.
            string dwSqlFilterFunction = null;
            Guid? dwSqlFilterFunctionQueryId = null;
            var query = em.dwStatsEmployeeByHeadsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            // The grouping stored procedures are long-running, so the command timeout is raised to
            // 3600 seconds (one hour). With the default timeout, large data sets would be cut off
            // before they finish.
            query.CommandTimeout = 3600;

            // OfType keeps only the rows that materialise as dwStatisticsEmployee and drops any
            // other objects the query may yield. ToList then runs the query once, so callers get a
            // fixed list.
            IEnumerable<dwStatisticsEmployee> r = query.Execute().OfType<dwStatisticsEmployee>();
            if (r != null)
                results = r.ToList();
        }

        /// <summary>
        /// Same as the unfiltered overload, but the caller's SQL filter function and its query id
        /// narrow the rows on the server. The query id is non-nullable here, so a filter id must
        /// always be given.
        /// </summary>
        internal static void GetStatisticsOfHeads(DomainModelEntityManager em, string dueCountSPName, string dwSqlFilterFunction, Guid dwSqlFilterFunctionQueryId, out IList<dwStatisticsEmployee> results, out dwProcessCompleted processCompleted)
        {
            //obtain the ProcessCompleted 
            results = new List<dwStatisticsEmployee>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (processCompleted == null)
                return;

            // The same stored-procedure query as the unfiltered overload; only the filter
            // arguments come from the caller.
            var query = em.dwStatsEmployeeByHeadsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            // One hour, for the same reason as the unfiltered overload: these procedures can run
            // long.
            query.CommandTimeout = 3600;

            IEnumerable<dwStatisticsEmployee> r = query.Execute().OfType<dwStatisticsEmployee>();
            if (r != null)
                results = r.ToList();
        }

        /// <summary>
        /// Grouping by heads and also by organisation. It is meant to be paired with the
        /// s_DueCountSP_GetStatisticsOfHeadsAndOrgs* procedure names. Without a completed run, it
        /// returns an empty list and a null processCompleted.
        /// </summary>
        internal static void GetStatisticsOfHeadsAndOrgs(DomainModelEntityManager em, string dueCountSPName, out IList<dwStatisticsEmployee> results, out dwProcessCompleted processCompleted)
        {
            //obtain the ProcessCompleted 
            results = new List<dwStatisticsEmployee>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (processCompleted == null)
                return;

            string dwSqlFilterFunction = null;
            Guid? dwSqlFilterFunctionQueryId = null;
            // Null filter arguments mean no server-side filtering.
            var query = em.dwStatsEmployeeByHeadsOrgsQuery(processCompleted.InternalId,dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            // One-hour timeout, because the organisation breakdown adds more work to an already
            // long procedure.
            query.CommandTimeout = 3600;

            IEnumerable<dwStatisticsEmployee> r = query.Execute().OfType<dwStatisticsEmployee>();
            if (r != null)
                results = r.ToList();
        }

        /// <summary>
        /// Filtered variant of the heads-and-organisations grouping; the filter function and its id
        /// pass straight through to the procedure.
        /// </summary>
        internal static void GetStatisticsOfHeadsAndOrgs(DomainModelEntityManager em, string dueCountSPName, string dwSqlFilterFunction, Guid dwSqlFilterFunctionQueryId, out IList<dwStatisticsEmployee> results, out dwProcessCompleted processCompleted)
        {
            //obtain the ProcessCompleted 
            results = new List<dwStatisticsEmployee>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (processCompleted == null)
                return;

            var query = em.dwStatsEmployeeByHeadsOrgsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            query.CommandTimeout = 3600;

            IEnumerable<dwStatisticsEmployee> r = query.Execute().OfType<dwStatisticsEmployee>();
            if (r != null)
                results = r.ToList();
        }

        /// <summary>
        /// Grouping by supervisors instead of heads. It is meant to be paired with the
        /// s_DueCountSP_GetStatisticsOfSupervisors* names. An empty list and a null
        /// processCompleted mean that no due-trainings run has completed.
        /// </summary>
        internal static void GetStatisticsOfSupervisors(DomainModelEntityManager em, string dueCountSPName, out IList<dwStatisticsEmployee> results, out dwProcessCompleted processCompleted)
        {
            //obtain the ProcessCompleted 
            results = new List<dwStatisticsEmployee>();
            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (processCompleted == null)
                return;

            string dwSqlFilterFunction = null;
            Guid? dwSqlFilterFunctionQueryId = null;

            // Null filter arguments mean every supervisor row of the run is returned.
            var query = em.dwStatsEmployeeBySupsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            query.CommandTimeout = 3600;

            IEnumerable<dwStatisticsEmployee> r = query.Execute().OfType<dwStatisticsEmployee>();
            if (r != null)
                results = r.ToList();
        }

        /// <summary>
        /// Filtered variant of the supervisor grouping; the caller controls the filter function and
        /// its query id.
        /// </summary>
        internal static void GetStatisticsOfSupervisors(DomainModelEntityManager em, string dueCountSPName, string dwSqlFilterFunction, Guid dwSqlFilterFunctionQueryId, out IList<dwStatisticsEmployee> results, out dwProcessCompleted processCompleted)
        {
            //obtain the ProcessCompleted 
            results = new List<dwStatisticsEmployee>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (processCompleted == null)
                return;

            var query = em.dwStatsEmployeeBySupsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            query.CommandTimeout = 3600;

            IEnumerable<dwStatisticsEmployee> r = query.Execute().OfType<dwStatisticsEmployee>();
            if (r != null)
                results = r.ToList();
        }

        /// <summary>
        /// Grouping by supervisors and organisation, paired with the
        /// s_DueCountSP_GetStatisticsOfSupervisorsAndOrgs* names. It returns an empty list when no
        /// completed run exists.
        /// </summary>
        internal static void GetStatisticsOfSupervisorsAndOrgs(DomainModelEntityManager em, string dueCountSPName, out IList<dwStatisticsEmployee> results, out dwProcessCompleted processCompleted)
        {
            //obtain the ProcessCompleted 
            results = new List<dwStatisticsEmployee>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (processCompleted == null)
                return;

            string dwSqlFilterFunction = null;
            Guid? dwSqlFilterFunctionQueryId = null;

            var query = em.dwStatsEmployeeBySupsOrgsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            query.CommandTimeout = 3600;

            IEnumerable<dwStatisticsEmployee> r = query.Execute().OfType<dwStatisticsEmployee>();
            if (r != null)
                results = r.ToList();
        }

        /// <summary>
        /// Filtered variant of the supervisor-and-organisation grouping.
        /// </summary>
        internal static void GetStatisticsOfSupervisorsAndOrgs(DomainModelEntityManager em, string dueCountSPName, string dwSqlFilterFunction, Guid dwSqlFilterFunctionQueryId, out IList<dwStatisticsEmployee> results, out dwProcessCompleted processCompleted)
        {
            //obtain the ProcessCompleted 
            results = new List<dwStatisticsEmployee>();

            processCompleted = dwProcessCompleted.GetLastCompleted(em, dwProcessCompleted.ProcessTypeDueTrainingsGuid);
            if (processCompleted == null)
                return;

            var query = em.dwStatsEmployeeBySupsOrgsQuery(processCompleted.InternalId, dueCountSPName, dwSqlFilterFunction, dwSqlFilterFunctionQueryId);
            query.CommandTimeout = 3600;

            IEnumerable<dwStatisticsEmployee> r = query.Execute().OfType<dwStatisticsEmployee>();
            if (r != null)
                results = r.ToList();
        }
        
        #endregion Internal use only

        /// <summary>
        /// Gets the property path from the specified property. For example:
        /// PropertyPath.For&lt;dwStatisticsEmployee&gt;(expr);
        /// </summary>
        /// <param name="expr">The expression.</param>
        /// <returns>
        /// System.String
        /// </returns>
        public static string PathFor(Expression<Func<dwStatisticsEmployee, object>> expr)
        {
            // Builds the property path from a lambda instead of a string literal, so renaming a
            // property breaks the build rather than the query at runtime.
            return PropertyPath.For<dwStatisticsEmployee>(expr);
        }

        #region Public Properties
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="InternalId" /> property.
        /// <para>
        /// Exception Message: dwStatisticsEmployee.InternalId cannot be null.
        /// </para>
        /// </summary>
        /// <value>The System.Guid InternalId property value.</value>
        /// <exception cref="ValueRequiredException">When set to a null value.</exception>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwStatisticsEmployee_InternalId")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Key]
        [Display(Name = "InternalId", AutoGenerateField = true)]
        public System.Guid InternalId
        {
            // Primary key; a row from the warehouse is tracked by the entity manager under this
            // value.
            get { return PropertyMetadata.InternalId.GetValue(this); }
            set { PropertyMetadata.InternalId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="DateTimeStamp" /> property.
        /// </summary>
        /// <value>The System.DateTime DateTimeStamp property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "DateTimeStamp", AutoGenerateField = true)]
        public Nullable<System.DateTime> DateTimeStamp
        {
            get { return PropertyMetadata.DateTimeStamp.GetValue(this); }
            set { PropertyMetadata.DateTimeStamp.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="ProcessCompletedId" /> property.
        /// </summary>
        /// <value>The System.Guid ProcessCompletedId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(false)]
        [Editable(true)]
        [Display(Name = "ProcessCompletedId", AutoGenerateField = false)]
        public Nullable<System.Guid> ProcessCompletedId
        {
            // Nullable, so a row may exist without any completed process; the ProcessCompleted
            // navigation then yields no entity.
            get { return PropertyMetadata.ProcessCompletedId.GetValue(this); }
            set { PropertyMetadata.ProcessCompletedId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="StatisticDefinition" /> property.
        /// </summary>
        /// <value>The System.Int32 StatisticDefinition property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "StatisticDefinition", AutoGenerateField = true)]
        public Nullable<int> StatisticDefinition
        {
            // Holds the integer of dwStatisticDefinitions.StatisticDefinitionType that
            // GetLastComputed passes in.
            get { return PropertyMetadata.StatisticDefinition.GetValue(this); }
            set { PropertyMetadata.StatisticDefinition.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="CurriculumId" /> property.
        /// </summary>
        /// <value>The System.Guid CurriculumId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumId", AutoGenerateField = true)]
        public Nullable<System.Guid> CurriculumId
        {
            get { return PropertyMetadata.CurriculumId.GetValue(this); }
            set { PropertyMetadata.CurriculumId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="CurriculumName" /> property.
        /// </summary>
        /// <value>The System.String CurriculumName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=80, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_CurriculumName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumName", AutoGenerateField = true)]
        public string CurriculumName
        {
            // The string length verifiers on these properties check the column sizes (here 80)
            // before a save, so longer values fail validation rather than being cut off.
            get { return PropertyMetadata.CurriculumName.GetValue(this); }
            set { PropertyMetadata.CurriculumName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="CurriculumParentFullPath" /> property.
        /// </summary>
        /// <value>The System.String CurriculumParentFullPath property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_CurriculumParentFullPath")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumParentFullPath", AutoGenerateField = true)]
        public string CurriculumParentFullPath
        {
            get { return PropertyMetadata.CurriculumParentFullPath.GetValue(this); }
            set { PropertyMetadata.CurriculumParentFullPath.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="CurriculumVersionId" /> property.
        /// </summary>
        /// <value>The System.Guid CurriculumVersionId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumVersionId", AutoGenerateField = true)]
        public Nullable<System.Guid> CurriculumVersionId
        {
            get { return PropertyMetadata.CurriculumVersionId.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="CurriculumVersionName" /> property.
        /// </summary>
        /// <value>The System.String CurriculumVersionName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=25, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_CurriculumVersionName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumVersionName", AutoGenerateField = true)]
        public string CurriculumVersionName
        {
            get { return PropertyMetadata.CurriculumVersionName.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="CurriculumVersionEffectiveFrom" /> property.
        /// </summary>
        /// <value>The System.DateTime CurriculumVersionEffectiveFrom property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumVersionEffectiveFrom", AutoGenerateField = true)]
        public Nullable<System.DateTime> CurriculumVersionEffectiveFrom
        {
            get { return PropertyMetadata.CurriculumVersionEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionEffectiveFrom.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="CurriculumVersionEffectiveTo" /> property.
        /// </summary>
        /// <value>The System.DateTime CurriculumVersionEffectiveTo property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "CurriculumVersionEffectiveTo", AutoGenerateField = true)]
        public Nullable<System.DateTime> CurriculumVersionEffectiveTo
        {
            get { return PropertyMetadata.CurriculumVersionEffectiveTo.GetValue(this); }
            set { PropertyMetadata.CurriculumVersionEffectiveTo.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="HasCurriculumVersion" /> property.
        /// <para>
        /// Exception Message: dwStatisticsEmployee.HasCurriculumVersion cannot be null.
        /// </para>
        /// </summary>
        /// <value>The System.Boolean HasCurriculumVersion property value.</value>
        /// <exception cref="ValueRequiredException">When set to a null value.</exception>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwStatisticsEmployee_HasCurriculumVersion")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "HasCurriculumVersion", AutoGenerateField = true)]
        public bool HasCurriculumVersion
        {
            get { return PropertyMetadata.HasCurriculumVersion.GetValue(this); }
            set { PropertyMetadata.HasCurriculumVersion.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="IsDisabled" /> property.
        /// <para>
        /// Exception Message: dwStatisticsEmployee.IsDisabled cannot be null.
        /// </para>
        /// </summary>
        /// <value>The System.Boolean IsDisabled property value.</value>
        /// <exception cref="ValueRequiredException">When set to a null value.</exception>
        [DataMember]
        [RequiredValueVerifier(ErrorMessageResourceName = "dwStatisticsEmployee_IsDisabled")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "IsDisabled", AutoGenerateField = true)]
        public bool IsDisabled
        {
            get { return PropertyMetadata.IsDisabled.GetValue(this); }
            set { PropertyMetadata.IsDisabled.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="LastSuccessfulAttended" /> property.
        /// </summary>
        /// <value>The System.DateTime LastSuccessfulAttended property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "LastSuccessfulAttended", AutoGenerateField = true)]
        public Nullable<System.DateTime> LastSuccessfulAttended
        {
            get { return PropertyMetadata.LastSuccessfulAttended.GetValue(this); }
            set { PropertyMetadata.LastSuccessfulAttended.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="ManualNextAttendance" /> property.
        /// </summary>
        /// <value>The System.DateTime ManualNextAttendance property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "ManualNextAttendance", AutoGenerateField = true)]
        public Nullable<System.DateTime> ManualNextAttendance
        {
            get { return PropertyMetadata.ManualNextAttendance.GetValue(this); }
            set { PropertyMetadata.ManualNextAttendance.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="NextDue" /> property.
        /// </summary>
        /// <value>The System.DateTime NextDue property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "NextDue", AutoGenerateField = true)]
        public Nullable<System.DateTime> NextDue
        {
            get { return PropertyMetadata.NextDue.GetValue(this); }
            set { PropertyMetadata.NextDue.SetValue(this, value); }
        }


        /// <summary>
        /// Strongly typed accessor for the <see cref="ToBeDoneDate" /> property.
        /// </summary>
        /// <value>The System.DateTime ToBeDoneDate property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "ToBeDoneDate", AutoGenerateField = true)]
        public Nullable<System.DateTime> ToBeDoneDate
        {
            get { return PropertyMetadata.ToBeDoneDate.GetValue(this); }
            set { PropertyMetadata.ToBeDoneDate.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingGroupId" /> property.
        /// </summary>
        /// <value>The System.Guid TrainingGroupId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingGroupId", AutoGenerateField = true)]
        public Nullable<System.Guid> TrainingGroupId
        {
            get { return PropertyMetadata.TrainingGroupId.GetValue(this); }
            set { PropertyMetadata.TrainingGroupId.SetValue(this, value); }
        }

        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingGroupName" /> property.
        /// </summary>
        /// <value>The System.String TrainingGroupName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=80, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_TrainingGroupName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingGroupName", AutoGenerateField = true)]
        public string TrainingGroupName
        {
            get { return PropertyMetadata.TrainingGroupName.GetValue(this); }
            set { PropertyMetadata.TrainingGroupName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingGroupFullPath" /> property.
        /// </summary>
        /// <value>The System.String TrainingGroupFullPath property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_TrainingGroupFullPath")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingGroupFullPath", AutoGenerateField = true)]
        public string TrainingGroupFullPath
        {
            get { return PropertyMetadata.TrainingGroupFullPath.GetValue(this); }
            set { PropertyMetadata.TrainingGroupFullPath.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingId" /> property.
        /// </summary>
        /// <value>The System.Guid TrainingId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingId", AutoGenerateField = true)]
        public Nullable<System.Guid> TrainingId
        {
            get { return PropertyMetadata.TrainingId.GetValue(this); }
            set { PropertyMetadata.TrainingId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingIDName" /> property.
        /// </summary>
        /// <value>The System.String TrainingIDName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_TrainingIDName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingIDName", AutoGenerateField = true)]
        public string TrainingIDName
        {
            get { return PropertyMetadata.TrainingIDName.GetValue(this); }
            set { PropertyMetadata.TrainingIDName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingVersionId" /> property.
        /// </summary>
        /// <value>The System.Guid TrainingVersionId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionId", AutoGenerateField = true)]
        public Nullable<System.Guid> TrainingVersionId
        {
            get { return PropertyMetadata.TrainingVersionId.GetValue(this); }
            set { PropertyMetadata.TrainingVersionId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingVersionTitle" /> property.
        /// </summary>
        /// <value>The System.String TrainingVersionTitle property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=250, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_TrainingVersionTitle")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionTitle", AutoGenerateField = true)]
        public string TrainingVersionTitle
        {
            get { return PropertyMetadata.TrainingVersionTitle.GetValue(this); }
            set { PropertyMetadata.TrainingVersionTitle.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingVersionName" /> property.
        /// </summary>
        /// <value>The System.String TrainingVersionName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_TrainingVersionName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionName", AutoGenerateField = true)]
        public string TrainingVersionName
        {
            get { return PropertyMetadata.TrainingVersionName.GetValue(this); }
            set { PropertyMetadata.TrainingVersionName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingVersionEffectiveFrom" /> property.
        /// </summary>
        /// <value>The System.DateTime TrainingVersionEffectiveFrom property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionEffectiveFrom", AutoGenerateField = true)]
        public Nullable<System.DateTime> TrainingVersionEffectiveFrom
        {
            get { return PropertyMetadata.TrainingVersionEffectiveFrom.GetValue(this); }
            set { PropertyMetadata.TrainingVersionEffectiveFrom.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingVersionEffectiveTo" /> property.
        /// </summary>
        /// <value>The System.DateTime TrainingVersionEffectiveTo property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingVersionEffectiveTo", AutoGenerateField = true)]
        public Nullable<System.DateTime> TrainingVersionEffectiveTo
        {
            get { return PropertyMetadata.TrainingVersionEffectiveTo.GetValue(this); }
            set { PropertyMetadata.TrainingVersionEffectiveTo.SetValue(this, value); }
        }


        /// <summary>
        /// Strongly typed accessor for the <see cref="AppointmentId" /> property.
        /// </summary>
        /// <value>The System.Guid AppointmentId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentId", AutoGenerateField = true)]
        public Nullable<System.Guid> AppointmentId
        {
            get { return PropertyMetadata.AppointmentId.GetValue(this); }
            set { PropertyMetadata.AppointmentId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="AppointmentStart" /> property.
        /// </summary>
        /// <value>The System.DateTime AppointmentStart property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentStart", AutoGenerateField = true)]
        public Nullable<System.DateTime> AppointmentStart
        {
            get { return PropertyMetadata.AppointmentStart.GetValue(this); }
            set { PropertyMetadata.AppointmentStart.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="AppointmentEnd" /> property.
        /// </summary>
        /// <value>The System.DateTime AppointmentEnd property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentEnd", AutoGenerateField = true)]
        public Nullable<System.DateTime> AppointmentEnd
        {
            get { return PropertyMetadata.AppointmentEnd.GetValue(this); }
            set { PropertyMetadata.AppointmentEnd.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="AppointmentRemarks" /> property.
        /// </summary>
        /// <value>The System.String AppointmentRemarks property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_AppointmentRemarks")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentRemarks", AutoGenerateField = true)]
        public string AppointmentRemarks
        {
            get { return PropertyMetadata.AppointmentRemarks.GetValue(this); }
            set { PropertyMetadata.AppointmentRemarks.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="AppointmentStatusName" /> property.
        /// </summary>
        /// <value>The System.String AppointmentStatusName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_AppointmentStatusName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentStatusName", AutoGenerateField = true)]
        public string AppointmentStatusName
        {
            get { return PropertyMetadata.AppointmentStatusName.GetValue(this); }
            set { PropertyMetadata.AppointmentStatusName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="AppointmentStatusTypeId" /> property.
        /// </summary>
        /// <value>The System.Guid AppointmentStatusTypeId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentStatusTypeId", AutoGenerateField = true)]
        public Nullable<System.Guid> AppointmentStatusTypeId
        {
            get { return PropertyMetadata.AppointmentStatusTypeId.GetValue(this); }
            set { PropertyMetadata.AppointmentStatusTypeId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="AppointmentAttendanceName" /> property.
        /// </summary>
        /// <value>The System.String AppointmentAttendanceName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_AppointmentAttendanceName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentAttendanceName", AutoGenerateField = true)]
        public string AppointmentAttendanceName
        {
            get { return PropertyMetadata.AppointmentAttendanceName.GetValue(this); }
            set { PropertyMetadata.AppointmentAttendanceName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="AppointmentAttendanceTypeId" /> property.
        /// </summary>
        /// <value>The System.Guid AppointmentAttendanceTypeId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "AppointmentAttendanceTypeId", AutoGenerateField = true)]
        public Nullable<System.Guid> AppointmentAttendanceTypeId
        {
            get { return PropertyMetadata.AppointmentAttendanceTypeId.GetValue(this); }
            set { PropertyMetadata.AppointmentAttendanceTypeId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="EmployeeId" /> property.
        /// </summary>
        /// <value>The System.Guid EmployeeId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmployeeId", AutoGenerateField = true)]
        public Nullable<System.Guid> EmployeeId
        {
            get { return PropertyMetadata.EmployeeId.GetValue(this); }
            set { PropertyMetadata.EmployeeId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="EmploymentId" /> property.
        /// </summary>
        /// <value>The System.Guid EmploymentId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmploymentId", AutoGenerateField = true)]
        public Nullable<System.Guid> EmploymentId
        {
            get { return PropertyMetadata.EmploymentId.GetValue(this); }
            set { PropertyMetadata.EmploymentId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="EmploymentPosition" /> property.
        /// </summary>
        /// <value>The System.String EmploymentPosition property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=100, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_EmploymentPosition")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmploymentPosition", AutoGenerateField = true)]
        public string EmploymentPosition
        {
            get { return PropertyMetadata.EmploymentPosition.GetValue(this); }
            set { PropertyMetadata.EmploymentPosition.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="HeadPersonId" /> property.
        /// </summary>
        /// <value>The System.Guid HeadPersonId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "HeadPersonId", AutoGenerateField = true)]
        public Nullable<System.Guid> HeadPersonId
        {
            get { return PropertyMetadata.HeadPersonId.GetValue(this); }
            set { PropertyMetadata.HeadPersonId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="HeadPersonFullName" /> property.
        /// </summary>
        /// <value>The System.String HeadPersonFullName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_HeadPersonFullName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "HeadPersonFullName", AutoGenerateField = true)]
        public string HeadPersonFullName
        {
            get { return PropertyMetadata.HeadPersonFullName.GetValue(this); }
            set { PropertyMetadata.HeadPersonFullName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="NextDueGapInDays" /> property.
        /// </summary>
        /// <value>The System.Int32 NextDueGapInDays property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "NextDueGapInDays", AutoGenerateField = true)]
        public Nullable<int> NextDueGapInDays
        {
            // Number of days between the next due date and the computation date, as produced by
            // the stored procedures. It is null when no due date exists.
            get { return PropertyMetadata.NextDueGapInDays.GetValue(this); }
            set { PropertyMetadata.NextDueGapInDays.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="OrganisationId" /> property.
        /// </summary>
        /// <value>The System.Guid OrganisationId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "OrganisationId", AutoGenerateField = true)]
        public Nullable<System.Guid> OrganisationId
        {
            get { return PropertyMetadata.OrganisationId.GetValue(this); }
            set { PropertyMetadata.OrganisationId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="OrganisationFullPath" /> property.
        /// </summary>
        /// <value>The System.String OrganisationFullPath property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=1000, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_OrganisationFullPath")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "OrganisationFullPath", AutoGenerateField = true)]
        public string OrganisationFullPath
        {
            get { return PropertyMetadata.OrganisationFullPath.GetValue(this); }
            set { PropertyMetadata.OrganisationFullPath.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="OrganisationHeadFullName" /> property.
        /// </summary>
        /// <value>The System.String OrganisationHeadFullName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_OrganisationHeadFullName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "OrganisationHeadFullName", AutoGenerateField = true)]
        public string OrganisationHeadFullName
        {
            get { return PropertyMetadata.OrganisationHeadFullName.GetValue(this); }
            set { PropertyMetadata.OrganisationHeadFullName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="PersonId" /> property.
        /// </summary>
        /// <value>The System.Guid PersonId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonId", AutoGenerateField = true)]
        public Nullable<System.Guid> PersonId
        {
            get { return PropertyMetadata.PersonId.GetValue(this); }
            set { PropertyMetadata.PersonId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="PersonIDName" /> property.
        /// </summary>
        /// <value>The System.String PersonIDName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_PersonIDName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonIDName", AutoGenerateField = true)]
        public string PersonIDName
        {
            get { return PropertyMetadata.PersonIDName.GetValue(this); }
            set { PropertyMetadata.PersonIDName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="PersonFirstName" /> property.
        /// </summary>
        /// <value>The System.String PersonFirstName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_PersonFirstName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonFirstName", AutoGenerateField = true)]
        public string PersonFirstName
        {
            get { return PropertyMetadata.PersonFirstName.GetValue(this); }
            set { PropertyMetadata.PersonFirstName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="PersonLastName" /> property.
        /// </summary>
        /// <value>The System.String PersonLastName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_PersonLastName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonLastName", AutoGenerateField = true)]
        public string PersonLastName
        {
            get { return PropertyMetadata.PersonLastName.GetValue(this); }
            set { PropertyMetadata.PersonLastName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="PersonFullName" /> property.
        /// </summary>
        /// <value>The System.String PersonFullName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_PersonFullName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "PersonFullName", AutoGenerateField = true)]
        public string PersonFullName
        {
            get { return PropertyMetadata.PersonFullName.GetValue(this); }
            set { PropertyMetadata.PersonFullName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="SupervisorId" /> property.
        /// </summary>
        /// <value>The System.Guid SupervisorId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "SupervisorId", AutoGenerateField = true)]
        public Nullable<System.Guid> SupervisorId
        {
            get { return PropertyMetadata.SupervisorId.GetValue(this); }
            set { PropertyMetadata.SupervisorId.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="SupervisorFullName" /> property.
        /// </summary>
        /// <value>The System.String SupervisorFullName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=150, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_SupervisorFullName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "SupervisorFullName", AutoGenerateField = true)]
        public string SupervisorFullName
        {
            get { return PropertyMetadata.SupervisorFullName.GetValue(this); }
            set { PropertyMetadata.SupervisorFullName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="ToBeDoneDateGapInDays" /> property.
        /// </summary>
        /// <value>The System.Int32 ToBeDoneDateGapInDays property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "ToBeDoneDateGapInDays", AutoGenerateField = true)]
        public Nullable<int> ToBeDoneDateGapInDays
        {
            // Gap to the to-be-done date; the TBDorNextDue procedures use this gap or the next-due
            // gap.
            get { return PropertyMetadata.ToBeDoneDateGapInDays.GetValue(this); }
            set { PropertyMetadata.ToBeDoneDateGapInDays.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainerFirstName" /> property.
        /// </summary>
        /// <value>The System.String TrainerFirstName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_TrainerFirstName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainerFirstName", AutoGenerateField = true)]
        public string TrainerFirstName
        {
            get { return PropertyMetadata.TrainerFirstName.GetValue(this); }
            set { PropertyMetadata.TrainerFirstName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainerLastName" /> property.
        /// </summary>
        /// <value>The System.String TrainerLastName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_TrainerLastName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainerLastName", AutoGenerateField = true)]
        public string TrainerLastName
        {
            get { return PropertyMetadata.TrainerLastName.GetValue(this); }
            set { PropertyMetadata.TrainerLastName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="EmployeeCount" /> property.
        /// </summary>
        /// <value>The System.Int32 EmployeeCount property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "EmployeeCount", AutoGenerateField = true)]
        public Nullable<int> EmployeeCount
        {
            get { return PropertyMetadata.EmployeeCount.GetValue(this); }
            set { PropertyMetadata.EmployeeCount.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="RequiredCount" /> property.
        /// </summary>
        /// <value>The System.Int32 RequiredCount property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "RequiredCount", AutoGenerateField = true)]
        public Nullable<int> RequiredCount
        {
            get { return PropertyMetadata.RequiredCount.GetValue(this); }
            set { PropertyMetadata.RequiredCount.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="DueCount" /> property.
        /// </summary>
        /// <value>The System.Int32 DueCount property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "DueCount", AutoGenerateField = true)]
        public Nullable<int> DueCount
        {
            get { return PropertyMetadata.DueCount.GetValue(this); }
            set { PropertyMetadata.DueCount.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="SuccessPercent" /> property.
        /// </summary>
        /// <value>The System.Decimal SuccessPercent property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "SuccessPercent", AutoGenerateField = true)]
        public Nullable<decimal> SuccessPercent
        {
            // Nullable decimal, so groups with nothing required can report no percentage instead
            // of a division result.
            get { return PropertyMetadata.SuccessPercent.GetValue(this); }
            set { PropertyMetadata.SuccessPercent.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingTypeName" /> property.
        /// </summary>
        /// <value>The System.String TrainingTypeName property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=50, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_TrainingTypeName")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingTypeName", AutoGenerateField = true)]
        public string TrainingTypeName
        {
            get { return PropertyMetadata.TrainingTypeName.GetValue(this); }
            set { PropertyMetadata.TrainingTypeName.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingRegulation" /> property.
        /// </summary>
        /// <value>The System.String TrainingRegulation property value.</value>
        [DataMember]
        [StringLengthVerifier(MaxValue=250, IsRequired=false, ErrorMessageResourceName="dwStatisticsEmployee_TrainingRegulation")]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingRegulation", AutoGenerateField = true)]
        public string TrainingRegulation
        {
            get { return PropertyMetadata.TrainingRegulation.GetValue(this); }
            set { PropertyMetadata.TrainingRegulation.SetValue(this, value); }
        }
        
        
        /// <summary>
        /// Strongly typed accessor for the <see cref="TrainingTypeId" /> property.
        /// </summary>
        /// <value>The System.Guid TrainingTypeId property value.</value>
        [DataMember]
        [System.ComponentModel.Bindable(true, BindingDirection.TwoWay)]
        [Editable(true)]
        [Display(Name = "TrainingTypeId", AutoGenerateField = true)]
        public Nullable<System.Guid> TrainingTypeId
        {
            get { return PropertyMetadata.TrainingTypeId.GetValue(this); }
            set { PropertyMetadata.TrainingTypeId.SetValue(this, value); }
        }
        #endregion

        #region Navigation Properties

        /// <summary>
        /// Navigation property for the one/zero-to-one <see cref="dwProcessCompleted" /> related entity.
        /// </summary>
        [DataMember]
        [System.ComponentModel.Bindable(false)]
        [Display(Name = "ProcessCompleted", AutoGenerateField = false)]
        public dwProcessCompleted ProcessCompleted
        {
            // Resolves the owning completed run through ProcessCompletedId.
            get { return PropertyMetadata.ProcessCompleted.GetValue(this); }
            set { PropertyMetadata.ProcessCompleted.SetValue(this, value); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="dwStatisticsEmployee"/> class.
        /// </summary>
        public dwStatisticsEmployee()
            : base()
        {
        }
        #endregion
    }
}
