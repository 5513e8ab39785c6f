namespace TimberConnectionSystem
{
    /// <summary>
    /// All options of the dialog a connector is built with: the reference face (left, right, top,
    /// bottom), the member ends (start, end), the rotation and the faces for angles.
    /// </summary>
    public class DockingInfo
    {
        public bool left;
        public bool right;
        public bool top;
        public bool bottom;
        public bool start;
        public bool end;
        public SpinInfo spinInfo;
        public SideInfo sideInfo;

        public DockingInfo(bool left, bool right, bool top, bool bottom, bool start, bool end, SpinInfo spinInfo, SideInfo sideInfo)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
            this.start = start;
            this.end = end;
            this.spinInfo = spinInfo;
            this.sideInfo = sideInfo;
        }
    }
}
