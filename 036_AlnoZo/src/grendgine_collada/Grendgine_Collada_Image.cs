using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// One image and the file it is read from.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Image
  {
    [XmlAttribute("id")]
    public string ID;
    [XmlAttribute("name")]
    public string Name;
    [XmlElement("init_from")]
    public string Init_From;
  }
}
