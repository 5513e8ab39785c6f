/*
 * Runs an interactive command in which the user picks a roof, a wall or a DXF line in the 3D view,
 * derives a closed outline from that pick and places a plate on it. A pick in OnCmdComeBack or
 * OnContainerClick leads to CoordinatePlateCreating, which builds the polygon, asks for an
 * overhang in a modal dialog, offsets the polygon and then opens the non-modal PlateParamsDlg.
 * Dlg_FormClosed creates the plate when that dialog closes, records an undo entry and adds the
 * tessellated solids to the view. mPoly, mMatrix and mbShowDlg carry state from
 * CoordinatePlateCreating to that handler. Subclasses change what can be picked, and how the
 * outline becomes geometry, by overriding SetPickFilter and CoordinatePlateCreating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MCppLink;
using BeaverDll.Common;
using BeaverDll;
using BeaverView3DCrtl;
using Beaver.Common.Roof;
using Beaver.Forms;
using System.Windows.Forms;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using Beaver.Common;
using Beaver.Undo;

namespace Beaver.Commands.Generell
{
    /// <summary>
    /// Two-step pick command built on CmdCreatePlate; every cancel, failure or finished plate ends
    /// in SetStep1, so the command stays active for the next pick until a right click at step 1
    /// clears it.
    /// </summary>
    class CmdCreateBasePlateWithWalls : CmdCreatePlate
    {
        /// <summary>
        /// Machine numbers compared with NODE_GetMachineNumber and used in pick filters;
        /// MachineWallFirst to MachineWallEnd is used as a half-open range, and MachineOpeningFirst
        /// to MachineOpeningLast is passed as a range to BOUGH_GetTreeIDArray in a subclass.
        /// </summary>
        protected const int MachineRoof = 41010;
        protected const int MachinePolygon = 10502;
        protected const int MachineWallFirst = 40000;
        protected const int MachineWallEnd = 40009;
        protected const int MachineDxfLine = 70101;
        protected const int MachineStorey = 80001;
        protected const int MachineBuildingSection = 80002;
        protected const int MachineRoverElement = 10506;
        protected const int MachineRoom = 10504;
        protected const int MachineOpeningFirst = 4000;
        protected const int MachineOpeningLast = 4005;
        protected const int BooleanOperation = 1;

        /// <summary>
        /// Tree ID of the picked node, or -1 after SetStep1; when a wall is picked it is replaced
        /// by the ID of its parent roof.
        /// </summary>
        protected int mPickedID;

        /// <summary>
        /// SetStep1 runs from here, so a subclass's SetPickFilter override executes before the
        /// subclass constructor body and must not rely on subclass fields.
        /// </summary>
        internal CmdCreateBasePlateWithWalls(MDIParent parent, string cmdText)
            : base(parent)
        {
            mTextFunction = cmdText;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Wan-Sel");
            SetStep1();
        }
        /// <summary>
        /// Resets the command to waiting for a pick: clears the picked ID, installs the
        /// select-on-click handler and the pick filter, and removes any selection boxes from the
        /// view.
        /// </summary>
        protected void SetStep1()
        {
            mPickedID = -1;
            mStep = 1;
            ShowCurrendStatus();
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.BTComplete, 1);
            SetPickFilter();
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
        }

        protected virtual void SetPickFilter()
        {
            // The filter is replaced as a whole on each reset, so any filter left by an earlier
            // command is discarded.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] { MachineRoof, MachinePolygon });
            // The loop stops before MachineWallEnd, so 40000 to 40008 can be picked.
            for (int i = MachineWallFirst; i < MachineWallEnd; i++)
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(MachineDxfLine);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
        }

        /// <summary>
        /// A right click cancels the command at step 1 and goes back to step 1 from step 2. A left
        /// click at step 1 takes the tree ID of the first selection box and starts the plate
        /// creation.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // Clicks that end a drag of the view are ignored so that rotating the model does
                // not count as a pick.
                if (sender.IsBeingDragged)
                    return;
                mChildView = sender;
                if (cmdArgs.isMouseButtonRigth)
                {
                    switch (mStep)
                    {
                        case 1:
                            mMdiParent.CommandsClear();
                            break;
                        case 2:
                            SetStep1();
                            break;
                    }
                    return;
                }
                else if (mStep == 1)
                {
                    mPickedID = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
                    CoordinatePlateCreating();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Clicks are ignored while the parameter dialog is open, so a second plate cannot be
        /// started before the first dialog closes.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mbShowDlg)
                    return;
                base.OnContainerClick(sender, e);
                if (mMouseButtonRigth)
                {
                    if (mStep == 2)
                    {
                        SetStep1();
                        return;
                    }
                    else if (mStep == 1)
                    {
                        mMdiParent.CommandsClear();
                        return;
                    }
                }
                // Left clicks reuse whatever mPickedID already holds; CoordinatePlateCreating
                // sends the command back to step 1 if that node cannot be made current.
                CoordinatePlateCreating();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Picks the outline by machine type. For a roof, the polygon comes from the walls beneath
        /// it. For a wall, the parent roof is looked up first. For a DXF line, all DXF lines of the
        /// building section are turned into rays and GetPolygonFromRays builds the polygons. Any
        /// other type, or no polygon, returns to step 1.
        /// </summary>
        protected virtual void CoordinatePlateCreating()
        {
            try
            {
                if (!mMdiParent.NcTree.NODE_SetAsCurrent(mPickedID))
                {
                    SetStep1();
                    return;
                }
                int typ = mMdiParent.NcTree.NODE_GetMachineNumber();
                PolygonW poly = null;
                if (typ == MachineRoof)
                {
                    RoofStyleFromTree roofStyle = new RoofStyleFromTree(null, -1);
                    poly = roofStyle.GetPolygonFromWalls(mPickedID, mMdiParent.NcTree, false);
                }
                else if (typ >= MachineWallFirst && typ < MachineWallEnd)
                {
                    // mPickedID is overwritten with the roof ID, so the later building-section
                    // search starts from the roof.
                    mPickedID = mMdiParent.NcTree.NODE_FindParent(mPickedID, MachineRoof);
                    RoofStyleFromTree roofStyle = new RoofStyleFromTree(null, -1);
                    poly = roofStyle.GetPolygonFromWalls(mPickedID, mMdiParent.NcTree, false);
                }
                else if (typ == MachineDxfLine)
                {
                    List<EqRay> rayCol = GetRayListFromDXFLines(mPickedID);
                    RoofStyleFromTree roofStyle = new RoofStyleFromTree(null, -1);
                    PolygonArrayW polyarr = roofStyle.GetPolygonFromRays(rayCol);
                    if (polyarr == null)
                        poly = null;
                    else if (polyarr.Count == 1)
                        poly = polyarr.Item(0);
                    else
                    {
                        // With several polygons, the first one that has a vertex within 0.01 of
                        // either end of the picked line is taken. For example, if the line runs
                        // from (0,0) to (5,0) and polygon 1 has a vertex at (5,0.005), polygon 1
                        // is chosen. If no polygon matches, or the line is too short to give a
                        // ray, poly stays null and the command returns to step 1.
                        EqRay curRay = GetRayFromLine(mPickedID);
                        if (curRay != null)
                        {
                            VecXYZ ptLine = curRay.NewP2;
                            // The poly == null conditions end both loops at the first match.
                            for (int i = 0; i < polyarr.Count && poly == null; i++)
                            {
                                PolygonW triPoly = polyarr.Item(i);
                                for (int j = 0; j < triPoly.Count && poly == null; j++)
                                {
                                    VecXYZ pt = new VecXYZ(triPoly.Item(j));
                                    if (curRay.Org.GetDistanceTo(pt) < 0.01 || ptLine.GetDistanceTo(pt) < 0.01)
                                        poly = triPoly;
                                }
                            }
                        }
                    }
                }
                if (poly == null)
                {
                    SetStep1();
                    return;
                }
                #region Parameter/Überstand, Position
                // The overhang stays 0 if the dialog is cancelled, so GetOffsetPolygon is then
                // called with 0.
                double distanceToSpace = 0;

                using (AuxLineParaDlg dlg = new AuxLineParaDlg(null, distanceToSpace, mMdiParent.StrMan.FindStringByKey("overhang"), true))
                {
                    mPoints = new List<PolyPointW>();
                    for (int c = 0; c < poly.Count; c++)
                    {
                        mPoints.Add(poly.Item(c).Clone());
                    }
                    dlg.ShowDialog();
                    if (dlg.isOK)
                        distanceToSpace = dlg.mDistance;
                }
                #endregion
                poly = poly.GetOffsetPolygon(distanceToSpace);
                // The placement frame comes from the current building section, or, when none is
                // set (negative ID), from the building section above the picked node.
                int parent = mMdiParent.project.CurrentBuildSectionID;
                if (parent < 0)
                    parent = mMdiParent.NcTree.NODE_FindParent(mPickedID, MachineBuildingSection);
                mMatrix = mMdiParent.NcTree.NODE_GetMatrix(parent);
                mPoly = poly;
                mMdiParent.view.ClearBoxes();
                // The dialog is non-modal; the plate is only created in Dlg_FormClosed. Until
                // then, mbShowDlg blocks clicks and the command bar and Escape key stay disabled.
                PlateParamsDlg dlgC = new PlateParamsDlg(this, 10, true)
                {
                    ComName = mMdiParent.StrMan.FindStringByKey("Bodenplatte")
                };
                mbShowDlg = true;
                dlgC.TopMost = true;
                dlgC.FormClosed += Dlg_FormClosed;
                mMdiParent.SetWhatBarEnable(false, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                dlgC.Show(mMdiParent.ActiveChild);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Creates the plate from mPoly when the parameter dialog closes with OK. A cancel returns
        /// early, but the finally block still restores the UI and returns to step 1.
        /// </summary>
        private void Dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var d = sender as PlateParamsDlg;
                if (!d.isOK)
                    return;
                NCTreeStructW nct = mMdiParent.NcTree;
                nct.SetPlacingTyp(true);
                nct.NODE_SetAsCurrent(mMdiParent.mProject.CurrentBuildSectionID);
                // ich glaube rover setzt die Matrix Falsch
                if (d.TypeNumber == MachineRoverElement)
                    mMatrix = Matrix43.Multiply(Matrix43.RotationX(0, 1).ConvertW(), mMatrix);

                // The matrix is made relative to the current node (the building section) by
                // multiplying with its inverse matrix; a result of -1 is treated as no plate at
                // 239.
                int ID = nct.PLATE_Create(d.ComName, mPoly, d.TypeNumber, d.Thickness,
                    Matrix43.Multiply(mMatrix, nct.NODE_GetCurrentMatrixInv()));
                nct.NODE_SetCurrent(ID);
                if (d.MatName != null)
                {
                    nct.NODE_AttribSet("Material", d.MatName, true);
                    nct.NODE_AttribSet("VisuMat", "Standard", false);
                }
                if (ID != -1)
                {
                    // The undo entry holds a separate partial tree into which the new node is
                    // inserted from nct; it is registered only if it was not disposed while being
                    // built.
                    UndoNcTreeObj undo = new UndoNcTreeObj(nct, eUndoTyp.Place);
                    NCTreeStructW tmp = new NCTreeStructW(false);
                    tmp.BOUGH_InsertNode(0, true, nct, ID);
                    undo.AddPartialTree(tmp, ID, ID);
                    // Computes the plate's solid, then turns each entry of the solid collection
                    // into a tessellated view object.
                    nct.SOLID_Compute(ID);
                    int cnt = nct.SOLID_CollectionCreate(ID);
                    for (int i = 0; i < cnt; i++)
                    {
                        MBaseObj obj = MBaseObj.CreateFromSolid(nct, i);
                        mMdiParent.view.AddTesselObj(obj);
                    }
                    mMdiParent.view.RefreshSolidModel(false);
                    if (!undo.disposed)
                        mMdiParent.AddUndo(undo);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs on cancel, success and exception alike: it re-enables the bar and Escape
                // and clears mbShowDlg so that clicks are accepted again.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                mbShowDlg = false;
                SetStep1();
            }
        }

        /// <summary>
        /// Turns a DXF line node into a ray from the node's matrix and its LX length, using
        /// Matrix43.GetXAxis. It returns null if the node cannot be made current, if LX is below
        /// 0.09, or on an exception.
        /// </summary>
        private EqRay GetRayFromLine(int id)
        {
            try
            {
                if (!mMdiParent.NcTree.NODE_SetAsCurrent(id))
                    return null;
                Matrix43 mLine = new Matrix43(mMdiParent.NcTree.NODE_GetCurrentMatrix());
                double lx = TreeCNC.GetParameter(mMdiParent.NcTree, "LX");
                if (lx < .09)
                    return null;
                return mLine.GetXAxis(lx);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        /// <summary>
        /// Collects all DXF lines of the building section above the given line as rays, merges
        /// pairs that share an end point, and drops rays that touch no other ray. It returns null
        /// for fewer than two usable rays or on an exception.
        /// </summary>
        private List<EqRay> GetRayListFromDXFLines(int dxfline)
        {
            try
            {
                int parent = mMdiParent.NcTree.NODE_FindParent(dxfline, MachineBuildingSection);
                longArrayW dxflines = mMdiParent.NcTree.BOUGH_GetTreeIDArray(parent, MachineDxfLine, MachineDxfLine);
                if (dxflines.Count < 2)
                    return null;
                List<EqRay> col = new List<EqRay>();
                for (int j = 0; j < dxflines.Count; j++)
                {
                    EqRay ray = GetRayFromLine(dxflines.ItemVal(j));
                    if (ray != null)
                        col.Add(ray);
                }
                // Lines shorter than the limit in GetRayFromLine are dropped before this count, so
                // two DXF lines can still yield null here.
                if (col.Count < 2)
                    return null;
                for (int i = 0; i < col.Count; i++)
                {
                    for (int j = 0; j < col.Count; j++)
                    {
                        if (i != j)
                        {
                            // Only pairs for which InterSectionTwoRays returns null are merged,
                            // and only when an end of col[i] lies within 0.001 in XY of an end of
                            // col[j]. If IsPointOn shows col[j] already contains col[i]'s other
                            // end, col[j] replaces col[i]. Otherwise, unless col[i] already
                            // contains col[j]'s far end, col[i] is stretched to reach it.
                            if (EqRay.InterSectionTwoRays(col[i], col[j]) == null)
                            {
                                bool replChanged = false;
                                if (VecXYZ.GetDistanceXY(col[i].Org, col[j].Org) < .001)
                                {
                                    if (col[j].IsPointOn(col[i].NewP2, .001))
                                        col[i] = col[j];
                                    else if (!col[i].IsPointOn(col[j].NewP2, .001))
                                    {
                                        col[i].Org = col[i].NewP2;
                                        col[i].Dir = col[j].NewP2 - col[i].Org;
                                    }
                                    replChanged = true;
                                }
                                else if (VecXYZ.GetDistanceXY(col[i].Org, col[j].NewP2) < .001)
                                {
                                    if (col[j].IsPointOn(col[i].NewP2, .001))
                                        col[i] = col[j];
                                    else if (!col[i].IsPointOn(col[j].Org, .001))
                                    {
                                        col[i].Dir = col[i].NewP2 - col[j].Org;
                                        col[i].Org = col[j].Org;
                                    }
                                    replChanged = true;
                                }
                                else if (VecXYZ.GetDistanceXY(col[i].NewP2, col[j].Org) < .001)
                                {
                                    // Example: col[i] from (0,0) to (1,0) and col[j] from (1,0) to
                                    // (3,0). When neither IsPointOn test holds, Dir becomes
                                    // (3,0)-(0,0), so col[i] spans (0,0) to (3,0) and col[j] is
                                    // removed.
                                    if (col[j].IsPointOn(col[i].Org, .001))
                                        col[i] = col[j];
                                    else if (!col[i].IsPointOn(col[j].NewP2, .001))
                                    {
                                        col[i].Dir = col[j].NewP2 - col[i].Org;
                                    }
                                    replChanged = true;
                                }
                                else if (VecXYZ.GetDistanceXY(col[i].NewP2, col[j].NewP2) < .001)
                                {
                                    if (col[j].IsPointOn(col[i].Org, .001))
                                        col[i] = col[j];
                                    else if (!col[i].IsPointOn(col[j].Org, .001))
                                    {
                                        col[i].Dir = col[j].Org - col[i].Org;
                                    }
                                    replChanged = true;
                                }
                                if (replChanged)
                                {
                                    // After a merge, col[j] is removed and the scan restarts at i
                                    // = 0 because the outer loop increments -1. Each merge shrinks
                                    // the list by one, so the restarts end.
                                    i = -1;
                                    col.RemoveAt(j);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Second pass: a ray is kept only if one of its ends lies within 0.001 in XY of an
                // end of another ray. i-- revisits the index that a removal shifted into place.
                for (int i = 0; i < col.Count; i++)
                {
                    bool con = false;
                    for (int j = 0; j < col.Count; j++)
                    {
                        if (i != j)
                        {
                            if (VecXYZ.GetDistanceXY(col[i].Org, col[j].Org) < .001 || VecXYZ.GetDistanceXY(col[i].Org, col[j].NewP2) < .001
                    || VecXYZ.GetDistanceXY(col[i].NewP2, col[j].Org) < .001 || VecXYZ.GetDistanceXY(col[i].NewP2, col[j].NewP2) < .001)
                            {
                                con = true;
                                break;
                            }
                        }
                    }
                    if (!con)
                    {
                        col.RemoveAt(i);
                        i--;
                    }
                }
                return col;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
    }
}
