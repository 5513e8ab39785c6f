/*
 * A straight segment whose end points are stored as VecXYZ; the VecXY constructor sets Z to 0.
 * Drawing, the bounding box and the region tests use only X and Y. Pick works in the XY plane, and
 * PickEdge works against a 3D view ray. Each copy or transform builds a new Obj2DLine from the
 * mapped points and then calls CopyBaseData. Clip and CreateLineList return Line2D objects
 * instead.
 */
using System;
using BeaverDll.Common;
using BeaverDll.View3D;

namespace BeaverDll.View2D
{
	[Serializable]
	public class	Obj2DLine : Obj2D
	{
		public  VecXYZ 	mP1;
		public  VecXYZ 	mP2;

		public  Obj2DLine(VecXY p1, VecXY p2)
		{
			mP1	= new VecXYZ(p1.X, p1.Y, 0.0);
			mP2 = new VecXYZ(p2.X, p2.Y, 0.0);
			mEdgeColor = System.Drawing.Color.Black;
			mFillColor = System.Drawing.Color.Red;
		}

		public Obj2DLine(VecXYZ p1, VecXYZ p2)
		{
			mP1	= new VecXYZ(p1);
			mP2	= new VecXYZ(p2);
			mEdgeColor = System.Drawing.Color.Black;
			mFillColor = System.Drawing.Color.Red;
		}

		public Obj2DLine(VecXYZ p1, VecXYZ p2, System.Drawing.Color LineColor, bool DrawDashed)
		{
			mP1	= new VecXYZ(p1);
			mP2	= new VecXYZ(p2);
			mEdgeColor = LineColor;
		}

		public Obj2DLine(EqRay ray)
		{
			mP1	= ray.NewP1;
			mP2	= ray.NewP2;
			mEdgeColor = System.Drawing.Color.Black;
		}

		public VecXY NewP1xy { get { return new VecXY(mP1.X, mP1.Y); } }
		public VecXY NewP2xy { get { return new VecXY(mP2.X, mP2.Y); } }

		public Obj2DLine(EqRay ray, System.Drawing.Color LineColor, bool DrawDashed)
		{
			mP1	= ray.NewP1;
			mP2	= ray.NewP2;
			mEdgeColor = LineColor;
		}

		/// <summary>
		/// The ray origin is flattened to Z = 0, and its distance to the foot point on the line
		/// through mP1 along mP2 − mP1 is measured. A hit needs a distance below the incoming
		/// dDistance, which is then lowered to it. On a miss, dDistance becomes 9.0e16.
		/// </summary>
		public override bool Pick(VecXYZ rayOrig, VecXYZ rayDir, ref double dDistance, ref VecXYZ interPoint)
		{
			double d = dDistance;
			VecXYZ ro = new VecXYZ(rayOrig.X, rayOrig.Y, 0.0);
			interPoint = VecXYZ.SounderPoint(ro, new VecXYZ(mP1.X, mP1.Y, 0.0),
				new VecXYZ(mP2.X - mP1.X, mP2.Y - mP1.Y, 0.0));
			double dist = (interPoint - ro).Length();

			if (d > dist)
			{
				dDistance = dist;
				return true;
			}
			else
			{
				dDistance = 9.0e16;
				return false;
			}
		}

		public override ePickResults PickEdge(EqRay viewRay, Double dMaxDis, ref EqRay Edge, ref VecXYZ sounderPoint, ref EqPlane IP, ref Double dDis)
		{
			try
			{
				Double sounderLen = 0;
				VecXYZ sPoint = null;

				bool resu = D3DSolidModel.ViewRayDistanceToLine(viewRay, mP1, mP2, dMaxDis, ref sounderLen, ref sPoint);

				if (resu)
				{
					Edge = new EqRay(true, mP1, mP2, this);
					sounderPoint = new VecXYZ(sPoint);
					// The normal is perpendicular to both the view direction and the line, so the
					// plane through the foot point contains both directions.
					VecXYZ normal = VecXYZ.Cross(viewRay.Dir, VecXYZ.Normalize(mP2 - mP1));
					IP = new EqPlane(sPoint, normal);
					dDis = sounderLen;

					return (ePickResults.edge);

				}

				return ePickResults.nothing;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return ePickResults.nothing;
			}

		}

		public override void CopyBaseData(Obj2D baseObj)
		{
			base.CopyBaseData(baseObj);
		}

		public override Obj2D Clone()
		{
			Obj2DLine l = new Obj2DLine(mP1, mP2);
			l.CopyBaseData(this);
			return l;
		}

		/// <summary>
		/// Objects with filter number 70001 report no box. Otherwise the box is built from the
		/// component-wise minimum and maximum of the two points.
		/// </summary>
		public override RectangleXY GetBox()
		{
			if (mFilterNumber == 70001)
				return null;
			return new RectangleXY(Math.Min(mP1.X, mP2.X), Math.Min(mP1.Y, mP2.Y),
				Math.Max(mP1.X, mP2.X), Math.Max(mP1.Y, mP2.Y));
		}

		public override void Draw(Device2D dev)
		{
			dev.DrawLine(mP1.X, mP1.Y, mP2.X, mP2.Y);
		}

		public override eObj2DTypes typ { get { return eObj2DTypes.line; } }

		public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
		{
			VecXYZ v2 = matrix.MultPoint(mP1);
			VecXYZ v3 = matrix.MultPoint(mP2);
			Obj2DLine l = new Obj2DLine(v2, v3);
			l.CopyBaseData(this);
			if (partial != null)
				l.partialGraphics = partial;
			return l;

		}

		/// <summary>
		/// Uses the VecXY constructor, so the shifted copy has Z = 0 at both ends.
		/// </summary>
		public override Obj2D GetTransformedClone(VecXY u)
		{
			Obj2DLine l = new Obj2DLine(new VecXY(mP1.X + u.X, mP1.Y + u.Y), new VecXY(mP2.X + u.X, mP2.Y + u.Y));
			l.CopyBaseData(this);
			return l;
		}

		public override Obj2D GetTransformedClone(Matrix32 M)
		{
			Obj2DLine l = new Obj2DLine(M.GetTransformedVec(mP1), M.GetTransformedVec(mP2));
			l.CopyBaseData(this);
			return l;
		}


		/// <summary>
		/// Intersection_Rect_Line writes the clipped end points into pts. When it returns true, the
		/// result holds one Line2D with this DrawFormat and no partial graphics; otherwise the list
		/// is empty.
		/// </summary>
		public override Obj2DList Clip(VecXY a, VecXY b)
		{
			Obj2DList lst = new Obj2DList();
			try
			{
				VecXY[] pts = new VecXY[2];
				if (VecXY.Intersection_Rect_Line(a, b, mP1, mP2, pts))
				{
					lst.Add(new Line2D(null, DrawFormat, pts[0], pts[1]));
				}
			}
			catch (Exception e) { Globals.AddError(e); }
			return lst;
		}

		/// <summary>
		/// True if either end point lies strictly inside the rectangle, or if the segment crosses
		/// one of its two diagonals.
		/// </summary>
		public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
		{
			if ((mP1.X > x1) && (mP1.X < x2) && (mP1.Y > y1) && (mP1.Y < y2))
				return true;

			if ((mP2.X > x1) && (mP2.X < x2) && (mP2.Y > y1) && (mP2.Y < y2))
				return true;

			if (VecXY.IsLineIntersection(mP1, mP2, new VecXY(x1, y1), new VecXY(x2, y2)))
				return true;

			if (VecXY.IsLineIntersection(mP1, mP2, new VecXY(x2, y1), new VecXY(x1, y2)))
				return true;

			return false;
		}

		public override LayerObjects CreateLineList(Matrix43 M, D2DPartialGraphics G)
		{
			LayerObjects lst = new LayerObjects();
			lst.Add(new Line2D(G, DrawFormat, M.MultPoint2(mP1), M.MultPoint2(mP2)));
			return lst;
		}

		/// <summary>
		/// Uses only mP1's Z, raised by 0.0001; mP2's Z is not considered.
		/// </summary>
		public override double maxZ { get { return mP1.Z + 0.0001; } }

	}
}
