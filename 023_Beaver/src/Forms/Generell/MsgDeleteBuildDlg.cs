/*
 * Shows two radio buttons whose texts are looked up through StrMan on Load. Clicking OK stores
 * rbAll.Checked in deleteAll and closes with DialogResult.OK, while Cancel leaves deleteAll
 * unchanged.
 */
using System;
using System.Windows.Forms;

namespace Beaver.Forms.Generell
{
	/// <summary>
	/// Frage vor dem Löschen eines Bauabschnitts, der Schnittansichten (82004) enthält: alles
	/// löschen oder nur diese. Der Aufrufer liest deleteAll, wenn das Ergebnis OK ist.
	/// </summary>
	public class MsgDeleteBuildDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		/// <summary>
		/// The default true matches rbAll being checked at start, so deleteAll stays true unless OK
		/// is clicked with rbOnly chosen.
		/// </summary>
		public bool deleteAll = true;
		private RadioButton rbAll;
		private RadioButton rbOnly;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		public MsgDeleteBuildDlg(MDIParent mdi)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
		}

		private void MsgDeleteBuildDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("Achtung");
			this.rbAll.Text = mMdiParent.StrMan.FindStringByKey("DeleteAll");
			this.rbOnly.Text = mMdiParent.StrMan.FindStringByKey("DeleteOnlyFrames");
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			deleteAll = rbAll.Checked;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.rbAll = new RadioButton();
			this.rbOnly = new RadioButton();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// rbAll
			// 
			this.rbAll.Checked = true;
			this.rbAll.Location = new System.Drawing.Point(12, 12);
			this.rbAll.Name = "rbAll";
			this.rbAll.Size = new System.Drawing.Size(260, 23);
			// 
			// rbOnly
			// 
			this.rbOnly.Location = new System.Drawing.Point(12, 41);
			this.rbOnly.Name = "rbOnly";
			this.rbOnly.Size = new System.Drawing.Size(260, 23);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 76);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 76);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// MsgDeleteBuildDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 111);
			this.Controls.Add(this.rbAll);
			this.Controls.Add(this.rbOnly);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MsgDeleteBuildDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.MsgDeleteBuildDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
