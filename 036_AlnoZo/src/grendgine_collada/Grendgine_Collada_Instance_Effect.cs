using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Reference to an effect.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Instance_Effect
  {
    [XmlAttribute("url")]
    public string URL;
  }
}
