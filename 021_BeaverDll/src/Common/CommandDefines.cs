namespace BeaverDll.Common
{
    /// <summary>
    /// Licence features of single commands, checked through SoundControl.IsSoundAvailable. The
    /// feature numbers of the licence are not part of this code base, so they are numbered below
    /// zero: the licence grants none of them until the real numbers are filled in.
    /// </summary>
    public static class CommandDefines
    {
        /// <summary>
        /// General commands of the favourites and sight property bars.
        /// </summary>
        public enum Gen
        {
            TOFRONT = -1,
            TOBACK = -2,
            SHOWLAYER = -3,
            HIDELAYER = -4,
            FLIPLAYER = -5,
            SETLAYER = -6,
            MOVEBUILDING = -7,
            FORMATPAINTER = -8,
            SCALEFORMATPAINTER = -9,
        }
    }
}
