/*
 * Lets the user define a timber connector made of borings and slots by picking points on a 3D
 * view, and saves it as an XML file in the standard folder's TimConSys directory. Mouse handlers
 * run a step machine in mStep: each move previews the current step, and each click either stores
 * the pick and advances or, with the right button, steps back. Finished borings and slots sit in
 * two list views, with their geometry in each item's Tag. On save, CreateNcTreeBuffer turns the
 * lists into placed components under a node with machine number 20001, and ReplaceComponents
 * writes that node into mTimberTree. Bi_Click reads such a file back into the same lists, and the
 * manufacturer combos are filled from a .wbt file plus the saved files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Common;
using BeaverDll.View3D;
using DevComponents.DotNetBar.Controls;
using Beaver.Forms;
using BeaverDll.View3D.XModel;
using DoubleEdit;
using System.IO;

namespace Beaver.Forms.Components
{
    /// <summary>
    /// Preview dialog built on ComponentPreviewBaseDlg. It overrides CreateNcTreeBuffer,
    /// ReplaceComponents and EndOK. Between mouse events, all picking state is held in mStep,
    /// mRefPlane, mDir and mP1 to mP5, and SetMembersBack clears all of it.
    /// </summary>
    public class SaveTimConSysDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Tree given by the caller. Its bough 2 is copied into the buffer and is replaced on save.
        /// Bi_Click swaps in the tree it loads from a file.
        /// </summary>
        NCTreeStructW mTimberTree;
        /// <summary>
        /// Set in MouseDown. Together with the view's drag test, it lets MouseMove tell a drag from
        /// a click.
        /// </summary>
        bool mMouseDown;
        /// <summary>
        /// Set when the view is dragged with the button held. MouseUp then ignores the release, so
        /// rotating the view does not count as a pick.
        /// </summary>
        bool mIsBeeingDragged;

        /// <summary>
        /// Cylinder template made by InitPreviewObj, with length 100 along X and the current
        /// radius. CreateSelectionSolid places and scales it for every boring preview.
        /// </summary>
        MBaseObj mPreviewObj;
        /// <summary>
        /// Model reused by every InitPreviewObj call and cleared before each rebuild.
        /// </summary>
        D3DSolidModel mModelCache;
        /// <summary>
        /// Manufacturer names, each with its sub-groups (the text after the first '/').
        /// CreateManufactorList sets it only when at least one name was found, so it can stay null.
        /// </summary>
        List<KeyValue<string, List<string>>> mGroups;

        /// <summary>
        /// Geometry of one slot, kept in the Tag of an lvLapJoins item. Width, height and X
        /// rotation go straight into NODE_PlaceComponent, and the placed beam runs from mAxis.Org
        /// to mAxis.NewP2.
        /// </summary>
        class LapJoinParam
        {
            public double mWidth;
            public double mHeight;
            public double mRotX;
            public EqRay mAxis;
        }

        /// <summary>
        /// Interaction step. On the boring tab: 1 picks a face direction, 2 to 4 pick three circle
        /// points (mP1 to mP3), 5 picks the start point (mP4), 6 picks the end point (mP5), and 7
        /// waits for the New button. On the slot tab: 2 is a reference point, 3 and 4 are the slot
        /// edge (mP2, mP3), and 5 sets height and width (mP4).
        /// </summary>
        int mStep = 1;

        /// <summary>
        /// Plane of the picked face, built from the surface plane multiplied by 100 to match the
        /// points. Later picks are projected onto it. Step 2 (slots) and step 5 (borings) move its
        /// origin.
        /// </summary>
        EqPlane mRefPlane;
        /// <summary>
        /// Face normal. Step 1 scales it to 0.1 for the red axis line. Later code normalizes it
        /// again and rescales it to the depth or to the X offset.
        /// </summary>
        VecXYZ mDir;
        /// <summary>
        /// Picked points, stored multiplied by 100. Preview geometry multiplies them back by 0.01
        /// before it goes to the 3D cache.
        /// </summary>
        VecXYZ mP1;
        VecXYZ mP2;
        VecXYZ mP3;
        VecXYZ mP4;
        VecXYZ mP5;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Sets the starting field values and switches the view to face picking for step 1. The
        /// take-over button stays disabled until a boring is selected in lvBorings.
        /// </summary>
        public SaveTimConSysDlg(MDIParent parent, NCTreeStructW timberTree, string name)
              : base(parent, parent.ActiveChildViewBase)
        {
            InitializeComponent();
            mTimberTree = timberTree;
            this.txtName.Text = name;
            this.dbDiameter.dValue = 1;
            this.dbLength.dValue = 1;
            this.dbXPos.dValue = 0;
            this.dbBackCut.dValue = 0;

            // Shaded wireframe with face picking, so the first click can hit a surface and read
            // its normal.
            this.beaverView3DControl1.displayMode = eDisplayModes.wire_shade;
            this.beaverView3DControl1.D3DModelCache.mParameter.mPickTyp = ePickTypes.face;
            this.buttonAsStandard.Visible = false;
            this.buttonFromStandard.Visible = false;

            this.btnBoringTakeOver.Enabled = false;
        }

        /// <summary>
        /// Fills the manufacturer combo and opens the boring tab with the first balloon hint.
        /// Errors are logged rather than thrown.
        /// </summary>
        private void SaveTimConSysDlg_Load(object sender, EventArgs e)
        {
            try
            {
                CreateManufactorList();
                cboManu.Items.Clear();
                // A blank first entry lets index 0 mean no manufacturer. CreateNcTreeBuffer checks
                // cboManu.Text for emptiness only.
                cboManu.Items.Add("  ");
                if (mGroups != null)
                {
                    foreach (KeyValue<string, List<string>> key in mGroups)
                        cboManu.Items.Add(key.mKey);
                }
                // Selecting index 0 raises cboManu_SelectedIndexChanged, which fills cboGroup with
                // its own blank entry.
                cboManu.SelectedIndex = 0;
                this.InvalidateBuffer();
                // Replaces the designer's start on the second tab, so the dialog always opens on
                // the boring tab.
                this.tabControl.SelectedTabIndex = 0;
                InitExistingTimConsListBtn();
                SetBallonText();
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Collects manufacturer names from two sources, drops duplicates and empty names, and
        /// splits each name at '/' into manufacturer and group. If the .wbt file is missing, the
        /// method returns at once and the TimConSys files are not scanned either.
        /// </summary>
        private void CreateManufactorList()
        {
            try
            {
                if (!File.Exists(Globals.standardPath + "Deu_Verbinder.wbt"))
                    return;

                List<string> manufactors = new List<string>();

                // The .wbt file is read as UTF-16. A name found in a "[Bauteiltyp]" section is
                // only added when the next such header line appears.
                using (StreamReader sr = new StreamReader(Globals.mStandardPath + "Deu_Verbinder.wbt", Encoding.Unicode))
                {
                    string bauteil = null;
                    while (!sr.EndOfStream)
                    {
                        string str = sr.ReadLine();
                        if (str == "[Bauteiltyp]")
                        {
                            if (bauteil != null && !manufactors.Contains(bauteil))
                                manufactors.Add(bauteil);
                            bauteil = "";
                        }
                        if (str.Contains("Attribute"))
                        {
                            // On an "Attribute" line that contains "Fa", the name is everything
                            // after the last comma. A later matching line in the same section
                            // replaces it.
                            if (str.Contains("Fa"))
                                bauteil = str.Substring(str.LastIndexOf(',') + 1);
                        }
                    }
                }

                if (Directory.Exists(Globals.standardPath + "TimConSys"))
                {
                    string[] strs = Directory.GetFiles(Globals.standardPath + "TimConSys");
                    if (strs != null && strs.Length != 0)
                    {
                        foreach (string str in strs)
                        {
                            string bauteil = "";
                            using (StreamReader sr = new StreamReader(str))
                            {
                                while (!sr.EndOfStream)
                                {
                                    string str1 = sr.ReadLine();
                                    str1 = str1.TrimStart(new char[] { ' ' });
                                    // Each saved connector file is scanned only up to its first
                                    // line that starts with the Fa attribute tag, after leading
                                    // spaces are trimmed.
                                    if (str1.StartsWith("<Att n=\"Fa\""))
                                    {
                                        string[] tmpStrs = str1.Split(new char[] { ' ' });
                                        // The third space-separated token loses its first five
                                        // characters and its last one. A token shorter than 6
                                        // characters gives an empty name, which the grouping loop
                                        // skips.
                                        if(tmpStrs[2].Length < 6)
                                        {
                                            bauteil = "";
                                            break;
                                        }
                                        bauteil = tmpStrs[2].Substring(5, tmpStrs[2].Length - 6);
                                        break;
                                    }                                       
                                }
                            }
                            if (!manufactors.Contains(bauteil))
                                manufactors.Add(bauteil);
                        }
                    }
                }

                List<KeyValue<string, List<string>>> list = new List<KeyValue<string, List<string>>>();
                foreach (string str in manufactors)
                {
                    if (str == string.Empty)
                        continue;
                    // Only the first '/' splits the name. For "A/B/C" the key is "A" and the group
                    // is "B/C", because s1 takes everything after the first part plus one
                    // character.
                    string[] strs = str.Split(new char[] { '/' });
                    KeyValue<string, List<string>> kv = GetManuFactor(strs[0], list);
                    if (kv == null)
                    {
                        kv = new KeyValue<string, List<string>>(strs[0], new List<string>());
                        list.Add(kv);
                    }
                    if (strs.Length > 1)
                    {
                        string s1 = str.Substring(strs[0].Length + 1);
                        if (!kv.mValue.Contains(s1))
                            kv.mValue.Add(s1);
                    }
                }
                // If nothing was found, any earlier mGroups value is kept.
                if (list.Count != 0)
                    mGroups = list;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Linear search for an exact key match that returns the first match, or null. A null
        /// groups list throws inside the try, which logs the error and gives null. This happens
        /// when no manufacturers were found and the combo index changes.
        /// </summary>
        private KeyValue<string, List<string>> GetManuFactor(string manu, List<KeyValue<string, List<string>>> groups)
        {
            try
            {
                foreach (KeyValue<string, List<string>> key in groups)
                {
                    if (key.mKey == manu)
                        return key;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Builds the buffer tree that is saved. It copies bough 2 of mTimberTree into a new root
        /// node, names it from txtName and gives it machine number 20001, which Bi_Click looks for
        /// when loading. Then it places one boring per lvBorings item and one beam per lvLapJoins
        /// item under that node. It always returns false.
        /// </summary>
        protected override bool CreateNcTreeBuffer()
        {
            try
            {
                this.SetBufferTree(new NCTreeStructW(true));
                int guid = this.TBuffer().BOUGH_InsertNode(0, true, mTimberTree, 2);
                this.TBuffer().NODE_SetCurrent(guid);
                this.TBuffer().NODE_SetName(txtName.Text);
                this.TBuffer().NODE_SetMachineNumber(20001);
                // Back cuts of 0.09 or less in magnitude are not written, so "bc" is absent and
                // Bi_Click reads it back as 0.
                if(Math.Abs(dbBackCut.dValue) > 0.09)
                    this.TBuffer().NODE_AttribSet("bc", dbBackCut.dValue.ToString(), false);

                // Writes "manufacturer/group", or the manufacturer alone when the group is empty.
                // Bi_Click splits it at '/' again.
                if(cboManu.Text != string.Empty)
                {
                    string sFa = cboManu.Text;
                    if (cboGroup.Text != string.Empty)
                        sFa = sFa + "/" + cboGroup.Text;
                    this.TBuffer().NODE_AttribSet("Fa", sFa, false);
                }

                for (int i = 0; i < lvBorings.Items.Count; i++)
                {
                    // An item is skipped when the BORING component cannot be selected, or when its
                    // Tag is not an EqRay.
                    if (this.TBuffer().NODE_SelectComponent("BORING"))
                    {
                        EqRay axis = lvBorings.Items[i].Tag as EqRay;
                        if (axis == null)
                            continue;
                        // The diameter is stored as a boxed double in the ray's Tag by
                        // btnNewBoring_Click, btnBoringTakeOver_Click and Bi_Click. Any other Tag
                        // type would fail this cast.
                        double diameter = (double)axis.Tag;

                        this.TBuffer().SetPlacingTyp(false);
                        // The previous iteration left a sub node current, so the connector node is
                        // made current again before each placement.
                        this.TBuffer().NODE_SetAsCurrent(guid);
                        int subGuid = this.TBuffer().NODE_PlaceComponent("Boring", axis.Org.convertW(), axis.NewP2.convertW(), 0, diameter, diameter);
                        TBuffer().NODE_SetAsCurrent(subGuid);
                        FreeBoringsParam param = new FreeBoringsParam();
                        param.BoringDiameter = diameter;
                        param.WithDepthLimited = true;
                        // The drill parameters (diameter and depth limit) are serialized by the
                        // plug-in manager into the DrillParam attribute of the placed boring.
                        TBuffer().NODE_AttribSet("DrillParam",this.mMdiParent.PlugInMan.GetDataStringFromObject(param), false);
                    }
                }

                for (int i = 0; i < lvLapJoins.Items.Count; i++)
                {
                    if (this.TBuffer().NODE_SelectComponent("BEAM"))
                    {
                        LapJoinParam param = lvLapJoins.Items[i].Tag as LapJoinParam;
                        if (param == null)
                            continue;

                        this.TBuffer().SetPlacingTyp(false);
                        this.TBuffer().NODE_SetAsCurrent(guid);
                        int subGuid = this.TBuffer().NODE_PlaceComponent("Blatt", param.mAxis.Org.convertW(), param.mAxis.NewP2.convertW(), 
                            param.mRotX, param.mWidth, param.mHeight);
                        TBuffer().NODE_SetCurrent(subGuid);
                        // Machine number 60005 marks slots, so Bi_Click can find them and turn
                        // them back into LapJoinParam items.
                        TBuffer().NODE_SetMachineNumber(60005);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Saves the connector as "&lt;name&gt;.vel" under TimConSys, creating the folder if
        /// needed. Overwriting an existing file needs a Yes; No is the default button. The buffer
        /// is rebuilt from the current lists, its bough 2 replaces bough 2 of mTimberTree, and the
        /// whole tree is written as XML, so mTimberTree itself is changed.
        /// </summary>
        protected override void ReplaceComponents()
        {
            try
            {
                string fileName = Globals.standardPath + @"TimConSys\" + this.txtName.Text + ".vel";
                if (!Directory.Exists(Globals.standardPath + "TimConSys"))
                    Directory.CreateDirectory(Globals.standardPath + "TimConSys");

                if (File.Exists(fileName) && MessageBoxEx.Show("Es ist bereits ein Verbinder mit diesem Namen vorhanden. Soll dieser überschrieben werden?", 
                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;

                this.CreateNcTreeBuffer();
                mTimberTree.BOUGH_Replace(2, this.TBuffer(), 2);
                mTimberTree.SaveAsXML(fileName);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void ipBorings_ItemClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Draws the live preview for the current step and stores the pick that the next MouseUp
        /// will accept. It returns without drawing while the view runs a command, while it is
        /// dragged, or at step 7. All preview boxes are cleared on each move, so only the latest
        /// preview is shown.
        /// </summary>
        private void beaverView3DControl1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.beaverView3DControl1.command != null)
                    return;
                if (this.beaverView3DControl1.IsBeingDragged() && mMouseDown)
                {
                    mIsBeeingDragged = true;
                    return;
                }
                if (mStep == 7)
                    return;

                this.beaverView3DControl1.D3DModelCache.ClearBoxes();
                this.beaverView3DControl1.ClearRunningObjs();
                // Face picking is used only in step 1, where a surface normal is needed. Later
                // steps pick in the other mode.
                if (mStep != 1)
                    beaverView3DControl1.D3DModelCache.mParameter.mPickTyp = ePickTypes.mitel;
                else
                    beaverView3DControl1.D3DModelCache.mParameter.mPickTyp = ePickTypes.face;
                VecXYZ p0 = new VecXYZ();
                VecXYZ p1 = new VecXYZ();
                // A miss (-1) leaves the stored point unchanged, so a click after moving off the
                // model still uses the last valid pick.
                int tesselId = this.beaverView3DControl1.Pick(ref p0, ref p1, 10);
                if (tesselId == -1)
                    return;
                if (p0 == null)
                    return;
                // The second point returned by Pick is the one used from here on.
                p0 = p1;
                if (mStep == 1)
                {
                    SolidTesselSurface surface = this.beaverView3DControl1.D3DModelCache.FindTesselObj(tesselId).FindSurfaceAboutPoint(p0, 0.01);
                    if (surface == null)
                        return;
                    // The normal scaled to 0.1 is only long enough for the red direction line.
                    // Because mDir is now non-null, MouseUp can advance to step 2.
                    mDir = VecXYZ.Normalize(surface.mNormalVector);
                    mDir = mDir * 0.1;
                    mRefPlane = surface.plane * 100;

                    MBaseObj obj = new Line3DObj(p0, p0 + mDir, Color.Red);
                    obj.mBoxTyp = eBoxTypes.Axis;
                    beaverView3DControl1.D3DModelCache.boxCollection.Add(obj);
                }
                else if (mStep == 2)
                {
                    mP1 = p0 * 100;
                    // The point is scaled by 100 and then projected onto the face plane. Both the
                    // raw and the projected point get a cursor, so the user can see the offset.
                    mP1 = EqPlane.GetPointProjection(mRefPlane, mP1);
                    beaverView3DControl1.D3DModelCache.AddRuningCursorObj(p0, 10, Color.Red);
                    beaverView3DControl1.D3DModelCache.AddRuningCursorObj(mP1 * 0.01, 10, Color.Red);

                    // Borings show the template cylinder (radius 0.5 from step 1) at the projected
                    // point. Slots instead move the plane origin to the pick, which becomes the
                    // reference point.
                    if (this.tiBoring.IsSelected)
                    {
                        p0 = mP1 * 0.01;
                        MBaseObj previewObj1 = SolidTesselObj.CreateSelectionSolid(Matrix43.FromTwoPoints(p0, p0 + mDir), mPreviewObj, 0.1);
                        if (previewObj1 != null)
                        {
                            previewObj1.mBoxTyp = eBoxTypes.Axis;
                            previewObj1.mMaterialItem = 0;
                            beaverView3DControl1.D3DModelCache.boxCollection.Add(previewObj1);
                        }
                    }
                    else
                    {
                        mRefPlane.P = p0 * 100;
                    }
                }
                else if (mStep == 3)
                {
                    mP2 = p0 * 100;
                    mP2 = EqPlane.GetPointProjection(mRefPlane, mP2);
                    this.beaverView3DControl1.D3DModelCache.AddRuningCursorObj(p0, 10, Color.Red);
                    this.beaverView3DControl1.D3DModelCache.AddRuningCursorObj(mP2 * 0.01, 10, Color.Red);
                    p0 = mP2 * 0.01;
                    if (this.tiBoring.IsSelected)
                    {
                        double radius;
                        // With only two points the circle uses them as its diameter. For example,
                        // mP1 (0,0,0) and mP2 (40,0,0) give center (20,0,0) and radius 20, and the
                        // template is rebuilt at that radius.
                        VecXYZ center = this.ComputeCircleCenter(mP1, mP2, null, out radius);
                        this.InitPreviewObj(radius);
                        center *= 0.01;

                        MBaseObj previewObj1 = SolidTesselObj.CreateSelectionSolid(Matrix43.FromTwoPoints(center, center + mDir), mPreviewObj, 0.1);
                        previewObj1.mBoxTyp = eBoxTypes.Axis;
                        previewObj1.mMaterialItem = 0;
                        beaverView3DControl1.D3DModelCache.boxCollection.Add(previewObj1);
                    }
                }
                else if (mStep == 4)
                {
                    mP3 = p0 * 100;
                    mP3 = EqPlane.GetPointProjection(mRefPlane, mP3);
                    this.beaverView3DControl1.D3DModelCache.AddRuningCursorObj(p0, 10, Color.Red);
                    this.beaverView3DControl1.D3DModelCache.AddRuningCursorObj(mP3 * 0.01, 10, Color.Red);

                    if (this.tiBoring.IsSelected)
                    {
                        double radius;
                        VecXYZ center = this.ComputeCircleCenter(mP1, mP2, mP3, out radius);
                        // Three collinear points have no circle. The preview is skipped and mP3
                        // keeps the value from this move.
                        if (center == null)
                            return;
                        this.InitPreviewObj(radius);
                        center *= 0.01;

                        MBaseObj previewObj1 = SolidTesselObj.CreateSelectionSolid(Matrix43.FromTwoPoints(center, center + mDir), mPreviewObj, 0.1);
                        if (previewObj1 != null)
                        {
                            previewObj1.mBoxTyp = eBoxTypes.Axis;
                            previewObj1.mMaterialItem = 0;
                            beaverView3DControl1.D3DModelCache.boxCollection.Add(previewObj1);
                        }
                    }
                    else
                    {
                        // For slots, a line from the first edge point to the cursor shows the slot
                        // edge.
                        MBaseObj previewObj1 = new Line3DObj(mP2 * 0.01, p0, Color.Red);
                        previewObj1.mBoxTyp = eBoxTypes.Axis;
                        beaverView3DControl1.D3DModelCache.boxCollection.Add(previewObj1);
                    }
                }
                else if (mStep == 5)
                {
                    if (this.tiBoring.IsSelected && mP1 != null && mP2 != null && mP3 != null)
                    {
                        // For borings, the start point becomes the plane origin. Step 6 measures
                        // depth from it, and InitBoring takes the length from it.
                        this.mP4 = p0 * 100;
                        this.mRefPlane.P = mP4;
                        beaverView3DControl1.D3DModelCache.AddRuningCursorObj(p0, 10, Color.Red);
                    }
                    else
                    {
                        if (mP2 == null || mP3 == null)
                            return;

                        mP4 = p0 * 100;
                        VecXYZ lapPoint = EqPlane.GetPointProjection(mRefPlane, mP4);
                        // lapBase is the point SounderPoint gives for lapPoint against the line
                        // through mP2 along mP3 - mP2. Half of lapPoint - lapBase centers the box
                        // across the width. For example, an offset of (0,20,0) shifts the edge by
                        // (0,10,0).
                        VecXYZ lapBase = VecXYZ.SounderPoint(lapPoint, mP2, mP3 - mP2);
                        VecXYZ dirit = (lapPoint - lapBase) * 0.5;

                        VecXYZ lapStart = mP2 + dirit;
                        VecXYZ lapEnd = mP3 + dirit;

                        // Half of the out-of-plane offset from lapPoint to mP4 centers the box in
                        // height. The box is sized |mP2 - mP3| long, |lapPoint - lapBase| wide and
                        // |lapPoint - mP4| high, all multiplied by 0.01.
                        dirit = (mP4 - lapPoint) * 0.5;
                        lapStart = lapStart + dirit;
                        lapEnd = lapEnd + dirit;

                        double d = GetXRotation(lapStart, lapEnd);

                        MBaseObj preview = SolidTesselObj.CreateSelectionSolid(
                            Matrix43.RotationX(Math.Cos(d), Math.Sin(d)) * Matrix43.FromTwoPoints(lapStart * 0.01, lapEnd * 0.01),
                            mP2.GetDistanceTo(mP3) * 0.01, lapPoint.GetDistanceTo(lapBase) * 0.01, lapPoint.GetDistanceTo(mP4) * 0.01);
                        if (preview != null)
                        {
                            preview.mBoxTyp = eBoxTypes.Axis;
                            preview.mMaterialItem = 0;
                            beaverView3DControl1.D3DModelCache.boxCollection.Add(preview);
                        }
                    }                    
                }
                else if (mStep == 6)
                {
                    if (this.tiBoring.IsSelected)
                    {
                        if (mP1 != null && mP2 != null && mP3 != null && mP4 != null)
                        {
                            mP5 = p0 * 100;
                            double radius;

                            // The signed distance of the end point from the start plane gives the
                            // depth. Values within ±0.1 clear mP5, so MouseUp does not advance on
                            // a zero-depth boring.
                            double dist = mRefPlane.DistanceToPoint(mP5);
                            // A point behind the plane flips both mDir and the plane normal, so
                            // the boring always points toward the end point. For example, a
                            // distance of -250 becomes 250, giving mDir a length of 2.5 after
                            // scaling by 0.01.
                            if (dist < -0.1) //-> das Hemd umdrehen
                            {
                                mDir = mDir * -1;
                                mRefPlane.N = mRefPlane.N * -1;
                                dist = dist * -1;
                            }
                            if (dist > 0.1)
                            {
                                mDir.Normalize();
                                mDir = mDir * (dist * 0.01);
                                VecXYZ center = ComputeCircleCenter(mP1, mP2, mP3, out radius) * 0.01;
                                beaverView3DControl1.D3DModelCache.AddRuningCursorObj(p0, 10, Color.Red);

                                MBaseObj preview = SolidTesselObj.CreateSelectionSolid(Matrix43.FromTwoPoints(center, center + mDir),
                                        mPreviewObj, mDir.Length());
                                preview.mBoxTyp = eBoxTypes.Axis;
                                preview.mMaterialItem = 0;
                                beaverView3DControl1.D3DModelCache.boxCollection.Add(preview);
                            }
                            else
                                mP5 = null;
                        }
                    }
                }
                this.beaverView3DControl1.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// From step 2 onward the right button is used to step back, so the context menu is turned
        /// off. In step 1 it stays available.
        /// </summary>
        private void beaverView3DControl1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.beaverView3DControl1.command != null)
                    return;
                if (mStep != 1 && e.Button == MouseButtons.Right)
                {
                    this.beaverView3DControl1.ShowContextMenu = false;
                    beaverView3DControl1.ContextMenu = null;
                    beaverView3DControl1.ContextMenuStrip = null;
                }
                else
                    this.beaverView3DControl1.ShowContextMenu = true;
                mMouseDown = true;
                // Cleared at each press, so only a drag during this press blocks the following
                // MouseUp.
                mIsBeeingDragged = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// A right click goes back one step and clears what that step and the one after it picked.
        /// For example, right-clicking at step 4 returns to step 3 and clears mP2 and mP3, so mP2
        /// is picked again. Any other button advances only when MouseMove stored the value for the
        /// current step. The balloon text is refreshed in every case through finally.
        /// </summary>
        private void beaverView3DControl1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.beaverView3DControl1.command != null)
                    return;

                if (mIsBeeingDragged)
                    return;

                if (e.Button == MouseButtons.Right)
                {
                    mStep--;
                    // Going back from step 1 is clamped, so the step never drops below 1.
                    if (mStep == 0)
                    {
                        mStep = 1;
                        return;
                    }
                    else if (mStep == 1)
                    {
                        mRefPlane = null;
                        mDir = null;
                        return;
                    }
                    else if (mStep == 2)
                    {
                        mP1 = null;
                        mP2 = null;
                        return;
                    }
                    else if (mStep == 3)
                    {
                        mP2 = null;
                        mP3 = null;
                        return;
                    }
                    else if (mStep == 4)
                    {
                        mP4 = null;
                        return;
                    }
                    else if (mStep == 5)
                    {
                        mP5 = null;
                        return;
                    }
                }                

                this.beaverView3DControl1.D3DModelCache.ClearBoxes();
                this.beaverView3DControl1.ClearRunningObjs();

                if (mStep == 1)
                {
                    if (mDir != null)
                    {
                        // The template cylinder with radius 0.5 is built as soon as the direction
                        // is fixed, so step 2 has something to show.
                        this.InitPreviewObj(0.5);
                        mStep = 2;
                    }
                }
                else if (mStep == 2)
                {
                    if (mP1 != null)
                        mStep = 3;
                }
                else if (mStep == 3)
                {
                    if (mP2 != null)
                        mStep = 4;
                }
                else if (mStep == 4)
                {
                    if (mP3 != null)
                        mStep = 5;
                }
                else if (mStep == 5)
                {
                    if (mP4 != null)
                    {
                        // On the slot tab, leaving step 5 fills width and depth from the picks.
                        // Step 6 never sets mP5 for slots, so the slot tab stays at step 6 until
                        // New or a tab change.
                        if (this.tiLabJoin.IsSelected)
                        {
                            this.InitLabJoin();
                        }

                        mStep = 6;
                    }
                }
                else if (mStep == 6)
                {
                    if (mP5 != null)
                    {
                        InitBoring();
                        mStep = 7;
                    }
                }                
                
                this.beaverView3DControl1.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                SetBallonText();
            }
        }

        /// <summary>
        /// Fills the boring fields from the picks and enables New. The diameter is twice the radius
        /// of the circle through mP1 to mP3, and the length is the unsigned distance of mP5 from
        /// the plane, whose origin step 5 moved to mP4. These values are in the ×100 pick space.
        /// </summary>
        private void InitBoring()
        {
            try
            {
                double radius;
                ComputeCircleCenter(mP1, mP2, mP3, out radius);
                double len = mRefPlane.DistanceToPointAbs(mP5);
                dbDiameter.dValue = radius * 2;
                dbLength.dValue = len;
                dbXPos.dValue = 0;
                btnNewBoring.Enabled = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Fills the slot fields with the same distances that the step-5 preview uses. Width is
        /// |lapPoint - lapBase| and depth is |lapPoint - mP4|. The X position starts at 0.
        /// </summary>
        private void InitLabJoin()
        {
            try
            {
                VecXYZ lapPoint = EqPlane.GetPointProjection(mRefPlane, mP4);
                VecXYZ lapBase = VecXYZ.SounderPoint(lapPoint, mP2, mP3 - mP2);
                dbLapWidth.dValue = lapPoint.GetDistanceTo(lapBase);
                dbLapDepth.dValue = lapPoint.GetDistanceTo(mP4);
                dbLapPosX.dValue = 0;
                btnNewLapJoin.Enabled = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rotation about the beam axis for a slot from p1 to p2. The third point p2 plus the plane
        /// normal fixes the orientation, and the result is the CalcRotations X angle minus π/2
        /// minus π. For example, an X angle of π/2 gives -π. Coincident points (under 0.001 apart)
        /// return 0 without the -π offset. A null result from CalcRotations returns -π.
        /// </summary>
        public double GetXRotation(VecXYZ p1, VecXYZ p2)
        {
            try
            {
                double dRotBeam = 0;
                VecXYZ tmpPoint2 = p2 + mRefPlane.N;

                if (p1.GetDistanceTo(p2) < 0.001)
                {
                    return dRotBeam;
                }

                VecXYZ vecsans = VecXYZ.CalcRotations(p1, p2, tmpPoint2, false);
                if (vecsans != null)
                {
                    dRotBeam = vecsans.X - (Math.PI / 2);
                }
                dRotBeam = dRotBeam - Math.PI;
                return dRotBeam;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Builds the boring template. A scratch tree holds one boring 100 long along X with
        /// diameter 2·radius, the tree is turned into a solid, and its first object is cloned. If
        /// no solid comes out, the previous template is kept.
        /// </summary>
        private void InitPreviewObj(double radius)
        {
            try
            {
                NCTreeStructW tmpTreeCache = new NCTreeStructW();
                tmpTreeCache.NODE_SelectComponent("BORING");
                double y = 0, z = 0;
                tmpTreeCache.NODE_PlaceComponent("t", new XYZW(0, y, z), new XYZW(100, y, z), 0, radius * 2, radius * 2);
                if (this.mModelCache == null)
                    this.mModelCache = new D3DSolidModel();
                else
                    this.mModelCache.Clear(true);
                this.mModelCache.CreateFromNCTreeStruct(tmpTreeCache, false);
                if (this.mModelCache.objCollection.Count != 0)
                {
                    this.mPreviewObj = this.mModelCache.objCollection[0].Clone();
                    this.mPreviewObj.mBoxTyp = eBoxTypes.Axis;
                    beaverView3DControl1.D3DModelCache.mParameter.mPickTyp = ePickTypes.mitel;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns the circle center in pick space and its radius in the plane's local space. With
        /// p1 null it returns null and radius 0. With p2 null it returns a copy of p1 and radius
        /// 10. With p3 null it returns the midpoint of p1 and p2 and half their distance. With all
        /// three set, it intersects two perpendicular bisectors in the plane of mRefPlane, so that
        /// field must be set.
        /// </summary>
        private VecXYZ ComputeCircleCenter(VecXYZ p1, VecXYZ p2, VecXYZ p3, out double radius)
        {
            radius = 0;
            try
            {
                if (p1 == null)
                    return null;
                if (p2 == null)
                {
                    radius = 10;
                    return new VecXYZ(p1);
                }
                if (p3 == null)
                {
                    radius = 0.5 * p1.GetDistanceTo(p2);
                    return (p1 + p2) * 0.5;
                }

                // The points are projected and moved into the plane's own frame, where Z is
                // constant. Turning a direction by (-y, x, 0) then gives an in-plane
                // perpendicular.
                Matrix43 invers = EqPlane.GetMatrixInvers(mRefPlane);
                VecXYZ ap1 = EqPlane.GetPointProjection(mRefPlane, p1);
                ap1 = invers.MultPoint(ap1);

                VecXYZ ap2 = EqPlane.GetPointProjection(mRefPlane, p2);
                ap2 = invers.MultPoint(ap2);

                VecXYZ ap3 = EqPlane.GetPointProjection(mRefPlane, p3);
                ap3 = invers.MultPoint(ap3);
                 
                VecXYZ dir = (ap2 - ap1) * 0.5;
                VecXYZ mert = ap1 + dir;
                dir.Normalize();
                dir = new VecXYZ(-dir.Y, dir.X, 0);
                
                EqRay ray1 = new EqRay(false, mert, dir);

                dir = (ap3 - ap1) * 0.5;
                mert = ap1 + dir;
                dir.Normalize();
                dir = new VecXYZ(-dir.Y, dir.X, 0);

                EqRay ray2 = new EqRay(false, mert, dir);

                // For local points (0,0), (20,0) and (0,20), the bisectors run through (10,0)
                // along (0,1) and through (0,10) along (-1,0). They meet at (10,10), giving a
                // radius of √200 ≈ 14.14. Parallel bisectors (collinear points) give null.
                VecXYZ center = EqRay.InterSectionTwoRays(ray1, ray2);
                if (center == null)
                    return null;
                radius = center.GetDistanceTo(ap1);
                return invers.Invert().MultPoint(center);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }             

        /// <summary>
        /// Selecting a boring loads it for editing. The plane goes through its origin times 0.01,
        /// with the ray direction as normal, and the step jumps to 5. The fields show the ray
        /// length, X position 0 and the stored diameter. Clearing the selection goes back to step 1
        /// and disables take-over.
        /// </summary>
        private void lvBorings_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lvBorings.SelectedItems == null || lvBorings.SelectedItems.Count == 0)
                {
                    btnBoringTakeOver.Enabled = false;
                    mStep = 1;
                    return;
                }
                btnBoringTakeOver.Enabled = true;
                ListViewItem item = lvBorings.SelectedItems[0];
                if ((object)item.Tag == null)
                    return;

                EqRay ray = item.Tag as EqRay;
                if (ray == null)
                    return;

                mRefPlane = new EqPlane(ray.Org * 0.01, VecXYZ.Normalize(ray.Dir));
                mDir = new VecXYZ(mRefPlane.N);
                mStep = 5;

                dbLength.dValue = ray.Dir.Length();
                dbXPos.dValue = 0;
                dbDiameter.dValue = (double)ray.Tag;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Redraws the boring preview from the field values when a field loses focus. Leaving the
        /// diameter field also rebuilds the template with half that value.
        /// </summary>
        private void dbBoring_Leave(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                    return;
                DoubleBox doubleBox = sender as DoubleBox;
                if (doubleBox == null)
                    return;

                this.beaverView3DControl1.D3DModelCache.ClearBoxes();
                this.beaverView3DControl1.ClearRunningObjs();
                if (doubleBox == this.dbDiameter)
                {
                    this.InitPreviewObj(dbDiameter.dValue * 0.5);
                }
                double dummy;
                VecXYZ center;
                // With three circle points the center comes from them. Otherwise, for example
                // after selecting a list item, the plane origin scaled back by 100 is used.
                if (mP1 != null && mP2 != null && mP3 != null)
                {
                    center = ComputeCircleCenter(mP1, mP2, mP3, out dummy);
                }
                else
                {
                    center = mRefPlane.P * 100;
                }
                mDir = VecXYZ.Normalize(mRefPlane.N);
                // The X position moves the start along the normal. The length then sets the axis
                // vector, and its absolute value is the solid's size, so a negative length points
                // backwards but still has a positive size.
                mDir = mDir * dbXPos.dValue;
                center = center + mDir;
                center *= 0.01;

                mDir = VecXYZ.Normalize(mRefPlane.N);
                mDir = mDir * dbLength.dValue * 0.01;
                MBaseObj preview = SolidTesselObj.CreateSelectionSolid(Matrix43.FromTwoPoints(center, center + mDir),
                        mPreviewObj, Math.Abs(dbLength.dValue * 0.01));
                if (preview != null)
                {
                    preview.mBoxTyp = eBoxTypes.Axis;
                    preview.mMaterialItem = 0;
                    beaverView3DControl1.D3DModelCache.boxCollection.Add(preview);
                }
                this.beaverView3DControl1.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns to step 1 with no picks and disables the New and take-over buttons. It is called
        /// after a tab change and after every New or take-over, even one that failed.
        /// </summary>
        private void SetMembersBack()
        {
            mP5 = mP4 = mP3 = mP2 = mP1 = mDir = null;
            mRefPlane = null;
            mStep = 1;

            this.btnNewBoring.Enabled = false;
            this.btnNewLapJoin.Enabled = false;
            this.btnBoringTakeOver.Enabled = false;

            SetBallonText();
        }

        private void tabControl_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            SetMembersBack();
        }

        /// <summary>
        /// Adds a slot from the picks and the edited fields. It uses the same edge construction as
        /// the step-5 preview, but the height offset is PosX + Depth/2 along the unit direction
        /// from lapPoint to mP4. For example, PosX 0 and Depth 40 shift the edge by 20. With
        /// unedited fields this matches the preview, because Depth was set to |lapPoint - mP4|.
        /// </summary>
        private void btnNewLapJoin_Click(object sender, EventArgs e)
        {
            try
            {
                VecXYZ lapPoint = EqPlane.GetPointProjection(mRefPlane, mP4);
                VecXYZ lapBase = VecXYZ.SounderPoint(lapPoint, mP2, mP3 - mP2);
                VecXYZ dirit = (lapPoint - lapBase) * 0.5;
                VecXYZ p1 = mP2 + dirit;
                VecXYZ p2 = mP3 + dirit;
                dirit = mP4 - lapPoint;
                dirit.Normalize();
                dirit = dirit * (dbLapPosX.dValue + dbLapDepth.dValue * 0.5);
                p1 = p1 + dirit;
                p2 = p2 + dirit;

                double rotX = GetXRotation(p1, p2);

                LapJoinParam param = new LapJoinParam();
                param.mHeight = dbLapDepth.dValue;
                param.mWidth = dbLapWidth.dValue;

                param.mRotX = rotX;
                param.mAxis = new EqRay(p1, p2);

                // The list text is fixed, and the geometry lives only in the Tag.
                lvLapJoins.Items.Add("Schlitz");
                lvLapJoins.Items[lvLapJoins.Items.Count - 1].Tag = param;

                this.InvalidateBuffer();
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }

            SetMembersBack();
        }

        /// <summary>
        /// Redraws the slot preview from the current width, depth and X position when a slot field
        /// loses focus. It uses the same edge shift as btnNewLapJoin_Click, so the preview matches
        /// what New would add. It needs mRefPlane and mP2 to mP4 from a finished pick.
        /// </summary>
        private void dbLap_Leave(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                    return;
                if (!(sender is DoubleBox))
                    return;

                VecXYZ lapPoint = EqPlane.GetPointProjection(mRefPlane, mP4);
                VecXYZ lapBase = VecXYZ.SounderPoint(lapPoint, mP2, mP3 - mP2);

                VecXYZ dirit = (lapPoint - lapBase) * 0.5;

                VecXYZ p1 = mP2 + dirit;
                VecXYZ p2 = mP3 + dirit;

                dirit = mP4 - lapPoint;
                dirit.Normalize();
                dirit = dirit * (dbLapPosX.dValue + dbLapDepth.dValue * 0.5);
                p1 = p1 + dirit;
                p2 = p2 + dirit;

                double d = GetXRotation(p1, p2);
                Matrix43 preview1Axis = Matrix43.RotationX(Math.Cos(d), Math.Sin(d)) * Matrix43.FromTwoPoints(p1 * 0.01, p2 * 0.01);

                this.beaverView3DControl1.D3DModelCache.ClearBoxes();
                this.beaverView3DControl1.ClearRunningObjs();

                MBaseObj preview = SolidTesselObj.CreateSelectionSolid(preview1Axis,
                    p1.GetDistanceTo(p2) * 0.01, this.dbLapWidth.dValue * 0.01, Math.Abs(this.dbLapDepth.dValue * 0.01));
                preview.mBoxTyp = eBoxTypes.Axis;
                preview.mMaterialItem = 0;
                beaverView3DControl1.D3DModelCache.boxCollection.Add(preview);

                this.beaverView3DControl1.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Delete removes only the first selected boring. The buffer is then invalidated so the
        /// saved tree and preview follow the list.
        /// </summary>
        private void lvBorings_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Delete)
                {
                    if (lvBorings.SelectedItems != null && lvBorings.SelectedItems.Count != 0)
                    {
                        lvBorings.Items.Remove(lvBorings.SelectedItems[0]);
                        this.InvalidateBuffer();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Same as for borings: Delete removes the first selected slot.
        /// </summary>
        private void lvLapJoins_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Delete)
                {
                    if (lvLapJoins.SelectedItems != null && lvLapJoins.SelectedItems.Count != 0)
                    {
                        lvLapJoins.Items.Remove(lvLapJoins.SelectedItems[0]);
                        this.InvalidateBuffer();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void btnOpenSaved_Click(object sender, EventArgs e)
        {
            ;
        }

        /// <summary>
        /// Adds a boring from the current picks. The center is the circle center, moved X position
        /// along the unit normal, and the axis vector has length dbLength along the normal. For
        /// example, mDir (0,0,2.5), X position 10 and length 80 give a shift of (0,0,10) and an
        /// axis of (0,0,80). Normalize changes the mDir field itself.
        /// </summary>
        private void btnNewBoring_Click(object sender, EventArgs e)
        {
            try
            {
                lvBorings.Items.Add(this.mMdiParent.StrMan.FindStringByKey("Boring"));

                double r;
                VecXYZ center = ComputeCircleCenter(mP1, mP2, mP3, out r);
                mDir.Normalize();
                VecXYZ tmpVec = mDir * dbXPos.dValue;
                center = center + tmpVec;
                tmpVec = mDir * dbLength.dValue;
                EqRay axis = new EqRay(false, center, tmpVec);
                axis.Tag = dbDiameter.dValue;
                lvBorings.Items[lvBorings.Items.Count - 1].Tag = axis;

                this.InvalidateBuffer();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            SetMembersBack();
        }        

        /// <summary>
        /// Writes the edited fields back into the selected boring. The new origin is the stored
        /// origin moved X position along mDir, which the selection set to the ray direction. The
        /// new axis has the field length, and the diameter goes back into Tag. An empty selection
        /// only resets the state.
        /// </summary>
        private void btnBoringTakeOver_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvBorings.SelectedItems == null || lvBorings.SelectedItems.Count == 0)
                {
                    btnBoringTakeOver.Enabled = false;
                    SetMembersBack();
                    return;
                }
                ListViewItem item = lvBorings.SelectedItems[0];
                if ((object)item.Tag == null)
                    return;

                EqRay ray = item.Tag as EqRay;
                if (ray == null)
                    return;

                mDir.Normalize();
                VecXYZ tmpVec = mDir * dbXPos.dValue;
                VecXYZ center = ray.Org + tmpVec;
                tmpVec = mDir * dbLength.dValue;
                ray = new EqRay(false, center, tmpVec);
                ray.Tag = dbDiameter.dValue;
                item.Tag = ray;
                this.InvalidateBuffer();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            SetMembersBack();
        }

        /// <summary>
        /// Adds one sub-menu item for each file in TimConSys. The item name holds the full path,
        /// which Bi_Click loads, and the text shows the file name without its extension. A missing
        /// folder ends in the catch, and the button then gets no items.
        /// </summary>
        private void InitExistingTimConsListBtn()
        {
            try
            {
                string[] fileNames = Directory.GetFiles(Globals.mStandardPath + "TimConSys");
                if (fileNames == null || fileNames.Length == 0)
                    return;
                this.btnOpenSaved.ShowSubItems = true;
                foreach (string outString in fileNames)
                {
                    string shortName = Path.GetFileNameWithoutExtension(outString);
                    ButtonItem bi = new ButtonItem(outString, shortName);
                    bi.Click += new System.EventHandler(this.Bi_Click);
                    btnOpenSaved.SubItems.Add(bi);

                }
                btnOpenSaved.Update();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Loads a saved connector into the dialog. It finds the node with machine number 20001,
        /// restores back cut and manufacturer, turns each 60003 node into a boring item and each
        /// 60005 node into a slot item, and deletes those nodes. CreateNcTreeBuffer places them
        /// again from the lists, so they are not saved twice. The loaded tree then replaces
        /// mTimberTree.
        /// </summary>
        private void Bi_Click(object sender, EventArgs e)
        {
            ButtonItem item = sender as ButtonItem;
            NCTreeStructW ncWood = new NCTreeStructW();
            bool load = ncWood.LoadFromXML(item.Name);
            if (!load)
                return;
            ncWood.SOLID_Compute(0);

            longArrayW boone = ncWood.BOUGH_GetTreeIDArray(0, 20001, 20001);
            if (boone == null || boone.Count == 0)
                return;
            txtName.Text = item.Text;
            ncWood.NODE_SetAsCurrent(boone.ItemVal(0));
            AttributeW value = ncWood.NODE_AttribGet("bc");
            if(value == null)
            {
                dbBackCut.dValue = 0;
            }
            else

                dbBackCut.dValue = double.Parse(value.cVal);


            value = ncWood.NODE_AttribGet("Fa");
            if (value == null)
            {
                cboGroup.Text = "";
                cboManu.Text = "";
            }
            else
            {
                string[] strs = value.cVal.Split(new char[] { '/' });
                if (strs != null)
                {
                    cboManu.Text = strs[0];
                    // Only the text between the first and second '/' goes into the group box.
                    if(strs.Length > 1)
                        cboGroup.Text = strs[1];
                }
            }

            lvBorings.Items.Clear();
            lvLapJoins.Items.Clear();
            longArrayW joinsGuid = ncWood.BOUGH_GetTreeIDArray(0, 60003, 60003);
            if (joinsGuid != null)
            {
                for (int i = 0; i < joinsGuid.Count; i++)
                {
                    FormularCut ct = new FormularCut(ncWood, joinsGuid.ItemVal(i), ePageTypes.BiegelimitN);

                    EqRay axis = ct.GetAxis();
                    // sizeY of the cut is taken as the boring diameter. CreateNcTreeBuffer casts
                    // it from Tag as a double.
                    axis.Tag = ct.sizeY;
                    lvBorings.Items.Add(this.mMdiParent.StrMan.FindStringByKey("Boring"));
                    lvBorings.Items[lvBorings.Items.Count - 1].Tag = axis;

                    ncWood.BOUGH_Delete(joinsGuid.ItemVal(i));
                }
            }

            longArrayW lapGuids = ncWood.BOUGH_GetTreeIDArray(0, 60005, 60005);

            for(int i = 0; lapGuids != null && i < lapGuids.Count; i++)
            {
                int actGuid = lapGuids.ItemVal(i);
                FormularCut ct = new FormularCut(ncWood, lapGuids.ItemVal(i), ePageTypes.BiegelimitN);

                EqRay axis = ct.GetAxis();
                LapJoinParam param = new LapJoinParam();
                param.mAxis = axis;
                param.mHeight = ct.sizeZ;
                param.mWidth = ct.sizeY;
                param.mRotX = ct.matrix.ComputeAxisRotation();

                lvLapJoins.Items.Add("Schlitz");
                lvLapJoins.Items[lvLapJoins.Items.Count - 1].Tag = param;
                ncWood.BOUGH_Delete(lapGuids.ItemVal(i));
            }

            // Later saves copy bough 2 from this loaded tree, now without its boring and slot
            // nodes.
            mTimberTree = ncWood;
            InvalidateBuffer();
        }

        /// <summary>
        /// Rebuilds the group list for the chosen manufacturer, with a blank first entry. When the
        /// manufacturer has no entry in mGroups (for example the blank item), the list holds only
        /// the blank entry.
        /// </summary>
        private void cboManu_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboGroup.Items.Clear();
            cboGroup.Items.Add("  ");
            KeyValue<string, List<string>> kv = GetManuFactor(this.cboManu.Items[cboManu.SelectedIndex].ToString(), mGroups);
            if (kv != null)
            {
                foreach (string str in kv.mValue)
                    cboGroup.Items.Add(str);
            }
        }

        /// <summary>
        /// Shows the hint for the current tab and step. The balloon is closed first and stays open
        /// until replaced. Steps past the last listed one (7 for borings, 6 and 7 for slots) show
        /// the final hint to edit values and press New.
        /// </summary>
        private void SetBallonText()
        {
            try
            {
                balloonTip1.CloseBalloon();
                balloonTip1.AutoClose = false;
                balloonTip1.AutoCloseTimeOut = 10;
                if(tiBoring.IsSelected)
                {
                    balloonTip1.SetBalloonCaption(this, "Bohrung erzeugen");

                    if (mStep == 1)
                        balloonTip1.SetBalloonText(this, "Richtung wählen");
                    else if (mStep == 2)
                        balloonTip1.SetBalloonText(this, "Punkt 1 für Bohrungsdurchmesser wählen");
                    else if (mStep == 3)
                        balloonTip1.SetBalloonText(this, "Punkt 2 für Bohrungsdurchmesser wählen");
                    else if (mStep == 4)
                        balloonTip1.SetBalloonText(this, "Punkt 3 für Bohrungsdurchmesser wählen");
                    else if (mStep == 5)
                        balloonTip1.SetBalloonText(this, "Startpunkt wählen");
                    else if (mStep == 6)
                        balloonTip1.SetBalloonText(this, "Endpunkt wählen");
                    else
                        balloonTip1.SetBalloonText(this, "Werte noch bearbeiten und mit Schalter \"Neu\" die Bohrung übernehmen");
                }
                else
                {
                    balloonTip1.SetBalloonCaption(this, "Schlitz erzeugen");
                    if (mStep == 1)
                        balloonTip1.SetBalloonText(this, "Richtung wählen");
                    else if (mStep == 2)
                        balloonTip1.SetBalloonText(this, "Referenzpunkt wählen");
                    else if (mStep == 3)
                        balloonTip1.SetBalloonText(this, "Punkt 1 für Schlitz wählen");
                    else if (mStep == 4)
                        balloonTip1.SetBalloonText(this, "Punkt 2 für Schlitz wählen");
                    else if (mStep == 5)
                        balloonTip1.SetBalloonText(this, "Höhe und Breite wählen");
                    else
                        balloonTip1.SetBalloonText(this, "Werte noch bearbeiten und mit Schalter \"Neu\" die Bohrung übernehmen");
                }
                balloonTip1.ShowBalloon(this);
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Asks for confirmation before closing. No sets DialogResult to None, so the form stays
        /// open, and returns false. Yes lets the base class finish.
        /// </summary>
        protected override bool EndOK()
        {
            if (System.Windows.Forms.MessageBox.Show(mMdiParent.StrMan.FindStringByKey("End-Roof_Constr"), Text, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                DialogResult = DialogResult.None;
                return false;
            }
            return base.EndOK();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container before the base class cleans up.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveTimConSysDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lvBorings = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.dbLength = new DoubleEdit.DoubleBox();
            this.dbXPos = new DoubleEdit.DoubleBox();
            this.dbDiameter = new DoubleEdit.DoubleBox();
            this.lblXPos = new DevComponents.DotNetBar.LabelX();
            this.lblLength = new DevComponents.DotNetBar.LabelX();
            this.lblDiameter = new DevComponents.DotNetBar.LabelX();
            this.btnNewBoring = new DevComponents.DotNetBar.ButtonX();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.dbBackCut = new DoubleEdit.DoubleBox();
            this.lblBackCut = new DevComponents.DotNetBar.LabelX();
            this.lblGroup = new DevComponents.DotNetBar.LabelX();
            this.lblManufactor = new DevComponents.DotNetBar.LabelX();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.btnBoringTakeOver = new DevComponents.DotNetBar.ButtonX();
            this.tiBoring = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.lvLapJoins = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.dbLapDepth = new DoubleEdit.DoubleBox();
            this.lblLabWidth = new DevComponents.DotNetBar.LabelX();
            this.dbLapPosX = new DoubleEdit.DoubleBox();
            this.btnNewLapJoin = new DevComponents.DotNetBar.ButtonX();
            this.dbLapWidth = new DoubleEdit.DoubleBox();
            this.lblLapDepth = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tiLabJoin = new DevComponents.DotNetBar.SuperTabItem();
            this.btnOpenSaved = new DevComponents.DotNetBar.ButtonX();
            this.cboManu = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cboGroup = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.balloonTip1 = new DevComponents.DotNetBar.BalloonTip();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            this.beaverView3DControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.beaverView3DControl1_MouseDown);
            this.beaverView3DControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.beaverView3DControl1_MouseMove);
            this.beaverView3DControl1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.beaverView3DControl1_MouseUp);
            // 
            // lblName
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lvBorings
            // 
            resources.ApplyResources(this.lvBorings, "lvBorings");
            this.lvBorings.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvBorings.HideSelection = false;
            this.lvBorings.Name = "lvBorings";
            this.lvBorings.UseCompatibleStateImageBehavior = false;
            this.lvBorings.View = System.Windows.Forms.View.List;
            this.lvBorings.SelectedIndexChanged += new System.EventHandler(this.lvBorings_SelectedIndexChanged);
            this.lvBorings.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvBorings_KeyUp);
            // 
            // dbLength
            // 
            this.dbLength.CreateMeasureText = true;
            this.dbLength.decimalPlaces = 0;
            this.dbLength.dValue = 0D;
            resources.ApplyResources(this.dbLength, "dbLength");
            this.dbLength.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbLength.Name = "dbLength";
            this.dbLength.Leave += new System.EventHandler(this.dbBoring_Leave);
            // 
            // dbXPos
            // 
            this.dbXPos.CreateMeasureText = true;
            this.dbXPos.decimalPlaces = 0;
            this.dbXPos.dValue = 0D;
            resources.ApplyResources(this.dbXPos, "dbXPos");
            this.dbXPos.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbXPos.Name = "dbXPos";
            this.dbXPos.Leave += new System.EventHandler(this.dbBoring_Leave);
            // 
            // dbDiameter
            // 
            this.dbDiameter.CreateMeasureText = true;
            this.dbDiameter.decimalPlaces = 0;
            this.dbDiameter.dValue = 0D;
            resources.ApplyResources(this.dbDiameter, "dbDiameter");
            this.dbDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbDiameter.Name = "dbDiameter";
            this.dbDiameter.Leave += new System.EventHandler(this.dbBoring_Leave);
            // 
            // lblXPos
            // 
            this.lblXPos.BackColor = System.Drawing.Color.Transparent;
            this.lblXPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblXPos, "lblXPos");
            this.lblXPos.Name = "lblXPos";
            // 
            // lblLength
            // 
            this.lblLength.BackColor = System.Drawing.Color.Transparent;
            this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblLength, "lblLength");
            this.lblLength.Name = "lblLength";
            // 
            // lblDiameter
            // 
            this.lblDiameter.BackColor = System.Drawing.Color.Transparent;
            this.lblDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblDiameter, "lblDiameter");
            this.lblDiameter.Name = "lblDiameter";
            // 
            // btnNewBoring
            // 
            this.btnNewBoring.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNewBoring.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.btnNewBoring, "btnNewBoring");
            this.btnNewBoring.Name = "btnNewBoring";
            this.btnNewBoring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNewBoring.Click += new System.EventHandler(this.btnNewBoring_Click);
            // 
            // labelItem1
            // 
            this.labelItem1.GlobalItem = false;
            this.labelItem1.Name = "labelItem1";
            // 
            // labelItem2
            // 
            this.labelItem2.GlobalItem = false;
            this.labelItem2.Name = "labelItem2";
            // 
            // dbBackCut
            // 
            this.dbBackCut.CreateMeasureText = true;
            this.dbBackCut.decimalPlaces = 0;
            this.dbBackCut.dValue = 0D;
            resources.ApplyResources(this.dbBackCut, "dbBackCut");
            this.dbBackCut.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbBackCut.Name = "dbBackCut";
            // 
            // lblBackCut
            // 
            this.lblBackCut.BackColor = System.Drawing.Color.Transparent;
            this.lblBackCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblBackCut, "lblBackCut");
            this.lblBackCut.Name = "lblBackCut";
            // 
            // lblGroup
            // 
            this.lblGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblGroup, "lblGroup");
            this.lblGroup.Name = "lblGroup";
            // 
            // lblManufactor
            // 
            this.lblManufactor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblManufactor, "lblManufactor");
            this.lblManufactor.Name = "lblManufactor";
            // 
            // tabControl
            // 
            this.tabControl.ControlBox.CloseBox.Name = "";
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.superTabControlPanel1);
            this.tabControl.Controls.Add(this.superTabControlPanel2);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabIndex = 1;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tiBoring,
            this.tiLabJoin});
            this.tabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.tabControl_SelectedTabChanged);
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.btnBoringTakeOver);
            this.superTabControlPanel1.Controls.Add(this.lvBorings);
            this.superTabControlPanel1.Controls.Add(this.dbLength);
            this.superTabControlPanel1.Controls.Add(this.lblDiameter);
            this.superTabControlPanel1.Controls.Add(this.dbXPos);
            this.superTabControlPanel1.Controls.Add(this.btnNewBoring);
            this.superTabControlPanel1.Controls.Add(this.dbDiameter);
            this.superTabControlPanel1.Controls.Add(this.lblLength);
            this.superTabControlPanel1.Controls.Add(this.lblXPos);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.tiBoring;
            // 
            // btnBoringTakeOver
            // 
            this.btnBoringTakeOver.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBoringTakeOver.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.btnBoringTakeOver, "btnBoringTakeOver");
            this.btnBoringTakeOver.Name = "btnBoringTakeOver";
            this.btnBoringTakeOver.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBoringTakeOver.Click += new System.EventHandler(this.btnBoringTakeOver_Click);
            // 
            // tiBoring
            // 
            this.tiBoring.AttachedControl = this.superTabControlPanel1;
            this.tiBoring.GlobalItem = false;
            this.tiBoring.Name = "tiBoring";
            resources.ApplyResources(this.tiBoring, "tiBoring");
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.lvLapJoins);
            this.superTabControlPanel2.Controls.Add(this.dbLapDepth);
            this.superTabControlPanel2.Controls.Add(this.lblLabWidth);
            this.superTabControlPanel2.Controls.Add(this.dbLapPosX);
            this.superTabControlPanel2.Controls.Add(this.btnNewLapJoin);
            this.superTabControlPanel2.Controls.Add(this.dbLapWidth);
            this.superTabControlPanel2.Controls.Add(this.lblLapDepth);
            this.superTabControlPanel2.Controls.Add(this.labelX3);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.tiLabJoin;
            // 
            // lvLapJoins
            // 
            resources.ApplyResources(this.lvLapJoins, "lvLapJoins");
            this.lvLapJoins.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvLapJoins.HideSelection = false;
            this.lvLapJoins.Name = "lvLapJoins";
            this.lvLapJoins.UseCompatibleStateImageBehavior = false;
            this.lvLapJoins.View = System.Windows.Forms.View.List;
            this.lvLapJoins.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvLapJoins_KeyUp);
            // 
            // dbLapDepth
            // 
            this.dbLapDepth.CreateMeasureText = true;
            this.dbLapDepth.decimalPlaces = 0;
            this.dbLapDepth.dValue = 0D;
            resources.ApplyResources(this.dbLapDepth, "dbLapDepth");
            this.dbLapDepth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbLapDepth.Name = "dbLapDepth";
            this.dbLapDepth.Leave += new System.EventHandler(this.dbLap_Leave);
            // 
            // lblLabWidth
            // 
            this.lblLabWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblLabWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblLabWidth, "lblLabWidth");
            this.lblLabWidth.Name = "lblLabWidth";
            // 
            // dbLapPosX
            // 
            this.dbLapPosX.CreateMeasureText = true;
            this.dbLapPosX.decimalPlaces = 0;
            this.dbLapPosX.dValue = 0D;
            resources.ApplyResources(this.dbLapPosX, "dbLapPosX");
            this.dbLapPosX.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbLapPosX.Name = "dbLapPosX";
            this.dbLapPosX.Leave += new System.EventHandler(this.dbLap_Leave);
            // 
            // btnNewLapJoin
            // 
            this.btnNewLapJoin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNewLapJoin.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.btnNewLapJoin, "btnNewLapJoin");
            this.btnNewLapJoin.Name = "btnNewLapJoin";
            this.btnNewLapJoin.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNewLapJoin.Click += new System.EventHandler(this.btnNewLapJoin_Click);
            // 
            // dbLapWidth
            // 
            this.dbLapWidth.CreateMeasureText = true;
            this.dbLapWidth.decimalPlaces = 0;
            this.dbLapWidth.dValue = 0D;
            resources.ApplyResources(this.dbLapWidth, "dbLapWidth");
            this.dbLapWidth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbLapWidth.Name = "dbLapWidth";
            this.dbLapWidth.Leave += new System.EventHandler(this.dbLap_Leave);
            // 
            // lblLapDepth
            // 
            this.lblLapDepth.BackColor = System.Drawing.Color.Transparent;
            this.lblLapDepth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblLapDepth, "lblLapDepth");
            this.lblLapDepth.Name = "lblLapDepth";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // tiLabJoin
            // 
            this.tiLabJoin.AttachedControl = this.superTabControlPanel2;
            this.tiLabJoin.GlobalItem = false;
            this.tiLabJoin.Name = "tiLabJoin";
            resources.ApplyResources(this.tiLabJoin, "tiLabJoin");
            // 
            // btnOpenSaved
            // 
            this.btnOpenSaved.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOpenSaved.AutoExpandOnClick = true;
            this.btnOpenSaved.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.btnOpenSaved, "btnOpenSaved");
            this.btnOpenSaved.Name = "btnOpenSaved";
            this.btnOpenSaved.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOpenSaved.Click += new System.EventHandler(this.btnOpenSaved_Click);
            // 
            // cboManu
            // 
            this.cboManu.DisplayMember = "Text";
            this.cboManu.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboManu.FormattingEnabled = true;
            resources.ApplyResources(this.cboManu, "cboManu");
            this.cboManu.Name = "cboManu";
            this.cboManu.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cboManu.SelectedIndexChanged += new System.EventHandler(this.cboManu_SelectedIndexChanged);
            // 
            // cboGroup
            // 
            this.cboGroup.DisplayMember = "Text";
            this.cboGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboGroup.FormattingEnabled = true;
            resources.ApplyResources(this.cboGroup, "cboGroup");
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SaveTimConSysDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboGroup);
            this.Controls.Add(this.cboManu);
            this.Controls.Add(this.btnOpenSaved);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lblManufactor);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.dbBackCut);
            this.Controls.Add(this.lblBackCut);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.Name = "SaveTimConSysDlg";
            this.Load += new System.EventHandler(this.SaveTimConSysDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.lblBackCut, 0);
            this.Controls.SetChildIndex(this.dbBackCut, 0);
            this.Controls.SetChildIndex(this.lblGroup, 0);
            this.Controls.SetChildIndex(this.lblManufactor, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.btnOpenSaved, 0);
            this.Controls.SetChildIndex(this.cboManu, 0);
            this.Controls.SetChildIndex(this.cboGroup, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.superTabControlPanel1.PerformLayout();
            this.superTabControlPanel2.ResumeLayout(false);
            this.superTabControlPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Controls created in InitializeComponent. The boring tab holds lvBorings and the
        /// dbLength, dbXPos and dbDiameter fields, and their Leave events go to dbBoring_Leave. The
        /// slot tab holds lvLapJoins and the dbLapWidth, dbLapDepth and dbLapPosX fields, which go
        /// to dbLap_Leave.
        /// </summary>
        private DevComponents.DotNetBar.LabelX lblName;
        private System.Windows.Forms.TextBox txtName;
        private DoubleEdit.DoubleBox dbLength;
        private DoubleEdit.DoubleBox dbXPos;
        private DoubleEdit.DoubleBox dbDiameter;
        private DevComponents.DotNetBar.LabelX lblXPos;
        private DevComponents.DotNetBar.LabelX lblLength;
        private DevComponents.DotNetBar.LabelX lblDiameter;
        private DevComponents.DotNetBar.ButtonX btnNewBoring;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.Controls.ListViewEx lvBorings;
        private DoubleEdit.DoubleBox dbBackCut;
        private DevComponents.DotNetBar.LabelX lblBackCut;
        private DevComponents.DotNetBar.LabelX lblGroup;
        private DevComponents.DotNetBar.LabelX lblManufactor;
        private DevComponents.DotNetBar.SuperTabControl tabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.Controls.ListViewEx lvLapJoins;
        private DoubleEdit.DoubleBox dbLapDepth;
        private DevComponents.DotNetBar.LabelX lblLabWidth;
        private DoubleEdit.DoubleBox dbLapPosX;
        private DevComponents.DotNetBar.ButtonX btnNewLapJoin;
        private DoubleEdit.DoubleBox dbLapWidth;
        private DevComponents.DotNetBar.LabelX lblLapDepth;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.SuperTabItem tiLabJoin;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem tiBoring;
        private DevComponents.DotNetBar.ButtonX btnOpenSaved;
        private DevComponents.DotNetBar.ButtonX btnBoringTakeOver;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboManu;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cboGroup;
        /// <summary>
        /// Shows the step hints that SetBallonText sets. It stays open until SetBallonText closes
        /// it at the next change.
        /// </summary>
        private DevComponents.DotNetBar.BalloonTip balloonTip1;
    }
}
