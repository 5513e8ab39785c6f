/*
 * A licence dialog whose Read button opens a file chooser filtered for .lic files, with labels
 * taken from the parent's localized strings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Beaver.Forms.Generell
{
	public class LicenceDlg : BeaverBaseForm
	{
		private MDIParent mMdi;

		/// <summary>
		/// Reset to -1 at the start of each Read click.
		/// </summary>
		public int mError = -1;

		private OpenFileDialog openFileDialog1;

		private DevComponents.DotNetBar.ButtonX buttonRead;

		private DevComponents.DotNetBar.ButtonX buttonUnlock;

		private IContainer components;

		public LicenceDlg(MDIParent mdi)
		{
			InitializeComponent();
			mMdi = mdi;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenceDlg));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonRead = new DevComponents.DotNetBar.ButtonX();
            this.buttonUnlock = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "Raltalia.lic";
            this.openFileDialog1.ShowHelp = true;
            // 
            // buttonRead
            // 
            this.buttonRead.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonRead.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonRead, "buttonRead");
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonUnlock.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // LicenceDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.buttonUnlock);
            this.Controls.Add(this.buttonRead);
            this.Name = "LicenceDlg";
            this.Load += new System.EventHandler(this.LicenceDlg_Load);
            this.Controls.SetChildIndex(this.buttonRead, 0);
            this.Controls.SetChildIndex(this.buttonUnlock, 0);
            this.ResumeLayout(false);

		}

		private void LicenceDlg_Load(object sender, EventArgs e)
		{
			// Hidden on Load, after InitializeComponent set them visible.
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;
		}

		private void buttonRead_Click(object sender, EventArgs e)
		{
			mError = -1;
			string text = mMdi.StrMan.genRL.Datei_Typ;
			string str = mMdi.StrMan.FindStringByKey("LicenceFiles");
			openFileDialog1.ValidateNames = true;
			// Licence files come first and all files second, each labelled with localized text
			// from StrMan.
			openFileDialog1.Filter = str + "(*.lic)|*.lic|" + text + "(*.*)|*.*";
			openFileDialog1.FilterIndex = 0;
			openFileDialog1.ShowDialog();
		}

		private void buttonUnlock_Click(object sender, EventArgs e)
		{
		}
	}
}
