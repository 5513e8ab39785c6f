/*
 * Edits the Excel export settings held in the project defaults and saves them to the project XML.
 * The constructor copies the shared ExcelSettings object into the controls, and each control's
 * event writes its value straight back to that same object, so edits take effect in memory at
 * once. Only the OK button persists them through ExcelSettings.SaveToFile. Colors move as ARGB
 * integers via Color.FromArgb and ToArgb.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using BeaverLists.CommonList;
using BeaverLists.Starting;

namespace BeaverLists.ListForms.GenerellDialogs
{
    public class SettingsExcelExport : ListsBaseDlg
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ColorPickerButton cpbSumBackColor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbShowAdress;
        private System.Windows.Forms.CheckBox cbShowNotAllCols;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudStartIDx;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerRow1Col;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerRow2Col;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerSumCol;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox cbUseSumColor;

        public SettingsExcelExport(ListProjekt proj)
            : base(proj)
        {
            InitializeComponent();

            // hide all the buttons we don't need
            base.StandardButtonsVisible(false, eVisibleBtns.fromStandard);
            base.StandardButtonsVisible(false, eVisibleBtns.asStandard);
            base.StandardButtonsVisible(false, eVisibleBtns.both);

            // load the settings
            this.cpbSumBackColor.SelectedColor = System.Drawing.Color.FromArgb(mProj.ProjDefaults.mExcelSettings.Color);
            this.colorPickerRow1Col.SelectedColor = System.Drawing.Color.FromArgb(mProj.ProjDefaults.mExcelSettings.Row1Color);
            this.colorPickerRow2Col.SelectedColor = System.Drawing.Color.FromArgb(mProj.ProjDefaults.mExcelSettings.Row2Color);

            // Setting Checked and Value here fires the handlers attached in InitializeComponent,
            // which only write the same values back.
            this.cbUseSumColor.Checked = mProj.ProjDefaults.mExcelSettings.UseSumColor;
            this.colorPickerSumCol.SelectedColor = System.Drawing.Color.FromArgb(mProj.ProjDefaults.mExcelSettings.SumColor);

            this.cbShowAdress.Checked = mProj.ProjDefaults.mExcelSettings.ShowAdress;
            this.cbShowNotAllCols.Checked = mProj.ProjDefaults.mExcelSettings.ShowNotAllCols;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum, so a stored StartIDx below 1 fails here.
            this.nudStartIDx.Value = (decimal)mProj.ProjDefaults.mExcelSettings.StartIDx;
        }

        #region colorPickers
        /// <summary>
        /// Each picker updates its setting only when its popup closes.
        /// </summary>
        private void cpbSumBackColor_PopupClose(object sender, EventArgs e)
        {
            mProj.ProjDefaults.mExcelSettings.Color = cpbSumBackColor.SelectedColor.ToArgb();
        }

        private void colorPickerRow1Col_PopupClose(object sender, EventArgs e)
        {
            mProj.ProjDefaults.mExcelSettings.Row1Color = colorPickerRow1Col.SelectedColor.ToArgb();
        }

        private void colorPickerRow2Col_PopupClose(object sender, EventArgs e)
        {
            mProj.ProjDefaults.mExcelSettings.Row2Color = colorPickerRow2Col.SelectedColor.ToArgb();
        }

        private void colorPickerSumCol_PopupClose(object sender, EventArgs e)
        {
            mProj.ProjDefaults.mExcelSettings.SumColor = colorPickerSumCol.SelectedColor.ToArgb();
        }
        #endregion

        #region checkers
        private void cbShowAdress_CheckedChanged(object sender, EventArgs e)
        {
            mProj.ProjDefaults.mExcelSettings.ShowAdress = this.cbShowAdress.Checked; 
        }

        private void cbShowNotAllCols_CheckedChanged(object sender, EventArgs e)
        {
            mProj.ProjDefaults.mExcelSettings.ShowNotAllCols = this.cbShowNotAllCols.Checked; 
        }
        #endregion checkers

        /// <summary>
        /// The cast drops any fraction; with the designer's Minimum of 1 the stored index is at
        /// least 1.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            mProj.ProjDefaults.mExcelSettings.StartIDx = (int)this.nudStartIDx.Value;
        }

        /// <summary>
        /// The fields are already current, because each control updated them as it changed, so
        /// saving needs no reading back from the controls.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            mProj.ProjDefaults.mExcelSettings.SaveToFile(mProj.ProjDefaults.XmlMan);
            this.Close();
        }

        private void cbUseSumColor_CheckedChanged(object sender, EventArgs e)
        {
            mProj.ProjDefaults.mExcelSettings.UseSumColor = this.cbUseSumColor.Checked; 
        }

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
        /// Texts and positions come from the form's resources; each editable control's handler is
        /// attached here, which is what links the controls to the settings fields.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsExcelExport));
            this.cpbSumBackColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.label7 = new System.Windows.Forms.Label();
            this.cbShowAdress = new System.Windows.Forms.CheckBox();
            this.cbShowNotAllCols = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nudStartIDx = new System.Windows.Forms.NumericUpDown();
            this.colorPickerRow1Col = new DevComponents.DotNetBar.ColorPickerButton();
            this.label2 = new System.Windows.Forms.Label();
            this.colorPickerRow2Col = new DevComponents.DotNetBar.ColorPickerButton();
            this.label3 = new System.Windows.Forms.Label();
            this.colorPickerSumCol = new DevComponents.DotNetBar.ColorPickerButton();
            this.label4 = new System.Windows.Forms.Label();
            this.cbUseSumColor = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartIDx)).BeginInit();
            this.SuspendLayout();
            // 
            // cpbSumBackColor
            // 
            this.cpbSumBackColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbSumBackColor.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cpbSumBackColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cpbSumBackColor.Image = ((System.Drawing.Image)(resources.GetObject("cpbSumBackColor.Image")));
            resources.ApplyResources(this.cpbSumBackColor, "cpbSumBackColor");
            this.cpbSumBackColor.Name = "cpbSumBackColor";
            this.cpbSumBackColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbSumBackColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.cpbSumBackColor.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cpbSumBackColor.PopupClose += new System.EventHandler(this.cpbSumBackColor_PopupClose);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbShowAdress
            // 
            resources.ApplyResources(this.cbShowAdress, "cbShowAdress");
            this.cbShowAdress.Name = "cbShowAdress";
            this.cbShowAdress.UseVisualStyleBackColor = true;
            this.cbShowAdress.CheckedChanged += new System.EventHandler(this.cbShowAdress_CheckedChanged);
            // 
            // cbShowNotAllCols
            // 
            resources.ApplyResources(this.cbShowNotAllCols, "cbShowNotAllCols");
            this.cbShowNotAllCols.Name = "cbShowNotAllCols";
            this.cbShowNotAllCols.UseVisualStyleBackColor = true;
            this.cbShowNotAllCols.CheckedChanged += new System.EventHandler(this.cbShowNotAllCols_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nudStartIDx
            // 
            resources.ApplyResources(this.nudStartIDx, "nudStartIDx");
            this.nudStartIDx.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudStartIDx.Name = "nudStartIDx";
            this.nudStartIDx.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudStartIDx.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // colorPickerRow1Col
            // 
            this.colorPickerRow1Col.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerRow1Col.BackColor = System.Drawing.SystemColors.ControlLight;
            this.colorPickerRow1Col.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerRow1Col.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerRow1Col.Image")));
            resources.ApplyResources(this.colorPickerRow1Col, "colorPickerRow1Col");
            this.colorPickerRow1Col.Name = "colorPickerRow1Col";
            this.colorPickerRow1Col.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerRow1Col.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.colorPickerRow1Col.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.colorPickerRow1Col.PopupClose += new System.EventHandler(this.colorPickerRow1Col_PopupClose);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // colorPickerRow2Col
            // 
            this.colorPickerRow2Col.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerRow2Col.BackColor = System.Drawing.SystemColors.ControlLight;
            this.colorPickerRow2Col.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerRow2Col.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerRow2Col.Image")));
            resources.ApplyResources(this.colorPickerRow2Col, "colorPickerRow2Col");
            this.colorPickerRow2Col.Name = "colorPickerRow2Col";
            this.colorPickerRow2Col.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerRow2Col.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.colorPickerRow2Col.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.colorPickerRow2Col.PopupClose += new System.EventHandler(this.colorPickerRow2Col_PopupClose);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // colorPickerSumCol
            // 
            this.colorPickerSumCol.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerSumCol.BackColor = System.Drawing.SystemColors.ControlLight;
            this.colorPickerSumCol.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerSumCol.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerSumCol.Image")));
            resources.ApplyResources(this.colorPickerSumCol, "colorPickerSumCol");
            this.colorPickerSumCol.Name = "colorPickerSumCol";
            this.colorPickerSumCol.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerSumCol.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.colorPickerSumCol.TextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.colorPickerSumCol.PopupClose += new System.EventHandler(this.colorPickerSumCol_PopupClose);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbUseSumColor
            // 
            resources.ApplyResources(this.cbUseSumColor, "cbUseSumColor");
            this.cbUseSumColor.Name = "cbUseSumColor";
            this.cbUseSumColor.UseVisualStyleBackColor = true;
            this.cbUseSumColor.CheckedChanged += new System.EventHandler(this.cbUseSumColor_CheckedChanged);
            // 
            // SettingsExcelExport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbUseSumColor);
            this.Controls.Add(this.colorPickerSumCol);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.colorPickerRow2Col);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.colorPickerRow1Col);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudStartIDx);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbShowNotAllCols);
            this.Controls.Add(this.cbShowAdress);
            this.Controls.Add(this.cpbSumBackColor);
            this.Controls.Add(this.label7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsExcelExport";
            this.ShowIcon = false;
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.cpbSumBackColor, 0);
            this.Controls.SetChildIndex(this.cbShowAdress, 0);
            this.Controls.SetChildIndex(this.cbShowNotAllCols, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.nudStartIDx, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.colorPickerRow1Col, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.colorPickerRow2Col, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.colorPickerSumCol, 0);
            this.Controls.SetChildIndex(this.cbUseSumColor, 0);
            ((System.ComponentModel.ISupportInitialize)(this.nudStartIDx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }


    /// <summary>
    /// Settings object reached through the project defaults; the dialog edits its public fields
    /// directly.
    /// </summary>
    public class ExcelSettings
    {
        public int Color = -3355393;

        /// <summary>
        /// -1 has all 32 bits set, so Color.FromArgb gives alpha, red, green and blue of 255,
        /// opaque white.
        /// </summary>
        public int SumColor = (int)-1;
        public bool UseSumColor;

        public int Row1Color = (int)-1;
        public int Row2Color = (int)-1;

        public bool ShowAdress;
        public bool ShowNotAllCols;

        /// <summary>
        /// Matches the dialog's minimum of 1.
        /// </summary>
        public int StartIDx = 1;

        /// <summary>
        /// attribs and values are parallel arrays, so the attribute at each index gets the string
        /// at that index, and a new setting must go at the same position in both. Booleans are
        /// written as "1" or "0" and integers in decimal, so StartIDx 3 becomes "3". The changed
        /// node is then saved through the same XmlManager.
        /// </summary>
        public void SaveToFile(XmlManager xman)
        {
            XmlNode exSettingsNode = xman.GetNamedNode("excelSettings");
            string[] attribs = {"Color", "Row1Color", "Row2Color", "UseSumColor", "SumColor", "ShowAdress", "ShowNotAllCols", "StartIDx" };
            string[] values = {this.Color.ToString(), this.Row1Color.ToString(), this.Row2Color.ToString(),
                               this.UseSumColor ? "1" : "0",  this.SumColor.ToString(),
                               this.ShowAdress? "1" : "0", this.ShowNotAllCols? "1" : "0", this.StartIDx.ToString()};

            xman.ChangeAttributeValues(exSettingsNode, attribs, values);

            xman.SaveIndividualNodeToXmlDocument(exSettingsNode, true);
        }
    }
}
