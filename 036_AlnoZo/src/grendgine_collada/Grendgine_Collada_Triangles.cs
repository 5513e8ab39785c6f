using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Triangle set: Count triangles indexed by P, bound to the material symbol.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Triangles
  {
    [XmlAttribute("count")]
    public int Count;
    [XmlAttribute("material")]
    public string Material;
    [XmlElement("input")]
    public Grendgine_Collada_Input_Shared[] Input;
    [XmlElement("p")]
    public Grendgine_Collada_Int_Array_String P;
  }
}
