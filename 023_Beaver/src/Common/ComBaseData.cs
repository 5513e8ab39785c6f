namespace Beaver
{
    /// <summary>
    /// Licence modules of the measure buttons, checked through SoundControl.IsSoundAvailable. The
    /// module numbers of the licence are not part of this code base, so they are numbered below
    /// zero: the licence grants none of them until the real numbers are filled in.
    /// </summary>
    public class ComBaseData
    {
        public enum eConstructionTypes
        {
            eType_testparaPP = -301,
        }
    }
}
