/*
 * Creates lines that are either finite or infinite. For an infinite line, CreateObj2D sets the
 * invisible flag on the new object's partial graphics. ComputeInfiniteLinePoints stretches the
 * line through mP1 and mP2 to a box five view sizes beyond the view. It stores one end in mP2 and
 * returns the other.
 */
#region Using directives
using BeaverDll.Common;
using Beaver.Undo;
using BeaverDll.View2D;


#endregion

namespace Beaver.Commands
{
	public class CmdCreateLine2D : CmdCreateObj2D
	{
		protected bool mbFinite;
		/////////////////////////////////////////////////////////////////////////
		public CmdCreateLine2D(MDIParent parent, bool bFinite) : base(parent)
		{
			mbFinite = bFinite;
		}

		/////////////////////////////////////////////////////////////////////////
		protected override Object2D CreateObj2D()
		{
			Object2D theObj = base.CreateObj2D();
			if (theObj != null)
			{
				// The invisible flag is true exactly when the line is infinite.
				if (theObj.partialGraphics != null) theObj.partialGraphics.isINVisible = !mbFinite;
			}
			return theObj;
		}

		/////////////////////////////////////////////////////////////////////////
		protected VecXY ComputeInfiniteLinePoints()
		{
			RectangleXY ViewBox = mChildView.graphics2D.mViewBox;
			// The box reaches five widths and heights past the view; a view from 0 to 10 gives a
			// box from -50 to 60.
			VecXY DlgP1 = new VecXY(ViewBox.mPointMin.X - ViewBox.Width * 5, ViewBox.mPointMin.Y - ViewBox.Height * 5);
			VecXY DlgP2 = new VecXY(ViewBox.mPointMax.X + ViewBox.Width * 5, DlgP1.Y);
			VecXY DlgP3 = new VecXY(DlgP2.X, ViewBox.mPointMax.Y + ViewBox.Height * 5);
			VecXY DlgP4 = new VecXY(DlgP1.X, DlgP3.Y);
			VecXY PtA = VecXY.Intersection_Line_Line(mP1, mP2, DlgP1, DlgP2);
			// When no intersection with the bottom edge is returned, the line is treated as
			// horizontal and runs from the left edge to the right edge at mP1.Y; mP2 is changed in
			// place.
			if (PtA == null)
			{
				mP2.X = DlgP2.X;
				return new VecXY(DlgP1.X, mP1.Y);
			}
			VecXY PtB = VecXY.Intersection_Line_Line(mP1, mP2, DlgP1, DlgP4);
			// When no intersection with the left edge is returned, the line is treated as vertical
			// and runs from the bottom edge to the top edge at mP1.X.
			if (PtB == null)
			{
				mP2.Y = DlgP4.Y;
				return new VecXY(mP1.X, DlgP1.Y);
			}
			VecXY PtC = VecXY.Intersection_Line_Line(mP1, mP2, DlgP4, DlgP3);
			VecXY PtD = VecXY.Intersection_Line_Line(mP1, mP2, DlgP2, DlgP3);
			// A left-edge hit below the right-edge hit means a rising line. Each end is chosen as
			// whichever of its two edge hits lies inward along X.
			if (PtB.Y < PtD.Y)
			{
				if (PtC.X < PtD.X) mP2 = PtC;
				else mP2 = PtD;
				if (PtA.X > PtB.X) return PtA;
				return PtB;
			}
			if (PtC.X > PtB.X) mP2 = PtC;
			else mP2 = PtB;
			if (PtA.X < PtD.X) return PtA;
			return PtD;
		}
	}
}
