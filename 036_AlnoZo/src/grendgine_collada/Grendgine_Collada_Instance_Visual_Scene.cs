using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Reference to a visual scene.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Instance_Visual_Scene
  {
    [XmlAttribute("url")]
    public string URL;
  }
}
