/*
 * Cuts the building section's walls pairwise along their angle bisectors in one click.
 * SetFirstStep opens an undo object, reads every wall id of code 41010 under the current building
 * section and hands the ids to CutWalls. CutWalls tries every pair on a scratch copy of the
 * project tree. It copies each cut wall back and records that wall's pre-cut subtree. SetFirstStep
 * then rebuilds the tessellation for each changed wall, adds one undo entry per wall and refreshes
 * the model. mListWallIds and mListUndoTrees are filled together, so the same index in each refers
 * to the same wall.
 */
using SeldeNia.HrbCommands;
namespace SeldeNia.HrbCommands.Edit
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using BeaverDll.View3D.XModel;

    using SeldeNia.CommonHRB;
    using SeldeNia.HrbCommands;

    using VelveRix;

    using MCppLink;

    internal class CmdCutSolidWalls : CommandBase
    {
        #region Fields

        /// <summary>
        /// Pre-cut copies of the changed walls, index-aligned with mListWallIds.
        /// </summary>
        private List<NCTreeStructW> mListUndoTrees = new List<NCTreeStructW>();
        private List<int> mListWallIds = new List<int>();

        #endregion

        #region Constructors

        public CmdCutSolidWalls(Plugin parent) : base(parent, false)
        {
            this.mCommandText = this.mPlugInHRB.GetStringFromResMan("CuSolidWalls");
            this.mStepText1 = mPlugInHRB.GetStringFromResMan("Assert");
            this.mCmdStep = 1;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Cut walls.
        /// </summary>
        internal override void SetFirstStep()
        {
            // An empty model returns before any undo object is created.
            if (mPlugInHRB.Raltalia.ViewModell.objCollection.Count == 0)
            {
                return;
            }

            int buildingSectionID = mPlugInHRB.Raltalia.getCurrentBulidSection.Id;

            IUndoRedo undo = mPlugInHRB.Raltalia.newUndoObj;
            // The undo object is created before any wall changes.
            undo.CreateUndoObject(mPlugInHRB.Raltalia.getNCTreeStruct, eInterfaceUndoTyp.Replace);

            // 41010 is passed as both bounds of the query, so only that one code is collected.
            longArrayW wallIDs = mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_GetTreeIDArray(
                buildingSectionID, 41010, 41010);

            CutWalls(wallIDs);

            int undoNr = 0;
            foreach (int wallID in this.mListWallIds)
            {
                this.mPlugInHRB.Raltalia.CreateTesselObjForTree(wallID);

                // Only the last changed wall passes true. With three walls the flags run false,
                // false, true.
                if (undoNr < this.mListWallIds.Count - 1)
                {
                    undo.AddUndoObjNew(
                        mPlugInHRB.Raltalia.getNCTreeStruct, 
                        this.mListUndoTrees[undoNr], 
                        eInterfaceUndoTyp.changeTimbers, 
                        wallID, 
                        wallID, 
                        "wände winkelhalbierend schneiden", 
                        false);
                }
                else
                {
                    undo.AddUndoObjNew(
                        mPlugInHRB.Raltalia.getNCTreeStruct, 
                        this.mListUndoTrees[undoNr], 
                        eInterfaceUndoTyp.changeTimbers, 
                        wallID, 
                        wallID, 
                        "wände winkelhalbierend schneiden", 
                        true);
                }

                undoNr++;
            }

            mPlugInHRB.Raltalia.RefreshSolidModelFromPlugin(false);
        }

        /// <summary>
        /// Checks the following two solid walls for intersections
        /// of their middle wall axis, and cut them in half with these
        /// intersections as cut-off points.
        /// 
        /// This method also creates the needed plugin and project tree undo
        /// structures.
        /// </summary>
        /// <param name="WallIDs">The walls to be cut.</param>
        private void CutWalls(longArrayW WallIDs)
        {
            try
            {
                // A full copy of the project tree. Every pair is cut on this copy, so later pairs
                // see the cuts made by earlier ones.
                NCTreeStructW tempTree = new NCTreeStructW(false);
                tempTree.BOUGH_InsertNode(0, mPlugInHRB.Raltalia.getNCTreeStruct, 0);
                // Each unordered pair is visited once: 4 walls give 6 calls to CutHalfAngle.
                for (int counter = 0; counter < WallIDs.mArray.Count; counter++)
                {
                    int wall1 = WallIDs.ItemVal(counter);
                    for (int counter2 = counter + 1; counter2 < WallIDs.mArray.Count; counter2++)
                    {
                        int wall2 = WallIDs.ItemVal(counter2);
                        if (this.mPlugInHRB.Raltalia.CutHalfAngle(tempTree, wall1, wall2))
                        {
                            // A wall's undo copy is taken from the project tree only the first
                            // time it is cut, so the stored subtree is its state before this
                            // command.
                            if (!this.mListWallIds.Contains(wall1))
                            {
                                NCTreeStructW undoTree = new NCTreeStructW(false);
                                undoTree.BOUGH_InsertNode(0, true, mPlugInHRB.Raltalia.getNCTreeStruct, wall1);
                                this.mListUndoTrees.Add(undoTree);
                                this.mListWallIds.Add(wall1);
                            }

                            if (!this.mListWallIds.Contains(wall2))
                            {
                                NCTreeStructW undoTree = new NCTreeStructW(false);
                                undoTree.BOUGH_InsertNode(0, true, mPlugInHRB.Raltalia.getNCTreeStruct, wall2);
                                this.mListUndoTrees.Add(undoTree);
                                this.mListWallIds.Add(wall2);
                            }

                            // Both tessellations are dropped before the walls' subtrees are copied
                            // from the scratch tree into the project tree. SetFirstStep recreates
                            // them afterwards.
                            mPlugInHRB.Raltalia.DeleteTesselObjFromTree(wall1);
                            mPlugInHRB.Raltalia.DeleteTesselObjFromTree(wall2);
                            mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_Replace(wall1, tempTree, wall1);
                            mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_Replace(wall2, tempTree, wall2);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        #endregion
    }
}
