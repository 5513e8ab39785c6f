using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Colour as "r g b a" text.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Color
  {
    [XmlAttribute("sid")]
    public string sID;
    [XmlText]
    public string Value_As_String;
  }
}
