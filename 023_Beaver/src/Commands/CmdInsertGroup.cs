/*
 * Runs an interactive command that inserts a prepared group of model nodes as an element group, a
 * build section or a storey. The constructor shows InsertGroupDlg. If the user confirms, it copies
 * the dialog's tree into mInsertTree, keeps the handle point, the plane matrix and the preview
 * objects, and SetStepOne hands control to HowInsertGroup. InsertCroup is called with a placement
 * matrix and dispatches on mInsertTyp to one of three private methods. Each of them grafts nodes
 * from mInsertTree into mMdiParent.NcTree, rebuilds solids in the view and, unless it returns
 * early, registers an undo entry. GoBack clears the preview and returns to the previous command;
 * it runs on cancel, on a constructor error, on a right click, and after a build section or storey
 * insert.
 */
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;
using Beaver.Forms.Generell;
using BeaverDll.Common;
using Beaver.Undo;
using Beaver.Forms;
using MCppLink;
using BeaverDll.View3D.XModel;
using BeaverDll;

namespace Beaver.Commands
{
    public class CmdInsertGroup : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// Preview objects taken from the dialog. Place_GroupComponentsIntoTheBoxcollection adds
        /// transformed copies of them to the box collection, and ClearObjBuffer empties this list.
        /// </summary>
        MObjCollection mGroupObjs = new MObjCollection();
        /// <summary>
        /// Set once in the constructor; it decides which branch InsertCroup takes and which menu
        /// text is used as the command and dialog title.
        /// </summary>
        eGroupTyp mInsertTyp = eGroupTyp.elementGroup;
        VecXYZ mHandlePoint;
        /// <summary>
        /// Assigned only for element groups, from the dialog's source plane; for the other types it
        /// keeps its default value.
        /// </summary>
        public Matrix43 mPlaneMatrix;
        /// <summary>
        /// Stays null if the dialog was cancelled or threw, so the insert methods and
        /// BuildingSecName rely on the constructor having succeeded.
        /// </summary>
        NCTreeStructW mInsertTree = null;


        public CmdInsertGroup(eGroupTyp insertTyp, MDIParent parent)
            : base(parent)
        {
            mTextFunction = mMdiParent.StrMan.com.Grupp_Glob;
            mInsertTyp = insertTyp;

            // The toolbars are reset unless the current what-bar holds CopyWhatBarContent, which
            // is left in place.
            if (!(mMdiParent.currentWhatbar is Whatbars.CopyWhatBarContent))
                mMdiParent.resetToolbars();
            

            // Build sections and storeys replace the default command text with their menu item
            // text; element groups keep the Grupp_Glob text.
            if (insertTyp == eGroupTyp.buildSection)
            {
                mTextFunction = mMdiParent.menuItemInsertBuildSection.Text;                
            }
            else if (insertTyp == eGroupTyp.storey)
            {
                mTextFunction = mMdiParent.menuItemInsertStorey.Text;
            }

            mTextStep1 = mMdiParent.StrMan.com.Ziel_Pt_Set;
            mTextStep2 = mMdiParent.StrMan.com.Ziel_Pt_Set;
            
            try
            {
                InsertGroupDlg dlg = new InsertGroupDlg(insertTyp, mMdiParent);

                // The dialog title follows the same type-to-menu-text mapping as the command text
                // above.
                if (insertTyp == eGroupTyp.elementGroup)
                    dlg.Text = mMdiParent.menuItemInsertGroup.Text;
                else if (insertTyp == eGroupTyp.buildSection)
                    dlg.Text = mMdiParent.menuItemInsertBuildSection.Text;
                else if (insertTyp == eGroupTyp.storey)
                    dlg.Text = mMdiParent.menuItemInsertStorey.Text;

                dlg.ShowDialog();
                if (!dlg.canceled)
                {
                    // The dialog's tree is copied into a tree owned by this command, so the
                    // dialog's tree can be disposed below while the group content survives.
                    mInsertTree = new NCTreeStructW();
                    mInsertTree.BOUGH_InsertNode(0, true, dlg.ncTreeRef, 0);
                    mHandlePoint = dlg.handlePoint;
                    if (insertTyp == eGroupTyp.elementGroup)
                        mPlaneMatrix = dlg.GetSrcPlaneMatrixFromTree();

                    mGroupObjs = dlg.groupObjs;
                    // Every preview object gets box type Bor and material item 0. Boxes added
                    // later from this list carry these settings.
                    foreach (MBaseObj obj in mGroupObjs)
                    {
                        obj.mBoxTyp = eBoxTypes.Bor;
                        obj.mMaterialItem =0;
                    }

                    dlg.ncTreeRef.Dispose();
                    SetStepOne();
                }
                else
                {
                    // On cancel the how-buttons are removed before GoBack, so no placement step
                    // remains active.
                    mMdiParent.currentHowBtns = null;
                    GoBack();
                }
                dlg.Dispose();
            }
            catch (Exception exp)
            {
                // Any failure while the dialog runs is logged and shown, and the command is left
                // through GoBack.
                Globals.AddError(exp);
                MessageBoxEx.Show(exp.Message);
                GoBack();
            }
        }

        /// <summary>
        /// Starts or restarts the placement step: clears old preview boxes, sets step 1 and the
        /// pick type, and installs HowInsertGroup with a reference back to this command. Does
        /// nothing when mMdiParent is null.
        /// </summary>
        public void SetStepOne()
        {
            if (mMdiParent == null)
                return;

            MDIParent mdi = Mdi;

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PrimaryKalkulated;

            mMdiParent.currentHowBtns = new Beaver.Buttons.HowInsertGroup(this);
        }

        public eGroupTyp insertTyp { get { return mInsertTyp; } }

        public void ClearObjBuffer() { mGroupObjs.Clear(); }

        /// <summary>
        /// Each preview object is transformed by mat before it is added. An exception is logged and
        /// swallowed, so objects added before the failing one stay in the collection.
        /// </summary>
        public void Place_GroupComponentsIntoTheBoxcollection(Matrix43 mat)
        {
            try
            {
                foreach (MBaseObj obj in mGroupObjs)
                    mMdiParent.D3DModelCache.boxCollection.Add(obj.TransformCoordinates(mat));
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        public NCTreeStructW insertTree
        {
            get 
            {
                return mInsertTree; 
            }
        }

        public VecXYZ handlePoint { get { return mHandlePoint; } }

        /// <summary>
        /// Asks for a name, creates a build section node under the current storey and grafts the
        /// group's clients under it. Returns without changing the tree if the name is empty or a
        /// tree call reports failure.
        /// </summary>
        private void InsertBuildSectionCroup(Matrix43 mat, int targetPlaneComponentID)
        {
            // An empty string means the name dialog was cancelled or threw.
            string community = BuildingSecName();
            if (community.Length < 1)
                return;

            try
            {
                NCTreeStructW ncTree = mMdiParent.NcTree;
                // Holds an identity rotation and only a Z offset of M43 times 100 for the new
                // node, e.g. M43 = 2.5 gives 250. It is then replaced by the full converted matrix
                // that the grafted clients use.
                Matrix43W mat2 = new Matrix43W(1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, mat.M43 * 100);

                // Make sure that we are at the right storey
                if (!ncTree.NODE_SetAsCurrent(mMdiParent.project.CurrentStoreyID))
                    return;

                int storeyId = mMdiParent.project.CurrentStoreyID;
                int buildSec = ncTree.NODE_CreateLogicalClient(storeyId, community, mat2);
                if (!ncTree.NODE_SetAsCurrent(buildSec))
                    return;
                // The origin is set from M41, M42 and M43, each scaled by 100; e.g. (1, 2, 0.5)
                // becomes (100, 200, 50).
                mat2 = Matrix43.ConvertToMatrix43W(mat, 100);
                mat2.SetOrigin(mat.M41 * 100, mat.M42 * 100, mat.M43 * 100);
                // Machine number 80002 is set on the current node, the new build section.
                // InsertStoreyCroup looks for this same number when it splits a storey into build
                // sections.
                ncTree.NODE_SetMachineNumber(80002);

                // The first client of the insert tree's root becomes current. MoveIDs is then
                // called with the target tree's last ID before grafting, the same order the storey
                // and element methods use.
                int destID = insertTree.NODE_ClientSetAsCurrent(0);
                insertTree.MoveIDs(destID, ncTree.GetLastID());

                // If the graft fails, the method returns before any undo entry is created.
                if (!ncTree.BOUGH_InsertClients(buildSec, insertTree, ncTree.GetLastID(), true, mat2))
                    return;

                // Prepare for undo
                UndoNcTreeObj undo = new UndoNcTreeObj(ncTree, eUndoTyp.Place);
                undo.text = mMdiParent.menuItemInsertBuildSection.Text;

                             

                // refresh the new anatom in view
                if (ncTree.SOLID_Compute(buildSec))
                {
                    // The solid count drives the loop. Null objects are skipped, and the current
                    // build section changes only when SOLID_Compute succeeded.
                    int meshCount = Mdi.NcTree.SOLID_CollectionCreate(buildSec);

                    for (int i = 0; i < meshCount; i++)
                    {
                        MBaseObj mobj = MBaseObj.CreateFromSolid(ncTree, i);
                        if (mobj != null)
                        {
                            mobj.mIsActiveToView = true;
                            Mdi.view.AddTesselObj(mobj);
                        }
                    }

                    // Set new anatom as current         
                    mMdiParent.project.CurrentBuildSectionID = buildSec;
                }

                // Insert undo tree and put it in the undo list
                NCTreeStructW undoTree = new NCTreeStructW(false);
                // A copy of the new build section's subtree is stored in a fresh tree and attached
                // to the undo entry. The entry is added only if it was not disposed.
                int undoId = undoTree.BOUGH_InsertNode(0, true, ncTree, buildSec);
                int anatomId = undoTree.GetLastID();

                // Insert the destination tree into undotree
                undo.AddPartialTree(undoTree, undoId, buildSec);
                if (!undo.disposed)
                    mMdiParent.AddUndo(undo);
            }
            catch (Exception exp)
            {
                // Errors are logged and a fixed message is shown, so the command still ends
                // through InsertCroup's GoBack.
                Globals.AddError(exp);
                MessageBoxEx.Show("Catch in InsertCroup");
            }
        }

        /// <summary>
        /// Inserts a storey. Its name and matrix come from the first client of the insert tree's
        /// root, and the user may rename it. Each node with machine number 80002 in the insert tree
        /// becomes its own build section under the storey.
        /// </summary>
        private void InsertStoreyCroup(Matrix43 mat, int targetPlaneComponentID)
        {
            try
            {
                NCTreeStructW ncTree = mMdiParent.NcTree;
                
                // Used for the build section grafts. The storey's own matrix is built separately
                // from relativMatrix.
                Matrix43W mat2 = Matrix43.ConvertToMatrix43W(mat, 100);

                if(!insertTree.NODE_SetAsCurrent(0))
                    return;
                
                int destID = insertTree.NODE_ClientSetAsCurrent(0);
                string storeyName = insertTree.NODE_GetName();
                Matrix43 relativMatrix = new Matrix43(insertTree.NODE_GetCurrentMatrix());
                // The storey keeps its stored matrix plus a Z shift of the placement point's Z
                // times 100; e.g. Z = 3 adds 300. The matrix is already scaled, so it is converted
                // with factor 1 below.
                VecXYZ trans = mat.MultPointX(0);
                relativMatrix *= Matrix43.Translation(0,0, trans.Z * 100);

                // The target tree must be positioned at the building, because the new storey is
                // created under the parent of the current node.
                if (!mMdiParent.project.GoToBuilding())
                    return;
                                              
                // The dialog is pre-filled with a suggested name. Cancel aborts before the target
                // tree is changed, and an empty name falls back to the string found by key
                // "Neu-Stockw".
                using (CreateGroupDlg dlg = new CreateGroupDlg(this))
                {
                    dlg.Text = mMdiParent.menuItemInsertStorey.Text;
                    dlg.groupName = suggestNewName(storeyName, true);
                    dlg.ShowDialog();
                    if (dlg.canceled)
                        return;
                    storeyName = dlg.groupName;
                    if (storeyName.Length < 1)
                        storeyName = mMdiParent.StrMan.FindStringByKey("Neu-Stockw");
                }                               

                // An existing storey with the same name is reused. Only when none is found is a
                // new one created.
                int storey = ncTree.NODE_ClientFind(storeyName);
                if (storey < 0)
                {
                    int buildingId = ncTree.NODE_GetParentID();
                    storey = ncTree.NODE_CreateLogicalClient(buildingId, storeyName, Matrix43.ConvertToMatrix43W(relativMatrix, 1));
                }
                if (!ncTree.NODE_SetAsCurrent(storey))
                    return;

                ncTree.NODE_SetMachineNumber(80001);
                insertTree.MoveIDs(destID, ncTree.GetLastID());
                
                // Passing 80002 as both bounds selects only nodes with exactly that machine
                // number, searched below the target tree's last ID after MoveIDs.
                longArrayW buildSections = insertTree.BOUGH_GetTreeIDArray(ncTree.GetLastID(), 80002, 80002);
                int firstBuildSec = -1;
                for (int i = 0; i < buildSections.Count; i++)
                {
                    // Entries that cannot be made current are skipped. Each other entry gets a new
                    // node named after it, with a null matrix and machine number 80002, and its
                    // clients grafted with mat2.
                    if (insertTree.NODE_SetAsCurrent(buildSections.ItemVal(i)))
                    {
                        int buildSec = ncTree.NODE_CreateLogicalClient(storey, insertTree.NODE_GetName(), null);
                        ncTree.NODE_SetMachineNumber(buildSec, 80002);
                        // The first created build section is remembered and becomes current after
                        // the solids are computed.
                        if (firstBuildSec < 0)
                            firstBuildSec = buildSec;
                        ncTree.BOUGH_InsertClients(buildSec, insertTree, buildSections.ItemVal(i), true, mat2);
                    
                    }
                }

                // Prepare for undo
                UndoNcTreeObj undo = new UndoNcTreeObj(ncTree, eUndoTyp.Place);
                undo.text = mMdiParent.menuItemInsertStorey.Text;

                // refresh the new anatom in view
                if (ncTree.SOLID_Compute(storey))
                {
                    int meshCount = Mdi.NcTree.SOLID_CollectionCreate(storey);

                    for (int i = 0; i < meshCount; i++)
                    {
                        MBaseObj mobj = MBaseObj.CreateFromSolid(ncTree, i);
                        if (mobj != null)
                            Mdi.view.AddTesselObj(mobj);
                    }
                                        
                    // Set new anatom as current         
                    if (firstBuildSec >= 0)
                        mMdiParent.project.CurrentBuildSectionID = firstBuildSec;
                }

                // Insert undo tree and put it in the undo list
                NCTreeStructW undoTree = new NCTreeStructW(false);
                // The storey's whole subtree, including all new build sections, is stored for
                // undo.
                int undoId = undoTree.BOUGH_InsertNode(0, true, ncTree, storey);

                // Insert the destination tree into undotree
                undo.AddPartialTree(undoTree, undoId, storey);
                if (!undo.disposed)
                    mMdiParent.AddUndo(undo);                
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                MessageBoxEx.Show("Catch in InsertCroup");                
            }
        }



        /// <summary>
        /// Inserts an element group under a new node in the current build section. If the group has
        /// nodes with machine number 60003, they are removed from a copy and rebuilt through
        /// PlaceBoring. Otherwise tenon and mortise placement is run through CmdCopyComponents, and
        /// its replace undo is combined with the placement undo.
        /// </summary>
        private void InsertElementCroup(Matrix43 mat, int targetPlaneComponentID)
        {
            try
            {
                NCTreeStructW ncTree = mMdiParent.NcTree;

                Matrix43W mat2 = Matrix43.ConvertToMatrix43W(mat, 100);

                if (!insertTree.NODE_SetAsCurrent(0))
                    return;

                // Prepare for undo
                int destID = insertTree.NODE_ClientGetID(0);
                mInsertTree.NODE_SetAsCurrent(destID);
                UndoNcTreeObj undo = new UndoNcTreeObj(ncTree, eUndoTyp.Place);
                undo.text = mMdiParent.StrMan.com.Grupp_Glob;

                UndoNcTreeObj undoId = null;
                UndoBaseObj undobasePlus = null;

                int destMachinNum = insertTree.NODE_GetMachineNumber();
                string destNodeName = insertTree.NODE_GetName();                
                // Returns without changes if no current build section can be selected.
                if (!ncTree.NODE_SetAsCurrent(mMdiParent.project.CurrentBuildSectionID))
                    return;

                int buildSec = mMdiParent.project.CurrentBuildSectionID;

                int destNode = ncTree.NODE_CreateLogicalClient(buildSec, destNodeName, new Matrix43W());


                if (!ncTree.NODE_SetAsCurrent(destNode))
                    return;

                // Machine number 80260 is copied to the new node, and display filter entry (2,
                // 11002) is switched on if it is missing. Any other number is replaced by 20001.
                if (destMachinNum != 80260)
                {
                    ncTree.NODE_SetMachineNumber(20001);                    
                }
                else
                {
                    ncTree.NODE_SetMachineNumber(destMachinNum);
                    if (!Mdi.ActiveChildViewBase.mDisplayFilter.Find(2, 11002))
                        Mdi.ActiveChildViewBase.mDisplayFilter.SetShow(2, true, 11002);
                }

                
                insertTree.MoveIDs(destID, ncTree.GetLastID());

                // From here destID refers to the moved root of the group in the insert tree.
                destID = ncTree.GetLastID();

                
                longArrayW arrWithTenons = null;
                // Group nodes with machine number 60003 decide which branch runs.
                longArrayW arrSaddleIds = insertTree.BOUGH_GetTreeIDArray(destID, 60003, 60003);
                if (arrSaddleIds != null && arrSaddleIds.Count != 0)
                {
                    // Delete the saddles on the target.
                    NCTreeStructW mCTmp = new NCTreeStructW(false);
                    // The deletions act on a temporary copy, so mInsertTree still holds these
                    // nodes for the PlaceBoring calls that use their IDs.
                    mCTmp.BOUGH_InsertNode(0, true, mInsertTree, destID);
                    for (int ix = 0; ix != arrSaddleIds.Count; ix++)
                        mCTmp.BOUGH_Delete(arrSaddleIds.ItemVal(ix));

                    ncTree.BOUGH_InsertClients(destNode, mCTmp, destID, true, mat2);
                    ncTree.SOLID_ComputeAreas(destNode);

                    intCollection arrTenonIds = new intCollection();

                    for (int ix = 0; ix != arrSaddleIds.Count; ix++)
                        arrTenonIds.Add(CmdCopyComponents.PlaceBoring(mMdiParent, ncTree,mInsertTree, destNode, arrSaddleIds.ItemVal(ix), mat,0 /*alignAt*/));

                    if (arrTenonIds.Count != 0)
                    {
                        arrWithTenons = new longArrayW();

                        foreach (intObj val in arrTenonIds)
                            arrWithTenons.Add(val.mVal);
                    }
                }
                else
                {
                    ncTree.BOUGH_InsertClients(destNode, mInsertTree, destID, true, mat2);

                    // Nodes with machine numbers 500 to 501 are searched in the group.
                    arrWithTenons = mInsertTree.BOUGH_GetTreeIDArray(destID, 500, 501); // Get all component trees recursive

                    if (arrWithTenons != null && arrWithTenons.Count != 0)
                    {
                        arrSaddleIds = new longArrayW();
                        for (int ix = 0; ix != arrWithTenons.Count; ix++)
                            arrSaddleIds.Add(mInsertTree.NODE_GetParentID(arrWithTenons.ItemVal(ix), 1));
                        // The list is emptied before it goes to PlaceTenonMortise, so the
                        // recompute loop below only runs on what that call leaves in it.
                        arrWithTenons.ClearArrayList();

                        undobasePlus = new UndoBaseObj();
                        undoId = new UndoNcTreeObj(ncTree, eUndoTyp.Replace);
                        CmdCopyComponents.PlaceTenonMortise(ncTree, mInsertTree, arrSaddleIds, arrWithTenons, undoId);
                    }
                }

                if (arrWithTenons != null && arrWithTenons.Count != 0)
                {
                    // For every listed ID whose solid computes, the old tessellated object is
                    // deleted and replaced by the object at index 0 of the new solid collection.
                    arrWithTenons.Revise();

                    for (int i = 0; i != arrWithTenons.Count; i++)
                    {
                        int val = arrWithTenons.ItemVal(i);
                        if (ncTree.SOLID_Compute(val))
                        {
                            ncTree.SOLID_CollectionCreate(val);
                            mMdiParent.view.DeleteTesselObj(val);
                            mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(ncTree, 0));
                        }
                    }
                }

                // View objects for the whole new bough are created after the solid recomputation.
                mMdiParent.view.CreateBoughObjects87(destNode);

                // Insert undo tree and put it in the undo list
                NCTreeStructW undoTree = new NCTreeStructW(false);
                int undoTreeId = undoTree.BOUGH_InsertNode(0, true, ncTree, destNode);
                
                undo.AddPartialTree(undoTree, undoTreeId, destNode);

              

                // When a replace undo exists, both parts go into one composite entry, so a single
                // undo reverts the tenon changes and the placement together. Each part is skipped
                // if disposed.
                if (undobasePlus != null)
                {
                    if (!undoId.disposed)   //Replacing comes first!
                        undobasePlus.AddPartial(undoId);
                    if (!undo.disposed) //Then the Placement                
                        undobasePlus.AddPartial(undo);
                    if (!undobasePlus.disposed)
                        mMdiParent.AddUndo(undobasePlus);
                }
                else if (!undo.disposed) //Then the Placement                
                    mMdiParent.AddUndo(undo);
               
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                MessageBoxEx.Show("Catch in InsertCroup");                
            }
        }

        /// <summary>
        /// The element group branch returns without refreshing or calling GoBack, so the command
        /// stays in its current step. Build section and storey inserts refresh the storey and build
        /// section lists and the solid model, then end the command. Other eGroupTyp values do
        /// nothing.
        /// </summary>
        public void InsertCroup(Matrix43 mat, int targetPlaneComponentID)
        {
            switch (mInsertTyp)
            {
                case eGroupTyp.elementGroup:
                    InsertElementCroup(mat, targetPlaneComponentID);
                    return;
                case eGroupTyp.buildSection:
                    {
                        InsertBuildSectionCroup(mat, targetPlaneComponentID);

                        mMdiParent.RefreshStoreyAndBuildingsections(0);
                        mMdiParent.view.RefreshSolidModel(false);
                        GoBack();
                        return;
                    }
                case eGroupTyp.storey:
                    {
                        InsertStoreyCroup(mat, targetPlaneComponentID);

                        mMdiParent.RefreshStoreyAndBuildingsections(0);
                        mMdiParent.view.RefreshSolidModel(false);
                        GoBack();
                        return;                        
                    }
            }
        }

        /// <summary>
        /// Clears preview boxes and running objects before going back, using the view last stored
        /// in mChildView.
        /// </summary>
        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            Mdi.SetOneCommandBack(mChildView);
        }


        /// <summary>
        /// A null sender or a right click ends the command. While the view is being dragged nothing
        /// happens; otherwise placement restarts at step one.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                if (sender == null)
                {
                    GoBack();
                    return;
                }

                if (!sender.IsBeingDragged)
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        GoBack();
                        return;

                    }
                    SetStepOne();
                }

            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        /// <summary>
        /// Returns the build section name, or an empty string on cancel or exception, which makes
        /// InsertBuildSectionCroup abort. The suggestion starts from the name of the first client
        /// of the insert tree's root. An empty entry falls back to the string found by key
        /// "Neu-Bauabsch".
        /// </summary>
        private string BuildingSecName()
        {
            try
            {
                string community = null;

                using (CreateGroupDlg dlg = new CreateGroupDlg(this, mMdiParent.project.CurrentStoreyID))
                {
                    mInsertTree.NODE_SetAsCurrent(0);
                    mInsertTree.NODE_ClientSetAsCurrent(0);
                    community = mInsertTree.NODE_GetName();

                    dlg.Text = mMdiParent.menuItemInsertBuildSection.Text;
                    dlg.groupName = suggestNewName(community);
                    dlg.ShowDialog();
                    if (dlg.canceled)
                        return "";
                    community = dlg.groupName;
                    if (community.Length < 1)
                        community = mMdiParent.StrMan.FindStringByKey("Neu-Bauabsch");
                }                
                return community;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp.Message);
                return "";
            }
        }

        private string suggestNewName(string oldName)
        {
            return suggestNewName(oldName, false);
        }

        /// <summary>
        /// Compares the name with the current storey's build section names, or with all storey
        /// names when bStorey is true. On a case-sensitive match it appends " a" once, e.g. an
        /// existing "Nord" gives "Nord a". On an exception it returns oldName unchanged.
        /// </summary>
        private string suggestNewName(string oldName, bool bStorey)
        {
            try
            {
                string name = oldName;
                System.Collections.Specialized.StringCollection names = null;
                
                if (!bStorey)
                {
                    names = Common.TreeCNC.GetBuildSecNames(mMdiParent.NcTree, mMdiParent.project.CurrentStoreyID);                    
                }
                else
                {
                    names = Common.TreeCNC.getStoreyNames(mMdiParent.NcTree);
                }

                foreach (string szName in names)
                {
                    if (string.Compare(szName, oldName) == 0)
                    {
                        name = szName + " a";
                        break;
                    }
                    name = oldName;
                }
                return name;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp.Message);
                return oldName;
            }
        }

    }
}
