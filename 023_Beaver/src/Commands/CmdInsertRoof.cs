/*
 * Runs the interactive insertion of a roof designed in the building wizard. The constructor shows
 * the wizard dialog, builds an insert tree from the chosen roof style, turns it into translucent
 * preview objects and hands control to step one, where point picking and the HowInsertRoof buttons
 * take over. Mirrow, RotateRoof and ChangeHandlePoint change the roof style or the handle point,
 * and the first two rebuild the preview through ComputeTheRoofCursor. InsertRoof commits:
 * CreateNewStorey first creates storeys, walls and floor plates and returns the parent node, then
 * the roof partial is copied under it and recorded in the same undo object. mRoofStyle, mBuilding
 * and mInsertTree are shared by all these steps and are only set after a confirmed dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using BeaverDll.Common;
using BeaverDll.View3D;
using Beaver.Common;
using DevComponents.DotNetBar;
using Beaver.Commands.Roofs;
using MCppLink;
using BeaverDll.View3D.XModel;
using BeaverDll;
using Beaver.Undo;
using Beaver.Forms.Generell;
using MCppRoof;
using Beaver.Common.Roof;

namespace Beaver.Commands
{
    

    public class CmdInsertRoof : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// Point the roof is mirrored and rotated about, taken as a reference line origin times
        /// 0.01. Mirrow and RotateRoof multiply it by 100 again before passing it to the roof
        /// style.
        /// </summary>
        private VecXYZ mHandlePoint = null;

        /// <summary>
        /// Set from the wizard dialog. Move, Compute and ComputeRafterAutomatic change it, and
        /// ComputeTheRoofCursor rebuilds mInsertTree from it.
        /// </summary>
        MCppRoof.RoofStyleW mRoofStyle;

        /// <summary>
        /// Built from mRoofStyle by ComputeTheRoofCursor. Node 2 holds the roof partial that
        /// InsertRoof copies into the project, and GetGroundPolygon and CreateRoomPlatesFromPlate
        /// read its 41010 nodes.
        /// </summary>
        private NCTreeStructW mInsertTree = null;
        /// <summary>
        /// Index into mRefLines of the line whose origin gives the current handle point. It starts
        /// at 0 and ChangeHandlePoint advances it with wrap-around.
        /// </summary>
        private int mRefID = 0;
        /// <summary>
        /// Preview objects cloned from the solid model of mInsertTree. Their box type and material
        /// are overwritten, so they are only used for display.
        /// </summary>
        private MObjCollection mGroupObjs = new MObjCollection();
        /// <summary>
        /// One ray per 41000 node of the insert tree, or per 80121 node when there is no 41000
        /// node. Rebuilt on every call to ComputeTheRoofCursor.
        /// </summary>
        private EqRayCollection mRefLines = new EqRayCollection();

        private WizardBuilding mBuilding;

        private bool mIsNewProject;

        public CmdInsertRoof(MDIParent parent, bool isNewProject = false): base(parent) 
        {
            // The callback helper is released in finally only when InitCallBackHelper reported
            // success. It therefore exists only while the dialog runs and the first preview is
            // built.
            bool helperInitialized = false;
            try
            {
                mIsNewProject = isNewProject;
                if (!(mMdiParent.currentWhatbar is Beaver.Whatbars.RoofWhatbarContent))
                {
                    mMdiParent.resetToolbars();
                }
                MCppRoof.RoofAssW.SetStandardPath(RoofPartialBase.SetStandardPathForPartialRoof());
                helperInitialized = ProjectData.InitCallBackHelper();
                ProjectData.InitTheBattenCallBackComplete();
                BuildingWizardDlg dlg = new BuildingWizardDlg(mMdiParent);

                // A cancelled dialog or a missing roof style returns before any preview exists.
                // Only a failed preview build or an exception calls GoBack.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                mRoofStyle = dlg.RoofStyle;
                mBuilding = dlg.mBuilding;

                if (mRoofStyle == null)
                    return;

                if (!ComputeTheRoofCursor())
                {
                    GoBack();
                    return;
                }

                // mRefID is still 0 here, so the handle point starts on the first reference line,
                // or at the origin when no line was found.
                if (mRefLines.Count > 0)
                    mHandlePoint = mRefLines[mRefID].Org * 0.01;
                else
                    mHandlePoint = new VecXYZ();
                SetStepOne();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                GoBack();
            }
            finally
            {
                if (helperInitialized)
                    ProjectData.ReleaseCallBackHelper();
            }
        }

        private bool ComputeObjs()
        {
            try
            {
                // Cleared first so that each rebuild after a mirror or rotation replaces the
                // preview instead of adding to it.
                mGroupObjs.Clear();

                D3DSolidModel solidModel = new D3DSolidModel();
                if(solidModel.CreateFromNCTreeStruct(mInsertTree, false) == true)
                {
                    foreach (MBaseObj obj in solidModel.objCollection)
                    {
                        // Objects with filter numbers 10000 to 10151 inclusive are left out of the
                        // preview. If CreateFromNCTreeStruct fails, the result is false and
                        // mGroupObjs stays empty.
                        if (obj.mFilterNumber >= 10000 && obj.mFilterNumber <= 10151)
                            continue;

                        mGroupObjs.Add(obj.Clone());
                    }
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

        public VecXYZ ChangeHandlePoint()
        {
            try
            {
                int cnt = mRefLines.Count;
               
                if (cnt > 1)
                {
                    mRefID++;
                    if (mRefID >= cnt)
                        mRefID = 0;
                    mHandlePoint = mRefLines[mRefID].Org * 0.01 ;
                    // Returns a new VecXYZ built from the handle point rather than the field
                    // itself.
                    return new VecXYZ(mHandlePoint);
                }
                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        private bool ComputeTheRoofCursor()
        {
            try
            {
                // Battens and purlins are always requested, and walls only when the wizard
                // building asks for them. mBuilding.mStoreys[0] is indexed, so the building needs
                // at least one storey; otherwise the catch returns false.
                FromRoofAssParam param = new FromRoofAssParam();
                param.mbCreateBattens = true;
                param.mbCreatePurlins = true;
                param.mbCreateWalls = mBuilding.mCreateWalls;
                int createDtlErr = -1;
                mInsertTree = mMdiParent.project.CreateFromRoofAss87(mRoofStyle, param, ref createDtlErr, -1, mBuilding.mCreatePartition, mBuilding.mStoreys[0]);
                if (mInsertTree == null)
                    return false;

                // create reflines with 41000 (EqBalken) or 80121
                mRefLines.Clear();
                // Reference lines come from 41000 nodes. The 80121 search runs only when that
                // search returns null or no IDs.
                longCollectionW lw = mInsertTree.BOUGH_GetTreeIDs(0, 41000, 41000);
                if (lw == null || lw.GetCount() < 1)
                    lw = mInsertTree.BOUGH_GetTreeIDs(0, 80121, 80121);
                if (lw != null)
                {
                    Matrix43 mat = null;
                    EqRay ray = null;
                    for (int i = 0; i < lw.GetCount(); i++)
                    {
                        if (mInsertTree.NODE_SetAsCurrent(lw.GetItem(i)))
                        {
                            double width = TreeCNC.GetParameter(mInsertTree, "LX");
                            mat = new Matrix43(mInsertTree.NODE_GetCurrentMatrix());
                            // The ray runs from the node's origin to LX along its local X axis.
                            // For example, LX 500 with an identity matrix gives a ray from (0,0,0)
                            // to (500,0,0).
                            ray = new EqRay(true, mat.MultPoint(new VecXYZ()), mat.MultPoint(new VecXYZ(width, 0, 0)));
                            mRefLines.Add(ray);
                        }
                    }
                }

                // Collar beams are added to the insert tree before ComputeObjs runs. They
                // therefore appear in the preview and are part of what InsertRoof copies.
                CmdInsertRoof.PlaceCollarbeamsInRoof(mInsertTree, mMdiParent, 0, mMdiParent.StrMan);

                // create PreviewObjs
                if (ComputeObjs() == false)
                    return false;

                // this is only a preview therefore the MaterialItems will be overwritten with the preview color - change to such a color (translucent) was needed
                foreach (MBaseObj obj in mGroupObjs)
                {
                    obj.mBoxTyp = eBoxTypes.TransForRoof;
                    obj.mMaterialItem = 0;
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
        /// places collar beams for every wall (80004) that holds at least one node with machine number 80134
        /// </summary>
        public static void PlaceCollarbeamsInRoof(NCTreeStructW tree, MDIParent parent, int searchstartID, BeaverRes.StringManager strMan)
        {
            try
            {
                // Searches the 80004 nodes below searchstartID. An exception in any wall stops the
                // loop, so walls after it get no collar beams, and the error is only logged.
                longArrayW allWallIDs = tree.BOUGH_GetTreeIDArray(searchstartID, 80004, 80004);
                for (int i = 0; i < allWallIDs.Count; i++)
                {
                    if (tree.BOUGH_GetTreeIDArray(allWallIDs.ItemVal(i), 80134, 80134).Count >= 1)
                    {
                        CmdPlaceCollarBeams dlg;
                        // Without a parent window, the constructor that takes the tree and string
                        // manager directly is used, so the method also works on a tree outside the
                        // open project.
                        if (parent != null)
                            dlg = new CmdPlaceCollarBeams(parent);
                        else
                            dlg = new CmdPlaceCollarBeams(true, tree, strMan, false);
                        dlg.PlaceCollarbeams(tree, allWallIDs.ItemVal(i), -1, false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public void Mirrow(int ken)
        {
            try
            {
                Matrix43W mirrow = null;
                // ken 0 selects Move mode 2 and mirrors the walls with true. Any other value
                // selects mode 3 and false.
                if (ken == 0)
                {
                    mirrow = mRoofStyle.Move(2, mHandlePoint.X * 100, mHandlePoint.Y * 100, 0);
                    mBuilding.MirrorWalls(true);
                }
                else
                {
                    mirrow = mRoofStyle.Move(3, mHandlePoint.X * 100, mHandlePoint.Y * 100, 0);
                    mBuilding.MirrorWalls(false);
                }

                // The walls are mirrored whatever Move returns. The roof style is recomputed and
                // the preview rebuilt only when Move returns a matrix.
                if (mirrow != null)
                {
                    mRoofStyle.Compute();
                    mRoofStyle.ComputeRafterAutomatic();
                    ComputeTheRoofCursor();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                MessageBoxEx.Show("Ein Fehler ist aufgetreten: \n" + ex.Message);
            }
        }

        public void RotateRoof(double dAnGRAD)
        {
            try
            {
                // Mode 1 with the angle passed unchanged to both the roof style and the wizard
                // walls. As in Mirrow, the recomputation happens only for a non-null result.
                Matrix43W mirrow = mRoofStyle.Move(1, mHandlePoint.X * 100, mHandlePoint.Y * 100, dAnGRAD);
                mBuilding.RotateWalls(dAnGRAD);
                if (mirrow != null)
                {
                    mRoofStyle.Compute();
                    mRoofStyle.ComputeRafterAutomatic();
                    ComputeTheRoofCursor();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                MessageBoxEx.Show("Ein Fehler ist aufgetreten: \n" + ex.Message);
            }
        }

        public void SetStepOne()
        {
            if (mMdiParent == null)
                return;
            MDIParent childForm = this.Mdi;
            // Clears any boxes left from earlier previews before the step begins. The
            // HowInsertRoof buttons receive this command, so they can call the public methods
            // here.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.CatchThePoint_Point;
            mMdiParent.currentHowBtns = new Beaver.Buttons.HowInsertRoof(this);
        }

        /// <summary>
        /// this function places the components of the roof into the template
        /// </summary>
        public void Place_GroupComponentsIntoTheBoxcollection(Matrix43 mat)
        {
            try
            {
                // The view's boxes are cleared on every call, so only one transformed copy of the
                // preview is shown. Each object contributes the result of TransformCoordinates
                // with the given matrix.
                mMdiParent.view.ClearBoxes();
                foreach (MBaseObj obj in mGroupObjs)
                {
                    mMdiParent.D3DModelCache.boxCollection.Add(obj.TransformCoordinates(mat));
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public NCTreeStructW insertTree
        {
            get { return mInsertTree; }
        }

        public VecXYZ handlePoint
        {
            get { return mHandlePoint; }
        }

        /// <summary>
        /// insert the roof to the project - all partials of the roof are needed otherwise MCppRoof functions could not be called
        /// </summary>
        public int InsertRoof(Matrix43 mat, int targetPlaneComponentID)
        {
            try
            {
                NCTreeStructW tree = mMdiParent.NcTree;
                MCppLink.Matrix43W matW = Matrix43.ConvertToMatrix43W(mat, 1.0);
                // A single undo object collects the roof and, through CreateNewStorey, every wall
                // and plate. Undoing the insertion therefore takes one step.
                UndoNcTreeObj undoObj = new UndoNcTreeObj(tree, eUndoTyp.Place);
                undoObj.text = SetString.mStInsertRoof;
                int buildSecID = mMdiParent.project.CurrentBuildSectionID;

                // Storeys, walls and plates are created first, and the roof is then placed under
                // the node this returns: the storey made for wizard storey 0, or the build
                // section.
                int roofID = CreateNewStorey(matW, undoObj); // returns current top parent

                if (!tree.NODE_SetAsCurrent(roofID))
                    return -1;
                if (!insertTree.NODE_SetAsCurrent(2))
                    return -1;
                // The roof partial is the first client of node 2 in the insert tree.
                int partialID = insertTree.NODE_ClientSetAsCurrent(0);
                string name = insertTree.NODE_GetName();
                // MoveIDs receives the project tree's last ID before the copy.
                // InsertWallsAndFloorPlateInProject uses the same pairing for its buffer tree.
                insertTree.MoveIDs(partialID, tree.GetLastID());

                int insertID = tree.BOUGH_InsertNode(roofID, true, insertTree, tree.GetLastID());
                if (!tree.NODE_SetAsCurrent(insertID))
                    return -1;

                // The same matrix is applied to the roof as to the walls and plates, so all of
                // them land in the picked position.
                tree.BOUGH_TranslationCoordinates(insertID, matW);             
                // The current node is still the inserted one, so it is the node that gets machine
                // number 80101.
                tree.NODE_SetMachineNumber(80101);

                TreeRoof.SetRoofPartialsWithNumbers(tree);

                // When the project does not always compute roof details, the solids are computed
                // here and their tessellated objects are added to the view. Otherwise nothing is
                // added to the view at this point.
                if (mMdiParent.mProject.defaultValues.mAlwaysComputeRoofDetails == false)
                {
                    if (tree.SOLID_Compute(insertID))
                    {
                        int anz = Mdi.NcTree.SOLID_CollectionCreate(insertID);
                        MBaseObj obj;
                        for (int i = 0; i < anz; i++)
                        {
                            obj = MBaseObj.CreateFromSolid(tree, i);
                            if (obj != null)
                                Mdi.view.AddTesselObj(obj);
                        }
                    }
                }

                NCTreeStructW data = new NCTreeStructW(false);
                // The inserted subtree is copied into its own tree and stored with the undo object
                // under the project ID insertID.
                int subRoofID = data.BOUGH_InsertNode(0, true, tree, insertID);
                int lastID = data.GetLastID();

                undoObj.AddPartialTree(data, subRoofID, insertID);

                // The undo step is registered only if the undo object was not disposed during the
                // insertion.
                if (!undoObj.disposed)
                    mMdiParent.AddUndo(undoObj);

                // Returns the project ID of the inserted roof, or -1 when a node cannot be made
                // current or an exception occurs.
                return insertID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                MessageBoxEx.Show("Catch in InsertRoof");
                return -1;
            }
        }

        /// <summary>
        /// After inserting the roof the user has the option to create a new storey and computes automatically the needed loadbearing timber walls, the baseplate and outer walls if toggled.
        /// </summary>
        /// <returns>returns the parent of the inserted roof</returns>
        private int CreateNewStorey(Matrix43W matW, UndoNcTreeObj undoObj)
        {
            try
            {
                // Without a wizard building, nothing is created and the roof goes under the
                // current build section.
                if(mBuilding == null)
                {
                    return mMdiParent.project.CurrentBuildSectionID;
                }
                NCTreeStructW tree = mMdiParent.NcTree;
                int buildSecID = mMdiParent.project.CurrentBuildSectionID;
                tree.NODE_SetAsCurrent(mMdiParent.project.CurrentStoreyID);
                Matrix43 curMat = new Matrix43(tree.NODE_GetCurrentMatrix());

                string windowString = mMdiParent.StrMan.FindStringByKey("Fenster");
                string doorString = mMdiParent.StrMan.FindStringByKey("Door");

                int newStoreyID = -1;

                // New storeys are created only when the wizard asks for them and has at least one
                // storey. Otherwise the else branch places plates for storey 0 only.
                if(mBuilding.mCreateNewStoreys && mBuilding.mStoreys.Count > 0)
                {
                    //compute referenceline for inserting with onetwo
                    List<EqRay> refLines = new List<EqRay>();
                    MCppLink.longArrayW refLineIDs = mInsertTree.BOUGH_GetTreeIDArray(0, 41010, 41010);
                    if(refLineIDs != null && refLineIDs.Count > 0)
                    {
                        for (int i = 0; i < refLineIDs.Count; i++)
                        {
                            FormularCut cut = new FormularCut(mInsertTree, refLineIDs.ItemVal(i));
                            EqRay ray = cut.GetAxis(0, cut.sizeZ * 0.5);
                            refLines.Add(ray);
                        }

                    }

                    // Runs from the last storey down to index 0. After the loop, newStoreyID is
                    // the client of the storey made for index 0, which becomes the roof's parent.
                    for (int i = mBuilding.mStoreys.Count - 1; i >= 0; i--)
                    {
                        NCTreeStructW bufferTree = new NCTreeStructW();
                        WizardStorey storey = mBuilding.mStoreys[i];

                        mMdiParent.project.CreateStorey(storey.mStoreyName, mBuilding.GetStoreyNiveau(storey), true, storey.mFFBThick);

                        longArrayW allStoreys = tree.BOUGH_GetTreeIDArray(0, 80001, 80001);
                        int lastStoreyID = allStoreys.ItemVal(allStoreys.Count - 1);
                        tree.NODE_SetAsCurrent(lastStoreyID);
                        // Assumes the storey just created is the last 80001 node in the tree. Its
                        // first client is the parent for this storey's walls and plates.
                        newStoreyID = tree.NODE_ClientSetAsCurrent(0);

                        int cntWallsToAdd = 0;
                        // Storey 0 never gets wizard walls. When a plate of storey 0 is cut,
                        // wallsFromRoof makes it use the roof's own 41010 walls instead.
                        if (i != 0 && mBuilding.mCreateWalls)
                        {
                            VelveRix.IHrbWall.IHrbWall iwallPattern;
                            List<VelveRix.IHrbWall.IHrbWall> walls;
                            // A wall pattern edited earlier is reused with the storey's wall
                            // height. Otherwise a new pattern is built with one Balken layer of
                            // WallThick, using the material mapped to machine number 41000.
                            if (storey.mWall != null)
                            {
                                //walls already computed or changed in ChomboCreateWallWizard browser
                                storey.mWall.WallHight = storey.mWallHeight;
                                iwallPattern = storey.mWall;
                            }
                            else
                            {
                                iwallPattern = mMdiParent.PlugInMan.GetNewHRBWall(mMdiParent.StrMan.FindStringByKey("Wand"), false);
                                VelveRix.IHrbWall.ILayerParamObj lp1 = iwallPattern.NewLayerParam();
                                lp1.LayerName = iwallPattern.WallName;
                                lp1.LayerThick = storey.WallThick;
                                lp1.LayerTyp = VelveRix.IHrbWall.eILayerTypes.Balken;
                                iwallPattern.MatName = lp1.MatName = mMdiParent.project.MatDefs.GetMatStringByMachine(41000);
                                iwallPattern.layers.AddLpObj(lp1);
                                iwallPattern.WallHight = storey.mWallHeight;
                                iwallPattern.WallWidth = storey.WallThick;
                            }
                            walls = new List<VelveRix.IHrbWall.IHrbWall>();
                            for (int j = 0; j < storey.mWizWalls.Count; j++)
                            {
                                VelveRix.IHrbWall.IHrbWall iwall = iwallPattern.Clone();
                                EqRay ray = storey.mWizWalls[j].mAxis;
                                // Each wall runs from the axis origin to origin plus direction at
                                // z 0. For example, Org (0,0) and Dir (600,0) give a wall from
                                // (0,0) to (600,0).
                                iwall.NewStartAndEndPoint(ray.Org.X, ray.Org.Y, 0, ray.Org.X + ray.Dir.X, ray.Org.Y + ray.Dir.Y, 0);
                                storey.mWizWalls[j].PlaceAperturesToWall(iwall, doorString, windowString);
                                walls.Add(iwall);
                            }
                            if (walls.Count > 0)
                                mMdiParent.PlugInMan.CreateHRBWalls(walls, bufferTree, true, mBuilding.mCreatePartition);
                            // Only outer walls are counted. InsertWallsAndFloorPlateInProject
                            // corner-cuts this many of the first 41010 nodes, which relies on
                            // outer walls being created in bufferTree before inner walls.
                            cntWallsToAdd = walls.Count;

                            // create inner walls, if toggled within Whatbar - same structure as above
                            if (storey.mInnerWalls != null)
                            {
                                walls.Clear();
                                if (storey.mInnerWall != null)
                                {
                                    //walls already computed or changed in ChomboCreateWallWizard browser
                                    storey.mInnerWall.WallHight = storey.mWallHeight;
                                    iwallPattern = storey.mInnerWall;
                                }
                                else
                                {
                                    iwallPattern = mMdiParent.PlugInMan.GetNewHRBWall(mMdiParent.StrMan.FindStringByKey("Wand"), false);
                                    VelveRix.IHrbWall.ILayerParamObj lp2 = iwallPattern.NewLayerParam();
                                    lp2.LayerName = iwallPattern.WallName;
                                    lp2.LayerThick = storey.InnerWallThick;
                                    lp2.LayerTyp = VelveRix.IHrbWall.eILayerTypes.Balken;
                                    iwallPattern.MatName = lp2.MatName = mMdiParent.project.MatDefs.GetMatStringByMachine(41000);
                                    iwallPattern.layers.AddLpObj(lp2);
                                    iwallPattern.WallHight = storey.mWallHeight;
                                    iwallPattern.OutsideWall = false;
                                    iwallPattern.WallWidth = storey.InnerWallThick;
                                }
                                for (int j = 0; j < storey.mInnerWalls.Count; j++)
                                {
                                    VelveRix.IHrbWall.IHrbWall iwall = iwallPattern.Clone();
                                    EqRay ray = storey.mInnerWalls[j].mAxis;
                                    iwall.NewStartAndEndPoint(ray.Org.X, ray.Org.Y, 0, ray.Org.X + ray.Dir.X, ray.Org.Y + ray.Dir.Y, 0);
                                    storey.mInnerWalls[j].PlaceAperturesToWall(iwall, doorString, windowString);
                                    walls.Add(iwall);
                                }
                                if (walls.Count > 0)
                                    mMdiParent.PlugInMan.CreateHRBWalls(walls, bufferTree, false, mBuilding.mCreatePartition);
                            }
                        }
                        if (mBuilding.mCreatePlates)
                        {
                            // The base plate outline is the wall outline offset by
                            // mFloorPlateBackCut. Plates no thicker than 0.01 are skipped.
                            PolygonW poly = GetGroundPolygon(storey.mFloorPlateBackCut);
                            if (poly != null && storey.mFloorplateThick > 0.01)
                                CreateBasePlate(storey.mFloorplateThick, 0, poly, bufferTree);

                            // The second plate uses an outline offset by WallThick and is created
                            // as an estrich. It is made only when sound 7000 or 7001 is available,
                            // and it is cut against walls: the roof walls for storey 0, the
                            // buffer's walls otherwise.
                            poly = GetGroundPolygon(storey.WallThick);
                            if (poly != null && storey.mFFBThick > 0.01)
                            {
                                if (mMdiParent.mSounder.IsSoundAvailable(7000) || mMdiParent.mSounder.IsSoundAvailable(7001))
                                    CreateBasePlate(storey.mFFBThick, 0, poly, bufferTree, (i == 0), true);
                            }
                        }

                        // Each storey's buffer is moved into the project with the roof matrix
                        // before the next storey is processed.
                        InsertWallsAndFloorPlateInProject(bufferTree, newStoreyID, matW, undoObj, cntWallsToAdd);
                    }

                    // For a new project, the first 80001 node is renamed.
                    if (mIsNewProject)
                    {
                        longArrayW allStoreys = tree.BOUGH_GetTreeIDArray(0, 80001, 80001);
                        tree.NODE_SetAsCurrent(allStoreys.ItemVal(0));
                        tree.NODE_SetName(mMdiParent.StrMan.FindStringByKey("theArea"));
                    }

                    // Refreshes the view's storey and layer collections and the storey, section
                    // and layer combo boxes so the new storeys can be selected.
                    ChildViewBase chView = mMdiParent.ActiveChild as ChildViewBase;
                    mMdiParent.mProject.CompareTheColls(ref chView.mStoreyColl, ref chView.mLayerColl, chView);
                    mMdiParent.mProject.StoreysFillCombobox(chView, mMdiParent.comboBoxStoreys, mMdiParent.comboBoxBuildingSection, false);
                    mMdiParent.mProject.LayerFillCombobox(chView, mMdiParent.ComboBoxLayers, false);
                }
                else
                {
                    // Without new storeys, plates go directly under the build section, with
                    // wallsFromRoof true and no corner cuts.
                    NCTreeStructW bufferTree = new NCTreeStructW();
                    // placing floorplates

                    newStoreyID = buildSecID;

                    if (mBuilding.mCreatePlates)
                    {
                        PolygonW poly = GetGroundPolygon(mBuilding.mStoreys[0].mFloorPlateBackCut);
                        if (poly != null && mBuilding.mStoreys[0].mFloorplateThick > 0.01)
                            CreateBasePlate(mBuilding.mStoreys[0].mFloorplateThick, 0, poly, bufferTree);

                        poly = GetGroundPolygon(mBuilding.mStoreys[0].WallThick);
                        if (poly != null && mBuilding.mStoreys[0].mFFBThick > 0.01)
                        {
                            if (mMdiParent.mSounder.IsSoundAvailable(7000) || mMdiParent.mSounder.IsSoundAvailable(7001))
                                CreateBasePlate(mBuilding.mStoreys[0].mFFBThick, 0, poly, bufferTree, true, true);
                        }
                    }

                    InsertWallsAndFloorPlateInProject(bufferTree, newStoreyID, matW, undoObj, 0);
                }

                return newStoreyID;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            // Reached only after an exception, which puts the roof under the current build
            // section.
            return mMdiParent.project.CurrentBuildSectionID;
        }

        private void InsertWallsAndFloorPlateInProject(NCTreeStructW bufferTree, int parentID, Matrix43W matW, UndoNcTreeObj undoObj, int outerWallCnt)
        {
            try
            {
                NCTreeStructW tree = mMdiParent.NcTree;
                // The buffer's IDs are moved past the project's last ID. The loop then relies on
                // each inserted client keeping its buffer ID clID, since the returned ID is
                // discarded.
                bufferTree.MoveIDs(2, tree.GetLastID());
                bufferTree.NODE_SetAsCurrent(0);
                int anzClients = bufferTree.NODE_ClientGetCnt();
                List<int> ids = new List<int>();
                List<int> plateIDs = new List<int>();
                for (int i = 0; i < anzClients; i++)
                {
                    bufferTree.NODE_SetAsCurrent(0);
                    int clID = bufferTree.NODE_ClientGetID(i);
                    _ = tree.BOUGH_InsertNode(parentID, true, bufferTree, clID);
                    tree.BOUGH_TranslationCoordinates(clID, matW);

                    // Walls (41010) and everything else are kept in separate lists so that only
                    // walls take part in the corner cuts.
                    if (tree.NODE_GetMachineNumber(clID) == 41010)
                        ids.Add(clID);
                    else
                        plateIDs.Add(clID);
                }
                // cut each outer wall with its neighbour at half angles
                for (int n = 0; n < outerWallCnt; n++)
                {
                    int index;
                    // Pairs wall n with wall n+1 and the last wall with the first, closing the
                    // ring. With 4 outer walls the pairs are (0,1), (1,2), (2,3) and (3,0).
                    if (n == outerWallCnt - 1)
                        index = ids[0];
                    else
                        index = ids[n + 1];
                    longArrayW lw = new longArrayW();
                    lw.Add(ids[n]);
                    lw.Add(index);
                    TreeCNC.CutHalfAngles(tree, lw, null);
                }
                // plates after walls
                foreach (int id in plateIDs)
                    ids.Add(id);

                // Each wall and then each plate is copied into the undo object and given view
                // objects, in that order.
                foreach (int id in ids)
                {
                    NCTreeStructW data = new NCTreeStructW(false);
                    int childID = data.BOUGH_InsertNode(0, true, tree, id);
                    undoObj.AddPartialTree(data, childID, childID);
                    
                    mMdiParent.view.CreateBoughObjects87(id);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// GetGroundPolygon returns the outline of the walls, moved outwards by distance
        /// </summary>
        private PolygonW GetGroundPolygon(double distance)
        {
            try
            {
                // Fewer than three 41010 nodes in the insert tree cannot form an outline, so null
                // is returned.
                longArrayW wallIDs = mInsertTree.BOUGH_GetTreeIDArray(0, 41010, 41010);
                if (wallIDs == null || wallIDs.Count < 3)
                    return null;

                RoofStyleFromTree roofStyle = new RoofStyleFromTree(null);
                PolygonW poly = roofStyle.GetPolygonFromWalls(0, mInsertTree, false);

                if (poly == null)
                    return null;
                // A distance within 0.001 of zero returns the wall outline unchanged.
                if (Math.Abs(distance) <= 0.001)
                    return poly;

                List<EqRay> sidesMoved = new List<EqRay>();
                EqRay ray;
                // Side i runs from point i-1 to point i. Side 0 closes the polygon from the last
                // point to the first.
                for (int i = 0; i < poly.Count; i++)
                {                      
                    VecXYZ pointOne;
                    VecXYZ pointTwo;
                    if (i == 0)
                    {
                        pointOne = new VecXYZ(poly.Item(poly.Count - 1));
                        pointTwo = new VecXYZ(poly.Item(0));
                    }
                    else
                    {
                        pointOne = new VecXYZ(poly.Item(i - 1));
                        pointTwo = new VecXYZ(poly.Item(i));
                    }
                    ray = new EqRay(pointOne, pointTwo);
                    ray.Dir.Normalize();
                    
                    ray.Dir *= distance;

                    // The origin moves by distance along the side and by distance along its left
                    // normal (-dy, dx). For example, side (0,0)→(10,0) with distance 2 has Dir
                    // (2,0) and moves its origin to (2,2).
                    ray.Org.X += ray.Dir.X + -ray.Dir.Y;
                    ray.Org.Y += ray.Dir.Y + ray.Dir.X;

                    sidesMoved.Add(ray);
                }
                PolygonW neuPoly = new PolygonW();
                VecXYZ interSect;
                // New corners are intersections of neighbouring moved sides: first the first and
                // last side, then each pair i-1 and i. Sides whose intersection is null add no
                // corner.
                for (int i = 1; i < sidesMoved.Count; i++)
                {
                    if (i == 1)
                    {
                        interSect = EqRay.InterSectionTwoRays(sidesMoved[0], sidesMoved[sidesMoved.Count - 1]);
                        if (interSect != null)
                            neuPoly.Add(new PolyPointW(interSect.X, interSect.Y, 0));
                    }
                    interSect = EqRay.InterSectionTwoRays(sidesMoved[i - 1], sidesMoved[i]);
                    if (interSect != null)
                        neuPoly.Add(new PolyPointW(interSect.X, interSect.Y, 0));
                }
                return neuPoly;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }

        private int CreateBasePlate(double thick, int parentID, PolygonW poly, NCTreeStructW buffer, bool wallsFromRoof = false, bool isEstrich= false)
        {

            try
            {
                // The scratch tree's logical client copies the matrix of parentID in the project
                // tree. The plate is then copied from it to the root of the caller's buffer.
                mMdiParent.NcTree.NODE_SetAsCurrent(parentID);
                Matrix43W matW = mMdiParent.NcTree.NODE_GetCurrentMatrix();
                NCTreeStructW bufferTree = new NCTreeStructW(false);
                int bufParentID = bufferTree.NODE_CreateLogicalClient(0, "hn", matW);
                bufferTree.NODE_SetAsCurrent(bufParentID);

                Matrix43W translationMat = new Matrix43W();
                // Shifts the plate by half its thickness, up for the estrich and down otherwise.
                // For example, thick 20 gives z -10 for a base plate.
                if(isEstrich)
                    translationMat.SetOrigin(0,0, thick * 0.5);
                else
                    translationMat.SetOrigin(0, 0, -thick * 0.5);
                string plateString = mMdiParent.StrMan.FindStringByKey("Bodenplatte");
                int plateType = 10502;
                string materialString = mMdiParent.project.mMatDefs.GetMatStringByMachine(10502);
                // The estrich uses type 10504 and its material, and the base plate uses 10502.
                if (isEstrich)
                {
                    plateString = mMdiParent.StrMan.FindStringByKey("Room");
                    plateType = 10504;
                    materialString = mMdiParent.project.mMatDefs.GetMatStringByMachine(10504);
                }
                  

                int plateID = bufferTree.PLATE_Create(plateString, poly, plateType, thick, translationMat);
                plateID = buffer.BOUGH_InsertNode(0, false, bufferTree, plateID);
                buffer.NODE_SetAsCurrent(plateID);
                SolidObjMaterialW material = buffer.StandardMaterialCreateFrom(materialString, "Standard");
                buffer.NODE_SetMaterial(material);                             
                // Only the estrich is split into room plates. When that succeeds, the node plateID
                // is deleted, so callers must not depend on the returned ID.
                if(isEstrich)
                    CreateRoomPlatesFromPlate(buffer, plateID, thick, material, wallsFromRoof);

                return plateID;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// cut the estrich plate against the walls of storey
        /// fnc first converts NCTree to Solidmodel for easier computation even though 3d aspect is not needed
        /// to convert the solidmodel into a Platetree we need to set the coordinates to 2d
        /// </summary>
        private void CreateRoomPlatesFromPlate(NCTreeStructW tree, int id, double thick, SolidObjMaterialW material, bool wallsFromRoof)
        {
            try
            {
                int roofWallsID = -1;
                // create solid
                NCTreeStructW buffer = new NCTreeStructW();

                // Works on a scratch copy of the plate, so the Boolean cuts never change the plate
                // in tree.
                int bufferPlateID = buffer.BOUGH_InsertNode(0, false, tree, id);

                longArrayW wallIDs = null;
                // Roof walls come from node 2 of the insert tree. Otherwise every 41010 node of
                // tree is copied into the scratch tree, and wallIDs is switched to the copies'
                // IDs.
                if (wallsFromRoof)
                {
                    roofWallsID = buffer.BOUGH_InsertNode(0, false, insertTree, 2);
                    wallIDs = buffer.BOUGH_GetTreeIDArray(roofWallsID, 41010, 41010);
                }
                else
                {
                    wallIDs = tree.BOUGH_GetTreeIDArray(0, 41010, 41010);
                    longArrayW bufferIDs = new longArrayW();
                    for (int i = 0; i < wallIDs.Count; i++)
                        bufferIDs.Add(buffer.BOUGH_InsertNode(0, false, tree, wallIDs.ItemVal(i)));
                    wallIDs = bufferIDs;
                }
                if (wallIDs == null)
                    return;
                // remove machinecode 4000 - 4005 if exists
                longArrayW delIDs = buffer.BOUGH_GetTreeIDArray(0, 4000, 4005);
                for (int i =0; i < delIDs.Count; i++)
                    buffer.BOUGH_Delete(delIDs.ItemVal(i));

                buffer.SOLID_Compute(0);

                // For each wall, every node numbered 40000 to 40009 below it is applied to the
                // plate with Boolean mode 1.
                for (int i = 0; i < wallIDs.Count; i++)
                {
                    longArrayW bufferIDs = buffer.BOUGH_GetTreeIDArray(wallIDs.ItemVal(i), 40000, 40009);
                    for(int j = 0; j < bufferIDs.Count; j++) 
                        buffer.SOLID_DoBooelean(bufferPlateID, bufferIDs.ItemVal(j), 1);
                }
                bool platesWereComputed = false;
                int cnt = buffer.SOLID_CollectionCreate(bufferPlateID);
                for (int i = 0; i < cnt; i++)
                {
                    MBaseObj obj = MBaseObj.CreateFromSolid(buffer, i);
                    if (obj != null)
                    {
                        Matrix43W globMat = tree.NODE_GetMatrix(id); //globale matrix
                        Matrix43 invGlobMat = Matrix43.Invert(globMat);

                        SolidTesselObj tesselObj = obj as SolidTesselObj;

                        VecXYZ z_dir = new VecXYZ(0, 0, 1);
                        foreach (SolidTesselSurface surface in tesselObj.mSurfaces)
                        {
                            // Only faces whose normal matches +Z become new plates. A plate split
                            // by walls into several pieces therefore yields one room plate per
                            // upward face.
                            if (surface.plane.N.CompareDirection(z_dir) == true)
                            {
                                List<VecXYZ> polyVertices = surface.GetSurfacePolygon(false);
                                PolygonW poly = new PolygonW();
                                foreach (VecXYZ v in polyVertices)
                                {
                                    // Solid vertices are scaled by 100 and taken into the plate's
                                    // local system with the inverted global matrix. Z is then set
                                    // to zero, and the new plate is placed back with globMat.
                                    poly.Add(invGlobMat.MultPoint(v * 100).convertPolyPoint());
                                }
                                poly.SetPointZToZero();
                                tree.NODE_SetAsCurrent(0);
                                int plateID = tree.PLATE_Create(mMdiParent.StrMan.FindStringByKey("Room"), poly, 10504,thick, globMat);
                                tree.NODE_SetCurrent(plateID);
                                tree.NODE_SetMaterial(material);
                                platesWereComputed = true;
                            }
                        }
                    }
                }
                // Deletes the copied roof walls from the scratch tree, where roofWallsID was assigned.
                if (roofWallsID != -1)
                    buffer.BOUGH_Delete(roofWallsID);
                // The original plate is removed only if at least one room plate was made. If the
                // cut produces nothing, the uncut estrich stays.
                if (platesWereComputed)
                    tree.BOUGH_Delete(id);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void GoBack()
        {
            // Removes the preview, refreshes the solid model and steps the command back to the
            // child view last stored.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.view.UpdateSolidModel();
            Mdi.SetOneCommandBack(mChildView);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // Stored before GoBack, because GoBack passes mChildView to SetOneCommandBack.
                mChildView = sender;

                // Coming back while the view is being dragged keeps the command running.
                if (sender.IsBeingDragged == false)
                {
                    GoBack();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

    }
}
