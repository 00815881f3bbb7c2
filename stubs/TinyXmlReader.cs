/*
 * Replacement for the outside TinyXmlReader helper script: walks the tags of an XML text one at a
 * time, passing over the <?xml ?> declaration and comments.
 */
public class TinyXmlReader
{
    private string m_strXml;
    private int m_iPos = 0;

    public string tagName = string.Empty;
    public bool isOpeningTag = false;
    // For an opening tag, the text up to the next '<'.
    public string content = string.Empty;

    public TinyXmlReader(string strXml)
    {
        m_strXml = strXml;
    }

    // Moves to the next tag; false at the end of the text.
    public bool Read()
    {
        while (true)
        {
            int iStart = m_strXml.IndexOf('<', m_iPos);
            if (0 > iStart)
                return false;

            bool bComment = 0 == string.CompareOrdinal(m_strXml, iStart, "<!--", 0, 4);
            int iEnd = bComment ? m_strXml.IndexOf("-->", iStart, System.StringComparison.Ordinal) : m_strXml.IndexOf('>', iStart);
            if (0 > iEnd)
                return false;

            m_iPos = bComment ? iEnd + 3 : iEnd + 1;
            string strTag = m_strXml.Substring(iStart + 1, iEnd - iStart - 1).Trim();
            if (bComment || strTag.StartsWith("?"))
                continue;

            isOpeningTag = !strTag.StartsWith("/");
            tagName = strTag.TrimStart('/').Split(' ', '/')[0];

            int iNext = m_strXml.IndexOf('<', m_iPos);
            content = isOpeningTag ? m_strXml.Substring(m_iPos, (0 > iNext ? m_strXml.Length : iNext) - m_iPos) : string.Empty;
            return true;
        }
    }

    // As Read, but false once the closing tag of strTag is reached.
    public bool Read(string strTag)
    {
        return Read() && !(tagName == strTag && !isOpeningTag);
    }
}
