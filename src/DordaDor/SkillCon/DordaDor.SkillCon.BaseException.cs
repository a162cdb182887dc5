/*
 * Defines license exceptions that each carry a fixed numeric code and a message looked up by that
 * same code from the exception code resources. The session-timeout variant also stores its format
 * arguments in the exception's Data under a shared key, so the code and its arguments travel with
 * the exception.
 */
using System;
using DordaDor.Core;

namespace DordaDor.SkillCon
{
    public class LicenseException : BaseException
    {
        public LicenseException(int code, string message)
            : base(code, message)
        {
        }
    }

    public class LicenseExceedLimitException : LicenseException
    {
        public LicenseExceedLimitException()
            : base(3002, DordaDor.SkillCon.ResourceCode.ExceptionCodes.GetLocalizedMessage(3002))
        {
        }
    }

    public class LicenseExpiredException : LicenseException
    {
        #region Just for translation

        private static readonly String m_LicenceExpiredMessage = DomainModel.Resources.ErrorMessages.SE_LicenceExpired;

        #endregion

        public LicenseExpiredException()
            : base(3003, DordaDor.SkillCon.ResourceCode.ExceptionCodes.GetLocalizedMessage(3003))
        {
        }
    }

    public class SessionTimeoutException : LicenseException
    {
        #region Just for translation

        private static readonly String m_TimeOutMessage = DomainModel.Resources.ErrorMessages.SE_SessionOf0On1IPAddress2HasExpired;

        #endregion

        public SessionTimeoutException(String appUser, String ipAddress, String computerName)
            : base(3005, DordaDor.SkillCon.ResourceCode.ExceptionCodes.GetLocalizedMessage(3005, appUser, computerName, ipAddress))
        {
            // Arguments are stored in the same order as passed to the message lookup: user,
            // computer name, then IP address.
            base.Data[ResourceCode.ExceptionCodes.KeyForExceptionCodeArguments] = new object[]{appUser, computerName, ipAddress};
        }

    }
}
