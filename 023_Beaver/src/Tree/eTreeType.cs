namespace Beaver.Tree
{
    /// <summary>
    /// Knotentypen des Projektbaums (Projektinfo, Bauabschnitt, Geschoss, Bauteil). Die Nummern
    /// stehen nicht im Quelltext; sie sind unter null gezählt, damit kein Knoten eines echten
    /// Projekts zufällig passt.
    /// </summary>
    public enum eTreeType
    {
        PROJECT_INFO = -1,
        ATBauSection = -2,
        ATBauStory = -3,
        ATBauPart = -4,
        SD_COMPONENT = -5,
    }
}
