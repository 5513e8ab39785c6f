using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Binds a material texcoord name to a mesh input set.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Bind_Vertex_Input
  {
    [XmlAttribute("semantic")]
    public string Semantic;
    [XmlAttribute("input_semantic")]
    public string Input_Semantic;
    [XmlAttribute("input_set")]
    public int Input_Set;
  }
}
