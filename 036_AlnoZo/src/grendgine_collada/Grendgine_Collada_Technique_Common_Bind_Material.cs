using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Common technique of a material binding.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Technique_Common_Bind_Material
  {
    [XmlElement("instance_material")]
    public Grendgine_Collada_Instance_Material_Geometry[] Instance_Material;
  }
}
