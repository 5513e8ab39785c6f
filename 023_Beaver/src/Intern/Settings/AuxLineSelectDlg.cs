/*
 * Switches four kinds of helper elements of the active view on or off. The constructor takes the
 * active view's display filter and shows its flags in check boxes. OK writes the boxes back into
 * that filter object, sets isOK and closes. Cancel leaves isOK false.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;

namespace Beaver.Intern.Settings
{
	/// <summary>
	/// Welche Hilfselemente der aktiven Ansicht sichtbar sind: Maße, Texte, 2D-Objekte und
	/// Hilfspolygone. mFilter ist der Anzeigefilter der aktiven Ansicht; OK schreibt die Auswahl
	/// hinein, der Aufrufer liest ihn nach isOK.
	/// </summary>
	public class AuxLineSelectDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		public bool isOK = false;
		public DisplayFilter mFilter;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbMeasure;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbText;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbObjs2D;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbAuxPolygon;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		public AuxLineSelectDlg(MDIParent mdi)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
			// The as cast yields null when there is no active child or it is not a ChildViewBase;
			// then a new DisplayFilter is used.
			ChildViewBase view = mdi.ActiveChild as ChildViewBase;
			mFilter = view != null ? view.mDisplayFilter : new DisplayFilter();
			chbMeasure.Checked = mFilter.mShowMeasure;
			chbText.Checked = mFilter.mShowText;
			chbObjs2D.Checked = mFilter.mShowObjs2D;
			// The aux polygon flag is not a field of its own but an entry under
			// DisplayFilters.ALLOTHERS, so it is read with Find.
			chbAuxPolygon.Checked = mFilter.Find(DisplayFilters.ALLOTHERS, (int)eDisplayFilter.AuxPolygon);
		}

		private void AuxLineSelectDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("AuxLines");
			this.chbMeasure.Text = mMdiParent.StrMan.FindStringByKey("Measure");
			this.chbText.Text = mMdiParent.StrMan.FindStringByKey("Text");
			this.chbObjs2D.Text = mMdiParent.StrMan.FindStringByKey("Objects2D");
			this.chbAuxPolygon.Text = mMdiParent.StrMan.FindStringByKey("AuxPolygon");
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			mFilter.mShowMeasure = chbMeasure.Checked;
			mFilter.mShowText = chbText.Checked;
			mFilter.mShowObjs2D = chbObjs2D.Checked;
			if (chbAuxPolygon.Checked)
			{
				// The entry is added only when Find reports it missing, so pressing OK again does
				// not add it a second time; an unchecked box removes it.
				if (!mFilter.Find(DisplayFilters.ALLOTHERS, (int)eDisplayFilter.AuxPolygon))
					mFilter.AddFilter(DisplayFilters.ALLOTHERS, (int)eDisplayFilter.AuxPolygon);
			}
			else
				mFilter.Remove(DisplayFilters.ALLOTHERS, (int)eDisplayFilter.AuxPolygon);
			isOK = true;
			this.Close();
		}

		/// <summary>
		/// Places a 260-wide check box at x 12 and the given y and adds it to the form, so
		/// InitializeComponent needs no Controls.Add for the four boxes; the rows are 29 pixels
		/// apart.
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX NewCheckBox(string name, int y)
		{
			DevComponents.DotNetBar.Controls.CheckBoxX chb = new DevComponents.DotNetBar.Controls.CheckBoxX();
			chb.Location = new System.Drawing.Point(12, y);
			chb.Name = name;
			chb.Size = new System.Drawing.Size(260, 23);
			this.Controls.Add(chb);
			return chb;
		}

		private void InitializeComponent()
		{
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			this.chbMeasure = NewCheckBox("chbMeasure", 12);
			this.chbText = NewCheckBox("chbText", 41);
			this.chbObjs2D = NewCheckBox("chbObjs2D", 70);
			this.chbAuxPolygon = NewCheckBox("chbAuxPolygon", 99);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// AuxLineSelectDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 171);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AuxLineSelectDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.AuxLineSelectDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
