/*
 * Builds a scarf joint in the preview buffer between the first two components. It trims both
 * parallel over the given length, places a lap on each part, groups the laps in a "Gerberstoss"
 * joint, and adds up to two borings through both parts. Edits to the boxes and the ARF check box
 * call InvalidateBuffer, and DoInBuffer is the override that builds the joint. FromStandard and
 * SaveAsStandard move the values to and from TannerPunchDlg.xml. Load fills the values, calls
 * InvalidateBuffer itself, and only then clears mbFirstCall and hooks the check box.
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
    /// Simple scarf joint (Gerberstoß) of two components: both are trimmed parallel with the
    /// overlap length as in ObliqueScarfJointDlg. The source names no unit of its own for this
    /// scarf, so each part gets the straight lap of SeparateComponentsDlg
    /// ("CNC_Blatt_diagonal_geneigt"), the first from its top page with depth 1, the second from
    /// the opposite page with depth 2, and the borings go through both parts.
    /// </summary>
    public class TannerPunchDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Starts with the class defaults and is replaced by the values loaded from XML; it is kept
        /// when loading returns null or throws.
        /// </summary>
        private Defaults.TannerPunchDlg mDefaults = new Defaults.TannerPunchDlg();

        private DoubleEdit.DoubleBox dbLength;
        private DoubleEdit.DoubleBox dbDepth1;
        private DoubleEdit.DoubleBox dbDepth2;
        private DoubleEdit.DoubleBox dbBoreDiameter;
        private DoubleEdit.DoubleBox dbCntBorings;
        private DoubleEdit.DoubleBox dbDisBoring;
        private DoubleEdit.DoubleBox dbDeepDiameter;
        private DoubleEdit.DoubleBox dbDeepDepth;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbARF;

        public TannerPunchDlg(MDIParent parent, ChildViewBase ChildView, string sCaption) : base(parent, ChildView)
        {
            InitializeComponent();
            Text = sCaption;
        }

        private void InitializeComponent()
        {
            beaverView3DControl1.Location = new Point(8, 8);
            beaverView3DControl1.Size = new Size(260, 260);
            dbLength = AddBox("Länge", 0);
            dbDepth1 = AddBox("Tiefe 1", 1);
            dbDepth2 = AddBox("Tiefe 2", 2);
            dbBoreDiameter = AddBox("Bohrdurchmesser", 3);
            dbCntBorings = AddBox("Anzahl Bohrungen", 4);
            dbCntBorings.MeasureTyp = DoubleEdit.eMeasureTyp.piece;
            dbDisBoring = AddBox("Abstand Bohrung", 5);
            dbDeepDiameter = AddBox("Senkung Durchm.", 6);
            dbDeepDepth = AddBox("Senkung Tiefe", 7);
            chbARF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chbARF.Text = "ARF";
            chbARF.Location = new Point(280, 12 + 8 * 26);
            chbARF.Size = new Size(200, 20);
            Controls.Add(chbARF);
            ClientSize = new Size(500, 320);
            Name = "TannerPunchDlg";
            Load += new EventHandler(TannerPunchDlg_Load);
        }

        /// <summary>
        /// Adds a label and a distance box in a column of rows 26 pixels apart. Row 0 has its label
        /// at y 14 and its box at y 12; row 7 has them at 196 and 194.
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
            // Rebuilds follow when the user leaves a box, not on every keystroke.
            box.Leave += new EventHandler(Value_Changed);
            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        private void TannerPunchDlg_Load(object sender, EventArgs e)
        {
            // mbFirstCall is still set here, so FromStandard does not invalidate, and the single
            // InvalidateBuffer call on the next line builds the first preview.
            FromStandard();
            InvalidateBuffer();
            mbFirstCall = false;
            // The check box is hooked only after its value is loaded, so setting Checked in
            // FromStandard raises no rebuild.
            chbARF.CheckedChanged += new EventHandler(Value_Changed);
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        protected override void DoInBuffer()
        {
            try
            {
                // A joint needs two components; with fewer, the buffer stays unchanged.
                if (mCntCompo < 2)
                    return;
                EqPlane place1 = mCompoDirs[0] * 100;
                EqPlane place2 = mCompoDirs[1] * 100;
                int id1 = mBufferIDs[0];
                int id2 = mBufferIDs[1];
                int iTop1 = NcCollisionCollectionW.GetTopPage(TBuffer(), id1);
                int iTop2 = NcCollisionCollectionW.GetTopPage(TBuffer(), id2);
                // Only top pages 1 to 4 are accepted; any other result leaves the buffer
                // unchanged.
                if (iTop1 < 1 || iTop1 > 4 || iTop2 < 1 || iTop2 > 4)
                    return;
                FormularCut F1 = new FormularCut(TBuffer(), id1, FormularCut.Page(iTop1));
                FormularCut F2 = new FormularCut(TBuffer(), id2, FormularCut.Page(iTop2));
                TreeCNC tc = new TreeCNC(TBuffer());
                int cut1, cut2;
                // The second part's formula is passed before the first. If trimming fails, nothing
                // further is placed.
                if (!tc.TrimParallel87(dbLength.dValue, F2, F1, place1.P, place2.P, out cut1, out cut2))
                    return;
                // The laps lie at the trimmed end that the picked point is not near.
                bool bEnd1 = !tc.IsPointNearBegin(id1, place1.P);
                bool bEnd2 = !tc.IsPointNearBegin(id2, place2.P);
                int iRef1 = iTop1;
                // The second lap is referenced to the page that TreeCNC.GetPage derives from the
                // second part's top page.
                int iRef2 = TreeCNC.GetPage(iTop2, 2);
                FormularCut F11 = new FormularCut(TBuffer(), id1, FormularCut.Page(iRef1));
                FormularCut F22 = new FormularCut(TBuffer(), id2, FormularCut.Page(iRef2));
                // At the end, the lap starts at the part's length in X and takes RL 0; at the
                // beginning, it starts at 0 and takes RL 1.
                double dX1 = bEnd1 ? F11.sizeX : 0;
                double dX2 = bEnd2 ? F22.sizeX : 0;
                int lap1 = PlaceLap(id1, iRef1, bEnd1 ? 0 : 1, dX1, dbDepth1.dValue);
                int lap2 = PlaceLap(id2, iRef2, bEnd2 ? 0 : 1, dX2, dbDepth2.dValue);
                // The joint is created only when both laps were placed, so a failed lap leaves no
                // half joint.
                if (lap1 < 0 || lap2 < 0 || TBuffer().JOINT_Create("Gerberstoss", 0) < 0)
                    return;
                TBuffer().JOINT_Add(lap1);
                TBuffer().JOINT_Add(lap2);
                // Borings as in ObliqueScarfJointDlg: the first at the distance from the end of
                // part one, the second at the distance from the end of part two.
                int cnt = (int)dbCntBorings.dValue;
                // At most two borings are made, whatever the count. With length 200 and distance
                // 40, the first boring is at 40 from part one's lap end and the second at 160.
                for (int k = 0; k < cnt && k < 2; k++)
                {
                    double dDis1 = k == 0 ? dbDisBoring.dValue : dbLength.dValue - dbDisBoring.dValue;
                    HingedAndScarfBoringParam hab = new HingedAndScarfBoringParam();
                    hab.mdBohrDia = dbBoreDiameter.dValue;
                    hab.miARF = chbARF.Checked ? 1 : 0;
                    hab.miRefSide1 = iRef1 + 2;
                    hab.mdCross1 = F11.sizeY * 0.5;
                    // Positions are measured back from the end when the lap sits there: sizeX
                    // 3000, dX1 3000 and dDis1 40 give 2960. Part two uses the remaining length,
                    // which is 160 in the same example.
                    hab.mdPosX1 = dX1 + dDis1 * (dX1 > 0 ? -1.0 : 1.0);
                    hab.miRefSide2 = iRef2 + 2;
                    hab.mdCross2 = F22.sizeY * 0.5;
                    hab.mdPosX2 = dX2 + (dbLength.dValue - dDis1) * (dX2 > 0 ? -1.0 : 1.0);
                    int bore1 = -1, bore2 = -1;
                    // A countersink is requested only when both its diameter and its depth are
                    // above zero.
                    if (tc.PlaceBohringsHingeOrScarf(ref bore1, ref bore2, hab, dbDeepDiameter.dValue, dbDeepDepth.dValue, id1, id2,
                        dbDeepDiameter.dValue > 0 && dbDeepDepth.dValue > 0))
                    {
                        // Only boring IDs above zero are added to the joint.
                        if (bore1 > 0) TBuffer().JOINT_Add(bore1);
                        if (bore2 > 0) TBuffer().JOINT_Add(bore2);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private int PlaceLap(int id, int iRef, int iRL, double dX, double dDepth)
        {
            // Each lap selects the unit again, so the parameters that follow always go to a fresh
            // unit.
            if (!TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt"))
                return -1;
            TBuffer().CNC_UnitSetParameter("L", dbLength.dValue);
            TBuffer().CNC_UnitSetParameter("B", 0.0);
            TBuffer().CNC_UnitSetParameter("T", dDepth);
            TBuffer().CNC_UnitSetParameter("RL", iRL);
            TBuffer().CNC_UnitSetParameter("ARF", chbARF.Checked ? 1.0 : 0.0);
            // The reference page and the current node must be set before placing, because the unit
            // is placed at (dX, 0, 0) on that node's page; the result is the placed ID, and
            // DoInBuffer treats a negative one as failure.
            TBuffer().CNC_SetReferencePage(iRef);
            TBuffer().NODE_SetAsCurrent(id);
            return TBuffer().CNC_PlaceMachineUnit(new XYZW(dX, 0, 0));
        }

        protected override void FromStandard()
        {
            try
            {
                object o = GetDefaultParams("TannerPunchDlg.xml", typeof(Defaults.TannerPunchDlg));
                if (o != null)
                    mDefaults = (Defaults.TannerPunchDlg)o;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            dbLength.dValue = mDefaults.mdLength;
            dbDepth1.dValue = mDefaults.mdDepth1;
            dbDepth2.dValue = mDefaults.mdDepth2;
            dbBoreDiameter.dValue = mDefaults.mdBoreDiameter;
            dbCntBorings.dValue = mDefaults.miCntBorings;
            dbDisBoring.dValue = mDefaults.mdDisBoring;
            dbDeepDiameter.dValue = mDefaults.mdDeepDiameter;
            dbDeepDepth.dValue = mDefaults.mdDeepDepth;
            // Only a stored 1 checks ARF; any other value leaves it unchecked.
            chbARF.Checked = mDefaults.miARF == 1;
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        protected override bool SaveAsStandard()
        {
            try
            {
                mDefaults.mdLength = dbLength.dValue;
                mDefaults.mdDepth1 = dbDepth1.dValue;
                mDefaults.mdDepth2 = dbDepth2.dValue;
                mDefaults.mdBoreDiameter = dbBoreDiameter.dValue;
                // The count is stored as an int, so 2.7 is saved as 2.
                mDefaults.miCntBorings = (int)dbCntBorings.dValue;
                mDefaults.mdDisBoring = dbDisBoring.dValue;
                mDefaults.mdDeepDiameter = dbDeepDiameter.dValue;
                mDefaults.mdDeepDepth = dbDeepDepth.dValue;
                mDefaults.miARF = chbARF.Checked ? 1 : 0;
                // A failed save is only logged, and the values stay in mDefaults.
                SaveDefaultParams(mDefaults, "TannerPunchDlg.xml", typeof(Defaults.TannerPunchDlg));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
    }
}
