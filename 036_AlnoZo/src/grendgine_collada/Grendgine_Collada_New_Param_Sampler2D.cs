using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// 2D sampler reading the surface param named by Source.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_New_Param_Sampler2D
  {
    [XmlElement("source")]
    public string Source;
  }
}
