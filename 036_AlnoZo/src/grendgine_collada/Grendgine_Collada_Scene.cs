using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// The scene that is shown: an instance of a visual scene.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Scene
  {
    [XmlElement("instance_visual_scene")]
    public Grendgine_Collada_Instance_Visual_Scene Visual_Scene;
  }
}
