/*
 * Lets the user set an offset per roof edge plus rafter distance, thickness, name, material and
 * rafter count, and shows a live preview through the owning command. On load, InitListView fills
 * the list with one item per edge, each tagged with a KeyValue of edge code and offset, then
 * applies the saved defaults. mIsOnLoad keeps every change handler silent until loading is done.
 * Edits call RefreshPreview, which rebuilds mNewPoly by shifting every edge of mSurPoly and
 * intersecting neighbours, then hands it to CoordinatePreviewCreating. In defaults mode, OK stores
 * the values as the new standard.
 */
using BeaverDll.Common;
using System;
using System.Windows.Forms;
using Beaver.Commands.Material;
using Beaver.Common.Roof;
using Beaver.Commands.Roofs.Rafter;

namespace Beaver.Forms.Roof
{
    internal partial class CreateRoofGlassesDlg : BeaverBaseForm
	{
        /// <summary>
        /// A positive id loads that surface from the project tree; a negative id means defaults
        /// mode, where EndOK saves the standard; zero does neither.
        /// </summary>
        private int mSurfaceID;
        internal RoofSurface mSurPoly;
        /// <summary>
        /// Enlarged copy of mSurPoly built by CreateNewSurface; RefreshPreview(false) reuses it
        /// while it exists.
        /// </summary>
        internal RoofSurface mNewPoly;

        private CmdHowInsertRafterGlasses mCmd;
        /// <summary>
        /// Last selected list item; dbEdge_Leave writes the edited offset into its tag.
        /// </summary>
        private ListViewItem mLvi;

		public CreateRoofGlassesDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The standard buttons are hidden in this overload, so they only show with the
        /// parameterless constructor.
        /// </summary>
        public CreateRoofGlassesDlg(MDIParent parent, int surfaceID, CmdHowInsertRafterGlasses cmd) 
            : base(parent)
        {
            InitializeComponent();
            mSurfaceID = surfaceID;
            mCmd = cmd;
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
        }

        /// <summary>
        /// Stays true until the list is filled, so value changes made during setup do not start a
        /// preview before mSurPoly exists.
        /// </summary>
        private bool mIsOnLoad = true;
        private string mVisuMat = "Standard";

        /// <summary>
        /// Stores the edited offset in the selected edge's tag, then rebuilds the whole surface
        /// because an edge offset changed its shape.
        /// </summary>
        private void dbEdge_Leave(object sender, EventArgs e)
        {
            if (mIsOnLoad) return;
            if (mLvi != null)
            {
                KeyValue<int, double> ja = mLvi.Tag as KeyValue<int, double>;
                if (ja != null)
                {
                    ja.mValue = dbEdge.dValue;
                }
            }
            RefreshPreview(true);
        }

        internal double RafterDis
        {
            get
            {
                return dbRafter.dValue;
            }
        }

        internal double Thick
        {
            get
            {
                return dbThick.dValue;
            }
        }

        internal string TimberName
        {
            get
            {
                return txtName.Text;
            }
        }

        /// <summary>
        /// Returns the short material name shown in the label, as set from the defaults or the
        /// material dialog.
        /// </summary>
        internal string Material
        {
            get
            {
                return lblMatName.Text;
            }
        }

        internal string VisuMat
        {
            get
            {
                return mVisuMat;
            }
        }

        internal int RafterCnt
        {
            get
            {
                return iiRafterCnt.Value;
            }
        }

        /// <summary>
        /// Also handles the Leave event of dbThick; passes false because rafter distance and
        /// thickness do not change the outline, so the cached mNewPoly is reused.
        /// </summary>
        private void dbRafter_Leave(object sender, EventArgs e)
        {
            if (mIsOnLoad) return;
            RefreshPreview(false);
        }

        private void listViewEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mIsOnLoad) return;
            System.Windows.Forms.ListView.SelectedListViewItemCollection sic = this.listViewEx1.SelectedItems;
            // With nothing selected, the edge offset box is disabled so its value cannot be
            // written to a stale item.
            if (sic == null || sic.Count < 1)
            {
                dbEdge.Enabled = lblRoofEdge.Enabled = false;
                return;
            }
            mLvi = sic[0];
            KeyValue<int, double> ja = sic[0].Tag as KeyValue<int, double>;
            if (ja == null)
            {
                dbEdge.Enabled = lblRoofEdge.Enabled = false;
                return;
            }
            dbEdge.Enabled = lblRoofEdge.Enabled = true;
            // Shows the stored offset of the chosen edge, then draws that edge in the 3D view.
            dbEdge.dValue = ja.mValue;

            HighlightRoofEdge();
        }

        private void CreateRoofGlassesDlg_Load(object sender, EventArgs e)
        {
            try
            {
                dbEdge.Enabled = lblRoofEdge.Enabled = false;
                // The list is filled while mIsOnLoad is still true; only afterwards does selecting
                // item 0 run the selection handler, which loads the first edge's offset and
                // highlights it.
                InitListView();
                mIsOnLoad = false;
                listViewEx1.SelectedIndices.Add(0);
                RefreshPreview(true);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (mIsOnLoad) return;
            try
            {
                // Hides the dialog while the material selection runs; the original material stays
                // unless that selection returns OK.
                this.Opacity = 0;
                CmdInitSetMaterial cmd = new CmdInitSetMaterial(mMdiParent, true, lblMatName.Text);
                if (cmd.GetDialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    lblMatName.Text = cmd.msMatNameKurz;
                    mVisuMat = cmd.msVisuMat;
                    ViewManager.RefreshMaterialPreview(pictureBox1, cmd.msMatNameKurz);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            this.Opacity = 100;
        }

        private void InitListView()
        {
            try
            {
                // In surface mode the list holds one item per polygon vertex, in polygon order,
                // which GetEdgeMovement and HighlightRoofEdge rely on by index.
                if (mSurfaceID > 0)
                {
                    ProjectTree().NODE_SetAsCurrent(mSurfaceID);
                    mSurPoly = Beaver.Common.TreeCNC.GetPlatePolygon87(ProjectTree(), mSurfaceID);
                    if (mSurPoly == null) return;
                    for (int i = 0; i < mSurPoly.Count(); i++)
                    {
                        ListViewItem lvi = new ListViewItem(RoofSurface.GetRoofEdgesName(mSurPoly.Item(i).MACHINE));
                        lvi.Tag = new KeyValue<int, double>(
                            mSurPoly.Item(i).MACHINE,
                            0);
                        listViewEx1.Items.Add(lvi);
                    }
                }
                else
                {
                    // Without a surface, lists the 13 edge codes 80300 through 80312 so a default
                    // offset can be set for each kind of edge.
                    for (int i = 80300; i < 80313; i++)
                    {
                        ListViewItem lvi = new ListViewItem(RoofSurface.GetRoofEdgesName(i));
                        lvi.Tag = new KeyValue<int, double>(
                            i,
                            0);
                        listViewEx1.Items.Add(lvi);
                    }
                }

                // Defaults are applied after the items exist so each item's offset can be looked
                // up by its edge code.
                CreateRoofGlassesDef def = new CreateRoofGlassesDef(true);
                dbRafter.dValue = def.mRafter;
                dbThick.dValue = def.mThick;
                txtName.Text = def.mName;
                lblMatName.Text = def.mMaterial;
                mVisuMat = def.mVisuMat;
                ViewManager.RefreshMaterialPreview(pictureBox1, lblMatName.Text);

                foreach (ListViewItem lvi in listViewEx1.Items)
                {
                    KeyValue<int, double> ja = lvi.Tag as KeyValue<int, double>;
                    if (ja != null)
                        ja.mValue = def.GetEnlargement(ja.mKey);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Edge codes and offsets go into two parallel lists in list order, so entry n of each
        /// belongs to the same edge.
        /// </summary>
        private void SaveStandard()
        {
            CreateRoofGlassesDef def = new CreateRoofGlassesDef();
            def.mRafter = dbRafter.dValue;
            def.mThick = Thick;
            def.mName = TimberName;
            def.mMaterial = Material;
            def.mVisuMat = this.mVisuMat;
            foreach (ListViewItem lvi in listViewEx1.Items)
            {
                KeyValue<int, double> ja = lvi.Tag as KeyValue<int, double>;
                if (ja != null)
                {
                    def.mEdgesKey.Add(ja.mKey);
                    def.mEdgesValue.Add(ja.mValue);
                }
            }
            def.SerializeMe();
        }

        /// <summary>
        /// Edge n runs from vertex n to vertex n+1, wrapping to vertex 0 for the last one; with 4
        /// vertices, index 3 gives the edge from vertex 3 to vertex 0.
        /// </summary>
        private void HighlightRoofEdge()
        {
            try
            {
                if (listViewEx1.SelectedIndices.Count < 1 || mCmd == null) return;
                int index = listViewEx1.SelectedIndices[0];

                VecXYZ tu;
                if (index == mSurPoly.Count() - 1)
                    tu = new VecXYZ(mSurPoly.Item(0).X, mSurPoly.Item(0).Y, mSurPoly.Item(0).Z);
                else
                    tu = new VecXYZ(mSurPoly.Item(index + 1).X, mSurPoly.Item(index + 1).Y, mSurPoly.Item(index + 1).Z);
                VecXYZ ue = new VecXYZ(mSurPoly.Item(index).X, mSurPoly.Item(index).Y, mSurPoly.Item(index).Z);

                // The vertices are in surface coordinates; the surface matrix maps them to world
                // space, and the 0.01 factor scales them for the 3D view.
                Matrix43 m43 = new Matrix43(mSurPoly.matrix43W);
                ue = m43.MultPoint(ue);
                tu = m43.MultPoint(tu);
                // Earlier running objects are cleared first so only the current edge stays green.
                mCmd.Mdi.view.ClearRunningObjs();
                BeaverDll.View3D.XModel.Line3DObj lo3 =
                    new BeaverDll.View3D.XModel.Line3DObj(ue * 0.01, tu * 0.01, System.Drawing.Color.Green);
                mCmd.Mdi.D3DModelCache.runningCollection.Add(lo3);
                mCmd.Mdi.view.RefreshRunnings();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        private void RefreshPreview(bool withSurface)
        {
            try
            {
                if (mSurPoly == null) return;
                // True rebuilds the outline; false reuses it unless none has been built yet.
                if (withSurface || mNewPoly == null)
                    CreateNewSurface();
                mCmd.CoordinatePreviewCreating(mNewPoly, RafterDis, Thick, iiRafterCnt.Value);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Each edge becomes a ray from vertex i to vertex i+1 (the last wraps to vertex 0),
        /// shifted sideways by that edge's offset, and the new vertex i is where ray i meets ray
        /// i-1.
        /// </summary>
        private void CreateNewSurface()
        {
            try
            {
                System.Collections.Generic.List<EqRay> eqrays = new System.Collections.Generic.List<EqRay>();
                for (int i = 0; i < mSurPoly.Count(); i++)
                {
                    VecXYZ p1;
                    if (i == mSurPoly.Count() - 1)
                        p1 = new VecXYZ(mSurPoly.Item(0).X, mSurPoly.Item(0).Y, mSurPoly.Item(0).Z);
                    else
                        p1 = new VecXYZ(mSurPoly.Item(i + 1).X, mSurPoly.Item(i + 1).Y, mSurPoly.Item(i + 1).Z);
                    EqRay eqRay = new EqRay(
                        new VecXYZ(mSurPoly.Item(i).X, mSurPoly.Item(i).Y, mSurPoly.Item(i).Z),
                        p1);
                    double edgeMovement = GetEdgeMovement(i);
                    // Turning the direction to (Y, -X, 0) gives the normal in the surface plane;
                    // for direction (1,0,0) and offset 50 the ray moves to y = -50.
                    VecXYZ dir = new VecXYZ(eqRay.Dir.Y, -eqRay.Dir.X, 0);
                    dir.Normalize();
                    dir *= edgeMovement;
                    eqRay.Org += dir;
                    eqrays.Add(eqRay);
                }

                mNewPoly = new RoofSurface(mSurPoly.TYP, new Matrix43(mSurPoly.matrix43W));
                // Enlarge
                for (int i = 0; i < mSurPoly.Count(); i++)
                {
                    // Each new point is built from the original vertex, then its coordinates are
                    // replaced by the intersection.
                    MCppRoof.RoofEdgePointW point = new MCppRoof.RoofEdgePointW(mSurPoly.Item(i), mNewPoly);
                    VecXYZ vec;
                    // Vertex 0 joins its edge with the last edge, closing the ring.
                    if (i == 0)
                        vec = EqRay.InterSectionTwoRays(eqrays[i], eqrays[eqrays.Count - 1]);
                    else
                        vec = EqRay.InterSectionTwoRays(eqrays[i], eqrays[i - 1]);
                    // When two rays have no intersection the vertex is skipped, so mNewPoly can
                    // end up with fewer points than mSurPoly.
                    if (vec != null)
                    {
                        point.X = vec.X;
                        point.Y = vec.Y;
                        point.Z = vec.Z;
                        mNewPoly.Add(point);
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        protected override bool EndOK()
        {
            // Only defaults mode saves the standard; opening for a real surface leaves the stored
            // defaults unchanged.
            if (mSurfaceID < 0)
                SaveStandard();
            return base.EndOK();
        }

        private void iiRafterCnt_ValueChanged(object sender, EventArgs e)
        {
            if (mIsOnLoad) return;
            RefreshPreview(false);
        }

        /// <summary>
        /// Reads the offset stored for list item index; a missing item or tag is logged and gives
        /// 0, so that edge is not shifted.
        /// </summary>
        private double GetEdgeMovement(int index)
        {
            try
            {
                return (this.listViewEx1.Items[index].Tag as KeyValue<int, double>).mValue;
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return 0;
        }
	}
}
