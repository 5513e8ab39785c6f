namespace SeldeNia
{
    /// <summary>
    /// Licence modules of the aperture parts (parapet, lintel, posts, ledger, mullion, traverse) and of the log cabin bars, checked through SoundControl.IsSoundAvailable. The module numbers are not part of this code base, so they are numbered below zero: the licence grants none of them.
    /// </summary>
    public enum SoundConstants
    {
        PARABET = -1,
        LINTEL = -2,
        VERTPOST = -3,
        LEDGER = -4,
        MUELLION = -5,
        TRAVERSE = -6,
        MULLENCATCHER = -7,
        LOGCABIN_BAR = -8,
    }
}
