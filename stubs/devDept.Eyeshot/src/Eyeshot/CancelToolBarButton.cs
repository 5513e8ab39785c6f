// Stand-in for Eyeshot's CancelToolBarButton (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class CancelToolBarButton : ToolBarButton
    {
        public CancelToolBarButton(params object[] args) { }
    }
}
