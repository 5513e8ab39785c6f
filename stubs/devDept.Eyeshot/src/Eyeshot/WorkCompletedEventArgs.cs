// Stand-in for Eyeshot's WorkCompletedEventArgs (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class WorkCompletedEventArgs : WorkUnitEventArgs
    {
        public object WorkUnit { get; set; }
    }
}
