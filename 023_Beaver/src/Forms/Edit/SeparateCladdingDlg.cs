/*
 * Dialog that turns a count, a real length and a step into a rounded-up length for the
 * separate-cladding command, plus two option flags. The command pushes measured distances in
 * through SetDistance and reads Length, FromStart and OnlyOptimize back. Edits to count, real
 * length or step recompute the length, while checkbox changes and key presses go back to the
 * command. No computation happens until Load has filled in the defaults.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

using Beaver.Commands.Roofs;
using BeaverDll.Common;

namespace Beaver.Forms.Edit
{
    internal class SeparateCladdingDlg : BeaverBaseForm
    {
        private CmdSeparateCladding mCmd;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX labelX1;
        private IntegerInput iiCnt;
        private DoubleEdit.DoubleBox dbRealLength;
        private DoubleEdit.DoubleBox dbLength;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private CheckBoxX chBFromStart;
        private CheckBoxX chBOnlyOptimice;
        private DoubleEdit.DoubleBox dbStep;
        /// <summary>
        /// Static, so the last step entered carries over to later dialogs; Load copies it into
        /// dbStep.
        /// </summary>
        private static double mDefaultStepLength = 30.0d;
        /// <summary>
        /// Stays true until Load finishes, so ComputeLength ignores the ValueChanged raised when
        /// Load sets iiCnt to 1.
        /// </summary>
        private bool mOnload = true;

        /// <summary>
        /// Leaves mCmd null, which the key handlers allow for.
        /// </summary>
        public SeparateCladdingDlg() //this line is need for designer visualization
        {
            InitializeComponent();
        }

        public SeparateCladdingDlg(MDIParent parent, CmdSeparateCladding cmd)
            : base(parent)
        {
            InitializeComponent();

            // Must follow InitializeComponent, which sets these buttons visible.
            buttonStandardVisible = false;
            buttonFromStandardVisible = false;

            // Lets the form see key events before its child controls, so it can forward them to
            // the command.
            this.KeyPreview = true;

            mCmd = cmd;
        }


        private void iiCnt_ValueChanged(object sender, EventArgs e)
        {
            ComputeLength();
        }

        private void dbRealLength_Leave(object sender, EventArgs e)
        {
            ComputeLength();
        }

        private void dbStep_Leave(object sender, EventArgs e)
        {
            // Stored before computing so the next dialog opens with this step.
            mDefaultStepLength = dbStep.dValue;
            ComputeLength();
        }

        public void SetDistance(double dis)
        {
            try
            {
                if (dbRealLength.IsNotEqual(dis))
                {
                    dbRealLength.dValue = dis;
                    this.dbRealLength.Focus();
                    ComputeLength();
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown, so the dialog stays open.
                Globals.AddError(exc);
            }
        }

        private void ComputeLength()
        {
            if (mOnload) return;

            // Worked example: a real length of 95 with a count of 2 gives 190, and a step of 30
            // then climbs 30, 60, …, 210, so the result is 210.
            double cornerDistance = dbRealLength.dValue * iiCnt.Value;
            double d = dbStep.dValue;
            // A step below 0.01, which includes zero or a negative value, makes the exact product
            // the result instead of stepping.
            if (dbStep.dValue < 0.01) d = cornerDistance;

            while (d < cornerDistance)
            {
                d += dbStep.dValue;
            }
            dbLength.dValue = d;
            this.Select();
        }

        internal double Length
        {
            get
            {
                // Moving focus raises Leave on the control that had it, so an unfinished step or
                // real length edit can be recomputed before dbLength is read.
                this.dbRealLength.Focus();
                return dbLength.dValue;
            }
        }

        internal bool FromStart
        {
            get
            {
                return chBFromStart.Checked;
            }
        }

        internal bool OnlyOptimize
        {
            get
            {
                return chBOnlyOptimice.Checked;
            }
            set
            {
                chBOnlyOptimice.Checked = value;
            }
        }

        private void SeparateCladdingDlg_Load(object sender, EventArgs e)
        {
            dbStep.dValue = mDefaultStepLength;
            iiCnt.Value = 1;

            mOnload = false;
        }

        private void SeparateCladdingDlg_KeyUp(object sender, KeyEventArgs e)
        {
            if (mCmd != null) mCmd.OnContainerKeyUp(sender, e);
        }

        private void SeparateCladdingDlg_KeyDown(object sender, KeyEventArgs e)
        {
            if (mCmd != null) mCmd.OnContainerKeyDown(sender, e);
        }

        private void chBFromStart_CheckedChanged(object sender, EventArgs e)
        {
            // Either option change makes the command redo its distance.
            mCmd.SetDistance(false);
        }

        private void chBOnlyOptimice_CheckedChanged(object sender, EventArgs e)
        {
            mCmd.SetDistance(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeparateCladdingDlg));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.iiCnt = new DevComponents.Editors.IntegerInput();
            this.dbRealLength = new DoubleEdit.DoubleBox();
            this.dbLength = new DoubleEdit.DoubleBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dbStep = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.chBFromStart = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBOnlyOptimice = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.iiCnt)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // iiCnt
            // 
            this.iiCnt.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiCnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiCnt.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.iiCnt, "iiCnt");
            this.iiCnt.Name = "iiCnt";
            this.iiCnt.ShowUpDown = true;
            this.iiCnt.ValueChanged += new System.EventHandler(this.iiCnt_ValueChanged);
            // 
            // dbRealLength
            // 
            this.dbRealLength.CreateMeasureText = true;
            this.dbRealLength.decimalPlaces = 0;
            this.dbRealLength.dValue = 0D;
            resources.ApplyResources(this.dbRealLength, "dbRealLength");
            this.dbRealLength.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbRealLength.Name = "dbRealLength";
            this.dbRealLength.Leave += new System.EventHandler(this.dbRealLength_Leave);
            // 
            // dbLength
            // 
            this.dbLength.CreateMeasureText = true;
            this.dbLength.decimalPlaces = 0;
            this.dbLength.dValue = 0D;
            resources.ApplyResources(this.dbLength, "dbLength");
            this.dbLength.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbLength.Name = "dbLength";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // dbStep
            // 
            this.dbStep.CreateMeasureText = true;
            this.dbStep.decimalPlaces = 0;
            this.dbStep.dValue = 0D;
            resources.ApplyResources(this.dbStep, "dbStep");
            this.dbStep.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbStep.Name = "dbStep";
            this.dbStep.Leave += new System.EventHandler(this.dbStep_Leave);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // chBFromStart
            // 
            this.chBFromStart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chBFromStart.Checked = true;
            this.chBFromStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBFromStart.CheckValue = "Y";
            resources.ApplyResources(this.chBFromStart, "chBFromStart");
            this.chBFromStart.Name = "chBFromStart";
            this.chBFromStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBFromStart.CheckedChanged += new System.EventHandler(this.chBFromStart_CheckedChanged);
            // 
            // chBOnlyOptimice
            // 
            this.chBOnlyOptimice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBOnlyOptimice, "chBOnlyOptimice");
            this.chBOnlyOptimice.Name = "chBOnlyOptimice";
            this.chBOnlyOptimice.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chBOnlyOptimice.CheckedChanged += new System.EventHandler(this.chBOnlyOptimice_CheckedChanged);
            // 
            // SeparateCladdingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chBOnlyOptimice);
            this.Controls.Add(this.chBFromStart);
            this.Controls.Add(this.dbStep);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.dbLength);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.dbRealLength);
            this.Controls.Add(this.iiCnt);
            this.Controls.Add(this.labelX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeparateCladdingDlg";
            this.Load += new System.EventHandler(this.SeparateCladdingDlg_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SeparateCladdingDlg_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SeparateCladdingDlg_KeyUp);
            this.Controls.SetChildIndex(this.labelX1, 0);
            this.Controls.SetChildIndex(this.iiCnt, 0);
            this.Controls.SetChildIndex(this.dbRealLength, 0);
            this.Controls.SetChildIndex(this.labelX2, 0);
            this.Controls.SetChildIndex(this.dbLength, 0);
            this.Controls.SetChildIndex(this.labelX3, 0);
            this.Controls.SetChildIndex(this.dbStep, 0);
            this.Controls.SetChildIndex(this.chBFromStart, 0);
            this.Controls.SetChildIndex(this.chBOnlyOptimice, 0);
            ((System.ComponentModel.ISupportInitialize)(this.iiCnt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
