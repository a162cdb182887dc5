using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DordaDor.Core
{
    /// <summary>
    /// Runs a stored procedure on a database directly (not through the entity server) and waits
    /// for it to finish.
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
        /// Runs the procedure with the parameters; returns the number of rows it changed.
        /// </summary>
        public int Execute()
        {
            using (SqlConnection connection = new SqlConnection(m_ConnectionString))
            using (SqlCommand command = new SqlCommand(m_StoredProcedure, connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = m_CommandTimeout;
                foreach (SqlParameter parameter in m_SqlParameters)
                {
                    command.Parameters.Add(parameter);
                }
                connection.Open();
                try
                {
                    return command.ExecuteNonQuery();
                }
                finally
                {
                    command.Parameters.Clear();
                }
            }
        }
    }
}
