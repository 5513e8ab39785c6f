using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Input without offset: a semantic and the source it reads.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Input_Unshared
  {
    [XmlAttribute("semantic")]
    public Grendgine_Collada_Input_Semantic Semantic;
    [XmlAttribute("source")]
    public string source;
  }
}
