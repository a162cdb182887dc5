/*
 * Exposes the license session limits from the LicenseManagementConfig section: a timeout, a
 * heartbeat interval and a session cap. The static constructor tries to load the section once
 * through SkillConConfig.GetSettings and logs the outcome. If nothing was cached, Settings retries
 * on first access and throws SE_LicenseManagementConfigNotSetup when the section is still absent.
 */
namespace DomainModel
{
    using System.Configuration;
    using DomainModel.Resources;
    using DordaDor.Core.Logger;
    using DordaDor.SkillCon;

    #region LicenseManagementConfig

    public class LicenseManagementConfig : ConfigurationSection
    {
        /// <summary>
        /// Shared cached section. After the first successful load, every later Settings call
        /// returns this same object.
        /// </summary>
        private static LicenseManagementConfig m_Settings;

        public static LicenseManagementConfig Settings
        {
            //initialize detail config settings once and cache 
            get
            {
                if (m_Settings == null)
                {
                    m_Settings = SkillConConfig.GetSettings<LicenseManagementConfig>("LicenseManagementConfig");

                    if (m_Settings == null)
                    {
                        SkillConConfig.Log("LicenseManagementConfig section cannot be found in config file even after refreshed.", LogSeverity.Error);
                        // Reached only when both the static constructor and this retry found
                        // nothing.
                        throw new ConfigurationErrorsException(ErrorMessages.SE_LicenseManagementConfigNotSetup);
                    }
                }
                return m_Settings;
            }
        }

        /// <summary>
        /// Catches only ConfigurationException and logs it, so a broken section does not make the
        /// type unusable; Settings retries later.
        /// </summary>
        static LicenseManagementConfig()
        {
            try
            {
                m_Settings = SkillConConfig.GetSettings<LicenseManagementConfig>("LicenseManagementConfig");

                if (m_Settings == null)
                {
                    SkillConConfig.Log("LicenseManagementConfig not found to be loaded from config file.", LogSeverity.Error);
                }
                else
                {
                    SkillConConfig.Log("LicenseManagementConfig found and loaded from config file.", LogSeverity.Info);
                }
            }
            catch (ConfigurationException ce)
            {
                SkillConConfig.Log(ce.Message, LogSeverity.Error);
            }
        }

        /// <summary>
        /// Required attribute: a section that omits it fails to load, and Settings then retries.
        /// The value is returned as configured (default 10) with no unit conversion.
        /// </summary>
        [ConfigurationProperty("TimeOutInMin", DefaultValue = "10", IsRequired = true)]
        public int TimeOutInMin
        {
            get
            {
                return (int)base["TimeOutInMin"];
            }

            set
            {
                base["TimeOutInMin"] = value;
            }
        }

        [ConfigurationProperty("HeartBeatIntervalInMilliSec", DefaultValue = "5000", IsRequired = false)]
        public int HeartBeatIntervalInMilliSec
        {
            get
            {
                return (int)base["HeartBeatIntervalInMilliSec"];
            }

            set
            {
                base["HeartBeatIntervalInMilliSec"] = value;
            }
        }

        /// <summary>
        /// Returned as read with no bound applied, so zero or a negative value passes straight
        /// through to callers.
        /// </summary>
        [ConfigurationProperty("MaxSession", DefaultValue = "2", IsRequired = false)]
        public int MaxSession
        {
            get
            {
                return (int)base["MaxSession"];
            }

            set
            {
                base["MaxSession"] = value;
            }
        }
    }

    #endregion
}
