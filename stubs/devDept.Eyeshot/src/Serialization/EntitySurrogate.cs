// Stand-in for Eyeshot's EntitySurrogate (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Serialization
{
    public class EntitySurrogate
    {
    }
}
