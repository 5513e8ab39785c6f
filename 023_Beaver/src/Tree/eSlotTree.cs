namespace Beaver.Tree
{
    /// <summary>
    /// Knotentypen der Steckplätze im Projektbaum. Die Nummern stehen nicht im Quelltext; sie sind
    /// unter null gezählt (unter denen von eTreeType, da beide einen Bereich begrenzen), damit
    /// kein Knoten eines echten Projekts zufällig passt.
    /// </summary>
    public enum eSlotTree
    {
        eInvisible = -6,
    }
}
