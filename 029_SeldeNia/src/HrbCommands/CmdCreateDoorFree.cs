/*
 * Places a freely positioned door into a picked wall, either interactively or from supplied
 * coordinates. Interactively, a click on a wall (step 1) records the wall and builds a preview
 * door in a separate helper tree. Mouse moves in step 2 slide that preview along the wall, and the
 * next click opens a modeless door dialog. With its flag set, the second constructor skips
 * picking: the coordinate entry point opens the same dialog modally for a given wall and reports
 * the resulting aperture count. For both paths, mDlg_Closed inserts the door into the tree, then
 * restores the UI and clears state.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View3D;
using System.Drawing;
using SeldeNia.HrbWalls;
using SeldeNia.HrbCommands;
using SeldeNia.HRBDefaults;
using SeldeNia.HRBForms.Apertures;
using SeldeNia.CommonHRB;
using SeldeNia.HrbCommands.Create;
using SeldeNia.DraviVio;

namespace SeldeNia.HrbCommands
{
    namespace Create
    {
        public class CmdCreateDoorFree : CmdCreateDoor
        {
            #region Member

            /// <summary>
            /// Id of the preview door node inside mViewTree, or -1 while no preview exists.
            /// CreateDoorPufferTree sets it, and SetNewDoorMovements uses it to move the door
            /// without rebuilding the tree.
            /// </summary>
            int mPufDoorId = -1;
            /// <summary>
            /// World position of the picked wall's origin, read from the wall's movements. It is
            /// null after SetMembersBack, so CreateDoorPufferTree reads it again only when step 1
            /// did not set it.
            /// </summary>
            VecXYZ mWallStartPoint = null;
            /// <summary>
            /// Last component highlighted in step 1, passed by reference so HighligthTheWall can
            /// track the change between mouse moves; starts at -1.
            /// </summary>
            int mOldCompoID = -1;

            #endregion

            #region --- constructors -------------------------------------------------

            /// <summary>
            /// Interactive constructor: loads the command and prompt texts and starts at step 1.
            /// With no plugin it returns early and leaves the texts unset.
            /// </summary>
            public CmdCreateDoorFree(Plugin parentPlug)
                : base(parentPlug)
            {
                if (mPlugInHRB==null) return;
                mCommandText = mPlugInHRB.GetStringFromResMan("DoorFree");
                string strClickExt = mPlugInHRB.GetStringFromResMan("ClickExt");
                mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + strClickExt;
                mStepText2 = mPlugInHRB.GetStringFromResMan("FixPlacePoint") + strClickExt;
                mCmdStep = 1;
            }

            /// <summary>
            /// With the flag false this behaves like the interactive constructor. With it true it
            /// only stores the wall id and uuid that the coordinate entry point and mDlg_Closed
            /// read later, and sets no prompts or step.
            /// </summary>
            public CmdCreateDoorFree(bool IsCalledFromNemetschek, Plugin parentPlug, NCTreeStructW NemeTree, int WallID, string uuid)
                : base(IsCalledFromNemetschek, parentPlug, NemeTree)
            {
                if (mPlugInHRB == null) return;
                if (!IsCalledFromNemetschek)
                {
                    mCommandText = mPlugInHRB.GetStringFromResMan("DoorFree");
                    String strClickExt = mPlugInHRB.GetStringFromResMan("ClickExt");
                    mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + strClickExt;
                    mStepText2 = mPlugInHRB.GetStringFromResMan("FixPlacePoint") + strClickExt;
                    mCmdStep = 1;
                }
                else
                {
                    mNemePickedID = WallID;
                    mUUID = uuid;
                }
            }

            /// <summary>
            /// Non-interactive creation: resolves the stored wall and opens a modal dialog
            /// prefilled with the given position and size. After OK it returns the component's
            /// "AperCount" attribute; it returns 0 on cancel, on bad input, on a count of zero or
            /// less, or on any exception.
            /// </summary>
            public int CoordinateCreateForNemetschek(double PosX, double PosZ, double Width, double Height)
            {
                try
                {
                    // Negative sizes are rejected before any state changes; zero is accepted.
                    if (Height < 0 || Width < 0) return 0;

                    mTimberFinder = new TimberFinderFromTree(mProjectTree, mPlugInHRB);
                    mOrigPickedID = mNemePickedID;
                    if (mOrigPickedID < 0) return 0;
                    // The id is passed by reference and may be replaced by the id of the wall that
                    // owns the picked node. If no wall is found, nothing is created.
                    if (!mTimberFinder.FindHRBWallFromPickedID(ref mOrigPickedID)) return 0;

                    double PosInSapceX = 0.0;
                    double PosInSapceY = 0.0;
                    double PosInSpaceZ = 0.0;
                    TreeHelper.GetPointMovements(ref PosInSapceX,
                                                ref PosInSapceY,
                                                ref PosInSpaceZ,
                                                mOrigPickedID,
                                                mProjectTree);
                    mWallStartPoint = new VecXYZ(PosInSapceX, PosInSapceY, PosInSpaceZ);

                    TimberParams tp = mTimberFinder.GetTimberParams(mOrigPickedID);
                    mWallLength = tp.length;

                    // Enlargements are read from the project tree's layers for this wall and
                    // attached to the door before the dialog shows it.
                    mDoorCol[0].mEnlargements = ApertureEnlargement.GetApertureEnlargementsFromTreeLayers(mProjectTree, mOrigPickedID, true);

                    // Only X (along the wall) and Z (height) are used, and Y is forced to 0.
                    // Values are rounded to four decimals, e.g. a PosX of 1.234567 becomes 1.2346.
                    VecXYZ pos = new VecXYZ(Math.Round(PosX, 4), 0.0d, Math.Round(PosZ, 4));
                    VecXYZ size = new VecXYZ(Math.Round(Width, 4), 0.0d, Math.Round(Height, 4));

                    // Any earlier dialog is disposed first, so only one instance holds the door.
                    if (mDlg != null) mDlg.Dispose();
                    mDlg = new CreateDoorDlg(true, mPlugInHRB, mProjectTree, mOrigPickedID, pos, size);
                    mDlg.Aperture = mDoorCol[0];

                    InitDialogEvents();
                    // mDlg_Closed runs while the dialog closes, before ShowDialog returns. So on
                    // OK, the door has already been inserted and its id stored in
                    // mDoorCol[0].mTreeID by the time that id is read below.
                    mDlg.Closed += new EventHandler(mDlg_Closed);
                    DialogResult res = mDlg.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        // mDlg_Closed has replaced mDoorCol with a collection holding the dialog's
                        // aperture, so this reads the id of the door just inserted.
                        int compoID = mDoorCol[0].mTreeID;
                        int aperCount = TreeHelper.GetAttLong(mProjectTree, compoID, "AperCount");
                        if (aperCount > 0) return aperCount;
                    }

                    return 0;
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                    return 0;
                }
            }

            /// <summary>
            /// Step 1 click: clears any previous state and resolves the clicked node to its wall.
            /// It then records the wall origin and length, builds the first preview and moves to
            /// step 2.
            /// </summary>
            internal override void SetFirstStep()
            {
                try
                {
                    base.SetHRBPickFilter();
                    SetMembersBack();
                    // Without a project tree, the command steps back instead of picking.
                    if (mPlugInHRB.Raltalia.getNCTreeStruct == null)
                    {
                        SetStepsBack(2);
                        return;
                    }
                    mTimberFinder = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
                    // A click on empty space, or on a node with a negative id, leaves the command
                    // waiting in step 1, since SetMembersBack has already reset it.
                    if (mPlugInHRB.Raltalia.currentPickedObj == null) { return; }
                    mOrigPickedID = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                    if (mOrigPickedID < 0) { return; }

                    // A click on something that is not part of a wall keeps step 1 and shows the
                    // prompt again.
                    if (!mTimberFinder.FindHRBWallFromPickedID(ref mOrigPickedID)) 
                    {
                        SetStepsBack(1);
                        ShowCommandAndStatus();
                        return; 
                    }

                    double PosInSapceX = 0.0;
                    double PosInSapceY = 0.0;
                    double PosInSpaceZ = 0.0;
                    TreeHelper.GetPointMovements( ref PosInSapceX,
                                                ref PosInSapceY,
                                                ref PosInSpaceZ,
                                                mOrigPickedID,
                                                mPlugInHRB.Raltalia.getNCTreeStruct);
                    mWallStartPoint = new VecXYZ(PosInSapceX, PosInSapceY, PosInSpaceZ);

                    TimberParams tp = mTimberFinder.GetTimberParams(mOrigPickedID);
                    mWallLength = tp.length;
                    // mViewTree is null here after SetMembersBack, so this builds a new preview
                    // tree rather than moving an old one.
                    CreateModelAndBaseObj();

                    mCmdStep = 2;
                    ShowCommandAndStatus();

                    //setting the pickParameters into 3D space for third step
                    mModel.mParameter.mPickFilter = null;
                    mModel.mParameter.mUnPickFilter = null;
                    // Point picking with no filters lets step 2 read a model point anywhere under
                    // the cursor. SetSecondStep puts the HRB filter back.
                    mModel.mParameter.mPickTyp = ePickTypes.Point;
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }

            /// <summary>
            /// Step 2 click: opens the door dialog, then restores the HRB pick filter that step 1
            /// cleared. mCmdStep stays 2, so later clicks come here again, but SetThirdStep opens
            /// no second dialog while mDlg is set.
            /// </summary>
            internal override void SetSecondStep()
            {
                SetThirdStep();
                base.SetHRBPickFilter();
            }

            internal override void SetThirdStep()
            {
                try
                {
                    // Enlargements are reloaded from the live tree for the picked wall on each
                    // call, replacing those on the current door.
                    mDoorCol[0].mEnlargements = ApertureEnlargement.GetApertureEnlargementsFromTreeLayers(mPlugInHRB.Raltalia.getNCTreeStruct, mOrigPickedID, false);

                    // Only one modeless dialog exists at a time; mDlg_Closed sets mDlg back to
                    // null.
                    if (mDlg == null)
                    {
                        mDlg = new CreateDoorDlg(mPlugInHRB, mOrigPickedID, false);
                        mDlg.Aperture = mDoorCol[0];
                        InitDialogEvents();
                        // ResetEvents here pairs with InitEvents in mDlg_Closed, which restores
                        // the window events once the dialog is gone.
                        ResetEvents();
                        mDlg.Closed += new EventHandler(mDlg_Closed);
                        mDlg.Show();
                    }

                    // Escape and the other buttons and menus stay disabled until mDlg_Closed
                    // enables them again.
                    mPlugInHRB.Raltalia.AllowEscapeKey = false;
                    mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(false);
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }
            #endregion

            #region --- event functions ----------------------------------------------

            internal override void OnClick_Window(object sender, EventArgs e)
            {
                switch (mCmdStep)
                {
                    case 1:
                        SetFirstStep();
                        break;
                    case 2:
                        SetSecondStep();
                        break;
                    default:
                        SetStepsBack(40);
                        break;
                }
            }

            internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                try
                {
                    switch (mCmdStep)
                    {
                        case 1:
                            // Highlights the wall under the cursor; mOldCompoID carries the
                            // previous component between calls.
                            if (mPlugInHRB.Raltalia.currentPickedObj != null)
                                HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                            break;
                        case 2:
                            RefreshRaltaLiaBoxes();
                            mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                            // Without a model point under the cursor nothing is drawn, and the
                            // boxes cleared above stay cleared.
                            if ((mModel.mParameter.mCurModelPoint == null)) return;

                            // Only the X of the running point is used, as the door's start along
                            // the wall. For example, a cursor at X 1.5 places the door from 1.5 to
                            // 1.5 plus its width.
                            VecXYZ runningPoint = ComputeRunningPointOnTimber((int)mOrigPickedID,
                                                                                mPlugInHRB.Raltalia.getNCTreeStruct);
                            if (runningPoint == null) break;
                            double runningPointX = runningPoint.X;

                            mModel.AddRuningCursorObj(mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint,
                                                                    mPlugInHRB.Raltalia.GetRunningCursorWidth(), Color.Red);
                            mDoorCol[0].PositionInWall = runningPointX;
                            // mViewTree exists by now, so this only moves the preview door through
                            // SetNewDoorMovements.
                            CreateModelAndBaseObj();
                            break;
                        case 3:
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }

            }

            #endregion

            #region --- member functions ---------------------------------------------

            /// <summary>
            /// Rebuilds the preview boxes: it builds the helper tree on first use, or else moves
            /// its door. It then converts the tree to a solid model and adds only the door's
            /// objects to mModel; if solid creation fails, the boxes stay cleared.
            /// </summary>
            private void CreateModelAndBaseObj()
            {
                try
                {
                    mModel.ClearBoxes();
                    mModel.mParameter.mUnPickFilter = null;

                    if (mViewTree == null)
                    {
                        mViewTree = CreateDoorPufferTree(mOrigPickedID);
                    }
                    else
                    {
                        SetNewDoorMovements();
                    }

                    D3DSolidModel solid = new D3DSolidModel();
                    if (!solid.CreateFromNCTreeStruct(mViewTree, false)) return;
                    foreach (BeaverDll.View3D.XModel.MBaseObj iterObj in solid.objCollection)
                    {
                        if (iterObj == null) continue;
                        // 30001 is the machine number CreateDoorPufferTree gives the preview door,
                        // so the helper node and any other objects are skipped.
                        if (iterObj.filterNumber != 30001) continue;
                        iterObj.mBoxTyp = BeaverDll.eBoxTypes.Door_mess;
                        iterObj.mMaterialItem = 0;
                        mModel.boxCollection.Add(iterObj);
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }

            }

            /// <summary>
            /// Builds a standalone tree holding one helper node with the wall's matrix, so the
            /// coordinates below are local to the wall, plus a PLATE component sized like the door.
            /// It returns null if the component cannot be selected or made current, or on an
            /// exception. mViewTree then stays null and the next mouse move tries again.
            /// </summary>
            private NCTreeStructW CreateDoorPufferTree(int wallID)
            {
                try
                {
                    NCTreeStructW tree = new NCTreeStructW();
                    mViewWallId = tree.NODE_CreateLogicalClient(0, "Helpnode", mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMatrix(wallID));
                    
                    double distBoxFront, distWallCenter;
                    // distBoxFront becomes the preview's width argument, and distWallCenter the Y
                    // offset of the door line from the wall axis.
                    this.GetPreviewWidthAndPosForAper(mPlugInHRB.Raltalia.getNCTreeStruct, wallID, out distBoxFront, out distWallCenter);
                    tree.SetPlacingTyp(true);

                    // Normally set in step 1; this fallback reads movements from the new helper
                    // tree.
                    if (mWallStartPoint == null)
                    {
                        double PosInSapceX = 0.0;
                        double PosInSapceY = 0.0;
                        double PosInSpaceZ = 0.0;
                        TreeHelper.GetPointMovements(ref PosInSapceX,
                                                    ref PosInSapceY,
                                                    ref PosInSpaceZ,
                                                    wallID,
                                                    tree);
                        mWallStartPoint = new VecXYZ(PosInSapceX, PosInSapceY, PosInSpaceZ);
                    }

                    double startX = mDoorCol[0].PositionInWall;
                    double endX = startX + mDoorCol[0].Width;
                    // The door runs along X from its position to position plus width, at half its
                    // height above the parapet. For example, position 1.5, width 0.9, parapet 0
                    // and height 2.1 give X from 1.5 to 2.4 at Z 1.05.
                    double posZ = mDoorCol[0].Parapet + mDoorCol[0].Height * 0.5;
                    double width = distBoxFront;
                    string name = mPlugInHRB.GetStringFromResMan("Door");

                    if (!tree.NODE_SelectComponent("PLATE"))
                        return null;
                    XYZW start = new XYZW(startX, distWallCenter, posZ);
                    XYZW end = new XYZW(endX, distWallCenter, posZ);
                    // The door is placed under the helper node, so it inherits the wall's matrix.
                    tree.NODE_SetAsCurrent(mViewWallId);
                    mPufDoorId = tree.NODE_PlaceComponent(
                                                    name,
                                                    start,
                                                    end,
                                                    0.0,
                                                    width,
                                                    mDoorCol[0].Height);

                    if (!tree.NODE_SetAsCurrent(mPufDoorId))
                        return null;
                    // CreateModelAndBaseObj filters on this machine number.
                    tree.NODE_SetMachineNumber(30001);
                    return tree;
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                    return null;
                }
            }

            /// <summary>
            /// Moves the existing preview door to the current PositionInWall without rebuilding the
            /// tree. The node's movements are rewritten with the new X and the old Y and Z.
            /// </summary>
            private void SetNewDoorMovements()
            {
                try
                {
                    if (!mViewTree.NODE_SetAsCurrent(mPufDoorId)) return;

                    double selectedXPos = 0.0;
                    double yOrig = 0.0;
                    double zPos = 0.0;
                    TreeHelper.GetPointMovements(ref selectedXPos,
                                                ref yOrig,
                                                ref zPos,
                                                mPufDoorId,
                                                mViewTree);

                    // When the node carries exactly two movements, the first is kept and re-added
                    // ahead of the new one, so their order is unchanged. With any other count,
                    // only the new type-1 movement remains.
                    int count = mViewTree.NODE_MovementGetCnt();
                    MovementW zeit = null;

                    if (count == 2)
                    {
                        zeit = mViewTree.NODE_MovementGet(0);
                    }

                    mViewTree.NODE_MovementsClear();
                    if (zeit != null)
                    {
                        mViewTree.NODE_MovementAdd(2, zeit.dValX.ToString(), zeit.dValY.ToString(), zeit.dValZ.ToString());
                        mViewTree.NODE_MovementAdd(1, mDoorCol[0].PositionInWall.ToString(), yOrig.ToString(), zPos.ToString());
                    }
                    else
                        mViewTree.NODE_MovementAdd(1, mDoorCol[0].PositionInWall.ToString(), yOrig.ToString(), zPos.ToString());

                }

                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }

            /// <summary>
            /// Returns the command to its initial state: forgets the wall, the preview tree and its
            /// ids, clears the preview boxes and shows the step 1 prompt. Clearing mViewTree forces
            /// CreateDoorPufferTree on the next preview.
            /// </summary>
            private void SetMembersBack()
            {
                mOrigPickedID = -1;
                mViewWallId = -1;
                mPufDoorId = -1;
                mWallStartPoint = null;
                mViewTree = null;
                mModel.ClearBoxes();
                mCmdStep = 1;
                ShowCommandAndStatus();
            }

            #endregion

            #region --- dialog functions ---------------------------------------------

            /// <summary>
            /// Runs for both paths when the door dialog closes. When it returned OK with an
            /// aperture, the door is inserted: interactively through an undoable replace of the
            /// wall in the live tree, otherwise by replacing the wall branch of mProjectTree
            /// directly. The finally block always detaches, disposes and clears the dialog; in
            /// interactive mode it also restores the events, escape, buttons and license-dependent
            /// buttons.
            /// </summary>
            private void mDlg_Closed(object sender, EventArgs e)
            {
                try
                {
                    // On cancel or with no aperture, the interactive path resets to step 1. The
                    // flagged path keeps its state, and its caller returns 0.
                    if (mDlg.Aperture==null||mDlg.DialogResult != DialogResult.OK)
                    {
                        if (!IsCalledFromNemetschek)
                        {
                            SetMembersBack();
                            ResetDialogEvents();
                            RefreshRaltaLiaBoxes();
                        }
                        return;
                    }
                    else
                    {
                        //Collection init
                        NCTreeStructW tree;
                        if (!IsCalledFromNemetschek)
                            tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                        else
                            tree = mProjectTree;
                        // The collection is replaced so that it holds exactly the dialog's
                        // aperture, tagged with the stored uuid.
                        mDoorCol = new DoorCollection();
                        mDoorCol.Add(mDlg.Aperture);
                        mDoorCol[0].mTag = mUUID;

                        ResetDialogEvents();
                        int ids = -1;
                        // Returns the wall branch with the door added and reports the new door id
                        // through ids. A null result ends here, and the finally block still runs.
                        NCTreeStructW insTree = InsertDoorIntoTreeNEW(
                                                mOrigPickedID, 
                                                0, 
                                                tree, 
                                                false, 
                                                out ids,
                                                true,
                                                true);
                        if (insTree == null) return;
                        // Only a positive id is stored; otherwise mTreeID keeps the aperture's
                        // existing value.
                        if (ids > 0)
                            mDoorCol[0].mTreeID = ids;

                        if (!IsCalledFromNemetschek)
                        {
                            // Replaces the original wall with the new branch as one undo step
                            // named after the command, then resets for the next door.
                            MakeUndoReplaceObject(
                                                insTree, 
                                                mNewWallID, 
                                                mOrigPickedID, 
                                                mPlugInHRB.GetStringFromResMan("DoorFree"),
                                                mTimberFinder, 
                                                false,
                                                false
                                                );
                            SetMembersBack();
                        }
                        else
                            mProjectTree.BOUGH_Replace(mOrigPickedID, insTree, mNewWallID);
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
                finally
                {
                    //Delete event 
                    mDlg.Closed -= new EventHandler(mDlg_Closed);
                    //dispose dlg 
                    if (!mDlg.IsDisposed) mDlg.Dispose();
                    // Clearing mDlg lets SetThirdStep open a fresh dialog for the next door.
                    mDlg = null;
                    if (!IsCalledFromNemetschek)
                    {
                        //set allowed functions back
                        InitEvents();
                        mPlugInHRB.Raltalia.AllowEscapeKey = true;
                        mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(true);
                        mPlugInHRB.CheckButtonLicense();
                    }
                }
            }

            #endregion
        }
    }
}
