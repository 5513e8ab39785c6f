// Stand-in for Eyeshot's Block (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class Block
    {
        public dynamic Entities { get; set; } = new StandIn();
    }
}
