/*
 * Because XmlElement is on the array, each effect is written directly inside library_effects, with
 * no wrapper element.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// The effect library.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Library_Effects
  {
    [XmlElement("effect")]
    public Grendgine_Collada_Effect[] Effect;
  }
}
