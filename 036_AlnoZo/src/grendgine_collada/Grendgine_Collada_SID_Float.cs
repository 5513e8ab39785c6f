/*
 * Holds a float written as element text, with a sid attribute, for XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_SID_Float
  {
    [XmlAttribute("sid")]
    public string sID;
    [XmlText]
    public float Value;
  }
}
