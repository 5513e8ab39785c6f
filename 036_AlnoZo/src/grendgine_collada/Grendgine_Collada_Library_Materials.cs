/*
 * XmlElement on the array writes each material as a sibling material element; an empty or null
 * array writes no material elements.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// The material library.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Library_Materials
  {
    [XmlElement("material")]
    public Grendgine_Collada_Material[] Material;
  }
}
