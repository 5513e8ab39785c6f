using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Scene node: its matrix, the geometries and nodes it instances and its child nodes.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Node
  {
    [XmlAttribute("id")]
    public string ID;
    [XmlAttribute("name")]
    public string Name;
    [XmlAttribute("type")]
    public Grendgine_Collada_Node_Type Type;
    [XmlElement("matrix")]
    public Grendgine_Collada_Matrix[] Matrix;
    [XmlElement("instance_geometry")]
    public Grendgine_Collada_Instance_Geometry[] Instance_Geometry;
    [XmlElement("instance_node")]
    public Grendgine_Collada_Instance_Node[] Instance_Node;
    [XmlElement("node")]
    public Grendgine_Collada_Node[] node;
  }
}
