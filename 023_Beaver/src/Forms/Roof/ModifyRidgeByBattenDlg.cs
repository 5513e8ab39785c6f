/*
 * Dialog that brings the ProfilHeight of crease 0 of a roof part's left section to a target value,
 * either by moving the purlin from GetInfPurlin while the pitch is held, or by changing the pitch
 * while the purlin height is held. The constructor records the target and both start values. Each
 * button first restores the held quantity to its start value, so the two modes do not build on
 * each other. Both modes search step by step and recompute the roof after every step.
 */
namespace Beaver.Forms.Roof
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DoubleEdit;
    using MCppRoof;

    public class ModifyRidgeByBattenDlg : BeaverBaseForm
    {
        private RoofStyleW mRoof;
        private RoofPartialBaseW mPart;
        /// <summary>
        /// Target profile height from the caller; both searches stop once they are within 0.01 of
        /// it.
        /// </summary>
        private double mdHei;

        /// <summary>
        /// Purlin height and pitch as read at construction, used to reset whichever quantity a mode
        /// keeps fixed.
        /// </summary>
        private double mdInf;
        private double mdAng;
        private DoubleBox dbHeight;
        private DoubleBox dbPitch;
        private LabelX labelX1;
        private LabelX labelX2;
        private ButtonX btnModifyHeight;
        private ButtonX btnModifyPitch;
        private IContainer components;

        public ModifyRidgeByBattenDlg(MDIParent parent, RoofStyleW roof, RoofPartialBaseW part, double dHei) : base(parent)
        {
            InitializeComponent();

            // Must come after InitializeComponent, which sets these two to true.
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;

            mRoof = roof;
            mPart = part;
            mdHei = dHei;
            RoofCreaseW crease = mPart.GetRoofSectionLeft().GetCrease(0);
            dbHeight.dValue = mdInf = crease.GetInfPurlin().PositionHeight;
            dbPitch.dValue = mdAng = crease.Pitch;
        }

        private void btnModifyHeight_Click(object sender, System.EventArgs e)
        {
            RoofCreaseW crease = mPart.GetRoofSectionLeft().GetCrease(0);
            crease.Pitch = mdAng;
            double dHei = crease.ProfilHeight;
            // The first step moves the purlin by twice the gap, and each later step by the gap
            // that remains; for example, from 280 with a target of 300 the purlin first rises 40,
            // and if the profile then reads 310 it drops 10.
            double qd = 2.0 * (mdHei - dHei);
            bool first = true;
            do
            {
                crease.GetInfPurlin().PositionHeight += qd;
                mRoof.Compute();
                mRoof.Compute();
                if (first)
                {
                    // If the first step leaves the profile height unchanged, both buttons and the
                    // accept button are disabled and the boxes keep their values.
                    if (Math.Abs(mPart.GetRoofSectionLeft().GetCrease(0).ProfilHeight - dHei) < 0.00001)
                    {
                        btnModifyPitch.Enabled = btnModifyHeight.Enabled = false;
                        buttonAcceptEnable = false;
                        break;
                    }
                    first = false;
                }

                qd = mdHei - mPart.GetRoofSectionLeft().GetCrease(0).ProfilHeight;
            } while (Math.Abs(qd) > 0.01);

            if (!first)
            {
                dbHeight.dValue = crease.GetInfPurlin().PositionHeight;
                dbPitch.dValue = mdAng;
            }
        }

        private void btnModifyPitch_Click(object sender, System.EventArgs e)
        {
            RoofCreaseW crease = mPart.GetRoofSectionLeft().GetCrease(0);
            crease.GetInfPurlin().PositionHeight = mdInf;
            double dHei = crease.ProfilHeight;
            // Steps start at size 1 in the direction of the gap; if the target equals the start
            // height, the sign is 0, so the pitch is left as it is.
            double qd = Math.Sign(mdHei - dHei);
            bool first = true;
            do
            {
                crease.Pitch += qd;
                mRoof.Compute();
                mRoof.Compute();
                crease = mPart.GetRoofSectionLeft().GetCrease(0);
                if (first)
                {
                    if (Math.Abs(crease.ProfilHeight - dHei) < 0.00001)
                    {
                        btnModifyPitch.Enabled = btnModifyHeight.Enabled = false;
                        buttonAcceptEnable = false;
                        break;
                    }
                    first = false;
                }

                // On overshoot the step reverses and halves, closing in like a bisection: +1
                // becomes -0.5, then +0.25.
                if ((mdHei - crease.ProfilHeight) * qd < 0.0)
                {
                    qd *= -1.0 / 2.0;
                }
            } while (Math.Abs(mdHei - crease.ProfilHeight) > 0.01);

            if (!first)
            {
                dbHeight.dValue = mdInf;
                dbPitch.dValue = crease.Pitch;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ModifyRidgeByBattenDlg));
            this.dbHeight = new DoubleEdit.DoubleBox();
            this.dbPitch = new DoubleEdit.DoubleBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.btnModifyHeight = new DevComponents.DotNetBar.ButtonX();
            this.btnModifyPitch = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // dbHeight
            // 
            this.dbHeight.decimalPlaces = 0;
            this.dbHeight.dValue = 0D;
            resources.ApplyResources(this.dbHeight, "dbHeight");
            this.dbHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHeight.Name = "dbHeight";
            // 
            // dbPitch
            // 
            this.dbPitch.decimalPlaces = 0;
            this.dbPitch.dValue = 0D;
            resources.ApplyResources(this.dbPitch, "dbPitch");
            this.dbPitch.MeasureTyp = DoubleEdit.eMeasureTyp.Degree;
            this.dbPitch.Name = "dbPitch";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // btnModifyHeight
            // 
            this.btnModifyHeight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnModifyHeight.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            resources.ApplyResources(this.btnModifyHeight, "btnModifyHeight");
            this.btnModifyHeight.Name = "btnModifyHeight";
            this.btnModifyHeight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnModifyHeight.Click += new System.EventHandler(this.btnModifyHeight_Click);
            // 
            // btnModifyPitch
            // 
            this.btnModifyPitch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnModifyPitch.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            resources.ApplyResources(this.btnModifyPitch, "btnModifyPitch");
            this.btnModifyPitch.Name = "btnModifyPitch";
            this.btnModifyPitch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnModifyPitch.Click += new System.EventHandler(this.btnModifyPitch_Click);
            // 
            // ModifyRidgeByBattenDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnModifyPitch);
            this.Controls.Add(this.btnModifyHeight);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.dbPitch);
            this.Controls.Add(this.dbHeight);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ModifyRidgeByBattenDlg";
            this.ShowIcon = false;
            this.Controls.SetChildIndex(this.dbHeight, 0);
            this.Controls.SetChildIndex(this.dbPitch, 0);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.labelX2, 0);
            this.Controls.SetChildIndex(this.btnModifyHeight, 0);
            this.Controls.SetChildIndex(this.btnModifyPitch, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
