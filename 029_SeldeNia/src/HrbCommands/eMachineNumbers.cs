namespace SeldeNia.HrbCommands
{
    /// <summary>
    /// Machine numbers of the partitions' control nodes and timbers, of the ceilings and of the
    /// window in a wall. The window's is 30001; the others are not part of this code base, so they are
    /// numbered below zero: no node of a real project matches them.
    /// </summary>
    public static class eMachineNumbers
    {
        public const int eFLOORINGSTART = 30001;
        public const int eDETAIL_EDITING = -1;
        public const int CONTROL_GLBSTEEL = -2;
        public const int CONTROL_TIMBER = -3;
        public const int CONTROL_SAFETY = -4;
        public const int CONTROL_CLT = -5;
        public const int CONTROL_XLAM = -6;
        public const int STUD = -7;
        public const int POINT = -8;
        public const int OFFSET = -9;
        public const int JOIST = -10;
        public const int PUFFERPLATE = -11;
        public const int CLTPARTITION = -12;
        public const int XLAM = -13;
        public const int GrafFrameCeiling = -14;
        public const int BeamCeiling = -15;
        public const int RoofingCeiling = -16;
        public const int STRAIGHTSTAIR = -17;
        public const int CONTROL_HOLZRIPPENDECKE = -18;
    }
}
