namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// Namen der Texte, Parameter und Attribute der Pfetten und Sparren; der Name eines
    /// Members ist der Schluessel (ToString).
    /// </summary>
    public enum eREF
    {
        purlin,
        infPurlin,
        InfPurlinOverwrite,
        SetAsInfPurlin,
        InsertAtInfPurlin,
        Sparren,
        HZ,
        WY,
        PurlinCreate,
        IsMansard,
        Art,
        UpWood,
        UpWoodIndex,
        Width,
        Height,
        BasicSize,
        PositionHeight,
        Angle,
        AlongCut,
        KerfBorder,
        Fix,
        KerfForSR,
    }
}
