/*
 * Runs interactive, step-based viewer commands: one exports a picked stair to a file, the other
 * places a buffered stair into the current building section. CmdBase subscribes its virtual mouse
 * and key handlers to the plugin's Raltalia events when it is built, and tracks whether Ctrl or
 * Shift is held. Each derived command sets its own step state in its constructor. Right click
 * steps back a step, and going back from step 1 ends the command through KillCurrentCommand. Mouse
 * moves in step 1 rebuild the highlight or preview boxes, and a left click in step 2 does the
 * actual work.
 */
using System;
using System.Windows.Forms;


namespace StairInterface
{
    /// <summary>
    /// Basis Command
    /// </summary>
    internal class CmdBase
    {
        /// <summary>
        /// Owning plugin; it gives access to Raltalia (events, view model, tree structure) and to
        /// the resource strings used for prompts.
        /// </summary>
        protected Plugin mPlugin;
        /// <summary>
        /// Set by OnWindowKeyDown and cleared by OnWindowKeyUp; CmdInsertStair reads it to
        /// recognise the Ctrl+W and Ctrl+Z shortcuts.
        /// </summary>
        protected bool mCtrlKeyDown;
        protected bool mshiftKeyDown;
        /// <summary>
        /// Current step of the command; it stays 0 until a derived constructor calls its SetStep1,
        /// and the derived commands then use 1 (pick or place) and 2 (confirm).
        /// </summary>
        protected int mStep;

        internal CmdBase(Plugin plug)
        {
            this.mPlugin = plug;
            // Runs inside the base constructor, before the derived constructor body, but the
            // delegates are built from virtual methods and so bind to the derived overrides;
            // events arriving before SetStep1 see mStep == 0.
            this.InitEvents();
        }

        internal void ResetEvents()
        {
            try
            {
                // Removal matches the handlers added in InitEvents, because delegates with the
                // same target and method compare equal; until this runs, the command keeps
                // receiving window events.
                mPlugin.Raltalia.IMouseDown -= new VelveRix.IMouseHandler(OnWindowMouseDown);
                mPlugin.Raltalia.IMouseUp -= new VelveRix.IMouseHandler(OnWindowMouseUp);
                mPlugin.Raltalia.IMouseMove -= new VelveRix.IMouseHandler(OnWindowMouseMove);
                mPlugin.Raltalia.IKeyDown -= new VelveRix.IKeyHandler(OnWindowKeyDown);
                mPlugin.Raltalia.IKeyUp -= new VelveRix.IKeyHandler(OnWindowKeyUp);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        internal void InitEvents()
        {
            try
            {
                // Any failure while subscribing is logged through AddError rather than thrown, so
                // the constructor still completes.
                mPlugin.Raltalia.IMouseDown += new VelveRix.IMouseHandler(OnWindowMouseDown);
                mPlugin.Raltalia.IMouseUp += new VelveRix.IMouseHandler(OnWindowMouseUp);
                mPlugin.Raltalia.IMouseMove += new VelveRix.IMouseHandler(OnWindowMouseMove);
                mPlugin.Raltalia.IKeyDown += new VelveRix.IKeyHandler(OnWindowKeyDown);
                mPlugin.Raltalia.IKeyUp += new VelveRix.IKeyHandler(OnWindowKeyUp);
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

        protected virtual void OnWindowMouseDown(object sender, MouseEventArgs e)
        {
        }

        protected virtual void OnWindowMouseMove(object sender, MouseEventArgs e)
        {
        }

        protected virtual void OnWindowMouseUp(object sender, MouseEventArgs e)
        {
        }

        protected virtual void OnWindowKeyDown(object sender, KeyEventArgs e)
        {
            // Only the flags change here; a derived class that overrides this method must call the
            // base to keep mCtrlKeyDown and mshiftKeyDown current.
            if (e.KeyCode == Keys.Control || e.KeyCode == Keys.ControlKey)
            {
                this.mCtrlKeyDown = true;
            }

            if (e.KeyCode == Keys.Shift || e.KeyCode == Keys.ShiftKey)
            {
                this.mshiftKeyDown = true;
            }
        }

        protected virtual void OnWindowKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Releasing any other key leaves both flags unchanged, so Ctrl stays marked as
                // held while W or Z is pressed and released.
                if (e.KeyCode == Keys.Control || e.KeyCode == Keys.ControlKey)
                {
                    this.mCtrlKeyDown = false;
                }

                if (e.KeyCode == Keys.Shift || e.KeyCode == Keys.ShiftKey)
                {
                    this.mshiftKeyDown = false;
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }
    }

    /// <summary>
    /// The Command for exporting a stair to a file
    /// </summary>
    internal class CmdExportStair : CmdBase
    {
        /// <summary>
        /// Tree ID of the stair picked in step 1, or -1 when nothing valid has been picked; step 2
        /// reads it to find the node that holds the stair attribute.
        /// </summary>
        private int mPickedID;

        internal CmdExportStair(Plugin plug)
            : base(plug)
        {
            // The base constructor has already attached the event handlers, so the command is live
            // from this point.
            SetStep1();
        }

        private void SetStep1()
        {
            this.mStep = 1;
            this.mPlugin.Raltalia.SetCommandInfoText = this.mPlugin.mResMan.GetString("export");
            this.mPlugin.Raltalia.SetNextStepText = this.mPlugin.mResMan.GetString("selStair");
            // Restricts picking to objects whose types are in the filter list below; the list is
            // rebuilt on every return to step 1, and the unpick filter is cleared.
            this.mPlugin.Raltalia.ViewModell.mParameter.mPickTyp = BeaverDll.ePickTypes.all;
            this.mPlugin.Raltalia.ViewModell.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
            this.mPlugin.Raltalia.ViewModell.mParameter.mUnPickFilter = null;

            this.mPlugin.Raltalia.ViewModell.mParameter.mPickFilter.Add(10514);
            this.mPlugin.Raltalia.ViewModell.mParameter.mPickFilter.Add(10211);
            this.mPlugin.Raltalia.ViewModell.mParameter.mPickFilter.Add(10513);
            this.mPlugin.Raltalia.ViewModell.mParameter.mPickFilter.Add(10512);
            this.mPlugin.Raltalia.ViewModell.mParameter.mPickFilter.Add(10511);
            this.mPlugin.Raltalia.ViewModell.mParameter.mPickFilter.Add(10515);
            this.mPlugin.Raltalia.ViewModell.mParameter.mPickFilter.Add(10210);
            // Returning to step 1 always forgets the previous pick.
            this.mPickedID = -1;
        }

        private void SetStep2()
        {
            this.mStep = 2;
            this.mPlugin.Raltalia.SetNextStepText = "( " + this.mPlugin.mResMan.GetString("klick") + " ,  "
                + this.mPlugin.mResMan.GetString("rklick") + " )";
        }

        private int GetPickedId()
        {
            try
            {
                // Returns the current tree ID only when the node can be made current and
                // NODE_FindParent finds a parent of the given kind; otherwise it returns -1,
                // including after a logged exception.
                if (this.mPlugin.Raltalia.ViewModell.mParameter.mCurrentTreeID == -1)
                {
                    return -1;
                }

                int idx = this.mPlugin.Raltalia.ViewModell.mParameter.mCurrentTreeID;
                MCppLink.NCTreeStructW ts = this.mPlugin.Raltalia.getNCTreeStruct;

                if (ts.NODE_SetAsCurrent(idx) == false)
                {
                    return -1;
                }

                // Only the check matters here: the picked node itself is returned, not this
                // parent, and step 2 of OnWindowMouseUp looks the parent up again.
                int parentIdx = ts.NODE_FindParent(idx, 0x1398B);
                if (parentIdx == -1)
                {
                    return -1;
                }

                return idx;
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            return -1;
        }

        protected override void OnWindowMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The base handler is empty; the call keeps the override chain intact.
                base.OnWindowMouseMove(sender, e);
                //#### Highlight the picked stair ######
                if (this.mStep == 1)
                {
                    // In step 1 the highlight is rebuilt on every move: old boxes are removed, and
                    // the object under the cursor, if it matches a valid pick, is cloned as a
                    // stair-type box.
                    this.mPlugin.Raltalia.ClearBoxesFromPlugin();
                    int idx = GetPickedId();
                    BeaverDll.View3D.XModel.MBaseObj box = this.mPlugin.Raltalia.ViewModell.objCollection.FindAboutTreeID(idx);
                    if (box != null)
                    {
                        // Copy the box
                        BeaverDll.View3D.XModel.MBaseObj cBox = box.Clone();
                        // The clone, not the model object, gets the highlight material and box
                        // type, so the scene object keeps its own settings.
                        cBox.mMaterialItem = 0;
                        cBox.mBoxTyp = BeaverDll.eBoxTypes.eStair;
                        this.mPlugin.Raltalia.ViewModell.boxCollection.Add(cBox);
                    }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            finally
            {
                // Runs in every step and after errors, so the view always shows the current box
                // collection; in step 2 the boxes are not cleared, and the last highlight stays
                // visible.
                this.mPlugin.Raltalia.RefreshBoxesFromPlugin();
            }

        }

        protected override void OnWindowMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Mouse-ups that end a view drag are ignored, so rotating or panning does not pick
                // or step back.
                if (this.mPlugin.Raltalia.IsBeingDragged())
                {
                    return;
                }

                if (e.Button == MouseButtons.Right)
                {
                    // Stepping back: from 2 the command returns to step 1 and forgets the pick;
                    // from 1 mStep becomes 0 and the command is killed.
                    --this.mStep;

                    if (this.mStep == 1)
                    {
                        SetStep1();
                    }
                    else if (this.mStep == 2)
                    {
                        SetStep2();
                    }
                    else if (this.mStep < 1)
                    {
                        this.mPlugin.KillCurrentCommand();
                        return;
                    }
                }
                else if (e.Button == MouseButtons.Left)
                {
                    if (this.mStep == 1)
                    {
                        // The step advances only when GetPickedId accepts the object under the
                        // cursor; otherwise the click is ignored and step 1 continues.
                        this.mPickedID = GetPickedId();
                        if (this.mPickedID != -1)
                        {
                            SetStep2();
                        }
                    }
                    else if (this.mStep == 2)
                    {
                        // Finds the parent node again from the stored pick; if it is gone, the
                        // command stays in step 2 without exporting.
                        int idx = this.mPlugin.Raltalia.getNCTreeStruct.NODE_FindParent(this.mPickedID, 0x1398B);
                        if (idx == -1)
                        {
                            return;
                        }

                        this.mPlugin.Raltalia.getNCTreeStruct.NODE_SetAsCurrent(idx);
                        // The stair data is read from this parent's "stair" attribute; without
                        // that attribute the click does nothing and step 2 continues.
                        MCppLink.AttributeW descAtt = this.mPlugin.Raltalia.getNCTreeStruct.NODE_AttribGet("stair");

                        if (descAtt == null)
                        {
                            return;
                        }

                        SaveFileDialog saveDiag = new SaveFileDialog();
                        saveDiag.ShowHelp = true;
                        // Offers only the .TPJ extension in the dialog.
                        saveDiag.Filter = "Treppen-Dateien (*.TPJ)|*.TPJ";

                        if (saveDiag.ShowDialog() != DialogResult.Cancel)
                        {
                            // The attribute value is stored compressed and is unzipped to text
                            // before writing.
                            string content = BeaverDll.Common.Globals.UnZip(descAtt.cVal);

                            // Writes with code page 1252 and overwrites any existing file, because
                            // append is false.
                            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(saveDiag.FileName, false, System.Text.Encoding.GetEncoding(1252)))
                            {
                                sw.Write(content);
                            }
                        }

                        // Whether saved or cancelled, the command returns to step 1 for the next
                        // export instead of ending.
                        SetStep1();
                    }

                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }


    }

    /// <summary>
    /// Command for Insert Stair to Building Sections
    /// </summary>
    internal class CmdInsertStair: CmdBase
    {
        /// <summary>
        /// Index into mGroundPoly of the vertex used as the insertion base point; Ctrl+W cycles it,
        /// and it starts at 0.
        /// </summary>
        private int mInserPtIdx;
        /// <summary>
        /// Rotation about Z in radians, as passed to Math.Cos and Math.Sin; Ctrl+Z steps it by a
        /// quarter turn.
        /// </summary>
        private double mRot;
        private System.Collections.Generic.List<BeaverDll.Common.VecXYZ> mGroundPoly;
        /// <summary>
        /// Preview geometry built once from the buffer; TransformModel adds transformed copies of
        /// its objects to the box collection on each redraw.
        /// </summary>
        private BeaverDll.View3D.D3DSolidModel mModel;
        /// <summary>
        /// Point under the cursor in step 1, or null when nothing usable is picked; a left click in
        /// step 1 needs it to be non-null.
        /// </summary>
        private BeaverDll.Common.VecXYZ mPlacePoint;
        /// <summary>
        /// Tree structure holding the stair to insert; step 2 translates and rotates its nodes in
        /// place before inserting them.
        /// </summary>
        private MCppLink.NCTreeStructW mBuffer;


        internal CmdInsertStair(Plugin plug, System.Collections.Generic.List<BeaverDll.Common.VecXYZ> groundPoly, MCppLink.NCTreeStructW buffer)
            : base(plug)
        {
            this.mGroundPoly = groundPoly;
            this.mPlugin = plug;
            this.mBuffer = buffer;
            this.mModel = new BeaverDll.View3D.D3DSolidModel();
            // Builds the preview from the buffer before any coordinates are changed, so the
            // preview uses the buffer's own coordinates.
            this.mModel.CreateFromNCTreeStruct(buffer, false);
            SetStep1();
        }

        private void SetStep1()
        {
            this.mStep = 1;
            this.mPlugin.Raltalia.SetCommandInfoText = mPlugin.mResMan.GetString("stairInsert");
            this.mPlugin.Raltalia.SetNextStepText = mPlugin.mResMan.GetString("Point") + " (STRG + W: " + mPlugin.mResMan.GetString("BezPoint") +
                ", STRG + Z: " + mPlugin.mResMan.GetString("Drehen") + ")";
            this.mPlugin.Raltalia.ViewModell.mParameter.mPickTyp = BeaverDll.ePickTypes.all;
            // Unlike the export command, no pick filter is set, so any object can supply the
            // placement point.
            this.mPlugin.Raltalia.ViewModell.mParameter.mPickFilter = null;
            this.mPlugin.Raltalia.ViewModell.mParameter.mUnPickFilter = null;
        }

        private void SetStep2()
        {
            this.mStep = 2;
            this.mPlugin.Raltalia.SetNextStepText = "( " + this.mPlugin.mResMan.GetString("klick") + " ,  "
                + this.mPlugin.mResMan.GetString("rklick") + " )";
        }

        protected override void OnWindowMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.mPlugin.Raltalia.IsBeingDragged())
                {
                    return;
                }

                //#### Preview of the stair at the cursor ######
                if (this.mStep == 1)
                {
                    this.mPlugin.Raltalia.ClearBoxesFromPlugin();
                    // Reset first, so a move over empty space leaves no stale point for the next
                    // left click; the early returns below also skip RefreshBoxesFromPlugin.
                    this.mPlacePoint = null;
                    if (this.mPlugin.Raltalia.currentPickedObj == null)
                    {
                        return;
                    }


                    // A model point on the picked object takes priority over an intersection
                    // point.
                    if (this.mPlugin.Raltalia.currentPickedObj.mCurModelPoint != null)
                    {
                        this.mPlacePoint = this.mPlugin.Raltalia.currentPickedObj.mCurModelPoint;
                    }
                    else if (this.mPlugin.Raltalia.currentPickedObj.mCurInterPoint != null)
                    {
                        this.mPlacePoint = this.mPlugin.Raltalia.currentPickedObj.mCurInterPoint.P;
                    }
                    else
                    {
                        return;
                    }

                    // Redraws the preview at the new point, followed by the red running cursor
                    // marker.
                    TransformModel();
                    this.mPlugin.Raltalia.ViewModell.AddRuningCursorObj(this.mPlacePoint, this.mPlugin.Raltalia.GetRunningCursorWidth(), System.Drawing.Color.Red);
                }

                this.mPlugin.Raltalia.RefreshBoxesFromPlugin();
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }

        }

        protected override void OnWindowMouseUp(object sender, MouseEventArgs e)
        {
            if (this.mPlugin.Raltalia.IsBeingDragged())
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                // Same stepping-back scheme as the export command: step 2 goes back to placing,
                // and step 1 ends the command.
                --this.mStep;

                if (this.mStep == 1)
                {
                    SetStep1();
                    return;
                }

                if (this.mStep == 2)
                {
                    SetStep2();
                    return;
                }

                if (this.mStep < 1)
                {
                    this.mPlugin.KillCurrentCommand();
                    return;
                }

            }
            else if (e.Button == MouseButtons.Left)
            {
                if (this.mStep == 1)
                {
                    // The click is accepted only after a mouse move has found a placement point.
                    if (this.mPlacePoint != null)
                    {
                        SetStep2();
                    }
                    return;
                }

                // Step 2 finishes the insertion; the stair is placed relative to the current
                // building section, using that section's matrix value Get43.
                if (this.mStep == 2)
                {
                    //Get the current section Id
                    int secId = this.mPlugin.Raltalia.getCurrentBulidSection.Id;

                    //Get the Geschosshohe
                    MCppLink.Matrix43W mGS = this.mPlugin.Raltalia.getNCTreeStruct.NODE_GetMatrix(secId);
                    // Copy of the place point taken before its Z is overwritten;
                    // OpenCMDHowCopyCompBase can change it through ref, and it then becomes the
                    // final base position.
                    BeaverDll.Common.VecXYZ mBase =new  BeaverDll.Common.VecXYZ(this.mPlacePoint);

                    // Set last Coordinate
                    this.mPlacePoint.Z = mGS.Get43() * 0.01;
                    // If the placement query returns false, the command goes back to step 1 and
                    // nothing is inserted.
                    if (!this.mPlugin.Raltalia.OpenCMDHowCopyCompBase(this.mPlugin.Raltalia.ViewModell, this.mPlacePoint, ref mBase))
                    {
                        SetStep1();
                        return;
                    }

                    // Get the stair from buffer 
                    this.mBuffer.NODE_SetAsCurrent(0);
                    // Reaches the stair branch by taking the first child of node 0 and then the
                    // first child of that node; stairBeginId is the root of what gets transformed
                    // and inserted.
                    int stairId = this.mBuffer.NODE_ClientGetID(0);
                    this.mBuffer.NODE_SetAsCurrent(stairId);
                    int stairBeginId = this.mBuffer.NODE_ClientGetID(0);


                    // Correction of the Nullpoint
                    MCppLink.Matrix43W orign = new MCppLink.Matrix43W();
                    // Moves the chosen ground polygon vertex to the origin, using buffer
                    // coordinates as they are; the preview in TransformModel scales the same
                    // vertex by 0.01.
                    orign.SetOrigin(-this.mGroundPoly[this.mInserPtIdx].X, -this.mGroundPoly[this.mInserPtIdx].Y, 0);
                    this.mBuffer.BOUGH_TranslationCoordinates(stairBeginId, orign);

                    // Rotate the Stair
                    BeaverDll.Common.Matrix43 rot = BeaverDll.Common.Matrix43.RotationZ(Math.Cos(this.mRot), Math.Sin(this.mRot));
                    // Rotates about Z around that vertex, so the chosen vertex stays on the
                    // origin.
                    this.mBuffer.BOUGH_TranslationCoordinates(stairBeginId, rot.ConvertW());
                    
                    //Set on the right postion
                    orign.SetOrigin(mBase.X * 100.0, mBase.Y * 100.0, mBase.Z * 100.0 - mGS.Get43());
                    // Moves the stair to the base point scaled by 100 and subtracts the section
                    // value; for example mBase (2.5, 1.0, 3.0) with Get43 280 gives the offset
                    // (250, 100, 20).
                    this.mBuffer.BOUGH_TranslationCoordinates(stairBeginId, orign);

                    //Create undo object
                    VelveRix.IUndoRedo undo = this.mPlugin.Raltalia.newUndoObj;
                    // The undo object is created before BOUGH_InsertNode, so the tree is captured
                    // before the stair is added.
                    undo.CreateUndoObject(this.mPlugin.Raltalia.getNCTreeStruct, VelveRix.eInterfaceUndoTyp.Basisobjekt);

                    //Set in Tree
                    int neuId = this.mPlugin.Raltalia.getNCTreeStruct.BOUGH_InsertNode(this.mPlugin.Raltalia.getCurrentBulidSection.Id, false, this.mBuffer, stairBeginId);

                    // Create 3D repr
                    this.mPlugin.Raltalia.CreateTesselObjForTree(neuId);

                    // Refresh Solid Model
                    this.mPlugin.Raltalia.UpdateSolidModel(false);

                    // A copy of the inserted branch, taken after insertion, is given to the undo
                    // object as the partial object for neuId; the command then ends.
                    MCppLink.NCTreeStructW addObj = new MCppLink.NCTreeStructW(false);
                    addObj.BOUGH_InsertNode(0, true, this.mPlugin.Raltalia.getNCTreeStruct, neuId);
                    undo.AddUndoPartialObj(addObj, VelveRix.eInterfaceUndoTyp.Basisobjekt, neuId, neuId);
                    undo.AddUndoToBaseObj(this.mPlugin.mResMan.GetString("stairInsert"));
                    this.mPlugin.KillCurrentCommand();
                    return;

                }

                return;
            }

        }

        private void TransformModel()
        {
            try
            {
                // Make Basepoint relative
                BeaverDll.Common.VecXYZ mBP1 = this.mGroundPoly[this.mInserPtIdx];
                // The preview transform is built in three steps: shift the base vertex to the
                // origin, rotate, then move to the cursor.
                BeaverDll.Common.Matrix43 mTrans1 = BeaverDll.Common.Matrix43.Init();
                BeaverDll.Common.Matrix43 mRot = BeaverDll.Common.Matrix43.RotationZ(Math.Cos(this.mRot), Math.Sin(this.mRot));

                // For example, vertex (300, 150) with scale 0.01 gives the shift (-3, -1.5, 0).
                mTrans1.SetOrigin(-mBP1.X * 0.01, -mBP1.Y * 0.01, 0);

                // Make Model absolut
                BeaverDll.Common.Matrix43 mTrans2 = BeaverDll.Common.Matrix43.Init();
                // Only X and Y follow the cursor, so Z is left as the model has it after the shift
                // and rotation.
                mTrans2.SetOrigin(this.mPlacePoint.X, this.mPlacePoint.Y, 0);
                foreach (BeaverDll.View3D.XModel.MBaseObj bo in this.mModel.objCollection)
                {
                    // Applies shift, rotation and placement in that order; rotating before the
                    // shift would turn the stair around the model origin instead of the chosen
                    // vertex.
                    BeaverDll.View3D.XModel.MBaseObj rund = bo.TransformCoordinates(mTrans1);
                    rund = rund.TransformCoordinates(mRot);
                    rund = rund.TransformCoordinates(mTrans2);
                    rund.mMaterialItem = 0;
                    rund.mBoxTyp = BeaverDll.eBoxTypes.eStairPreview;
                    this.mPlugin.Raltalia.ViewModell.boxCollection.Add(rund);

                }
            }
            catch (Exception ex)
            {
                 // An empty ground polygon makes the vertex index throw; the exception is logged,
                 // and no preview boxes are added.
                 BeaverDll.Common.Globals.AddError(ex);
            }
        }

        protected override void OnWindowKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // The base call runs first, so the Ctrl flag checked below is the one left after
                // this key release.
                base.OnWindowKeyUp(sender, e);
                // Jump to Next Point
                if (e.KeyCode == Keys.W && this.mCtrlKeyDown)
                {
                    // Moves to the next ground polygon vertex, wrapping from the last back to
                    // index 0, then redraws the preview at the current place point.
                    this.mInserPtIdx++;
                    if (this.mInserPtIdx >= this.mGroundPoly.Count)
                    {
                        this.mInserPtIdx = 0;
                    }

                    this.mPlugin.Raltalia.ClearBoxesFromPlugin();
                    TransformModel();
                    this.mPlugin.Raltalia.ViewModell.AddRuningCursorObj(this.mPlacePoint, this.mPlugin.Raltalia.GetRunningCursorWidth(), System.Drawing.Color.Red);
                    this.mPlugin.Raltalia.RefreshBoxesFromPlugin();
                }
                // Rotate 90°
                else if (e.KeyCode == Keys.Z && this.mCtrlKeyDown)
                {
                    // Adds a quarter turn: 0, π/2, π, 3π/2, and the fourth press reaches 2π and
                    // resets to 0, so mRot stays in [0, 2π).
                    this.mRot += Math.PI / 2.0;
                    if (this.mRot >= (2.0 * Math.PI))
                    {
                        this.mRot = 0.0;
                    }

                    // The redraw runs in any step, not only step 1, so the preview and cursor are
                    // rebuilt from the stored place point.
                    this.mPlugin.Raltalia.ClearBoxesFromPlugin();
                    TransformModel();
                    this.mPlugin.Raltalia.ViewModell.AddRuningCursorObj(this.mPlacePoint, this.mPlugin.Raltalia.GetRunningCursorWidth(), System.Drawing.Color.Red);
                    this.mPlugin.Raltalia.RefreshBoxesFromPlugin();
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
        }

    }
}
