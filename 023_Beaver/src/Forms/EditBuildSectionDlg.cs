/*
 * Renames the current build section of the current storey. Load reads the section id, its name and
 * the names of the storey's sections, and closes the dialog if the node cannot be made current.
 * Each edit checks the text against those names, and OK writes the new name and refreshes the
 * active view's storey list and combo boxes.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;

namespace Beaver.Forms
{
	/// <summary>
	/// Umbenennen des aktuellen Bauabschnitts. Ein Name, den schon ein anderer Bauabschnitt des
	/// Geschosses trägt, wird nicht angenommen (wie in EditStoreyDlg).
	/// </summary>
	public class EditBuildSectionDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		private int mBuildSecID;
		private string mName = "";
		private stringCollection mNames;
		private TextBox textBoxName;
		private DevComponents.DotNetBar.LabelX lblInfo;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		public EditBuildSectionDlg(MDIParent mdi)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
		}

		private void EditBuildSectionDlg_Load(object sender, EventArgs e)
		{
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");
			mBuildSecID = mMdiParent.project.CurrentBuildSectionID;
			mNames = Common.TreeCNC.GetBuildSecNames(mMdiParent.NcTree, mMdiParent.project.CurrentStoreyID);
			if (!mMdiParent.NcTree.NODE_SetAsCurrent(mBuildSecID))
			{
				this.Close();
				return;
			}
			mName = mMdiParent.NcTree.NODE_GetName();
			this.Text = string.Format(SetString.mEditSomething, mName);
			// Setting the text raises TextChanged, which sets the first state of OK and of the
			// info label.
			this.textBoxName.Text = mName;
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			bool taken = false;
			if (mNames != null)
				foreach (string name in mNames)
					if (String.Compare(textBoxName.Text, name) == 0 && String.Compare(textBoxName.Text, mName) != 0)
						taken = true;
			lblInfo.Text = taken ? mMdiParent.StrMan.FindStringByKey("Name-Exists") : "";
			// OK also stays disabled for an empty name.
			btnOK.Enabled = !taken && textBoxName.Text.Length > 0;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (mMdiParent.NcTree.NODE_SetAsCurrent(mBuildSecID))
			{
				mMdiParent.NcTree.NODE_SetName(textBoxName.Text);
				ChildViewBase view = mMdiParent.ActiveChild as ChildViewBase;
				if (view != null)
				{
					view.RefreshStoreyColl();
					mMdiParent.project.SetComboBoxes(view, mMdiParent.comboBoxStoreys, mMdiParent.comboBoxBuildingSection);
				}
			}
			this.Close();
		}

		private void InitializeComponent()
		{
			this.textBoxName = new TextBox();
			this.lblInfo = new DevComponents.DotNetBar.LabelX();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(12, 12);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(260, 20);
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(12, 38);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(260, 23);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 70);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 70);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// EditBuildSectionDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 105);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditBuildSectionDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.EditBuildSectionDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
