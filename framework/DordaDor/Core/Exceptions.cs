using System;

namespace DordaDor.Core
{
    /// <summary>
    /// Base of the framework's exceptions: an optional numeric code (-1 = none) that the
    /// applications turn into a localized text, and hints (key, text) kept in Data.
    /// </summary>
    public class BaseException : Exception
    {
        private int m_Code = -1;

        public BaseException(string message)
            : base(message)
        {
        }

        public BaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public BaseException(int code, string message)
            : base(message)
        {
            m_Code = code;
        }

        public BaseException(int code, string message, Exception innerException)
            : base(message, innerException)
        {
            m_Code = code;
        }

        public int Code
        {
            get { return m_Code; }
        }

        /// <summary>
        /// Adds a hint about what caused the exception, e.g. the id and name of an entity that
        /// blocks an action.
        /// </summary>
        public void AddHint(string key, string hint)
        {
            Data[key] = hint;
        }
    }

    /// <summary>
    /// An error the application cannot go on from (e.g. the login failed).
    /// </summary>
    public class FatalException : BaseException
    {
        public FatalException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public FatalException(int code, string message, Exception innerException)
            : base(code, message, innerException)
        {
        }
    }
}
