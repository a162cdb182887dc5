// Stands in for Aspose.Words.Fields (FieldStart, FieldType): the start of a «Name» merge field in the
// text form of the Aspose.Words stand-in; its ParentNode is the paragraph (line) holding the field.
namespace Aspose.Words.Fields
{
    public enum FieldType
    {
        FieldMergeField
    }

    public class FieldStart : Node
    {
        internal readonly string Code;

        internal FieldStart(Node paragraph, string code)
        {
            m_Parent = paragraph;
            Code = code;
        }

        public FieldType FieldType
        {
            get { return FieldType.FieldMergeField; }
        }

        internal override Node CloneNode(bool deep)
        {
            return new FieldStart(null, Code);
        }
    }
}
