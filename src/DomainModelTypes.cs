/*
 * Declares shared contracts and value types for the domain model: small interfaces for versioned,
 * fetchable, expirable and permission-checked objects, enums for training-version selection,
 * report kinds and notification runs, and a quota check. The notification enums carry StringValue
 * attributes whose keys come from ResourceStrings at the end of the file.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using IdeaBlade.EntityModel;
using IdeaBlade.Core;
using IdeaBlade.Validation;
using DordaDor.SkillCon;
using DomainModelAuditTrail.Resources;
using DomainModel.Security;
using DordaDor.Core;

namespace DomainModel
{
    public interface IVersioning
    {
        TimeRange GetEffectivity();
    }

    public interface IFetcher<T>
    {
        IList<T> Fetch();
    }

    public interface IExpirable
    {
        DateTime GetExpiry();
    }

    /// <summary>
    /// Combines access checks for the current context with per-AppUser permission lookups and hooks
    /// called when an entity or a permission is added.
    /// </summary>
    public interface IPermissable
    {
        bool CanAccess();
        bool CanSaveChanges();
        bool CanViewContainment();
        AppUserPermission GetPermissionFor(AppUser user);
        IList<AppUserPermission> GetCommandPermissionsFor(AppUser user);
        void OnAddEntityPermission(AppUser user, AppUserPermission aup);
        void OnCreateEntity();
        BaseEntity GetRootContainer();
    }

    // Interface to sub systems that are outside the domain model
    public interface IProgressReceiver
    {
        void Receive(string message);
    }


    /// <summary>
    /// The named levels occupy distinct bits 1, 2 and 4, so a value such as 6 identifies StackTrace
    /// plus InnerException without ambiguity.
    /// </summary>
    public enum DebugLogInformation
    {
        DoNotLog = 0,

        Message = 1,

        StackTrace = 2,

        InnerException = 4
    }

    /// <summary>
    /// Explicit values keep the numbering stable while members are marked obsolete; two obsolete
    /// members point callers to SmartVersionInUseOrCurrent.
    /// </summary>
    public enum TrainingVersionTemporalType
    {
        Current = 0,

        [Obsolete]
        LatestInLeadTime = 1,

        LatestInTimeRange = 2,

        [Obsolete("You should use SmartVersionInUseOrCurrent.")]
        SmartLatestInLeadTimeAndCurrent = 3,

        VersionInUse = 4,

        [Obsolete("You should use SmartVersionInUseOrCurrent.")]
        VersionInUseOrCurrent = 5,

        SmartVersionInUseOrCurrent = 6
    }

    public enum ReportDefinitionType
    { 
        Standard = 1,
        Compliance = 2
    }
    public enum ReportDefinitionStandardSubType
    {
        LatestSuccessfulAttendances = 1,
        DueTraining = 2,
        TrainingHistory = 3,
        RequiredTraining = 4,
        EmployeeBaseData = 5,
        Curriculum = 6,
        AppointmentInTimeRange = 7,
        AppointmentWithAttendanceStatus = 8
    }

    /// <summary>
    /// Numbering starts at 101, so compliance subtypes never collide with the standard subtypes 1
    /// to 8.
    /// </summary>
    public enum ReportDefinitionComplianceSubType
    { 
        TrainingPercentageBySupervisorOveralls = 101,
        TrainingPercentageBySupervisorAndOrganisations = 102,
        TrainingPercentageByOrganisation = 103,
        TrainingPercentageByHeadOverall = 104,
        TrainingPercentageByHeadAndOrganisation = 105,
        EmployeePercentageBySupervisorOverall = 106,
        EmployeePercentageByHeadOverall = 107,
        EmployeePercentageByHeadAndOrganisation = 108,
        EmployeePercentageBySupervisorAndOrganisation = 109
    }

    public enum NotificationRunType
    {
        [StringValue(ResourceStrings.NotificationRunType_InitialNotification)]
        InitialNotification = 0,

        [StringValue(ResourceStrings.NotificationRunType_Reminder)]
        Reminder = 1
    }

    public enum NotificationRunStatus
    {
        [StringValue(ResourceStrings.NotificationRunStatus_InProgress)]
        InProgress = 0,

        [StringValue(ResourceStrings.NotificationRunStatus_Queued)]
        Queued = 1,

        [StringValue(ResourceStrings.NotificationRunStatus_Executed)]
        Executed = 2
    }

    /// <summary>
    /// The first three members take implicit values 0, 1 and 2, while Undefined is set apart at 99.
    /// </summary>
    public enum NotificationTBDHandlingMode
    {
        LeaveAsDefined,

        UpdateUndefinedOnly,

        AlwaysOverride,

        Undefined = 99
    }

    /// <summary>
    /// NotificationRunLogEntry.TransmissionState. An entry is created once its mail went out, so it
    /// starts as SuccessfulSent; the preview and the test send read that as a successful completion.
    /// </summary>
    public enum NotificationRunLogEntryTransmissionState
    {
        SuccessfulSent = 1,

        UnsuccessfulSend = 2
    }

    /// <summary>
    /// A licensed maximum and the count in use; Current includes the entity about to be saved.
    /// </summary>
    public class EntityQuota
    {
        /// <summary>
        /// Both values are stored as given; no check ties Current to Max.
        /// </summary>
        public EntityQuota(int max, int current)
        {
            Max = max;
            Current = current;
        }

        public int Max { get; private set; }

        public int Current { get; private set; }

        /// <summary>
        /// True only once Current exceeds Max: with Max 10, Current 10 still fits and Current 11 is
        /// reached.
        /// </summary>
        public bool Reached
        {
            get { return Current > Max; }
        }
    }

    /// <summary>
    /// Each constant's value equals its name; being const lets them appear as StringValue attribute
    /// arguments, which must be compile-time constants.
    /// </summary>
    internal static class ResourceStrings
    {
        public const string NotificationRunType_InitialNotification = "NotificationRunType_InitialNotification";
        public const string NotificationRunType_Reminder = "NotificationRunType_Reminder";
        public const string NotificationRunStatus_InProgress = "NotificationRunStatus_InProgress";
        public const string NotificationRunStatus_Queued = "NotificationRunStatus_Queued";
        public const string NotificationRunStatus_Executed = "NotificationRunStatus_Executed";
    }
}
