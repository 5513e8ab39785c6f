using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Surface param built from an image.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_New_Param_Surface
  {
    [XmlAttribute("type")]
    public string Type;
    [XmlElement("init_from")]
    public string from;
  }
}
