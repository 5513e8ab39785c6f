using System;
using MCppLink;
using MCppRoof;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Common.Roof
{
	/// <summary>
	/// roof surface of the project: a RoofSurfaceW with its plane matrix; the roof edges are the
	/// machine numbers 80299..80313, stored at the points as type (machine - 80300)
	/// </summary>
	public class RoofSurface : RoofSurfaceW
	{
		/// <summary>
		/// length of the reference line (parameter "LX")
		/// </summary>
		public double mRefLineLen;

		public RoofSurface(int typ, Matrix43 matrix)
			: base(typ, -1, matrix.ConvertW())
		{
		}

		public RoofSurface(int typ, Matrix43 matrix, PolygonW poly)
			: this(typ, matrix)
		{
			SetPolygon(poly);
		}

		public int TYP
		{
			get { return SurfaceType; }
		}

		/// <summary>
		/// inverse of the plane matrix: from 3D into the plane of the surface
		/// </summary>
		public Matrix43 mMatrixInv
		{
			get { return Matrix43.Invert(new Matrix43(matrix43W)); }
		}

		public void SetMatrix(Matrix43W matrix)
		{
			Matrix43 m = new Matrix43(matrix);
			matrix43W.Set(m.M11, m.M12, m.M13, m.M21, m.M22, m.M23, m.M31, m.M32, m.M33, m.M41, m.M42, m.M43);
		}

		/// <summary>
		/// replaces the points of the surface by the points of poly
		/// </summary>
		public void SetPolygon(PolygonW poly)
		{
			if (mPoints != null)
				mPoints.Clear();
			if (poly == null)
				return;
			for (int i = 0; i < poly.Count; i++)
				Add(new RoofEdgePointW(this, poly.Item(i)));
		}

		private bool mIs3D;

		/// <summary>
		/// transforms the points of the surface with its plane matrix into 3D; a surface already in
		/// 3D stays as it is
		/// </summary>
		public void TransTo3D()
		{
			if (mIs3D)
				return;
			Trans(matrix43W);
			mIs3D = true;
		}

		public new RoofSurface Clone()
		{
			RoofSurface ret = new RoofSurface(SurfaceType, new Matrix43(matrix43W), this);
			ret.TreeID = TreeID;
			ret.mRefLineLen = mRefLineLen;
			ret.mIs3D = mIs3D;
			if (Holes != null)
			{
				for (int i = 0; i < Holes.Count(); i++)
					ret.Holes.Add(Holes.Item(i));
			}
			return ret;
		}

		public static int GetRoofEdgeMachine(int typ)
		{
			return typ + 80300;
		}

		public static int GetRoofEdgeIndex(int machine)
		{
			return machine - 80300;
		}

		public static intCollection RoofEdgesTypes()
		{
			intCollection ret = new intCollection();
			for (int i = 80299; i <= 80313; i++)
				ret.Add(i);
			return ret;
		}

		/// <summary>
		/// name of the roof edge with the machine number machine
		/// </summary>
		public static string GetRoofEdgesName(int machine)
		{
			switch ((BeaverDll.Enums.RoofEdgeTypes)machine)
			{
				case BeaverDll.Enums.RoofEdgeTypes.ORTGANG: return SRoof.Roof_Ortgang;
				case BeaverDll.Enums.RoofEdgeTypes.TRAUFE: return SRoof.Roof_Traufe;
				case BeaverDll.Enums.RoofEdgeTypes.PULTDACH: return SRoof.Roof_PultdachFirst;
				case BeaverDll.Enums.RoofEdgeTypes.FIRST: return SRoof.Roof_First;
				case BeaverDll.Enums.RoofEdgeTypes.DACHBRUCH: return SRoof.Roof_Dachbruch;
				case BeaverDll.Enums.RoofEdgeTypes.GRAT: return SRoof.Roof_Grat;
				case BeaverDll.Enums.RoofEdgeTypes.VERFALLGRAT: return SRoof.Roof_VerfallGrat;
				case BeaverDll.Enums.RoofEdgeTypes.KEHLE: return SRoof.Roof_Kehle;
				case BeaverDll.Enums.RoofEdgeTypes.KEHLBOHLE: return SRoof.Roof_Kehlbohle;
				case BeaverDll.Enums.RoofEdgeTypes.AUFSCHIEBUNG: return SRoof.Roof_Aufschiebung;
				case BeaverDll.Enums.RoofEdgeTypes.OEFFNUNGSKANTE: return SRoof.Roof_Oeffnungskante;
				case BeaverDll.Enums.RoofEdgeTypes.WANDANSCHLUSS: return SRoof.Roof_Wandanschluss;
				default: return SRoof.Roof_KanteNIL;
			}
		}

		/// <summary>
		/// edgeTyp comes as point type and goes back as machine number; returns the edge's name
		/// </summary>
		public static string GetRoofEdgeNameAndType(ref int edgeTyp)
		{
			edgeTyp = GetRoofEdgeMachine(edgeTyp);
			return GetRoofEdgesName(edgeTyp);
		}

		/// <summary>
		/// rafter axes of the field param: at the field distances (X on the reference line) across the
		/// surface in the direction mAngleZ, clipped to the surface and its holes, in 3D
		/// </summary>
		public EqRayCollection ComputeRafterAxis(FieldSeperateParam param, bool isCurvedSurface)
		{
			doubleCollection dists = param.GetAxisDists();
			if (dists == null)
				return new EqRayCollection();
			double ymin = Get_Ymin();
			double ymax = Get_Ymax();
			double tan = Math.Tan(param.mAngleZ);
			EqRayArrayW lines = new EqRayArrayW();
			foreach (doubleObj x in dists)
				lines.Add(new EqRayW(x.mVal + ymin * tan, ymin, (ymax - ymin) * tan, ymax - ymin));
			return ClipAxes(lines);
		}

		/// <summary>
		/// lines in the plane of the surface clipped to the surface and its holes, in 3D
		/// </summary>
		public EqRayCollection ClipAxes(EqRayArrayW lines)
		{
			EqRayCollection ret = new EqRayCollection();
			PolygonArrayW holes = new PolygonArrayW();
			for (int i = 0; i < Holes.Count(); i++)
				holes.Add((PolygonW)Holes.Item(i));
			lines = ClippLines(lines, this, holes, 1);
			for (int i = 0; i < lines.Count; i++)
			{
				EqRay axis = new EqRay(lines.Item(i));
				axis.Trans(new Matrix43(matrix43W));
				ret.Add(axis);
			}
			return ret;
		}

		public EqRayCollection GetCurvedSurfaceRafterAxises(EqRayArrayW edgeIntersections, EqRayArrayW refAxises, bool bOnlyInside)
		{
			return new EqRayCollection();
		}
	}
}
