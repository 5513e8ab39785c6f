// Stand-in for Eyeshot's Material (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using System.Drawing;
using devDept.Eyeshot;

namespace devDept.Graphics
{
    public class Material
    {
        public dynamic Name { get; set; } = new StandIn();
        public dynamic Ambient { get; set; } = new StandIn();
        public Material(params object[] args) { }
        public dynamic MinifyingFunction { get; set; } = new StandIn();
        public dynamic RepeatX { get; set; } = new StandIn();
        public dynamic RepeatY { get; set; } = new StandIn();
        public dynamic TextureImage { get; set; } = new StandIn();
        public dynamic Diffuse { get; set; } = new StandIn();
    }
}
