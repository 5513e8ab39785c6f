/*
 * Builds a circle through three clicked points, and also serves as the base of the arc command.
 * Clicks advance or, with the right button, step back through mStep. Mouse moves draw a preview
 * for the current step. CreateCircleObject solves for the center from mP1, the frozen second point
 * mP, and the live cursor point mP2. The result is stored in mP0 and mRad, which the final click
 * hands to FinishCommand or, for the arc command, to ShowParamDlg.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SysCol = System.Drawing.Color;
using DevComponents.DotNetBar;

using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View2D;

namespace Beaver.Commands
{
	/// <summary>
	/// Summary description for CmdCreateCircle_ThreePoints.
	/// </summary>
	public class CmdCreateCircle_ThreePoints : CmdCreateCircle2D
	{
		/// <summary>
		/// mP0 is the computed center; it stays null when the three points are collinear.
		/// </summary>
		protected VecXY mP0 =null;
		/// <summary>
		/// mP is the second point, copied from mP2 when the second click lands.
		/// </summary>
		protected VecXY mP =null;
		protected double mRad;
		protected bool mShowTip;

		/// <summary>
		/// Summary description for CmdCreateCircle_ThreePoints.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="bArc"></param>
		public CmdCreateCircle_ThreePoints(MDIParent parent,bool bArc) :
			base(parent)
		{
			// With bArc true, the subclass supplies its own texts and first step.
			if(!bArc)
			{
				mTextFunction = parent.StrMan.FindStringByKey("DrawCircle_3P");
				mTextStep2    = parent.StrMan.sel.Pt_Sel;
				mTextStep3    = parent.StrMan.com.End_Pt_Set;
				SetStep1();
			}
		}

		#region on events

		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			try
			{
				if(mMouseButtonMiddle)
					return;
                
				if(mMouseButtonRigth)
				{
					switch(--mStep) 
					{
						case 0:
							ResetCommand();
							break;
						case 1:
							ShowCurrendStatus();
							break;
						case 2:
							ShowCurrendStatus();
							break;
					}
					return;
				}
				switch(++mStep) 
				{
					case 2:
						ShowCurrendStatus();
						break;
					case 3:
						mP = new VecXY(mP2);
						// A second point within 0.00005 of the first restarts the command at step
						// 1, so a circle is never solved from coincident points.
						if(mP1.GetDistanceTo(mP) < 0.00005)
						{
							SetStep1();
							return;
						}
						ShowCurrendStatus();
						if(mShowTip)
						{
							BalloonTip spaceTip = new BalloonTip();
							Control aControl = mMdiParent.GetChildAtPoint(mChildView.PointToScreen(mChildView.PointToClient(new Point(0,0))));
							spaceTip.SetBalloonText(aControl, mMdiParent.StrMan.FindStringByKey("Space_Change"));
							spaceTip.ShowBalloon(aControl);
						}
						break;
					case 4:
						// The arc command opens the parameter dialog with its center and start
						// point. A circle finishes with mP1=(0,0) and mP2=(mRad,0), two points
						// whose distance equals the radius. Without a center, the command
						// restarts.
						if(this is CmdCreateArc_PPC)
							ShowParamDlg(mP0,mP1);
						else if(mP0 != null)
						{
							mP1 = new VecXY(0,0);
							mP2 = new VecXY(mRad,0);
							FinishCommand(1);
						}
						else
							SetStep1();
						break;
				}
			}
			catch(System.Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				base.OnContainerMouseMove(sender,e);
				// No preview is drawn while the view is dragged or the right button is held.
				if(mChildView.IsBeingDragged || mMouseButtonRigth)
					return;
				mChildView.ClearRunningObjs();
			    switch(mStep) 
				{
					case 1:
						GetRunningPoint1();
						break;
					case 2:
						GetRunningPoint2();
						if(mP2 != null)
							((D2DGraphics)mChildView.graphics2D).theRunningObjs.Add(new Cross2D(SysCol.Red,mP1,6));
						break;
					case 3:
						GetRunningPoint2();
						if(mP2 != null)
						{
							((D2DGraphics)mChildView.graphics2D).theRunningObjs.Add(new Cross2D(SysCol.Red,mP1,6));
							((D2DGraphics)mChildView.graphics2D).theRunningObjs.Add(new Cross2D(SysCol.Red,mP,6));
							CreateCircleObject();
						}
						break;
					case 4:
						GetRunningPoint2();
						if(mP2 != null)
							CreateCircleObject();
						break;
				}
				mChildView.RefreshRunnings();
			}
			catch(System.Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		#endregion

		#region protected method

		protected virtual void CreateCircleObject()
		{
			try
			{
				mP0 = null;
				double x;
				double y;
				// The center (x,y) is equally distant from all three points. This gives
				// d1·x+d3·y=d5 and d2·x+d4·y=d6, which are solved by Cramer's rule. Example:
				// mP1=(0,0), mP=(2,0), mP2=(0,2) gives d1=-2, d2=0, d3=0, d4=-2, d5=-2, d6=-2.
				// Then deter=4, x=1 and y=1, so the radius is √2.
				double d1 = this.mP1.X - this.mP.X;
				double d2 = this.mP1.X - this.mP2.X;
				double d3 = this.mP1.Y - this.mP.Y;
				double d4 = this.mP1.Y - this.mP2.Y;
				double d5 = 0.5*(this.mP1.X*this.mP1.X+this.mP1.Y*this.mP1.Y-
					this.mP.X*this.mP.X-this.mP.Y*this.mP.Y);
				double d6 = 0.5*(this.mP1.X*this.mP1.X+this.mP1.Y*this.mP1.Y-
					this.mP2.X*this.mP2.X-this.mP2.Y*this.mP2.Y);
				// The back substitution for y divides by whichever of d3 and d4 is larger in
				// magnitude. A near-zero determinant means the points are collinear, and the
				// method returns with mP0 still null.
				if(System.Math.Abs(d3) < System.Math.Abs(d4))
				{
					double deter = d1*d4-d2*d3;
					if(System.Math.Abs(deter) < 1e-9)
						return;
					x = (d4*d5-d3*d6)/deter;
					y = (d6-d2*x)/d4;
				}
				else
				{
					double deter = d2*d3-d1*d4;
					if(System.Math.Abs(deter) < 1e-9)
						return;
					x = (d3*d6-d4*d5)/deter;
					y = (d5-d1*x)/d3;
				}
				double d = (this.mP1.X-x)*(this.mP1.X-x)+(this.mP1.Y-y)*(this.mP1.Y-y);
				if(d < 0)
					return;
				mRad = System.Math.Sqrt(d);
				mP0 = new VecXY(x,y);
				if(mP0 != null)
					((D2DGraphics)mChildView.graphics2D).theRunningObjs.Add(
						new Circle2D(null,((D2DGraphics)mChildView.graphics2D).mDrawFormats.mList[3],mP0,this.mRad));
			}
			catch(System.Exception e)
			{
				Globals.AddError(e);
			}
		}

		#endregion
	}
}
