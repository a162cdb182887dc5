using System;

namespace DordaDor.SkillCon
{
    /// <summary>
    /// ImportException - derives from the SkillConException
    /// </summary>
    public class ImportException : SkillConException
    {
        /// <summary>
        /// Marks import failures while remaining catchable as a SkillConException.
        /// </summary>
        public ImportException(string message)
            : base(message)
        {
        }

        public ImportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }	//end class

}	//end namespace
