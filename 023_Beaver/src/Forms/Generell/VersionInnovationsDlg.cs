/*
 * Asks after a new version starts whether to show the innovations: Show hands this dialog to the
 * parent, and Close sets DialogResult.Cancel. However the dialog closes, FormClosed clears the
 * project's mShowInnovations default when the box is ticked, so the choice holds even when the
 * parent closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace Beaver.Forms.Generell
{
	/// <summary>
	/// Hinweis nach dem Start einer neuen Version: die Neuerungen anzeigen (MDIParent.showInnovations)
	/// oder nicht; mit dem Haken erscheint der Hinweis beim nächsten Start nicht mehr.
	/// </summary>
	public class VersionInnovationsDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		private DevComponents.DotNetBar.LabelX lblText;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbDontShow;
		private DevComponents.DotNetBar.ButtonX btnShow;
		private DevComponents.DotNetBar.ButtonX btnClose;

		public VersionInnovationsDlg(MDIParent mdi)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
		}

		private void VersionInnovationsDlg_Load(object sender, EventArgs e)
		{
			// The program name and the version text are joined with no separator added here.
			this.Text = mMdiParent.progName + mMdiParent.raltaliaVersionText;
			this.lblText.Text = mMdiParent.StrMan.FindStringByKey("Neuerungen");
			this.cbDontShow.Text = mMdiParent.StrMan.FindStringByKey("DontShowAgain");
			this.btnShow.Text = mMdiParent.StrMan.FindStringByKey("Anzeigen");
			this.btnClose.Text = mMdiParent.StrMan.FindStringByKey("close");
		}

		private void btnShow_Click(object sender, EventArgs e)
		{
			// showInnovations schließt diesen Dialog am Ende.
			mMdiParent.showInnovations(this);
		}

		private void VersionInnovationsDlg_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Only a ticked box writes: an unticked box leaves the flag as it was and never turns
			// the hint back on.
			if (cbDontShow.Checked)
				mMdiParent.project.defaultValues.mShowInnovations = false;
		}

		private void InitializeComponent()
		{
			this.lblText = new DevComponents.DotNetBar.LabelX();
			this.cbDontShow = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnShow = new DevComponents.DotNetBar.ButtonX();
			this.btnClose = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(12, 12);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(300, 23);
			// 
			// cbDontShow
			// 
			this.cbDontShow.Location = new System.Drawing.Point(12, 44);
			this.cbDontShow.Name = "cbDontShow";
			this.cbDontShow.Size = new System.Drawing.Size(300, 23);
			// 
			// btnShow
			// 
			this.btnShow.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnShow.Location = new System.Drawing.Point(156, 80);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(75, 23);
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// btnClose
			// 
			this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(237, 80);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			// 
			// VersionInnovationsDlg
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(324, 115);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.cbDontShow);
			this.Controls.Add(this.btnShow);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VersionInnovationsDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.VersionInnovationsDlg_Load);
			this.FormClosed += new FormClosedEventHandler(this.VersionInnovationsDlg_FormClosed);
			this.ResumeLayout(false);
		}
	}
}
