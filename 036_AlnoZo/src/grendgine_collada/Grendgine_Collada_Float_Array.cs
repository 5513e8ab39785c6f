using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Floats as one space separated text; Count is the number of floats.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Float_Array
  {
    [XmlAttribute("id")]
    public string ID;
    [XmlAttribute("count")]
    public int Count;
    [XmlText]
    public string Value_As_String;
  }
}
