// Stand-in for Eyeshot's Text (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using System.Drawing;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Entities
{
    public class Text : Entity
    {
        public Text(params object[] args) { }
        public dynamic Color { get; set; } = new StandIn();
        public dynamic Alignment { get; set; } = new StandIn();
        public static dynamic alignmentType { get; set; } = new StandIn();
        public dynamic EntityData { get; set; } = new StandIn();
        public dynamic LayerName { get; set; } = new StandIn();
    }
}
