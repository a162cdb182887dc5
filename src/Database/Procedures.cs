namespace DomainModel.Database
{
    /// <summary>
    /// The database's own logic: the stored procedures and views that the program calls, written
    /// over the data source's rows and registered with it (IdeaBlade.EntityModel.EntityServer) by
    /// whoever loads the data source: the start and the tests.
    /// </summary>
    public static partial class Procedures
    {
        public static void Register()
        {
            RegisterListProcedures();
            RegisterUpdateProcedures();
            RegisterWarehouseProcedures();
        }

        /// <summary>Searches, lists, requirements and history of the production database.</summary>
        static partial void RegisterListProcedures();

        /// <summary>The Update* maintenance procedures of the production database.</summary>
        static partial void RegisterUpdateProcedures();

        /// <summary>The dw* procedures and views of the data warehouse.</summary>
        static partial void RegisterWarehouseProcedures();
    }
}
