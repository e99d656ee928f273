// Stand-in for the XMLParser plug-in (the small Unify-wiki XML parser whose XMLNode and XMLNodeList are in src).
// Parses with System.Xml into the same tree: each element's child elements in an XMLNodeList under the
// child's name, its text (not trimmed) under "_text", its attributes under "@name".
using System.Xml;

public class XMLParser
{
    public XMLNode Parse(string p_content)
    {
        XmlDocument l_document = new XmlDocument();
        l_document.LoadXml(p_content);
        return Read(l_document);
    }

    private static XMLNode Read(XmlNode p_source)
    {
        XMLNode l_node = new XMLNode();
        if (p_source.Attributes != null)
        {
            foreach (XmlAttribute l_attribute in p_source.Attributes)
                l_node["@" + l_attribute.Name] = l_attribute.Value;
        }
        foreach (XmlNode l_child in p_source.ChildNodes)
        {
            if (l_child is XmlElement)
            {
                XMLNodeList l_list = l_node[l_child.Name] as XMLNodeList;
                if (l_list == null)
                    l_node[l_child.Name] = l_list = new XMLNodeList();
                l_list.Push(Read(l_child));
            }
            else if (l_child is XmlText || l_child is XmlCDataSection)
            {
                l_node["_text"] = (l_node["_text"] as string) + l_child.Value;
            }
        }
        return l_node;
    }
}
