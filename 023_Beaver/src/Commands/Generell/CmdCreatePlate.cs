/*
 * Runs an interactive 3D command that, depending on its flags, draws a new plate on a picked
 * plane, copies an existing plate together with its holes, cuts a polygonal hole into a plate, or
 * deletes a hole. Progress is kept in mStep: container clicks move it forward, a right click moves
 * it back, and mouse moves draw the running preview for the current step. Picked points are scaled
 * by 100 and turned into plane-local coordinates through mMatrixInv before they go into mPoints;
 * mMatrix maps them back to world space. CreatePlateNode writes the result into the parent's
 * NcTree, records an undo entry, rebuilds the affected solids and restarts at step 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MCppLink;
using DoubleEdit;
using Beaver.Forms;
using Beaver.Buttons;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using BeaverDll;
using Beaver.Undo;

namespace Beaver.Commands.Generell
{
    /// <summary>
    /// The three flags choose the mode: mbDiff cuts a hole, mbDel deletes one, mbCopy copies a
    /// plate, and all three false draws a new plate. The constructor tests mbDiff first, then
    /// mbDel, then mbCopy, so if several flags are set the earlier one sets the prompt texts.
    /// </summary>
    public class CmdCreatePlate : CmdMdiBase
    {
        /// <summary>
        /// Parameter dialog of the segment being drawn; it is kept in a field so RefreshPolygon can
        /// read its current length and angle while the dialog is open.
        /// </summary>
        private AuxLineParaDlg mParams;
        /// <summary>
        /// Confirmed polygon vertices in plane-local, scaled coordinates; a new point is appended
        /// only after ShowParamsDialog accepts it.
        /// </summary>
        protected List<PolyPointW> mPoints;
        /// <summary>
        /// Working polygon, used for previews and for the final plate; in copy mode it is replaced
        /// by the outline read from the picked plate.
        /// </summary>
        protected PolygonW mPoly = new PolygonW();
        /// <summary>
        /// mMatrix maps plane-local coordinates to world space and mMatrixInv is its inverse; a
        /// null mMatrix at step 2 means the plane frame is built from the first clicked point.
        /// </summary>
        protected Matrix43W mMatrix, mMatrixInv;
        /// <summary>
        /// Picked plane or plate; Tag holds its tree ID, and P is overwritten first with the first
        /// clicked point and later with the second direction point.
        /// </summary>
        protected EqPlane mRefPlane;
        /// <summary>
        /// First direction point, updated by mouse moves at steps 2 and 5; GenerateTreePolygon uses
        /// it with mRefPlane.P to orient the new plate.
        /// </summary>
        protected VecXYZ mP1;
        /// <summary>
        /// Static, so the last thickness entered carries over to later instances of the command.
        /// </summary>
        protected static double mdThick = 10;
        /// <summary>
        /// miMove cycles through 0, 1, -1 and is stored negated in mPoly.Flag; mIndex is the point
        /// index returned by CheckLastPoint, with -1 meaning no confirmed point is removed.
        /// </summary>
        public int miMove, mIndex;
        public bool mbCopy, mbDiff, mbDel;
        public object AktSender;
        /// <summary>
        /// Static toggle flipped by F4; when false, a segment is accepted without opening the
        /// length/angle dialog.
        /// </summary>
        protected static bool mbShowDlg = true;

        public CmdCreatePlate(MDIParent parent) : base(parent) { }

        public CmdCreatePlate(MDIParent parent,bool bCopy,bool bDiff,bool bDel,object sender):base(parent)
        {
            // The sender is only stored in the command and is not read again within it.
            mbCopy = bCopy;
            mbDiff = bDiff;
            mbDel = bDel;
            AktSender = sender;
            // Copy and delete modes leave mPoints null and follow paths that do not fill the point
            // list.
            if (!mbCopy && !mbDel)
                mPoints = new List<PolyPointW>();
            if (mbDiff)
            {
                mTextFunction =((ButtonItem)mMdiParent.mnuCreateHole).Text;
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelPlate");
                mTextStep2 = mMdiParent.StrMan.sel.Pt_Sel;
            }
            else if (mbDel)
            {
                mTextFunction = ((ButtonItem)mMdiParent.mnuDeleteHole).Text;
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelHole");
                mTextStep2 = mMdiParent.StrMan.genRL.Ausw_Best;
            }
            else if (mbCopy)
            {
                mTextFunction = ((ButtonItem)mMdiParent.mnuCreatePlate_Cop).Text;
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea");
            }
            else
            {
                mTextFunction =((ButtonItem)mMdiParent.mnuCreatePlate_Pts).Text;
                mTextStep1 = mMdiParent.StrMan.sel.Ziel_Eben_Sel;
                mTextStep2 = mMdiParent.StrMan.sel.Pt_Sel;
                mTextStep5 = mMdiParent.StrMan.FindStringByKey("StartPtAxisX");
                mTextStep6 = mMdiParent.StrMan.FindStringByKey("EndPtAxisX");
                mTextStep7 = mMdiParent.StrMan.keeCom.CLICK_Best;
            }
            // Every mode starts at plane/object selection; SetStep1 also installs the pick filter
            // for the mode.
            SetStep1();
        }
        #region "private Methode"
        //**************************************************************************
        private int GenerateTreePolygon(NCTreeStructW tree)
        {
            try
            {
                // In copy mode mPoly already holds the outline read in SetStep2, so it is not
                // rebuilt from mPoints.
                if (!mbCopy)
                {
                    mPoly.Clear();
                    foreach (PolyPointW pt in mPoints)
                        mPoly.Add(pt);
                    // Plain plate mode only: the frame is reoriented so the second direction point
                    // lies along the plate's in-plane direction, measured from mP1.
                    if (!mbDiff)
                    {
                        // Both direction points are mapped into the current plane-local frame, so
                        // dir lies in the plane (its Z is forced to 0).
                        PolyPointW srcPt = mMatrixInv.MultPointXY(mP1.X, mP1.Y, mP1.Z);
                        PolyPointW refPt = mMatrixInv.MultPointXY(mRefPlane.P.X, mRefPlane.P.Y, mRefPlane.P.Z);
                        VecXYZ dir = new VecXYZ(refPt.X - srcPt.X, refPt.Y - srcPt.Y, 0);
                        dir.Normalize();
                        // A pure in-plane rotation built from dir (cosine and sine terms) with
                        // zero translation; it replaces mMatrixInv and rotates the stored polygon
                        // into the new orientation.
                        mMatrixInv = new Matrix43W(dir.X, -dir.Y, 0, dir.Y, dir.X, 0, 0, 0, 1, 0, 0, 0);
                        mPoly.Trans(mMatrixInv);
                        // The same direction in world space becomes the first axis of the new
                        // mMatrix; N, the product of the plane normal and dir, is the second axis,
                        // and the normal stays the third.
                        dir = new VecXYZ(mRefPlane.P.X - mP1.X, mRefPlane.P.Y - mP1.Y, mRefPlane.P.Z - mP1.Z);
                        dir.Normalize();
                        VecXYZ N = mRefPlane.N * dir;
                        // mP1 takes the X and Y of the current origin, so the Set call below keeps
                        // the matrix origin and changes only the axes.
                        mP1 = new VecXYZ(mMatrix.Get41(), mMatrix.Get42(), mP1.Z);
                        mMatrix.Set(dir.X, dir.Y, dir.Z, N.X, N.Y, N.Z, mRefPlane.N.X, mRefPlane.N.Y, mRefPlane.N.Z,
                            mP1.X, mP1.Y, mMatrix.Get43());
                    }
                }
                // A plate needs at least three vertices; fewer reports a message and returns -1,
                // so CreatePlateNode builds no solid.
                if (mPoly.Count < 3)
                {
                    MessageBox.Show(mMdiParent.StrMan.FindStringByKey("Kein_Polygon"),
                        mMdiParent.StrMan.FindStringByKey("Polygon"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return -1;
                }
                // The dialog gets the static thickness as its start value and supplies name, type
                // number and material; a cancel returns -1 before the tree is touched.
                using (PlateParamsDlg dlg = new PlateParamsDlg(this, mdThick))
                {
                    if (mbCopy) dlg.ComName = mMdiParent.NcTree.NODE_GetName();
                    else if (mbDiff) dlg.ComName = mMdiParent.StrMan.FindStringByKey("Hole");
                    else if (!mbDel) dlg.ComName = mMdiParent.StrMan.FindStringByKey("Plate");
                    dlg.ShowDialog(mMdiParent.ActiveMdiChild);
                    if (!dlg.isOK) return -1;
                    tree.SetPlacingTyp(true);
                    if (mbDiff)
                    {
                        // A hole polygon is forced to positive winding before it is placed as a
                        // machining unit.
                        if (!mPoly.IsSenseOfRotationPositiv())
                            mPoly.SetSenseOfRotation(true);
                        int id = (int)mRefPlane.Tag;
                        // The host plate's displayed objects are removed first because
                        // CreatePlateNode rebuilds the solid for the returned host ID.
                        mMdiParent.view.DeleteBoughObjects(id);
                        tree.NODE_SetAsCurrent(id);
                        // The hole is created under the host plate with zero thickness and no
                        // matrix, so it takes the host's frame; the returned ID is the host's, not
                        // the hole's.
                        tree.PLATE_Create(dlg.ComName, mPoly, 0, 0, null);
                        tree.CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                        tree.CNC_PlaceMachineUnit(new XYZW(), mPoly);
                        return id;
                    }
                    else
                    {
                        tree.NODE_SetAsCurrent(mMdiParent.mProject.CurrentBuildSectionID);
                        // The new plate goes under the current build section; multiplying by that
                        // node's inverse matrix stores its placement relative to the section
                        // rather than in world space.
                        int id = tree.PLATE_Create(dlg.ComName, mPoly, dlg.TypeNumber, mdThick, 
                            Matrix43.Multiply(mMatrix, tree.NODE_GetCurrentMatrixInv()));
                        tree.NODE_SetAsCurrent(id);
                        if (dlg.MatName!=null)
                        {
                            tree.NODE_AttribSet("Material", dlg.MatName, true);
                            tree.NODE_AttribSet("VisuMat", "Standard", false);
                        }
                        // Copy mode recreates each hole collected in Rungs3D under the new plate,
                        // named with the hole key plus a 1-based index.
                        if (mbCopy && mPoly.Rungs3D.Count != 0)
                        {
                            string strPoly = mMdiParent.StrMan.FindStringByKey("Hole") + " ";
                            tree.CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                            mMatrixInv = tree.NODE_GetCurrentMatrixInv();
                            for(int i=0;i!=mPoly.Rungs3D.Count;i++)
                            {
                                // Null entries are placeholders kept so the indexes match child
                                // indexes; they are skipped, but i still counts them in the name
                                // numbering.
                                if (mPoly.Rungs3D.Item(i) == null)
                                    continue;
                                // Hole node matrix times the new plate's inverse gives the hole's
                                // offset relative to the new plate; only its X/Y translation is
                                // applied to the hole outline.
                                mMatrix = Matrix43.Multiply(tree.NODE_GetMatrix(mPoly.Rungs3D.Item(i).Flag),mMatrixInv);
                                mPoly.Rungs3D.Item(i).Translate(mMatrix.Get41(),mMatrix.Get42());
                                tree.PLATE_Create(strPoly + (i + 1).ToString(), mPoly.Rungs3D.Item(i), 0, 0, null);
                                tree.CNC_PlaceMachineUnit(new XYZW(), mPoly.Rungs3D.Item(i));
                            }
                        }
                        return id;
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return -1;
            }
        }
        //*************************************************************************
        protected MBaseObj GenerateModelPolygon(bool bAddRunningPoint)
        {
            try
            {
                D3DSolidModel solids = new D3DSolidModel();
                NCTreeStructW newTree = new NCTreeStructW(false);
                mPoly.Clear();
                foreach (PolyPointW pt in mPoints)
                    mPoly.Add(pt);
                if (bAddRunningPoint)
                {
                    // The cursor point is scaled by 100 and mapped into plane-local coordinates
                    // like a clicked point; CheckLastPoint's result goes into mIndex for the
                    // acceptance logic.
                    mPoly.Add(mMatrixInv.MultPointXY(mSelPoint2.X * 100, mSelPoint2.Y * 100, mSelPoint2.Z * 100));
                    mIndex = mPoly.CheckLastPoint();
                }
                // Holes preview with zero thickness, plates with the current static thickness.
                if (mbDiff)
                    newTree.PLATE_Create("", mPoly, 0, 0, mMatrix);
                else
                    newTree.PLATE_Create("", mPoly, 0, mdThick, mMatrix);
                solids.CreateFromNCTreeStruct(newTree, 2, false);
                if (solids.objCollection.Count != 0)
                    return solids.objCollection[0];
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            return null;
        }
        //*************************************************************************
        protected void ComputeTransformMatrix(VecXYZ e3, VecXYZ p,double d)
        {
            try
            {
                e3.Normalize();
                VecXYZ e1 = new VecXYZ();
                // Length of the normal's XY part; e1 = (-e3.Y, e3.X, 0) / scale. For example e3 =
                // (1,0,0) gives scale 1 and e1 = (0,1,0).
                double scale = Math.Sqrt(e3.X * e3.X + e3.Y * e3.Y);
                // For a near-vertical normal, such as (0,0,1), scale is 0 and no horizontal
                // perpendicular exists, so the world X axis is used instead.
                if (scale > 0.000001)
                { e1.X = -e3.Y / scale; e1.Y = e3.X / scale; }
                else
                { e1.X = 1; e1.Y = 0; }

                VecXYZ e2 = e3 * e1;
                mMatrix = new Matrix43W(e1.X, e1.Y, e1.Z, e2.X, e2.Y, e2.Z, e3.X, e3.Y, e3.Z,
                    p.X * 100 + e3.X * d, p.Y * 100 + e3.Y * d, p.Z * 100 + e3.Z * d);
                // The inverse is stored with the matrix so later clicks can be mapped into
                // plane-local coordinates.
                mMatrixInv = Matrix43.InvertW(mMatrix);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }
        //*************************************************************************
        protected void SetStep1()
        {
            mStep = 1;
            // Step 1 hands picking to a selection helper that highlights the parent build section
            // box; the helper reports back through ReturnToParentCmd.
            mMdiParent.currentHowBtns = new HowSelectPlane(this,eSelectDialogTypes.finish,
                 eBoxTypes.bSelectParentBuildSection, 1);
            // Copy mode accepts the listed ID ranges plus three single IDs; each loop's end value
            // is exclusive because of the != test.
            if (mbCopy)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                for (int iFilter = 80400; iFilter != 80450;iFilter++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(iFilter);
                for (int iFilter = 40001; iFilter != 40008; iFilter++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(iFilter);
                for (int iFilter = 90001; iFilter != 90006; iFilter++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(iFilter);
                for (int iFilter = 80460; iFilter != 80464; iFilter++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(iFilter);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83010);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80465);
            }
            else if (mbDiff)
            {
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40007);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10501);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83010);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83011);
            }
            else if (mbDel)
            {
                // Delete mode replaces the filter with one holding only 0.
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(0);
            }
            ShowCurrendStatus();
        }
        //**************************************************************************
        protected void SetStep2()
        {
            // Drawing and hole modes restart point picking with an empty polygon; plate mode also
            // clears mMatrix so the next click defines a new plane frame.
            if (!mbCopy)
            {
                mStep = 2;
                mTextStepExt = mMdiParent.StrMan.FindStringByKey("CLICK-Best");
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Points;
                mPoly.Clear();
                mPoints.Clear();
                if(!mbDiff)
                    mMatrix = null;
                mMdiParent.view.ClearBoxes(eBoxTypes.bSelectParentBuildSection);
                mMdiParent.view.RefreshBoxes();
                ShowCurrendStatus();
            }
            else
            {
                // Copy mode skips point picking: it reads the picked plate's outline and frame and
                // finishes at once.
                mMdiParent.NcTree.NODE_SetAsCurrent((int)mRefPlane.Tag);
                PolygonW poly = mMdiParent.NcTree.PLATE_GetSimplePolygon(-1);
                if (poly != null)
                {
                    mPoly = poly;
                    mPoly.Rungs3D = new PolygonArrayW();
                    mMatrix = mMdiParent.NcTree.NODE_GetCurrentMatrix();
                    // Temporarily holds the plate's third matrix row (its Z axis) to decide on
                    // which side to shift the origin.
                    mSelPoint1 = new VecXYZ(mMatrix.Get31(), mMatrix.Get32(), mMatrix.Get33());
                    // d = 0.5 * sign(normal · Z axis) * node parameter 2 + plate movement; for
                    // example a parameter of 20, a positive dot product and movement 0 give d =
                    // 10, shifting the origin 10 along the plate's Z axis.
                    double d = 0.5 * Math.Sign(VecXYZ.Dot(mRefPlane.N, mSelPoint1));
                    d = (mMdiParent.NcTree.NODE_ParameterGet(2).dVal * d) + mMdiParent.NcTree.PLATE_GetMovement(-1);
                    mMatrix.SetOrigin(((double)mMatrix.Get41()) + mSelPoint1.X * d,
                        ((double)mMatrix.Get42()) + mSelPoint1.Y * d, ((double)mMatrix.Get43()) + mSelPoint1.Z * d);
                    mSelPoint1 = new VecXYZ(mMatrix.Get41(), mMatrix.Get42(), mMatrix.Get43());
                    // A negative wall layer number means holes are found among the plate's own
                    // children; otherwise they are looked up under the parent node.
                    if (mMdiParent.NcTree.NODE_GetWallLayerNumber() < 0)
                    {
                        PolyPointW pt1 = new PolyPointW();
                        PolyPointW pt2 = new PolyPointW();
                        mPoly.GetBox(pt1, pt2);
                        int iCnt = mMdiParent.NcTree.NODE_ClientGetCnt();
                        int iMachNum;
                        int iTreeID;
                        for (int i = 0; i != iCnt; i++)
                        {
                            iMachNum = mMdiParent.NcTree.NODE_GetMachineNumber(mMdiParent.NcTree.NODE_ClientGetID(i));
                            // Only children with the listed machine numbers count as holes; every
                            // other child gets a null slot so Item(i) matches child index i.
                            if (iMachNum == 4000 || (iMachNum >=80451 && iMachNum <=80458))
                            {
                                iTreeID = mMdiParent.NcTree.NODE_ClientGetID(i);
                                mPoly.Rungs3D.Add(mMdiParent.NcTree.PLATE_GetSurface(iTreeID));
                                mPoly.Rungs3D.Item(i).Flag = iTreeID;
                            }
                            else
                                mPoly.Rungs3D.Add(null);
                        }
                    }
                    else
                    {
                        longArrayW lw;
                        // The tree-ID range searched under the parent depends on whether the wall
                        // layer number is below 11.
                        if(mMdiParent.NcTree.NODE_GetWallLayerNumber()<11)
                            lw = mMdiParent.NcTree.BOUGH_GetTreeIDArray(mMdiParent.NcTree.NODE_GetParentID(), 30002, 30003);
                        else
                            lw = mMdiParent.NcTree.BOUGH_GetTreeIDArray(mMdiParent.NcTree.NODE_GetParentID(), 41020, 41020);
                        for(int i = 0;i != lw.Count;i++)
                        {
                            mMdiParent.NcTree.NODE_SetAsCurrent(lw.ItemVal(i));
                            // Nodes with machine number -1 are skipped; with no placeholders here,
                            // the new entry is addressed as Count - 1 to set its Flag.
                            if (mMdiParent.NcTree.NODE_GetMachineNumber() == -1)
                                continue;
                            mPoly.Rungs3D.Add(mMdiParent.NcTree.PLATE_GetSurface(-1));
                            mPoly.Rungs3D.Item(mPoly.Rungs3D.Count - 1).Flag = lw.ItemVal(i);
                        }
                    }
                    mnuFinish_Click(null, null);
                }
                else
                    mMdiParent.commandList.Add(new CmdHowSelectPlane(this, eSelectDialogTypes.change,
                        eBoxTypes.bSelectParentBuildSection, 1));
            }
        }
        //**************************************************************************
        protected void ShowContextMenu()
        {
            // The menu has exactly two items, back and finish, at indexes 0 and 1; the handlers
            // below depend on that order.
            mMdiParent.ContextMenuStrip = new ContextMenuStrip();
            mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("Zurueck"));
            mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("Fertig"));
            mMdiParent.ContextMenuStrip.Items[0].Click += new EventHandler(mnuGoBack_Click);
            mMdiParent.ContextMenuStrip.Items[1].Click += new EventHandler(mnuFinish_Click);
            mMdiParent.ContextMenuStrip.Show(mChildView.PointToScreen(mChildView.PointToClient(Control.MousePosition)));
            mMdiParent.ContextMenuStrip.Refresh();
        }
        private void mnuGoBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops the last confirmed point; the right click that opened the menu had already
                // lowered mStep, so incrementing it returns to point picking.
                mPoints.RemoveAt(mPoints.Count - 1);
                ++mStep;                
            }
            catch (Exception exc)
            {Globals.AddError(exc);}
        }

        /// <summary>
        /// Hole and copy modes create the node at once; plate mode shows the finished outline and
        /// moves to step 5, where two points set the plate's direction.
        /// </summary>
        protected virtual void mnuFinish_Click(object sender, EventArgs e)
        {
            if (mbDiff || mbCopy)
            {
                CreatePlateNode();
                return;
            }
            MBaseObj obj = GenerateModelPolygon(false);
            if (obj != null)
            {
                obj.mFilterNumber = -1;
                mMdiParent.view.ClearBoxes();
                mMdiParent.D3DModelCache.boxCollection.Add(obj);
            }
            mStep = 5;
            mTextStepExt = mMdiParent.StrMan.FindStringByKey("CLICK-Best");
            // Picking switches to tree IDs for the direction steps.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.TreeIDs;
            mMdiParent.view.RefreshBoxes();                
            ShowCurrendStatus();            
        }
        #endregion
        #region"public Events
        //************************************************************************
        public override void ReturnToParentCmd(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // With the selection helper on top of this command, the helper is popped;
                // otherwise only the helper toolbar is hidden.
                if (mMdiParent.commandList.Count == 2)
                    mMdiParent.commandList.RemoveAt(1);
                else
                    mMdiParent.howToolbar.Visible = false;
                // The first highlighted box supplies the picked plane, and its tree ID is kept in
                // Tag for later node lookups.
                mRefPlane = mMdiParent.D3DModelCache.boxCollection[0].mIdentPoint;
                mRefPlane.Tag = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
                // Hole mode takes the picked plate's frame, shifted like in SetStep2, so drawn
                // points land on the plate surface; the pick filter is dropped for point picking.
                if (mbDiff)
                {
                    mMdiParent.NcTree.NODE_SetAsCurrent((int)mRefPlane.Tag);
                    mMatrix = mMdiParent.NcTree.NODE_GetCurrentMatrix();
                    mSelPoint1 = new VecXYZ(mMatrix.Get31(), mMatrix.Get32(), mMatrix.Get33());
                    double d = 0.5 * Math.Sign(VecXYZ.Dot(mRefPlane.N, mSelPoint1));
                    d = (mMdiParent.NcTree.NODE_ParameterGet(2).dVal * d) + mMdiParent.NcTree.PLATE_GetMovement(-1);
                    mMatrix.SetOrigin(((double)mMatrix.Get41()) + mSelPoint1.X * d,
                        ((double)mMatrix.Get42()) + mSelPoint1.Y * d, ((double)mMatrix.Get43()) + mSelPoint1.Z * d);
                    mMatrixInv = Matrix43.InvertW(mMatrix);
                    mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                }
                else if (mbDel)
                {
                    mStep = 2;
                    mTextStepExt = mMdiParent.StrMan.FindStringByKey("CLICK-Best");
                    ShowCurrendStatus();
                    return;
                }
                SetStep2();
            }
            catch (Exception exc)
            {Globals.AddError(exc);}
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            // Step 0 from the returning command means the selection ended without a pick; the
            // surface state is reset and nothing else changes.
            if (cmdArgs.step == 0)
            {
                mMdiParent.ResetRaltaliaSurface();
                return;
            }
            ReturnToParentCmd(sender, cmdArgs);
        }
        //**************************************************************************
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mChildView.IsBeingDragged) return;
                // A right click steps back one step: 0 ends the command, 1 and 4 restart at plane
                // selection, 2 restarts drawing, 3 offers back/finish when more than two points
                // exist, and 5 or 6 only restores the prompt.
                if (mMouseButtonRigth)
                {
                    switch(--mStep)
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
                            if (mPoints.Count > 2)
                            {
                                ShowContextMenu();                           
                                // The strip is cleared right after showing it so later right
                                // clicks build a fresh menu.
                                mMdiParent.ContextMenuStrip = null;
                            }
                            else
                            {
                                mTextStepExt = mMdiParent.StrMan.sel.Pt_Sel + mMdiParent.StrMan.FindStringByKey("CLICK-Best");
                                ShowCurrendStatus();
                                mPoly.Clear();
                                // With two or fewer points the second point is dropped and the
                                // preview cleared, so drawing continues from the first point.
                                mPoints.RemoveAt(1);                                
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.view.RefreshBoxes();
                            }
                            break;
                        case 5:
                        case 6:
                            mTextStepExt = mMdiParent.StrMan.FindStringByKey("CLICK-Best");
                            ShowCurrendStatus();
                            break;
                    }
                    return;
                }
                switch (mStep)
                {                    
                    case 2:
                        if (mbDel)
                            CreatePlateNode();
                        else
                        {
                            // The first click in plate mode fixes the plane frame at the clicked
                            // point with no offset along the normal.
                            if (mMatrix == null)
                            {
                                mRefPlane.P = mSelPoint2;
                                ComputeTransformMatrix(mRefPlane.N, mRefPlane.P,0);
                            }
                            // Clicked points are stored in plane-local coordinates after scaling
                            // by 100; the step then moves to 3, where the second point is entered.
                            mPoints.Add(mMatrixInv.MultPointXY(mSelPoint2.X * 100, mSelPoint2.Y * 100, mSelPoint2.Z * 100));
                            mStep++;
                        }
                        break;                 
                    case 3:
                        mTextStepExt = mMdiParent.StrMan.sel.Pt_Sel + mMdiParent.StrMan.FindStringByKey("TST-W-F4");
                        ShowCurrendStatus();
                        // Step 3 advances only if the segment is accepted, that is, it is at least
                        // 0.1 long and was not cancelled.
                        if (ShowParamsDialog())
                            mStep++;
                        break;
                    case 4:
                        // At step 4 each click adds a further segment; the step stays 4 until
                        // finish is chosen from the right-click menu.
                        ShowParamsDialog();
                        break;
                    case 5:
                        mStep++;
                        ShowCurrendStatus();
                        break;
                    case 6:
                        // The second direction point is stored in mRefPlane.P, which
                        // GenerateTreePolygon reads together with mP1.
                        mRefPlane.P = new VecXYZ(mSelPoint2);
                        ++mStep;
                        mTextStepExt = null;
                        ShowCurrendStatus();
                        break;
                    case 7:
                        // Step 7 waits for a final click before the plate is created.
                        CreatePlateNode();
                        break;
                }
            }
            catch (Exception exc)
            { Globals.AddError(exc); }
        }
        //************************************************************************
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {            
            if (mbDel)
                return;
            try
            {
                base.OnContainerMouseMove(sender, e);
                // Running objects are drawn only when a plane is known, since cursor points are
                // projected onto mRefPlane.
                if (mChildView.IsBeingDragged || mMouseButtonRigth || mRefPlane == null)
                    return;
                mMdiParent.view.ClearRunningObjs();
                Get_RunningCursorPointsOnPlane(mRefPlane, ref mSelPoint1, ref mSelPoint2);
                switch (mStep)
                {
                    // At steps 2 and 5 the cursor point becomes mP1, so the last position before
                    // the click is the start point.
                    case 2:
                    case 5:
                        if (mSelPoint1 != null)
                        {
                            mP1 = new VecXYZ(mSelPoint2);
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
                            // Step 3 draws a plain line for the first edge; step 6 draws an arrow
                            // for the direction.
                            if (mStep == 3)
                                mMdiParent.D3DModelCache.runningCollection.Add(
                                    new Line3DObj(mP1, mSelPoint2, System.Drawing.Color.Red));
                            else
                                AddRunningArrowObj(mP1, mSelPoint2);
                            AddRuningCursorObj(mSelPoint1, System.Drawing.Color.Blue);
                            AddRuningCursorObj(mSelPoint2, System.Drawing.Color.Red);
                            AddRunningArrowObj(mSelPoint1, mSelPoint2);
                        }
                        mMdiParent.view.RefreshRunnings();
                        break;
                    case 4:
                        if (mSelPoint1 != null)
                        {
                            // Step 4 previews the whole plate with the cursor as a running last
                            // vertex.
                            MBaseObj obj = GenerateModelPolygon(true);
                            if (obj != null)
                            {
                                obj.mFilterNumber = -1;
                                mMdiParent.view.ClearBoxes();
                                mMdiParent.D3DModelCache.boxCollection.Add(obj);
                            }
                            AddRuningCursorObj(mSelPoint1, System.Drawing.Color.Blue);
                            AddRuningCursorObj(mSelPoint2, System.Drawing.Color.Red);
                            AddRunningArrowObj(mSelPoint1, mSelPoint2);
                        }                    
                        mMdiParent.view.RefreshBoxes();
                        break;
                    case 7:
                        break;
                }
            }
            catch (Exception exc)
            { Globals.AddError(exc); }
        }
        //*************************************************************************
        public override void OnSendMouseMoveFromHowButton(object sender, CmdMdiBase cmdArgs, MouseEventArgs e)
        {
            // Moves reported by the three-point plane picker are ignored; for the others, the
            // hovered tree ID's box is highlighted when both ID and intersection point are set.
            if (cmdArgs is CmdHowSelectPlane3P)
                return;
            try
            {
                mMdiParent.view.ClearBoxes();
                if (cmdArgs.mCurrentTreeID != -1 && cmdArgs.currentInterPoint != null)
                    mMdiParent.view.SetBoxElement(eBoxTypes.bSelectParentBuildSection,
                        cmdArgs.currentInterPoint, cmdArgs.mCurrentTreeID);
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception exc)
            { Globals.AddError(exc); }
        }
        //*************************************************************************
        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            if (mbDel)
                return;
            try
            {
                // Ctrl+W at step 4 of drawing modes cycles miMove 0 → 1 → -1 → 0, stores the
                // negated value in mPoly.Flag and redraws with the same code as a mouse move.
                if (!mbDiff && e.Control && e.KeyCode == Keys.W && mStep == 4)
                {
                    if (++miMove > 1) miMove = -1;
                    mPoly.Flag = -miMove;
                    OnContainerMouseMove(mChildView, null);
                }
                else if (e.KeyCode == Keys.F4)
                    mbShowDlg = !mbShowDlg;
            }
            catch (Exception exc)
            { Globals.AddError(exc); }
        }
        //*************************************************************************
        #endregion
        public override void RefreshPreview1(double disInMeter)
        { RefreshPolygon(); }
        public override void RefreshPreview2(double disInMeter)
        { RefreshPolygon(); }
        //*************************************************************************
        public void UpdatePreview(object sender, EventArgs e)
        {
            try
            {
                if (sender is DoubleBox)
                    mdThick = ((DoubleBox)sender).dValue;
                else if (sender != null)
                {
                    if (++miMove > 1) miMove = -1;
                }
                mPoly.Flag = -miMove;
                NCTreeStructW tree = new NCTreeStructW(false);
                D3DSolidModel solids = new D3DSolidModel();
                tree.PLATE_Create("", mPoly, 0, mdThick, mMatrix);
                solids.CreateFromNCTreeStruct(tree, 2, false);
                MBaseObj obj = solids.objCollection[0];
                if (obj == null)
                    return;
                obj.mFilterNumber = -1;
                mMdiParent.view.ClearBoxes();
                mMdiParent.D3DModelCache.boxCollection.Add(obj);
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception exc)
            {Globals.AddError(exc);}
        }
        //************************************************************************
        protected bool ShowParamsDialog()
        {
            double dx,dy;
            // With more than two vertices the last polygon edge is measured; otherwise the polygon
            // is reset to the first point plus the current cursor point.
            if (mPoly.Count > 2)
            {
                dx = mPoly.Item(mPoly.Count - 1).X - mPoly.Item(mPoly.Count - 2).X;
                dy = mPoly.Item(mPoly.Count - 1).Y - mPoly.Item(mPoly.Count - 2).Y;
            }
            else
            {
                if (mPoly.Count == 0)
                    mIndex = -1;
                mPoly.Clear();
                mPoly.Add(mPoints[0]);
                mPoly.Add(mMatrixInv.MultPointXY(mSelPoint2.X * 100, mSelPoint2.Y * 100, mSelPoint2.Z * 100));
                dx = mPoly.Item(1).X - mPoints[0].X;
                dy = mPoly.Item(1).Y - mPoints[0].Y;
            }
            double dist = Math.Sqrt(dx * dx + dy * dy);
            // Segments shorter than 0.1 in local units are rejected, so a double click on one spot
            // adds no vertex.
            if (dist < 0.1) return false;
            if (!mbShowDlg)
            {
                // Without the dialog, the last polygon vertex is accepted as is; a valid mIndex
                // removes that confirmed point.
                mPoints.Add(mPoly.Item(mPoly.Count-1));
                if (mIndex != -1)
                    mPoints.RemoveAt(mIndex);
                return true;
            }            
            // Acos gives 0 to π, and a negative dy mirrors it to π..2π; for example dx = 0, dy =
            // -5 gives π/2, then 3π/2, shown as 270°.
            double ra = Math.Acos(dx / dist);
            if (dy < 0) ra = Math.PI * 2 - ra;
            using (mParams = new AuxLineParaDlg(this, dist, ra / Math.PI * 180,
                mMdiParent.StrMan.FindStringByKey("Laenge"), mMdiParent.StrMan.FindStringByKey("Angles"),
                eMeasureTyp.Length))
            {
                mParams.ShowDialog();
                if (mParams.isOK)
                {
                    mPoints.Add(mPoly.Item(mPoly.Count-1));
                    if (mIndex != -1)
                        mPoints.RemoveAt(mIndex);
                    // If the polygon is down to one vertex, drawing goes back to step 2.
                    if (mPoly.Count == 1)
                        mStep = 2;
                }
                else
                {
                    // On cancel, the preview is discarded only when fewer than two points are
                    // confirmed.
                    if (mPoints.Count < 2)
                        mPoly.Clear();
                }
                return mParams.isOK;
            }            
        }
        //************************************************************************
        private void RefreshPolygon()
        {
            NCTreeStructW tree = new NCTreeStructW(false);
            D3DSolidModel solids = new D3DSolidModel();
            // The dialog's angle is in degrees; the new end is the last confirmed point plus
            // length times (cos, sin), for example (0,0), length 100 and 90° give about (0,100).
            double ra = mParams.mDistance2 * Math.PI / 180;
            PolyPointW pt1,pt2 = mPoints[mPoints.Count - 1];
            pt1 = mPoly.Item(mPoly.Count - 1);
            pt1.X = pt2.X + mParams.mDistance * Math.Cos(ra);
            pt1.Y = pt2.Y + mParams.mDistance * Math.Sin(ra);
            mIndex = mPoly.CheckLastPoint();
            // Three or more vertices show a grid-style plate preview; otherwise only the first
            // edge is drawn as a line, scaled back by 0.01 into view coordinates.
            if (mPoly.Count > 2)
            {                
                if(tree.PLATE_Create("",mPoly,0,mdThick,mMatrix)!=-1)
                {
                    solids.CreateFromNCTreeStruct(tree, 2, false);
                    MBaseObj obj = solids.objCollection[0];
                    if (obj == null)
                        return;
                    obj.mBoxTyp = eBoxTypes.bGrid;
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.D3DModelCache.boxCollection.Add(obj);
                    mMdiParent.view.RefreshBoxes();
                }
            }
            else
            {
                mMdiParent.view.ClearRunningObjs();
                if (mPoly.Count == 2)
                {
                    pt1 = mMatrix.MultPoint(new PolyPointW(pt1.X, pt1.Y, 0));
                    mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(mP1,
                        new VecXYZ(pt1.X * .01, pt1.Y * .01, 0), System.Drawing.Color.Red));
                }
                mMdiParent.view.RefreshRunnings();
            }
        }
        //*************************************************************************
        private void CreatePlateNode()
        {
            try
            {
                UndoNcTreeObj undoObj;
                int id;
                NCTreeStructW tree = new NCTreeStructW(false);
                if (mbDel)
                {
                    // The hole's parent is snapshotted before deletion so a replace-type undo can
                    // restore it.
                    id = mMdiParent.NcTree.NODE_GetParentID((int)mRefPlane.Tag, 1);
                    undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                    tree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id);
                    undoObj.AddPartialTree(tree, id, id);
                    mMdiParent.view.DeleteBoughObjects(id);
                    mMdiParent.NcTree.NODE_SetAsCurrent(id);
                    int iCnt = mMdiParent.NcTree.NODE_ClientGetCnt();
                    // Deletion runs only when the picked node is found among the parent's
                    // children.
                    for (int i = 0; i != iCnt; i++)
                        if (mMdiParent.NcTree.NODE_ClientGetID(i) == (int)mRefPlane.Tag)
                        {
                            mMdiParent.NcTree.BOUGH_Delete((int)mRefPlane.Tag);
                            mMdiParent.NcTree.BOUGH_Delete(mMdiParent.NcTree.NODE_ClientGetID(i));                            
                            break;
                        }
                }
                else if (mbDiff)
                {
                    // For holes the host plate is snapshotted before the change, so undo replaces
                    // it with its earlier state.
                    undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                    tree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, (int)mRefPlane.Tag);
                    undoObj.AddPartialTree(tree, (int)mRefPlane.Tag, (int)mRefPlane.Tag);
                    id = GenerateTreePolygon(mMdiParent.NcTree);
                }
                else
                {
                    // A new plate is snapshotted after creation with a place-type undo entry;
                    // GenerateTreePolygon's -1 result means nothing was created.
                    id = GenerateTreePolygon(mMdiParent.NcTree);
                    undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Place);
                    tree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id);
                    undoObj.AddPartialTree(tree, id,id);
                }               
                if (id != -1)
                {
                    // The solid is rebuilt for the returned ID, which is the host plate for holes
                    // and the new plate otherwise, and every tessellated object in its collection
                    // is added to the view.
                    mMdiParent.NcTree.SOLID_Compute(id);
                    int idCnt = mMdiParent.NcTree.SOLID_CollectionCreate(id);
                    for (int i = 0; i != idCnt; i++)
                        mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(mMdiParent.NcTree, i));
                    mMdiParent.view.RefreshSolidModel(false);
                    // The undo entry is added only if it has not been disposed.
                    if(!undoObj.disposed)
                        mMdiParent.AddUndo(undoObj);
                }
                SetStep1();
            }
            catch (Exception exc)
            {Globals.AddError(exc);}
        }
    }
}
