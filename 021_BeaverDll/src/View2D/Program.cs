namespace BeaverDll.View2D
{
    /// <summary>
    /// Filter numbers of the label kinds whose text format the caption settings set. The numbers
    /// are those of the drawing's intern layers (nSND_...). Kinds whose number the drawing does not
    /// hand out are numbered below zero, so no label matches them.
    /// </summary>
    public static class Program
    {
        public const int MES_FREE_LEN = 81002;      // nSND_MEASURE
        public const int MES_CHAIN = 81003;         // nSND_MEASURE_CHAIN
        public const int POS_NUMBER = 81005;        // nSND_CNC_POS_NUM
        public const int POS_TEXT = 81006;          // nSND_SLI_POS_NUM
        public const int LEN_PART = 81009;          // nSND_PARTIAL_DRAW, Len-Rafter
        public const int TXT_WALL = 81010;          // nSND_WALL_NORMAL
        public const int TXT_DEFAULT = 81011;       // nSND_TEXT
        public const int LEN_TIMBERWORK = 81013;    // nSND_POSTS_DISTANCE, Len-Beam
        public const int TXT_APERTURE = 81014;      // Txt-Wall-Aper
        public const int TXT_ROOF_CROSS = 81015;    // nSND_ROOFEDGELENGTH
        public const int LEN_PURLIN = 81016;        // nSND_PURLIN
        public const int LEN_COLLAR = 81017;        // nSND_JUNCTURE, Len-Collar
        public const int TXT_ROOF = 81018;          // nSND_ROOF_LABELING
        public const int TXT_EQ = 81019;            // nSND_PROGRAMM_NAME, Txt-Cnc
        public const int TXT_WALL_TEXT = 81021;     // nSND_WALL_SHORT
        public const int DIMENSION = 81044;         // Vermass
        public const int TXT_HEADLINE = -1;
        public const int ROOF_EQ = -2;
        public const int ROOF_WIND = -3;
        public const int ROOF_SLOPE = -4;
        public const int ROOF_MOUNT = -5;
        public const int ROOF_SPECIAL = -6;
        public const int ROOF_CUSTOM = -7;
        public const int WALL_EQ = -8;
        public const int WALL_WEAKENING = -9;
        public const int WALL_OFFSET = -10;
        public const int MES_ROOF_EDGE_LEN = -11;
        public const int MES_ROOF_AREA = 81043;     // nSND_CLADDINGLENGTH, Len-Roof-Cladd
    }
}
