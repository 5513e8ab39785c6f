using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Common profile: its new params and its technique.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Profile_COMMON
  {
    [XmlElement("newparam")]
    public Grendgine_Collada_New_Param[] New_Param;
    [XmlElement("technique")]
    public Grendgine_Collada_Effect_Technique_COMMON Technique;
  }
}
