// Stand-in for Eyeshot's PanToolBarButton (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class PanToolBarButton : ToolBarButton
    {
        public PanToolBarButton(params object[] args) { }
    }
}
