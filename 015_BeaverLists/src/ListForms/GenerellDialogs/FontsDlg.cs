/*
 * Edits a working array of eight fonts, one per print part, with a sample label showing the
 * selected part's font. Picking a part in the list box indexes the array, and the font button
 * replaces that entry. OK copies all eight entries back into the static ListDefaults fonts and
 * asks the settings XML manager to save them. Cancel writes nothing back, so the static fonts keep
 * their values.
 */
using System.Drawing;
using System.Windows.Forms;
using BeaverLists.CommonList;
using BeaverLists.Starting;

namespace BeaverLists.ListForms.GenerellDialogs
{
	/// <summary>
	/// Lets the user set the fonts of the printed lists, one per part of the page. The fonts are
	/// the static ListDefaults fonts; on OK they are written to the settings' font nodes.
	/// </summary>
	public class FontsDlg : Form
	{
		private ListProjekt mProj;
		private ListBox listBoxParts;
		private Label labelSample;
		private Button btnFont;
		private Button btnOK;
		private Button btnCancel;
		/// <summary>
		/// Index i is the same part in this array, in msPartKeys and in the list box; all three
		/// must keep the same order of eight.
		/// </summary>
		private Font[] mFonts;

		/// <summary>
		/// Keys for the localized part names shown in the list box, in the order of mFonts.
		/// </summary>
		private static readonly string[] msPartKeys = { "ListName", "Description", "TableHeader", "ColCaption", "RowCaption", "Data", "Address", "AddLenAndTol" };

		public FontsDlg(ListProjekt proj)
		{
			mProj = proj;
			// The array starts with the current static fonts, and editing only replaces its
			// entries, so ListDefaults is not touched before OK.
			mFonts = new Font[] { ListDefaults.mFontListName, ListDefaults.mFontDescription, ListDefaults.mFontTableHeader, ListDefaults.mFontColCaption,
				ListDefaults.mFontRowCaption, ListDefaults.mFontData, ListDefaults.mFontAddress, ListDefaults.mFontAddLenAndTol };

			this.Text = proj.StringMan.FindStringByKey("Fonts");
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(360, 230);
			this.MinimizeBox = this.MaximizeBox = false;

			listBoxParts = new ListBox();
			listBoxParts.SetBounds(8, 8, 160, 180);
			foreach (string key in msPartKeys)
			{
				listBoxParts.Items.Add(proj.StringMan.FindStringByKey(key));
			}
			listBoxParts.SelectedIndexChanged += (s, e) => ShowSample();
			labelSample = new Label();
			labelSample.SetBounds(176, 8, 176, 120);
			labelSample.Text = "AaBbCc 123";
			btnFont = new Button();
			btnFont.Text = "...";
			btnFont.SetBounds(176, 136, 75, 25);
			btnFont.Click += new System.EventHandler(this.btnFont_Click);
			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(196, 198, 75, 25);
			btnOK.Click += new System.EventHandler(this.btnOK_Click);
			btnCancel = new Button();
			btnCancel.Text = proj.StringMan.FindStringByKey("Cancel");
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(277, 198, 75, 25);

			this.Controls.AddRange(new Control[] { listBoxParts, labelSample, btnFont, btnOK, btnCancel });
			this.CancelButton = btnCancel;
			// Set after the handler is attached, so the change fires ShowSample and the label
			// shows the first part's font at once.
			listBoxParts.SelectedIndex = 0;
		}

		private void ShowSample()
		{
			if (listBoxParts.SelectedIndex >= 0)
			{
				labelSample.Font = mFonts[listBoxParts.SelectedIndex];
			}
		}

		private void btnFont_Click(object sender, System.EventArgs e)
		{
			int idx = listBoxParts.SelectedIndex;
			if (idx < 0)
			{
				return;
			}
			using (FontDialog dlg = new FontDialog())
			{
				// The font dialog opens on the part's current font, so a dialog closed with OK and
				// no changes stores that same font again.
				dlg.Font = mFonts[idx];
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					mFonts[idx] = dlg.Font;
					ShowSample();
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Each assignment uses the index of its part in msPartKeys; reordering the keys
			// without these lines would save fonts to the wrong parts.
			ListDefaults.mFontListName = mFonts[0];
			ListDefaults.mFontDescription = mFonts[1];
			ListDefaults.mFontTableHeader = mFonts[2];
			ListDefaults.mFontColCaption = mFonts[3];
			ListDefaults.mFontRowCaption = mFonts[4];
			ListDefaults.mFontData = mFonts[5];
			ListDefaults.mFontAddress = mFonts[6];
			ListDefaults.mFontAddLenAndTol = mFonts[7];
			// Runs after all eight statics are set, so the save sees the new fonts.
			mProj.ProjDefaults.XmlMan.SaveFontsToXmlNodes();
		}
	}
}
