/*
 * Builds a two-column grid from the project's default address lines, with one print checkbox per
 * line. The OK handler then reads the grid back into a new pair collection, which the caller takes
 * from the public field once the dialog has closed. Cancel leaves that field unset.
 */
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverLists.Starting;

namespace BeaverLists.ListForms.GenerellDialogs
{
	/// <summary>
	/// Edits the address lines of the print header and whether each line is printed. On OK,
	/// mAddressRowsAndShow holds one pair per line: the text and 1 (print) or 0.
	/// </summary>
	public class AddressDlg : Form
	{
		/// <summary>
		/// Stays null until OK is clicked, so a caller that reads it after Cancel gets null rather
		/// than an empty collection.
		/// </summary>
		public TwoObjsCollection mAddressRowsAndShow;

		private DataGridView gridAddress;
		private Button btnOK;
		private Button btnCancel;

		public AddressDlg(ListProjekt proj)
		{
			this.Text = proj.StringMan.FindStringByKey("Address");
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new System.Drawing.Size(420, 260);
			this.MinimizeBox = false;

			gridAddress = new DataGridView();
			gridAddress.SetBounds(8, 8, 404, 210);
			gridAddress.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			gridAddress.RowHeadersVisible = false;
			gridAddress.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = proj.StringMan.FindStringByKey("Address"), AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
			gridAddress.Columns.Add(new DataGridViewCheckBoxColumn() { HeaderText = proj.StringMan.FindStringByKey("Print"), Width = 60 });

			stringCollection lines = proj.ProjDefaults.AddressList;
			intCollection show = proj.ProjDefaults.ShowOnPrint;
			for (int i = 0; lines != null && i < lines.Count; i++)
			{
				// A line counts as printed unless a matching flag exists and is 0. For example,
				// with 3 lines and ShowOnPrint holding only [0], row 0 follows that flag and rows
				// 1 and 2 start checked.
				bool print = show == null || i >= show.Count || show[i].mVal != 0;
				gridAddress.Rows.Add(lines[i].ToString(), print);
			}

			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(256, 226, 75, 25);
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Click += new System.EventHandler(this.btnOK_Click);
			btnCancel = new Button();
			btnCancel.Text = proj.StringMan.FindStringByKey("Cancel");
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(337, 226, 75, 25);
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			this.Controls.AddRange(new Control[] { gridAddress, btnOK, btnCancel });
			this.CancelButton = btnCancel;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Commits a cell still in edit mode, so the last typed text or checkbox toggle is in
			// the cell's Value before the rows are read.
			gridAddress.EndEdit();
			mAddressRowsAndShow = new TwoObjsCollection();
			foreach (DataGridViewRow row in gridAddress.Rows)
			{
				// Skips the grid's trailing blank row for new entries, so it never becomes an
				// empty address line.
				if (row.IsNewRow)
				{
					continue;
				}
				string text = row.Cells[0].Value == null ? string.Empty : row.Cells[0].Value.ToString();
				// A checkbox cell on a row added by the user can hold null rather than a bool;
				// that case is stored as 0 (not printed).
				bool print = row.Cells[1].Value is bool && (bool)row.Cells[1].Value;
				mAddressRowsAndShow.Add(new KeyValuePair_(text, print ? 1 : 0));
			}
		}
	}
}
