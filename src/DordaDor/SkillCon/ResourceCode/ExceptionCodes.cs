using System;
using DomainModel.Resources;

namespace DordaDor.SkillCon.ResourceCode
{
    /// <summary>
    /// Turns an exception code into its localized message, read from the ErrorMessages resources.
    /// The two keys name the entries of Exception.Data (and of the data dictionary a
    /// LoginException is rebuilt from) that carry the code and its message arguments.
    /// </summary>
    public static class ExceptionCodes
    {
        public const string KeyForExceptionCode = "ExceptionCode";
        public const string KeyForExceptionCodeArguments = "ExceptionCodeArguments";

        /// <summary>
        /// Returns the localized message of the code, formatted with args, or an empty string when
        /// the code has no message.
        /// </summary>
        public static string GetLocalizedMessage(int code, params object[] args)
        {
            string format = GetMessageFormat(code);
            if (String.IsNullOrEmpty(format))
            {
                return String.Empty;
            }

            if (args == null || args.Length == 0)
            {
                return format;
            }

            return String.Format(format, args);
        }

        private static string GetMessageFormat(int code)
        {
            switch (code)
            {
                // LoginManagerHelper(ForAD): user name not found or bad credentials, wrong password.
                // Both give the same text, so a caller cannot tell which of the two was wrong.
                case 2001:
                case 2002:
                    return ErrorMessages.SE_SysUserLoginFailed;
                // LicenseExceedLimitException
                case 3002:
                    return ErrorMessages.SE_LicenceExceedsLimit;
                // LicenseExpiredException
                case 3003:
                    return ErrorMessages.SE_LicenceExpired;
                // SessionTimeoutException: user, computer, IP address
                case 3005:
                    return ErrorMessages.SE_SessionOf0On1IPAddress2HasExpired;
                // Employment: the employee quota is reached (maximum, current)
                case (int)ExceptionCode.CP_3006:
                    return ErrorMessages.SE_EmployeeQuotaReached;
                // AppUser: the user quota is reached
                case 3007:
                    return ErrorMessages.SE_UserQuotaReached;
                default:
                    return String.Empty;
            }
        }
    }
}
