// Stand-in for Eyeshot's Camera (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class Camera
    {
        public Camera(params object[] args) { }
        public static dynamic perspectiveFitType { get; set; } = new StandIn();
        public static dynamic navigationType { get; set; } = new StandIn();
    }
}
