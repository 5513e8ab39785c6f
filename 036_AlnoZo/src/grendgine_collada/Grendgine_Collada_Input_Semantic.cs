using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// Meaning of the data an input reads.
  /// </summary>
  [Serializable]
  [XmlType(Namespace = "http://www.collada.org/2005/11/COLLADASchema")]
  public enum Grendgine_Collada_Input_Semantic
  {
    NORMAL,
    POSITION,
    TEXCOORD,
    VERTEX
  }
}
