using System;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using VelveRix;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;
using BeaverDll.View3D;

using SeldeNia.HRBDefaults;
using SeldeNia.HRBForms;
using SeldeNia.HRBForms.Generell;

namespace SeldeNia.HrbCommands.Create
{
    /// <summary>
    /// defines a command that deletes the markings on the timbers of all walls of the current storey
    /// </summary>
    public class CmdDeleteMarksFromAllWallsFromStorey : CommandBase
    {
        #region member
        /// <summary>
        /// the storey
        /// </summary>
        private int mStoreyID = -1;

        /// <summary>
        /// the tree of the current project
        /// </summary>
        private NCTreeStructW mTree = null;

        /// <summary>
        /// array of wall which have to be marked
        /// </summary>
        private int[] mWallsArray = null;

        /// <summary>
        /// the timber finder object to find timbers or tree positions
        /// </summary>
        private SeldeNia.CommonHRB.TimberFinderFromTree mTF = null;
        #endregion member

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="parentplug"></param>
        public CmdDeleteMarksFromAllWallsFromStorey(Plugin parentplug)
            : base(parentplug)
        {
            if (mPlugInHRB == null)
                return;

           
            // This command only runs inside Raltalia, so the display filter is always set.
            mCommandText = mPlugInHRB.GetStringFromResMan("DeleteMarking");
            mPlugInHRB.Raltalia.SetWallDisplayFilter(true);
        }

        #region public methods

        /// <summary>
        /// to coordinate the marking
        /// </summary>
        /// <returns></returns>
        public bool CoordinateTheDeleting()
        {
            try
            {
                if (mPlugInHRB == null)
                    return false;

                mTree = mPlugInHRB.Raltalia.getNCTreeStruct;

                if (mTree == null)
                    return false;

                mTF = new SeldeNia.CommonHRB.TimberFinderFromTree(mTree, mPlugInHRB);

                mStoreyID = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;

                //get all hrb walls from tree
                SetHRBWallArray();

                if (mWallsArray == null || mWallsArray.Length < 1)
                {
                    MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoWalls"));
                    return false;
                }//if

                //has min one of the walls already markings, so must the old markings be deleted
                DialogResult res = MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("ShouldDeleteMarking"),
                                                                                                     mPlugInHRB.GetStringFromResMan("DeleteMarking"),
                                                                                                     MessageBoxButtons.YesNoCancel,
                                                                                                     MessageBoxIcon.Question);
               

                //function has been canceld
                if (res == DialogResult.Cancel)
                    return false;

                if (res == DialogResult.Yes)
                    FindLayerForDeleteMarking();

                return true;
           }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }//catch
        }//CoordinateTheDeleting
        #endregion public methods

        #region private methods

        private void FindLayerForDeleteMarking()
        {
            //init the waiting  dialog
            WaitWhileComputeDlg dlg = new WaitWhileComputeDlg();
            try
            {
                dlg.Show();

                int wallArrLen = mWallsArray.Length;

                //no wall found
                if (wallArrLen < 1)
                    return;

                //get the increment progbar value for the waiting loading dlg
                int progStep = dlg.ComputeIncrementStep(wallArrLen);


                // One undo object covers all walls, so the whole deletion is undone in one step.
                IUndoRedo undo = mPlugInHRB.Raltalia.newUndoObj;
                undo.CreateUndoObject(mTree, (eInterfaceUndoTyp)eInterfaceUndoTyp.ePARTIALTREE);

                for (int i = 0; i < wallArrLen; i++)
                {
                    int wallID = mWallsArray[i];

                    if (!mTree.NODE_SetAsCurrent(wallID))
                        continue;


                    NCTreeStructW wallTree = new NCTreeStructW();
                    int wallNodeId = wallTree.BOUGH_InsertNode(0, true, mTree, wallID);

                    NCTreeStructW undoTree = new NCTreeStructW(false);
                    int undoTreeNodeId = undoTree.BOUGH_InsertNode(0, true, mTree, wallID);

                    //neue Methode
                    longArrayW layerArr = mTF.GetWallLayers(wallNodeId, wallTree);

                    if (layerArr == null)
                        continue;

                    for (int j = 0; j < layerArr.Count; j++)
                    {
                        int layerID = -1;
                        layerID = layerArr.ItemVal(j);

                        if (!wallTree.NODE_SetAsCurrent(layerID))
                            continue;

                        int mNr = wallTree.NODE_GetMachineNumber();

                        if (mNr == (int)eMachineNumbers.eDETAIL_EDITING)
                        {
                            // Only bore-hole markings are deleted, and only in the detail-editing
                            // layers.
                            mTF.DeleteTimbersFromLayer(layerID, (int)SeldeNia.HrbCommon.eHRBProcessingTyp.eMARKINGBOREHOLE, wallTree, false);
                        }//if

                    }//for

                    mPlugInHRB.Raltalia.DeleteTesselObjFromTree(wallNodeId);

                    undo.AddUndoPartialObj(undoTree, (eInterfaceUndoTyp)eInterfaceUndoTyp.ePARTIALTREE, undoTreeNodeId, undoTreeNodeId);
                    // The replace uses wallID, the node id in the project tree. The
                    // marking command uses wallID at this point.
                    mTree.BOUGH_Replace(wallID, wallTree, wallNodeId);

                    mPlugInHRB.Raltalia.CreateTesselObjForTree(wallID);
                    
                    //increment the waiting dlg
                    dlg.DoIncrementProgbar(progStep);
                }//for

                undo.AddUndoToBaseObj(mPlugInHRB.GetStringFromResMan("DeleteMarking"));
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
            finally
            {
                //finish the wait while computing dlg
                int diff = (dlg.progBar.Maximum - dlg.progBar.Value);

                dlg.progBar.Increment(diff);

                System.Threading.Thread.Sleep(700);

                dlg.Close();
                // This dialog is disposed after Close. The marking command only closes its dialog.
                dlg.Dispose();
            }//finally
        }//FindLayerForDeleteMarking

        /// <summary>
        /// find all walls with tree position to turn the tree position in the right way
        /// </summary>
        private void SetHRBWallArray()
        {
            try
            {
                if (mTF == null || mTree == null || mStoreyID < 0)
                    return;

                longArrayW arr = mTF.GetHRBWalls(mStoreyID);

                if (arr == null)
                    return;

                int ilen = arr.Count;

                // A new array is built on every call, so walls from an earlier storey are never
                // kept.
                mWallsArray = new int[ilen];

                for (int c = 0; c < ilen; c++)
                {
                    //the id of a wall
                    mWallsArray[c] = arr.ItemVal(c);
                }//for



            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
        }//SetHRBWallArray

        #endregion private methods
    }//CmdDeleteMarksFromAllWallsFromStorey
}//SeldeNia.HrbCommands.Create
