// Stand-in for WW.Cad's DxfMeshFace: a face of a polyface mesh (a face record VERTEX in the file),
// given by its corners. A corner's edge is drawn when EdgeVisible is set.
using System.Collections.Generic;
using WW.Cad.IO;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public class DxfMeshFace : DxfEntity
    {
        public class Corner
        {
            public DxfVertex3D Vertex { get; set; }
            public bool EdgeVisible { get; set; }

            public Corner(DxfVertex3D vertex, bool edgeVisible)
            {
                Vertex = vertex;
                EdgeVisible = edgeVisible;
            }
        }

        public List<Corner> Corners { get; private set; }

        public DxfMeshFace()
        {
            Corners = new List<Corner>();
        }

        public DxfMeshFace(Corner[] corners)
        {
            Corners = new List<Corner>(corners);
        }

        /// <summary>
        /// On its own a face is written as a 3DFACE; inside a polyface mesh DxfPolyfaceMesh writes it.
        /// </summary>
        internal override string EntityType { get { return "3DFACE"; } }

        internal override void WriteGroups(DxfWriter w)
        {
            w.Subclass("AcDbFace");
            for (int i = 0; i < 4 && Corners.Count > 0; i++)
                w.Point(10 + i, Corners[System.Math.Min(i, Corners.Count - 1)].Vertex.Position);
        }

        internal override void CollectPoints(List<Point3D> points)
        {
            foreach (Corner corner in Corners)
                points.Add(corner.Vertex.Position);
        }
    }
}
