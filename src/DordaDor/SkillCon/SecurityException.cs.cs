using System;
using DomainModel;
using DomainModel.Resources;

namespace DordaDor.SkillCon
{
    /// <summary>
    /// Thrown to indicate permission access issues.
    /// </summary>
    public class SecurityException : SkillConException
    {
        #region Private constants

        /// <summary>
        /// Message: "User {0} does not have the required permission for this operation."
        /// </summary>
        private static readonly string m_StandardMessage =
            ErrorMessages.SE_User0DoesNotHaveTheRequiredPermissionForThisOperation;

        #endregion

        /// <summary>
        /// Create a SecurityException with the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        public SecurityException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Create a SecurityException with the standard message.
        /// </summary>
        /// <param name="user">User whose security is in question.</param>
        public SecurityException(AppUser user)
            : base(String.Format(m_StandardMessage, user.Name))
        {
        }

        /// <summary>
        /// Create a SecurityException with the specified message and inner exception.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public SecurityException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
