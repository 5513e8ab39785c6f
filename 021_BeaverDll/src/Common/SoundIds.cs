namespace BeaverDll.Common
{
    /// <summary>
    /// Licence features of the Liberta menus, checked through SoundControl.IsSoundAvailable. The
    /// feature numbers of the licence are not part of this code base, so they are numbered below
    /// zero: the licence grants none of them until the real numbers are filled in.
    /// </summary>
    public enum SoundIds
    {
        ID_SECURITY = -1,
        ID_MASS_ESTIMATION = -2,
        ID_3D_DEMO = -3,
        ID_ROOFPDF_SECURITY = -4,
        ID_ROOFTILE_NUMBER = -5,
        ID_ROOFTILE_SECURITY = -6,
        ID_BEAMS_SECURITY = -7,
        ID_KONTAKTHOLZ = -8,
        ID_PLATTE = -9,
    }
}
