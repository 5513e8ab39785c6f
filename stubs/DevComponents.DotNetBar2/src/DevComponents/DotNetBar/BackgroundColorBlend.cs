// Stand-in for DevComponents DotNetBar's BackgroundColorBlend: one colour of a gradient and its
// position from 0 to 1.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class BackgroundColorBlend
    {
        public BackgroundColorBlend(Color color, float position)
        {
            Color = color;
            Position = position;
        }

        public Color Color { get; set; }
        public float Position { get; set; }
    }
}
