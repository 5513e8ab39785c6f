// Stand-in for Eyeshot's RotateToolBarButton (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class RotateToolBarButton : ToolBarButton
    {
        public RotateToolBarButton(params object[] args) { }
    }
}
