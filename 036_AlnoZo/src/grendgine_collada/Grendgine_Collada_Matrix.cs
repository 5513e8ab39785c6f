using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// 4x4 matrix as 16 space separated values, row by row.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Matrix
  {
    [XmlAttribute("sid")]
    public string sID;
    [XmlText]
    public string Value_As_String;
  }
}
