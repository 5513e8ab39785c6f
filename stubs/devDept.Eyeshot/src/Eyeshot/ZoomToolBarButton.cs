// Stand-in for Eyeshot's ZoomToolBarButton (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class ZoomToolBarButton : ToolBarButton
    {
        public ZoomToolBarButton(params object[] args) { }
    }
}
