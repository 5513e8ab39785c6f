/*
 * Trims two walls to a sharp corner at the intersection of their middle axes. The first and second
 * clicks each resolve the picked object to a wall through TimberFinderFromTree and store its id
 * and pick point; the second click then runs SetThirdStep. CoordinateWallTrimming intersects each
 * wall's axis with a vertical plane through the other axis. TrimWall builds the moved wall in a
 * separate buffer tree. ReplaceWall swaps that buffer into the project tree and records undo.
 * ResetCmd returns to step 1 after every completed or aborted trim. CmdCutTo_T inherits the
 * protected state and overrides CoordinateWallTrimming.
 */
using SeldeNia.HrbCommands;
using SeldeNia.CommonHRB;
namespace SeldeNia.HrbCommands.Edit
{
    using System;
    using System.Linq;
    using System.Windows.Forms;

    using BeaverDll.Common;
    using BeaverDll.View3D;

    using SeldeNia.CommonHRB;

    using VelveRix;

    using MCppLink;
   
    internal class CmdCutToCorner : CommandBase
    {
        #region Fields

        protected IPluginHost mRaltalia;

        protected NCTreeStructW mProjectTree;

        protected TimberFinderFromTree mTf;

        /// <summary>
        /// Holds the hovered id as a ref target during step 1, then the chosen wall id after the
        /// first click. mWallID2 does the same for step 2.
        /// </summary>
        protected int mWallID1;

        protected int mWallID2;

        /// <summary>
        /// Model point of the first click. CoordinateWallTrimming uses it to decide which end of
        /// the wall moves.
        /// </summary>
        protected VecXYZ mPickPt1;

        protected VecXYZ mPickPt2;

        #endregion

        #region Constructors

        public CmdCutToCorner(Plugin plugin, string commandText)
            : base(plugin)
        {
            this.mCommandText = commandText;
            string clickExtra = this.mPlugInHRB.GetStringFromResMan("ClickExt");
            this.mStepText1 = this.mPlugInHRB.GetStringFromResMan("SelectWall1") + clickExtra;
            this.mStepText2 = this.mPlugInHRB.GetStringFromResMan("SelectWall2") + clickExtra;

            // The host and project tree are cached once. Later steps and TrimWall use them instead
            // of querying the plugin again.
            this.mRaltalia = this.mPlugInHRB.Raltalia;
            this.mProjectTree = this.mRaltalia.getNCTreeStruct;
            this.SetHRBPickFilter();
            this.mCmdStep = 1;
            this.ShowCommandAndStatus();
        }

        /// <summary>
        /// Fetches only the host and tree, leaving the step texts, pick filter and step number
        /// unset.
        /// </summary>
        public CmdCutToCorner(Plugin plugin, bool isclickcommand)
            : base(plugin, isclickcommand)
        {
            this.mRaltalia = this.mPlugInHRB.Raltalia;
            this.mProjectTree = this.mRaltalia.getNCTreeStruct;
        }

        #endregion

        #region Public Methods and Operators

        internal override void OnClick_Window(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Hovering a valid object highlights it and returns without the refresh at the end.
        /// Hovering nothing clears the boxes and running lines, then refreshes once.
        /// </summary>
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                PickParameter pickPara;
                switch (this.mCmdStep)
                {
                    case 1:
                        pickPara = this.mRaltalia.currentPickedObj;
                        if (pickPara != null && pickPara.mCurrentTreeID > 0)
                        {
                            this.HighligthTheWall(pickPara, ref this.mWallID1);
                            return;
                        }

                        this.mRaltalia.ClearBoxesFromPlugin();
                        this.mRaltalia.ClearRunningsFromPlugin();
                        break;

                    case 2:
                        pickPara = this.mRaltalia.currentPickedObj;
                        if (pickPara != null && pickPara.mCurrentTreeID > 0)
                        {
                            this.HighligthTheWall(pickPara, ref this.mWallID2);
                            return;
                        }

                        this.mRaltalia.ClearBoxesFromPlugin();
                        this.mRaltalia.ClearRunningsFromPlugin();
                        break;
                }

                this.mRaltalia.RefreshBoxesFromPlugin();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Set the first step for this command.
        /// Attach the Geometry highlight method to this.CurrentWindow.MouseMove event.
        /// Attach the LeftBtnUp_1 method to this.CurrentWindow.LeftBtnUp event.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                // Without a project tree the command steps back instead of picking.
                if (this.mProjectTree == null)
                {
                    base.SetStepsBack(1);
                    return;
                }

                // Built here and reused by SetSecondStep, so the second pick depends on the first
                // step having run.
                this.mTf = new TimberFinderFromTree(this.mProjectTree, this.mPlugInHRB);
                PickParameter theFt = this.mRaltalia.currentPickedObj;

                if (theFt == null)
                {
                    return;
                }

                // A negative id, a pick that resolves to no wall, or a missing point leaves the
                // command in step 1 for another click.
                this.mWallID1 = theFt.mCurrentTreeID;
                if (this.mWallID1 < 0)
                {
                    return;
                }

                if (!this.mTf.FindHRBWallFromPickedID(ref this.mWallID1))
                {
                    return;
                }

                this.mPickPt1 = theFt.mCurModelPoint;
                if (this.mPickPt1 == null)
                {
                    // Falls back to the intersection point when no model point was recorded.
                    this.mPickPt1 = theFt.mCurInterPoint.P;
                }

                if (this.mPickPt1 == null)
                {
                    return;
                }

                this.mCmdStep = 2;
                this.ShowCommandAndStatus();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        internal override void SetSecondStep()
        {
            try
            {
                if (this.mProjectTree == null)
                {
                    base.SetStepsBack(1);
                    return;
                }

                PickParameter theFt = this.mRaltalia.currentPickedObj;

                if (theFt == null)
                {
                    return;
                }

                this.mWallID2 = theFt.mCurrentTreeID;
                if (this.mWallID2 < 0)
                {
                    return;
                }

                if (!this.mTf.FindHRBWallFromPickedID(ref this.mWallID2))
                {
                    return;
                }

                this.mPickPt2 = theFt.mCurModelPoint;
                if (this.mPickPt2 == null)
                {
                    this.mPickPt2 = theFt.mCurInterPoint.P;
                }

                if (this.mPickPt2 == null)
                {
                    return;
                }

                // The trim runs immediately after the second pick. There is no separate step 3
                // click.
                this.SetThirdStep();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        internal override void SetThirdStep()
        {
            try
            {
                this.CoordinateWallTrimming(
                    this.mWallID1, this.mWallID2, this.mProjectTree, this.mPickPt1, this.mPickPt2,
                    true);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Proc to set the Wall Trimming To direct Corner
        /// </summary>
        /// <param name="wallID">current wall id for trimming</param>
        /// <param name="buffer">container where the new wall is put into</param>
        /// <param name="cnc">current cnc for calculations</param>
        /// <param name="interPt">the new end point for the wall</param>
        /// <param name="fc">specifications of the wall</param>
        /// <param name="wallAxis">the middle axis of the wall</param>
        /// <param name="cutPlane">cut plane for the insert of apertures</param>
        /// <param name="pickPt">Pick point of the user to decide where the new end point should be</param>
        /// <returns>New id of current wall, -1 if nothing has been done.</returns>
        protected int TrimWall(int wallID, NCTreeStructW buffer, SawMillCNC cnc, VecXYZ interPt, FormularCut fc, EqRay wallAxis, EqPlane cutPlane, VecXYZ pickPt)
        {
            try
            {
                // Selects the LAYER_PLATE component in the buffer before the new wall is created
                // there.
                buffer.NODE_SelectComponent("LAYER_PLATE");

                // The inverted matrix of the wall's parent node converts model coordinates into
                // that node's local system. Both axis ends, the intersection and the pick point
                // are converted the same way.
                Matrix43W MatrixOldTree = this.mProjectTree.NODE_GetMatrix(this.mProjectTree.NODE_GetParentID(wallID, 1));

                Matrix43 matrix43OldTreeCoordinate = new Matrix43(Matrix43.InvertW(MatrixOldTree));

                VecXYZ P2 = matrix43OldTreeCoordinate.MultPoint(wallAxis.NewP2);

                wallAxis.Org = matrix43OldTreeCoordinate.MultPoint(wallAxis.Org);

                // The direction is recomputed from the converted end points, since a transformed
                // direction vector would pick up translation.
                wallAxis.Dir = P2 - wallAxis.Org;

                interPt = matrix43OldTreeCoordinate.MultPoint(interPt);
                pickPt = matrix43OldTreeCoordinate.MultPoint(pickPt);
                this.mProjectTree.NODE_SetAsCurrent(wallID);

                double pickToWallOrg3DDistance = VecXYZ.GetDistanceXY(wallAxis.Org, pickPt);
                double pickTo3DGetDistanced = VecXYZ.GetDistanceXY(wallAxis.NewP2, pickPt);

                EqRay newAxis;
                int WallID;
                bool realStart;

                // The axis end nearer the pick point in XY is replaced by interPt. For an axis
                // from (0,0) to (500,0) and a pick at (100,0), 100 is less than 400, so the new
                // wall runs from interPt to the old end and realStart is true.
                if (pickToWallOrg3DDistance < pickTo3DGetDistanced)
                {
                    newAxis = new EqRay(interPt, wallAxis.NewP2);
                    WallID = cnc.CreateWallWithoutLayer(
                        buffer, 0, this.mProjectTree.NODE_GetName(), interPt, wallAxis.NewP2,
                        fc.sizeY, fc.sizeZ);
                    realStart = true;
                }
                else
                {
                    newAxis = new EqRay(wallAxis.Org, interPt);
                    WallID = cnc.CreateWallWithoutLayer(
                        buffer, 0, this.mProjectTree.NODE_GetName(), wallAxis.Org, interPt, fc.sizeY,
                        fc.sizeZ);
                    realStart = false;
                }

                cnc.CopyAttributesFromWall(buffer, WallID, wallID, -1);
                // For a moved start, the offset passed on is the distance from the old start to
                // interPt when interPt lies on the axis within 0.001. Otherwise the offset is
                // negated and the trim length becomes 0; a point 50 off the start gives -50 and 0.
                double oldLength = wallAxis.Org.GetDistanceTo(interPt);
                double wallHoleStudDistance = 0;
                if (realStart)
                {
                    wallHoleStudDistance = oldLength;
                    if (!wallAxis.IsPointOn(interPt, 0.001))
                    {
                        wallHoleStudDistance = -oldLength;
                        oldLength = 0;
                    }
                }

                cnc.TrimAndCutWallLayers(buffer, WallID, oldLength, wallID, realStart, cutPlane, false);
                VecXYZ tmpVecOld = VecXYZ.Normalize(wallAxis.Dir);
                VecXYZ tmpVecNew = VecXYZ.Normalize(newAxis.Dir);
                // Apertures and corner studs are inserted only when the new wall keeps the old
                // direction within 0.001. A reversed wall gets neither.
                if (StaticHelperMethods.AreTheSamePoints(tmpVecOld, tmpVecNew, false, 0.001))
                {
                    cnc.InsertApertures(buffer, WallID, wallHoleStudDistance, wallID, realStart);
                    cnc.InsertCornerStuds(buffer, WallID, wallHoleStudDistance, wallID, realStart, this.mPlugInHRB, MatrixOldTree.Get43());
                }

                return WallID;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            // -1 signals failure to CoordinateWallTrimming, which then leaves that wall unchanged.
            return -1;
        }

        /// <summary>
        /// Proc to Replace a Wall to another one
        /// </summary>
        /// <param name="wallID">current wall id for trimming</param>
        /// <param name="newWallID">id of the new wall in the buffer</param>
        /// <param name="buffer">tree holding the new wall</param>
        /// <param name="undo">undo data structur</param>
        protected void ReplaceWall(int wallID, int newWallID, NCTreeStructW buffer, IUndoRedo undo)
        {
            try
            {
                // The tessellation is dropped only when undo is given, yet it is rebuilt at the
                // end in every case.
                if (undo != null)
                {
                    this.mRaltalia.DeleteTesselObjFromTree(wallID);
                }

                // The original subtree is copied before the replace, so the undo entry holds the
                // wall's previous state.
                NCTreeStructW tTree = new NCTreeStructW(false);
                tTree.BOUGH_InsertNode(0, true, this.mProjectTree, wallID);

                this.mProjectTree.BOUGH_Replace(wallID, buffer, newWallID);
                undo.AddUndoPartialObj(tTree, eInterfaceUndoTyp.changeTimbers, wallID, wallID);

                // The replaced node keeps the id wallID, so the tessellation is rebuilt under the
                // old id.
                this.mRaltalia.CreateTesselObjForTree(wallID);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Set all members needed to restart command and update command status window.
        /// </summary>
        protected void ResetCmd()
        {
            // Clearing the ids and points makes a stale pick from the last run unable to feed the
            // next trim.
            this.mWallID1 = this.mWallID2 = -1;
            this.mPickPt1 = this.mPickPt2 = null;
            this.mCmdStep = 1;
            this.ShowCommandAndStatus();
        }

        /// <summary>
        /// Manages trimming for two given walls.
        /// The point of trimming is the intersect point of the two walls (kind of sharp corner).
        /// </summary>
        /// <param name="wID1">The id of the wall that should be trimmed.</param>
        /// <param name="wID2">The id of the anchor wall.</param>
        /// <param name="tree">The project tree.</param>
        /// <param name="pickPt1">Picked point in 3D.</param>
        /// <param name="pickPt2">Picked point in 3D.</param>
        /// <param name="withUndo">Create undo structure or do not, because another command is
        /// calling this method.</param>
        internal virtual void CoordinateWallTrimming(int wID1, int wID2, NCTreeStructW tree, VecXYZ pickPt1, VecXYZ pickPt2, bool withUndo)
        {
            try
            {
                // Gets all walls from project (current and anchor)
                FormularCut fcWall1 = new FormularCut(tree, wID1, ePageTypes.fromTimber);
                // Both walls' data is read from the tree passed in, not from mProjectTree, so
                // callers can trim in another tree.
                FormularCut fcWall2 = new FormularCut(tree, wID2, ePageTypes.fromTimber);

                EqRay wall1Axis = fcWall1.GetAxis();
                EqRay wall2Axis = fcWall2.GetAxis();

                // Creates eqplanes for walls for cutting operations
                EqPlane wallPlane1 = new EqPlane(
                    wall1Axis.Org, wall1Axis.NewP2, new VecXYZ(wall1Axis.Org.X, wall1Axis.Org.Y, wall1Axis.Org.Z + 100));
                // Each plane contains the wall's axis and a point 100 above its start, so it
                // stands vertically along that wall.
                EqPlane wallPlane2 = new EqPlane(
                    wall2Axis.Org, wall2Axis.NewP2, new VecXYZ(wall2Axis.Org.X, wall2Axis.Org.Y, wall2Axis.Org.Z + 100));

                // Gets the intersection point of the middle axis of the walls and a perpenticular plane on the wall
                // axis.
                VecXYZ intersection1 = wall1Axis.InterSection(wallPlane2);
                // A missing intersection, such as for parallel axes, aborts and resets the
                // command.
                if (intersection1 == null)
                {
                    this.ResetCmd();
                    return;
                }

                VecXYZ intersection2 = wall2Axis.InterSection(wallPlane1);
                if (intersection2 == null)
                {
                    this.ResetCmd();
                    return;
                }

                SawMillCNC cnc = new SawMillCNC(tree);
                NCTreeStructW newTree1 = new NCTreeStructW();
                NCTreeStructW newTree2 = new NCTreeStructW();

                // The pick points are scaled by 100 before TrimWall compares them with the axis
                // ends. Each cut plane is normal to its own wall's axis at the intersection.
                int newWallID1 = this.TrimWall(
                    wID1, newTree1, cnc, intersection1, fcWall1, wall1Axis,
                    new EqPlane(intersection1, VecXYZ.Normalize(wall1Axis.Dir)), pickPt1 * 100);

                int newWallID2 = this.TrimWall(
                    wID2, newTree2, cnc, intersection2, fcWall2, wall2Axis,
                    new EqPlane(intersection2, VecXYZ.Normalize(wall2Axis.Dir)), pickPt2 * 100);

                // The trim aborts only when both walls fail. If one fails, the other is still
                // replaced.
                if (newWallID1 < 0 && newWallID2 < 0)
                {
                    this.ResetCmd();
                    return;
                }

                if (withUndo)
                {
                    IUndoRedo undo = this.mRaltalia.newUndoObj;
                    undo.CreateUndoObject(tree, eInterfaceUndoTyp.changeTimbers);

                    if (newWallID2 > 0)
                    {
                        // The buffer ids are renumbered to start after the project tree's last id.
                        // This keeps them from colliding when the buffer is inserted. Wall 2 is
                        // replaced before wall 1.
                        newTree2.MoveIDs(newWallID2, tree.GetLastID());
                        this.ReplaceWall(wID2, tree.GetLastID(), newTree2, undo);
                    }

                    if (newWallID1 > 0)
                    {
                        newTree1.MoveIDs(newWallID1, tree.GetLastID());
                        this.ReplaceWall(wID1, tree.GetLastID(), newTree1, undo);
                    }

                    undo.AddUndoToBaseObj(this.mCommandText);
                }
                else
                {
                    // Without undo, the buffers' root ids are read again and the walls are
                    // replaced directly. No tessellation is updated and no undo entry is made.
                    newTree1.NODE_SetAsCurrent(0);
                    newTree2.NODE_SetAsCurrent(0);
                    newWallID1 = newTree1.NODE_ClientGetID(0);
                    newWallID2 = newTree2.NODE_ClientGetID(0);
                    if (newWallID2 > 0)
                    {
                        newTree2.MoveIDs(newWallID2, tree.GetLastID());
                        tree.BOUGH_Replace(wID2, newTree2, tree.GetLastID());
                    }

                    if (newWallID1 > 0)
                    {
                        newTree1.MoveIDs(newWallID1, tree.GetLastID());
                        tree.BOUGH_Replace(wID1, newTree1, tree.GetLastID());
                    }
                }

                this.ResetCmd();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        #endregion
    }
}
