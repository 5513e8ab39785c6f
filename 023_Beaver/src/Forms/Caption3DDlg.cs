/*
 * Dialog for a 3D text's content, colour, size and font. The constructor fills the size list and
 * the installed font families. For an existing text node, it then replaces the defaults Arial, 18
 * and red with the node's name and its font, size and VisuMat attributes. Load only sets the
 * localized captions, and OK clears canceled unless the text is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MCppLink;

namespace Beaver.Forms
{
	/// <summary>
	/// Text, Farbe, Größe und Schrift eines 3D-Texts. Mit textID -1 für einen neuen Text, sonst
	/// werden die Werte des Textknotens vorbelegt (wie ViewManager.Add3DTextTesselObj sie liest).
	/// Der Aufrufer liest txtText, pbColor, cboSize und cboFont, wenn canceled false ist.
	/// </summary>
	public class Caption3DDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		public bool canceled = true;
		public TextBox txtText;
		public PictureBox pbColor;
		public ComboBox cboSize;
		public ComboBox cboFont;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		public Caption3DDlg(MDIParent mdi, int textID)
		{
			InitializeComponent();
			this.mMdiParent = mdi;

			foreach (int size in new int[] { 8, 10, 12, 14, 18, 24, 36, 48, 72 })
				cboSize.Items.Add(size.ToString());
			foreach (FontFamily family in FontFamily.Families)
				cboFont.Items.Add(family.Name);

			string text = "";
			string fontName = "Arial";
			string fontSize = "18";
			Color color = Color.Red;
			// An ID of 0 or less, or one the tree cannot make current, keeps the defaults.
			if (textID > 0 && mdi.NcTree.NODE_SetAsCurrent(textID))
			{
				text = mdi.NcTree.NODE_GetName();
				AttributeW att = mdi.NcTree.NODE_AttribGet("font");
				if (att != null) fontName = att.cVal;
				att = mdi.NcTree.NODE_AttribGet("size");
				if (att != null) fontSize = att.cVal;
				att = mdi.NcTree.NODE_AttribGet("VisuMat");
				// Only a VisuMat value containing RGB is read as a colour: after splitting on '_',
				// the parts at index 2, 3 and 4 become red, green and blue, fully opaque.
				if (att != null && att.cVal.Contains("RGB"))
				{
					string[] val = att.cVal.Split('_');
					color = Color.FromArgb(255, int.Parse(val[2]), int.Parse(val[3]), int.Parse(val[4]));
				}
			}
			txtText.Text = text;
			pbColor.BackColor = color;
			// Both lists are drop-down only, so a size or font that is not listed is appended
			// first; otherwise setting SelectedItem would not select it.
			if (!cboSize.Items.Contains(fontSize))
				cboSize.Items.Add(fontSize);
			cboSize.SelectedItem = fontSize;
			if (!cboFont.Items.Contains(fontName))
				cboFont.Items.Add(fontName);
			cboFont.SelectedItem = fontName;
		}

		private void Caption3DDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("3DText");
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");
		}

		private void pbColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				// The picker starts at the current colour, and cancelling the picker leaves that
				// colour unchanged.
				dlg.Color = pbColor.BackColor;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					pbColor.BackColor = dlg.Color;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Ein leerer Text ergibt keinen 3D-Text.
			canceled = txtText.Text.Length == 0;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.txtText = new TextBox();
			this.pbColor = new PictureBox();
			this.cboSize = new ComboBox();
			this.cboFont = new ComboBox();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.pbColor)).BeginInit();
			this.SuspendLayout();
			// 
			// txtText
			// 
			this.txtText.Location = new System.Drawing.Point(12, 12);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(260, 20);
			// 
			// pbColor
			// 
			this.pbColor.BorderStyle = BorderStyle.FixedSingle;
			this.pbColor.Cursor = Cursors.Hand;
			this.pbColor.Location = new System.Drawing.Point(12, 44);
			this.pbColor.Name = "pbColor";
			this.pbColor.Size = new System.Drawing.Size(40, 21);
			this.pbColor.Click += new System.EventHandler(this.pbColor_Click);
			// 
			// cboSize
			// 
			this.cboSize.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSize.Location = new System.Drawing.Point(60, 44);
			this.cboSize.Name = "cboSize";
			this.cboSize.Size = new System.Drawing.Size(60, 21);
			// 
			// cboFont
			// 
			this.cboFont.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboFont.Location = new System.Drawing.Point(128, 44);
			this.cboFont.Name = "cboFont";
			this.cboFont.Size = new System.Drawing.Size(144, 21);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// Caption3DDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 115);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.pbColor);
			this.Controls.Add(this.cboSize);
			this.Controls.Add(this.cboFont);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Caption3DDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.Caption3DDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.pbColor)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
