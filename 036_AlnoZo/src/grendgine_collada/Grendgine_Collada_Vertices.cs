using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Vertices element: the inputs that make up a vertex.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Vertices
  {
    [XmlAttribute("id")]
    public string ID;
    [XmlElement("input")]
    public Grendgine_Collada_Input_Unshared[] Input;
  }
}
