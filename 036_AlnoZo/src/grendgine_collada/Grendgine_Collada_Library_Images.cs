/*
 * Each image in the array is written as its own image element, directly inside library_images with
 * no wrapper.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// The image library.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Library_Images
  {
    [XmlElement("image")]
    public Grendgine_Collada_Image[] Image;
  }
}
