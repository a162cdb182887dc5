using System;

namespace DordaDor.Core.ActiveDirectory
{
    /// <summary>
    /// Splits Windows account names of the form DOMAIN\user (or user@domain).
    /// </summary>
    public class QueryServices
    {
        /// <summary>
        /// The user part of the account name.
        /// </summary>
        public string GetNameWhoAmI(string accountName)
        {
            if (string.IsNullOrEmpty(accountName))
            {
                return string.Empty;
            }
            int backslash = accountName.IndexOf('\\');
            if (backslash >= 0)
            {
                return accountName.Substring(backslash + 1);
            }
            int at = accountName.IndexOf('@');
            if (at >= 0)
            {
                return accountName.Substring(0, at);
            }
            return accountName;
        }

        /// <summary>
        /// The domain part of the account name in upper case (the way domains are stored), or
        /// empty when the name has none.
        /// </summary>
        public string GetDomainWhoAmI(string accountName)
        {
            if (string.IsNullOrEmpty(accountName))
            {
                return string.Empty;
            }
            int backslash = accountName.IndexOf('\\');
            if (backslash >= 0)
            {
                return accountName.Substring(0, backslash).ToUpperInvariant();
            }
            int at = accountName.IndexOf('@');
            if (at >= 0)
            {
                return accountName.Substring(at + 1).ToUpperInvariant();
            }
            return string.Empty;
        }
    }
}
