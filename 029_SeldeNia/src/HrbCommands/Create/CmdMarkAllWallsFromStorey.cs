using System;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using VelveRix;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;
using BeaverDll.View3D;

using SeldeNia.CommonHRB;
using SeldeNia.HRBForms;
using SeldeNia.HRBForms.Generell;
using SeldeNia.HrbCommon;

namespace SeldeNia.HrbCommands.Create
{
    /// <summary>
    /// defines a command that sets the markings on the timbers of all walls of the current storey
    /// </summary>
    public class CmdMarkAllWallsFromStorey : CommandBase
    {
        #region member
        /// <summary>
        /// the storey
        /// </summary>
        private int mStoreyID = -1;

        /// <summary>
        /// if this command is called from nemetschek plugin the tree can't be requested from raltalia,
        /// so than it is necessary to deliver the tree from nemetschek side
        /// </summary>
        private NCTreeStructW mTree = null;

        /// <summary>
        /// array of wall which have to be marked
        /// </summary>
        private int[] mWallsArray = null;

        /// <summary>
        /// the timber finder object to find timbers or tree positions
        /// </summary>
        private TimberFinderFromTree mTF = null;
        #endregion member

        /// <summary>
        /// constructor, when called from Nemetschek Beaver Plugin with the boolean: this method is called from Nemetschek Beaver Plugin
        /// </summary>
        /// <param name="parentplug"></param>
        public CmdMarkAllWallsFromStorey(Plugin parentplug, bool isCalledFromNemetschek)
            : base(isCalledFromNemetschek, parentplug)
        {
            // With no plugin, no command text is set and the display filter is left unchanged.
            if (mPlugInHRB == null)
                return;

            //is it not necessary to open and to move the raltalia window
            if (!isCalledFromNemetschek)
            {
                // The Raltalia display filter is only changed when the command runs inside Raltalia.
                mCommandText = mPlugInHRB.GetStringFromResMan("SetMarking");
                mPlugInHRB.Raltalia.SetWallDisplayFilter(true);
            }
        }

        /// <summary>
        /// constructor, when called from Raltalia
        /// </summary>
        /// <param name="parentplug"></param>
        public CmdMarkAllWallsFromStorey(Plugin parentplug)
            : base(parentplug)
        {
            if (mPlugInHRB == null)
                return;

            mCommandText = mPlugInHRB.GetStringFromResMan("SetMarking");
            mPlugInHRB.Raltalia.SetWallDisplayFilter(true);
        }//CmdMarkAllWallsFromStorey


        #region public methods
        /// <summary>
        /// when called from Nemetschek, inherit the tree from Nemetschek side
        /// </summary>
        /// <param name="tree"></param>
        public void SetTree(NCTreeStructW tree)
        {
            this.mTree = tree;
        }//SetTree

        /// <summary>
        /// to coordinate the marking
        /// </summary>
        /// <returns></returns>
        public bool CoordinateTheMarking()
        {
            try
            {
                if (mPlugInHRB == null)
                    return false;

                // Inside Raltalia the tree is read fresh each time; otherwise the tree given through
                // SetTree is used and must be set first.
                if (!IsCalledFromNemetschek)
                    mTree = mPlugInHRB.Raltalia.getNCTreeStruct;

                if (mTree == null)
                    return false;

                mTF = new TimberFinderFromTree(mTree, mPlugInHRB);

                // Without Raltalia no current storey exists, so storey 0 is used.
                if (!IsCalledFromNemetschek)
                    mStoreyID = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
                else
                    mStoreyID = 0;

                //get all hrb walls from tree
                SetHRBWallArray();

                // Also covers SetHRBWallArray stopping early or failing, which leaves mWallsArray
                // null.
                if (mWallsArray == null || mWallsArray.Length < 1)
                {
                    MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("NoWalls"));
                    
                    return false;
                }//if

                //has min one of the walls already markings, so must the old markings be deleted
                if (HasAnyOneWallMarkings())
                {
                    DialogResult res = MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("ShouldDeleteMarking"),
                                                                                                         mPlugInHRB.GetStringFromResMan("SetMarking"),
                                                                                                         MessageBoxButtons.YesNoCancel,
                                                                                                         MessageBoxIcon.Question);

                    //function has been canceld
                    if (res == DialogResult.Cancel)
                        return false;

                    if (res == DialogResult.Yes)
                        DeleteMarkinsFromAllWalls();
                }//if

                FindLayerForMarking();

                return true;
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }//catch
        }//CoordinateTheMarking
        #endregion public methods

        #region private methods

        private void DeleteMarkinsFromAllWalls()
        {
            try
            {
                if (mTF == null || mTree == null || mWallsArray == null || mWallsArray.Length < 1)
                    return;

                int i = mWallsArray.Length;

                for (int c = 0; c < i; c++)
                {
                    // The last argument differs from the false passed to DeleteTimbersFromLayer in
                    // the delete command; the effect of this flag is not shown here.
                    mTF.DeleteTimbersFromAllLayersOfTheWall(mWallsArray[c], (int)SeldeNia.HrbCommon.eHRBProcessingTyp.eMARKINGBOREHOLE, mTree, true);
                }//for
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
        }//DeleteMarkinsFromAllWalls

        /// <summary>
        /// returns true, when there is min one wall, which has a marking
        /// </summary>
        /// <returns></returns>
        private bool HasAnyOneWallMarkings()
        {
            try
            {
                if (mTF == null || mTree == null || mWallsArray == null || mWallsArray.Length < 1)
                    return false;

                int i = mWallsArray.Length;

                for (int c = 0; c < i; c++)
                {
                    longArrayW tims = mTF.GetTimbers(mWallsArray[c], (int)SeldeNia.HrbCommon.eHRBProcessingTyp.eMARKINGBOREHOLE);

                    if (tims != null && tims.Count > 0)
                        return true;
                }//for

                return false;
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }//catch
        }//HasAnyOneWallMarkings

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

                // The array is built again on every call, so walls from an earlier storey are
                // never kept.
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

        /// <summary>
        /// find all layers and coordinate the marking
        /// </summary>
        private void FindLayerForMarking()
        {
            //init the waiting  dialog
            WaitWhileComputeDlg dlg = new WaitWhileComputeDlg(mPlugInHRB.GetStringFromResMan("SetMarking"));
            try
            {
                dlg.Show();

                // Callers check the array first, but a null array would throw here and end in the
                // catch and finally blocks.
                int wallArrLen = mWallsArray.Length;

                //no wall found
                if (wallArrLen < 1)
                    return;

                //get the increment progbar value for the waiting loading dlg
                int progStep = dlg.ComputeIncrementStep(wallArrLen);


                // undo stays null outside Raltalia; every use of it is guarded by the same check.
                IUndoRedo undo = null;
                if (!IsCalledFromNemetschek)
                {
                    undo = mPlugInHRB.Raltalia.newUndoObj;
                    undo.CreateUndoObject(mTree, (eInterfaceUndoTyp)eInterfaceUndoTyp.ePARTIALTREE);
                }//if

                for (int i = 0; i < wallArrLen; i++)
                {
                    int wallID = mWallsArray[i];

                    if (!mTree.NODE_SetAsCurrent(wallID))
                        continue;


                    // Each wall is copied into its own tree and changed there, then written back
                    // with BOUGH_Replace.
                    NCTreeStructW wallTree = new NCTreeStructW();
                    int wallNodeId = wallTree.BOUGH_InsertNode(0, true, mTree, wallID);

                    // A second, untouched copy keeps the wall's state before marking for the undo
                    // step.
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

                        // Only layers with this machine number hold framing timbers, so only they
                        // are marked.
                        if (mNr == (int)eMachineNumbers.eDETAIL_EDITING)
                        {
                            CoordinateTheMarkingPlacement(layerID, wallTree);
                        }//if

                    }//for

                    //for the undo function only
                    wallTree.SOLID_CollectionCreate(wallNodeId);

                    if (!IsCalledFromNemetschek)
                    {
                        // The wall's old tessellation is removed before the swap, and a new one is
                        // made after it, so the view shows the marked timbers.
                        mPlugInHRB.Raltalia.DeleteTesselObjFromTree(wallNodeId);

                        // The untouched copy is stored, so undo brings back the wall as it was
                        // before marking.
                        undo.AddUndoPartialObj(undoTree, (eInterfaceUndoTyp)eInterfaceUndoTyp.ePARTIALTREE, undoTreeNodeId, undoTreeNodeId);
                    }//if

                  
                    mTree.BOUGH_Replace(wallID, wallTree, wallNodeId);

                    if (!IsCalledFromNemetschek)
                        mPlugInHRB.Raltalia.CreateTesselObjForTree(wallID);

                    //increment the waiting dlg
                    dlg.DoIncrementProgbar(progStep);
                }//for

                if (!IsCalledFromNemetschek)
                    undo.AddUndoToBaseObj(mPlugInHRB.GetStringFromResMan("SetMarking"));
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

                System.Threading.Thread.Sleep(500);

                dlg.Close();
            }//finally
        }//FindLayerForMarking

        /// <summary>
        /// method to set the marking corectly
        /// </summary>
        /// <param name="layerID"></param>
        private void CoordinateTheMarkingPlacement(int layerID, NCTreeStructW tree)
        {
            try
            {
                //find all pillars 
                longArrayW pillars = mTF.GetTimbers(layerID, (int)eHRBProcessingTyp.eFIRSTSTRUCTUREDPILLAR, tree);
                longArrayW summers = mTF.GetTimbers(layerID, (int)eHRBProcessingTyp.eLINTEL, tree);
                longArrayW sills = mTF.GetTimbers(layerID, (int)eHRBProcessingTyp.eSILL, tree);
                longArrayW trimmers = mTF.GetTimbers(layerID, (int)eHRBProcessingTyp.eTRIMMERPILLAR, tree);
                longArrayW PufferTrimmers = mTF.GetTimbers(layerID, (int)eHRBProcessingTyp.ePUFFERTRIMMER, tree);
                longArrayW fillers = mTF.GetTimbers(layerID, (int)eHRBProcessingTyp.eFILLERPILLAR, tree);
                longArrayW PufferFillers = mTF.GetTimbers(layerID, (int)eHRBProcessingTyp.ePUFFERFILLER, tree);
                longArrayW cornerPillars = mTF.GetTimbers(layerID, (int)eHRBProcessingTyp.eCORNERPILLAR, tree);


                // Puffer trimmers and fillers are treated like normal trimmers and fillers. If
                // either list is null, the other one is used alone.
                if (trimmers == null)
                    trimmers = PufferTrimmers;
                else if (PufferTrimmers != null)
                    trimmers.Add(PufferTrimmers);

                if (fillers == null)
                    fillers = PufferFillers;
                else if (PufferFillers != null)
                    fillers.Add(PufferFillers);

               
                 // Pillars and trimmers are marked on the lintels and sills first. The corner
                 // pillars follow the same steps further down.
                 MarkOnSillAndSummer(tree, pillars, trimmers, summers, sills);

                 MarkOnTrimmers(tree, pillars, fillers);
                 MarkOnTrimmers(tree, trimmers, fillers);

                 // Here the fillers are passed first, so each filler marks the trimmers it meets.
                 MarkOnFillers(tree, fillers, trimmers);


                 // Corner pillars only mark on lintels and sills. null is passed for the trimmer
                 // list so trimmers are not marked a second time.
                 MarkOnSillAndSummer(tree, cornerPillars, null, summers, sills);

                 MarkOnTrimmers(tree, cornerPillars, fillers);
                 MarkOnFillers(tree, cornerPillars, trimmers);
            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
        }//CorrdinateTheMarkingPlacement

        private void MarkOnSillAndSummer(NCTreeStructW tree, longArrayW pillars, longArrayW fillers, longArrayW summers, longArrayW sills)
        {
            try
            {
                //search on the pillars
                if (pillars != null)
                {
                    int pilLen = pillars.Count;

                    for (int i = 0; i < pilLen; i++)
                    {
                        int pilID = pillars.ItemVal(i);

                        if (summers != null)
                        {
                            for (int c = 0; c < summers.Count; c++)
                            {
                                int sum = summers.ItemVal(c);

                                // Each pillar marks at most one lintel and one sill; the first
                                // match ends the search.
                                if (mTF.WouldBeMarkedOnTimber(tree, sum, pilID, (ePageTypes)eHRBProcessingTyp.eMARKINGBOREHOLE))
                                {
                                    tree.CNC_PlaceMarking(sum, (int)eHRBProcessingTyp.eMARKINGBOREHOLE, pilID);

                                    break;
                                }//if

                            }//for
                        }//if  

                        if (sills != null)
                        {
                            for (int c = 0; c < sills.Count; c++)
                            {
                                int sum = sills.ItemVal(c);

                                if (mTF.WouldBeMarkedOnTimber(tree, sum, pilID, (ePageTypes)eHRBProcessingTyp.eMARKINGBOREHOLE))
                                {
                                    tree.CNC_PlaceMarking(sum, (int)eHRBProcessingTyp.eMARKINGBOREHOLE, pilID);

                                    break;
                                }//if

                            }//for
                        }//if  

                    }//for
                }//if

                //search on the fillers
                if (fillers != null)
                {
                    int filerLen = fillers.Count;

                    for (int i = 0; i < filerLen; i++)
                    {
                        int pilID = fillers.ItemVal(i);

                        if (summers != null)
                        {
                            for (int c = 0; c < summers.Count; c++)
                            {
                                int sum = summers.ItemVal(c);

                                if (mTF.WouldBeMarkedOnTimber(tree, sum, pilID, (ePageTypes)eHRBProcessingTyp.eMARKINGBOREHOLE))
                                {
                                    tree.CNC_PlaceMarking(sum, (int)eHRBProcessingTyp.eMARKINGBOREHOLE, pilID);

                                    break;
                                }//if
                            }//for
                        }//if  


                        if (sills != null)
                        {
                            for (int c = 0; c < sills.Count; c++)
                            {
                                int sum = sills.ItemVal(c);

                                if (mTF.WouldBeMarkedOnTimber(tree, sum, pilID, (ePageTypes)eHRBProcessingTyp.eMARKINGBOREHOLE))
                                {
                                    tree.CNC_PlaceMarking(sum, (int)eHRBProcessingTyp.eMARKINGBOREHOLE, pilID);

                                    break;
                                }//if
                            }//for
                        }//if  
                    }//for
                }//if


            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
        }//MarkOnSillAndSummer

        private void MarkOnTrimmers(NCTreeStructW tree, longArrayW pillars, longArrayW trimmers)
        {
            try
            {
                //search on the pillars
                if (pillars != null)
                {
                    int pilLen = pillars.Count;

                    for (int i = 0; i < pilLen; i++)
                    {
                        int pilID = pillars.ItemVal(i);

                        if (trimmers != null)
                        {
                            for (int c = 0; c < trimmers.Count; c++)
                            {
                                int trim = trimmers.ItemVal(c);

                                //first the eMARKINGBOREHOLE
                                if (mTF.WouldBeMarkedOnTimber(tree, trim, pilID, (ePageTypes)eHRBProcessingTyp.eMARKINGBOREHOLE))
                                {
                                    tree.CNC_PlaceMarking(trim, (int)eHRBProcessingTyp.eMARKINGBOREHOLE, pilID);

                                    break;
                                }//if
                                //if not, than the eCUT
                                else if (mTF.WouldBeMarkedOnTimber(tree, trim, pilID, (ePageTypes)eHRBProcessingTyp.eCUT))
                                {
                                    tree.CNC_PlaceMarking(trim, (int)eHRBProcessingTyp.eCUT, pilID);

                                    break;
                                }//else

                            }//for
                        }//if  
                    }//for
                }//if

            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
        }//MarkOnTrimmers

        /// <summary>
        /// The first list holds the timbers that mark, the second the timbers that get marked.
        /// Unlike MarkOnTrimmers, the search does not stop at the first match, so one timber can
        /// mark many others.
        /// </summary>
        private void MarkOnFillers(NCTreeStructW tree, longArrayW trimmers, longArrayW fillers)
        {
            try
            {
                //search on the pillars
                if (trimmers != null)
                {
                    int pilLen = trimmers.Count;

                    for (int i = 0; i < pilLen; i++)
                    {
                        int pilID = trimmers.ItemVal(i);

                        if (fillers != null)
                        {
                            for (int c = 0; c < fillers.Count; c++)
                            {
                                int trim = fillers.ItemVal(c);

                                //first the eMARKINGBOREHOLE
                                if (mTF.WouldBeMarkedOnTimber(tree, trim, pilID, (ePageTypes)eHRBProcessingTyp.eMARKINGBOREHOLE))
                                {
                                    tree.CNC_PlaceMarking(trim, (int)eHRBProcessingTyp.eMARKINGBOREHOLE, pilID);
                                }//if
                                //if not, than the eCUT
                                else if (mTF.WouldBeMarkedOnTimber(tree, trim, pilID, (ePageTypes)eHRBProcessingTyp.eCUT))
                                {
                                    tree.CNC_PlaceMarking(trim, (int)eHRBProcessingTyp.eCUT, pilID);
                                }//else

                            }//for
                        }//if  
                    }//for
                }//if

            }//try
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }//catch
        }//MarkOnFillers

        #endregion private methods
    }//CmdMarkAllWallsFromStorey
}//SeldeNia.HrbCommands.Create
