/*
 * A single shared logger. It writes severity-prefixed lines through TraceFns and formats exception
 * chains according to a bit mask in configuration. The ConsoleLogger field is exposed through
 * TheLogger but is not used by Log.
 */
using System;
using System.Diagnostics;
using System.Text;

using DordaDor.Core.Logger;

using DomainModel.Resources;
using DomainModel.Security;

using IdeaBlade.Core;
using DordaDor;
using DordaDor.SkillCon;

using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel
{
    public class InternalLogger
    {
        public string ExeName { get { return m_ExeName; } }

        private BaseLogger m_Logger = new ConsoleLogger();
        private string m_ExeName = string.Empty;

        private InternalLogger()
        {
            Initialize();
        }

        private void Initialize()
        {
        }

        public static InternalLogger Instance()
        {
            return m_Instance;
        }

        public void Log(string message, LogSeverity severity)
        {
            // Produces for example "Error: text", using the enum name as the prefix.
            string strMessage = string.Format("{0}: {1}", severity.ToString(), message);
            TraceFns.WriteLine(strMessage);
        }

        public void LogException(Exception ex, LogSeverity severity)
        {
            Exception current_ex = ex;
            StringBuilder sb = new StringBuilder();
            while (current_ex != null)
            {
                // Read on every pass. Bit 1 adds type name and message, bit 2 adds the stack
                // trace, and bit 4 walks into inner exceptions. Example: 3 logs type, message and
                // stack of the outer exception only, while 5 logs type and message for each
                // exception in the chain.
                int logInfo = SkillConConfig.Settings.DebugLogInfo;
                if ((logInfo & 1) > 0)
                {
                    sb.AppendFormat("[{0}", current_ex.GetType().FullName);
                    sb.AppendLine();
                    sb.AppendFormat(" - {0}]", current_ex.Message);
                    sb.AppendLine();
                }
                if ((logInfo & 2) > 0)
                {
                    sb.AppendFormat("[{0}]", current_ex.StackTrace);
                    sb.AppendLine();
                }

                if ((logInfo & 4) > 0)
                {
                    current_ex = current_ex.InnerException;
                }
                else
                {
                    // Without bit 4 only the outermost exception is formatted.
                    current_ex = null;
                    break;
                }

                if (current_ex != null)
                {
                    // The separator goes only between exceptions, never after the last one.
                    sb.AppendLine(" - [Inner Exception] - ");
                }
            }

            // Nothing is logged when no bit added text, for example with a mask of 0.
            if (sb.Length > 0)
            {
                this.Log(sb.ToString(), LogSeverity.Error);
            }
        }

        internal BaseLogger TheLogger
        {
            get
            {
                return m_Logger;
            }
        }

        /// <summary>
        /// Created by the static initialiser; the private constructor prevents any other instance.
        /// </summary>
        static InternalLogger m_Instance = new InternalLogger();
    }
}
