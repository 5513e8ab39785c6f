namespace Beaver.Forms
{
    /// <summary>
    /// Licence features that the dialogs check through SoundControl.IsSoundAvailable. The feature
    /// numbers are not part of this code base, so they are numbered below zero: the licence grants
    /// none of them.
    /// </summary>
    public static class SOUND
    {
        public const int st_storey_generic = -1;
        public const int st_roof_generic = -2;
    }
}
