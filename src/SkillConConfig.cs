/*
 * Holds the application's core settings from the SkillConConfig section, and also serves as the
 * shared loader and logger for the other configuration sections. GetSettings<T> looks a section up
 * by name. If the first lookup finds nothing, it refreshes the section from the file once and
 * returns the second lookup's result. The other section classes call it from their static
 * constructors and Settings getters, and they log through Log. Because this class has an explicit
 * static constructor, the first such call also loads this section. Most property getters wrap the
 * raw read and rethrow failures as SkillConException naming the setting.
 */
namespace DomainModel
{
    using System;
    using System.Configuration;
    using DordaDor.Core.Logger;
    using DordaDor.SkillCon;

    #region SkillConConfig

    public class SkillConConfig : ConfigurationSection
    {
        /// <summary>
        /// Cached instance shared by all callers; filled by the static constructor or by the first
        /// successful Settings access.
        /// </summary>
        private static SkillConConfig m_Settings;

        public static SkillConConfig Settings
        {
            //initialize detail config settings once and cache 
            get
            {
                if (m_Settings == null)
                {
                    // Uses the non-generic loader. Its as-cast yields null, rather than throwing,
                    // when the section is registered under another type, so that case also ends in
                    // the exception below.
                    m_Settings = SkillConConfig.GetSettings();

                    if (m_Settings == null)
                    {
                        Log("SkillConConfig section cannot be found in config file even after refreshed.", LogSeverity.Error);
                        throw new SkillConException("SkillConConfig section missing in config file");
                    }
                }
                return m_Settings;
            }
        }

        /// <summary>
        /// Runs before the first static member use, including the first GetSettings&lt;T&gt; or Log
        /// call from another section class. ConfigurationException is logged rather than thrown, so
        /// this type stays usable as loader and logger even when its own section is broken.
        /// </summary>
        static SkillConConfig()
        {
            try
            {
                m_Settings = SkillConConfig.GetSettings();

                if (m_Settings == null)
                {
                    Log("SkillConConfig not found to be loaded from config file.", LogSeverity.Error);
                }
                else
                {
                    Log("SkillConConfig found and loaded from config file.", LogSeverity.Info);
                }
            }
            catch (ConfigurationException ce)
            {
                Log(ce.Message, LogSeverity.Error);
            }
        }

        /// <summary>
        /// Two-step lookup. GetSection runs first; only if it finds nothing, RefreshSection makes
        /// the next read come from the file instead of the cached copy, and GetSection runs again.
        /// The result is null when the section is absent or is not a SkillConConfig. Both cases end
        /// in a debug log, and the caller decides whether that is an error.
        /// </summary>
        public static SkillConConfig GetSettings()
        {
            object section = ConfigurationManager.GetSection("SkillConConfig");
            if (section == null)
            {
                Log("Refreshing SkillConConfig section because ConfigurationManager could not find it.", LogSeverity.Debug);
                ConfigurationManager.RefreshSection("SkillConConfig");
            }

            // after refreshing it, we try again 
            SkillConConfig config = ConfigurationManager.GetSection("SkillConConfig") as SkillConConfig;
            if (config == null)
            {
                Log("SkillConConfig section cannot be found in config file even after refreshed.", LogSeverity.Debug);
            }
            return config;
        }

        /// <summary>
        /// Same two-step lookup for any section name. The direct cast means a section whose handler
        /// type is not T throws InvalidCastException instead of returning null. That is not a
        /// ConfigurationException, so the static constructors' catch blocks do not absorb it.
        /// </summary>
        public static T GetSettings<T>(string configSectionName)
        {
            object section = ConfigurationManager.GetSection(configSectionName);

            string logMsg = string.Empty;
            if (section == null)
            {
                logMsg = string.Format("Refreshing {0} section because ConfigurationManager could not find it.", configSectionName);
                Log(logMsg, LogSeverity.Debug);
                ConfigurationManager.RefreshSection(configSectionName);
            }

            // after refreshing it, we try again 
            T config = (T)ConfigurationManager.GetSection(configSectionName);

            // When T is a reference type, this is true if the section is absent even after the
            // refresh. The message goes out at Debug level; the calling classes log their own
            // Error.
            if (config == null)
            {
                logMsg = string.Format("{0} section cannot be found in config file even after refreshed.", configSectionName);
                Log(logMsg, LogSeverity.Debug);
            }
            return config;
        }

        #region Logging

        //Occurs when server log message should be displayed or logged
        public static void Log(string message, LogSeverity severity)
        {
            // Every configuration class logs through this one method, so all their messages reach
            // the same InternalLogger instance.
            InternalLogger.Instance().Log(message, severity);
        }

        #endregion

        #region common

        /// <summary>
        /// Plain read with no wrapping; a missing attribute yields false from the declared default.
        /// </summary>
        [ConfigurationProperty("AllowSysDateSimulation", DefaultValue = false, IsRequired = false)]
        public Boolean AllowSysDateSimulation
        {
            get
            {
                return (Boolean)base["AllowSysDateSimulation"];
            }

            set
            {
                // Setters write into the section's property bag. On a section obtained through
                // ConfigurationManager.GetSection, which is read-only, that throws
                // ConfigurationErrorsException.
                base["AllowSysDateSimulation"] = value;
            }
        }

        [ConfigurationProperty("UseNRtDW", DefaultValue = false, IsRequired = false)]
        public Boolean UseNRtDW
        {
            get
            {
                // The initial false is never returned: the read either replaces it or fails, and
                // then the catch throws. Wrapping keeps the setting name in the message and
                // attaches the cause as the inner exception.
                bool value = false;
                try
                {
                    value = (Boolean)base["UseNRtDW"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting UseNRtDW setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["UseNRtDW"] = value;
            }
        }

        [ConfigurationProperty("CurrentUICulture", DefaultValue = "", IsRequired = false)]
        public string CurrentUICulture
        {
            get
            {
                string value = string.Empty;
                try
                {
                    // ToString turns whatever object is stored into text instead of casting it;
                    // with the declared default the result is the empty string.
                    value = base["CurrentUICulture"].ToString();
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting CurrentUICulture setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["CurrentUICulture"] = value;
            }
        }

        [ConfigurationProperty("ActiveDirectoryQueryForUsers", DefaultValue = "", IsRequired = false)]
        public string ActiveDirectoryQueryForUsers
        {
            get
            {
                string value = string.Empty;
                try
                {
                    value = (string)base["ActiveDirectoryQueryForUsers"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting ActiveDirectoryQueryForUsers setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["ActiveDirectoryQueryForUsers"] = value;
            }
        }

        [ConfigurationProperty("WebServiceWebSite", DefaultValue = "", IsRequired = false)]
        public string WebServiceWebSite
        {
            get
            {
                string value = string.Empty;
                try
                {
                    value = (string)base["WebServiceWebSite"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting WebServiceWebSite setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["WebServiceWebSite"] = value;
            }
        }

        /// <summary>
        /// The default is a full type name held as plain text. Nothing here checks that such a type
        /// exists.
        /// </summary>
        [ConfigurationProperty("MessageProcessingType",DefaultValue = "DordaDor.Core.MessageProcessing.PseudoMessageProcessor", IsRequired = false)]
        public string MessageProcessingType
        {
            get
            {
                string value = string.Empty;
                try
                {
                    value = (string)base["MessageProcessingType"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting MessageProcessingType setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["MessageProcessingType"] = value;
            }
        }

        [ConfigurationProperty("MessageProcessorEndpoint", DefaultValue = "", IsRequired = false)]
        public string MessageProcessorEndpoint
        {
            get
            {
                string value = string.Empty;
                try
                {
                    value = (string)base["MessageProcessorEndpoint"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting MessageProcessorEndpoint setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["MessageProcessorEndpoint"] = value;
            }
        }

        [ConfigurationProperty("SLUserGroup", DefaultValue = "", IsRequired = false)]
        public string SLUserGroup
        {
            get
            {
                string value = string.Empty;
                try
                {
                    value = (string)base["SLUserGroup"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting SLUserGroup setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["SLUserGroup"] = value;
            }
        }


        #region NNetRt's NRtDW

        /// <summary>
        /// Same key and default as SkillConNRtDWConfig.NRtDWMessageProcessingType, but read from
        /// this section, so the two values are configured independently and may differ.
        /// </summary>
        [ConfigurationProperty("NRtDWMessageProcessingType",DefaultValue = "DordaDor.Core.MessageProcessing.PseudoMessageProcessor", IsRequired = false)]
        public string NRtDWMessageProcessingType
        {
            get
            {
                string value = string.Empty;
                try
                {
                    value = (string)base["NRtDWMessageProcessingType"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting NRtDWMessageProcessingType setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["NRtDWMessageProcessingType"] = value;
            }
        }

        #endregion

        #region Development

        /// <summary>
        /// The attribute default of 0 applies when the key is missing. The local 1 is either
        /// overwritten by the read or never returned, because a failed read throws.
        /// </summary>
        [ConfigurationProperty("DebugLogInfo", DefaultValue = "0", IsRequired = false)]
        public int DebugLogInfo
        {
            get
            {
                int value = 1;
                try
                {
                    value = (int)base["DebugLogInfo"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting DebugLogInfo setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["DebugLogInfo"] = value;
            }
        }

        #endregion

        #endregion
    }

    #endregion
}
