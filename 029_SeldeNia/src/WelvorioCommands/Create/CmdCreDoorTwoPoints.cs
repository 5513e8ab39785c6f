/*
 * Places a door centred between two points the user clicks on a wall, in three click steps
 * followed by a dialog. OnClick_Window drives mCmdStep: step 1 resolves the picked object to a
 * wall, step 2 stores the first point's position along the wall, and step 3 stores the second
 * point and opens the door dialog. While the pointer moves in step 3, the second point follows the
 * cursor and ComputeDoorPosition rebuilds a preview in a separate helper tree, mViewTree, whose
 * preview part carries machine number 30001 so that only it is copied into the view's boxes. When
 * the dialog closes, mDlg_Closed either resets to step 1 or builds a tree containing the door and
 * hands it to MakeUndoReplaceObject to replace the wall as one undoable action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;

namespace SeldeNia.HrbCommands.Create
{
    /// <summary>
    /// Reuses the door collection, dialog and tree insertion of CmdCreateDoor; this class adds only
    /// the two-point positioning and the preview built from it.
    /// </summary>
    public class CmdCreDoorTwoPoints : CmdCreateDoor
    {
        /// <summary>
        /// Position along the wall, taken from the X of ComputeRunningPointOnTimber, where the
        /// first click hit; set in step 2.
        /// </summary>
        private double mStartInWall = 0;
        /// <summary>
        /// Position along the wall of the second point; set by the step 3 click and also
        /// overwritten on every mouse move in step 3 so the preview follows the cursor.
        /// </summary>
        private double mEndInWall = 0;
        /// <summary>
        /// Passed by ref to HighligthTheWall so it can keep track of the component highlighted on
        /// the previous mouse move.
        /// </summary>
        private int mOldCompoID = -1;
        /// <summary>
        /// Node ID of the preview part inside mViewTree; SetNewWindowMovements selects it to move
        /// the existing preview instead of rebuilding the tree.
        /// </summary>
        private int mPufWindowId = -1;
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="parentPlug"></param>
        public CmdCreDoorTwoPoints(Plugin parentPlug)
            : base(parentPlug)
        {
            // if the plugin is not loaded then return
            if (this.mPlugInHRB == null) return;
            mCommandText = this.mPlugInHRB.GetStringFromResMan("DoorBetweenPoint");
            string strClickExt = this.mPlugInHRB.GetStringFromResMan("ClickExt");
            this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelectWall") + strClickExt;
            this.mStepText2 = this.mPlugInHRB.GetStringFromResMan("ChooseFirstPoint") + strClickExt;
            this.mStepText3 = this.mPlugInHRB.GetStringFromResMan("ChooseSecondPoint") + strClickExt;
            // The command starts in wall-picking mode, so the first click is routed to
            // SetFirstStep.
            this.mCmdStep = 1;
        }

        # region private Functions

        /// <summary>
        /// Handles the wall-picking click; mCmdStep only moves on to 2 when every check passes,
        /// otherwise it stays at 1 as set by SetMembersBack and the next click tries again.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                // Restores the picking filter first, because the end of this method clears it once
                // a wall has been found.
                base.SetHRBPickFilter();
                //member stehen immer auf 0
                this.SetMembersBack();
                //Nochmal prüfen ob die Wand noch eine ist
                if (this.mPlugInHRB.Raltalia.getNCTreeStruct == null)
                {
                    // Without a project tree there is no wall to resolve, so the command steps
                    // back instead of waiting for another click.
                    base.SetStepsBack(1);
                    return;
                }
                //Suchen nach der Wand
                this.mTimberFinder = new SeldeNia.CommonHRB.TimberFinderFromTree(this.mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
                // Clicking where nothing is picked simply leaves the command in step 1.
                if (this.mPlugInHRB.Raltalia.currentPickedObj == null)
                {
                    return;
                }
                this.mOrigPickedID = this.mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if (this.mOrigPickedID < 0)
                {
                    return;
                }
                // mOrigPickedID is passed by ref and is used as the wall's ID in every later step,
                // including the final insertion and the undo entry.
                if (!this.mTimberFinder.FindHRBWallFromPickedID(ref this.mOrigPickedID))
                {
                    return;
                }
                SeldeNia.CommonHRB.TimberParams tpm = this.mTimberFinder.GetTimberParams(this.mOrigPickedID);
                // Kept in mWallLength, the inherited field for the wall's length.
                this.mWallLength = tpm.length;
                this.mCmdStep = 2;
                this.ShowCommandAndStatus();
                // Clearing both filters while keeping ePWall lets the following point clicks land
                // anywhere on the wall.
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
        /// The first point is already stored by the click handler; this only advances to waiting
        /// for the second point.
        /// </summary>
        internal override void SetSecondStep()
        {
            this.mCmdStep = 3;
            this.ShowCommandAndStatus();
        }

        /// <summary>
        /// The click has just set mEndInWall, so the door position and preview reflect the exact
        /// second click before the dialog opens.
        /// </summary>
        internal override void SetThirdStep()
        {
            //wenn alles gesetzt ist wird Berechnung gestartet
            this.ComputeDoorPosition();
            //Fensterdialog starten
            SetFourthStep();
        }

        /// <summary>
        /// Opens the door dialog for the position computed from the two points; the result is
        /// handled later in mDlg_Closed.
        /// </summary>
        internal override void SetFourthStep()
        {
            try
            {
                // die Maße und Einbauten in die HRBforms weitergeben
                this.mDoorCol[0].mEnlargements = SeldeNia.HRBDefaults.ApertureEnlargement.GetApertureEnlargementsFromTreeLayers(
                                                             this.mPlugInHRB.Raltalia.getNCTreeStruct, this.mOrigPickedID, false);
                // The dialog is created only if none is open, so a repeated call refreshes the
                // enlargements but never stacks a second dialog.
                if (this.mDlg == null)
                {
                    this.mDlg = new SeldeNia.HRBForms.Apertures.CreateDoorDlg(this.mPlugInHRB, this.mOrigPickedID, false);
                    this.mDlg.Aperture = this.mDoorCol[0];
                    // The middle option is preselected, with mFront off and mMiddle on.
                    this.mDlg.rdbMiddle.Checked = true;
                    this.mDlg.mFront = false;
                    this.mDlg.mMiddle = true;
                    InitDialogEvents();
                    ResetEvents();
                    this.mDlg.Closed += new EventHandler(mDlg_Closed);
                    // Show is non-modal, so this method returns at once and the rest of the flow
                    // continues in mDlg_Closed.
                    this.mDlg.Show();
                }
                //Button wieder passen
                this.mPlugInHRB.Raltalia.AllowEscapeKey = true;
                // Buttons and menus stay disabled while the dialog is open and are re-enabled in
                // the finally block of mDlg_Closed.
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
            
            // mCmdStep selects the action: 1 picks the wall, 2 takes the first point, 3 takes the
            // second point and opens the dialog.
            switch (this.mCmdStep)
            {
                case 1:
                    this.SetFirstStep();
                    break;
                case 2:
                    // A click with no model point under the cursor is ignored and the step does
                    // not change.
                    if (this.mModel.mParameter.mCurModelPoint == null)
                        return;
                    // Only the X of the returned point is used: the position measured along the
                    // picked wall.
                    VecXYZ Pos = this.ComputeRunningPointOnTimber(this.mOrigPickedID, this.mPlugInHRB.Raltalia.getNCTreeStruct);
                    if (Pos == null)
                        return;
                    this.mStartInWall = Pos.X;
                    this.SetSecondStep();
                    break;
                case 3:
                    if (this.mModel.mParameter.mCurModelPoint == null)
                        return;
                    VecXYZ pos = this.ComputeRunningPointOnTimber(this.mOrigPickedID, this.mPlugInHRB.Raltalia.getNCTreeStruct);
                    if (pos == null)
                        return;
                    this.mEndInWall = pos.X;
                    this.SetThirdStep();
                    break;
                default:
                    // Any unexpected step value sends the command back through SetStepsBack.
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
                // Mouse moves only give feedback; apart from step 3 nothing is stored here.
                switch (this.mCmdStep)
                {
                    case 1:
                        // Step 1 highlights the wall under the cursor so the user sees what the
                        // next click would pick.
                        if (this.mPlugInHRB.Raltalia.currentPickedObj != null)
                            base.HighligthTheWall(this.mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    case 2:
                        // Boxes from the previous move are refreshed and cleared before the red
                        // running cursor is drawn again.
                        base.RefreshRaltaLiaBoxes();
                        this.mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        if (this.mModel.mParameter.mCurModelPoint == null)
                            return;
                        this.mModel.AddRuningCursorObj(this.mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint,
                            this.mPlugInHRB.Raltalia.GetRunningCursorWidth(), Color.Red);
                        break;
                    case 3:
                        base.RefreshRaltaLiaBoxes();
                        this.mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                        if (this.mModel.mParameter.mCurModelPoint == null)
                            return;
                        VecXYZ Pos = this.ComputeRunningPointOnTimber(
                            this.mOrigPickedID,
                            this.mPlugInHRB.Raltalia.getNCTreeStruct);
                        if (Pos == null)
                            return;
                        // The second point follows the cursor, so ComputeDoorPosition shows a live
                        // preview of the door centred between the fixed first point and the
                        // pointer.
                        this.mEndInWall = Pos.X;
                        this.mModel.AddRuningCursorObj(this.mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint,
                            this.mPlugInHRB.Raltalia.GetRunningCursorWidth(), Color.Red);
                        this.ComputeDoorPosition();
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
        #endregion MouseMove

        # region Helpperfunktions

        /// <summary>
        /// Rebuilds the preview boxes for the current door position: creates the helper tree on
        /// first use, afterwards only moves the existing preview part, then converts that tree to
        /// solids.
        /// </summary>
        private void CreateModelAndBaseObj()
        {
            try
            {
                this.mModel.ClearBoxes();
                this.mModel.mParameter.mUnPickFilter = null;
                // mViewTree is null after SetMembersBack, so the first preview after a reset
                // builds a new tree.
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
                // If the solid model cannot be built, the boxes stay cleared and no preview is
                // shown.
                if (!tempModel.CreateFromNCTreeStruct(this.mViewTree, false))
                    return;
                foreach (BeaverDll.View3D.XModel.MBaseObj bo in tempModel.objCollection)
                {
                    if (bo == null)
                        continue;

                    // Only solids with machine number 30001, the number given to the preview part
                    // in CreateWindowPufferTree, are taken; they are shown as wall boxes with
                    // material item 0.
                    if (bo.filterNumber == 30001)
                    {
                        bo.mBoxTyp = eBoxTypes.WALL;
                        bo.mMaterialItem = 0;
                        this.mModel.boxCollection.Add(bo);
                    }
                }
                base.RefreshRaltaLiaBoxes();
            }
            catch (Exception EX)
            {
                Globals.AddError(EX);
            }
        }

        /// <summary>
        /// Builds a standalone tree holding only a helper node placed with the wall's matrix and
        /// one plate for the door opening; returns null if any step fails.
        /// </summary>
        private NCTreeStructW CreateWindowPufferTree(int wallID)
        {
            try
            {
                NCTreeStructW viewTree = new NCTreeStructW();
                // Using the wall's matrix puts the helper node in the wall's frame, so
                // PositionInWall can be used directly as the X coordinate.
                this.mViewWallId = viewTree.NODE_CreateLogicalClient(0, "Helpnode",
                     this.mPlugInHRB.Raltalia.getNCTreeStruct.NODE_GetMatrix(wallID));
                viewTree.SetPlacingTyp(true);
                SeldeNia.CommonHRB.TimberParams thisWalParams = this.mTimberFinder.GetTimberParams(wallID, this.mPlugInHRB.Raltalia.getNCTreeStruct);
                // A height of -999999 means the wall's parameters could not be read, and no
                // preview tree is built.
                if (thisWalParams.height == -999999)
                    return null;
                //punddaten für türo
                double Xp = this.mDoorCol[0].PositionInWall;
                double Xe = Xp + this.mDoorCol[0].Width;
                double Zp = this.mDoorCol[0].Parapet + this.mDoorCol[0].Height * 0.5;
                double Yp = thisWalParams.width;
                string Name = this.mPlugInHRB.GetStringFromResMan("Window");
                if (!viewTree.NODE_SelectComponent("PLATE"))
                    return null;
                // Both end points lie at half the wall's width in Y and at Zp in Z, so the plate
                // runs along X from Xp to Xe.
                XYZW punktQ = new XYZW(Xp, Yp * 0.5, Zp);
                XYZW punktR = new XYZW(Xe, Yp * 0.5, Zp);
                viewTree.NODE_SetAsCurrent(this.mViewWallId);
                // The plate is placed under the helper node, which is made current first; its ID
                // is kept for later moves.
                this.mPufWindowId = viewTree.NODE_PlaceComponent(Name, punktQ, punktR, 0.0, Yp, this.mDoorCol[0].Height);
                if (!viewTree.NODE_SetAsCurrent(this.mPufWindowId))
                    return null;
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

        /// <summary>
        /// Moves the existing preview part to the current PositionInWall by rewriting its movements
        /// rather than rebuilding the tree.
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
                // With exactly two movements the first is kept as a template and re-added ahead of
                // the new position; with any other count only the new position movement remains.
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
                    mViewTree.NODE_MovementAdd(1, this.mDoorCol[0].PositionInWall.ToString(),
                                                  y.ToString(), z.ToString());
                }
                else mViewTree.NODE_MovementAdd(1, this.mDoorCol[0].PositionInWall.ToString(),
                                                    y.ToString(), z.ToString());
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Set all members to 0,
        /// called from different functions
        /// </summary>
        private void SetMembersBack()
        {
            // Resets the command to step 1; setting mViewTree to null forces the next preview to
            // build a new helper tree.
            this.mOrigPickedID = -1;
            this.mViewWallId = -1;
            this.mViewTree = null;
            this.mModel.ClearBoxes();
            this.mCmdStep = 1;
            this.ShowCommandAndStatus();
        }

        /// <summary>
        /// Innerhalb dieser Funktion wird aus StartInWall und EndInWall die PositionInWall berechnet
        /// </summary>
        private void ComputeDoorPosition()
        {
            // Ganz oben nach Start und Ende sortieren
            double posFirstPoint = 0;
            // Takes the midpoint of the two points whatever their order, e.g. start 3.0 and end
            // 1.0 give 1.0 + 1.0 = 2.0.
            if (this.mStartInWall < this.mEndInWall)
            {
                double dif = this.mEndInWall - this.mStartInWall;
                dif = Math.Abs(dif);
                dif *= 0.5;
                posFirstPoint = this.mStartInWall + dif;
            }
            else
            {
                double dif = this.mStartInWall - this.mEndInWall;
                dif = Math.Abs(dif);
                dif *= 0.5;
                posFirstPoint = this.mEndInWall + dif;
            }
            // With midpoint 2.0 and width 0.9 the preview is built with PositionInWall 1.55, so it
            // spans 1.55 to 2.45 and is centred on 2.0.
            posFirstPoint -= this.mDoorCol[0].Width * 0.5;
            this.mDoorCol[0].PositionInWall = posFirstPoint;
            this.CreateModelAndBaseObj();
            // After the preview is built, PositionInWall is set back to the midpoint 2.0, and that
            // is the value the dialog receives.
            posFirstPoint += this.mDoorCol[0].Width * 0.5;
            this.mDoorCol[0].PositionInWall = posFirstPoint;
        }
        #endregion Helperfunktions

        # region Eventhandler
        /// <summary>
        /// Eventhandler des Form CreateWindowdlg
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mDlg_Closed(object sender, EventArgs e)
        {
            try
            {
                // Any result other than Cancel with an aperture set goes on to insert the door;
                // otherwise the command is reset to step 1.
                if (this.mDlg.Aperture == null || this.mDlg.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    this.SetMembersBack();
                    this.RefreshRaltaLiaBoxes();
                    this.ResetDialogEvents();
                    return;
                }
                // The dialog's aperture becomes the only door in a new collection, so the
                // insertion uses the values the user edited.
                this.mDoorCol = new SeldeNia.HrbWalls.DoorCollection();
                this.mDoorCol.Add(this.mDlg.Aperture);
                this.ResetDialogEvents();

                // The door is inserted into the wall found in step 1.
                NCTreeStructW tree = InsertDoorIntoTreeNEW(this.mOrigPickedID, 0,
                                        mPlugInHRB.Raltalia.getNCTreeStruct, false, true, true);

                // If insertion fails nothing is changed and the command keeps its state; the
                // finally block still releases the dialog.
                if (tree == null)
                    return;
                // Registers the wall's replacement by the new tree as one undo step under the
                // resource text WindowFree.
                this.MakeUndoReplaceObject(tree, this.mNewWallID, this.mOrigPickedID,
                 this.mPlugInHRB.GetStringFromResMan("WindowFree"), mTimberFinder, false, false);
                this.mPlugInHRB.Raltalia.RefreshAllFromPlugin(true, false, false, true);
                SetMembersBack();
            }
            catch (Exception Exept)
            {
                Globals.AddError(Exept);
            }
            finally
            {
                // Runs on every path: the handler is unhooked and the dialog released so that
                // SetFourthStep can create a new one, and the input events and buttons disabled
                // while the dialog was open are restored.
                this.mDlg.Closed -= new EventHandler(mDlg_Closed);
                //if you have a Form opened, call close, than the object is already disposed.
                if (!mDlg.IsDisposed) this.mDlg.Dispose();
                this.mDlg = null;
                    this.InitEvents();
                    this.mPlugInHRB.Raltalia.EnableWhatButtonsAndMenues(true);
                    this.mPlugInHRB.Raltalia.AllowEscapeKey = true;
                    this.mPlugInHRB.CheckButtonLicense();
            }
        }
        # endregion
    }
}
