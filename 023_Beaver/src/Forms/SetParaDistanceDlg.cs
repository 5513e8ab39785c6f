/*
 * Lets the user type an offset distance and previews the offset in the parent's 3D view. The
 * distance is committed when the box loses focus with a valid value that differs by more than 0.01
 * from the last accepted one. Each commit clears the old preview and draws a red arrow and a red
 * shifted copy of the edge into the running collection. No preview is drawn until the first such
 * change, since the constructor does not draw one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Beaver;
using Beaver.Forms;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Forms
{
	public partial class SetParaDistanceDlg : BeaverBaseForm
	{
		public double mDefaultDistance;

		//准备添加偏移线所需的参数
		EqRay mEdge = null;
		VecXYZ mSounderOnEdge = null, mRefDir = null;
		MDIParent mParent = null;

		public SetParaDistanceDlg(MDIParent parent, double distance, EqRay Edge, VecXYZ SounderOnEdge, VecXYZ RefDir)
			: base(parent)
		{
			mParent = parent;
			
			InitializeComponent();
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;
			// Field and box start equal, so leaving the box unchanged does not trigger a redraw.
			this.mDefaultDistance = boxDistance.dValue = distance;
			
			mEdge = Edge;
			mSounderOnEdge = SounderOnEdge;
			mRefDir = RefDir;
			boxDistance.Select();
		}

		private void Leave_boxDistance(object sender, EventArgs e)
		{
			DoubleEdit.DoubleBox obj = (DoubleEdit.DoubleBox)sender;

			// Changes of 0.01 or less, and invalid entries, are ignored and keep the previous
			// distance.
			if (obj.bValueOK && Math.Abs(obj.dValue - mDefaultDistance) > 0.01)
			{
				mDefaultDistance = obj.dValue;
				RefreshPreview();
				// Focus returns to the box with its text selected, so the user can keep trying
				// values.
				boxDistance.Focus();
				boxDistance.SelectAll();
			}
		}

		private void RefreshPreview()
		{
			try
			{
				//每次偏移预览都是相对于设定参数基础上进行的，故首先删除屏幕上的偏移线之类的物体
				mParent.view.ClearBoxes();
				// Both clears run before drawing, so only the latest offset is shown.
				mParent.view.ClearRunningObjs();
				//偏移
				if (mRefDir != null)
				{
					// The distance is scaled by 0.01 along the unit direction: 250 moves the edge
					// 2.5 units. With a null mRefDir the view is only cleared and refreshed.
					VecXYZ move = VecXYZ.Normalize(mRefDir) * mDefaultDistance * 0.01;//长度单位
					EqRay newEdge = new EqRay(true, mEdge.Org + move, mEdge.NewP2 + move);
					AddRunningArrowObj(mSounderOnEdge, mSounderOnEdge + move, Color.Red);
					AddRunningLine(newEdge, Color.Red);
				}
				mParent.view.RefreshBoxes();
			}
			catch {}
		}
		
		// 箭头对象，指示偏移
		private void AddRunningArrowObj(VecXYZ p1, VecXYZ p2, Color c)
		{
			BeaverDll.View3D.XModel.ArrowObj arrow = new BeaverDll.View3D.XModel.ArrowObj(p1, p2);
			arrow.color = c;
			arrow.arrowLengthInPixel = 12;
			arrow.arrowWidthInPixel = 5;
			arrow.fixLengthInPixel = 0;
			mParent.project.D3DModelCache.runningCollection.Add(arrow);
		}

		// 已偏移后的实体边线
		private void AddRunningLine(EqRay rl, Color c)
		{
			Line3DObj line = new Line3DObj(rl, c);
			mParent.project.D3DModelCache.runningCollection.Add(line);
		}
	}
}
