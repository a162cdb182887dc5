/*
 * Reads the EmailConfig section of the application configuration and decides whether outgoing mail
 * is set up well enough to send. The static constructor loads the section once and caches it in
 * m_Settings. Settings hands that object out, retries the load if the first attempt found nothing,
 * and throws if the section is still missing. CheckMailTransmissionEnabled reads the cached
 * settings and uses CheckValidEmailAddress to vet the sender, and the fixed receiver too when mail
 * is routed to one.
 */
namespace DomainModel
{
    using System;
    using System.Configuration;
    using System.Text.RegularExpressions;
    using DomainModel.Resources;
    using DordaDor.Core.Logger;
    using DordaDor.SkillCon;

    #region EmailConfig

    public class EmailConfig : ConfigurationSection
    {
        /// <summary>
        /// Cached section instance shared by every caller. It is set by the static constructor, or,
        /// if that left it null, by the first Settings access that finds the section. Once set it
        /// is not reloaded.
        /// </summary>
        private static EmailConfig m_Settings;

        public static EmailConfig Settings
        {
            //initialize detail config settings once and cache 
            get
            {
                // This is only null when the static constructor failed or found no section. The
                // retry goes through SkillConConfig.GetSettings, which refreshes the section from
                // the file before its second lookup.
                if (m_Settings == null)
                {
                    m_Settings = SkillConConfig.GetSettings<EmailConfig>("EmailConfig");

                    if (m_Settings == null)
                    {
                        SkillConConfig.Log("EmailConfig section cannot be found in config file even after refreshed.", LogSeverity.Error);
                        // The static constructor only logs a missing section, but here it stops
                        // the caller. Any ConfigurationException raised by the retry is not caught
                        // either.
                        throw new ConfigurationErrorsException(ErrorMessages.SE_EmailConfigNotSetup);
                    }
                }
                return m_Settings;
            }
        }

        /// <summary>
        /// Runs once, before the first use of any static member of this class. A
        /// ConfigurationException here is only logged, so the failure reaches callers later,
        /// through Settings.
        /// </summary>
        static EmailConfig()
        {
            try
            {
                m_Settings = SkillConConfig.GetSettings<EmailConfig>("EmailConfig");

                if (m_Settings == null)
                {
                    SkillConConfig.Log("EmailConfig not found to be loaded from config file.", LogSeverity.Error);
                }
                else
                {
                    SkillConConfig.Log("EmailConfig found and loaded from config file.", LogSeverity.Info);
                }
            }
            catch (ConfigurationException ce)
            {
                SkillConConfig.Log(ce.Message, LogSeverity.Error);
            }
        }

        /// <summary>
        /// The checks run in this order and the first failure throws. Transmission switched off
        /// gives SE_MailTransmissionNotEnabled; an invalid sender or an unusable default receiver
        /// gives SE_EmailConfigNotSetup. Returning normally means mail may be sent.
        /// </summary>
        public static void CheckMailTransmissionEnabled()
        {
            if (!Settings.MailTransmissionEnabled)
            {
                throw new SkillConException(ErrorMessages.SE_MailTransmissionNotEnabled);
            }

            // The sender is validated even when it comes from the declared default rather than the
            // file.
            if (!CheckValidEmailAddress(Settings.DefaultSendingEmailAddress))
            {
                throw new SkillConException(ErrorMessages.SE_EmailConfigNotSetup);
            }

            // The receiver is only checked when mail is routed to it, so with
            // MailToDefaultReceiver false the default empty receiver is accepted. With it true and
            // the receiver left at its default empty value, the empty test fails and the method
            // throws.
            if (Settings.MailToDefaultReceiver)
            {
                if (Settings.DefaultReceivingEmailAddress.Equals(string.Empty) ||
                   !CheckValidEmailAddress(Settings.DefaultReceivingEmailAddress))
                {
                    throw new SkillConException(ErrorMessages.SE_EmailConfigNotSetup);
                }
            }
        }

        /// <summary>
        /// Required attribute: a section that omits it fails to load even though a default is
        /// declared. The static constructor then only logs the error, and Settings retries later.
        /// </summary>
        [ConfigurationProperty("MailTransmissionEnabled", DefaultValue = true, IsRequired = true)]
        public bool MailTransmissionEnabled
        {
            get
            {
                return (bool)base["MailTransmissionEnabled"];
            }

            set
            {
                base["MailTransmissionEnabled"] = value;
            }
        }

        [ConfigurationProperty("MailToDefaultReceiver", DefaultValue = false, IsRequired = true)]
        public bool MailToDefaultReceiver
        {
            get
            {
                return (bool)base["MailToDefaultReceiver"];
            }

            set
            {
                base["MailToDefaultReceiver"] = value;
            }
        }

        [ConfigurationProperty("DefaultSendingEmailAddress", DefaultValue = "SkillConNotificationService@mail.example", IsRequired = false)]
        public string DefaultSendingEmailAddress
        {
            get
            {
                return (string)base["DefaultSendingEmailAddress"];
            }

            set
            {
                base["DefaultSendingEmailAddress"] = value;
            }
        }

        [ConfigurationProperty("DefaultReceivingEmailAddress", DefaultValue = "", IsRequired = false)]
        public string DefaultReceivingEmailAddress
        {
            get
            {
                return (string)base["DefaultReceivingEmailAddress"];
            }

            set
            {
                base["DefaultReceivingEmailAddress"] = value;
            }
        }

        [ConfigurationProperty("SMTPHost", DefaultValue = "localhost", IsRequired = false)]
        public string SMTPHost
        {
            get
            {
                return (string)base["SMTPHost"];
            }

            set
            {
                base["SMTPHost"] = value;
            }
        }

        /// <summary>
        /// Kept as free text with default Auto; nothing here checks it against a fixed set of
        /// modes.
        /// </summary>
        [ConfigurationProperty("SMTPAuthMode", DefaultValue = "Auto", IsRequired = false)]
        public string SMTPAuthMode
        {
            get
            {
                return (string)base["SMTPAuthMode"];
            }

            set
            {
                base["SMTPAuthMode"] = value;
            }
        }

        [ConfigurationProperty("SMTPUser", DefaultValue = "", IsRequired = false)]
        public string SMTPUser
        {
            get
            {
                return (string)base["SMTPUser"];
            }

            set
            {
                base["SMTPUser"] = value;
            }
        }

        [ConfigurationProperty("SMTPPsw", DefaultValue = "", IsRequired = false)]
        public string SMTPPsw
        {
            get
            {
                return (string)base["SMTPPsw"];
            }

            set
            {
                base["SMTPPsw"] = value;
            }
        }

        /// <summary>
        /// Returns false for null or empty input without running the pattern. Otherwise the whole
        /// string must match from start to end.
        /// </summary>
        public static bool CheckValidEmailAddress(string emailAddress)
        {
            if (String.IsNullOrEmpty(emailAddress))
            {
                return false;
            }

            // The local part is either dot-separated runs without spaces or any of the characters
            // <>()[]\.,;:@" (so two dots in a row, or a leading dot, fail), or a quoted string.
            // After the @ comes either four dot-separated groups of one to three digits in square
            // brackets, with no range check so 999 passes, or one or more labels of letters,
            // digits or hyphens, each followed by a dot, ending in at least two letters. A domain
            // with no dot, or one ending in a one-letter label, fails.
            var regex = new Regex(@"^(([^<>()[\]\\.,;:\s@\""]+(\.[^<>()[\]\\.,;:\s@\""]+)*)|(\"".+\""))@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\])|(([a-zA-Z\-0-9]+\.)+[a-zA-Z]{2,}))$");
            if (regex.IsMatch(emailAddress))
            {
                return true;
            }

            return false;
        }
    }

    #endregion
}
