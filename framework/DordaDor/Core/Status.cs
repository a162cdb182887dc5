namespace DordaDor.Core
{
    /// <summary>
    /// Row status kept in the Status column of the entities.
    /// </summary>
    public enum Status
    {
        Active = 0
    }
}
