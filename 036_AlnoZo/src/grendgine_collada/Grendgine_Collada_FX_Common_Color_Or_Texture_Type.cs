using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Either a colour or a texture.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_FX_Common_Color_Or_Texture_Type
  {
    [XmlElement("color")]
    public Grendgine_Collada_Color Color;
    [XmlElement("texture")]
    public Grendgine_Collada_Texture Texture;
  }
}
