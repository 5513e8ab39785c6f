/*
 * Copies the components picked in the 3D view, placing each copy with a transform, and places the
 * helpers that go with them: borings along an axis and tenon-and-mortise joints. In step one the
 * user picks objects. CreateSelObjBuffer then fills mSelObjs with clones of the model cache's
 * boxes and rewrites their filter numbers, so that only one representative per component is copied
 * further on. Step two hands control to the copy buttons, which show a preview through
 * Place_SelectedComponentsIntoTheBoxcollection and finally call CopyComponents. CopyComponents
 * gathers the chosen nodes into a helper tree and inserts them cntCopys times under a new group
 * node, then rebuilds solids and records undo. mStep and mStartStep decide how right clicks in
 * OnCmdComeBack walk back through the steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BeaverDll.View3D.XModel;
using BeaverDll.View3D;

using Beaver.Common;
using Beaver.Buttons;

using BeaverDll.Common;
using BeaverDll;
using MCppLink;

using Beaver.Undo;

namespace Beaver.Commands
{
    /// <summary>
    /// Komp kopieren
    /// </summary>
    public class CmdCopyComponents : CmdMdiBaseWithCancel
    {
        #region Constructor

        /// <summary>
        /// Step the command was opened at. OnCmdComeBack counts steps relative to it, and
        /// SetStepTwo rebuilds the buffer only when this is below 2, because for a start at step 2
        /// the constructor has already built it.
        /// </summary>
        private int mStartStep = 1;
        /// <summary>
        /// Buffer of cloned, retagged view objects. CreateSelObjBuffer fills it, SetStepTwo
        /// replaces it with the result of ViewManager.ControlObjCol, and the preview,
        /// FindWallLayerID and CopyComponents read it.
        /// </summary>
        public BeaverDll.View3D.XModel.MObjCollection mSelObjs = new BeaverDll.View3D.XModel.MObjCollection();

        /// <summary>
        /// Copy mode, passed on unchanged to the HowCopyComponents button set in step two.
        /// </summary>
        private eCopyComponentsTypes mTyp = eCopyComponentsTypes.PlanePlane;

        /// <summary>
        /// startStep 2 takes the current selection at once and skips the picking step. Any other
        /// value starts at step one.
        /// </summary>
        public CmdCopyComponents(MDIParent parent, int startStep, eCopyComponentsTypes typ)
            : base(parent)
        {
            // Status texts for the function and its three steps, shown by ShowCurrendStatus.
            this.mTextFunction = parent.StrMan.genRL.Kopieren;
            this.mTextStep1 = parent.StrMan.sel.BauT_Ausw;
            this.mTextStep2 = parent.StrMan.com.Anf_Pt_Set;
            this.mTextStep3 = parent.StrMan.sel.Ziel_Sel;

            // The toolbars are reset only when the copy what-bar is not already showing, so
            // reopening the command from that bar keeps its content.
            if (!(mMdiParent.currentWhatbar is Whatbars.CopyWhatBarContent))
            {
                mMdiParent.resetToolbars();
            }

            mTyp = typ;

            // In case 2 the buffer is built here before SetStepTwo, because SetStepTwo skips the
            // build when mStartStep is 2. An empty result therefore does not send this path back
            // to step one.
            mStartStep = mStep = startStep;
            switch (mStep)
            {
                case 1:
                default:
                    this.SetStepOne();

                    break;
                case 2:
                    this.CopySelObjs();
                    this.SetStepTwo();
                    break;
            }
        }

        #region Funktionen

        /// <summary>
        /// Erstellt Buffer der selektierten Komponenten und speichertsie in selObjs
        /// </summary>
        /// <param name="MdiParent"></param>
        /// <param name="selObjs"></param>
        /// <param name="checkReflineForRoof"></param>
        /// <returns></returns>
        public static bool CreateSelObjBuffer(MDIParent MdiParent, ref MObjCollection selObjs, bool checkReflineForRoof)
        {
            // Any exception is logged and reported as false. selObjs keeps whatever was added up
            // to that point.
            try
            {
                // Cleared before the null check, so the caller's collection is empty even when
                // MdiParent is null.
                selObjs.Clear();
                if (MdiParent == null)
                    return false;

                // Becomes true at the first roof-style hit. That hit clears the buffer once more,
                // and the second pass then switches to adding every cache object not yet buffered.
                bool clearSelObjs = false;

                // Parent IDs already claimed by CheckSelectedObject_BC. Only the first child above
                // 90000 of each parent keeps the -2 mark.
                List<int> bcIDs = new List<int>();

                // First pass. It changes mFilterNumber on the cache's own objects, not on clones,
                // and the second pass and CopyComponents act on these marks: -1 means skip, -2
                // means copy the parent.
                foreach (MBaseObj obj in MdiParent.D3DModelCache.boxCollection)
                {

                    // -1 means no wall layer. Values above 10 go to the BC check, and all other
                    // values go to the wall check.
                    if (obj.mWallLayerNumber != -1)
                    {
                        if (obj.mWallLayerNumber > 10)
                        {
                            CheckSelectedObject_BC(MdiParent.NcTree, MdiParent.D3DModelCache, obj, bcIDs);
                        }
                        else
                        {
                            CheckSelectedObject_Wall(MdiParent.NcTree, MdiParent.D3DModelCache, obj);
                        }
                    }
                    else if (obj.mFilterNumber == 41020)
                    {
                        // Marked -1, so the second pass and CopyComponents both pass over it.
                        obj.mFilterNumber = -1;
                    }
                    else
                        if ((checkReflineForRoof && obj.mFilterNumber == 80121) ||
                            (obj.mFilterNumber >= 80298 && obj.mFilterNumber <= 80599 && obj.mFilterNumber != 20001)
                         )
                    {
                        //bohr bei RO-Aufbauart
                        intCollection roofTrims = ProjectData.RoofStylesCol();
                        // Walks up from the picked object to the first ancestor whose machine
                        // number is in the roof-style collection. The whole roof style, not the
                        // single part, becomes the copied unit.
                        int compoIDForRoof = TreeCNC.FindParent(MdiParent.NcTree, obj.mTreeID, roofTrims);
                        // Nothing is added when that ancestor cannot be made current, for example
                        // when FindParent finds none.
                        if (MdiParent.NcTree.NODE_SetAsCurrent(compoIDForRoof))
                        {
                            // Only the first roof-style hit clears the buffer. This drops entries
                            // added for earlier objects in this pass, so the roof style's own
                            // entries are what remain.
                            if (!clearSelObjs)
                            {
                                selObjs.Clear();
                                clearSelObjs = true;
                            }

                            // Each roof style is buffered once, even when several of its parts are
                            // in the box collection.
                            if (selObjs.FindAboutTreeID(compoIDForRoof) == null)
                            {
                                // When an 80200 node lies above the found component, the roof
                                // style is resolved again from that node. If this outer roof style
                                // is already buffered, the object is skipped; otherwise the outer
                                // ID is used for the new entry.
                                int helpID = TreeCNC.FindParent(MdiParent.NcTree, compoIDForRoof, 80200);
                                //Wenn eine nähere Aufbauart gibt als das Bohrteil ist die gefunden
                                if (helpID > 0)
                                {
                                    compoIDForRoof = TreeCNC.FindParent(MdiParent.NcTree, helpID, roofTrims);
                                    if (selObjs.FindAboutTreeID(compoIDForRoof) != null)
                                        continue;
                                }

                                MBaseObj newObj = obj.Clone();
                                // Every descendant with a tessellation is added as a display-only
                                // clone with filter -1. CopyComponents skips -1 entries, so the
                                // descendants travel inside the component copy and are not copied
                                // a second time.
                                longCollectionW col = MdiParent.NcTree.BOUGH_GetTreeIDs(compoIDForRoof);
                                if (col != null)
                                {
                                    int count = col.GetCount();
                                    // Example: a roof style with tree IDs 12, 13 and 14, where
                                    // only 13 has a tessellation, adds one -1 clone for 13.
                                    for (int i = 0; i < count; i++)
                                    {
                                        int treeID = col.GetItem(i);
                                        MBaseObj helpObj = MdiParent.D3DModelCache.FindTesselObj(treeID);
                                        if (helpObj != null)
                                        {
                                            MBaseObj newHelpObj = helpObj.Clone();
                                            newHelpObj.mBoxTyp = eBoxTypes.Tesselation;
                                            newHelpObj.mFilterNumber = -1;
                                            newHelpObj.mMaterialItem = 0;
                                            selObjs.Add(newHelpObj);
                                        }
                                    }
                                    //Alle Reflines mit diesen IDs heraussuchen und filtered löschen.
                                    for (int i = 0; i < count; i++)
                                    {
                                        int treeID = col.GetItem(i);
                                        MBaseObj helpObj = selObjs.FindAboutTreeID(treeID);
                                        if (helpObj != null)
                                            helpObj.mFilterNumber = -1;
                                    }
                                }
                                // The representative carries the component's tree ID and the
                                // machine number of the tree's current node. CopyComponents then
                                // copies the whole branch by that ID and switches on that number.
                                newObj.mBoxTyp = eBoxTypes.Tesselation;
                                newObj.mFilterNumber = MdiParent.NcTree.NODE_GetMachineNumber();
                                newObj.mMaterialItem = 0;
                                newObj.mTreeID = compoIDForRoof;
                                selObjs.Add(newObj);
                            }

                        }
                    }
                    else if (obj.mFilterNumber == 80699)
                    {
                        //Deko Leisten
                        if (MdiParent.NcTree.NODE_SetAsCurrent(obj.mTreeID))
                        {
                            // Decorative strips are copied as their direct parent.
                            // NODE_GetParentID without arguments works on the node made current
                            // just above.
                            int parentID = MdiParent.NcTree.NODE_GetParentID();
                            if (MdiParent.NcTree.NODE_SetAsCurrent(parentID))
                            {
                                // One entry per parent, built the same way as the roof-style
                                // entry: display-only clones of the tessellated descendants, then
                                // a representative retagged with the parent's ID and machine
                                // number.
                                if (selObjs.FindAboutTreeID(parentID) == null)
                                {
                                    MBaseObj newObj = obj.Clone();
                                    longCollectionW col = MdiParent.NcTree.BOUGH_GetTreeIDs(parentID);
                                    if (col != null)
                                    {
                                        int count = col.GetCount();
                                        for (int i = 0; i < count; i++)
                                        {
                                            int treeID = col.GetItem(i);
                                            MBaseObj helpObj = MdiParent.D3DModelCache.FindTesselObj(treeID);
                                            if (helpObj != null)
                                            {
                                                MBaseObj newHelpObj = helpObj.Clone();
                                                newHelpObj.mBoxTyp = eBoxTypes.Tesselation;
                                                newHelpObj.mFilterNumber = -1;
                                                newHelpObj.mMaterialItem = 0;
                                                selObjs.Add(newHelpObj);
                                            }
                                        }
                                        //Alle Reflines mit diesen IDs heraussuchen und filtered löschen.
                                        for (int i = 0; i < count; i++)
                                        {
                                            int treeID = col.GetItem(i);
                                            MBaseObj helpObj = selObjs.FindAboutTreeID(treeID);
                                            if (helpObj != null)
                                                helpObj.mFilterNumber = -1;
                                        }
                                    }
                                    newObj.mBoxTyp = eBoxTypes.Tesselation;
                                    newObj.mFilterNumber = MdiParent.NcTree.NODE_GetMachineNumber();
                                    newObj.mMaterialItem = 0;
                                    newObj.mTreeID = parentID;
                                    selObjs.Add(newObj);
                                }

                            }
                        }
                    }
                }

                //Wenn RO-Aufbauart
                if (clearSelObjs)
                {
                    // Roof-style mode: every cache object whose tree ID is not buffered yet is
                    // added with the filter number it has now. Objects marked -1 in the first pass
                    // are still buffered but ignored when copying.
                    foreach (MBaseObj obj in MdiParent.D3DModelCache.boxCollection)
                    {
                        if (selObjs.FindAboutTreeID(obj.mTreeID) == null)
                        {
                            MBaseObj newObj = obj.Clone();
                            newObj.mBoxTyp = eBoxTypes.Tesselation;
                            newObj.mMaterialItem = 0;
                            selObjs.Add(newObj);
                        }
                    }
                }
                else
                {
                    // Normal mode: the filter number decides what is added.
                    foreach (MBaseObj obj in MdiParent.D3DModelCache.boxCollection)
                    {
                        switch (obj.mFilterNumber)
                        {
                            // -2 is the mark set by CheckSelectedObject_BC for a BC object's first
                            // child. It is kept so that CopyComponents copies that object's
                            // parent.
                            case -2:
                                MBaseObj addObj = obj.Clone();
                                addObj.mBoxTyp = eBoxTypes.Tesselation;
                                addObj.mMaterialItem = 0;
                                selObjs.Add(addObj);
                                break;
                            case -1:
                                break;
                            // A group node is added with its own filter, followed by display-only
                            // clones of all tessellated descendants.
                            case 20001:
                                MBaseObj addObj2 = obj.Clone();
                                addObj2.mBoxTyp = eBoxTypes.Tesselation;
                                addObj2.mMaterialItem = 0;
                                selObjs.Add(addObj2);

                                longCollectionW treeIDs = MdiParent.NcTree.BOUGH_GetTreeIDs(obj.mTreeID);
                                if (treeIDs != null)
                                {
                                    int count = treeIDs.GetCount();
                                    for (int i = 0; i < count; i++)
                                    {
                                        int tID = treeIDs.GetItem(i);
                                        MdiParent.NcTree.NODE_SetAsCurrent(tID);
                                        MBaseObj model = MdiParent.D3DModelCache.FindTesselObj(tID);
                                        if (model != null)
                                        {
                                            MBaseObj Addobj = model.Clone();
                                            Addobj.mBoxTyp = eBoxTypes.Tesselation;
                                            Addobj.mFilterNumber = -1;
                                            Addobj.mMaterialItem = 0;
                                            selObjs.Add(Addobj);
                                        }
                                    }
                                }
                                break;
                            default:
                                if (selObjs.FindAboutTreeID(obj.mTreeID) == null)
                                {
                                    MBaseObj addObj3 = obj.Clone();
                                    addObj3.mBoxTyp = eBoxTypes.Tesselation;
                                    addObj3.mMaterialItem = 0;
                                    selObjs.Add(addObj3);
                                }
                                break;
                        }
                    }
                }

                // True only when at least one object was buffered. SetStepTwo falls back to step
                // one on false.
                if (selObjs.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        //Kopiert Komponenten/Sparren/Latten in selObjs
        private bool CopySelObjs()
        {
            // checkReflineForRoof is true here, so objects with filter 80121 also take the
            // roof-style branch.
            return CreateSelObjBuffer(mMdiParent, ref mSelObjs, true);
        }

        /// <summary>
        /// Schritt 1
        /// </summary>
        public void SetStepOne()
        {
            // Without a parent form there is no view or model cache to reset.
            if (mMdiParent == null)
                return;

            // Removes preview boxes left over from a previous step two before picking starts
            // again.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;

            ShowCurrendStatus();

            // Multiple selection of tessellated objects, with the pick restricted by the filters
            // set next.
            Mdi.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multy, eBoxTypes.Tesselation);
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Filtered;

            // Objects in the collection returned by SurfacesDormerCol() cannot be picked in this
            // step.
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(mMdiParent.mProject.SurfacesDormerCol());
        }

        // Startpunkt
        public void SetStepTwo()
        {
            if (mMdiParent == null)
                return;

            // When the command started at step one, the buffer is rebuilt from the picked objects
            // every time step two is entered. An empty buffer returns to step one.
            if (mStartStep < 2)
            {
                if (!CopySelObjs())
                {
                    this.SetStepOne();
                    return;
                }
            }
            mStep = 2;
            ShowCurrendStatus();
            // The copy button set takes over. It drives the preview and the final CopyComponents
            // call.
            mMdiParent.currentHowBtns = new Beaver.Buttons.HowCopyComponents(this, mTyp);

            // After this line the buffer holds whatever ControlObjCol returns, and later steps
            // work only on that collection.
            mSelObjs = ViewManager.ControlObjCol(mSelObjs, false, mMdiParent);

        }
        #endregion

        /// <summary>
        /// Leaves the command: picking is set back to filtered, preview and running objects are
        /// cleared, and the previous command of the child view stored by OnCmdComeBack is restored.
        /// </summary>
        private void GoBack()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Filtered;
            Mdi.view.ClearRunningObjs();
            Mdi.view.ClearBoxes();
            Mdi.view.RefreshBoxes();
            Mdi.SetOneCommandBack(mChildView);
        }

        #endregion

        #region Interface
        /// <summary>
        /// Wird aus Picture3D oder HighView aufgerufen
        /// </summary>
        /// <param name="mat"></param>
        public void Place_SelectedComponentsIntoTheBoxcollection(Matrix43 mat)
        {
            // For the preview, each buffered object transformed by mat is added to the cache's box
            // collection. An exception is logged, and any objects after the failing one are not
            // added.
            try
            {
                foreach (MBaseObj obj in mSelObjs)
                {
                    mMdiParent.D3DModelCache.boxCollection.Add(obj.TransformCoordinates(mat));
                }
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }
        #endregion

        #region Static Funktionen

        /// <summary>
        /// Setzt die Bohrung entlang der Achse und die Bohrkomponente
        /// </summary>
        /// <param name="mdi"></param>
        /// <param name="tree">Zielbaum</param>
        /// <param name="parentID"></param>
        /// <param name="axisMeter"></param>
        /// <param name="Param"></param>
        /// <param name="groupID"></param>
        public static intCollection PlaceBoringAndCompo(MDIParent mdi, NCTreeStructW tree, int parentID, EqRay axisMeter, FreeBoringsParam Param, int groupID)
        {
            // Result list. It stays empty when the axis hits nothing. It holds the replaced beam
            // IDs for groupID 0, and the component ID (or the joint ID) otherwise. An exception
            // returns the single value -1.
            intCollection mIds = new intCollection();
            try
            {
                // Scratch tree. The hit beams are copied into it, processed there and then written
                // back with BOUGH_Replace.
                NCTreeStructW buffTree = new NCTreeStructW();
                // Scales the axis by 100 into the tree's units. Example: an axis from (0,0,0) to
                // (0.5,0,0) becomes one from (0,0,0) to (50,0,0).
                EqRay axisCM = axisMeter * 100;
                XYZW org = axisCM.Org.convertW();
                XYZW newP2 = axisCM.NewP2.convertW();

                NcCollisionCollectionW nccc = new NcCollisionCollectionW();
                // Collects every node crossed by the line from org to newP2, with tolerance 0.01.
                // When detection fails, nothing is placed.
                if (!nccc.CollisionDetectionWithLine(tree, 0, org, newP2, 0.01))
                    return mIds;

                int count = nccc.GetCount();
                if (count > 0)
                {
                    // One slot per collision. A slot stays 0 when its pair is null or its node
                    // cannot be made current.
                    int[] intervalIDArray = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        NcCollisionPairW coAxis = nccc.Item(i);
                        if (coAxis != null && tree.NODE_SetAsCurrent(coAxis.lNodeID1))
                        {
                            // Each hit beam is copied under a helper client that has the matrix of
                            // the beam's client parent, so the copy keeps its position in space.
                            tree.NODE_ClientParentAsCurrent();
                            int clID = buffTree.NODE_CreateLogicalClient(0, "HelpNode", tree.NODE_GetCurrentMatrix());
                            intervalIDArray[i] = buffTree.BOUGH_InsertNode(clID, true, tree, coAxis.lNodeID1, true);
                        }
                    }

                    Beaver.Common.FreeBoringIntersection f1Inter = null;
                    Beaver.Common.FreeBoringIntersection f2Inter = null;
                    
                    Beaver.Common.TreeCNCFreeBorings helptreeCNC = new Beaver.Common.TreeCNCFreeBorings(mdi, buffTree);
                    // Drills along the axis in the scratch tree. f1Inter and f2Inter receive the
                    // intersection data that PlaceBoringComponent uses below.
                    intCollection byticksIDs = helptreeCNC.PlaceBoringAlongAxis(intervalIDArray, Param, axisCM, ref f1Inter, ref f2Inter);
                    if (byticksIDs.Count > 0)
                    {
                        // All drill IDs are collected in one joint of type 50008, named from the
                        // string key.
                        int jointID = buffTree.JOINT_Create(mdi.StrMan.FindStringByKey("Bohr-Frei"), 50008);
                        foreach (BeaverDll.Common.intObj id in byticksIDs)
                        {
                            buffTree.JOINT_Add(id.mVal);
                        }

                        for (int i = 0; i < count; i++)
                        {
                            if (intervalIDArray[i] >= 0)
                            {
                                int childID = intervalIDArray[i];
                                // Writes each drilled beam back into the target tree under the
                                // same ID. With groupID 0 only the IDs are returned; otherwise the
                                // solid is recomputed and its first solid is redrawn at once.
                                if (tree.BOUGH_Replace(childID, buffTree, childID))
                                {
                                    if (groupID == 0)
                                        mIds.Add(childID);
                                    if (groupID != 0)
                                        if (tree.SOLID_Compute(childID))
                                        {
                                            tree.SOLID_CollectionCreate(childID);
                                            mdi.view.DeleteTesselObj(childID);
                                            mdi.view.AddTesselObj(MBaseObj.CreateFromSolid(tree, 0));
                                        }
                                }
                            }
                        }

                        //Daten auf den Aufmassaxen aktuallisieren
                        if (mdi != null)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                if (intervalIDArray[i] >= 0)
                                {
                                    // RoofNumbersAutoCut runs for every node whose slot is not
                                    // negative, taken from the same collision indices.
                                    mdi.project.RoofNumbersAutoCut(nccc.Item(i).lNodeID1);
                                }
                            }
                        }

                        // The boring component is placed in the target tree, not in the scratch
                        // tree.
                        Beaver.Common.TreeCNCFreeBorings treeCNCFreeBoring = new Beaver.Common.TreeCNCFreeBorings(mdi, tree);
                        int iFlag = -1;
                        // A negative groupID puts the component under the first hit beam instead
                        // of parentID.
                        if (groupID < 0)
                            parentID = intervalIDArray[0];
                        int componentID = treeCNCFreeBoring.PlaceBoringComponent(axisCM, Param, parentID, f1Inter, f2Inter, jointID, ref iFlag);
                        // Example: with groupID 0 and componentID -1 the joint ID is returned.
                        // With groupID 0 and componentID 7 nothing is added and the replaced beam
                        // IDs are returned.
                        if (groupID != 0 && componentID != -1)
                        {
                            mIds.Add(componentID);
                            if (tree.SOLID_Compute(componentID))
                            {
                                // count is reused here for the number of solids, and every solid
                                // of the component is shown.
                                count = tree.SOLID_CollectionCreate(componentID);
                                for (int index = 0; index != count; ++index)
                                {
                                    mdi.view.AddTesselObj(MBaseObj.CreateFromSolid(tree, index));
                                }
                            }
                        }
                        else if (componentID < 0)
                        {
                            mIds.Add(jointID);
                            return mIds;
                        }
                    }
                }

                return mIds;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return new intCollection(new int[] { -1 });
            }
        }

        /// <summary>
        /// Copies all beams hit by any of the axes into tree, places a BORINGTEMPLATE node with
        /// machine number 70014, then drills and places one boring component per axis. It returns
        /// the template ID, or -1 when nothing is hit, the beam has no client parent, or an
        /// exception occurs.
        /// </summary>
        public static int PlaceBoringGroup(MDIParent mdi, NCTreeStructW prjTree, NCTreeStructW tree,
            EqRayCollection axisColCM, int beamID, 
            Beaver.Common.FreeBoringsParam param, ref int jointID, ref int[] mIds)
        {
            try
            {
                int helpID = -1;
                int mID = -1;
                // Reset first, so the caller sees -1 when no drill is placed. After several axes
                // it holds the joint of the last axis that produced drills.
                jointID = -1;

                Beaver.Common.FreeBoringIntersection Inter1 = null;
                Beaver.Common.FreeBoringIntersection Inter2 = null;

                NcCollisionCollectionW nccc = new NcCollisionCollectionW();
                // All axes feed one collision collection, with a far finer tolerance (0.00001)
                // than the 0.01 used in PlaceBoringAndCompo.
                foreach (EqRay ray in axisColCM)
                {
                    if (ray != null)
                        nccc.CollisionDetectionWithLine(prjTree, 0, ray.Org.convertW(), ray.NewP2.convertW(), 0.00001);
                }
                if (nccc.GetCount() == 0)
                    return -1;

                // The template is built under a client that copies the matrix of beamID's client
                // parent. Without that parent the group cannot be placed.
                prjTree.NODE_SetCurrent(beamID);
                if (prjTree.NODE_ClientParentAsCurrent() < 0)
                    return -1;

                tree.NODE_SetCurrent(tree.NODE_CreateLogicalClient(0, "", prjTree.NODE_GetCurrentMatrix()));

                helpID = tree.NODE_CreateLogicalClient("BORINGTEMPLATE");
                tree.NODE_SetMachineNumber(helpID, 70014);

                // The IDs of the hit nodes are taken from the pairs and passed through
                // ids.Revise() before being copied into mIds, the array returned to the caller.
                longArrayW ids = new longArrayW();
                int count = nccc.GetCount();
                for (int i = 0; i != count; ++i)
                {
                    ids.Add(nccc.Item(i).lNodeID1);
                }
                ids.Revise();
                mIds = new int[ids.Count];
                for (int i = 0; i != ids.Count; ++i)
                {
                    mIds[i] = ids.ItemVal(i);
                }

                for (int i = 0; i != mIds.Length; ++i)
                {

                    // Copying stops at the first ID of 0.
                    if (mIds[i] == 0)
                        break;
                    prjTree.NODE_SetCurrent(mIds[i]);
                    prjTree.NODE_ClientParentAsCurrent();
                    // Each hit node is copied under its own client with its parent's matrix, so
                    // the drilled copies line up with the project tree.
                    tree.BOUGH_InsertNode(tree.NODE_CreateLogicalClient(0, "", prjTree.NODE_GetCurrentMatrix()), true, prjTree, mIds[i]);
                }

                Beaver.Common.TreeCNCFreeBorings helptreeCNC = new Beaver.Common.TreeCNCFreeBorings(mdi, tree);
                foreach (EqRay axis in axisColCM)
                {
                    // Every axis works on the same beam IDs. Inter1 and Inter2 are passed by ref
                    // and are overwritten by each axis.
                    var byticksIDs = helptreeCNC.PlaceBoringAlongAxis(mIds, param, axis, ref Inter1, ref Inter2);
                    if (byticksIDs != null)
                    {
                        if (byticksIDs.Count > 0)
                        {
                            // A new joint of type 50013 per axis groups that axis's drills with
                            // its boring component below the template.
                            jointID = tree.JOINT_Create("Bohrungsbild", 50013);
                            foreach (BeaverDll.Common.intObj id in byticksIDs)
                            {
                                tree.JOINT_Add(id.mVal);
                            }
                            helptreeCNC.PlaceBoringComponent(axis, param, helpID, Inter1, Inter2, jointID, ref mID);
                        }
                    }
                }
                return helpID;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return -1;
            }
        }

        public static intCollection PlaceBoring( MDIParent mdi,  NCTreeStructW tree, NCTreeStructW treeBorings, int parentID, int boringID, Matrix43 mat, int groupID)
        {
            try
            {
                // The boring's parameters are read from its "DrillParam" attribute through the
                // plug-in manager. When that yields null, nothing is placed and null is returned.
                Beaver.Common.FreeBoringsParam param = (Beaver.Common.FreeBoringsParam)mdi.PlugInMan.GetObjectFromDataString(treeBorings.NODE_AttribGet("DrillParam", boringID));
                if (param == null)
                    return null;

                BeaverDll.Common.FormularCut fc;
                // The axis comes from the first 70013 node below the boring when there is one,
                // otherwise from the boring node itself, on page 0.
                longArrayW ids = treeBorings.BOUGH_GetTreeIDArray(boringID, 70013, 0);
                if (ids.Count != 0)
                {
                    fc = new BeaverDll.Common.FormularCut(treeBorings, ids.ItemVal(0), BeaverDll.Common.FormularCut.Page(0));
                }
                else
                    fc = new BeaverDll.Common.FormularCut(treeBorings, boringID, BeaverDll.Common.FormularCut.Page(0));

                // Scales the axis by 0.01 so that mat is applied at that scale.
                // PlaceBoringAndCompo multiplies by 100 again.
                EqRay axisMeter = fc.GetAxis() * 0.01;
                // Without a matrix, the parameter object's symbol type is changed to only_line
                // before placing.
                if (mat != null)
                    axisMeter *= mat;
                else
                    param.eSymTyp = eBoringSymbolTyp.only_line;
                return PlaceBoringAndCompo(mdi, tree, parentID, axisMeter, param, groupID);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }

        }

        /// <summary>
        /// For each collision among the source nodes, finds the tenon settings stored in treeBuf
        /// for the end that touches, trims peg and hole, and for a straight peg cuts a mortise into
        /// the hit component. Each hit component is saved to undoObj once and recorded in tarIDs.
        /// </summary>
        public static void PlaceTenonMortise(NCTreeStructW tree, NCTreeStructW treeBuf, longArrayW srcIDs, longArrayW tarIDs, UndoNcTreeObj undoObj)
        {
            try
            {
                NcCollisionCollectionW ncc = new NcCollisionCollectionW();
                // Tolerance 0.1. When detection fails, nothing happens.
                if (ncc.CollisionDetection(tree, srcIDs, 0.1))
                {
                    NcCollisionPairW pair;
                    longArrayW helpIds;
                    Dictionary<string, double> param = new Dictionary<string, double>();
                    for (int i = 0; i != ncc.GetCount(); ++i)
                    {
                        pair = ncc.Item(i);
                        helpIds = treeBuf.BOUGH_GetTreeIDArray(pair.lNodeID1, 500, 501);
                        // Cleared for each pair, so parameter names from the previous pair cannot
                        // collide in the dictionary.
                        param.Clear();

                        // rl is 1 minus the result of NODE_ComponentIsPointOnBegin. Example: a
                        // result of 1 gives rl 0, and only a settings node whose "RL" parameter is
                        // 0 then matches.
                        int rl = 1 - tree.NODE_ComponentIsPointOnBegin(pair.lNodeID1, new EqRayW(pair.dInterPointX, pair.dInterPointY, pair.dInterPointZ, 0, 0, 0));

                        for (int j = 0; j != helpIds.Count; ++j)
                        {
                            treeBuf.NODE_SetCurrent(helpIds.ItemVal(j));
                            if (treeBuf.NODE_ParameterGet(-1, "RL") == rl)
                            {
                                // Parameters from index 2 to the last are copied by name. A name
                                // that occurs twice makes Dictionary.Add throw, and the outer
                                // catch ends the method.
                                int count = treeBuf.NODE_ParameterCnt();
                                for (int k = 2; k != count; ++k)
                                {
                                    ParameterW helpParam = treeBuf.NODE_ParameterGet(k);
                                    param.Add(helpParam.cName, helpParam.dVal);
                                }
                                // The "Ext" attribute is split on ";". An empty first field ends
                                // the whole method, not just this pair. Fields 1 to 5 are parsed
                                // as e, e1, e2, e3 and f, so at least six fields are needed; fewer
                                // throw into the catch.
                                string[] ext = treeBuf.NODE_AttribGet("Ext", -1).Split(new string[] { ";" }, StringSplitOptions.None);
                                if (ext[0].Length == 0)
                                    return;
                                param.Add("e", System.Double.Parse(ext[1]));
                                param.Add("e1", System.Double.Parse(ext[2]));
                                param.Add("e2", System.Double.Parse(ext[3]));
                                param.Add("e3", System.Double.Parse(ext[4]));
                                param.Add("f", System.Double.Parse(ext[5]));
                                // Only the first settings node with a matching RL is used.
                                break;
                            }
                        }

                        // Pairs without matching settings are skipped.
                        if (param.Count != 0)
                        {
                            // Makes the settings node's joint current, so the mortise unit added
                            // by JOINT_Add joins it.
                            tree.JOINT_SetAsCurrent(treeBuf.NODE_GetJointID());
                            tree.NODE_SetAsCurrent(pair.lNodeID2);
                            // The intersection point in the hit component's local coordinates,
                            // from which the touched face is found.
                            XYZW p1 = tree.NODE_GetCurrentMatrixInv().MultPoint(pair.dInterPointX, pair.dInterPointY, pair.dInterPointZ);
                            XYZW mov = tree.SOLID_MovementGet(-1);
                            // Half of parameters 1 and 2 of the hit component, compared below with
                            // the point's Y and Z offsets.
                            double dw = tree.NODE_ParameterGet(-1, 1) * 0.5;
                            double dh = tree.NODE_ParameterGet(-1, 2) * 0.5;
                            // The offset from the solid's movement picks the face normal. Example:
                            // with dw 3 and a Y offset of 3.005, the first test holds and the
                            // normal is local +Y. A point that matches none of the first three
                            // tests gets -Z.
                            VecXYZW vec = new VecXYZW(0, p1.GetY() - mov.GetY(), p1.GetZ() - mov.GetZ());
                            if (Math.Abs(vec.Y - dw) < 0.01)
                                vec = tree.NODE_GetCurrentMatrix().MultVec(0, 1, 0);
                            else if (Math.Abs(vec.Y + dw) < 0.01)
                                vec = tree.NODE_GetCurrentMatrix().MultVec(0, -1, 0);
                            else if (Math.Abs(vec.Z - dh) < 0.01)
                                vec = tree.NODE_GetCurrentMatrix().MultVec(0, 0, 1);
                            else
                                vec = tree.NODE_GetCurrentMatrix().MultVec(0, 0, -1);

                            PegAndHoleParamW paraInter = new PegAndHoleParamW();
                            PegAndHoleParamW pegPara = new PegAndHoleParamW();
                            // Keys Abs, L, B and T must have come from the parameter copy, and f
                            // from Ext. A missing key throws into the catch.
                            if (tree.NODE_TrimPegAndHole(
                                pair.lNodeID1,
                                new EqRayW(pair.dInterPointX, pair.dInterPointY, pair.dInterPointZ, 0, 0, 0),
                                treeBuf.NODE_CNC_GetReferencePage(), 0,
                                param["Abs"], param["L"], param["B"], param["T"], treeBuf.NODE_CNC_GetPosToParent().GetY(), param["f"],
                                pair.lNodeID2,
                                new EqPlaneW(pair.dInterPointX, pair.dInterPointY, pair.dInterPointZ, vec.X, vec.Y, vec.Z),
                                paraInter, pegPara))
                            {
                                // A mortise is cut only when pegPara.lTyp is 0 and
                                // paraInter.dAngleX is 0.
                                if (pegPara.lTyp == 0 && paraInter.dAngleX == 0)
                                {
                                    // The hit component is copied into the undo object before its
                                    // first change, and only once, because tarIDs remembers it.
                                    if (!tarIDs.Contains(pair.lNodeID2))
                                    {
                                        NCTreeStructW helpTree = new NCTreeStructW(false);
                                        helpTree.BOUGH_InsertNode(0, true, tree, pair.lNodeID2);
                                        undoObj.AddPartialTree(helpTree, pair.lNodeID2, pair.lNodeID2);
                                        tarIDs.Add(pair.lNodeID2);
                                    }
                                    tree.CNC_SelectMachineUnit("CNC_Zapfenloch_laengs");
                                    // The mortise is enlarged by the Ext values. Example: L 8, e1
                                    // 1, e2 1 gives 10; B 4, e 0.5 gives 5; T 6, e3 2 gives 8.
                                    tree.CNC_UnitSetParameter("L", param["L"] + param["e1"] + param["e2"]);
                                    tree.CNC_UnitSetParameter("B", param["B"] + param["e"] * 2);
                                    tree.CNC_UnitSetParameter("T", param["T"] + param["e3"]);
                                    tree.CNC_UnitSetParameter("Eck", param["Eck"]);
                                    tree.CNC_UnitSetParameter("RL", pegPara.lLeft);
                                    tree.CNC_SetReferencePage(pegPara.lPage);
                                    // The x position is moved by e1 to one side or the other,
                                    // depending on which side pegPara.lLeft reports.
                                    if (pegPara.lLeft != 0)
                                        tree.JOINT_Add(tree.CNC_PlaceMachineUnit(new XYZW(pegPara.dX - param["e1"], pegPara.dY, 0)));
                                    else
                                        tree.JOINT_Add(tree.CNC_PlaceMachineUnit(new XYZW(pegPara.dX + param["e1"], pegPara.dY, 0)));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        /// <summary>
        /// For each buffered object in turn, walks up client parents until a node numbered 40000 to
        /// 40009 is found, or, for a 41010 object, also 80002. The first match is returned. The
        /// walk ends when the parent ID drops to 1 or below, and without any match the current
        /// build section ID is returned.
        /// </summary>
        private int FindWallLayerID()
        {
            int bsecID = mMdiParent.project.CurrentBuildSectionID;
            foreach (MBaseObj obj in mSelObjs)
            {
                mMdiParent.NcTree.NODE_SetAsCurrent(obj.mTreeID);
                int mFilter = mMdiParent.NcTree.NODE_GetMachineNumber();
                int tID = -1;

                do
                {
                    tID = mMdiParent.NcTree.NODE_ClientParentAsCurrent();
                    int fID = mMdiParent.NcTree.NODE_GetMachineNumber();
                    if (fID >= 40000 && fID <= 40009)
                        return tID;
                    else if (mFilter == 41010)
                    {
                        if (fID == 80002)
                            return tID;
                    }
                }
                while (tID > 1);
            }
            return bsecID;
        }

        /// <summary>
        /// kopiert die selektierten Komponenten
        /// </summary>
        /// <param name="cntCopys"></param>
        /// <param name="relMat"></param>
        /// <param name="targetPlaneComponentID"></param>
        public void CopyComponents(int cntCopys, Matrix43 relMat, int targetPlaneComponentID)
        {

            // Any exception is logged. Nodes already inserted stay in the tree, and no undo entry
            // is recorded for them.
            try
            {
                NCTreeStructW NcTree = mMdiParent.NcTree;
                // Holds one copy of every selected component under helper clients. Each pass of
                // the copy loop inserts it again with the next transform.
                NCTreeStructW helpTree = new NCTreeStructW(false);

                // Copies go under the current build section, which must exist.
                if (!NcTree.NODE_SetAsCurrent(mMdiParent.project.CurrentBuildSectionID))
                    return;

                int bID = mMdiParent.project.CurrentBuildSectionID;
                int wallCount = 0;
                // boringID gathers drill components to be placed again with PlaceBoring. wallIDs
                // gathers copies placed under rafter parents. sparrenIDs gathers those parents in
                // selection order and is read by the counter j1.
                List<int> boringID = new List<int>();
                List<int> wallIDs = new List<int>();
                List<int> sparrenIDs = new List<int>();
                longArrayW intervalIDs = new longArrayW();
                // First used so that each drill component found through a joint is copied only
                // once. It is cleared before the copy loop and then collects the nodes changed by
                // PlaceTenonMortise.
                longArrayW tarIDs = new longArrayW();


                foreach (MBaseObj obj in mSelObjs)
                {
                    int objFilter = obj.mFilterNumber;
                    switch (objFilter)
                    {
                        // -2 is the mark set by CheckSelectedObject_BC: the object's parent is
                        // copied, with that parent's own matrix.
                        case -2:
                            //Räume
                            int helpID = mMdiParent.NcTree.NODE_GetParentID(obj.mTreeID, 1);
                            int helpID1 = helpTree.NODE_CreateLogicalClient(0, "", mMdiParent.NcTree.NODE_GetMatrix(helpID));
                            helpTree.BOUGH_InsertNode(helpID1, true, mMdiParent.NcTree, helpID);
                            break;
                        case -1:
                            break;
                        // Drill components are not copied into helpTree. They are drilled again
                        // further on.
                        case 60003:
                            boringID.Add(obj.mTreeID);
                            break;
                        case 41010:
                            // A missing node skips just this object, because continue goes to the
                            // next buffered object.
                            if (!NcTree.NODE_SetAsCurrent(obj.mTreeID)) continue;
                            NcTree.NODE_ClientParentAsCurrent();
                            int clID1 = helpTree.NODE_CreateLogicalClient(0, "HelpNode", NcTree.NODE_GetCurrentMatrix());
                            helpID = helpTree.BOUGH_InsertNode(clID1, true, NcTree, obj.mTreeID, true);
                            if (helpTree.NODE_SetAsCurrent(helpID))
                                helpTree.NODE_SetMachineNumber(41010);

                            NcTree.BOUGH_GetTreeIDArray(bID, 41010, 41010);
                            // wallCount is the last wall number in the build section. The wall
                            // copies are numbered after it.
                            wallCount = TreeCNC.GetLastWallNumber(NcTree, bID);

                            break;
                        case 20001:
                            NcTree.NODE_SetAsCurrent(obj.mTreeID);
                            NcTree.NODE_ClientParentAsCurrent();
                            int clID = helpTree.NODE_CreateLogicalClient(0, "HelpNode", NcTree.NODE_GetCurrentMatrix());
                            helpTree.BOUGH_InsertNode(clID, true, NcTree, obj.mTreeID, true);
                            longCollectionW col = NcTree.BOUGH_GetTreeIDs(obj.mTreeID);
                            // A group without descendants skips the drill search for this object
                            // only.
                            if (col == null)
                                continue;
                            int cnt = col.GetCount();
                            for (int i = 0; i < cnt; i++)
                            {
                                int hID = col.GetItem(i);
                                NcTree.NODE_SetAsCurrent(hID);
                                if (NcTree.NODE_GetMachineNumber() == 60003)
                                {
                                    // Drills below the group are placed again later, but only
                                    // those without a 70014 template above them and with a
                                    // tessellation in the cache.
                                    if (TreeCNC.FindParent(NcTree, hID, 70014) <= 0)
                                    {
                                        MBaseObj objHelp = mMdiParent.D3DModelCache.FindTesselObj(hID);
                                        if (objHelp != null)
                                            boringID.Add(objHelp.mTreeID);
                                    }
                                }
                            }
                            break;
                        default:
                            // A missing node ends the whole copy here, before the group and the
                            // undo objects exist.
                            if (!NcTree.NODE_SetAsCurrent(obj.mTreeID)) return;
                            NcTree.NODE_ClientParentAsCurrent();

                            int clID2 = helpTree.NODE_CreateLogicalClient(0, "HelpNode", NcTree.NODE_GetCurrentMatrix());
                            int helpID2 = helpTree.BOUGH_InsertNode(clID2, true, NcTree, obj.mTreeID, true);
                            // For each 400 to 402 node in the copy, the drill component (60003) of
                            // its joint is copied once into the same helper client, with its
                            // coordinates translated by its matrix.
                            intervalIDs = helpTree.BOUGH_GetTreeIDArray(helpID2, 400, 402);
                            for (int i = 0; i != intervalIDs.Count; ++i)
                            {
                                if (NcTree.JOINT_SetAsCurrent(helpTree.NODE_GetJointID(intervalIDs.ItemVal(i))))
                                {
                                    int boringCompoID = NcTree.JOINT_GetNodeIdBy(60003, -1);
                                    if (boringCompoID != -1 && !tarIDs.Contains(boringCompoID))
                                    {
                                        helpTree.BOUGH_InsertNode(clID2, true, NcTree, boringCompoID);
                                        helpTree.BOUGH_TranslationCoordinatesForNemetschek(boringCompoID, NcTree.NODE_GetMatrix(boringCompoID));
                                        tarIDs.Add(boringCompoID);
                                    }
                                }
                            }

                            // Filters 10121 to 10149 record NcTree's current node ID. The copy
                            // loop places the object's copies under that node instead of the
                            // group.
                            if (obj.mFilterNumber > 10120 && obj.mFilterNumber < 10150)
                                sparrenIDs.Add(NcTree.NODE_GetCurrentID());
                            else if (obj.mFilterNumber == 80102 && helpTree.NODE_SetAsCurrent(helpID2))
                            {
                                // A copied 80102 node is renumbered 80101 and renamed before
                                // insertion.
                                helpTree.NODE_SetMachineNumber(80101);
                                helpTree.NODE_SetName("RoofSytle");
                            }
                            break;
                    }
                }

                // Pass i uses relMat raised to the power i+1. Example: cntCopys 3 uses relMat,
                // relMat² and relMat³ in turn.
                Matrix43 mat = Matrix43.Clone(relMat);


                //kopierbaum anlegen
                int groupID = NcTree.NODE_CreateLogicalClient(bID, "Gruppe", new Matrix43W());
                if (!NcTree.NODE_SetAsCurrent(groupID))
                    return;
                //groupfilter auf aufmass Group
                NcTree.NODE_SetMachineNumber(20001);
                //Undo-Buffer holen
                UndoNcTreeObj undoObj = new UndoNcTreeObj(NcTree, eUndoTyp.Place);
                undoObj.text = mMdiParent.StrMan.FindStringByKey("BauT-Kopi");

                UndoNcTreeObj undoObj2 = null;
                UndoBaseObj undoObj3 = null;
                tarIDs.ClearArrayList();

                // Before each pass, helpTree's IDs are moved with jointID and NcTree.GetLastID().
                // jointID then keeps that last ID for the next pass.
                int jointID = 2;

                for (int i = 0; i < cntCopys; i++)
                {
                    helpTree.MoveIDs(jointID, NcTree.GetLastID());
                    // mat converted with factor 100, the same scale step as in
                    // PlaceBoringAndCompo.
                    Matrix43W mo = Matrix43.ConvertToMatrix43W(mat, 100);
                    jointID = NcTree.GetLastID();
                    //jedesmal alle selektierten Objekte kopieren
                    intervalIDs.ClearArrayList();
                    if (helpTree.NODE_SetAsCurrent(0))
                    {
                        int cnt = helpTree.NODE_ClientGetCnt();
                        int j1 = 0;
                        for (int j = 0; j < cnt; j++)
                        {
                            int hID = helpTree.NODE_ClientGetID(j);
                            helpTree.NODE_SetAsCurrent(hID);
                            // Each helper client's first child is the copied component. Its
                            // "CNC_Pos" attribute is removed before insertion.
                            helpTree.NODE_SetAsCurrent(helpTree.NODE_ClientGetID(0));
                            helpTree.NODE_AttribDelete("CNC_Pos");
                            int fID = helpTree.NODE_GetMachineNumber();

                            // Rafter copies go under the recorded parent, in selection order. The
                            // newest child becomes a wall copy. When that parent has no children,
                            // the object falls through to the group insert and j1 stays the same.
                            if (fID > 10120 && fID < 10150)//nur obilge möglich
                            {
                                NcTree.BOUGH_InsertClients(sparrenIDs[j1], helpTree, hID, true, mo);
                                NcTree.SOLID_Compute(helpTree.NODE_GetCurrentID());
                                NcTree.NODE_SetAsCurrent(sparrenIDs[j1]);
                                int endCount = NcTree.NODE_ClientGetCnt() - 1;
                                if (endCount >= 0)
                                {
                                    wallIDs.Add(NcTree.NODE_ClientGetID(endCount));
                                    j1++;
                                    helpTree.NODE_SetAsCurrent(0);
                                    continue;
                                }
                            }
                            else if (fID < 10151)
                            {
                                if (helpTree.BOUGH_GetTreeIDArray(helpTree.NODE_GetCurrentID(), 500, 501).Count != 0)
                                    intervalIDs.Add(helpTree.NODE_GetCurrentID());
                            }

                            NcTree.BOUGH_InsertClients(groupID, helpTree, hID, true, mo);//hier Bohrung und Bohrbild eingefügt
                            helpTree.NODE_SetAsCurrent(0);
                        }
                    }

                    // Advanced after insertion, so the next pass uses the next power of relMat.
                    mat *= relMat;
                    //Wenn ein Sparren vorhanden ist
                    if (intervalIDs.Count != 0)
                    {
                        // Created once and shared by later passes.
                        if (undoObj3 == null)
                            undoObj3 = new UndoBaseObj();
                        if (undoObj2 == null)
                            undoObj2 = new UndoNcTreeObj(NcTree, eUndoTyp.Replace);
                        // The undo pair is created on the first pass that has tenon candidates and
                        // is shared by later passes, then merged at the end.
                        PlaceTenonMortise(NcTree, helpTree, intervalIDs, tarIDs, undoObj2);
                    }
                }

                // Every component changed by a mortise is recomputed and redrawn with its first
                // solid.
                if (tarIDs.Count != 0)
                {
                    tarIDs.Revise();
                    for (int i = 0; i != tarIDs.Count; ++i)
                    {
                        jointID = tarIDs.ItemVal(i);
                        NcTree.SOLID_Compute(jointID);
                        NcTree.SOLID_CollectionCreate(jointID);
                        mMdiParent.view.DeleteTesselObj(jointID);
                        mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(NcTree, 0));
                    }
                }

                // goupID keeps the new group's ID for the undo part. Appending the group to
                // sparrenIDs makes the renumbering loop visit it after the rafter parents.
                int goupID = groupID;
                sparrenIDs.Add(groupID);

                for (int index = 0; index < sparrenIDs.Count; ++index)
                {
                    groupID = sparrenIDs[index];
                    if (NcTree.NODE_SetCurrent(groupID))
                    {

                        int childCount = NcTree.NODE_ClientGetCnt();

                        // The number is taken from the child's index. Example: wallCount 4 with
                        // 41010 children at positions 0 and 2 gives 5 and 7, and each container
                        // starts counting again.
                        for (int cnt = 0; cnt < childCount; ++cnt)
                        {
                            // The container is made current again each time, because selecting a
                            // child changes the current node.
                            if (NcTree.NODE_SetCurrent(groupID))
                            {
                                int wallPointerID = NcTree.NODE_ClientGetID(cnt);
                                if (NcTree.NODE_SetCurrent(wallPointerID))
                                {

                                    if (NcTree.NODE_GetMachineNumber() == 41010)
                                    {
                                        TreeCNC.SetNewWallNameAndNumber(NcTree, wallPointerID, wallCount + cnt + 1);

                                    }
                                }
                            }
                        }
                    }
                }
                // Only when every buffered object was recorded as a drill, the drills are placed
                // again for each copy with the growing matrix. groupID here is the last entry of
                // sparrenIDs, which is the new group.
                if (boringID.Count > 0 && boringID.Count == mSelObjs.Count)
                {
                    mat = Matrix43.Clone(relMat);
                    for (int i = 0; i < cntCopys; i++)
                    {
                        foreach (int id in boringID)
                        {
                            PlaceBoring(mMdiParent, mMdiParent.NcTree, mMdiParent.NcTree, groupID, id, mat, groupID);
                        }
                        mat *= relMat;
                    }
                }
                else
                {
                    // Otherwise the group's solids are built and shown, then 3D text for its 70102
                    // nodes and solids for the wall copies.
                    NcTree.SOLID_Compute(groupID);
                    int solidIDs = Mdi.NcTree.SOLID_CollectionCreate(groupID);
                    for (int i = 0; i != solidIDs; ++i)
                    {
                        Mdi.view.AddTesselObj(MBaseObj.CreateFromSolid(NcTree, i));
                    }

                    longArrayW helpPrjIDs = Mdi.NcTree.BOUGH_GetTreeIDArray(groupID, 70102, 70102);
                    //Achsenkoordinaten setzen
                    if (helpPrjIDs != null)
                    {
                        for (int i = 0; i < helpPrjIDs.Count; i++)
                        {
                            Mdi.view.Add3DTextTesselObj(helpPrjIDs.ItemVal(i));
                        }
                    }

                    for (int j = 0; j != wallIDs.Count; ++j)
                    {
                        solidIDs = Mdi.NcTree.SOLID_CollectionCreate(wallIDs[j]);
                        for (int i = 0; i != solidIDs; ++i)
                        {
                            Mdi.view.AddTesselObj(MBaseObj.CreateFromSolid(NcTree, i));
                        }
                    }
                }

                // undo
                NcTree.NODE_SetAsCurrent(goupID);
                // An empty group is deleted. Otherwise a snapshot of it is added to the placement
                // undo.
                if (NcTree.NODE_ClientGetCnt() == 0)
                {
                    NcTree.BOUGH_Delete(goupID);
                }
                else
                {
                    groupID = goupID;
                    NCTreeStructW help = new NCTreeStructW(false);
                    int helpID = help.BOUGH_InsertNode(0, true, NcTree, groupID);
                    undoObj.AddPartialTree(help, helpID, groupID);
                }
                // Each wall copy under a rafter parent is saved to the placement undo as well.
                for (int i = 0; i < wallIDs.Count; ++i)
                {
                    groupID = wallIDs[i];
                    NCTreeStructW help1 = new NCTreeStructW(false);
                    int helpID1 = help1.BOUGH_InsertNode(0, true, NcTree, groupID);
                    undoObj.AddPartialTree(help1, helpID1, groupID);
                }

                // When mortises were cut, the replace undo and the placement undo are joined in
                // one entry; otherwise only the placement undo is added.
                if (undoObj3 != null)
                {
                    if (!undoObj2.disposed)
                    {
                        undoObj3.AddPartial(undoObj2);
                    }

                    if (!undoObj.disposed)
                    {
                        undoObj3.AddPartial(undoObj);
                    }
                    if (!undoObj3.disposed)
                    {
                        mMdiParent.AddUndo(undoObj3);
                    }
                }
                else if (!undoObj.disposed)
                {
                    mMdiParent.AddUndo(undoObj);
                }

            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        /// <summary>
        /// Sets the filter to -1 for an object whose direct parent is also in the box collection,
        /// so only the parent is copied. For 40000 to 40009 objects the parent is taken one level
        /// higher past an 80215 or 80216 node, and the grandparent is checked too.
        /// </summary>
        private static void CheckSelectedObject_Wall(NCTreeStructW tree, BeaverDll.View3D.D3DSolidModel model, MBaseObj obj)
        {
            if (obj.mFilterNumber < 40000 || obj.mFilterNumber > 40009)
            {

                int parentID = tree.NODE_GetParentID(obj.mTreeID, 1);
                foreach (MBaseObj refModel in model.boxCollection)
                {
                    if (refModel.mTreeID == parentID)
                    {
                        //auf -1 setzen, damit nicht antippbar
                        obj.mFilterNumber = -1;
                        return;
                    }
                }
            }
            else
            {
                int parentID = tree.NODE_GetParentID(obj.mTreeID, 1);
                int parentFilter = tree.NODE_GetMachineNumber(parentID);

                // Example: a 40003 object under an 80215 node is compared with that node's parent,
                // and then with the parent one level above.
                if (parentFilter == 80215 || parentFilter == 80216)
                    parentID = tree.NODE_GetParentID(parentID, 1);

                foreach (MBaseObj refModel in model.boxCollection)
                {
                    if (refModel.mTreeID == parentID)
                    {
                        obj.mFilterNumber = -1;
                        return;
                    }
                }

                parentID = tree.NODE_GetParentID(parentID, 1);
                foreach (MBaseObj refModel in model.boxCollection)
                {
                    if (refModel.mTreeID == parentID)
                    {
                        obj.mFilterNumber = -1;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// For objects above 90000, the first one under each parent is marked -2 and later ones -1.
        /// Other objects are marked -1 when their grandparent is in the box collection.
        /// </summary>
        private static void CheckSelectedObject_BC(NCTreeStructW tree, BeaverDll.View3D.D3DSolidModel model, MBaseObj obj, List<int> bcIDs)
        {
            int parentID;

            if (obj.mFilterNumber > 90000)
            {
                parentID = tree.NODE_GetParentID(obj.mTreeID, 1);
                if (bcIDs.Contains(parentID))
                {
                    obj.mFilterNumber = -1;
                    return;
                }
                else
                {
                    bcIDs.Add(parentID);
                    obj.mFilterNumber = -2;
                }
            }
            else
            {
                parentID = tree.NODE_GetParentID(obj.mTreeID, 2);

                //checken ob ID im boxCollection vorkommt
                foreach (MBaseObj refModel in model.boxCollection)
                {
                    if (refModel.mTreeID == parentID)
                    {
                        obj.mFilterNumber = -1;
                        return;
                    }
                }
            }
        }


        #endregion

        #region Event-Handler
        public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                // F3 opens the pick filter dialog, and its result replaces the current pick
                // filter.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = GetPickFilterFromDlg(mMdiParent.D3DModelCache.mParameter.mPickFilter, true, true, true, true, true, true);
            }
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                // A right click goes back one step relative to the start step. Example: started at
                // 2 and standing at step 2, mStep drops to 1 and 1 - 2 + 1 is 0, so the command is
                // left. Started at 1, the same click shows step one again.
                if (cmdArgs.isMouseButtonRigth)
                {
                    mStep--;
                    switch (mStep - mStartStep + 1)
                    {
                        case 0:
                            this.GoBack();
                            break;
                        case 1:
                            this.SetStepOne();
                            break;
                        case 2:
                            this.SetStepTwo();
                            break;
                        default:
                            this.GoBack();
                            break;
                    }
                    return;
                }

                // A left click stores the picked tree ID. In step one or two it enters step two
                // again, which rebuilds the buffer when the command started at step one.
                mCurrentTreeID = cmdArgs.currentTreeID;

                if (mStep == 1)
                {
                    this.SetStepTwo();
                    return;
                }

                if (mStep == 2)
                {
                    this.SetStepTwo();
                    return;
                }
            }
            catch (Exception exp)
            {
                BeaverDll.Common.Globals.AddError(exp);
            }
        }

        #endregion
    }
}
