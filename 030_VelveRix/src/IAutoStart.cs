namespace VelveRix
{
    public interface IAutoStart
    {
        /// <summary>
        /// Signalisiert Notwendigkeit für neuen Gebäudeansicht
        /// </summary>
        bool NeedNewProject { get; }
        /// <summary>
        /// Prüft Vorbedingungen zum Automatische  Strar
        /// </summary>
        bool CanStartAutoStart();
        /// <summary>
        /// Called after CanStartAutoStart has returned true; the return value reports whether the
        /// auto start succeeded.
        /// </summary>
        bool AutoStartFunction();
    }
}
