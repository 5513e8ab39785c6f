// Stand-in for Eyeshot's WorkUnitEventArgs (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class WorkUnitEventArgs : EventArgs
    {
        public dynamic WorkUnit { get; set; } = new StandIn();
    }
}
