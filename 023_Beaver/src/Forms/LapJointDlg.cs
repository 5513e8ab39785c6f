/*
 * Configures a corner lap joint between two picked components and previews it in a 3D buffer. The
 * controls are built in code; the Load handler fills them from the saved defaults and only then
 * turns on the handlers that rebuild the preview. DoInBuffer places the lap unit on each
 * component, and optionally a boring, and groups all placed units into one joint. SaveAsStandard
 * writes the current values back to the same defaults file that FromStandard reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Beaver.Common;
using BeaverDll.Common;
using MCppLink;

namespace Beaver.Forms
{
    /// <summary>
    /// Corner lap of two components: each gets a front lap ("CNC_Blatt_stirnseitig") at the end
    /// that was picked, the first from its top page, the second from the opposite page, so the
    /// two halves fit into each other. A depth below zero is half the component's height.
    /// </summary>
    public class LapJointDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Machine number of the front lap unit, used to delete the lap at one end before it is
        /// placed again.
        /// </summary>
        private const int MACHINE_BLATT_STIRN = 304;

        /// <summary>
        /// Starts as plain defaults, so the controls get values even when the defaults file cannot
        /// be read.
        /// </summary>
        private Defaults.LapJointDlg mDefaults = new Defaults.LapJointDlg();

        private DoubleEdit.DoubleBox dbDepth1;
        private DoubleEdit.DoubleBox dbDepth2;
        private DoubleEdit.DoubleBox dbLength;
        private DoubleEdit.DoubleBox dbBoreDiameter;
        /// <summary>
        /// The two fix boxes have no handler and change no preview; they only decide what
        /// SaveAsStandard stores.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX chbFix1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbFix2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbWithBoring;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbARF;

        public LapJointDlg(MDIParent parent, ChildViewBase ChildView, string sCaption) : base(parent, ChildView)
        {
            InitializeComponent();
            Text = sCaption;
        }

        private void InitializeComponent()
        {
            beaverView3DControl1.Location = new Point(8, 8);
            beaverView3DControl1.Size = new Size(260, 260);
            dbDepth1 = AddBox("Tiefe 1 (-1 = halb)", 0);
            dbDepth2 = AddBox("Tiefe 2 (-1 = halb)", 1);
            dbLength = AddBox("Länge", 2);
            dbBoreDiameter = AddBox("Bohrdurchmesser", 3);
            chbFix1 = AddCheck("Tiefe 1 fix", 4);
            chbFix2 = AddCheck("Tiefe 2 fix", 5);
            chbWithBoring = AddCheck("Mit Bohrung", 6);
            chbARF = AddCheck("ARF", 7);
            ClientSize = new Size(500, 320);
            Name = "LapJointDlg";
            Load += new EventHandler(LapJointDlg_Load);
        }

        /// <summary>
        /// Places a label and a distance box on one row, 26 pixels per row; row 3 puts the box at y
        /// = 12 + 78 = 90. Leaving the box rebuilds the preview, so typing alone does not.
        /// </summary>
        private DoubleEdit.DoubleBox AddBox(string text, int row)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(280, 14 + row * 26);
            label.Size = new Size(110, 20);
            DoubleEdit.DoubleBox box = new DoubleEdit.DoubleBox();
            box.MeasureTyp = DoubleEdit.eMeasureTyp.distance;
            box.Location = new Point(395, 12 + row * 26);
            box.Size = new Size(90, 20);
            box.Leave += new EventHandler(Value_Changed);
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        private DevComponents.DotNetBar.Controls.CheckBoxX AddCheck(string text, int row)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX box = new DevComponents.DotNetBar.Controls.CheckBoxX();
            box.Text = text;
            box.Location = new Point(280, 12 + row * 26);
            box.Size = new Size(200, 20);
            Controls.Add(box);
            return box;
        }

        /// <summary>
        /// The check box handlers are attached after FromStandard has set the boxes, so loading the
        /// defaults does not start extra rebuilds before the one done here.
        /// </summary>
        private void LapJointDlg_Load(object sender, EventArgs e)
        {
            FromStandard();
            InvalidateBuffer();
            mbFirstCall = false;
            chbWithBoring.CheckedChanged += new EventHandler(Value_Changed);
            chbARF.CheckedChanged += new EventHandler(Value_Changed);
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        /// <summary>
        /// Runs only with at least two components and handles just the first two. A component whose
        /// top page or picked end cannot be found is skipped; the other still gets its lap.
        /// </summary>
        protected override void DoInBuffer()
        {
            try
            {
                if (mCntCompo < 2)
                    return;
                TreeCNC tc = new TreeCNC(TBuffer());
                // Created with the first placed unit and reused for every later unit and boring,
                // so both halves end up in one joint.
                int joint = -1;
                for (int k = 0; k != 2; k++)
                {
                    int id = mBufferIDs[k];
                    EqPlane pl = mCompoDirs[k] * 100.0;
                    int iTop = NcCollisionCollectionW.GetTopPage(TBuffer(), id);
                    int iBegin = TBuffer().NODE_ComponentIsPointOnBegin(id, new EqRayW(pl.P.X, pl.P.Y, pl.P.Z, pl.N.X, pl.N.Y, pl.N.Z));
                    if (iTop < 1 || iBegin < 0)
                        continue;
                    // Position 1 is the start of the component, position 0 its end.
                    int iRL = 1 - iBegin;
                    // The first component is cut from its top page; the second uses the page that
                    // TreeCNC.GetPage gives for the top page and 2.
                    int iPage = k == 0 ? iTop : TreeCNC.GetPage(iTop, 2);
                    FormularCut F = new FormularCut(TBuffer(), id, FormularCut.Page(iPage));
                    double dDepth = k == 0 ? dbDepth1.dValue : dbDepth2.dValue;
                    // With a component height of 200 and a depth of -1, the lap is 100 deep.
                    if (dDepth < 0.0)
                        dDepth = 0.5 * F.sizeZ;
                    // The lap starts at x = 0 at the start of the component and at x = sizeX at
                    // its end.
                    double dX = iRL == 1 ? 0.0 : F.sizeX;
                    // Called on every pass before the new unit is placed at the same end.
                    tc.DeleteMachiningUnit(id, MACHINE_BLATT_STIRN, iRL);
                    if (TBuffer().CNC_SelectMachineUnit("CNC_Blatt_stirnseitig"))
                    {
                        TBuffer().CNC_UnitSetParameter("Qm2", 0.0);
                        TBuffer().CNC_UnitSetParameter("L", dbLength.dValue);
                        TBuffer().CNC_UnitSetParameter("B", F.sizeY);
                        TBuffer().CNC_UnitSetParameter("T", dDepth);
                        TBuffer().CNC_UnitSetParameter("Wi", 90.0);
                        TBuffer().CNC_UnitSetParameter("RL", iRL);
                        TBuffer().CNC_UnitSetParameter("ARF", chbARF.Checked ? 1.0 : 0.0);
                        TBuffer().CNC_SetReferencePage(iPage);
                        TBuffer().NODE_SetAsCurrent(id);
                        int unit = TBuffer().CNC_PlaceMachineUnit(new XYZW(dX, 0, 0));
                        // A unit number of zero or less is taken as not placed and is not added to
                        // the joint.
                        if (unit > 0)
                        {
                            if (joint < 0)
                                joint = TBuffer().JOINT_Create("Blatt", 0);
                            TBuffer().JOINT_SetAsCurrent(joint);
                            TBuffer().JOINT_Add(unit);
                        }
                    }
                    // The boring goes through the middle of the lap.
                    if (chbWithBoring.Checked && dbBoreDiameter.dValue > 0)
                    {
                        // With a lap length of 80 on a 1000 long component, the bore lies at x =
                        // 40 at the start and at x = 960 at the end, across the middle of the
                        // width.
                        double dBoreX = iRL == 1 ? 0.5 * dbLength.dValue : F.sizeX - 0.5 * dbLength.dValue;
                        int bore = TreeCNC.PlaceBoring(TBuffer(), id, new VecXYZ(dBoreX, 0.5 * F.sizeY, 0), dbBoreDiameter.dValue, 0.0, chbARF.Checked ? 1 : 0, iPage);
                        // A boring is joined only when a lap unit has already opened the joint.
                        if (bore > 0 && joint > 0)
                        {
                            TBuffer().JOINT_SetAsCurrent(joint);
                            TBuffer().JOINT_Add(bore);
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
        /// When the file cannot be read or gives null, the last defaults in memory are used. The
        /// preview is rebuilt here only after the first load, because the Load handler rebuilds it
        /// itself.
        /// </summary>
        protected override void FromStandard()
        {
            try
            {
                object o = GetDefaultParams("LapJointDlg.xml", typeof(Defaults.LapJointDlg));
                if (o != null)
                    mDefaults = (Defaults.LapJointDlg)o;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            dbDepth1.dValue = mDefaults.mdDepth1;
            dbDepth2.dValue = mDefaults.mdDepth2;
            dbLength.dValue = mDefaults.mdLength;
            dbBoreDiameter.dValue = mDefaults.mdBoreDiameter;
            chbFix1.Checked = mDefaults.mbFix1;
            chbFix2.Checked = mDefaults.mbFix2;
            chbWithBoring.Checked = mDefaults.mbWithBoring;
            // ARF is stored as an integer; only 1 checks the box.
            chbARF.Checked = mDefaults.miARF == 1;
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        /// <summary>
        /// A depth that is not fixed is stored as -1, so the next components get half their height.
        /// </summary>
        protected override bool SaveAsStandard()
        {
            try
            {
                mDefaults.mbFix1 = chbFix1.Checked;
                mDefaults.mbFix2 = chbFix2.Checked;
                mDefaults.mdDepth1 = chbFix1.Checked ? dbDepth1.dValue : -1.0;
                mDefaults.mdDepth2 = chbFix2.Checked ? dbDepth2.dValue : -1.0;
                mDefaults.mdLength = dbLength.dValue;
                mDefaults.mdBoreDiameter = dbBoreDiameter.dValue;
                mDefaults.mbWithBoring = chbWithBoring.Checked;
                mDefaults.miARF = chbARF.Checked ? 1 : 0;
                SaveDefaultParams(mDefaults, "LapJointDlg.xml", typeof(Defaults.LapJointDlg));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            // Returns false after saving, and also when saving failed.
            return false;
        }
    }
}
