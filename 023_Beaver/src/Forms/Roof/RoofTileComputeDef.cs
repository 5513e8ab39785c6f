/*
 * Holds serializable settings for a roof tile computation: four flags, a list of named tile types,
 * and three distances that default to 5, 10 and 10.
 */
using System;
using System.Collections.Generic;

namespace Beaver.Forms.Roof
{
    [Serializable]
    public class RoofTileComputeDef
    {
        public bool mHalfByVL;
        public bool mHalfTile;
        public bool mHalfInFirstLine;
        public bool mDisplaced;
        public List<RoofTileTyp> mTypes = new List<RoofTileTyp>();
        public double mDisArris = 5;
        public double mDisValley = 10;
        public double mDisFree = 10;
    }

    [Serializable]
    public class RoofTileTyp
    {
        public RoofTileTyp()
        {

        }

        public RoofTileTyp(string name, int argb)
        {
            this.name = name;
            this.argb = argb;
        }

        /// <summary>
        /// Holds the colour as one int packed in ARGB order: alpha, red, green and blue.
        /// </summary>
        public int argb; // color
        public string name = "";
    }
}
