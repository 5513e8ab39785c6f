/*
 * Runs a five-step command for borings parallel to a reference edge built through placed points.
 * The user first picks a plane. Three placement steps follow, previewing a line, then a start
 * point together with the parallel edge, then an end point. After that the borings dialog opens
 * and the command returns to step 2. Each step override also tags the plane with its enclosing
 * layer node when one is found. ShowBoringDlgNEM computes the same edge, distance and end points
 * from given values and opens the dialog directly.
 */
namespace Beaver.Commands.Borings
{
	using System;
	using BeaverDll.Common;
	using Beaver.Forms.Borings;
	using System.Windows.Forms;
	using System.Drawing;
	using Beaver.Commands.Auxiliary;
	using System.Collections.Generic;
	using Beaver.Common;
	using MCppLink;

	public class CmdHowFreeBoringParaOrtho : CmdHowFreeBoringsParaBase
	{
		public CmdHowFreeBoringParaOrtho(MDIParent parent)
			: base(parent)
		{
			mTextFunction = mMdiParent.StrMan.FindStringByKey("Bohr-Vert-Para-BundS");
			mTextStep1 = mMdiParent.StrMan.com.Bohr_Fr_Schr1;
			mTextStep2 = mMdiParent.StrMan.FindStringByKey("RefPt-Set");
			mTextStep3 = mMdiParent.StrMan.com.Start_Pt_Set;
			mTextStep4 = mMdiParent.StrMan.com.End_Pt_Set;
			mTextStep5 = mMdiParent.StrMan.FindStringByKey("Abst-Eing");

			SetStepOne();
		}
       
        public CmdHowFreeBoringParaOrtho()
        {
            
        }


		/// <summary>
		/// Builds the reference edge from the current start and end points. mSounderOnEdge is set
		/// to Org plus half of Dir.
		/// </summary>
		private void SetPlacingsStep2()
		{
			try
			{
				mRefEdge = new EqRay(true, mStartPoint, mEndPoint);
				mSounderOnEdge = mRefEdge.Org + mRefEdge.Dir * 0.5;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		/// <summary>
		/// Performs the same computation as SetPlacingsStep2.
		/// </summary>
		private void SetPlacingsStep3()
		{
			try
			{
				mRefEdge = new EqRay(true, mStartPoint, mEndPoint);
				mSounderOnEdge = mRefEdge.Org + mRefEdge.Dir * 0.5;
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
			// The solid model is refreshed only on OK. Afterwards the command goes back to step 2
			// in either case and keeps the plane.
			if (mMdiParent == null) return;

			mStep = 5;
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
		// set the refplane ids 
		protected void setLayerID()
		{
			// Runs only while no reference plane ID is set and a tree node is current. If no
			// matching layer parent is found (ID 0 or less), the plane's tag is left unchanged.
			if (refPlaneID < 0 && currentTreeID > 0)
			{
				int nLayerId = Common.TreeCNC.FindParent(mMdiParent.NcTree, currentTreeID, (int)eNodeKinds.PLACE_LAYER, (int)eNodeLayers.PLACE_COMPONENT_3D);
				if (nLayerId > 0)
					mRefPlane.Tag = new intObj(nLayerId);
			}
		}
		/// <summary>
		/// Each step override runs the base step first and then tries to tag the plane with its
		/// layer.
		/// </summary>
		protected override void SetStepTwo()
		{
			base.SetStepTwo();

			setLayerID();
		}
		protected override void SetStepThree()
		{
			base.SetStepThree();

			setLayerID();
		}
		protected override void SetStepFour()
		{
			base.SetStepFour();

			setLayerID();
		}


		#region Mouse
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
							if (mCurrentTreeID >= 0)
							{
								Place_RunningPlane();
							}
							lMparent.view.RefreshBoxes();
							break;
						case 2:
							lMparent.view.ClearBoxes();
							lMparent.view.ClearRunningObjs();

							Place_RunningLine();

							lMparent.view.RefreshBoxes();
							break;
						case 3:
							lMparent.view.ClearRunningObjs();
							// In step 3 the start-point preview and the parallel edge preview are
							// drawn together.
							Place_RunningStartPoint(false);
							Place_RunningParaEdge(false);
							lMparent.view.RefreshRunnings();
							break;
						case 4:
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
		#endregion Mouse

        /// <summary>
        /// Makes the first client node of selTree current and uses its ID as mCurrentTreeID before
        /// SetLineDir is called. Returns the dialog's tree IDs on OK. Returns null on cancel, when
        /// no auxiliary line results, or after a logged exception.
        /// </summary>
        public List<int> ShowBoringDlgNEM(NCTreeStructW tree, NCTreeStructW selTree, VecXYZ refPoint, VecXYZ startPoint, VecXYZ endPoint, EqPlane plane)
        {
            try
            {
                mRefPlane = plane;
                mSelTree = selTree;
                selTree.NODE_SetAsCurrent(0);
                selTree.NODE_SetAsCurrent(selTree.NODE_ClientGetID(0));
                mCurrentTreeID = selTree.NODE_ClientGetID(0);
                this.SetLineDir();

                // Start and end lie one mLineDir step on either side of refPoint, so the edge
                // built next passes through refPoint. For example, refPoint (5,0,0) and mLineDir
                // (1,0,0) give (4,0,0) and (6,0,0).
                mStartPoint = refPoint - mLineDir;
                mEndPoint = refPoint + mLineDir;
                this.SetPlacingsStep2();
                VecXYZ connectPoint = EqRay.SounderPoint(mRefEdge, startPoint);
                VecXYZ rayDir = startPoint - connectPoint;

                mRefPlane.N.Normalize();
                VecXYZ dirEdge = new VecXYZ(mRefEdge.Dir);
                dirEdge.Normalize();

                // As in the parallel command, this plane contains the edge and the plane normal,
                // so the distance is the in-plane offset of startPoint from the edge.
                EqPlane helpPlane = new EqPlane(connectPoint, VecXYZ.Cross(mRefPlane.N, dirEdge));
                mDistanceToEdge = Math.Abs(helpPlane.DistanceToPoint(startPoint));

                // A near-zero offset keeps the previous mRefDir.
                if (rayDir.Length() > 0.0001)
                    mRefDir = new VecXYZ(rayDir);

                // prepare with:
                EqRay _auxLine = this.GetAuxLine(mDistanceToEdge);
                if (_auxLine == null)
                    return null;

                // get feasible points:
                mStartPoint = EqRay.SounderPoint(_auxLine, startPoint);

                // modify line:
                _auxLine.Org = new VecXYZ(mStartPoint);
                EqRay _auxLine2 = this.GetAuxLine(mDistanceToEdge);
                if (_auxLine == null)
                    return null;
                mEndPoint = EqRay.SounderPoint(_auxLine2, endPoint);

                using (FreeBoringParaDlg dlg = new FreeBoringParaDlg(this, tree))
                {
                    // The title and icon come from resources, so the shared dialog shows this
                    // command's name and image.
                    BeaverRes.StringManager strMan = new BeaverRes.StringManager();
                    dlg.TitleText = strMan.FindStringByKey("Bohr-Vert-Para-BundS");
                    dlg.Icon = new System.Drawing.Icon(typeof(MDIParent), "Images.BoringParaVert.ico");
                    
                    dlg.ShowDialog();

                    if (dlg.isOK)
                    {
                        return dlg.mTreeIds;
                    }
                    else
                        return null;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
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
				}
			}


			if (mRefPlane == null) return;
			if (mChildView.IsBeingDragged) return;

			switch (mStep)
			{
				case 1:
					// The line direction is fixed from the picked plane before step 2. The
					// reference edge is rebuilt on the step-2 click, before the start point is
					// placed.
					SetLineDir();
					SetStepTwo();
					break;
				case 2:
					SetPlacingsStep2();
					SetStepThree();
					break;
				case 3:
					SetStepFour();
					break;
				case 4:
					SetStepFive();
					break;
			}
		}

		public override void OnContainerKeyUp(object sender, KeyEventArgs e)
		{
		}
		#endregion Mouse
	}
}
