namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Licence features that the dialogs check through SoundControl.IsSoundAvailable. The feature
    /// numbers are not part of this code base, so they are numbered below zero: the licence grants
    /// none of them.
    /// </summary>
    public static class Sound
    {
        public const int SND_WALL = -1;
        public const int SND_APERTURE = -2;
        public const int SND_IMMISSION = -3;
    }
}
