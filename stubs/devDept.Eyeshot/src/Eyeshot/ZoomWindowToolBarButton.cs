// Stand-in for Eyeshot's ZoomWindowToolBarButton (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class ZoomWindowToolBarButton : ToolBarButton
    {
        public ZoomWindowToolBarButton(params object[] args) { }
    }
}
