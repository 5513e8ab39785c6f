/*
 * Holds named packets of components for XML serialization, each component written as attributes
 * for its name, its mMNum text and a single node ID string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Beaver.Forms.Generell
{
    #region (Comp and LayerPackets)
    [System.Serializable]

    public class LayerPackets
    {
        public LayerPackets()
        {

        }

        public string mName = "";
        public List<Comp> mComponents = new List<Comp>();

    }

    [System.Serializable]

    public class Comp
    {
        [XmlAttribute]
        public string mName = "";
        [XmlAttribute]
        public string mMNum = "";
        [XmlAttribute]
        public string mNodeIDs = "";

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild instances.
        /// </summary>
        public Comp()
        {

        }

        public Comp(string name, string mNum, string nodeIDs)
        {
            mName = name;
            mMNum = mNum;
            mNodeIDs = nodeIDs;
        }
    }


    #endregion
}
