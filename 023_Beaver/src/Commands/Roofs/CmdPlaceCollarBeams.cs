/*
 * Places collar beams between roof surfaces, either interactively or through the public method
 * without a main window. Type 1 places collars on a single clicked surface right away. Type 2
 * takes a first surface, then a second, then a confirming click. Both flows end in
 * PlaceCollarbeams, which gets the beam geometry from RoofStructureW. It asks once before renewing
 * existing collars that have clients, records undo parts, creates the new collars, gives them
 * material through SetMaterial, and can write a neighbour-face index onto the two faces. While the
 * user hovers, ShowCollars previews the beam axes as selection boxes. It caches the beam array for
 * the last pair of IDs. The flag set by the public constructor skips all undo and view work.
 */
using System;
using System.Windows.Forms;

using MCppLink;
using MCppRoof;
using BeaverRes;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Common.Roof;

using Beaver.Buttons;
using Beaver.Undo;
using Beaver.Common;


namespace Beaver.Commands.Roofs
{
    public class CmdPlaceCollarBeams : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// Preview beams from the last ShowCollars call; they are rebuilt only when the surface ID
        /// pair changes, and set to null when the first ID is negative.
        /// </summary>
        private BeamElementArrayW mCollarAxisArray = null;

        /// <summary>
        /// The ID pair that mCollarAxisArray was built for; both start at -1, so the first preview
        /// always builds the array.
        /// </summary>
        private int mSavTreeID = -1;
        private int mSavTreeID2 = -1;

        /// <summary>
        /// First surface in type 2: the parent with number 80004 of the clicked node, or the
        /// clicked node itself if there is none. It stays -1 in type 1.
        /// </summary>
        private int mFirstSelectedID = -1;
        /// <summary>
        /// Chooses the flow: 1 is one surface with immediate placement, 2 is two surfaces plus
        /// confirmation; any other value leaves the later step texts unset.
        /// </summary>
        private int mTyp = 1;

        private NCTreeStructW mTree;
        /// <summary>
        /// When true, no undo objects are built and no view objects are deleted; the public
        /// constructor sets it and passes a null parent.
        /// </summary>
        private bool IsCalledFromNemetschek = false;

        private StringManager mStrMan;
        private D3DSolidModel mModel;


        internal CmdPlaceCollarBeams(string funcText, MDIParent parent, int typ)
            : base(parent) 
        {
            TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            mTree = mMdiParent.NcTree;
            mStrMan = mMdiParent.StrMan;
            mModel = mMdiParent.D3DModelCache;

            mTyp = typ;
            mTextFunction = funcText;
            mTextStep1 = mStrMan.FindStringByKey("Dachfl-Sel");
            // Type 2 needs one more step than type 1, because it also selects the opposite surface
            // before the dialog step.
            if (mTyp == 1)
            {
                mTextStep2 = mStrMan.FindStringByKey("CLICK-Wei-Zu");
                mTextStep3 = mStrMan.FindStringByKey("Dialog");
            }
            else if(mTyp == 2)
            {
                mTextStep2 = mStrMan.FindStringByKey("GegFlaeche-Sel");
                mTextStep3 = mStrMan.FindStringByKey("CLICK-Wei-Zu");
                mTextStep4 = mStrMan.FindStringByKey("Dialog");
            }


            SetStep1();
        }

        /// <summary>
        /// Sets up no steps and leaves mTextFunction empty; because the replace prompt in
        /// PlaceCollarbeams runs only for a non-empty function text, this instance never asks
        /// before renewing collars.
        /// </summary>
        internal CmdPlaceCollarBeams(MDIParent parent) : base(parent) 
        {
            mTextFunction = "";
            mStrMan = parent.StrMan;
            mTree = parent.NcTree;
            mModel = parent.D3DModelCache;
        }

        /// <summary>
        /// Takes a null parent, so mMdiParent is not set; only the PlaceCollarbeams path that avoids mMdiParent
        /// should be used.
        /// </summary>
        public CmdPlaceCollarBeams(
            bool isCalledFromNemetschek, NCTreeStructW tree, StringManager strMan, bool modelIsNeeded) 
            : base(null)
        {
            IsCalledFromNemetschek = isCalledFromNemetschek;
            
            if (strMan == null)
                mStrMan = new StringManager();
            else
                mStrMan = strMan;

            // Without modelIsNeeded, mModel stays null, and ShowCollars has no model to add
            // preview boxes to.
            if (modelIsNeeded)
                mModel = new D3DSolidModel();
            
            // A null tree leaves mTree unset until the public PlaceCollarbeams overload assigns
            // the tree it receives.
            if (tree != null)
                mTree = tree;
        }

        protected void SetStep1()
        {
            try
            {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshBoxes();
                mStep = 1;
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.unknown);
                // Only the project's roof surfaces can be picked in step 1.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = mMdiParent.mProject.RoofSurfacesCol();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected void SetStep2()
        {
            try
            {
                mStep = 2;
                ShowCurrendStatus();
                // Type 2 only stores the first surface here and waits for a second pick.
                if (mTyp == 2)
                {
                    mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.finish, eBoxTypes.unknown);
                    
                    mFirstSelectedID = mTree.NODE_FindParent(mCurrentTreeID, 80004);
                    if (mFirstSelectedID < 0)
                        mFirstSelectedID = mCurrentTreeID;
                }

                else
                {
                    // Type 1 places the collars at once through SetStep3 and then restarts at step
                    // 1, so each surface click places a full set of collars.
                    SetStep3();
                    SetStep1();                    
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected void SetStep3()
        {
            try
            {
                mStep = 3;
                ShowCurrendStatus();
                if (mTyp == 1)                
                    SetCollars();
                
                else if(mTyp == 2)
                    mMdiParent.currentHowBtns = new HowSelectSingle(this, eSelectDialogTypes.finish, eBoxTypes.unknown);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected void SetStep4()
        {
            try
            {                
                mStep = 4;
                ShowCurrendStatus();
                SetCollars();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// If placement fails, the command returns to step 1 without refreshing. If it succeeds,
        /// mCurrentTreeID moves up to its parent in the 80110 to 80119 range. That parent's view
        /// objects are deleted, and the roof is then either fully recomputed or just refreshed,
        /// depending on the project default. For type 1, mFirstSelectedID is -1, so the clicked
        /// surface is used as both the first and the second ID.
        /// </summary>
        private void SetCollars()
        {   
            if(!PlaceCollarbeams(mTree, mFirstSelectedID, mCurrentTreeID, true, true)) 
            {
                SetStep1();
                return;
            }
            
            mCurrentTreeID = mTree.NODE_FindParent(mCurrentTreeID, 80110, 80119);
            mMdiParent.view.DeleteBoughObjects(mCurrentTreeID);
            
            if(mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails)
                new Structure(mMdiParent.mProject).ComputeRoof(mCurrentTreeID, true, true, true, true, true);
            else
                mMdiParent.view.RefreshSolidModel(false);
        }

        public bool PlaceCollarbeams(NCTreeStructW tree, int creaseID, int creaseID2, bool writeAttribute, bool createUndoObj)
        {
            try
            {                
                // Replaces the command's tree with the one passed in, so later calls on this
                // instance also work on it.
                mTree = tree;
                
                // A creaseID of 0 or less keeps the current mCurrentTreeID. With creaseID -1,
                // WriteNeighborSurfaceAttribute also returns early, because it needs both IDs to
                // be non-negative.
                if (creaseID > 0)
                    mCurrentTreeID = creaseID;               

                if (PlaceCollarbeams(createUndoObj, creaseID2))
                {
                    if (writeAttribute)
                        WriteNeighborSurfaceAttribute(creaseID, creaseID2);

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

        private bool PlaceCollarbeams(bool CreateUndoObj, int creaseID2)
        {
            try
            {


                RoofStructureW roof = new RoofStructureW(mTree);
                // If no beam elements come back (null or empty), nothing is changed and the method
                // still returns true.
                BeamElementArrayW elements = roof.CreateCollarBeamArray(mCurrentTreeID, creaseID2);

                if (elements != null && elements.Count > 0)
                {
                    bool firstAlert = false;
                    UndoBaseObj undoCommand = null;
                    if (!IsCalledFromNemetschek)
                    {
                        undoCommand = new UndoBaseObj();
                        undoCommand.text = this.mTextFunction;
                    }

                    // remove existing collars
                    longArrayW collarFldNodeIDs = roof.GetCollarFldNodes(mCurrentTreeID, creaseID2);

                    if (collarFldNodeIDs.Count > 0)
                    {
                        UndoNcTreeObj undoKeepObj = null;
                        if (!IsCalledFromNemetschek)
                            undoKeepObj = new UndoNcTreeObj(mTree, eUndoTyp.Delete);

                        for (int idx = 0; idx < collarFldNodeIDs.Count; idx++)
                        {
                            int oldID = collarFldNodeIDs.ItemVal(idx);
                            if (mTree.NODE_SetAsCurrent(oldID))
                            {
                                // Only existing collar nodes that have clients trigger the prompt
                                // and are saved for undo; nodes without clients are skipped in
                                // this loop.
                                if (mTree.NODE_ClientGetCnt() > 0)
                                {
                                    // The question is asked at most once per call, and any answer
                                    // other than Yes returns false before new collars are created.
                                    if (!firstAlert && mTextFunction != string.Empty)
                                    {
                                        firstAlert = true;
                                        string s1 = this.mStrMan.FindStringByKey("Zange-Vorhandn");
                                        string s2 = this.mStrMan.FindStringByKey("Zange-Erneut");
                                        if (DevComponents.DotNetBar.MessageBoxEx.Show(s1 + "  " + s2, mTextFunction, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                            return false;
                                    }

                                    if (!IsCalledFromNemetschek)
                                    {
                                        NCTreeStructW testTree = new NCTreeStructW(false);
                                        // The node's bough is filled into a separate tree, and the
                                        // parent ID is read from mTree, whose current node is
                                        // still oldID, so the delete undo part records the collar
                                        // together with its parent.
                                        int newIndex = testTree.BOUGH_InsertNode(0, true, mTree, oldID);
                                        int oldParID = mTree.NODE_GetParentID();
                                        undoKeepObj.AddPartialTree(testTree, newIndex, oldParID);
                                        mMdiParent.view.DeleteBoughObjects(oldID);
                                    }
                                }
                            }
                        }

                        if (!IsCalledFromNemetschek && !undoKeepObj.disposed)
                            undoCommand.AddPartial(undoKeepObj);
                    }

                    // build new collars
                    longArrayW collarsArray = roof.CreateCollars(mCurrentTreeID, creaseID2);

                    // mMdiParent is null on the Nemetschek path; SetMaterial then falls back to default
                    // material definitions.
                    CmdPlaceCollarBeams.SetMaterial(mMdiParent, collarsArray, mTree);

                    if (!IsCalledFromNemetschek)
                    {
                        // Each new collar's bough is stored under its own ID in a place undo part.
                        // With CreateUndoObj false, neither this part nor the earlier delete part
                        // is registered, because the combined command is added only under the same
                        // condition.
                        if (collarsArray.Count > 0 & CreateUndoObj)
                        {
                            UndoNcTreeObj undoObj = new UndoNcTreeObj(mTree, eUndoTyp.Place);
                            for (int id = 0; id < collarsArray.Count; id++)
                            {
                                int newId = collarsArray.ItemVal(id);

                                NCTreeStructW testTree = new NCTreeStructW(false);
                                int newIndex = testTree.BOUGH_InsertNode(0, true, mTree, newId);
                                undoObj.AddPartialTree(testTree, newIndex, newId);
                            }

                            if (!undoObj.disposed)
                                undoCommand.AddPartial(undoObj);
                        }

                        if(!undoCommand.disposed & CreateUndoObj)
                            mMdiParent.AddUndo(undoCommand);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }        

        /// <summary>
        /// Gets one material for the machine number 10010. With a main window it comes from the
        /// standard materials and the project's material definitions; without one, it comes from
        /// MaterialDefaults through the tree. The material is then set on every descendant with
        /// number 10010 or 10013 under each new collar node. Any node that cannot be made current
        /// is skipped.
        /// </summary>
        public static void SetMaterial(MDIParent parent, longArrayW newCollarIDs, NCTreeStructW tree)
        {
            try
            {
                longArrayW types = new longArrayW();
                types.Add(10010);
                types.Add(10013);

                SolidObjMaterialW objMat = null;

                if (parent != null)                
                    objMat = parent.comData.mStandardMaterials.StandardMaterialCreateFrom(parent.project.MatDefs.GetMatStringByMachine(10010), 
                        "Standard");
                else
                {
                    MaterialDefaults mMaterialDefaults = new MaterialDefaults();
                    string mkehlbalkenmat = mMaterialDefaults.GetMatStringByMachine(10010);
                    objMat = tree.StandardMaterialCreateFrom(mkehlbalkenmat, "Standard");
                }


                for (int i = 0; i < newCollarIDs.Count; i++)
                {
                    int nodeID = newCollarIDs.ItemVal(i);
                    if (tree.NODE_SetAsCurrent(nodeID))
                    {
                        longArrayW children = tree.BOUGH_GetTreeIDArray(nodeID, types);
                        if (children != null && children.Count >= 1)
                        {
                            for (int j = 0; j < children.Count; j++)
                                if (tree.NODE_SetAsCurrent(children.ItemVal(j)))
                                    tree.NODE_SetMaterial(objMat);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }           
        }

        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);

            string s = getStepText(mStep);
            // The to-do text is set only when the current step has text, and mTextStepExt is
            // appended to it.
            if (s.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(s + mTextStepExt);
        }

        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetCommandsEnable(true);
            mMdiParent.SetOneCommandBack(mChildView);
        }               
        
        /// <summary>
        /// Example: hovering the same surface with the pair (42, -1) reuses the cached array, while
        /// moving to surface 43 builds it again. Coordinates are multiplied by 0.01 for the view,
        /// and each box is moved along z by half its scaled height; for sizeZ 20 the box is 0.2
        /// high and moved by -0.1. The IDs are saved even when treeID is negative, so a later
        /// return to the same ID builds the array again.
        /// </summary>
        public void ShowCollars(int treeID, int treeID2)
        {
            try
            {
                if (treeID < 0)
                    mCollarAxisArray = null;
                
                else if (treeID != mSavTreeID || mSavTreeID2 != treeID2)
                {
                    RoofStructureW roof = new RoofStructureW(mTree);
                    mCollarAxisArray = roof.CreateCollarBeamArray(treeID, treeID2);
                }

                if (mCollarAxisArray != null)
                {
                    MBaseObj obj = null;
                    int c = mCollarAxisArray.Count;
                    for (int i = 0; i < c; i++)
                    {
                        BeamElementW bi = mCollarAxisArray.Item(i);
                        EqRay ray = EqRay.Clone(bi.axis);
                        Matrix43 mat = Matrix43.Translation(0, 0, -0.005 * bi.sizeZ) * Matrix43.FromTwoPoints(ray.Org * 0.01, ray.NewP2 * 0.01);
                        double length = ray.Dir.Length() * 0.01;

                        obj = SolidTesselObj.CreateSelectionSolid(mat, length, bi.sizeY * 0.01, bi.sizeZ * 0.01);

                        obj.mBoxTyp = eBoxTypes.online;
                        obj.mMaterialItem = 0;
                        mModel.boxCollection.Add(obj);
                    }
                }

                mSavTreeID = treeID;
                mSavTreeID2 = treeID2;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnSendMouseMoveFromHowButton(object sender, CmdMdiBase cmdArgs, MouseEventArgs e)
        {
            if(mStep == 1)
            {
                mMdiParent.view.ClearBoxes();
                ShowCollars(cmdArgs.currentTreeID, -1);
                mMdiParent.view.RefreshBoxes();
            }
            else if (mStep == 2 && mTyp == 2)
            {
                // In type 2, hovering the first surface again passes -1 as the second ID, which
                // previews that surface by itself.
                int currentTreeID2 = (mFirstSelectedID == cmdArgs.currentTreeID) ? -1 : cmdArgs.currentTreeID;

                mMdiParent.view.ClearBoxes();
                ShowCollars(mFirstSelectedID, currentTreeID2);
                mMdiParent.view.RefreshBoxes();
            }
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (sender.IsBeingDragged == false)
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        // The right-click step-back is lowered first. In type 2, going back to
                        // step 2 re-runs SetStep2, which works out mFirstSelectedID again from the
                        // latest mCurrentTreeID.
                        switch (--mStep)
                        {
                            case 0:
                                GoBack();
                                break;
                            case 1:
                                SetStep1();
                                break;
                            case 2:
                                SetStep2();
                                break;
                            case 3:
                                SetStep3();
                                break;
                        }
                    }
                    else
                    {
                        mCurrentTreeID = cmdArgs.currentTreeID;

                        if (mStep == 1)                        
                            SetStep2();
                        
                        else if (mStep == 2)                        
                            SetStep3();
                        
                        else if (mTyp == 2 && mStep == 3)
                        {
                            SetStep4();
                            SetStep1();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Nachbarfläche einer Kehle Atteribute schreiben
        /// </summary>
        /// <param name="creaseID">Kehle</param>
        /// <param name="creaseID2">Halb Kehle</param>
        private void WriteNeighborSurfaceAttribute(int creaseID, int creaseID2)
        {
            // If the first crease's 80122 parent has no 10010 descendants, the second crease's
            // parent is used and the two face IDs are swapped, so otherFloorID1 always belongs to
            // the partial surface that was found. If neither parent has any, nothing is written.
            try
            {
                if (creaseID < 0 || creaseID2 < 0)
                    return;

                int partialID1 = mTree.NODE_FindParent(creaseID, 80122);
                int otherFloorID1 = mTree.NODE_FindParent(creaseID, 80121);

                int otherFloorID2 = mTree.NODE_FindParent(creaseID2, 80121);
                
                // schaun, ob die erste partielle Fläche die Obere ist, d.h. die richtige
                longArrayW roofFldNodeIDs = mTree.BOUGH_GetTreeIDArray(partialID1, 10010, 10010);
                if(roofFldNodeIDs == null || roofFldNodeIDs.Count < 1)
                {
                    partialID1 = mTree.NODE_FindParent(creaseID2, 80122);
                    roofFldNodeIDs = mTree.BOUGH_GetTreeIDArray(partialID1, 10010, 10010);                    
                    if (roofFldNodeIDs == null || roofFldNodeIDs.Count < 1)
                        return;
                    
                    int temp = otherFloorID1;
                    otherFloorID1 = otherFloorID2;
                    otherFloorID2 = temp;
                }

                // alle dach flächen
                int roofSurfaceID = mTree.NODE_FindParent(otherFloorID1, 80101);
                // A result below 1 from the 80101 search falls back to the 80102 parent.
                if (roofSurfaceID < 1)
                    roofSurfaceID = mTree.NODE_FindParent(otherFloorID1, 80102);
               
                roofFldNodeIDs = mTree.BOUGH_GetTreeIDArray(roofSurfaceID, 80121, 80121);

                // Each face gets the index of the other face in this list. With faces [A, B, C], A
                // and C: at i = 0, C gets "0"; at i = 2, A gets "2".
                for (int i = 0; i < roofFldNodeIDs.Count; i++)
                    if (otherFloorID2 == roofFldNodeIDs.ItemVal(i))
                    {
                        mTree.NODE_SetAsCurrent(otherFloorID1);
                        mTree.NODE_AttribSet("NeighborFaceIndex", i.ToString(), false);
                    }
                    else if (otherFloorID1 == roofFldNodeIDs.ItemVal(i))
                    {
                        mTree.NODE_SetAsCurrent(otherFloorID2);
                        mTree.NODE_AttribSet("NeighborFaceIndex", i.ToString(), false);
                    }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the model that preview boxes go into: the main window's model cache for the
        /// first two constructors, and a new model or null for the public one.
        /// </summary>
        public D3DSolidModel Model
        {
          get { return mModel; }
        }
    }
}
