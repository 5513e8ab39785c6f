/*
 * Shows the area and perimeter of a measured shape in a message box, in one of two modes chosen at
 * construction. In the surface mode the first surface of the clicked object is measured, and
 * selection starts again. In the points mode the point list is reset and the polyline building of
 * CmdCreatePlate runs with zero thickness and no dialog; finishing it measures mPoly and returns
 * to step 1.
 */
using System;

using System.Windows.Forms;

using MCppLink;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Generell {

	/// <summary>
	/// Measures the area and the perimeter of a surface
	/// or of a polyline through selected points
	/// </summary>
	public class CmdInfoSurface : CmdCreatePlate{
		/// <summary>
		/// Chooses the mode once; it is not changed later.
		/// </summary>
		bool mbPoints;

		public CmdInfoSurface(MDIParent parent, bool bPoints) : base(parent) {
			this.mTextFunction = mMdiParent.StrMan.com.Fun_Mess;
			this.mTextStep1 = mMdiParent.StrMan.com.Flae_Click;
			this.mTextStep2 = mMdiParent.StrMan.sel.Pt_Sel;
			ShowCurrendStatus();
			mbPoints = bPoints;
			base.HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.SOLIDTESSELOBJ, 1);
		}

		public override void ReturnToParentCmd(ChildViewBase sender, CmdMdiBase cmdArgs) {
			try
			{
				// These static settings of CmdCreatePlate are shared and stay set after this
				// command ends.
				if (this.mbPoints) {
					this.mPoints = new System.Collections.Generic.List<PolyPointW>();
					CmdCreatePlate.mdThick = 0d;
					CmdCreatePlate.mbShowDlg = false;
					base.ReturnToParentCmd(sender, cmdArgs);
				}
				else {
					// die Punkte wurden gar nicht gebraucht
					SolidTesselObj box = mMdiParent.D3DModelCache.boxCollection[0] as SolidTesselObj;
					// The perimeter is multiplied by 100 before display, so a perimeter of 2.5 is
					// shown as 250.
					if (box != null && box.mSurfaces.Count > 0) {
						SolidTesselSurface surf = box.mSurfaces[0];
						ShowMeasureInfo(surf.ComputeArea(), surf.ComputePerimeter() * 100);
					}
					mMdiParent.view.ClearBoxes();
					HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.SOLIDTESSELOBJ, 1);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		protected override void mnuFinish_Click(object sender, System.EventArgs e) {
			try
			{
				base.mnuFinish_Click(sender, e);
				// The polyline area is scaled by 0.0001 and the perimeter is shown as it is, so an
				// area of 20000 is shown as 2.
				ShowMeasureInfo(mPoly.ComputeArea() * 0.0001, mPoly.ComputePerimeter());

				SetStep1();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}

		}

		void ShowMeasureInfo(double A, double U) {
			try
			{
				// The area goes through the square-unit converter and the perimeter through the
				// length converter.
				MessageBox.Show(ProjectData.ConvertQuadratToText(A) + " / " + ProjectData.ConvertToText(U, true), mMdiParent.StrMan.FindStringByKey("sizeGeo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// An empty override, so key releases trigger none of the base command's handling.
		/// </summary>
		public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
		}
	}
}
