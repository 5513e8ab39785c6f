// Stand-in for Eyeshot's BlockKeyedCollection (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using System.Collections.Generic;

namespace devDept.Eyeshot
{
    public class BlockKeyedCollection : Dictionary<string, Block>
    {
    }
}
