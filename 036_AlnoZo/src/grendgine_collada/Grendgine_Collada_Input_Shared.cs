using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Input with an offset into the index list P.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Input_Shared
  {
    [XmlAttribute("semantic")]
    public Grendgine_Collada_Input_Semantic Semantic;
    [XmlAttribute("source")]
    public string source;
    [XmlAttribute("offset")]
    public int Offset;
  }
}
