/*
 * Edits the segment counts of a round cross section, each held to 3 through 12 by its spinner,
 * plus a square flag. The flag travels as the sign of the cross count: negative means square, both
 * in the project defaults and in the "RoundSec" value written to node 0. The constructor loads the
 * defaults, and OK writes node parameters and then saves the same values back as defaults.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Beaver.Forms.Generell
{
public class CrossSectionRoundDlg : BeaverBaseForm
{
    private NumericUpDown numRArch;
    private NumericUpDown numCross;
    private LabelX labelX2;
    private LabelX labelX1;
    private GroupPanel groupBoxSegments;
    private CheckBoxX chbSquare;

    public CrossSectionRoundDlg(MDIParent parent) : base(parent)
    {
        InitializeComponent();
        buttonFromStandardVisible = false;
        buttonStandardVisible = false;
        // This has to run after InitializeComponent, because it writes into the controls created
        // there.
        FromStandard();
    }

    private void InitializeComponent()
    {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CrossSectionRoundDlg));
            groupBoxSegments = new GroupPanel();
            numRArch = new NumericUpDown();
            numCross = new NumericUpDown();
            labelX2 = new LabelX();
            labelX1 = new LabelX();
            chbSquare = new CheckBoxX();
            groupBoxSegments.SuspendLayout();
            ((ISupportInitialize)(numRArch)).BeginInit();
            ((ISupportInitialize)(numCross)).BeginInit();
            SuspendLayout();
            // groupBoxSegments
            groupBoxSegments.CanvasColor = SystemColors.Control;
            groupBoxSegments.ColorSchemeStyle = eDotNetBarStyle.Metro;
            groupBoxSegments.Controls.Add(numRArch);
            groupBoxSegments.Controls.Add(numCross);
            groupBoxSegments.Controls.Add(labelX2);
            groupBoxSegments.Controls.Add(labelX1);
            groupBoxSegments.Controls.Add(chbSquare);
            resources.ApplyResources(groupBoxSegments, "groupBoxSegments");
            groupBoxSegments.Name = "groupBoxSegments";
            groupBoxSegments.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            groupBoxSegments.Style.BackColorGradientAngle = 90;
            groupBoxSegments.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            groupBoxSegments.Style.BorderBottom = eStyleBorderType.Solid;
            groupBoxSegments.Style.BorderBottomWidth = 1;
            groupBoxSegments.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            groupBoxSegments.Style.BorderLeft = eStyleBorderType.Solid;
            groupBoxSegments.Style.BorderLeftWidth = 1;
            groupBoxSegments.Style.BorderRight = eStyleBorderType.Solid;
            groupBoxSegments.Style.BorderRightWidth = 1;
            groupBoxSegments.Style.BorderTop = eStyleBorderType.Solid;
            groupBoxSegments.Style.BorderTopWidth = 1;
            groupBoxSegments.Style.CornerDiameter = 4;
            groupBoxSegments.Style.CornerType = eCornerType.Rounded;
            groupBoxSegments.Style.TextAlignment = eStyleTextAlignment.Center;
            groupBoxSegments.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            groupBoxSegments.Style.TextLineAlignment = eStyleTextAlignment.Near;
            groupBoxSegments.StyleMouseDown.CornerType = eCornerType.Square;
            groupBoxSegments.StyleMouseOver.CornerType = eCornerType.Square;
            // numRArch
            resources.ApplyResources(numRArch, "numRArch");
            numRArch.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            numRArch.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            numRArch.Name = "numRArch";
            numRArch.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // numCross
            resources.ApplyResources(numCross, "numCross");
            numCross.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            numCross.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            numCross.Name = "numCross";
            numCross.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // labelX2
            labelX2.BackColor = Color.Transparent;
            labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(labelX2, "labelX2");
            labelX2.Name = "labelX2";
            // labelX1
            labelX1.BackColor = Color.Transparent;
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(labelX1, "labelX1");
            labelX1.Name = "labelX1";
            // chbSquare
            chbSquare.BackColor = Color.Transparent;
            chbSquare.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chbSquare, "chbSquare");
            chbSquare.Name = "chbSquare";
            // CrossSectionRoundDlg
            resources.ApplyResources(this, "$this");
            buttonCancelVisible = true;
            buttonFromStandardVisible = true;
            buttonStandardVisible = true;
            Controls.Add(groupBoxSegments);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CrossSectionRoundDlg";
            ShowIcon = false;
            Controls.SetChildIndex(groupBoxSegments, 0);
            groupBoxSegments.ResumeLayout(false);
            ((ISupportInitialize)(numRArch)).EndInit();
            ((ISupportInitialize)(numCross)).EndInit();
            ResumeLayout(false);
    }

    protected override void SaveStandard()
    {
        if (chbSquare.Checked)
            mMdiParent.mProject.defaultValues.mSegmentsCross = -(int)numCross.Value;
        else
            mMdiParent.mProject.defaultValues.mSegmentsCross = (int)numCross.Value;
        mMdiParent.mProject.defaultValues.mSegmentsRArch = (int)numRArch.Value;
    }

    protected override void FromStandard()
    {
        // Math.Abs removes the square marker, so a stored -6 shows as 6 with the square box
        // checked.
        numCross.Value = Math.Abs(mMdiParent.mProject.defaultValues.mSegmentsCross);
        numRArch.Value = mMdiParent.mProject.defaultValues.mSegmentsRArch;

        chbSquare.Checked = mMdiParent.mProject.defaultValues.mSegmentsCross < 0;
    }

    protected override bool EndOK()
    {
        this.mMdiParent.NcTree.NODE_SetAsCurrent(0);

        if (chbSquare.Checked)
            mMdiParent.NcTree.NODE_ParameterSet("RoundSec", (double)-numCross.Value);
        else
            mMdiParent.NcTree.NODE_ParameterSet("RoundSec", (double)numCross.Value);
        mMdiParent.NcTree.NODE_ParameterSet("Camber", (double)numRArch.Value);

        this.SaveStandard();

        return true;
    }
}
}
