/*
 * Runs a four-step interactive move of components within a picked plane. Step 1 picks the
 * reference plane, step 2 the handle point and step 3 a target reference point; step 4 tracks the
 * final target and confirms it in a PlacingXYZDlg. mStep holds the current step, and each SetStepN
 * method applies the pick type, unpick filter and status text for its step. Mouse moves draw a
 * preview for the current step, and left clicks store what was picked and advance. A right click
 * steps back one step and leaves the command from step 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Common;
using Beaver.Forms;

namespace Beaver.Commands.Components
{
	/// <summary>
	/// Der Funktionsschritt für Bauteile in "CmdMoveInPlane".
	/// <list type="">
    /// <item>Auswahl der Referenzebene, möglich sind Fläche, sichtbare Werkstück- und Bauteilbohrungen(mit Senkungen) 
    /// und NC-Tool Komponenten-Bohrungen(mit Senkungen)</item>
    /// <item>Pickpunkt1(Verschiebungsreferenzpunkt bestimmen): mögliche Komponenten { Fläche, Bearbeitung, Druckstück(PP_00002),
    /// Hilfskonstruktion(Point, PP_13101)}</item>
    /// <item>Pickpunkt2(Zielpunkt bestimmen): mögliche Komponenten { Fläche, Bearbeitung, Druckstück, Hilfskonstruktion}</item>
    /// </list> 
	/// </summary>
	public class CmdHowMoveInPlane : CmdHowMoveBase
	{
        /// <summary>
        /// World cursor point that GetPlacePoints fills on each preview and pick. In step 4 it is
        /// projected to give mPlacePoint.
        /// </summary>
        private VecXYZ mCursorWorld;
        /// <summary>
        /// True while the step 4 dialog is open. Mouse moves and clicks return at once until
        /// PlacingDlg_FormClosed clears it.
        /// </summary>
        bool mDialogOpen;

		/// <summary>
		/// Initialization 
		/// </summary>
		/// <param name="parentCmd"></param>
		public CmdHowMoveInPlane(CmdMdiBase parentCmd) : base(parentCmd)
		{
			if (mMdiParent == null) return;
			string hs1 = mMdiParent.StrMan.keeCom.TST_XYZN_Dreh;
			mTextFunction = mMdiParent.StrMan.com.Fun_Ver_EbenBel;
			mTextStep1 = mMdiParent.StrMan.sel.Ebene_Sel;
			mTextStep2 = mMdiParent.StrMan.sel.Anf_Pt_Sel;
			mTextStep3 = mMdiParent.StrMan.sel.Ziel_Pt_Sel + hs1;
			mTextStep4 = mMdiParent.StrMan.genRL.Abst_Ziel + hs1;
			SetStep1();
		}

		/// <summary>
		/// step1: Auswahl einer Referenzebene, möglich sind Fläche, sichtbare Werkstück- und Bauteilbohrungen(mit Senkungen) 
		/// und NC-Tool Komponenten-Bohrungen(mit Senkungen)
		/// </summary>
		protected void SetStep1()
		{
			if (mMdiParent == null) return;
			Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
			// 600: part, 70003:tool
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new[] { 600, 70003});
			// Clearing and refreshing the boxes removes previews left over from a later step when
			// a right click steps back to 1.
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			mStep = 1;
			ShowCurrendStatus();
		}

		protected void SetStep2()
		{
			mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.TypPolygon;
			// 600: part, 70013, 60003: interplaneTool
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new[] { 600, 70013, 60003 });
			if (mMdiParent == null) return;
			mStep = 2;
			ShowCurrendStatus();
		}

		protected void SetStep3()
		{
			Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.TypPolygon;
			// 600: part, 70013, 60003: tool
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new[] { 600, 70013, 60003 });
			if (mMdiParent == null) return;
			mStep = 3;
			ShowCurrendStatus();
		}


		protected void SetStep4()
		{
			Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.TypPolygon;
			// 600: part, 70013, 60003: tool
			mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new[] { 600, 70013, 60003 });
			if (mMdiParent == null) return;
			mStep = 4;
			ShowCurrendStatus();
		}

		/// <summary>
		/// Builds the target plane matrix from the tree node and the intersection point picked on
		/// the step 1 click, together with its inverse. mMatSrcPlane starts equal to the target, so
		/// the source and target planes coincide until a rotation.
		/// </summary>
		private void SetRefplane()
		{
			try
			{
				mMatTargetPlane = TreeCNC.GetPlaneMatrix(mMdiParent.NcTree, mCurrentTreeID, mCurrentInterPoint);
				mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);
				mMatSrcPlane = Matrix43.Clone(mMatTargetPlane);
			}
			catch (Exception)
			{
				// On failure the exception is passed on to the caller, so the step does not
				// advance with the previous plane matrices.
				throw;
			}
		}

		/// <summary>
		/// The to-do text is set only when getStepText returns a non-empty string for mStep;
		/// otherwise the previous text stays.
		/// </summary>
		public override void ShowCurrendStatus()
		{
			mMdiParent.SetStatusBarText_Function(mTextFunction);
			string stepInfo = getStepText(mStep);
			if (stepInfo.Length > 0)
			{
				mMdiParent.SetStatusBarText_ToDo(stepInfo + mTextStepExt);
			}
		}

		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
           
			// The check comes before the base handler, so nothing reacts to the mouse while the
			// dialog is open.
			if (mDialogOpen)
				return;
			base.OnContainerMouseMove(sender, e);
			try
			{
				mChildView = (ChildViewBase)sender;
               
                // Each case clears the boxes and running objects before drawing, so previews do
                // not pile up over successive mouse moves.
                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == false)
				{
					switch (mStep)
					{
						case 1:
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.ClearRunningObjs();
							Place_RunningPlane(ref mRefPlane);
							mMdiParent.view.RefreshBoxes();
							break;

						case 2:
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.ClearRunningObjs();
							if (GetPlacePoints(ref mCursorWorld, ref mHandlePoint))
							{
								AddRunningArrowObj(mCursorWorld, mHandlePoint, Color.Red);
								AddRuningCursorObj(mCursorWorld, Color.Red);
							}
							mMdiParent.view.RefreshBoxes();
							break;

						case 3:
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.ClearRunningObjs();
							if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
							{
								AddRunningArrowObj(mCursorWorld, mPlacePoint, Color.Red);
								AddRuningCursorObj(mCursorWorld, Color.Red);
								Place_RunningObjs();
							}
							mMdiParent.view.RefreshBoxes();
							break;

						case 4:
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.ClearRunningObjs();
                            if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
                            {
                                // The point GetPlacePoints wrote is replaced by the projection of
                                // the cursor point. Its return value only decides whether anything
                                // is drawn.
                                mPlacePoint = GetPointProjection(mCursorWorld);
                                AddRuningCursorObj(mCursorWorld, Color.Red);
                                Place_RunningsToShowTargetDistanceXYZ(null);
                                Place_RunningObjs();
                            }

							mMdiParent.view.RefreshBoxes();
							break;
					}
				}
			}
			catch (Exception ex)
			{ Globals.AddError(ex); }
		}

		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			try
			{
				if (mDialogOpen)
					return;
				mChildView = (ChildViewBase)sender;
                // mStep is decremented before the switch. For example, step 3 becomes 2 and
                // SetStep2 reapplies step 2's pick settings, while step 1 becomes 0 and GoBack
                // leaves the command.
                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == true)
                {
                    if (--mStep == 0)
                    {
                        GoBack();
                        return;
                    }
                    switch (mStep)
				    {
					    case 1:
						    SetStep1();
						    break;

					    case 2:
						    SetStep2();
						    break;

					    case 3:
						    SetStep3();
						    break;

					    case 4:
						    SetStep4();
						    break;

					    default:
						    break;
				    }
                    return;
                }
                if (mChildView.IsBeingDragged == true)
                    return;
				switch (mStep)
				{
					case 1:
                        // If SetRefplane throws, the catch below logs the error and SetStep2 is
                        // skipped, so the command stays in step 1.
                        SetRefplane();
                        SetStep2();
						break;

					case 2:
						GetPlacePoints(ref mCursorWorld, ref mHandlePoint);
						SetStep3();
						break;

					case 3:
						// Stored in mPlaceRefPoint, apart from mPlacePoint, which the step 3 and 4
						// previews overwrite on every mouse move.
						GetPlacePoints(ref mCursorWorld, ref mPlaceRefPoint);
						SetStep4();
						break;

					case 4:
						if (GetPlacePoints(ref mCursorWorld, ref mPlacePoint))
							mPlacePoint = GetPointProjection(mCursorWorld);
						// normal moving needs a confirmation at the end
						PlacingXYZDlg d = new PlacingXYZDlg(this, eXYZDlgTyp.xyz);
						d.TopMost = true;
						d.FormClosed += PlacingDlg_FormClosed;
						d.Show();
						mDialogOpen = true;
						mMdiParent.SetAllEnable(false);
						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{ Globals.AddError(ex); }
		}

		public override void OnContainerKeyUp(object sender, KeyEventArgs e)
		{
			base.OnContainerKeyUp(sender, e);
			// Only Ctrl combinations are handled here; other keys reach only the base handler.
			if (e.Control == false)
				return;

			switch (e.KeyCode)
			{
                // 揃える、整える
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

				default:
					break;
			}
		}

		/// <summary>
		/// The move runs only when the dialog reports isOK. The finally block re-enables the window
		/// and leaves the command whether the user confirmed, cancelled or the move threw.
		/// </summary>
		private void PlacingDlg_FormClosed(object sender, FormClosedEventArgs args)
		{

			try
			{
                if (((PlacingXYZDlg) sender).isOK)
				    MoveComponentsInPlane();
			}
			catch (Exception ex)
			{ Globals.AddError(ex); }
			finally
			{
				mDialogOpen = false;
				mMdiParent.SetAllEnable(true);
                GoBack();
			}
		}
	}
}
