namespace Beaver.Commands.Generell
{
    /// <summary>
    /// Die Schritte des Polygon-Assistenten; sie zählen ab 1 wie die Texte der Statuszeile.
    /// </summary>
    public static class CmdSteps
    {
        public const int Step1 = 1;
        public const int Step2 = 2;
        public const int Step3 = 3;
    }
}
