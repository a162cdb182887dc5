namespace DordaDor.SkillCon.ResourceCode
{
    /// <summary>
    /// Named exception codes. The value is the code carried by the exception and passed to
    /// ExceptionCodes.GetLocalizedMessage.
    /// </summary>
    public enum ExceptionCode
    {
        /// <summary>
        /// The licensed number of employees is reached; the message takes the maximum and the
        /// current count.
        /// </summary>
        CP_3006 = 3006
    }
}
