/*
 * Modal WinForms dialog that collects a title block's row and column counts, its total width and
 * height, and a font choice. The constructor copies the given font list into point-unit D2DFont
 * objects and shows the first font's name, size and style in tbxFont, whose Tag holds the chosen
 * list index. The font button opens a D2DFontDlg and uses its TextIndex to pick from that copied
 * list. On OK the numbers go to static fields of TitleBlockManagerDlg and the index to FontIndex,
 * for the caller to read once ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using BeaverDll;
using BeaverRes;
using BeaverDll.View2D;

namespace Beaver.Forms.Elements2D
{
    public class TitleBlockPositionDlg : Office2007Form
    {
        private MDIParent mMdiParent;
        public System.Drawing.Font Font;
        public int FontIndex = 0;
        private IContainer components = null;
        private IntegerInput ip_Zeilen;
        private IntegerInput ip_Spalten;
        private LabelX labelX1;
        private LabelX labelX2;
        private ButtonX btnAbort;
        private ButtonX btnOk;
        private LabelX labelX3;
        private LabelX labelX4;
        private DoubleInput ipGesamtBreite;
        private DoubleInput ipGesamtHoehe;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private TextBoxX tbxFont;
        private ButtonX btnFont;

        /// <summary>
        /// Point-unit copies of the constructor's fonts; any index stored in tbxFont.Tag refers to
        /// this list.
        /// </summary>
        private List<D2DFont> mD2DFonts = new List<D2DFont>();
        public StringManager StrMan = new StringManager();

        public TitleBlockPositionDlg(List<D2DFont> FontList, MDIParent parent)
        {
            InitializeComponent();
            foreach (D2DFont Font in FontList)
            {
                mD2DFonts.Add(new D2DFont(Font, GraphicsUnit.Point));
            }
            System.Drawing.FontFamily fontFamily = new System.Drawing.FontFamily("Arial");

            // FontList needs at least one entry, because index 0 is read here; it matches the Tag
            // of 0 set below.
            Font = mD2DFonts[0].mFont;
            tbxFont.Text = StrMan.FindStringByKey("Schriftart") + ": " + Font.Name + "\r\n" + StrMan.FindStringByKey("Groesse") + ": " + Font.Size.ToString()
                                            + "\r\n" + StrMan.FindStringByKey("Style") + ": " + Font.Style.ToString();
            tbxFont.Tag = 0;
            mMdiParent = parent;
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Cancelling returns Abort and writes nothing to TitleBlockManagerDlg.
            this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The input controls bound the values: rows and columns 2 to 10, width 3 to 40, height
            // 1 to 40.
            TitleBlockManagerDlg.mSpalten = ip_Spalten.Value;
            TitleBlockManagerDlg.mZeilen = ip_Zeilen.Value;
            TitleBlockManagerDlg.mdHeight = ipGesamtHoehe.Value;
            TitleBlockManagerDlg.mdWidth = ipGesamtBreite.Value;
            // Tag holds 0, or the last index picked through btnFont.
            this.FontIndex = (int)int.Parse(tbxFont.Tag.ToString());
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            D2DFontDlg D2DFontDlg = new D2DFontDlg(mMdiParent, null);

            D2DFontDlg.ShowColor = false;
            D2DFontDlg.TopMost = true;

            if (D2DFontDlg.ShowDialog() == DialogResult.OK)
            {

                // TextIndex is used directly as a position in mD2DFonts, the constructor's list
                // order.
                int TextIndex = (int)D2DFontDlg.TextIndex;

                this.Font = mD2DFonts[D2DFontDlg.TextIndex].mFont;
                tbxFont.Text = StrMan.FindStringByKey("Schriftart") + ": " + Font.Name + "\r\n" + StrMan.FindStringByKey("Groesse") + ": " + Font.Size.ToString()
                                                + "\r\n" + StrMan.FindStringByKey("Style") + ": " + Font.Style.ToString();
                tbxFont.Tag = (int)TextIndex;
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

        /// <summary>
        /// Text, sizes and positions come from the form's resources; the start values are 4 rows, 3
        /// columns, width 7 and height 4.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitleBlockPositionDlg));
            this.ip_Zeilen = new DevComponents.Editors.IntegerInput();
            this.ip_Spalten = new DevComponents.Editors.IntegerInput();
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.btnAbort = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new LabelX();
            this.labelX4 = new LabelX();
            this.ipGesamtBreite = new DevComponents.Editors.DoubleInput();
            this.ipGesamtHoehe = new DevComponents.Editors.DoubleInput();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tbxFont = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnFont = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.ip_Zeilen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ip_Spalten)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipGesamtBreite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipGesamtHoehe)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ip_Zeilen
            // 
            this.ip_Zeilen.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ip_Zeilen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ip_Zeilen.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.ip_Zeilen, "ip_Zeilen");
            this.ip_Zeilen.MaxValue = 10;
            this.ip_Zeilen.MinValue = 2;
            this.ip_Zeilen.Name = "ip_Zeilen";
            this.ip_Zeilen.ShowUpDown = true;
            this.ip_Zeilen.Value = 4;
            // 
            // ip_Spalten
            // 
            this.ip_Spalten.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ip_Spalten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ip_Spalten.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.ip_Spalten, "ip_Spalten");
            this.ip_Spalten.MaxValue = 10;
            this.ip_Spalten.MinValue = 2;
            this.ip_Spalten.Name = "ip_Spalten";
            this.ip_Spalten.ShowUpDown = true;
            this.ip_Spalten.Value = 3;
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
            // btnAbort
            // 
            this.btnAbort.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // ipGesamtBreite
            // 
            this.ipGesamtBreite.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipGesamtBreite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipGesamtBreite.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.ipGesamtBreite.Increment = 0.5D;
            resources.ApplyResources(this.ipGesamtBreite, "ipGesamtBreite");
            this.ipGesamtBreite.MaxValue = 40D;
            this.ipGesamtBreite.MinValue = 3D;
            this.ipGesamtBreite.Name = "ipGesamtBreite";
            this.ipGesamtBreite.ShowUpDown = true;
            this.ipGesamtBreite.Value = 7;
            // 
            // ipGesamtHoehe
            // 
            this.ipGesamtHoehe.BackgroundStyle.Class = "DateTimeInputBackground";
            this.ipGesamtHoehe.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ipGesamtHoehe.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.ipGesamtHoehe.Increment = 0.5D;
            resources.ApplyResources(this.ipGesamtHoehe, "ipGesamtHoehe");
            this.ipGesamtHoehe.MaxValue = 40D;
            this.ipGesamtHoehe.MinValue = 1D;
            this.ipGesamtHoehe.Name = "ipGesamtHoehe";
            this.ipGesamtHoehe.ShowUpDown = true;
            this.ipGesamtHoehe.Value = 4;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.btnAbort);
            this.panelEx1.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tbxFont
            // 
            this.tbxFont.BackColor = System.Drawing.Color.Lavender;
            this.tbxFont.Border.Class = "TextBoxBorder";
            this.tbxFont.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tbxFont, "tbxFont");
            this.tbxFont.Name = "tbxFont";
            // 
            // btnFont
            // 
            this.btnFont.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFont.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnFont, "btnFont");
            this.btnFont.Name = "btnFont";
            this.btnFont.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // TitleBlockPositionDlg
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.tbxFont);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.ipGesamtHoehe);
            this.Controls.Add(this.ipGesamtBreite);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.ip_Spalten);
            this.Controls.Add(this.ip_Zeilen);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TitleBlockPositionDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.ip_Zeilen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ip_Spalten)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipGesamtBreite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipGesamtHoehe)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
