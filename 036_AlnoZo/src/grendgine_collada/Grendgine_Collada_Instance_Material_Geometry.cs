using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Binds the material Target to the triangles using Symbol.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Instance_Material_Geometry
  {
    [XmlAttribute("symbol")]
    public string Symbol;
    [XmlAttribute("target")]
    public string Target;
    [XmlElement("bind_vertex_input")]
    public Grendgine_Collada_Bind_Vertex_Input[] Bind_Vertex_Input;
  }
}
