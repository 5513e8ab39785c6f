using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace Beaver.Forms
{
  /// <summary>
  /// base dialog with buttons OK, cancel, from standard and as standard
  /// </summary>
  public class ComponentProcessingBaseDlgDummy : Office2007Form
  {
    #region controls
    private Panel panelBot;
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
    private System.ComponentModel.Container components = null;
    #endregion

    /// <summary>
    /// Starts as true, so the dialog counts as canceled if it closes by any path other than the OK
    /// button, such as the title bar or Alt+F4.
    /// </summary>
    bool mCanceled = true;
    /// <summary>
    /// true on first call
    /// </summary>
    protected bool mbFirstCall = true;


    public ComponentProcessingBaseDlgDummy()
    {
      InitializeComponent();
    }

    /// <summary>
    /// clean up
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here. Controls are released by the base form.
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentProcessingBaseDlgDummy));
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
      this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.TabStop = false;
      this.buttonOk.Click += new System.EventHandler(this.Click_OK);
      // 
      // buttonCancel
      // 
      this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabStop = false;
      this.buttonCancel.Click += new System.EventHandler(this.Click_Cancel);
      // 
      // buttonFromStandard
      // 
      this.buttonFromStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.buttonFromStandard, "buttonFromStandard");
      this.buttonFromStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonFromStandard.Name = "buttonFromStandard";
      this.buttonFromStandard.TabStop = false;
      this.buttonFromStandard.Click += new System.EventHandler(this.buttonFromStandard_Click);
      // 
      // buttonAsStandard
      // 
      this.buttonAsStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.buttonAsStandard, "buttonAsStandard");
      this.buttonAsStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.buttonAsStandard.Name = "buttonAsStandard";
      this.buttonAsStandard.TabStop = false;
      this.buttonAsStandard.Click += new System.EventHandler(this.buttonAsStandard_Click);
      // 
      // ComponentProcessingBaseDlg
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.panelBot);
      this.KeyPreview = true;
      this.Name = "ComponentProcessingBaseDlg";
      this.Load += new System.EventHandler(this.Dlg_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ComponentProcessingBaseDlg_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dlg_KeyDown);
      this.panelBot.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region control events

    #region button events

    /// <summary>
    /// cancel button clicked
    /// </summary>
    private void Click_Cancel(object sender, System.EventArgs e)
    {
      // move the focus to the button so that open editors are closed first
      buttonCancel.Select();

      mCanceled = true;

      // EndCancel runs before Close, so derived cleanup sees the dialog still open and mCanceled
      // already set to true.
      EndCancel();

      this.Close();
    }

    /// <summary>
    /// OK clicked
    /// </summary>
    private void Click_OK(object sender, System.EventArgs e)
    {
      // move the focus to the button so that open editors are closed first
      buttonOk.Select();

      // Cleared before EndOK and ReplaceComponents, so overrides can read canceled as false while
      // they run.
      mCanceled = false;

      EndOK();

      // Runs only after EndOK has saved the settings, so derived replacement code works with the
      // saved values.
      ReplaceComponents();

      this.Close();
    }
    #endregion

    #region Dlg keyboard events

    /// <summary>
    /// key pressed in dialog
    /// </summary>
    protected void Dlg_KeyDown(object sender, KeyEventArgs e)
    {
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
      // The base version only shows an error box, so every derived dialog that confirms with OK
      // has to override this.
      MessageBoxEx.Show("Fehler: kein Code, siehe ComponentProcessingBaseDlg::ReplaceComponents()");
    }

    /// <summary>
    /// do not create L134/L14x (ignored anyway by B++ for *.fra) or D2 tags
    /// for replace from/replace to in Allplan
    /// </summary>
    protected virtual void ReplaceComponentsForAllplan()
    {
      MessageBoxEx.Show("Fehler: kein Code, siehe ComponentProcessingBaseDlg::ReplaceComponentsForAllplan()");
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
      // Returning false makes InvalidateBuffer skip DoInBuffer and ShowNcTree, so the preview
      // stays unchanged until a derived dialog overrides this.
      MessageBoxEx.Show("Fehler: kein Code, siehe ComponentProcessingBaseDlg::CreateNcTreeBuffer()");
      return false;
    }

    /// <summary>
    /// dialog settings changed: recreate the buffered tree, apply and show it
    /// </summary>
    protected virtual void InvalidateBuffer()
    {
      // DoInBuffer and ShowNcTree run only when the buffer was created. ShowNcTree gets false so
      // the current zoom is kept when settings change.
      if (CreateNcTreeBuffer())
      {
        DoInBuffer();
        this.ShowNcTree(false);
      }
    }

    /// <summary>
    /// set dialog values as standard values for machine and stock id
    /// </summary>
    /// <returns></returns>
    protected virtual bool SaveAsStandard()
    {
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
        // Always null here, so callers must handle a missing DefaultValues object unless a derived
        // dialog hides this property.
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
    /// canceled with "cancel"
    /// </summary>
    public bool canceled
    {
      get
      {
        return mCanceled;
    }
  }
    /// <summary>
    /// set standard buttons visible or hidden
    /// </summary>
    /// <param name="visibleFromStandard"></param>
    /// <param name="visibleSaveStandard"></param>
    protected void SetStandardButtonsVisible(bool visibleFromStandard, bool visibleSaveStandard)
    {
      // Each button is set on its own, so a dialog may offer loading standard values without
      // saving them, or the other way round.
      this.buttonAsStandard.Visible = visibleSaveStandard;
      this.buttonFromStandard.Visible = visibleFromStandard;
}
#region form closing
    private void ComponentProcessingBaseDlg_FormClosing(object sender, FormClosingEventArgs e)
    {
    }
    #endregion
  }
}
