/*
 * Exception derived from SkillConException that carries a text message and, through the second
 * constructor, an inner exception as its cause.
 */
using System;

namespace DordaDor.SkillCon
{
    public class MessageException : SkillConException
    {
        public MessageException(string message)
            : base(message)
        {
        }

        public MessageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
