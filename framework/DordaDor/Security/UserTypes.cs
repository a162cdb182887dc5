namespace DordaDor.Security
{
    /// <summary>
    /// Kinds of entries in the user table (AppUser.UserType); UserIdentity.UserTypes and
    /// AppUserType share the column, so their values differ from these.
    /// </summary>
    public enum UserTypeEnum
    {
        AppUser = 0,
        AppUserNoLogin = 1,
        Group = 2
    }

    /// <summary>
    /// Kinds of users that may belong to a person, as kept in AppUser.UserType.
    /// </summary>
    public static class AppUserType
    {
        /// <summary>
        /// An employee's own login: the ordinary application user.
        /// </summary>
        public const int Employee = (int)UserTypeEnum.AppUser;

        /// <summary>
        /// A user that administers the system through its programming interface.
        /// </summary>
        public const int ApiAdmin = 6;
    }

    /// <summary>
    /// The two names of a Windows (Active Directory) account.
    /// </summary>
    public class ADUserNameVariety
    {
        /// <summary>
        /// The logon name (sAMAccountName), e.g. "jdoe".
        /// </summary>
        public string SAMaccountName { get; set; }

        /// <summary>
        /// The display name, e.g. "John Doe".
        /// </summary>
        public string Name { get; set; }
    }
}
