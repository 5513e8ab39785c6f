/*
 * Runs an interactive three-step command that places free borings along the segment between two
 * picked surface points, and also offers a dialog-only entry point that does the same for given
 * points. Mouse moves preview the first point in step 1 and the connecting line in step 2. Left
 * clicks advance the step and right clicks go back one. In step 3 the segment is intersected with
 * the project tree, each hit is marked with a box, and the borings dialog edits the shared static
 * parameter set before the command restarts at step 1. ShowBoringDlgNEM skips the mouse steps and
 * returns the IDs of the hit nodes.
 */
namespace Beaver.Commands.Borings
{
	using System;
	using System.Xml.Serialization;
	using System.Windows.Forms;
	using System.Drawing;
	using System.IO;
	using BeaverDll;
	using BeaverDll.Common;
	using Beaver.Common;
	using BeaverDll.View3D;
	using BeaverDll.View3D.XModel;
	using MCppLink;
	using Beaver.Forms;
	using System.Collections.Generic;

	public class CmdHowFreeBoring2Points : CmdMdiBase
	{
		/// <summary>
		/// Both points must be non-null before any collision test runs. mPoint2 is only ever taken
		/// from a cursor hit on geometry.
		/// </summary>
		VecXYZ mPoint1, mPoint2;
		/// <summary>
		/// Plane through the first point with the normal of the picked surface. In step 2 the
		/// cursor ray is cut with it when no geometry is under the cursor.
		/// </summary>
		EqPlane mHelpPlane;
		/// <summary>
		/// Static, so the values carry over between command instances. A confirmed dialog replaces
		/// it with a clone of its edited set.
		/// </summary>
		static FreeBoringsParam mParam;

		internal CmdHowFreeBoring2Points(MDIParent parent)
			: base(parent)
		{
            if (mMdiParent == null)
                return;
			FromStandard();

			mTextFunction = mMdiParent.StrMan.com.Fun_Bohr_2P;
			mTextStep1 = mMdiParent.StrMan.genRL.Punkt + " 1 ";
			mTextStep2 = mMdiParent.StrMan.genRL.Punkt + " 2 ";
			mTextStep3 = mMdiParent.StrMan.keeCom.CLICK_Best;

            SetStepOne();
        }
        /// <summary>
        /// Parameterless form for the ShowBoringDlgNEM path; it loads no standard file and sets no
        /// step texts.
        /// </summary>
        public CmdHowFreeBoring2Points()
        {
            
        }

		/// <summary>
		/// Reads the parameters from FreeBoringsParam.xml under the standard path when that file
		/// exists. A read or parse failure is only logged. The finally block still closes the
		/// stream and makes sure mParam is non-null, either by keeping an earlier static value or
		/// by creating a fresh default.
		/// </summary>
		private void FromStandard()
		{
			FileStream fs = null;

			try
			{
				if (File.Exists(Globals.standardPath + "XmlFiles\\FreeBoringsParam.xml"))
				{
					XmlSerializer xs = new XmlSerializer(typeof(FreeBoringsParam));
					fs = new FileStream(Globals.standardPath + "XmlFiles\\FreeBoringsParam.xml",FileMode.Open);
					mParam = (FreeBoringsParam)xs.Deserialize(fs);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			finally
			{
				if (fs != null)
					fs.Close();

				if (mParam == null)
					mParam = new FreeBoringsParam();
			}
		}


		/// <summary>
		/// Resets to picking the first point. It clears boxes and previews, forgets mPoint1, limits
		/// picking to planes with one node kind excluded, and drops any positive pick filter.
		/// </summary>
		private void SetStepOne()
		{
			Mdi.view.ClearBoxes();
			Mdi.view.ClearRunningObjs();
			Mdi.view.RefreshBoxes();

			mPoint1 = null;

			if (mMdiParent == null) return;

			mStep = 1;
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PlaneOnly;
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection();
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(70002);
			mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
			ShowCurrendStatus();
		}
		/// <summary>
		/// Only the step number and status text change; the pick type and unpick filter set in step
		/// 1 stay in effect.
		/// </summary>
		private void SetStepTwo()
		{
			if (mMdiParent == null) return;

			mStep = 2;
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PlaneOnly;
			ShowCurrendStatus();
		}
		/// <summary>
		/// Marks each place where the segment crosses a tree node with one box at the intersection
		/// point. Coordinates are scaled by 100 for the collision call and the hits are scaled back
		/// by 0.01. For example, a point at X 1.5 is passed as 150, and a hit reported at 150 is
		/// drawn at 1.5. Old boxes are cleared only when at least one hit exists.
		/// </summary>
		private void showTheCollisions()
		{
			try
			{
				if (mPoint1 != null && mPoint2 != null)
				{
					XYZW start = new XYZW(mPoint1.X * 100, mPoint1.Y * 100, mPoint1.Z * 100);
					XYZW end = new XYZW(mPoint2.X * 100, mPoint2.Y * 100, mPoint2.Z * 100);

					NcCollisionCollectionW colls = new NcCollisionCollectionW();
					colls.CollisionDetectionWithLine(Mdi.project.NcTree, 0, start,end, 0.01);
					int iCount = colls.GetCount();

					if (iCount > 0)
					{
						Mdi.view.ClearBoxes();

						for (int i = 0; i < iCount; i++)
						{
							NcCollisionPairW p = colls.Item(i);
							if (p != null)
							{
								VecXYZ v = new VecXYZ(p.dInterPointX, p.dInterPointY, p.dInterPointZ) * 0.01;
								Mdi.view.SetBoxElement(eBoxTypes.BorigBox, v, p.lNodeID1);
							}
						}

						Mdi.view.RefreshBoxes();

					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

        /// <summary>
        /// Runs the dialog for two given points against a given tree. It returns an empty list when
        /// nothing is hit and the hit node IDs on OK. It returns null when a point is null, when
        /// the dialog is canceled, or after a logged exception.
        /// </summary>
        public List<int> ShowBoringDlgNEM(NCTreeStructW tree, VecXYZ p1, VecXYZ p2)
        {
            try
            {
                mPoint1 = p1;
                mPoint2 = p2;

                List<int> ids = new List<int>();
                if (mPoint1 != null && mPoint2 != null)
                {
                    XYZW start = new XYZW(mPoint1.X * 100, mPoint1.Y * 100, mPoint1.Z * 100);
                    XYZW end = new XYZW(mPoint2.X * 100, mPoint2.Y * 100, mPoint2.Z * 100);

                    NcCollisionCollectionW colls = new NcCollisionCollectionW();
                    colls.CollisionDetectionWithLine(tree, 0, start, end, 0.00001);
                    int iCount = colls.GetCount();

                    if (iCount > 0)
                    {

                        for (int i = 0; i < iCount; i++)
                        {
                            NcCollisionPairW p = colls.Item(i);
                            if (p != null)
                            {
                                ids.Add(p.lNodeID1);
                            }
                        }

                    }
                    else
                    {
                        return ids;
                    }

                    // Builds one box per hit node for the dialog. The first box gets p1 as its
                    // identification point and every later box gets p2.
                    D3DSolidModel model = new D3DSolidModel();
                    for (int i = 0; i < ids.Count; i++)
                    {
                        tree.SOLID_Compute(ids[i]);
                        tree.SOLID_CollectionCreate(ids[i]);

                        MBaseObj box = MBaseObj.CreateFromSolid(tree, 0);
                        if (box != null)
                        {
                            if (i == 0)
                                box.mIdentPoint = new EqPlane(p1, new VecXYZ(0, 0, 0));
                            else
                                box.mIdentPoint = new EqPlane(p2, new VecXYZ(0, 0, 0));
                            model.boxCollection.Add(box);
                        }
                    }

                    // The dialog starts from a fresh default set, not from the loaded standard
                    // values. Only a confirmed dialog writes back to the static mParam.
                    mParam = new FreeBoringsParam();
                    using (FreeBoringsDlg dlg = new FreeBoringsDlg(tree, new EqRay(mPoint1, mPoint2), mParam, model))
                    {
                        dlg.ShowDialog();

                        if (!dlg.canceled)
                        {
                            mParam = dlg.boringParam.Clone();

                            return ids;
                        }
                    }
                }


                return null;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }
             

        /// <summary>
        /// Opens the dialog only when the box collection is non-empty. On OK it stores the edited
        /// parameters and refreshes the solid model. After the dialog closes for any reason, or
        /// after a logged exception, the command returns to step 1.
        /// </summary>
        private void SetStepThree()
		{
			try
			{
				showTheCollisions();
				if (Mdi.D3DModelCache.boxCollection.Count > 0)
				{
                    using (FreeBoringsDlg dlg = new FreeBoringsDlg(mMdiParent, mChildView, new EqRay(mPoint1, mPoint2), mParam, false))
                    {
                        dlg.ShowDialog();

                        if (!dlg.canceled)
                        {
                            mParam = dlg.boringParam.Clone();

                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.RefreshSolidModel(true);
                        }
                        else 
                            mMdiParent.view.ClearBoxes();
                    }
				}

				mMdiParent.view.RefreshBoxes();
				SetStepOne();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				SetStepOne();
			}
		}




		///////////////////////////////////////
		/////////////Set Element///////////////
		///////////////////////////////////////
		private void Place_RunningStartPoint()
		{
			try
			{
				VecXYZ runningIntersect = null;
				Get_RunningCursorPoint(ref runningIntersect);

				// Only a cursor hit on a tree node counts. mPoint1 gets its own copy of the hit
				// point.
				if (runningIntersect != null && mCurrentTreeID != -1)
				{
					mHelpPlane = new EqPlane(runningIntersect, mCurrentInterPoint.N);

					AddRuningCursorObj(runningIntersect, Color.Red);
					mPoint1 = new VecXYZ(runningIntersect);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		/// <summary>
		/// Draws a red cross at the first point and a line to the cursor hit, and that hit becomes
		/// mPoint2. With no hit, the view ray is cut with the help plane and marked with a blue
		/// cross, but mPoint2 keeps its last value.
		/// </summary>
		private void Place_RunningLine()
		{
			try
			{
				if (mHelpPlane != null)
				{
					CrossObj cross = new CrossObj(mHelpPlane.P, Color.Red);
					Mdi.D3DModelCache.runningCollection.Add(cross);

					VecXYZ runningIntersect = null;
					Get_RunningCursorPoint(ref runningIntersect);

					if (runningIntersect != null)
					{
						Line3DObj _line = new Line3DObj(mHelpPlane.P, runningIntersect, Color.Red);
						Mdi.D3DModelCache.runningCollection.Add(_line);

						cross = new CrossObj(runningIntersect, Color.Red);
						Mdi.D3DModelCache.runningCollection.Add(cross);

						mPoint2 = new VecXYZ(runningIntersect);
					}
					else
					{
						runningIntersect = mChildView.viewRay.InterSection(mHelpPlane);
						if (runningIntersect != null)
						{
							Line3DObj _line = new Line3DObj(mHelpPlane.P, runningIntersect, Color.Red);
							Mdi.D3DModelCache.runningCollection.Add(_line);

							cross = new CrossObj(runningIntersect, Color.Blue);
							Mdi.D3DModelCache.runningCollection.Add(cross);
						}
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}



		///////////////////////////////////////
		/////////////Status/GUI///////////////
		///////////////////////////////////////
		public override void ShowCurrendStatus()
		{
            // borings between 2 points
			mMdiParent.SetStatusBarText_Function(mTextFunction);
			string step = getStepText(mStep);
			if (step.Length > 0)
			{
				mMdiParent.SetStatusBarText_ToDo(step + mTextStepExt);
			}
		}
		

		///////////////////////////////////////
		/////////////Mouse/Control/////////////
		///////////////////////////////////////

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
							lMparent.view.ClearBoxes();
							lMparent.view.ClearRunningObjs();

							Place_RunningStartPoint();

							lMparent.view.RefreshBoxes();
							break;
						case 2:
							lMparent.view.ClearBoxes();
							lMparent.view.ClearRunningObjs();

							Place_RunningLine();

							lMparent.view.RefreshBoxes();
							break;
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		// click
		public override void OnContainerClick(object sender, EventArgs e)
		{
			MDIParent lMparent = this.Mdi;

			mChildView = (ChildViewBase)sender;
			if (mChildView == null) return;

            // Right click goes back one step. Going back to step 0 restores node-display picking
            // and leaves the command.
            if (!mChildView.IsBeingDragged && mMouseButtonRigth)
			{
				mStep--;
				switch (mStep)
				{
					case 0:
                        lMparent.D3DModelCache.mParameter.mPickTyp = ePickTypes.NODE_DISPLAY;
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
                        SetStepTwo();
                        return;
                }
			}

			if (mCurrentTreeID <= 0) return;
            if (mChildView == null || mChildView.IsBeingDragged)
                return;

			if (mStep == 1)
			{
				SetStepTwo();
				return;
			}
			else if (mStep == 2)
			{
				// Running previews are removed so that only the collision boxes remain visible
				// while the dialog is open.
				lMparent.view.ClearRunningObjs();
				SetStepThree();
				return;
			}
		}


		public override void OnContainerKeyUp(object sender, KeyEventArgs e)
		{
		}
	}
}
