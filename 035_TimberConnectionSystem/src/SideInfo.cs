namespace TimberConnectionSystem
{
    /// <summary>
    /// The member faces an angle is placed on.
    /// </summary>
    public class SideInfo
    {
        public bool left;
        public bool right;
        public bool top;
        public bool bottom;

        public SideInfo(bool left, bool right, bool top, bool bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }
    }
}
