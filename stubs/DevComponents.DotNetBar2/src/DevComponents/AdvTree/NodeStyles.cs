// Stand-in for DevComponents AdvTree's NodeStyles: predefined node styles, each an ElementStyle.
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public static class NodeStyles
    {
        public static ElementStyle Cyan
        {
            get { return new ElementStyle { Name = "Cyan", TextColor = System.Drawing.Color.DarkCyan }; }
        }

        public static ElementStyle BlueMist
        {
            get { return new ElementStyle { Name = "BlueMist", TextColor = System.Drawing.Color.MidnightBlue }; }
        }
    }
}
