/*
 * Places a window at a freely chosen point on a wall, either interactively in two click steps or
 * directly from given coordinates through CoordinateCreateForNemetschek. In the interactive path
 * the first click resolves the wall and builds a preview in a helper tree, mouse moves in step 2
 * shift that preview so that its start follows the cursor along the wall, and the second click
 * opens a non-modal window dialog. The coordinate path works on mProjectTree with the wall ID
 * passed to the second constructor and shows the dialog modally. Both paths end in mDlg_Closed,
 * which inserts the window; only the interactive path registers an undo step and resets, while the
 * other replaces the wall in mProjectTree directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using SeldeNia.HrbCommands.Create;

namespace SeldeNia.HrbCommands.Create
{
    /// <summary>
    /// Relies on CmdCreateWindow for the window collection, the dialog field, the project tree and
    /// InsertWindowIntoTreeNEW.
    /// </summary>
    public class CmdCreateWindowFree : CmdCreateWindow
    {
        /// <summary>
        /// Node ID of the preview part in mViewTree; SetMembersBack resets it to -1 together with
        /// the tree.
        /// </summary>
        private int mPufWindowId = -1;
        /// <summary>
        /// Passed by ref to HighligthTheWall, which keeps in it the component highlighted on the
        /// previous mouse move.
        /// </summary>
        private int mOldCompoID = -1;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parentPlug"></param>
        public CmdCreateWindowFree(Plugin parentPlug)
            : base(parentPlug)
        {
            // if the plugin is not loaded then return
            if (this.mPlugInHRB == null) return;
            mCommandText = this.mPlugInHRB.GetStringFromResMan("WindowFree");
            string strClickExt = this.mPlugInHRB.GetStringFromResMan("ClickExt");
            this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelectWall") + strClickExt;
            this.mStepText2 = this.mPlugInHRB.GetStringFromResMan("FixPlacePoint") + strClickExt;
            // The command starts in wall-picking mode, so the first click goes to SetFirstStep.
            this.mCmdStep = 1;
        }

        /// <summary>
        /// Konstruktor Welvorio/Nemetschek
        /// </summary>
        /// <param name="parentPlug"></param>
        public CmdCreateWindowFree(bool IsCalledFromNemetschek, Plugin parentPlug, NCTreeStructW NemeTree, int WallID, string uuid)
            : base(IsCalledFromNemetschek, parentPlug, NemeTree)
        {
            // if the plugin is not loaded then return
            if (this.mPlugInHRB == null) return;

            // Only the interactive case needs the prompt texts and step counter; with the flag
            // set, the target wall ID and UUID are stored for CoordinateCreateForNemetschek and
            // for tagging the window.
            if (!IsCalledFromNemetschek)
            {
                mCommandText = this.mPlugInHRB.GetStringFromResMan("WindowFree");
                string strClickExt = this.mPlugInHRB.GetStringFromResMan("ClickExt");
                this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelectWall") + strClickExt;
                this.mStepText2 = this.mPlugInHRB.GetStringFromResMan("FixPlacePoint") + strClickExt;
                this.mCmdStep = 1;
            }
            else
            {
                this.mNemePickedID = WallID;
                this.mUUID = uuid;
            }
        }

        /// <summary>
        /// Aufruf aus Nemetschek, mit den Koordinaten wird gleich das Fenster gesetzt
        /// </summary>
        /// <param name="PosX"></param>
        /// <param name="PosZ"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        /// <returns></returns>
        public int CoordinateCreateForNemetschek(double PosX, double PosZ, double Width, double Height)
        {
            try
            {
                // Only negative values are rejected, so a zero width or height goes on to the
                // dialog.
                if (Height < 0 || Width < 0) return 0;
                // This path searches mProjectTree, not the tree of the interactive view.
                this.mTimberFinder = new SeldeNia.CommonHRB.TimberFinderFromTree(this.mProjectTree, mPlugInHRB);
                this.mOrigPickedID = this.mNemePickedID;
                if (this.mOrigPickedID < 0) return 0;
                if (!this.mTimberFinder.FindHRBWallFromPickedID(ref this.mOrigPickedID)) return 0;
                SeldeNia.CommonHRB.TimberParams tpm = this.mTimberFinder.GetTimberParams(this.mOrigPickedID);
                this.mWallLength = tpm.length;

                this.mWinCol[0].mEnlargements = SeldeNia.HRBDefaults.ApertureEnlargement.GetApertureEnlargementsFromTreeLayers(this.mProjectTree, this.mOrigPickedID, true);

                // Position and size are rounded to four decimals; only X and Z are used, Y stays
                // 0.
                VecXYZ VecPos = new VecXYZ(Math.Round(PosX, 4), 0, Math.Round(PosZ, 4));
                VecXYZ VecSim = new VecXYZ(Math.Round(Width, 4), 0, Math.Round(Height, 4));

                // Any dialog left from an earlier call is disposed before a new one is made.
                if (this.mDlg != null) this.mDlg.Dispose();
                this.mDlg = new HRBForms.Apertures.CreateWindowDlg(true, this.mPlugInHRB, this.mProjectTree,
                                                                   this.mOrigPickedID, VecPos, VecSim);
                this.mDlg.Aperture = this.mWinCol[0];
                InitDialogEvents();
                this.mDlg.Closed += new EventHandler(mDlg_Closed);
                // ShowDialog blocks until the dialog is closed; mDlg_Closed runs during the close,
                // so the window is already inserted and mTreeID set when this line returns.
                DialogResult dlgAn = this.mDlg.ShowDialog();

                if (dlgAn != DialogResult.OK) return 0;

                // mWinCol was replaced in mDlg_Closed by a collection holding the dialog's
                // aperture, so this reads the tree ID that the insertion gave back.
                int treeID = this.mWinCol[0].mTreeID;
                int aperCnt = DraviVio.TreeHelper.GetAttLong(mProjectTree, treeID, "AperCount");
                if (aperCnt > 0) return aperCnt;

                return 0;
            }
            catch (Exception Exept)
            {
                Globals.AddError(Exept);
                return 0;
            }
        }

        # region private Functions

        /// <summary>
        /// Handles the wall-picking click; only when the wall is found and the preview is built
        /// does the command go on to step 2, otherwise it stays at 1 as set by SetMembersBack.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                //member stehen immer auf 0
                this.SetMembersBack();
                //Nochmal prüfen ob die Wand noch eine ist
                if (this.mPlugInHRB.Raltalia.getNCTreeStruct == null)
                {
                    base.SetStepsBack(1);
                    return;
                }
                //Suchen nach der Wand
                this.mTimberFinder = new SeldeNia.CommonHRB.TimberFinderFromTree(this.mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
                if (this.mPlugInHRB.Raltalia.currentPickedObj == null)
                {
                    return;
                }
                this.mOrigPickedID = this.mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if (this.mOrigPickedID < 0)
                {
                    return;
                }
                // mOrigPickedID is passed by ref and is then used as the wall ID for the preview,
                // the dialog and the insertion.
                if (!this.mTimberFinder.FindHRBWallFromPickedID(ref this.mOrigPickedID))
                {
                    return;
                }
                SeldeNia.CommonHRB.TimberParams tpm = this.mTimberFinder.GetTimberParams(this.mOrigPickedID);
                this.mWallLength = tpm.length;

                // The preview is built at once with the collection's current PositionInWall; mouse
                // moves in step 2 then shift it.
                this.CreateModelAndBaseObj(); //das BaseModel und das BaseObj aufsetzen
                this.mCmdStep = 2;
                this.ShowCommandAndStatus();
                // Clearing both filters while picking walls lets the placement click land anywhere
                // on the wall.
                this.mModel.mParameter.mPickFilter = null;
                this.mModel.mParameter.mUnPickFilter = null;
                this.mModel.mParameter.mPickTyp = ePickTypes.ePWall;
            }
            catch (Exception Exept)
            {
                Globals.AddError(Exept);
            }
        }

        /// <summary>
        /// The second click opens the dialog first and then restores the picking filter that
        /// SetFirstStep cleared.
        /// </summary>
        internal override void SetSecondStep()
        {
            //zuerst die Wird für das Bauteil hochsetzen
            SetThirdStep();
            //Filter setzen
            base.SetHRBPickFilter();
        }

        /// <summary>
        /// Loads the wall's opening enlargements and log-cabin parameters into the window and opens
        /// the dialog if none is open. mCmdStep is not changed, so further clicks only reload these
        /// values while the dialog stays open.
        /// </summary>
        internal override void SetThirdStep()
        {
            try
            {
                //die Öffnungsvergrößerungen holen
                this.mWinCol[0].mEnlargements = SeldeNia.HRBDefaults.ApertureEnlargement.GetApertureEnlargementsFromTreeLayers(this.mPlugInHRB.Raltalia.getNCTreeStruct, this.mOrigPickedID, true);
                ////Holen von Stielen in der Öffnung		
                this.mWinCol[0].mLogParams = SeldeNia.HrbWalls.LogcabinApertureParam.GetLogcabinApertrueParamFromWall(this.mProjectTree, this.mOrigPickedID);

                if (this.mDlg == null)
                {
                    this.mDlg = new SeldeNia.HRBForms.Apertures.CreateWindowDlg(this.mPlugInHRB, this.mOrigPickedID, false);
                    this.mDlg.Aperture = this.mWinCol[0];
                    InitDialogEvents();
                    ResetEvents();
                    this.mDlg.Closed += new EventHandler(mDlg_Closed);
                    // Non-modal, so the insertion happens later in mDlg_Closed.
                    this.mDlg.Show();
                }
                //Set Buttons to disabled
                this.mPlugInHRB.Raltalia.AllowEscapeKey = true;
                // Buttons and menus stay disabled until mDlg_Closed re-enables them.
                this.mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(false);
            }
            catch (Exception Exept)
            {
                Globals.AddError(Exept);
            }
        }
        # endregion private Functions

        #region MouseKlick Function

        /// <summary>
        /// Innerhalb dieser Funktion ist jeweils die Wand ausgesucht worden.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            // Step 1 picks the wall and step 2 opens the dialog; any other value sends the command
            // back through SetStepsBack.
            switch (this.mCmdStep)
            {
                case 1:
                    this.SetFirstStep();
                    break;
                case 2:
                    this.SetSecondStep();
                    break;
                default:
                    base.SetStepsBack(40);
                    break;
            }
        }

        #endregion mouseklick

        #region MouseMove

        /// <summary>
        /// Innerhalb dieser Funktion wird das Rendering und Tooltiptext bewegt
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                switch (this.mCmdStep)
                {
                    // Step 1 highlights the wall under the cursor before it is picked.
                    case 1:
                        if (this.mPlugInHRB.Raltalia.currentPickedObj != null)
                            base.HighligthTheWall(this.mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    case 2:
                        // The previous move's boxes are refreshed and cleared before the red
                        // running cursor and the preview are drawn again.
                        base.RefreshRaltaLiaBoxes();
                        this.mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        if (this.mModel.mParameter.mCurModelPoint == null)
                            return;
                        // The X of the returned point is the cursor's position measured along the
                        // picked wall.
                        VecXYZ Pos = this.ComputeRunningPointOnTimber(
                                this.mOrigPickedID,
                                this.mPlugInHRB.Raltalia.getNCTreeStruct);
                        if (Pos == null)
                            return;
                        double inWallPos = Pos.X;
                        this.mModel.AddRuningCursorObj(this.mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint,
                            this.mPlugInHRB.Raltalia.GetRunningCursorWidth(), Color.Red);
                        // The cursor marks the window's start edge, not its centre: with X 2.0 and
                        // Width 1.2 the preview spans 2.0 to 3.2.
                        this.mWinCol[0].PositionInWall = inWallPos;
                        this.CreateModelAndBaseObj();
                        break;
                    // Step 3 is never set in this class, so this case does nothing.
                    case 3:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception Except)
            {
                Globals.AddError(Except);
            }
        }

        # endregion MouseMove

        # region Helpperfunktions

        /// <summary>
        /// Rebuilds the preview boxes: creates the helper tree on first use, afterwards only moves
        /// the preview part, then copies its solids into the view's boxes.
        /// </summary>
        private void CreateModelAndBaseObj()
        {
            try
            {
                this.mModel.ClearBoxes();
                this.mModel.mParameter.mUnPickFilter = null;
                // mViewTree is null after SetMembersBack, so the first preview after a reset
                // builds a new helper tree.
                if (this.mViewTree == null)
                {
                    this.mViewTree = this.CreateWindowPufferTree(this.mOrigPickedID);
                }
                else
                {
                    this.SetNewWindowMovements();
                }
                // Create Objects for inWall picking
                BeaverDll.View3D.D3DSolidModel tempModel = new BeaverDll.View3D.D3DSolidModel();
                if (!tempModel.CreateFromNCTreeStruct(this.mViewTree, false))
                    return;
                foreach (BeaverDll.View3D.XModel.MBaseObj bo in tempModel.objCollection)
                {
                    if (bo == null)
                        continue;

                    // Only solids with machine number 30001, the number given to the preview part
                    // in CreateWindowPufferTree, are shown; they are turned into wall boxes with
                    // material item 0.
                    if (bo.filterNumber == 30001)
                    {
                        // The clone is added, so the box collection holds its own object rather
                        // than one owned by tempModel, which is cleared next.
                        BeaverDll.View3D.XModel.MBaseObj lo = bo.Clone();
                        lo.mBoxTyp = eBoxTypes.WALL;
                        lo.mMaterialItem = 0;
                        this.mModel.boxCollection.Add(lo);
                    }
                }
                tempModel.Clear(true);
                tempModel = null;
            }
            catch (Exception EX)
            {
                Globals.AddError(EX);
            }
        }

        /// <summary>
        /// Moves the preview part to the current PositionInWall by rewriting its movements instead
        /// of rebuilding the helper tree.
        /// </summary>
        private void SetNewWindowMovements()
        {
            try
            {
                if (!this.mViewTree.NODE_SetAsCurrent(this.mPufWindowId))
                    return;
                double y = 0;
                double z = 0;
                double x = 0;
                //hier die alten X Bewegungen holen
                DraviVio.TreeHelper.GetPointMovements(ref x, ref y, ref z, this.mPufWindowId, this.mViewTree);
                //Bewegung holen
                int cnt = mViewTree.NODE_MovementGetCnt();
                MCppLink.MovementW moveTemplate = null;
                // With exactly two movements the first is kept and re-added before the new
                // position movement; with any other count only the position movement remains.
                if (cnt == 2)
                {
                    moveTemplate = mViewTree.NODE_MovementGet(0);
                }
                //Bewegungen auf eins setzen
                mViewTree.NODE_MovementsClear();
                if (moveTemplate != null)
                {
                    mViewTree.NODE_MovementAdd(2, moveTemplate.dValX.ToString(),
                                                  moveTemplate.dValY.ToString(),
                                                  moveTemplate.dValZ.ToString());
                    mViewTree.NODE_MovementAdd(1, this.mWinCol[0].PositionInWall.ToString(),
                                                  y.ToString(), z.ToString());
                }
                else mViewTree.NODE_MovementAdd(1, this.mWinCol[0].PositionInWall.ToString(),
                                                    y.ToString(), z.ToString());

            }
            catch (Exception EX)
            {
                Globals.AddError(EX);
            }
        }

        /// <summary>
        /// Builds a standalone tree holding a helper node placed with the wall's matrix and one
        /// plate for the window opening; returns null if selecting the component or the placed part
        /// fails.
        /// </summary>
        private NCTreeStructW CreateWindowPufferTree(int wallID)
        {
            try
            {
                NCTreeStructW viewTree = new NCTreeStructW();
                // The wall's matrix puts the helper node in the wall's frame, so PositionInWall
                // works directly as X.
                this.mViewWallId = viewTree.NODE_CreateLogicalClient(0, "Helpnode",
                     this.mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMatrix(wallID));
                double wallheight;
                double wallThickness;
                // The two out values fill the fifth argument of NODE_PlaceComponent and the Y of
                // both end points.
                GetPreviewWidthAndPosForAper(this.mPlugInHRB.Raltalia.getNCTreeStruct, wallID,
                                                    out wallheight, out wallThickness);
                viewTree.SetPlacingTyp(true);

                double Xp = this.mWinCol[0].PositionInWall;
                double Xe = Xp + this.mWinCol[0].Width;
                // Zp is the window's vertical middle: Parapet 0.9 and Height 1.2 give 0.9 + 0.6 =
                // 1.5.
                double Zp = this.mWinCol[0].Parapet + this.mWinCol[0].Height * 0.5;
                double Yp = wallheight;
                string Name = this.mPlugInHRB.GetStringFromResMan("Window");
                if (!viewTree.NODE_SelectComponent("PLATE")) return null;
                XYZW punktQ = new XYZW(Xp, wallThickness, Zp);
                XYZW punktR = new XYZW(Xe, wallThickness, Zp);
                viewTree.NODE_SetAsCurrent(this.mViewWallId);
                // The plate runs along X from Xp to Xe under the helper node; its ID is kept for
                // SetNewWindowMovements.
                this.mPufWindowId = viewTree.NODE_PlaceComponent(Name, punktQ, punktR, 0.0, Yp, this.mWinCol[0].Height);
                if (!viewTree.NODE_SetAsCurrent(this.mPufWindowId)) return null;
                // Marks the preview part so that CreateModelAndBaseObj can find its solids.
                viewTree.NODE_SetMachineNumber(30001);
                return viewTree;
            }
            catch (Exception WinEx)
            {
                Globals.AddError(WinEx);
                return null;
            }
        }

        # endregion Helperfunktions

        # region Eventhandler

        /// <summary>
        /// Set all members to 0,
        /// called from different functions
        /// </summary>
        private void SetMembersBack()
        {
            // Returns to step 1 and restores the picking filter; clearing mViewTree and
            // mPufWindowId makes the next preview build a new tree.
            this.mOrigPickedID = -1;
            this.mViewWallId = -1;
            this.mPufWindowId = -1;
            this.mViewTree = null;
            this.mModel.ClearBoxes();
            this.SetHRBPickFilter();
            this.mCmdStep = 1;
            this.ShowCommandAndStatus();
        }

        /// <summary>
        /// Eventhandler des Form CreateWindowdlg
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mDlg_Closed(object sender, EventArgs e)
        {
            try
            {
                // Any result other than OK, or no aperture, ends without inserting; only the
                // interactive path is reset, since the coordinate path reads the dialog result
                // itself.
                if (this.mDlg.Aperture == null || this.mDlg.DialogResult != DialogResult.OK)
                {
                    if (!this.IsCalledFromNemetschek)
                    {
                        this.SetMembersBack();
                        this.ResetDialogEvents();
                        this.RefreshRaltaLiaBoxes();
                    }
                    return;
                }

                // The coordinate path inserts into mProjectTree; the interactive path uses the
                // view's tree.
                NCTreeStructW usedTree;
                if (!this.IsCalledFromNemetschek)
                    usedTree = this.mPlugInHRB.Raltalia.getNCTreeStruct;
                else usedTree = this.mProjectTree;

                this.mWinCol = new SeldeNia.HrbWalls.WindowCollection();
                this.mWinCol.Add(this.mDlg.Aperture);
                // The stored UUID goes with the window as its tag.
                this.mWinCol[0].mTag = this.mUUID;
                this.ResetDialogEvents();

                NCTreeStructW tree;
                int treeID = -1;
                // treeID is set by the call and copied to the window only when it is positive, for
                // CoordinateCreateForNemetschek to read.
                tree = InsertWindowIntoTreeNEW(this.mOrigPickedID, 0,
                    usedTree, false, out treeID, true, true);
                if (tree == null) return;
                if (treeID > 0) this.mWinCol[0].mTreeID = treeID;
                // Only the interactive path records an undo step and resets; the coordinate path
                // swaps the wall's subtree in mProjectTree directly with BOUGH_Replace.
                if (!this.IsCalledFromNemetschek)
                {
                    this.MakeUndoReplaceObject(tree, this.mNewWallID, this.mOrigPickedID,
                    this.mPlugInHRB.GetStringFromResMan("WindowFree"), mTimberFinder, false, false);
                    SetMembersBack();
                }
                else this.mProjectTree.BOUGH_Replace(
                    this.mOrigPickedID, tree, this.mNewWallID);
            }
            catch (Exception Exept)
            {
                Globals.AddError(Exept);
            }
            finally
            {
                // Runs on every path: the handler is unhooked and the dialog released so a new one
                // can be made; events, buttons and licence checks are restored only for the
                // interactive path, which disabled them.
                this.mDlg.Closed -= new EventHandler(mDlg_Closed);
                //if you have a Form opened, call close, than the object is already disposed.
                if (!mDlg.IsDisposed) this.mDlg.Dispose();
                this.mDlg = null;
                if (!this.IsCalledFromNemetschek)
                {
                    this.InitEvents();
                    this.mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(true);
                    this.mPlugInHRB.Raltalia.AllowEscapeKey = true;
                    this.mPlugInHRB.CheckButtonLicense();
                }
            }
        }
        # endregion
    }
}
