using System;

namespace DordaDor.Core
{
    /// <summary>
    /// Values shared by the applications built on the framework.
    /// </summary>
    public static class Defines
    {
        /// <summary>
        /// Stands for "no date"; the smallest date the database keeps.
        /// </summary>
        public static readonly DateTime EmptyDate = new DateTime(1900, 1, 1);

        /// <summary>
        /// Stands for "open end": the last second the database keeps.
        /// </summary>
        public static readonly DateTime MaxDate = new DateTime(9999, 12, 31, 23, 59, 59);

        /// <summary>
        /// Domain of the credentials of application (non Windows) users.
        /// </summary>
        public const string AppLoginCredentialDomain = "APPLOGIN";

        /// <summary>
        /// Name of the system user the applications log in with for their own work.
        /// </summary>
        public const string DefaultSysUserName = "SysUser";

        /// <summary>
        /// Shown in a text field that has no value.
        /// </summary>
        public const string DefaultFieldValueDash = "-";

        /// <summary>
        /// Ids of the system identity as installed for the customers Lafite and Zennovex.
        /// </summary>
        public static readonly Guid LafiteGUID = new Guid("5c1e2f0a-7d43-4b8e-9a61-2f4d8c3b7e10");
        public static readonly Guid ZennovexGUID = new Guid("a8d47b91-3e6c-4f25-b0d2-6e19c57f4a83");

        /// <summary>
        /// True for the empty date and anything before it (an unset DateTime included); the time
        /// of day is ignored.
        /// </summary>
        public static bool IsEmptyDate(DateTime date)
        {
            return date.Date <= EmptyDate.Date;
        }

        /// <summary>
        /// True for a date on the day of MaxDate; the time of day is ignored.
        /// </summary>
        public static bool IsMaxDate(DateTime date)
        {
            return date.Date >= MaxDate.Date;
        }
    }
}
