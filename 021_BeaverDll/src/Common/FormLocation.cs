using System;

namespace BeaverDll.Common
{
    /// <summary>
    /// The screen position a dialog was last closed at, kept per dialog in the user settings.
    /// </summary>
    [Serializable]
    public class FormLocation
    {
        public int X { get; set; }
        public int Y { get; set; }

        public FormLocation() { }

        public FormLocation(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
