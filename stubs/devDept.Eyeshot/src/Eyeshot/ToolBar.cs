// Stand-in for Eyeshot's ToolBar (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class ToolBar
    {
        public ToolBar(params object[] args) { }
        public static dynamic positionType { get; set; } = new StandIn();
    }
}
