/*
 * A dialog that shows a question with an editable file name. TextBoxFilename reads and writes the
 * text box, and accepting the dialog sets DialogResult to OK.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BeaverDll.Common;


namespace Beaver.Forms
{
	public class RenameBakFileDlg:BeaverBaseForm
	{
		private System.Windows.Forms.Label lblQuestion;
		private System.Windows.Forms.TextBox tBoxFilename;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Hides the base form's cancel, standard and from-standard buttons.
		/// </summary>
		public RenameBakFileDlg()
		{
			InitializeComponent();
			this.buttonCancelVisible = false;
			this.buttonStandardVisible = false;
			this.buttonFromStandardVisible = false;
		}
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

		#region Vom Designer generierter Code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RenameBakFileDlg));
            this.lblQuestion = new System.Windows.Forms.Label();
            this.tBoxFilename = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblQuestion
            // 
            this.lblQuestion.AccessibleDescription = resources.GetString("lblQuestion.AccessibleDescription");
            this.lblQuestion.AccessibleName = resources.GetString("lblQuestion.AccessibleName");
            this.lblQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblQuestion.Anchor")));
            this.lblQuestion.AutoSize = ((bool)(resources.GetObject("lblQuestion.AutoSize")));
            this.lblQuestion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblQuestion.Dock")));
            this.lblQuestion.Enabled = ((bool)(resources.GetObject("lblQuestion.Enabled")));
            this.lblQuestion.Font = ((System.Drawing.Font)(resources.GetObject("lblQuestion.Font")));
            this.lblQuestion.Image = ((System.Drawing.Image)(resources.GetObject("lblQuestion.Image")));
            this.lblQuestion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblQuestion.ImageAlign")));
            this.lblQuestion.ImageIndex = ((int)(resources.GetObject("lblQuestion.ImageIndex")));
            this.lblQuestion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblQuestion.ImeMode")));
            this.lblQuestion.Location = ((System.Drawing.Point)(resources.GetObject("lblQuestion.Location")));
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblQuestion.RightToLeft")));
            this.lblQuestion.Size = ((System.Drawing.Size)(resources.GetObject("lblQuestion.Size")));
            this.lblQuestion.TabIndex = ((int)(resources.GetObject("lblQuestion.TabIndex")));
            this.lblQuestion.Text = resources.GetString("lblQuestion.Text");
            this.lblQuestion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblQuestion.TextAlign")));
            this.lblQuestion.Visible = ((bool)(resources.GetObject("lblQuestion.Visible")));
            // 
            // tBoxFilename
            // 
            this.tBoxFilename.AccessibleDescription = resources.GetString("tBoxFilename.AccessibleDescription");
            this.tBoxFilename.AccessibleName = resources.GetString("tBoxFilename.AccessibleName");
            this.tBoxFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tBoxFilename.Anchor")));
            this.tBoxFilename.AutoSize = ((bool)(resources.GetObject("tBoxFilename.AutoSize")));
            this.tBoxFilename.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tBoxFilename.BackgroundImage")));
            this.tBoxFilename.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tBoxFilename.Dock")));
            this.tBoxFilename.Enabled = ((bool)(resources.GetObject("tBoxFilename.Enabled")));
            this.tBoxFilename.Font = ((System.Drawing.Font)(resources.GetObject("tBoxFilename.Font")));
            this.tBoxFilename.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tBoxFilename.ImeMode")));
            this.tBoxFilename.Location = ((System.Drawing.Point)(resources.GetObject("tBoxFilename.Location")));
            this.tBoxFilename.MaxLength = ((int)(resources.GetObject("tBoxFilename.MaxLength")));
            this.tBoxFilename.Multiline = ((bool)(resources.GetObject("tBoxFilename.Multiline")));
            this.tBoxFilename.Name = "tBoxFilename";
            this.tBoxFilename.PasswordChar = ((char)(resources.GetObject("tBoxFilename.PasswordChar")));
            this.tBoxFilename.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tBoxFilename.RightToLeft")));
            this.tBoxFilename.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tBoxFilename.ScrollBars")));
            this.tBoxFilename.Size = ((System.Drawing.Size)(resources.GetObject("tBoxFilename.Size")));
            this.tBoxFilename.TabIndex = ((int)(resources.GetObject("tBoxFilename.TabIndex")));
            this.tBoxFilename.Text = resources.GetString("tBoxFilename.Text");
            this.tBoxFilename.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tBoxFilename.TextAlign")));
            this.tBoxFilename.Visible = ((bool)(resources.GetObject("tBoxFilename.Visible")));
            this.tBoxFilename.WordWrap = ((bool)(resources.GetObject("tBoxFilename.WordWrap")));
            // 
            // RenameBakFileDlg
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.tBoxFilename);
            this.Controls.Add(this.lblQuestion);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "RenameBakFileDlg";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Controls.SetChildIndex(this.lblQuestion, 0);
            this.Controls.SetChildIndex(this.tBoxFilename, 0);
            this.ResumeLayout(false);

        }
		#endregion
		#region properties

		public string TextBoxFilename
		{
			get
			{
				return this.tBoxFilename.Text;
			}
			set
			{
				this.tBoxFilename.Text=value;
			}
		}
		#endregion
		/// <summary>
		/// Always accepts, with no check of the entered name.
		/// </summary>
		protected override bool EndOK() 
		{
            this.DialogResult = DialogResult.OK;
			return true;
		}
	}
}
