/*
 * Checks collisions between studs (filter 0x2789) and other timbers in every 0x9c41 layer under a
 * parent node, then either highlights the colliding studs or removes and shifts them.
 * CoordinateCompensating is the entry point and hands each layer to HighlightCollisionStuds or
 * MoveStuds. MoveStuds turns studs and 0x278c timbers into TimberMoveParams records. It deletes a
 * stud that lines up with or nests in its filler, and otherwise moves it with SetPointMovements
 * and refits it with AdjustMoveTimber. mTree must be set by a constructor or SetTree before use,
 * and mCount and highlightedStudIds keep growing across calls.
 */
using SeldeNia.DraviVio;
namespace SeldeNia.HrbCommands.Edit
{
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using BeaverDll.View3D.XModel;
    using VelveRix;
    using MCppLink;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using SeldeNia.CommonHRB;
    using SeldeNia.HrbWalls;

    public class CmdStudCompensator : CommandBase
    {
        // Fields
        private int mCount;
        /// <summary>
        /// Filled in CoordinateCompensating with the 4998 values 1 to 4998; AdjustMoveTimber uses
        /// it to find child nodes of a moved timber.
        /// </summary>
        private longArrayW mFilter;
        /// <summary>
        /// Stays null after the second constructor when its flag is set, until SetTree supplies a
        /// tree; CoordinateCompensating returns at once while it is null.
        /// </summary>
        private NCTreeStructW mTree;
        /// <summary>
        /// Rebuilt for each layer in MoveStuds; FillListWithParams and AdjustMoveTimber rely on it,
        /// so they only work after that point.
        /// </summary>
        private TimberFinderFromTree mTf;
        /// <summary>
        /// Collects colliding stud IDs only when the base flag checked throughout is set. It is
        /// never cleared, and a stud colliding with two timbers is added twice.
        /// </summary>
        private longArrayW highlightedStudIds;

        // Methods
        public CmdStudCompensator(Plugin plug, bool isClickCmd, int parentID) : base(plug, isClickCmd)
        {
            this.highlightedStudIds = new longArrayW();
            this.mCount = 0;
            if (base.mPlugInHRB != null)
            {
                this.mTree = base.mPlugInHRB.Raltalia.getNCTreeStruct;
            }
        }

        /// <summary>
        /// With the flag set no tree is taken from the host, so SetTree has to be called before
        /// CoordinateCompensating.
        /// </summary>
        public CmdStudCompensator(Plugin plug, int parentID, bool isCalledFromNemetschek) : base(isCalledFromNemetschek, plug)
        {
            this.highlightedStudIds = new longArrayW();
            this.mCount = 0;
            if (base.mPlugInHRB != null)
            {
                if (!isCalledFromNemetschek)
                {
                    this.mTree = base.mPlugInHRB.Raltalia.getNCTreeStruct;
                }
            }
        }

        /// <summary>
        /// Compares every timber with filter 0x278c or 0x2793 against every stud in the layer at
        /// tolerance 0.001. Without the base flag, each colliding stud's view object is cloned into
        /// the box collection as a LAYER_PARTITION box with material 0. With the flag, the stud ID
        /// is recorded and mCount raised, and the view model is not touched.
        /// </summary>
        public void HighlightCollisionStuds(int layerID)
        {
            longArrayW studIds = this.mTree.BOUGH_GetTreeIDArray(layerID, 0x2789, 0x2789);
            if ((studIds != null) && (studIds.Count >= 1))
            {
                longArrayW timberFilter = new longArrayW();
                timberFilter.Add(0x278c);
                timberFilter.Add(0x2793);
                longArrayW timberIds = this.mTree.BOUGH_GetTreeIDArray(layerID, timberFilter);
                if ((timberIds != null) && (timberIds.Count >= 1))
                {
                    for (int i = 0x0; i < timberIds.Count; i++)
                    {
                        int timberId = timberIds.ItemVal(i);
                        for (int j = 0x0; j < studIds.Count; j++)
                        {
                            if (this.mTree.NODE_IsCollision(timberId, studIds.ItemVal(j), 0.001))
                            {
                                if (!base.IsCalledFromNemetschek)
                                {
                                    D3DSolidModel viewModell = base.mPlugInHRB.Raltalia.ViewModell;
                                    MBaseObj studBox = viewModell.objCollection.FindAboutTreeID(studIds.ItemVal(j));
                                    if (studBox != null)
                                    {
                                        // Only the clone is retyped and added, not the object held
                                        // in objCollection.
                                        studBox = studBox.Clone();
                                        studBox.mBoxTyp = eBoxTypes.LAYER_PARTITION;
                                        studBox.mMaterialItem = 0x0;
                                        viewModell.boxCollection.Add(studBox);
                                    }
                                }
                                else
                                {
                                    this.highlightedStudIds.Add(studIds.ItemVal(j));
                                    this.mCount++;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns silently when mTree is null, the parent cannot be made current, or it has no
        /// 0x9c41 layers. With toHighlight true it only marks collisions. With false it moves studs
        /// and, without the base flag, records one undo step holding a partial object per layer.
        /// </summary>
        public void CoordinateCompensating(int parentId, bool toHighlight)
        {
            IUndoRedo newUndoObj;
            try
            {
                if (this.mTree == null)
                {
                    return;
                }
                if (!this.mTree.NODE_SetAsCurrent(parentId))
                {
                    return;
                }
                longArrayW bwids = this.mTree.BOUGH_GetTreeIDArray(parentId, 0x9c41, 0x9c41);
                if ((bwids == null) || (bwids.Count < 1))
                {
                    return;
                }
                this.mFilter = new longArrayW();
                for (int i = 1; i < 0x1387; i++)
                {
                    this.mFilter.Add(i);
                }
                newUndoObj = null;
                // newUndoObj stays null in the flagged or highlight case, and each later use sits
                // behind the same two conditions.
                if ((!base.IsCalledFromNemetschek) && !toHighlight)
                {
                    newUndoObj = base.mPlugInHRB.Raltalia.newUndoObj;
                    newUndoObj.CreateUndoObject(this.mTree, eInterfaceUndoTyp.HRB_WALL);
                }
                for (int j = 0; j < bwids.Count; j++)
                {
                    if (toHighlight)
                    {
                        this.HighlightCollisionStuds(bwids.ItemVal(j));
                    }
                    else
                    {
                        int id = bwids.ItemVal(j);
                        NCTreeStructW ws = new NCTreeStructW(false);
                        int copiedNodeId = -1;
                        if (!base.IsCalledFromNemetschek)
                        {
                            // The layer is copied before MoveStuds runs, so the partial undo
                            // object added after the move holds the earlier state.
                            copiedNodeId = ws.BOUGH_InsertNode(0x0, true, this.mTree, id);
                        }
                        this.MoveStuds(id);
                        if (!base.IsCalledFromNemetschek)
                        {
                            // The layer's tessellation is dropped and rebuilt around the undo
                            // record so the view shows the moved studs.
                            base.mPlugInHRB.Raltalia.DeleteTesselObjFromTree(id);
                            newUndoObj.AddUndoPartialObj(ws, eInterfaceUndoTyp.HRB_WALL, copiedNodeId, copiedNodeId);
                            base.mPlugInHRB.Raltalia.CreateTesselObjForTree(id);
                        }
                    }
                }
                if (!base.IsCalledFromNemetschek)
                {
                    if (toHighlight)
                    {
                        base.mPlugInHRB.Raltalia.RefreshBoxesFromPlugin();
                    }
                    else
                    {
                        // One undo commit covers all layers of the parent.
                        newUndoObj.AddUndoToBaseObj("Kollisionsentzerrung");
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        public void SetTree(NCTreeStructW tree)
        {
            this.mTree = tree;
        }

        /// <summary>
        /// Only 0x278c timbers count as fillers here, unlike the highlight pass, which also takes
        /// 0x2793, and collisions are tested at 0.0001. Each colliding pair raises mCount. A stud
        /// whose left edge equals the filler's, or that nests in it or contains it, is deleted.
        /// Otherwise it is shifted by the distance from CheckTimbers and refitted.
        /// </summary>
        private void MoveStuds(int layerID)
        {
            try
            {
                longArrayW studIds = this.mTree.BOUGH_GetTreeIDArray(layerID, 0x2789, 0x2789);
                if ((studIds != null) && (studIds.Count >= 1))
                {
                    longArrayW fillerFilter = new longArrayW();
                    fillerFilter.Add(0x278c);
                    longArrayW fillerIds = this.mTree.BOUGH_GetTreeIDArray(layerID, fillerFilter);
                    if ((fillerIds != null) && (fillerIds.Count >= 1))
                    {
                        // The layer must be current for the wall layer number and polygon reads
                        // below.
                        if (this.mTree.NODE_SetAsCurrent(layerID))
                        {
                            int wallLayerNumber = this.mTree.NODE_GetWallLayerNumber();
                            int summerCnt = TreeHelper.GetAttLong(this.mTree, layerID, "AnzahlRaehm");
                            PolygonW poly = null;
                            poly = this.mTree.PLATE_GetPolygon(-0x1);
                            // The polygon's direction is reversed before
                            // ComputeSideComponentsOfPolygon fills dx and dy, which have one slot
                            // per polygon point.
                            poly.ChangeSenseOfRotation();
                            double[] dx = new double[poly.Count];
                            double[] dy = new double[poly.Count];
                            WallFactory.ComputeSideComponentsOfPolygon(poly, dx, dy);
                            this.mTf = new TimberFinderFromTree(this.mTree, base.mPlugInHRB);
                            List<TimberMoveParams> studParams = this.FillListWithParams(studIds);
                            List<TimberMoveParams> fillerParams = this.FillListWithParams(fillerIds);
                            for (int i = 0; i < fillerParams.Count; i++)
                            {
                                TimberMoveParams filler = fillerParams[i];
                                int j = 0;
                                while (j < studParams.Count)
                                {
                                    TimberMoveParams stud = studParams[j];
                                    if (this.mTree.NODE_IsCollision(filler.id, stud.id, 0.0001))
                                    {
                                        this.mCount++;
                                        // Example: a filler at 100 with width 60 spans 100 to 160,
                                        // and a stud at 110 with width 40 spans 110 to 150, so it
                                        // nests and is deleted.
                                        if ((StaticHelperMethods.IsEqualFour(filler.moveX, stud.moveX) || this.IsStudInsideFiller(filler, stud)) || this.IsStudInsideFiller(stud, filler))
                                        {
                                            base.mPlugInHRB.Raltalia.DeleteTesselObjFromTree(stud.id);
                                            this.mTree.BOUGH_Delete(stud.id);
                                        }
                                        else
                                        {
                                            // Only stud.moveDist is written and the filler stays
                                            // as it was. stud is a local copy of the struct, so
                                            // the list entry keeps its old values.
                                            this.CheckTimbers(ref filler, ref stud);
                                            // A zero distance needs no move, so the stud is left
                                            // in place.
                                            if (!StaticHelperMethods.IsEqualFour(0.0, stud.moveDist))
                                            {
                                                this.SetPointMovements(stud);
                                                this.AdjustMoveTimber(stud, poly, dx, dy, layerID, wallLayerNumber, summerCnt);
                                            }
                                        }
                                    }
                                    j++;
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Builds one record per ID from its point movement X and its TimberParams. For solids
        /// named "BRICKEX" the width is the timber's height and moveX is kept. For others the width
        /// is the timber width and moveX is moved left by half of it, so a timber 60 wide at 500
        /// gets 470, its left edge.
        /// </summary>
        private List<TimberMoveParams> FillListWithParams(longArrayW ids)
        {
            List<TimberMoveParams> list = new List<TimberMoveParams>();
            for (int i = 0; i < ids.Count; i++)
            {
                int id = ids.ItemVal(i);
                double moveX = 0;
                double moveZ = 0;
                TreeHelper.GetPointMovements(ref moveX, ref moveZ, id, this.mTree);
                TimberParams timberParams = this.mTf.GetTimberParams(id, this.mTree);
                string solidName = this.mTree.NODE_SolidGetName(0);
                TimberMoveParams item = new TimberMoveParams();
                item.id = id;
                item.moveX = moveX;
                item.width = timberParams.height;
                if (solidName != "BRICKEX")
                {
                    item.width = timberParams.width;
                    item.moveX -= item.width * 0.5;
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// moveX is the left edge (see FillListWithParams), so each timber reaches from moveX to
        /// moveX + width. The comparison is strict, so a stud whose edge touches the filler's edge
        /// does not count as inside.
        /// </summary>
        private bool IsStudInsideFiller(TimberMoveParams filler, TimberMoveParams stud)
        {
            double studMin = stud.moveX;
            double studMax = stud.moveX + stud.width;
            double fillerMin = filler.moveX;
            double fillerMax = filler.moveX + filler.width;
            // MoveStuds calls this with both argument orders, so nesting either way leads to
            // deletion.
            if ((studMin > fillerMin) && (studMax < fillerMax))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets stud.moveDist to the gap between the facing edges plus half the width difference;
        /// it is negative when the stud lies left of the filler. Example: filler at 100 with width
        /// 60 and stud at 80 with width 40 give offset 10, edges 70 and 100, and a result of -20. A
        /// stud at 120 with width 40 gives edges 130 and 100 and a result of 40.
        /// </summary>
        private void CheckTimbers(ref TimberMoveParams filler, ref TimberMoveParams stud)
        {
            double widthOffset = (filler.width - stud.width) * 0.5;
            // Equal moveX goes to the right-hand branch, though MoveStuds deletes such studs
            // before calling here.
            if (stud.moveX < filler.moveX)
            {
                double fillerMin = filler.moveX - (filler.width * 0.5);
                double studMax = stud.moveX + (stud.width * 0.5);
                stud.moveDist = ((fillerMin - studMax) + widthOffset);
            }
            else
            {
                double fillerMax = filler.moveX + (filler.width * 0.5);
                double studMin = stud.moveX - (stud.width * 0.5);
                stud.moveDist = ((fillerMax - studMin) + widthOffset);
            }
        }

        /// <summary>
        /// Rebuilds the timber's movement list in the same order, with moveDist added to the X of
        /// every type 1 movement; null entries are dropped.
        /// </summary>
        private void SetPointMovements(TimberMoveParams tmp)
        {
            try
            {
                if (this.mTree.NODE_SetAsCurrent(tmp.id))
                {
                    int movementCount = this.mTree.NODE_MovementGetCnt();
                    // The movements must be copied out before NODE_MovementsClear removes them.
                    List<MovementW> list = new List<MovementW>(movementCount);
                    for (int i = 0; i < movementCount; i++)
                    {
                        list.Add(this.mTree.NODE_MovementGet(i));
                    }
                    this.mTree.NODE_MovementsClear();
                    foreach (MovementW parameters in list)
                    {
                        if (parameters != null)
                        {
                            if (parameters.lTyp == 1)
                            {
                                parameters.dValX+= tmp.moveDist;
                            }
                            this.mTree.NODE_MovementAdd(parameters.lTyp, parameters.dValX.ToString(), parameters.cValY, parameters.cValZ);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Only timbers whose "UnderAper" attribute is negative are refitted. When more than one
        /// child node matches mFilter, all of them are deleted, and then the timber is fitted to
        /// the polygon sides at moveX + moveDist. mFilter must have been filled by
        /// CoordinateCompensating.
        /// </summary>
        private void AdjustMoveTimber(TimberMoveParams tmp, PolygonW poly, double[] dx, double[] dy, int layerID, int layerNumber, int summerCnt)
        {
            try
            {
                if (TreeHelper.GetAttLong(this.mTree, tmp.id, "UnderAper") < 0)
                {
                    longArrayW item = this.mTree.BOUGH_GetTreeIDArray(tmp.id, this.mFilter);
                    if ((item != null) && (item.Count > 1))
                    {
                        for (int i = 0; i < item.Count; i++)
                        {
                            this.mTree.BOUGH_Delete(item.ItemVal(i));
                        }
                    }
                    LayerParamObject layerParams = this.mTf.GetLayerParams(layerID, this.mTree, layerNumber);
                    // The timber is made current again after the deletions and the layer lookup,
                    // before the refit.
                    this.mTree.NODE_SetAsCurrent(tmp.id);
                    WallFactory.AdjustVerticalTimbersToPolygonSides(this.mTree, layerParams, poly, dx, dy, null, tmp.moveX + tmp.moveDist, layerID, tmp.id, summerCnt);
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        // Properties
        public int collisionCount
        {
            // Counts collisions from both MoveStuds and the flagged highlight pass; it is reset
            // only in the constructors.
            get
            {
                return this.mCount;
            }
        }

        public longArrayW highlightedIds
        {
            get
            {
                return this.highlightedStudIds;
            }
        }

        /// <summary>
        /// A value type, so lists hold copies; CheckTimbers takes its arguments by ref to write
        /// moveDist into the caller's locals.
        /// </summary>
        private struct TimberMoveParams
        {
            public int id;
            public double moveX;
            public double width;
            public double moveDist;
        }
    }
}
