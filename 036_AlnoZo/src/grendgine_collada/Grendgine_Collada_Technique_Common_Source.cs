using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Common technique of a source: its accessor.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Technique_Common_Source
  {
    [XmlElement("accessor")]
    public Grendgine_Collada_Accessor Accessor;
  }
}
