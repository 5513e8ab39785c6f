namespace VelveRix
{
    /// <summary>
    /// Gegeben wird tatsächlich nur Längen und Volumenangaben für bestimmte Elementtypen
    /// Kanthölzer: Volumen in m3
    /// </summary>
    public interface IQuantitySurvey
    {
        /// <summary>
        /// Per the summary above, squared timbers are given as volume in m3.
        /// </summary>
        double GetWoodenCarpenter(eQuantityCarpenter eCarp);
        /// <summary>
        /// Total length of the roof edges of the given type.
        /// </summary>
        double GetRoofEdgesLenght(eRoofEdges eEdges);
        /// <summary>
        /// Roof area of the given surface type.
        /// </summary>
        double GetRoofSurface(eRoofSurface eSurface);
        /// <summary>
        /// Total length for a part type.
        /// </summary>
        double GetPartLength(eQuantityPartTypes ePart);
    }
}
