/*
 * Builds a base plate from the outline of the building level or roof above an element the user
 * picks, using a two-step command. Step 1 installs a single-pick selection sub-command with a type
 * filter. Step 2 walks up the tree to a level or roof node, derives an outline polygon from its
 * walls or its reference lines, and sets mMatrix at the level height. It then opens a non-modal
 * parameter dialog, and dlg_FormClosed creates the plate, its solid and an undo entry. mStep,
 * mPoly, mMatrix, mdThick and the mbShowDlg guard are shared across these calls, and the ray
 * helpers chain edge rays into a closed footprint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DevComponents.DotNetBar;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.Forms;
using Beaver.Undo;
using Beaver.Forms;
using BeaverDll.View3D.XModel;
using Beaver.Common.Roof;

namespace Beaver.Commands.Generell
{
    /// <summary>
    /// Inherits the polygon, matrix, thickness and step fields it works on from CmdCreatePlate;
    /// this class only decides how the polygon and placement are obtained.
    /// </summary>
    public class CmdCreateBasePlate : CmdCreatePlate
    {
        AuxLineParaDlg mParams = null;
        public bool mbBasePlate = false;
        /// <summary>
        /// Level height of the current build section, written by GetNiveau in SetStep2 and added as
        /// the base offset in every later ComputeTransformMatrix call, including the preview.
        /// </summary>
        protected double dRefHeight = 0;


		/// <summary>
		/// Starts directly in step 1, so the selection sub-command and pick filter are active as
		/// soon as the command is created.
		/// </summary>
		public CmdCreateBasePlate(MDIParent parent, object sender)
			: base(parent)
		{
            AktSender = sender;
			mTextFunction = mMdiParent.mnuCreateBasePlate.Text;
			mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea");
            SetStep1();
        }
        #region Abstract methods
        /// <summary>
        /// Called when a sub-command hands control back. A null sender leaves the command;
        /// otherwise the child view is remembered for GoBack and later clicks.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (sender == null)
                {
                    GoBack();
                    return;
                }

                mChildView = sender;
                if (cmdArgs.isMouseButtonRigth)
                {
                    // Step is decremented before the switch: from 2 it becomes 1 and selection
                    // restarts, from 3 it becomes 2 and the outline is rebuilt, and from 1 it
                    // becomes 0, which falls to default and leaves the command.
                    switch (--mStep)
                    {
						case 1:
                            SetStep1();
							break;
						case 2:
							SetStep2();
							break;
						default:
                            GoBack();
                            break;
					}
				}
                else
                {
                    // Only a real pick in step 1 advances; an ID of 0 or less keeps the command
                    // waiting for another pick.
                    if (mStep == 1)
                    {
                        if (cmdArgs.currentTreeID > 0)
                        {
                            mCurrentTreeID = cmdArgs.currentTreeID;
                            SetStep2();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
		#endregion
		#region Private methods
		/// <summary>
		/// Removes any preview boxes before stepping back so no plate preview stays in the view.
		/// </summary>
		private void GoBack()
		{
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.RefreshBoxes();
			mMdiParent.SetOneCommandBack(mChildView);
		}
        /// <summary>
        /// Also called directly from SetStep2 with null arguments, so errors from opening the
        /// dialog end up in the error log instead of the caller.
        /// </summary>
        protected void mnuFinish_Click(object sender, System.EventArgs e)
        {
            try
            {
                GenerateTreePolygon();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Opens the plate parameter dialog for the current polygon without blocking; the actual
        /// plate is created later in dlg_FormClosed.
        /// </summary>
        private void GenerateTreePolygon()
        {
            try
            {
                // While a dialog is open, a second call must not open another one, because both
                // would write to the same mMatrix and mdThick.
                if (mbShowDlg)
                    return;
                // A plate needs at least three outline points; with fewer, for example after
                // SetStep2 found no polygon, only a message is shown.
                if (mPoly.Count < 3)
                {
                    System.Windows.Forms.MessageBox.Show(mMdiParent.StrMan.FindStringByKey("Kein_Polygon"),
                        mMdiParent.StrMan.FindStringByKey("Polygon"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
                PlateParamsDlg dlg = new PlateParamsDlg(this, mdThick, true)
                {
                    ComName = mMdiParent.StrMan.FindStringByKey("Bodenplatte")
                };
                // Set before Show so re-entrant calls are already blocked; it is reset only in the
                // finally block of dlg_FormClosed.
                mbShowDlg = true;
                dlg.TopMost = true;
                dlg.FormClosed += dlg_FormClosed;
                // Bars and the Escape key in the child view stay disabled for the whole time the
                // non-modal dialog is open, and are re-enabled in dlg_FormClosed.
                mMdiParent.SetWhatBarEnable(false, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                dlg.Show(mMdiParent.ActiveChild);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Creates the plate once the dialog is closed. Every exit, including cancel and
        /// exceptions, passes through the finally block, which restores the UI state that
        /// GenerateTreePolygon changed.
        /// </summary>
        private void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                PlateParamsDlg dlg = sender as PlateParamsDlg;
                // A cancelled dialog creates nothing, but the finally block still clears the
                // preview and resets mbShowDlg.
                if (!dlg.isOK)
                {
                    return;
                }

                NCTreeStructW nct = mMdiParent.NcTree;
                nct.SetPlacingTyp(true);
                // The plate is created below the current build section node, so that node is made
                // current first.
                nct.NODE_SetAsCurrent(mMdiParent.mProject.CurrentBuildSectionID);
                
                //Flächenpfanne ist Ausdehnung von 0==null zu Dicke mdThick
                if (dlg.TypeNumber == 10506)
                    mMatrix = Matrix43.Multiply(Matrix43.RotationX(0, 1).ConvertW(), mMatrix);
                // For type number 10506 mMatrix is first premultiplied by a rotation and stored
                // back, so the change persists. Multiplying by the inverse of the current node
                // matrix expresses the world placement relative to the build section node.
                // PLATE_Create returns -1 when nothing was created.
                int id = nct.PLATE_Create(dlg.ComName, mPoly, dlg.TypeNumber, mdThick, Matrix43.Multiply(mMatrix,nct.NODE_GetCurrentMatrixInv()));
                // Makes the new plate current so the material attributes below are written to it
                // and not to the build section.
                nct.NODE_SetCurrent(id);
                if (dlg.MatName != null)
                {
                    nct.NODE_AttribSet("Material", dlg.MatName, true);
                    nct.NODE_AttribSet("VisuMat", "Standard", false);
                }
                // Each non-null rung of the polygon becomes a zero-thickness plate plus a
                // polygonal CNC unit placed on it.
                if (mPoly.Rungs3D.Count != 0)
                {
                    string hole = mMdiParent.StrMan.FindStringByKey("Hole") + @" ";
                    nct.CNC_SelectMachineUnit(@"CNC_Loch_Polygonal");
                    for (int ii = 0; ii != mPoly.Rungs3D.Count; ii++)
                    {
                        if (mPoly.Rungs3D.Item(ii) == null)
                            continue;
                        // Numbering uses the rung index plus one, so rung 0 becomes "Hole 1";
                        // skipped null rungs still use up their number.
                        string cn = hole + (ii + 1).ToString();
                        nct.PLATE_Create(cn, mPoly.Rungs3D.Item(ii), -1, 0, null);
                        nct.CNC_PlaceMachineUnit(new XYZW(), mPoly.Rungs3D.Item(ii));
                    }
                }

                // Separate tree that only holds a copy of the new branch for the undo record.
                NCTreeStructW nww = new NCTreeStructW(false);
                if (id != -1)
                {
                    // The undo object records a placement; the new node's branch is copied into
                    // nww at position 0 and registered as the partial tree, so undo can remove it.
                    UndoNcTreeObj undo = new UndoNcTreeObj(nct, eUndoTyp.Place);
                    nww.BOUGH_InsertNode(0, true, nct, id);
                    undo.AddPartialTree(nww, id, id);
                    nct.SOLID_Compute(id);
                    // Solid im NCTree berechnen und in den M-Cache einfügen
                    int solIDcount = nct.SOLID_CollectionCreate(id);
                    for (int ii = 0; ii != solIDcount; ii++)
                        mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(nct, ii));
                    mMdiParent.view.RefreshSolidModel(false);
                    // The undo entry is added only if it was not disposed while recording.
                    if (!undo.disposed)
                        mMdiParent.AddUndo(undo);
                }
                return;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return;
            }
            finally
            {
                // Runs on OK, cancel and error alike, so the command can open the dialog again
                // afterwards.
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                mbShowDlg = false;
            }
         }
		/// <summary>
		/// Removes the command list entry at index 1 and then rebuilds the outline, which reopens
		/// the dialog for the current pick.
		/// </summary>
		public override void ReturnToParentCmd(ChildViewBase sender, CmdMdiBase cmdArgs)
		{
			try
			{
				mMdiParent.commandList.RemoveAt(1);
				SetStep2();
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		/// <summary>
		/// Mouse moves reported by the selection sub-command are ignored by this command.
		/// </summary>
		public override void OnSendMouseMoveFromHowButton(object sender, CmdMdiBase cmdArgs, MouseEventArgs e)
		{
		}
		/// <summary>
		/// Clicks in the view container are ignored while the view is being dragged, so a drag
		/// never changes the step.
		/// </summary>
		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			try
			{
				if (mChildView.IsBeingDragged)
					return;
				if (mMouseButtonRigth)
				{
					// Right click goes back one step: from 1 to 0 clears all commands, from 2 to 1
					// restarts selection, and from 3 to 2 drops the polygon, the second stored
					// point and the preview boxes.
					switch (--mStep)
					{
						case 0:
							mMdiParent.CommandsClear(true);
							break;
						case 1:
                            SetStep1();
							break;
                        case 2:
                            ShowCurrendStatus();
							mPoly.Clear();
							mPoints.RemoveAt(1);
							mMdiParent.view.ClearBoxes();
							mMdiParent.view.RefreshBoxes();
							break;
					}
				}
				else
                {
                    // Left click in step 1 or 2 runs SetStep2; without a picked ID it returns
                    // early, and with one it rebuilds the outline and opens the dialog.
                    switch (mStep)
                    {
                        case 1:
                            SetStep2();
                            break;
                        case 2:
                            ShowCurrendStatus();
                            SetStep2();
                            break;
                    }
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
        /// <summary>
        /// Resets to the selection step: single pick, a new selection sub-command, and a pick
        /// filter rebuilt from scratch, so no earlier filter entries remain.
        /// </summary>
        protected void SetStep1()
        {
            mStep = 1;
            mbShowDlg = false;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickSingle;
            // The sub-command reports the picked tree ID back through OnCmdComeBack.
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.SlopeLayerWall, 1);

            mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
            // Upper bounds are exclusive because of !=, so this adds 80400 to 80449, fifty values,
            // and the later loop adds 10001 to 10150.
            for (int jj = 80400; jj != 80450; jj++)//Dacheleinst
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(jj);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502);  // Gaube
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83010); // Wandplanung
            for (int jj = 10001; jj != 10151; jj++)//Dibt Sonderobjekte
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(jj);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10008);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10006);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10013);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10010);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10020);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10019);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10007);
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10112); // Turm

			ShowCurrendStatus();
        }
        /// <summary>
        /// Builds the base plate outline from the picked node and then opens the parameter dialog.
        /// </summary>
        protected void SetStep2()
        {
            // BasePlate wird erst hier erzeugt, weil man später die Feature-Linien verwenden kann (Dreieck innerhalb von Rechteck) ; war sonst nur in der Phase 2 möglich

            // überhaupt für eine Platte geeignet?
			if (mbShowDlg)
				return;
            // The polygon is cleared before the early returns, so any earlier outline is gone even
            // when no node is picked.
            mPoly.Clear();
            PolygonArrayW pa = new PolygonArrayW();
			if (mCurrentTreeID < 1)
				return;
			NCTreeStructW nw = mMdiParent.NcTree;
			nw.NODE_SetAsCurrent(mCurrentTreeID);
            int iLayerID = -1;
            int iRoofID = -1;
			// dRefHeight receives the level height of the current build section by reference.
			mMdiParent.mProject.GetNiveau(mMdiParent.mProject.CurrentBuildSectionID, ref dRefHeight);
            // With e3 = (0,0,1) and p at the origin, ComputeTransformMatrix takes e1 = (1,0,0) and
            // a translation of (0, 0, dRefHeight), so the outline is placed at level height.
            ComputeTransformMatrix(new VecXYZ(0, 0, 1), new VecXYZ(0, 0, 0), dRefHeight);

            List<EqRay> colRaysList = new List<EqRay>();//ideal externe Rays, proj in XY, nur die Ecken (max. können das maximal 4 Punkte sein)
            PolygonArrayW colPolyListWaveType = new PolygonArrayW();//ArrayWMode

            // First looks for a parent of type 80103; if there is none, it looks for a parent of
            // type 80101 or 80102.
            iLayerID = nw.NODE_FindParent(mCurrentTreeID, 80103);
            // Die aktuelle Ebene ist nicht aktiv; wie könnte die Ebene ein Hüllkörper generieren => aktive tiefst liegende Ebene suchen
            if (iLayerID < 0)
            {
                iRoofID = nw.NODE_FindParent(mCurrentTreeID, 80101, 80102);
                // Aus irgendeinem Grund wurde dann doch die Aufbauebene gefunden. Die Aufbauebene ist nicht aktiv; wie konnte den die Ebene ein Hüllkörper generieren => aktive tiefst liegende Ebene suchen
                if (nw.NODE_AttribGet("DormerAttributs", iRoofID) == "True")
                {
                    // When that node carries DormerAttributs "True", the search repeats from its
                    // parent, so the node above it is used.
                    iRoofID = nw.NODE_FindParent(nw.NODE_GetParentID(iRoofID, 1), 80101, 80102);
                }
            }
            // A found 80103 node takes priority; the roof node is used only when no such node was
            // found.
            if (iLayerID > 0 || iRoofID > 0)
            {
                if (iLayerID < 0) // wenn die Ebene nicht gefunden wurde
                    iLayerID = iRoofID;
                bool aktWall = true; // jetzt wird der Footprint nicht mehr immer von der Wand generiert
                //es wird vom Dach zu den Wänden gewechselt
                longArrayW laBg = nw.BOUGH_GetTreeIDArray(iLayerID, 41010, 41010); // Dach Bodengeometrien

                // Without wall axes (41010), the roof reference lines (80121) are used; otherwise
                // the user chooses between walls and roof reference lines.
                if(laBg == null ||laBg.Count == 0)
                {
                    aktWall = false;
                    laBg = nw.BOUGH_GetTreeIDArray(iLayerID, 80121, 80121); // Wandgeometrien
                }
                else// die Wahl Dachgrundfläche-Wände
                {
                    // Only when 41010 nodes exist does the user choose: Yes builds the outline
                    // from walls, No from reference lines.
                    aktWall = (DevComponents.DotNetBar.MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("UseWalsForRoof"), mTextFunction, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes);
                }
                // RoofStyleFromTree is created with no parent and ID -1 and is only used here for
                // its outline helpers.
                RoofStyleFromTree rsft = new RoofStyleFromTree(null, -1);
                if (aktWall)
                {
                    mPoly = rsft.GetPolygonFromWalls(iLayerID, nw, false);
                }
                else
                {
                    List<EqRay> listRays = rsft.GetRayListFromReferenceLines(iLayerID, nw);
                    PolygonArrayW polys = rsft.GetPolygonFromRays(listRays);
                    // Of several polygons only the first is used. If none comes back, mPoly stays
                    // empty, and GenerateTreePolygon then shows the no-polygon message.
                    if (polys != null && polys.Count > 0)
                    {
                        mPoly = polys.Item(0);
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(mMdiParent.StrMan.FindStringByKey("Roof_Sel"),
                                mMdiParent.StrMan.FindStringByKey("Roof_Sel"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return;
            }
            // The rungs are reset, so an outline built here has no holes.
            mPoly.Rungs3D = new PolygonArrayW();
            EqPlane plane = new EqPlane(new VecXYZ(0, 0, 0), new VecXYZ(0, 0, 1));
            // mRefPlane is the horizontal plane through the origin; UpdatePreview rebuilds mMatrix
            // from it.
            mRefPlane = plane;
            // Opens the parameter dialog straight away; no further click is needed after the pick.
            mnuFinish_Click(null, null);
        }
		#endregion
		#region Protected methods
        /// <summary>
        /// Builds mMatrix from a plane normal e3, a point p and an offset d, and also stores its
        /// inverse in mMatrixInv. Rows are e1, e2, e3 and a translation of e3 times (dot(e3,p)*100
        /// + d).
        /// </summary>
        protected void ComputeTransformMatrix(VecXYZ e3, VecXYZ p, double d)
        {
            try
            {
                e3.Normalize();
                VecXYZ e1 = new VecXYZ();
                // e1 is the horizontal direction perpendicular to e3: for e3 = (0.6,0.8,0), d1 = 1
                // and e1 = (-0.8,0.6). A near-vertical e3 has no such direction, so the X axis is
                // taken.
                double d1 = Math.Sqrt(e3.X * e3.X + e3.Y * e3.Y);
                if (d1 > 1.0e-6)
                {
                    e1.X = -1 * e3.Y / d1;
                    e1.Y = e3.X / d1;
                }
                else
                {
                    e1.X = 1.0;
                    e1.Y = 0.0;
                }
                VecXYZ e2 = e3 * e1;
                // Example: e3 = (0,0,1), p = (0,0,0.5), d = 10 gives 0.5*100 + 10 = 60, so the
                // translation is (0,0,60).
                d = VecXYZ.Dot(e3, p) * 100 + d;
                mMatrix = new Matrix43W(e1.X, e1.Y, e1.Z, e2.X, e2.Y, e2.Z, e3.X, e3.Y, e3.Z, e3.X * d, e3.Y * d, e3.Z * d);
                mMatrixInv = Matrix43.InvertW(mMatrix);
            }
            catch (Exception e)
            {
                Globals.AddError(e) ;
            }
        }

        /// <summary>
        /// Turns the footprint-sorted rays into a polygon of their origins projected to z = 0. It
        /// clears the mPoly member but returns a new polygon instead of filling it.
        /// </summary>
        protected PolygonW AddFootprintPoints(List<EqRay> RaysList)
        {
            List<EqRay> newRays = new List<EqRay>();
            newRays = SortRaysToFootprint(RaysList);

            mPoly.Clear();
            int iClosed = 0;
            int nRays = newRays.Count;
            PolygonW newpoly = new PolygonW();
            for (int i = 0; i < nRays; i++)
            {
                // Only the last point gets the closed flag 1, which marks where the polygon ends.
                if (i == (nRays - 1))
                    iClosed = 1;
                double dpX = newRays[i].Org.X;
                double dpY = newRays[i].Org.Y;
                double dpZ = 0.0;
                PolyPointW p = new PolyPointW(dpX, dpY, dpZ, iClosed);
                newpoly.Add(p);
            }
            EqPlane plane = new EqPlane (new VecXYZ(0,0,0),new VecXYZ(0,0,1));
            mRefPlane = plane;
            return newpoly;
        }

        /// <summary>
        /// Splits the non-eaves rays where an eaves ray ends on them, then chains all rays with
        /// SortRaysWithEx. The caller's list is changed and keeps only the eaves rays afterwards.
        /// Returns null after a logged error.
        /// </summary>
        protected List<EqRay> SortRaysToFootprint(List<EqRay> rays)
        {
            try
            {
                if (rays == null || rays.Count < 2)
                    return rays;

                double dMinDist = 0.0001;
                List<EqRay> newRays = new List<EqRay>();

                // Rays whose style and cut type both differ from Eaves move to newRays; i-- undoes
                // the index shift caused by RemoveAt.
                for (int i = 0; i < rays.Count; i++)
                {
                    StyleTypInfo info = new StyleTypInfo();
                    info = (StyleTypInfo)rays[i].Tag;
                    if (info.mStyleTyp != (int)eStyleTyp.Eaves && info.mCutTyp != (int)eStyleTyp.Eaves)//17.12.2015
                    {
                        newRays.Add(rays[i]);
                        rays.RemoveAt(i);
                        i--;
                    }
                }
                if(rays.Count>0)
                {
                    // A split replaces ray i with r1 at i and r2 at i+1. The remaining eaves rays
                    // are then tested against r1 only, and r2 is reached on the next i.
                    for (int i = 0; i < newRays.Count; i++)
                    {
                        for (int j = 0; j < rays.Count; j++)
                        {
                            VecXYZ p10 = rays[j].NewP1;
                            VecXYZ p20 = rays[j].NewP2;

                            bool bSplit = false;
                            VecXYZ pSplit = new VecXYZ();

                            // If both endpoints of the eaves ray lie on ray i, the second check
                            // wins and p20 is used as the split point.
                            if (newRays[i].IsPointOn(p10, dMinDist))
                            {
                                bSplit = true;
                                pSplit = p10;
                            }
                            if (newRays[i].IsPointOn(p20, dMinDist))
                            {
                                bSplit = true;
                                pSplit = p20;
                            }

                            if (bSplit)
                            {
                                StyleTypInfo info = new StyleTypInfo();
                                info = (StyleTypInfo)newRays[i].Tag;
                                // Both pieces keep the style. The piece on the cut side takes
                                // Eaves as its cut type: a Normale ray hands it to the second
                                // piece, a Split ray to the first.
                                StyleTypInfo info1 = new StyleTypInfo(info.mStyleTyp, (int)eCutBoundaryTyp.Normale);
                                StyleTypInfo info2 = new StyleTypInfo(info.mStyleTyp, (int)eCutBoundaryTyp.Split);
                                if (info.mCutTyp == (int)eCutBoundaryTyp.Normale)//17.12.2015
                                    info2.mCutTyp = (int)eStyleTyp.Eaves;
                                if (info.mCutTyp == (int)eCutBoundaryTyp.Split)//17.12.2015
                                    info1.mCutTyp = (int)eStyleTyp.Eaves;

                                EqRay r1 = new EqRay(true, newRays[i].Org, pSplit, info1);
                                EqRay r2 = new EqRay(true, pSplit, newRays[i].NewP2, info2);
                                // A split at an end of ray i would leave a piece shorter than
                                // 0.0001, so rays that only touch at their ends stay whole.
                                if (r1.Dir.Length() > dMinDist && r2.Dir.Length() > dMinDist)
                                {
                                    newRays.RemoveAt(i);
                                    int k = i;
                                    if (r1.Dir.Length() > dMinDist)
                                    {
                                        newRays.Insert(i, r1);
                                        k++;
                                    }
                                    if (r2.Dir.Length() > dMinDist)
                                        newRays.Insert(k, r2);
                                }
                            }
                        }
                    }

                }

                //die industrielle Räume enthalten nicht die Wand obwohl die vorhanden und geometriebildend sind
                for (int i = 0; i < rays.Count; i++)
                {
                    // The eaves rays are appended after the split rays so the chaining below sees
                    // every ray.
                    newRays.Add(rays[i]);
                }

                List<EqRay> sortedRays = new List<EqRay>();
                // Chaining starts from the first entry of newRays, which is a non-eaves ray
                // whenever there is one.
                return SortRaysWithEx(newRays);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }
        /// <summary>
        /// Chains rays end to start into one loop starting from rays[0], then merges collinear
        /// neighbours. Rays that never connect to the chain are dropped, and the caller's list is
        /// consumed.
        /// </summary>
        protected List<EqRay> SortRaysWithEx(List<EqRay> rays)
        {
            try
            {
                if (rays == null || rays.Count < 2)
                    return rays;


                double dMinDist = 0.0001;
                List<int> connectedRays = new List<int>();
                List<EqRay> sortedRays = new List<EqRay>();

                sortedRays.Add(rays[0]);
                rays.RemoveAt(0);

                // sortedRays grows inside the loop, so the chain goes on as long as each new end
                // finds a successor; it stops at the first end with no match.
                for (int i = 0; i < sortedRays.Count; i++)
                {
                    VecXYZ p20 = sortedRays[i].NewP2;
                    VecXYZ p10 = sortedRays[i].NewP1;

                    StyleTypInfo refInfo = new StyleTypInfo();
                    refInfo = (StyleTypInfo)sortedRays[i].Tag;

                    connectedRays.Clear();
                    for (int j = 0; j < rays.Count; j++)
                    {

                        VecXYZ pj1 = rays[j].NewP1;
                        VecXYZ pj2 = rays[j].NewP2;
                        if (p20.GetDistanceTo(pj1) < dMinDist)
                            connectedRays.Add(j);
                        // A ray that meets the chain end with its second point is reversed in
                        // place, keeping its Tag, so every chained ray runs from the previous end
                        // outward.
                        if (p20.GetDistanceTo(pj2) < dMinDist)
                        {
                            EqRay newray = new EqRay(true, pj2, pj1);
                            newray.Tag = rays[j].Tag;
                            rays.RemoveAt(j);
                            rays.Insert(j, newray);
                            connectedRays.Add(j);
                        }
                    }

                    // If the first two candidates compare as the same segment within 0.0001, the
                    // second is dropped, so a duplicate ray counts as one candidate.
                    if(connectedRays.Count>1)//Check which ray is more preferable - select that with the same as previosly
                    {
                        if (EqRay.ComparePoints(rays[connectedRays[0]], rays[connectedRays[1]], 0.0001))
                            connectedRays.RemoveAt(1);
                    }

                    // After each candidate is removed, later indices in connectedRays are one too
                    // high, so iCorrection counts the removals and shifts them down.
                    int iCorrection = 0;
                    for (int j = 0; j < connectedRays.Count; j++)
                    {
                        int id = (int)connectedRays[j];
                        id = id - iCorrection;
                        // With one candidate it is appended and removed; iCorrection is still 0
                        // here.
                        if (connectedRays.Count == 1)
                        {
                            sortedRays.Add(rays[id]);
                            rays.RemoveAt(id);
                        }
                        else
                        { 
                            StyleTypInfo curinfo = new StyleTypInfo();
                            curinfo = (StyleTypInfo)rays[id].Tag;
                            // With several candidates, only those with a different style from the
                            // current ray and cut type 0 are chained. The others are removed and
                            // never appear in the result.
                            if (curinfo.mStyleTyp != refInfo.mStyleTyp &&
                                curinfo.mCutTyp == 0)//17.12.2015
                            {
                                sortedRays.Add(rays[id]);
                                rays.RemoveAt(id);
                                iCorrection++;
                            }
                            else
                            {
                                rays.RemoveAt(id);
                                iCorrection++;
                            }
                        }
                    }

                    
                }


                // The neighbour check wraps, so the last ray is compared with the first, which
                // closes the loop.
                for (int i = 0; i < sortedRays.Count; i++)
                {
                    EqRay r1 = sortedRays[i];
                    int iNextID = i + 1;
                    if (iNextID > (sortedRays.Count - 1))
                        iNextID = 0;
                    EqRay r2 = sortedRays[iNextID];
                    StyleTypInfo info1 = new StyleTypInfo();
                    info1 = (StyleTypInfo)r1.Tag;
                    StyleTypInfo info2 = new StyleTypInfo();
                    info2 = (StyleTypInfo)r2.Tag;
                    // Parallel rays that meet end to start become one: (0,0)->(5,0) and
                    // (5,0)->(10,0) merge into (0,0)->(10,0), and i-- rechecks the merged ray
                    // against its new neighbour.
                    if(VecXYZ.Cross(r1.Dir,r2.Dir).Length()<0.001
                        && r1.NewP2.GetDistanceTo(r2.Org) < dMinDist)
                    {
                        // neu weil die Platten über den Wall nicht zwar gerade Start-Loch angelegt wurde aber es wurde das Start-Uhrzeigersinn nicht richtig
                        // bestimmt und deswegen der Loch falsch erzeugt wurde
                        EqRay newRay = new EqRay(true, r1.Org, r2.NewP2, r1.Tag);
                        sortedRays.RemoveAt(i);
                        sortedRays.Insert(i, newRay);
                        sortedRays.RemoveAt(iNextID);
                        i--;
                    }
                    // Two neighbours with matching points are dropped together and i goes back
                    // two, but not before the start, so the pair that now becomes adjacent is
                    // checked again. The Count guard keeps a single remaining ray from being
                    // removed against itself.
                    if (EqRay.ComparePoints(r1, r2, 0.001) && sortedRays.Count>1)
                    {
                        sortedRays.RemoveAt(Math.Max(i, iNextID));
                        sortedRays.RemoveAt(Math.Min(i, iNextID));
                        i = Math.Max(i - 2, -1);
                    }
                }

                return sortedRays;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }

        }

        #endregion
        #region Event Handlers
        /// <summary>
        /// Rebuilds the plate preview from mPoly, mdThick and mRefPlane. The mMatrix it leaves
        /// behind is the one dlg_FormClosed places the plate with.
        /// </summary>
        public void UpdatePreview(object sender, EventArgs e)
        {
            try
            {
                if (sender is DoubleEdit.DoubleBox)
                {
                    mdThick = (sender as DoubleEdit.DoubleBox).dValue;
                }
                else
                {
                    // Any other non-null sender cycles miMove through 0, 1 and -1, because a value
                    // above 1 wraps to -1. A null sender keeps the current miMove.
                    if (sender != null)
                        if (++miMove > 1)
                            miMove = -1;
                }
                // Offset is half the thickness times miMove on top of the level height: thickness
                // 20, miMove 1 and height 100 give 110, miMove -1 gives 90, and 0 gives 100.
                ComputeTransformMatrix(mRefPlane.N, mRefPlane.P, mdThick * miMove * 0.5 + dRefHeight);

                // A separate tree holds the throw-away preview plate, so the project tree is not
                // touched.
                NCTreeStructW nw = new NCTreeStructW(false);
                D3DSolidModel dsm = new D3DSolidModel();
                nw.PLATE_Create("", mPoly, 0, mdThick, mMatrix);
                dsm.CreateFromNCTreeStruct(nw, 2, false);
                MBaseObj bo = ((List<MBaseObj>)dsm.objCollection)[0];
                if (bo == null)
                    return;

                // Marked as a plate preview box so ClearBoxes in GoBack and dlg_FormClosed removes
                // it again.
                bo.mBoxTyp = eBoxTypes.PlatePreview;
                mMdiParent.view.ClearBoxes();
                mMdiParent.D3DModelCache.boxCollection.Add(bo);
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception er)
            {
                Globals.AddError(er);
            }
        }
        #endregion
    }
}
