namespace Beaver.WallSectionDrawing2D
{
    /// <summary>
    /// Maßeinträge der Deckenansicht. Die Nummer steht nicht im Quelltext; sie ist unter null
    /// gezählt, damit sie keiner Lage der Maßeinstellungen zufällig entspricht.
    /// </summary>
    public enum eCeilingMeasures
    {
        ThicknessMeasure = -1,
    }
}
