using Aspose.Email;
using Aspose.Email.Mail;

namespace DordaDor.ThirdParty.Aspose
{
    /// <summary>
    /// Where and how mails are sent.
    /// </summary>
    public interface ISmtpConfigProvider
    {
        string SmtpHost { get; }

        int SmtpPort { get; }

        /// <summary>
        /// True: log on with the program's own (Windows) account instead of a user name.
        /// </summary>
        bool SmtpUseDefaultCredentials { get; }

        string SmtpUserName { get; }

        string GetSmtpPassword();

        bool SmtpEnableSsl { get; }
    }

    /// <summary>
    /// Sends mails through an SMTP server as the configuration says.
    /// </summary>
    public class SmtpMail
    {
        private readonly ISmtpConfigProvider m_Config;

        public SmtpMail(ISmtpConfigProvider config)
        {
            m_Config = config;
        }

        public void Send(MailMessage message)
        {
            CreateClient().Send(message);
        }

        public void BulkSend(MailMessageCollection messages)
        {
            CreateClient().BulkSend(messages);
        }

        private SmtpClient CreateClient()
        {
            SmtpClient client = new SmtpClient(m_Config.SmtpHost);
            if (m_Config.SmtpPort > 0)
            {
                client.Port = m_Config.SmtpPort;
            }
            if (!m_Config.SmtpUseDefaultCredentials && !string.IsNullOrEmpty(m_Config.SmtpUserName))
            {
                client.AuthenticationMethod = SmtpAuthentication.Login;
                client.Username = m_Config.SmtpUserName;
                client.Password = m_Config.GetSmtpPassword();
            }
            else
            {
                client.AuthenticationMethod = SmtpAuthentication.None;
            }
            client.SecurityOptions = m_Config.SmtpEnableSsl ? SecurityOptions.SSLExplicit : SecurityOptions.Auto;
            return client;
        }
    }
}
