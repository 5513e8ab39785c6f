/*
 * Manages the stored title blocks shown in a list box. The list is read in the constructor and
 * changed only in memory by New, Delete and Import; it is written only when OK is pressed, so
 * Cancel drops those changes. The two standard buttons flag one block and write it to its own file
 * at once, so that file stays even after Cancel. New reads its rows, columns and size from the
 * static fields once the position dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View2D;

namespace Beaver.Forms.Elements2D
{
	/// <summary>
	/// Verwaltung der gespeicherten Schriftfelder (ListTitleBlocks.xml): ein neues mit Zeilen,
	/// Spalten und Größe aus TitleBlockPositionDlg anlegen, eines als Standard der Ansichten oder
	/// der Mehrfachansichten setzen, löschen, Listen importieren und exportieren. Mit OK wird die
	/// Liste gespeichert.
	/// </summary>
	public class TitleBlockManagerDlg : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Spalten, Zeilen, Höhe und Breite (cm) des neuen Schriftfelds, von TitleBlockPositionDlg gesetzt.
		/// </summary>
		public static int mSpalten;
		public static int mZeilen;
		public static double mdHeight;
		public static double mdWidth;
		private MDIParent mMdiParent;
		private List<D2DFont> mFonts;
		private HelperMyTilteBlock mList = new HelperMyTilteBlock();
		private ListBox lstBlocks;
		private DevComponents.DotNetBar.ButtonX btnNew;
		private DevComponents.DotNetBar.ButtonX btnStandard;
		private DevComponents.DotNetBar.ButtonX btnStandardPlan;
		private DevComponents.DotNetBar.ButtonX btnDelete;
		private DevComponents.DotNetBar.ButtonX btnImport;
		private DevComponents.DotNetBar.ButtonX btnExport;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;



		public TitleBlockManagerDlg(List<D2DFont> fonts, MDIParent mdi)
		{
			InitializeComponent();
			this.mFonts = fonts;
			this.mMdiParent = mdi;
			mList.DeserializeObjekt();
		}

		private void TitleBlockManagerDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("TitleBlockManager");
			this.btnNew.Text = mMdiParent.StrMan.FindStringByKey("New");
			this.btnStandard.Text = mMdiParent.StrMan.FindStringByKey("Standard");
			this.btnStandardPlan.Text = mMdiParent.StrMan.FindStringByKey("StandardMultiView");
			this.btnDelete.Text = mMdiParent.StrMan.FindStringByKey("Delete");
			this.btnImport.Text = mMdiParent.StrMan.FindStringByKey("Import");
			this.btnExport.Text = mMdiParent.StrMan.FindStringByKey("Export");
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");
			FillList();
		}

		/// <summary>
		/// Rows match TBList one to one and in the same order, which Selected and Delete rely on. "
		/// *" marks the view standard and " **" the multi-view standard, and one block can carry
		/// both.
		/// </summary>
		private void FillList()
		{
			lstBlocks.Items.Clear();
			foreach (myTitleBlock tb in mList.TBList)
			{
				string name = tb.Name;
				if (tb.mIsStandard) name += " *";
				if (tb.mIsMultyViewStandard) name += " **";
				lstBlocks.Items.Add(name);
			}
		}

		private myTitleBlock Selected
		{
			get { return lstBlocks.SelectedIndex < 0 ? null : mList.TBList[lstBlocks.SelectedIndex]; }
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			using (TitleBlockPositionDlg dlg = new TitleBlockPositionDlg(mFonts, mMdiParent))
			{
				if (dlg.ShowDialog(this) != DialogResult.OK) return;
				myTitleBlock tb = new myTitleBlock();
				// The number is the count plus one, so with three blocks the new one gets 4; it is
				// not checked against existing names.
				tb.Name = mMdiParent.StrMan.FindStringByKey("TitleBlock") + " " + (mList.TBList.Count + 1);
				tb.anzSpalten = mSpalten;
				tb.anzZeilen = mZeilen;
				tb.Width = mdWidth;
				tb.Height = mdHeight;
				tb.mTextInd = dlg.FontIndex;
				// Eine leere Zelle je Zeile und Spalte.
				for (int z = 0; z < mZeilen; z++)
					for (int s = 0; s < mSpalten; s++)
						tb.ListData.Add(new MyContainer { Zeile = z, Spalte = s, mTextInd = dlg.FontIndex });
				mList.TBList.Add(tb);
				FillList();
			}
		}

		private void btnStandard_Click(object sender, EventArgs e)
		{
			// Das Standard-Schriftfeld ist die eigene Datei, die TitleBlockManager liest.
			myTitleBlock sel = Selected;
			if (sel == null) return;
			foreach (myTitleBlock tb in mList.TBList)
				tb.mIsStandard = tb == sel;
			sel.SerializeObjekt();
			FillList();
		}

		private void btnStandardPlan_Click(object sender, EventArgs e)
		{
			myTitleBlock sel = Selected;
			if (sel == null) return;
			foreach (myTitleBlock tb in mList.TBList)
				tb.mIsMultyViewStandard = tb == sel;
			sel.SerializeObjekt(Globals.mStandardPath + "XmlFiles\\StandardTitleBlockPlan.xml");
			FillList();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (Selected == null) return;
			mList.TBList.RemoveAt(lstBlocks.SelectedIndex);
			FillList();
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = "XML (*.xml)|*.xml";
				if (dlg.ShowDialog(this) != DialogResult.OK) return;
				HelperMyTilteBlock imported = new HelperMyTilteBlock();
				imported.DeserializeObjekt(dlg.FileName);
				// Imported blocks are appended with their own flags, so the list can hold several
				// flagged blocks until a standard button is used again.
				mList.TBList.AddRange(imported.TBList);
				FillList();
			}
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = "XML (*.xml)|*.xml";
				if (dlg.ShowDialog(this) == DialogResult.OK)
					mList.SerializeObjekt(dlg.FileName);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The button also has DialogResult OK; the list is saved to its default file before
			// the dialog closes.
			mList.SerializeObjekt();
			this.Close();
		}

		/// <summary>
		/// Makes a 110×23 button and adds it to Controls itself, wiring Click only when a handler
		/// is given. Cancel passes null and relies on its DialogResult alone.
		/// </summary>
		private DevComponents.DotNetBar.ButtonX NewButton(string name, int x, int y, EventHandler click)
		{
			DevComponents.DotNetBar.ButtonX btn = new DevComponents.DotNetBar.ButtonX();
			btn.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			btn.Location = new System.Drawing.Point(x, y);
			btn.Name = name;
			btn.Size = new System.Drawing.Size(110, 23);
			if (click != null)
				btn.Click += click;
			this.Controls.Add(btn);
			return btn;
		}

		private void InitializeComponent()
		{
			this.lstBlocks = new ListBox();
			this.SuspendLayout();
			// 
			// lstBlocks
			// 
			this.lstBlocks.Location = new System.Drawing.Point(12, 12);
			this.lstBlocks.Name = "lstBlocks";
			this.lstBlocks.Size = new System.Drawing.Size(240, 212);
			this.Controls.Add(this.lstBlocks);
			this.btnNew = NewButton("btnNew", 262, 12, new EventHandler(this.btnNew_Click));
			this.btnStandard = NewButton("btnStandard", 262, 41, new EventHandler(this.btnStandard_Click));
			this.btnStandardPlan = NewButton("btnStandardPlan", 262, 70, new EventHandler(this.btnStandardPlan_Click));
			this.btnDelete = NewButton("btnDelete", 262, 99, new EventHandler(this.btnDelete_Click));
			this.btnImport = NewButton("btnImport", 262, 142, new EventHandler(this.btnImport_Click));
			this.btnExport = NewButton("btnExport", 262, 171, new EventHandler(this.btnExport_Click));
			this.btnOK = NewButton("btnOK", 146, 236, new EventHandler(this.btnOK_Click));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnCancel = NewButton("btnCancel", 262, 236, null);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// TitleBlockManagerDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 271);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TitleBlockManagerDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.TitleBlockManagerDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
