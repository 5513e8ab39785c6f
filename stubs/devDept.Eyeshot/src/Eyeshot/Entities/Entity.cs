// Stand-in for Eyeshot's Entity (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using System.Drawing;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Entities
{
    public abstract class Entity
    {
        public Color Color { get; set; }
        public string MaterialName { get; set; }
        public bool Visible { get; set; } = true;
        public object EntityData { get; set; }
        public string LayerName { get; set; }
        public dynamic Clone(params object[] args) { return new StandIn(); }
        public dynamic Dispose(params object[] args) { return new StandIn(); }
    }
}
