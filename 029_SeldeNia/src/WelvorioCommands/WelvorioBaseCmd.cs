/*
 * Base class for the plugin's interactive commands in a 3D view. It subscribes to the view's mouse
 * and key events and forwards them to the virtual window handlers, but only while this instance is
 * the plugin's active command. A right click moves back through the numbered step counter
 * mCmdStep. When that counter drops below 1, CheckCommandStep kills the current command through
 * the plugin; otherwise ShowCommandAndStatus writes the command text and the current step's text
 * to the host. Derived commands also use helpers for pick filters, highlight boxes, transforming
 * points into a node's coordinates, and replacing tree nodes as undo steps. Handlers added by
 * InitEvents stay attached to the view's events until ResetEvents removes them.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using VelveRix;
using MCppLink;
using MaterialDlg;
using System;
using System.Windows.Forms;
using BeaverDll.View3D;


namespace SeldeNia.HrbCommands
{
    public abstract class CommandBase
    {
        // Global references
        protected Plugin mPlugInHRB = null;

        /// <summary>
        /// Set on every mouse down. MyMouseClicks reads it on the following mouse up to choose
        /// between right-click handling and OnClick_Window.
        /// </summary>
        protected bool mRightMouse = false;

        /// <summary>
        /// Current step of the command. At 0 only the command text is shown, and 1 to 6 select
        /// mStepText1 to mStepText6. CheckCommandStep resets any value below 1 to 0 and kills the
        /// command.
        /// </summary>
        protected int mCmdStep = 0;

        /// <summary>
        /// Only the public constructor sets this. When it is true, that constructor skips the
        /// administration check, the multi-selection reset and the event subscription.
        /// </summary>
        private bool mIsCalledFromNemetschek = false;

        /// <summary>
        /// Counts how often InitEvents subscribed the handlers. A delegate can be added to an event
        /// more than once and each -= removes one copy, so ResetEvents unsubscribes exactly this
        /// many times.
        /// </summary>
        private short mEventCnt = 0;

        /// <summary>
        /// Only the third constructor can make this false. InitEvents then subscribes nothing, so
        /// such a command never receives window events.
        /// </summary>
        private bool mIsClickCmd = true; // if false then it is a EDIT cmd
        /// <summary>
        /// When true, a right click first steps one back and then calls OnRightClick_Window, if a
        /// command is still active. When false, only OnRightClick_Window is called and the step
        /// stays.
        /// </summary>
        protected bool mRightClickedToHandle = true;

        // Texts of the command and of its steps, shown by ShowCommandAndStatus
        protected string mCommandText = "";
        protected string mStepText0 = "";
        protected string mStepText1 = "";
        protected string mStepText2 = "";
        protected string mStepText3 = "";
        protected string mStepText4 = "";
        protected string mStepText5 = "";
        protected string mStepText6 = "";
        // Appended to the text of every step (e.g. what a right click does)
        protected string mStepTextExt = "";

        /// <summary>
        /// constructor
        /// </summary>
        public CommandBase(bool isCalledFromNemetschek, Plugin plug)
        {
            // With a null plugin the constructor returns at once, leaving mPlugInHRB null and no
            // events subscribed.
            if (plug == null) return;

            mPlugInHRB = plug;
            mIsCalledFromNemetschek = isCalledFromNemetschek;

            if (!mIsCalledFromNemetschek)
            {
                mPlugInHRB.CheckAperAdministration();

                // Multi selection starts switched off and not allowed. A derived command may allow
                // it, after which Shift key-up in OnWindowKeyUp toggles it.
                mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection = false;
                mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultyAllowed = false;

                InitEvents();
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plug">need only the plugin</param>
        internal CommandBase(Plugin plug)
        {
            if (plug == null) return;

            plug.CheckAperAdministration();

            mPlugInHRB = plug;

            // Unlike the other constructors, this one also clears both pick filters and allows
            // every pick type. The command therefore starts without a filter left behind by
            // another command; SetHRBPickFilter or InitPickFilter can narrow it later.
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter = null;
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter = null;
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickTyp = BeaverDll.ePickTypes.all;

            mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection = false;
            mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultyAllowed = false;

            InitEvents();
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="plug">need only the plugin</param>
        /// <param name="isClickCommand">false for EDIT command</param>
        internal CommandBase(Plugin plug, bool isClickCommand)
        {
            if (plug == null) return;

            plug.CheckAperAdministration();

            mPlugInHRB = plug;

            mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection = false;
            mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultyAllowed = false;

            // Must be assigned before InitEvents runs, because InitEvents reads it to decide
            // whether to subscribe.
            mIsClickCmd = isClickCommand;

            InitEvents();
        }

        /// <summary>
        /// should be called at the end of command
        /// </summary>
        public virtual void DoDispose() { }

        internal void ResetEvents()
        {
            try
            {
                // Each pass removes one copy of every handler. With mEventCnt at 0 nothing is
                // removed.
                for (short i = 0; i < mEventCnt; i++)
                {
                    mPlugInHRB.Raltalia.IMouseDown -= OnWindowMouseDown;
                    mPlugInHRB.Raltalia.IMouseUp -= OnWindowMouseUp;
                    mPlugInHRB.Raltalia.IMouseMove -= OnWindowMouseMove;

                    mPlugInHRB.Raltalia.IKeyDown -= OnWindowKeyDown;
                    mPlugInHRB.Raltalia.IKeyUp -= OnWindowKeyUp;
                }
                mEventCnt = 0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal void InitEvents()
        {
            try
            {
                // Edit commands leave here without subscribing or counting, so a later ResetEvents
                // removes nothing for them.
                if (!mIsClickCmd) return;

                mPlugInHRB.Raltalia.IMouseDown += OnWindowMouseDown;
                mPlugInHRB.Raltalia.IMouseUp += OnWindowMouseUp;
                mPlugInHRB.Raltalia.IMouseMove += OnWindowMouseMove;

                mPlugInHRB.Raltalia.IKeyDown += OnWindowKeyDown;
                mPlugInHRB.Raltalia.IKeyUp += OnWindowKeyUp;

                // Calling InitEvents twice attaches every handler twice, and each view event then
                // reaches the handler twice until ResetEvents has run.
                mEventCnt++;
            }
            catch (Exception x)
            {
                Globals.AddError(x);
            }
        }

        private void MyMouseClicks(object sender, MouseEventArgs e)
        {
            try
            {
                // A mouse up that ends a drag in the view is not treated as a click.
                if (mPlugInHRB.Raltalia.IsBeingDragged()) return;

                if (mPlugInHRB.ActiveHrbCommand != this) return;

                if (mRightMouse)
                {
                    if (!mRightClickedToHandle)
                    {
                        mPlugInHRB.ActiveHrbCommand.OnRightClick_Window();
                    }
                    else
                    {
                        // StepOneBack can kill the command through CheckCommandStep, which is why
                        // the active command is checked for null before use.
                        StepOneBack();

                        if (mPlugInHRB.ActiveHrbCommand == null) return;

                        mPlugInHRB.ActiveHrbCommand.OnRightClick_Window();
                    }
                }
                if (!mRightMouse)
                {
                    // Null arguments end the call here instead of being passed to OnClick_Window.
                    if (e == null) return;

                    mPlugInHRB.ActiveHrbCommand.OnClick_Window(sender, e);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void OnWindowMouseDown(object sender, MouseEventArgs e)
        {
            // Recorded before the active-command checks, so the flag reflects the last mouse down
            // even if this instance was not active then.
            if (e.Button == MouseButtons.Right)
                mRightMouse = true;
            else
                mRightMouse = false;


            // Several command instances can be subscribed at once. Each handler forwards only when
            // this instance is the plugin's active command.
            if (mPlugInHRB.ActiveHrbCommand == null) return;

            if (mPlugInHRB.ActiveHrbCommand != this) return;

            mPlugInHRB.ActiveHrbCommand.OnMouseDown_Window(sender, e);
        }

        private void OnWindowMouseMove(object sender, MouseEventArgs e)
        {
            if (mPlugInHRB.ActiveHrbCommand == null) return;

            if (mPlugInHRB.ActiveHrbCommand != this) return;

            mPlugInHRB.ActiveHrbCommand.OnMouseMove_Window(sender, e);
        }

        private void OnWindowMouseUp(object sender, MouseEventArgs e)
        {
            if (mPlugInHRB.ActiveHrbCommand == null) return;

            if (mPlugInHRB.ActiveHrbCommand != this) return;

            // Clicks are evaluated on mouse up, using the button recorded at mouse down.
            MyMouseClicks(sender, e);
        }

        private void OnWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (mPlugInHRB.ActiveHrbCommand == null) return;

            if (mPlugInHRB.ActiveHrbCommand != this) return;

            mPlugInHRB.ActiveHrbCommand.OnKeyDown_Window(sender, e);
        }

        private void OnWindowKeyUp(object sender, KeyEventArgs e)
        {
            if (mPlugInHRB.ActiveHrbCommand == null) return;

            if (mPlugInHRB.ActiveHrbCommand != this) return;

            mPlugInHRB.ActiveHrbCommand.OnKeyUp_Window(sender, e);

            // Each Shift release toggles multi selection while it is allowed. Example at step 1:
            // the first release turns it on; the user picks two boxes; the second release turns it
            // off with boxCollection.Count 2, so mCmdStep becomes 2 and OnClick_Window receives
            // the key arguments as a click.
            if ((mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultyAllowed) && (e.KeyCode == Keys.ShiftKey))
            {
                mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection = !mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection;

                if ((!mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection) && (mPlugInHRB.Raltalia.ViewModell.boxCollection.Count != 0))
                {
                    mCmdStep++;
                    mPlugInHRB.ActiveHrbCommand.OnClick_Window(sender, e);
                }
            }
        }

        protected void CheckCommandStep()
        {
            try
            {
                // Example: a right click at step 1 makes mCmdStep 0, and SetStepsBack(3) at step 2
                // makes it -1. Both cases reset the counter to 0 and kill the command. At step 2 a
                // right click gives 1 and only refreshes the texts.
                if (mCmdStep < 1)
                {
                    mCmdStep = 0;

                    // The kill happens only when the plugin reports an active command, so a
                    // repeated check at step 0 does nothing.
                    if (mPlugInHRB.GetCountActiveHRBCommand() != 0) mPlugInHRB.KillCurrentHrbCommand(true, true, true);
                }
                else mPlugInHRB.ActiveHrbCommand.ShowCommandAndStatus();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal virtual void CmdComeBack()
        {
        }

        private void StepOneBack()
        {
            mCmdStep--;
            CheckCommandStep();
        }

        /// <summary>
        /// Makes timberID the current node and matches its machine number against fixed values. For
        /// the 10121 to 10131 group, timberID is replaced through ref by the parent node, so the
        /// caller continues with the parent. It returns false if the node cannot be made current or
        /// an exception is logged.
        /// </summary>
        protected bool CheckIfTimberIsWELVORIOTimber(ref int timberID)
        {
            try
            {
                NCTreeStructW treeStruct = mPlugInHRB.Raltalia.getNCTreeStruct;
                if (!treeStruct.NODE_SetAsCurrent(timberID)) return false;

                int MachinNumber = treeStruct.NODE_GetMachineNumber();

                if (MachinNumber == 41010) return true;

                // The loop bound is exclusive, so 40000 to 40008 match and 40009 does not.
                for (int i = 40000; i < 40009; i++)
                {
                    if (MachinNumber == i) return true;
                }

                if ((MachinNumber == 10121) || (MachinNumber == 10122)
                    || (MachinNumber == 10123) || (MachinNumber == 10124)
                    || (MachinNumber == 10125) || (MachinNumber == 10126)
                    || (MachinNumber == 10127) || (MachinNumber == 10128)
                    || (MachinNumber == 10129)
                    || (MachinNumber == 10130)
                    || (MachinNumber == 10131)
                    )
                {
                    int parentID = treeStruct.NODE_GetParentID();
                    // Example: a node with number 10125 whose parent is 57 yields timberID 57 and
                    // true. With no parent (-1), timberID stays unchanged and true is still
                    // returned.
                    if (parentID > -1) timberID = parentID;

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        #region --- steps and window events, overridden by the commands ---

        /// <summary>
        /// These step setters and window handlers do nothing here. A derived command overrides the
        /// ones its steps use.
        /// </summary>
        internal virtual void SetFirstStep() { }
        internal virtual void SetSecondStep() { }
        internal virtual void SetThirdStep() { }
        internal virtual void SetFourthStep() { }
        internal virtual void SetFifthStep() { }

        internal virtual void OnClick_Window(object sender, EventArgs e) { }
        internal virtual void OnRightClick_Window() { }
        internal virtual void OnMouseDown_Window(object sender, MouseEventArgs e) { }
        internal virtual void OnMouseMove_Window(object sender, MouseEventArgs e) { }
        internal virtual void OnKeyDown_Window(object sender, KeyEventArgs e) { }
        internal virtual void OnKeyUp_Window(object sender, KeyEventArgs e) { }

        internal virtual void InitPickFilter() { }

        #endregion

        /// <summary>
        /// Shows the command text and the text of the current step in the host.
        /// </summary>
        internal virtual void ShowCommandAndStatus()
        {
            // The command text is written even at step 0. That case returns before the step text
            // is written, so the host keeps its previous step text.
            mPlugInHRB.Raltalia.SetCommandInfoText = mCommandText;
            string stepText = "";
            // There is no default case, so values below 0 or above 6 show an empty step text
            // followed by mStepTextExt.
            switch (mCmdStep)
            {
                case 0: return;
                case 1: stepText = mStepText1; break;
                case 2: stepText = mStepText2; break;
                case 3: stepText = mStepText3; break;
                case 4: stepText = mStepText4; break;
                case 5: stepText = mStepText5; break;
                case 6: stepText = mStepText6; break;
            }
            mPlugInHRB.Raltalia.SetNextStepText = stepText + mStepTextExt;
        }

        /// <summary>
        /// Goes the given number of steps back; below the first step the command is killed.
        /// </summary>
        protected void SetStepsBack(int steps)
        {
            // Example: at step 3, SetStepsBack(2) gives step 1 and shows mStepText1. A negative
            // argument moves forward with no upper limit.
            mCmdStep -= steps;
            CheckCommandStep();
        }

        /// <summary>
        /// Standard pick filter of the wall commands: walls and their layers can be picked,
        /// the single timbers, plates and the bent elements can not.
        /// </summary>
        internal virtual void SetHRBPickFilter()
        {
            try
            {
                D3DSolidModel model = mPlugInHRB.Raltalia.ViewModell;
                // Each call replaces both filter collections with new ones, so filters set earlier
                // are dropped.
                model.mParameter.mPickTyp = ePickTypes.solid;
                model.mParameter.mPickFilter = new intCollection();
                model.mParameter.mUnPickFilter = new intCollection();
                model.mParameter.mUnPickFilter.Add(10501);
                model.mParameter.mUnPickFilter.Add(10502);
                // Excludes 151 numbers, 10000 to 10150; the following loop excludes 301 numbers,
                // 80298 to 80598. Together with 10501 and 10502, 454 numbers are excluded and only
                // 41010 is put in the pick filter.
                for (int i = 10000; i < 10151; i++)
                    model.mParameter.mUnPickFilter.Add(i);
                for (int i = 80298; i < 80599; i++)
                    model.mParameter.mUnPickFilter.Add(i);
                model.mParameter.mPickFilter.Add(41010);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows the boxes the command has put into the model.
        /// </summary>
        protected void RefreshRaltaLiaBoxes()
        {
            mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
        }

        /// <summary>
        /// Takes the box of the component out of the model's boxes.
        /// </summary>
        protected void DeleteRaltaLiaBoxes(int compoID)
        {
            mPlugInHRB.Raltalia.DeleteBoxElement(compoID);
        }

        /// <summary>
        /// Puts a box of the given type around the component.
        /// </summary>
        protected void HighlightComponent(eBoxTypes typ, VecXYZ point, int compoID)
        {
            mPlugInHRB.Raltalia.SetBoxElement(typ, point, compoID);
        }

        /// <summary>
        /// Highlights the wall (41010) of the picked component.
        /// </summary>
        /// <returns><c>true</c> if a wall was found</returns>
        internal virtual bool HighligthTheWall(PickParameter currPickObj, ref int oldCompoID)
        {
            try
            {
                // Old boxes are cleared first, so after the call at most the one new highlight is
                // shown.
                mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                int wallID = -1;
                if (currPickObj != null && currPickObj.mCurrentTreeID > -1 && currPickObj.mCurModelPoint != null)
                {
                    NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                    wallID = currPickObj.mCurrentTreeID;
                    // If the picked node is not itself 41010, the code searches upward for a
                    // parent with that number. The result is used only if it is above -1.
                    if (tree.NODE_GetMachineNumber(wallID) != 41010)
                        wallID = tree.NODE_FindParent(wallID, 41010);
                    if (wallID > -1)
                        HighlightComponent(eBoxTypes.box_highlight, currPickObj.mCurModelPoint, wallID);
                }
                // Gets -1 when no wall was found, including when the pick is null or has no point.
                oldCompoID = wallID;
                // The boxes are refreshed even without a highlight, so the cleared boxes disappear
                // from the view.
                mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
                return wallID > -1;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public bool IsCalledFromNemetschek
        {
            get { return mIsCalledFromNemetschek; }
        }

        /// <summary>
        /// Point under the cursor in the coordinates of the timber (null without a point)
        /// </summary>
        protected VecXYZ ComputeRunningPointOnTimber(int timberID, NCTreeStructW tree)
        {
            try
            {
                VecXYZ cur = mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint;
                // NODE_SetAsCurrent has to come first because NODE_GetCurrentMatrixInv reads the
                // current node. The inverse matrix turns the model cursor point into node-local
                // coordinates.
                if (cur == null || tree == null || !tree.NODE_SetAsCurrent(timberID)) return null;
                return cur.TransformCoordinate(new Matrix43(tree.NODE_GetCurrentMatrixInv()));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Point under the cursor in the coordinates of the layer (null without a point)
        /// </summary>
        protected VecXYZ ComputeRunningPointOnLayer(int layerID, NCTreeStructW tree)
        {
            // Uses the same transform as for a timber, taking the layer node's matrix.
            return ComputeRunningPointOnTimber(layerID, tree);
        }

        /// <summary>
        /// The point runPoint (model) in the coordinates of the layer, laid into the layer's plane;
        /// projected gets that point in the model (null without a point)
        /// </summary>
        protected VecXYZ ComputeRunningPointOnLayer(int layerID, NCTreeStructW tree, ref VecXYZ runPoint, ref VecXYZ projected)
        {
            try
            {
                if (runPoint == null || tree == null || !tree.NODE_SetAsCurrent(layerID)) return null;
                VecXYZ local = runPoint.TransformCoordinate(new Matrix43(tree.NODE_GetCurrentMatrixInv()));
                // Setting local Z to 0 lays the point into the node's XY plane. Example: local
                // (120, 40, 15) becomes (120, 40, 0), and the forward matrix turns that into the
                // model point returned through projected.
                local = new VecXYZ(local.X, local.Y, 0.0);
                // projected is only written on success; on a null input or an exception it keeps
                // its old value, and runPoint is never changed.
                projected = local.TransformCoordinate(new Matrix43(tree.NODE_GetCurrentMatrix()));
                return local;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// The point under the cursor on the picked object in the model, else the cursor's model point
        /// (null without one)
        /// </summary>
        protected VecXYZ GetIntersectionPoint()
        {
            PickParameter picked = mPlugInHRB.Raltalia.currentPickedObj;
            // The intersection point on the picked object is preferred. Either result is a new
            // VecXYZ built from the source point.
            if (picked != null && picked.mCurrentTreeID > -1 && picked.mCurInterPoint != null && picked.mCurInterPoint.P != null)
                return new VecXYZ(picked.mCurInterPoint.P);
            VecXYZ cur = mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint;
            return cur == null ? null : new VecXYZ(cur);
        }

        /// <summary>
        /// Replaces the node origID of the project tree by the node newID of newTree as one undo step
        /// </summary>
        internal void MakeUndoReplaceObject(NCTreeStructW newTree, int newID, int origID, string undoText)
        {
            // Forwards with no oriTree, so the copy kept for undo is taken from the project tree's
            // current node.
            MakeUndoReplaceObject(newTree, newID, origID, null, undoText, null, false, false);
        }

        internal void MakeUndoReplaceObject(NCTreeStructW newTree, int newID, int origID, string undoText, CommonHRB.TimberFinderFromTree finder)
        {
            MakeUndoReplaceObject(newTree, newID, origID, null, undoText, finder, false, false);
        }

        internal void MakeUndoReplaceObject(NCTreeStructW newTree, int newID, int origID, string undoText, CommonHRB.TimberFinderFromTree finder, bool b1, bool b2)
        {
            MakeUndoReplaceObject(newTree, newID, origID, null, undoText, finder, b1, b2);
        }

        /// <summary>
        /// The old node (or oriTree, when given, as the state to go back to) is kept for undo,
        /// then the node is replaced and its view objects are built again.
        /// </summary>
        /// <summary>
        /// Several replacements as one undo step; each entry holds the new tree, the new node id,
        /// the replaced node id and, optionally, the tree of the state to go back to
        /// </summary>
        internal void MakeUndoReplaceObject(System.Collections.Generic.List<System.Collections.Generic.List<object>> entries, string undoText, bool b1, bool b2)
        {
            try
            {
                // A null or empty list returns before any undo object is created.
                if (mPlugInHRB == null || entries == null || entries.Count < 1) return;
                NCTreeStructW projTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                IUndoRedo undoObj = mPlugInHRB.Raltalia.newUndoObj;
                undoObj.CreateUndoObject(projTree, eInterfaceUndoTyp.Replace);
                foreach (System.Collections.Generic.List<object> entry in entries)
                {
                    NCTreeStructW newTree = entry.Count > 0 ? entry[0] as NCTreeStructW : null;
                    // An entry needs a tree at index 0 and at least three items, otherwise it is
                    // skipped. Indexes 1 and 2 are cast to int, so anything else there throws and
                    // ends the loop in the catch. Entries handled before that are already
                    // replaced, but no undo text has been added.
                    if (newTree == null || entry.Count < 3) continue;
                    int newID = (int)entry[1], origID = (int)entry[2];
                    // A tree at index 3 supplies the state that undo returns to. Without it the
                    // current project node is copied.
                    NCTreeStructW oriTree = entry.Count > 3 ? entry[3] as NCTreeStructW : null;
                    NCTreeStructW undoTree = new NCTreeStructW(false);
                    // The copy is made before BOUGH_Replace, because afterwards origID already
                    // holds the new content.
                    int undoID = undoTree.BOUGH_InsertNode(0, true, oriTree ?? projTree, origID);
                    // View objects of the old node are deleted before the replace and rebuilt
                    // afterwards for the same id, because the replacement keeps origID.
                    mPlugInHRB.Raltalia.DeleteTesselObjFromTree(origID);
                    projTree.BOUGH_Replace(origID, newTree, newID);
                    mPlugInHRB.Raltalia.CreateTesselObjForTree(origID);
                    undoObj.AddUndoPartialObj(undoTree, eInterfaceUndoTyp.Replace, undoID, origID);
                }
                // The undo text is added once after all entries, so the user undoes the whole
                // batch in one step.
                undoObj.AddUndoToBaseObj(undoText);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal void MakeUndoReplaceObject(NCTreeStructW newTree, int newID, int origID, NCTreeStructW oriTree, string undoText, CommonHRB.TimberFinderFromTree finder, bool b1, bool b2)
        {
            try
            {
                // A null new tree returns before an undo object is created, so nothing is
                // recorded.
                if (mPlugInHRB == null || newTree == null) return;
                NCTreeStructW projTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                IUndoRedo undoObj = mPlugInHRB.Raltalia.newUndoObj;
                undoObj.CreateUndoObject(projTree, eInterfaceUndoTyp.Replace);

                NCTreeStructW undoTree = new NCTreeStructW(false);
                // When oriTree is given, the undo copy comes from it instead of the project tree,
                // so undo restores that state rather than the current one.
                int undoID = oriTree != null ? undoTree.BOUGH_InsertNode(0, true, oriTree, origID)
                                             : undoTree.BOUGH_InsertNode(0, true, projTree, origID);

                // The same order as the list version applies: delete the view objects, replace the
                // node, then rebuild the view objects under origID.
                mPlugInHRB.Raltalia.DeleteTesselObjFromTree(origID);
                projTree.BOUGH_Replace(origID, newTree, newID);
                mPlugInHRB.Raltalia.CreateTesselObjForTree(origID);

                undoObj.AddUndoPartialObj(undoTree, eInterfaceUndoTyp.Replace, undoID, origID);
                // Closes the undo step with its text; the partial replacement object has to be
                // added before this.
                undoObj.AddUndoToBaseObj(undoText);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
