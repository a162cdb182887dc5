// Stands in for the MIME/MHTML reading and writing inside Aspose.Email: a MailMessage is written as a
// MIME message (headers, a text/html body, alternate views, attachments) and read back from one,
// including the MHTML that the Aspose.Words stand-in saves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Aspose.Email.Mail
{
    internal static class Mime
    {
        private static readonly Encoding Latin1 = Encoding.Latin1;

        #region Writing
        internal static string Write(MailMessage message)
        {
            StringBuilder mime = new StringBuilder();
            if (message.From != null)
                mime.Append("From: ").Append(EncodeAddress(message.From)).Append("\r\n");
            if (message.To.Count > 0)
                mime.Append("To: ").Append(string.Join(", ", message.To.Select(EncodeAddress))).Append("\r\n");
            if (!string.IsNullOrEmpty(message.Subject))
                mime.Append("Subject: ").Append(EncodeWord(message.Subject)).Append("\r\n");
            if (!string.IsNullOrEmpty(message.MessageId))
                mime.Append("Message-ID: <").Append(message.MessageId).Append(">\r\n");
            mime.Append("MIME-Version: 1.0\r\n");

            Encoding encoding = message.PreferredTextEncoding ?? Encoding.UTF8;
            string body = TextPart(message.IsBodyHtml ? "text/html" : "text/plain", encoding, message.HtmlBody ?? string.Empty);
            if (message.AlternateViews.Count > 0)
            {
                List<string> views = new List<string> { body };
                foreach (AlternateView view in message.AlternateViews)
                    views.Add(TextPart(view.MediaType, Encoding.UTF8, view.Content));
                body = Multipart("multipart/alternative", views);
            }
            if (message.Attachments.Count > 0)
            {
                List<string> parts = new List<string> { body };
                foreach (Attachment attachment in message.Attachments)
                {
                    string name = EncodeWord(attachment.Name);
                    parts.Add("Content-Type: application/octet-stream; name=\"" + name + "\"\r\n"
                        + "Content-Transfer-Encoding: base64\r\n"
                        + "Content-Disposition: attachment; filename=\"" + name + "\"\r\n\r\n"
                        + Base64Lines(attachment.Content));
                }
                body = Multipart("multipart/mixed", parts);
            }
            mime.Append(body);
            return mime.ToString();
        }

        private static string TextPart(string mediaType, Encoding encoding, string text)
        {
            return "Content-Type: " + mediaType + "; charset=\"" + encoding.WebName + "\"\r\n"
                + "Content-Transfer-Encoding: base64\r\n\r\n"
                + Base64Lines(encoding.GetBytes(text));
        }

        private static string Multipart(string mediaType, List<string> parts)
        {
            string boundary = "----=_NextPart_" + Guid.NewGuid().ToString("N");
            StringBuilder mime = new StringBuilder();
            mime.Append("Content-Type: ").Append(mediaType).Append("; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
            foreach (string part in parts)
                mime.Append("--").Append(boundary).Append("\r\n").Append(part).Append("\r\n");
            mime.Append("--").Append(boundary).Append("--\r\n");
            return mime.ToString();
        }

        private static string Base64Lines(byte[] content)
        {
            string base64 = Convert.ToBase64String(content);
            StringBuilder lines = new StringBuilder();
            for (int i = 0; i < base64.Length; i += 76)
                lines.Append(base64, i, Math.Min(76, base64.Length - i)).Append("\r\n");
            return lines.ToString();
        }

        private static string EncodeAddress(MailAddress address)
        {
            return address.DisplayName.Length == 0 ? address.Address : "\"" + EncodeWord(address.DisplayName) + "\" <" + address.Address + ">";
        }

        private static string EncodeWord(string text)
        {
            if (text.All(c => c >= ' ' && c < 127))
                return text;
            return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
        }
        #endregion

        #region Reading
        internal static void Read(Stream stream, MailMessage message)
        {
            MemoryStream buffer = new MemoryStream();
            stream.CopyTo(buffer);
            string raw = Latin1.GetString(buffer.ToArray()).Replace("\r\n", "\n");

            Dictionary<string, string> headers;
            string body;
            SplitEntity(raw, out headers, out body);

            string value;
            if (headers.TryGetValue("from", out value))
                message.From = DecodeAddresses(value).FirstOrDefault();
            if (headers.TryGetValue("to", out value))
            {
                foreach (MailAddress address in DecodeAddresses(value))
                    message.To.Add(address);
            }
            if (headers.TryGetValue("subject", out value))
                message.Subject = DecodeWords(value);
            if (headers.TryGetValue("message-id", out value))
                message.MessageId = value.Trim().Trim('<', '>');

            ReadPart(headers, body, message);
        }

        private static void ReadPart(Dictionary<string, string> headers, string body, MailMessage message)
        {
            string contentTypeHeader;
            headers.TryGetValue("content-type", out contentTypeHeader);
            Dictionary<string, string> parameters;
            string mediaType = ParseHeaderValue(contentTypeHeader ?? "text/plain", out parameters).ToLowerInvariant();

            if (mediaType.StartsWith("multipart/"))
            {
                string boundary;
                if (!parameters.TryGetValue("boundary", out boundary))
                    return;
                foreach (string part in SplitMultipart(body, boundary))
                {
                    Dictionary<string, string> partHeaders;
                    string partBody;
                    SplitEntity(part, out partHeaders, out partBody);
                    ReadPart(partHeaders, partBody, message);
                }
                return;
            }

            string transferEncoding;
            headers.TryGetValue("content-transfer-encoding", out transferEncoding);
            byte[] content = DecodeContent(body, (transferEncoding ?? "7bit").Trim().ToLowerInvariant());

            string dispositionHeader;
            headers.TryGetValue("content-disposition", out dispositionHeader);
            Dictionary<string, string> dispositionParameters;
            string disposition = ParseHeaderValue(dispositionHeader ?? string.Empty, out dispositionParameters).ToLowerInvariant();
            string fileName;
            if (!dispositionParameters.TryGetValue("filename", out fileName))
                parameters.TryGetValue("name", out fileName);

            string charsetName;
            Encoding charset = parameters.TryGetValue("charset", out charsetName) ? GetEncoding(charsetName) : null;

            // Only the first text/plain or text/html part becomes HtmlBody in this stub, with
            // IsBodyHtml telling which, and any later text part becomes an alternate view, so a
            // multipart/alternative that lists text/plain first leaves its HTML as an alternate
            // view; Aspose.Email keeps the plain text in Body and the HTML part in HtmlBody.
            if (disposition == "attachment" || (fileName != null && !mediaType.StartsWith("text/")))
            {
                message.Attachments.Add(new Attachment(new MemoryStream(content), DecodeWords(fileName ?? "attachment")));
            }
            else if ((mediaType == "text/html" || mediaType == "text/plain") && message.HtmlBody == null)
            {
                message.PreferredTextEncoding = charset;
                message.HtmlBody = (charset ?? Encoding.UTF8).GetString(content);
                message.IsBodyHtml = mediaType == "text/html";
            }
            else
            {
                string method;
                if (parameters.TryGetValue("method", out method))
                    mediaType += "; method=" + method;
                message.AddAlternateView(new AlternateView((charset ?? Encoding.UTF8).GetString(content), mediaType));
            }
        }

        private static void SplitEntity(string raw, out Dictionary<string, string> headers, out string body)
        {
            int end = raw.StartsWith("\n") ? 0 : raw.IndexOf("\n\n", StringComparison.Ordinal);
            string headerText = end < 0 ? raw : raw.Substring(0, end);
            body = end < 0 ? string.Empty : raw.Substring(end + (end == 0 ? 1 : 2));

            headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string name = null;
            foreach (string line in headerText.Split('\n'))
            {
                if ((line.StartsWith(" ") || line.StartsWith("\t")) && name != null)
                {
                    headers[name] += " " + line.Trim();
                    continue;
                }
                int colon = line.IndexOf(':');
                if (colon <= 0)
                    continue;
                name = line.Substring(0, colon).Trim();
                if (!headers.ContainsKey(name))
                    headers[name] = line.Substring(colon + 1).Trim();
                else
                    name = null;
            }
        }

        private static IEnumerable<string> SplitMultipart(string body, string boundary)
        {
            string delimiter = "--" + boundary;
            StringBuilder part = null;
            foreach (string line in body.Split('\n'))
            {
                string trimmed = line.TrimEnd();
                if (trimmed == delimiter + "--")
                {
                    if (part != null)
                        yield return part.ToString();
                    yield break;
                }
                if (trimmed == delimiter)
                {
                    if (part != null)
                        yield return part.ToString();
                    part = new StringBuilder();
                    continue;
                }
                if (part != null)
                {
                    if (part.Length > 0)
                        part.Append('\n');
                    part.Append(line);
                }
            }
            if (part != null)
                yield return part.ToString();
        }

        private static byte[] DecodeContent(string body, string transferEncoding)
        {
            if (transferEncoding == "base64")
                return Convert.FromBase64String(new string(body.Where(c => !char.IsWhiteSpace(c)).ToArray()));
            if (transferEncoding == "quoted-printable")
                return DecodeQuotedPrintable(body.Replace("\n", "\r\n"), false);
            return Latin1.GetBytes(body.Replace("\n", "\r\n"));
        }

        private static byte[] DecodeQuotedPrintable(string text, bool underscoreIsSpace)
        {
            MemoryStream bytes = new MemoryStream();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '=' && i + 2 < text.Length && text[i + 1] == '\r' && text[i + 2] == '\n')
                {
                    i += 2;
                }
                else if (c == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                {
                    bytes.WriteByte(Convert.ToByte(text.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else if (c == '_' && underscoreIsSpace)
                {
                    bytes.WriteByte((byte)' ');
                }
                else
                {
                    bytes.WriteByte((byte)c);
                }
            }
            return bytes.ToArray();
        }

        /// <summary>"type/sub; a=1; b="x"" gives "type/sub" and the parameters by lower-case name.</summary>
        private static string ParseHeaderValue(string value, out Dictionary<string, string> parameters)
        {
            parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            List<string> pieces = new List<string>();
            StringBuilder piece = new StringBuilder();
            bool quoted = false;
            foreach (char c in value)
            {
                if (c == '"')
                    quoted = !quoted;
                if (c == ';' && !quoted)
                {
                    pieces.Add(piece.ToString());
                    piece.Clear();
                }
                else
                {
                    piece.Append(c);
                }
            }
            pieces.Add(piece.ToString());
            for (int i = 1; i < pieces.Count; i++)
            {
                int eq = pieces[i].IndexOf('=');
                if (eq > 0)
                    parameters[pieces[i].Substring(0, eq).Trim()] = pieces[i].Substring(eq + 1).Trim().Trim('"');
            }
            return pieces[0].Trim();
        }

        private static IEnumerable<MailAddress> DecodeAddresses(string value)
        {
            foreach (string item in MailAddressCollection.Split(value))
            {
                MailAddress address = DecodeWords(item);
                yield return address;
            }
        }

        private static readonly Regex EncodedWord = new Regex(@"=\?([^?]+)\?([BbQq])\?([^?]*)\?=");

        /// <summary>Decodes header text: RFC 2047 encoded words, and 8-bit text read as UTF-8.</summary>
        private static string DecodeWords(string value)
        {
            string text = Encoding.UTF8.GetString(Latin1.GetBytes(value));
            text = Regex.Replace(text, @"\?=\s+=\?", "?==?");
            return EncodedWord.Replace(text, delegate (Match match)
            {
                Encoding encoding = GetEncoding(match.Groups[1].Value) ?? Encoding.UTF8;
                byte[] bytes = match.Groups[2].Value.ToUpperInvariant() == "B"
                    ? Convert.FromBase64String(match.Groups[3].Value)
                    : DecodeQuotedPrintable(match.Groups[3].Value, true);
                return encoding.GetString(bytes);
            });
        }

        private static Encoding GetEncoding(string name)
        {
            try
            {
                return Encoding.GetEncoding(name.Trim());
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
        #endregion
    }
}
