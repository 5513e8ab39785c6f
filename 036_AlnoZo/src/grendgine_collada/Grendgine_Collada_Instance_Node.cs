using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Reference to a library node.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Instance_Node
  {
    [XmlAttribute("url")]
    public string URL;
  }
}
