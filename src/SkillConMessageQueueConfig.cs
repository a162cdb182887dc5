/*
 * Supplies the message-queue settings from the SkillConMessageQueueConfig section: a message type
 * name, a domain model assembly name and an operation timeout. The static constructor loads the
 * section once through SkillConConfig.GetSettings and caches it. If nothing was cached, Settings
 * retries and throws ConfigurationErrorsException when the section is still missing. The getters
 * rethrow read failures as SkillConException naming the setting, while the timeout setter swallows
 * its own failures.
 */
namespace DomainModel
{
    using System;
    using System.Configuration;
    using IdeaBlade.Core;
    using DomainModel.Resources;
    using DordaDor.Core.Logger;
    using DordaDor.SkillCon;

    #region SkillConMessageQueueConfig

    public class SkillConMessageQueueConfig : ConfigurationSection
    {
        /// <summary>
        /// Shared cached section; after the first successful load, every Settings call returns this
        /// object.
        /// </summary>
        private static SkillConMessageQueueConfig m_Settings;

        public static SkillConMessageQueueConfig Settings
        {
            //initialize detail config settings once and cache 
            get
            {
                if (m_Settings == null)
                {
                    m_Settings = SkillConConfig.GetSettings<SkillConMessageQueueConfig>("SkillConMessageQueueConfig");

                    if (m_Settings == null)
                    {
                        SkillConConfig.Log("SkillConMessageQueueConfig section cannot be found in config file even after refreshed.", LogSeverity.Error);
                        // Reached only when the static constructor and this retry both found no
                        // section; the exception leaves Settings uncached, so the next call tries
                        // again.
                        throw new ConfigurationErrorsException(ErrorMessages.SE_LicenseManagementConfigNotSetup);
                    }
                }
                return m_Settings;
            }
        }

        /// <summary>
        /// Only ConfigurationException is caught and logged. An InvalidCastException from
        /// GetSettings&lt;T&gt;, raised when the named section has another handler type, escapes
        /// and makes the type initializer fail.
        /// </summary>
        static SkillConMessageQueueConfig()
        {
            try
            {
                m_Settings = SkillConConfig.GetSettings<SkillConMessageQueueConfig>("SkillConMessageQueueConfig");

                if (m_Settings == null)
                {
                    SkillConConfig.Log("SkillConMessageQueueConfig not found to be loaded from config file.", LogSeverity.Error);
                }
                else
                {
                    SkillConConfig.Log("SkillConMessageQueueConfig found and loaded from config file.", LogSeverity.Info);
                }
            }
            catch (ConfigurationException ce)
            {
                SkillConConfig.Log(ce.Message, LogSeverity.Error);
            }
        }

        /// <summary>
        /// Plain string that is empty by default and returned unchanged, so callers must treat an
        /// empty value as unset.
        /// </summary>
        [ConfigurationProperty("IEntityMessageType", DefaultValue = "", IsRequired = false)]
        public string IEntityMessageType
        {
            get
            {
                string value = string.Empty;
                try
                {
                    value = (string)base["IEntityMessageType"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting IEntityMessageType setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["IEntityMessageType"] = value;
            }
        }

        [ConfigurationProperty("DomainModelAssembly", DefaultValue = "", IsRequired = false)]
        public string DomainModelAssembly
        {
            get
            {
                string value = string.Empty;
                try
                {
                    value = (string)base["DomainModelAssembly"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting DomainModelAssembly setting in config file", ex);
                }

                return value;
            }

            set
            {
                base["DomainModelAssembly"] = value;
            }
        }

        /// <summary>
        /// The default text 00:01:00 is one minute, the same span the getter's local starts with.
        /// That local is never returned, since a failed read throws.
        /// </summary>
        [ConfigurationProperty("OperationTimeout", DefaultValue = "00:01:00",IsRequired = false)]
        public TimeSpan OperationTimeout
        {
            get
            {
                TimeSpan value = TimeSpan.FromMinutes(1);
                try
                {
                    value = (TimeSpan)base["OperationTimeout"];
                }
                catch (Exception ex)
                {
                    throw new SkillConException("Error getting OperationTimeout setting in config file", ex);
                }
                return value;
            }

            // Unlike the other setters, this one catches any exception and writes it to the trace
            // output through TraceFns. A rejected assignment therefore leaves the old value, and
            // the caller is not told.
            set
            {
                try
                {
                    base["OperationTimeout"] = value;
                }
                catch (Exception ex)
                {
                    TraceFns.WriteLine(ex.ToString());
                }
            }
        }
    }

    #endregion
}
