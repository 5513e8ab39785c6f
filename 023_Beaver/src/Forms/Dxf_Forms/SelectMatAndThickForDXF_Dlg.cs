/*
 * Lets the user choose a material and a plate thickness, then turns the closed polylines of a
 * loaded DXF model into plates in the NC tree. mMaterial starts as the material assigned to
 * machine 83010 and is replaced through lblMaterial_Click. EndOK reads mMaterial together with the
 * thickness box, collects contours through GetContour, scales them with GetUnitFactor and creates
 * the plates. It then computes their solids for the view and records one undo step for the new
 * node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;
using WW.Cad.Model;
using WW.Cad.Model.Entities;

namespace Beaver.Forms.Dxf_Forms
{
    /// <summary>
    /// Material und Dicke für die geschlossenen Konturen (Polylinien) eines DXF-Modells wählen. Mit
    /// OK wird aus jeder Kontur eine waagrechte Platte (83010) erzeugt, Unterseite in Höhe der
    /// Kontur, unter einem Knoten "DXF" am aktuellen Platzierknoten der aktiven Ansicht.
    /// </summary>
    public class SelectMatAndThickForDXF_Dlg : BeaverBaseForm
    {
        private const int cPlateMachine = 83010;
        private DxfModel mModel;
        private string mMaterial;
        private Label lblMatCaption;
        private Label lblMaterial;
        private Label lblThick;
        private DoubleEdit.DoubleBox dbThick;

        public SelectMatAndThickForDXF_Dlg(MDIParent parent, DxfModel model)
            : base(parent)
        {
            InitializeComponent();
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
            mModel = model;
            // The label and mMaterial are kept equal; lblMaterial_Click changes both together.
            mMaterial = lblMaterial.Text = parent.mProject.mMatDefs.GetMatStringByMachine(cPlateMachine);
            dbThick.dValue = 2.0;
        }

        private void InitializeComponent()
        {
            this.lblMatCaption = new Label();
            this.lblMaterial = new Label();
            this.lblThick = new Label();
            this.dbThick = new DoubleEdit.DoubleBox();
            this.SuspendLayout();
            // 
            // lblMatCaption, lblMaterial
            // 
            this.lblMatCaption.Location = new System.Drawing.Point(12, 15);
            this.lblMatCaption.Size = new System.Drawing.Size(70, 20);
            this.lblMatCaption.Text = "Material";
            this.lblMaterial.BorderStyle = BorderStyle.FixedSingle;
            this.lblMaterial.Cursor = Cursors.Hand;
            this.lblMaterial.Location = new System.Drawing.Point(90, 12);
            this.lblMaterial.Size = new System.Drawing.Size(150, 20);
            this.lblMaterial.Click += new EventHandler(this.lblMaterial_Click);
            // 
            // lblThick, dbThick
            // 
            this.lblThick.Location = new System.Drawing.Point(12, 41);
            this.lblThick.Size = new System.Drawing.Size(70, 20);
            this.lblThick.Text = "Dicke";
            this.dbThick.Location = new System.Drawing.Point(90, 38);
            this.dbThick.Size = new System.Drawing.Size(150, 20);
            // 
            // SelectMatAndThickForDXF_Dlg
            // 
            this.ClientSize = new System.Drawing.Size(260, 110);
            this.Controls.Add(this.lblMatCaption);
            this.Controls.Add(this.lblMaterial);
            this.Controls.Add(this.lblThick);
            this.Controls.Add(this.dbThick);
            this.Name = "SelectMatAndThickForDXF_Dlg";
            this.Text = "DXF";
            this.ResumeLayout(false);
        }

        private void lblMaterial_Click(object sender, EventArgs e)
        {
            try
            {
                using (MaterialDlg.ShowMaterialDlg dlg = new MaterialDlg.ShowMaterialDlg())
                {
                    dlg.materialName = mMaterial;
                    // Only OK takes the chosen short name; cancelling keeps the previous material.
                    if (dlg.ShowDialog() == DialogResult.OK)
                        mMaterial = lblMaterial.Text = dlg.msMatNameKurz;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Zentimeter je Zeichnungseinheit, wie im Layerdialog (SelectLayerDlg).
        /// </summary>
        private static double GetUnitFactor(DrawingUnits unit)
        {
            // A contour point at 1200 in a millimetre drawing becomes 120, and one foot becomes
            // 30.48. Centimetres and any unit not listed use 1.
            switch (unit)
            {
                case DrawingUnits.Millimeters: return 0.1;
                case DrawingUnits.Decimeters: return 10;
                case DrawingUnits.Meters: return 100;
                case DrawingUnits.Kilometers: return 100000;
                case DrawingUnits.Inches: return 2.54;
                case DrawingUnits.Feet: return 304.8 / 10.0;
                case DrawingUnits.Yards: return 914.4 / 10.0;
                case DrawingUnits.Miles: return 1609344 / 10.0;
                default: return 1;
            }
        }

        /// <summary>
        /// Die Punkte einer geschlossenen Polylinie in Weltkoordinaten, sonst eine leere Liste.
        /// </summary>
        private static List<VecXYZ> GetContour(DxfEntity ent)
        {
            List<VecXYZ> pts = new List<VecXYZ>();
            // Lightweight polyline vertices are 2D in the entity's own system and are brought to
            // 3D through its Transform; 2D polyline vertices are taken as they are, with Z 0.
            if (ent is DxfLwPolyline lw && lw.Closed)
            {
                foreach (DxfLwPolyline.Vertex v in lw.Vertices)
                {
                    WW.Math.Point3D p = lw.Transform.TransformTo3D(v.Position);
                    pts.Add(new VecXYZ(p.X, p.Y, p.Z));
                }
            }
            else if (ent is DxfPolyline2D pl && pl.Closed)
            {
                foreach (DxfVertex2D v in pl.Vertices)
                    pts.Add(new VecXYZ(v.X, v.Y, 0));
            }
            // Open polylines and every other entity type yield an empty list, which EndOK drops.
            return pts;
        }

        protected override bool EndOK()
        {
            try
            {
                // Without a model or an active view, nothing is created and true is returned.
                if (mModel == null || mMdiParent.ActiveChildViewBase == null)
                    return true;
                List<List<VecXYZ>> contours = new List<List<VecXYZ>>();
                List<string> layers = new List<string>();
                // The model's top-level entities are used; only when that list is empty are the
                // model layout's entities read instead.
                foreach (DxfEntity ent in mModel.Entities.Count > 0 ? mModel.Entities : mModel.ModelLayout.Entities)
                {
                    List<VecXYZ> pts = GetContour(ent);
                    // Entities with fewer than three points are skipped, which includes the empty
                    // lists returned for non-contours.
                    if (pts.Count < 3)
                        continue;
                    contours.Add(pts);
                    // layers runs in parallel with contours; each layer name is passed as the
                    // first argument of PLATE_Create for the matching plate.
                    layers.Add(ent.Layer.Name);
                }
                if (contours.Count == 0)
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("MinOne"));
                    return false;
                }

                double scal = GetUnitFactor(mModel.Header.InsUnits);
                // The thickness is used as entered; unlike the contour coordinates, it is not
                // multiplied by scal.
                double thick = dbThick.dValue;
                NCTreeStructW tree = mMdiParent.NcTree;
                // If the current placing parent cannot be made current, the method returns without
                // creating anything.
                if (!tree.NODE_SetAsCurrent(mMdiParent.ActiveChildViewBase.currentPlacingParentID))
                    return true;
                // All plates go under this one logical node, which is also the unit for the solid
                // computation and the undo step below.
                int nodeID = tree.NODE_CreateLogicalClient("DXF");
                for (int i = 0; i != contours.Count; i++)
                {
                    PolygonW poly = new PolygonW();
                    foreach (VecXYZ p in contours[i])
                        poly.Add(new PolyPointW(p.X * scal, p.Y * scal, 0));
                    // Der Plattenursprung liegt in der Mittelebene.
                    Matrix43W m = new Matrix43W();
                    // Only the first point's Z sets the height. For example, a contour at Z 0 with
                    // thickness 2 gets its origin at 1, so the plate spans from 0 to 2.
                    m.SetOrigin(0, 0, contours[i][0].Z * scal + thick * 0.5);
                    // The DXF node is made current again for every plate, because making the plate
                    // current below moves the current node.
                    tree.NODE_SetAsCurrent(nodeID);
                    int plateID = tree.PLATE_Create(layers[i], poly, cPlateMachine, thick, m);
                    if (tree.NODE_SetAsCurrent(plateID))
                        tree.NODE_AttribSet("Material", mMaterial, true);
                }

                // Solids are computed for the whole DXF node; each solid in the resulting
                // collection is added to the view as a tessellated object.
                if (tree.SOLID_Compute(nodeID))
                {
                    int cnt = tree.SOLID_CollectionCreate(nodeID);
                    for (int i = 0; i != cnt; i++)
                        mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(tree, i));
                }
                // The undo step gets a copy of the new node's subtree built in a temporary tree,
                // and it is registered only if it was not disposed while that copy was taken.
                UndoNcTreeObj undo = new UndoNcTreeObj(tree, eUndoTyp.Place);
                NCTreeStructW tempTree = new NCTreeStructW(false);
                tempTree.BOUGH_InsertNode(0, true, tree, nodeID);
                undo.AddPartialTree(tempTree, nodeID, nodeID);
                if (!undo.disposed)
                    mMdiParent.AddUndo(undo);
                mMdiParent.view.RefreshSolidModel(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return true;
        }
    }
}
