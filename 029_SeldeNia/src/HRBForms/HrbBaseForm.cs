using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BeaverDll.Common;
using BeaverDll;
using MCppLink;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using VelveRix;
using DevComponents.DotNetBar;
using BeaverView3DCrtl;
using MaterialDlg;
/*
 * Base-Form fü alle Dialoge im HRB
 */
namespace SeldeNia.HRBForms
{
    public class HrbBaseForm : DevComponents.DotNetBar.Office2007Form
    {
        public event Action DoRefresh;
        public event DoRefreshHandler2 DoRefresh2;

        protected Plugin mPlugInHRB = null;
        private System.ComponentModel.Container components = null;

        private bool mIsCalledFromNemetschek = false;
        internal SeldeNia.Properties.Settings mProps = SeldeNia.Properties.Settings.Default;
        FormLocation mLoc = null;

        internal HrbBaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With a null plugin the constructor returns before InitializeComponent, so the form has
        /// no controls and button members stay null.
        /// </summary>
        internal HrbBaseForm(Plugin parentPlug)
        {
            // Nothing here since no plugin is passed in through the c'tor
            if (parentPlug == null) return;
            this.mPlugInHRB = parentPlug;
            InitializeComponent();

            LoadLocation();
        }

        public HrbBaseForm(bool IsCalledFromNemetschek, Plugin parentPlug)
        {
            // Nothing here since no plugin is passed in through the c'tor
            if (parentPlug == null) return;
            this.mPlugInHRB = parentPlug;
            InitializeComponent();
            // The flag is set before SwapButtons and the Escape hook because buttonCancelVisible
            // reads it later.
            mIsCalledFromNemetschek = IsCalledFromNemetschek;
            if (IsCalledFromNemetschek)
            {
                // Swapping puts OK where Cancel was and the reverse, matching the host's button
                // order.
                this.SwapButtons();

                //Keypreview; Window reagiert selber auf Escape-Taste diese von oben schon bearbeitet wird
                this.InitKeyUp();
            }
            LoadLocation();
        }

        /// <summary>
        /// den dazugehörigen Bauelement-Collect neu zeichnen
        /// </summary>
        protected void TriggerDoRefresh()
        {
            if (DoRefresh != null)
                DoRefresh();
        }
        protected void TriggerDoRefresh(double d)
        {
            if (DoRefresh2 != null)
                DoRefresh2(d);
        }

        /// <summary>
        /// Default-Position der Fenster resetten
        /// </summary>
        public static void ResetDialogPositions()
        {
            try
            {
                SeldeNia.Properties.Settings props = SeldeNia.Properties.Settings.Default;
                props.Reset();
            }
            catch (Exception rr)
            {
                Globals.AddError(rr);
            }
        }

        /// <summary>
        /// die Position und Größe des Forms laden
        /// </summary>
        protected void LoadLocation()
        {
            if (GlobalConfiguration.config == null)
                GlobalConfiguration.Load();
            // Positions are keyed by the concrete type name, so all dialogs of one class share one
            // remembered place; the first open uses 300,300.
            if (!GlobalConfiguration.config.formLocationCache.ContainsKey(this.GetType().Name))
            {
                GlobalConfiguration.config.formLocationCache.Add(this.GetType().Name, new FormLocation(300, 300));
            }
            mLoc = GlobalConfiguration.config.formLocationCache[this.GetType().Name];
            if (mLoc != null)
                this.Location = new Point(mLoc.X, mLoc.Y);
            else
                this.StartPosition = FormStartPosition.WindowsDefaultLocation;
        }

        /// <summary>
        ///Die Position des Cancel- und OK-Buttons tauschen falls das Programm aus Nemetscke
        ///gestartet wurde; Dann ist der Button OK links unten; Abort rechts unten
        /// </summary>
        protected void SwapButtons()
        {
            // OK's old position is saved first because it is overwritten before Cancel is moved
            // there.
            int x = this.btnOK.Location.X;
            int y = this.btnOK.Location.Y;

            this.btnOK.Location = new Point(this.btnCancel.Location.X, this.btnCancel.Location.Y);
            this.btnCancel.Location = new Point(x, y);

            // Dialogs shown inside the host stay out of the taskbar and cannot be minimised.
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
        }

        #region Dispose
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
        #endregion

        internal void SetHandlersToButtons(EventHandler OKhandler, EventHandler CancelHandler)
        {
            btnOK.Click += OKhandler;
            btnCancel.Click += CancelHandler;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HrbBaseForm));
            this.panelBot = new System.Windows.Forms.Panel();
            this.btnAsStandard = new DevComponents.DotNetBar.ButtonX();
            this.btnFromStandard = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.panelBot.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBot
            // 
            this.panelBot.Controls.Add(this.btnAsStandard);
            this.panelBot.Controls.Add(this.btnFromStandard);
            this.panelBot.Controls.Add(this.btnCancel);
            this.panelBot.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panelBot, "panelBot");
            this.panelBot.Name = "panelBot";
            // 
            // btnAsStandard
            // 
            this.btnAsStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAsStandard, "btnAsStandard");
            this.btnAsStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAsStandard.Name = "btnAsStandard";
            this.btnAsStandard.TabStop = false;
            this.btnAsStandard.Click += new System.EventHandler(this.btnAsStandard_Click);
            // 
            // btnFromStandard
            // 
            this.btnFromStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFromStandard, "btnFromStandard");
            this.btnFromStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnFromStandard.Name = "btnFromStandard";
            this.btnFromStandard.TabStop = false;
            this.btnFromStandard.Click += new System.EventHandler(this.btnFromStandard_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabStop = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.Name = "btnOK";
            this.btnOK.TabStop = false;
            this.btnOK.Click += new System.EventHandler(this.Click_btnOK);
            // 
            // HrbBaseForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelBot);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "HrbBaseForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HrbBaseForm_FormClosing);
            this.panelBot.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Normales Ergebnis festlegen und Arbeit beenden
        /// virtuell da vererbt
        /// </summary>
        /// <returns></returns>
        protected virtual bool EndOK()
        {
            return true;
        }
        /// <summary>
        /// Abbruch-Ergebnis für dieses Dialogfeld festlegen
        /// und Arbeit beenden
        /// </summary>
        /// <returns></returns>
        protected virtual bool EndCancel()
        {
            return true;
        }
        /// <summary>
        /// setzt den OK-Button auf enabled o. not enabled
        /// </summary>
        protected virtual bool btnOK_Enabled
        {
            get { return btnOK.Enabled; }
            set { btnOK.Enabled = value; }
        }
        /// <summary>
        /// setzt den OK-Button auf visible o. not visible
        /// </summary>
        protected virtual bool btnOK_Visible
        {
            get { return btnOK.Visible; }
            set { btnOK.Visible = value; }
        }


        /// <summary>
        /// Label-Namen fest legen (Text in Label wird geändert
        /// Bild im PictureBox wird geändert (Bild, das im Select-Dlg. überreicht wurde
        /// </summary>
        /// <param name="label"></param>
        /// <param name="picBox"></param>
        protected virtual void SetMaterialToPickBox(LabelX label, PictureBox picBox)
        {
            try
            {
                try
                {
                    // The form is hidden with opacity while the material dialog is open, and the
                    // finally block makes it visible again even when loading fails.
                    this.Opacity = 0;
                    using (ShowMaterialDlg dlg = new ShowMaterialDlg())
                    {
                        dlg.materialName = label.Text;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            DataSetMat mat = dlg.mData;
                            // The '>' characters are removed from the texture name before it is
                            // joined with the texture path.
                            String s = mat.msTextur.Replace(">", "");
                            // A missing texture file makes the Bitmap constructor throw; the error
                            // is logged and label and picture keep their old values.
                            Image img = new Bitmap(Globals.texturePath + s);
                            if (img != null)
                            {
                                picBox.BackgroundImage = img;
                                label.Text = mat.MaterialKurz;
                            }//
                        }//if(...ShowDialog()==DialogResult.OK
                    }//using
                }// try
                catch (Exception rr)
                {
                    Globals.AddError(rr);
                }
            }
            finally
            {
                // Form.Opacity ranges from 0 to 1, so 100 is clamped to fully opaque.
                this.Opacity = 100;
            }
        }

        /// <summary>
        /// setzt den btnAsStandard auf visible o. not visible
        /// </summary>
        public bool buttonStandardVisible
        {
            set { if (btnAsStandard != null) btnAsStandard.Visible = value; }
            get { return btnAsStandard.Visible; }
        }

        /// <summary>
        /// Gibt den Namen für in der Serialized-Table auf der rechten Seite im ResourceManager
        /// unter HRBSETS
        /// </summary>
        public string buttonStandardSetName
        {
            set { btnAsStandard.Text = value; }
            get { return btnAsStandard.Text; }
        }

        /// <summary>
        /// setzt den btnFromStandard auf visible o. not visible
        /// </summary>
        public bool buttonFromStandardVisible
        {
            set { if (btnFromStandard != null) btnFromStandard.Visible = value; }
            get { return btnFromStandard.Visible; }
        }
        /// <summary>
        /// Gibt den Namen für in der Serialized-Table auf der rechten Seite im ResourceManager
        /// unter HRBSETS
        /// </summary>
        public string buttonFromStandardSetName
        {
            set { btnFromStandard.Text = value; }
            get { return btnFromStandard.Text; }
        }
        /// <summary>
        /// setzt den Cancel-Button auf visible o. not visible
        /// </summary>
        public bool buttonCancelVisible
        {
            set
            {
                if (btnCancel == null) return;
                // With Cancel hidden in host mode, OK moves to the Cancel slot so the button stays
                // where the host places it.
                if (value == false && IsCalledFromNemetschek)
                    btnOK.Location = new System.Drawing.Point(btnCancel.Location.X, btnCancel.Location.Y);
                btnCancel.Visible = value;
            }
            get { return btnCancel.Visible; }
        }

        /// <summary>
        /// Klick auf Button OK
        /// </summary>
        /// <param name="sender">OK-Button</param>
        /// <param name="e"></param>
        private void Click_btnOK(object sender, EventArgs e)
        {
            // Selecting OK moves focus off the editing control, so its pending value is committed
            // before EndOK reads the data.
            btnOK.Select();
            // Overrides can return false to keep the dialog open, for example after a failed
            // check.
            if (EndOK())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// Button "Cancel" ohne speichern verlassen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (EndCancel())
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// //setzt die Ansicht des Buttons-Panels auf visible o. not visible
        /// </summary>
        public bool panelVisible
        {
            set { if (panelBot != null) panelBot.Visible = value; }
            get { return panelBot.Visible; }
        }
        /// <summary>
        /// gibt die Info zurück, ob das Dialogformular aus dem Nemetschek-Menü
        /// oder durch SeldeNia.exe aufgerufen wurde
        /// </summary>
        public bool IsCalledFromNemetschek
        {
            get { return mIsCalledFromNemetschek; }
        }

        private System.Windows.Forms.Panel panelBot;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;

        #endregion

        private void HrbBaseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The stored entry is removed and added again so the cache holds this exact object,
            // then the config is written on every close.
            if (mLoc != null)//sollte eigentlich garnicht passieren
            {
                mLoc.X = this.Location.X;
                mLoc.Y = this.Location.Y;
                if (GlobalConfiguration.config.formLocationCache.ContainsKey(this.GetType().Name))
                {
                    GlobalConfiguration.config.formLocationCache.Remove(this.GetType().Name);
                }
                GlobalConfiguration.config.formLocationCache.Add(this.GetType().Name, mLoc);
                GlobalConfiguration.Save();
            }
        }

        protected void InitKeyUp()
        {
            this.KeyUp += new KeyEventHandler(HrbBaseForm_KeyUp);
        }
        protected void ResetKeyUp()
        {
            this.KeyUp -= new KeyEventHandler(HrbBaseForm_KeyUp);
        }
        protected void SetCancelButton_BtnCancel()
        {
            this.CancelButton = this.btnCancel;
        }

        private void HrbBaseForm_KeyUp(object sender, KeyEventArgs e)
        {
            // In host mode Escape goes through the same cancel path as the button, so EndCancel
            // can still veto the close.
            if (e.KeyData == Keys.Escape)
            {
                // Sender and event arguments are null here, so EndCancel overrides must not depend
                // on them.
                this.btnCancel_Click(null, null);
            }
        }

        private DevComponents.DotNetBar.ButtonX btnAsStandard;
        private DevComponents.DotNetBar.ButtonX btnFromStandard;

        public void btnFromStandard_Click(object sender, EventArgs e)
        {
            btnFromStandard.Select();//ums Updaten der im Dlg. angezeigten  Daten zu zwingen
            SaveFormStandard();
        }

        public void btnAsStandard_Click(object sender, EventArgs e)
        {
            btnAsStandard.Select();//ums Updaten der im Dlg. angezeigten  Daten zu zwingen
            SaveAsStandard();
        }

        /// <summary>
        /// Inhalte Form speichern
        /// </summary>
        /// <returns></returns>
        protected virtual void SaveFormStandard()
        { }
        /// <summary>
        /// Inhalte Form speichern als Standard für später
        /// </summary>
        /// <returns></returns>
        protected virtual void SaveAsStandard()
        { }
    }//class BaseDlg

    /// <summary>
    /// Dieses Formular ist eine virtuelle Formbeschreibung, von der dann andere
    /// HRBDisplay-Forms abgeleitet werden
    /// </summary>
    public class HrbComponentsPreviewBaseDlg : HrbBaseForm
    {
        private System.ComponentModel.Container components = null;
        public BeaverView3DCrtl.BeaverView3DControl beaverView3DControl1;

        public HrbComponentsPreviewBaseDlg()
        {
            InitializeComponent();
        }

        public HrbComponentsPreviewBaseDlg(Plugin parentPlug)
            : base(parentPlug)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor may return early on a null plugin, but this constructor still
        /// builds the 3D control afterward.
        /// </summary>
        public HrbComponentsPreviewBaseDlg(bool isCalledFromNemetschek, Plugin parentPlug)
            : base(isCalledFromNemetschek, parentPlug)
        {
            InitializeComponent();
            // The preview control gets the host flag only after it has been created in
            // InitializeComponent.
            if (isCalledFromNemetschek)
                this.beaverView3DControl1.IsCalledFromDormebex = true;
        }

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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode mit dem Codeeditor nicht ändern.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HrbComponentsPreviewBaseDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.beaverView3DControl1 = new BeaverView3DCrtl.BeaverView3DControl();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.command = null;
            this.beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.Gray;
            this.beaverView3DControl1.IsCalledFromDormebex = false;
            this.beaverView3DControl1.Name = "beaverView3DControl1";
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.ShowContextMenu = true;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            this.beaverView3DControl1.zoomFactor = 1f;
            // 
            // HrbComponentsPreviewBaseDlg
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.beaverView3DControl1);
            this.Name = "HrbComponentsPreviewBaseDlg";
            this.panelVisible = true;
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The zoom argument is not passed on; the preview is always shown with zoom 0 and no
        /// second tree.
        /// </summary>
        protected void ShowNcTreeModel(NCTreeStructW tree, VisualAngles viewAngle, float zoom)
        {
            try
            {
                beaverView3DControl1.ShowNcTree(tree, null, viewAngle, 0f);
            }
            catch (Exception rr)
            {
                Globals.AddError(rr);
            }
        }

    }//HrbComponentsPreviewBaseDlg : HrbBaseForm
}//namespace HrbForms
