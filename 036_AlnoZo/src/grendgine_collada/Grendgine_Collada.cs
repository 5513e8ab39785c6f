/*
 * Holds the root of a COLLADA document as public fields that XmlSerializer maps to elements and
 * attributes, with the root named COLLADA in the schema namespace. Grendgine_Save_File writes the
 * whole object tree to a file. Null fields are left out of the XML, so callers fill only the parts
 * they need before saving.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Root of a COLLADA document. Grendgine_Save_File writes it as XML to a file.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  [XmlRoot(ElementName = "COLLADA", Namespace = "http://www.collada.org/2005/11/COLLADASchema", IsNullable = false)]
  public class Grendgine_Collada
  {
    [XmlAttribute("version")]
    public string Collada_Version;
    [XmlElement("asset")]
    public Grendgine_Collada_Asset Asset;
    [XmlElement("library_images")]
    public Grendgine_Collada_Library_Images Library_Images;
    [XmlElement("library_effects")]
    public Grendgine_Collada_Library_Effects Library_Effects;
    [XmlElement("library_materials")]
    public Grendgine_Collada_Library_Materials Library_Materials;
    [XmlElement("library_geometries")]
    public Grendgine_Collada_Library_Geometries Library_Geometries;
    [XmlElement("library_nodes")]
    public Grendgine_Collada_Library_Nodes Library_Nodes;
    [XmlElement("library_visual_scenes")]
    public Grendgine_Collada_Library_Visual_Scenes Library_Visual_Scene;
    [XmlElement("scene")]
    public Grendgine_Collada_Scene Scene;

    public void Grendgine_Save_File(string File_Name)
    {
      XmlSerializer sr = new XmlSerializer(typeof(Grendgine_Collada));
      // StreamWriter creates or overwrites the file and writes UTF-8 text; the using block
      // disposes it, flushing the text, even when Serialize throws.
      using (TextWriter tw = new StreamWriter(File_Name))
      {
        sr.Serialize(tw, this);
      }
    }
  }
}
