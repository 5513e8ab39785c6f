using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// One material and the effect it instances.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Material
  {
    [XmlAttribute("id")]
    public string ID;
    [XmlAttribute("name")]
    public string Name;
    [XmlElement("instance_effect")]
    public Grendgine_Collada_Instance_Effect Instance_Effect;
  }
}
