/*
 * Previews and inserts a set of thickness-sized plate pieces that fill the outline of one or more
 * selected surfaces, in rows parallel to a reference line given by two points. On load, SetPolygon
 * gathers the surface outline and its openings into the first surface's local frame, and
 * FromStandard restores the saved settings and requests a rebuild. CreateNcTreeBuffer then asks
 * GetRayList for one clipped line per row and walks rectangles of piece length and row width along
 * each line, trimming them against the outline and the openings, before writing them into a fresh
 * buffer tree. ReplaceComponents copies that buffer into the project tree's current build section
 * with an undo entry. mOriSurface, mSurface, mHoles, mMatInv and mZOffset are shared between these
 * steps, so SetPolygon must run before any buffer is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Common;
using Beaver.Properties;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DoubleEdit;
using MaterialDlg;
using MCppLink;
using VelveRix;
using Beaver.Undo;

namespace Beaver.Forms.Components
{
    /// <summary>
    /// Dialog for inserting a timber partition
    /// </summary>
    public class InsertTimberPartitionDlg : ComponentPreviewBaseDlg
    {
        #region Private MemberVars
        /// <summary>
        /// Project-tree IDs of the selected surfaces; the first entry supplies the reference frame
        /// (mMatInv) and the matrix of the blue preview plate.
        /// </summary>
        private List<int> mSurfaceIDs;
        /// <summary>
        /// Outline that pieces are actually fitted into, set anew by each GetRayList call: either
        /// mOriSurface itself or its overlap with a strip along the reference line.
        /// </summary>
        private PolygonW mSurface;
        /// <summary>
        /// Combined outline of all selected surfaces in the first surface's frame, built once by
        /// SetPolygon; with several surfaces it is the first piece of their union.
        /// </summary>
        private PolygonW mOriSurface;
        /// <summary>
        /// Reference line start point, already multiplied by 100 in the constructor; GetRayList
        /// maps it into the surface frame through mMatInv.
        /// </summary>
        private VecXYZ mP1;
        /// <summary>
        /// Reference line end point, scaled the same way as mP1.
        /// </summary>
        private VecXYZ mP2;
        /// <summary>
        /// Opening outlines in the same frame as mOriSurface, with every Z set to 0, so they can be
        /// intersected with pieces in the XY plane.
        /// </summary>
        private List<PolygonW> mHoles;
        /// <summary>
        /// Inverse matrix of the first surface, taken either from its node or, for machine numbers
        /// 40007 and 40008, from its plate matrix; it maps world coordinates into the frame where
        /// all outlines are compared.
        /// </summary>
        private Matrix43W mMatInv;
        /// <summary>
        /// Z of the reference ray origin in the surface frame, set by GetRayList and used as the
        /// base height of every piece in CreateNcTreeBuffer.
        /// </summary>
        private double mZOffset;
        /// <summary>
        /// Thickness parameter read from the selected surface; it is used only for the blue preview
        /// plate of the whole outline.
        /// </summary>
        private double mOriginThick;
        /// <summary>
        /// While false, CreateNcTreeBuffer returns at once; FromStandard lowers it so that control
        /// changes made while loading build nothing from half-set values.
        /// </summary>
        private bool mDoRefresh = true;
        #endregion

        #region Public Con'tors
        /// <summary>
        /// Constructor
        /// </summary>
        public InsertTimberPartitionDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The parent window</param>
        /// <param name="surfaceIDs">List of surface ids</param>
        /// <param name="p1">First point defining the direction</param>
        /// <param name="p2">Second Point defining the direction</param>
        internal InsertTimberPartitionDlg(MDIParent parent, List<int> surfaceIDs, VecXYZ p1, VecXYZ p2)
            : base(parent, parent.ActiveChild as ChildViewBase)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            mSurfaceIDs = new List<int>();

            // The caller's list instance itself is kept, so the IDs stay shared with whoever built
            // the list.
            mSurfaceIDs = surfaceIDs;

            // Both points are scaled by 100 here, before GetRayList transforms them into the
            // surface frame.
            mP1 = p1 * 100d;
            mP2 = p2 * 100d;

            // The embedded 3D view shows the buffer in preview mode rather than as the full model.
            beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.Preview;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Shared Leave handler of all seven numeric boxes; any edited value triggers a fresh
        /// preview through InvalidateBuffer.
        /// </summary>
        private void db_Leave(object sender, EventArgs e)
        {
            InvalidateBuffer();
        }
        /// <summary>
        /// Replaces the components in the tree
        /// </summary>
        protected override void ReplaceComponents()
        {
            // The buffer is moved into the project tree in a fixed order: renumber its IDs,
            // snapshot it for undo, insert it into the build section, then build the view objects.
            try
            {
                // Selects the buffer root and its first client; the ID read next is the last
                // client of the current node, which becomes the root of the copied subtree.
                TBuffer().NODE_SetAsCurrent(0);
                TBuffer().NODE_ClientSetAsCurrent(0);
                int id = TBuffer().NODE_ClientGetID(TBuffer().NODE_ClientGetCnt() - 1);

                // The undo object is created before the project tree changes, and its text is
                // taken from the dialog title.
                UndoNcTreeObj undoObj = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Place);
                undoObj.text = Text;

                // Renumbers the buffer's IDs relative to the project tree's last ID, so the
                // inserted nodes get IDs that do not clash with existing ones.
                TBuffer().MoveIDs(id, ProjectTree().GetLastID());

                // A separate temporary tree receives a copy of the buffer branch; only this copy
                // goes into the undo object.
                NCTreeStructW tempTree = new NCTreeStructW(false);

                // Copies the buffer branch under the temporary root, and the returned ID then
                // names the subtree in the undo entry and the insertion below.
                id = tempTree.BOUGH_InsertNode(0, true, TBuffer(), ProjectTree().GetLastID());

                // The undo entry records the copied subtree, with the same ID given as both
                // bounds.
                undoObj.AddPartialTree(tempTree, id, id);

                // Inserts the buffer branch under the project's current build section.
                ProjectTree().BOUGH_InsertNode(this.mMdiParent.project.CurrentBuildSectionID, TBuffer(), id);

                // Creates the 3D view objects for the newly inserted branch.
                this.mMdiParent.view.CreateBoughObjects87(id);

                // The undo entry is registered only while it has not been disposed.
                if (!undoObj.disposed)
                    this.mMdiParent.AddUndo(undoObj);

                // Redraws the solid model so the new pieces appear in the main view.
                mMdiParent.view.RefreshSolidModel(false);
            }
            catch (Exception ex)
            {
                // Any failure during insertion is logged and swallowed, so the dialog stays open
                // and the project tree may be partly changed.
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Creates the temp NcTreeBuffer
        /// </summary>
        /// <returns></returns>
        protected override bool CreateNcTreeBuffer()
        {
            try
            {
                // Skipped while FromStandard is filling controls; returning false here leaves the
                // previous buffer as it is.
                if (!mDoRefresh)
                    return false;

                // Each call starts from a new empty buffer tree, so the preview is always rebuilt
                // from scratch.
                SetBufferTree(new NCTreeStructW());
                TBuffer().NODE_SetAsCurrent(0);

                // Matrix of the current build section; the logical client below takes it over, so
                // child positions are relative to it.
                Matrix43W lMat = ProjectTree().NODE_GetMatrix(this.mMdiParent.project.CurrentBuildSectionID);

                // Every preview node is created below this one logical client of the buffer root.
                int id = TBuffer().NODE_CreateLogicalClient(0, "hn", lMat);
                TBuffer().NODE_SetAsCurrent(id);

                // The plate's Z origin is reduced by the build section's Z because the client
                // above already carries lMat; for example, a plate at Z 3000 in a section at Z
                // 2500 ends up at local Z 500.
                Matrix43W plateMat = ProjectTree().PLATE_GetMatrix(mSurfaceIDs[0]);
                plateMat.SetOrigin(plateMat.Get41(), plateMat.Get42(), plateMat.Get43() - lMat.Get43());
                // Blue plate of the whole outline with the surface's own thickness; openings and
                // both piece groups hang below it.
                int tmp_id = TBuffer().PLATE_Create(this.mMdiParent.StrMan.FindStringByKey("area"), mOriSurface, 83010, mOriginThick, plateMat);
                TreeCNC.SetComponentColor(TBuffer(), tmp_id, System.Drawing.Color.Blue, 0);

                // Running number for opening names, starting at 1 and increased after each name is
                // set.
                int x = 1;
                // Each opening becomes a child plate of the outline plate with a polygonal
                // machining unit placed on its polygon, named with the localized "Hole" text and
                // its number.
                foreach (PolygonW p in mHoles)
                {
                    TBuffer().NODE_SetAsCurrent(tmp_id);
                    id = TBuffer().PLATE_Create(this.mMdiParent.StrMan.FindStringByKey("Hole") + " " + x, p, 0, 0, new Matrix43W());
                    TBuffer().CNC_SelectMachineUnit("CNC_Loch_Polygonal");
                    TBuffer().NODE_SetCurrent(TBuffer().CNC_PlaceMachineUnit(new XYZW(), p));

                    TBuffer().NODE_SetName(this.mMdiParent.StrMan.FindStringByKey("Hole") + " " + x++);
                }

                // Stays -1 unless a separate start width is used; the row loop then never selects
                // it, because i == 0 with the box checked is the only case that reads it.
                int rStartID = -1;
                if (chbUseStartWidth.Checked)
                {
                    // Extra group for the first row when a start width is set; it carries the
                    // start width instead of the normal width.
                    rStartID = TBuffer().NODE_CreateLogicalClient(tmp_id, "running", new Matrix43W());
                    TBuffer().NODE_SetAsCurrent(rStartID);
                    TBuffer().NODE_SetMachineNumber(80217);

                    // Attributes are stored as text from the current control values, with the
                    // material given by its label text.
                    TBuffer().NODE_AttribSet("wi", dbStartWidth.dValue.ToString(), false);
                    TBuffer().NODE_AttribSet("le", dbLength.dValue.ToString(), false);
                    TBuffer().NODE_AttribSet("th", dbThick.dValue.ToString(), false);
                    TBuffer().NODE_AttribSet("ma", lblMaterial.Text, false);
                }
                // Group that receives the pieces of every row except a start-width first row.
                int rID = TBuffer().NODE_CreateLogicalClient(tmp_id, "running", new Matrix43W());
                TBuffer().NODE_SetAsCurrent(rID);
                TBuffer().NODE_SetMachineNumber(80217);

                TBuffer().NODE_AttribSet("wi", dbWidth.dValue.ToString(), false);
                TBuffer().NODE_AttribSet("le", dbLength.dValue.ToString(), false);
                TBuffer().NODE_AttribSet("th", dbThick.dValue.ToString(), false);
                TBuffer().NODE_AttribSet("ma", lblMaterial.Text, false);

                // One clipped line per row, in the order the rows are to be filled.
                List<EqRayW> eqRayList = GetRayList();

                // With no rows there is nothing to place; the plates and groups created above stay
                // in the buffer, but false is returned.
                if (eqRayList == null || eqRayList.Count == 0)
                    return false;

                // Piece direction comes from the first row's XY direction; a first ray whose XY
                // length is under 0.001 is dropped and the next one is used.
                VecXYZ dir = new VecXYZ(eqRayList[0].DirX, eqRayList[0].DirY, 0);
                if (dir.LengthXY() < 0.001)
                {
                    eqRayList.RemoveAt(0);
                    dir = new VecXYZ(eqRayList[0].DirX, eqRayList[0].DirY, 0);
                }

                // Normalized here; it is rescaled to the current piece length inside each row.
                dir.Normalize();

                Matrix43W curMat = new Matrix43W();
                // Lifts all pieces to the reference height plus half the thickness plus the user's
                // Z offset; with mZOffset 0, thickness 60 and offset 10, the origin Z is 40.
                curMat.SetOrigin(0, 0, mZOffset + (dbThick.dValue * .5) + dbZOffset.dValue);

                // One material object is created from the label text and shared by every piece.
                SolidObjMaterialW pMaterial = TBuffer().StandardMaterialCreateFrom(lblMaterial.Text, "Standard");
                TBuffer().NODE_SelectComponent("LAYER_PLATE");

                // The first piece length falls back to the full length when it is under 0.1 or
                // under the minimum; with start length 0 and length 2500 it becomes 2500.
                double startLen = dbStartLen.dValue;

                if (startLen < 0.1 || startLen < dbMinStartWidth.dValue)
                    startLen = dbLength.dValue;

                // Für das Verbinden von zwei AWs am Start
                double lastLen = startLen;
                // Set once any piece has been placed, and only then does the connection option
                // below start adjusting start lengths.
                bool newStart = false;

                // Runs one pass more than there are rays; the extra pass reuses the last ray with
                // doAbove true, so that row lies on the other side of the last line and the far
                // edge of the outline is also covered.
                for (int i = 0; i <= eqRayList.Count; i++)
                {
                    EqRayW eRay;

                    if (i == eqRayList.Count)
                        eRay = eqRayList[i - 1];
                    else
                        eRay = eqRayList[i];

                    // Defaults for a normal row: pieces go into the normal group with the normal
                    // width.
                    int id1 = rID;
                    double width = dbWidth.dValue;

                    // With a start width set, the first row uses the start-width group and width,
                    // and the second row resets startLen to the full length.
                    if (i == 0 && chbUseStartWidth.Checked)
                    {
                        width = dbStartWidth.dValue;
                        id1 = rStartID;
                    }
                    else if (chbUseStartWidth.Checked && i == 1)
                    {
                        startLen = dbLength.dValue;
                    }

                    // Each row starts at its ray's origin in the XY plane; the Z placement comes
                    // only from curMat.
                    VecXYZ point1 = new VecXYZ(eRay.OrgX, eRay.OrgY, 0);

                    // A row is filled until the covered length passes the ray length plus 500, so
                    // the last piece can reach beyond the ray's end.
                    double dirLen = eRay.Length + 500;
                    double allLen = 0;

                    // Prüfung falls der startbereiche zu klein sind
                    if (startLen < dbMinStartWidth.dValue)
                        startLen = dbLength.dValue;

                    // wenn die Bauteile zusammen verbunden werden sollen
                    if (chbWithConnection.Checked && newStart)
                    {
                        // With connection on, joints of neighbouring rows must not line up: when
                        // this row's start length differs from the last by less than the minimum,
                        // it is halved if it is also close to the full length, else set to the
                        // full length. For example, last 2500, start 2500, minimum 300, length
                        // 2500 gives 1250.
                        if (Math.Abs(lastLen - startLen) < dbMinStartWidth.dValue)
                        {
                            if (Math.Abs(dbLength.dValue - startLen) < dbMinStartWidth.dValue)
                                startLen *= 0.5;
                            else
                                startLen = dbLength.dValue;
                        }

                        // Remembered so the next row can be compared against this row's start
                        // length.
                        lastLen = startLen;
                    }

                    // dir now has the length of one piece, and every step along the row moves by
                    // such a vector.
                    dir = VecXYZ.Normalize(dir);
                    dir *= startLen;
                    // Becomes true after a probe step has missed the outline, which changes how
                    // the probe loop stops when it finds a full overlap.
                    bool isRect = false;
                    // Moves point1, with at most 100 steps, until it sits where the outline begins
                    // along this row, by testing a piece-sized rectangle that ends at point1.
                    for (int index = 0; index < 100; index++)
                    {
                        PolygonW recPoly = CreatePolygon(startLen, width, i == eqRayList.Count);

                        // The rectangle runs from point1 - dir to point1, so its local X goes from
                        // 0 at the rectangle start to startLen at point1.
                        Matrix43 mat = Matrix43.FromTwoPoints(point1 - dir, point1);

                        recPoly.Trans(mat.ConvertW());

                        // Only the part of the rectangle inside the outline counts, with a
                        // tolerance of 1.0.
                        PolygonArrayW polyFrom = PolygonW.BoolIntersection(mSurface, recPoly, 1.0);

                        if (polyFrom != null && polyFrom.Count != 0)
                        {
                            // After mapping back to the rectangle frame, minX and maxX are
                            // distances from the rectangle start, in the range 0 to startLen.
                            Matrix43 matInv = mat.Invert();
                            PolygonW first = polyFrom.Item(0);
                            first.Trans(matInv.ConvertW());

                            double minX = first.Get_Xmin();
                            double maxX = first.Get_Xmax();

                            // The outline begins inside the rectangle, so point1 moves back by
                            // startLen - minX to that start; with startLen 2500 and minX 400 it
                            // moves back 2100.
                            if (Math.Abs(0 - minX) > 0.01)
                            {
                                VecXYZ dir1 = VecXYZ.Normalize(dir);
                                dir1 *= (startLen - minX);
                                point1 -= dir1;
                                break;
                            }
                            else if (Math.Abs(startLen - maxX) > 0.01)
                            {
                                // The overlap ends before the rectangle does; when that end
                                // matches the ray length, point1 steps back one piece only after
                                // an earlier miss, otherwise it moves forward by the gap.
                                if (Math.Abs(eRay.Length - maxX) < 0.01)
                                {
                                    if (!isRect)
                                        break;

                                    point1 -= dir;
                                    break;
                                }
                                else
                                {
                                    VecXYZ dir1 = VecXYZ.Normalize(dir);
                                    dir1 *= Math.Abs(startLen - maxX);
                                    point1 += dir1;
                                    break;
                                }
                            }
                            else
                            {
                                // The rectangle lies fully inside the outline, so point1 steps
                                // back one piece; probing goes on only while no miss has happened
                                // yet.
                                point1 -= dir;
                                if (!isRect)
                                    continue;
                                break;
                            }
                        }

                        // No overlap at all: step forward one piece and remember the miss.
                        point1 += dir;
                        isRect = true;
                    }

                    // Step applied after each placed piece at the end of the loop body; it keeps
                    // the length of the step to take even after dir is rescaled for the next
                    // piece.
                    VecXYZ prepDir = new VecXYZ(dir);
                    // Places pieces along the row until the covered length reaches dirLen.
                    while (allLen < dirLen)
                    {
                        PolygonW recPoly = CreatePolygon(startLen, width, i == eqRayList.Count);

                        Matrix43 mat = Matrix43.FromTwoPoints(point1, point1 + dir);

                        recPoly.Trans(mat.ConvertW());

                        PolygonArrayW polyFrom = PolygonW.BoolIntersection(mSurface, recPoly, 1.0);

                        if (polyFrom != null && polyFrom.Count != 0)
                        {
                            // checkLen is overwritten by the helper with the local start of the
                            // leftmost fragment; its initial value is not used.
                            double checkLen = allLen;
                            int selIndex = GetIndexFromMinXPolygon(polyFrom, mat, ref checkLen);
                            PolygonW checkPoly = polyFrom.Item(selIndex);

                            // Ermittele, wo die PolylinienArray durch Löcher gehen, wenn es mehr als ein Polyline gibt, nehme das linkste für  Start
                            bool doThis = true;
                            bool morePoly = false;
                            // Set when an opening trimmed the chosen fragment, which makes the
                            // code below fill the cut-off remainder with a shorter piece.
                            bool morePoly2 = false;
                            // Openings are checked twice: first to find where the rectangle's
                            // remainder begins past an opening, then to trim the fragment that is
                            // actually placed.
                            if (mHoles != null)
                            {
                                // Überprüfen, ob die Polylinie auch durch ein Loch geht gehen

                                double diffDist = 10000000000000000;
                                bool wasIntersc = false;
                                foreach (PolygonW p in mHoles)
                                {

                                    // A fragment whose area matches its overlap with an opening
                                    // within 0.001 lies entirely in that opening and is not
                                    // placed.
                                    PolygonArrayW intersect = PolygonW.BoolIntersection(checkPoly, p, 1.0);

                                    if (intersect != null && intersect.Count >= 1)
                                    {
                                        if (Math.Abs(intersect.Item(0).ComputeArea() - checkPoly.ComputeArea()) < 0.001)
                                        {
                                            doThis = false;
                                            break;
                                        }
                                        else
                                        {
                                            // For a partial overlap, diffDist keeps the smallest
                                            // local start of the remaining parts over all
                                            // openings, which is where a piece can begin.
                                            wasIntersc = true;
                                            /// Wenn das Loch die Durchdringt, dann muss die betreffende Polylinie genutzt werden
                                            PolygonArrayW differenz = PolygonW.BoolDifference(checkPoly, intersect, true, 1.0);

                                            if (differenz != null && differenz.Count > 0)
                                            {
                                                /// Ermittele den linenen Punkt der vorhandenen Segmenten 
                                                PolygonW pp = differenz.Item(GetIndexFromMinXPolygon(differenz, mat, ref checkLen));

                                                diffDist = Math.Min(checkLen, diffDist);
                                            }

                                        }
                                    }
                                }

                                // Kept at allLen for the helper call below, which overwrites it;
                                // it is not read afterwards.
                                double lastDist = allLen;
                                // When an opening cuts the start of the rectangle by more than
                                // 0.1, the row jumps forward to where the material begins and the
                                // rectangle is clipped again there; an opening covering the first
                                // 300 gives a 300 shift.
                                if (wasIntersc && diffDist > 0.1)
                                {
                                    VecXYZ distToNext = VecXYZ.Normalize(dir);
                                    distToNext *= diffDist;
                                    point1 += distToNext;

                                    allLen += diffDist;

                                    PolygonW tempRect = CreatePolygon(startLen, width, i == eqRayList.Count);

                                    mat = Matrix43.FromTwoPoints(point1, point1 + dir);

                                    tempRect.Trans(mat.ConvertW());

                                    // Überprüfen, ob das Rechteck in der Fläche aufgeht
                                    PolygonArrayW tempArr = PolygonW.BoolIntersection(mSurface, tempRect, 1.0);

                                    // Only a non-empty clip replaces the fragment; otherwise the
                                    // earlier fragment and polyFrom are kept.
                                    if (tempArr != null && tempArr.Count != 0)
                                    {
                                        checkPoly = tempArr.Item(GetIndexFromMinXPolygon(tempArr, mat, ref lastDist));
                                        polyFrom = tempArr;
                                    }
                                }

                                // Second pass: any opening that still overlaps the fragment either
                                // discards it or cuts it down to the remaining part, choosing the
                                // leftmost part when the cut leaves several.
                                foreach (PolygonW p in mHoles)
                                {
                                    PolygonArrayW intersect = PolygonW.BoolIntersection(checkPoly, p, 1.0);

                                    if (intersect != null && intersect.Count >= 1)
                                    {
                                        if (Math.Abs(intersect.Item(0).ComputeArea() - checkPoly.ComputeArea()) < 0.001)
                                        {
                                            doThis = false;
                                            break;
                                        }

                                        /// Wenn das Loch die Durchdringt, dann muss die betreffende Polylinie genutzt werden
                                        PolygonArrayW differenz = PolygonW.BoolDifference(checkPoly, intersect, true, 1.0);

                                        if (differenz != null && differenz.Count > 0)
                                        {
                                            morePoly = differenz.Count > 1;
                                            int sel = 0;
                                            if (differenz.Count != 1)
                                            {
                                                double len = 0;

                                                sel = GetIndexFromMinXPolygon(differenz, mat, ref len);
                                            }

                                            checkPoly = differenz.Item(sel);

                                            morePoly2 = true;
                                        }
                                    }
                                }

                            }

                            // Only fragments that survived the opening checks become pieces.
                            if (doThis)
                            {
                                bool isFirst = false;
                                newStart = true;

                                // The fragment goes back into the rectangle frame because the
                                // plate matrix below carries the rectangle placement itself.
                                Matrix43 m = mat.Invert();
                                checkPoly.Trans(m.ConvertW());

                                TBuffer().NODE_SetAsCurrent(id1);
                                // Piece plate named from the name box, with the chosen thickness
                                // and the rectangle placement lifted by curMat, created under the
                                // group picked for this row.
                                int partID = TBuffer().PLATE_Create(txtName.Text, checkPoly, 10503,
                                                                    dbThick.dValue, Matrix43.Multiply(curMat, mat.ConvertW()));

                                // Material is set only when the new plate can be selected.
                                if (TBuffer().NODE_SetAsCurrent(partID))
                                {
                                    TBuffer().NODE_SetMaterial(pMaterial);
                                }

                                // Length the piece falls short of a full piece; 0 for an uncut
                                // piece, and with startLen 2500 and a piece spanning 0 to 1800 it
                                // is 700.
                                double diffToLen = startLen - (checkPoly.Get_Xmax() - checkPoly.Get_Xmin());

                                // gibt es am Anfang eine Abschneidung, muss das überprüft werden
                                if (morePoly2 && Math.Abs(0 - diffToLen) > 0.0001)
                                {
                                    // Length actually laid; point1 and allLen advance by it before
                                    // the remainder is placed.
                                    double curLen = startLen - diffToLen;

                                    // A remainder shorter than the minimum is replaced by the full
                                    // start length; curLen is already fixed, so only the next
                                    // piece changes.
                                    if (Math.Abs(0 - diffToLen) < dbMinStartWidth.dValue)
                                        diffToLen = startLen;

                                    // Moves past the laid piece and sets dir to the remainder
                                    // length, unless the two lengths are equal.
                                    dir = VecXYZ.Normalize(dir);
                                    dir *= curLen;

                                    point1 += dir;
                                    allLen += curLen;

                                    if (curLen != diffToLen)
                                    {
                                        dir = VecXYZ.Normalize(dir);
                                        dir *= diffToLen;
                                    }

                                    // Searches forward in remainder-sized steps for a slot not
                                    // swallowed by an opening, and stops once the rectangle leaves
                                    // the outline completely.
                                    bool found = false;
                                    while (true)
                                    {
                                        recPoly = CreatePolygon(diffToLen, width, i == eqRayList.Count);

                                        mat = Matrix43.FromTwoPoints(point1, point1 + dir);

                                        recPoly.Trans(mat.ConvertW());

                                        polyFrom = PolygonW.BoolIntersection(mSurface, recPoly, 1.0);

                                        // Leaving the outline ends the search with found false,
                                        // and the code falls through to the common length update
                                        // below.
                                        if (polyFrom == null || polyFrom.Count == 0)
                                            break;

                                        var tmpAllLen = allLen;
                                        checkPoly = polyFrom.Item(GetIndexFromMinXPolygon(polyFrom, mat, ref tmpAllLen));

                                        bool inHole = false;
                                        foreach (var p in mHoles)
                                        {
                                            PolygonArrayW intersect = PolygonW.BoolIntersection(checkPoly, p, 1.0);

                                            if (intersect != null && intersect.Count >= 1)
                                            {
                                                // A slot wholly inside and contained by an opening
                                                // is skipped by one remainder length and tested
                                                // again.
                                                if (Math.Abs(intersect.Item(0).ComputeArea() - checkPoly.ComputeArea()) < 0.001 && checkPoly.IsPolygoneInside(intersect.Item(0)))
                                                {
                                                    dir = VecXYZ.Normalize(dir);
                                                    dir *= diffToLen;

                                                    point1 += dir;

                                                    inHole = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    // Otherwise the slot is cut by the opening, and the
                                                    // first remaining part is kept.
                                                    PolygonArrayW differenz = PolygonW.BoolDifference(checkPoly, intersect, true, 1.0);

                                                    if (differenz != null && differenz.Count > 0)
                                                    {
                                                        checkPoly = differenz.Item(0);
                                                    }
                                                }
                                            }

                                        }

                                        if (inHole)
                                            continue;

                                        found = true;
                                        break;
                                    }

                                    // The found slot is aligned like the probe loop: moved back to
                                    // where the outline starts, or forward across a gap at its
                                    // end.
                                    if (found)
                                    {
                                        m = mat.Invert();
                                        checkPoly.Trans(m.ConvertW());

                                        double min = checkPoly.Get_Xmin();
                                        double max = checkPoly.Get_Xmax();

                                        if (Math.Abs(0 - min) > 0.01)
                                        {
                                            VecXYZ tmp = VecXYZ.Normalize(dir);
                                            tmp *= (diffToLen - min);
                                            point1 -= tmp;
                                        }
                                        else if (Math.Abs(diffToLen - max) > 0.01)
                                        {
                                            // When the slot ends at the ray length, the outer loop
                                            // is resumed at once, without setting the next length.
                                            if (Math.Abs(eRay.Length - max) < 0.01)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                VecXYZ tmp = VecXYZ.Normalize(dir);
                                                tmp *= Math.Abs(diffToLen - max);
                                                point1 += tmp;
                                            }
                                        }

                                        // The next piece length is the remainder, with the same
                                        // fallback to the full length as at the start of the row.
                                        startLen = diffToLen;

                                        if (startLen < 0.1 || startLen < dbMinStartWidth.dValue)
                                            startLen = dbLength.dValue;

                                        dir = VecXYZ.Normalize(dir);
                                        dir *= startLen;

                                        // Steps past the slot and restarts the outer loop
                                        // directly, so the common step at its end is skipped and
                                        // prepDir takes its place.
                                        point1 += dir;
                                        allLen += startLen;
                                        prepDir.Copy(dir);
                                        continue;
                                    }
                                }
                                // Da auch der letzte in diesem Fall nur ein Teil sein kann, wird nur eine Iteration genutzt
                                else if (Math.Abs(0 - diffToLen) > 0.0001)
                                {
                                    // A trim at the end of the piece: advance by the length
                                    // actually laid.
                                    dir = VecXYZ.Normalize(dir);
                                    dir *= (startLen - diffToLen);
                                    allLen += dir.Length();
                                    point1 += dir;

                                    // A remainder under 0.1 or under the minimum is replaced by
                                    // the full length.
                                    if (diffToLen < 0.1 || diffToLen < dbMinStartWidth.dValue)
                                        diffToLen = dbLength.dValue;

                                    // The scan below and the common step both use the remainder
                                    // length.
                                    dir = VecXYZ.Normalize(dir);
                                    dir *= diffToLen;

                                    prepDir.Copy(dir);
                                    // Scans forward with at most 1000 remainder-sized steps for
                                    // the next point where the outline starts again; each miss
                                    // advances point1 and allLen by one step.
                                    for (int j = 0; j < 1000; j++)
                                    {
                                        recPoly = CreatePolygon(diffToLen, width, i == eqRayList.Count);

                                        mat = Matrix43.FromTwoPoints(point1, point1 + dir);

                                        recPoly.Trans(mat.ConvertW());

                                        polyFrom = PolygonW.BoolIntersection(mSurface, recPoly, 1.0);

                                        if (polyFrom != null && polyFrom.Count != 0)
                                        {
                                            m = mat.Invert();
                                            double len = allLen;
                                            checkPoly = polyFrom.Item(GetIndexFromMinXPolygon(polyFrom, mat, ref len));
                                            checkPoly.Trans(m.ConvertW());

                                            double minX = checkPoly.Get_Xmin();
                                            double maxX = checkPoly.Get_Xmax();

                                            // The overlap starts at the slot's beginning, so
                                            // point1 moves back by the remainder length less minX,
                                            // and the common step at the loop end moves it forward
                                            // again.
                                            if (Math.Abs(0 - minX) < 0.01)
                                            {
                                                VecXYZ tmp = VecXYZ.Normalize(dir);
                                                tmp *= (diffToLen - minX);
                                                point1 -= tmp;

                                                break;
                                            }
                                            else if (Math.Abs(0 - minX) > 0.01)
                                            {
                                                VecXYZ tmp = VecXYZ.Normalize(dir);
                                                tmp *= minX;

                                                point1 += tmp;

                                                isFirst = true;
                                                break;
                                            }
                                            else if (Math.Abs(diffToLen - maxX) > 0.01)
                                            {
                                                if (Math.Abs(eRay.Length - maxX) < 0.01)
                                                {
                                                    isFirst = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    VecXYZ tmp = VecXYZ.Normalize(dir);
                                                    tmp *= Math.Abs(diffToLen - maxX);
                                                    point1 += tmp;
                                                    isFirst = true;
                                                    break;
                                                }
                                            }
                                            else
                                                continue;
                                        }

                                        allLen += dir.Length();
                                        point1 += dir;
                                    }
                                }

                                // The next piece uses the remainder length, falling back to the
                                // full length below 0.1 or under the minimum.
                                startLen = diffToLen;

                                if (startLen < 0.1 || startLen < dbMinStartWidth.dValue)
                                    startLen = dbLength.dValue;

                                dir = VecXYZ.Normalize(dir);
                                dir *= startLen;

                                // point1 already sits where the next piece begins, so only the
                                // step length is updated.
                                if (isFirst)
                                {
                                    prepDir.Copy(dir);
                                    continue;
                                }
                            }
                        }

                        // Common step for every pass that did not continue earlier: advance by the
                        // stored step, then store the current piece length for the next pass.
                        allLen += prepDir.Length();
                        point1 += prepDir;
                        prepDir.Copy(dir);
                    }
                    /// cut schleife
                }

                // True once every row has been processed, even if no piece was placed.
                return true;
            }
            catch(Exception ex)
            {
                // Errors are logged, and false is returned as if no buffer had been built.
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Returns the index of the polygon with the smallest X in mat's local frame and writes
        /// that X into minX, whose incoming value is ignored. Fragments whose local starts are 400,
        /// 0 and 1200 give index 1 and minX 0. On an exception it returns 0.
        /// </summary>
        private int GetIndexFromMinXPolygon(PolygonArrayW polys, Matrix43 mat, ref double minX)
        {
            try
            {
                // Each polygon is moved into the frame with the inverse and moved back with the
                // forward matrix after its X is read.
                Matrix43W matInv = mat.Invert().ConvertW();
                Matrix43W trans = mat.ConvertW();

                PolygonW tmpPoly = polys.Item(0);
                tmpPoly.Trans(matInv);
                // The first polygon sets the starting minimum, so a single polygon returns index 0
                // with its own start.
                minX = tmpPoly.Get_Xmin();
                tmpPoly.Trans(trans);
                // Wenn es nur ein polygonzug ist
                if (polys.Count == 1)
                    return 0;

                int sel = 0;
                // ansonsten ermittle den "niedrigsten" xmin wert
                for (int i = 1; i < polys.Count; i++)
                {
                    tmpPoly = polys.Item(i);
                    tmpPoly.Trans(matInv);

                    double xmin = tmpPoly.Get_Xmin();

                    // The comparison is strict, so among equal starts the earlier index wins.
                    if (xmin < minX)
                    {
                        minX = xmin;
                        sel = i;
                    }

                    // Restores the polygon to the outer frame, since callers go on using the same
                    // array.
                    tmpPoly.Trans(trans);
                }


                return sel;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            return 0;
        }

        /// <summary>
        /// Saves the current settings as new standard values
        /// </summary>
        /// <returns>true if successful, else false</returns>
        protected override bool SaveAsStandard()
        {
            // Stores name, width, length, minimum length, start length, start width, both flags
            // and the material; thickness, Z offset and the connection flag are not stored.
            try
            {
                InsertTimberPartitionDef data = new InsertTimberPartitionDef();

                data.mName = txtName.Text;
                data.mWidth = dbWidth.dValue;
                data.mLenght = dbLength.dValue;
                data.mMinLength = dbMinStartWidth.dValue;
                data.mStartLength = dbStartLen.dValue;
                data.mStartWidth = dbStartWidth.dValue;
                data.mOnlyRefline = chbOnlyRefline.Checked;
                data.mUseStartWidth = chbUseStartWidth.Checked;
                data.mMaterial = lblMaterial.Text;


                // Persists the collected values so that FromStandard can read them back.
                data.Serialize();


                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Loads the standard settings
        /// </summary>
        protected override void FromStandard()
        {
            // Blocks buffer building while the checkboxes are set below, because their change
            // handlers request a rebuild.
            mDoRefresh = false;
            try
            {
                // The definition object is constructed with true and its stored values are copied
                // into the controls.
                InsertTimberPartitionDef data = new InsertTimberPartitionDef(true);

                txtName.Text = data.mName;
                dbWidth.dValue = data.mWidth;
                dbLength.dValue = data.mLenght;
                dbMinStartWidth.dValue = data.mMinLength;
                dbStartLen.dValue = data.mStartLength;
                dbStartWidth.dValue = data.mStartWidth;
                chbOnlyRefline.Checked = data.mOnlyRefline;
                chbUseStartWidth.Checked = data.mUseStartWidth;
                lblMaterial.Text = data.mMaterial;

                // The material list is loaded to find the texture for the restored material name.
                IniAwsFiles material = new IniAwsFiles();
                material.LoadMaterial();

                var matdata = material.GetMaterial(lblMaterial.Text);
                SetMaterialPicture(matdata);

                // The start width box and its label are usable only while the start width option
                // is checked.
                lblStartWidth.Enabled = dbStartWidth.Enabled = chbUseStartWidth.Checked;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            // Building is allowed again, and one rebuild is requested with all values in place.
            mDoRefresh = true;
            InvalidateBuffer();
        }

        /// <summary>
        /// Builds a rectangle from X 0 to len, spanning 0 to w above the X axis when doAbove is
        /// set, else 0 to -w below it; len 2500 and w 625 below gives (0,0), (0,-625), (2500,-625),
        /// (2500,0). Returns null on an exception.
        /// </summary>
        private PolygonW CreatePolygon(double len, double w, bool doAbove)
        {
            try
            {
                var res = new PolygonW();
                if (doAbove)
                {
                    res.Add(new PolyPointW(0, w, 0));
                    res.Add(new PolyPointW(0, 0, 0));
                    res.Add(new PolyPointW(len, 0, 0));
                    res.Add(new PolyPointW(len, w, 0));
                }
                else
                {
                    res.Add(new PolyPointW(0, 0, 0));
                    res.Add(new PolyPointW(0, -w, 0));
                    res.Add(new PolyPointW(len, -w, 0));
                    res.Add(new PolyPointW(len, 0, 0));
                }

                return res;
            }
            catch (Exception ex)
            {

                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Load order matters: SetPolygon fills the outline and openings that the rebuild requested
        /// by FromStandard needs.
        /// </summary>
        private void InsertTimberPartitionDlg_Load(object sender, EventArgs e)
        {
            try
            {
                SetPolygon();
                FromStandard();

                // A thickness under 0.01, which is still possible when the surface had no usable
                // parameter, is replaced by 10.
                if (dbThick.dValue < 0.01)
                    dbThick.dValue = 10;

                // mbFirstCall is raised only around this first InvalidateBuffer call.
                mbFirstCall = true;
                InvalidateBuffer();
                mbFirstCall = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Collects the outlines and openings of all selected surfaces into the first surface's
        /// frame and sets mOriSurface, mHoles, mMatInv, mOriginThick and possibly dbThick.
        /// </summary>
        private void SetPolygon()
        {
            try
            {
                // If the first surface cannot be selected, nothing is collected and mHoles and
                // mOriSurface stay unset.
                if (!ProjectTree().NODE_SetAsCurrent(mSurfaceIDs[0])) return;

                mHoles = new List<PolygonW>();
                // Default frame taken from the first surface's node; it may be replaced below by
                // the inverse plate matrix.
                mMatInv = ProjectTree().NODE_GetCurrentMatrixInv();

                PolygonArrayW surfaces = new PolygonArrayW();


                // Each surface contributes its outline, thickness and openings; several surfaces
                // are merged only at the end.
                for (int i = 0; i < mSurfaceIDs.Count; i++)
                {
                    ProjectTree().NODE_SetAsCurrent(mSurfaceIDs[i]);
                    Matrix43W matrix = ProjectTree().NODE_GetCurrentMatrix();
                    int machNum = ProjectTree().NODE_GetMachineNumber(mSurfaceIDs[i]);
                    double holeOffs = 0;

                    PolygonW tmP = ProjectTree().PLATE_GetPolygon(mSurfaceIDs[i]);

                    ParameterW material;

                    // Für Wände und RA werden anderen Variablen genutzt als für die Decken und Böden
                    if (machNum == 40007 || machNum == 40008)
                    {
                        // Surfaces with machine numbers 40007 and 40008 use the plate matrix and
                        // the "WY" parameter; the first such surface also defines mMatInv.
                        matrix = ProjectTree().PLATE_GetMatrix(mSurfaceIDs[i]);

                        if (i == 0)
                        {
                            Matrix43 invMat = Matrix43.Invert(matrix);
                            mMatInv = invMat.ConvertW();
                        }

                        // All other surfaces read their thickness from the "HZ" parameter.
                        material = ProjectTree().NODE_ParameterGet("WY");
                    }
                    else
                        material = ProjectTree().NODE_ParameterGet("HZ");


                    // save plate material
                    if (material != null)
                    {
                        // The control takes the thickness only when it is over 0.1; with several
                        // surfaces, the last one read wins.
                        mOriginThick = material.dVal;

                        if (material.dVal > 0.1)
                            dbThick.dValue = material.dVal;
                    }
                    else
                        mOriginThick = 0;

                    // Wenn mehrere Flächen vorliegen, wandle die Koordinaten in die Lokale Einheit um
                    if (mSurfaceIDs.Count != 1)
                    {
                        // With several surfaces each outline is mapped to world coordinates and
                        // then into the first surface's frame, and flattened to Z 0 so the union
                        // works in the plane; a single outline is used in its own coordinates.
                        tmP.Trans(matrix);
                        tmP.Trans(mMatInv);

                        int cnt = tmP.Count;
                        for (int j = 0; j < cnt; j++)
                        {
                            tmP.Item(j).Z = 0;
                        }
                    }

                    surfaces.Add(tmP);

                    // Machine numbers of child nodes that count as openings, chosen from the
                    // surface's machine number in the switch below.
                    longArrayW childTypes = new longArrayW();


                    switch (machNum)
                    {
                        // Deck aw
                        case 80461:
                            childTypes.Add(80455);
                            break;
                        // Boden aw
                        case 80460:
                            childTypes.Add(80453);
                            break;
                        //Trenn wand aw
                        case 80463:
                            childTypes.Add(80452);
                            break;
                        //Außen wand aw
                        case 80462:
                        case 80464:
                            childTypes.Add(80454);
                            break;
                        // Giebel
                        case 80400:
                        case 80469:
                            childTypes.Add(80451);
                            childTypes.Add(80456);
                            childTypes.Add(80458);
                            childTypes.Add(4000);
                            holeOffs = 0;
                            break;
                        // Fläche
                        case 83010:
                            childTypes.Add(4000);
                            break;
                        //RA
                        case 40007:
                        case 40008:
                            childTypes.Add(4000);
                            childTypes.Add(4005);
                            break;
                        // Numbers 40001 to 40008 not handled above collect 30002 and 30003; every
                        // other unknown number collects 4000.
                        default:
                            if (machNum > 40000 && machNum < 40009)
                            {
                                childTypes.Add(30002);
                                childTypes.Add(30003);
                                holeOffs = 0;
                            }
                            else
                                childTypes.Add(4000);
                            break;
                    }

                    if (childTypes.Count == 0)
                        continue;


                    // By default openings are searched below the surface's parent one level up.
                    int pid = ProjectTree().NODE_GetParentID(mSurfaceIDs[i], 1);

                    // For numbers 40001 to 40008 and 83010, openings are taken from the selected
                    // branch directly; 83010, 40007 and 40008 search below the surface itself.
                    if ((machNum > 40000 && machNum < 40009) || machNum == 83010)
                    {
                        if (machNum == 83010 || machNum == 40007 || machNum == 40008)
                        {
                            pid = mSurfaceIDs[i];
                        }

                        longArrayW holeIds = ProjectTree().BOUGH_GetTreeIDArray(pid, childTypes);

                        if (holeIds != null && holeIds.Count > 0)
                        {
                            for (int j = 0; j < holeIds.Count; j++)
                            {
                                PolygonW loch;

                                // Wenn RA oder Wand, Matrix holen und das in dem jeweiligen Objekt transformieren
                                if (machNum == 40007 || machNum == 40008)
                                {
                                    // For 40007 and 40008 the opening polygon is used as stored
                                    // for the first surface; for later ones it is moved through
                                    // their parent into the first surface's parent frame.
                                    loch = ProjectTree().PLATE_GetPolygon(holeIds.ItemVal(j));

                                    if (i != 0)
                                    {
                                        loch.Trans(ProjectTree().NODE_GetMatrix(ProjectTree()
                                                                                    .NODE_GetParentID(mSurfaceIDs[i],
                                                                                                      1)));
                                        ProjectTree().NODE_SetAsCurrent(
                                            ProjectTree().NODE_GetParentID(mSurfaceIDs[0], 1));
                                        loch.Trans(ProjectTree().NODE_GetCurrentMatrixInv());

                                        // Folds the Z of each point into Y and sets Z to 0, so an
                                        // outline in a vertical plane lands in the plane of the
                                        // first surface.
                                        for (int k = 0; k < loch.Count; k++)
                                        {
                                            loch.Item(k).Y += loch.Item(k).Z;
                                            loch.Item(k).Z = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Other openings are mapped through their node matrix into
                                    // world coordinates and then into the surface frame, then
                                    // flattened.
                                    ProjectTree().NODE_SetAsCurrent(holeIds.ItemVal(j));
                                    Matrix43W lochMat = ProjectTree().NODE_GetCurrentMatrix();
                                    loch = ProjectTree().PLATE_GetPolygon(-1);

                                    loch.Trans(lochMat);
                                    loch.Trans(mMatInv);
                                    for (int k = 0; k < loch.Count; k++)
                                    {
                                        loch.Item(k).Y -= holeOffs;
                                        loch.Item(k).Z = 0;
                                    }
                                }


                                mHoles.Add(loch);
                            }
                        }
                    }
                    else
                    {
                        // For any other machine number, matching children of the parent become
                        // openings, each mapped through its plate matrix into the surface frame.
                        longArrayW rAIds = ProjectTree().BOUGH_GetTreeIDArray(pid, childTypes);

                        if (rAIds != null && rAIds.Count > 0)
                        {
                            for (int j = 0; j < rAIds.Count; j++)
                            {
                                ProjectTree().NODE_SetAsCurrent(rAIds.ItemVal(j));
                                int tmpMachNum = ProjectTree().NODE_GetMachineNumber();

                                Matrix43W lochMat = ProjectTree().PLATE_GetMatrix(rAIds.ItemVal(j));
                                PolygonW loch = ProjectTree().PLATE_GetPolygon(-1);

                                loch.Trans(lochMat);
                                loch.Trans(mMatInv);

                                // If any point is more than 0.1 off the plane, the outline is
                                // treated as standing upright and its Z values replace Y before Z
                                // is cleared.
                                bool needOverWrite = false;
                                for (int k = 0; k < loch.Count; k++)
                                {
                                    if (Math.Abs(loch.Item(k).Z) > 0.1)
                                    {
                                        needOverWrite = true;
                                        break;
                                    }
                                }

                                for (int k = 0; k < loch.Count; k++)
                                {
                                    if (holeOffs > 0)
                                        loch.Item(k).Y = loch.Item(k).Z - holeOffs;

                                    if (needOverWrite)
                                        loch.Item(k).Y = loch.Item(k).Z;

                                    loch.Item(k).Z = 0;
                                }

                                mHoles.Add(loch);
                            }
                        }
                    }
                }

                // A single outline is used as is; several are united, and only the first resulting
                // piece is kept.
                if (surfaces.Count == 1)
                    mOriSurface = surfaces.Item(0);
                else
                    mOriSurface = PolygonW.BoolUnion(surfaces, 1.0).Item(0);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the row lines: parallel copies of the reference line, spaced by the row width
        /// across the outline's bounding box and clipped to it. It also sets mSurface and mZOffset
        /// for CreateNcTreeBuffer.
        /// </summary>
        private List<EqRayW> GetRayList()
        {
            try
            {
                // Without an outline from SetPolygon no rows exist, and null is returned.
                if (mOriSurface == null)
                    return null;

                Matrix43 lMatInv = new Matrix43(mMatInv);



                // The reference line is taken in the surface frame, so its direction and origin
                // match the outline coordinates.
                EqRay eqr = new EqRay(true, lMatInv.MultPoint(mP1), lMatInv.MultPoint(mP2));

                // The reference origin's height becomes the base Z of every piece.
                mZOffset = eqr.Org.Z;

                // Unit vector at a right angle to the line in the XY plane, turned
                // counter-clockwise; rows are stepped along it.
                VecXYZ perp = new VecXYZ(-eqr.Dir.Y, eqr.Dir.X, 0);
                perp.Normalize();

                // Starts from the full outline on every call, so an earlier reference-line-only
                // restriction does not carry over.
                mSurface = mOriSurface;

                PolygonW box = new PolygonW();
                PolyPointW minP = new PolyPointW();
                PolyPointW maxP = new PolyPointW();

                // Clipping works against the axis-aligned bounding box of the outline, and the row
                // loop trims pieces to the real outline.
                mSurface.GetBox(minP, maxP);
                box.Add(new PolyPointW(minP.X, maxP.Y, 0));
                box.Add(new PolyPointW(minP.X, minP.Y, 0));
                box.Add(new PolyPointW(maxP.X, minP.Y, 0));
                box.Add(new PolyPointW(maxP.X, maxP.Y, 0));

                // In reference-line-only mode the outline is cut to a 5000-wide strip on the
                // perpendicular side of the line, between its two end points, and the bounding box
                // is rebuilt from that cut.
                if (chbOnlyRefline.Checked)
                {
                    VecXYZ distTopBot = perp * 5000.0;

                    mSurface = new PolygonW();
                    mSurface.Add(new PolyPointW(eqr.Org.X + distTopBot.X, eqr.Org.Y + distTopBot.Y, 0));
                    mSurface.Add(new PolyPointW(eqr.Org.X, eqr.Org.Y, 0));
                    mSurface.Add(new PolyPointW(eqr.Dir.X + eqr.Org.X, eqr.Dir.Y + eqr.Org.Y, 0));
                    mSurface.Add(new PolyPointW(eqr.Dir.X + eqr.Org.X + distTopBot.X,
                                                eqr.Dir.Y + eqr.Org.Y + distTopBot.Y, 0));

                    PolygonArrayW intersection =
                        PolygonW.BoolIntersection(mOriSurface, mSurface, 1.0);
                    // No overlap between the strip and the outline leaves no rows, and null is
                    // returned.
                    if (intersection == null || intersection.Count == 0)
                        return null;

                    // Only the first piece of the overlap is used.
                    mSurface = intersection.Item(0);

                    box = new PolygonW();
                    minP = new PolyPointW();
                    maxP = new PolyPointW();

                    mSurface.GetBox(minP, maxP);
                    box.Add(new PolyPointW(minP.X, maxP.Y, 0));
                    box.Add(new PolyPointW(minP.X, minP.Y, 0));
                    box.Add(new PolyPointW(maxP.X, minP.Y, 0));
                    box.Add(new PolyPointW(maxP.X, maxP.Y, 0));
                }

                // Offset of the first row when a start width is used; normal rows are spaced by
                // the width, or by 62.5 when the width is 0.1 or less.
                VecXYZ startWidthSpacing = perp * dbStartWidth.dValue;
                if (dbWidth.dValue > 0.1)
                    perp *= dbWidth.dValue;
                else
                    perp *= 62.5;

                // The line is extended by 1000 at both ends so its clipped copies span the whole
                // box; a 4000-long line starts 1000 earlier and becomes 6000 long.
                VecXYZ tmpDir = VecXYZ.Normalize(eqr.Dir);
                tmpDir *= 1000.0;

                VecXYZ Org = eqr.Org - tmpDir;
                VecXYZ Dir = eqr.Dir + tmpDir + tmpDir;
                EqRayW ray = new EqRayW(Org.X, Org.Y, 0, Dir.X, Dir.Y, Dir.Z);

                List<EqRayW> eqRayList = new List<EqRayW>();

                EqRayArrayW lEqLinesW = new EqRayArrayW();
                PolygonArrayW txtFrames = new PolygonArrayW();


                // so erstelle alle Linien, welche abgeschnitten sind eher in die Mitte des Partikels gehen, d.h. die unter dem Erstem Partikel 
                if (!chbUseStartWidth.Checked && !chbOnlyRefline.Checked)
                {
                    // Only with neither option set are the reference line and the rows on the
                    // opposite side added; the loop ends when ClippLines returns null.
                    lEqLinesW.Add(ray);
                    lEqLinesW = PolygonW.ClippLines(lEqLinesW, box, txtFrames, 1);
                    AddLinesToRayArray(lEqLinesW, eqRayList, true);
                    lEqLinesW = new EqRayArrayW();
                    // Each clipped result is inserted at the front, so the finished list runs from
                    // the farthest opposite row to the reference line.
                    while (lEqLinesW != null)
                    {
                        Org -= perp;
                        ray = new EqRayW(Org.X, Org.Y, 0, Dir.X, Dir.Y, Dir.Z);

                        lEqLinesW.Add(ray);
                        lEqLinesW = PolygonW.ClippLines(lEqLinesW, box, txtFrames, 1);
                        if (AddLinesToRayArray(lEqLinesW, eqRayList, false))
                            lEqLinesW = new EqRayArrayW();
                    }

                    // Resets the origin so the forward rows below start again at the reference
                    // line.
                    Org = eqr.Org - tmpDir;
                }

                // Erstelle alle weiteren Linien, welche die profilbreite enthalten
                lEqLinesW = new EqRayArrayW();
                // With a start width the first step uses the start width spacing and the reference
                // line itself is not added; later steps use the normal spacing.
                bool startWidthSet = chbUseStartWidth.Checked;
                while (lEqLinesW != null)
                {
                    // wenn die Startbreite an anderer stelle erstellt wurde, nur die Verwende Breite nutzen
                    if (startWidthSet)
                    {
                        Org += startWidthSpacing;
                        startWidthSet = false;
                    }
                    else
                        Org += perp;
                    ray = new EqRayW(Org.X, Org.Y, 0, Dir.X, Dir.Y, Dir.Z);

                    lEqLinesW.Add(ray);

                    lEqLinesW = PolygonW.ClippLines(lEqLinesW, box, txtFrames, 1);

                    // Rows on this side are appended, continuing the list in the direction of the
                    // perpendicular.
                    if (AddLinesToRayArray(lEqLinesW, eqRayList, true))
                        lEqLinesW = new EqRayArrayW();
                }

                // The list may be empty if no clipped line hit the box.
                return eqRayList;


            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }

        /// <summary>
        /// Copies the clipped lines into dest, appending them or inserting each at the front, which
        /// reverses their order. It returns false for a null or empty source or a null destination,
        /// and the caller uses that to decide whether to start a new array.
        /// </summary>
        private bool AddLinesToRayArray(EqRayArrayW src, List<EqRayW> dest, bool add)
        {
            if (src == null || src.Count == 0)
                return false;

            if (dest == null)
                return false;

            for (int i = 0; i < src.Count; i++)
            {
                if (add)
                    dest.Add(src.Item(i));
                else
                    dest.Insert(0, src.Item(i));
            }

            return true;
        }

        /// <summary>
        /// Enables the start width box and label to match the option and rebuilds the preview.
        /// </summary>
        private void chbUseStartWidth_CheckedChanged(object sender, EventArgs e)
        {
            lblStartWidth.Enabled = dbStartWidth.Enabled = chbUseStartWidth.Checked;

            InvalidateBuffer();
        }

        /// <summary>
        /// Switching reference-line-only mode changes the rows, so the preview is rebuilt.
        /// </summary>
        private void chbOnlyRefline_CheckedChanged(object sender, EventArgs e)
        {
            InvalidateBuffer();
        }

        /// <summary>
        /// Renames pieces in place instead of rebuilding: it follows the first client of the root,
        /// then that node's first client, then its last client, and renames every client found
        /// there.
        /// </summary>
        private void txtName_Leave(object sender, EventArgs e)
        {
            try
            {
                TBuffer().NODE_SetAsCurrent(0);
                int id = TBuffer().NODE_ClientGetID(0);

                if (TBuffer().NODE_SetAsCurrent(id))
                {
                    id = TBuffer().NODE_ClientGetID(0);

                    if (TBuffer().NODE_SetAsCurrent(id))
                    {
                        // The last client of this node is taken as the group whose children get
                        // the new name.
                        id = TBuffer().NODE_ClientGetID(TBuffer().NODE_ClientGetCnt() - 1);

                        if (TBuffer().NODE_SetAsCurrent(id))
                        {
                            int cnt = TBuffer().NODE_ClientGetCnt();
                            for (int i = 0; i < cnt; i++)
                            {
                                TBuffer().NODE_SetAsCurrent(id);
                                TBuffer().NODE_ClientSetAsCurrent(i);
                                TBuffer().NODE_SetName(txtName.Text);
                            }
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
        /// Lets the user pick a material and applies it to the preview pieces directly, without a
        /// rebuild; the dialog is hidden while the picker is open.
        /// </summary>
        private void lblPicMaterial_Click(object sender, EventArgs e)
        {
            try
            {
                Opacity = 0;
                using (ShowMaterialDlg dlg = new ShowMaterialDlg())
                {
                    dlg.materialName = lblMaterial.Text;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The short material name shown in the label is also what later piece
                        // materials and saved settings are built from.
                        lblMaterial.Text = dlg.msMatNameKurz;
                        SetMaterialPicture(dlg.mData);

                        // Uses the same tree path as txtName_Leave to reach the piece group.
                        TBuffer().NODE_SetAsCurrent(0);
                        int id = TBuffer().NODE_ClientGetID(0);

                        if (TBuffer().NODE_SetAsCurrent(id))
                        {
                            id = TBuffer().NODE_ClientGetID(0);

                            if (TBuffer().NODE_SetAsCurrent(id))
                            {
                                id = TBuffer().NODE_ClientGetID(TBuffer().NODE_ClientGetCnt() - 1);

                                if (TBuffer().NODE_SetAsCurrent(id))
                                {
                                    int cnt = TBuffer().NODE_ClientGetCnt();
                                    // One material object is created and set on every client of
                                    // that group.
                                    SolidObjMaterialW newMaterial = TBuffer().StandardMaterialCreateFrom(lblMaterial.Text, "Standard");
                                    for (int i = 0; i < cnt; i++)
                                    {
                                        TBuffer().NODE_SetAsCurrent(id);
                                        TBuffer().NODE_ClientSetAsCurrent(i);
                                        TBuffer().NODE_SetMaterial(newMaterial);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Restores the dialog's visibility even when the picker or the tree update threw.
                Opacity = 100;
            }
        }

        /// <summary>
        /// Shows the material's texture on the picker label; a missing material record leaves the
        /// current picture unchanged.
        /// </summary>
        private void SetMaterialPicture(DataSetMat dataMat)
        {
            try
            {
                // Wenn die Daten in der Datenbank nicht vorhanden sind, ignoriere das Bild
                if (dataMat != null)
                {
                    // '>' characters are removed from the texture name before it is joined to the
                    // texture folder path.
                    string texture = dataMat.msTextur.Replace(">", "");
                    // If the file cannot be loaded, the Bitmap constructor throws, and the error
                    // is logged with the picture left unchanged.
                    Image imgPic = new Bitmap(Globals.texturePath + texture);

                    if (imgPic != null)
                        lblPicMaterial.BackgroundImage = imgPic;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// The connection option changes start lengths between rows, so the preview is rebuilt.
        /// </summary>
        private void chbWithConnection_CheckedChanged(object sender, EventArgs e)
        {
            InvalidateBuffer();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer
            // call.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private LabelX lbWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        /// <summary>
        /// Piece thickness; SetPolygon may fill it from the surface, and it also sets half of the Z
        /// lift of every piece.
        /// </summary>
        private DoubleBox dbThick;
        private LabelX labelX3;
        private DoubleBox dbLength;
        private LabelX labelX2;
        private DoubleBox dbWidth;
        private DevComponents.DotNetBar.Controls.GroupPanel gpPartParams;
        private DoubleBox dbStartLen;
        private LabelX labelX4;
        private DoubleBox dbStartWidth;
        private LabelX lblStartWidth;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbUseStartWidth;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbOnlyRefline;
        /// <summary>
        /// Extra Z added on top of the reference height and half the thickness; it is not part of
        /// the saved settings.
        /// </summary>
        private DoubleBox dbZOffset;
        private LabelX labelX5;
        private LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName;
        private LabelX labelX7;
        private LabelX lblMaterial;
        private LabelX lblPicMaterial;
        /// <summary>
        /// Minimum piece length: shorter start or remainder lengths fall back to the full length,
        /// and the connection option uses it as the closest allowed gap between joints of
        /// neighbouring rows.
        /// </summary>
        private DoubleBox dbMinStartWidth;
        private LabelX labelX8;
        /// <summary>
        /// When checked, neighbouring rows get different start lengths so their joints do not line
        /// up; it is not part of the saved settings.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX chbWithConnection;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertTimberPartitionDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.lbWidth = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbThick = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbLength = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.gpPartParams = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbWithConnection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbMinStartWidth = new DoubleEdit.DoubleBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.chbOnlyRefline = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbUseStartWidth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbStartLen = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.dbStartWidth = new DoubleEdit.DoubleBox();
            this.lblStartWidth = new DevComponents.DotNetBar.LabelX();
            this.dbZOffset = new DoubleEdit.DoubleBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.lblPicMaterial = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1.SuspendLayout();
            this.gpPartParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // lbWidth
            // 
            this.lbWidth.BackColor = System.Drawing.Color.Transparent;
            this.lbWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbWidth, "lbWidth");
            this.lbWidth.Name = "lbWidth";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.dbThick);
            this.groupPanel1.Controls.Add(this.labelX3);
            this.groupPanel1.Controls.Add(this.dbLength);
            this.groupPanel1.Controls.Add(this.labelX2);
            this.groupPanel1.Controls.Add(this.dbWidth);
            this.groupPanel1.Controls.Add(this.lbWidth);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbThick
            // 
            this.dbThick.decimalPlaces = 0;
            this.dbThick.dValue = 0;
            resources.ApplyResources(this.dbThick, "dbThick");
            this.dbThick.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dbThick.Name = "dbThick";
            this.dbThick.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // dbLength
            // 
            this.dbLength.decimalPlaces = 0;
            this.dbLength.dValue = 0;
            resources.ApplyResources(this.dbLength, "dbLength");
            this.dbLength.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dbLength.Name = "dbLength";
            this.dbLength.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // dbWidth
            // 
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0;
            resources.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dbWidth.Name = "dbWidth";
            this.dbWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // gpPartParams
            // 
            this.gpPartParams.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpPartParams.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpPartParams.Controls.Add(this.chbWithConnection);
            this.gpPartParams.Controls.Add(this.dbMinStartWidth);
            this.gpPartParams.Controls.Add(this.labelX8);
            this.gpPartParams.Controls.Add(this.chbOnlyRefline);
            this.gpPartParams.Controls.Add(this.chbUseStartWidth);
            this.gpPartParams.Controls.Add(this.dbStartLen);
            this.gpPartParams.Controls.Add(this.labelX4);
            this.gpPartParams.Controls.Add(this.dbStartWidth);
            this.gpPartParams.Controls.Add(this.lblStartWidth);
            resources.ApplyResources(this.gpPartParams, "gpPartParams");
            this.gpPartParams.Name = "gpPartParams";
            this.gpPartParams.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpPartParams.Style.BackColorGradientAngle = 90;
            this.gpPartParams.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpPartParams.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartParams.Style.BorderBottomWidth = 1;
            this.gpPartParams.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpPartParams.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartParams.Style.BorderLeftWidth = 1;
            this.gpPartParams.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartParams.Style.BorderRightWidth = 1;
            this.gpPartParams.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpPartParams.Style.BorderTopWidth = 1;
            this.gpPartParams.Style.CornerDiameter = 4;
            this.gpPartParams.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpPartParams.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpPartParams.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpPartParams.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpPartParams.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbWithConnection
            // 
            this.chbWithConnection.BackColor = System.Drawing.Color.Transparent;
            this.chbWithConnection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbWithConnection, "chbWithConnection");
            this.chbWithConnection.Name = "chbWithConnection";
            this.chbWithConnection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbWithConnection.CheckedChanged += new System.EventHandler(this.chbWithConnection_CheckedChanged);
            // 
            // dbMinStartWidth
            // 
            this.dbMinStartWidth.decimalPlaces = 0;
            this.dbMinStartWidth.dValue = 0;
            resources.ApplyResources(this.dbMinStartWidth, "dbMinStartWidth");
            this.dbMinStartWidth.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dbMinStartWidth.Name = "dbMinStartWidth";
            this.dbMinStartWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // chbOnlyRefline
            // 
            this.chbOnlyRefline.BackColor = System.Drawing.Color.Transparent;
            this.chbOnlyRefline.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbOnlyRefline, "chbOnlyRefline");
            this.chbOnlyRefline.Name = "chbOnlyRefline";
            this.chbOnlyRefline.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbOnlyRefline.CheckedChanged += new System.EventHandler(this.chbOnlyRefline_CheckedChanged);
            // 
            // chbUseStartWidth
            // 
            this.chbUseStartWidth.BackColor = System.Drawing.Color.Transparent;
            this.chbUseStartWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbUseStartWidth, "chbUseStartWidth");
            this.chbUseStartWidth.Name = "chbUseStartWidth";
            this.chbUseStartWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.chbUseStartWidth.CheckedChanged += new System.EventHandler(this.chbUseStartWidth_CheckedChanged);
            // 
            // dbStartLen
            // 
            this.dbStartLen.decimalPlaces = 0;
            this.dbStartLen.dValue = 0;
            resources.ApplyResources(this.dbStartLen, "dbStartLen");
            this.dbStartLen.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dbStartLen.Name = "dbStartLen";
            this.dbStartLen.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // dbStartWidth
            // 
            this.dbStartWidth.decimalPlaces = 0;
            this.dbStartWidth.dValue = 0;
            resources.ApplyResources(this.dbStartWidth, "dbStartWidth");
            this.dbStartWidth.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dbStartWidth.Name = "dbStartWidth";
            this.dbStartWidth.Leave += new System.EventHandler(this.db_Leave);
            // 
            // lblStartWidth
            // 
            this.lblStartWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblStartWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblStartWidth, "lblStartWidth");
            this.lblStartWidth.Name = "lblStartWidth";
            // 
            // dbZOffset
            // 
            this.dbZOffset.decimalPlaces = 0;
            this.dbZOffset.dValue = 0;
            resources.ApplyResources(this.dbZOffset, "dbZOffset");
            this.dbZOffset.MeasureTyp = DoubleEdit.eMeasureTyp.length;
            this.dbZOffset.Name = "dbZOffset";
            this.dbZOffset.Leave += new System.EventHandler(this.db_Leave);
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // txtName
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMaterial, "lblMaterial");
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblPicMaterial
            // 
            this.lblPicMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblPicMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPicMaterial, "lblPicMaterial");
            this.lblPicMaterial.Name = "lblPicMaterial";
            this.lblPicMaterial.Click += new System.EventHandler(this.lblPicMaterial_Click);
            // 
            // InsertTimberPartitionDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblPicMaterial);
            this.Controls.Add(this.lblMaterial);
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.dbZOffset);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.gpPartParams);
            this.Controls.Add(this.groupPanel1);
            this.Name = "InsertTimberPartitionDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.InsertTimberPartitionDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.gpPartParams, 0);
            this.Controls.SetChildIndex(this.labelX5, 0);
            this.Controls.SetChildIndex(this.dbZOffset, 0);
            this.Controls.SetChildIndex(this.labelX6, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.labelX7, 0);
            this.Controls.SetChildIndex(this.lblMaterial, 0);
            this.Controls.SetChildIndex(this.lblPicMaterial, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.gpPartParams.ResumeLayout(false);
            this.gpPartParams.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
