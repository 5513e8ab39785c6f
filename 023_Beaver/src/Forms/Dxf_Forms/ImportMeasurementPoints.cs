/*
 * Collects 3D measurement points and turns them into auxiliary lines, closed polygons, flat plates
 * or point components inside a private buffer NC tree (mBufferTree), which is only copied into the
 * project tree when the form is accepted. Points can be typed into the three coordinate boxes,
 * picked in the bvPreview viewer, read from semicolon or free-format text files, returned by a
 * point-selection command, or taken from an XML exchange file watched on disk; every source ends
 * in btnInsertPoint_Click, which appends to mInputPts. In the face modes, mFacePts and mPlane
 * follow mInputPts, either one point at a time or rebuilt from scratch. A create action puts the
 * gathered points under a new logical group node, adds a matching lvItems row, and empties the
 * point lists for the next object. Coordinates in mInputPts and the tree are 100 times the values
 * drawn in the preview and read from the hardware files.
 */
using Beaver.Common;
using Beaver.Commands.Generell;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverView3DCrtl.Commands;
using DevComponents.DotNetBar;
using MCppLink;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DoubleEdit;
namespace Beaver.Forms.Dxf_Forms
{
    public class ImportMeasurementPoints : BeaverBaseForm
    {
        #region Declarations
        /// <summary>
        /// Point-selection command started by btnRaltalia_Click; mCmd_CmdFinished reads its mPts
        /// and sets the field back to null.
        /// </summary>
        private CmdSelectPointToExport mCmd = null;
        /// <summary>
        /// Points of the object being built, in tree units (file and preview values × 100); emptied
        /// by Clear after each create.
        /// </summary>
        private List<VecXYZ> mInputPts = null;
        /// <summary>
        /// Face-mode copy of mInputPts: points entered before mPlane exists are stored as given,
        /// later ones are projected onto mPlane. CreateFace expects it to hold exactly one entry
        /// per input point.
        /// </summary>
        private List<VecXYZ> mFacePts = null;
        /// <summary>
        /// Plane of the face being built; null until enough face points exist for the chosen plane
        /// type, and reset whenever mFacePts is rebuilt.
        /// </summary>
        private EqPlane mPlane = null;
        /// <summary>
        /// Set by mouse moves while the button is held, so the following MouseUp is treated as a
        /// view drag rather than a pick.
        /// </summary>
        private bool mIsBeeingDragged = false;
        private bool mMouseDown = false;
        /// <summary>
        /// Holds every created object as a logical client of root node 0 until EndOK copies each
        /// one into the project tree; client order matches the row order in lvItems.
        /// </summary>
        private NCTreeStructW mBufferTree = new NCTreeStructW();
        private DisplayFilter mFilter = new DisplayFilter();
        //Variables settings for DoubleEdit
        private int mOriginalPlaces;
        private DoubleEdit.eLengthUnit mOriginalUnit;
        #endregion

        #region PointCab
        /// <summary>
        /// Static, so one watcher is shared by every instance of this form; StopWatcher disposes it
        /// and sets it back to null.
        /// </summary>
        private static FileSystemWatcher mWatcher = null;
        #endregion

        #region Constructor
        public ImportMeasurementPoints(MDIParent parent)
            : base(parent)
        {
            // setting values for DoubleEdit.
            mOriginalPlaces = DoubleBox.mDecimalPlaces;
            // mDecimalPlaces and mLengthUnit are set through the DoubleBox type, so the 3-place
            // override applies to every DoubleBox until the form closes and restores them.
            mOriginalUnit = DoubleBox.mLengthUnit;
            DoubleBox.mDecimalPlaces = 3;
            DoubleBox.mLengthUnit = DoubleEdit.eLengthUnit.en;
            // InitializeComponent sets the three standard buttons visible, so the assignments
            // below have to come after it to hide them.
            InitializeComponent();
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;
            this.buttonCancelVisible = false;
            this.ButtonAcceptTabStop = false;
            mInputPts = new List<VecXYZ>();
            mFacePts = new List<VecXYZ>();
            mFilter.Add(DisplayFilters.GetStandardFilter(DisplayFilters.ALLOTHERS, true));
            mFilter.Add(DisplayFilters.GetStandardFilter(DisplayFilters.STRUCTURE, true));
            mFilter.SetShow(DisplayFilters.STRUCTURE, true, 83010);
            this.mIsESC_Closing_Allowed = false;
        }
        #endregion
        #region Events
        /// <summary>
        /// Commits the values in dbX, dbY and dbZ as the next point. Internal callers pass a null
        /// sender, which skips the per-point preview; those callers redraw once after a batch.
        /// </summary>
        private void btnInsertPoint_Click(object sender, EventArgs e)
        {
            try
            {
                btnInsertPoint.Focus();


                mInputPts.Add(new VecXYZ(dbX.dValue, dbY.dValue, dbZ.dValue));

                CheckBtnEnabled();
                // In the face modes, CoordinateFaces(true) normally processes only the newest
                // point instead of rebuilding the whole face list.
                if (rbFaces.Checked || rbFaceAndPoint.Checked)
                { CoordinateFaces(true); }
                if (sender != null)
                { CreatePreview(); }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Focus returns to dbX even when adding fails, so the next coordinate can be typed
                // straight away.
                dbX.Focus();
            }
        }

        /// <summary>
        /// Shared Enter handler of the three coordinate boxes. Entering a box while pick mode is on
        /// toggles pick mode off through btnPick_Click, and the whole text is selected so typing
        /// replaces it.
        /// </summary>
        private void db_Enter(object sender, EventArgs e)
        {
            DoubleBox db = sender as DoubleBox;
            if (db != null)
            {
                if (this.btnPick.Checked)
                { btnPick_Click(null, null); }
                db.Select(0, db.Text.Length);
            }
        }

        /// <summary>
        /// Inserts one auxiliary line for each pair of consecutive points and, when closePolygon is
        /// set, one more from the last point back to the first. Example with points A, B, C: open
        /// gives A-B and B-C, closed adds C-A. Fewer than two points creates nothing, not even a
        /// group node.
        /// </summary>
        private void CreateLines(bool closePolygon, int parentID)
        {
            try
            {
                if (mInputPts.Count > 1)
                {
                    if (parentID < 0)
                    { parentID = CreateGroupNode(); }
                    for (int i = 0; i < mInputPts.Count; i++)
                    {
                        int j = i + 1;
                        // j wraps to 0 only for the closing segment; an open chain stops here
                        // instead.
                        if (j == mInputPts.Count)
                        {
                            if (!closePolygon)
                            { break; }
                            j = 0;
                        }

                        InsertLine(mInputPts[i], mInputPts[j], parentID);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Places one AUXILIARY_LINE component from p1 to p2 under parentID and tags it with
        /// machine number 70101, the number menuItemTakeoverVariant uses to recognise lines.
        /// Segments shorter than 1e-3 are skipped, so repeated points leave no zero-length line.
        /// </summary>
        private void InsertLine(VecXYZ p1,VecXYZ p2,int parentID)
        {
            try
            {
                if (p1.GetDistanceTo(p2) < 1e-3)
                { return; }
                mBufferTree.NODE_SetAsCurrent(parentID);
                // SOLID_CollectionGetCntMaterials and SetPlacingTyp(false) are called before each
                // placement, the same sequence CreatePoints uses.
                mBufferTree.SOLID_CollectionGetCntMaterials();
                mBufferTree.SetPlacingTyp(false);
                if (mBufferTree.NODE_SelectComponent("AUXILIARY_LINE"))
                {
                    double angle = 0.0;
                    int id = mBufferTree.NODE_PlaceComponent(GetCurrentString(), new XYZW(p1.X, p1.Y, p1.Z),
                        new XYZW(p2.X, p2.Y, p2.Z), angle, 0.0, 0.0);
                    mBufferTree.NODE_SetAsCurrent(id);
                    mBufferTree.NODE_SetMachineNumber(70101);

                    if (id > 0)
                    { TreeCNC.SetComponentColor(mBufferTree, id, this.colorPickerButton1.SelectedColor, 1); }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void CoordinateFaces(bool addPoint)
        {
            try
            {
                // If exactly one input point has not been processed yet, only that point is
                // handled. Example: 4 input points and 3 face points, so only mInputPts[3] is
                // projected. Any other count, or addPoint false, clears mFacePts and mPlane and
                // feeds all input points again, so the plane is rebuilt for the current plane
                // type.
                if (addPoint && mFacePts.Count == mInputPts.Count - 1)
                { CoordinateFaces(addPoint, mInputPts[mInputPts.Count - 1]); }
                else
                {
                    mFacePts.Clear();
                    mPlane = null;
                    foreach (VecXYZ p in mInputPts)
                    { CoordinateFaces(true, p); }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Stores p, projected onto mPlane once a plane exists, then builds the plane as soon as
        /// mFacePts holds enough points: one for horizontal, two for vertical, three for the
        /// three-point plane. The points that define the plane lie on it, so keeping them
        /// unprojected causes no offset. With no plane option checked, mPlane stays null.
        /// </summary>
        private void CoordinateFaces(bool addPoint, VecXYZ p)
        {
            try
            {
                if (addPoint && p != null)
                { TakeoverPointToFacesList(p); }
                if (mPlane == null)
                {
                    if (rbHorizontal.Checked)
                    {
                        if (mFacePts.Count < 1)
                        { return; }

                        // Horizontal: plane through the first point with normal +Z.
                        mPlane = new EqPlane(mFacePts[0], new VecXYZ(0, 0, 1));
                    }
                    else if (rbVertical.Checked)
                    {
                        if (mFacePts.Count < 2)
                        { return; }
                        // Vertical: the normal is the horizontal perpendicular (-dy, dx, 0) of the
                        // first two points. Example: (0,0,z) and (10,0,z) give (0,10,0),
                        // normalised to (0,1,0), i.e. a wall along the X axis.
                        double diffX = mFacePts[1].X - mFacePts[0].X;
                        VecXYZ dir = new VecXYZ(-(mFacePts[1].Y - mFacePts[0].Y), diffX, 0);
                        dir.Normalize();
                        mPlane = new EqPlane(mFacePts[0], dir);
                    }
                    else if (rbThreePoints.Checked)
                    {
                        if (mFacePts.Count < 3)
                        { return; }
                        mPlane = new EqPlane(mFacePts[0], mFacePts[1], mFacePts[2]);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds a copy of the point while no plane exists and its projection onto mPlane
        /// afterwards; in both cases the caller's vector is not stored.
        /// </summary>
        private void TakeoverPointToFacesList(VecXYZ pt)
        {
            try
            {
                if (mPlane == null)
                { mFacePts.Add(new VecXYZ(pt)); }
                else
                {
                    VecXYZ pProject = EqPlane.GetPointProjection(mPlane, pt);
                    mFacePts.Add(pProject);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the plate frame for mPlane. Row one is a horizontal unit vector perpendicular to
        /// the normal, row two the product of N and that vector, row three N, and the last row the
        /// point N·(N·P), which is the foot of the perpendicular from the origin onto the plane. If
        /// mPlane is still null, the access throws, the error is logged and null is returned.
        /// </summary>
        private Matrix43W ComputeTransformMatrix()
        {
            try
            {
                // Normalises the stored normal in place, so mPlane itself keeps the unit length
                // that the translation below needs.
                mPlane.N.Normalize();

                // Einen Hilfsvektor wählen, der nicht parallel zur Normalen ist
                VecXYZ arbitrary = new VecXYZ();
                // Length of the normal's horizontal part. Example: N = (0,0,1) gives 0, so the
                // fallback X axis is used and the translation is (0,0,Pz); N = (0,1,0) gives 1 and
                // arbitrary = (-1,0,0).
                double norm = Math.Sqrt(mPlane.N.X * mPlane.N.X + mPlane.N.Y * mPlane.N.Y);
                if (norm > 1e-6)
                {
                    arbitrary.X = -mPlane.N.Y / norm;
                    arbitrary.Y = mPlane.N.X / norm;
                }
                else
                {
                    arbitrary.X = 1;
                    arbitrary.Y = 0;
                }

                // Zweiter Vektor in der Ebene (orthogonal zum Hilfsvektor und N)
                VecXYZ v1 = mPlane.N * arbitrary;

                // Translation
                double dotVal = VecXYZ.Dot(mPlane.N, mPlane.P);
                VecXYZ translation = new VecXYZ(mPlane.N.X * dotVal, mPlane.N.Y * dotVal, mPlane.N.Z * dotVal);

                // Baue die Transformationsmatrix:
                return new Matrix43W(
                    arbitrary.X, arbitrary.Y, arbitrary.Z,
                    v1.X, v1.Y, v1.Z,
                    mPlane.N.X, mPlane.N.Y, mPlane.N.Z,
                    translation.X, translation.Y, translation.Z);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Creates one plate (machine number 83010) from mFacePts. The points are taken into the
        /// plate's local frame with the inverse of ComputeTransformMatrix, and the frame itself is
        /// passed to PLATE_Create. Returns the group node used, so the face-and-point mode can hang
        /// its points under the same group, or -1 when no frame could be built.
        /// </summary>
        private int CreateFace(int parentID)
        {
            try
            {
                PolygonW pl = new PolygonW();

                // A mismatch means the face list is out of step, for example after input points
                // were added without face handling, so it is rebuilt from mInputPts first.
                if (mFacePts.Count != mInputPts.Count)
                { CoordinateFaces(false); }

                Matrix43W matrix = ComputeTransformMatrix();
                if (matrix == null)
                { return -1; }

                // Inverting the plane frame maps the world points into plate-local coordinates,
                // where they all share the same third coordinate.
                Matrix43W invertMat = Matrix43.Invert(new Matrix43(matrix)).ConvertW();
                foreach (VecXYZ p in mFacePts)
                { pl.Add(invertMat.MultPoint(new PolyPointW(p.X, p.Y, p.Z))); }
                if (parentID < 0)
                { parentID = CreateGroupNode(); }
                mBufferTree.NODE_SetAsCurrent(parentID);
                int lPlate = mBufferTree.PLATE_Create(GetCurrentString(), pl, 83010, 0.0, matrix);
                TreeCNC.SetComponentColor(mBufferTree, lPlate, this.colorPickerButton1.SelectedColor, 1);
                bvPreview.ShowNcTree(mBufferTree, bvPreview.objectOrigin, bvPreview.visualDirection, bvPreview.zoomFactor);
                bvPreview.Refresh3DOrbit(null, true);
                return parentID;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return -1;
        }

        /// <summary>
        /// Closes the current points into a polygon of auxiliary lines in a new group and resets
        /// the point lists. Import loops call it with a null sender and redraw the tree themselves
        /// after the file is read.
        /// </summary>
        private void btnCreatePolygon_Click(object sender, EventArgs e)
        {
            CreateLines(true, -1);
            if (sender != null)
            {
                bvPreview.ShowNcTree(mBufferTree, bvPreview.objectOrigin, bvPreview.visualDirection, bvPreview.zoomFactor);
                bvPreview.Refresh3DOrbit(null, true);
            }
            Clear();
            dbX.Focus();
        }

        /// <summary>
        /// Creates an object from the current points in the mode chosen by the radio buttons,
        /// always in a new group.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            CoordinateCreating(-1);
        }

        /// <summary>
        /// Changing the plane type rebuilds mFacePts and mPlane, because addPoint false always
        /// takes the full-rebuild branch of CoordinateFaces.
        /// </summary>
        private void rbFaceTyp_CheckedChanged(object sender, EventArgs e)
        {
            try
            { CoordinateFaces(false); }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                this.dbX.Focus();
            }
        }

        /// <summary>
        /// Hides the MDI parent while this tool window is open (FormClosed and the command callback
        /// change the parent's opacity again) and starts with an empty preview model.
        /// </summary>
        private void ImportMeasurementPoints_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;
            colorPickerButton1.SelectedColor = Color.Black;
            mMdiParent.Opacity = 0;
            mMdiParent.Refresh();
            gbFaces.Enabled = rbFaceAndPoint.Checked || rbFaces.Checked;
            bvPreview.ShowD3DModel(null, null, bvPreview.visualDirection, bvPreview.zoomFactor);
            CheckBtnEnabled();
            dbX.Focus();
        }

        private void colorPickerButton1_SelectedColorChanged(object sender, EventArgs e)
        { dbX.Focus(); }

        /// <summary>
        /// Reads a semicolon-separated file: column 0 a numeric id, columns 1–3 coordinates, column
        /// 4 a name. Characters 2–3 of the id form a list group. A new object starts when the list
        /// group changes, or when it stays 0 and the id is not the previous id plus one. Example:
        /// 1000, 1001, 1005 give objects {1000, 1001} and {1005}; ids 1010, 1011 then have list
        /// group 10 and stay together even when not consecutive.
        /// </summary>
        private void btnHilti_Click(object sender, EventArgs e)
        {
            StreamReader sr = null;
            try
            {
                OpenFileDialog OpenWS_Dlg = new OpenFileDialog();
                OpenWS_Dlg.ShowHelp = true;
                OpenWS_Dlg.Filter = "Hilti Import File(*.txt)|*.txt";
                if (OpenWS_Dlg.ShowDialog() != DialogResult.OK)
                { return; }


                sr = new StreamReader(OpenWS_Dlg.FileName);
                // GetDouble rewrites the file's decimal mark to this separator before parsing.
                string separator = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
                // Point mode is forced; setting it runs rbInput_CheckedChanged, which resets the
                // face state.
                this.rbPoint.Checked = true;
                bool first = true;
                fXYZ fPt = null;
                int previousGroup = -1;
                int previousListGroup = 0;
                bool createNameObj = false;
                while (!sr.EndOfStream)
                {
                    string[] lines = sr.ReadLine().Split(new char[] { ';' });
                    int listGroup = int.Parse(lines[0].Substring(2, 2));
                    int group = int.Parse(lines[0]);
                    if (listGroup != previousListGroup)
                    { createNameObj = true; }
                    else if (previousListGroup == 0)
                    {
                        if (group != previousGroup + 1)
                        { createNameObj = true; }
                    }

                    previousGroup = group;
                    previousListGroup = listGroup;
                    if (createNameObj)
                    {
                        // The pending points are flushed before the new name is set: two or more
                        // become a closed polygon, a single point is created in point mode.
                        if (mInputPts.Count > 1)
                        { btnCreatePolygon_Click(null, null); }
                        else if (mInputPts.Count == 1)
                        { btnCreate_Click(null, null); }

                        txtName.Text = lines[4];
                        createNameObj = false;
                    }
                    // The coordinate boxes are filled and committed through btnInsertPoint_Click,
                    // the same path as typed input; the × 100 brings file values into tree units.
                    dbX.dValue = GetDouble(lines[1], separator) * 100.0;
                    dbY.Focus();                    
                    dbY.dValue = GetDouble(lines[2], separator) * 100.0;
                    dbZ.Focus();
                    dbZ.dValue = GetDouble(lines[3], separator) * 100.0;
                    btnInsertPoint_Click(null, null);

                    if (first)
                    {
                        first = false;
                        // The first point, unscaled, is kept as the centre for the final
                        // Refresh3DOrbit.
                        fPt = new fXYZ((float)GetDouble(lines[1], separator), (float)GetDouble(lines[2], separator), (float)GetDouble(lines[3], separator));
                    }
                }
                // Flushes the last object; with no points left, btnCreate_Click creates nothing
                // but still redraws the tree.
                if (mInputPts.Count > 1)
                { btnCreatePolygon_Click(null, null); }
                else
                { btnCreate_Click(null, null); }

                bvPreview.ShowNcTree(mBufferTree, bvPreview.objectOrigin, bvPreview.visualDirection, bvPreview.zoomFactor);
                bvPreview.Refresh3DOrbit(fPt, true);
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
            finally
            {
                if (sr != null)
                { sr.Close(); }
            }
        }

        /// <summary>
        /// Same flow as btnHilti_Click, except that points are grouped by the name in column 4: a
        /// new object starts whenever the name changes or is empty. Example: names W1, W1, W2, '',
        /// '' give objects {W1, W1}, {W2}, {''} and {''}, so every unnamed line becomes its own
        /// single point.
        /// </summary>
        private void btnGeoMax_Click(object sender, EventArgs e)
        {
            StreamReader sr = null;
            try
            {
                OpenFileDialog OpenWS_Dlg = new OpenFileDialog();
                OpenWS_Dlg.ShowHelp = true;
                OpenWS_Dlg.Filter = "GeoMax Import File(*.txt)|*.txt";
                if (OpenWS_Dlg.ShowDialog() != DialogResult.OK)
                { return; }
                sr = new StreamReader(OpenWS_Dlg.FileName);
                string separator = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
                this.rbPoint.Checked = true;
                bool first = true;
                fXYZ fPt = null;
                bool createNameObj = false;
                string previosText = "";
                while (!sr.EndOfStream)
                {
                    string[] lines = sr.ReadLine().Split(new char[] { ';' });
                    string newText = "";
                    // Lines with fewer than five columns count as unnamed and therefore each start
                    // a new object.
                    if (lines.Length >= 5)
                    { newText = lines[4]; }
                    if (newText != previosText || newText.Length == 0)
                    { createNameObj = true; }
                    previosText = newText;
                    if (createNameObj)
                    {
                        if (mInputPts.Count > 1)
                        { btnCreatePolygon_Click(null, null); }
                        else if (mInputPts.Count == 1)
                        { btnCreate_Click(null, null); }

                        txtName.Text = previosText;
                        createNameObj = false;
                    }
                    dbX.dValue = GetDouble(lines[1], separator) * 100.0;
                    dbY.Focus();
                    dbY.dValue = GetDouble(lines[2], separator) * 100.0;
                    dbZ.Focus();
                    dbZ.dValue = GetDouble(lines[3], separator) * 100.0;
                    btnInsertPoint_Click(null, null);

                    if (first)
                    {
                        first = false;
                        fPt = new fXYZ((float)GetDouble(lines[1], separator), (float)GetDouble(lines[2], separator), (float)GetDouble(lines[3], separator));
                    }
                }
                if (mInputPts.Count > 1)
                { btnCreatePolygon_Click(null, null); }
                else
                { btnCreate_Click(null, null); }

                bvPreview.ShowNcTree(mBufferTree, bvPreview.objectOrigin, bvPreview.visualDirection, bvPreview.zoomFactor);
                bvPreview.Refresh3DOrbit(fPt, true);
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
            finally
            {
                if (sr != null)
                { sr.Close(); }
            }
        }
        /// <summary>
        /// Highlights the selected list rows in the preview. Each row index is mapped to the
        /// logical client with the same index under root node 0, and every drawn child of that
        /// client is cloned into the box collection as a selected box.
        /// </summary>
        private void lvItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ListView.SelectedListViewItemCollection collection = lvItems.SelectedItems;
                if (collection == null)
                {
                    CreatePreview();
                    return;
                }
                // Old highlight boxes are dropped first, so only the current selection is shown.
                bvPreview.D3DModelCache.ClearBoxes();
                foreach (ListViewItem item in collection)
                {
                    mBufferTree.NODE_SetAsCurrent(0);
                    int itemIndex = item.Index;
                    int logicalNode = mBufferTree.NODE_ClientGetID(itemIndex);
                    mBufferTree.NODE_SetAsCurrent(logicalNode);
                    int cnt = mBufferTree.NODE_ClientGetCnt();
                    for (int i = 0; i < cnt; i++)
                    {
                        mBufferTree.NODE_SetAsCurrent(logicalNode);
                        int treeID = mBufferTree.NODE_ClientSetAsCurrent(i);
                        MBaseObj itemOfTree = bvPreview.D3DModelCache.objCollection.FindAboutTreeID(treeID);
                        if (itemOfTree != null)
                        { 
                            MBaseObj clone = itemOfTree.Clone();
                            clone.mMaterialItem = 1;
                            clone.mBoxTyp = eBoxTypes.Selected;
                            bvPreview.D3DModelCache.boxCollection.Add(clone);
                        }
                    }
                }
                bvPreview.RefreshBoxes();
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
        }

        /// <summary>
        /// Runs when the mode changes, and from btnDelLastPt_Click with null arguments. It drops
        /// the face state, updates the buttons and, in the face modes, rebuilds mFacePts and mPlane
        /// from all input points.
        /// </summary>
        private void rbInput_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                mFacePts.Clear();
                mPlane = null;
                CheckBtnEnabled();
                if (rbFaces.Checked || rbFaceAndPoint.Checked)
                {
                    gbFaces.Enabled = true;
                    foreach (VecXYZ p in mInputPts)
                    { mFacePts.Add(new VecXYZ(p)); }
                    CoordinateFaces(false);
                }
                else
                { gbFaces.Enabled = false; }
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
            finally
            { this.dbX.Focus(); }
        }
        /// <summary>
        /// Enables creation only when the current mode has enough points: two for lines, three for
        /// either face mode, one for points. The polygon button needs more than two points and is
        /// only enabled in line mode. Example: two points in line mode enable lines but not
        /// polygon.
        /// </summary>
        private void CheckBtnEnabled()
        {
            this.btnCreatePolygon.Enabled = false;
            if (this.rbLines.Checked)
            {
                if (this.mInputPts.Count < 2)
                { this.btnCreateLines.Enabled = false; }
                else
                { this.btnCreateLines.Enabled = true; }
                if (this.mInputPts.Count > 2)
                { btnCreatePolygon.Enabled = true; }
            }
            else if (rbFaces.Checked || rbFaceAndPoint.Checked)
            {
                if (this.mInputPts.Count < 3)
                { this.btnCreateLines.Enabled = false; }
                else
                { btnCreateLines.Enabled = true; }
            }
            else if (rbPoint.Checked)
            {
                if (this.mInputPts.Count < 1)
                { this.btnCreateLines.Enabled = false; }
                else
                { this.btnCreateLines.Enabled = true; }
            }
        }

        /// <summary>
        /// Removes the newest point and runs rbInput_CheckedChanged so that the face list and plane
        /// are rebuilt from the remaining points; with no points left, only the focus changes.
        /// </summary>
        private void btnDelLastPt_Click(object sender, EventArgs e)
        {
            if (mInputPts.Count > 0)
            {
                mInputPts.RemoveAt(mInputPts.Count - 1);
                rbInput_CheckedChanged(null, null);
                CreatePreview();
                CheckBtnEnabled();
            }
            dbX.Focus();
        }

        /// <summary>
        /// Deletes the bough of each selected group from the buffer tree and removes its row, then
        /// reloads the whole preview from the tree.
        /// </summary>
        private void löschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvItems.SelectedItems)
            {
                mBufferTree.NODE_SetAsCurrent(0);
                int itemIndex = item.Index;
                // Row index and client index stay aligned because the row and the client are
                // removed together.
                int logicalNode = mBufferTree.NODE_ClientGetID(itemIndex);
                mBufferTree.BOUGH_Delete(logicalNode);
                lvItems.Items.Remove(item);
            }
            bvPreview.D3DModelCache.Clear(true);
            bvPreview.ShowNcTree(mBufferTree, bvPreview.objectOrigin, bvPreview.visualDirection, bvPreview.zoomFactor);
            bvPreview.Refresh3DOrbit(null, true);
            dbX.Focus();
        }

        /// <summary>
        /// Applies the picker colour to each selected row and to every child component of its
        /// group, then reloads the preview so the new colours show.
        /// </summary>
        private void MenuItemTakeoverColor_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvItems.SelectedItems)
            {
                mBufferTree.NODE_SetAsCurrent(0);
                int itemIndex = item.Index;
                int logicalNode = mBufferTree.NODE_ClientGetID(itemIndex);
                mBufferTree.NODE_SetAsCurrent(logicalNode);
                item.ForeColor = this.colorPickerButton1.SelectedColor;
                int cnt = mBufferTree.NODE_ClientGetCnt();
                for (int i = 0; i < cnt; i++)
                {
                    mBufferTree.NODE_SetAsCurrent(logicalNode);
                    int treeID = mBufferTree.NODE_ClientGetID(i);
                    TreeCNC.SetComponentColor(mBufferTree, treeID, this.colorPickerButton1.SelectedColor, 1);
                }
            }
            bvPreview.D3DModelCache.Clear(true);
            bvPreview.ShowNcTree(mBufferTree, bvPreview.objectOrigin, bvPreview.visualDirection, bvPreview.zoomFactor);
            bvPreview.Refresh3DOrbit(null, true);
            dbX.Focus();
        }

        /// <summary>
        /// Renames each selected row, its group node and every child node to the current name (the
        /// name box, or else the mode label).
        /// </summary>
        private void menuItemTakeoverName_Click(object sender, EventArgs e)
        {
            string newString = GetCurrentString();
            foreach (ListViewItem item in this.lvItems.SelectedItems)
            {
                item.Text = newString;
                mBufferTree.NODE_SetAsCurrent(0);
                int itemIndex = item.Index;
                int logicalNode = mBufferTree.NODE_ClientGetID(itemIndex);
                mBufferTree.NODE_SetAsCurrent(logicalNode);
                mBufferTree.NODE_SetName(newString);
                int cnt = mBufferTree.NODE_ClientGetCnt();
                for (int i = 0; i < cnt; i++)
                {
                    mBufferTree.NODE_SetAsCurrent(logicalNode);
                    mBufferTree.NODE_ClientSetAsCurrent(i);
                    mBufferTree.NODE_SetName(newString);
                }
            }
            this.dbX.Focus();
        }
        /// <summary>
        /// Rebuilds each selected group in the current mode. The group's children are read back
        /// into mInputPts, looking first for machine number 70022 (read as points), then 70101
        /// (lines), then 83010 (plates). The children are then deleted and CoordinateCreating
        /// refills the same group node. The picker temporarily takes the row's colour so the new
        /// parts keep it. A group with none of these numbers ends the whole loop.
        /// </summary>
        private void menuItemTakeoverVariant_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem i_Item in this.lvItems.SelectedItems)
                {
                    mBufferTree.NODE_SetAsCurrent(0);
                    Color lastColor = this.colorPickerButton1.SelectedColor;
                    this.colorPickerButton1.SelectedColor = i_Item.ForeColor;
                    int itemIndex = i_Item.Index;
                    int lNode = mBufferTree.NODE_ClientGetID(itemIndex);
                    int searchedMCNumber = 70022;
                    longArrayW lpIDs = mBufferTree.BOUGH_GetTreeIDArray(lNode, searchedMCNumber, searchedMCNumber);
                    if (lpIDs == null || lpIDs.Count < 1)
                    {
                        searchedMCNumber = 70101;
                        lpIDs = mBufferTree.BOUGH_GetTreeIDArray(lNode, searchedMCNumber, searchedMCNumber);
                        if (lpIDs == null || lpIDs.Count < 1)
                        {
                            searchedMCNumber = 83010;
                            lpIDs = mBufferTree.BOUGH_GetTreeIDArray(lNode, searchedMCNumber, searchedMCNumber);
                            if (lpIDs == null || lpIDs.Count < 1)
                            { return; }
                        }
                    }
                    if (searchedMCNumber == 70022)
                    { ReadPoints(lpIDs); }
                    else if (searchedMCNumber == 70101)
                    { ReadLines(lpIDs); }
                    else
                    { ReadFace(lpIDs); }
                    mBufferTree.NODE_SetAsCurrent(lNode);
                    // Children are deleted from the last index down, so the indices still to be
                    // visited stay valid.
                    for (int i = mBufferTree.NODE_ClientGetCnt() - 1; i >= 0; i--)
                    {
                        mBufferTree.NODE_SetAsCurrent(lNode);
                        int lChild = mBufferTree.NODE_ClientGetID(i);
                        bvPreview.DeleteDeviceSolid(lChild);
                        mBufferTree.BOUGH_Delete(lChild);
                    }
                    this.CoordinateCreating(lNode);
                    this.colorPickerButton1.SelectedColor = lastColor;
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                this.dbX.Focus();
            }
        }

        /// <summary>
        /// Undoes the form-wide side effects: stops the file watcher, restores the shared DoubleBox
        /// settings and shows the MDI parent again.
        /// </summary>
        private void ImportMeasurementPoints_FormClosed(object sender, FormClosedEventArgs e)
        {                        
            StopWatcher();
            // setting old values for DoubleEdit
            DoubleBox.mDecimalPlaces = mOriginalPlaces;
            DoubleBox.mLengthUnit = mOriginalUnit;
            mMdiParent.Opacity = 100;
        }

        private void btnStart_Click(object sender, EventArgs e)
        { this.dbX.Focus(); }

        /// <summary>
        /// Hands control to the main view: this form turns invisible, the parent becomes visible,
        /// and a CmdSelectPointToExport command is queued whose CmdFinished callback brings the
        /// selected points back.
        /// </summary>
        private void btnRaltalia_Click(object sender, EventArgs e)
        {
            this.TopMost = false;
            this.Opacity = 0;
            this.mMdiParent.Opacity = 100;
            mMdiParent.Refresh();
            this.Refresh();
            mMdiParent.CommandsClear();
            mMdiParent.commandList.Add(mCmd = new CmdSelectPointToExport(mMdiParent, this.Text, this, eExportType.Leica));
            mCmd.CmdFinished = new System.Action(mCmd_CmdFinished);            
        }

        /// <summary>
        /// Takes the points picked by the command (× 100 into tree units), adds them to the face
        /// list one by one in the face modes, and in every case restores visibility: this form
        /// visible and topmost, the parent hidden.
        /// </summary>
        void mCmd_CmdFinished()
        {
            try 
            {
                if (mCmd == null || mCmd.mPts == null)
                { return; }
                foreach (VecXYZ p in mCmd.mPts)
                {
                    mInputPts.Add(p * 100.0);
                    if (this.rbFaces.Checked || this.rbFaceAndPoint.Checked)
                    { CoordinateFaces(true); }
                }
                CheckBtnEnabled();
                CreatePreview();
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
            finally
            {
                mCmd = null;
                this.Opacity = 100;
                this.TopMost = true;
                mMdiParent.Opacity = 0;
                mMdiParent.Refresh();
                this.Refresh();
                dbX.Focus();
            }
        }

        /// <summary>
        /// Toggles pick mode. Mouse handlers are attached to the preview while it is on and
        /// detached when it is off; removing a new delegate for the same instance method detaches
        /// the earlier one.
        /// </summary>
        private void btnPick_Click(object sender, EventArgs e)
        {           
            btnPick.Checked = !btnPick.Checked;
            if (btnPick.Checked)
            {
                this.bvPreview.MouseDown += new MouseEventHandler(this.bvPreview_MouseDown);
                this.bvPreview.MouseUp += new MouseEventHandler(this.bvPreview_MouseClick);
                this.bvPreview.MouseMove += new MouseEventHandler(this.bvPreview_MouseMove);
                // Exact picking is switched on for pick mode and is not switched back when pick
                // mode ends.
                bvPreview.D3DModelCache.mParameter.mPickTyp = ePickTypes.exact;
            }
            else
            {
                this.bvPreview.MouseDown -= new MouseEventHandler(this.bvPreview_MouseDown);
                this.bvPreview.MouseUp -= new MouseEventHandler(this.bvPreview_MouseClick);
                this.bvPreview.MouseMove -= new MouseEventHandler(this.bvPreview_MouseMove);
                CheckBtnEnabled();
                this.dbX.Focus();
            }
        }

        /// <summary>
        /// While the mouse moves, marks a pending click as a drag, updates the cursor from a pick
        /// with tolerance 15 and draws a red marker at the current model point, then redraws the
        /// point preview.
        /// </summary>
        private void bvPreview_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (mMouseDown)
                { mIsBeeingDragged = true; }
                bvPreview.ClearRunningObjs();
                D3DSolidModel model = bvPreview.D3DModelCache;
                if (!bvPreview.IsBeingDragged())
                {
                    VecXYZ logPt = new VecXYZ();
                    VecXYZ viewPt = new VecXYZ();
                    int id = bvPreview.Pick(ref viewPt, ref logPt, 15);
                    if (id >= 0)
                    { bvPreview.Cursor = bvPreview.cursorStyle.GetCursor(); }
                    else
                    {
                        bvPreview.SetMouseCursorTyp(CursorStyles.eMouseTyp.empty);
                        bvPreview.Cursor = bvPreview.cursorStyle.GetCursor();
                    }
                    if (model.mParameter.mCurModelPoint != null)
                    {
                        model.AddRuningCursorObj(model.mParameter.mCurModelPoint, 15, Color.Red);
                        bvPreview.RefreshBoxes();
                    }
                }
                CreatePreview();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void bvPreview_MouseDown(object sender, MouseEventArgs e)
        { mMouseDown = true; mIsBeeingDragged = false; }

        /// <summary>
        /// Wired to MouseUp. A release after a drag is ignored; otherwise the snapped model point,
        /// or else the intersection point, is added × 100 as a new input point. Face lists and
        /// buttons are not updated here; CheckBtnEnabled runs when pick mode is switched off.
        /// </summary>
        private void bvPreview_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                mMouseDown = false;
                if (mIsBeeingDragged)
                { return; }
                bvPreview.ClearRunningObjs();

                D3DSolidModel model = bvPreview.D3DModelCache;

                if (model.mParameter.mCurModelPoint != null)
                {
                    mInputPts.Add(model.mParameter.mCurModelPoint * 100.0);
                    CreatePreview();
                }
                else if (model.mParameter.mCurInterPoint != null)
                {
                    mInputPts.Add(model.mParameter.mCurInterPoint.P * 100.0);
                    CreatePreview();
                }
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
            finally
            {
                mIsBeeingDragged = false;
            }
        }

        /// <summary>
        /// Creates a logical client of root node 0 named by GetCurrentString, tags it with machine
        /// number 20001 and adds a matching lvItems row that stores the node id in Tag. Returns -1
        /// without creating anything when there are no points.
        /// </summary>
        private int CreateGroupNode()
        {
            if (mInputPts.Count < 1)
            { return -1; }
            this.mBufferTree.NODE_SetAsCurrent(0);
            string text = GetCurrentString();

            int newClientNode = mBufferTree.NODE_CreateLogicalClient(text);
            mBufferTree.NODE_SetAsCurrent(newClientNode);
            mBufferTree.NODE_SetMachineNumber(20001);
            ListViewItem li_Liste = new ListViewItem(text);
            li_Liste.ForeColor = this.colorPickerButton1.SelectedColor;
            li_Liste.Tag = newClientNode;
            this.lvItems.Items.Add(li_Liste);
            return newClientNode;
        }

        /// <summary>
        /// Name for new nodes: the name box when it is not empty, otherwise the label of the
        /// checked mode (Points when no other mode is checked).
        /// </summary>
        private string GetCurrentString()
        {
            if (this.txtName.Text.Length > 0)
            { return this.txtName.Text; }
            else if (this.rbLines.Checked)
            { return this.rbLines.Text; }
            else if (this.rbFaces.Checked)
            { return this.rbFaces.Text; }
            else if (this.rbFaceAndPoint.Checked)
            { return this.rbFaceAndPoint.Text; }
            else
            { return this.rbPoint.Text; }
        }

        /// <summary>
        /// Resets only the data of the object being built and its preview lines; objects already
        /// created stay in mBufferTree and lvItems.
        /// </summary>
        private void Clear()
        {
            mFacePts.Clear();
            mInputPts.Clear();
            mPlane = null;
            bvPreview.D3DModelCache.boxCollection.Clear();
            bvPreview.RefreshBoxes();
        }

        /// <summary>
        /// Places one POINT component per input point, from p to p + 10 in Z, under parentID (or a
        /// new group when parentID is negative).
        /// </summary>
        private void CreatePoints(int parentID)
        {
            try
            {
                if (mInputPts.Count > 0)
                {
                    if (parentID < 0)
                    { parentID = CreateGroupNode(); }
                    foreach (VecXYZ p in mInputPts)
                    {
                        mBufferTree.NODE_SetAsCurrent(parentID);
                        mBufferTree.SOLID_CollectionGetCntMaterials();
                        mBufferTree.SetPlacingTyp(false);
                        if (mBufferTree.NODE_SelectComponent("POINT"))
                        {
                            int id = mBufferTree.NODE_PlaceComponent(GetCurrentString(), new XYZW(p.X, p.Y, p.Z), new XYZW(p.X, p.Y, p.Z + 10), 0, 0, 0);
                            mBufferTree.NODE_SetAsCurrent(id);
                            if (id > 0)
                            { TreeCNC.SetComponentColor(mBufferTree, id, this.colorPickerButton1.SelectedColor, 1); }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region EndOK
        /// <summary>
        /// If points have not been turned into an object yet, asks before closing; No keeps the
        /// form open. Every group is then copied by list index into the project tree at the current
        /// build section, its solids are computed and the resulting models are added to the main
        /// view, and the filters for lines, points and plates are switched on. base.EndOK runs even
        /// after a logged error.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                if (this.mInputPts.Count > 0)
                {
                    this.TopMost = false;
                    if (MessageBoxEx.Show(mStrMan.FindStringByKey("End-Roof_Constr"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        // DialogResult.None stops the button's result from closing the form.
                        this.DialogResult = DialogResult.None;
                        this.TopMost = true;
                        return false;
                    }
                }
                if (this.lvItems.Items.Count < 1)
                { return true; }
                int currentLvl = mMdiParent.project.CurrentBuildSectionID;
                NCTreeStructW projectTree = mMdiParent.NcTree;
                for (int i = 0; i < this.lvItems.Items.Count; i++)
                {
                    mBufferTree.NODE_SetAsCurrent(0);
                    int lNodeCopy = mBufferTree.NODE_ClientGetID(i);
                    int lNode = projectTree.BOUGH_InsertNode(currentLvl, false, mBufferTree, lNodeCopy);
                    if (projectTree.SOLID_Compute(lNode))
                    {
                        int cnt = projectTree.SOLID_CollectionCreate(lNode);
                        if (cnt > 0)
                        {
                            for (int j = 0; j < cnt; j++)
                            {
                                MBaseObj newModel = MBaseObj.CreateFromSolid(projectTree, j);
                                if (newModel != null && mMdiParent != null)
                                { mMdiParent.view.AddTesselObj(newModel); }
                            }
                        }
                    }
                }
                this.mMdiParent.ActiveChildViewBase.mDisplayFilter.SetShow(DisplayFilters.ALLOTHERS, true, 70101);
                mMdiParent.ActiveChildViewBase.mDisplayFilter.SetShow(DisplayFilters.ALLOTHERS, true, 70022);
                mMdiParent.ActiveChildViewBase.mDisplayFilter.SetShow(DisplayFilters.ALLOTHERS, true, 83010);
                mMdiParent.view.RefreshSolidModel(false);
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
            return base.EndOK();
        }
        #endregion

        #region Hilfsfunktionen
        /// <summary>
        /// Draws the current input points as a chain of transparent lines at 1/100 scale, matching
        /// the preview model. Boxes are cleared in every case, but RefreshBoxes only runs when
        /// there are at least two points.
        /// </summary>
        private void CreatePreview()
        {
            try
            {
                bvPreview.D3DModelCache.boxCollection.Clear();
                if (mInputPts.Count > 1)
                {
                    for (int i = 1; i < mInputPts.Count; i++)
                    {
                        Line3DObj newLine = new Line3DObj(mInputPts[i - 1] * 0.01, mInputPts[i] * 0.01, this.colorPickerButton1.SelectedColor);
                        newLine.mBoxTyp = eBoxTypes.transparent;
                        newLine.mMaterialItem = 0;
                        newLine.mIsActiveToView = true;
                        bvPreview.D3DModelCache.boxCollection.Add(newLine);
                    }
                    bvPreview.RefreshBoxes();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Creates an object from the current points according to the checked mode, redraws the
        /// tree and resets the point lists. In face-and-point mode the points go under the face's
        /// group; if CreateFace returns -1, CreatePoints makes a new group instead.
        /// </summary>
        private void CoordinateCreating(int parentID)
        {
            try
            {
                if (rbLines.Checked)
                { CreateLines(false, parentID); }
                else if (rbFaces.Checked)
                { CreateFace(parentID); }
                else if (rbFaceAndPoint.Checked)
                {
                    parentID = CreateFace(parentID);
                    CreatePoints(parentID);
                }
                else if (rbPoint.Checked)
                {
                    CreatePoints(parentID);
                }
                bvPreview.ShowNcTree(mBufferTree, bvPreview.objectOrigin, bvPreview.visualDirection, bvPreview.zoomFactor);
                bvPreview.Refresh3DOrbit(null, true);
                Clear();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                dbX.Focus();
            }
        }

        /// <summary>
        /// Makes the text match the given decimal separator before parsing: with '.' commas become
        /// dots, otherwise dots become commas. Example: with ',' the text 12.5 becomes 12,5. Text
        /// that cannot be parsed is logged and read as 0.0.
        /// </summary>
        private double GetDouble(string val, string separator)
        {
            try
            {
                if (separator == ".")
                { val = val.Replace(',', '.'); }
                else
                { val = val.Replace('.', ','); }
                return double.Parse(val);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 0.0;
        }

        /// <summary>
        /// Takes the origin of each point symbol's matrix, scaled × 100 from preview to tree units,
        /// and commits it through the coordinate boxes.
        /// </summary>
        private void ReadPoints(longArrayW ids)
        {
            try
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    VecXYZ newP = ((SymbolObj)bvPreview.D3DModelCache.objCollection.FindAboutTreeID(ids.ItemVal(i))).mMatrix.NewOrigin * 100.0;
                    InsertPointInInputList(newP);
                }
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
        }

        /// <summary>
        /// Turns a chain of line segments back into a point list. A segment start that equals the
        /// last stored point (within 1e-3) is skipped, and on the last segment a point equal to the
        /// first point is skipped too, so a closing segment adds nothing. Example: A-B, B-C, C-A
        /// gives A, B, C.
        /// </summary>
        private void ReadLines(longArrayW ids)
        {
            try
            {

                for (int i = 0; i < ids.Count; i++)
                {
                    Line3DObj drawingItem = (Line3DObj)bvPreview.D3DModelCache.objCollection.FindAboutTreeID(ids.ItemVal(i));
                    VecXYZ newP1 = drawingItem.NewP1 * 100.0;
                    VecXYZ newP2 = drawingItem.NewP2 * 100.0;
                    if (mInputPts.Count < 1)
                    { InsertPointInInputList(newP1); }
                    else
                    {
                        if (i == ids.Count - 1)
                        {
                            if (mInputPts[0].GetDistanceTo(newP1) > 1e-3 && mInputPts[mInputPts.Count - 1].GetDistanceTo(newP1) > 1e-3)
                                InsertPointInInputList(newP1);
                        }
                        else
                        {
                            if (mInputPts[mInputPts.Count - 1].GetDistanceTo(newP1) > 1e-3)
                            { InsertPointInInputList(newP1); }
                        }
                    }
                    if (i == ids.Count - 1)
                    {
                        if (mInputPts[0].GetDistanceTo(newP2) > 1e-3 && mInputPts[mInputPts.Count - 1].GetDistanceTo(newP2) > 1e-3)
                        { InsertPointInInputList(newP2); }
                    }
                    else
                    {
                        if (mInputPts[mInputPts.Count - 1].GetDistanceTo(newP2) > 1e-3)
                        { InsertPointInInputList(newP2); }
                    }
                }
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
        }

        /// <summary>
        /// Reads each plate's polygon, transforms it with the plate's own matrix into world
        /// coordinates and adds every corner. No × 100 is applied here, since plate data is already
        /// in tree units.
        /// </summary>
        private void ReadFace(longArrayW ids)
        {
            try
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    int lPlate = ids.ItemVal(i);
                    PolygonW pl = mBufferTree.PLATE_GetPolygon(lPlate);
                    Matrix43W matrix = mBufferTree.NODE_GetMatrix(lPlate);
                    pl.Trans(matrix);
                    for (int j = 0; j < pl.Count; j++)
                    { InsertPointInInputList(new VecXYZ(pl.Item(j))); }
                }
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
        }

        /// <summary>
        /// Puts one point through the same path as typed input: the boxes are focused and filled,
        /// then btnInsertPoint_Click adds the point and runs the face handling.
        /// </summary>
        private void InsertPointInInputList(VecXYZ p)
        {
            try
            {
                this.dbX.Focus();                
                this.dbX.dValue = p.X;                
                this.dbY.Focus();                
                this.dbY.dValue = p.Y;                
                this.dbZ.Focus();                
                this.dbZ.dValue = p.Z;                
                this.btnInsertPoint_Click(null, null);
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
        }
        #endregion

        #region PointCab Import
        /// <summary>
        /// Switches PointCab import on or off. Switching off stops the watcher and deletes the
        /// exchange file, so stale content is not read on the next start.
        /// </summary>
        private void btnPointCab_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnPointCab.Checked)
                { RunWatcher(); }
                else
                {
                    StopWatcher();
                    string fileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\pointcab4cad.lse";
                    if (File.Exists(fileName))
                    { File.Delete(fileName); }
                }
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
        }

        /// <summary>
        /// Does nothing when no watcher exists; otherwise detaches the handler and disposes the
        /// shared watcher.
        /// </summary>
        private void StopWatcher()
        {
            if (mWatcher == null)
            { return; }
            mWatcher.Changed -= new FileSystemEventHandler(Watcher_Changed);
            mWatcher.Dispose();
            mWatcher = null;
        }

        /// <summary>
        /// Waits up to ten one-second sleeps on the calling thread for the exchange file, then
        /// watches it for writes and creation-time changes. The file is processed once straight
        /// away, because it can already hold points.
        /// </summary>
        private void RunWatcher()
        {
            try
            {
                string fileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\pointcab4cad.lse";
                if (!File.Exists(fileName))
                {
                    bool found = false;
                    for (int i = 0; i < 10; i++)
                    {
                        Thread.Sleep(1000);
                        if (File.Exists(fileName))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        MessageBox.Show(mStrMan.FindStringByKey("ImportMeasureError"));
                        return;
                    }
                }
                mWatcher = new FileSystemWatcher(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\", "pointcab4cad.lse");
                mWatcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.CreationTime;
                mWatcher.Changed += new FileSystemEventHandler(Watcher_Changed);
                mWatcher.EnableRaisingEvents = true;
                Watcher_Changed(mWatcher, null);
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
        }

        /// <summary>
        /// Takes only the last Point3d of the last Element as the new point. Every Element read in
        /// the loop is removed and the file is saved, so the same points are not read again;
        /// coordinates are space-separated and scaled × 100.
        /// </summary>
        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            string[] coords = null;
            try
            {
                // Events are off while the file is read and rewritten, so the Save below happens
                // while the watcher raises nothing; the finally block turns them back on.
                mWatcher.EnableRaisingEvents = false;
                string fileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\pointcab4cad.lse";
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileName);
                XmlNode root = doc.SelectSingleNode("LSE");
                if (root == null)
                { return; }
                string version = root.Attributes["version"].Value;
                XmlNode elements = root.SelectSingleNode("Elements");
                if (elements == null)
                { return; }
                XmlNodeList elementList = elements.SelectNodes("Element");
                if (elementList == null || elementList.Count == 0)
                { return; }
                for (int i = 0; i < elementList.Count; i++)
                {
                    if (i == elementList.Count - 1)
                    {
                        XmlNode geometry = elementList[i].SelectSingleNode("Geometry");
                        if (geometry == null)
                        { return; }
                        XmlNode shape = geometry.SelectSingleNode("Shape");
                        if (shape == null)
                        { return; }
                        XmlNodeList points = shape.SelectNodes("Point3d");
                        if (points == null || points.Count == 0)
                        { return; }
                        for (int j = 0; j < points.Count; j++)
                        {
                            XmlNode point = points.Item(j);
                            if (point != null && j == points.Count - 1)
                            { coords = point.InnerText.Split(new char[] { ' ' }); }
                        }
                    }
                    elements.RemoveChild(elementList[i]);
                }
                doc.Save(fileName);
                // The version attribute is read before the loop but checked only after the file
                // has been saved.
                if (!version.EndsWith("4.0"))
                {
                    MessageBoxEx.Show("Schnittstellenversion passt nicht zur erwarteten Version 4.0");
                    return;
                }
                if (coords != null)
                {
                    // Watcher events can arrive on a worker thread, so the controls are updated
                    // through Invoke on the UI thread.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        dbX.Focus();
                        dbX.dValue = Globals.GetDoubleOfString(coords[0]) * 100.0;
                        dbY.Focus();
                        dbY.dValue = Globals.GetDoubleOfString(coords[1]) * 100.0;
                        dbZ.Focus();
                        dbZ.dValue = Globals.GetDoubleOfString(coords[2]) * 100.0;
                        btnInsertPoint_Click(null, null);
                        CreatePreview();
                    }));
                }
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
            finally
            {
                mWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Same grouping as btnGeoMax_Click, but the column separator is the first character of
        /// txtColumn and the unit comes from txtMea: m × 100, dm × 10, inch × 2.54, mm × 0.1, any
        /// other text × 1. Example: 2.5 with m becomes 250. The first point, taken back from the
        /// boxes × 0.01, centres the view.
        /// </summary>
        private void btnImportFreeFormat_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog OpenWS_Dlg = new OpenFileDialog();
                OpenWS_Dlg.ShowHelp = true;
                OpenWS_Dlg.Filter = "Import File(*.txt)|*.txt";
                if (OpenWS_Dlg.ShowDialog() != DialogResult.OK)
                { return; }
                using (StreamReader sr = new StreamReader(OpenWS_Dlg.FileName))
                {
                    this.rbPoint.Checked = true;
                    bool first = true;
                    fXYZ fPt = null;
                    double factor = 1.0;
                    switch (txtMea.Text)
                    {
                        case "m":
                            factor = 100.0;
                            break;
                        case "dm":
                            factor = 10.0;
                            break;
                        case "inch":
                            factor = 2.54;
                            break;
                        case "mm":
                            factor = 0.1;
                            break;
                    }
                    bool createNameObj = false;
                    string previosText = "";
                    while (!sr.EndOfStream)
                    {
                        string[] lines = sr.ReadLine().Split(new char[] { txtColumn.Text[0] });
                        string newText = "";
                        if (lines.Length >= 5)
                        { newText = lines[4]; }
                        if (newText != previosText || newText.Length == 0)
                        { createNameObj = true; }
                        previosText = newText;
                        if (createNameObj)
                        {
                            if (mInputPts.Count > 1)
                            { btnCreatePolygon_Click(null, null); }
                            else if (mInputPts.Count == 1)
                            { btnCreate_Click(null, null); }

                            txtName.Text = previosText;
                            createNameObj = false;
                        }
                        dbX.dValue = Globals.GetDoubleOfString(lines[1]) * factor;
                        dbY.Focus();
                        dbY.dValue = Globals.GetDoubleOfString(lines[2]) * factor;
                        dbZ.Focus();
                        dbZ.dValue = Globals.GetDoubleOfString(lines[3]) * factor;
                        btnInsertPoint_Click(null, null);

                        if (first)
                        {
                            first = false;
                            fPt = new fXYZ((float)dbX.dValue * 0.01f, (float)dbY.dValue * 0.01f, (float)dbZ.dValue * 0.01f);
                        }
                    }
                    if (mInputPts.Count > 1)
                    { btnCreatePolygon_Click(null, null); }
                    else
                    { btnCreate_Click(null, null); }

                    bvPreview.ShowNcTree(mBufferTree, bvPreview.objectOrigin, bvPreview.visualDirection, bvPreview.zoomFactor);
                    bvPreview.Refresh3DOrbit(fPt, true);
                }
            }
            catch (Exception ex)
            { Globals.AddError(ex); }
        }
        #endregion

        #region codeAutomaticallyAdded
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        /// <summary>
        /// The three coordinate boxes are the single entry path for points: typed, imported,
        /// picked-by-command and re-read values are written here and committed by
        /// btnInsertPoint_Click.
        /// </summary>
        private DoubleEdit.DoubleBox dbX;
        private DoubleEdit.DoubleBox dbY;
        private DoubleEdit.DoubleBox dbZ;
        private DevComponents.DotNetBar.ButtonX btnInsertPoint;
        private DevComponents.DotNetBar.ButtonX btnCreateLines;
        private DevComponents.DotNetBar.Controls.GroupPanel gbInput;
        private DevComponents.DotNetBar.Controls.GroupPanel gbVariant;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbFaceAndPoint;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbPoint;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbFaces;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbLines;
        /// <summary>
        /// Row index i stands for logical client i under root node 0 of mBufferTree; deleting,
        /// renaming, recolouring and EndOK all rely on that order.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ListViewEx lvItems;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbHorizontal;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbVertical;
        private DevComponents.DotNetBar.Controls.GroupPanel gbFaces;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbThreePoints;
        private DevComponents.DotNetBar.ButtonX btnCreatePolygon;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName;
        /// <summary>
        /// Preview of the buffer tree; the objects it draws are at 1/100 of the mInputPts values.
        /// </summary>
        private BeaverView3DCrtl.BeaverView3DControl bvPreview;
        private ButtonX btnDelLastPt;
        private ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem menuItemTakeoverName;
        private System.Windows.Forms.ToolStripMenuItem MenuItemTakeoverColor;
        private ButtonX btnPick;
        private ButtonX btnStart;
        private ButtonX btnRaltalia;
        private ButtonX btnHilti;
        private System.Windows.Forms.ToolStripMenuItem menuItemTakeoverVariant;
        private ButtonX btnGeoMax;
        /// <summary>
        /// Toggle button for PointCab import; AutoCheckOnClick is set in the designer, and
        /// btnPointCab_Click branches on its Checked state.
        /// </summary>
        private ButtonX btnPointCab;
        private ButtonX btnImportFreeFormat;
        /// <summary>
        /// btnImportFreeFormat_Click splits each line only on the first character of this text.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX txtColumn;
        private LabelX blbColumn;
        private DevComponents.DotNetBar.Controls.TextBoxX txtMea;
        private LabelX lblMeasure;
        private DevComponents.DotNetBar.Controls.GroupPanel gpFreeFormat;
        private LabelX labelX7;
        private LabelX labelX6;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the shared watcher is released by
            // StopWatcher when the form closes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportMeasurementPoints));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.btnInsertPoint = new DevComponents.DotNetBar.ButtonX();
            this.btnCreateLines = new DevComponents.DotNetBar.ButtonX();
            this.gbInput = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbX = new DoubleEdit.DoubleBox();
            this.dbY = new DoubleEdit.DoubleBox();
            this.dbZ = new DoubleEdit.DoubleBox();
            this.gbVariant = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbFaceAndPoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbPoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbFaces = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbLines = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lvItems = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTakeoverName = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemTakeoverColor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTakeoverVariant = new System.Windows.Forms.ToolStripMenuItem();
            this.gbFaces = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbHorizontal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbVertical = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbThreePoints = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnCreatePolygon = new DevComponents.DotNetBar.ButtonX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.colorPickerButton1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnDelLastPt = new DevComponents.DotNetBar.ButtonX();
            this.btnPick = new DevComponents.DotNetBar.ButtonX();
            this.btnStart = new DevComponents.DotNetBar.ButtonX();
            this.btnRaltalia = new DevComponents.DotNetBar.ButtonX();
            this.btnHilti = new DevComponents.DotNetBar.ButtonX();
            this.btnGeoMax = new DevComponents.DotNetBar.ButtonX();
            this.bvPreview = new BeaverView3DCrtl.BeaverView3DControl();
            this.btnPointCab = new DevComponents.DotNetBar.ButtonX();
            this.btnImportFreeFormat = new DevComponents.DotNetBar.ButtonX();
            this.txtColumn = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.blbColumn = new DevComponents.DotNetBar.LabelX();
            this.txtMea = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblMeasure = new DevComponents.DotNetBar.LabelX();
            this.gpFreeFormat = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.gbInput.SuspendLayout();
            this.gbVariant.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.gbFaces.SuspendLayout();
            this.gpFreeFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // btnInsertPoint
            // 
            this.btnInsertPoint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnInsertPoint.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnInsertPoint, "btnInsertPoint");
            this.btnInsertPoint.Name = "btnInsertPoint";
            this.btnInsertPoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnInsertPoint.TabStop = false;
            this.btnInsertPoint.Click += new System.EventHandler(this.btnInsertPoint_Click);
            // 
            // btnCreateLines
            // 
            this.btnCreateLines.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCreateLines.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnCreateLines, "btnCreateLines");
            this.btnCreateLines.Name = "btnCreateLines";
            this.btnCreateLines.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnCreateLines.TabStop = false;
            this.btnCreateLines.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // gbInput
            // 
            // 
            // 
            // 
            this.gbInput.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
            this.gbInput.Style.BackColorGradientAngle = 90;
            this.gbInput.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gbInput.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbInput.Style.BorderBottomWidth = 1;
            this.gbInput.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbInput.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbInput.Style.BorderLeftWidth = 1;
            this.gbInput.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbInput.Style.BorderRightWidth = 1;
            this.gbInput.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbInput.Style.BorderTopWidth = 1;
            this.gbInput.Style.CornerDiameter = 4;
            this.gbInput.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbInput.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbInput.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbInput.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbInput.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbInput.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbInput.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbInput.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.gbInput.Controls.Add(this.dbX);
            this.gbInput.Controls.Add(this.labelX3);
            this.gbInput.Controls.Add(this.labelX2);
            this.gbInput.Controls.Add(this.labelX1);
            this.gbInput.Controls.Add(this.dbY);
            this.gbInput.Controls.Add(this.btnInsertPoint);
            this.gbInput.Controls.Add(this.dbZ);
            resources.ApplyResources(this.gbInput, "gbInput");
            this.gbInput.Name = "gbInput";
            // 
            // dbX
            // 
            this.dbX.CreateMeasureText = true;
            this.dbX.decimalPlaces = 0;
            this.dbX.dValue = 0D;
            resources.ApplyResources(this.dbX, "dbX");
            this.dbX.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbX.Name = "dbX";
            this.dbX.Enter += new System.EventHandler(this.db_Enter);
            // 
            // dbY
            // 
            this.dbY.CreateMeasureText = true;
            this.dbY.decimalPlaces = 0;
            this.dbY.dValue = 0D;
            resources.ApplyResources(this.dbY, "dbY");
            this.dbY.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbY.Name = "dbY";
            this.dbY.Enter += new System.EventHandler(this.db_Enter);
            // 
            // dbZ
            // 
            this.dbZ.CreateMeasureText = true;
            this.dbZ.decimalPlaces = 0;
            this.dbZ.dValue = 0D;
            resources.ApplyResources(this.dbZ, "dbZ");
            this.dbZ.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbZ.Name = "dbZ";
            this.dbZ.Enter += new System.EventHandler(this.db_Enter);
            // 
            // gbVariant
            // 
            // 
            // 
            // 
            this.gbVariant.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
            this.gbVariant.Style.BackColorGradientAngle = 90;
            this.gbVariant.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gbVariant.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbVariant.Style.BorderBottomWidth = 1;
            this.gbVariant.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbVariant.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbVariant.Style.BorderLeftWidth = 1;
            this.gbVariant.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbVariant.Style.BorderRightWidth = 1;
            this.gbVariant.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbVariant.Style.BorderTopWidth = 1;
            this.gbVariant.Style.CornerDiameter = 4;
            this.gbVariant.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbVariant.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbVariant.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbVariant.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbVariant.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbVariant.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbVariant.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbVariant.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.gbVariant.Controls.Add(this.rbFaceAndPoint);
            this.gbVariant.Controls.Add(this.rbPoint);
            this.gbVariant.Controls.Add(this.rbFaces);
            this.gbVariant.Controls.Add(this.rbLines);
            resources.ApplyResources(this.gbVariant, "gbVariant");
            this.gbVariant.Name = "gbVariant";
            // 
            // rbFaceAndPoint
            // 
            this.rbFaceAndPoint.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbFaceAndPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbFaceAndPoint.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbFaceAndPoint, "rbFaceAndPoint");
            this.rbFaceAndPoint.Name = "rbFaceAndPoint";
            this.rbFaceAndPoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.rbFaceAndPoint.TabStop = false;
            this.rbFaceAndPoint.CheckedChanged += new System.EventHandler(this.rbInput_CheckedChanged);
            // 
            // rbPoint
            // 
            this.rbPoint.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbPoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPoint.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbPoint, "rbPoint");
            this.rbPoint.Name = "rbPoint";
            this.rbPoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.rbPoint.TabStop = false;
            this.rbPoint.CheckedChanged += new System.EventHandler(this.rbInput_CheckedChanged);
            // 
            // rbFaces
            // 
            this.rbFaces.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbFaces.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbFaces.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbFaces, "rbFaces");
            this.rbFaces.Name = "rbFaces";
            this.rbFaces.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.rbFaces.TabStop = false;
            this.rbFaces.CheckedChanged += new System.EventHandler(this.rbInput_CheckedChanged);
            // 
            // rbLines
            // 
            this.rbLines.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbLines.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbLines.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbLines.Checked = true;
            this.rbLines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbLines.CheckValue = "Y";
            resources.ApplyResources(this.rbLines, "rbLines");
            this.rbLines.Name = "rbLines";
            this.rbLines.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.rbLines.TabStop = false;
            this.rbLines.CheckedChanged += new System.EventHandler(this.rbInput_CheckedChanged);
            // 
            // lvItems
            // 
            // 
            // 
            // 
            this.lvItems.Border.Class = "ListViewBorder";
            this.lvItems.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvItems.ContextMenuStrip = this.contextMenuStrip1;
            this.lvItems.HideSelection = false;
            resources.ApplyResources(this.lvItems, "lvItems");
            this.lvItems.Name = "lvItems";
            this.lvItems.TabStop = false;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = System.Windows.Forms.View.Details;
            this.lvItems.SelectedIndexChanged += new System.EventHandler(this.lvItems_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemDelete,
            this.menuItemTakeoverName,
            this.MenuItemTakeoverColor,
            this.menuItemTakeoverVariant});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // MenuItemDelete
            // 
            this.MenuItemDelete.Name = "MenuItemDelete";
            resources.ApplyResources(this.MenuItemDelete, "MenuItemDelete");
            this.MenuItemDelete.Click += new System.EventHandler(this.löschenToolStripMenuItem_Click);
            // 
            // menuItemTakeoverName
            // 
            this.menuItemTakeoverName.Name = "menuItemTakeoverName";
            resources.ApplyResources(this.menuItemTakeoverName, "menuItemTakeoverName");
            this.menuItemTakeoverName.Click += new System.EventHandler(this.menuItemTakeoverName_Click);
            // 
            // MenuItemTakeoverColor
            // 
            this.MenuItemTakeoverColor.Name = "MenuItemTakeoverColor";
            resources.ApplyResources(this.MenuItemTakeoverColor, "MenuItemTakeoverColor");
            this.MenuItemTakeoverColor.Click += new System.EventHandler(this.MenuItemTakeoverColor_Click);
            // 
            // menuItemTakeoverVariant
            // 
            this.menuItemTakeoverVariant.Name = "menuItemTakeoverVariant";
            resources.ApplyResources(this.menuItemTakeoverVariant, "menuItemTakeoverVariant");
            this.menuItemTakeoverVariant.Click += new System.EventHandler(this.menuItemTakeoverVariant_Click);
            // 
            // gbFaces
            // 
            // 
            // 
            // 
            this.gbFaces.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
            this.gbFaces.Style.BackColorGradientAngle = 90;
            this.gbFaces.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gbFaces.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFaces.Style.BorderBottomWidth = 1;
            this.gbFaces.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbFaces.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFaces.Style.BorderLeftWidth = 1;
            this.gbFaces.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFaces.Style.BorderRightWidth = 1;
            this.gbFaces.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbFaces.Style.BorderTopWidth = 1;
            this.gbFaces.Style.CornerDiameter = 4;
            this.gbFaces.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbFaces.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbFaces.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gbFaces.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbFaces.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gbFaces.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbFaces.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbFaces.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.gbFaces.Controls.Add(this.rbHorizontal);
            this.gbFaces.Controls.Add(this.rbVertical);
            this.gbFaces.Controls.Add(this.rbThreePoints);
            resources.ApplyResources(this.gbFaces, "gbFaces");
            this.gbFaces.Name = "gbFaces";
            // 
            // rbHorizontal
            // 
            this.rbHorizontal.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbHorizontal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbHorizontal, "rbHorizontal");
            this.rbHorizontal.Name = "rbHorizontal";
            this.rbHorizontal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.rbHorizontal.TabStop = false;
            this.rbHorizontal.CheckedChanged += new System.EventHandler(this.rbFaceTyp_CheckedChanged);
            // 
            // rbVertical
            // 
            this.rbVertical.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbVertical.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbVertical, "rbVertical");
            this.rbVertical.Name = "rbVertical";
            this.rbVertical.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.rbVertical.TabStop = false;
            this.rbVertical.CheckedChanged += new System.EventHandler(this.rbFaceTyp_CheckedChanged);
            // 
            // rbThreePoints
            // 
            this.rbThreePoints.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbThreePoints.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbThreePoints.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbThreePoints.Checked = true;
            this.rbThreePoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbThreePoints.CheckValue = "Y";
            resources.ApplyResources(this.rbThreePoints, "rbThreePoints");
            this.rbThreePoints.Name = "rbThreePoints";
            this.rbThreePoints.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.rbThreePoints.TabStop = false;
            this.rbThreePoints.CheckedChanged += new System.EventHandler(this.rbFaceTyp_CheckedChanged);
            // 
            // btnCreatePolygon
            // 
            this.btnCreatePolygon.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCreatePolygon.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnCreatePolygon, "btnCreatePolygon");
            this.btnCreatePolygon.Name = "btnCreatePolygon";
            this.btnCreatePolygon.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnCreatePolygon.TabStop = false;
            this.btnCreatePolygon.Click += new System.EventHandler(this.btnCreatePolygon_Click);
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // colorPickerButton1
            // 
            this.colorPickerButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.colorPickerButton1.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton1.Image")));
            resources.ApplyResources(this.colorPickerButton1, "colorPickerButton1");
            this.colorPickerButton1.Name = "colorPickerButton1";
            this.colorPickerButton1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.colorPickerButton1.TabStop = false;
            this.colorPickerButton1.SelectedColorChanged += new System.EventHandler(this.colorPickerButton1_SelectedColorChanged);
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // txtName
            // 
            // 
            // 
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.TabStop = false;
            // 
            // btnDelLastPt
            // 
            this.btnDelLastPt.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDelLastPt.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnDelLastPt, "btnDelLastPt");
            this.btnDelLastPt.Name = "btnDelLastPt";
            this.btnDelLastPt.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnDelLastPt.TabStop = false;
            this.btnDelLastPt.Click += new System.EventHandler(this.btnDelLastPt_Click);
            // 
            // btnPick
            // 
            this.btnPick.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPick.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnPick, "btnPick");
            this.btnPick.Name = "btnPick";
            this.btnPick.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnPick.TabStop = false;
            this.btnPick.Click += new System.EventHandler(this.btnPick_Click);
            // 
            // btnStart
            // 
            this.btnStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStart.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnStart.TabStop = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnRaltalia
            // 
            this.btnRaltalia.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRaltalia.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnRaltalia, "btnRaltalia");
            this.btnRaltalia.Name = "btnRaltalia";
            this.btnRaltalia.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnRaltalia.TabStop = false;
            this.btnRaltalia.Click += new System.EventHandler(this.btnRaltalia_Click);
            // 
            // btnHilti
            // 
            this.btnHilti.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnHilti.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnHilti, "btnHilti");
            this.btnHilti.Name = "btnHilti";
            this.btnHilti.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnHilti.TabStop = false;
            this.btnHilti.Click += new System.EventHandler(this.btnHilti_Click);
            // 
            // btnGeoMax
            // 
            this.btnGeoMax.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnGeoMax.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnGeoMax, "btnGeoMax");
            this.btnGeoMax.Name = "btnGeoMax";
            this.btnGeoMax.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnGeoMax.TabStop = false;
            this.btnGeoMax.Click += new System.EventHandler(this.btnGeoMax_Click);
            // 
            // bvPreview
            // 
            this.bvPreview.command = null;
            this.bvPreview.displayMode = BeaverDll.eDisplayModes.groupRender;
            this.bvPreview.IsCalledFromDormebex = false;
            resources.ApplyResources(this.bvPreview, "bvPreview");
            this.bvPreview.Name = "bvPreview";
            this.bvPreview.objectOrigin = fXYZ1;
            this.bvPreview.ShowContextMenu = true;
            this.bvPreview.visualDirection = visualAngles1;
            this.bvPreview.zoomFactor = 1F;
            // 
            // btnPointCab
            // 
            this.btnPointCab.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPointCab.AutoCheckOnClick = true;
            this.btnPointCab.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnPointCab, "btnPointCab");
            this.btnPointCab.Name = "btnPointCab";
            this.btnPointCab.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnPointCab.TabStop = false;
            this.btnPointCab.Click += new System.EventHandler(this.btnPointCab_Click);
            // 
            // btnImportFreeFormat
            // 
            this.btnImportFreeFormat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnImportFreeFormat.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnImportFreeFormat, "btnImportFreeFormat");
            this.btnImportFreeFormat.Name = "btnImportFreeFormat";
            this.btnImportFreeFormat.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.btnImportFreeFormat.TabStop = false;
            this.btnImportFreeFormat.Click += new System.EventHandler(this.btnImportFreeFormat_Click);
            // 
            // txtColumn
            // 
            // 
            // 
            // 
            this.txtColumn.Border.Class = "TextBoxBorder";
            this.txtColumn.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtColumn, "txtColumn");
            this.txtColumn.Name = "txtColumn";
            this.txtColumn.TabStop = false;
            // 
            // blbColumn
            // 
            this.blbColumn.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.blbColumn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.blbColumn, "blbColumn");
            this.blbColumn.Name = "blbColumn";
            // 
            // txtMea
            // 
            // 
            // 
            // 
            this.txtMea.Border.Class = "TextBoxBorder";
            this.txtMea.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtMea, "txtMea");
            this.txtMea.Name = "txtMea";
            this.txtMea.TabStop = false;
            // 
            // lblMeasure
            // 
            this.lblMeasure.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMeasure, "lblMeasure");
            this.lblMeasure.Name = "lblMeasure";
            // 
            // gpFreeFormat
            // 
            // 
            // 
            // 
            this.gpFreeFormat.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground2;
            this.gpFreeFormat.Style.BackColorGradientAngle = 90;
            this.gpFreeFormat.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBackground;
            this.gpFreeFormat.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFreeFormat.Style.BorderBottomWidth = 1;
            this.gpFreeFormat.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpFreeFormat.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFreeFormat.Style.BorderLeftWidth = 1;
            this.gpFreeFormat.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFreeFormat.Style.BorderRightWidth = 1;
            this.gpFreeFormat.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFreeFormat.Style.BorderTopWidth = 1;
            this.gpFreeFormat.Style.CornerDiameter = 4;
            this.gpFreeFormat.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpFreeFormat.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpFreeFormat.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpFreeFormat.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpFreeFormat.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpFreeFormat.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpFreeFormat.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpFreeFormat.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.gpFreeFormat.Controls.Add(this.labelX7);
            this.gpFreeFormat.Controls.Add(this.labelX6);
            this.gpFreeFormat.Controls.Add(this.btnImportFreeFormat);
            this.gpFreeFormat.Controls.Add(this.txtMea);
            this.gpFreeFormat.Controls.Add(this.blbColumn);
            this.gpFreeFormat.Controls.Add(this.lblMeasure);
            this.gpFreeFormat.Controls.Add(this.txtColumn);
            resources.ApplyResources(this.gpFreeFormat, "gpFreeFormat");
            this.gpFreeFormat.Name = "gpFreeFormat";
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // ImportMeasurementPoints
            // 
            this.AcceptButton = this.btnInsertPoint;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;                        
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.gpFreeFormat);
            this.Controls.Add(this.btnPointCab);            
            this.Controls.Add(this.btnGeoMax);
            this.Controls.Add(this.btnHilti);
            this.Controls.Add(this.btnRaltalia);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnPick);
            this.Controls.Add(this.btnDelLastPt);
            this.Controls.Add(this.bvPreview);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.colorPickerButton1);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.btnCreatePolygon);
            this.Controls.Add(this.gbFaces);
            this.Controls.Add(this.lvItems);
            this.Controls.Add(this.gbVariant);
            this.Controls.Add(this.gbInput);
            this.Controls.Add(this.btnCreateLines);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportMeasurementPoints";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImportMeasurementPoints_FormClosed);
            this.Load += new System.EventHandler(this.ImportMeasurementPoints_Load);

            this.Controls.SetChildIndex(this.btnCreateLines, 0);
            this.Controls.SetChildIndex(this.gbInput, 0);
            this.Controls.SetChildIndex(this.gbVariant, 0);
            this.Controls.SetChildIndex(this.lvItems, 0);
            this.Controls.SetChildIndex(this.gbFaces, 0);
            this.Controls.SetChildIndex(this.btnCreatePolygon, 0);
            this.Controls.SetChildIndex(this.labelX4, 0);
            this.Controls.SetChildIndex(this.colorPickerButton1, 0);
            this.Controls.SetChildIndex(this.labelX5, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.bvPreview, 0);
            this.Controls.SetChildIndex(this.btnDelLastPt, 0);
            this.Controls.SetChildIndex(this.btnPick, 0);
            this.Controls.SetChildIndex(this.btnStart, 0);
            this.Controls.SetChildIndex(this.btnRaltalia, 0);
            this.Controls.SetChildIndex(this.btnHilti, 0);
            this.Controls.SetChildIndex(this.btnGeoMax, 0);
            this.Controls.SetChildIndex(this.btnPointCab, 0);
            this.Controls.SetChildIndex(this.gpFreeFormat, 0);

            this.gbInput.ResumeLayout(false);
            this.gbInput.PerformLayout();
            this.gbVariant.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.gbFaces.ResumeLayout(false);
            this.gpFreeFormat.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
