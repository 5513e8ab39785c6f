/*
 * Lets the user pick a ceiling aperture and then a reference point, and opens the aperture dialog
 * with those inputs. In step 1, mouse moves remember the aperture under the cursor and its pick
 * point. The first click derives the ceiling part's matrix, its inverse and a plane through the
 * pick point, and switches picking to holes. In step 2, mouse moves project the cursor onto that
 * plane and draw two cursors and an arrow. The second click releases the events and passes the
 * matrices, the projected point and the aperture ID to CreateApertureDlg.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using VelveRix;
using MCppLink;
using SeldeNia.HrbCommands;
using SeldeNia.HRBForms.BeamCeiling;
using SeldeNia;

namespace SeldeNia.HrbCommands.Edit
{
    public class CmdEditAperture : CommandBase
    {
        IPluginHost mRaltalia;
        /// <summary>
        /// The step 2 plane passes through this point, which is set during step 1 mouse moves.
        /// </summary>
        VecXYZ mP0;     //PickPoint
        /// <summary>
        /// mP1 is filled by GetRunningPointOnPlane, and mP2 is its return value; mP2 is the point
        /// passed to the dialog.
        /// </summary>
        VecXYZ mP1;
        VecXYZ mP2;

        /// <summary>
        /// mM is the parent node's matrix and m_M is its inverse; both are passed to the dialog.
        /// </summary>
        Matrix43 mM;
        Matrix43 m_M;

        EqPlane mPlane;
        
        /// <summary>
        /// Tree ID of the aperture under the cursor. It is updated on every step 1 mouse move, so
        /// the aperture used is the one last hovered before the click.
        /// </summary>
        int mComID;
        int mSize;

        public CmdEditAperture(Plugin plug)
            : base(plug)
        {
            this.mRaltalia = plug.Raltalia;
            mCmdStep = 1;

            string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt"); 

            this.mCommandText = mPlugInHRB.GetStringFromResMan("EditAperture"); 
            this.mStepText1 = mPlugInHRB.GetStringFromResMan("SelectAperture") + clickExt ; 
            this.mStepText2 = mPlugInHRB.GetStringFromResMan("FixRefPoint") + clickExt; 

            mSize = mRaltalia.GetRunningCursorWidth();
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            if (mComID < 0)
                return;

            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        mCmdStep = 2;
                        ShowCommandAndStatus();

                        mRaltalia.ClearBoxesFromPlugin();
                        mRaltalia.ViewModell.mParameter.mPickFilter = null;
                        mRaltalia.ViewModell.mParameter.mPickTyp = ePickTypes.hole;

						// The parent in the NODE_UP direction supplies the coordinate system of
						// the aperture's ceiling part.
						int patchId = mRaltalia.getNCTreeStruct.NODE_GetParentID(mComID, (int)NodeNivo.NODE_UP);
                        mM = new Matrix43(mRaltalia.getNCTreeStruct.NODE_GetMatrix(patchId));
                        m_M = Matrix43.Invert(mM);

                        // The plane's normal is the matrix's third row (M31, M32, M33), so the
                        // step 2 cursor stays in that part's plane.
                        mPlane = new EqPlane(mP0, new VecXYZ(mM.M31, mM.M32, mM.M33));

                        break;

                    case 2:
                        // Events are reset and the host's buttons are disabled before the
                        // non-modal dialog opens, so the dialog takes over the editing.
                        ResetEvents();
                        mRaltalia.EnableWhatButtonsAndMenues(false);
                        mRaltalia.ViewModell.ClearRunningObjs();
                        CreateApertureDlg dlg = new CreateApertureDlg(mPlugInHRB, mM, m_M, mP2, null, mComID);
                        dlg.Text = this.mCommandText;
                        dlg.Show(mRaltalia.activeRaltaLiaWin.currentWindow);
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void OnRightClick_Window()
        {
            try
            {
                // A right click in step 1 restores the aperture pick filter.
                if (mCmdStep == 1)
                {
                    InitPickFilter();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Nothing is tracked while the view is being dragged or the right mouse button is
            // held.
            if (mPlugInHRB.Raltalia.IsBeingDragged() || this.mRightMouse)  // bei verschieben wird funktion nicht benötigt
                return;
            try
            {
                if (mCmdStep == 1)
                {
                    if (mRaltalia.currentPickedObj != null)
                    {
                        mRaltalia.ClearBoxesFromPlugin();

                        mComID = mRaltalia.currentPickedObj.mCurrentTreeID;
                        mP0 = mRaltalia.currentPickedObj.mCurModelPoint;
                        this.HighlightComponent(eBoxTypes.runningObj, mP0, mComID);
                    }
                }
                else if (mCmdStep == 2)
                {
                    mRaltalia.ViewModell.ClearRunningObjs();
                    mP2 = mRaltalia.GetRunningPointOnPlane(mPlane, ref mP1, mRaltalia.currentPickedObj);
                    mRaltalia.ViewModell.AddRuningCursorObj(mP1, mSize, System.Drawing.Color.Blue);
                    mRaltalia.ViewModell.AddRuningCursorObj(mP2, mSize, System.Drawing.Color.Red);
                    mRaltalia.AddRunningArrowObject(mP1, mP2);
                }
                else
                    return;
                // Both steps draw into the box list, which is refreshed once here.
                mRaltalia.RefreshBoxesFromPlugin();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void InitPickFilter()
        {
            mRaltalia.ViewModell.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
            mRaltalia.ViewModell.mParameter.mPickFilter.Add((int)ePickFilterType.ceilingAperture);
        }
    }
}
