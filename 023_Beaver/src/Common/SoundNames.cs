namespace Beaver
{
    /// <summary>
    /// Licence modules of the copy and move buttons, checked through SoundControl.IsSoundAvailable.
    /// The module numbers of the licence are not part of this code base, so they are numbered below
    /// zero: the licence grants none of them until the real numbers are filled in.
    /// </summary>
    public static class SoundNames
    {
        public const int statVert_Stud = -201;
        public const int statVert_Sill = -202;
        public const int SketchModus = -203;
        public const int window_free2D = -204;
        public const int window_free2DModifier = -205;
        public const int window_free2D_GPL = -206;
        public const int wall4Sounds_Plane = -207;
        public const int CreateMembersNormal = -208;
    }
}
