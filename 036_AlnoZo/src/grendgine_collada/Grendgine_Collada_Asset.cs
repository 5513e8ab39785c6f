using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Asset block: who wrote the file, when, and its unit and up axis.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Asset
  {
    [XmlElement("contributor")]
    public Grendgine_Collada_Asset_Contributor[] Contributor;
    [XmlElement("created")]
    public DateTime Created;
    [XmlElement("modified")]
    public DateTime Modified;
    [XmlElement("unit")]
    public Grendgine_Collada_Asset_Unit Unit;
    [XmlElement("up_axis")]
    public string Up_Axis;
  }
}
