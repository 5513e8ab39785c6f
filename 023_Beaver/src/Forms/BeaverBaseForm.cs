using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver.Common;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverRes;
using MCppLink;
using Beaver.Forms.Edit;

namespace Beaver.Forms
{
    /// <summary>
    /// base dialog with buttons OK, cancel, from standard and as standard
    /// </summary>
    public class BeaverBaseForm : DevComponents.DotNetBar.Office2007Form
    {
        #region controls
        private System.ComponentModel.Container components = null;
        private Panel panelBot;
        private ButtonX buttonOk;
        private ButtonX buttonCancel;
        private ButtonX buttonAsStandard;
        private ButtonX buttonFromStandard;
        #endregion

        /// <summary>
        /// main window; null when the dialog is called from Nemetschek
        /// </summary>
        protected internal MDIParent mMdiParent;

        /// <summary>
        /// string manager of the dialog
        /// </summary>
        protected StringManager mStrMan;

        /// <summary>
        /// true when the dialog is called from the Nemetschek menu and not from Beaver itself
        /// </summary>
        protected bool mIsCalledFromNemetschek = false;

        /// <summary>
        /// true on first call
        /// </summary>
        protected bool mbFirstCall = true;

        /// <summary>
        /// decimal places of the values shown in the dialog
        /// </summary>
        protected int mDigits = 4;

        public List<AttributeMacro> mAttribGroup = new List<AttributeMacro>();

        private NCTreeStructW mProjectTree;

        private FormLocation mLoc = null;

        /// <summary>
        /// Set by the cancel button (and Escape); cleared by OK.
        /// </summary>
        private bool mCanceled = false;

        /// <summary>
        /// Set when the dialog was confirmed with OK. A plain field, so it can still be read after
        /// Dispose.
        /// </summary>
        public bool isOK = false;

        /// <summary>
        /// result of the cancel button; with None the cancel button finishes the dialog without
        /// counting as canceled
        /// </summary>
        private DialogResult mButtonCancelResult = DialogResult.Cancel;

        /// <summary>
        /// While false, Escape does not close the dialog.
        /// </summary>
        protected bool mIsESC_Closing_Allowed = true;

        /// <summary>
        /// the preview model of the dialog is ready to be shown
        /// </summary>
        public event IsReadyToRefreshJoistHandler IsReadyToRefresh;

        /// <summary>
        /// While true, Enter does not confirm the dialog (set by TextBoxEx while it has focus).
        /// </summary>
        private bool mEnterKeyDisabled = false;

        public BeaverBaseForm()
        {
            InitializeComponent();
        }

        public BeaverBaseForm(MDIParent parent)
        {
            InitializeComponent();
            this.mMdiParent = parent;

            if (this.mMdiParent != null)
            {
                this.mStrMan = this.mMdiParent.StrMan;
                // The project tree is read only at runtime, so the designer can open the form
                // without a running main window.
                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                {
                    this.mProjectTree = this.mMdiParent.NcTree;
                }
            }

            this.LoadLocation();
        }

        public BeaverBaseForm(bool isCalledFromNemetschek)
        {
            InitializeComponent();
            // The buttons are not swapped here; a dialog that needs the host's button order calls
            // SwapButtons itself.
            this.mIsCalledFromNemetschek = isCalledFromNemetschek;

            this.LoadLocation();
        }

        public BeaverBaseForm(bool isCalledFromNemetschek, StringManager strMan, NCTreeStructW tree)
            : this(isCalledFromNemetschek)
        {
            this.mStrMan = strMan;
            this.mProjectTree = tree;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region from designer
        private void InitializeComponent()
        {
            this.panelBot = new System.Windows.Forms.Panel();
            this.buttonOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonFromStandard = new DevComponents.DotNetBar.ButtonX();
            this.buttonAsStandard = new DevComponents.DotNetBar.ButtonX();
            this.panelBot.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBot
            // 
            this.panelBot.Controls.Add(this.buttonOk);
            this.panelBot.Controls.Add(this.buttonCancel);
            this.panelBot.Controls.Add(this.buttonFromStandard);
            this.panelBot.Controls.Add(this.buttonAsStandard);
            this.panelBot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBot.Size = new System.Drawing.Size(400, 36);
            this.panelBot.Name = "panelBot";
            // 
            // buttonAsStandard
            // 
            this.buttonAsStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAsStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonAsStandard.Location = new System.Drawing.Point(6, 6);
            this.buttonAsStandard.Size = new System.Drawing.Size(85, 24);
            this.buttonAsStandard.Text = "Als Standard";
            this.buttonAsStandard.Name = "buttonAsStandard";
            this.buttonAsStandard.TabStop = false;
            this.buttonAsStandard.Enter += new System.EventHandler(this.buttonAsStandard_Enter);
            this.buttonAsStandard.Click += new System.EventHandler(this.buttonAsStandard_Click);
            // 
            // buttonFromStandard
            // 
            this.buttonFromStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonFromStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonFromStandard.Location = new System.Drawing.Point(97, 6);
            this.buttonFromStandard.Size = new System.Drawing.Size(85, 24);
            this.buttonFromStandard.Text = "Aus Standard";
            this.buttonFromStandard.Name = "buttonFromStandard";
            this.buttonFromStandard.TabStop = false;
            this.buttonFromStandard.Click += new System.EventHandler(this.buttonFromStandard_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOk.Location = new System.Drawing.Point(218, 6);
            this.buttonOk.Size = new System.Drawing.Size(85, 24);
            this.buttonOk.Text = "OK";
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabStop = false;
            this.buttonOk.Click += new System.EventHandler(this.Click_OK);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.Location = new System.Drawing.Point(309, 6);
            this.buttonCancel.Size = new System.Drawing.Size(85, 24);
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabStop = false;
            this.buttonCancel.Click += new System.EventHandler(this.Click_Cancel);
            // 
            // BeaverBaseForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.panelBot);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "BeaverBaseForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BeaverBaseForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BeaverBaseForm_KeyDown);
            this.panelBot.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The OK and Cancel buttons swap positions when the dialog is called from Nemetschek.
        /// </summary>
        protected void SwapButtons()
        {
            Point okB = this.buttonOk.Location, cancelB = this.buttonCancel.Location;
            this.buttonCancel.Location = new Point(okB.X, okB.Y);
            this.buttonOk.Location = new Point(cancelB.X, cancelB.Y);

            // With swapped buttons the dialog is also hidden from the taskbar and cannot be
            // minimized.
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
        }

        protected void LoadLocation()
        {
            if (GlobalConfiguration.config == null)
            {
                GlobalConfiguration.Load();
            }

            // On first use each dialog type gets the start position 300,300; positions are stored
            // per type name, so all dialogs of the same type share one.
            if (!GlobalConfiguration.config.formLocationCache.ContainsKey(this.GetType().Name))
            {
                GlobalConfiguration.config.formLocationCache.Add(this.GetType().Name,
                    new FormLocation(300, 300));
            }
            this.mLoc = GlobalConfiguration.config.formLocationCache[this.GetType().Name];

            if (this.mLoc != null)
            {
                this.Location = new Point(this.mLoc.X, this.mLoc.Y);
                // Manual is required, or Windows Forms ignores the Location that was set.
                this.StartPosition = FormStartPosition.Manual;
            }
            else
            {
                this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }
        }

        /// <summary>
        /// forgets the stored positions of all dialogs; they open at their start position again
        /// </summary>
        public static void ResetDialogPositions()
        {
            try
            {
                GlobalConfiguration.Init();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal void SetProjectTree(NCTreeStructW tree)
        {
            this.mProjectTree = tree;
        }

        internal NCTreeStructW ProjectTree()
        {
            return this.mProjectTree;
        }

        /// <summary>
        /// default values of the project; null without a main window or project
        /// </summary>
        public DefaultValues defaultValues
        {
            get
            {
                if (this.mMdiParent == null || this.mMdiParent.mProject == null)
                {
                    return null;
                }
                return this.mMdiParent.mProject.defaultValues;
            }
        }

        #region buttons
        /// <summary>
        /// shows or hides the button "as standard"
        /// </summary>
        public bool buttonStandardVisible
        {
            set { this.buttonAsStandard.Visible = value; }
            get { return this.buttonAsStandard.Visible; }
        }

        /// <summary>
        /// shows or hides the button "from standard"
        /// </summary>
        public bool buttonFromStandardVisible
        {
            set { this.buttonFromStandard.Visible = value; }
            get { return this.buttonFromStandard.Visible; }
        }

        /// <summary>
        /// shows or hides the cancel button
        /// </summary>
        public bool buttonCancelVisible
        {
            set
            {
                // With Cancel hidden in Nemetschek mode, OK moves to the Cancel slot so the button
                // stays where the host places it.
                if (value == false && this.mIsCalledFromNemetschek)
                {
                    this.buttonOk.Location = new Point(this.buttonCancel.Location.X, this.buttonCancel.Location.Y);
                }
                this.buttonCancel.Visible = value;
            }
            get { return this.buttonCancel.Visible; }
        }

        /// <summary>
        /// enables or disables the OK button
        /// </summary>
        public bool buttonAcceptEnable
        {
            set { this.buttonOk.Enabled = value; }
            get { return this.buttonOk.Enabled; }
        }

        /// <summary>
        /// text of the OK button
        /// </summary>
        public string SetOKButtonText
        {
            set { this.buttonOk.Text = value; }
            get { return this.buttonOk.Text; }
        }

        /// <summary>
        /// text of the cancel button
        /// </summary>
        public string SetCancelButtonText
        {
            set { this.buttonCancel.Text = value; }
            get { return this.buttonCancel.Text; }
        }

        public DialogResult ButtonCancelResult
        {
            set { this.mButtonCancelResult = value; }
            get { return this.mButtonCancelResult; }
        }

        /// <summary>
        /// width of the OK button
        /// </summary>
        public int SetAcceptButtonWidth
        {
            set { this.buttonOk.Width = value; }
            get { return this.buttonOk.Width; }
        }

        public bool ButtonAcceptTabStop
        {
            set { this.buttonOk.TabStop = value; }
            get { return this.buttonOk.TabStop; }
        }

        public ButtonX AsStandardButton
        {
            get { return this.buttonAsStandard; }
        }

        public ButtonX FromStandardButton
        {
            get { return this.buttonFromStandard; }
        }

        protected ButtonX OKButton
        {
            get { return this.buttonOk; }
        }

        protected Panel ButtonPanel
        {
            get { return this.panelBot; }
        }

        /// <summary>
        /// While true, Enter does not confirm the dialog.
        /// </summary>
        public bool EnterKeyDisabled
        {
            set { this.mEnterKeyDisabled = value; }
            get { return this.mEnterKeyDisabled; }
        }

        protected void Click_OK(Object sender, System.EventArgs e)
        {
            // Moving focus to the button makes an editor that still has focus commit its value
            // before EndOK reads the data.
            this.buttonOk.Select();

            this.mCanceled = false;
            // When EndOK refuses, the dialog stays open.
            if (this.EndOK())
            {
                this.isOK = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// confirms the dialog as the OK button does
        /// </summary>
        protected void buttonOkClick()
        {
            this.Click_OK(null, null);
        }

        private void Click_Cancel(Object sender, System.EventArgs e)
        {
            this.buttonCancel.Select();
            this.mCanceled = this.mButtonCancelResult == DialogResult.Cancel;
            this.DialogResult = this.mButtonCancelResult;
            this.Close();
        }

        private void buttonAsStandard_Enter(object sender, EventArgs e)
        {
            this.Enter_AsStandardBtn();
        }

        private void buttonAsStandard_Click(object sender, EventArgs e)
        {
            this.buttonAsStandard.Select();
            this.SaveStandard();

            // The values set by SaveStandard are written to disk with the other defaults.
            if (this.mMdiParent != null && this.defaultValues != null)
            {
                this.defaultValues.SaveXmlIni(this.mMdiParent.comData);
            }
        }

        private void buttonFromStandard_Click(object sender, EventArgs e)
        {
            this.buttonFromStandard.Select();
            this.FromStandard();
        }
        #endregion

        /// <summary>
        /// canceled with "cancel" or closed without OK
        /// </summary>
        public bool canceled
        {
            set { this.mCanceled = value; }
            get { return this.mCanceled; }
        }

        /// <summary>
        /// hands the preview model on to the command that shows it
        /// </summary>
        protected void Trigger_ReadyToRefresh(D3DSolidModel model)
        {
            if (this.IsReadyToRefresh != null)
            {
                this.IsReadyToRefresh(model);
            }
        }

        /// <summary>
        /// Enter confirms the dialog, Escape cancels it. Works through KeyPreview, so it also
        /// applies while an input field has focus.
        /// </summary>
        protected virtual void BeaverBaseForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!this.mEnterKeyDisabled && this.buttonOk.Visible && this.buttonOk.Enabled)
                {
                    this.Click_OK(null, null);
                }
            }
            else if (e.KeyCode == Keys.Escape && this.mIsESC_Closing_Allowed)
            {
                this.Click_Cancel(null, null);
            }
        }

        /// <summary>
        /// save settings; returning false keeps the dialog open
        /// </summary>
        protected virtual bool EndOK()
        {
            return true;
        }

        /// <summary>
        /// set dialog values as standard values
        /// </summary>
        protected virtual void SaveStandard()
        {
        }

        /// <summary>
        /// get standard values into the dialog
        /// </summary>
        protected virtual void FromStandard()
        {
        }

        /// <summary>
        /// the button "as standard" gets the focus
        /// </summary>
        protected virtual void Enter_AsStandardBtn()
        {
        }

        /// <summary>
        /// cleanup while the dialog closes
        /// </summary>
        protected virtual void FormIsClosing()
        {
        }

        private void BeaverBaseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.FormIsClosing();

            if (this.mLoc != null)
            {
                this.mLoc.X = this.Location.X;
                this.mLoc.Y = this.Location.Y;
                // The entry is removed and added again so it always points to this dialog's mLoc
                // object.
                if (GlobalConfiguration.config.formLocationCache.ContainsKey(this.GetType().Name))
                {
                    GlobalConfiguration.config.formLocationCache.Remove(this.GetType().Name);
                }
                GlobalConfiguration.config.formLocationCache.Add(this.GetType().Name, this.mLoc);
                GlobalConfiguration.Save();
            }
        }
    }
}
