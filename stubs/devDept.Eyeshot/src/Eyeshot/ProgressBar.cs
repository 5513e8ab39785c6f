// Stand-in for Eyeshot's ProgressBar (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class ProgressBar
    {
        public static dynamic styleType { get; set; } = new StandIn();
        public ProgressBar(params object[] args) { }
    }
}
