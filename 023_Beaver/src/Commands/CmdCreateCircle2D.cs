/*
 * Builds a 2D circle from a centre point and a second point that sets the radius. Mouse moves pick
 * the running centre in step 1 and preview a circle through the cursor in step 2. RefreshPreview1
 * redraws that preview for a typed radius, and ShowParamDlg opens the radius dialog, then finishes
 * or restarts. ComputeCircleParams solves a centre and radius from three points. All of these
 * share mStep, mP1, mP2 and mGraphic with the base command.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Beaver.Forms;
using BeaverDll.Common;
using BeaverDll.View2D; // Circle2D

#endregion

namespace Beaver.Commands
{
	public class CmdCreateCircle2D : CmdCreateObj2D
	{
		/////////////////////////////////////////////////////////////////////////
		public CmdCreateCircle2D(MDIParent parent) : base(parent)
		{
		}

		/////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Called when the mouse is moved over the container.
		/// </summary>
		protected void OnMouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				base.OnContainerMouseMove(sender, e);
				// The base handler runs first; the preview is then left untouched while dragging,
				// while the right button is held, or once the second point has been taken.
				if ((mChildView.IsBeingDragged) || mMouseButtonRigth || (mStep > 2)) return;

				mChildView.ClearRunningObjs();

				switch (mStep)
				{
					case 1:
						GetRunningPoint1();
						break;

					case 2:
						GetRunningPoint2();
						// The radius is the distance from the centre mP1 to the cursor point mP2,
						// drawn with draw format 3.
						if (mP2 != null) mChildView.graphics2D.theRunningObjs.Add(new Circle2D(null, mChildView.graphics2D.mDrawFormats.mList[3], mP1, mP1.GetDistanceTo(mP2)));
						break;
				}

				mChildView.RefreshRunnings();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		/////////////////////////////////////////////////////////////////////////
		public override void RefreshPreview1(double dis)
		{
			try
			{
				// Converts the typed value into model units; with a scale of 2, a typed 10 becomes
				// a radius of 5. Radii below 0.00005 are ignored.
				dis /= mGraphic.mMasure;
				if (dis < 0.00005) return;

				mChildView.ClearRunningObjs();
				mChildView.graphics2D.theRunningObjs.Add(new Circle2D(null, mChildView.graphics2D.mDrawFormats.mList[3], mP1,
																	  dis));
				// The distance arrow points from the centre toward the current cursor point and is
				// drawn with the typed radius as its length.
				VecXY normsin = VecXY.Normalize(mP2.X - mP1.X, mP2.Y - mP1.Y);

				AddRunningDistObj(mP1, new VecXY(mP1.X + (normsin.X * dis), mP1.Y + (normsin.Y * dis)), true);
				mChildView.RefreshRunnings();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		/////////////////////////////////////////////////////////////////////////
		protected void ShowParamDlg(VecXY P1, VecXY P2)
		{
			try
			{
				// The distance is multiplied by 100 before the 0.005 check, so points closer than
				// 0.00005 restart at step 1, the same limit CreateObj2D uses.
				double dis = P1.GetDistanceTo(P2) * 100;
				if (dis < 0.005)
				{
					SetStep1();
					return;
				}

				AddRunningDistObj(P1, P2, true);
				mChildView.RefreshRunnings();

				AuxLineParaDlg cDlgPara = new AuxLineParaDlg(this, dis * mGraphic.mMasure, mMdiParent.StrMan.FindStringByKey("Radius"), true);
				cDlgPara.ShowDialog(mMdiParent.ActiveChild);

				// FinishCommand(1) turns the last preview object into the circle and returns to
				// step 1; a cancelled dialog only restarts.
				if (cDlgPara.isOK) FinishCommand(1);
				else SetStep1();
			}
			catch (Exception exc) { Globals.AddError(exc); }
		}

		/////////////////////////////////////////////////////////////////////////
		protected VecXY ComputeCircleParams(VecXY P1, VecXY P2, VecXY P3, ref double rad)
		{
			try
			{
				double a;
				double b;
				// Equal squared distances from the centre (a,b) to each pair of points give two
				// linear equations: pp21*a + pp12*b = pp11 and pp31*a + pp13*b = pp22. Here rad
				// temporarily holds |P1|².
				double pp21 = P1.X - P2.X;
				double pp31 = P1.X - P3.X;
				double pp12 = P1.Y - P2.Y;
				double pp13 = P1.Y - P3.Y;
				rad = P1.X * P1.X + P1.Y * P1.Y;
				double pp11 = 0.5 * (rad - P2.X * P2.X - P2.Y * P2.Y);
				double pp22 = 0.5 * (rad - P3.X * P3.X - P3.Y * P3.Y);

				double det;
				// When pp12 is near zero, b is taken from the second equation instead of the
				// first, so the division never uses the tiny value.
				if (Math.Abs(pp12) < 0.00001)
				{
					det = pp21 * pp13 - pp31 * pp12;
					// A near-zero determinant (points on one line) gives no circle; the limit
					// shrinks as the scale grows.
					if (Math.Abs(det) < 0.00001 / mGraphic.mMasure) return null;
					a = (pp13 * pp11 - pp12 * pp22) / det;
					b = (pp22 - pp31 * a) / pp13;
				}
				else
				{
					det = pp31 * pp12 - pp21 * pp13;
					if (Math.Abs(det) < 0.00001 / mGraphic.mMasure) return null;
					a = (pp12 * pp22 - pp13 * pp11) / det;
					b = (pp11 - pp21 * a) / pp12;
				}

				// The final radius is the distance from the solved centre to mP1.
				double numq = (mP1.X - a) * (mP1.X - a) + (mP1.Y - b) * (mP1.Y - b);
				if (numq < 0) return null;
				rad = Math.Sqrt(numq);

				return new VecXY(a, b);
			}
			catch (Exception exc) { Globals.AddError(exc); return null; }
		}
	}
}
