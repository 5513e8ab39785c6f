/*
 * Edits the settings for a sectional drawing in a dialog. The constructor clones the caller's
 * settings, Load fills the controls from that copy, and OK copies the controls back so the caller
 * reads the result through Data. The depth-unlimited flag and offset live in static fields shared
 * across dialog instances: Closed stores them and the next Load writes them into the settings,
 * overriding what the caller passed. The standard-value buttons save and restore only these two
 * values. Closing also clears and refreshes the running objects of the parent's view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver.Forms
{
    public class SectionalDrawingDlg : BeaverBaseForm
    {
        private Beaver.Forms.Defaults.SectionalDrawingDlg mData = new Beaver.Forms.Defaults.SectionalDrawingDlg();
        /// <summary>
        /// Shared by every instance for the life of the process. It is written on each close and
        /// read on the next Load.
        /// </summary>
        private static bool mDepthUnlimited = false;
        private static double mOffset = 0;

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelLeft;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxLeft;
        private System.Windows.Forms.TextBox textBoxRight;
        private System.Windows.Forms.Label labelDepth;
        private DoubleEdit.DoubleBox doubleBoxDepth;
        private System.Windows.Forms.Label labelOffset;
        private DoubleEdit.DoubleBox doubleBoxOffset;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxShowLeft;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRight;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxZone;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxUnlimited;
        private System.ComponentModel.IContainer components = null;

        public SectionalDrawingDlg(MDIParent parent, Beaver.Forms.Defaults.SectionalDrawingDlg data) : base(parent)
        {
            InitializeComponent();

            // When data is null, the settings created by the field initializer are kept.
            if (data != null)
            {
                mData = data.Clone();
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SectionalDrawingDlg));
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelLeft = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxLeft = new System.Windows.Forms.TextBox();
            this.textBoxRight = new System.Windows.Forms.TextBox();
            this.labelDepth = new System.Windows.Forms.Label();
            this.doubleBoxDepth = new DoubleEdit.DoubleBox();
            this.labelOffset = new System.Windows.Forms.Label();
            this.doubleBoxOffset = new DoubleEdit.DoubleBox();
            this.checkBoxShowLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxZone = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxUnlimited = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // labelLeft
            // 
            resources.ApplyResources(this.labelLeft, "labelLeft");
            this.labelLeft.Name = "labelLeft";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxLeft
            // 
            resources.ApplyResources(this.textBoxLeft, "textBoxLeft");
            this.textBoxLeft.Name = "textBoxLeft";
            // 
            // textBoxRight
            // 
            resources.ApplyResources(this.textBoxRight, "textBoxRight");
            this.textBoxRight.Name = "textBoxRight";
            // 
            // labelDepth
            // 
            this.labelDepth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelDepth, "labelDepth");
            this.labelDepth.Name = "labelDepth";
            // 
            // doubleBoxDepth
            // 
            this.doubleBoxDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDepth.CreateMeasureText = true;
            this.doubleBoxDepth.decimalPlaces = 0;
            this.doubleBoxDepth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDepth, "doubleBoxDepth");
            this.doubleBoxDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxDepth.Name = "doubleBoxDepth";
            // 
            // labelOffset
            // 
            this.labelOffset.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelOffset, "labelOffset");
            this.labelOffset.Name = "labelOffset";
            // 
            // doubleBoxOffset
            // 
            this.doubleBoxOffset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxOffset.CreateMeasureText = true;
            this.doubleBoxOffset.decimalPlaces = 0;
            this.doubleBoxOffset.dValue = 0D;
            resources.ApplyResources(this.doubleBoxOffset, "doubleBoxOffset");
            this.doubleBoxOffset.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.doubleBoxOffset.Name = "doubleBoxOffset";
            // 
            // checkBoxShowLeft
            // 
            resources.ApplyResources(this.checkBoxShowLeft, "checkBoxShowLeft");
            this.checkBoxShowLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxShowLeft.Name = "checkBoxShowLeft";
            this.checkBoxShowLeft.TabStop = false;
            // 
            // checkBoxRight
            // 
            resources.ApplyResources(this.checkBoxRight, "checkBoxRight");
            this.checkBoxRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxRight.Name = "checkBoxRight";
            this.checkBoxRight.TabStop = false;
            // 
            // groupBoxZone
            // 
            resources.ApplyResources(this.groupBoxZone, "groupBoxZone");
            this.groupBoxZone.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxZone.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxZone.Controls.Add(this.labelDepth);
            this.groupBoxZone.Controls.Add(this.checkBoxUnlimited);
            this.groupBoxZone.Controls.Add(this.doubleBoxOffset);
            this.groupBoxZone.Controls.Add(this.labelOffset);
            this.groupBoxZone.Controls.Add(this.doubleBoxDepth);
            this.groupBoxZone.Name = "groupBoxZone";
            this.groupBoxZone.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxZone.Style.BackColorGradientAngle = 90;
            this.groupBoxZone.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxZone.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxZone.Style.BorderBottomWidth = 1;
            this.groupBoxZone.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxZone.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxZone.Style.BorderLeftWidth = 1;
            this.groupBoxZone.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxZone.Style.BorderRightWidth = 1;
            this.groupBoxZone.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxZone.Style.BorderTopWidth = 1;
            this.groupBoxZone.Style.CornerDiameter = 4;
            this.groupBoxZone.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxZone.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxZone.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxZone.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxZone.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxUnlimited
            // 
            this.checkBoxUnlimited.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUnlimited.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxUnlimited, "checkBoxUnlimited");
            this.checkBoxUnlimited.Name = "checkBoxUnlimited";
            this.checkBoxUnlimited.TabStop = false;
            // 
            // SectionalDrawingDlg
            // 
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxZone);
            this.Controls.Add(this.checkBoxRight);
            this.Controls.Add(this.checkBoxShowLeft);
            this.Controls.Add(this.textBoxLeft);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelLeft);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxRight);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SectionalDrawingDlg";
            this.Closed += new System.EventHandler(this.SectionalDrawingDlg_Closed);
            this.Load += new System.EventHandler(this.SectionalDrawingDlg_Load);
            this.Controls.SetChildIndex(this.textBoxRight, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.labelLeft, 0);
            this.Controls.SetChildIndex(this.labelName, 0);
            this.Controls.SetChildIndex(this.textBoxName, 0);
            this.Controls.SetChildIndex(this.textBoxLeft, 0);
            this.Controls.SetChildIndex(this.checkBoxShowLeft, 0);
            this.Controls.SetChildIndex(this.checkBoxRight, 0);
            this.Controls.SetChildIndex(this.groupBoxZone, 0);
            this.groupBoxZone.ResumeLayout(false);
            this.groupBoxZone.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Returns a new clone on each read, so changes made by the caller do not reach the
        /// dialog's own copy.
        /// </summary>
        public Beaver.Forms.Defaults.SectionalDrawingDlg Data
        {
            get
            {
                return mData.Clone();
            }
        }

        private void SectionalDrawingDlg_Load(object sender, EventArgs e)
        {
            buttonFromStandardVisible = true;
            buttonStandardVisible = true;

            // These two values replace whatever the caller passed in. For the first dialog of the
            // process they become false and 0.
            mData.mDepthUnlimited = mDepthUnlimited;
            mData.mOffsetCM = mOffset;

            textBoxName.Text = mData.mName;
            textBoxLeft.Text = mData.mNameLeft;
            textBoxRight.Text = mData.mNameRight;
            checkBoxShowLeft.Checked = mData.mShowLeft;
            checkBoxRight.Checked = mData.mShowRight;
            checkBoxUnlimited.Checked = mData.mDepthUnlimited;
            doubleBoxDepth.dValue = mData.mDepthCM;
            doubleBoxOffset.dValue = mData.mOffsetCM;
        }
        /// <summary>
        /// EndOK and SaveStandard both call this before they read mData.
        /// </summary>
        private void fromContols()
        {
            mData.mName = textBoxName.Text;
            mData.mNameLeft = textBoxLeft.Text;
            mData.mNameRight = textBoxRight.Text;
            mData.mShowLeft = checkBoxShowLeft.Checked;
            mData.mShowRight = checkBoxRight.Checked;
            mData.mDepthUnlimited = checkBoxUnlimited.Checked;
            mData.mDepthCM = doubleBoxDepth.dValue;
            mData.mOffsetCM = doubleBoxOffset.dValue;
        }

        /// <summary>
        /// Setting DialogResult to OK after copying the controls means Data reflects the edited
        /// values once the dialog has closed.
        /// </summary>
        protected override bool EndOK()
        {
            fromContols();
            DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// Only the two values that persist across dialogs go into the defaults. The names, side
        /// flags and depth are not saved.
        /// </summary>
        protected override void SaveStandard()
        {
            if (defaultValues != null)
            {
                fromContols();
                defaultValues.mSectionalDrawingDlg.mDepthUnlimited = mData.mDepthUnlimited;
                defaultValues.mSectionalDrawingDlg.mOffsetCM = mData.mOffsetCM;
            }
        }

        protected override void FromStandard()
        {
            if (defaultValues != null)
            {
                checkBoxUnlimited.Checked = defaultValues.mSectionalDrawingDlg.mDepthUnlimited;
                doubleBoxOffset.dValue = defaultValues.mSectionalDrawingDlg.mOffsetCM;
            }
        }

        /// <summary>
        /// Runs on cancel as well as OK, so the remembered flag and offset follow the controls even
        /// when the edit is discarded.
        /// </summary>
        private void SectionalDrawingDlg_Closed(object sender, EventArgs e)
        {
            mDepthUnlimited = checkBoxUnlimited.Checked;
            mOffset = doubleBoxOffset.dValue;
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshRunnings();
        }
    }
}
