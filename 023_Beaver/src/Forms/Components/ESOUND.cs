namespace Beaver.Forms.Components
{
    /// <summary>
    /// Licence features that the dialogs check through SoundControl.IsSoundAvailable. The feature
    /// numbers are not part of this code base, so they are numbered below zero: the licence grants
    /// none of them.
    /// </summary>
    public static class ESOUND
    {
        public const int WALL_PERI_SPLINT = -1;
        public const int WALL_MONO = -2;
        public const int WALL_BI = -3;
    }
}
