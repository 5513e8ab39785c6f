/*
 * A modal dialog whose caller reads the choices after it closes, through normalSave, isZip and
 * overtakeBackupFiles. Its texts come from StringManager keys at load time. EnableCloudOptions
 * enables the zip box only for cloud saving, and the backup box only when zip is also checked.
 */
using System;
using System.Windows.Forms;
using BeaverRes;

namespace Beaver.Common.DropBox
{
	/// <summary>
	/// Wohin ein aus dem Download-Ordner geöffnetes Projekt (.xdb) gesichert wird: normal in einen
	/// Ordner oder zurück in den Cloud-Speicher, dort wahlweise gepackt und mit den
	/// Sicherungsdateien.
	/// </summary>
	public class DropBoxExportSettingsDlg : DevComponents.DotNetBar.Office2007Form
	{
		private StringManager mStrMan = new StringManager();
		private RadioButton rbNormal;
		private RadioButton rbCloud;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbZip;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbBackup;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		public DropBoxExportSettingsDlg()
		{
			InitializeComponent();
		}

		public bool normalSave()
		{
			return rbNormal.Checked;
		}

		public bool isZip()
		{
			return chbZip.Checked;
		}

		public bool overtakeBackupFiles()
		{
			// Backup files count only together with zipping, so a backup box left checked while
			// disabled has no effect.
			return chbZip.Checked && chbBackup.Checked;
		}

		private void DropBoxExportSettingsDlg_Load(object sender, EventArgs e)
		{
			this.Text = mStrMan.FindStringByKey("Speichern");
			this.rbNormal.Text = mStrMan.FindStringByKey("SaveInFolder");
			this.rbCloud.Text = mStrMan.FindStringByKey("SaveInDropBox");
			this.chbZip.Text = mStrMan.FindStringByKey("Zip");
			this.chbBackup.Text = mStrMan.FindStringByKey("WithBackupFiles");
			this.btnOK.Text = mStrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mStrMan.FindStringByKey("Abbrechen");
			// Runs once at load so the boxes match the default, where normal saving is checked and
			// both check boxes are disabled.
			EnableCloudOptions(null, null);
		}

		private void EnableCloudOptions(object sender, EventArgs e)
		{
			chbZip.Enabled = rbCloud.Checked;
			chbBackup.Enabled = rbCloud.Checked && chbZip.Checked;
		}

		private void InitializeComponent()
		{
			this.rbNormal = new RadioButton();
			this.rbCloud = new RadioButton();
			this.chbZip = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbBackup = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// rbNormal
			// 
			this.rbNormal.Checked = true;
			this.rbNormal.Location = new System.Drawing.Point(12, 12);
			this.rbNormal.Name = "rbNormal";
			this.rbNormal.Size = new System.Drawing.Size(260, 23);
			this.rbNormal.CheckedChanged += new System.EventHandler(this.EnableCloudOptions);
			// 
			// rbCloud
			// 
			this.rbCloud.Location = new System.Drawing.Point(12, 41);
			this.rbCloud.Name = "rbCloud";
			this.rbCloud.Size = new System.Drawing.Size(260, 23);
			this.rbCloud.CheckedChanged += new System.EventHandler(this.EnableCloudOptions);
			// 
			// chbZip
			// 
			this.chbZip.Location = new System.Drawing.Point(30, 70);
			this.chbZip.Name = "chbZip";
			this.chbZip.Size = new System.Drawing.Size(242, 23);
			this.chbZip.CheckedChanged += new System.EventHandler(this.EnableCloudOptions);
			// 
			// chbBackup
			// 
			this.chbBackup.Location = new System.Drawing.Point(48, 99);
			this.chbBackup.Name = "chbBackup";
			this.chbBackup.Size = new System.Drawing.Size(224, 23);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// DropBoxExportSettingsDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 171);
			this.Controls.Add(this.rbNormal);
			this.Controls.Add(this.rbCloud);
			this.Controls.Add(this.chbZip);
			this.Controls.Add(this.chbBackup);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DropBoxExportSettingsDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.DropBoxExportSettingsDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
