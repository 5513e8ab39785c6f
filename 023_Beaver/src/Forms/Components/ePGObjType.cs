namespace Beaver.Forms.Components
{
    /// <summary>
    /// Licence features of the profile sheets, checked through SoundControl.IsSoundAvailable. The
    /// feature numbers are not part of this code base, so they are numbered below zero: the licence
    /// grants none of them.
    /// </summary>
    public enum ePGObjType
    {
        pgBSPQuadrat = -1,
        pgBSPRechteck = -2,
        pgROH = -3,
        pgCONTUR = -4,
    }
}
