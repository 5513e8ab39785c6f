/*
 * Builds a preview of dovetail joints between picked components in the dialog's buffer tree.
 * Leaving a box or toggling a check calls InvalidateBuffer. DoInBuffer then turns the values into
 * one kernel trim, one tenon unit, one mortise unit and one joint per selected component.
 * FromStandard and SaveAsStandard map the same values to and from DovetailJointDlg.xml, using
 * -9999 for a centred cross measure and 0/1 for direction and ARF. mbFirstCall keeps these reloads
 * from rebuilding the buffer before Load has done its first build.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BeaverDll.Common;
using MCppLink;

namespace Beaver.Forms
{
    /// <summary>
    /// Dovetail tenon and mortise: the first cntSelected components get the tenon
    /// ("CNC_SW_Zapfen_laengs_geneigt") at the picked end, the component picked last the mortise
    /// ("CNC_SW_Zapfenloch_geneigt", or the front mortise "CNC_SW_ZL_stirn_laengs/quer" when the
    /// kernel places it on the head). The same placing as the dovetail of SeparateComponentsDlg.
    /// </summary>
    public class DovetailJointDlg : ComponentPreviewBaseDlg
    {
        private Defaults.DovetailJointDlg mDefaults = new Defaults.DovetailJointDlg();

        /// <summary>
        /// Number of components that take a tenon; the last component in the buffer takes the
        /// mortise.
        /// </summary>
        private int mCntSelected;
        /// <summary>
        /// Read only in DoInBuffer, where it presets lB1.lTyp to 2 before the kernel trim.
        /// </summary>
        private bool mbFrontWork;

        private DoubleEdit.DoubleBox dbLen;
        private DoubleEdit.DoubleBox dbDepth;
        private DoubleEdit.DoubleBox dbOffset;
        private DoubleEdit.DoubleBox dbWidth;
        private DoubleEdit.DoubleBox dbDeepening;
        private DoubleEdit.DoubleBox dbCone;
        private DoubleEdit.DoubleBox dbCross;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbLenUnlimited;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCrossCenter;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbChangeDir;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbARF;

        public DovetailJointDlg(MDIParent parent, ChildViewBase ChildView, string sCaption, int cntSelected, bool bFrontWork) : base(parent, ChildView)
        {
            mCntSelected = cntSelected;
            mbFrontWork = bFrontWork;
            InitializeComponent();
            Text = sCaption;
        }

        private void InitializeComponent()
        {
            beaverView3DControl1.Location = new Point(8, 8);
            beaverView3DControl1.Size = new Size(260, 340);
            dbLen = AddBox("Länge", 0);
            dbDepth = AddBox("Tiefe", 1);
            dbOffset = AddBox("Abstand", 2);
            dbWidth = AddBox("Breite", 3);
            dbDeepening = AddBox("Vertiefung", 4);
            dbCone = AddBox("Konus", 5);
            dbCone.MeasureTyp = DoubleEdit.eMeasureTyp.angle;
            dbCross = AddBox("Quermaß", 6);
            chbLenUnlimited = AddCheck("Länge unbegrenzt", 7);
            chbCrossCenter = AddCheck("Quermaß mittig", 8);
            chbChangeDir = AddCheck("Richtung wechseln", 9);
            chbARF = AddCheck("ARF", 10);
            ClientSize = new Size(500, 360);
            Name = "DovetailJointDlg";
            Load += new EventHandler(DovetailJointDlg_Load);
        }

        /// <summary>
        /// Adds a label and a distance box in the given row, with rows 26 pixels apart starting at
        /// y 12, so row 6 lands at y 168. Leaving a box rebuilds the preview through Value_Changed.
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

        /// <summary>
        /// Check rows continue the same grid from row 7 (y 194) to row 10 (y 272); their change
        /// handlers are attached in Load, not here.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX AddCheck(string text, int row)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX box = new DevComponents.DotNetBar.Controls.CheckBoxX();
            box.Text = text;
            box.Location = new Point(280, 12 + row * 26);
            box.Size = new Size(200, 20);
            Controls.Add(box);
            return box;
        }

        private void DovetailJointDlg_Load(object sender, EventArgs e)
        {
            FromStandard();
            InvalidateBuffer();
            mbFirstCall = false;
            // The CheckedChanged handlers are attached only after FromStandard has set the checks,
            // so loading the defaults fires no Value_Changed; the single first build is the
            // explicit InvalidateBuffer call above.
            chbLenUnlimited.CheckedChanged += new EventHandler(Value_Changed);
            chbCrossCenter.CheckedChanged += new EventHandler(Value_Changed);
            chbChangeDir.CheckedChanged += new EventHandler(Value_Changed);
            chbARF.CheckedChanged += new EventHandler(Value_Changed);
        }

        /// <summary>
        /// Ignores changes while mbFirstCall is still set, so nothing is rebuilt before Load has
        /// finished.
        /// </summary>
        private void Value_Changed(object sender, EventArgs e)
        {
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        protected override void DoInBuffer()
        {
            try
            {
                // There must be at least one tenon component plus one more for the mortise. With
                // cntSelected 2 and four components in the buffer, indices 0 and 1 get tenons,
                // index 3 gets the mortise, and index 2 is left alone.
                if (mCntCompo <= mCntSelected || mCntSelected < 1)
                    return;
                int target = mCntCompo - 1;
                int targetID = mBufferIDs[target];
                EqPlane targetPlane = mCompoDirs[target] * 100.0;
                // -9999 asks the kernel for the centred cross measure.
                double dCross = chbCrossCenter.Checked ? -9999 : dbCross.dValue;
                // Checked gives 0 and unchecked gives 1, the same mapping that FromStandard and
                // SaveAsStandard use for mDirTyp.
                int dirTyp = chbChangeDir.Checked ? 0 : 1;
                for (int i = 0; i != mCntSelected; i++)
                {
                    int id = mBufferIDs[i];
                    EqPlane pick = mCompoDirs[i] * 100.0;
                    // A negative result skips this component; otherwise iBegin == 0 is passed on
                    // to choose which end's cutting units are deleted before the new trim.
                    int iBegin = TBuffer().NODE_ComponentIsPointOnBegin(id, new EqRayW(pick.P.X, pick.P.Y, pick.P.Z, pick.N.X, pick.N.Y, pick.N.Z));
                    if (iBegin < 0)
                        continue;
                    EqRay axis = new FormularCut(TBuffer(), id, ePageTypes.axis).GetAxis();
                    // The tenon's cut ray starts where the component axis meets the mortise
                    // component's picked plane; if there is no intersection point, the component
                    // is skipped.
                    VecXYZ outPoint = axis.InterSection(targetPlane);
                    if (outPoint == null)
                        continue;
                    // The delete and the tenon unit work on this component as the current node;
                    // the mortise switches to targetID further down.
                    TBuffer().NODE_SetAsCurrent(id);
                    TBuffer().NODE_CNC_DeleteCuttingUnits(iBegin == 0);
                    EqRayW cutRayW = new EqRayW(outPoint.X, outPoint.Y, outPoint.Z, axis.Dir.X, axis.Dir.Y, axis.Dir.Z);
                    PlaceParamW lB0 = new PlaceParamW();
                    PlaceParamW lB1 = new PlaceParamW();
                    // Front work places the mortise on the head of the receiving part.
                    if (mbFrontWork)
                        lB1.lTyp = 2;
                    // The kernel fills lB0 for the tenon and lB1 for the mortise with type, page,
                    // position and angles. If the trim fails, this component gets no units and the
                    // loop moves on.
                    if (!TBuffer().NODE_TrimDovetailJoint(id, cutRayW, 0, dirTyp, dbOffset.dValue, dCross, targetID, EqPlane.Convert(targetPlane), lB0, lB1))
                        continue;
                    int tenon = -1;
                    int mortise = -1;
                    // An unlimited length is passed as 0, both to the tenon's ZL and to the
                    // inclined mortise's L.
                    double dLen = chbLenUnlimited.Checked ? 0 : dbLen.dValue;
                    // A tenon is placed only when the kernel returns lB0.lTyp 0 and the unit can
                    // be selected; otherwise tenon stays -1 and no joint is created.
                    if (lB0.lTyp == 0 && TBuffer().CNC_SelectMachineUnit("CNC_SW_Zapfen_laengs_geneigt"))
                    {
                        TBuffer().CNC_UnitSetParameter("RL", lB0.lLeft);
                        TBuffer().CNC_UnitSetParameter("Wi", lB0.dAngle);
                        TBuffer().CNC_UnitSetParameter("Nei", lB0.dPitch);
                        TBuffer().CNC_UnitSetParameter("Abs", dbOffset.dValue);
                        TBuffer().CNC_UnitSetParameter("B", dbWidth.dValue);
                        TBuffer().CNC_UnitSetParameter("Kon", dbCone.dValue);
                        TBuffer().CNC_UnitSetParameter("ZL", dLen);
                        TBuffer().CNC_UnitSetParameter("Tie", dbDepth.dValue);
                        TBuffer().CNC_UnitSetParameter("ARF", chbARF.Checked ? 1.0 : 0.0);
                        TBuffer().CNC_SetReferencePage(lB0.lPage);
                        tenon = TBuffer().CNC_PlaceMachineUnit(new XYZW(lB0.dX, lB0.dY, 0.0));
                    }
                    TBuffer().NODE_SetAsCurrent(targetID);
                    // lB1.lTyp picks the mortise unit: 0 gives the inclined mortise, 1 the
                    // lengthwise front mortise, and any other value (such as the preset 2) the
                    // cross front mortise.
                    string unit = lB1.lTyp == 0 ? "CNC_SW_Zapfenloch_geneigt" : (lB1.lTyp == 1 ? "CNC_SW_ZL_stirn_laengs" : "CNC_SW_ZL_stirn_quer");
                    if (TBuffer().CNC_SelectMachineUnit(unit))
                    {
                        TBuffer().CNC_UnitSetParameter("B", dbWidth.dValue);
                        TBuffer().CNC_UnitSetParameter("Kon", dbCone.dValue);
                        TBuffer().CNC_UnitSetParameter("Wi", lB1.dAngle);
                        // The mortise is deeper than the tenon by the deepening.
                        TBuffer().CNC_UnitSetParameter("Tie", dbDepth.dValue + dbDeepening.dValue);
                        TBuffer().CNC_UnitSetParameter("ARF", chbARF.Checked ? 1.0 : 0.0);
                        TBuffer().CNC_SetReferencePage(lB1.lPage);
                        // Only the inclined mortise takes side, cross measure, length and
                        // deepening from the kernel values and is placed by X alone; the front
                        // mortises take side and offset and are placed by X and Y.
                        if (lB1.lTyp == 0)
                        {
                            TBuffer().CNC_UnitSetParameter("Lage", lB1.lLeft);
                            TBuffer().CNC_UnitSetParameter("QM", lB1.dPageWidth);
                            TBuffer().CNC_UnitSetParameter("L", dLen);
                            TBuffer().CNC_UnitSetParameter("Ver", lB1.dZ);
                            mortise = TBuffer().CNC_PlaceMachineUnit(new XYZW(lB1.dX, 0.0, 0.0));
                        }
                        else
                        {
                            TBuffer().CNC_UnitSetParameter("RL", lB1.lLeft);
                            TBuffer().CNC_UnitSetParameter("Abs", dbOffset.dValue);
                            mortise = TBuffer().CNC_PlaceMachineUnit(new XYZW(lB1.dX, lB1.dY, 0.0));
                        }
                    }
                    // Both units must have been placed with ids above 0, and the joint must be
                    // created, before the two are grouped as one dovetail joint.
                    if (tenon > 0 && mortise > 0 && TBuffer().JOINT_Create("Schwalbenschwanz", 0) > 0)
                    {
                        TBuffer().JOINT_Add(tenon);
                        TBuffer().JOINT_Add(mortise);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the whole loop, so components after the failing one get no
                // joint in this build.
                Globals.AddError(ex);
            }
        }

        protected override void FromStandard()
        {
            try
            {
                // If the file is missing or cannot be read, the previous mDefaults stay in place,
                // so the controls below are filled in every case.
                object o = GetDefaultParams("DovetailJointDlg.xml", typeof(Defaults.DovetailJointDlg));
                if (o != null)
                    mDefaults = (Defaults.DovetailJointDlg)o;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            dbLen.dValue = mDefaults.mdLen;
            dbDepth.dValue = mDefaults.mDepth;
            dbOffset.dValue = mDefaults.mdOffset;
            dbWidth.dValue = mDefaults.mdWidth;
            dbDeepening.dValue = mDefaults.mdDeepening;
            dbCone.dValue = mDefaults.mdCone;
            // A centred cross measure is recognised either by the flag or by the stored -9999; the
            // box then shows 0 instead of that value.
            chbCrossCenter.Checked = mDefaults.mbPegCrossCenter || mDefaults.mdCross == -9999;
            dbCross.dValue = chbCrossCenter.Checked ? 0 : mDefaults.mdCross;
            chbLenUnlimited.Checked = mDefaults.mbPegLenUnlimited;
            chbChangeDir.Checked = mDefaults.mDirTyp == 0;
            chbARF.Checked = mDefaults.mARF == 1;
            // During Load mbFirstCall is still set, so Load triggers the first build itself; later
            // reloads rebuild here.
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        protected override bool SaveAsStandard()
        {
            try
            {
                mDefaults.mdLen = dbLen.dValue;
                mDefaults.mDepth = dbDepth.dValue;
                mDefaults.mdOffset = dbOffset.dValue;
                mDefaults.mdWidth = dbWidth.dValue;
                mDefaults.mdDeepening = dbDeepening.dValue;
                mDefaults.mdCone = dbCone.dValue;
                mDefaults.mbPegCrossCenter = chbCrossCenter.Checked;
                // -9999 stands for the centred cross measure, which is the value FromStandard
                // checks for.
                mDefaults.mdCross = chbCrossCenter.Checked ? -9999 : dbCross.dValue;
                mDefaults.mbPegLenUnlimited = chbLenUnlimited.Checked;
                mDefaults.mDirTyp = chbChangeDir.Checked ? 0 : 1;
                mDefaults.mARF = chbARF.Checked ? 1 : 0;
                SaveDefaultParams(mDefaults, "DovetailJointDlg.xml", typeof(Defaults.DovetailJointDlg));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
    }
}
