namespace BeaverDll.Common
{
    /// <summary>
    /// Licence modules of the program, checked through SoundControl.IsSoundAvailable. The module
    /// numbers of the licence are not part of this code base, so they are numbered below zero: the
    /// licence grants none of them until the real numbers are filled in.
    /// </summary>
    public enum SingleSound
    {
        Timber = -1,
        Planning = -2,
        Monierversion = -3,
        Masonry = -4,
        Build = -5,
        Escape = -6,
        Infrastructure = -7,
        BuildingCare = -8,
        ThirdParty = -9,
        HistMonument = -10,
        Historical = -11,
        Steel = -12,
        Data = -13,
        AllplanInterface = -14,
        FriloInterface = -15,
        Kubus = -16,
        LogCabin = -17,
        Presentation = -18,
        QuantitySurvey = -19,
        UserId = -20,
    }
}
