/*
 * Lets the user edit the walls of the current storey and writes the changed ones back into the
 * project tree as one undoable step. SetFirstStep checks that a storey exists and holds at least
 * one wall node, then opens a ground view dialog. If that dialog is not cancelled, it copies out
 * the edited walls together with parallel per-wall arrays of corner data, T-connection widths and
 * original node IDs. DoWallsIntoTree then rebuilds each changed wall in a scratch tree and swaps
 * it for its original node, recording the old node for undo and refreshing its tessellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeaverDll.Common;
using MCppLink;
using SeldeNia.HRBForms.Generell;
using SeldeNia.HrbWalls;
using SeldeNia.CommonHRB;
using DevComponents.DotNetBar;
using MaterialDlg;
using SeldeNia.HRBForms.Walls;
using VelveRix;
using System.Threading;
using SeldeNia.HRBForms.Generell;


namespace SeldeNia.HrbCommands.Edit
{
    #region CmdEditWalls

    internal class CmdEditWalls : CommandBase
    {
        public CmdEditWalls(Plugin parent)
            : base(parent, false)
        {
            // Switches the wall display filter off as soon as the command is constructed, before
            // any step runs.
            parent.Raltalia.SetWallDisplayFilter(false);
        }


        internal override void SetFirstStep()
        {
            GroundViewDlg aGroundViewDlg = null;

            try
            {
                // A negative storey ID means no project has been set up yet, so the user is told
                // and nothing else happens.
                if (mPlugInHRB.Raltalia.getCurrentStorey.StoreyID < 0)
                {
                    MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("MustCreateProject"));
                    return;
                }
                NCTreeStructW aTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                if (aTree is null)
                    return;

                // Collects the tree IDs of nodes typed 41010 below the current storey; an empty
                // result stops the command before the dialog opens.
                longArrayW aLongArray = aTree.BOUGH_GetTreeIDArray(mPlugInHRB.Raltalia.getCurrentStorey.StoreyID, 41010, 41010);
                if (aLongArray is null || aLongArray.Count == 0)
                {
                    MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoWallFound"));
                    return;
                }

                aGroundViewDlg = new GroundViewDlg(mPlugInHRB, mPlugInHRB.Raltalia.getCurrentStorey.StoreyID);
                aGroundViewDlg.ShowDialog();
                if (aGroundViewDlg.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                // These five results are parallel: row i of each 2D array and entry i of
                // mOriginalWallIDs belong to wall i of mWallsList.
                mWallsList = aGroundViewDlg.mWallsList;
                mCorners = aGroundViewDlg.mCorners;
                mCornerWallNumbers = aGroundViewDlg.mCornerWallNumbers;
                mOriginalWallIDs = aGroundViewDlg.mOriginalWallIDs;
                mT_ConWallWidth = aGroundViewDlg.mT_ConWallWidth;

                if (mWallsList is null || mWallsList.Count < 1)
                    return;

                DoWallsIntoTree();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                // Disposal sits in finally so the dialog is released on cancel, on early return
                // and on exception alike.
                if (aGroundViewDlg != null)
                    aGroundViewDlg.Dispose();
            }
        }

        private List<KeyValue<string, HRBWall>> mWallsList;
        /// <summary>
        /// Each row holds the start and end corner parameters of one wall, indexed like mWallsList.
        /// </summary>
        private CornerParamObject[,] mCorners = null;
        private int[,] mCornerWallNumbers = null;
        private double[,] mT_ConWallWidth = null;
        /// <summary>
        /// A value of zero or less means the wall has no existing tree node, and DoWallsIntoTree
        /// skips it.
        /// </summary>
        private List<int> mOriginalWallIDs;

        private void DoWallsIntoTree()
        {
            WaitWhileComputeDlg aWaitWhileComputeDlg = new WaitWhileComputeDlg();

            try
            {
                if (mWallsList is null)
                    return;

                aWaitWhileComputeDlg.Show();
                int increment = aWaitWhileComputeDlg.ComputeIncrementStep(mWallsList.Count);
                aWaitWhileComputeDlg.Refresh();
                NCTreeStructW aTreeStructW = mPlugInHRB.Raltalia.getNCTreeStruct;
                TimberFinderFromTree aFinderFromTree = new TimberFinderFromTree(aTreeStructW, mPlugInHRB);
                // If the storey node cannot be made current, the method returns before any undo
                // object exists, and nothing is changed.
                if (!aTreeStructW.NODE_SetAsCurrent(mPlugInHRB.Raltalia.getCurrentStorey.StoreyID))
                    return;

                IUndoRedo aUndo = mPlugInHRB.Raltalia.newUndoObj;
                aUndo.CreateUndoObject(aTreeStructW, eInterfaceUndoTyp.Partial);

                // Reused one-element list, because WallFactory.GenerateHRBWall takes a list but
                // each changed wall is generated on its own.
                List<KeyValue<string, HRBWall>> hlplst = new List<KeyValue<string, HRBWall>>();

                for (int i = 0; i < mWallsList.Count; i++)
                {
                    if (!mWallsList[i].mValue.IsChanged) // nicht direkt den Wall owner sondern das true/false des wallTables nehmen
                    {
                        continue;
                    }
                    hlplst.Clear();
                    hlplst.Add(mWallsList[i]);

                    // Single-row arrays take row i of the shared corner data; if mCorners is null
                    // they keep their defaults.
                    CornerParamObject[,] aCornerArray = new CornerParamObject[1, 2];
                    int[,] aCornerWallsArray = new int[1, 2];

                    if (mCorners != null)
                    {
                        aCornerArray[0, 0] = mCorners[i, 0];
                        aCornerArray[0, 1] = mCorners[i, 1];
                        aCornerWallsArray[0, 0] = mCornerWallNumbers[i, 0];
                        aCornerWallsArray[0, 1] = mCornerWallNumbers[i, 1];
                    }

                    double[,] b_Array = new double[1, 2];

                    if (mT_ConWallWidth != null)
                    {
                        b_Array[0, 0] = mT_ConWallWidth[i, 0];
                        b_Array[0, 1] = mT_ConWallWidth[i, 1];
                    }



                    int parentid = -1;
                    if (mOriginalWallIDs[i] > 0)
                    {
                        // The original node is made current only to read its parent ID, and the
                        // new wall is later built in that parent's coordinate system.
                        if (!aTreeStructW.NODE_SetAsCurrent(mOriginalWallIDs[i]))
                            continue;
                        parentid = aTreeStructW.NODE_GetParentID();
                    }
                    else
                        continue;

                    double niveau = aFinderFromTree.GetBuildsectionAndStoreyNiveau(aTreeStructW, mOriginalWallIDs[i]);
                    // Heights are taken relative to the build-section and storey level before the
                    // local conversion; for example Z 3.0 at level 2.5 becomes 0.5.
                    double newStartZ = hlplst[0].mValue.StartCoordinate.Z - niveau;
                    double newEndZ = hlplst[0].mValue.EndCoordinate.Z - niveau;

                    if (!aTreeStructW.NODE_SetAsCurrent(parentid))
                        continue;

                    NCTreeStructW aHelpTreeStructW = new NCTreeStructW();

                    Matrix43W aMatrix = aTreeStructW.NODE_GetCurrentMatrix();

                    // A throwaway tree whose client node carries the parent's matrix, so the
                    // generated wall gets the same placement context as the original.
                    int helpnode = aHelpTreeStructW.NODE_CreateLogicalClient(0, "HelpNode", aMatrix);

                    StaticHelperMethods.ConvertPointsGlobalToLokal(aMatrix, hlplst[0].mValue);

                    // Overwrites the converted Z values with the level-relative ones computed
                    // above, so the matrix conversion only affects X and Y as far as height is
                    // concerned.
                    hlplst[0].mValue.StartCoordinate.Z = newStartZ;
                    hlplst[0].mValue.EndCoordinate.Z = newEndZ;

                    WallFactory.GenerateHRBWall(IsCalledFromNemetschek, hlplst, aCornerArray, aCornerWallsArray,
                        b_Array, aHelpTreeStructW, mPlugInHRB, helpnode, null, null);

                    longArrayW arlongNewWallnodes = aHelpTreeStructW.BOUGH_GetTreeIDArray(helpnode, 41010, 41010);

                    if (arlongNewWallnodes is null || arlongNewWallnodes.Count < 1)
                        continue;

                    // Shifts the help tree's IDs against the main tree's last ID before its
                    // subtree is spliced in.
                    bool ret = aHelpTreeStructW.MoveIDs(arlongNewWallnodes.ItemVal(0), aTreeStructW.GetLastID());

                    // create undo object
                    NCTreeStructW OldWallTree = new NCTreeStructW(false);
                    // Copies the old wall subtree into a separate tree so the undo entry can
                    // restore it after the replace below.
                    int newoldwallnode = OldWallTree.BOUGH_InsertNode(0, true, aTreeStructW, mOriginalWallIDs[i]);
                    mPlugInHRB.Raltalia.DeleteTesselObjFromTree(mOriginalWallIDs[i]);

                    aUndo.AddUndoPartialObj(OldWallTree, eInterfaceUndoTyp.Partial,
                                        mOriginalWallIDs[i],
                                        mOriginalWallIDs[i]);
                    // replace old wall with the new one
                    aTreeStructW.BOUGH_Replace(mOriginalWallIDs[i], aHelpTreeStructW, aTreeStructW.GetLastID());
                    // The replaced node keeps the original ID, so its tessellation is rebuilt
                    // under that same ID after the old one was deleted.
                    mPlugInHRB.Raltalia.CreateTesselObjForTree(mOriginalWallIDs[i]);
                    aWaitWhileComputeDlg.DoIncrementProgbar(increment);
                }

                // Commits all partial undo entries gathered in the loop as one step, even if every
                // wall was skipped.
                aUndo.AddUndoToBaseObj(mPlugInHRB.GetStringFromResMan("NewWalls"));
                RefreshRaltaLiaBoxes();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                // Runs on every exit path: the bar is topped up to its maximum and held for half a
                // second before the dialog closes.
                int remains = aWaitWhileComputeDlg.progBar.Maximum - aWaitWhileComputeDlg.progBar.Value;
                aWaitWhileComputeDlg.progBar.Increment(remains);
                Thread.Sleep(500);
                aWaitWhileComputeDlg.Close();
            }
        }



    }
    #endregion CmdEditWalls


}
