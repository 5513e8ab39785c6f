using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// One visual scene and its root nodes.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Visual_Scene
  {
    [XmlAttribute("id")]
    public string ID;
    [XmlAttribute("name")]
    public string Name;
    [XmlElement("node")]
    public Grendgine_Collada_Node[] Node;
  }
}
