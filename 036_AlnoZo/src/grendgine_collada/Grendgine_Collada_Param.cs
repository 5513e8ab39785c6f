using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// One named and typed value of an accessor element.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Param
  {
    [XmlAttribute("name")]
    public string Name;
    [XmlAttribute("type")]
    public string Type;
  }
}
