/*
 * Runs a three-step interactive copy of components in the 3D view: pick a handle point, then a
 * target point, then a distance point, after which a dialog asks for the copy count and the parent
 * command does the copy. Mouse moves rebuild a red cursor marker and preview objects for the
 * current step. Left clicks advance mStep, right clicks step it back, and reaching step 0 leaves
 * the command. While the dialog is open, mDlgOpen blocks all input, and the dialog's close handler
 * clears it and re-enables the main window.
 */
namespace Beaver.Commands.Components
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using BeaverDll.Common;
	using BeaverDll;


	using Globals = BeaverDll.Common.Globals;
	using MDIParent = Beaver.MDIParent;
	using TreeView = System.Windows.Forms.TreeView;

	public class CmdHowCopyCompGlobal : CmdHowCopyCompBase
	{


		///<summary>Constructor</summary>
		public CmdHowCopyCompGlobal(CmdMdiBase parentCmd) : base(parentCmd)
		{
			// Status texts are the function name plus one prompt per step; steps 2 and 3 append
			// the keyboard rotation hint.
			mTextFunction = mMdiParent.StrMan.genRL.Kopie_Glob;
			mTextStep1 = mMdiParent.StrMan.genRL.Anf_Pt;
			mTextStep2 = mMdiParent.StrMan.genRL.Ziel_Pt + mMdiParent.StrMan.keeCom.TST_XYZN_Dreh;
			mTextStep3 = mMdiParent.StrMan.genRL.Abst_Ziel + mMdiParent.StrMan.keeCom.TST_XYZN_Dreh;

			// The command starts in step 1, so the first mouse move already tracks the handle
			// point.
			SetStep1();
		}


		protected virtual void SetStep1()
		{
			// Every step sets the same pick mode and unpick filter, so picking behaves the same
			// whichever step is entered, including when stepping back.
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.MultipleFacesMover;
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70013, 60003 });

			if (mMdiParent == null) return;
			mStep = 1;
			ShowCurrendStatus();
		}


		protected virtual void SetStep2()
		{
			Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.MultipleFacesMover;
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70013, 60003 });

			if (mMdiParent == null) return;
			mStep = 2;
			ShowCurrendStatus();
		}


		protected virtual void SetStep3()
		{
			Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.MultipleFacesMover;
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 70013, 60003 });

			if (mMdiParent == null) return;
			mStep = 3;
			ShowCurrendStatus();
		}


		public override void ShowCurrendStatus()
		{
			mMdiParent.SetStatusBarText_Function(mTextFunction);
			string txt;

			// An empty step text leaves the to-do status text unchanged.
			txt = getStepText(mStep);
			if (txt.Length > 0) mMdiParent.SetStatusBarText_ToDo(txt + mTextStepExt);
		}


		override public void OnContainerKeyUp(object sender, KeyEventArgs e)
		{
			if (mDlgOpen) return;

			try
			{

				// Rotation keys need Ctrl and act only from step 2 on. N rotates at once with
				// RotateSrcPlane(12) and rebuilds the previews, while X, Y and Z call the animated
				// rotation with axes 1, 2 and 3.
				if (e.Control && mStep > 1)
				{
					switch (e.KeyCode)
					{
						case Keys.N:
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.ClearRunningObjs();
							RotateSrcPlane(12);
							Place_RunningObjects();
							mMdiParent.view.RefreshBoxes();
							break;

						case Keys.X:
							RotateSrcPlaneAnymate(1);
							break;

						case Keys.Y:
							RotateSrcPlaneAnymate(2);
							break;

						case Keys.Z:
							RotateSrcPlaneAnymate(3);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}





		override public void OnContainerMouseMove(object sender, MouseEventArgs e)
		{
			if (mDlgOpen) return;
			base.OnContainerMouseMove(sender, e);

			try
			{
				MDIParent mdi = Mdi;

				mChildView = (ChildViewBase)sender;
				if (mChildView == null) return;

				// Previews are drawn only while not dragging and with the right button not held.
				// Each case clears the boxes and running objects first, so only one marker set is
				// ever shown.
				if (mChildView.IsBeingDragged == false && !mMouseButtonRigth)
				{
					switch (mStep)
					{
						case 1:
							mdi.view.ClearBoxes();
							mdi.view.ClearRunningObjs();
							Get_RunningCursorPoint(ref mCursorWorld);
							if (mCursorWorld != null)
							{
								mHandlePoint = new VecXYZ(mCursorWorld);
								AddRuningCursorObj(mHandlePoint, Color.FromArgb(255, 0, 0));
							}
							mdi.view.RefreshBoxes();
							break;



						case 2:
							mdi.view.ClearBoxes();
							mdi.view.ClearRunningObjs();
							Get_RunningCursorPoint(ref mCursorWorld);
							if (mCursorWorld != null)
							{
								mPlacePoint = new VecXYZ(mCursorWorld);

								// Without roof style, the target plane becomes a pure translation
								// to the place point. With roof style, the plane is left as it is
								// and the previews are placed with the flag set.
								if (!mbIsRoofStyleSelected)
								{
									mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
									mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);

									AddRuningCursorObj(mPlacePoint, Color.FromArgb(255, 0, 0));
									Place_RunningObjects();
								}
								else
								{
									AddRuningCursorObj(mPlacePoint, Color.FromArgb(255, 0, 0));
									Place_RunningObjects(true);
								}
							}
							mdi.view.RefreshBoxes();
							break;




						case 3:
							mdi.view.ClearBoxes();
							mdi.view.ClearRunningObjs();

							Get_RunningCursorPoint(ref mCursorWorld);
							if (mCursorWorld != null)
							{
								mPlacePoint = new VecXYZ(mCursorWorld);

								// Roof style pins the distance point to the handle's height: for
								// example, a handle at Z=3 and a cursor at Z=0 give a place point
								// at Z=3.
								if (mbIsRoofStyleSelected) mPlacePoint.Z = mHandlePoint.Z;

								AddRuningCursorObj(mPlacePoint, Color.FromArgb(255, 0, 0));

								mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
								mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);

								Place_RunningsToShowTargetDistanceXYZ(null);
							}
							mdi.view.RefreshBoxes();
							break;
					}
				}

			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}





		override public void OnContainerDoubleClick(object sender, EventArgs e)
		{
		}




		override public void OnContainerClick(object sender, EventArgs e)
		{
			if (mDlgOpen) return;
			MDIParent mdi = Mdi;

			mChildView = (ChildViewBase)sender;
			if (mChildView == null) return;

			if (mChildView.IsBeingDragged == false && mMouseButtonRigth)
			{
				// The step is decremented before the switch. Going back from 3 re-enters step 2,
				// from 2 re-enters step 1, and from 1 gives 0 and GoBack.
				switch (--mStep)
				{
					case 0:
						GoBack();
						break;

					case 1:
						SetStep1();
						break;

					case 2:
						SetStep2();
						break;
				}
			}
			else
			{
				if (mChildView.IsBeingDragged) return;

				switch (mStep)
				{
					case 1:
						// mCursorWorld is null when no point lies under the cursor, and then the
						// click does not advance.
						if (mCursorWorld != null)
						{
							SetStep2();
						}
						break;

					case 2:
						if (mCursorWorld != null)
						{
							// The target point is saved here because step 3 overwrites mPlacePoint
							// with the distance point.
							mPlaceRefPoint = new VecXYZ(mPlacePoint);
							SetStep3();
						}
						break;

					case 3:
						// The dialog is modeless. mDlgOpen and SetAllEnable(false) hold off input
						// until copyCompDlg_Closed runs, and SetStep2 leaves the command ready to
						// continue from the target point.
						Forms.CopyComponentPlacingXYZDlg copyCompDlg = new Forms.CopyComponentPlacingXYZDlg(true, !mbIsRoofStyleSelected, this);
						copyCompDlg.FormClosed += copyCompDlg_Closed;
						copyCompDlg.Show();
						copyCompDlg.TopMost = true;
						mDlgOpen = true;
						mMdiParent.SetAllEnable(false);
						SetStep2();
						break;
				}
			}

		}


		void copyCompDlg_Closed(Object sender, FormClosedEventArgs arg)
		{
			try
			{
				Forms.CopyComponentPlacingXYZDlg Dlg = sender as Forms.CopyComponentPlacingXYZDlg;
				if (Dlg == null) return;

				if (Dlg.isOK)
				{
					// The copy runs only when the parent is CmdCopyComponents; otherwise OK simply
					// returns to step 2.
					if (mParentCmd is CmdCopyComponents)
					{
						((CmdCopyComponents)mParentCmd).CopyComponents(Dlg.cntCopys, relativTranslation, mTargetPlaneTreeID);

						Mdi.view.RefreshSolidModel(false);
					}
				}
				else
				{
					// Cancel leaves the command, and the finally block still clears mDlgOpen and
					// re-enables the window.
					GoBack();
					return;
				}
				SetStep2();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				mDlgOpen = false;
				mMdiParent.SetAllEnable(true);
				if (mStep == 2) MDIParent.WithContextMenu = false;
			}
		}


		private VecXYZ mCursorWorld;


		private bool mDlgOpen = false;
	}
}
