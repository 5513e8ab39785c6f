namespace AlnoZo.XBimIFC
{
    /// <summary>
    /// Machine numbers of the holes (Loch) cut into a slab; the export reads the range from Deck
    /// to Plaque.
    /// </summary>
    enum eObjektTypes
    {
        Deck = 30002,
        Plaque = 30003
    }
}
