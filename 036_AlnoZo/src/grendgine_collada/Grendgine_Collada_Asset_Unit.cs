using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Length unit: its name and how many meters one unit is.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Asset_Unit
  {
    [XmlAttribute("meter")]
    public double Meter;
    [XmlAttribute("name")]
    public string Name;
  }
}
