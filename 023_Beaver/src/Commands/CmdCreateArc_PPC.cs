/*
 * Draws an arc from a start point to an end point, with the center chosen third, as a subclass of
 * the three-point circle command. The base class stores the end point in mP and tracks the cursor
 * in mP2. The center is kept on the perpendicular bisector of the chord from mP1 to mP. The cursor
 * or a typed radius decides how far along that bisector it sits. Space flips mChangeSegment, and
 * the preview switches to the complementary arc.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View2D;

namespace Beaver.Commands
{
	/// <summary>
	/// Summary description for CmdCreateArc_PPC.
	/// </summary>
	public class CmdCreateArc_PPC : 
		CmdCreateCircle_ThreePoints
	{
		/// <summary>
		/// When true, the swept angle is shifted by a full turn against its sign, so the other arc
		/// between the same two points is drawn.
		/// </summary>
		private bool mChangeSegment;

		/// <summary>
		/// Passing true to the base constructor keeps it from setting the circle texts; this
		/// constructor sets the arc prompts and shows the Space tip once.
		/// </summary>
		public CmdCreateArc_PPC(MDIParent parent) : 
			base(parent,true)
		{
			mTextFunction = parent.StrMan.FindStringByKey("DrawArc_PPC");
			mTextStep2    = parent.StrMan.com.End_Pt_Set;
			mTextStep3    = parent.StrMan.FindStringByKey("SetCenter");
			SetStep1();

			mShowTip = true;
		}

		protected override void CreateCircleObject()
		{
			try
			{
				VecXY vn;
				// vn is the unit normal of the chord from mP1 to mP. mRad becomes the cursor
				// offset from mP1 projected onto that normal, and the center is the chord midpoint
				// moved by that signed amount. Example: with mP1=(0,0), mP=(2,0) and the cursor at
				// (1,1), vn=(0,1), mRad=1 and mP0=(1,1).
				VecXY v = this.mP2-this.mP1;
				vn = VecXY.Normalize(this.mP1.Y-this.mP.Y,this.mP.X-this.mP1.X);
				mRad = VecXY.Dot(vn,v);
				mP0 = new VecXY(0.5*(this.mP.X+this.mP1.X)+vn.X*mRad,
					0.5*(this.mP.Y+this.mP1.Y)+vn.Y*mRad);
				
				v = this.mP1-mP0;
				// Acos gives only 0..π, so a negative Y turns the result into the full 0..2π
				// angle. In the example, mP1-mP0=(-1,-1) gives 5π/4 and mP-mP0=(1,-1) gives 7π/4.
				double recentAngle = System.Math.Acos(v.X/v.Length());
				if(v.Y < 0)
					recentAngle = 2*System.Math.PI-recentAngle;
				
				v = this.mP - mP0;
				double aCurrendAngle = System.Math.Acos(v.X/v.Length());
				if(v.Y < 0)
					aCurrendAngle = 2*System.Math.PI-aCurrendAngle;
				// The sweep is start minus end, wrapped into 0..2π. In the example, 5π/4-7π/4=-π/2
				// becomes 3π/2, so the arc is added with -3π/2. With mChangeSegment set it becomes
				// -π/2, and the arc is added with +π/2.
				aCurrendAngle = recentAngle-aCurrendAngle;
				if(aCurrendAngle < 0)
					aCurrendAngle += 2*System.Math.PI;
				if(mChangeSegment)
					aCurrendAngle -= 2*System.Math.PI*System.Math.Sign(aCurrendAngle);

				((D2DGraphics)mChildView.graphics2D).theRunningObjs.Add(
					new Arc2D(null,((D2DGraphics)mChildView.graphics2D).mDrawFormats.mList[3],mP0,(this.mP0-this.mP1).Length(),
					recentAngle,-aCurrendAngle));
			}
			catch(System.Exception e)
			{
				Globals.AddError(e);
			}
		}

		public override void OnContainerKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only in step 3 does Space toggle the segment. The preview is redrawn at once by
			// calling the mouse-move handler with null arguments, and mShowTip is cleared so the
			// base click handler shows no further balloon.
			if(mStep==3 && e.KeyCode == Keys.Space)
			{
				mChangeSegment = !mChangeSegment;
				OnContainerMouseMove(null,null);
				mShowTip = false;
			}
		}

		public override void RefreshPreview1(double dis)
		{
			try
			{
				// The typed distance is divided by mGraphic.masure to get the radius. d2 is
				// radius² minus the squared half chord; a negative value means the radius is
				// shorter than half the chord, so no arc fits and the preview is left unchanged.
				double rad = dis/mGraphic.masure;
				double dis2 = this.mP1.GetDistanceTo(this.mP)*0.5;
				double d2 = rad*rad-dis2*dis2;
				if(d2 < 0)
					return;
				VecXY vn = VecXY.Normalize(this.mP1.Y-this.mP.Y,this.mP.X-this.mP1.X);
				// The center keeps to the side of the bisector where the current mP0 lies, taken
				// from the sign of its projection on the normal. It is placed sqrt(d2) from the
				// chord midpoint.
				d2 = System.Math.Sign(VecXY.Dot(mP0-mP1,vn))*System.Math.Sqrt(d2);
				mP0 = new VecXY(0.5*(this.mP1.X+this.mP.X)+vn.X*d2,
					0.5*(this.mP1.Y+this.mP.Y)+vn.Y*d2);
				
				double startAngle = System.Math.Acos((this.mP1.X-this.mP0.X)/rad);
				double endAngle = System.Math.Acos((this.mP.X-this.mP0.X)/rad);
				if(this.mP1.Y-this.mP0.Y < 0)
					startAngle = 2*System.Math.PI-startAngle;
				if(this.mP.Y-this.mP0.Y < 0)
					endAngle = 2*System.Math.PI-endAngle;

				endAngle = startAngle-endAngle;
				if(endAngle < 0)
					endAngle += 2*System.Math.PI;
				if(mChangeSegment)
					endAngle -= 2*System.Math.PI*System.Math.Sign(endAngle);

				// The running objects are replaced by the arc and a distance marker from the
				// center to the start point.
				mChildView.ClearRunningObjs();
				((D2DGraphics)mChildView.graphics2D).theRunningObjs.Add(
					new Arc2D(null,((D2DGraphics)mChildView.graphics2D).mDrawFormats.mList[3],mP0,rad,startAngle,-endAngle));
				AddRunningDistObj(mP0,mP1,true);
				mChildView.RefreshRunnings();
			}
			catch(System.Exception e)
			{
				Globals.AddError(e);
			}
		}
	}
}
