using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Material binding of an instanced geometry.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Bind_Material
  {
    [XmlElement("technique_common")]
    public Grendgine_Collada_Technique_Common_Bind_Material Technique_Common;
  }
}
