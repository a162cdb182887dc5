/*
 * Builds SMTP settings for outgoing mail and hands them to the base mail class. SMTPConfigProvider
 * gets its values in one of two ways: it reads each one through SysConfig with an EntityManager
 * and decrypts the stored password with a key and IV from EncryptionKeysHolder, or it copies them
 * from another provider. SmtpMail always takes the first route.
 */
using System;
using System.Net.Mail;
using System.Security;
using System.Security.Cryptography;


using IdeaBlade.EntityModel;
using IdeaBlade.EntityModel.Security;
using IdeaBlade.EntityModel.Metadata;

using DordaDor.Core;
using DordaDor.Core.Messaging;
using DordaDor.Core.Logger;


using DomainModel.Resources;
using DomainModel.Security;


using DomainModel.EntityHelpers;

using DordaDor;
using DordaDor.ThirdParty.IdeaBlade;

namespace DomainModel
{
    internal class SMTPConfigProvider : DordaDor.ThirdParty.Aspose.ISmtpConfigProvider
    {
        public string SmtpHost { get; private set; }
        public int SmtpPort { get; private set; }
        public bool SmtpUseDefaultCredentials { get; private set; }
        public string SmtpUserName { get; private set; }

        /// <summary>
        /// Kept private so the decrypted password is reachable only through GetSmtpPassword, which
        /// the copy constructor also uses.
        /// </summary>
        private string SmtpPassword { get; set; }

        public string GetSmtpPassword()
        {
            return SmtpPassword;
        }

        public bool SmtpEnableSsl { get; private set; }

        public SMTPConfigProvider(EntityManager em)
        {
            if (em == null)
            {
                throw new ArgumentNullException("em", "EntityManager is required.");
            }

            this.SmtpHost = SysConfig.GetSMTPHostValue(em);
            // An empty host or the "N.A." marker counts as no server configured, so construction
            // fails with a SkillConException instead of yielding a provider without a host.
            if (this.SmtpHost.Equals(string.Empty) || this.SmtpHost.Equals("N.A."))
            {
                throw new DordaDor.SkillCon.SkillConException(ErrorMessages.SE_SMTPClientHostNotSetup);
            }

            string portValue = SysConfig.GetSMTPPortValue(em);
            // Port, user name and password are assigned only when a value is stored; otherwise
            // they keep their defaults (0 for the port, null for the strings). Convert.ToInt32
            // throws FormatException on non-numeric text.
            if (!string.IsNullOrEmpty(portValue))
            {
                this.SmtpPort = Convert.ToInt32(portValue);
            }

            string userNameValue = SysConfig.GetSMTPUserNameValue(em);
            if (!string.IsNullOrEmpty(userNameValue))
            {
                this.SmtpUserName = userNameValue;
            }

            string encryptedPasswordValue = SysConfig.GetSMTPEncryptedPasswordValue(em);
            if (!string.IsNullOrEmpty(encryptedPasswordValue))
            {
                // Key and IV come from the same EntityManager as the encrypted text.
                DordaDor.Security.DefaultDecryptor decryptor = new DordaDor.Security.DefaultDecryptor(encryptedPasswordValue,
                    EncryptionKeysHolder.GetKey(em),
                    EncryptionKeysHolder.GetIV(em));

                this.SmtpPassword = decryptor.Decrypt();
            }

            this.SmtpEnableSsl = SysConfig.GetSMTPUseSSLValue(em);

            this.SmtpUseDefaultCredentials = SysConfig.GetSmtpUseDefaultCredentialsValue(em);
        }

        /// <summary>
        /// Copies all six settings from another provider, including the password through
        /// GetSmtpPassword.
        /// </summary>
        public SMTPConfigProvider(DordaDor.ThirdParty.Aspose.ISmtpConfigProvider smtpConfigProvider)
        {
            if (smtpConfigProvider == null)
            {
                throw new ArgumentNullException("smtpConfigProvider");
            }

            this.SmtpHost = smtpConfigProvider.SmtpHost;
            this.SmtpPort = smtpConfigProvider.SmtpPort;
            this.SmtpUseDefaultCredentials = smtpConfigProvider.SmtpUseDefaultCredentials;
            this.SmtpUserName = smtpConfigProvider.SmtpUserName;
            this.SmtpPassword = smtpConfigProvider.GetSmtpPassword();
            this.SmtpEnableSsl = smtpConfigProvider.SmtpEnableSsl;
        }
    }
    public class SmtpMail : DordaDor.ThirdParty.Aspose.SmtpMail
    {
        /// <summary>
        /// Settings are read when each SmtpMail is constructed, so a missing host surfaces here as
        /// an exception.
        /// </summary>
        public SmtpMail(EntityManager em) : base(new SMTPConfigProvider(em))
        {
        }
    }
}
