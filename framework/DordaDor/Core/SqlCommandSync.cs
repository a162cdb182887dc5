using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using IdeaBlade.EntityModel;

namespace DordaDor.Core
{
    /// <summary>
    /// Runs a stored procedure on the database of a connection string and waits for it to finish.
    /// There is no SQL server here: the database is the entity server's data source whose key
    /// names the connection string in the configuration (connectionStrings), and the procedure runs
    /// there by name with the parameters as written, as AppHelperEntityManager.ExecuteSP runs it.
    /// </summary>
    public class SqlCommandSync
    {
        private readonly string m_ConnectionString;
        private readonly string m_StoredProcedure;
        private readonly int m_CommandTimeout;
        private readonly List<SqlParameter> m_SqlParameters = new List<SqlParameter>();

        /// <param name="commandTimeout">seconds</param>
        public SqlCommandSync(string connectionString, string storedProcedure, int commandTimeout)
        {
            m_ConnectionString = connectionString;
            m_StoredProcedure = storedProcedure;
            m_CommandTimeout = commandTimeout;
        }

        public IList<SqlParameter> SqlParameters
        {
            get { return m_SqlParameters; }
        }

        /// <summary>
        /// Runs the procedure with the parameters; returns the number of rows it gave back.
        /// </summary>
        public int Execute()
        {
            StoredProcQuery query = new StoredProcQuery(new EntityManager(), typeof(object), m_StoredProcedure,
                m_SqlParameters.Select(p => new QueryParameter(p.ParameterName, p.Value == null ? typeof(object) : p.Value.GetType(), p.Value)).ToArray());
            query.DataSourceKeyName = ConfigurationManager.ConnectionStrings.Cast<ConnectionStringSettings>()
                .First(c => c.ConnectionString == m_ConnectionString).Name;
            query.CommandTimeout = m_CommandTimeout;
            return query.Execute().Cast<object>().Count();
        }
    }
}
