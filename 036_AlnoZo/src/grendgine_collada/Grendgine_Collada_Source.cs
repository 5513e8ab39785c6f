using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Data source: a float array and the accessor that reads it.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Source
  {
    [XmlAttribute("id")]
    public string ID;
    [XmlAttribute("name")]
    public string Name;
    [XmlElement("float_array")]
    public Grendgine_Collada_Float_Array Float_Array;
    [XmlElement("technique_common")]
    public Grendgine_Collada_Technique_Common_Source Technique_Common;
  }
}
