/*
 * Shows the program name and version taken from the MDI parent, with the window title and button
 * text looked up through its string manager when the form loads.
 */
using System;
using System.Windows.Forms;

namespace Beaver.Forms
{
	/// <summary>
	/// Info-Fenster: Programmname und Version des laufenden Programms.
	/// </summary>
	public class About : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		private DevComponents.DotNetBar.LabelX lblProgram;
		private DevComponents.DotNetBar.LabelX lblVersion;
		private DevComponents.DotNetBar.ButtonX btnOK;

		public About(MDIParent mdi)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
		}

		private void About_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("About");
			this.lblProgram.Text = mMdiParent.progName;
			this.lblVersion.Text = mMdiParent.StrMan.FindStringByKey("ProgramVersion") + ":" + mMdiParent.raltaliaVersionText;
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
		}

		/// <summary>
		/// btnOK serves as both AcceptButton and CancelButton, so Enter and Escape both close the
		/// box.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblProgram = new DevComponents.DotNetBar.LabelX();
			this.lblVersion = new DevComponents.DotNetBar.LabelX();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// lblProgram
			// 
			this.lblProgram.Location = new System.Drawing.Point(12, 12);
			this.lblProgram.Name = "lblProgram";
			this.lblProgram.Size = new System.Drawing.Size(260, 23);
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(12, 41);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(260, 23);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(197, 76);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			// 
			// About
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(284, 111);
			this.Controls.Add(this.lblProgram);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.About_Load);
			this.ResumeLayout(false);
		}
	}
}
