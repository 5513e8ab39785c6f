/*
 * Each visual scene in the array is written as a visual_scene element directly inside
 * library_visual_scenes; a null array writes none.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// The visual scene library.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Library_Visual_Scenes
  {
    [XmlElement("visual_scene")]
    public Grendgine_Collada_Visual_Scene[] Visual_Scene;
  }
}
