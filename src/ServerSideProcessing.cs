/*
 * A server-side method, callable by remote procedure call, sends a batch of mail messages. Each
 * argument is a memory stream that is rewound and imported as a mail message. An SMTP client is
 * set up from EmailConfig settings, and the whole batch goes out in one BulkSend. A host that is
 * not set, or a send failure, raises a SkillConException.
 */
using DordaDor.SkillCon;
using DomainModel.Resources;
using System;
using System.Security.Principal;
using IdeaBlade.EntityModel;
using Aspose.Email;
using Aspose.Email.Mail;

namespace DomainModel
{
   public static class ServerSideProcessing
   {
      [AllowRpc]
      public static Object SendMails(IPrincipal principal, EntityManager serverEntityManager, params Object[] args)
      {
         // The library licence is applied before any mail type is used.
         SysConfig.SetLicense();
         MailMessageCollection msgs = new MailMessageCollection();

         foreach (Object row in args)
         {
            System.IO.MemoryStream stream = row as System.IO.MemoryStream;
            // Rewinds the stream so that Import reads each serialised message from its start.
            stream.Position = 0;

            // Msg
            MailMessage email = new MailMessage();
            email.Import(stream);

            msgs.Add(email);
         }

         // Config Server
         string smtpClientHost = EmailConfig.Settings.SMTPHost;
         // An empty host, or the literal "N.A.", counts as not configured. This check runs after
         // all messages have been imported.
         if (smtpClientHost.Equals(String.Empty) || smtpClientHost.Equals("N.A."))
         {
            throw new SkillConException(ErrorMessages.SE_SMTPClientHostNotSetup);
         }

         SmtpClient client = new SmtpClient(smtpClientHost);

         // Auth mode strings are matched exactly and case-sensitively, and any other value leaves
         // the client's default authentication.
         if (EmailConfig.Settings.SMTPAuthMode == "Auto") { client.AuthenticationMethod = SmtpAuthentication.Auto; }
         else if (EmailConfig.Settings.SMTPAuthMode == "None") { client.AuthenticationMethod = SmtpAuthentication.None; }
         else if (EmailConfig.Settings.SMTPAuthMode == "Login") { client.AuthenticationMethod = SmtpAuthentication.Login; }
         else if (EmailConfig.Settings.SMTPAuthMode == "Plain") { client.AuthenticationMethod = SmtpAuthentication.Plain; }

         // User name and password are set only when they differ from the empty string.
         if (String.Empty != EmailConfig.Settings.SMTPUser)
         {
            client.Username = EmailConfig.Settings.SMTPUser;
         }
         if (String.Empty != EmailConfig.Settings.SMTPPsw)
         {
            client.Password = EmailConfig.Settings.SMTPPsw;
         }

         // Send Mails
         try
         {
            client.BulkSend(msgs);
         }
         catch (Exception e)
         {
            // The original exception is kept as the inner exception.
            throw new SkillConException(ErrorMessages.SE_FailedToEmailAppointmentToAttendants, e);
         }

         return null;
      }
   }
}
