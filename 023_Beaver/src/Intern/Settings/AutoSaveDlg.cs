/*
 * Edits the three automatic backup settings kept in the project defaults. The constructor copies
 * mAutoSave, mTimeInterval and mMaxFiles into the controls. The Load handler sets the translated
 * texts. The OK handler writes the control values back into the same defaults and closes; Cancel
 * closes without writing, so the defaults stay as they were.
 */
using System;
using System.Windows.Forms;

namespace Beaver.Intern.Settings
{
	/// <summary>
	/// Settings of the automatic backup: on or off, the interval in minutes and how many backup
	/// files are kept. It starts from the program defaults and writes them back on OK; the caller
	/// reads AutoSaveActive, TimeInterval and MaxFiles after OK.
	/// </summary>
	public class AutoSaveDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbAutoSave;
		private DevComponents.DotNetBar.LabelX lblInterval;
		private DevComponents.Editors.IntegerInput iiInterval;
		private DevComponents.DotNetBar.LabelX lblMaxFiles;
		private DevComponents.Editors.IntegerInput iiMaxFiles;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		public AutoSaveDlg(MDIParent mdi)
		{
			// InitializeComponent has to run first, because it creates the controls that the next
			// three lines fill.
			InitializeComponent();
			this.mMdiParent = mdi;
			this.cbAutoSave.Checked = mdi.project.defaultValues.mAutoSave;
			this.iiInterval.Value = mdi.project.defaultValues.mTimeInterval;
			this.iiMaxFiles.Value = mdi.project.defaultValues.mMaxFiles;
		}

		public bool AutoSaveActive
		{
			get { return cbAutoSave.Checked; }
		}

		/// <summary>
		/// Minutes between two backups, at least 1.
		/// </summary>
		public int TimeInterval
		{
			get { return iiInterval.Value; }
		}

		public int MaxFiles
		{
			get { return iiMaxFiles.Value; }
		}

		private void AutoSaveDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("Auto-Save");
			this.cbAutoSave.Text = mMdiParent.StrMan.FindStringByKey("Auto-Save");
			this.lblInterval.Text = mMdiParent.StrMan.FindStringByKey("AutoSaveInterval");
			this.lblMaxFiles.Text = mMdiParent.StrMan.FindStringByKey("AutoSaveMaxFiles");
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");
		}

		/// <summary>
		/// The button's DialogResult is OK, so a modal caller gets OK after the values are already
		/// stored.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			mMdiParent.project.defaultValues.mAutoSave = AutoSaveActive;
			mMdiParent.project.defaultValues.mTimeInterval = TimeInterval;
			mMdiParent.project.defaultValues.mMaxFiles = MaxFiles;
			this.Close();
		}

		/// <summary>
		/// The inputs are bounded by MinValue and MaxValue: 1 to 999 minutes and 1 to 99 files.
		/// </summary>
		private void InitializeComponent()
		{
			this.cbAutoSave = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lblInterval = new DevComponents.DotNetBar.LabelX();
			this.iiInterval = new DevComponents.Editors.IntegerInput();
			this.lblMaxFiles = new DevComponents.DotNetBar.LabelX();
			this.iiMaxFiles = new DevComponents.Editors.IntegerInput();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// cbAutoSave
			// 
			this.cbAutoSave.Location = new System.Drawing.Point(12, 12);
			this.cbAutoSave.Name = "cbAutoSave";
			this.cbAutoSave.Size = new System.Drawing.Size(260, 23);
			// 
			// lblInterval
			// 
			this.lblInterval.Location = new System.Drawing.Point(12, 44);
			this.lblInterval.Name = "lblInterval";
			this.lblInterval.Size = new System.Drawing.Size(180, 23);
			// 
			// iiInterval
			// 
			this.iiInterval.Location = new System.Drawing.Point(200, 44);
			this.iiInterval.MinValue = 1;
			this.iiInterval.MaxValue = 999;
			this.iiInterval.Name = "iiInterval";
			this.iiInterval.ShowUpDown = true;
			this.iiInterval.Size = new System.Drawing.Size(72, 20);
			// 
			// lblMaxFiles
			// 
			this.lblMaxFiles.Location = new System.Drawing.Point(12, 76);
			this.lblMaxFiles.Name = "lblMaxFiles";
			this.lblMaxFiles.Size = new System.Drawing.Size(180, 23);
			// 
			// iiMaxFiles
			// 
			this.iiMaxFiles.Location = new System.Drawing.Point(200, 76);
			this.iiMaxFiles.MinValue = 1;
			this.iiMaxFiles.MaxValue = 99;
			this.iiMaxFiles.Name = "iiMaxFiles";
			this.iiMaxFiles.ShowUpDown = true;
			this.iiMaxFiles.Size = new System.Drawing.Size(72, 20);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// AutoSaveDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 147);
			this.Controls.Add(this.cbAutoSave);
			this.Controls.Add(this.lblInterval);
			this.Controls.Add(this.iiInterval);
			this.Controls.Add(this.lblMaxFiles);
			this.Controls.Add(this.iiMaxFiles);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutoSaveDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.AutoSaveDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
