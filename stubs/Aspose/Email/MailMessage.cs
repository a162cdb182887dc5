// Stands in for Aspose.Email.Mail.MailMessage and the types around it (MailMessageCollection,
// Attachment, AttachmentCollection, AlternateView, MhtSaveOptions, MhtmlLoadOptions). A message loads
// from and saves to MIME/MHTML text (see Mime.cs); ToString gives the same text. SmtpClient sends it
// through System.Net.Mail.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Aspose.Email.Mail
{
    public enum MailMessageSaveType
    {
        MHtmlFormat
    }

    public enum MhtFormatOptions
    {
        None
    }

    public class MhtSaveOptions
    {
        public MailMessageSaveType MailMessageSaveType { get; set; }

        public MhtFormatOptions MhtFormatOptions { get; set; }
    }

    public class MhtmlLoadOptions
    {
    }

    public class Attachment
    {
        internal readonly string Name;
        internal readonly byte[] Content;

        /// <summary>The content is read from the stream's current position to its end.</summary>
        public Attachment(Stream contentStream, string name)
        {
            MemoryStream content = new MemoryStream();
            contentStream.CopyTo(content);
            Content = content.ToArray();
            Name = name;
        }
    }

    public class AttachmentCollection : List<Attachment>
    {
    }

    public class AlternateView
    {
        internal readonly string Content;
        internal readonly string MediaType;

        internal AlternateView(string content, string mediaType)
        {
            Content = content;
            MediaType = mediaType;
        }
    }

    public class MailMessageCollection : List<MailMessage>
    {
    }

    public class MailMessage : IDisposable
    {
        private MailAddressCollection m_To = new MailAddressCollection();
        internal readonly List<AlternateView> AlternateViews = new List<AlternateView>();

        public MailMessage()
        {
            Attachments = new AttachmentCollection();
        }

        public MailAddress From { get; set; }

        public MailAddressCollection To
        {
            get { return m_To; }
            set { m_To = value ?? new MailAddressCollection(); }
        }

        public string Subject { get; set; }

        public string HtmlBody { get; set; }

        public bool IsBodyHtml { get; set; }

        /// <summary>The charset the loaded body was written in; null when none was named.</summary>
        public Encoding PreferredTextEncoding { get; set; }

        public string MessageId { get; set; }

        public AttachmentCollection Attachments { get; private set; }

        public void AddAttachment(Attachment attachment)
        {
            Attachments.Add(attachment);
        }

        public void AddAlternateView(AlternateView alternateView)
        {
            AlternateViews.Add(alternateView);
        }

        public static MailMessage Load(Stream stream)
        {
            MailMessage message = new MailMessage();
            Mime.Read(stream, message);
            return message;
        }

        public static MailMessage Load(Stream stream, MhtmlLoadOptions options)
        {
            // The options argument is ignored in this stub and the stream is always read as MIME
            // text, unlike Aspose.Email, which uses MhtmlLoadOptions to read the stream as MHTML.
            return Load(stream);
        }

        /// <summary>Reads a MIME message from the stream into this message.</summary>
        public void Import(Stream stream)
        {
            Mime.Read(stream, this);
        }

        /// <summary>Writes the message as MIME (MHTML) text.</summary>
        public void Save(Stream stream, MhtSaveOptions options)
        {
            // The options are ignored here and the plain MIME text from Mime.Write is always
            // written, whereas Aspose.Email with MhtSaveOptions renders the message as an MHTML
            // page; Encoding.ASCII turns any non-ASCII character left in headers such as MessageId
            // into '?'.
            byte[] bytes = Encoding.ASCII.GetBytes(Mime.Write(this));
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>The message as MIME text, as Save writes it.</summary>
        public override string ToString()
        {
            return Mime.Write(this);
        }

        public void Dispose()
        {
            Attachments.Clear();
            AlternateViews.Clear();
        }

        internal System.Net.Mail.MailMessage ToNetMailMessage()
        {
            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
            if (From != null)
                mail.From = new System.Net.Mail.MailAddress(From.Address, From.DisplayName, Encoding.UTF8);
            foreach (MailAddress address in To)
                mail.To.Add(new System.Net.Mail.MailAddress(address.Address, address.DisplayName, Encoding.UTF8));
            mail.Subject = Subject ?? string.Empty;
            mail.SubjectEncoding = Encoding.UTF8;
            Encoding bodyEncoding = PreferredTextEncoding ?? Encoding.UTF8;
            if (AlternateViews.Count == 0)
            {
                mail.Body = HtmlBody ?? string.Empty;
                mail.BodyEncoding = bodyEncoding;
                mail.IsBodyHtml = IsBodyHtml;
            }
            else
            {
                // With alternate views the body goes first among them, so it keeps its own type.
                System.Net.Mime.ContentType bodyType = new System.Net.Mime.ContentType(IsBodyHtml ? "text/html" : "text/plain");
                bodyType.CharSet = bodyEncoding.WebName;
                mail.AlternateViews.Add(System.Net.Mail.AlternateView.CreateAlternateViewFromString(HtmlBody ?? string.Empty, bodyType));
            }
            if (!string.IsNullOrEmpty(MessageId))
                mail.Headers.Add("Message-ID", "<" + MessageId + ">");
            foreach (Attachment attachment in Attachments)
                mail.Attachments.Add(new System.Net.Mail.Attachment(new MemoryStream(attachment.Content), attachment.Name));
            foreach (AlternateView view in AlternateViews)
            {
                System.Net.Mime.ContentType contentType = new System.Net.Mime.ContentType(view.MediaType);
                contentType.CharSet = "utf-8";
                mail.AlternateViews.Add(System.Net.Mail.AlternateView.CreateAlternateViewFromString(view.Content, contentType));
            }
            return mail;
        }
    }
}
