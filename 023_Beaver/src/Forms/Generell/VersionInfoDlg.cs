/*
 * Shows the text of the file at path in a read-only box, and on Load takes the caption and button
 * text from the parent's string manager, so mdi must not be null.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Beaver.Forms.Generell
{
	/// <summary>
	/// Zeigt die Neuerungen der Version aus einer Textdatei; fehlt die Datei, bleibt das Feld leer.
	/// </summary>
	public class VersionInfoDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		private TextBox txtInfo;
		private DevComponents.DotNetBar.ButtonX btnOK;

		public VersionInfoDlg(MDIParent mdi, string path)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
			// File.Exists is false for a null or empty path too, so such a path leaves the box
			// empty instead of throwing.
			if (File.Exists(path))
				this.txtInfo.Text = File.ReadAllText(path);
		}

		private void VersionInfoDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("Neuerungen");
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
		}

		private void InitializeComponent()
		{
			this.txtInfo = new TextBox();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// txtInfo
			// 
			this.txtInfo.Location = new System.Drawing.Point(12, 12);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.ScrollBars = ScrollBars.Vertical;
			this.txtInfo.Size = new System.Drawing.Size(460, 300);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(397, 324);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			// 
			// VersionInfoDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(484, 359);
			this.Controls.Add(this.txtInfo);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VersionInfoDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.VersionInfoDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
