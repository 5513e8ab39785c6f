/*
 * Drives an interactive command that creates, copies, cuts holes into or deletes plates in the NC
 * tree of the 3D model; the flags passed to the constructor choose which. A step counter, mStep,
 * leads the user through several stages: picking a plane or face, clicking polygon points in that
 * plane's local frame, optionally picking the direction of the local X axis, and confirming
 * thickness, type and name in a modeless parameter dialog. Mouse, key and dialog callbacks build
 * previews from the shared fields mPoly, mPoints, mPoly2, mMatrix and mMatrixInv.
 * GenerateTreePolygon hands the final outline to the dialog, and the dialog's FormClosed handler
 * writes the tree nodes together with an undo entry. Closing the dialog, whether confirmed or
 * cancelled, normally leads back to SetStep1 so the command restarts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;
using DevComponents.DotNetBar;
using DoubleEdit;
using Beaver.Forms;
using Beaver.Undo;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Buttons;

namespace Beaver.Commands
{
    /// <summary>
    /// Step and menu handlers are virtual or protected so derived commands can reuse the step
    /// machine; OnContainerClick tests for Generell.CmdInfoSurface explicitly.
    /// </summary>
    public class CmdCreatePlate : CmdMdiBase
    {
        /// <summary>
        /// Static, so the last thickness carries over into the next instance of the command; a hole
        /// on 10129 objects or the dialog checkbox resets it to 0.
        /// </summary>
        protected static double mdThick = 10;
        /// <summary>
        /// Static F4 toggle. When true, each clicked segment opens the length, angle and offset
        /// dialog; the setting persists across command instances.
        /// </summary>
        protected static bool mbShowDlg = false;
        /// <summary>
        /// Segment dialog whose length, angle and offset values RefreshPolygon reads during
        /// preview; cleared before a double-click commit so older values are not read.
        /// </summary>
        private AuxLineParaDlg mParams;
        /// <summary>
        /// Edge offset stored in the Z of each fixed polygon point; it is taken from the dialog's
        /// third value and reused for the following points.
        /// </summary>
        private double mdOffset;
        /// <summary>
        /// Names of copied child nodes, index-parallel to mPoly.Rungs3D, so entry i names the CNC
        /// unit recreated from rung i.
        /// </summary>
        private string[] mNames;
        /// <summary>
        /// Working outline in plate-local tree units (cursor points are scaled by 100 first); in
        /// copy mode it is replaced by the selected plate's polygon.
        /// </summary>
        protected PolygonW mPoly = new PolygonW();
        /// <summary>
        /// Fixed points clicked so far, in local coordinates; null in copy and delete modes, which
        /// never enter points.
        /// </summary>
        protected List<PolyPointW> mPoints;
        /// <summary>
        /// Offset polygon from the latest preview or rectangle dialog. GenerateTreePolygon commits
        /// this one, so a preview must have refreshed it before committing.
        /// </summary>
        protected PolygonW mPoly2;
        /// <summary>
        /// Local-to-world frame: rows one to three are the X, Y and Z axes, and the fourth row
        /// (Get41..Get43) is the origin.
        /// </summary>
        protected Matrix43W mMatrix;
        /// <summary>
        /// Inverse of mMatrix, used to turn world cursor points into local points;
        /// GenerateTreePolygon overwrites it with a pure rotation.
        /// </summary>
        protected Matrix43W mMatrixInv;
        /// <summary>
        /// Selected plane: N is the normal, P is moved to the cursor by each left click, and Tag
        /// holds the tree ID or, for holes on 10129 objects, a List&lt;int&gt; of IDs.
        /// </summary>
        protected EqPlane mRefPlane;
        /// <summary>
        /// World start point: the first point's cursor position for the rubber band in step 3, or
        /// the start of the picked X direction in steps 5 and 6. Null means the first polygon edge
        /// defines X.
        /// </summary>
        protected VecXYZ mP1;
        /// <summary>
        /// Side to which the thickness is laid, cycled through -1, 0 and 1 and copied into
        /// mPoly.Flag before each preview.
        /// </summary>
        public int miMove = 0;
        /// <summary>
        /// Mode flags: copy an existing plate, cut a hole, delete; when all are false, a new plate
        /// is drawn from points.
        /// </summary>
        public bool mbCopy = false, mbDiff = false, mbDel;

        public CmdCreatePlate(MDIParent parent) :
            base(parent)
        {
        }

        /// <summary>
        /// Sets the mode, the status texts for each step and the starting step. mPoints is only
        /// allocated where points are entered, so code that uses it must not run in copy or delete
        /// mode.
        /// </summary>
        public CmdCreatePlate(MDIParent parent, bool bCopy, bool bDiff, bool bDel, object sender) :
            base(parent)
        {
            mbCopy = bCopy;
            mbDiff = bDiff;
            mbDel = bDel;
            AktSender = sender;
            if (!mbCopy && !mbDel)
            {
                mPoints = new List<PolyPointW>();
            }
            // Hole mode is tested first, so bDiff decides the texts when several flags are true.
            if (mbDiff)
            {
                mTextFunction = mMdiParent.mnuPlateCreateHole.Text;
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelPlate");
                mTextStep2 = mMdiParent.StrMan.sel.Pt_Sel;
                mTextStep3 = mTextStep2;
                mTextStep4 = mTextStep2;
            }
            else if (mbCopy)
            {
                mTextFunction = mMdiParent.mnuCreatePlate_Cop.Text;
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea");
            }
            else
            {
                mTextFunction = mMdiParent.mnuCreatePlate_Pts.Text;
                mTextStep1 = mMdiParent.StrMan.sel.Ziel_Eben_Sel;
                mTextStep2 = mMdiParent.StrMan.sel.Pt_Sel;
                mTextStep3 = mTextStep2;
                mTextStep4 = mTextStep2;
                mTextStep5 = mMdiParent.StrMan.FindStringByKey("StartPtAxisX");
                mTextStep6 = mMdiParent.StrMan.FindStringByKey("EndPtAxisX");
                // New plates start with the thickness on side -1, kept equal in miMove and the
                // polygon flag.
                miMove = mPoly.Flag = -1;
            }
            SetStep1();
        }

        #region Protected Methods
        /// <summary>
        /// Fixes the outline and frame before the dialog opens. Outside copy mode the outline
        /// becomes mPoly2, the last preview's offset polygon. For a new plate the local X axis is
        /// chosen again: from mP1 to mRefPlane.P when a direction was picked, otherwise along the
        /// first polygon edge. The outline is rotated in its plane and mMatrix receives the
        /// matching axes with its origin kept, so the plate stays in place in world space. The
        /// dialog is modeless; PlateParams_FormClosed finishes the work.
        /// </summary>
        private void GenerateTreePolygon(NCTreeStructW tree)
        {
            try
            {
                PlateParamsDlg dlg;
                if (!mbCopy)
                {
                    mPoly = mPoly2;
                    if (!mbDiff)
                    {
                        PolyPointW A, B;
                        if (mP1 != null)
                        {
                            // Both ends of the picked direction are brought into local coordinates
                            // to compare them.
                            B = mMatrixInv.MultPointXY(mP1.X, mP1.Y, mP1.Z);
                            A = mMatrixInv.MultPointXY(mRefPlane.P.X, mRefPlane.P.Y, mRefPlane.P.Z);
                            // A picked start and end closer than 0.00001 in every coordinate give
                            // no direction, so vertex 0 to vertex 1 of the outline is used
                            // instead.
                            if (Math.Abs(A.X - B.X) < 0.00001 && Math.Abs(A.Y - B.Y) < 0.00001 && Math.Abs(A.Z - B.Z) < 0.00001)
                            {
                                mP1 = null;
                                B = mPoly.Item(0);
                                A = mPoly.Item(1);
                            }
                        }
                        else
                        {
                            B = mPoly.Item(0);
                            A = mPoly.Item(1);
                        }
                        // E is the chosen direction in local XY with Z dropped; for example
                        // B=(0,0) and A=(300,400) give E=(0.6,0.8) after normalising.
                        VecXYZ D, E = new VecXYZ(A.X - B.X, A.Y - B.Y, 0);
                        E.Normalize();
                        // A rotation built only from E, with no translation. Applied to mPoly, it
                        // turns the outline so that E becomes the new local X direction.
                        mMatrixInv = new Matrix43W(E.X, -E.Y, 0, E.Y, E.X, 0, 0, 0, 1, 0, 0, 0);
                        mPoly.Trans(mMatrixInv);
                        // The same direction in world space: from the picked start to the picked
                        // end, or the local E turned into world space by the old mMatrix.
                        if (mP1 != null)
                        {
                            E = new VecXYZ(mRefPlane.P.X - mP1.X, mRefPlane.P.Y - mP1.Y, mRefPlane.P.Z - mP1.Z);
                            E.Normalize();
                        }
                        else
                        {
                            E = new VecXYZ(mMatrix.MultVec(E.X, E.Y, 0));
                        }
                        // D = N * E supplies the second axis, so the new frame is E, D, N with the
                        // old origin.
                        D = mRefPlane.N * E;
                        mMatrix.Set(E.X, E.Y, E.Z,
                            D.X, D.Y, D.Z,
                            mRefPlane.N.X, mRefPlane.N.Y, mRefPlane.N.Z,
                            mMatrix.Get41(), mMatrix.Get42(), mMatrix.Get43());
                    }
                }
                // The dialog's third argument is true only for holes that have a thickness or that
                // target several selected objects.
                dlg = new PlateParamsDlg(this, mdThick, mbDiff && (mdThick != 0 || mRefPlane.Tag is List<int>));
                dlg.FormClosed += PlateParams_FormClosed;
                dlg.TopMost = true;
                if (mbCopy)
                {
                    mMdiParent.NcTree.NODE_SetCurrent((int)mRefPlane.Tag);
                    dlg.ComName = mMdiParent.NcTree.NODE_GetName();
                    int MachNr = mMdiParent.NcTree.NODE_GetMachineNumber();
                    // For machine numbers 40001 to 40008 the parent's name is prefixed as "Parent:
                    // Name"; for 80400 to 80464 the prefix comes from the parent found in the
                    // range 80110 to 80119.
                    if (MachNr > 40000 && MachNr < 40009)
                    {
                        mMdiParent.NcTree.NODE_SetCurrent(mMdiParent.NcTree.NODE_GetParentID());
                        dlg.ComName = dlg.ComName.Insert(0, mMdiParent.NcTree.NODE_GetName() + ": ");

                    }
                    else if (MachNr > 80399 && MachNr < 80465)
                    {
                        mMdiParent.NcTree.NODE_SetCurrent(mMdiParent.NcTree.NODE_FindParent((int)mRefPlane.Tag, 80110, 80119));
                        dlg.ComName = dlg.ComName.Insert(0, mMdiParent.NcTree.NODE_GetName() + ": ");
                    }
                }
                else if (mbDiff)
                {
                    dlg.ComName = mMdiParent.StrMan.FindStringByKey("Hole");
                }
                else if (!mbDel)
                {
                    dlg.ComName = mMdiParent.StrMan.FindStringByKey("Plate");
                }
                // While the dialog is open, the what-bar and Escape are disabled, and mStep = -1
                // makes the mouse handler return at once. The FormClosed handler restores all
                // three.
                mMdiParent.SetWhatBarEnable(false, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                mStep = -1;

                dlg.Show();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Commits the result of the parameter dialog. Hole mode places a polygonal CNC unit on the
        /// selected plate, or on each of several selected objects. The other modes create a new
        /// plate node, and copy mode also recreates the source plate's holes. The affected bough is
        /// recorded in an UndoNcTreeObj, solids are recomputed and re-tessellated for the view, and
        /// the command goes back to step 1 whether or not the dialog was confirmed.
        /// </summary>
        private void PlateParams_FormClosed(object sender, FormClosedEventArgs e)
        {
            PlateParamsDlg dlg = (PlateParamsDlg)sender;
            int i;
            try
            {
                if (dlg.isOK)
                {
                    if (!mbCopy)
                    {
                        // Outside copy mode every side gets the side type int.MaxValue; a copied
                        // outline is left with the values read from the source plate.
                        mPoly.SetSideType(int.MaxValue);
                    }
                	UndoNcTreeObj UNDO = null;
                    NCTreeStructW TEMPTREE = new NCTreeStructW(false);
                    NCTreeStructW TREE = mMdiParent.NcTree;
                    TREE.SetPlacingTyp(true);
                    int id, iRS, iSides;
                    if (mbDiff)
                    {
                        TREE.CNC_SelectMachineUnit("CNC_Loch_Polygonal");

                        // Replace undo: the bough is copied into TEMPTREE before it is changed, so
                        // undo can restore the old state.
                        UNDO = new UndoNcTreeObj(TREE, eUndoTyp.Replace);
                        // Multi-selection made through the 10129 filter: each object receives its
                        // own hole, with the outline mapped into that node's own reference page.
                        if (mRefPlane.Tag is List<int>)
                        {
                            foreach (int TreeID in (List<int>)mRefPlane.Tag)
                            {
                                TEMPTREE.BOUGH_InsertNode(0, true, TREE, TreeID);
                                UNDO.AddPartialTree(TEMPTREE, TreeID, TreeID);
                                mMdiParent.view.DeleteBoughObjects(TreeID);
                                TREE.NODE_SetCurrent(TreeID);
                                // The reference side follows the plane normal, and the outline
                                // goes from the plane frame into that side's page through mMatrix
                                // times the page's inverse matrix.
                                iRS = NcCollisionCollectionW.GetRefSide(TREE, -1, mRefPlane.N.convertW());
                                mPoly2 = mPoly.Transform(Matrix43.Multiply(mMatrix, TREE.NODE_GetReferencePageTrans(-1, iRS).mpMatrixInv));
                                mPoly2.SetSenseOfRotation(true);
                                TREE.CNC_UnitSetParameter("D", dlg.Thickness);
                                if (dlg.Recess) TREE.CNC_UnitSetParameter("Frei", 1);
                                TREE.CNC_SetReferencePage(iRS);
                                TREE.CNC_PlaceMachineUnit(new XYZW(), mPoly2);
                                TREE.SOLID_Compute(TreeID);
                                // SOLID_CollectionCreate returns the number of tessellatable
                                // solids, and each one is added to the view again.
                                iRS = TREE.SOLID_CollectionCreate(TreeID);
                                for (iSides = 0; iSides != iRS; iSides++)
                                {
                                    mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(TREE, iSides));
                                }
                            }
                            if (!UNDO.disposed) mMdiParent.AddUndo(UNDO);
                            mMdiParent.view.RefreshSolidModel(false);
                            SetStep1();
                            // The early return still runs the finally block, which disposes the
                            // dialog and re-enables the UI.
                            return;
                        }

                        id = (int)mRefPlane.Tag;
                        TREE.NODE_SetCurrent(id);
                        int MachNr = TREE.NODE_GetMachineNumber();

                        // A picked 80400 node is handled through its parent: the backup, the view
                        // deletion and the later roof recomputation act on that parent ID.
                        if (MachNr == 80400)
                        {
                            id = mMdiParent.NcTree.NODE_GetParentID();
                        }

                        TEMPTREE.BOUGH_InsertNode(0, true, TREE, id);
                        UNDO.AddPartialTree(TEMPTREE, id, id);
                        mMdiParent.view.DeleteBoughObjects(id);
                        mPoly.SetSenseOfRotation(true);
                        int iPlateIDForRoofSurface = -1;
                        if (MachNr == 80400)
                        {
                            // This plate is used to see if the roof surface or roof edge is collides.
                            iPlateIDForRoofSurface = TREE.PLATE_Create(dlg.ComName, mPoly, 83013, 0, null);
                        }

                        // Reference page by machine number: 1 for 90001, 40007 and 10506, and 2
                        // for 10502 and 10504; other numbers keep the unit's current page.
                        switch (MachNr)
                        {
                            case 90001:
                            case 40007:
                            case 10506:
                                {
                                    TREE.CNC_SetReferencePage(1);
                                }
                                break;
                            case 10502:
                            case 10504:
                                {
                                    TREE.CNC_SetReferencePage(2);
                                }
                                break;
                                default:
                                break;
                        }

                        // A thickness of 0 leaves the unit's "D" unset, and 83010 nodes never get
                        // one; "La" becomes 1 only when the reference side number is above 2.
                        if (dlg.Thickness != 0 && MachNr != 83010)
                        {
                            TREE.CNC_UnitSetParameter("D", dlg.Thickness);
                            if (NcCollisionCollectionW.GetRefSide(TREE, id, mRefPlane.N.convertW()) > 2)
                            {
                                TREE.CNC_UnitSetParameter("La", 1);
                            }
                        }
                        // Ordinary targets get the polygon as a named CNC unit; InlineDefinition
                        // switches its machine number to 4005.
                        if (MachNr != 80400)
                        {
                            TREE.NODE_SetCurrent(TREE.CNC_PlaceMachineUnit(new XYZW(), mPoly));
                            TREE.NODE_SetName(dlg.ComName);

                            if (dlg.InlineDefinition)
                                TREE.NODE_SetMachineNumber(4005);
                        }
                        else
                        {
                            // Create Aperture:
                            mPoly.SetSideType(RoofSurface.GetRoofEdgeIndex(80311));
                            // The aperture plate 80451 gets bool operation 1 and is joined with
                            // the 83013 plate created above.
                            TREE.NODE_SetCurrent(TREE.PLATE_Create(dlg.ComName, mPoly, 80451, 100, null));
                            TREE.NODE_SetBoolOperation(1);
                            TREE.JOINT_Create("", 0);
                            TREE.JOINT_Add(iPlateIDForRoofSurface);
                            TREE.JOINT_Add(TREE.NODE_GetCurrentID());
                            TREE.NODE_SelectComponent("AUXILIARY_LINE");
                            TREE.NODE_SetCurrent(TREE.NODE_CreateLogicalClient("EDGES"));
                            TREE.NODE_SetMachineNumber(80123);
                            // One edge component per polygon side, from vertex z to z + 1 in local
                            // XY with Z 0; each gets machine number 80311 and the colour blue.
                            for (int z = 0; z != mPoly.Count; ++z)
                            {
                                TREE.NODE_PlaceComponent(SRoof.Roof_Oeffnungskante,
                                    new XYZW(mPoly.Item(z).X, mPoly.Item(z).Y, 0),
                                    new XYZW(mPoly.Item(z + 1).X, mPoly.Item(z + 1).Y, 0),
                                    0, 0, 0);
                                TREE.NODE_ClientSetCurrent(z);
                                TREE.NODE_SetMachineNumber(80311);
                                TreeCNC.SetComponentColor(TREE, -1, System.Drawing.Color.Blue, 0);
                            }

                            // Apertures already under the roof node (80459 to 80465) are placed
                            // again against the new outline before the roof is recomputed.
                            longArrayW Apertures = TREE.BOUGH_GetTreeIDArray(id, 80459, 80465);
                            TreeRoof rootNodeTreeRoof = new TreeRoof(mMdiParent, null);
                            rootNodeTreeRoof.PlaceRoofApertures(Apertures, mPoly, dlg.ComName);

                            Structure rootNodeStructure = new Structure(TREE, mMdiParent.mProject);
                            rootNodeStructure.ComputeRoof(id, true, false, false, false, false);
                        }
                    }
                    else
                    {
                        // For type 10506 the frame is premultiplied by RotationX(0, 1) before the
                        // plate is created.
                        if(dlg.TypeNumber == 10506)
                        mMatrix = Matrix43.Multiply(Matrix43.RotationX(0, 1).ConvertW(), mMatrix);

                        // 83014 plates go under the nearest 40002 parent and are lifted 0.1 along
                        // the plane normal; for example, with N=(0,0,1) an origin at Z 500 moves
                        // to Z 500.1.
                        if (dlg.TypeNumber == 83014)
                        {
                            TREE.NODE_SetAsCurrent(TREE.NODE_FindParent((int)mRefPlane.Tag, 40002));
                            VecXYZW Origin = mMatrix.GetOrigin();
                            mMatrix.SetOrigin(Origin.X + mRefPlane.N.X * 0.1, Origin.Y + mRefPlane.N.Y * 0.1,
                                Origin.Z + mRefPlane.N.Z * 0.1);
                        }
                        else
                            TREE.NODE_SetAsCurrent(mMdiParent.mProject.CurrentBuildSectionID);

                        // The stored matrix is relative to the new parent: mMatrix times the
                        // current node's inverse matrix.
                        id = TREE.PLATE_Create(dlg.ComName, mPoly, dlg.TypeNumber, mdThick, Matrix43.Multiply(mMatrix, TREE.NODE_GetCurrentMatrixInv()));
                        TREE.NODE_SetAsCurrent(id);

                        if (dlg.TypeNumber == 83014)
                        {
                            TreeCNC.SetComponentColor(TREE, -1, System.Drawing.Color.Red, 0);
                        }
                        else
                        {
                            TREE.NODE_AttribSet("Material", dlg.MatName, true);
                            if (dlg.Transparent)
                            {
                                TREE.NODE_AttribSet("VisuMat", "Glas", false);
                            }
                        }
                        // Copy with holes: each stored rung becomes a polygonal CNC unit on the
                        // new plate, with the reference page chosen by type as in the hole branch.
                        if (mbCopy && mPoly.Rungs3D.Count != 0)
                        {
                            TREE.CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                            if(dlg.TypeNumber == 10502 || dlg.TypeNumber == 10504)
                            TREE.CNC_SetReferencePage(2);
                            else if(dlg.TypeNumber == 10506)
                                TREE.CNC_SetReferencePage(1);
                            // From here mMatrixInv maps into the new plate's own frame.
                            mMatrixInv = Matrix43.InvertW(TREE.PLATE_GetMatrix(-1));
                            for (i = 0; i != mPoly.Rungs3D.Count; ++i)
                            {
                                if (mPoly.Rungs3D.Item(i) != null)
                                {
                                    // A negative Flag is minus a source node's tree ID; that
                                    // node's matrix relative to the new plate gives the X/Y shift
                                    // for the rung. For example, Flag -1234 reads node 1234.
                                    if (mPoly.Rungs3D.Item(i).Flag < 0)
                                    {
                                        mMatrix = Matrix43.Multiply(TREE.NODE_GetMatrix(-mPoly.Rungs3D.Item(i).Flag), mMatrixInv);
                                        mPoly.Rungs3D.Item(i).Translate(mMatrix.Get41(), mMatrix.Get42());
                                    }
                                    TREE.NODE_SetCurrent(TREE.CNC_PlaceMachineUnit(new XYZW(), mPoly.Rungs3D.Item(i)));
                                    // mDepth carries the source machine number set in SetStep2.
                                    // NODE_ParentSetCurrent returns to the plate so the next unit
                                    // is placed on it as well.
                                    TREE.NODE_SetMachineNumber((int)mPoly.Rungs3D.Item(i).mDepth);
                                    TREE.NODE_SetName(mNames[i]);
                                    TREE.NODE_ParentSetCurrent(-1, 1, -1);
                                }
                            }
                        }

                        // Place undo records the newly created bough after creation, unlike the
                        // Replace undo taken before a hole.
                        UNDO = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
                        TEMPTREE.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id);
                        UNDO.AddPartialTree(TEMPTREE, id, id);
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.RefreshBoxes();
                    }
                    // Shared tail: id is the new plate, or the hole's target (the parent for
                    // 80400).
                    TREE.SOLID_Compute(id);
                    iSides = TREE.SOLID_CollectionCreate(id);
                    for (i = 0; i != iSides; i++)
                    {
                        mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(TREE, i));
                    }
                    mMdiParent.view.RefreshSolidModel(false);
                    if (!UNDO.disposed) mMdiParent.AddUndo(UNDO);
                    SetStep1();
                }
                else
                {
                    SetStep1();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs on each exit, including the early return and logged errors, so the what-bar
                // and Escape are enabled again.
                dlg?.Dispose();
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
            }
        }

        /// <summary>
        /// Builds a one-object solid preview of the outline in a scratch tree that is discarded
        /// afterwards, so NcTree is not touched. With bAddRunningPoint the polygon is rebuilt from
        /// mPoints plus the cursor, so the last edge follows the mouse; otherwise mPoly is used as
        /// it stands. It also refreshes mPoly2, which GenerateTreePolygon later commits, and
        /// returns null when the model is empty or an error was logged.
        /// </summary>
        protected MBaseObj GenerateModelPolygon(bool bAddRunningPoint)
        {
            try
            {
                D3DSolidModel model = new D3DSolidModel();
                NCTreeStructW temptree = new NCTreeStructW(false);
                if (bAddRunningPoint)
                {
                    mPoly.Clear();
                    foreach (PolyPointW pt in mPoints)
                    {
                        mPoly.Add(pt);
                    }
                    // The cursor is scaled by 100 into tree units before mMatrixInv; for example,
                    // a cursor X of 1.5 enters the transform as 150.
                    mPoly.Add(mMatrixInv.MultPointXY(mSelPoint2.X * 100, mSelPoint2.Y * 100, mSelPoint2.Z * 100));
                    // The last fixed point, second from the end, carries the current offset; the
                    // running point keeps the Z the transform gave it.
                    mPoly.Item(mPoly.Count - 2).Z = mdOffset;
                }
                mPoly2 = mPoly.GetOffsetPolygon();
                temptree.PLATE_Create("", mPoly2, 0, mdThick, mMatrix);
                model.CreateFromNCTreeStruct(temptree, 2, false);
                if (model.objCollection.Count != 0) return model.objCollection[0];
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Builds mMatrix with e3 as its Z axis and origin p * 100 moved d along e3. e1 is e3's
        /// horizontal part turned by 90 degrees and normalised, so local X stays horizontal. For
        /// example, e3=(1,0,0) gives e1=(0,1,0), and a vertical e3 (horizontal length at most
        /// 0.000001) falls back to e1=(1,0,0). e2 = e3 * e1 completes the frame, and mMatrixInv is
        /// its inverse. On error the previous matrices remain.
        /// </summary>
        protected void ComputeTransformMatrix(VecXYZ e3, VecXYZ p, double d)
        {
            try
            {
                VecXYZ e1 = new VecXYZ(), e2;
                double a = Math.Sqrt((e3.X * e3.X) + (e3.Y * e3.Y));

                if (a > 0.000001)
                {
                    e1.X = (-e3.Y / a);
                    e1.Y = (e3.X / a);
                }
                else
                {
                    e1.X = 1;
                    e1.Y = 0;
                }

                e2 = e3 * e1;
                mMatrix = new Matrix43W(e1.X, e1.Y, e1.Z, e2.X, e2.Y, e2.Z, e3.X, e3.Y, e3.Z,
                    (p.X * 100.0) + (e3.X * d), (p.Y * 100.0) + (e3.Y * d), (p.Z * 100.0) + (e3.Z * d));
                mMatrixInv = Matrix43.InvertW(mMatrix);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns to selection. Copy and hole modes select planes with a click helper, delete mode
        /// selects plate faces, and new plates use the HowSelectPlane buttons. The pick filter then
        /// limits which machine numbers can be picked; new-plate mode leaves the filter as it is.
        /// </summary>
        protected virtual void SetStep1()
        {
            // On the constructor's first call no helper exists yet; later calls also clear the
            // previous plate's preview.
            if (mHowCommandStart != null) // Not first operation.
            {
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
            }
            mStep = 1;
            if (mbCopy)
            {
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Plane, -1, false, true);
            }
            else if (mbDiff)
            {
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Plane, -1, false, true);
            }
            else if (mbDel)
            {
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.PlateFace, 1);
            }
            else
            {
                mMdiParent.currentHowBtns = new HowSelectPlane(this, eSelectDialogTypes.finish, eBoxTypes.Plane, 1);
            }

            // Pick filter:
            if (mbCopy)
            {
                // Copy picks 80400 to 80449, 40001 to 40008, 90001 to 90005 and 80460 to 80464
                // (each loop stops before its end value), plus four single numbers.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                for (int i = 80400; i != 80450; i++)
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
                }
                for (int i = 40001; i != 40009; i++)
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
                }
                for (int i = 90001; i != 90006; i++)
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
                }
                for (int i = 80460; i != 80465; i++)
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
                }
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10504);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83010);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80469);
            }
            else if (mbDiff)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40007);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10506);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10501);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(90001);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83010);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83011);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80400);
                // 10129 is added only when the "set" sound is available; picking such objects
                // leads to the multi-object hole path.
                if (mMdiParent.mSounder.IsSoundAvailable((short)EnumSounds.set))
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10129);
                }
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10504);
            }
            else if (mbDel)
            {
                // Delete mode can pick only 83013 faces.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83013);
            }
        }

        /// <summary>
        /// Step 2. Outside copy mode it clears the points and preview and switches picking to
        /// boxes. New plates null mMatrix so the first click builds a fresh frame, while hole mode
        /// keeps the plate frame set in ReturnToParentCmd. Copy mode instead reads the first
        /// selected plate's frame, outline and copyable children, then finishes at once through
        /// mnuFinish_Click.
        /// </summary>
        protected virtual void SetStep2()
        {
            if (!mbCopy)
            {
                mStep = 2;
                mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.box;
                mPoly.Clear();
                mPoints.Clear();
                if (!mbDiff)
                {
                    mMatrix = null;
                }
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                ShowCurrendStatus();
            }
            else
            {
                mRefPlane = ((MBaseObj)mMdiParent.D3DModelCache.boxCollection[0]).mIdentPoint;
                mRefPlane.Tag = ((MBaseObj)mMdiParent.D3DModelCache.boxCollection[0]).mTreeID;
                mMdiParent.NcTree.NODE_SetAsCurrent((int)mRefPlane.Tag);
                PolygonW Poly = mMdiParent.NcTree.PLATE_GetPolygon(-1);
                if (Poly != null)
                {
                    int i, iFlag;
                    mPoly = Poly;
                    mPoly.Rungs3D = new PolygonArrayW();
                    mMatrix = mMdiParent.NcTree.PLATE_GetMatrix(-1);
                    // mSelPoint1 briefly holds the plate's Z axis, the third matrix row.
                    mSelPoint1 = new VecXYZ(mMatrix.Get31(), mMatrix.Get32(), mMatrix.Get33());
                    // -1 when the picked face normal points along the plate's Z axis, +1 when it
                    // points against it, 0 when perpendicular.
                    mPoly.Flag = miMove = -Math.Sign(VecXYZ.Dot(mRefPlane.N, mSelPoint1));
                    // Moves the origin along the plate's Z by off = -0.5 * (miMove + location) *
                    // thickness; for example, miMove -1, location 0 and thickness 80 give 40,
                    // while location 1 gives 0.
                    double off = -0.5 * (miMove + mMdiParent.NcTree.PLATE_GetLocation(-1)) * mMdiParent.NcTree.PLATE_GetThickness(-1);
                    mMatrix.SetOrigin(mMatrix.Get41() + (mSelPoint1.X * off), mMatrix.Get42() + (mSelPoint1.Y * off), mMatrix.Get43() + (mSelPoint1.Z * off));
                    mSelPoint1 = new VecXYZ(mMatrix.Get41(), mMatrix.Get42(), mMatrix.Get43());
                    int MachNr = mMdiParent.NcTree.NODE_GetMachineNumber();
                    // Outside 40000 to 40006, children with machine number 4005, 4000 or 80451 to
                    // 80458 become rungs. Other children add null so indices stay aligned with
                    // Names and mNames.
                    if (MachNr < 40000 || MachNr >= 40007)
                    {
                        longArrayW Names = mMdiParent.NcTree.BOUGH_GetTreeIDArray((int)mRefPlane.Tag, -1, 0);
                        if (Names.Count != 0)
                        {
                            iFlag = 1;
                            // The flag is the child ID times iFlag. It is negative only when the
                            // plate's SOLID_MovementGetX is 0, which later makes the rung shift by
                            // its node matrix.
                            if (mMdiParent.NcTree.SOLID_MovementGetX(-1) == 0)
                            {
                                iFlag = -1;
                            }
                            mNames = new string[Names.Count];
                            for (i = 0; i != Names.Count; ++i)
                            {
                                mMdiParent.NcTree.NODE_SetCurrent(Names.ItemVal(i));
                                MachNr = mMdiParent.NcTree.NODE_GetMachineNumber();
                                if (MachNr == 4005 || MachNr == 4000 || (MachNr >= 80451 && MachNr <= 80458))
                                {
                                    mPoly.Rungs3D.Add(mMdiParent.NcTree.PLATE_GetPolygon(-1));
                                    mPoly.Rungs3D.Item(i).Flag = Names.ItemVal(i) * iFlag;
                                    mPoly.Rungs3D.Item(i).mDepth = MachNr;
                                    mNames[i] = mMdiParent.NcTree.NODE_GetName();
                                }
                                else
                                {
                                    mPoly.Rungs3D.Add(null);
                                }
                            }
                        }
                    }
                    else
                    {
                        longArrayW Names;
                        // For 40000 to 40006, wall layers below 11 copy solids 30002 to 30003 from
                        // the parent; higher layers copy roof openings 41020.
                        if (mMdiParent.NcTree.NODE_GetWallLayerNumber() < 11)
                        {
                            Names = mMdiParent.NcTree.BOUGH_GetTreeIDArray(mMdiParent.NcTree.NODE_GetParentID(), 30002, 30003); // Solids.
                            // With several boxes selected, their outlines are shifted into the
                            // first plate's frame and merged with a tolerance of 1.0.
                            if (mMdiParent.D3DModelCache.boxCollection.Count > 1)
                            {
                                longArrayW FirstNames = new longArrayW(Names);
                                Matrix43W TempMatrix, MatrixInv = mMdiParent.NcTree.NODE_GetCurrentMatrixInv();
                                PolygonArrayW pa = new PolygonArrayW();
                                pa.Add(mPoly);
                                for (i = 1; i != mMdiParent.D3DModelCache.boxCollection.Count; ++i)
                                {
                                    mMdiParent.NcTree.NODE_SetAsCurrent(((MBaseObj)mMdiParent.D3DModelCache.boxCollection[i]).mTreeID);
                                    Names.Add(mMdiParent.NcTree.BOUGH_GetTreeIDArray(mMdiParent.NcTree.NODE_GetParentID(), 30002, 30003)); // Solids.
                                    Poly = mMdiParent.NcTree.PLATE_GetPolygon(-1);
                                    TempMatrix = mMdiParent.NcTree.NODE_GetCurrentMatrixInv();
                                    MachNr = mMdiParent.NcTree.NODE_GetMachineNumber();
                                    // 40007 and 40008 shift by the X and Z origin differences,
                                    // others by X and Y; for example, inverse origins X 0 and X
                                    // -500 give a shift of 500.
                                    if (MachNr == 40007 || MachNr == 40008)
                                    {
                                        Poly.Translate(MatrixInv.Get41() - TempMatrix.Get41(), MatrixInv.Get43() - TempMatrix.Get43());
                                    }
                                    else
                                    {
                                        Poly.Translate(MatrixInv.Get41() - TempMatrix.Get41(), MatrixInv.Get42() - TempMatrix.Get42());
                                    }
                                    pa.Add(Poly);
                                }
                                pa = PolygonW.BoolUnion(pa, 1.0);
                                // Only one merged outline is accepted; otherwise mPoly stays the
                                // first outline and only the first plate's solids are copied.
                                if (pa.Count == 1)
                                {
                                    pa.Item(0).Rungs3D = mPoly.Rungs3D;
                                    mPoly = pa.Item(0);
                                }
                                else
                                {
                                    Names = FirstNames;
                                }
                            }
                        }
                        else
                        {
                            Names = mMdiParent.NcTree.BOUGH_GetTreeIDArray(mMdiParent.NcTree.NODE_GetParentID(), 41020, 41020); // roof opening.
                        }
                        if (Names.Count != 0)
                        {
                            mNames = new string[Names.Count];
                            for (i = 0; i != Names.Count; ++i)
                            {
                                mMdiParent.NcTree.NODE_SetAsCurrent(Names.ItemVal(i));
                                mNames[i] = mMdiParent.NcTree.NODE_GetName();
                                mPoly.Rungs3D.Add(mMdiParent.NcTree.PLATE_GetPolygon(-1));
                                // These rungs always get negative flags, so they are shifted by
                                // their node matrix, and machine number 4005.
                                mPoly.Rungs3D.Item(i).Flag = -Names.ItemVal(i);
                                mPoly.Rungs3D.Item(i).mDepth = 4005;
                            }
                        }
                    }
                    // With a null sender in copy mode this goes straight to CreatePlateNode.
                    mnuFinish_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Menu for a right click at step 4 with more than two points: the first entry removes the
        /// last point, the second closes the outline. It is shown at the current mouse position in
        /// screen coordinates.
        /// </summary>
        protected void ShowContextMenu()
        {
            mMdiParent.ContextMenuStrip = new ContextMenuStrip();
            mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("Zurueck"));
            mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("Fertig"));
            mMdiParent.ContextMenuStrip.Items[0].Click += new EventHandler(mnuGoBack_Click);
            mMdiParent.ContextMenuStrip.Items[1].Click += new EventHandler(mnuFinish_Click);
            mMdiParent.ContextMenuStrip.Show(mChildView.PointToScreen(mChildView.PointToClient(Control.MousePosition)));
            mMdiParent.ContextMenuStrip.Refresh();
        }

        /// <summary>
        /// Drops the last fixed point. The right click that opened the menu had already decremented
        /// mStep to 3; the increment restores step 4 so entry continues. In ortho mode mRefPlane.P
        /// moves to the new last point in world space (mMatrix, then times 0.01), so the constraint
        /// starts there.
        /// </summary>
        protected virtual void mnuGoBack_Click(object sender, EventArgs e)
        {
            try
            {
                mPoints.RemoveAt(mPoints.Count - 1);
                mStep++;
                if (mMoveOrtho)
                {
                    PolyPointW temp = mMatrix.MultPoint(mPoints[mPoints.Count - 1]);
                    mRefPlane.P = new VecXYZ(temp.X * 0.01, temp.Y * 0.01, temp.Z * 0.01);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Closes the outline. Copy mode goes straight to node creation. Otherwise mPoly is rebuilt
        /// from the fixed points, previewed (which refreshes mPoly2) and, with F4 on, the closing
        /// edge is checked in the dialog; a cancel or a closing edge under 0.1 returns to step 4.
        /// Holes then commit at once. New plates finished from the menu (non-null sender) go to
        /// step 5 to pick the X direction.
        /// </summary>
        protected virtual void mnuFinish_Click(object sender, EventArgs e)
        {
            if (mbCopy)
            {
                CreatePlateNode();
            }
            else
            {
                mPoly.Clear();
                foreach (PolyPointW pt in mPoints) mPoly.Add(pt);
                MBaseObj test = GenerateModelPolygon(false);
                if (test != null)
                {
                    mMdiParent.view.ClearRunningObjs();
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.D3DModelCache.boxCollection.Add(test);
                    mMdiParent.view.RefreshBoxes();
                }
                if (mbShowDlg)
                {
                    if (!ShowParamsDialog(true))
                    {
                        mStep = 4;
                        return;
                    }
                }
                if (mbDiff)
                {
                    CreatePlateNode();
                }
                else if (sender != null)
                {
                    mStep = 5;
                    mTextStepExt = mMdiParent.StrMan.FindStringByKey("CLICK-Wei-Zu-Fer");
                    mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.plane;
                    ShowCurrendStatus();
                }
            }
        }
        #endregion

        #region Events and event handlers
        /// <summary>
        /// Runs when the selection helper finishes. Copy mode only refreshes the status; its work
        /// starts in OnCmdComeBack. Otherwise the first selected box becomes the reference plane.
        /// Holes take their frame either from the selected plate (thickness, matrix, location) or,
        /// for 10129 objects, from the plane with thickness 0 and every selected ID in Tag. Delete
        /// waits for a click at step 2, and new plates hide the toolbar; hole and new-plate modes
        /// then enter SetStep2.
        /// </summary>
        public override void ReturnToParentCmd(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (mbCopy)
                {
                    ShowCurrendStatus();
                    return;
                }
                MBaseObj ScreenPlane = (MBaseObj)mMdiParent.D3DModelCache.boxCollection[0];
                mRefPlane = ScreenPlane.mIdentPoint;
                mRefPlane.Tag = ScreenPlane.mTreeID;
                if (mbDiff)
                {
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                    if (ScreenPlane.mFilterNumber == 10129)
                    {
                        ComputeTransformMatrix(mRefPlane.N, mRefPlane.P, 0);
                        mdThick = 0;
                        List<int> tempIDTreeMulti = new List<int>(mMdiParent.D3DModelCache.boxCollection.Count);
                        foreach (MBaseObj obj in mMdiParent.D3DModelCache.boxCollection) tempIDTreeMulti.Add(obj.mTreeID);
                        mRefPlane.Tag = tempIDTreeMulti;
                    }
                    else
                    {
                        mMdiParent.NcTree.NODE_SetAsCurrent(ScreenPlane.mTreeID);
                        mdThick = mMdiParent.NcTree.PLATE_GetThickness(-1);
                        mMatrix = mMdiParent.NcTree.PLATE_GetMatrix(-1);
                        mMatrixInv = Matrix43.InvertW(mMatrix);
                        mPoly.Flag = mMdiParent.NcTree.PLATE_GetLocation(-1);
                    }
                    mSelPoint1 = new VecXYZ(mMatrix.Get31(), mMatrix.Get32(), mMatrix.Get33());
                }
                else if (mbDel)
                {
                    mStep = 2;
                    mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;
                    ShowCurrendStatus();
                    return;
                }
                else
                {
                    mMdiParent.howToolbar.Hide();
                }
                SetStep2();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// A right button resets the surface and stops; copy mode continues in SetStep2, the other
        /// modes in ReturnToParentCmd.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            if (cmdArgs.isMouseButtonRigth)
            {
                mMdiParent.ResetRaltaliaSurface();
                return;
            }
            if (mbCopy)
            {
                SetStep2();
                return;
            }
            ReturnToParentCmd(sender, cmdArgs);
        }

        /// <summary>
        /// Click handler and step machine. A right click first decrements mStep and acts on the
        /// lowered value. From step 1 it leaves the command, from 2 or 5 it restarts selection, and
        /// from 3 it restarts the points. From 4 it offers the menu or drops the second point, and
        /// from 6 or 7 it only refreshes the status. A left click first moves mRefPlane.P to the
        /// cursor point, then advances the current step.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mChildView.IsBeingDragged) return;
                if (mMouseButtonRigth)
                {
                    switch (--mStep)
                    {
                        case 0:
                            mMdiParent.CommandsClear(true);
                            break;
                        case 1:
                        case 4:
                            SetStep1();
                            break;
                        case 2:
                            SetStep2();
                            break;
                        case 3:
                            // With only two points the second is removed, leaving one fixed point
                            // at step 3; in ortho mode the reference point goes back to mP1.
                            if (mPoints.Count > 2)
                            {
                                ShowContextMenu();
                                mMdiParent.ContextMenuStrip = null;
                            }
                            else
                            {
                                mTextStepExt = mMdiParent.StrMan.sel.Pt_Sel + mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;
                                ShowCurrendStatus();
                                mPoly.Clear();
                                mPoints.RemoveAt(1);
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.RefreshBoxes();
                                if (mMoveOrtho) mRefPlane.P = mP1;
                            }
                            break;
                        case 5:
                        case 6:
                            mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;
                            ShowCurrendStatus();
                            break;
                        default:
                            break;
                    }
                    return;
                }
                mRefPlane.P = mSelPoint2;
                switch (mStep)
                {
                    case 2:
                        if (mbDel)
                        {
                            CreatePlateNode();
                        }
                        else
                        {
                            // New plates have no frame yet, so one is built from the plane normal
                            // at the clicked point. That point becomes the local origin, and the
                            // first added point is about (0,0,0).
                            if (mMatrix == null)
                            {
                                ComputeTransformMatrix(mRefPlane.N, mRefPlane.P, 0);
                            }
                            mPoints.Add(mMatrixInv.MultPointXY(mSelPoint2.X * 100, mSelPoint2.Y * 100, mSelPoint2.Z * 100));
                            mStep++;
                        }
                        break;
                    case 3:
                        // The F4 hint is shown except for holes and CmdInfoSurface.
                        if(!mbDiff
                            && !(this is Generell.CmdInfoSurface))
                        {
                            mTextStepExt = mMdiParent.StrMan.FindStringByKey("TST-W-F4");
                            ShowCurrendStatus();
                        }
                        // Step 4 is reached only when the first segment is at least 0.1 long and
                        // the dialog, if shown, was confirmed.
                        if (ShowParamsDialog(false)) mStep++;
                        break;
                    case 4:
                        // Further points are added while the command stays in step 4.
                        ShowParamsDialog(false);
                        break;
                    case 5:
                        // The start of the X direction is fixed; mP1 keeps the start set by the
                        // last mouse move in step 5.
                        mStep++;
                        ShowCurrendStatus();
                        break;
                    case 6:
                        // The end of the direction was placed in mRefPlane.P by this click.
                        CreatePlateNode();
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Commits without the X-direction step. At step 4 with exactly two points, they span a
        /// rectangle whose length and width can be edited; a cancel returns to step 2. mP1 and
        /// mParams are cleared so GenerateTreePolygon uses the first edge as X and reads no older
        /// dialog values. At step 6 the picked start is discarded the same way.
        /// </summary>
        public override void OnContainerDoubleClick(object sender, EventArgs e)
        {
            if (mStep == 4)
            {
                if (mPoints.Count == 2)
                {
                    mMdiParent.view.ClearRunningObjs();
                    CmdCreateRectPlate rect = new CmdCreateRectPlate(mMdiParent, mPoints[0], mPoints[1]);
                    rect.mMatrix = mMatrix;
                    rect.mPoly.Flag = mPoly.Flag;
                    rect.ShowPreview(false);
                    mPoly2 = rect.mPoly;
                    // Length and width come from opposite corners 0 and 2; for example, (0,0) and
                    // (1200,-600) give 1200 and 600.
                    double length = Math.Abs(mPoly2.Item(2).X - mPoly2.Item(0).X);
                    double width = Math.Abs(mPoly2.Item(2).Y - mPoly2.Item(0).Y);
                    using (AuxLineParaDlg dlg = new AuxLineParaDlg(rect, length, width, mMdiParent.StrMan.FindStringByKey("Laenge"), mMdiParent.StrMan.FindStringByKey("Breite"), eMeasureTyp.distance))
                    {
                        dlg.ShowDialog();
                        if (!dlg.isOK)
                        {
                            SetStep2();
                            return;
                        }
                    }
                }
                mP1 = null;
                mParams = null;
                GenerateTreePolygon(mMdiParent.NcTree);
            }
            else if (mStep == 6)
            {
                mP1 = null;
                CreatePlateNode();
            }
        }

        /// <summary>
        /// Rubber band and previews. The handler returns in delete mode and while the dialog is
        /// open (mStep -1). Steps 2 and 5 track the start point in mP1. Steps 3 and 6 draw from mP1
        /// to the cursor, step 3 as a box line and step 6 as an arrow. Step 4 previews the whole
        /// outline with the cursor as the running point. Ortho mode constrains mSelPoint2 against
        /// mRefPlane.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (mbDel || mStep < 0) return;
            try
            {
                base.OnContainerMouseMove(sender, e);
                if (mChildView.IsBeingDragged || mMouseButtonRigth || mRefPlane == null)
                {
                    return;
                }
                mMdiParent.view.ClearRunningObjs();
                // Fills both cursor points for the plane; a null mSelPoint1 skips drawing but
                // still refreshes.
                Get_RunningCursorPointsOnPlane(mRefPlane, ref mSelPoint1, ref mSelPoint2);
                switch (mStep)
                {
                    case 2:
                    case 5:
                        if (mSelPoint1 != null)
                        {
                            mP1 = mSelPoint2;
                            AddRuningCursorObj(mSelPoint1, System.Drawing.Color.Blue);
                            AddRuningCursorObj(mSelPoint2, System.Drawing.Color.Red);
                            AddRunningArrowObj(mSelPoint1, mSelPoint2);
                        }
                        mMdiParent.view.RefreshRunnings();
                        break;
                    case 3:
                    case 6:
                        if (mSelPoint1 != null)
                        {
                            mMdiParent.D3DModelCache.runningCollection.Add(new CrossObj(mP1, System.Drawing.Color.Red));
                            if (mMoveOrtho) mSelPoint2.TransformOrtho(mRefPlane);
                            if (mStep == 3) // Polygon.
                            {
                                mMdiParent.D3DModelCache.boxCollection.Clear();
                                mMdiParent.D3DModelCache.boxCollection.Add(new Line3DObj(mP1, mSelPoint2, eBoxTypes.None, -1, -1, 0));
                            }
                            else
                            {
                                AddRunningArrowObj(mP1, mSelPoint2);
                            }
                            AddRuningCursorObj(mSelPoint1, System.Drawing.Color.Blue);
                            AddRuningCursorObj(mSelPoint2, System.Drawing.Color.Red);
                            AddRunningArrowObj(mSelPoint1, mSelPoint2);
                        }
                        mMdiParent.view.RefreshBoxes();
                        break;
                    case 4:
                        if (mSelPoint1 != null)
                        {
                            if (mMoveOrtho) mSelPoint2.TransformOrtho(mRefPlane);
                            MBaseObj polygon = GenerateModelPolygon(true);
                            if (polygon != null)
                            {
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.D3DModelCache.boxCollection.Add(polygon);
                            }
                            AddRuningCursorObj(mSelPoint1, System.Drawing.Color.Blue);
                            AddRuningCursorObj(mSelPoint2, System.Drawing.Color.Red);
                            AddRunningArrowObj(mSelPoint1, mSelPoint2);
                        }
                        mMdiParent.view.RefreshBoxes();
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Ctrl+W after step 3 (not for holes) cycles the thickness side and redraws through the
        /// mouse handler; F4 toggles the segment dialog for this and later commands.
        /// </summary>
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if (mbDel) return;
            try
            {
                if (!mbDiff && e.Control && e.KeyCode == Keys.W && mStep > 3)
                {
                    // Cycle example: 1 increments to 2, which wraps to -1.
                    if (++miMove > 1) miMove = -1;
                    mPoly.Flag = miMove;
                    OnContainerMouseMove(mChildView, null);
                }
                else if (e.KeyCode == Keys.F4)
                {
                    mbShowDlg = !mbShowDlg;
                    ShowCurrendStatus();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region ICmdBase Members
        /// <summary>
        /// The status line shows the function name, plus the F4 state except in delete mode or step
        /// 1; the to-do text is the step text with the extra hint in parentheses when set.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            if (mbDel || mStep == 1)
            {
                mMdiParent.SetStatusBarText_Function(mTextFunction);
            }
            else if (mbShowDlg)
            {
                mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-on"));
            }
            else
            {
                mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-off"));
            }
            if (mTextStepExt != null && mTextStepExt.Length != 0)
            {
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + " ( " + mTextStepExt + " )");
            }
            else
            {
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep));
            }
        }

        /// <summary>
        /// Dialog preview callbacks; all three redraw the outline from mParams.
        /// </summary>
        public override void RefreshPreview1(double disInMeter)
        {
            RefreshPolygon();
        }

        public override void RefreshPreview2(double disInMeter)
        {
            RefreshPolygon();
        }

        public override void RefreshPreview3(double disInMeter)
        {
            RefreshPolygon();
        }

        /// <summary>
        /// Preview driven by the parameter dialog's controls: a DoubleBox sets the thickness, a
        /// CheckBoxX sets it to 0, and any other non-null sender cycles the side; a null sender
        /// only redraws. It uses mPoly and mMatrix directly, with no offset polygon.
        /// </summary>
        public void UpdatePreview(object sender, EventArgs e)
        {
            try
            {
                if (sender is DoubleEdit.DoubleBox)
                {
                    mdThick = ((DoubleEdit.DoubleBox)sender).dValue;
                }
                else if (sender is DevComponents.DotNetBar.Controls.CheckBoxX)
                {
                    mdThick = 0;
                }
                else if (sender != null)
                {
                    if (++miMove > 1) miMove = -1;
                }
                NCTreeStructW temptree = new NCTreeStructW(false);
                D3DSolidModel model = new D3DSolidModel();
                mPoly.Flag = miMove;
                temptree.PLATE_Create("", mPoly, 0, mdThick, mMatrix);
                model.CreateFromNCTreeStruct(temptree, 2, false);
                MBaseObj polygon = model.objCollection[0];
                if (polygon == null) return;
                polygon.mFilterNumber = -1;
                mMdiParent.view.ClearBoxes();
                mMdiParent.D3DModelCache.boxCollection.Add(polygon);
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Checks and records one segment. bFinish tests the closing edge from the last point back
        /// to the first. Otherwise the segment is the last edge of mPoly, or first point to cursor
        /// while mPoly has at most two points. Segments under 0.1 are refused. With F4 off the
        /// cursor point is appended at once; with F4 on a modal dialog shows length, angle and
        /// offset.
        /// </summary>
        protected bool ShowParamsDialog(bool bFinish)
        {
            double dx, dy;
            if (bFinish)
            {
                dx = mPoints[0].X - mPoints[(mPoints.Count - 1)].X;
                dy = mPoints[0].Y - mPoints[(mPoints.Count - 1)].Y;
            }
            else
            {
                if (mPoly.Count > 2)
                {
                    dx = mPoly.Item(mPoly.Count - 1).X - mPoly.Item(mPoly.Count - 2).X;
                    dy = mPoly.Item(mPoly.Count - 1).Y - mPoly.Item(mPoly.Count - 2).Y;
                }
                else
                {
                    mPoly.Clear();
                    mPoly.Add(mPoints[0]);
                    mPoly.Add(mMatrixInv.MultPointXY(mSelPoint2.X * 100, mSelPoint2.Y * 100, mSelPoint2.Z * 100));
                    dx = mPoly.Item(1).X - mPoints[0].X;
                    dy = mPoly.Item(1).Y - mPoints[0].Y;
                }
            }
            double dDistance = Math.Sqrt((dx * dx) + (dy * dy));
            if (dDistance < 0.1)
            {
                return false;
            }
            else if (!mbShowDlg)
            {
                mPoints[(mPoints.Count - 1)].Z = mdOffset;
                mPoints.Add(mMatrixInv.MultPointXY(mSelPoint2.X * 100, mSelPoint2.Y * 100, mSelPoint2.Z * 100));
                return true;
            }

            // Angle over the full circle in degrees; for example, dx 0 and dy -5 give acos(0) = 90
            // degrees, then 360 - 90 = 270.
            double dAngle = Math.Acos(dx / dDistance);
            if (dy < 0) dAngle = ((Math.PI * 2) - dAngle);

            using (mParams = new AuxLineParaDlg(this, dDistance, dAngle / Math.PI * 180, mdOffset, mMdiParent.StrMan.FindStringByKey("Laenge"), null, null, eMeasureTyp.length, !bFinish))
            {
                mParams.ShowDialog();
                if (bFinish) return mParams.isOK;
                if (mParams.isOK)
                {
                    // The offset goes onto the last fixed point and is reused. The appended point
                    // is mPoly's last point, which RefreshPolygon may have moved to the dialog's
                    // length and angle.
                    mPoints[(mPoints.Count - 1)].Z = mdOffset = mParams.mDistance3;
                    mPoints.Add(mPoly.Item(mPoly.Count - 1));
                    if (mPoly.Count == 1) mStep = 2;
                }
                else if (mPoints.Count < 2)
                {
                    // A cancelled first segment discards the temporary two-point outline.
                    mPoly.Clear();
                }
                return mParams.isOK;
            }
        }

        /// <summary>
        /// Dialog preview. When mPoly and mPoints have equal counts (finishing, with mPoly rebuilt
        /// from the fixed points), only the last Z is set. Otherwise the running point is placed at
        /// length mDistance and angle mDistance2 from the last fixed point, and the offset is
        /// stored on that point; for example, A=(100,0), length 200 and 90 degrees give B of about
        /// (100,200). Three or more points show a solid, two a red line from mP1.
        /// </summary>
        private void RefreshPolygon()
        {
            try
            {
                PolyPointW last = null, A, B = null;
                if (mPoly.Count == mPoints.Count) // Only if z has been inputted.
                {
                    mPoly.Item(mPoly.Count - 1).Z = mParams.mDistance3;
                }
                else if (mParams != null)
                {
                    double dAngle = mParams.mDistance2 * Math.PI / 180;
                    A = mPoints[mPoints.Count - 1];
                    B = mPoly.Item(mPoly.Count - 1);
                    B.X = (A.X + (mParams.mDistance * Math.Cos(dAngle)));
                    B.Y = (A.Y + (mParams.mDistance * Math.Sin(dAngle)));
                    A.Z = mdOffset = mParams.mDistance3;
                }

                if (mPoly.Count > 2)
                {
                    MBaseObj polygon = GenerateModelPolygon(false);
                    if (polygon != null)
                    {
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.D3DModelCache.boxCollection.Add(polygon);
                        mMdiParent.view.RefreshBoxes();
                    }
                }
                else
                {
                    mMdiParent.view.ClearRunningObjs();
                    if (mPoly.Count == 2)
                    {
                        // The local point is mapped to world space by mMatrix and scaled by 0.01
                        // back to view units, with Z set to 0.
                        last = mMatrix.MultPoint(new PolyPointW(B.X, B.Y, 0));
                        mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(mP1, new VecXYZ(last.X * 0.01, last.Y * 0.01, 0), System.Drawing.Color.Red));
                    }
                    mMdiParent.view.RefreshRunnings();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Delete mode removes the selected face's node and rebuilds its parent's solids; when that
        /// parent is 80400, the grandparent is used and the roof is recomputed. All other modes
        /// continue in GenerateTreePolygon.
        /// </summary>
        protected void CreatePlateNode()
        {
            try
            {
                int i, Count;
                if (mbDel)
                {
                    int TreeID = mMdiParent.NcTree.NODE_GetParentID((int)mRefPlane.Tag, 1);
                    mMdiParent.NcTree.NODE_SetCurrent(TreeID);
                    if (mMdiParent.NcTree.NODE_GetMachineNumber() == 80400)
                    {
                        TreeID = mMdiParent.NcTree.NODE_GetParentID(TreeID, 1);
                    }
                    UndoNcTreeObj myUNDO = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                    //For Undo:
                    NCTreeStructW myTempTree = new NCTreeStructW(false);
                    // The bough is backed up before BOUGH_Delete so the Replace undo can restore
                    // it.
                    myTempTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, TreeID);
                    myUNDO.AddPartialTree(myTempTree, TreeID, TreeID);
                    mMdiParent.view.DeleteBoughObjects(TreeID);
                    mMdiParent.NcTree.BOUGH_Delete((int)mRefPlane.Tag);
                    // The current node's machine number is tested again after the delete to decide
                    // on the roof recomputation.
                    if (mMdiParent.NcTree.NODE_GetMachineNumber() == 80400)
                    {
                        Structure rootNodeStructure = new Structure(mMdiParent.NcTree, mMdiParent.mProject);
                        rootNodeStructure.ComputeRoof(TreeID, true, false, true, true, false);
                    }
                    mMdiParent.NcTree.SOLID_Compute(TreeID);
                    Count = mMdiParent.NcTree.SOLID_CollectionCreate(TreeID);
                    for (i = 0; i != Count; ++i)
                    {
                        mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(mMdiParent.NcTree, i));
                    }
                    mMdiParent.view.RefreshSolidModel(false);
                    if (!myUNDO.disposed) mMdiParent.AddUndo(myUNDO);
                    SetStep1();
                }
                else
                {
                    GenerateTreePolygon(mMdiParent.NcTree);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Overload with no arguments that forwards nulls to the base mouse handler.
        /// </summary>
        protected void OnContainerMouseMove()
        {
            base.OnContainerMouseMove(null, null);
        }

        /// <summary>
        /// Merges p2 into p1 at a pair of near-horizontal edges that lie on the same Y. Both are
        /// temporarily closed by repeating vertex 0 so their last edges are tested as well.
        /// Item(i++) reads an edge's start and Item(i) its end, so after a match i and j index the
        /// edges' end vertices. p2's vertices, starting at j and wrapping round, are appended when
        /// p1's match is its closing edge, or inserted at i otherwise.
        /// </summary>
        private void Polygon_Union(PolygonW p1, PolygonW p2)
        {
            int i, j = 0;
            int i3;
            int c1 = p1.Count, c2 = p2.Count;
            p1.Add(p1.Item(0));
            p2.Add(p2.Item(0));
            bool b = false;
            for (i = 0; i != c1; )
            {
                if (Math.Abs(p1.Item(i++).Y - p1.Item(i).Y) < 0.01)
                {
                    for (j = 0; j != c2; )
                    {
                        if (Math.Abs(p2.Item(j++).Y - p2.Item(j).Y) < 0.01)
                        {
                            // Tolerance 0.01 in Y; for example, 500.004 and 500 count as the same
                            // line.
                            if (Math.Abs(p2.Item(j).Y - p1.Item(i).Y) < 0.01)
                            {
                                b = true;
                                break;
                            }
                        }
                    }
                    if (b) break;
                }
            }
            // Without a matching pair nothing is merged.
            if(!b) return;
            p1.RemoveAt(c1);
            p2.RemoveAt(c2);
            if (i == c1) // First polygon. 
            {
                for (i3 = j; i3 < c2; i3++)
                {
                    p1.Add(p2.Item(i3));
                }
                for (i3 = 0; i3 < j; i3++)
                {
                    p1.Add(p2.Item(i3));
                }
            }
            else // Second polygon.
            {
                for (i3 = j; i3 < c2; i3++)
                {
                    p1.Insert(i++, p2.Item(i3));
                }
                for (i3 = 0; i3 < j; i3++)
                {
                    p1.Insert(i++, p2.Item(i3));
                }
            }
            // Merging may leave collinear points, so alignment is checked on the result.
            p1.CheckPointAligning(false);
        }
        #endregion
    }
}
