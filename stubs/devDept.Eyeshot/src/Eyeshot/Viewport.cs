// Stand-in for Eyeshot's Viewport (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class Viewport
    {
        public Viewport(params object[] args) { }
        public class SavedViewsManager
        {
            public SavedViewsManager(params object[] args) { }
        }
    }
}
