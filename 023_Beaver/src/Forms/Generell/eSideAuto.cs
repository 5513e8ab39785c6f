namespace Beaver.Forms.Generell
{
    /// <summary>
    /// Side of a component that the machine labels go on, as stored in
    /// MachineSelectDlg.mLabelSide.
    /// </summary>
    public static class eSideAuto
    {
        public const byte automatisch = 0;
        public const byte minimum = 1;
        public const byte maximum = 2;
    }
}
