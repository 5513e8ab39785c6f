/*
 * Previews and applies a split of one timber where it crosses a wall or one of the wall's layers.
 * Load restores saved options from an XML standard file, sizes the layer picker from the wall's
 * layers, then builds the preview. Every option change rebuilds the preview through
 * CoordinateSeparating, which works out a cut range in the timber parent's coordinates and places
 * up to two pieces, with their machining copied, in the scratch tree mBuffer that the 3D view
 * shows. On OK, ReplaceComponents moves those pieces into the live tree with undo records.
 * mIsOnLoad stops events fired during setup from building a preview too early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using BeaverView3DCrtl;
using VelveRix;

using SeldeNia.CommonHRB;

using BeaverDll.View3D.XModel;
using SeldeNia.CommonHRB;
using SeldeNia.DraviVio;



namespace SeldeNia.HRBForms.Edit
{
    public class SeparateTimberAlongDlg : HrbComponentsPreviewBaseDlg
    {
        private CheckBoxX chbLayerOutside;
        private CheckBoxX chbCompleteLayer;
        private LabelX labelX1;
        private CheckBoxX chbCompleteWall;
        private DoubleEdit.DoubleBox dbEnlarge;
        private DevComponents.Editors.IntegerInput integerInput1;
        private LabelX labelX2;

        private int mWallID;
        private int mTimberID;
        /// <summary>
        /// Scratch tree holding the previewed wall copy and the cut timber pieces; it is null until
        /// a preview has been built, and ReplaceComponents does nothing while it is null.
        /// </summary>
        private NCTreeStructW mBuffer;
        private TimberFinderFromTree mTF;
        /// <summary>
        /// Stays true until Load finishes. CoordinateSeparating returns at once while it is set, so
        /// CheckedChanged events raised while saved options are restored don't build a preview
        /// early.
        /// </summary>
        private bool mIsOnLoad = true;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A layerIdx of -1 means no layer was given and falls back to 0; Load later sets the
        /// picker's minimum to 1.
        /// </summary>
        internal SeparateTimberAlongDlg(Plugin plugin, TimberFinderFromTree tf, int wallID, int layerIdx, int timberID)
            : base(plugin)
        {
            mWallID = wallID;
            mTimberID = timberID;
            mTF = tf;
            InitializeComponent();
            if (layerIdx != -1)
                integerInput1.Value = layerIdx;
            else
                integerInput1.Value = 0;
        }

        #region IHandleEvents Members
        private void chbCompleteWall_CheckedChanged(object sender, EventArgs e)
        {
            CoordinateSeparating();
        }

        private void integerInput1_ValueChanged(object sender, EventArgs e)
        {
            CoordinateSeparating();
        }

        /// <summary>
        /// The enlargement takes effect only when the box loses focus, not on each keystroke.
        /// </summary>
        private void dbEnlarge_Leave(object sender, EventArgs e)
        {
            CoordinateSeparating();
        }

        #endregion

        private void SeparateTimberAlongDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // Restores the saved options first; the CoordinateSeparating call inside it is
                // skipped because mIsOnLoad is still true.
                SaveFormStandard();
                integerInput1.MinValue = 1;

                // The picker is one-based over the wall's layers, so three layers give 1 to 3. A
                // wall without layers hides every layer control, and CoordinateSeparating then
                // treats the split as whole-wall mode.
                longArrayW layers = mTF.GetWallLayers(mWallID);
                if (layers != null)
                {
                    integerInput1.MaxValue = layers.Count;
                }
                else
                {
                    integerInput1.MaxValue = 1;
                    integerInput1.Visible = false;
                    chbCompleteLayer.Visible = false;
                    chbLayerOutside.Visible = false;
                    chbCompleteWall.Visible = false;
                    labelX2.Visible = false;
                }

                // The flag is cleared only here, so the first preview is built exactly once, after
                // every setting is in place.
                mIsOnLoad = false;
                CoordinateSeparating();
                beaverView3DControl1.Refresh3DOrbit(null, true);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        #region Standard handling
        /// <summary>
        /// Writes the four options to SeparateTimberAlong.xml under the standard path, replacing
        /// any earlier file; errors are logged, not thrown.
        /// </summary>
        protected override void SaveAsStandard()
        {
            try
            {
                SeparateTimberAlong sta = new SeparateTimberAlong();

                sta.backCut = dbEnlarge.dValue;
                sta.completeWall = chbCompleteWall.Checked;
                sta.layerOutside = chbLayerOutside.Checked;
                sta.completeLayer = chbCompleteLayer.Checked;

                using (StreamWriter fs = new StreamWriter(Globals.mStandardPath + "\\XmlFiles\\SeparateTimberAlong.xml", false))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(SeparateTimberAlong));
                    xs.Serialize(fs, sta);
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Reads the same file back into the controls. If the file is missing or can't be read, the
        /// error is logged and every control keeps its current value, since the assignments come
        /// after deserialization.
        /// </summary>
        protected override void SaveFormStandard()
        {
            try
            {
                using (FileStream fs = new FileStream(Globals.mStandardPath + "\\XmlFiles\\SeparateTimberAlong.xml", FileMode.Open))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(SeparateTimberAlong));
                    SeparateTimberAlong sta = (SeparateTimberAlong)xs.Deserialize(fs);

                    dbEnlarge.dValue = sta.backCut;
                    chbCompleteWall.Checked = sta.completeWall;
                    chbLayerOutside.Checked = sta.layerOutside;
                    chbCompleteLayer.Checked = sta.completeLayer;
                }
                CoordinateSeparating();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Applies the previewed split to the live tree before the base class closes the dialog.
        /// </summary>
        protected override bool EndOK()
        {
            ReplaceComponents();
            return base.EndOK();
        }
        #endregion

        /// <summary>
        /// Picks a cutting axis from the options and intersects it with the timber's plane. It then
        /// turns the hit points into an X range in the timber parent's coordinates and places the
        /// parts of the timber below minX and above maxX as new pieces in mBuffer.
        /// </summary>
        private void CoordinateSeparating()
        {
            try
            {
                if (mIsOnLoad)
                    return;

                beaverView3DControl1.D3DModelCache.ClearBoxes();
                // The buffer of the previous run goes too, so a run that stops before building a
                // new one leaves OK nothing to apply instead of the old split.
                mBuffer = null;
                NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                FormularCut fc1 = new FormularCut(tree, mTimberID, ePageTypes.eScrap);
                // The timber's XZ plane at half its sizeY; every cut point is taken on this plane.
                EqPlane pXZ1 = fc1.GetPlaneXZ(fc1.sizeY / 2.0);

                EqRay wAxis;
                FormularCut fc3 = new FormularCut(tree, mWallID, ePageTypes.eScrap);

                int layerID = -1;
                longArrayW layers = mTF.GetWallLayers(mWallID);
                if (layers != null)
                {
                    // The picker is one-based, so a value of 2 selects layer index 1.
                    layerID = layers.ItemVal(integerInput1.Value - 1);
                }

                FormularCut fcL = new FormularCut(tree, layerID, ePageTypes.eScrap);


                // Hidden layer controls count as whole-wall mode.
                if (chbCompleteWall.Checked || !chbCompleteWall.Visible)
                {
                    // Backside of Wall
                    if (layers != null)
                    {
                        tree.NODE_SetCurrent(layers.ItemVal(0));
                        double wHZ = tree.NODE_ParameterGet("HZ").dVal;
                        double mowly = tree.NODE_MovementGet(layers.ItemVal(0), false).GetY();
                        // Back face of the wall, taken from its first layer: movement Y minus half
                        // the layer's HZ. For example, Y 200 and HZ 100 give 150.
                        double bs = mowly - wHZ / 2.0;
                        wAxis = fc3.GetAxis(bs, 0);
                    }
                    else
                        wAxis = fc3.GetAxis();
                }
                else
                {
                    // Otherwise the axis lies on one face of the chosen layer, half its sizeZ to
                    // one side or the other, depending on the outside option.
                    if (chbLayerOutside.Checked)
                        wAxis = fcL.GetAxis(0, fcL.sizeZ / 2.0);
                    else
                        wAxis = fcL.GetAxis(0, -fcL.sizeZ / 2.0);
                }


                VecXYZ p1 = wAxis.InterSection(pXZ1);
                if (p1 == null)
                {
                    // With layer controls shown, a missing intersection aborts with no mBuffer, so
                    // OK changes nothing. Without them, the wall axis origin is projected onto the
                    // plane instead.
                    if (chbCompleteWall.Visible)
                    {
                        MessageBox.Show(mPlugInHRB.GetStringFromResMan("KeinSchnitt"));
                        return;
                    }

                    p1 = EqPlane.GetPointProjection(pXZ1, wAxis.Org);
                }

                EqRay tAxis = fc1.GetAxis(fc1.sizeY / 2.0, 0.0);
                Matrix43W mT = tree.NODE_GetMatrix(tree.NODE_GetParentID(mTimberID, 1));
                Matrix43 mTinv = Matrix43.Invert(mT);
                // The timber axis origin and the first hit point are mapped into the timber
                // parent's coordinates, where cut positions are compared along X.
                VecXYZ lowX = mTinv.MultPoint(tAxis.Org);
                VecXYZ p1Obj = mTinv.MultPoint(p1);

                // The second point marks the far end of the cut: the wall at its full sizeY, or
                // the layer's opposite face. With neither option, p1 is left as it is and both
                // points coincide, giving a single cut position.
                if (chbCompleteWall.Visible && chbCompleteWall.Checked)
                {
                    EqRay wAxis2 = fc3.GetAxis(fc3.sizeY, 0.0);
                    p1 = wAxis2.InterSection(pXZ1);
                }
                else if (chbCompleteLayer.Visible && chbCompleteLayer.Checked)
                {
                    EqRay lAxis;
                    if (chbLayerOutside.Checked)
                        lAxis = fcL.GetAxis(0, -fcL.sizeZ / 2.0);
                    else
                        lAxis = fcL.GetAxis(0, fcL.sizeZ / 2.0);
                    p1 = lAxis.InterSection(pXZ1);
                }

                VecXYZ p2Obj = mTinv.MultPoint(p1);
                // Ordering the two ends lets either axis direction work; for example, X values 100
                // and 40 give minX 40 and maxX 100.
                double minX = Math.Min(p1Obj.X, p2Obj.X);
                double maxX = Math.Max(p1Obj.X, p2Obj.X);

                // The enlargement widens the range on both sides, so 40 to 100 with 10 becomes 30
                // to 110. With hidden layer controls both points coincide, so it opens a gap of
                // twice the value around the single cut.
                if ((chbCompleteLayer.Checked || chbCompleteWall.Checked) || !chbCompleteWall.Visible)
                {
                    minX -= dbEnlarge.dValue;
                    maxX += dbEnlarge.dValue;
                }

                mBuffer = new NCTreeStructW();
                // The wall is copied under a "wall" client carrying its parent's matrix, and its
                // layers are emptied, so the preview shows the wall without its layer contents.
                int RootWallsID = mBuffer.NODE_CreateLogicalClient(0, "wall", tree.NODE_GetMatrix(tree.NODE_GetParentID(mWallID, 1)));
                int wallRootID = mBuffer.BOUGH_InsertNode(RootWallsID, false, tree, mWallID);
                longArrayW wallIDs = mTF.GetWallLayers(wallRootID, mBuffer);

                RemoveAllChilds(wallIDs, mBuffer);

                // The pieces go under a "tim" client with the timber parent's matrix, which
                // matches the coordinates of minX and maxX; ReplaceComponents reads this client at
                // index 1.
                int layersRootID = mBuffer.NODE_CreateLogicalClient(0, "tim", mT);

                double timL = tAxis.Dir.Length();
                // Name, numbering and attributes are read from the original timber so that each
                // piece can carry them over.
                tree.NODE_SetAsCurrent(mTimberID);
                string name = tree.NODE_GetName();
                int machineNumber = tree.NODE_GetMachineNumber();
                int wallLayerNumber = tree.NODE_GetWallLayerNumber();
                int layerNumber = tree.NODE_GetLayerNumber();

                List<AttributeW> atts = new List<AttributeW>();
                int cnt = tree.NODE_AttribCnt();
                for (int i = 0; i < cnt; i++)
                    atts.Add(tree.NODE_AttribGet(i));

                longArrayW machineNumbers = new longArrayW();
                machineNumbers.Add(100);
                machineNumbers.Add(103);

                // Machining under the timber with machine numbers 100 and 103 is collected so it
                // can be rebuilt on every piece.
                longArrayW cncids = tree.BOUGH_GetTreeIDArray(mTimberID, machineNumbers);

                bool successfullyPlacedSeparation = false;

                if (mBuffer.NODE_SelectComponent("LAYER_PLATE"))
                {
                    double phi = Math.PI / 2.0;
                    // The timber spans lowX.X plus or minus sizeZ/2. A cut end outside that span,
                    // or within 0.001 of an edge, yields no piece on that side.
                    if (minX > lowX.X - fc1.sizeZ / 2.0 + 0.001 && minX < lowX.X + fc1.sizeZ / 2.0 - 0.001)
                    {
                        // The left piece is placed at the low edge. For example, centre 0, sizeZ
                        // 100 and minX 10 give an edge at -50 and an offset of 60, which is the
                        // distance from that edge to minX.
                        double offset = minX - (lowX.X - fc1.sizeZ / 2.0);
                        mBuffer.NODE_SetAsCurrent(layersRootID);
                        int componentID = mBuffer.NODE_PlaceComponent(name,
                            new XYZW(minX - offset, lowX.Y, -lowX.Z),
                            new XYZW(minX - offset, lowX.Y + timL, -lowX.Z),
                            phi, fc1.sizeY, offset);
                        SetTreeValues(mBuffer, componentID, name, wallLayerNumber, layerNumber, machineNumber, atts);

                        for (int i = 0; i < cncids.Count; i++)
                            if (tree.NODE_GetMachineNumber(cncids.ItemVal(i)) == 100) // Saw
                                CopySaw(tree, componentID, cncids.ItemVal(i));
                            else  // Hexenschnitt
                                CopyHexenSchnitt(tree, componentID, cncids.ItemVal(i));

                        successfullyPlacedSeparation = true;
                    }
                    if (maxX > lowX.X - fc1.sizeZ / 2.0 + 0.001 && maxX < lowX.X + fc1.sizeZ / 2.0 - 0.001)
                    {
                        // The right piece starts at maxX and reaches the high edge; maxX 30 on the
                        // same timber gives an offset of 20.
                        double offset = lowX.X + fc1.sizeZ / 2.0 - maxX;
                        mBuffer.NODE_SetAsCurrent(layersRootID);
                        int componentID = mBuffer.NODE_PlaceComponent(name,
                            new XYZW(maxX, lowX.Y, -lowX.Z),
                            new XYZW(maxX, lowX.Y + timL, -lowX.Z),
                            phi, fc1.sizeY, offset);
                        SetTreeValues(mBuffer, componentID, name, wallLayerNumber, layerNumber, machineNumber, atts);

                        for (int i = 0; i < cncids.Count; i++)
                            if (tree.NODE_GetMachineNumber(cncids.ItemVal(i)) == 100) // Saw
                                CopySaw(tree, componentID, cncids.ItemVal(i));
                            else  // Hexenschnitt
                                CopyHexenSchnitt(tree, componentID, cncids.ItemVal(i));

                        successfullyPlacedSeparation = true;
                    }

                    // Neither end fell inside the timber, so no piece exists; the message is shown
                    // and the view keeps only the boxes cleared at the start.
                    if (!successfullyPlacedSeparation)
                    {
                        MessageBox.Show(mPlugInHRB.GetStringFromResMan("KeinSchnitt"));
                        return;
                    }

                    beaverView3DControl1.ShowNcTree(mBuffer, null, null, 1f);

                    // Outside whole-wall mode, the chosen layer's preview object is cloned with
                    // default box type and material 0, then added to the view.
                    if (!chbCompleteWall.Checked)
                    {
                        MBaseObj copyBox = beaverView3DControl1.D3DModelCache.FindTesselObj(wallIDs.ItemVal(integerInput1.Value - 1));
                        if (copyBox != null)
                        {
                            MBaseObj copy = copyBox.Clone();
                            copy.mBoxTyp = eBoxTypes.Default;
                            copy.mMaterialItem = 0;
                            beaverView3DControl1.D3DModelCache.boxCollection.Add(copy);
                            beaverView3DControl1.RefreshBoxes();
                        }
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Renumbers the "tim" client's nodes from the live tree's last ID. It then swaps the first
        /// piece in for the original timber under that timber's ID and inserts the other pieces
        /// under the same parent. Each step is recorded for undo, labelled with the dialog's title.
        /// </summary>
        private void ReplaceComponents()
        {
            try
            {
                if (mBuffer == null)
                    return;

                mBuffer.NODE_SetCurrent(0);
                int id = mBuffer.NODE_ClientGetID(1);
                mBuffer.MoveIDs(id, mPlugInHRB.Raltalia.getNCTreeStruct.GetLastID());

                IUndoRedo iUndoRedo = mPlugInHRB.Raltalia.newUndoObj;
                iUndoRedo.CreateUndoObject(mPlugInHRB.Raltalia.getNCTreeStruct, eInterfaceUndoTyp.Replace);
                iUndoRedo.CreateUndoObject(mPlugInHRB.Raltalia.getNCTreeStruct, eInterfaceUndoTyp.Replace);

                longArrayW layers = mTF.GetWallLayers(mWallID);
                NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                mBuffer.NODE_SetCurrent(0);
                id = mBuffer.NODE_ClientGetID(1);
                mBuffer.NODE_SetCurrent(id);
                int cnt = mBuffer.NODE_ClientGetCnt();
                for (int i = 0; i < cnt; i++)
                {
                    mBuffer.NODE_SetCurrent(id);
                    int cid = mBuffer.NODE_ClientGetID(i);
                    NCTreeStructW tmp = new NCTreeStructW(false);
                    if (i == 0)
                    {
                        // The original subtree is copied into tmp before the first piece replaces
                        // it, so undo can restore it. The timber's display object is removed
                        // before the swap and rebuilt after it.
                        tmp.BOUGH_InsertNode(0, true, tree, mTimberID);
                        mPlugInHRB.Raltalia.DeleteTesselObjFromTree(mTimberID);
                        tree.BOUGH_Replace(mTimberID, mBuffer, cid);
                        mPlugInHRB.Raltalia.CreateTesselObjForTree(mTimberID);
                        iUndoRedo.AddUndoPartialObj(tmp, eInterfaceUndoTyp.eSimpleReplaceTyp, mTimberID, mTimberID);
                    }
                    else
                    {
                        // Each further piece is copied for undo, inserted under the timber's
                        // parent, queued on the view's replace list and given a display object.
                        tmp.BOUGH_InsertNode(0, true, mBuffer, cid);
                        tree.BOUGH_InsertNode(tree.NODE_GetParentID(mTimberID, 1), true, mBuffer, cid);
                        mPlugInHRB.Raltalia.ViewModell.AddTesselObjToReplaceList(new MBaseObj(cid));
                        mPlugInHRB.Raltalia.CreateTesselObjForTree(cid);
                        iUndoRedo.AddUndoPartialObj(tmp, eInterfaceUndoTyp.eReplaceN_AddTyp, cid, cid);
                    }
                }

                iUndoRedo.AddUndoToBaseObj(Text);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Copies the machine number, both layer numbers and every given attribute onto node id in
        /// the passed tree.
        /// </summary>
        private void SetTreeValues(NCTreeStructW tree, int id, string name, int wallLayerNumber, int layerNumber, int machineNumber, List<AttributeW> atts)
        {
            try
            {
                tree.NODE_SetCurrent(id);
                tree.NODE_SetMachineNumber(machineNumber);
                tree.NODE_SetWallLayerNumber(wallLayerNumber);
                tree.NODE_SetLayerNumber(layerNumber);
                foreach (AttributeW attr in atts)
                    tree.NODE_AttribSet(attr.cName, attr.cVal, attr.bForCompare);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Deletes every child of each listed node; a null list does nothing. Children are deleted
        /// from last to first so lower indices stay valid, and the parent is made current again
        /// before each delete so NODE_ClientGetID reads from it.
        /// </summary>
        private void RemoveAllChilds(longArrayW parents, NCTreeStructW tree)
        {
            try
            {
                if (parents == null)
                    return;

                for (int i = 0; i < parents.Count; i++)
                {
                    tree.NODE_SetCurrent(parents.ItemVal(i));
                    int cnt = tree.NODE_ClientGetCnt();
                    for (int j = cnt - 1; j >= 0; j--)
                    {
                        tree.NODE_SetCurrent(parents.ItemVal(i));
                        tree.BOUGH_Delete(tree.NODE_ClientGetID(j));
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Rebuilds one saw cut on a new piece in mBuffer. The cut plane comes from the original
        /// solid in tree, and the origin is the piece's axis NewP1 when RL rounds to 1, otherwise
        /// NewP2.
        /// </summary>
        private void CopySaw(NCTreeStructW tree, int newTimID, int cncID)
        {
            try
            {
                EqPlane p = EqPlane.Clone(tree.NODE_CNC_GetPlaneFromSolid(cncID, 0, 1));

                int rl = (int)System.Math.Round(TreeHelper.GetParameter(tree, cncID, "RL"));

                FormularCut fc = new FormularCut(mBuffer, newTimID, ePageTypes.eScrap);
                EqRay zAxis = fc.GetAxis();
                VecXYZ org;
                if (rl == 1)
                    org = zAxis.NewP1;
                else
                    org = zAxis.NewP2;

                mBuffer.CNC_PlaceSaw(newTimID, new EqRayW(org.X, org.Y, org.Z, 0,0,0), EqPlane.Convert(p), new EqPlaneW(), 0.0, true);
                
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }

        /// <summary>
        /// Works like CopySaw, but takes two planes from the original solid and passes both to the
        /// saw placement.
        /// </summary>
        private void CopyHexenSchnitt(NCTreeStructW tree, int newTimID, int cncID)
        {
            try
            {
                EqPlane p1 = EqPlane.Clone(tree.NODE_CNC_GetPlaneFromSolid(cncID, 0, 6));
                EqPlane p2 = EqPlane.Clone(tree.NODE_CNC_GetPlaneFromSolid(cncID, 0, 2));

                int rl = (int)System.Math.Round(TreeHelper.GetParameter(tree, cncID, "RL"));

                FormularCut fc = new FormularCut(mBuffer, newTimID, ePageTypes.eScrap);
                EqRay zAxis = fc.GetAxis();
                VecXYZ org;
                if (rl == 1)
                    org = zAxis.NewP1;
                else
                    org = zAxis.NewP2;

                mBuffer.CNC_PlaceSaw(newTimID, new EqRayW(org.X, org.Y, org.Z, 0, 0, 0), 
                                     EqPlane.Convert(p1), EqPlane.Convert(p2), 0.0, true);

            }
            catch (Exception ex) { Globals.AddError(ex); }
        }



        
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeparateTimberAlongDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.chbLayerOutside = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCompleteLayer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.chbCompleteWall = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbEnlarge = new DoubleEdit.DoubleBox();
            this.integerInput1 = new DevComponents.Editors.IntegerInput();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // chbLayerOutside
            // 
            this.chbLayerOutside.BackColor = System.Drawing.Color.Transparent;
            this.chbLayerOutside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLayerOutside, "chbLayerOutside");
            this.chbLayerOutside.Name = "chbLayerOutside";
            this.chbLayerOutside.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbLayerOutside.CheckedChanged += new System.EventHandler(this.chbCompleteWall_CheckedChanged);
            // 
            // chbCompleteLayer
            // 
            this.chbCompleteLayer.BackColor = System.Drawing.Color.Transparent;
            this.chbCompleteLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCompleteLayer, "chbCompleteLayer");
            this.chbCompleteLayer.Name = "chbCompleteLayer";
            this.chbCompleteLayer.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbCompleteLayer.CheckedChanged += new System.EventHandler(this.chbCompleteWall_CheckedChanged);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // chbCompleteWall
            // 
            this.chbCompleteWall.BackColor = System.Drawing.Color.Transparent;
            this.chbCompleteWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCompleteWall, "chbCompleteWall");
            this.chbCompleteWall.Name = "chbCompleteWall";
            this.chbCompleteWall.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chbCompleteWall.CheckedChanged += new System.EventHandler(this.chbCompleteWall_CheckedChanged);
            // 
            // dbEnlarge
            // 
            this.dbEnlarge.decimalPlaces = 0;
            this.dbEnlarge.dValue = 0;
            resources.ApplyResources(this.dbEnlarge, "dbEnlarge");
            this.dbEnlarge.MeasureTyp = DoubleEdit.eMeasureTyp.Dist;
            this.dbEnlarge.Name = "dbEnlarge";
            this.dbEnlarge.Leave += new System.EventHandler(this.dbEnlarge_Leave);
            // 
            // integerInput1
            // 
            this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.integerInput1, "integerInput1");
            this.integerInput1.Name = "integerInput1";
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.chbCompleteLayer);
            this.Controls.Add(this.dbEnlarge);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.chbLayerOutside);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.integerInput1);
            this.Controls.Add(this.chbCompleteWall);
            this.Name = "SeparateTimberAlongDlg";
            this.panelVisible = true;
            this.Load += new System.EventHandler(this.SeparateTimberAlongDlg_Load);

            this.Controls.SetChildIndex(this.chbCompleteWall, 0);
            this.Controls.SetChildIndex(this.integerInput1, 0);
            this.Controls.SetChildIndex(this.labelX2, 0);
            this.Controls.SetChildIndex(this.chbLayerOutside, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.dbEnlarge, 0);
            this.Controls.SetChildIndex(this.chbCompleteLayer, 0);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);

            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Options saved to and read from the standard XML file; backCut holds the enlargement value.
    /// </summary>
    public class SeparateTimberAlong
    {
        public bool completeWall = false;
        public bool layerOutside = false;
        public bool completeLayer = false;
        public double backCut = 0;
    }
}
