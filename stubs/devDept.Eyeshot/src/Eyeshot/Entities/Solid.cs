// Stand-in for Eyeshot's Solid (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Entities
{
    public class Solid : Entity
    {
        public dynamic ConvertToMesh(params object[] args) { return new StandIn(); }
        public dynamic BoxMin { get; set; } = new StandIn();
        public dynamic BoxSize { get; set; } = new StandIn();
        public dynamic Vertices { get; set; } = new StandIn();
        public dynamic Clone(params object[] args) { return new StandIn(); }
        public dynamic TransformBy(params object[] args) { return new StandIn(); }
        public class EdgeData
        {
            public EdgeData(params object[] args) { }
            public dynamic NextFace { get; set; }
            public dynamic PreviousFace { get; set; }
            public dynamic NextEdge { get; set; }
            public dynamic PreviousEdge { get; set; }
        }
        /// <summary>
        /// Boolean operations are the renderer's: here they give no result.
        /// </summary>
        public static T[] Difference<T>(params object[] args) { return new T[0]; }
        public static T[] Union<T>(params object[] args) { return new T[0]; }
    }
}
