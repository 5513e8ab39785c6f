/*
 * Plain serializable records for roof tiles. RoofTileInfo holds one tile's names, material text
 * and dimensions, with preset defaults. RoofTileManufactor groups tiles under a name.
 */
using System;
using System.Collections.Generic;

namespace MaterialDlg
{
    [Serializable]
    public class RoofTileInfo
    {
        public object Tag;
        public string name = "Name";
        public string parentName = "";
        public string material = "";
        public string info = "";
        public double eaves = 31.5;
        public double dis = 33.5;
        public double lastDis = 33.5;
        public double ridge = 5;
        public double width = 30;
        public double vergeLeft = 30;
        public double vergeRight = 27;
        public string format = "";
        /// <summary>
        /// Fields without initializers start at 0, and AbsIdx starts as null rather than an empty
        /// string.
        /// </summary>
        public double deckLengthMax;
        public double deckLengthMin;
        public double deckWidthMax;
        public double deckWidthMin;
        public double deckWidthHalf;
        public string tiltRange = "";
        public double weight;
        public string clipName = "";
        public string clipName1 = "";
        public string clipName2 = "";
        public string clipName3 = "";
        public string AbsIdx;
    }
    [Serializable]
    public class RoofTileManufactor
    {
        public string name = "Name";
        public List<RoofTileInfo> roofTiles = new List<RoofTileInfo>();
        /// <summary>
        /// Keeps a parameterless constructor so serializers can create instances.
        /// </summary>
        public RoofTileManufactor() { }
        /// <summary>
        /// Sets only the name; the tile list starts empty.
        /// </summary>
        public RoofTileManufactor(string n)
        {
            name = n;
        }

    }
}
