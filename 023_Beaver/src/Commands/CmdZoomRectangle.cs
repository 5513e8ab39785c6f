/*
 * Zooms the child view to a rectangle dragged with the left mouse button, then returns to the
 * previous command. The band is drawn as reversible frames, so drawing the same rectangle twice
 * erases it.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.Commands
{
	public class CmdZoomRectangle : CmdMdiBase
	{
		/// <summary>
		/// Held in screen coordinates, because it is filled from Control.MousePosition.
		/// </summary>
		private Rectangle mRubberBand = new Rectangle(0, 0, 0, 0);

		public CmdZoomRectangle(MDIParent parent, ePickTypes pickTyp) : base(parent)
		{
			if (mMdiParent == null)
			{
				return;
			}
			ShowCurrendStatus();
			mTextFunction = mMdiParent.StrMan.sel.BildAus_Sel;
			mTextStep1 = mMdiParent.StrMan.com.Mark_Bild_Ber;
		}

		public override void OnContainerMouseDown(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) != 0)
			{
				mRubberBand.Location = Control.MousePosition;
			}
		}

		public override void OnContainerMouseUp(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) != 0)
			{
				ControlPaint.DrawReversibleFrame(mRubberBand, mChildView.BackColor, FrameStyle.Dashed);
				// Both sides must exceed 10 pixels in either direction; a drag from (100,100) to
				// (105,300) has width 5 and does not zoom.
				if (Math.Abs(mRubberBand.Width) > 10 && Math.Abs(mRubberBand.Height) > 10)
				{
					mChildView.ZoomRectangle(mRubberBand);
				}
				Mdi.SetOneCommandBack(mChildView);
			}
		}

		public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Erases the previous frame before resizing and drawing the new one.
				ControlPaint.DrawReversibleFrame(mRubberBand, mChildView.BackColor, FrameStyle.Dashed);
				mRubberBand.Size = (Size)Control.MousePosition - (Size)mRubberBand.Location;
				ControlPaint.DrawReversibleFrame(mRubberBand, mChildView.BackColor, FrameStyle.Dashed);
			}
		}
	}
}
