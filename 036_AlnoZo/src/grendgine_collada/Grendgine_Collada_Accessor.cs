using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Reads Count elements of Stride values each from the array named by Source.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Accessor
  {
    [XmlAttribute("count")]
    public uint Count;
    [XmlAttribute("source")]
    public string Source;
    [XmlAttribute("stride")]
    public uint Stride;
    [XmlElement("param")]
    public Grendgine_Collada_Param[] Param;
  }
}
