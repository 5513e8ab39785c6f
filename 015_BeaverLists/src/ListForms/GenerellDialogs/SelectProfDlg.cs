using System.Windows.Forms;
using BeaverLists.Starting;

namespace BeaverLists.ListForms.GenerellDialogs
{
	/// <summary>
	/// Lets the user pick one of the optimisation profiles of the project's settings; the current
	/// profile is preselected.
	/// </summary>
	public class SelectProfDlg : Form
	{
		private ComboBox cmbProfiles;
		private Button btnOK;
		private Button btnCancel;

		public SelectProfDlg(ListProjekt proj, string currentProfile)
		{
			this.Text = proj.StringMan.FindStringByKey("Opitmiztn");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size(260, 80);
			this.MinimizeBox = this.MaximizeBox = false;

			cmbProfiles = new ComboBox();
			cmbProfiles.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbProfiles.SetBounds(8, 8, 244, 21);
			// The names come as "|A|B|..." as the grid's combo list takes them.
			string names = proj.ProjDefaults.XmlMan.GetAllProfileNames_As_C1_ComboString();
			foreach (string name in names.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				cmbProfiles.Items.Add(name);
			}
			cmbProfiles.SelectedItem = currentProfile;
			if (cmbProfiles.SelectedIndex < 0 && cmbProfiles.Items.Count > 0)
			{
				cmbProfiles.SelectedIndex = 0;
			}

			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(96, 46, 75, 25);
			btnCancel = new Button();
			btnCancel.Text = proj.StringMan.FindStringByKey("Cancel");
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(177, 46, 75, 25);

			this.Controls.AddRange(new Control[] { cmbProfiles, btnOK, btnCancel });
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
		}

		/// <summary>
		/// The chosen profile name.
		/// </summary>
		public string TheProfile
		{
			get { return cmbProfiles.SelectedItem as string ?? string.Empty; }
		}
	}
}
