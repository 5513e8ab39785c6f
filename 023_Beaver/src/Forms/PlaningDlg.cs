/*
 * Places planing machinings on the components handed to the dialog, builds them in a preview
 * buffer and later writes them into the NC tree. The user's choices are kept in static fields, so
 * they carry over to the next opening of the dialog, and most control handlers compare a control
 * with its static and call InvalidateBuffer only on a real change. DoInBuffer places the planing
 * and records the new CNC ids in mPlaningCNCs. ReplaceComponents reads those ids for a collision
 * warning, copies the buffer components into the tree with undo, and refreshes their solids in the
 * view. SaveAsStandard and FromStandard write and read the settings as XML.
 */
namespace Beaver.Forms
{
    using BeaverDll.Common;
    using MCppLink;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.IO;
    using System.Collections.Generic;
    using Beaver.Undo;
    using Button = System.Windows.Forms.Button;
    using Label = System.Windows.Forms.Label;
    using TextBox = System.Windows.Forms.TextBox;
    using View3D = BeaverDll.View3D;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DoubleEdit;
    using MaterialDlg;

    /// <summary>
    /// The component arrays mCompoIDs, mCompoDirs and mBufferIDs, the count mCntCompo and TBuffer
    /// are used here without being declared, so they come from ComponentPreviewBaseDlg.
    /// </summary>
    public class PlaningDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Set only by DoInBuffer, for the first component, in buffer units. It is scaled by 0.01
        /// when it is used to centre the preview.
        /// </summary>
        private VecXYZ mPlacePoint1;
        /// <summary>
        /// Static, like the flags below: every instance shares it, and it keeps its value between
        /// openings. The length is used only while mbCompleteLen is false.
        /// </summary>
        private static double mdPlaningLength = 60.0;
        private static bool mbLinks = false;
        private static bool mbUnten = false;
        private static bool mbRechts = false;
        private static bool mbOben = true;
        private static bool mbDickenhobeln = false;
        /// <summary>
        /// Neither SaveAsStandard nor FromStandard handles this flag, unlike the other settings
        /// here.
        /// </summary>
        private static bool mbCompleteLen = false;
        private DoubleBox doubleBoxLength;
        private Label label1;
        private System.Windows.Forms.Label labelWarnings;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCompleteLength;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxThicknessplaning;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxLinks;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxUnten;
        private GroupPanel groupBox1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxOben;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRechts;
        private GroupPanel groupBoxWarnings;
        private ButtonX btnAttributeGroup;
        private ButtonX btnAttrib;
        private GroupPanel gpFaces;
        private PictureBox picBoxMaterial;
        private LabelX lblMatName;
        private LabelX labelX1;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbNoPlaning;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbCreateFaces;
        private IContainer components;
        /// <summary>
        /// Holds the settings for XML serialization. FromStandard replaces it with the deserialized
        /// object.
        /// </summary>
        private Defaults.PlaningDlg mDefaults = new Defaults.PlaningDlg();
        /// <summary>
        /// CNC ids created by the last DoInBuffer run. The list is cleared at the start of that run
        /// and read by ReplaceComponents for the collision test.
        /// </summary>
        private intCollection mPlaningCNCs = new intCollection();
        /// <summary>
        /// Machine type codes passed to CNC_TestPosInBodyWithConnectedCNCs. Both constructors add
        /// the same six values in the same order.
        /// </summary>
        private longArrayW mMachineTypes = new longArrayW();
        /// <summary>
        /// Two localized strings joined by a newline. It is shown both in the warning label and in
        /// the replace message box.
        /// </summary>
        private string mWarningText = "";

        /// <summary>
        /// Constructor for use with a main window. Unlike the other constructor, it calls neither
        /// InitializePreview nor the complete-length sync.
        /// </summary>
        public PlaningDlg(MDIParent parent, ChildViewBase ChildView, string sCaption)
            : base(parent, ChildView)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Text = sCaption;
            this.mWarningText = mMdiParent.StrMan.FindStringByKey("Vebindgn-Im-Gehobltn") + "\n" +
                mMdiParent.StrMan.FindStringByKey("No-Pass-Exact");

            this.mMachineTypes.Add(1703);
            this.mMachineTypes.Add(1702);
            this.mMachineTypes.Add(1001);
            this.mMachineTypes.Add(1000);
            this.mMachineTypes.Add(502);
            this.mMachineTypes.Add(503);
            
        }

        public PlaningDlg(View3D.D3DSolidModel model, MCppLink.NCTreeStructW tree, BeaverRes.StringManager stringMan)
            : base(model, tree, stringMan)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Text = stringMan.genRL.Hoblg;
            this.mWarningText = mStringMan.FindStringByKey("Vebindgn-Im-Gehobltn") + "\n" +
                mStringMan.FindStringByKey("No-Pass-Exact");

            this.mMachineTypes.Add(1703);
            this.mMachineTypes.Add(1702);
            this.mMachineTypes.Add(1001);
            this.mMachineTypes.Add(1000);
            this.mMachineTypes.Add(502);
            this.mMachineTypes.Add(503);

            InitializePreview();
            // Only DoInBuffer sets mPlacePoint1, so it is non-null here only if a placement
            // already ran during InitializePreview. The 0.01 factor goes from buffer units to
            // model units, so (500, 200, 0) becomes (5, 2, 0).
            if (this.mPlacePoint1 != null)
            {
                VecXYZ p1 = this.mPlacePoint1 * 0.01;
                base.mModelCenter = new fXYZ(p1.fX, p1.fY, p1.fZ);                
            }
            // Calling the handler with nulls aligns the static mbCompleteLen with the checkbox. If
            // an earlier dialog left the flag true and the box is unchecked, the flag is reset to
            // false and the buffer is invalidated.
            this.checkBoxCompleteLength_CheckedChanged(null, null);
        }

        /// <summary>
        /// The designer container is disposed only on explicit disposal. The base class then
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void ReplaceComponents()
        {
            bool bWarning = false;
            // Once one CNC reports a hit, the remaining ones are not tested, so at most one
            // message box appears however many collide.
            foreach (intObj i in this.mPlaningCNCs)
            {
                if (!bWarning)
                {
                    longArrayW res = TBuffer().CNC_TestPosInBodyWithConnectedCNCs(i.mVal, mMachineTypes, 0.001);
                    if (res != null && res.Count > 0)
                        bWarning = true;
                }
            }
            if (bWarning)
                DevComponents.DotNetBar.MessageBoxEx.Show(this.mWarningText, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);            

            // Without a main window there is no view or project here, so a separate replace method
            // runs. That path skips the undo, renumbering and attribute steps below.
            if (mMdiParent == null)
            {
                this.ReplaceComponentsForAllplan();
                return;
            }

            UndoNcTreeObj undoObj = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
            undoObj.text = this.Text;

            int cnt = mCntCompo;
            for (int i = 0; i < cnt; i++)
            {
                // Components with a negative id or no direction plane are left untouched. The
                // renumbering loop uses the same test.
                if (mCompoIDs[i] >= 0 && mCompoDirs[i] != null)
                {
                    int I = mCompoIDs[i];

                    // Copies component I's subtree into a scratch tree for undo. It then collects
                    // the ids of type 83010 below it, the same type DoInBuffer deletes as faces,
                    // and removes their view objects before the replace.
                    NCTreeStructW treeDelRoof = new NCTreeStructW(false);
                    int delRoofId = treeDelRoof.BOUGH_InsertNode(0, true, mMdiParent.NcTree, I);
                    longArrayW roofIds = treeDelRoof.BOUGH_GetTreeIDArray(delRoofId, 83010, 83010);
                    if (roofIds != null && roofIds.Count > 0)
                        for (int j = 0; j < roofIds.Count; j++)
                            mMdiParent.view.DeleteBoughObjects(roofIds.ItemVal(j));

                    // A failed replace, solid computation or an empty solid collection leaves the
                    // old tessellation in place. The old component goes to undo as soon as its
                    // replace succeeds, whatever its solids give.
                    if (mMdiParent.NcTree.BOUGH_Replace(I, TBuffer(), mBufferIDs[i]))
                    {
                        undoObj.AddPartialTree(treeDelRoof, delRoofId, I);
                        // With cntSolid = 3, solid 0 replaces the tessellation object of I, and
                        // solids 1 and 2 are added as further objects.
                        if (mMdiParent.NcTree.SOLID_Compute(I))
                        {
                            int cntSolid = mMdiParent.NcTree.SOLID_CollectionCreate(I);
                            if (cntSolid > 0)
                            {
                                View3D.XModel.MBaseObj solidObj = View3D.XModel.MBaseObj.CreateFromSolid(mMdiParent.NcTree, 0);
                                if (solidObj != null)
                                {
                                    mMdiParent.view.DeleteTesselObj(I);
                                    mMdiParent.view.AddTesselObj(solidObj);
                                }
                                if (cntSolid > 1)
                                {
                                    for (int j = 1; j < cntSolid; j++)
                                    {
                                        solidObj = View3D.XModel.MBaseObj.CreateFromSolid(mMdiParent.NcTree, j);
                                        if (solidObj != null)
                                            mMdiParent.view.AddTesselObj(solidObj);
                                    }
                                }

                            }
                        }
                    }
                }
            }
            //Neunr generieren
            for (int i = 0; i < cnt; i++)
            {
                // Renumbering runs in its own loop, so it starts only after every component has
                // been replaced.
                if (mCompoIDs[i] >= 0 && mCompoDirs[i] != null)
                {
                    mMdiParent.project.RoofNumbersAutoCut(mCompoIDs[i]);
                }
            }

            // Attributes are set on every buffer id, including ids of components the replace loop
            // skipped.
            List<int> attribRIds = new List<int>();
            foreach (int id in mBufferIDs)
                attribRIds.Add(id);
            mMdiParent.SetAttributeMarco(attribRIds, this.mAttribGroup);
            mMdiParent.SetAttributes(attribRIds, this.mAttrib);

            // The undo entry is added only while the undo object is not disposed.
            if (!undoObj.disposed)
                mMdiParent.AddUndo(undoObj);
        }

        /// <summary>
        /// Rebuilds the planing of each component in the buffer from the static settings. It also
        /// refreshes the warning label from a collision test on each newly placed CNC.
        /// </summary>
        protected override void DoInBuffer()
        {
            this.mPlaningCNCs.Clear();
            // Direction planes use units 100 times smaller than the buffer. A plane point X of 1.5
            // becomes 150 in the ray, while the normal is taken unscaled.
            float scale = 100f;
            int cnt = mCntCompo;
            Beaver.Common.TreeCNC tree = new Beaver.Common.TreeCNC(TBuffer());
            bool bWarning = false;
            for (int i = 0; i < cnt; i++)
            {
                FormularCut hobel = new FormularCut(TBuffer(), mBufferIDs[i], ePageTypes.PT_3D_ORTHO);
                int id = this.mBufferIDs[i];
                EqPlane eq1 = this.mCompoDirs[i];
                EqRayW eq = new EqRayW(eq1.P.X * scale, eq1.P.Y * scale,
                    eq1.P.Z * scale, eq1.N.X, eq1.N.Y, eq1.N.Z);
                int pos = TBuffer().NODE_ComponentIsPointOnBegin(this.mBufferIDs[i], eq);

                // A negative result skips the component. Values 0 and 1 are swapped, so a result
                // of 0 gives pos 1, which later picks ax.NewP1 as the place point.
                if (pos >= 0)
                {
                    pos = 1 - pos;
                    int macType = 1400; //Default-Typ

                    //Falls das alte Hobeln-Units entfernt werden sollen...
                    tree.DeletePlaningMachiningUnit(id, macType, pos, mbDickenhobeln);
                    // An existing planing unit of type 1400 and a face of type 83010 at this end
                    // are deleted before the new planing is placed.
                    tree.DeletePlaningFace(id, 83010, pos, mbDickenhobeln);

                    // With mbCompleteLen set, the length passed is 0.0. Otherwise it is the static
                    // length, 60 unless changed.
                    double dLength = mdPlaningLength;
                    if (mbCompleteLen)
                        dLength = 0.0;
                    // Without a main window (model/tree constructor) there is no project, so
                    // the default depth 0.2 is taken, as in the roof section view.
                    double dT = mMdiParent != null ?
                        mMdiParent.mProject.defaultValues.PlaningDepth : 0.2;
                    int cncId = tree.PlacePlaning(hobel, pos, dLength, dT, mbDickenhobeln, mbLinks,
                        mbOben, mbRechts, mbUnten, null);
                    // Only a positive id counts as success. That id drives face creation, the
                    // warning test here and the one in ReplaceComponents.
                    if (cncId > 0)
                    {
                        this.CreatePlaningFaces(cncId, mBufferIDs[i], pos, tree, dT);

                        this.mPlaningCNCs.Add(cncId);

                        // Only the first component sets mPlacePoint1. It takes the axis midpoint
                        // when mbDickenhobeln is set, and otherwise the axis end chosen by pos.
                        if (i == 0)
                        {
                            EqRay ax = new FormularCut(TBuffer(), id, ePageTypes.PT_3D_ORTHO).GetAxis();
                            if (mbDickenhobeln)
                                this.mPlacePoint1 = ax.Org + ax.Dir * 0.5;
                            else if (pos == 1)
                                this.mPlacePoint1 = ax.NewP1;
                            else
                                this.mPlacePoint1 = ax.NewP2;
                        }
                        // Unlike ReplaceComponents, every placed CNC is tested here. The result
                        // only chooses the text of the warning label.
                        longArrayW res = TBuffer().CNC_TestPosInBodyWithConnectedCNCs(cncId, mMachineTypes, 0.001);
                        if (res != null && res.Count > 0)
                            bWarning = true;
                    }
                    else
                    {
                        // A failed placement clears the view boxes of the main window, where there
                        // is one, and reports an error, but the loop goes on with the remaining
                        // components.
                        if (mMdiParent != null)
                            mMdiParent.view.ClearBoxes();
                        DevComponents.DotNetBar.MessageBoxEx.Show(
                            mStringMan.err.Err_MSG_Hobl);
                    }
                }
            }
            if (bWarning)
                this.labelWarnings.Text = this.mWarningText;
            else
                labelWarnings.Text = mStringMan.FindStringByKey("keine");
        }

        /// <summary>
        /// Returns without doing anything while cbCreateFaces is unchecked. Otherwise it passes the
        /// cbNoPlaning state, the material name from lblMatName and the depth dT on. Exceptions are
        /// logged rather than thrown, so the loop in DoInBuffer goes on.
        /// </summary>
        private void CreatePlaningFaces(int planingID, int timberID, int rl, Beaver.Common.TreeCNC cnc, double dT)
        {
            try
            {
                if (!cbCreateFaces.Checked)
                    return;

                cnc.CreatePlaningFaces(TBuffer(), planingID, timberID, rl, cbNoPlaning.Checked, mbDickenhobeln,
                    lblMatName.Text, mStringMan.FindStringByKey("PlaningFace"), dT);                                        
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Draws preview helpers for each component into the running collection, after clearing
        /// earlier ones: the line P1–P2, green points at both ends, and a red arrow. The arrow
        /// starts where that line meets the component's XZ plane.
        /// </summary>
        private void ShowRefPoints(VecXYZ P1m, VecXYZ P2m)
        {
            VecXYZ P1 = P1m * 0.01;
            VecXYZ P2 = P2m * 0.01;
            if (this.mCntCompo <= 0)
                return;
            try
            {

                this.beaverView3DControl1.ClearRunningObjs();
                View3D.D3DSolidModel model = this.beaverView3DControl1.D3DModelCache;
                for (int i = 0; i < this.mCntCompo; i++)
                {
                    FormularCut hobel = new FormularCut(this.TBuffer(), mBufferIDs[i], ePageTypes.PT_3D_ORTHO);
                    // The axis is taken at half the component's Z size and scaled by 0.01, like P1
                    // and P2.
                    EqRay eq = hobel.GetAxis(0.0, 0.5 * hobel.sizeZ) * 0.01;
                    VecXYZ P12 = (hobel.GetPlaneXZ(0) * 0.01).Intersection(P1, P2);
                    VecXYZ P22 = new VecXYZ();
                    if (!mbDickenhobeln)
                    {
                        VecXYZ dir31 = new VecXYZ(eq.Dir);
                        dir31.Normalize();
                        // The arrow runs along the axis for the planing length. With the default
                        // 60, it ends 0.6 model units from its start.
                        P22 = P12 + dir31 * (mdPlaningLength * 0.01);
                    }
                    else
                        P22 = eq.NewP2;
                    View3D.XModel.Line3DObj line = new View3D.XModel.Line3DObj(P1, P2, Color.DarkCyan);
                    if (line != null)
                        model.runningCollection.Add(line);
                    View3D.XModel.PointObj point = new View3D.XModel.PointObj(P1);
                    if (point != null)
                    {
                        point.color = Color.Green;
                        point.sizeInPixel = 3;
                        model.runningCollection.Add(point);
                    }
                    View3D.XModel.PointObj point2 = new View3D.XModel.PointObj(P2);
                    if (point2 != null)
                    {
                        point2.color = Color.Green;
                        point2.sizeInPixel = 3;
                        model.runningCollection.Add(point2);
                    }
                    View3D.XModel.ArrowObj arrow = new View3D.XModel.ArrowObj(P12, P22);
                    if (arrow != null)
                    {
                        arrow.color = Color.Red;
                        arrow.arrowLengthInPixel = 8;
                        arrow.arrowWidthInPixel = 4;
                        model.runningCollection.Add(arrow);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Copies the statics and the three face controls into mDefaults and overwrites
        /// PlaningDlg.xml under the standard path. It returns false whether or not the write
        /// succeeds, and errors are only logged.
        /// </summary>
        protected override bool SaveAsStandard()
        {
            StreamWriter wr = null;
            try
            {
                this.mDefaults.mbDickenhobeln = mbDickenhobeln;
                this.mDefaults.mbLinks = mbLinks;
                this.mDefaults.mbOben = mbOben;
                this.mDefaults.mbRechts = mbRechts;
                this.mDefaults.mbUnten = mbUnten;
                this.mDefaults.mdPlaningLength = mdPlaningLength;
                mDefaults.mMaterial = this.lblMatName.Text;
                mDefaults.mbWithFaces = this.cbCreateFaces.Checked;
                mDefaults.mbWithoutPlaning = this.cbNoPlaning.Checked;
                
                XmlSerializer xml = new XmlSerializer(typeof(Defaults.PlaningDlg));
                wr = new StreamWriter(Globals.mStandardPath + "XmlFiles\\" + "PlaningDlg.xml", false);
                xml.Serialize(wr, mDefaults);
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (wr != null)
                    wr.Close();
            }
            return false;
        }

        /// <summary>
        /// Restores the settings from PlaningDlg.xml. A missing or unreadable file is logged and
        /// leaves the current values in place.
        /// </summary>
        protected override void FromStandard()
        {
            FileStream rd = null;
            try
            {
                XmlSerializer xml = new XmlSerializer(typeof(Defaults.PlaningDlg));
                rd =
                    new FileStream(Globals.mStandardPath + "XmlFiles\\" + "PlaningDlg.xml", FileMode.Open);
                mDefaults = (Defaults.PlaningDlg)xml.Deserialize(rd);
                // Each chained assignment sets the static before the control. The thickness and
                // reference handlers therefore see no difference and do not invalidate. The two
                // face checkboxes invalidate on any change of state.
                this.doubleBoxLength.dValue = mdPlaningLength = this.mDefaults.mdPlaningLength;
                this.checkBoxThicknessplaning.Checked = mbDickenhobeln = this.mDefaults.mbDickenhobeln;
                this.checkBoxLinks.Checked = mbLinks = this.mDefaults.mbLinks;
                this.checkBoxOben.Checked = mbOben = this.mDefaults.mbOben;
                this.checkBoxRechts.Checked = mbRechts = this.mDefaults.mbRechts;
                this.checkBoxUnten.Checked = mbUnten = this.mDefaults.mbUnten;
                this.lblMatName.Text = mDefaults.mMaterial;
                this.cbCreateFaces.Checked = mDefaults.mbWithFaces;
                this.cbNoPlaning.Checked = mDefaults.mbWithoutPlaning;
                ViewManager.RefreshMaterialPreview(this.picBoxMaterial, lblMatName.Text);
                // On the first call, PlaningDlg_Load invalidates right after this method, so the
                // buffer is not invalidated here.
                if (!mbFirstCall)
                    this.InvalidateBuffer();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (rd != null)
                    rd.Close();
            }
            return;
        }

        /// <summary>
        /// Disables the length box while the complete length is used, then lets the base class
        /// invalidate.
        /// </summary>
        protected override void InvalidateBuffer()
        {
            this.doubleBoxLength.Enabled = !mbCompleteLen;
            base.InvalidateBuffer();
        }

        /// <summary>
        /// Besides layout, this wires the events. The length box commits only on Leave, the four
        /// reference boxes share checkBoxRef_CheckedChanged, and Load runs PlaningDlg_Load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Beaver.Forms.PlaningDlg));
            fXYZ xyz = new BeaverDll.Common.fXYZ();
            VisualAngles angles = new BeaverDll.Common.VisualAngles();
            this.doubleBoxLength = new DoubleEdit.DoubleBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelWarnings = new System.Windows.Forms.Label();
            this.checkBoxCompleteLength = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxThicknessplaning = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxOben = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRechts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxUnten = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxLinks = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxWarnings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnAttributeGroup = new DevComponents.DotNetBar.ButtonX();
            this.btnAttrib = new DevComponents.DotNetBar.ButtonX();
            this.gpFaces = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.picBoxMaterial = new System.Windows.Forms.PictureBox();
            this.lblMatName = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cbNoPlaning = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCreateFaces = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1.SuspendLayout();
            this.groupBoxWarnings.SuspendLayout();
            this.gpFaces.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMaterial)).BeginInit();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = xyz;
            this.beaverView3DControl1.visualDirection = angles;
            // 
            // doubleBoxLength
            // 
            this.doubleBoxLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLength.decimalPlaces = 0;
            this.doubleBoxLength.dValue = 0;
            resources.ApplyResources(this.doubleBoxLength, "doubleBoxLength");
            this.doubleBoxLength.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxLength.Name = "doubleBoxLength";
            this.doubleBoxLength.Leave += new System.EventHandler(this.doubleBoxLength_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelWarnings
            // 
            this.labelWarnings.BackColor = System.Drawing.SystemColors.Info;
            resources.ApplyResources(this.labelWarnings, "labelWarnings");
            this.labelWarnings.Name = "labelWarnings";
            // 
            // checkBoxCompleteLength
            // 
            this.checkBoxCompleteLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxCompleteLength, "checkBoxCompleteLength");
            this.checkBoxCompleteLength.Name = "checkBoxCompleteLength";
            this.checkBoxCompleteLength.TabStop = false;
            this.checkBoxCompleteLength.CheckedChanged += new System.EventHandler(this.checkBoxCompleteLength_CheckedChanged);
            // 
            // checkBoxThicknessplaning
            // 
            this.checkBoxThicknessplaning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxThicknessplaning, "checkBoxThicknessplaning");
            this.checkBoxThicknessplaning.Name = "checkBoxThicknessplaning";
            this.checkBoxThicknessplaning.TabStop = false;
            this.checkBoxThicknessplaning.CheckedChanged += new System.EventHandler(this.checkBoxThicknessplaning_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox1.Controls.Add(this.checkBoxOben);
            this.groupBox1.Controls.Add(this.checkBoxRechts);
            this.groupBox1.Controls.Add(this.checkBoxUnten);
            this.groupBox1.Controls.Add(this.checkBoxLinks);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox1.Style.BackColorGradientAngle = 90;
            this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderBottomWidth = 1;
            this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderLeftWidth = 1;
            this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderRightWidth = 1;
            this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderTopWidth = 1;
            this.groupBox1.Style.CornerDiameter = 4;
            this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxOben
            // 
            this.checkBoxOben.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxOben.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxOben, "checkBoxOben");
            this.checkBoxOben.Name = "checkBoxOben";
            this.checkBoxOben.TabStop = false;
            this.checkBoxOben.CheckedChanged += new System.EventHandler(this.checkBoxRef_CheckedChanged);
            // 
            // checkBoxRechts
            // 
            this.checkBoxRechts.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxRechts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRechts, "checkBoxRechts");
            this.checkBoxRechts.Name = "checkBoxRechts";
            this.checkBoxRechts.TabStop = false;
            this.checkBoxRechts.CheckedChanged += new System.EventHandler(this.checkBoxRef_CheckedChanged);
            // 
            // checkBoxUnten
            // 
            this.checkBoxUnten.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUnten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxUnten, "checkBoxUnten");
            this.checkBoxUnten.Name = "checkBoxUnten";
            this.checkBoxUnten.TabStop = false;
            this.checkBoxUnten.CheckedChanged += new System.EventHandler(this.checkBoxRef_CheckedChanged);
            // 
            // checkBoxLinks
            // 
            this.checkBoxLinks.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxLinks.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxLinks, "checkBoxLinks");
            this.checkBoxLinks.Name = "checkBoxLinks";
            this.checkBoxLinks.TabStop = false;
            this.checkBoxLinks.CheckedChanged += new System.EventHandler(this.checkBoxRef_CheckedChanged);
            // 
            // groupBoxWarnings
            // 
            this.groupBoxWarnings.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxWarnings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxWarnings.Controls.Add(this.labelWarnings);
            resources.ApplyResources(this.groupBoxWarnings, "groupBoxWarnings");
            this.groupBoxWarnings.Name = "groupBoxWarnings";
            this.groupBoxWarnings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxWarnings.Style.BackColorGradientAngle = 90;
            this.groupBoxWarnings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxWarnings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxWarnings.Style.BorderBottomWidth = 1;
            this.groupBoxWarnings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxWarnings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxWarnings.Style.BorderLeftWidth = 1;
            this.groupBoxWarnings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxWarnings.Style.BorderRightWidth = 1;
            this.groupBoxWarnings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxWarnings.Style.BorderTopWidth = 1;
            this.groupBoxWarnings.Style.CornerDiameter = 4;
            this.groupBoxWarnings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxWarnings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxWarnings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxWarnings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxWarnings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnAttributeGroup
            // 
            this.btnAttributeGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAttributeGroup.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.btnAttributeGroup, "btnAttributeGroup");
            this.btnAttributeGroup.Name = "btnAttributeGroup";
            this.btnAttributeGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnAttributeGroup.Click += new System.EventHandler(this.btnAttributeGroup_Click);
            // 
            // btnAttrib
            // 
            this.btnAttrib.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAttrib.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.btnAttrib, "btnAttrib");
            this.btnAttrib.Name = "btnAttrib";
            this.btnAttrib.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btnAttrib.Click += new System.EventHandler(this.btnAttrib_Click);
            // 
            // gpFaces
            // 
            this.gpFaces.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpFaces.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpFaces.Controls.Add(this.picBoxMaterial);
            this.gpFaces.Controls.Add(this.lblMatName);
            this.gpFaces.Controls.Add(this.labelX1);
            this.gpFaces.Controls.Add(this.cbNoPlaning);
            this.gpFaces.Controls.Add(this.cbCreateFaces);
            resources.ApplyResources(this.gpFaces, "gpFaces");
            this.gpFaces.Name = "gpFaces";
            this.gpFaces.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpFaces.Style.BackColorGradientAngle = 90;
            this.gpFaces.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpFaces.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFaces.Style.BorderBottomWidth = 1;
            this.gpFaces.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpFaces.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFaces.Style.BorderLeftWidth = 1;
            this.gpFaces.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFaces.Style.BorderRightWidth = 1;
            this.gpFaces.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFaces.Style.BorderTopWidth = 1;
            this.gpFaces.Style.CornerDiameter = 4;
            this.gpFaces.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpFaces.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpFaces.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpFaces.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpFaces.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // picBoxMaterial
            // 
            resources.ApplyResources(this.picBoxMaterial, "picBoxMaterial");
            this.picBoxMaterial.Name = "picBoxMaterial";
            this.picBoxMaterial.TabStop = false;
            this.picBoxMaterial.Click += new System.EventHandler(this.picBoxMaterial_Click);
            // 
            // lblMatName
            // 
            this.lblMatName.BackColor = System.Drawing.Color.Transparent;
            this.lblMatName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblMatName, "lblMatName");
            this.lblMatName.Name = "lblMatName";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // cbNoPlaning
            // 
            this.cbNoPlaning.BackColor = System.Drawing.Color.Transparent;
            this.cbNoPlaning.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbNoPlaning, "cbNoPlaning");
            this.cbNoPlaning.Name = "cbNoPlaning";
            this.cbNoPlaning.TabStop = false;
            this.cbNoPlaning.CheckedChanged += new System.EventHandler(this.cbNoPlaning_CheckedChanged);
            // 
            // cbCreateFaces
            // 
            this.cbCreateFaces.BackColor = System.Drawing.Color.Transparent;
            this.cbCreateFaces.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCreateFaces, "cbCreateFaces");
            this.cbCreateFaces.Name = "cbCreateFaces";
            this.cbCreateFaces.TabStop = false;
            this.cbCreateFaces.CheckedChanged += new System.EventHandler(this.cbCreateFaces_CheckedChanged);
            // 
            // PlaningDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gpFaces);
            this.Controls.Add(this.btnAttrib);
            this.Controls.Add(this.btnAttributeGroup);
            this.Controls.Add(this.groupBoxWarnings);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxThicknessplaning);
            this.Controls.Add(this.checkBoxCompleteLength);
            this.Controls.Add(this.doubleBoxLength);
            this.Controls.Add(this.label1);
            this.Name = "PlaningDlg";
            this.Load += new System.EventHandler(this.PlaningDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.doubleBoxLength, 0);
            this.Controls.SetChildIndex(this.checkBoxCompleteLength, 0);
            this.Controls.SetChildIndex(this.checkBoxThicknessplaning, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBoxWarnings, 0);
            this.Controls.SetChildIndex(this.btnAttributeGroup, 0);
            this.Controls.SetChildIndex(this.btnAttrib, 0);
            this.Controls.SetChildIndex(this.gpFaces, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBoxWarnings.ResumeLayout(false);
            this.gpFaces.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMaterial)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only a real change of state updates mbDickenhobeln and invalidates. The flag chooses the
        /// axis midpoint over an axis end in DoInBuffer and ShowRefPoints.
        /// </summary>
        private void checkBoxThicknessplaning_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxThicknessplaning.Checked != mbDickenhobeln)
            {
                if (checkBoxThicknessplaning.Checked)
                    mbDickenhobeln = true;
                else
                    mbDickenhobeln = false;
                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// The length box is disabled or enabled by InvalidateBuffer, which runs here only when the
        /// state changes.
        /// </summary>
        private void checkBoxCompleteLength_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCompleteLength.Checked != mbCompleteLen)
            {
                mbCompleteLen = checkBoxCompleteLength.Checked;
                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// Ignored while mbFirstCall is set. Any number of changed boxes leads to a single
        /// InvalidateBuffer.
        /// </summary>
        private void checkBoxRef_CheckedChanged(object sender, EventArgs e)
        {
            if (mbFirstCall) return;
            bool bChanged = false;
            if (checkBoxLinks.Checked != mbLinks)
            {
                if (checkBoxLinks.Checked)
                    mbLinks = true;
                else
                    mbLinks = false;
                bChanged = true;
            }
            if (checkBoxOben.Checked != mbOben)
            {
                if (checkBoxOben.Checked)
                    mbOben = true;
                else
                    mbOben = false;
                bChanged = true;
            }
            if (checkBoxRechts.Checked != mbRechts)
            {
                if (checkBoxRechts.Checked)
                    mbRechts = true;
                else
                    mbRechts = false;
                bChanged = true;
            }
            if (checkBoxUnten.Checked != mbUnten)
            {
                if (checkBoxUnten.Checked)
                    mbUnten = true;
                else
                    mbUnten = false;
                bChanged = true;
            }
            if (bChanged)
                this.InvalidateBuffer();
        }

        private void PlaningDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // The attribute buttons are disabled without a main window, whose attribute
                // dialogs they open, and when neither of the sound checks 7000 or 7001 succeeds.
                if (this.mMdiParent == null
                    || (!this.mMdiParent.mSounder.IsSoundAvailable((short)7000)
                    && !this.mMdiParent.mSounder.IsSoundAvailable((short)7001)))
                {
                    this.btnAttrib.Enabled = false;
                    this.btnAttributeGroup.Enabled = false;
                }

                // FromStandard skips invalidating while mbFirstCall is set, so the invalidation
                // comes here once the defaults are in place. Clearing mbFirstCall afterwards lets
                // the reference boxes react to clicks.
                this.FromStandard();
                this.InvalidateBuffer();
                this.mbFirstCall = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Only a valid value that differs by more than 0.01 is taken. Going from 60 to 60.005 is
        /// ignored, while 60 to 80 stores 80 and invalidates.
        /// </summary>
        private void doubleBoxLength_Leave(object sender, EventArgs e)
        {
            if (doubleBoxLength.bValueOK
                && Math.Abs(doubleBoxLength.dValue - mdPlaningLength) > 0.01)
            {
                mdPlaningLength = doubleBoxLength.dValue;
                InvalidateBuffer();
            }
        }

        /// <summary>
        /// Opens the main window's attribute macro dialog on mAttribGroup, which ReplaceComponents
        /// applies later. The button is disabled without a main window.
        /// </summary>
        private void btnAttributeGroup_Click(object sender, EventArgs e)
        {
            this.mMdiParent.GetChangeAttributeMacros(ref this.mAttribGroup);
        }

        /// <summary>
        /// Edits mAttrib through the main window. ReplaceComponents passes it to SetAttributes.
        /// </summary>
        private void btnAttrib_Click(object sender, EventArgs e)
        {
            try
            {
                this.mMdiParent.GetChangeAttribute(ref this.mAttrib);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void picBoxMaterial_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is hidden while the material dialog is open, and the finally block
                // restores it even on error.
                this.Opacity = 0.0;
                using (MaterialDlg.ShowMaterialDlg dlg = new MaterialDlg.ShowMaterialDlg())
                {
                    dlg.materialName = lblMatName.Text;
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        lblMatName.Text = dlg.msMatNameKurz;
                        if (dlg.mData != null)
                        {
                            // Every '>' is removed from the texture name before it is appended to
                            // the texture path.
                            String str = dlg.mData.msTextur.Replace(">", "");
                            Image image = new Bitmap(BeaverDll.Common.Globals.texturePath + str);
                            if (image != null)
                            {
                                this.picBoxMaterial.BackgroundImage = image;
                            }
                        }
                        // If the bitmap cannot be loaded, the exception skips this call, although
                        // the label already shows the new name.
                        InvalidateBuffer();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                this.Opacity = 100.0;
            }
        }

        /// <summary>
        /// Face creation is read in CreatePlaningFaces, so any toggle invalidates the buffer.
        /// </summary>
        private void cbCreateFaces_CheckedChanged(object sender, EventArgs e)
        {
            this.InvalidateBuffer();
        }

        /// <summary>
        /// The state is passed to CreatePlaningFaces, so any toggle invalidates the buffer.
        /// </summary>
        private void cbNoPlaning_CheckedChanged(object sender, EventArgs e)
        {
            this.InvalidateBuffer();
        }
    }
}
