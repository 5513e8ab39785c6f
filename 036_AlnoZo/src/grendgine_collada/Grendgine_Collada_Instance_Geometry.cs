using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Reference to a geometry and its material bindings.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Instance_Geometry
  {
    [XmlAttribute("url")]
    public string URL;
    [XmlElement("bind_material")]
    public Grendgine_Collada_Bind_Material[] Bind_Material;
  }
}
