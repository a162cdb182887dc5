/*
 * Names the audit actions as underscore-separated strings, grouped by the area they record. The
 * groups cover generic create, edit and delete, required training with its curricula and counts,
 * appointments, training versions, curricula, frequencies and coverage, security, and
 * notifications. Like the category names, these are static readonly strings, so comparisons happen
 * by value at run time. One extra action sits apart in AuditActionIDCustom.
 */
namespace DomainModel
{
    public static class AuditActionID
    {
        /// <summary>
        /// Created carries no area prefix, unlike most values below, so it reads the same whichever
        /// entity it is logged for.
        /// </summary>
        public static readonly string Created = "Created";
        //all entities
        public static readonly string DataEdited = "Data_Edited";
        public static readonly string Deleted = "Deleted";
        //RequiredTraining
        public static readonly string RequiredTrainingAssigned = "Required_Training_Assigned";
        public static readonly string RequiredTrainingRemoved = "Required_Training_Removed";
        public static readonly string RequiredTrainingDisabled = "Required_Training_Disabled";
        public static readonly string RequiredTrainingEnabled = "Required_Training_Enabled";
        /// <summary>
        /// The value keeps the TBDDate part exactly as the member name spells it.
        /// </summary>
        public static readonly string RequiredTrainingTBDDateModified = "Required_Training_TBDDate_Modified";
        public static readonly string RequiredTrainingManualNextAttendanceDateModified = "Required_Training_Manual_Next_Attendance_Date_Modified";
        //RequiredTrainingPopulation
        public static readonly string CurriculumAssigned = "Curriculum_Assigned";
        public static readonly string CurriculumRemoved = "Curriculum_Removed";
        //RequiredTrainingCount
        public static readonly string RequiredTrainingCountAssigned = "Required_Training_Count_Assigned";
        public static readonly string RequiredTrainingCountEdited = "Required_Training_Count_Edited";
        public static readonly string RequiredTrainingCountRemoved = "Required_Training_Count_Removed";
        /// <summary>
        /// Supervisor_Modified and Organisation_Modified sit after the count group but carry no
        /// count wording in their values.
        /// </summary>
        public static readonly string SupervisorModified = "Supervisor_Modified";
        public static readonly string OrganisationModified = "Organisation_Modified";
        //Appointment
        public static readonly string AppointmentAdded = "Appointment_Added";
        public static readonly string AppointmentRemoved = "Appointment_Removed";
        public static readonly string AppointmentStatusModified = "Appointment_Status_Modified";
        /// <summary>
        /// Adding or removing a training version on an appointment is its own action, separate from
        /// Appointment_Added and Appointment_Removed.
        /// </summary>
        public static readonly string TrainingVersionAddedToAppointment = "TrainingVersion_Added_To_Appointment";
        public static readonly string TrainingVersionRemovedFromAppointment = "TrainingVersion_Removed_From_Appointment";
        public static readonly string AppointmentAttendanceTypeModified = "Appointment_AttendanceType_Modified";
        public static readonly string TrainerAddedToAppointment = "Trainer_Added_To_Appointment";
        public static readonly string TrainerRemovedFromAppointment = "Trainer_Removed_From_Appointment";
        public static readonly string AttendantAddedToAppointment = "Attendant_Added_To_Appointment";
        public static readonly string AttendantRemovedFromAppointment = "Attendant_Removed_From_Appointment";

        //TrainingVersion
        public static readonly string VersionCreated = "Version_Created";
        public static readonly string VersionDeleted = "Version_Deleted";
        public static readonly string VersionDataEdited = "Version_Data_Edited";

        //Curriculum
        public static readonly string AssignedToCurriculum = "Assigned_To_Curriculum";
        public static readonly string RemovedFromCurriculum = "Removed_From_Curriculum";

        //Frequency
        public static readonly string CoverageAdded = "Coverage_Added";
        public static readonly string CoverageRemoved = "Coverage_Removed";
        public static readonly string FrequencyAdded = "Frequency_Added";
        public static readonly string FrequencyRemoved = "Frequency_Removed";
        /// <summary>
        /// The Moved actions for training groups, organisations and curricula are listed under the
        /// Frequency group.
        /// </summary>
        public static readonly string TrainingGroupMoved = "TrainingGroup_Moved";
        public static readonly string OrganisationMoved = "Organisation_Moved";
        public static readonly string CurriculumMoved = "Curriculum_Moved";
        public static readonly string OrganisationHeadModified = "Organisation_Head_Modified";

        //SecurityModule
        public static readonly string PasswordModified = "Password_Modified";
        /// <summary>
        /// The value drops the App prefix of the member name: AppUserAddedToGroup stores
        /// "User_Added_To_Group", and the remove action does the same.
        /// </summary>
        public static readonly string AppUserAddedToGroup = "User_Added_To_Group";
        public static readonly string AppUserRemovedFromGroup = "User_Removed_From_Group";
        public static readonly string AppSubGroupAddedToGroup = "SubGroup_Added_To_Group";
        public static readonly string AppSubGroupRemovedFromGroup = "SubGroup_Removed_From_Group";
        /// <summary>
        /// These three store AppUser_Employee_Link values although the member names say Person;
        /// searches by text must use the stored form.
        /// </summary>
        public static readonly string AppUserPersonLinkCreated = "AppUser_Employee_Link_Created";
        public static readonly string AppUserPersonLinkRemoved = "AppUser_Employee_Link_Removed";
        public static readonly string AppUserPersonLinkModified = "AppUser_Employee_Link_Modified";

        //Notification
        public static readonly string TrainingVersionAddedToNotificationSet = "TrainingVersion_Added_To_NotificationSet";
        public static readonly string TrainingVersionRemovedFromNotificationSet = "TrainingVersion_Removed_From_NotificationSet";
        public static readonly string ReceiverAddedToNotificationSet = "Receiver_Added_To_NotificationSet";
        public static readonly string ReceiverRemovedFromNotificationSet = "Receiver_Removed_From_NotificationSet";
        /// <summary>
        /// Document_Content_Modified is listed with the notification set actions.
        /// </summary>
        public static readonly string DocumentContentModified = "Document_Content_Modified";
    }

    /// <summary>
    /// Holds an action kept outside AuditActionID; code that logs or looks for Position_Modified
    /// must reference this class.
    /// </summary>
    public static class AuditActionIDCustom
    {
        public static readonly string PositionModified = "Position_Modified";
    }
}
