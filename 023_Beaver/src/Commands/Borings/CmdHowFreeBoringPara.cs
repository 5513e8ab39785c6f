/*
 * Runs a six-step command for borings parallel to a reference edge. The user picks a plane, then
 * an edge in it, then places the parallel line and a start and an end point. After that the
 * borings dialog opens and the command returns to step 2, keeping the plane. Mouse moves redraw
 * the preview for the current step, left clicks advance and right clicks step back.
 * ShowBoringDlgNEM derives the same state from given points and opens the dialog directly.
 */
namespace Beaver.Commands.Borings
{
	using System;
	using BeaverDll.Common;
	using System.Windows.Forms;
	using Beaver.Forms.Borings;
	using Beaver.Commands.Auxiliary;
	using System.Collections.Generic;
	using MCppLink;

	public class CmdHowFreeBoringPara : CmdHowFreeBoringsParaBase
	{
		public CmdHowFreeBoringPara(MDIParent parent)
			: base(parent)
		{
			mTextFunction = mMdiParent.StrMan.FindStringByKey("Bohr-Para-BundS");
			mTextStep1 = mMdiParent.StrMan.com.Bohr_Fr_Schr1;
			mTextStep2 = mMdiParent.StrMan.FindStringByKey("Kante-Sel");
			mTextStep3 = mMdiParent.StrMan.FindStringByKey("Para-Set");
			mTextStep4 = mMdiParent.StrMan.com.Start_Pt_Set;
			mTextStep5 = mMdiParent.StrMan.com.End_Pt_Set;
			mTextStep6 = mMdiParent.StrMan.FindStringByKey("Abst-Eing");
			SetStepOne();
		}

        /// <summary>
        /// Sets the plane and edge for the ShowBoringDlgNEM path, without an MDI parent or step
        /// texts.
        /// </summary>
        public CmdHowFreeBoringPara(EqPlane plane, EqRay edge)
        {
            mRefPlane = plane;
            mRefEdge = edge;
        }

		// get the searched line as given direktion at mRefVector
		protected override void InitLineDir()
		{
			// The line direction is a copy of the edge direction. With no edge, mLineDir keeps its
			// previous value.
			try
			{
				if (mRefEdge != null)
				{
					mLineDir = new VecXYZ(mRefEdge.Dir);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}




		///////////////////////////////////////
		/////////////Set Element///////////////
		///////////////////////////////////////
		private void SetStepFive()
		{
			if (mMdiParent == null) return;

			mStep = 5;
			ShowCurrendStatus();
		}
		/// <summary>
		/// Whether or not the dialog is confirmed, the command goes back to step 2, where a new
		/// edge is picked on the same plane.
		/// </summary>
		private void SetStepSix()
		{
			if (mMdiParent == null) return;

			mStep = 6;
			ShowCurrendStatus();

			using (FreeBoringParaDlg dlg = new FreeBoringParaDlg(this, mMdiParent))
			{
				dlg.ShowDialog();

				if (dlg.isOK)
				{
					mMdiParent.view.RefreshSolidModel(false);
				}
			}
			SetStepTwo();
		}

        /// <summary>
        /// Returns the dialog's tree IDs on OK and null otherwise. There is no catch here, so
        /// exceptions reach the caller.
        /// </summary>
        public List<int> ShowBoringDlgNEM(NCTreeStructW tree, VecXYZ p1, VecXYZ p2, VecXYZ paraPoint)
        {
            this.InitLineDir();

            VecXYZ connectPoint = EqRay.SounderPoint(mRefEdge, paraPoint);
            VecXYZ rayDir = paraPoint - connectPoint;

            // The plane normal is normalized in place. Crossing it with the unit edge direction
            // gives a normal that lies in the reference plane and is perpendicular to the edge, so
            // the measured distance is the in-plane offset of paraPoint from the edge. For
            // example, normal (0,0,1) and edge (1,0,0) give (0,1,0), so a point 3 units along Y is
            // at distance 3.
            mRefPlane.N.Normalize();
            VecXYZ dirEdge = new VecXYZ(mRefEdge.Dir);
            dirEdge.Normalize();

            EqPlane helpPlane = new EqPlane(connectPoint, VecXYZ.Cross(mRefPlane.N, dirEdge));
            mDistanceToEdge = Math.Abs(helpPlane.DistanceToPoint(paraPoint));

            // If paraPoint lies on the edge, the offset is near zero and the previous mRefDir is
            // kept.
            if (rayDir.Length() > 0.0001)
                mRefDir = new VecXYZ(rayDir);

            // prepare with:
            EqRay _auxLine = this.GetAuxLine(mDistanceToEdge);
            // Without an auxiliary line, the start and end points keep their earlier values and
            // the dialog still opens.
            if (_auxLine != null)
            {
                // get feasible points:
                mStartPoint = EqRay.SounderPoint(_auxLine, p1);
                mEndPoint = EqRay.SounderPoint(_auxLine, p2);
            }
            using (FreeBoringParaDlg dlg = new FreeBoringParaDlg(this, tree))
            {
                dlg.ShowDialog();

                if (dlg.isOK)
                {
                    return dlg.mTreeIds;
                }
            }

            return null;
        }

        #region Mouse
        // performe all actions at mouse move
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			base.OnContainerMouseMove(sender, e);

			try
			{
				MDIParent lMparent = this.Mdi;

				mChildView = (ChildViewBase)sender;
				if (mChildView == null) return;

				// sichtberes bauteil um punkt darauf oder nicht!
				if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
				{
					switch (mStep)
					{
						case 1:
							mRefPlane = null;
							mRefEdge = null;
							lMparent.view.ClearBoxes();
							lMparent.view.ClearRunningObjs();
							// In step 1 the plane and edge are forgotten on every move, and a
							// plane preview is drawn only when a node is under the cursor.
							if (mCurrentTreeID >= 0)
							{
								Place_RunningPlane();
							}
							lMparent.view.RefreshBoxes();
							break;
						case 2:
							mRefEdge = null;
							lMparent.view.ClearBoxes();
							lMparent.view.ClearRunningObjs();
							Place_RunningReferenceEdgeInPlane();
							lMparent.view.RefreshBoxes();
							break;
						case 3:
							lMparent.view.ClearBoxes();
							lMparent.view.ClearRunningObjs();
							Place_RunningParaEdge(false);
							Place_RunningLine();
							lMparent.view.RefreshBoxes();
							break;
						case 4:
							// The point steps redraw only the running objects, so boxes from
							// earlier steps stay in place.
							lMparent.view.ClearRunningObjs();
							Place_RunningStartPoint(false);
							lMparent.view.RefreshRunnings();
							break;
						case 5:
							lMparent.view.ClearRunningObjs();
							Place_RunningEndPoint();
							lMparent.view.RefreshRunnings();
							break;
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		// double click
		public override void OnContainerDoubleClick(object sender, EventArgs e)
		{
		}

		// click
		public override void OnContainerClick(object sender, EventArgs e)
		{
			MDIParent lMparent = this.Mdi;

			mChildView = (ChildViewBase)sender;
			if (mChildView == null) return;

			if (!mChildView.IsBeingDragged && mMouseButtonRigth)
			{
				mStep--;
				switch (mStep)
				{
					case 0:
						lMparent.view.ClearBoxes();
						lMparent.view.ClearRunningObjs();
                        lMparent.SetOneCommandBack(mChildView);
						return;
					case 1:
						SetStepOne();
						return;
					case 2:
						SetStepTwo();
						return;
					case 3:
						SetStepThree();
						return;
					case 4:
						SetStepFour();
						return;
					case 5:
						SetStepFive();
						return;
				}
			}

			// Left clicks do nothing until a plane has been picked.
			if (mRefPlane == null) return;
			if (mChildView.IsBeingDragged) return;

			switch (mStep)
			{
				case 1:
					SetStepTwo();
					break;
				case 2:
					// The edge chosen in step 2 fixes the line direction before step 3 begins.
					InitLineDir();
					SetStepThree();
					break;
				case 3:
					SetStepFour();
					break;
				case 4:
					SetStepFive();
					break;
				case 5:
					SetStepSix();
					break;
			}
		}

		public override void OnContainerKeyUp(object sender, KeyEventArgs e)
		{
		}
        #endregion Mouse
    }
}
