using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverView3DCrtl;

using WW.Cad.Model;
using WW.Cad.Model.Tables;

namespace Beaver.Forms
{
    /// <summary>
    /// base dialog with 3D preview and buttons OK, cancel, from standard and as standard
    /// </summary>
    public class ComponentPreviewBaseDlgDummy : Office2007Form
  {
    #region controls
    private System.Windows.Forms.Panel panelBot;
    private DevComponents.DotNetBar.ButtonX buttonOk;
    private DevComponents.DotNetBar.ButtonX buttonCancel;
    /// <summary>
    /// set defaults as standard values
    /// </summary>
    protected DevComponents.DotNetBar.ButtonX buttonFromStandard;
    /// <summary>
    /// set defaults to standard defaults
    /// </summary>
    protected DevComponents.DotNetBar.ButtonX buttonAsStandard;
    /// <summary>
    /// Public, so code outside the dialog can reach the 3D preview control directly.
    /// </summary>
    public BeaverView3DCrtl.BeaverView3DControl beaverView3DControl1;
    private System.ComponentModel.IContainer components;

        #endregion

    public ComponentPreviewBaseDlgDummy()
    {
      InitializeComponent();
    }

    /// <summary>
    /// clean up
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
        {
          components.Dispose();
        }
      base.Dispose(disposing);
    }
    #region from designer
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentPreviewBaseDlgDummy));
      this.panelBot = new System.Windows.Forms.Panel();
      this.buttonOk = new DevComponents.DotNetBar.ButtonX();
      this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
      this.buttonFromStandard = new DevComponents.DotNetBar.ButtonX();
      this.buttonAsStandard = new DevComponents.DotNetBar.ButtonX();
      this.beaverView3DControl1 = new BeaverView3DCrtl.BeaverView3DControl();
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
      this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.TabStop = false;
      // 
      // buttonCancel
      // 
      this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabStop = false;
      // 
      // buttonFromStandard
      // 
      this.buttonFromStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.buttonFromStandard, "buttonFromStandard");
      this.buttonFromStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonFromStandard.Name = "buttonFromStandard";
      this.buttonFromStandard.TabStop = false;
      // 
      // buttonAsStandard
      // 
      this.buttonAsStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.buttonAsStandard, "buttonAsStandard");
      this.buttonAsStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonAsStandard.Name = "buttonAsStandard";
      this.buttonAsStandard.TabStop = false;
      // 
      // ComponentPreviewBaseDlgDummy
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.beaverView3DControl1);
      this.Controls.Add(this.panelBot);
      this.DoubleBuffered = true;
      this.Name = "ComponentPreviewBaseDlgDummy";
            this.panelBot.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion


        /// <summary>
        /// This overload takes a root id and sits beside the virtual ShowNcTree(bool). Callers pick
        /// the overload by argument type.
        /// </summary>
        protected void ShowNcTree(int rootID)
        {
        }
        protected void GeneratePreview(bool isNewPreview)
        {
        }

        protected void InitializePreview()
        {
           
        }

    #region control events

    #region button events

    /// <summary>
    /// cancel button clicked
    /// </summary>
    private void Click_Cancel(object sender, System.EventArgs e)
    {
     
    }

    /// <summary>
    /// OK clicked
    /// </summary>
    private void Click_OK(object sender, System.EventArgs e)
    {
    
    }
        #endregion

        #region Dlg keyboard events

        /// <summary>
        /// Return confirms, Escape cancels
        /// </summary>
        protected void Dlg_KeyDown(object sender, KeyEventArgs e)
        {
            // Return and Escape are checked one after the other, not as else-if. A key event has
            // only one KeyCode, so at most one branch runs.
            if (e.KeyCode == Keys.Return)
            {
                // The click handlers ignore sender and e, so passing null is acceptable for them.
                this.Click_OK(null, null);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Click_Cancel(null, null);
            }
        }
        #endregion

        /// <summary>
        /// on load
        /// </summary>
        private void Dlg_Load(object sender, EventArgs e)
        {          
        }

        #endregion

        /// <summary>
        /// use existing part of nc tree for component processing
        /// </summary>
        protected virtual void ReplaceComponents()
        {
            
        }

        /// <summary>
        /// do not create L134/L14x (ignored anyway by B++ for *.fra) or D2 tags
        /// for replace from/replace to in Allplan
        /// </summary>
        protected virtual void ReplaceComponentsForAllplan()
        {
          
        }


        /// <summary>
        /// do apply in buffered tree
        /// </summary>
        protected virtual void DoInBuffer()
        {
        }

        /// <summary>
        /// re-show buffered tree
        /// </summary>
        /// <param name="bSetZoom">zoom after inserting tree in preview,
        /// false when it is called from DoInBuffer</param>
        protected virtual void ShowNcTree(bool bSetZoom)
        {
        }

        /// <summary>
        /// create buffered tree from normal preview tree
        /// </summary>
        /// <returns>status</returns>
        protected virtual bool CreateNcTreeBuffer()
        {
            // Always false here, so a derived dialog must override this for any buffered preview
            // to be built.
            return false;
        }

        /// <summary>
        /// dialog settings changed
        /// </summary>
        protected virtual void InvalidateBuffer()
        {
           
        }

        /// <summary>
        /// set dialog values as standard values for machine and stock id
        /// </summary>
        /// <returns></returns>
        protected virtual bool SaveAsStandard()
        {
            // Returns true without storing anything, so the base class reports that saving as
            // standard succeeded.
            return true;
        }

        /// <summary>
        /// get standard values from machine and stock id
        /// </summary>
        protected virtual void FromStandard()
        {
        }

        /// <summary>
        /// default values of the dialog
        /// </summary>
        public Common.DefaultValues defaultValues
        {
            get
            {
                // Always null here, in the same way as the processing dialog, so callers must
                // check for null.
                return null;
            }
        }
        /// <summary>
        /// save settings
        /// </summary>
        protected virtual void EndOK()
        {
        }
        /// <summary>
        /// cleanup after canceling
        /// </summary>
        protected virtual void EndCancel()
        {
        }
        /// <summary>
        /// as standard value for "current machine and current stock id"
        /// </summary>
        private void buttonAsStandard_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// get standard value for "current machine and current stock id"
        /// </summary>
        private void buttonFromStandard_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// canceled state, always false here
        /// </summary>
        public bool canceled
        {
            get
            {
                // This getter ignores the close path and always returns false, so callers cannot
                // rely on it to detect a cancel.
                return false;
            }
        }
        /// <summary>
        /// set standard buttons visible or hidden
        /// </summary>
        /// <param name="visibleFromStandard"></param>
        /// <param name="visibleSaveStandard"></param>
        protected void SetStandardButtonsVisible(bool visibleFromStandard, bool visibleSaveStandard)
        {
            // This matches the processing dialog, so derived dialogs can switch either base
            // without changing these calls.
            this.buttonAsStandard.Visible = visibleSaveStandard;
            this.buttonFromStandard.Visible = visibleFromStandard;
        }
    }
}
