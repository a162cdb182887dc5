using System;
using System.Security.Principal;

namespace DordaDor.Security
{
    /// <summary>
    /// The identity of a logged-in user: name and id of the application user, the employee
    /// (person) behind it, whether it is a system administrator and what kind of user it is.
    /// </summary>
    [Serializable]
    public class UserIdentity : IIdentity
    {
        /// <summary>
        /// Kinds of users that work for the system itself; the values share AppUser.UserType with
        /// UserTypeEnum and AppUserType, so they differ from theirs.
        /// </summary>
        public enum UserTypes
        {
            System = 3,
            SystemOrDefaultUser = 4,
            Cron = 5
        }

        private string m_Name;
        private Guid m_UserId;
        private bool m_IsSysAdmin;
        private string m_EmployeeName = string.Empty;
        private Guid m_EmployeeId = Guid.Empty;
        private UserTypes m_UserType;

        protected UserIdentity(string name, Guid userId)
        {
            m_Name = name;
            m_UserId = userId;
        }

        public static UserIdentity CreateUserIdentity(string name, Guid userId)
        {
            return new UserIdentity(name, userId);
        }

        public static UserIdentity CreateUserIdentity(string name)
        {
            return new UserIdentity(name, Guid.Empty);
        }

        public string Name
        {
            get { return m_Name; }
        }

        public string AuthenticationType
        {
            get { return "DordaDor"; }
        }

        public bool IsAuthenticated
        {
            get { return !string.IsNullOrEmpty(m_Name); }
        }

        public Guid UserId
        {
            get { return m_UserId; }
        }

        public bool IsSysAdmin
        {
            get { return m_IsSysAdmin; }
            set { m_IsSysAdmin = value; }
        }

        public string EmployeeName
        {
            get { return m_EmployeeName; }
            set { m_EmployeeName = value; }
        }

        public Guid EmployeeId
        {
            get { return m_EmployeeId; }
            set { m_EmployeeId = value; }
        }

        public UserTypes UserType
        {
            get { return m_UserType; }
            set { m_UserType = value; }
        }

        /// <summary>
        /// True for the system's own users (system administrators, system and scheduled users).
        /// </summary>
        internal bool IsSystemUser
        {
            get
            {
                return m_IsSysAdmin
                    || m_UserType == UserTypes.System
                    || m_UserType == UserTypes.SystemOrDefaultUser
                    || m_UserType == UserTypes.Cron;
            }
        }

        public override string ToString()
        {
            return m_Name;
        }
    }
}
