using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Texture naming the sampler param and the texcoord set.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Texture
  {
    [XmlAttribute("texture")]
    public string Texture;
    [XmlAttribute("texcoord")]
    public string TexCoord;
  }
}
