/*
 * Lets the user choose which joint kinds the solid model generates and whether part offset cubes
 * are shown, by editing the project's list of generation levels. Entry 0 is a flag for the preview
 * checkbox (1 or 0). Every later entry is a level code to leave out, so a ticked joint box means
 * its codes are absent from the list. The constructor loads the list into the checkboxes, and
 * EndOK writes a new list back. Depending on the mode flag, EndOK either only stores the list or
 * also loads it into the project tree and then rebuilds or redraws the view.
 */
namespace Beaver.Forms
{
    using BeaverDll.Common;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DisplayJointsDlg : BeaverBaseForm
    {
        /// <summary>
        /// Starts as the project's list and is replaced by a new list in EndOK. The constructor
        /// reads index 0, so the project list must not be empty.
        /// </summary>
        private List<int> mGenLevels;
        /// <summary>
        /// Chooses the EndOK path. False only stores the new list and the cube setting, while true
        /// also loads the list into the project tree and updates the view.
        /// </summary>
        private bool mOnOff;
        private IContainer components;
        private CheckBoxX chbBoring;
        private CheckBoxX chbBlockHouse;
        private CheckBoxX chbDovetail;
        private GroupPanel grpJoints;
        private CheckBoxX chbPreviewBoring;
        private ButtonX btnSelAll;
        private ButtonX btnSelNone;
        private CheckBoxX chbLapJoint;
        private CheckBoxX chbPartOffset;

        public DisplayJointsDlg(MDIParent parent, bool OnOff) : base(parent)
        {
            this.InitializeComponent();
            base.buttonStandardVisible = false;
            base.buttonFromStandardVisible = false;
            this.mGenLevels = base.mMdiParent.mProject.mGenLevels;
            this.mOnOff = OnOff;
            // Each joint box starts ticked unless its representative code is already in the list.
            this.chbBoring.Checked = this.CheckGenLevel(400);
            this.chbBlockHouse.Checked = this.CheckGenLevel(0x640);
            this.chbDovetail.Checked = this.CheckGenLevel(0x6a7);
            this.chbLapJoint.Checked = this.CheckGenLevel(300);
            this.chbPreviewBoring.Checked = this.mGenLevels[0] != 0;
            ChildView3D dd = base.mMdiParent.ActiveChildViewBase as ChildView3D;
            if (dd != null)
            {
                // The part offset box mirrors the active 3D view and is disabled when the active
                // view is not a ChildView3D.
                this.chbPartOffset.Checked = dd.SolidDevice.DisplayMultiCubes;
            }
            else
            {
                this.chbPartOffset.Enabled = false;
            }
        }

        /// <summary>
        /// Only the four joint boxes change; the preview and part offset boxes keep their state.
        /// </summary>
        private void btnSelAll_Click(object sender, EventArgs e)
        {
            this.chbBoring.Checked = true;
            this.chbBlockHouse.Checked = true;
            this.chbDovetail.Checked = true;
            this.chbLapJoint.Checked = true;
        }

        private void btnSelNone_Click(object sender, EventArgs e)
        {
            this.chbBoring.Checked = false;
            this.chbBlockHouse.Checked = false;
            this.chbDovetail.Checked = false;
            this.chbLapJoint.Checked = false;
        }

        /// <summary>
        /// Returns false when typeNum is in the list and true otherwise. The flag at index 0 is
        /// scanned too, but it can only match a code of 0 or 1.
        /// </summary>
        private bool CheckGenLevel(int typeNum)
        {
            foreach (int num in this.mGenLevels)
            {
                if (num == typeNum)
                {
                    return false;
                }
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true on every path, including after a logged exception.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                this.mGenLevels = new List<int>();
                // The tree's levels are cleared in both modes but refilled only when mOnOff is
                // true.
                base.ProjectTree().ClearGenLevels();
                if (this.chbPreviewBoring.Checked)
                {
                    this.mGenLevels.Add(1);
                }
                else
                {
                    this.mGenLevels.Add(0);
                }
                // Example: with preview unticked and only the Boring box unticked, the list
                // becomes [0, 400, 0x191, 0x192]. With preview unticked and every joint box
                // ticked, it is just [0].
                if (!this.chbBoring.Checked)
                {
                    this.mGenLevels.Add(400);
                    this.mGenLevels.Add(0x191);
                    this.mGenLevels.Add(0x192);
                }
                if (!this.chbBlockHouse.Checked)
                {
                    this.mGenLevels.Add(0x640);
                    this.mGenLevels.Add(0x6a3);
                    this.mGenLevels.Add(0x1388);
                }
                if (!this.chbDovetail.Checked)
                {
                    this.mGenLevels.Add(0x6a6);
                    this.mGenLevels.Add(0x6a7);
                    this.mGenLevels.Add(0x6a8);
                    this.mGenLevels.Add(0x6a9);
                }
                if (!this.chbLapJoint.Checked)
                {
                    this.mGenLevels.Add(300);
                    this.mGenLevels.Add(0x12d);
                    this.mGenLevels.Add(0x132);
                    this.mGenLevels.Add(0x131);
                    this.mGenLevels.Add(0x4b0);
                    this.mGenLevels.Add(0x514);
                }
                if (!this.mOnOff)
                {
                    base.mMdiParent.mProject.mGenLevels = this.mGenLevels;
                    ChildView3D dd = base.mMdiParent.ActiveChildViewBase as ChildView3D;
                    if (dd != null)
                    {
                        dd.SolidDevice.DisplayMultiCubes = this.chbPartOffset.Checked;
                    }
                }
                else
                {
                    foreach (int num in this.mGenLevels)
                    {
                        base.ProjectTree().AddGenLevel(num);
                    }
                    // A list equal to the stored one, element by element, needs no rebuild; only
                    // the part offset cubes may change.
                    if (this.mGenLevels.Count == base.mMdiParent.mProject.mGenLevels.Count)
                    {
                        bool flag = false;
                        for (int i = 0; i != this.mGenLevels.Count; i++)
                        {
                            if (this.mGenLevels[i] != base.mMdiParent.mProject.mGenLevels[i])
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            if (!this.chbPartOffset.Enabled)
                            {
                                return true;
                            }
                            ChildView3D dd2 = base.mMdiParent.ActiveChildViewBase as ChildView3D;
                            // The cubes are deleted, recreated if the box is ticked, and the view
                            // redrawn only when the box differs from the view's setting or the box
                            // is unticked.
                            if (((dd2 != null) && (this.chbPartOffset.Checked != dd2.SolidDevice.DisplayMultiCubes)) || !this.chbPartOffset.Checked)
                            {
                                dd2.SolidDevice.DisplayMultiCubes = this.chbPartOffset.Checked;
                                dd2.SolidDevice.DeleteMultiCubes();
                                if (this.chbPartOffset.Checked)
                                {
                                    dd2.SolidDevice.CreateMultiCubes(base.mMdiParent.D3DModelCache);
                                }
                                dd2.Render();
                            }
                            base.mMdiParent.mProject.mGenLevels = this.mGenLevels;
                            return true;
                        }
                    }
                    // A changed list is stored and the whole solid model is rebuilt.
                    base.mMdiParent.mProject.mGenLevels = this.mGenLevels;
                    base.mMdiParent.view.RebuildSolidModel();
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
            return true;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DisplayJointsDlg));
            this.chbBoring = new CheckBoxX();
            this.chbBlockHouse = new CheckBoxX();
            this.chbDovetail = new CheckBoxX();
            this.grpJoints = new GroupPanel();
            this.chbLapJoint = new CheckBoxX();
            this.chbPreviewBoring = new CheckBoxX();
            this.btnSelAll = new ButtonX();
            this.btnSelNone = new ButtonX();
            this.chbPartOffset = new CheckBoxX();
            this.grpJoints.SuspendLayout();
            base.SuspendLayout();
            this.chbBoring.BackColor = Color.Transparent;
            this.chbBoring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbBoring, "chbBoring");
            this.chbBoring.Name = "chbBoring";
            this.chbBoring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbBlockHouse.BackColor = Color.Transparent;
            this.chbBlockHouse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbBlockHouse, "chbBlockHouse");
            this.chbBlockHouse.Name = "chbBlockHouse";
            this.chbBlockHouse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDovetail.BackColor = Color.Transparent;
            this.chbDovetail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbDovetail, "chbDovetail");
            this.chbDovetail.Name = "chbDovetail";
            this.chbDovetail.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpJoints.CanvasColor = SystemColors.Control;
            this.grpJoints.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpJoints.Controls.Add(this.chbBoring);
            this.grpJoints.Controls.Add(this.chbBlockHouse);
            this.grpJoints.Controls.Add(this.chbPartOffset);
            this.grpJoints.Controls.Add(this.chbLapJoint);
            this.grpJoints.Controls.Add(this.chbDovetail);
            resources.ApplyResources(this.grpJoints, "grpJoints");
            this.grpJoints.Name = "grpJoints";
            this.grpJoints.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpJoints.Style.BackColorGradientAngle = 90;
            this.grpJoints.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpJoints.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpJoints.Style.BorderBottomWidth = 1;
            this.grpJoints.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpJoints.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpJoints.Style.BorderLeftWidth = 1;
            this.grpJoints.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpJoints.Style.BorderRightWidth = 1;
            this.grpJoints.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpJoints.Style.BorderTopWidth = 1;
            this.grpJoints.Style.CornerDiameter = 4;
            this.grpJoints.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpJoints.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpJoints.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpJoints.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpJoints.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpJoints.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbLapJoint.BackColor = Color.Transparent;
            this.chbLapJoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLapJoint, "chbLapJoint");
            this.chbLapJoint.Name = "chbLapJoint";
            this.chbLapJoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbPreviewBoring.BackColor = Color.Transparent;
            this.chbPreviewBoring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbPreviewBoring, "chbPreviewBoring");
            this.chbPreviewBoring.Name = "chbPreviewBoring";
            this.chbPreviewBoring.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSelAll.AccessibleRole = AccessibleRole.PushButton;
            this.btnSelAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnSelAll, "btnSelAll");
            this.btnSelAll.Name = "btnSelAll";
            this.btnSelAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSelAll.Click += new EventHandler(this.btnSelAll_Click);
            this.btnSelNone.AccessibleRole = AccessibleRole.PushButton;
            this.btnSelNone.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnSelNone, "btnSelNone");
            this.btnSelNone.Name = "btnSelNone";
            this.btnSelNone.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSelNone.Click += new EventHandler(this.btnSelNone_Click);
            this.chbPartOffset.BackColor = Color.Transparent;
            this.chbPartOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbPartOffset, "chbPartOffset");
            this.chbPartOffset.Name = "chbPartOffset";
            this.chbPartOffset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.buttonCancelVisible = true;
            base.buttonFromStandardVisible = true;
            base.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.btnSelNone);
            base.Controls.Add(this.btnSelAll);
            base.Controls.Add(this.grpJoints);
            base.Controls.Add(this.chbPreviewBoring);
            this.DoubleBuffered = true;
            base.Name = "DisplayJointsDlg";
            base.Controls.SetChildIndex(this.chbPreviewBoring, 0);
            base.Controls.SetChildIndex(this.grpJoints, 0);
            base.Controls.SetChildIndex(this.btnSelAll, 0);
            base.Controls.SetChildIndex(this.btnSelNone, 0);
            this.grpJoints.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
