namespace DomainModel.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AuditActionMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AuditActionMessages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DomainModel.Resources.AuditActionMessages", typeof(AuditActionMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        internal static string Appointment {
            get {
                return ResourceManager.GetString("Appointment", resourceCulture);
            }
        }
        
        internal static string Appointment_Added {
            get {
                return ResourceManager.GetString("Appointment_Added", resourceCulture);
            }
        }
        
        internal static string Appointment_AttendanceType_Modified {
            get {
                return ResourceManager.GetString("Appointment_AttendanceType_Modified", resourceCulture);
            }
        }
        
        internal static string Appointment_Removed {
            get {
                return ResourceManager.GetString("Appointment_Removed", resourceCulture);
            }
        }
        
        internal static string Appointment_Status_Modified {
            get {
                return ResourceManager.GetString("Appointment_Status_Modified", resourceCulture);
            }
        }
        
        internal static string Coverage_Added {
            get {
                return ResourceManager.GetString("Coverage_Added", resourceCulture);
            }
        }
        
        internal static string Coverage_Removed {
            get {
                return ResourceManager.GetString("Coverage_Removed", resourceCulture);
            }
        }
        
        internal static string Created {
            get {
                return ResourceManager.GetString("Created", resourceCulture);
            }
        }
        
        internal static string Curriculum {
            get {
                return ResourceManager.GetString("Curriculum", resourceCulture);
            }
        }
        
        internal static string Curriculum_Assigned {
            get {
                return ResourceManager.GetString("Curriculum_Assigned", resourceCulture);
            }
        }
        
        internal static string Curriculum_Moved {
            get {
                return ResourceManager.GetString("Curriculum_Moved", resourceCulture);
            }
        }
        
        internal static string Curriculum_Removed {
            get {
                return ResourceManager.GetString("Curriculum_Removed", resourceCulture);
            }
        }
        
        internal static string Data_Edited {
            get {
                return ResourceManager.GetString("Data_Edited", resourceCulture);
            }
        }
        
        internal static string Deleted {
            get {
                return ResourceManager.GetString("Deleted", resourceCulture);
            }
        }
        
        internal static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }
        
        internal static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        internal static string Employee {
            get {
                return ResourceManager.GetString("Employee", resourceCulture);
            }
        }
        
        internal static string External_Trainer {
            get {
                return ResourceManager.GetString("External_Trainer", resourceCulture);
            }
        }
        
        internal static string Frequency_Added {
            get {
                return ResourceManager.GetString("Frequency_Added", resourceCulture);
            }
        }
        
        internal static string Frequency_Removed {
            get {
                return ResourceManager.GetString("Frequency_Removed", resourceCulture);
            }
        }
        
        internal static string Notification {
            get {
                return ResourceManager.GetString("Notification", resourceCulture);
            }
        }
        
        internal static string Organisation_Department {
            get {
                return ResourceManager.GetString("Organisation_Department", resourceCulture);
            }
        }
        
        internal static string Organisation_Head_Modified {
            get {
                return ResourceManager.GetString("Organisation_Head_Modified", resourceCulture);
            }
        }
        
        internal static string Organisation_Modified {
            get {
                return ResourceManager.GetString("Organisation_Modified", resourceCulture);
            }
        }
        
        internal static string Organisation_Moved {
            get {
                return ResourceManager.GetString("Organisation_Moved", resourceCulture);
            }
        }
        
        internal static string Organisation_Training_Provider {
            get {
                return ResourceManager.GetString("Organisation_Training_Provider", resourceCulture);
            }
        }
        
        internal static string Password_Modified {
            get {
                return ResourceManager.GetString("Password_Modified", resourceCulture);
            }
        }
        
        internal static string Position_Modified {
            get {
                return ResourceManager.GetString("Position_Modified", resourceCulture);
            }
        }
        
        internal static string Required_Training_Assigned {
            get {
                return ResourceManager.GetString("Required_Training_Assigned", resourceCulture);
            }
        }
        
        internal static string Required_Training_Count_Assigned {
            get {
                return ResourceManager.GetString("Required_Training_Count_Assigned", resourceCulture);
            }
        }
        
        internal static string Required_Training_Count_Edited {
            get {
                return ResourceManager.GetString("Required_Training_Count_Edited", resourceCulture);
            }
        }
        
        internal static string Required_Training_Count_Removed {
            get {
                return ResourceManager.GetString("Required_Training_Count_Removed", resourceCulture);
            }
        }
        
        internal static string Required_Training_Disabled {
            get {
                return ResourceManager.GetString("Required_Training_Disabled", resourceCulture);
            }
        }
        
        internal static string Required_Training_Enabled {
            get {
                return ResourceManager.GetString("Required_Training_Enabled", resourceCulture);
            }
        }
        
        internal static string Required_Training_Manual_Next_Attendance_Date_Modified {
            get {
                return ResourceManager.GetString("Required_Training_Manual_Next_Attendance_Date_Modified", resourceCulture);
            }
        }
        
        internal static string Required_Training_Removed {
            get {
                return ResourceManager.GetString("Required_Training_Removed", resourceCulture);
            }
        }
        
        internal static string Required_Training_TBDDate_Modified {
            get {
                return ResourceManager.GetString("Required_Training_TBDDate_Modified", resourceCulture);
            }
        }
        
        internal static string Supervisor_Modified {
            get {
                return ResourceManager.GetString("Supervisor_Modified", resourceCulture);
            }
        }
        
        internal static string Telephone {
            get {
                return ResourceManager.GetString("Telephone", resourceCulture);
            }
        }
        
        internal static string TemplateDefinition {
            get {
                return ResourceManager.GetString("TemplateDefinition", resourceCulture);
            }
        }
        
        internal static string Training {
            get {
                return ResourceManager.GetString("Training", resourceCulture);
            }
        }
        
        internal static string Training_Group {
            get {
                return ResourceManager.GetString("Training_Group", resourceCulture);
            }
        }
        
        internal static string TrainingGroup_Moved {
            get {
                return ResourceManager.GetString("TrainingGroup_Moved", resourceCulture);
            }
        }
        
        internal static string TrainingVersion_Added_To_Appointment {
            get {
                return ResourceManager.GetString("TrainingVersion_Added_To_Appointment", resourceCulture);
            }
        }
        
        internal static string TrainingVersion_Removed_From_Appointment {
            get {
                return ResourceManager.GetString("TrainingVersion_Removed_From_Appointment", resourceCulture);
            }
        }
        
        internal static string User_Permission {
            get {
                return ResourceManager.GetString("User_Permission", resourceCulture);
            }
        }
        
        internal static string User_Security {
            get {
                return ResourceManager.GetString("User_Security", resourceCulture);
            }
        }
        
        internal static string Version_Created {
            get {
                return ResourceManager.GetString("Version_Created", resourceCulture);
            }
        }
        
        internal static string Version_Data_Edited {
            get {
                return ResourceManager.GetString("Version_Data_Edited", resourceCulture);
            }
        }
        
        internal static string Version_Deleted {
            get {
                return ResourceManager.GetString("Version_Deleted", resourceCulture);
            }
        }
        
        internal static string Version_Training_Added {
            get {
                return ResourceManager.GetString("Version_Training_Added", resourceCulture);
            }
        }
        
        internal static string Version_Training_Removed {
            get {
                return ResourceManager.GetString("Version_Training_Removed", resourceCulture);
            }
        }
    }
}
