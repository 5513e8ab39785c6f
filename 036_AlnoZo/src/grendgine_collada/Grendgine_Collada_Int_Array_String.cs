using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Integers as one space separated text.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Int_Array_String
  {
    [XmlText]
    public string Value_As_String;
  }
}
