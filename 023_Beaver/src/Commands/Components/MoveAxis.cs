namespace Beaver.Commands.Components
{
    /// <summary>
    /// Achse, um die die Quellebene beim Verschieben gedreht wird; none setzt sie zurück,
    /// current richtet sie am Griffpunkt aus.
    /// </summary>
    public enum MoveAxis
    {
        none,
        current,
        x,
        y,
        z
    }
}
