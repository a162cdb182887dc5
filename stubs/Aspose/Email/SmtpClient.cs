// Stands in for Aspose.Email.Mail.SmtpClient (with SmtpAuthentication and Aspose.Email.SecurityOptions):
// Send and BulkSend hand the messages on to System.Net.Mail.SmtpClient, which delivers them to the
// configured host and port; credentials are given only when a user name is set and authentication is
// not None, and SSL (STARTTLS) is used only when SSLExplicit is asked for.
using System.Net;

namespace Aspose.Email
{
    [System.Flags]
    public enum SecurityOptions
    {
        Auto = 0,
        SSLExplicit = 1
    }
}

namespace Aspose.Email.Mail
{
    public enum SmtpAuthentication
    {
        Auto,
        None,
        Login,
        Plain
    }

    public class SmtpClient
    {
        public SmtpClient(string host)
        {
            Host = host;
            Port = 25;
            AuthenticationMethod = SmtpAuthentication.Auto;
            SecurityOptions = SecurityOptions.Auto;
        }

        public string Host { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public SmtpAuthentication AuthenticationMethod { get; set; }

        public SecurityOptions SecurityOptions { get; set; }

        public void Send(MailMessage message)
        {
            using (System.Net.Mail.SmtpClient client = CreateClient())
            using (System.Net.Mail.MailMessage mail = message.ToNetMailMessage())
            {
                client.Send(mail);
            }
        }

        public void BulkSend(MailMessageCollection messages)
        {
            using (System.Net.Mail.SmtpClient client = CreateClient())
            {
                foreach (MailMessage message in messages)
                {
                    using (System.Net.Mail.MailMessage mail = message.ToNetMailMessage())
                    {
                        client.Send(mail);
                    }
                }
            }
        }

        private System.Net.Mail.SmtpClient CreateClient()
        {
            System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(Host, Port);
            client.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
            client.EnableSsl = SecurityOptions.HasFlag(SecurityOptions.SSLExplicit);
            client.UseDefaultCredentials = false;
            if (AuthenticationMethod != SmtpAuthentication.None && !string.IsNullOrEmpty(Username))
                client.Credentials = new NetworkCredential(Username, Password);
            return client;
        }
    }
}
