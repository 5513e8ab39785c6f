// Stand-in for Eyeshot's MagnifyingGlassToolBarButton (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class MagnifyingGlassToolBarButton : ToolBarButton
    {
        public MagnifyingGlassToolBarButton(params object[] args) { }
    }
}
