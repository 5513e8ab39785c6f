// Stand-in for Eyeshot's ObjectManipulatorPartProperties (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class ObjectManipulatorPartProperties
    {
        public ObjectManipulatorPartProperties(params object[] args) { }
    }
}
