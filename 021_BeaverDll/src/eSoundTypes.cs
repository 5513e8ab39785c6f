namespace BeaverDll
{
    /// <summary>
    /// Licence features of the component search, checked through SoundControl.IsSoundAvailable.
    /// The feature numbers are not part of this code base, so they are numbered below zero: the
    /// licence grants none of them.
    /// </summary>
    public enum eSoundTypes
    {
        elementExist = -1,
        elementFound = -2,
    }
}
