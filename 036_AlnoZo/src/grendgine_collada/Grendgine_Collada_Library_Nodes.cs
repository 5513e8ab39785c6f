/*
 * Each node in the array becomes a node element directly inside library_nodes, with no wrapper
 * element.
 */
using System;
using System.Xml.Serialization;

namespace grendgine_collada
{
  /// <summary>
  /// The node library.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  public class Grendgine_Collada_Library_Nodes
  {
    [XmlElement("node")]
    public Grendgine_Collada_Node[] Node;
  }
}
