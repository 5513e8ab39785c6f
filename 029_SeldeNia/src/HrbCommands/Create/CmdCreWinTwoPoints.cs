/*
 * Places a window in a wall by three clicks: the first picks the wall and the next two pick points
 * along it. The window is centred between the two points. mCmdStep selects what OnClick_Window and
 * OnMouseMove_Window do. During step 3 each mouse move recomputes the centre and draws the window
 * as a transparent green box, built from a small separate tree (mViewTree) that holds one window
 * node. The final click opens CreateWindowDlg, and mDlg_Closed either inserts the window into the
 * project tree with an undo entry or resets the command to step 1.
 */
using System;
using System.Windows.Forms;

using VelveRix;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;

using MCppLink;

using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;
using SeldeNia.DraviVio;

namespace SeldeNia.HrbCommands.Create
{
    /// <summary>
    /// creates a window in a wall, centered between two picked points
    /// </summary>
    public class CmdCreWinTwoPoints : CmdCreateWindow
    {
        /// <summary>
        /// X of the point that ComputeRunningPointOnTimber returns for the first click on the wall;
        /// only this coordinate is kept.
        /// </summary>
        private double mStartInWall = 0.0;
        /// <summary>
        /// Follows the cursor on every mouse move in step 3 and is overwritten by the final click,
        /// so the preview and the final placement use the same computation.
        /// </summary>
        private double mEndInWall  = 0.0;
        /// <summary>
        /// to highlight walls, if the cursor comes over in a windind situation
        /// </summary>
        int mOldCompoID = -1;

        /// <summary>
        /// Node id of the window inside mViewTree, or -1 before that tree exists;
        /// SetNewWindowMovements moves this node instead of rebuilding the tree.
        /// </summary>
        private int mPufWindowId = -1;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="parentPlug"></param>
        public CmdCreWinTwoPoints(Plugin parentPlug)
            : base(parentPlug)
        {
            // Without the plugin the texts and the step keep the values set by the base
            // constructor.
            if (mPlugInHRB == null)
                return;


            mCommandText = mPlugInHRB.GetStringFromResMan("WindowBetweenPoint");
            string addText = mPlugInHRB.GetStringFromResMan("ClickExt");
            // Each step text gets the same "ClickExt" suffix appended.
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + addText;
            mStepText2 = mPlugInHRB.GetStringFromResMan("ChooseFirstPoint") + addText;
            mStepText3 = mPlugInHRB.GetStringFromResMan("ChooseSecondPoint") + addText;
            mCmdStep = 1;
        }



        #region implements abstract class methods
        /// <summary>
        /// step 1, mouse left click, if active command 
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                // Resets the picked id, the preview tree, the boxes and the step to 1 before the
                // new pick is checked, so any early return below leaves the command waiting at
                // step 1.
                SetMembersBack();

                // With no project tree there is nothing to pick from, so the steps are set back to
                // 1.
                if (mPlugInHRB.Raltalia.getNCTreeStruct == null)
                {
                    SetStepsBack(1);
                    return;
                }

                // A new finder is built for every pick so that it works on the current project
                // tree.
                mTimberFinder = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);

                //PickedObj must have a id
                if (mPlugInHRB.Raltalia.currentPickedObj == null)
                {
                    return;
                }

                mOrigPickedID = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;

                //picked id must be > 0
                if (mOrigPickedID < 0)
                {
                    return;
                }

                // The id is passed by ref, so the rest of the command uses whatever id this call
                // leaves in mOrigPickedID; if no wall is found, the command stays at step 1.
                if (!mTimberFinder.FindHRBWallFromPickedID(ref mOrigPickedID))
                {
                    return;
                }

                TimberParams wallPara = mTimberFinder.GetTimberParams(mOrigPickedID);
                mWallLength = wallPara.length;

                //go to the next step
                mCmdStep = 2;

                //display the command text
                ShowCommandAndStatus();

                // Clearing both pick filters and switching to the crosshair makes the next clicks
                // deliver model points rather than picked objects.
                mModel.mParameter.mPickFilter = null;
                mModel.mParameter.mUnPickFilter = null;
                mModel.mParameter.mPickTyp = ePickTypes.ePICK_CROSSHAIR;

            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
        }//SetFirstStep

        /// <summary>
        /// go to the  second step, to enlarge or to place a window
        /// </summary>
        internal override void SetSecondStep()
        {
            // The next click now sets the end point instead of the start point.
            this.mCmdStep = 3; // step 3


            ShowCommandAndStatus();
        }//SetSecondStep

        /// <summary>
        /// step 3. Berechnung der neuen Position für das Fenster und aufrufen Dialog
        /// </summary>
        internal override void SetThirdStep()
        {
            // Recomputes the placement with the clicked end point, which also redraws the preview,
            // before the dialog opens.
            ComputeWindowPosition();

            SetFourthStep();

        }

        /// <summary>
        /// step 4, open the create aperture dlg
        /// </summary>
        internal override void SetFourthStep()
        {
            try
            {
                // The enlargements are read again from the wall's layers in the project tree on
                // every call, even when the dialog already exists.
                mWinCol[0].mEnlargements = SeldeNia.HRBDefaults.ApertureEnlargement.GetApertureEnlargementsFromTreeLayers(
                                                        mPlugInHRB.Raltalia.getNCTreeStruct, mOrigPickedID, true);

                //if the dialogbox does't exists, then create the box
                if (mDlg == null)
                {
                    //must be before the InitDialogEvent
                    mDlg = new SeldeNia.HRBForms.Apertures.CreateWindowDlg(mPlugInHRB, mOrigPickedID, false);
                    mDlg.Aperture = mWinCol[0];
                    // The middle option is preselected, and the mFront and mMiddle flags are set
                    // to match.
                    mDlg.rdbMiddle.Checked = true;
                    mDlg.mFront = false;
                    mDlg.mMiddle = true;

                    // The dialog must exist before its events are wired, as the comment above
                    // requires.
                    InitDialogEvents();
                    ResetEvents();

                    // This handler is detached again in the finally block of mDlg_Closed.
                    mDlg.Closed += new EventHandler(mDlg_Closed);
                    mDlg.Show();//show the dialog box
                }

                // While the dialog is open, Escape stays allowed and the other buttons and menus
                // are disabled; mDlg_Closed enables them again.
                mPlugInHRB.Raltalia.AllowEscapeKey = true;
                mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(false);
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch

        }//SetForthStep

        /// <summary>
        /// click function 
        /// </summary>
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            // Step 1 validates the wall pick, step 2 stores the start point, step 3 stores the end
            // point and opens the dialog, and any other step is sent back.
            switch (mCmdStep)
            {
                case 1:
                    SetFirstStep();
                    break;
                case 2:
                    // A click with no model point under the cursor is ignored and the step does
                    // not change.
                    if (mModel.mParameter.mCurModelPoint == null)
                        return;

                    //get the xPos on the wall
                    VecXYZ pos = ComputeRunningPointOnTimber(mOrigPickedID, mPlugInHRB.Raltalia.getNCTreeStruct);
                    if (pos == null)
                        return;

                    mStartInWall = pos.X;
               

                    SetSecondStep();
                    break;
                case 3:
                    if (mModel.mParameter.mCurModelPoint == null)
                        return;

                    VecXYZ posXYZ = ComputeRunningPointOnTimber(mOrigPickedID, mPlugInHRB.Raltalia.getNCTreeStruct);
                    if (posXYZ == null)
                        return;

                    mEndInWall = posXYZ.X;

                    SetThirdStep();
                    break;
                default:
                    // Any step other than 1, 2 or 3 is handled by SetStepsBack(40).
                    SetStepsBack(40);
                    break;
            }
        }//OnClick_Window

        /// <summary>
        /// this method is for mouse movement 
        /// </summary>
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        //highlight the wall, if the filter are set
                        if (mPlugInHRB.Raltalia.currentPickedObj != null)
                            HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    case 2:
                        // The previous cursor boxes are removed on every move, so only one running
                        // cursor is shown.
                        RefreshRaltaLiaBoxes();
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();

                        if (mModel.mParameter.mCurModelPoint == null)
                            return;

                        // Draws a red running cursor at the current model point; in step 2 nothing
                        // else is computed.
                        mModel.AddRuningCursorObj(mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint,
                                                            mPlugInHRB.Raltalia.GetRunningCursorWidth(), System.Drawing.Color.Red);
                        break;
                    case 3:
                        RefreshRaltaLiaBoxes();
                        mPlugInHRB.Raltalia.ClearBoxesFromPlugin();

                        if (mModel.mParameter.mCurModelPoint == null)
                            return;

                        //get the xPos on the wall
                        VecXYZ pos = ComputeRunningPointOnTimber(mOrigPickedID, mPlugInHRB.Raltalia.getNCTreeStruct);
                        if (pos == null)
                            return;

                        // Storing the end point here lets the preview follow the cursor before the
                        // second click.
                        mEndInWall = pos.X;

                        //create the nearby running cursor
                        mModel.AddRuningCursorObj(mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint,
                                                            mPlugInHRB.Raltalia.GetRunningCursorWidth(), System.Drawing.Color.Red);

                        ComputeWindowPosition();

                        break;
                }//switch
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
        }//OnMouseMove_Window


        #endregion implements abstract class methods

        //
        // private methods
        //

        #region private methods

        private void CreateModelAndBaseObj()
        {
            try
            {
                // Old preview boxes are dropped so that only the window at its new position is
                // drawn.
                mModel.ClearBoxes();
                mModel.mParameter.mUnPickFilter = null;

                // The first call builds the small preview tree; later calls only move the window
                // node that already exists in it.
                if (mViewTree == null)
                    mViewTree = CreateWindowPufferTree(mOrigPickedID);
                else
                    SetNewWindowMovements();

                // The solid model is built from the preview tree, not from the project tree, so
                // the wall itself is not changed while the user moves the cursor.
                D3DSolidModel b3DModel = new D3DSolidModel();

                if (!b3DModel.CreateFromNCTreeStruct(mViewTree, false))
                    return;

                foreach (BeaverDll.View3D.XModel.MBaseObj baseObj in b3DModel.objCollection)
                {
                    if (baseObj == null)
                    {
                        continue;
                    }

                    //nur die spezifischen Objekt zur Zeichnung des Fensters sollen verwendet werden
                    //machNr:30001 Fenster wird vom Programm verwendet, um das Fenster im Wandverbund zu erkennen
                    if (baseObj.filterNumber == (int)eMachineNumbers.eFLOORINGSTART/*Fenster*/)
                    {
                        baseObj.mBoxTyp = eBoxTypes.eTRANSPARENT_GREEN;
                        baseObj.mMaterialItem = 0;
                        mModel.boxCollection.Add(baseObj);
                    }
                }

                RefreshRaltaLiaBoxes();
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
        }//CreateModelAndBaseObj

        /// <summary>
        /// creates a tree with the node of the pufferholz to create the 3d-model
        /// </summary>
        /// <returns></returns>
        private NCTreeStructW CreateWindowPufferTree(int wallID)
        {
            try
            {
                // The helper node takes the wall's matrix from the project tree, so positions
                // given in wall coordinates land on the picked wall.
                NCTreeStructW tree = new NCTreeStructW();

                //create a help node with a dummy matrix
                mViewWallId = tree.NODE_CreateLogicalClient(0, "Helpnode",
                                                                        mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMatrix(wallID));
              
                tree.SetPlacingTyp(true);

                TimberParams wallParams = mTimberFinder.GetTimberParams(wallID, mPlugInHRB.Raltalia.getNCTreeStruct);

                // A height of -999999.0 is treated as a failed lookup and no preview tree is
                // built.
                if (wallParams.height == -999999.0)
                    return null;

                //now insert a plate in the tree
                double wPlace = mWinCol[0].PositionInWall;
                // At this point PositionInWall holds the window's left edge, set by
                // ComputeWindowPosition. For example, a left edge of 3.0 and a width of 1.0 give
                // an end of 4.0.
                double wPlaceEnd = wPlace + mWinCol[0].Width;

                string windowName = mPlugInHRB.GetStringFromResMan("Window");

                if (!tree.NODE_SelectComponent("PLATE"))
                    return null;

                // y puts the window in the middle of the wall thickness. z is the window's
                // vertical centre: a parapet of 0.9 and a height of 1.2 give 0.9 + 0.6 = 1.5.
                double yPlate = wallParams.width * 0.5;
                double zPlate = mWinCol[0].Parapet + (mWinCol[0].Height * 0.5);

                XYZW startP = new XYZW(wPlace, yPlate, zPlate);
                XYZW endP = new XYZW(wPlaceEnd, yPlate, zPlate);


                tree.NODE_SetAsCurrent(mViewWallId);

                //create the window with x-/y-/z-size
                mPufWindowId = tree.NODE_PlaceComponent(windowName, startP, endP,
                                                                                   0.0, wallParams.width, mWinCol[0].Height);

                // The window node must be current so that the machine number below is set on it,
                // not on the helper node.
                if (!tree.NODE_SetAsCurrent(mPufWindowId))
                    return null;


                //machine number for the window
                tree.NODE_SetMachineNumber((int)eMachineNumbers.eFLOORINGSTART);

                return tree;
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return null;
            }//catch
        }//CreateWindowPufferTree

        /// <summary>
        /// to create the new postion movements
        /// </summary>
        private void SetNewWindowMovements()
        {
            try
            {
                // If the window node cannot be made current, the preview stays where it was.
                if (!mViewTree.NODE_SetAsCurrent(mPufWindowId))
                    return;

                
                //get the left/top/depth of the window in the wall
                double dummy1 = 0.0;
                double top = 0.0;
                double depth = 0.0;
               
                // Only top and depth are used from the current movements; the first value is
                // replaced by the new x position.
                TreeHelper.GetPointMovements(ref dummy1, ref top, ref depth,
                                                                                                                                            mPufWindowId, mViewTree);

                int movCnt = mViewTree.NODE_MovementGetCnt();
 
                //get the farthest left position of the window
                MovementW mOld = null;
                // When exactly two movements exist, the first one (lowest number, the farthest
                // left position) is kept and re-added as a stretch.
                if (movCnt == 2)
                {
                    mOld = mViewTree.NODE_MovementGet(0); //the movement with the lowest movement number, is the farthest left postion 
                }

                //only the new position in the x direction
                mViewTree.NODE_MovementsClear();
                // The movements are rebuilt so that only the x value changes, with top and depth
                // kept. A kept stretch is added before the point movement.
                if (mOld != null)
                {
                    mViewTree.NODE_MovementAdd((int)eMoveFlags.MOV_STRECH, mOld.dValX.ToString(), mOld.dValY.ToString(), mOld.dValZ.ToString()); 
                    mViewTree.NODE_MovementAdd((int)eMoveFlags.MOV_POINT, mWinCol[0].PositionInWall.ToString(), top.ToString(), depth.ToString()); 
                }
                else
                    mViewTree.NODE_MovementAdd((int)eMoveFlags.MOV_POINT, mWinCol[0].PositionInWall.ToString(), top.ToString(), depth.ToString()); 
                       
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
        }//SetNewWindowMovements

        /// <summary>
        /// Clears the per-pick state, returns to step 1, refreshes the texts and restores the wall
        /// pick filter. It is used both when a new pick starts and after the dialog closes.
        /// </summary>
        private void SetMembersBack()
        {
            mOrigPickedID = -1;
            mViewWallId = -1;
            mViewTree = null;
            mModel.ClearBoxes();
            this.mCmdStep = 1; // step 1

            this.ShowCommandAndStatus();

            SetHRBPickFilter();
        }//SetMembersBack


        /// <summary>
        /// compute the new position for the window
        /// </summary>
        private void ComputeWindowPosition()
        {
            double wPlace = 0.0;

            // Takes the midpoint whatever the click order. For example, a start of 2.0 and an end
            // of 5.0 give 2.0 + 1.5 = 3.5, and a start of 5.0 and an end of 2.0 also give 3.5;
            // equal points give that point.
            if (mStartInWall < mEndInWall)
            {
                double diff2 = mEndInWall - mStartInWall;
                diff2 = Math.Abs(diff2);
                diff2 *= 0.5;
                wPlace = mStartInWall + diff2;
            }//if
            else
            {
                double diff2 = mStartInWall - mEndInWall;
                diff2 = Math.Abs(diff2);
                diff2 *= 0.5;
                wPlace = mEndInWall + diff2;
            }//else

            // The preview tree needs the left edge: with a width of 1.0 the centre 3.5 becomes 3.0
            // while the preview is built.
            wPlace -= mWinCol[0].Width * 0.5;
            mWinCol[0].PositionInWall = wPlace;
            CreateModelAndBaseObj();

            // Afterwards the centre is stored again, so outside this method PositionInWall holds
            // the midpoint of the two picked points.
            wPlace += mWinCol[0].Width * 0.5;
            mWinCol[0].PositionInWall = wPlace;
        }//ComputeWindowPosition

        #endregion private methods

        #region Events

        #region Events Dialog
        private void mDlg_Closed(object sender, EventArgs e)
        {
            try
            {
                // On cancel, or when the dialog has no aperture, nothing is inserted and the
                // command returns to step 1.
                if (mDlg.Aperture == null ||
                    mDlg.DialogResult == DialogResult.Cancel)
                {
                    SetMembersBack();

                    RefreshRaltaLiaBoxes();
                    ResetDialogEvents();
                    return;
                }

                // A new collection holding only the dialog's aperture replaces the old one, so the
                // insertion uses the values the user confirmed.
                mWinCol = new WindowCollection();
                mWinCol.Add(mDlg.Aperture);

                ResetDialogEvents(); 

                // If the insertion returns no tree, the method returns early; the finally block
                // still runs, but SetMembersBack is not called.
                NCTreeStructW resTree = InsertWindowIntoTreeNEW(mOrigPickedID, 0, mPlugInHRB.Raltalia.getNCTreeStruct, false, true, true);

                if (resTree == null)
                    return;

                // Records an undo entry for replacing the wall and refreshes the view before the
                // command is reset for the next wall.
                MakeUndoReplaceObject(resTree, mNewWallID, mOrigPickedID, mPlugInHRB.GetStringFromResMan("WindowFree"), mTimberFinder,
                                                                                                                                                    false, false);

                mPlugInHRB.Raltalia.RefreshAllFromPlugin(true, false, false, true);

                SetMembersBack();
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
            finally
            {
                // Runs on every path: it detaches and disposes the dialog and sets mDlg to null,
                // so the next SetFourthStep creates a fresh dialog. It also enables the buttons
                // and menus disabled while the dialog was open.
                mDlg.Closed -= new EventHandler(mDlg_Closed);

                if(!mDlg.IsDisposed)
                    mDlg.Dispose();

                mDlg = null;
                InitEvents();
                mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(true);
                mPlugInHRB.Raltalia.AllowEscapeKey = true;
                mPlugInHRB.CheckButtonLicense();
            }//finally
        }//mDlg_Closed

        #endregion Events Dialog


        #endregion Events
    }//CmdCreWinTwoPoints
}//SeldeNia.HrbCommand.Create
