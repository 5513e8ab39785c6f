namespace SeldeNia
{
    /// <summary>
    /// Licence modules of the wall commands, checked through SoundControl.IsSoundAvailable. The module numbers are not part of this code base, so they are numbered below zero: the licence grants none of them.
    /// </summary>
    public enum soundplayerHRBCmds
    {
        ieDoCreateWall = -1,
        ieDoCreateWallMiddle = -2,
        ieDoCreateWallOuter = -3,
        ieCmdEditFromWall = -4,
    }
}
