namespace Beaver.Commands
{
    /// <summary>
    /// Filternummern der 2D-Ansichtsobjekte. Die Nummern stehen nicht in der Quelle: sie liegen unter null,
    /// damit kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eObjFilter
    {
        View2D_SolBruecke = -1001
    }
}
