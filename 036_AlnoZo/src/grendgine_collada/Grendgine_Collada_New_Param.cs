using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// New param of a profile: a surface or a 2D sampler.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_New_Param
  {
    [XmlAttribute("sid")]
    public string sID;
    [XmlElement("surface")]
    public Grendgine_Collada_New_Param_Surface Surface;
    [XmlElement("sampler2D")]
    public Grendgine_Collada_New_Param_Sampler2D Sampler;
  }
}
