/*
 * Edits how a 2D drawing object is drawn: line color, pen width and style, fill color or
 * transparency, hatch pattern and font. It also loads and saves the list of standard formats as
 * XML. The first constructor binds the dialog to one format object; Load copies that format into
 * the controls, and EndOK writes the control values back into the same object. The second
 * constructor edits only line color, fill color and a hatch string, which callers read back
 * through the getters. The hatch is held as text: numeric text goes to miHatch, anything else to
 * msHatch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using BeaverDll.Common;
using BeaverDll.View2D;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms
{
	public class PropertiesObjects2DDlg : BeaverBaseForm
	{
		private IContainer components = null;

        public MDIParent mMdiParent;
        
		public Objects2DDrawFormatList mDrawFormats;
        public Object2DDrawFormat mDrawFormat;
        private double mDpiY;

		private string mHatchStyle;

		private ComboBoxEx cbPenWidth;
		private ColorPickerButton colorBtnFill;
		private CheckBoxX chbTransparent;
		private GroupPanel grpLine;
		private GroupPanel grpFill;
        private ComboBoxEx cbPenStyle;
        private GroupPanel grpText;
        private ColorPickerButton colorBtnLine;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private ButtonX btnHatchStyleImport;
		private ButtonX btnHatchStyleSelect;
        private ComboBoxEx cbFonts;
        
		/// <summary>
		/// With no drawFormat, the dialog edits entry indexObj of the graphics' shared list in
		/// place and keeps the list so SaveStandard can write it back; entry 0 has its numeric
		/// hatch reset to -1. The starting hatch text is miHatch as a string (for example 3 becomes
		/// "3"), or msHatch when miHatch is -1.
		/// </summary>
		public PropertiesObjects2DDlg(D2DMultyGraphics multyGraph, int indexObj, Object2DDrawFormat drawFormat)
		{
			this.InitializeComponent();
			
			this.buttonFromStandardVisible = false;

			mDpiY = multyGraph.dpiY;
			// multyGraph.parent must be a ChildViewBase or this cast throws.
			this.mMdiParent = ((ChildViewBase)multyGraph.parent).beaverMDI;

			if (drawFormat != null)
			{
                this.mDrawFormat = drawFormat;
				this.buttonStandardVisible = false;
				
			}
            else
            {
				mDrawFormats = multyGraph.mDrawFormats;
				mDrawFormat = multyGraph.mDrawFormats.mList[indexObj];
                if (indexObj == 0) mDrawFormat.miHatch = -1;
			}

			if (mDrawFormat.miHatch != -1) mHatchStyle = mDrawFormat.miHatch.ToString();
			else mHatchStyle = mDrawFormat.msHatch;
        }
		
		/// <summary>
		/// mDrawFormat stays null here, so Load and EndOK skip all format fields.
		/// Color.FromArgb(ToArgb()) keeps the ARGB value but drops any known-color identity.
		/// </summary>
		public PropertiesObjects2DDlg(MDIParent parent, Color cLine, Color cFill, string sHatch)
		{
			this.InitializeComponent();
			
			this.Size = new System.Drawing.Size(320, this.Height);
			this.buttonFromStandardVisible = false;
            this.AsStandardButton.Visible = false;
            this.grpText.Visible = false;
			this.cbPenStyle.Visible = false;
			this.cbPenWidth.Visible = false;
			this.chbTransparent.Visible = false;
			colorBtnLine.SelectedColor = Color.FromArgb(cLine.ToArgb());
			colorBtnFill.SelectedColor = Color.FromArgb(cFill.ToArgb());

			
			mMdiParent = parent;
			mHatchStyle = sHatch;
        }

		/// <summary>
		/// Any failure to open or parse the file, such as a missing file or bad XML, falls back to
		/// a list built by InitDrawFormatList. The finally block closes the stream on both paths.
		/// </summary>
		public static Objects2DDrawFormatList InitObjects2DDrawFormatList()
        {
            System.IO.FileStream fs = null;
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSD = new System.Xml.Serialization.XmlSerializer(typeof(Objects2DDrawFormatList));
                fs = new System.IO.FileStream(Globals.mStandardPath + @"XmlFiles\Obj2DDrawFormats.xml", System.IO.FileMode.Open);
                return (Objects2DDrawFormatList)xmlSD.Deserialize(fs);
            }
            catch (Exception)
            {
                
                Objects2DDrawFormatList li = new Objects2DDrawFormatList();
				li.InitDrawFormatList();
                return li;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }
		
		public string GetHatchStyle()
		{
			return mHatchStyle;
		}

		public Color GetFillColor()
		{
			return colorBtnFill.SelectedColor;
		}
		
		public Color GetLineColor()
		{
			return colorBtnLine.SelectedColor;
		}

		/// <summary>
		/// Overwrites the file rather than appending. Errors are passed to Globals.AddError and are
		/// not rethrown.
		/// </summary>
		public static void SerializeObject2DDrawFormatList(Objects2DDrawFormatList drawFormats)
        {
            System.IO.StreamWriter objStreamWriter = null;
            try
            {
                System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(Objects2DDrawFormatList));
                objStreamWriter = new System.IO.StreamWriter(Globals.mStandardPath + @"XmlFiles\Obj2DDrawFormats.xml", false);
                x.Serialize(objStreamWriter, drawFormats);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            finally
            {
                if (objStreamWriter != null) objStreamWriter.Close();
            }
        }

        /// <summary>
        /// miPenWidth is an index into these widths in this order; for example, 2 selects "0.25".
        /// miFont indexes the active child's font list, and the active child must be a
        /// ChildViewBase2D.
        /// </summary>
        private void PropertiesObjects2DDlg_Load(object sender, EventArgs e)
        {
            if (mDrawFormat != null)
            {
                cbPenWidth.Items.Add("0.12");
                cbPenWidth.Items.Add("0.18");
                cbPenWidth.Items.Add("0.25");
                cbPenWidth.Items.Add("0.35");
                cbPenWidth.Items.Add("0.50");
                cbPenWidth.Items.Add("0.70");
                cbPenWidth.Items.Add("1.00");
                cbPenWidth.Items.Add("1.40");

                colorBtnLine.SelectedColor = Color.FromArgb(mDrawFormat.mLineColor);
                colorBtnFill.SelectedColor = Color.FromArgb(mDrawFormat.mFillColor);
                cbPenWidth.SelectedIndex = mDrawFormat.miPenWidth;
                cbPenStyle.SelectedIndex = mDrawFormat.miPenStyle;
                chbTransparent.Checked = (mDrawFormat.mFillColor == Color.Transparent.ToArgb());

                foreach (D2DFont df in ((ChildViewBase2D)this.mMdiParent.ActiveChild).graphics2D.theDevice.normTableStyles.mFontList)
                {
                    cbFonts.Items.Add(df.mName);
                }
                cbFonts.SelectedIndex = mDrawFormat.miFont;
            }
        }

		/// <summary>
		/// Used only in list mode. EndOK copies the controls into the format, then DialogResult is
		/// reset to None so the dialog stays open, and the whole list is written.
		/// </summary>
		protected override void SaveStandard()
		{
			if (mDrawFormats != null)
			{
				EndOK();
				this.DialogResult = DialogResult.None;
				SerializeObject2DDrawFormatList(mDrawFormats);
			}
		}

		protected override bool EndOK()
		{
			if (mDrawFormat != null)
			{
				this.mDrawFormat.mLineColor = colorBtnLine.SelectedColor.ToArgb();
				// A selection of -1 leaves the stored pen width unchanged.
				if(cbPenWidth.SelectedIndex != -1) this.mDrawFormat.miPenWidth = (byte)cbPenWidth.SelectedIndex;
				if (cbPenStyle.SelectedIndex != -1) this.mDrawFormat.miPenStyle = (byte)cbPenStyle.SelectedIndex;
				if(chbTransparent.Checked) this.mDrawFormat.mFillColor = Color.Transparent.ToArgb();
				else this.mDrawFormat.mFillColor = colorBtnFill.SelectedColor.ToArgb();
				mDrawFormat.msHatch = mHatchStyle;
				// TryParse writes 0 to miHatch when parsing fails, so the else branch is needed to
				// restore -1. For example, "12" gives miHatch 12 and msHatch null, while
				// non-numeric text gives miHatch -1 and keeps the text in msHatch.
				if(mHatchStyle != null && short.TryParse(mHatchStyle, out mDrawFormat.miHatch))
				{
					mDrawFormat.msHatch = null;
				}
				else
				{
					mDrawFormat.miHatch = -1;
				}
                mDrawFormat.miFont = (byte)cbFonts.SelectedIndex;
            }
			
			this.DialogResult = DialogResult.OK;
			return true;
		}

		private void btnHatchStyleSelect_Click(object sender, EventArgs e)
		{
			// The hatch changes only when the user confirms with OK; canceling keeps the previous
			// value.
			using (HatchStylesDlg dlg = new HatchStylesDlg(mMdiParent, mHatchStyle, false))
			{
				dlg.ShowDialog(this);

				if(dlg.DialogResult == DialogResult.OK)
				{
					mHatchStyle = dlg.HatchStyle;
				}
			}
		}

		private void btnHatchStyleImport_Click(object sender, EventArgs e)
		{
			// Opens the hatch dialog in its other mode, starting from "0"; its result is not read
			// here.
			using (HatchStylesDlg dlg = new HatchStylesDlg(mMdiParent, "0", true))
			{
				dlg.ShowDialog(this);
			}
		}

        private void colorBtnFill_SelectedColorChanged(object sender, EventArgs e)
        {
			// Choosing a fill color turns off transparency, so the chosen color takes effect in
			// EndOK.
			chbTransparent.Checked = false;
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
		/// The pen style items get their text only from resources; their order, 0 to 3, is the
		/// miPenStyle value.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesObjects2DDlg));
			this.cbPenWidth = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.chbTransparent = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.colorBtnFill = new DevComponents.DotNetBar.ColorPickerButton();
			this.grpLine = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.colorBtnLine = new DevComponents.DotNetBar.ColorPickerButton();
			this.cbPenStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.comboItem1 = new DevComponents.Editors.ComboItem();
			this.comboItem2 = new DevComponents.Editors.ComboItem();
			this.comboItem3 = new DevComponents.Editors.ComboItem();
			this.comboItem4 = new DevComponents.Editors.ComboItem();
			this.grpFill = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.btnHatchStyleImport = new DevComponents.DotNetBar.ButtonX();
			this.btnHatchStyleSelect = new DevComponents.DotNetBar.ButtonX();
			this.grpText = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbFonts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.grpLine.SuspendLayout();
			this.grpFill.SuspendLayout();
			this.grpText.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbPenWidth
			// 
			this.cbPenWidth.DisplayMember = "Text";
			this.cbPenWidth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbPenWidth.FormattingEnabled = true;
			resources.ApplyResources(this.cbPenWidth, "cbPenWidth");
			this.cbPenWidth.Name = "cbPenWidth";
			// 
			// chbTransparent
			// 
			this.chbTransparent.BackColor = System.Drawing.Color.Transparent;
			this.chbTransparent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbTransparent, "chbTransparent");
			this.chbTransparent.Name = "chbTransparent";
			// 
			// colorBtnFill
			// 
			this.colorBtnFill.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.colorBtnFill.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.colorBtnFill.DisplayMoreColors = false;
			this.colorBtnFill.Image = ((System.Drawing.Image)(resources.GetObject("colorBtnFill.Image")));
			resources.ApplyResources(this.colorBtnFill, "colorBtnFill");
			this.colorBtnFill.Name = "colorBtnFill";
			this.colorBtnFill.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorBtnFill.SelectedColorChanged += new System.EventHandler(this.colorBtnFill_SelectedColorChanged);
			// 
			// grpLine
			// 
			this.grpLine.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpLine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpLine.Controls.Add(this.colorBtnLine);
			this.grpLine.Controls.Add(this.cbPenStyle);
			this.grpLine.Controls.Add(this.cbPenWidth);
			resources.ApplyResources(this.grpLine, "grpLine");
			this.grpLine.Name = "grpLine";
			this.grpLine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.grpLine.Style.BackColorGradientAngle = 90;
			this.grpLine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.grpLine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLine.Style.BorderBottomWidth = 1;
			this.grpLine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.grpLine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLine.Style.BorderLeftWidth = 1;
			this.grpLine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLine.Style.BorderRightWidth = 1;
			this.grpLine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpLine.Style.BorderTopWidth = 1;
			this.grpLine.Style.CornerDiameter = 4;
			this.grpLine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpLine.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpLine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
			this.grpLine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpLine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpLine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// colorBtnLine
			// 
			this.colorBtnLine.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.colorBtnLine.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.colorBtnLine.DisplayMoreColors = false;
			this.colorBtnLine.Image = ((System.Drawing.Image)(resources.GetObject("colorBtnLine.Image")));
			resources.ApplyResources(this.colorBtnLine, "colorBtnLine");
			this.colorBtnLine.Name = "colorBtnLine";
			this.colorBtnLine.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorBtnLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cbPenStyle
			// 
			this.cbPenStyle.DisplayMember = "Text";
			this.cbPenStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbPenStyle.FormattingEnabled = true;
			resources.ApplyResources(this.cbPenStyle, "cbPenStyle");
			this.cbPenStyle.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4});
			this.cbPenStyle.Name = "cbPenStyle";
			// 
			// comboItem1
			// 
			resources.ApplyResources(this.comboItem1, "comboItem1");
			// 
			// comboItem2
			// 
			resources.ApplyResources(this.comboItem2, "comboItem2");
			// 
			// comboItem3
			// 
			resources.ApplyResources(this.comboItem3, "comboItem3");
			// 
			// comboItem4
			// 
			resources.ApplyResources(this.comboItem4, "comboItem4");
			// 
			// grpFill
			// 
			this.grpFill.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpFill.Controls.Add(this.btnHatchStyleImport);
			this.grpFill.Controls.Add(this.btnHatchStyleSelect);
			this.grpFill.Controls.Add(this.colorBtnFill);
			this.grpFill.Controls.Add(this.chbTransparent);
			resources.ApplyResources(this.grpFill, "grpFill");
			this.grpFill.Name = "grpFill";
			this.grpFill.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.grpFill.Style.BackColorGradientAngle = 90;
			this.grpFill.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.grpFill.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpFill.Style.BorderBottomWidth = 1;
			this.grpFill.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.grpFill.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpFill.Style.BorderLeftWidth = 1;
			this.grpFill.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpFill.Style.BorderRightWidth = 1;
			this.grpFill.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpFill.Style.BorderTopWidth = 1;
			this.grpFill.Style.CornerDiameter = 4;
			this.grpFill.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpFill.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpFill.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
			this.grpFill.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpFill.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpFill.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnHatchStyleImport
			// 
			this.btnHatchStyleImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnHatchStyleImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnHatchStyleImport, "btnHatchStyleImport");
			this.btnHatchStyleImport.Name = "btnHatchStyleImport";
			this.btnHatchStyleImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnHatchStyleImport.Click += new System.EventHandler(this.btnHatchStyleImport_Click);
			// 
			// btnHatchStyleSelect
			// 
			this.btnHatchStyleSelect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnHatchStyleSelect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnHatchStyleSelect, "btnHatchStyleSelect");
			this.btnHatchStyleSelect.Name = "btnHatchStyleSelect";
			this.btnHatchStyleSelect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnHatchStyleSelect.Click += new System.EventHandler(this.btnHatchStyleSelect_Click);
			// 
			// grpText
			// 
			this.grpText.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpText.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpText.Controls.Add(this.cbFonts);
			resources.ApplyResources(this.grpText, "grpText");
			this.grpText.Name = "grpText";
			this.grpText.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.grpText.Style.BackColorGradientAngle = 90;
			this.grpText.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.grpText.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpText.Style.BorderBottomWidth = 1;
			this.grpText.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.grpText.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpText.Style.BorderLeftWidth = 1;
			this.grpText.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpText.Style.BorderRightWidth = 1;
			this.grpText.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpText.Style.BorderTopWidth = 1;
			this.grpText.Style.CornerDiameter = 4;
			this.grpText.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpText.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.grpText.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
			this.grpText.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.grpText.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.grpText.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbFonts
			// 
			this.cbFonts.DisplayMember = "Text";
			this.cbFonts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbFonts.FormattingEnabled = true;
			resources.ApplyResources(this.cbFonts, "cbFonts");
			this.cbFonts.Name = "cbFonts";
			this.cbFonts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// PropertiesObjects2DDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.grpText);
			this.Controls.Add(this.grpFill);
			this.Controls.Add(this.grpLine);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertiesObjects2DDlg";
			this.Load += new System.EventHandler(this.PropertiesObjects2DDlg_Load);
			this.Controls.SetChildIndex(this.grpLine, 0);
			this.Controls.SetChildIndex(this.grpFill, 0);
			this.Controls.SetChildIndex(this.grpText, 0);
			this.grpLine.ResumeLayout(false);
			this.grpFill.ResumeLayout(false);
			this.grpText.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
