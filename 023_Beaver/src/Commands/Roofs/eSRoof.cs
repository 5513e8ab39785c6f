namespace Beaver.Commands
{
    /// <summary>
    /// Knotentypen der Dachknicke (die Dachseite 80004, wie FromRoofAss sie anlegt) und Lochgruppen. Die Nummer der
    /// Lochgruppe steht nicht in der Quelle: sie liegt unter null, damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eSRoof
    {
        RoofCrease = 80004,
        InvHoleGroup = -1001
    }
}
