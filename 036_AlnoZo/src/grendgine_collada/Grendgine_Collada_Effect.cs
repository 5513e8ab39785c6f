/*
 * Maps a COLLADA effect element for XmlSerializer, keeping its id and name attributes and its
 * profile_COMMON children.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// One effect with its common profiles.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Effect
  {
    [XmlAttribute("id")]
    public string ID;
    [XmlAttribute("name")]
    public string Name;
    /// <summary>
    /// Each profile_COMMON child becomes one array entry, with no wrapping element around them.
    /// </summary>
    [XmlElement("profile_COMMON")]
    public Grendgine_Collada_Profile_COMMON[] Profile_COMMON;
  }
}
