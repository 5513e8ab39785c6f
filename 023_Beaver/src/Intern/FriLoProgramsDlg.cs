// Stand-in for the export to the FriLo statics programs: FriLo is an outside host program whose
// interface is not part of this source, so the dialog only names the interface and closes.
using System;
using System.Windows.Forms;

namespace Beaver.Intern
{
	/// <summary>
	/// Export an die FriLo-Statikprogramme; die Schnittstelle ist nicht Teil dieses Quelltexts.
	/// </summary>
	public class FriLoProgramsDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		private DevComponents.DotNetBar.LabelX lblText;
		private DevComponents.DotNetBar.ButtonX btnClose;

		public FriLoProgramsDlg(MDIParent mdi)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
		}

		private void FriLoProgramsDlg_Load(object sender, EventArgs e)
		{
			this.Text = "FriLo";
			this.lblText.Text = mMdiParent.StrMan.FindStringByKey("FriLoInterface");
			this.btnClose.Text = mMdiParent.StrMan.FindStringByKey("close");
		}

		private void InitializeComponent()
		{
			this.lblText = new DevComponents.DotNetBar.LabelX();
			this.btnClose = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(12, 12);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(260, 40);
			// 
			// btnClose
			// 
			this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(197, 64);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			// 
			// FriLoProgramsDlg
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(284, 99);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FriLoProgramsDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.FriLoProgramsDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
