using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Mesh: its sources, the vertices element and the triangle sets.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Mesh
  {
    [XmlElement("source")]
    public Grendgine_Collada_Source[] Source;
    [XmlElement("vertices")]
    public Grendgine_Collada_Vertices Vertices;
    [XmlElement("triangles")]
    public Grendgine_Collada_Triangles[] Triangles;
  }
}
