namespace Beaver.Forms
{
    partial class ImageRotateFlipDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageRotateFlipDlg));
            this.rdbFlipY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbFlipX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbFlipNone = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbFlipXY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpFlip = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.nudRotate = new System.Windows.Forms.NumericUpDown();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.grpFlip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRotate)).BeginInit();
            this.SuspendLayout();
            // 
            // rdbFlipY
            // 
            this.rdbFlipY.BackColor = System.Drawing.Color.Transparent;
            this.rdbFlipY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbFlipY.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbFlipY, "rdbFlipY");
            this.rdbFlipY.Name = "rdbFlipY";
            this.rdbFlipY.CheckedChanged += new System.EventHandler(this.rdbFlip_CheckedChanged);
            // 
            // rdbFlipX
            // 
            this.rdbFlipX.BackColor = System.Drawing.Color.Transparent;
            this.rdbFlipX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbFlipX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbFlipX, "rdbFlipX");
            this.rdbFlipX.Name = "rdbFlipX";
            this.rdbFlipX.CheckedChanged += new System.EventHandler(this.rdbFlip_CheckedChanged);
            // 
            // rdbFlipNone
            // 
            this.rdbFlipNone.BackColor = System.Drawing.Color.Transparent;
            this.rdbFlipNone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbFlipNone.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbFlipNone, "rdbFlipNone");
            this.rdbFlipNone.Name = "rdbFlipNone";
            this.rdbFlipNone.CheckedChanged += new System.EventHandler(this.rdbFlip_CheckedChanged);
            // 
            // rdbFlipXY
            // 
            this.rdbFlipXY.BackColor = System.Drawing.Color.Transparent;
            this.rdbFlipXY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbFlipXY.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbFlipXY, "rdbFlipXY");
            this.rdbFlipXY.Name = "rdbFlipXY";
            this.rdbFlipXY.CheckedChanged += new System.EventHandler(this.rdbFlip_CheckedChanged);
            // 
            // grpFlip
            // 
            this.grpFlip.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpFlip.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpFlip.Controls.Add(this.rdbFlipX);
            this.grpFlip.Controls.Add(this.rdbFlipNone);
            this.grpFlip.Controls.Add(this.rdbFlipY);
            this.grpFlip.Controls.Add(this.rdbFlipXY);
            resources.ApplyResources(this.grpFlip, "grpFlip");
            this.grpFlip.Name = "grpFlip";
            this.grpFlip.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpFlip.Style.BackColorGradientAngle = 90;
            this.grpFlip.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpFlip.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFlip.Style.BorderBottomWidth = 1;
            this.grpFlip.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpFlip.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFlip.Style.BorderLeftWidth = 1;
            this.grpFlip.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFlip.Style.BorderRightWidth = 1;
            this.grpFlip.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpFlip.Style.BorderTopWidth = 1;
            this.grpFlip.Style.CornerDiameter = 4;
            this.grpFlip.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpFlip.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpFlip.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpFlip.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpFlip.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpFlip.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // nudRotate
            // 
            this.nudRotate.Increment = new decimal(new int[] {
            90,
            0,
            0,
            0});
            resources.ApplyResources(this.nudRotate, "nudRotate");
            this.nudRotate.Maximum = new decimal(new int[] {
            270,
            0,
            0,
            0});
            this.nudRotate.Name = "nudRotate";
            this.nudRotate.ReadOnly = true;
            this.nudRotate.Click += new System.EventHandler(this.nudRotate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ImageRotateFlipDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.nudRotate);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.grpFlip);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageRotateFlipDlg";
            this.grpFlip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudRotate)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.CheckBoxX rdbFlipY;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbFlipX;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbFlipNone;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbFlipXY;
        private DevComponents.DotNetBar.Controls.GroupPanel grpFlip;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.NumericUpDown nudRotate;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
    }
}
