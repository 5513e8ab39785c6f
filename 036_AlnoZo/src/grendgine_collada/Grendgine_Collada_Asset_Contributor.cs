/*
 * One contributor entry; XmlSerializer writes each non-null string as a child element of the same
 * name, so unset fields are simply left out.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// One contributor of the asset block.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Asset_Contributor
  {
    [XmlElement("author")]
    public string Author;
    [XmlElement("author_email")]
    public string Author_Email;
    [XmlElement("author_website")]
    public string Author_Website;
    [XmlElement("authoring_tool")]
    public string Authoring_Tool;
  }
}
