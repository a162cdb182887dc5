// Stands in for Aspose.Words.Reporting.MailMerge: fills the «Name» fields of the text form of the
// Aspose.Words stand-in from values (Execute) or from the rows of a DataTable, repeating the
// paragraphs from «TableStart:Table» to «TableEnd:Table» once per row (ExecuteWithRegions).
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace Aspose.Words.Reporting
{
    public class MailMerge
    {
        private const string TableStart = "TableStart:";
        private const string TableEnd = "TableEnd:";

        private readonly Document m_Document;

        internal MailMerge(Document document)
        {
            m_Document = document;
        }

        /// <summary>
        /// When set, a paragraph that held merge fields and is left without any text after the merge
        /// is removed.
        /// </summary>
        public bool RemoveEmptyParagraphs { get; set; }

        /// <summary>Fills every field named in fieldNames with the value at the same position.</summary>
        public void Execute(string[] fieldNames, object[] values)
        {
            Dictionary<string, object> record = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < fieldNames.Length; i++)
                record[fieldNames[i]] = values[i];

            foreach (Section section in m_Document.Sections.Items)
            {
                foreach (Paragraph paragraph in section.Paragraphs.ToArray())
                {
                    if (Merge(paragraph, record) && RemoveEmptyParagraphs && paragraph.Text.Trim().Length == 0)
                        paragraph.Remove();
                }
            }
        }

        /// <summary>
        /// Fills each region named after the table: the region's paragraphs (the whole lines holding
        /// the start and end marks and those between) are repeated once per row, with the row's
        /// columns filling the fields; a table without rows removes the region.
        /// </summary>
        public void ExecuteWithRegions(DataTable dataTable)
        {
            string startMark = "«" + TableStart + dataTable.TableName + "»";
            string endMark = "«" + TableEnd + dataTable.TableName + "»";

            foreach (Section section in m_Document.Sections.Items)
            {
                List<Paragraph> paragraphs = section.Paragraphs;
                int from = 0;
                while (true)
                {
                    int start = FindParagraph(paragraphs, from, startMark);
                    if (start < 0)
                        break;
                    int end = FindParagraph(paragraphs, start, endMark);
                    if (end < 0)
                        throw new InvalidOperationException("Mail merge region '" + dataTable.TableName + "' is badly formed: " + endMark + " is missing.");

                    // A paragraph that held a region mark counts as one that held a merge field.
                    List<string> template = new List<string>();
                    List<bool> marked = new List<bool>();
                    for (int i = start; i <= end; i++)
                    {
                        string text = RemoveMark(RemoveMark(paragraphs[i].Text, startMark), endMark);
                        template.Add(text);
                        marked.Add(text != paragraphs[i].Text);
                    }

                    List<Paragraph> merged = new List<Paragraph>();
                    foreach (DataRow row in dataTable.Rows)
                    {
                        Dictionary<string, object> record = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        foreach (DataColumn column in dataTable.Columns)
                            record[column.ColumnName] = row[column];

                        for (int i = 0; i < template.Count; i++)
                        {
                            Paragraph paragraph = new Paragraph(template[i]);
                            if ((Merge(paragraph, record) || marked[i]) && RemoveEmptyParagraphs && paragraph.Text.Trim().Length == 0)
                                continue;
                            paragraph.m_Parent = section;
                            merged.Add(paragraph);
                        }
                    }

                    for (int i = start; i <= end; i++)
                        paragraphs[i].m_Parent = null;
                    paragraphs.RemoveRange(start, end - start + 1);
                    paragraphs.InsertRange(start, merged);
                    from = start + merged.Count;
                }
            }
        }

        /// <summary>Removes the merge fields (and region marks) that are left in the document.</summary>
        public void DeleteFields()
        {
            foreach (Section section in m_Document.Sections.Items)
            {
                foreach (Paragraph paragraph in section.Paragraphs)
                    paragraph.Text = Paragraph.FieldPattern.Replace(paragraph.Text, string.Empty);
            }
        }

        /// <summary>Replaces the fields of the paragraph found in record; true when any was replaced.</summary>
        private static bool Merge(Paragraph paragraph, Dictionary<string, object> record)
        {
            bool merged = false;
            paragraph.Text = Paragraph.FieldPattern.Replace(paragraph.Text, delegate (Match match)
            {
                string name = match.Groups[1].Value.Trim();
                object value;
                if (!record.TryGetValue(name, out value))
                    return match.Value;
                merged = true;
                return value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value);
            });
            return merged;
        }

        private static int FindParagraph(List<Paragraph> paragraphs, int from, string mark)
        {
            for (int i = from; i < paragraphs.Count; i++)
            {
                if (paragraphs[i].Text.IndexOf(mark, StringComparison.OrdinalIgnoreCase) >= 0)
                    return i;
            }
            return -1;
        }

        private static string RemoveMark(string text, string mark)
        {
            int at = text.IndexOf(mark, StringComparison.OrdinalIgnoreCase);
            return at < 0 ? text : text.Remove(at, mark.Length);
        }
    }
}
