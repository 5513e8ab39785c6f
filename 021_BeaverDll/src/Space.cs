namespace BeaverDll
{
    /// <summary>
    /// The axes about which the copy and move commands turn the source plane. X, Y and Z are 1, 2
    /// and 3, as the callers that pass the numbers use them; NONE (reset to the xy-plane) is 12,
    /// which those callers pass for Ctrl+N. SRC (the standard plane at the handle point) is only
    /// used by name and just has to differ from the others.
    /// </summary>
    public static class Space
    {
        public const int SRC = 0;
        public const int X = 1;
        public const int Y = 2;
        public const int Z = 3;
        public const int NONE = 12;
    }
}
