/*
 * Shows a question dialog whose captions come from the project's string manager, with Yes and No
 * buttons and a separate Cancel button, each setting a different DialogResult. It has two
 * checkboxes. The first can only be ticked when position numbers exist. The second is preloaded
 * from the shared Listhelper.bSaveDefaultsOnEnd flag. Callers read DialogResult and then the
 * TransIDs and SaveSettings properties after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using BeaverLists.Starting;
using BeaverLists.CommonList;



namespace BeaverLists.ListForms.GenerellDialogs
{
	public class ListEndingDlg : ListsBaseDlg
	{
        private CheckBox checkBoxTransPos;
        private CheckBox checkBoxSaveDefaults;
        private Button mBtnCancel;
        private Container components;
        #region constructors
        //***********************************************************************
        public ListEndingDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        //***********************************************************************
        public ListEndingDlg(ListProjekt proj, bool posNumsExist)
            : base(proj)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            StandardButtonsVisible(false, eVisibleBtns.both);
			// Without a project or string manager, ExtendConstruction is skipped, so the captions
			// and both checkbox states keep the values loaded from resources.
			if (mProj == null || mProj.StringMan == null) return;

			ExtendConstruction(posNumsExist);
        }
        //***********************************************************************
        private void ExtendConstruction(bool transBoxEnable)
        {
            try
            {
                CancelButon.Text = mProj.StringMan.FindStringByKey("No");
                OKButon.Text = mProj.StringMan.FindStringByKey("Yes");
                // The checkbox's checked and enabled states both follow posNumsExist. When no
                // position numbers exist, the box is unchecked and locked, so TransIDs reads
                // false.
                checkBoxTransPos.Checked = checkBoxTransPos.Enabled = transBoxEnable;
                checkBoxSaveDefaults.Checked = Listhelper.bSaveDefaultsOnEnd;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
             
        }
        #endregion

        #region Dlg BaseFunctions
        //***********************************************************************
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
		//***********************************************************************
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListEndingDlg));
			this.checkBoxTransPos = new System.Windows.Forms.CheckBox();
			this.checkBoxSaveDefaults = new System.Windows.Forms.CheckBox();
			this.mBtnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkBoxTransPos
			// 
			this.checkBoxTransPos.AccessibleDescription = resources.GetString("checkBoxTransPos.AccessibleDescription");
			this.checkBoxTransPos.AccessibleName = resources.GetString("checkBoxTransPos.AccessibleName");
			this.checkBoxTransPos.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxTransPos.Anchor")));
			this.checkBoxTransPos.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxTransPos.Appearance")));
			this.checkBoxTransPos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxTransPos.BackgroundImage")));
			this.checkBoxTransPos.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxTransPos.CheckAlign")));
			this.checkBoxTransPos.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxTransPos.Dock")));
			this.checkBoxTransPos.Enabled = ((bool)(resources.GetObject("checkBoxTransPos.Enabled")));
			this.checkBoxTransPos.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxTransPos.FlatStyle")));
			this.checkBoxTransPos.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxTransPos.Font")));
			this.checkBoxTransPos.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxTransPos.Image")));
			this.checkBoxTransPos.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxTransPos.ImageAlign")));
			this.checkBoxTransPos.ImageIndex = ((int)(resources.GetObject("checkBoxTransPos.ImageIndex")));
			this.checkBoxTransPos.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxTransPos.ImeMode")));
			this.checkBoxTransPos.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxTransPos.Location")));
			this.checkBoxTransPos.Name = "checkBoxTransPos";
			this.checkBoxTransPos.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxTransPos.RightToLeft")));
			this.checkBoxTransPos.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxTransPos.Size")));
			this.checkBoxTransPos.TabIndex = ((int)(resources.GetObject("checkBoxTransPos.TabIndex")));
			this.checkBoxTransPos.Text = resources.GetString("checkBoxTransPos.Text");
			this.checkBoxTransPos.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxTransPos.TextAlign")));
			this.checkBoxTransPos.Visible = ((bool)(resources.GetObject("checkBoxTransPos.Visible")));
			// 
			// checkBoxSaveDefaults
			// 
			this.checkBoxSaveDefaults.AccessibleDescription = resources.GetString("checkBoxSaveDefaults.AccessibleDescription");
			this.checkBoxSaveDefaults.AccessibleName = resources.GetString("checkBoxSaveDefaults.AccessibleName");
			this.checkBoxSaveDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxSaveDefaults.Anchor")));
			this.checkBoxSaveDefaults.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxSaveDefaults.Appearance")));
			this.checkBoxSaveDefaults.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSaveDefaults.BackgroundImage")));
			this.checkBoxSaveDefaults.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSaveDefaults.CheckAlign")));
			this.checkBoxSaveDefaults.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxSaveDefaults.Dock")));
			this.checkBoxSaveDefaults.Enabled = ((bool)(resources.GetObject("checkBoxSaveDefaults.Enabled")));
			this.checkBoxSaveDefaults.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxSaveDefaults.FlatStyle")));
			this.checkBoxSaveDefaults.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxSaveDefaults.Font")));
			this.checkBoxSaveDefaults.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSaveDefaults.Image")));
			this.checkBoxSaveDefaults.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSaveDefaults.ImageAlign")));
			this.checkBoxSaveDefaults.ImageIndex = ((int)(resources.GetObject("checkBoxSaveDefaults.ImageIndex")));
			this.checkBoxSaveDefaults.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxSaveDefaults.ImeMode")));
			this.checkBoxSaveDefaults.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxSaveDefaults.Location")));
			this.checkBoxSaveDefaults.Name = "checkBoxSaveDefaults";
			this.checkBoxSaveDefaults.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxSaveDefaults.RightToLeft")));
			this.checkBoxSaveDefaults.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxSaveDefaults.Size")));
			this.checkBoxSaveDefaults.TabIndex = ((int)(resources.GetObject("checkBoxSaveDefaults.TabIndex")));
			this.checkBoxSaveDefaults.Text = resources.GetString("checkBoxSaveDefaults.Text");
			this.checkBoxSaveDefaults.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSaveDefaults.TextAlign")));
			this.checkBoxSaveDefaults.Visible = ((bool)(resources.GetObject("checkBoxSaveDefaults.Visible")));
			// 
			// mBtnCancel
			// 
			this.mBtnCancel.AccessibleDescription = resources.GetString("mBtnCancel.AccessibleDescription");
			this.mBtnCancel.AccessibleName = resources.GetString("mBtnCancel.AccessibleName");
			this.mBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBtnCancel.Anchor")));
			this.mBtnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mBtnCancel.BackgroundImage")));
			this.mBtnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBtnCancel.Dock")));
			this.mBtnCancel.Enabled = ((bool)(resources.GetObject("mBtnCancel.Enabled")));
			this.mBtnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mBtnCancel.FlatStyle")));
			this.mBtnCancel.Font = ((System.Drawing.Font)(resources.GetObject("mBtnCancel.Font")));
			this.mBtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("mBtnCancel.Image")));
			this.mBtnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnCancel.ImageAlign")));
			this.mBtnCancel.ImageIndex = ((int)(resources.GetObject("mBtnCancel.ImageIndex")));
			this.mBtnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBtnCancel.ImeMode")));
			this.mBtnCancel.Location = ((System.Drawing.Point)(resources.GetObject("mBtnCancel.Location")));
			this.mBtnCancel.Name = "mBtnCancel";
			this.mBtnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBtnCancel.RightToLeft")));
			this.mBtnCancel.Size = ((System.Drawing.Size)(resources.GetObject("mBtnCancel.Size")));
			this.mBtnCancel.TabIndex = ((int)(resources.GetObject("mBtnCancel.TabIndex")));
			this.mBtnCancel.Text = resources.GetString("mBtnCancel.Text");
			this.mBtnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnCancel.TextAlign")));
			this.mBtnCancel.Visible = ((bool)(resources.GetObject("mBtnCancel.Visible")));
			this.mBtnCancel.Click += new System.EventHandler(this.mBtnCancel_Click);
			// 
			// ListEndingDlg
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.mBtnCancel);
			this.Controls.Add(this.checkBoxSaveDefaults);
			this.Controls.Add(this.checkBoxTransPos);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ListEndingDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Controls.SetChildIndex(this.checkBoxTransPos, 0);
			this.Controls.SetChildIndex(this.checkBoxSaveDefaults, 0);
			this.Controls.SetChildIndex(this.mBtnCancel, 0);
			this.ResumeLayout(false);

		}


		#endregion
		//***********************************************************************
		protected override void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
                Listhelper.bSaveDefaultsOnEnd = checkBoxSaveDefaults.Checked;
                DialogResult = DialogResult.No;
                Close();
			}
			catch (Exception ex)
			{
				ListError.AddErrorToList(ex);
			}

		}
		//***********************************************************************
		protected override void btnOK_Click(object sender, System.EventArgs e)
		{
			Listhelper.bSaveDefaultsOnEnd = checkBoxSaveDefaults.Checked;
			DialogResult = DialogResult.OK;
		}
        //***********************************************************************
        private void mBtnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is a third result, distinct from No, so callers can tell "don't do it" apart
            // from "abort".
            DialogResult = DialogResult.Cancel;
        }
        //***********************************************************************
        public bool TransIDs { get { return checkBoxTransPos.Checked; } }
        //***********************************************************************
        public bool SaveSettings { get { return checkBoxSaveDefaults.Checked; } }

    }
}
