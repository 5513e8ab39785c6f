/*
 * Removes or renames one favourite toolbar, chosen by the remove flag. The list box is filled from
 * favBars in order, so a list index is also an index into mBars and is the index passed to the
 * main window's removeFavToolbar or renameFavToolbar. In remove mode the name box is hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Beaver.Intern.Settings
{
	/// <summary>
	/// Favoriten-Werkzeugleisten umbenennen oder entfernen. Die Änderung macht das Hauptfenster
	/// (renameFavToolbar, removeFavToolbar), das auch die Layoutdateien nachführt.
	/// </summary>
	public class EditFavToolbarsDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		private bool mRemove;
		private List<Bar> mBars;
		private ListBox lstBars;
		private TextBox txtName;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		/// <summary>
		/// remove true entfernt die gewählte Leiste, false benennt sie um.
		/// </summary>
		public EditFavToolbarsDlg(MDIParent mdi, bool remove, List<Bar> favBars)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
			this.mRemove = remove;
			this.mBars = favBars;
			foreach (Bar bar in favBars)
				lstBars.Items.Add(bar.Text);
			txtName.Visible = !remove;
		}

		private void EditFavToolbarsDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey(mRemove ? "RemoveFavToolbar" : "RenameFavToolbar");
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");
		}

		private void lstBars_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Copies the current name into the box as a start for renaming; the guard skips the -1
			// that a cleared selection reports.
			if (lstBars.SelectedIndex >= 0)
				txtName.Text = mBars[lstBars.SelectedIndex].Text;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// With no selection, or a name that is empty after trimming, the dialog closes without
			// a change, though its DialogResult is still OK.
			int idx = lstBars.SelectedIndex;
			if (idx >= 0)
			{
				if (mRemove)
					mMdiParent.removeFavToolbar(idx);
				else if (txtName.Text.Trim().Length > 0)
					mMdiParent.renameFavToolbar(idx, txtName.Text.Trim());
			}
			this.Close();
		}

		private void InitializeComponent()
		{
			this.lstBars = new ListBox();
			this.txtName = new TextBox();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// lstBars
			// 
			this.lstBars.Location = new System.Drawing.Point(12, 12);
			this.lstBars.Name = "lstBars";
			this.lstBars.Size = new System.Drawing.Size(260, 160);
			this.lstBars.SelectedIndexChanged += new System.EventHandler(this.lstBars_SelectedIndexChanged);
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(12, 180);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(260, 20);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 212);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 212);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// EditFavToolbarsDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 247);
			this.Controls.Add(this.lstBars);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditFavToolbarsDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.EditFavToolbarsDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
