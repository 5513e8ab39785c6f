/*
 * Holds a string written as element text, with sid and name attributes, for XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_SID_Name_String
  {
    [XmlAttribute("sid")]
    public string sID;
    [XmlAttribute("name")]
    public string Name;
    [XmlText]
    public string Value;
  }
}
