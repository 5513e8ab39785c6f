/*
 * Runs a three-click command that places an aperture in a ceiling, with mCmdStep moving from 1 to
 * 3 as the user clicks. Mouse moves do the tracking: in step 1 they record the hovered tree id and
 * surface point, and in steps 2 and 3 they project the cursor onto the ceiling plane. Each click
 * freezes those values. Step 1 derives the ceiling's matrix, its inverse and its plane, step 2
 * fixes the reference point, and step 3 hands everything to CreateApertureDlg. The handlers share
 * data only through the fields, so each click relies on the state gathered by the mouse moves
 * before it.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using SeldeNia.CommonHRB;
using SeldeNia.HRBForms.BeamCeiling;
using VelveRix;
using MCppLink;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SeldeNia.HrbCommands.Create
{
    /// <summary>
    /// This class contains the command sequence needed to create an aperture in a ceiling.
    /// Typical Steps are:
    /// 1.) select the ceiling
    /// 2.) fix the reference point
    /// 3.) fix the place point and open the aperture dialog
    /// </summary>
    #region --- Command Aperture---
    public class CmdCreateAperture : CommandBase
    {
        #region --- Variables ---
        private IPluginHost mRaltaliaRef;

        /// <summary>
        /// Ceiling plane through the first picked point, with its normal taken from the third row
        /// of mM. It is set on the step-1 click and used by every later cursor projection.
        /// </summary>
        private EqPlane mPlane;

        /// <summary>
        /// mM is the ceiling node's placement matrix and m_M its inverse. m_M maps model points
        /// into the ceiling's local frame and mM maps them back.
        /// </summary>
        private Matrix43 mM, m_M;

        /// <summary>
        /// mP0 is the picked surface point and later the fixed reference point. mP2 is the cursor
        /// projected onto the plane, and mP1 is the cursor point filled by GetRunningPointOnPlane,
        /// later reused as the arrow corner. mP is the cursor in scaled local coordinates.
        /// </summary>
        private VecXYZ mP, mP0, mP1, mP2;

        /// <summary>
        /// Tree id under the cursor during step 1, replaced by its parent id on the step-1 click.
        /// </summary>
        private int mComID;
        /// <summary>
        /// Running-cursor width, read once from the host and used for every cursor marker.
        /// </summary>
        private int mSize;
        #endregion
        #region --- Constructor ---
        public CmdCreateAperture(SeldeNia.Plugin plug) : base(plug)
        {
            mRaltaliaRef = plug.Raltalia;
            // Starts at ceiling selection; the three step texts below belong to steps 1 to 3.
            mCmdStep = 1;
            string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt");
            mCommandText = mPlugInHRB.GetStringFromResMan("CreateAperture");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectCeiling") + clickExt;
            mStepText2 = mPlugInHRB.GetStringFromResMan("FixRefPoint") + clickExt; ;
            mStepText3 = mPlugInHRB.GetStringFromResMan("FixPlacePoint") + clickExt; ;
            mSize = mRaltaliaRef.GetRunningCursorWidth();
        }  //CmdCreateAperture()
        #endregion

        #region --- internal ---
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        // Nothing valid has been hovered yet, so the click is ignored and the step
                        // stays at 1.
                        if (mComID < 0) return;
                        mRaltaliaRef.ClearBoxesFromPlugin();
                        //To rotate the sides of the aperture use PickFilter of 3DRobot
                        mRaltaliaRef.ViewModell.mParameter.mPickFilter = null;
                        // Picking switches away from the ceiling filter here; a right click while
                        // still in step 1 restores it through InitPickFilter.
                        mRaltaliaRef.ViewModell.mParameter.mPickTyp = ePickTypes.NCObj3DRobot;
                        // The hovered id belongs to a child, so the command works on the node one
                        // level up. If no parent id above 0 comes back, the step stays at 1 and
                        // the user must click again.
                        mComID = mRaltaliaRef.getNCTreeStruct.NODE_GetParentID(mComID,1);
                        if (mComID > 0)
                        {
                            mM = new Matrix43(mRaltaliaRef.getNCTreeStruct.NODE_GetMatrix(mComID));
                            m_M = Matrix43.Invert(mM);
                            
                            // mP0 still holds the surface point from the last step-1 mouse move,
                            // so the plane passes through the spot where the ceiling was clicked.
                            mPlane = new EqPlane(mP0, new VecXYZ(mM.M31, mM.M32, mM.M33));
                            mCmdStep = 2;
                            ShowCommandAndStatus();
                        }
                        break;
                    case 2:
                        mCmdStep = 3;
                        // Takes a copy of the projected cursor, so later mouse moves that
                        // overwrite mP2 do not shift the reference point.
                        mP0 = new VecXYZ(mP2);
                        ShowCommandAndStatus();
                        break;
                    case 3:
                        // Detaches the command's handlers before the dialog takes over; mCmdStep
                        // stays at 3.
                        ResetEvents();
                        mRaltaliaRef.EnableWhatButtonsAndMenues(false);
                        // The dialog receives both matrices, the reference point, the place point
                        // and the ceiling id, all as they stood at this click.
                        CreateApertureDlg ApertureDlg = new CreateApertureDlg(mPlugInHRB, mM, m_M, mP0, mP2, mComID);
                        ApertureDlg.Show(mRaltaliaRef.activeRaltaLiaWin.currentWindow);                        
                        break;
                    default: return;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }  //OnClick_Window()

        internal override void OnRightClick_Window()
        {
            try
            {
                // The step-1 click nulls the pick filter before its parent check, so a right click
                // while still in step 1 puts the ceiling filter back. In later steps a right click
                // only drops the highlight boxes.
                if (mCmdStep == 1)
                {
                    InitPickFilter();
                }
                else
                {
                    mRaltaliaRef.ClearBoxesFromPlugin();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }  //OnRightClick_Window()

        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            // No tracking happens while the view is dragged or the right button is held, so
            // nothing is drawn during view navigation.
            if (mPlugInHRB.Raltalia.IsBeingDragged() || mRightMouse) return;
            try
            {
                switch (mCmdStep)
                {
                    case 1:  //Select ceiling with beams                        
                        if (mRaltaliaRef.currentPickedObj != null)
                        {
                            mRaltaliaRef.ClearBoxesFromPlugin();
                            mComID = mRaltaliaRef.currentPickedObj.mCurrentTreeID;
                            mP0 = mRaltaliaRef.currentPickedObj.mCurModelPoint;
                            HighlightComponent(eBoxTypes.SELECTED, mP0, mComID);
                        }
                        break;
                    case 2:
                         mRaltaliaRef.ClearRunningsFromPlugin();                      
                         // Projects the cursor onto the ceiling plane: mP1 receives the cursor
                         // point and mP2 its projection.
                         mP2 = mRaltaliaRef.GetRunningPointOnPlane(mPlane, ref mP1, mRaltaliaRef.currentPickedObj);                        
                        mRaltaliaRef.ViewModell.AddRuningCursorObj(mP1, mSize, Color.Blue);
                        break;
                    case 3:
                        mRaltaliaRef.ClearBoxesFromPlugin();
                        mRaltaliaRef.ViewModell.ClearRunningObjs();
                        mP2 = mRaltaliaRef.GetRunningPointOnPlane(mPlane, ref mP1, mRaltaliaRef.currentPickedObj);
                        mRaltaliaRef.ViewModell.AddRuningCursorObj(mP1, mSize, Color.Blue);

                        mP = m_M.MultPoint(mP2 * 100);       //convert to mm
                        // Corner point: it takes X and Z from the cursor and Y from the reference
                        // point, both in the ceiling frame. Example: reference local (0, 10, 0)
                        // and cursor local (120, 40, 0) give the corner (120, 10, 0), so the
                        // arrows below run along local X and then local Y.
                        mP1 = new VecXYZ(mP.X, m_M.MultPoint(mP0 * 100).Y, mP.Z);
                        mP1 = mM.MultPoint(mP1) * 0.01;      //convert back from mm to m

                        mRaltaliaRef.AddRunningArrowObject(mP0, mP1);
                        mRaltaliaRef.AddRunningArrowObject(mP1, mP2);

                        // Builds a throwaway tree holding one beam in the ceiling frame, used only
                        // to get a preview solid.
                        NCTreeStructW CuttingArrow = new NCTreeStructW();
                        CuttingArrow.NODE_SetAsCurrent(CuttingArrow.NODE_CreateLogicalClient(0, "", mM.ConvertW()));
                        CuttingArrow.NODE_SelectComponent("BEAM");
                        // The beam ends lie 25 units either side of the cursor along local X, in
                        // the same scaled coordinates as mP.
                        var p1 = mP - new VecXYZ(25, 0, 0);
                        var p2 = mP + new VecXYZ(25, 0, 0);
                        CuttingArrow.NODE_PlaceComponent("", p1.convertW(), p2.convertW(), 0, 50, 0.1);                        
                        D3DSolidModel myRaltaliaObj = new D3DSolidModel();
                        // Tessellates the temporary tree; only its first object goes into the
                        // highlight boxes.
                        myRaltaliaObj.CreateFromNCTreeStruct(CuttingArrow, 0, false);
                        mRaltaliaRef.ViewModell.boxCollection.Add(myRaltaliaObj.objCollection[0]);
                        break;
                    default:
                        return;
                }
                // Reached only for steps 1 to 3, because the default case returns first.
                mRaltaliaRef.RefreshBoxesFromPlugin();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }  //OnMouseMove_Window()

        internal override void InitPickFilter()
        {
            // Limits picking to five fixed type ids; a new collection replaces any earlier filter.
            mRaltaliaRef.ViewModell.mParameter.mPickFilter = new intCollection();
            mRaltaliaRef.ViewModell.mParameter.mPickFilter.Add(90002);
            mRaltaliaRef.ViewModell.mParameter.mPickFilter.Add(90003);
            mRaltaliaRef.ViewModell.mParameter.mPickFilter.Add(90004);
            mRaltaliaRef.ViewModell.mParameter.mPickFilter.Add(90005);
            mRaltaliaRef.ViewModell.mParameter.mPickFilter.Add(90001);
        }  //initPickFilter()

        #endregion
    }  //CmdCreateAperture
    #endregion        
}  //SeldeNia.HrbCommands.Create
