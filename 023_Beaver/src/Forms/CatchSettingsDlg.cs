/*
 * Dialog for the catch radius: the caller sets radius, shows the dialog and reads radius back when
 * isOK is true. Only the OK click handler sets isOK; Cancel closes the dialog through its dialog
 * result.
 */
using System;
using System.Windows.Forms;

namespace Beaver.Forms
{
	/// <summary>
	/// Fangradius in Bildpunkten. Der Aufrufer setzt radius vorher und liest ihn nach isOK.
	/// </summary>
	public class CatchSettingsDlg : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		public bool isOK = false;
		private DevComponents.DotNetBar.LabelX lblRadius;
		private DevComponents.Editors.IntegerInput iiRadius;
		private DevComponents.DotNetBar.ButtonX btnOK;
		private DevComponents.DotNetBar.ButtonX btnCancel;

		public CatchSettingsDlg(MDIParent mdi)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
		}

		/// <summary>
		/// Reads and writes the input directly; the input's range is set to 1 to 100.
		/// </summary>
		public int radius
		{
			get { return iiRadius.Value; }
			set { iiRadius.Value = value; }
		}

		private void CatchSettingsDlg_Load(object sender, EventArgs e)
		{
			this.Text = mMdiParent.StrMan.FindStringByKey("CatchSettings");
			this.lblRadius.Text = mMdiParent.StrMan.FindStringByKey("CatchRadius");
			this.btnOK.Text = mMdiParent.StrMan.FindStringByKey("Ok");
			this.btnCancel.Text = mMdiParent.StrMan.FindStringByKey("Abbrechen");
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			isOK = true;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.lblRadius = new DevComponents.DotNetBar.LabelX();
			this.iiRadius = new DevComponents.Editors.IntegerInput();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// lblRadius
			// 
			this.lblRadius.Location = new System.Drawing.Point(12, 12);
			this.lblRadius.Name = "lblRadius";
			this.lblRadius.Size = new System.Drawing.Size(180, 23);
			// 
			// iiRadius
			// 
			this.iiRadius.Location = new System.Drawing.Point(200, 12);
			this.iiRadius.MinValue = 1;
			this.iiRadius.MaxValue = 100;
			this.iiRadius.Name = "iiRadius";
			this.iiRadius.ShowUpDown = true;
			this.iiRadius.Size = new System.Drawing.Size(72, 20);
			// 
			// btnOK
			// 
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 48);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 48);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			// 
			// CatchSettingsDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 83);
			this.Controls.Add(this.lblRadius);
			this.Controls.Add(this.iiRadius);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CatchSettingsDlg";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.CatchSettingsDlg_Load);
			this.ResumeLayout(false);
		}
	}
}
