// Stand-in for Eyeshot's ZoomFitToolBarButton (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class ZoomFitToolBarButton : ToolBarButton
    {
        public ZoomFitToolBarButton(params object[] args) { }
    }
}
