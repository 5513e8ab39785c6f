/*
 * A line that differs from Obj2DLine only by pen style 3, set in its constructor. Its transform
 * methods construct Obj2DInvisibleLine instances, so transformed copies keep this class and its
 * pen style.
 */
using System;

namespace BeaverDll.View2D
{
	[Serializable]
	public class Obj2DInvisibleLine : Obj2DLine
	{
		public Obj2DInvisibleLine(Common.VecXYZ p1, Common.VecXYZ p2) : base(p1, p2)
		{
			mPenStyle = 3;
		}

		
		public override Obj2D TransCoordinates(Common.Matrix43 matrix, D2DPartialGraphics partial)
		{
			Common.VecXYZ v2 = matrix.MultPoint(mP1);
			Common.VecXYZ v3 = matrix.MultPoint(mP2);
			Obj2DInvisibleLine l = new Obj2DInvisibleLine(v2, v3);
			l.CopyBaseData(this);
			if (partial != null)
				l.partialGraphics = partial;
			return l;
		}


		/// <summary>
		/// Both shifted end points get Z = 0, whatever Z values the original had.
		/// </summary>
		public override Obj2D GetTransformedClone(Common.VecXY u)
		{
			Obj2DInvisibleLine l = new Obj2DInvisibleLine(new Common.VecXYZ(mP1.X + u.X, mP1.Y + u.Y, 0.0),
				new Common.VecXYZ(mP2.X + u.X, mP2.Y + u.Y, 0.0));
			l.CopyBaseData(this);
			return l;
		}
		
		public override Obj2D GetTransformedClone(Common.Matrix32 M)
		{
			Obj2DInvisibleLine l = new Obj2DInvisibleLine(M.GetTransformedVec(mP1), M.GetTransformedVec(mP2));
			l.CopyBaseData(this);
			return l;
		}


		public override eObj2DTypes typ { get { return eObj2DTypes.visible_line; } }
		public override string toolTipMask { get { return "Kante"; } }

	}
}
