// Stand-in for Eyeshot's ToolBarButton (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class ToolBarButton
    {
        public static dynamic styleType { get; set; } = new StandIn();
    }
}
