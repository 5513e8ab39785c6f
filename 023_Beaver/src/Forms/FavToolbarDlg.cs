/*
 * A dialog that asks for one line of text in favBarText, which is public so the caller can read it
 * after the dialog closes. The designer gives the OK and Cancel buttons DialogResult values, so
 * pressing either one ends a modal showing with that result. Enter in the text box presses OK.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for FavToolbarDlg.
	/// </summary>
	public class FavToolbarDlg : Office2007Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox favBarText;
		private DevComponents.DotNetBar.ButtonX btnChancel;
		private DevComponents.DotNetBar.ButtonX btnOk;

		public FavToolbarDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void FavToolbarDlg_Activated(object sender, System.EventArgs e)
		{
			// Puts the cursor in the text box each time the dialog becomes active, so the user can
			// type at once.
			favBarText.Focus();
		}

		private void favBarText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				// PerformClick raises the button's Click, so its DialogResult.OK applies just as
				// with a mouse click.
				btnOk.PerformClick();
			}
		}
			
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FavToolbarDlg));
			this.favBarText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnChancel = new DevComponents.DotNetBar.ButtonX();
			this.btnOk = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// favBarText
			// 
			resources.ApplyResources(this.favBarText, "favBarText");
			this.favBarText.Name = "favBarText";
			this.favBarText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.favBarText_KeyDown);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// btnChancel
			// 
			this.btnChancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnChancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnChancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnChancel, "btnChancel");
			this.btnChancel.Name = "btnChancel";
			// 
			// btnOk
			// 
			this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			// 
			// FavToolbarDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnChancel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.favBarText);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FavToolbarDlg";
			this.Activated += new System.EventHandler(this.FavToolbarDlg_Activated);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
