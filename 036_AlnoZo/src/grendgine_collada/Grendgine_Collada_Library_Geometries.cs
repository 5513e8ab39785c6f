/*
 * Each array entry becomes a geometry element directly inside library_geometries; a null array
 * writes no geometry elements at all.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// The geometry library.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Library_Geometries
  {
    [XmlElement("geometry")]
    public Grendgine_Collada_Geometry[] Geometry;
  }
}
