using System;
using System.ServiceModel;
using IdeaBlade.EntityModel;
using DordaDor.Core;
using DordaDor.SkillCon;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using DordaDor.ThirdParty.IdeaBlade;
using DomainModel.Resources;

namespace DomainModel.Security
{
    public class LoginBase
    {
        /// <summary>
        ///     Gets the connection source.
        ///     If 2-Tier, the source being composed from the client's configuration file - LogicalServerInfo section.
        ///     IF 3-Tier, the source being composed from the middle tier's configuration file - connectionStrings and one of the DataSources in database section.
        /// </summary>
        public string GetConnectionSource()
        {
            // In three-tier mode the middle-tier host wins. Only when it is empty does the local
            // "default" database source apply.
            String connectionSource = GetConnectionToBOS();
            
            if (!string.IsNullOrEmpty(connectionSource))
            {
                return connectionSource;
            }
            
            AppHelperConnections connections = new AppHelperConnections();
            connectionSource = connections.GetDatabaseSource("default");
            
            return connectionSource;
        }

        /// <summary>
        ///     Determines whether the current mode is 3-Tier, gets the BOS host and port. The client is as far as UI.
        /// </summary>
        private String GetConnectionToBOS()
        {
            // Stays empty in two-tier mode, which makes the caller fall back to the local database
            // source.
            String rtHost = string.Empty;
            Int32 port = 0;

            AppHelperConnections connections = new AppHelperConnections();

            if (connections.IsRemote())
            {
                try
                {
                    // The host is assigned before the port is read. So a socket error can still
                    // name the host, and the port only if it was obtained.
                    rtHost = connections.PingToBOS();
                    port = connections.GetBOSPort();
                }
                catch (PingException pe)
                {
                    string errorMsg = string.Format(ErrorMessages.SE_RemoteHost0IsUnreachable, rtHost);
                    throw new FatalException(errorMsg, pe);
                }
                catch (SocketException se)
                {
                    string errorMsg = string.Format(ErrorMessages.SE_RemoteHost0ConnectionError, rtHost);
                    // A port of zero means the failure came before the port was known, so the
                    // message without a port is used.
                    if (port != 0)
                    {
                        errorMsg = string.Format(ErrorMessages.SE_RemoteHost0AndPort1ConnectionError, rtHost, port);
                    }
                    throw new FatalException(errorMsg, se);
                }
            }
            else // When running client in 2 Tier configuration it is required loginmanager.dll for the Security Context Creation
            {
                // search loginmanager.dll where is the Exe running from
                string exeDirectory = System.IO.Directory.GetCurrentDirectory();
                string fileName = System.IO.Path.Combine(exeDirectory, "LoginManager.dll");
                if (!System.IO.File.Exists(fileName))
                {
                    throw new SkillConException(ErrorMessages.SE_RunningClientIn2TierRequiresLoginManagerDll);
                }
            }

            return rtHost;
        }
    }
}
