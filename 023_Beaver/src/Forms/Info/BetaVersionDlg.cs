/*
 * Startup notice for a beta build: its own StringManager supplies the label and button texts on
 * Load, so no parent form is needed, and OK, the accept button, closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using BeaverRes;

namespace Beaver.Forms.Info
{
	/// <summary>
	/// Hinweis beim Start einer Betaversion.
	/// </summary>
	public class BetaVersionDlg : DevComponents.DotNetBar.Office2007Form
	{
		private StringManager mStrMan = new StringManager();
		private DevComponents.DotNetBar.LabelX lblText;
		private DevComponents.DotNetBar.ButtonX btnOK;

		public BetaVersionDlg()
		{
			InitializeComponent();
		}

		private void BetaVersionDlg_Load(object sender, EventArgs e)
		{
			this.Text = "Beta";
			this.lblText.Text = mStrMan.FindStringByKey("BetaVersion");
			this.btnOK.Text = mStrMan.FindStringByKey("Ok");
		}

		private void InitializeComponent()
		{
			this.lblText = new DevComponents.DotNetBar.LabelX();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(12, 12);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(260, 40);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(197, 64);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			// 
			// BetaVersionDlg
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(284, 99);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BetaVersionDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.BetaVersionDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
