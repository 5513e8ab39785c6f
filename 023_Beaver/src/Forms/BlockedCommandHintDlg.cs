/*
 * Tells the user that commands are blocked, with title and text from the string manager, so parent
 * must not be null. OK stores the check box as the don't-show flag of the project defaults, and
 * the extra button removes the blocking and closes.
 */
using System;
using System.Windows.Forms;

namespace Beaver.Forms
{
	/// <summary>
	/// Hinweis, dass die Befehle durch eine laufende Nummerierung gesperrt sind (BlockingInfo.BlockCommands).
	/// Die Sperre kann hier aufgehoben werden; mit dem Haken erscheint der Hinweis bis zur nächsten Sperre nicht mehr.
	/// </summary>
	public class BlockedCommandHintDlg : BeaverBaseForm
	{
		private Label labelHint;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbDontShow;
		private DevComponents.DotNetBar.ButtonX btnReset;

		public BlockedCommandHintDlg(MDIParent parent) : base(parent)
		{
			InitializeComponent();
			this.Text = parent.StrMan.FindStringByKey("CncBlocked");
			this.labelHint.Text = parent.StrMan.FindStringByKey("CncBlocked");
			this.cbDontShow.Text = parent.StrMan.FindStringByKey("DontShowAgain");
			this.btnReset.Text = parent.StrMan.FindStringByKey("ResetBlocking");
		}

		protected override bool EndOK()
		{
			// Without project defaults the flag is dropped, yet the dialog still closes because
			// true is returned.
			if (mMdiParent.project.defaultValues != null)
				mMdiParent.project.defaultValues.mBlockedCommandHintDlg.mDontShowHintNextTime = cbDontShow.Checked;
			return true;
		}

		/// <summary>
		/// Closes without going through EndOK, so the check box is not stored on this path.
		/// </summary>
		private void btnReset_Click(object sender, EventArgs e)
		{
			// BlockCommands prüft nach dem Schließen, ob die Sperre noch aktiv ist.
			mMdiParent.project.mBlockingInfo.DeleteBlocking();
			this.Close();
		}

		private void InitializeComponent()
		{
			this.labelHint = new Label();
			this.cbDontShow = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnReset = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// labelHint
			// 
			this.labelHint.BackColor = System.Drawing.Color.Transparent;
			this.labelHint.Location = new System.Drawing.Point(12, 12);
			this.labelHint.Name = "labelHint";
			this.labelHint.Size = new System.Drawing.Size(360, 40);
			// 
			// cbDontShow
			// 
			this.cbDontShow.BackColor = System.Drawing.Color.Transparent;
			this.cbDontShow.Location = new System.Drawing.Point(12, 58);
			this.cbDontShow.Name = "cbDontShow";
			this.cbDontShow.Size = new System.Drawing.Size(220, 23);
			// 
			// btnReset
			// 
			this.btnReset.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnReset.Location = new System.Drawing.Point(238, 58);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(134, 23);
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// BlockedCommandHintDlg
			// 
			this.Controls.Add(this.labelHint);
			this.Controls.Add(this.cbDontShow);
			this.Controls.Add(this.btnReset);
			this.Name = "BlockedCommandHintDlg";
			this.ResumeLayout(false);
		}
	}
}
