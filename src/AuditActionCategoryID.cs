/*
 * Holds the fixed category names that tag audit entries by kind of entity, such as employees,
 * appointments or templates. The fields are static readonly strings rather than const, so they are
 * read at run time and can't serve as switch case labels or attribute arguments.
 */
namespace DomainModel
{
    public static class AuditActionCategoryID
    {
        public static readonly string OrganisationDepartment = "Organisation_Department";
        public static readonly string OrganisationTrainingProvider = "Organisation_Training_Provider";
        public static readonly string Employee = "Employee";
        public static readonly string ExternalTrainer = "External_Trainer";
        public static readonly string TrainingGroup = "Training_Group";
        public static readonly string Training = "Training";
        public static readonly string Curriculum = "Curriculum";
        public static readonly string Appointment = "Appointment";
        public static readonly string Email = "Email";
        public static readonly string Address = "Address";
        public static readonly string Telephone = "Telephone";
        public static readonly string TemplateDefinition = "TemplateDefinition";
        public static readonly string TemplateContent = "TemplateContent";
        public static readonly string Document = "Document";
        public static readonly string Notification = "Notification";
        public static readonly string NotificationRun = "NotificationRun";
        public static readonly string UserSecurity = "User_Security";
        public static readonly string UserPermission = "User_Permission";
        public static readonly string Location = "Location";
        public static readonly string ReportDefinition = "ReportDefinition";
        /// <summary>
        /// The stored value is shorter than the member name, so a lookup by text must use
        /// "SysConfig"; the same holds for ReqIdConfiguration and "ReqIdConfig".
        /// </summary>
        public static readonly string SystemConfiguration = "SysConfig";
        public static readonly string ReqIdConfiguration = "ReqIdConfig";
    }
}
