/*
 * Builds a preview surface from clicked 3D point lists and inserts it into the project's NC tree
 * with an undo step. The constructor stores the lists. CreateNcTreeBuffer turns them into a fresh
 * buffer tree: one group node holding black auxiliary lines and a two-sided triangulated face
 * object. A single list is treated as a closed outline and folded into a strip from both ends;
 * several lists are padded with midpoints to equal length and joined row by row. ReplaceComponents
 * copies the group's last child, the face, into the current build section, while the checkbox
 * switches the quad diagonal and the material label restyles the face.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Common;
using Beaver.Undo;
using BeaverDll;
using BeaverDll.Common;
using BeaverExplorer;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MCppLink;
using TreeCNC = Beaver.Common.TreeCNC;

namespace Beaver.Forms.Generell
{
    public class CreateCurvedFaceDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Static, so the material chosen in one dialog becomes the starting material of the next;
        /// the constructor copies it into lblMaterial.
        /// </summary>
        private static string mMaterial = "NH II";
        /// <summary>
        /// Each inner list is one clicked line. CreateNcTreeBuffer pads these lists in place, so
        /// the caller's lists grow as well.
        /// </summary>
        private List<List<VecXYZ>> mClickedPoints;
        private CheckBoxX chBChangeTriangulation;
        private LabelX lblPicMaterial;
        private LabelX lblMaterial;
        private LabelX labelX7;
        private System.ComponentModel.IContainer components;

        public CreateCurvedFaceDlg(MDIParent parent, List<List<VecXYZ>> points) : base(parent, parent.ActiveChildViewBase)
        {
            mClickedPoints = points;
            InitializeComponent();
            buttonAsStandard.Visible = false;
            buttonFromStandard.Visible = false;

            lblMaterial.Text = mMaterial;

            beaverView3DControl1.displayMode = eDisplayModes.visCNC;
        }
        private void CreateCurvedFaceDlg_Load(object sender, EventArgs e)
        {
            try
            {
                InvalidateBuffer();

                // Materials are loaded before the lookup so GetMaterial can resolve the name shown
                // in lblMaterial; any failure, including a texture file that cannot be read, is
                // only logged.
                var ini = new IniAwsFiles();
                ini.LoadMaterial();

                SetMaterialPicture(ini.GetMaterial(lblMaterial.Text));
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Returns the length of the longest list, but never less than 2, so every row of the strip
        /// has at least one segment. Example: lists of 3, 5 and 4 points give 5; an empty outer
        /// list gives 2.
        /// </summary>
        int GetMaxPointCountFromLists()
        {
            try
            {
                int ret = 2;
                foreach (var item in mClickedPoints)
                {
                    ret = Math.Max(ret, item.Count);
                }
                return ret;
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return 2;
        }

        /// <summary>
        /// Returns the index i of the later point of the longest segment pts[i-1]..pts[i], so
        /// inserting at i splits that segment. Ties keep the first such segment because the
        /// comparison is strict. Returns -1 when pts has fewer than two points or all points
        /// coincide, which ends the padding loop.
        /// </summary>
        int GetMaxDistanceIndex(List<VecXYZ> pts)
        {
            try
            {
                double maxDis = 0.0;
                int maxDisIndex = -1;
                for (int i = 1; i < pts.Count; i++)
                {
                    if (pts[i].GetDistanceTo(pts[i - 1]) > maxDis)
                    {
                        maxDis = pts[i].GetDistanceTo(pts[i - 1]);
                        maxDisIndex = i;
                    }
                }
                return maxDisIndex;
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return -1;
        }

        /// <summary>
        /// Halfway point along p1 to p2, built as p1 plus the unit direction scaled by half the
        /// distance. Example: p1 (0,0,0) and p2 (4,0,0) give distance 2, direction (1,0,0) and
        /// result (2,0,0).
        /// </summary>
        VecXYZ GetMiddlePoint(VecXYZ p1, VecXYZ p2)
        {
            double dis = p1.GetDistanceTo(p2) * 0.5;
            VecXYZ dif = p2 - p1;
            dif.Normalize();
            dif *= dis;
            return p1 + dif;
        }

        protected override bool CreateNcTreeBuffer()
        {
            try
            {
                // Value from the current build section's matrix, used as the Z origin of the group
                // node and subtracted from every point so the points keep their place beneath that
                // raised group.
                double hnOrigin = mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID).Get43();

                // A single list is an outline with its own builder; everything after this branch
                // works on two or more rows.
                if (mClickedPoints.Count == 1)
                {
                    CreateFaceObjWithOneLine();
                    return true;
                }
                else
                {
                    int numPts = GetMaxPointCountFromLists();
                    for (int i = 0; i < mClickedPoints.Count; i++)
                    {
                        var pts = mClickedPoints[i];

                        // Pads the row by repeatedly halving its longest segment until it has
                        // numPts points. Example with numPts 4: (0,0,0),(4,0,0),(5,0,0) has its
                        // longest gap at index 1, so (2,0,0) is inserted there, giving four
                        // points. The face indices below assume each row ends up with numPts
                        // points.
                        while (pts.Count < numPts)
                        {
                            int index = GetMaxDistanceIndex(pts);

                            if (index == -1)
                                break;

                            pts.Insert(index, GetMiddlePoint(pts[index - 1], pts[index]));
                        }
                    }

                    //AUXILIARY LINES ZEICHNEN
                    SetBufferTree(new NCTreeStructW());
                    // A fresh buffer tree with one group node whose origin is raised by hnOrigin;
                    // the lines and the face are placed beneath it.
                    var m43 = new Matrix43W();
                    m43.SetOrigin(0.0, 0.0, hnOrigin);

                    int gr = TBuffer().NODE_CreateLogicalClient(0, "hn", m43);
                    TBuffer().NODE_SelectComponent("AUXILIARY_LINE");


                    var faceList = new List<Face>();
                    var fxwList = new List<XYZW>();

                    //ALLE KOORDINATEN
                    for (int ii = 0; ii < mClickedPoints.Count; ii++)
                    {
                        for (int iii = 0; iii < mClickedPoints[ii].Count; iii++)
                        {
                            // Flattens all rows into one vertex list in row order, so point j of
                            // row r gets index r*numPts+j; each point is scaled by 100 and Z is
                            // shifted by hnOrigin.
                            VecXYZ point = mClickedPoints[ii][iii] * 100.0;
                            point.Z -= hnOrigin;
                            fxwList.Add(point.convertW());
                        }
                    }

                    // Draws a black line between each pair of consecutive points in the flat list;
                    // since rows are not separated, the last point of one row is also joined to
                    // the first point of the next.
                    for (int ii = 1; ii < fxwList.Count; ii++)
                    {
                        TBuffer().NODE_SetAsCurrent(gr);
                        int id = TBuffer().NODE_PlaceComponent("Line", fxwList[ii], fxwList[ii - 1], 0, 0, 0);
                        TBuffer().NODE_SetAsCurrent(id);
                        Beaver.Common.TreeCNC.SetComponentColor(TBuffer(), id, Color.Black, 0);
                    }

                    //FACE ERSTELLEN
                    int cnt = -1;
                    // cnt walks row ii and cnt2 the same column of row ii+1. Both advance once per
                    // row and once per column, which skips each row's last column: with numPts 3
                    // the first row pairs cnt 0,1 with cnt2 3,4, and the second row starts at cnt
                    // 3, cnt2 6.
                    int cnt2 = numPts - 1;
                    for (int ii = 0; ii < mClickedPoints.Count - 1; ii++)
                    {
                        cnt++; cnt2++;
                        for (int iii = 0; iii < numPts - 1; iii++)
                        {
                            Face face = new Face();

                            // Each quad cnt, cnt+1, cnt2, cnt2+1 becomes two triangles, and every
                            // triangle is added twice with opposite winding. Checked splits along
                            // cnt+1 to cnt2, unchecked along cnt to cnt2+1; quad 0,1,3,4 unchecked
                            // gives triangles 0,4,3 and 0,1,4. Each quad adds four faces,
                            // (rows-1)*(numPts-1)*4 in all.
                            if (chBChangeTriangulation.Checked)
                            {
                                face.m_Pts.Add(cnt2); face.m_Pts.Add(cnt); face.m_Pts.Add(cnt + 1);
                                faceList.Add(face);

                                face = new Face();
                                face.m_Pts.Add(cnt + 1); face.m_Pts.Add(cnt); face.m_Pts.Add(cnt2);
                            }
                            else
                            {
                                face.m_Pts.Add(cnt); face.m_Pts.Add(cnt2 + 1); face.m_Pts.Add(cnt2);
                                faceList.Add(face);

                                face = new Face();
                                face.m_Pts.Add(cnt2); face.m_Pts.Add(cnt2 + 1); face.m_Pts.Add(cnt);
                            }
                            faceList.Add(face);

                            face = new Face();
                            if (chBChangeTriangulation.Checked)
                            {
                                face.m_Pts.Add(cnt + 1); face.m_Pts.Add(cnt2 + 1); face.m_Pts.Add(cnt2);
                                faceList.Add(face);

                                face = new Face();
                                face.m_Pts.Add(cnt2); face.m_Pts.Add(cnt2 + 1); face.m_Pts.Add(cnt + 1);
                            }
                            else
                            {
                                face.m_Pts.Add(cnt); face.m_Pts.Add(cnt + 1); face.m_Pts.Add(cnt2 + 1);
                                faceList.Add(face);

                                face = new Face();
                                face.m_Pts.Add(cnt2 + 1); face.m_Pts.Add(cnt + 1); face.m_Pts.Add(cnt);
                            }
                            faceList.Add(face);

                            cnt++; cnt2++;
                        }
                    }

                    TBuffer().NODE_SetAsCurrent(gr);
                    // All face indices refer to fxwList; the face object is created under the
                    // group node that was made current just before.
                    int idFace = TBuffer().NODE_CreateFaceObj("face", 11002, fxwList, null, faceList, new Matrix43W());

                    // The material named in lblMaterial is applied only if the new face node can
                    // be made current.
                    if (TBuffer().NODE_SetCurrent(idFace))
                    {
                        SolidObjMaterialW mat = TBuffer().StandardMaterialCreateFrom(lblMaterial.Text, "Standard");
                        TBuffer().NODE_SetMaterial(mat);
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return false;
        }

        /// <summary>
        /// Builds the preview for one closed outline: black lines join each point to the next and
        /// the last back to the first, and the ring is folded into a strip by pairing points from
        /// both ends.
        /// </summary>
        void CreateFaceObjWithOneLine()
        {
            try
            {
                double hnOrigin = mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.project.CurrentBuildSectionID).Get43();

                SetBufferTree(new NCTreeStructW());

                Matrix43W m43 = new Matrix43W();
                m43.SetOrigin(0.0, 0.0, hnOrigin);
                int gr = TBuffer().NODE_CreateLogicalClient(0, "hn", m43);

                TBuffer().NODE_SelectComponent("AUXILIARY_LINE");

                List<Face> faceList = new List<Face>();
                List<XYZW> fxwList = new List<XYZW>();
                for (int i = 0; i < mClickedPoints[0].Count; i++)
                {
                    VecXYZ point = mClickedPoints[0][i] * 100.0;
                    point.Z -= hnOrigin;
                    fxwList.Add(point.convertW());
                }

                for (int i = 0; i < mClickedPoints[0].Count; i++)
                {
                    TBuffer().NODE_SetAsCurrent(gr);
                    XYZW nextPoint;
                    if (i == mClickedPoints[0].Count - 1)
                        nextPoint = fxwList[0];
                    else
                        nextPoint = fxwList[i + 1];
                    int id = TBuffer().NODE_PlaceComponent("Line", fxwList[i], nextPoint, 0, 0, 0);

                    TBuffer().NODE_SetAsCurrent(id);
                    Beaver.Common.TreeCNC.SetComponentColor(TBuffer(), id, Color.Black, 0);
                }

                // Half the point count, rounded down; an odd count leaves one middle point, which
                // is closed by a single triangle afterwards.
                int numPtsSemiCircle = (int)(mClickedPoints[0].Count * 0.5);
                bool hasMorePts = false;
                if (numPtsSemiCircle * 2 < mClickedPoints[0].Count)
                    hasMorePts = true;

                //erstellt halben Kreis
                int cnt = 0, cnt2 = mClickedPoints[0].Count - 1;
                // cnt runs forward from the start and cnt2 backward from the end, so each step
                // fills the quad cnt, cnt+1, cnt2-1, cnt2, with every triangle in both windings.
                // With 7 points, numPtsSemiCircle 3 gives quads 0,1,5,6 and 1,2,4,5, then the
                // extra triangle 2,3,4. With 6 points the quads are 0,1,4,5 and 1,2,3,4.
                while (cnt < numPtsSemiCircle - 1)
                {
                    Face face = new Face();

                    Face face2 = new Face();
                    // Checked splits each quad along cnt+1 to cnt2, unchecked along cnt to cnt2-1.
                    if (chBChangeTriangulation.Checked)
                    {
                        face.m_Pts.Add(cnt2); face.m_Pts.Add(cnt); face.m_Pts.Add(cnt + 1);

                        face2.m_Pts.Add(cnt + 1); face2.m_Pts.Add(cnt); face2.m_Pts.Add(cnt2);
                    }
                    else
                    {
                        face.m_Pts.Add(cnt); face.m_Pts.Add(cnt2 - 1); face.m_Pts.Add(cnt2);

                        face2.m_Pts.Add(cnt2); face2.m_Pts.Add(cnt2 - 1); face2.m_Pts.Add(cnt);
                    }
                    faceList.Add(face);
                    faceList.Add(face2);

                    face = new Face();
                    face2 = new Face();

                    if (chBChangeTriangulation.Checked)
                    {
                        face.m_Pts.Add(cnt + 1); face.m_Pts.Add(cnt2 - 1); face.m_Pts.Add(cnt2);

                        face2.m_Pts.Add(cnt2); face2.m_Pts.Add(cnt2 - 1); face2.m_Pts.Add(cnt + 1);
                    }
                    else
                    {
                        face.m_Pts.Add(cnt); face.m_Pts.Add(cnt + 1); face.m_Pts.Add(cnt2 - 1);

                        face2.m_Pts.Add(cnt2 - 1); face2.m_Pts.Add(cnt + 1); face2.m_Pts.Add(cnt);
                    }
                    faceList.Add(face);
                    faceList.Add(face2);

                    cnt++;
                    cnt2--;
                }
                // Closes the leftover middle point of an odd outline with the triangle
                // numPtsSemiCircle-1, numPtsSemiCircle, numPtsSemiCircle+1, in both windings.
                if (hasMorePts)
                {
                    Face face = new Face();
                    face.m_Pts.Add(numPtsSemiCircle - 1);
                    face.m_Pts.Add(numPtsSemiCircle);
                    face.m_Pts.Add(numPtsSemiCircle + 1);
                    faceList.Add(face);

                    face = new Face();
                    face.m_Pts.Add(numPtsSemiCircle + 1);
                    face.m_Pts.Add(numPtsSemiCircle);
                    face.m_Pts.Add(numPtsSemiCircle - 1);
                    faceList.Add(face);
                }

                TBuffer().NODE_SetAsCurrent(gr);
                int idFace = TBuffer().NODE_CreateFaceObj("face", 11002, fxwList, null, faceList, new Matrix43W());

                if (TBuffer().NODE_SetCurrent(idFace))
                {
                    SolidObjMaterialW mat = TBuffer().StandardMaterialCreateFrom(lblMaterial.Text, "Standard");
                    TBuffer().NODE_SetMaterial(mat);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// The diagonal choice is read only while the buffer is built, so the buffer is invalidated
        /// for a changed choice to take effect.
        /// </summary>
        private void chBChangeTriangulation_CheckedChanged(object sender, EventArgs e)
        {
            InvalidateBuffer();
        }

        /// <summary>
        /// The last child of the buffer's first top-level node, which the builders create last as
        /// the face object, is inserted under the current build section. The inserted branch is
        /// then copied into a separate tree for the undo record and the view builds its objects.
        /// The undo step is registered only if neither undo object was disposed along the way.
        /// </summary>
        protected override void ReplaceComponents()
        {
            try
            {
                if (TBuffer() == null)
                    return;

                NCTreeStructW nc = mMdiParent.NcTree;

                UndoBaseObj ubo = new UndoBaseObj();
                ubo.text = this.Text;
                var utree = new UndoNcTreeObj(nc, eUndoTyp.Place);

                // Moves from the root to its first client, so the client count and IDs below refer
                // to that node's children.
                TBuffer().NODE_SetAsCurrent(0);
                TBuffer().NODE_SetAsCurrent(TBuffer().NODE_ClientGetID(0));
                int cnt = TBuffer().NODE_ClientGetCnt();
                int id = nc.BOUGH_InsertNode(mMdiParent.project.CurrentBuildSectionID, false, TBuffer(), TBuffer().NODE_ClientGetID(cnt - 1));

                NCTreeStructW _teil = new NCTreeStructW(false);
                _teil.BOUGH_InsertNode(0, true, nc, id);

                utree.AddPartialTree(_teil, id, id);

                mMdiParent.view.CreateBoughObjects87(id);
                mMdiParent.view.RefreshSolidModel();

                if (!utree.disposed)
                    ubo.AddPartial(utree);

                if (!ubo.disposed)
                    mMdiParent.AddUndo(ubo);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        private void lblPicMaterial_Click(object sender, EventArgs e)
        {
            try
            {
                // The form is made invisible while the material dialog is open and restored in the
                // finally block, even if the dialog throws.
                this.Opacity = 0;
                using (MaterialDlg.ShowMaterialDlg dlg = new MaterialDlg.ShowMaterialDlg())
                {
                    dlg.materialName = lblMaterial.Text;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Stores the short name both in the label and in the static default, so
                        // later dialogs start with it.
                        mMaterial = lblMaterial.Text = dlg.msMatNameKurz;

                        SetMaterialPicture(dlg.mData);

                        // Reaches the face the same way ReplaceComponents does, swaps its material
                        // and redraws the preview without rebuilding the buffer.
                        TBuffer().NODE_SetAsCurrent(0);
                        TBuffer().NODE_SetAsCurrent(TBuffer().NODE_ClientGetID(0));
                        int cnt = TBuffer().NODE_ClientGetCnt();
                        int id = TBuffer().NODE_ClientGetID(cnt - 1);
                        if (TBuffer().NODE_SetAsCurrent(id))
                        {
                            SolidObjMaterialW mat = TBuffer().StandardMaterialCreateFrom(lblMaterial.Text, "Standard");
                            TBuffer().NODE_SetMaterial(mat);

                            beaverView3DControl1.ShowNcTree(TBuffer(), null, null, 1.0f);
                        }
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            finally
            {
                this.Opacity = 100;
            }
        }

        /// <summary>
        /// Shows a material's texture; a null entry leaves the picture as it is. The '&gt;'
        /// characters are removed from the stored texture name before it is appended to the texture
        /// path, and a file that cannot be loaded is only logged.
        /// </summary>
        void SetMaterialPicture(DataSetMat dataMat)
        {
            try
            {
                if (dataMat != null)
                {
                    string fileName = dataMat.msTextur.Replace(">", "");
                    Image textureImage = new Bitmap(Globals.texturePath + fileName);
                    if (textureImage != null)
                        lblPicMaterial.BackgroundImage = textureImage;
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateCurvedFaceDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.chBChangeTriangulation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblPicMaterial = new DevComponents.DotNetBar.LabelX();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // chBChangeTriangulation
            // 
            this.chBChangeTriangulation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBChangeTriangulation, "chBChangeTriangulation");
            this.chBChangeTriangulation.Name = "chBChangeTriangulation";
            this.chBChangeTriangulation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBChangeTriangulation.CheckedChanged += new System.EventHandler(this.chBChangeTriangulation_CheckedChanged);
            // 
            // lblPicMaterial
            // 
            this.lblPicMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblPicMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblPicMaterial, "lblPicMaterial");
            this.lblPicMaterial.Name = "lblPicMaterial";
            this.lblPicMaterial.Click += new System.EventHandler(this.lblPicMaterial_Click);
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMaterial, "lblMaterial");
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // labelX7
            // 
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // CreateCurvedFaceDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPicMaterial);
            this.Controls.Add(this.lblMaterial);
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.chBChangeTriangulation);
            this.Name = "CreateCurvedFaceDlg";
            this.Load += new System.EventHandler(this.CreateCurvedFaceDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.chBChangeTriangulation, 0);
            this.Controls.SetChildIndex(this.labelX7, 0);
            this.Controls.SetChildIndex(this.lblMaterial, 0);
            this.Controls.SetChildIndex(this.lblPicMaterial, 0);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
