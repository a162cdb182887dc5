using System;
using System.Linq;
using DordaDor.Core;
using DordaDor.SkillCon.ResourceCode;

namespace DordaDor.SkillCon
{
	/// <summary>
	/// All exceptions thrown from this code belongs to this type.
	/// </summary>
	public class SkillConException : BaseException
    {
        /// <summary>
        /// Gets localized message from an exception. If the exception code is set, it localizes it and returns. Otherwise, normal message is returned.
        /// </summary>
        /// <param name="exception">Exception to use for localization</param>
        /// <returns>Localized message of the exception.</returns>
        public static string GetLocalizedMessage(Exception exception)
        {
            if (exception == null)
            {
                return string.Empty;
            }

            BaseException baseException = exception as BaseException;
            // A code of -1 means no code was set, so the plain message is used.
            if (baseException == null || baseException.Code == -1)
            {
                return exception.Message;
            }

            try
            {
                // Format arguments travel in the exception's Data dictionary; if the stored value
                // is not an object array, the code is localized with no arguments.
                object[] arguments = null;
                if (exception.Data.Contains(ExceptionCodes.KeyForExceptionCodeArguments))
                {
                    arguments = exception.Data[ExceptionCodes.KeyForExceptionCodeArguments] as object[];
                }

                string localizedMessage = ExceptionCodes.GetLocalizedMessage(baseException.Code, arguments);
                // An empty or null lookup result falls back to the plain message instead of
                // showing a blank.
                if (string.IsNullOrEmpty(localizedMessage))
                {
                    return exception.Message;
                }
                else
                {
                    return localizedMessage;
                }
            }
            catch
            {
            }

            return exception.Message;
        }

        /// <summary>
		/// Constructor with message.
		/// </summary>
		/// <param name="message">Message</param>
		public SkillConException(string message) : base(message)
		{ 
		}

		/// <summary>
		/// Constructor with message and innerException.
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="innerException">Inner Exception</param>
		public SkillConException(string message, Exception innerException) : base(message, innerException)
		{ 
		}

        /// <summary>
        /// Constructor with code and message.
        /// </summary>
        /// <param name="code">Exception Code</param>
        /// <param name="message">Message</param>
        public SkillConException(int code, string message) : base(code, message)
        {
        }

        /// <summary>
        /// Constructor with code, message and inner exception.
        /// </summary>
        /// <param name="code">Exception Code</param>
        /// <param name="message">Message</param>
        /// <param name="innerException">Inner Exception</param>
        public SkillConException(int code, string message, Exception innerException) : base(code, message, innerException)
        {
        }
	}

	/// <summary>
	/// Calculation exception type. 
	/// </summary>
	public class CalculationException : SkillConException
	{
		/// <summary>
		/// Exception constructor
		/// </summary>
		/// <param name="message">Message</param>
		public CalculationException(string message)
			: base(message)
		{
		}
	}
}
