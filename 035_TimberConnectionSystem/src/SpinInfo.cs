namespace TimberConnectionSystem
{
    /// <summary>
    /// The rotation of a connector around the member axis, as chosen in the dialog (0, 90, 180 or
    /// 270 degrees).
    /// </summary>
    public class SpinInfo
    {
        public bool s0;
        public bool s90;
        public bool s180;
        public bool s270;

        public SpinInfo(bool s0, bool s90, bool s180, bool s270)
        {
            this.s0 = s0;
            this.s90 = s90;
            this.s180 = s180;
            this.s270 = s270;
        }
    }
}
