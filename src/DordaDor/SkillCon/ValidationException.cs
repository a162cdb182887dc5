/*
 * Defines the exception that signals a failed validation, passing its message and an optional
 * inner exception to SkillConException.
 */
using System;

namespace DordaDor.SkillCon
{
    public class ValidationException : SkillConException
    {
        public ValidationException(string message)
            : base(message)
        { }

        public ValidationException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
