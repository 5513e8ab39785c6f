/*
 * Base dialog for component-processing forms. It holds the project tree, a buffer tree, a solid
 * model and a string manager, and gives subclasses virtual hooks to build, edit, show and write
 * back the buffer. OK and Enter call EndOK, then ReplaceComponents, then close; Cancel and Escape
 * call EndCancel and close. The dialog's screen position is stored under its runtime type name in
 * the global configuration and saved on close. Standard parameters are read and written as XML
 * files under the standard path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using DevComponents.DotNetBar;
using Beaver.Common;
using MCppLink;
using BeaverDll.View3D;
using BeaverDll.Common;
using BeaverRes;
using Beaver.Forms.Edit;
using Beaver.Properties;

namespace Beaver.Forms
{
    /// <summary>
    /// Summary description for CompoProcessingBaseDlg.
    /// </summary>
    public class ComponentProcessingBaseDlg : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.Container components;

        private System.Windows.Forms.Panel panelBot;

        protected ButtonX buttonOk;
        protected ButtonX buttonCancel;

        protected ButtonX buttonFromStandard;
        protected ButtonX buttonAsStandard;

        protected StringManager mStringMan;

        protected D3DSolidModel mSolidModel;

        protected MDIParent mMdiParent;

        protected ChildViewBase mChildView;

        /// <summary>
        /// Tree that the dialog edits. Subclasses reach it through ProjectTree().
        /// </summary>
        private NCTreeStructW mProjectTree;

        /// <summary>
        /// Working copy edited by subclasses and shown in the preview. It is set only through
        /// SetBufferTree.
        /// </summary>
        private NCTreeStructW mTBuffer;

        /// <summary>
        /// Position entry shared with the global location cache and updated in place when the form
        /// closes.
        /// </summary>
        private FormLocation mLoc = null;

        /// <summary>
        /// Starts true, so a dialog closed by any route other than an accepted OK reports canceled.
        /// </summary>
        private bool mCanceled = true;

        public List<AttributeMacro> mAttribGroup = new List<AttributeMacro>();

        public List<List<Object>> mAttrib = new List<List<object>>();

        /// <summary>
        /// Tells subclasses whether the preview still needs its first camera setup.
        /// </summary>
        protected bool mbFirstCall = true;

        private Beaver.Properties.Settings mProps = Beaver.Properties.Settings.Default;

        public ComponentProcessingBaseDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public ComponentProcessingBaseDlg(NCTreeStructW projectTree,
            StringManager stringMan, D3DSolidModel model, bool swapButtons)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.mProjectTree = projectTree;
            this.mStringMan = stringMan;

            // A null model is replaced by an empty D3DSolidModel, so subclasses can read
            // mSolidModel without a null check.
            if (model == null)
            {
                this.mSolidModel = new D3DSolidModel();
            }
            else
            {
                this.mSolidModel = model;
            }

            // Swaps the screen positions of OK and Cancel, hides the form from the taskbar and
            // removes the minimize box.
            if (swapButtons)
            {
                Point okB = this.buttonOk.Location, cancelB = this.buttonCancel.Location;
                this.buttonCancel.Location = new Point(okB.X, okB.Y);
                this.buttonOk.Location = new Point(cancelB.X, cancelB.Y);

                this.ShowInTaskbar = false;
                this.MinimizeBox = false;
            }

            this.LoadLocation();
        }

        internal ComponentProcessingBaseDlg(MDIParent parent, ChildViewBase ChildView)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.mMdiParent = parent;

            if (this.mMdiParent != null)
            {
                this.mStringMan = this.mMdiParent.StrMan;
                // The project tree is only taken at run time, so the form designer never touches
                // the parent's tree.
                if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                {
                    this.mProjectTree = this.mMdiParent.NcTree;
                }
                // Uses the parent's shared model cache, whose boxes become the components to
                // process.
                this.mSolidModel = this.mMdiParent.D3DModelCache;
            }

            this.mChildView = ChildView;

            this.LoadLocation();
        }

        internal void SetProjectTree(NCTreeStructW tree)
        {
            this.mProjectTree = tree;
        }

        protected void SetBufferTree(NCTreeStructW tree)
        {
            this.mTBuffer = tree;
        }

        internal NCTreeStructW ProjectTree()
        {
            return this.mProjectTree;
        }

        protected NCTreeStructW TBuffer()
        {
            return this.mTBuffer;
        }

        protected void LoadLocation()
        {
            // Loads the configuration on first use.
            if (GlobalConfiguration.config == null)
            {
                GlobalConfiguration.Load();
            }

            // Keyed by runtime type name, so each derived dialog remembers its own position. A new
            // type starts at (300,300).
            if (!GlobalConfiguration.config.formLocationCache.ContainsKey(this.GetType().Name))
            {
                GlobalConfiguration.config.formLocationCache.Add(this.GetType().Name,
                    new FormLocation(300, 300));
            }
            this.mLoc = GlobalConfiguration.config.formLocationCache[this.GetType().Name];

            // A stored null entry falls back to the Windows default position.
            if (this.mLoc != null)
            {
                this.Location = new Point(this.mLoc.X, this.mLoc.Y);
                this.StartPosition = FormStartPosition.Manual;
            }
            else
            {
                this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentProcessingBaseDlg));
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
            resources.ApplyResources(this.panelBot, "panelBot");
            this.panelBot.Name = "panelBot";
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabStop = false;
            this.buttonOk.Click += new System.EventHandler(this.Click_OK);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabStop = false;
            this.buttonCancel.Click += new System.EventHandler(this.Click_Cancel);
            // 
            // buttonFromStandard
            // 
            this.buttonFromStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonFromStandard, "buttonFromStandard");
            this.buttonFromStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonFromStandard.Name = "buttonFromStandard";
            this.buttonFromStandard.TabStop = false;
            this.buttonFromStandard.Click += new System.EventHandler(this.buttonFromStandard_Click);
            // 
            // buttonAsStandard
            // 
            this.buttonAsStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonAsStandard, "buttonAsStandard");
            this.buttonAsStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonAsStandard.Name = "buttonAsStandard";
            this.buttonAsStandard.TabStop = false;
            this.buttonAsStandard.Click += new System.EventHandler(this.buttonAsStandard_Click);
            // 
            // ComponentProcessingBaseDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelBot);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "ComponentProcessingBaseDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ComponentProcessingBaseDlg_FormClosing);
            this.Load += new System.EventHandler(this.Dlg_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_KeyDown);
            this.panelBot.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void Click_Cancel(Object sender, System.EventArgs e)
        {
            // Selecting the button moves focus off any input control, so that control's leave and
            // validation events run before the dialog ends.
            this.buttonCancel.Select();

            this.mCanceled = true;
            this.EndCancel();
            this.Close();
        }

        protected void Click_OK(Object sender, System.EventArgs e)
        {
            // Moves focus the same way before EndOK reads any values.
            this.buttonOk.Select();

            // When EndOK refuses, the dialog stays open and nothing is replaced; it still counts
            // as canceled until an OK is accepted.
            if (this.EndOK())
            {
                this.mCanceled = false;
                this.ReplaceComponents();
                this.Close();
            }
        }

        protected void Dlg_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form even while a child control has focus.
            // They take the same paths as the buttons.
            if (e.KeyCode == Keys.Return)
            {
                this.Click_OK(null, null);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Click_Cancel(null, null);
            }
        }

        private void Dlg_Load(object sender, EventArgs e)
        {
        }

        protected virtual void ReplaceComponents()
        {
            // Default for subclasses that don't write back. It only shows a localized error
            // message.
            MessageBoxEx.Show(this.mStringMan.FindStringByKey("ErrorReplaceComponents"));
        }

        protected virtual void ReplaceComponentsForAllplan()
        {
            MessageBoxEx.Show(this.mStringMan.FindStringByKey("ErrorReplaceComponentsForAllplan"));
        }

        protected virtual void DoInBuffer()
        {
        }

        protected virtual void ShowNcTree(bool bSetZoom)
        {
        }

        protected virtual bool CreateNcTreeBuffer()
        {
            // Default shows an error and returns false, so the base InvalidateBuffer stops.
            MessageBoxEx.Show(this.mStringMan.FindStringByKey("ErrorCreateNCTreeBuffer"));
            return false;
        }

        /// <summary>
        /// Base order is copy, edit, then redraw keeping the preview zoom. ComponentPreviewBaseDlg
        /// replaces this with its own preview call.
        /// </summary>
        protected virtual void InvalidateBuffer()
        {
            if (this.CreateNcTreeBuffer())
            {
                this.DoInBuffer();
                this.ShowNcTree(false);
            }
        }

        virtual protected bool SaveAsStandard()
        {
            return true;
        }

        virtual protected void FromStandard()
        {
        }

        public DefaultValues defaultValues
        {
            get
            {
                // Null when the dialog has no parent or the parent has no project.
                if (this.mMdiParent == null || this.mMdiParent.project == null)
                {
                    return null;
                }
                return this.mMdiParent.project.defaultValues;
            }
        }

        protected virtual bool EndOK()
        {
            this.DialogResult = DialogResult.OK;
            return true;
        }

        protected virtual void EndCancel()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonAsStandard_Click(object sender, EventArgs e)
        {
            // With a parent but no defaults, nothing is saved. Without a parent, SaveAsStandard
            // still runs, but the ini step below is skipped.
            if (this.defaultValues == null && this.mMdiParent != null)
            {
                return;
            }

            if (!this.SaveAsStandard())
            {
                return;
            }

            if (this.mMdiParent != null)
            {
                this.defaultValues.SaveXmlIni(this.mMdiParent.comData);
            }
        }

        private void buttonFromStandard_Click(object sender, EventArgs e)
        {
            this.FromStandard();
        }

        public bool canceled
        {
            get
            {
                return this.mCanceled;
            }
        }

        protected void SetStandardButtonsVisible(bool visibleFromStandard, bool visibleSaveStandard)
        {
            this.buttonAsStandard.Visible = visibleSaveStandard;
            this.buttonFromStandard.Visible = visibleFromStandard;
        }

        private void ComponentProcessingBaseDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The current position is written into the shared entry, stored again under the type
            // name and saved, so the next LoadLocation opens the dialog at this position.
            if (this.mLoc != null)
            {
                this.mLoc.X = this.Location.X;
                this.mLoc.Y = this.Location.Y;
                if (GlobalConfiguration.config.formLocationCache.ContainsKey(this.GetType().Name))
                {
                    GlobalConfiguration.config.formLocationCache.Remove(this.GetType().Name);
                }
                GlobalConfiguration.config.formLocationCache.Add(this.GetType().Name, this.mLoc);
                GlobalConfiguration.Save();
            }

            // Clears the child view's key flag when the dialog closes.
            if (this.mChildView != null)
            {
                this.mChildView.IsKeyPressed = false;
            }
        }

        protected Object GetDefaultParams(String fileName, Type classType)
        {
            FileStream fs = null;
            try
            {
                // Files live in the XmlFiles folder under Globals.mStandardPath. A missing file
                // returns null instead of throwing.
                string path = Globals.mStandardPath + "XmlFiles\\" + fileName;
                if (File.Exists(path))
                {
                    XmlSerializer xmlSer = new XmlSerializer(classType);
                    fs = new FileStream(path, FileMode.Open);
                    return xmlSer.Deserialize(fs);
                }
            }
            finally
            {
                // The stream is closed even when deserialization throws. The exception still
                // reaches the caller.
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return null;
        }

        protected void SaveDefaultParams(Object defaultParams, String fileName, Type classType)
        {
            StreamWriter streamWriter = null;
            try
            {
                XmlSerializer xmlSer = new XmlSerializer(classType);
                // The second argument false overwrites any existing file instead of appending.
                streamWriter = new StreamWriter(Globals.mStandardPath + "XmlFiles\\" + fileName, false);
                xmlSer.Serialize(streamWriter, defaultParams);
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
            }
        }
    }
}
