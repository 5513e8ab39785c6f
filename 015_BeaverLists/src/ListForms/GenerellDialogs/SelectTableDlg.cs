using System;
using System.Windows.Forms;
using BeaverLists.CommonList;

namespace BeaverLists.ListForms.GenerellDialogs
{
	/// <summary>
	/// Lets the user pick one table of a list that shows several (roof parts, masses). The order
	/// of the entries is the order of the list's MyGrids.
	/// </summary>
	public class SelectTableDlg : Form
	{
		private ListBox listBoxTables;
		private Button btnOK;
		private Button btnCancel;

		public SelectTableDlg(eListTypes listType)
		{
			this.Text = "Tabelle";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size(260, 200);
			this.MinimizeBox = this.MaximizeBox = false;

			listBoxTables = new ListBox();
			listBoxTables.SetBounds(8, 8, 244, 150);
			if (listType == eListTypes.roofParts)
			{
				listBoxTables.Items.AddRange(new object[] { "Dachflächen", "Längen" });
			}
			else if (listType == eListTypes.massesHRB)
			{
				listBoxTables.Items.AddRange(new object[] { "Massen", "Bretter", "Außenwände", "Fenster/Türen außen", "Innenwände", "Fenster/Türen innen", "Liste" });
			}
			if (listBoxTables.Items.Count > 0)
			{
				listBoxTables.SelectedIndex = 0;
			}
			listBoxTables.DoubleClick += (s, e) => { this.DialogResult = DialogResult.OK; };

			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(96, 166, 75, 25);
			btnCancel = new Button();
			btnCancel.Text = "Abbrechen";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(177, 166, 75, 25);

			this.Controls.AddRange(new Control[] { listBoxTables, btnOK, btnCancel });
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
		}

		/// <summary>
		/// Index of the chosen table in the list's MyGrids (0 when nothing is chosen).
		/// </summary>
		public int getSelectedIndex()
		{
			return Math.Max(0, listBoxTables.SelectedIndex);
		}
	}
}
