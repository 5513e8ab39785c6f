namespace BeaverDll.Common
{
    /// <summary>
    /// The display filters under the name the 2D labels use, with the filter numbers of the label
    /// kinds: those of the drawing's intern layers (nSND_...). The working area has no number of
    /// its own in the drawing and is numbered below zero.
    /// </summary>
    public class Filters : DisplayFilters
    {
        public const int F_Part_Drawing_Schematic_Porps = 81009;   // nSND_PARTIAL_DRAW, Len-Rafter
        public const int F_C_SheetProps = 81013;                   // nSND_POSTS_DISTANCE, Len-Beam
        public const int F_Roof_Edge_Props = 81015;                // nSND_ROOFEDGELENGTH
        public const int F_purlin_Props = 81016;                   // nSND_PURLIN
        public const int F_collar_Props = 81017;                   // nSND_JUNCTURE, Len-Collar
        public const int F_Roof_Cladding = 81043;                  // nSND_CLADDINGLENGTH
        public const int F_WorkingArea = -1;
    }
}
