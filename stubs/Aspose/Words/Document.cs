// Stands in for Aspose.Words (Document, Node, Section, SectionCollection, NodeList, Range, SaveFormat).
// A document here is plain text: sections are separated by a form feed ('\f'), paragraphs are lines,
// a merge field is written «FieldName» and a mail-merge region runs from «TableStart:Name» to
// «TableEnd:Name». Document(path|stream) reads that text (UTF-8); Save writes it back (Doc) or as an
// MHTML message with a text/html body (Mhtml), which Aspose.Email's MailMessage.Load reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Words.Fields;
using Aspose.Words.Reporting;

namespace Aspose.Words
{
    /// <summary>
    /// Only these two formats exist here. Aspose.Words has many more, and its Doc is the binary
    /// Word 97-2003 format. This stub's Doc writes the plain text form of the document instead.
    /// </summary>
    public enum SaveFormat
    {
        Doc,
        Mhtml
    }

    public abstract class Node
    {
        internal Node m_Parent;

        public Node ParentNode
        {
            get { return m_Parent; }
        }

        public void Remove()
        {
            if (m_Parent != null)
                m_Parent.RemoveChild(this);
            m_Parent = null;
        }

        internal virtual void RemoveChild(Node child)
        {
        }

        /// <summary>
        /// CloneNode is public in Aspose.Words, but here it is internal, so only the stub's own
        /// code can clone nodes.
        /// </summary>
        internal abstract Node CloneNode(bool deep);
    }

    /// <summary>One line of text; merge fields are kept in it as «Name».</summary>
    internal class Paragraph : Node
    {
        internal static readonly Regex FieldPattern = new Regex("«([^«»\r\n]+)»");

        internal string Text;

        internal Paragraph(string text)
        {
            Text = text;
        }

        internal override void RemoveChild(Node child)
        {
            FieldStart field = child as FieldStart;
            if (field == null)
                return;
            int at = Text.IndexOf(field.Code, StringComparison.Ordinal);
            if (at >= 0)
                Text = Text.Remove(at, field.Code.Length);
        }

        internal override Node CloneNode(bool deep)
        {
            return new Paragraph(Text);
        }
    }

    public class Section : Node
    {
        internal readonly List<Paragraph> Paragraphs = new List<Paragraph>();

        internal void AddParagraph(Paragraph paragraph)
        {
            paragraph.m_Parent = this;
            Paragraphs.Add(paragraph);
        }

        internal override void RemoveChild(Node child)
        {
            Paragraphs.Remove(child as Paragraph);
        }

        internal override Node CloneNode(bool deep)
        {
            Section copy = new Section();
            if (deep)
            {
                foreach (Paragraph paragraph in Paragraphs)
                    copy.AddParagraph((Paragraph)paragraph.CloneNode(true));
            }
            return copy;
        }
    }

    public class SectionCollection
    {
        private readonly Document m_Document;
        internal readonly List<Section> Items = new List<Section>();

        internal SectionCollection(Document document)
        {
            m_Document = document;
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public Section this[int index]
        {
            get { return Items[index]; }
        }

        public void Add(Section section)
        {
            if (section.m_Parent != null && section.m_Parent != m_Document)
                throw new ArgumentException("The section belongs to another document; import it with ImportNode first.");
            section.m_Parent = m_Document;
            Items.Add(section);
        }

        public void Clear()
        {
            foreach (Section section in Items)
                section.m_Parent = null;
            Items.Clear();
        }
    }

    public class NodeList : IEnumerable<Node>
    {
        private readonly List<Node> m_Nodes;

        internal NodeList(List<Node> nodes)
        {
            m_Nodes = nodes;
        }

        public IEnumerator<Node> GetEnumerator()
        {
            return m_Nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_Nodes.GetEnumerator();
        }
    }

    public class Range
    {
        private readonly Document m_Document;

        internal Range(Document document)
        {
            m_Document = document;
        }

        public string Text
        {
            get { return m_Document.ToText(); }
        }
    }

    public class Document : Node
    {
        private readonly SectionCollection m_Sections;
        private MailMerge m_MailMerge;

        private Document()
        {
            m_Sections = new SectionCollection(this);
        }

        /// <summary>
        /// Aspose.Words detects the file format and loads Word and other formats, but this stub
        /// reads the file only as text.
        /// </summary>
        public Document(string fileName) : this()
        {
            Parse(File.ReadAllText(fileName, Encoding.UTF8));
        }

        public Document(Stream stream) : this()
        {
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
            {
                Parse(reader.ReadToEnd());
            }
        }

        public SectionCollection Sections
        {
            get { return m_Sections; }
        }

        public MailMerge MailMerge
        {
            get
            {
                if (m_MailMerge == null)
                    m_MailMerge = new MailMerge(this);
                return m_MailMerge;
            }
        }

        public Range Range
        {
            get { return new Range(this); }
        }

        public Document Clone()
        {
            return (Document)CloneNode(true);
        }

        /// <summary>Returns a copy of a node (of this or another document) that belongs to this document.</summary>
        public Node ImportNode(Node srcNode, bool isImportChildren)
        {
            // The copy's ParentNode is set to this document here. In Aspose.Words an imported node
            // belongs to the document but has no parent until it is inserted.
            Node copy = srcNode.CloneNode(isImportChildren);
            copy.m_Parent = this;
            return copy;
        }

        /// <summary>Only the query the callers make, "//FieldStart": the start of every field in the document.</summary>
        public NodeList SelectNodes(string xpath)
        {
            // Aspose.Words evaluates any XPath expression over its node tree, while this stub
            // throws for every expression but this one.
            if (xpath != "//FieldStart")
                throw new NotSupportedException("Only \"//FieldStart\" can be selected: " + xpath);

            List<Node> found = new List<Node>();
            foreach (Section section in m_Sections.Items)
            {
                foreach (Paragraph paragraph in section.Paragraphs)
                {
                    foreach (Match match in Paragraph.FieldPattern.Matches(paragraph.Text))
                        found.Add(new FieldStart(paragraph, match.Value));
                }
            }
            return new NodeList(found);
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Save(stream, saveFormat);
            }
        }

        public void Save(Stream stream, SaveFormat saveFormat)
        {
            string content = saveFormat == SaveFormat.Mhtml ? ToMhtml() : ToText();
            byte[] bytes = new UTF8Encoding(false).GetBytes(content);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        internal override void RemoveChild(Node child)
        {
            m_Sections.Items.Remove(child as Section);
        }

        internal override Node CloneNode(bool deep)
        {
            Document copy = new Document();
            if (deep)
            {
                foreach (Section section in m_Sections.Items)
                    copy.m_Sections.Add((Section)copy.ImportNode(section, true));
            }
            return copy;
        }

        private void Parse(string text)
        {
            foreach (string sectionText in text.Split('\f'))
            {
                Section section = new Section();
                string[] lines = sectionText.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                // A line break at the end closes the last paragraph; it does not open another one.
                int count = lines.Length > 1 && lines[lines.Length - 1].Length == 0 ? lines.Length - 1 : lines.Length;
                for (int i = 0; i < count; i++)
                    section.AddParagraph(new Paragraph(lines[i]));
                m_Sections.Add(section);
            }
        }

        internal string ToText()
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < m_Sections.Items.Count; i++)
            {
                if (i > 0)
                    text.Append('\f');
                foreach (Paragraph paragraph in m_Sections.Items[i].Paragraphs)
                    text.Append(paragraph.Text).Append("\r\n");
            }
            return text.ToString();
        }

        private string ToMhtml()
        {
            StringBuilder html = new StringBuilder();
            html.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>");
            foreach (Section section in m_Sections.Items)
            {
                html.Append("<div>");
                foreach (Paragraph paragraph in section.Paragraphs)
                    html.Append("<p>").Append(paragraph.Text.Length == 0 ? "&nbsp;" : WebUtility.HtmlEncode(paragraph.Text)).Append("</p>");
                html.Append("</div>");
            }
            html.Append("</body></html>");

            string boundary = "----=_NextPart_" + Guid.NewGuid().ToString("N");
            StringBuilder mime = new StringBuilder();
            mime.Append("MIME-Version: 1.0\r\n");
            mime.Append("Content-Type: multipart/related; type=\"text/html\"; boundary=\"").Append(boundary).Append("\"\r\n");
            mime.Append("\r\n");
            mime.Append("--").Append(boundary).Append("\r\n");
            mime.Append("Content-Type: text/html; charset=\"utf-8\"\r\n");
            mime.Append("Content-Transfer-Encoding: base64\r\n");
            mime.Append("Content-Location: document.htm\r\n");
            mime.Append("\r\n");
            string base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(html.ToString()));
            for (int i = 0; i < base64.Length; i += 76)
                mime.Append(base64, i, Math.Min(76, base64.Length - i)).Append("\r\n");
            mime.Append("\r\n--").Append(boundary).Append("--\r\n");
            return mime.ToString();
        }
    }
}
