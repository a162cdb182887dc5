/*
 * Supplies the settings for NRtDW message processing from its own SkillConNRtDWConfig section: the
 * processor type name and the domain model assembly name. The static constructor loads the section
 * once through SkillConConfig.GetSettings and logs whether it was found. Settings retries if
 * nothing was cached and throws ConfigurationErrorsException if the section is still absent.
 */
namespace DomainModel
{
    using System;
    using System.Configuration;
    using DomainModel.Resources;
    using DordaDor.Core.Logger;
    using DordaDor.SkillCon;

    #region SkillConNRtDWConfig

    public class SkillConNRtDWConfig : ConfigurationSection
    {
        /// <summary>
        /// Shared cached section; it is filled once and then handed to every caller.
        /// </summary>
        private static SkillConNRtDWConfig m_Settings;

        public static SkillConNRtDWConfig Settings
        {
            //initialize detail config settings once and cache 
            get
            {
                if (m_Settings == null)
                {
                    m_Settings = SkillConConfig.GetSettings<SkillConNRtDWConfig>("SkillConNRtDWConfig");

                    if (m_Settings == null)
                    {
                        SkillConConfig.Log("SkillConNRtDWConfig section cannot be found in config file even after refreshed.", LogSeverity.Error);
                        // Reached only after both load attempts found nothing; m_Settings stays
                        // null, so the next access tries again.
                        throw new ConfigurationErrorsException(ErrorMessages.SE_LicenseManagementConfigNotSetup);
                    }
                }
                return m_Settings;
            }
        }

        /// <summary>
        /// Catches only ConfigurationException. An InvalidCastException from GetSettings&lt;T&gt;,
        /// raised when the section has another handler type, escapes and makes the type initializer
        /// fail, so later uses of the class throw too.
        /// </summary>
        static SkillConNRtDWConfig()
        {
            try
            {
                m_Settings = SkillConConfig.GetSettings<SkillConNRtDWConfig>("SkillConNRtDWConfig");

                if (m_Settings == null)
                {
                    SkillConConfig.Log("SkillConNRtDWConfig not found to be loaded from config file.", LogSeverity.Error);
                }
                else
                {
                    SkillConConfig.Log("SkillConNRtDWConfig found and loaded from config file.", LogSeverity.Info);
                }
            }
            catch (ConfigurationException ce)
            {
                SkillConConfig.Log(ce.Message, LogSeverity.Error);
            }
        }

        /// <summary>
        /// Shares its key and default with SkillConConfig.NRtDWMessageProcessingType, but reads
        /// only this section, so the two are configured separately.
        /// </summary>
        [ConfigurationProperty("NRtDWMessageProcessingType", DefaultValue = "DordaDor.Core.MessageProcessing.PseudoMessageProcessor", IsRequired = false)]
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

        /// <summary>
        /// Empty by default and returned as is, with no check that the named assembly exists or
        /// loads.
        /// </summary>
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
    }

    #endregion
 }
