/*
 * Edits the font index and colour of each label category, which CaptionSettings holds as Index_X
 * and Color_X field pairs found by reflection. The settings come from the given view, or from the
 * deserialized view defaults when view is null. mEdit, a new CaptionSettings built from them,
 * fills the grid, and OK writes the rows into mSettings. After that all views are rebuilt, or
 * without a view the defaults file is saved.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BeaverDll.View2D;
using Beaver.Intern.Views;

namespace Beaver.Intern.Settings
{
	/// <summary>
	/// Font and colour of each label category (CaptionSettings: one Index_ and one Color_ field a
	/// category). With a view the settings of that view are changed and the views are rebuilt;
	/// without one the stored defaults of new views are changed and saved.
	/// </summary>
	public class CaptionSettingsDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		private ChildViewBase2D mView;
		private CaptionSettings mSettings;
		private CaptionSettings mEdit;
		private DataGridView grid;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		public CaptionSettingsDlg(MDIParent mdi, ChildViewBase2D view)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
			this.mView = view;
			if (view != null)
				mSettings = view.CaptionSettings;
			else
				mSettings = ViewPropertieBase.DeSerializeMe("").mCaptionSettings;
			// A null from either source falls back to a default CaptionSettings, so the reflection
			// below never reads from null.
			if (mSettings == null)
				mSettings = new CaptionSettings();
			mEdit = new CaptionSettings(mSettings);
		}

		private void CaptionSettingsDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("CaptionSettings");
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");

			// Column 1 is the font combo box; its int values bind to FontEntry.Index and show
			// FontEntry.Text, so a cell value is an index into mNormStyles.mFontList.
			DataGridViewComboBoxColumn fontColumn = (DataGridViewComboBoxColumn)grid.Columns[1];
			fontColumn.ValueType = typeof(int);
			fontColumn.DisplayMember = "Text";
			fontColumn.ValueMember = "Index";
			System.Collections.Generic.List<FontEntry> fonts = new System.Collections.Generic.List<FontEntry>();
			if (mMdiParent.comData.mNormStyles != null)
				for (int i = 0; i < mMdiParent.comData.mNormStyles.mFontList.Count; i++)
					fonts.Add(new FontEntry(i, mMdiParent.comData.mNormStyles.mFontList[i].mName));
			// Ein gespeicherter Index ohne Schrift bleibt als Nummer wählbar.
			foreach (FieldInfo field in typeof(CaptionSettings).GetFields())
				if (field.Name.StartsWith("Index_") && (byte)field.GetValue(mEdit) >= fonts.Count)
					fonts.Add(new FontEntry((byte)field.GetValue(mEdit), field.GetValue(mEdit).ToString()));
			// Indices past the end of the font list were added above with their number as text, so
			// every row value is in the data source.
			fontColumn.DataSource = fonts;

			// Eine Zeile je Kategorie: der Name hinter "Index_" und "Color_".
			foreach (FieldInfo field in typeof(CaptionSettings).GetFields())
			{
				if (!field.Name.StartsWith("Index_"))
					continue;
				// Substring(6) drops "Index_": a field Index_Abc gives Abc, which serves as the
				// row label's string key and as the suffix of the matching Color_ field.
				string category = field.Name.Substring(6);
				int index = (byte)field.GetValue(mEdit);
				// The colour cell carries no text; the colour lives only in its back colour, which
				// OK reads back.
				int row = grid.Rows.Add(mMdiParent.StrMan.FindStringByKey(category), index, "");
				// The Tag keeps the untranslated category so that OK can find the fields again,
				// because the visible label is translated.
				grid.Rows[row].Tag = category;
				// Color_ fields hold ARGB ints; FromArgb here and ToArgb in OK make the round
				// trip.
				grid.Rows[row].Cells[2].Style.BackColor = Color.FromArgb((int)typeof(CaptionSettings).GetField("Color_" + category).GetValue(mEdit));
			}
		}

		private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Clicks on the header row (index -1) and on columns other than the colour column are
			// ignored.
			if (e.RowIndex < 0 || e.ColumnIndex != 2)
				return;
			DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[2];
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = cell.Style.BackColor;
				if (dlg.ShowDialog(this) == DialogResult.OK)
					cell.Style.BackColor = dlg.Color;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in grid.Rows)
			{
				string category = (string)row.Tag;
				// Convert.ToByte turns the combo's int value into the byte type of the Index_
				// field, which SetValue requires.
				typeof(CaptionSettings).GetField("Index_" + category).SetValue(mSettings, Convert.ToByte(row.Cells[1].Value));
				typeof(CaptionSettings).GetField("Color_" + category).SetValue(mSettings, row.Cells[2].Style.BackColor.ToArgb());
			}
			if (mView != null)
			{
				mMdiParent.view.RebuildAll();
			}
			else
			{
				// Loads the stored view defaults again, replaces only their caption settings and
				// writes them back.
				ViewPropertieBase vp = ViewPropertieBase.DeSerializeMe("");
				vp.mCaptionSettings = mSettings;
				vp.SaveMeToFile();
			}
			this.Close();
		}

		/// <summary>
		/// One item of the font combo box: Index is the value stored in the cell, Text the shown
		/// font name or bare number.
		/// </summary>
		private class FontEntry
		{
			public FontEntry(int index, string text)
			{
				Index = index;
				Text = text;
			}
			public int Index { get; private set; }
			public string Text { get; private set; }
		}

		private void InitializeComponent()
		{
			this.grid = new DataGridView();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "colCategory", ReadOnly = true });
			this.grid.Columns.Add(new DataGridViewComboBoxColumn { Name = "colFont" });
			this.grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "colColor", ReadOnly = true });
			this.grid.ColumnHeadersVisible = false;
			this.grid.Location = new System.Drawing.Point(12, 12);
			this.grid.Name = "grid";
			this.grid.RowHeadersVisible = false;
			this.grid.Size = new System.Drawing.Size(400, 340);
			this.grid.CellClick += new DataGridViewCellEventHandler(this.grid_CellClick);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(256, 364);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(337, 364);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// CaptionSettingsDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(424, 399);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CaptionSettingsDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.CaptionSettingsDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
