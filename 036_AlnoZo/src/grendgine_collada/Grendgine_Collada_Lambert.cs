using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Lambert shading: its diffuse colour or texture.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Lambert
  {
    [XmlElement("diffuse")]
    public Grendgine_Collada_FX_Common_Color_Or_Texture_Type Diffuse;
  }
}
