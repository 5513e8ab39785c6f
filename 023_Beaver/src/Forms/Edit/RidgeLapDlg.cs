/*
 * Builds lap joints between two groups of components in the preview buffer. DoInBuffer pairs each
 * of the first mCnt1 components with the later ones and trims both members of a pair against each
 * other. It then places either one CNC_Firstblatt unit per member or, when a step angle is set and
 * the axes oppose, a saw cut, an inclined lap and an optional drill per member. The three Compute
 * methods turn NODE_LapJoints output into positions, pages and angles. mParams holds the cut
 * offset, drill diameter, step angle and visible-work flag, loaded from and saved to XML; each
 * edit calls InvalidateBuffer.
 */
using Beaver.Common;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DoubleEdit;
using MCppLink;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Uses inherited state (mCompoIDs, mCompoDirs, mBufferIDs, TBuffer, mAttrib, mAttribGroup);
    /// this class fills the buffer and manages its own parameters.
    /// </summary>
    public class RidgeLapDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Editable defaults: FromStandard fills the controls from it, the Leave and CheckedChanged
        /// handlers write back to it, and SaveAsStandard serializes it.
        /// </summary>
        private Beaver.Forms.Defaults.RidgeLapDlg mParams;
        /// <summary>
        /// Splits mCompoIDs: indices below mCnt1 form the first group and the rest the second, and
        /// joints are only made across the two groups.
        /// </summary>
        private int mCnt1;
        private IContainer components;
        private LabelX labelX1;
        private DoubleBox dbCutOffset;
        private LabelX labelX2;
        private DoubleBox dbDrillDiameter;
        private LabelX labelX3;
        private DoubleBox dbStepAngle;
        private CheckBoxX chbVisibleWork;
        private CheckBoxX chbChangeSide;
        private ButtonX btnAttributeGroup;
        private ButtonX btnAttrib;

        /// <summary>
        /// InitializeComponent runs first; cnt1 is only read later by DoInBuffer.
        /// </summary>
        public RidgeLapDlg(MDIParent parent, ChildViewBase child, int cnt1)
              : base(parent, child)
        {
            this.InitializeComponent();
            this.mCnt1 = cnt1;
        }

        /// <summary>
        /// Any exception goes to Globals.AddError and stops the remaining pairs, so joints already
        /// placed stay in the buffer.
        /// </summary>
        protected override void DoInBuffer()
        {
            try
            {
                TreeCNC TreeCNC = new TreeCNC(this.TBuffer());
                PlaceParamW pp = new PlaceParamW();
                PlaceParamW pp1 = new PlaceParamW();
                // A second-group member with a negative mBufferIDs entry is skipped, and the entry
                // is set to -1 once a joint is placed, so each second-group member joins at most
                // one first-group member: the lowest i that forms a lap.
                for (int i = 0; i != this.mCnt1; i++)
                {
                    for (int j = this.mCnt1; j != this.mCompoIDs.Length; j++)
                    {
                        if (this.mBufferIDs[j] >= 0)
                        {
                            pp = new PlaceParamW();
                            // Both parameter sets get dZ -1 before the query; when pp.lTyp comes
                            // back negative the pair gets nothing.
                            pp.dZ = (pp1.dZ = -1.0);
                            this.TBuffer().NODE_LapJoints(this.mCompoIDs[i], this.mCompoIDs[j], pp, pp1, this.chbChangeSide.Checked);
                            if (pp.lTyp >= 0)
                            {
                                FormularCut f = new FormularCut(this.TBuffer(), this.mCompoIDs[i], FormularCut.Page(pp.lPage));
                                FormularCut f1 = new FormularCut(this.TBuffer(), this.mCompoIDs[j], FormularCut.Page(pp1.lPage));
                                // Each member's direction scaled by 100 is the vector its
                                // TrimCorner call receives.
                                VecXYZ N = this.mCompoDirs[i].P * 100d;
                                VecXYZ N1 = this.mCompoDirs[j].P * 100d;
                                // Both members are trimmed against each other before placement;
                                // the returned side values (firstSide, secondSide) pick the signs in all the
                                // math that follows.
                                int firstSide = TreeCNC.TrimCorner(f, f1, N, -this.dbCutOffset.dValue, out int ncID);
                                int secondSide = TreeCNC.TrimCorner(f1, f, N1, -this.dbCutOffset.dValue, out ncID);
                                // pp is reset and the pair queried again after both trims, so the
                                // placement below uses the trimmed members.
                                pp = new PlaceParamW();
                                this.TBuffer().NODE_LapJoints(this.mCompoIDs[i], this.mCompoIDs[j], pp, pp1, this.chbChangeSide.Checked);
                                // Created once per pair, before the units that the JOINT_Add calls
                                // below collect.
                                this.TBuffer().JOINT_Create("Firstblatt", 50001);
                                // Both axes use the inverse matrix of f, so N2 and N3 are compared
                                // in the first member's frame.
                                VecXYZ N2 = f.GetAxis().Dir.TransformNormal(f.matrixInvers);
                                VecXYZ N3 = f1.GetAxis().Dir.TransformNormal(f.matrixInvers);
                                // With differing trim sides N3 is reversed, so the sign of the dot
                                // product below takes the sides into account.
                                if (firstSide != secondSide)
                                {
                                    N3 *= -1.0;
                                }
                                // Stepped form only with a positive step angle and axes opposed
                                // beyond the 1e-05 tolerance; a zero step angle or perpendicular
                                // or same-direction axes go to the single-unit branch.
                                if (this.dbStepAngle.dValue > 0.0 && VecXYZ.Dot(N2, N3) < -1e-05)
                                {
                                    // ccp is created once and filled again for the second member.
                                    WitchCutParamW ccp = new WitchCutParamW();
                                    this.TBuffer().NODE_SetCurrent(this.mCompoIDs[i]);
                                    // Must run before ComputeStepLapParams: the cut is computed
                                    // into a new PlaceParamW built from pp, while
                                    // ComputeStepLapParams rewrites dX, dY, dAngle and lLeft of pp
                                    // itself.
                                    this.ComputeStepCutParams(pp, ccp, f.sizeY, f1.sizeY, firstSide);
                                    TreeCNC.PlaceSawCutUnit(ccp, out ncID);
                                    this.TBuffer().JOINT_Add(ncID);
                                    double firstDrillOffset = this.ComputeStepLapParams(pp, f.sizeY, f1.sizeY, firstSide);
                                    this.TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt");
                                    // L, Wi and RL come from pp as rewritten by
                                    // ComputeStepLapParams; T is half of this member's sizeZ.
                                    this.TBuffer().CNC_UnitSetParameter("L", pp.dLapJointLen);
                                    this.TBuffer().CNC_UnitSetParameter("B", 0.0);
                                    this.TBuffer().CNC_UnitSetParameter("T", f.sizeZ * 0.5);
                                    this.TBuffer().CNC_UnitSetParameter("Wi", pp.dAngle);
                                    // ARF is only set, to 1, when visible work is checked;
                                    // otherwise it is not set for this unit.
                                    if (this.chbVisibleWork.Checked)
                                    {
                                        this.TBuffer().CNC_UnitSetParameter("ARF", 1);
                                    }
                                    this.TBuffer().CNC_UnitSetParameter("RL", pp.lLeft);
                                    this.TBuffer().CNC_SetReferencePage(pp.lPage);
                                    this.TBuffer().JOINT_Add(this.TBuffer().CNC_PlaceMachineUnit(new XYZW(pp.dX, pp.dY, 0.0)));
                                    // A drill diameter of zero or less skips the hole; it is
                                    // placed at the lap's dX plus the returned offset, at half the
                                    // member's sizeY.
                                    if (this.dbDrillDiameter.dValue > 0.0)
                                    {
                                        this.TBuffer().CNC_SelectMachineUnit("CNC_Bohrung");
                                        this.TBuffer().CNC_UnitSetParameter("Boh", this.dbDrillDiameter.dValue);
                                        this.TBuffer().CNC_UnitSetParameter("LT", 0.0);
                                        this.TBuffer().CNC_UnitSetParameter("ARF", 0.0);
                                        this.TBuffer().CNC_SetReferencePage(pp.lPage);
                                        this.TBuffer().JOINT_Add(this.TBuffer().CNC_PlaceMachineUnit(new XYZW(pp.dX + firstDrillOffset, 0.5 * f.sizeY, 0.0)));
                                    }
                                    // Same sequence for the second member, with the two widths
                                    // swapped and secondSide in place of firstSide.
                                    this.TBuffer().NODE_SetCurrent(this.mCompoIDs[j]);
                                    this.ComputeStepCutParams(pp1, ccp, f1.sizeY, f.sizeY, secondSide);
                                    TreeCNC.PlaceSawCutUnit(ccp, out int sawCutID);
                                    this.TBuffer().JOINT_Add(sawCutID);
                                    double secondDrillOffset = this.ComputeStepLapParams(pp1, f1.sizeY, f.sizeY, secondSide);
                                    this.TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt");
                                    this.TBuffer().CNC_UnitSetParameter("L", pp1.dLapJointLen);
                                    this.TBuffer().CNC_UnitSetParameter("B", 0.0);
                                    this.TBuffer().CNC_UnitSetParameter("T", f1.sizeZ * 0.5);
                                    this.TBuffer().CNC_UnitSetParameter("Wi", pp1.dAngle);
                                    if (this.chbVisibleWork.Checked)
                                    {
                                        this.TBuffer().CNC_UnitSetParameter("ARF", 1);
                                    }
                                    this.TBuffer().CNC_UnitSetParameter("RL", pp1.lLeft);
                                    this.TBuffer().CNC_SetReferencePage(pp1.lPage);
                                    this.TBuffer().JOINT_Add(this.TBuffer().CNC_PlaceMachineUnit(new XYZW(pp1.dX, pp1.dY, 0.0)));
                                    if (this.dbDrillDiameter.dValue > 0.0)
                                    {
                                        this.TBuffer().CNC_SelectMachineUnit("CNC_Bohrung");
                                        this.TBuffer().CNC_UnitSetParameter("Boh", this.dbDrillDiameter.dValue);
                                        this.TBuffer().CNC_UnitSetParameter("LT", 0.0);
                                        this.TBuffer().CNC_UnitSetParameter("ARF", 0.0);
                                        this.TBuffer().CNC_SetReferencePage(pp1.lPage);
                                        this.TBuffer().JOINT_Add(this.TBuffer().CNC_PlaceMachineUnit(new XYZW(pp1.dX + secondDrillOffset, 0.5 * f1.sizeY, 0.0)));
                                    }
                                }
                                else
                                {
                                    // Passing null makes pp both input and output, so pp itself
                                    // now holds the placement for the first member.
                                    this.ComputeRidgeLapParams(pp, f.sizeY, f1.sizeY, firstSide, null);
                                    this.TBuffer().NODE_SetCurrent(this.mCompoIDs[i]);
                                    // The argument is true for every side value other than -1.
                                    this.TBuffer().NODE_CNC_DeleteCuttingUnits(firstSide != -1);
                                    this.TBuffer().CNC_SelectMachineUnit("CNC_Firstblatt");
                                    // HGs takes the other member's sizeY; Nei and NGs both get the
                                    // halved angle from ComputeRidgeLapParams.
                                    this.TBuffer().CNC_UnitSetParameter("HGs", f1.sizeY);
                                    this.TBuffer().CNC_UnitSetParameter("Nei", pp.dAngle);
                                    this.TBuffer().CNC_UnitSetParameter("NGs", pp.dAngle);
                                    this.TBuffer().CNC_UnitSetParameter("RS", this.dbCutOffset.dValue);
                                    this.TBuffer().CNC_UnitSetParameter("Boh", this.dbDrillDiameter.dValue);
                                    this.TBuffer().CNC_UnitSetParameter("Lage", pp.lSide);
                                    this.TBuffer().CNC_UnitSetParameter("RL", pp.lLeft);
                                    if (this.chbVisibleWork.Checked)
                                    {
                                        this.TBuffer().CNC_UnitSetParameter("ARF", 1);
                                    }
                                    this.TBuffer().CNC_SetReferencePage(pp.lPage);
                                    // Placed at the computed dX only; Y and Z stay 0 in this
                                    // branch.
                                    this.TBuffer().JOINT_Add(this.TBuffer().CNC_PlaceMachineUnit(new XYZW(pp.dX, 0.0, 0.0)));
                                    this.ComputeRidgeLapParams(pp1, f1.sizeY, f.sizeY, secondSide, null);
                                    this.TBuffer().NODE_SetCurrent(this.mCompoIDs[j]);
                                    this.TBuffer().NODE_CNC_DeleteCuttingUnits(secondSide != -1);
                                    this.TBuffer().CNC_SelectMachineUnit("CNC_Firstblatt");
                                    this.TBuffer().CNC_UnitSetParameter("HGs", f.sizeY);
                                    this.TBuffer().CNC_UnitSetParameter("Nei", pp1.dAngle);
                                    this.TBuffer().CNC_UnitSetParameter("NGs", pp1.dAngle);
                                    this.TBuffer().CNC_UnitSetParameter("RS", this.dbCutOffset.dValue);
                                    this.TBuffer().CNC_UnitSetParameter("Boh", this.dbDrillDiameter.dValue);
                                    this.TBuffer().CNC_UnitSetParameter("Lage", pp1.lSide);
                                    this.TBuffer().CNC_UnitSetParameter("RL", pp1.lLeft);
                                    if (this.chbVisibleWork.Checked)
                                    {
                                        this.TBuffer().CNC_UnitSetParameter("ARF", 1);
                                    }
                                    this.TBuffer().CNC_SetReferencePage(pp1.lPage);
                                    this.TBuffer().JOINT_Add(this.TBuffer().CNC_PlaceMachineUnit(new XYZW(pp1.dX, 0.0, 0.0)));
                                }
                                // Marks member j as used so later values of i skip it.
                                this.mBufferIDs[j] = -1;
                            }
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
        /// Maps lap parameters p to the single-unit placement in pp, or in p itself when pp is
        /// null, and returns it. Example with dAngle 60, lLeft 1, i 1: stepSign 1, widthFactor 0,
        /// dX unchanged, lSide 0, lLeft 1, dAngle 30. With i -1, b2 80, dY 0: stepSign -1,
        /// widthFactor 1, dX grows by 80/sin60 − 80/tan60 ≈ 92.38 − 46.19 = 46.19.
        /// </summary>
        private PlaceParamW ComputeRidgeLapParams(PlaceParamW p, double b1, double b2, int i, PlaceParamW pp)
        {
            if (pp == null)
            {
                pp = p;
            }
            // An lLeft of 0 is treated as -1, so below lLeft is nonzero; this changes p even when
            // pp is a separate object.
            if (p.lLeft == 0)
            {
                p.lLeft = -1;
            }
            double angleRad = p.dAngle * Math.PI / 180.0;
            // stepSign is +1 or -1 from the side sign, the lLeft sign and whether the angle is below
            // 90 degrees; at exactly 90 degrees Math.Sign gives 0 and stepSign falls back to i.
            int stepSign = i * p.lLeft * Math.Sign(90.0 - p.dAngle);
            if (stepSign == 0)
            {
                stepSign = i;
            }
            // widthFactor is 1 when stepSign is -1 and 0 when stepSign is +1, so only one case adds the full
            // width b2 to the offset.
            int widthFactor = (1 - stepSign) / 2;
            // (p.lLeft - i) / 2 is integer division: with lLeft and i each +1 or -1 it is -1, 0 or
            // 1, subtracting, skipping or adding b2 / sin(angle).
            pp.dX = p.dX + (p.lLeft - i) / 2 * b2 / Math.Sin(angleRad) + i * Math.Abs(((double)widthFactor * b2 + (double)stepSign * p.dY) / Math.Tan(angleRad));
            pp.lPage = p.lPage;
            // The reference page moves one step by stepSign and wraps within 1..4, so page 4 plus 1
            // becomes 1 and page 1 minus 1 becomes 4.
            pp.lPage += stepSign;
            if (pp.lPage < 1)
            {
                pp.lPage += 4;
            }
            else if (pp.lPage > 4)
            {
                pp.lPage -= 4;
            }
            // lSide ends as 0 when stepSign equals i, otherwise 1.
            pp.lSide = stepSign - i;
            if (pp.lSide != 0)
            {
                pp.lSide = 1;
            }
            // The output lLeft uses 0 and 1: 0 for a negative side, 1 otherwise.
            if (i < 0)
            {
                pp.lLeft = 0;
            }
            else
            {
                pp.lLeft = 1;
            }
            // Halves the angle's distance from the nearer of 0 and 180 degrees: 60 gives 30, 120
            // gives 30, 90 gives 45.
            if (p.dAngle < 90.0)
            {
                pp.dAngle = 0.5 * p.dAngle;
            }
            else
            {
                pp.dAngle = 0.5 * (180.0 - p.dAngle);
            }
            return pp;
        }

        /// <summary>
        /// Rewrites p for the inclined lap and returns the drill offset along X. Example with
        /// dAngle 60, lLeft 1, i 1, b1 100, b2 80, dY 0, cut offset 10, step angle 15: stepSign 1,
        /// widthFactor 1, dX grows by 92.38 − 46.19 = 46.19, dY 100, dAngle 180 − 60 − 15 = 105,
        /// dLapJointLen 70/sin60·sin105 + 0.5 ≈ 78.58, lLeft 0, return 28.87 − 46.19 = −17.32.
        /// </summary>
        private double ComputeStepLapParams(PlaceParamW p, double b1, double b2, int i)
        {
            if (p.lLeft == 0)
            {
                p.lLeft = -1;
            }
            double angleRad = p.dAngle * Math.PI / 180.0;
            // There is no zero fallback here, so at exactly 90 degrees stepSign is 0 and the
            // widthFactor below is 0.
            int stepSign = i * p.lLeft * Math.Sign(90.0 - p.dAngle);
            // widthFactor is the mirror of the one in ComputeRidgeLapParams: 1 when stepSign is +1 and 0 when
            // it is -1.
            int widthFactor = (1 + stepSign) / 2;
            p.dX = p.dX + (p.lLeft + i) / 2 * b2 / Math.Sin(angleRad) - i * Math.Abs(((double)widthFactor * b2 - (double)stepSign * p.dY) / Math.Tan(angleRad));
            p.dY = (double)widthFactor * b1;
            // The base is 180 minus the old angle when lLeft equals i, otherwise the old angle
            // itself; the step angle is then subtracted or added by the sign of stepSign.
            p.dAngle = (double)Math.Abs((p.lLeft + i) / 2) * 180.0 - (double)(p.lLeft * i) * p.dAngle - (double)stepSign * this.dbStepAngle.dValue;
            // angleRad still holds the old angle: the width left after the cut offset, b2 minus
            // offset, is scaled by the ratio of new to old sine, then 0.5 is added.
            p.dLapJointLen = (b2 - this.dbCutOffset.dValue) / Math.Sin(angleRad) * Math.Sin(p.dAngle * Math.PI / 180.0) + 0.5;
            // Output lLeft is the reverse of ComputeRidgeLapParams: 1 for a negative side, 0
            // otherwise.
            if (i < 0)
            {
                p.lLeft = 1;
            }
            else
            {
                p.lLeft = 0;
            }
            // Uses the old angle: i times (half of b1 over tan minus half of b2 over sin); the
            // caller adds it to the new dX.
            return (double)i * (Math.Abs(0.5 * b1 / Math.Tan(angleRad)) - 0.5 * b2 / Math.Sin(angleRad));
        }

        /// <summary>
        /// Fills the saw-cut parameters pc. pp is rebound to a new PlaceParamW from
        /// ComputeRidgeLapParams, so the caller's object only sees lLeft turned from 0 into -1.
        /// </summary>
        private void ComputeStepCutParams(PlaceParamW pp, WitchCutParamW pc, double b1, double b2, int i)
        {
            pp = this.ComputeRidgeLapParams(pp, b1, b2, i, new PlaceParamW());
            pc.lLeft = pp.lLeft;
            if (pp.lLeft == 0)
            {
                pp.lLeft = -1;
            }
            // Dividing by 90 instead of 180 doubles the halved angle: a stored 30 becomes 60
            // degrees.
            double fullAngleRad = pp.dAngle * Math.PI / 90.0;
            // pc.lLeft kept the 0/1 value; only the local lLeft was made -1 here, to give this
            // term its sign.
            pc.dX = pp.dX + (double)pp.lLeft * (b2 / Math.Sin(fullAngleRad) - b1 / Math.Tan(fullAngleRad));
            // Pages 1 to 4 each set the two saw angles, with a b1 offset in Y on page 3 and in Z
            // on page 4; any other page matches no case and leaves those fields of pc as they
            // were.
            switch (pp.lPage)
            {
                case 1:
                    pc.dAnLeft = 90.0;
                    pc.dPitchLeft = 180.0 - this.dbStepAngle.dValue;
                    pc.dY = 0.0;
                    pc.dZ = 0.0;
                    break;

                case 2:
                    pc.dAnLeft = 180.0 - this.dbStepAngle.dValue;
                    pc.dPitchLeft = 90.0;
                    pc.dY = 0.0;
                    pc.dZ = 0.0;
                    break;

                case 3:
                    pc.dAnLeft = 90.0;
                    pc.dPitchLeft = this.dbStepAngle.dValue;
                    pc.dY = b1;
                    pc.dZ = 0.0;
                    break;

                case 4:
                    pc.dAnLeft = this.dbStepAngle.dValue;
                    pc.dPitchLeft = 90.0;
                    pc.dY = 0.0;
                    pc.dZ = b1;
                    break;
            }
        }

        /// <summary>
        /// Loads mParams from the XML file when it exists; otherwise it creates defaults only if
        /// nothing is loaded yet, keeping earlier values, then copies them into the controls.
        /// </summary>
        protected override void FromStandard()
        {
            FileStream fileStream = null;
            try
            {
                if (File.Exists(Globals.mStandardPath + "XmlFiles\\RidgeLapDlg.xml"))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.RidgeLapDlg));
                    fileStream = new FileStream(Globals.mStandardPath + "XmlFiles\\RidgeLapDlg.xml", FileMode.Open);
                    this.mParams = (Beaver.Forms.Defaults.RidgeLapDlg)xmlSerializer.Deserialize(fileStream);
                }
                else if (this.mParams == null)
                {
                    this.mParams = new Beaver.Forms.Defaults.RidgeLapDlg();
                }
                // After the first call the visible-work handler is detached while Checked is set,
                // so the assignment does not run Dialog_CheckedChanged; finally reattaches it and
                // clears mbFirstCall, even after an error.
                if (!this.mbFirstCall)
                {
                    this.chbVisibleWork.CheckedChanged -= new EventHandler(this.Dialog_CheckedChanged);
                }
                this.dbCutOffset.dValue = this.mParams.mdCutOffset;
                this.dbDrillDiameter.dValue = this.mParams.mdDrillDiam;
                this.dbStepAngle.dValue = this.mParams.mdStepAngle;
                this.chbVisibleWork.Checked = this.mParams.mbVisibleWork;
                this.InvalidateBuffer();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                this.chbVisibleWork.CheckedChanged += new EventHandler(this.Dialog_CheckedChanged);
                this.mbFirstCall = false;
            }
        }

        /// <summary>
        /// Overwrites the same XML file with mParams; errors go to Globals.AddError, and the result
        /// is false in every case.
        /// </summary>
        protected override bool SaveAsStandard()
        {
            StreamWriter streamWriter = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.RidgeLapDlg));
                streamWriter = new StreamWriter(Globals.mStandardPath + "XmlFiles\\RidgeLapDlg.xml", false);
                xmlSerializer.Serialize(streamWriter, this.mParams);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
            }
            return false;
        }

        /// <summary>
        /// Both attribute buttons are disabled when mSounder reports neither 7000 nor 7001
        /// available; then the stored defaults are loaded.
        /// </summary>
        private void RidgeLapDlg_Load(object sender, EventArgs e)
        {
            if (!this.mMdiParent.mSounder.IsSoundAvailable(7000) && !this.mMdiParent.mSounder.IsSoundAvailable(7001))
            {
                this.btnAttrib.Enabled = false;
                this.btnAttributeGroup.Enabled = false;
            }
            this.FromStandard();
        }

        /// <summary>
        /// Both checkboxes use this handler, but only the visible-work state is kept in mParams;
        /// chbChangeSide is read directly in DoInBuffer and never saved.
        /// </summary>
        private void Dialog_CheckedChanged(object sender, EventArgs e)
        {
            this.mParams.mbVisibleWork = this.chbVisibleWork.Checked;
            this.InvalidateBuffer();
        }

        /// <summary>
        /// Only a change larger than 0.001 updates mParams and invalidates the buffer, so leaving
        /// the field unchanged does nothing.
        /// </summary>
        private void dbCutOffset_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(this.dbCutOffset.dValue - this.mParams.mdCutOffset) > 0.001)
            {
                this.mParams.mdCutOffset = this.dbCutOffset.dValue;
                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// Same 0.001 rule as dbCutOffset_Leave.
        /// </summary>
        private void dbDrillDiameter_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(this.dbDrillDiameter.dValue - this.mParams.mdDrillDiam) > 0.001)
            {
                this.mParams.mdDrillDiam = this.dbDrillDiameter.dValue;
                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// Same 0.001 rule as dbCutOffset_Leave.
        /// </summary>
        private void dbStepAngle_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(this.dbStepAngle.dValue - this.mParams.mdStepAngle) > 0.001)
            {
                this.mParams.mdStepAngle = this.dbStepAngle.dValue;
                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// Edits mAttribGroup in place; it is applied to the components in ReplaceComponents.
        /// </summary>
        private void btnAttributeGroup_Click(object sender, EventArgs e)
        {
            this.mMdiParent.GetChangeAttributeMacros(ref this.mAttribGroup);
        }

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

        /// <summary>
        /// After the base replacement, every entry of mBufferIDs, including those set to -1 in
        /// DoInBuffer, gets the attribute group and the attributes.
        /// </summary>
        protected override void ReplaceComponents()
        {
            base.ReplaceComponents();
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
            foreach (int mBufferID in this.mBufferIDs)
            {
                list.Add(mBufferID);
            }
            this.mMdiParent.SetAttributeMarco(list, this.mAttribGroup);
            this.mMdiParent.SetAttributes(list, this.mAttrib);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout values come from the resource file; the Leave, CheckedChanged, Click and Load
        /// handlers above are hooked here, with both checkboxes sharing Dialog_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Beaver.Forms.Edit.RidgeLapDlg));
            BeaverDll.Common.fXYZ objectOrigin = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualDirection = new BeaverDll.Common.VisualAngles();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dbCutOffset = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbDrillDiameter = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.dbStepAngle = new DoubleEdit.DoubleBox();
            this.chbVisibleWork = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbChangeSide = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnAttributeGroup = new DevComponents.DotNetBar.ButtonX();
            this.btnAttrib = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = objectOrigin;
            this.beaverView3DControl1.visualDirection = visualDirection;
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // dbCutOffset
            // 
            this.dbCutOffset.decimalPlaces = 0;
            this.dbCutOffset.dValue = 0D;
            resources.ApplyResources(this.dbCutOffset, "dbCutOffset");
            this.dbCutOffset.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbCutOffset.Name = "dbCutOffset";
            this.dbCutOffset.Leave += new System.EventHandler(this.dbCutOffset_Leave);
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // dbDrillDiameter
            // 
            this.dbDrillDiameter.decimalPlaces = 0;
            this.dbDrillDiameter.dValue = 0D;
            resources.ApplyResources(this.dbDrillDiameter, "dbDrillDiameter");
            this.dbDrillDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.Distance;
            this.dbDrillDiameter.Name = "dbDrillDiameter";
            this.dbDrillDiameter.Leave += new System.EventHandler(this.dbDrillDiameter_Leave);
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // dbStepAngle
            // 
            this.dbStepAngle.decimalPlaces = 0;
            this.dbStepAngle.dValue = 0D;
            resources.ApplyResources(this.dbStepAngle, "dbStepAngle");
            this.dbStepAngle.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.dbStepAngle.Name = "dbStepAngle";
            this.dbStepAngle.Leave += new System.EventHandler(this.dbStepAngle_Leave);
            // 
            // chbVisibleWork
            // 
            this.chbVisibleWork.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbVisibleWork.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbVisibleWork, "chbVisibleWork");
            this.chbVisibleWork.Name = "chbVisibleWork";
            this.chbVisibleWork.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbVisibleWork.TabStop = false;
            this.chbVisibleWork.CheckedChanged += new System.EventHandler(this.Dialog_CheckedChanged);
            // 
            // chbChangeSide
            // 
            this.chbChangeSide.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbChangeSide.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbChangeSide, "chbChangeSide");
            this.chbChangeSide.Name = "chbChangeSide";
            this.chbChangeSide.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbChangeSide.TabStop = false;
            this.chbChangeSide.CheckedChanged += new System.EventHandler(this.Dialog_CheckedChanged);
            // 
            // btnAttributeGroup
            // 
            this.btnAttributeGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAttributeGroup.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnAttributeGroup, "btnAttributeGroup");
            this.btnAttributeGroup.Name = "btnAttributeGroup";
            this.btnAttributeGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAttributeGroup.Click += new System.EventHandler(this.btnAttributeGroup_Click);
            // 
            // btnAttrib
            // 
            this.btnAttrib.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAttrib.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnAttrib, "btnAttrib");
            this.btnAttrib.Name = "btnAttrib";
            this.btnAttrib.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAttrib.Click += new System.EventHandler(this.btnAttrib_Click);
            // 
            // RidgeLapDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnAttrib);
            this.Controls.Add(this.btnAttributeGroup);
            this.Controls.Add(this.chbChangeSide);
            this.Controls.Add(this.chbVisibleWork);
            this.Controls.Add(this.dbStepAngle);
            this.Controls.Add(this.dbDrillDiameter);
            this.Controls.Add(this.dbCutOffset);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Name = "RidgeLapDlg";
            this.Load += new System.EventHandler(this.RidgeLapDlg_Load);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.labelX2, 0);
            this.Controls.SetChildIndex(this.labelX3, 0);
            this.Controls.SetChildIndex(this.dbCutOffset, 0);
            this.Controls.SetChildIndex(this.dbDrillDiameter, 0);
            this.Controls.SetChildIndex(this.dbStepAngle, 0);
            this.Controls.SetChildIndex(this.chbVisibleWork, 0);
            this.Controls.SetChildIndex(this.chbChangeSide, 0);
            this.Controls.SetChildIndex(this.btnAttributeGroup, 0);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.btnAttrib, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
