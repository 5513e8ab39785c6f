/*
 * Shows an auto-save message whose text and caption are looked up by key when the form loads. Yes
 * ends the dialog with DialogResult.OK and No with DialogResult.No.
 */
using System;
using System.Windows.Forms;

namespace Beaver.Forms
{
	public class MessageBoxAutoSave : DevComponents.DotNetBar.Office2007Form
	{
		private MDIParent mMdiParent;
		private System.ComponentModel.IContainer components = null;
		private DevComponents.DotNetBar.ButtonX btnYes;
		private DevComponents.DotNetBar.ButtonX btnNo;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbShow;
		private DevComponents.DotNetBar.LabelX lbxText;

		public bool MessageShow
		{
			// The caller reads this after the dialog returns to learn whether the checkbox was
			// ticked.
			get { return cbShow.Checked; }
		}

		public MessageBoxAutoSave(MDIParent mdi)
		{
			InitializeComponent();
			this.mMdiParent = mdi;
		}

		private void MessageBoxAutoSave_Load(object sender, EventArgs e)
		{
			this.lbxText.Text = mMdiParent.StrMan.FindStringByKey("Proj-Save-MSG");
			this.Text = mMdiParent.StrMan.FindStringByKey("Auto-Save");
		}

		private void btnYes_Click(object sender, EventArgs e)
		{
			// Closing here ends the dialog with the DialogResult set on the button, which is OK
			// for Yes.
			this.Close();
		}

		private void btnNo_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxAutoSave));
			this.btnYes = new DevComponents.DotNetBar.ButtonX();
			this.btnNo = new DevComponents.DotNetBar.ButtonX();
			this.cbShow = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lbxText = new DevComponents.DotNetBar.LabelX();
			this.SuspendLayout();
			// 
			// btnYes
			// 
			this.btnYes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnYes.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnYes, "btnYes");
			this.btnYes.Name = "btnYes";
			this.btnYes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnNo
			// 
			this.btnNo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnNo.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			resources.ApplyResources(this.btnNo, "btnNo");
			this.btnNo.Name = "btnNo";
			this.btnNo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// cbShow
			// 
			this.cbShow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbShow, "cbShow");
			this.cbShow.Name = "cbShow";
			this.cbShow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// lbxText
			// 
			resources.ApplyResources(this.lbxText, "lbxText");
			this.lbxText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lbxText.Name = "lbxText";
			// 
			// MessageBoxAutoSave
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.lbxText);
			this.Controls.Add(this.cbShow);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageBoxAutoSave";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.MessageBoxAutoSave_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
