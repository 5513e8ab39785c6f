/*
 * Lets the user pick a plate edge and opens PlateEdgeNotchDlg for it. Mouse moves draw the hovered
 * edge in blue. A left click on an edge resolves the plate polygon side and works out its start
 * point, its angle and which side of the plate it lies on. It then shows the dialog while a marker
 * plane sits at the edge midpoint.
 */
namespace Beaver.Commands.Generell
{
   using System;
   using System.Drawing;
   using System.Windows.Forms;

   using Beaver;
   using Beaver.Undo;
   using Beaver.Forms.Edit;

   using BeaverDll;
   using BeaverDll.Common;
   using BeaverDll.View3D;
   using BeaverDll.View3D.XModel;

   using MCppLink;

	/// <summary>
	/// Function: Edge notch of a plate
	/// 
	/// Parameters: parent: Main Form.
	///
	/// Workflow: Step 1 Pick a plate edge
	/// 
	/// 
	/// </summary>
	public class CmdTrimPlatePolygon_EdgeNotch : CmdTrimPlatePolygon
	{
		public CmdTrimPlatePolygon_EdgeNotch(MDIParent parent, object sender) : base(parent)
		{
         AktSender = sender;

			mTextFunction = mMdiParent.mnuPlateEdgeNotch.Text;
			mTextStep1 = mMdiParent.StrMan.sel.Kante_Sel;
			ShowCurrendStatus();

			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickR2;
			// Only elements with filter number 10506 can be picked.
			mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(10506);
		}


		/// <summary>
      /// Creation of running objects.
      /// </summary>
      public override void OnContainerMouseMove(object sender, MouseEventArgs e)
      {
         base.OnContainerMouseMove(sender, e);

			mMdiParent.view.ClearRunningObjs();

			if ((mCurrentTreeID != -1) && (mCurrentModelEdge != null))
			{
				AddRunningLine(mMdiParent, mCurrentModelEdge, Color.Blue);
			}
			mMdiParent.view.RefreshRunnings();
		}

	    /// <summary>
		/// reaction on mouse click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnContainerClick(object sender, EventArgs e)
		{
			if (mMouseButtonRigth) mMdiParent.ResetRaltaliaSurface();
			else if ((mCurrentTreeID != -1) && (mCurrentModelEdge != null))
			{
				InitPlateComponents(true);
				// A negative mIndex means no polygon side was found for the edge, and the click
				// does nothing.
				if (mIndex < 0) return;

				MCppLink.PolyPointW pt = mPoly.Item(mIndex);

            // Angle of the side that runs from point mIndex to the next point.
            double a = VecXY.ComputeLineAngle( new VecXY(pt, mPoly.Item(mIndex + 1)), true );

            int iSide;
            var m = mMatrix.MultPoint(mCurrentModelEdge.Org * 100);
            // The edge origin, scaled to model units and carried through the plate matrix, decides
            // the side by its Z value: at or above -0.01 it is side 3 and the point's Y is
            // mirrored against node parameter 2; below that it is side 1, the angle becomes 180 -
            // a (30 becomes 150) and the side's second point is used.
            if (m.Z > -0.01)
            {
               iSide = 3;
               pt = new MCppLink.PolyPointW(pt.X, mMdiParent.NcTree.NODE_ParameterGet(-1, 2) - pt.Y, 0);
            }
            else
            {
               iSide = 1;
               a = 180 - a;
               pt = mPoly.Item(mIndex + 1);
            }

            // The marker at the edge midpoint stays in the box collection only while the dialog is
            // open.
            mMdiParent.D3DModelCache.boxCollection.Add(new MBaseObj(mComID, new EqPlane(mCurrentModelEdge.Org + mCurrentModelEdge.Dir * 0.5, new VecXYZ())));
				
				using (var dlg = new PlateEdgeNotchDlg(mMdiParent, mChildView, new VecXYZW(pt.X, pt.Y, 0),
					          mPoly.GetSideVector(mIndex, false), a, iSide))
				{
					dlg.ShowDialog();
					if (!dlg.canceled)
					{
						mMdiParent.view.RefreshSolidModel(true);
					}
					mMdiParent.D3DModelCache.boxCollection.Clear();
				}
			}
		}
	}
}
