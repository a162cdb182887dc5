using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Net.NetworkInformation;

namespace DordaDor.ThirdParty.IdeaBlade
{
    /// <summary>
    /// Where the data lives, from the program's configuration file: the connection strings
    /// (connectionStrings, by the data source key, e.g. "DataModelSkillConContext" or
    /// "DataModelSkillConContext_Test") and, in appSettings, the data source extension
    /// ("DataSourceExtension") and the address of the remote business object server
    /// ("RemoteBaseURL", e.g. "http://server:4000"; none: the server runs in this process).
    /// </summary>
    public class AppHelperConnections
    {
        private const string c_DataSourceExtensionSetting = "DataSourceExtension";
        private const string c_RemoteBaseUrlSetting = "RemoteBaseURL";

        /// <summary>
        /// The connection string of the data source key; empty when there is none.
        /// </summary>
        public string GetDatabaseConnectionString(string dataSourceKey)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[dataSourceKey];
            return settings == null || settings.ConnectionString == null ? string.Empty : settings.ConnectionString;
        }

        /// <summary>
        /// The database (initial catalog) the data source key points to; empty when unknown.
        /// </summary>
        public string GetDatabaseName(string dataSourceKey)
        {
            SqlConnectionStringBuilder builder = GetBuilder(dataSourceKey);
            return builder == null ? string.Empty : builder.InitialCatalog;
        }

        /// <summary>
        /// The server (data source) the data source key points to; empty when unknown.
        /// </summary>
        public string GetDatabaseSource(string dataSourceKey)
        {
            SqlConnectionStringBuilder builder = GetBuilder(dataSourceKey);
            return builder == null ? string.Empty : builder.DataSource;
        }

        /// <summary>
        /// The extension of the data source keys the entity managers use; empty for none.
        /// </summary>
        public string GetDatasourceExtension()
        {
            return ConfigurationManager.AppSettings[c_DataSourceExtensionSetting] ?? string.Empty;
        }

        /// <summary>
        /// True when the business object server runs remote (three tier).
        /// </summary>
        public bool IsRemote()
        {
            return GetRemoteUri() != null;
        }

        /// <summary>
        /// Pings the remote server and gives its host name; PingException when it cannot be
        /// reached.
        /// </summary>
        public string PingToBOS()
        {
            Uri uri = GetRemoteUri();
            if (uri == null)
            {
                return string.Empty;
            }
            using (Ping ping = new Ping())
            {
                PingReply reply = ping.Send(uri.Host);
                if (reply.Status != IPStatus.Success)
                {
                    throw new PingException(string.Format("{0}: {1}", uri.Host, reply.Status));
                }
            }
            return uri.Host;
        }

        /// <summary>
        /// The port of the remote server; 0 when it does not run remote.
        /// </summary>
        public int GetBOSPort()
        {
            Uri uri = GetRemoteUri();
            return uri == null ? 0 : uri.Port;
        }

        private static Uri GetRemoteUri()
        {
            string url = ConfigurationManager.AppSettings[c_RemoteBaseUrlSetting];
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            return new Uri(url);
        }

        private SqlConnectionStringBuilder GetBuilder(string dataSourceKey)
        {
            string connectionString = GetDatabaseConnectionString(dataSourceKey);
            if (string.IsNullOrEmpty(connectionString))
            {
                return null;
            }
            return new SqlConnectionStringBuilder(connectionString);
        }
    }
}
