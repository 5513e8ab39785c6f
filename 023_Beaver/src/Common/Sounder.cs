namespace Beaver
{
    /// <summary>
    /// Licence modules of the roof buttons, checked through SoundControl.IsSoundAvailable. The
    /// module numbers of the licence are not part of this code base, so they are numbered below
    /// zero: the licence grants none of them until the real numbers are filled in.
    /// </summary>
    public class Sounder
    {
        public enum eSnd
        {
            TTTCreate3DRafter = -101,
            TTTCreate3DAbsRafter = -102,
            TTTCreateEXandVerge = -103,
            TTTCreateRoofEx = -104,
        }
    }
}
