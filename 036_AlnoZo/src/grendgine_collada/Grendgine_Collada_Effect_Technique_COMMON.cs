using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Technique of the common profile, here a Lambert shading.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Effect_Technique_COMMON
  {
    [XmlAttribute("sid")]
    public string sID;
    [XmlElement("lambert")]
    public Grendgine_Collada_Lambert Lambert;
  }
}
