/*
 * ID and Name are written as attributes of the geometry element and Mesh as its child; a null Mesh
 * is left out.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// One geometry holding a mesh.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Geometry
  {
    [XmlAttribute("id")]
    public string ID;
    [XmlAttribute("name")]
    public string Name;
    [XmlElement("mesh")]
    public Grendgine_Collada_Mesh Mesh;
  }
}
