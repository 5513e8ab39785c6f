/*
 * Shows the project's layers as checkable tree nodes and deletes the checked ones when OK is
 * pressed, keeping the main window's layer combo box and the active child view in step. Load reads
 * the layers from NcTree below the first node returned for 80011 and stores each layer's "Nr"
 * attribute in the node's Tag. The check box hides layers whose number appears on a cached
 * tesselated object. Hidden nodes are skipped by the all and none buttons and by deletion. EndOK
 * relies on the tree order matching the order of mLayerColl and of the combo box items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WW;
using MCppLink;

using DevComponents.DotNetBar;
using AdvTree = DevComponents.AdvTree;
using TreeGX = DevComponents.DotNetBar.Controls;
using BeaverDll;

using BD = BeaverDll;
using BDCommon = BeaverDll.Common;
using BDGlobals = BeaverDll.Common.Globals;
using BF = BeaverDll.Forms;

namespace Beaver.Forms.Generell
{
  /// <summary>
  /// Zusammenfassung für DeleteLayerDlg.
  /// </summary>
  public class DeleteLayerDlg : BeaverBaseForm
  {
    private System.ComponentModel.IContainer components;
    private DevComponents.AdvTree.AdvTree advTree1;
    private DevComponents.AdvTree.Node nLayer;
    private DevComponents.AdvTree.NodeConnector nodeConnector1;
    private DevComponents.DotNetBar.ElementStyle elementStyle1;
    private DevComponents.DotNetBar.Controls.CheckBoxX cbDelNotUsedLayers;
    private DevComponents.DotNetBar.ButtonX btnAll;
    private DevComponents.DotNetBar.ButtonX btnNothing;

    public DeleteLayerDlg( MDIParent parent)
      : base(parent)
    {
      InitializeComponent();

      // These run after InitializeComponent, which sets both flags to true, so doing them first
      // would have no effect.
      buttonFromStandardVisible = false;
      buttonStandardVisible = false;
      SetOKButtonText = parent.StrMan.FindStringByKey("Delete");
    }

    private void DeleteLayerDlg_Load(object sender, System.EventArgs e)
    {
      // The first returned ID is the layer root; it must be current for NODE_ClientGetCnt and
      // NODE_ClientGetID, so it is re-selected after each layer is read.
      longArrayW nodes = mMdiParent.NcTree.NODE_GetClientIDs( 0, 80011, 80011);
      mMdiParent.NcTree.NODE_SetAsCurrent(nodes.ItemVal(0));
      for (int i = 0; i < mMdiParent.NcTree.NODE_ClientGetCnt(); i++)
      {
        int id = mMdiParent.NcTree.NODE_ClientGetID(i);
        mMdiParent.NcTree.NODE_SetAsCurrent(id);
        string name = mMdiParent.NcTree.NODE_GetName();
        // int.Parse throws on a missing or non-numeric "Nr", and Load has no catch.
        int number = int.Parse(mMdiParent.NcTree.NODE_AttribGet("Nr").cVal);
        AdvTree.Node node = new AdvTree.Node();
        node.Name = node.Text = name;
        // The layer number is read back from Tag in cbDelNotUsedLayers_CheckedChanged.
        node.Tag = number;
        node.DragDropEnabled = false;
        node.CheckBoxVisible = true;
        nLayer.Nodes.Add(node);
        mMdiParent.NcTree.NODE_SetAsCurrent(nodes.ItemVal(0));
      }
    }

    protected override bool EndOK()
    {
      try
      {
        bool ok = false;

        // Runs from last to first because each deletion shifts later indices in the project,
        // mLayerColl and the combo box. Example with four layers, 1 and 3 checked: 3 is removed
        // first, so 1 is still index 1; going forward, old layer 3 would already be index 2. Tree
        // nodes themselves are not removed.
        for (int i = nLayer.Nodes.Count - 1; i >= 0; i--)
        {
          if (nLayer.Nodes[i].Checked && nLayer.Nodes[i].Visible)
          {
            ok = true;
            // The view and combo box are updated only when the project reports a successful
            // delete.
            if (mMdiParent.mProject.DeleteCurrentLayer(i))
            {
              ChildViewBase child = (ChildViewBase)mMdiParent.ActiveChild;
              child.mLayerColl.RemoveAt(i);
              // The combo box may hold fewer entries than the layer list, so removal is guarded.
              if (mMdiParent.comboBoxLayer.Items.Count > i)
                mMdiParent.comboBoxLayer.Items.RemoveAt(i);
              // With no entries left, a placeholder is shown and the layer controls and menu items
              // are disabled.
              if (mMdiParent.comboBoxLayer.Items.Count < 1)
              {
                mMdiParent.comboBoxLayer.Items.Add(mMdiParent.StrMan.FindStringByKey("Kein-Layer"));
                mMdiParent.comboBoxLayer.SelectedIndex = 0;
                child.mLayerVis = false;
                mMdiParent.comboBoxLayer.Enabled = false;
                mMdiParent.menuItemDeleteLayer.Enabled = false;
                mMdiParent.menuItemLayerRename.Enabled = false;
              }
              else
              {
                // Selects the first entry that does not start with "***". If that entry is already
                // selected, the selection is left as it is.
                foreach (object item in mMdiParent.comboBoxLayer.Items)
                {
                  if (!item.ToString().StartsWith("***"))
                  {
                    if (mMdiParent.comboBoxLayer.SelectedIndex == mMdiParent.comboBoxLayer.Items.IndexOf(item))
                      break;
                    mMdiParent.comboBoxLayer.SelectedIndex = mMdiParent.comboBoxLayer.Items.IndexOf(item);
                    break;
                  }
                }
                // Still -1 when no remaining entry avoided the "***" prefix and the removed entry
                // was the selected one.
                if (mMdiParent.comboBoxLayer.SelectedIndex < 0)
                {
                  mMdiParent.comboBoxLayer.Items.Clear();
                  mMdiParent.comboBoxLayer.Items.Add(mMdiParent.StrMan.FindStringByKey("Layer-Inactive"));
                  mMdiParent.comboBoxLayer.SelectedIndex = 0;
                  child.mLayerVis = false;
                  mMdiParent.comboBoxLayer.Enabled = false;
                  mMdiParent.menuItemDeleteLayer.Enabled = false;
                  mMdiParent.menuItemLayerRename.Enabled = false;
                }
                else if (!child.allLayer)
                {
                  // When not all layers are shown, the visible set is reduced to the newly
                  // selected layer's number, looked up through mLayerColl by the combo index.
                  mMdiParent.NcTree.NODE_SetAsCurrent(child.mLayerColl[mMdiParent.comboBoxLayer.SelectedIndex].LayerID);
                  child.mVisibleLayers.Clear();
                  AttributeW a = mMdiParent.NcTree.NODE_AttribGet("Nr");
                  if (a != null)
                    child.mVisibleLayers.Add(int.Parse(a.cVal));
                }
              }
            }
          }
        }

        // No checked visible node was found, so nothing was deleted and OK is refused.
        if (!ok)
        {
          MessageBox.Show(mMdiParent.StrMan.FindStringByKey("noLayerSel"));
          return false;
        }
        // The solid model is rebuilt once, after all deletions.
        mMdiParent.view.UpdateSolidModel();
        return true;
      }
      catch (System.Exception e)
      { BDGlobals.AddError(e); }

      // Reached only after an exception; layers deleted before it stay deleted.
      return false;
    }

    private void CheckLayer(bool check)
    {
      try
      {
        int count = nLayer.Nodes.Count;
        for (int j = 0; j < count; j++)
        {
          // Hidden nodes keep their state, so all and none act only on shown layers.
          if (nLayer.Nodes[j].Visible)
            nLayer.Nodes[j].Checked = check;
        }
      }
      catch (System.Exception e)
      { BDGlobals.AddError(e); }
    }

    private void btnAll_Click(object sender, System.EventArgs e)
    {
      CheckLayer(true);
    }

    private void btnNothing_Click(object sender, System.EventArgs e)
    {
      CheckLayer(false);
    }

    private void cbDelNotUsedLayers_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbDelNotUsedLayers.Checked)
      {
        longArrayW layerRoot = mMdiParent.NcTree.NODE_GetClientIDs(0, 80011, 80011);
        for (int i = 0; i < nLayer.Nodes.Count; i++)
        {
          // The root is re-selected each pass because the navigation below changes the current
          // node; client i is assumed to be tree node i, as built in Load.
          mMdiParent.NcTree.NODE_SetAsCurrent(layerRoot.ItemVal(0));
          int nodeId = mMdiParent.NcTree.NODE_ClientSetAsCurrent(i);
          mMdiParent.NcTree.NODE_SetAsCurrent(nodeId);
          longCollectionW coll = mMdiParent.NcTree.BOUGH_GetTreeIDs(0);
          int cColl = coll.GetCount();
          int nr = int.Parse(nLayer.Nodes[i].Tag.ToString());
          BD.View3D.XModel.MBaseObj tessObj;
          bool found = false;
          for (int j = 0; j != cColl; j++)
          {
            nodeId = coll.GetItem(j);
            if (mMdiParent.NcTree.NODE_SetCurrent(nodeId))
            {
              tessObj = mMdiParent.D3DModelCache.FindTesselObj(nodeId);
              // A single object on this layer number is enough to hide the node.
              if (tessObj != null && tessObj.mLayerNumber == nr)
              {
                found = true;
                break;
              }
            }
          }
          if (found)
            nLayer.Nodes[i].Visible = false;
        }
      }
      else
      {
        // Hidden nodes keep their Checked state, so showing them again makes earlier checks count
        // for deletion.
        for (int i = 0; i < nLayer.Nodes.Count; i++)
        {
            nLayer.Nodes[i].Visible = true;
        }
      }
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components is only disposed when called from Dispose(), not from a finalizer.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Vom Komponenten-Designer generierter Code
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteLayerDlg));
      this.advTree1 = new DevComponents.AdvTree.AdvTree();
      this.nLayer = new DevComponents.AdvTree.Node();
      this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
      this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
      this.cbDelNotUsedLayers = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.btnAll = new DevComponents.DotNetBar.ButtonX();
      this.btnNothing = new DevComponents.DotNetBar.ButtonX();
      ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
      this.SuspendLayout();
      // 
      // advTree1
      // 
      this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
      this.advTree1.AllowDrop = true;
      resources.ApplyResources(this.advTree1, "advTree1");
      this.advTree1.BackColor = System.Drawing.SystemColors.Window;
      this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
      this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.advTree1.LicenseKey = "YOUR-LICENSE-KEY";
      this.advTree1.Name = "advTree1";
      this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nLayer});
      this.advTree1.NodesConnector = this.nodeConnector1;
      this.advTree1.NodeStyle = this.elementStyle1;
      this.advTree1.PathSeparator = ";";
      this.advTree1.Styles.Add(this.elementStyle1);
      // 
      // nLayer
      // 
      this.nLayer.DragDropEnabled = false;
      this.nLayer.Expanded = true;
      this.nLayer.Name = "nLayer";
      resources.ApplyResources(this.nLayer, "nLayer");
      // 
      // nodeConnector1
      // 
      this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
      // 
      // elementStyle1
      // 
      this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyle1.Name = "elementStyle1";
      this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
      // 
      // cbDelNotUsedLayers
      // 
      resources.ApplyResources(this.cbDelNotUsedLayers, "cbDelNotUsedLayers");
      this.cbDelNotUsedLayers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.cbDelNotUsedLayers.Name = "cbDelNotUsedLayers";
      this.cbDelNotUsedLayers.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.cbDelNotUsedLayers.CheckedChanged += new System.EventHandler(this.cbDelNotUsedLayers_CheckedChanged);
      // 
      // btnAll
      // 
      this.btnAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.btnAll, "btnAll");
      this.btnAll.Name = "btnAll";
      this.btnAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
      // 
      // btnNothing
      // 
      this.btnNothing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.btnNothing.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.btnNothing, "btnNothing");
      this.btnNothing.Name = "btnNothing";
      this.btnNothing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.btnNothing.Click += new System.EventHandler(this.btnNothing_Click);
      // 
      // DeleteLayerDlg
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.buttonCancelVisible = true;
      this.buttonFromStandardVisible = true;
      this.buttonStandardVisible = true;
      this.Controls.Add(this.btnNothing);
      this.Controls.Add(this.btnAll);
      this.Controls.Add(this.cbDelNotUsedLayers);
      this.Controls.Add(this.advTree1);
      this.Name = "DeleteLayerDlg";
      this.ShowIcon = false;
      this.Load += new System.EventHandler(this.DeleteLayerDlg_Load);
      this.Controls.SetChildIndex(this.advTree1, 0);
      this.Controls.SetChildIndex(this.cbDelNotUsedLayers, 0);
      this.Controls.SetChildIndex(this.btnAll, 0);
      this.Controls.SetChildIndex(this.btnNothing, 0);
      ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
    #endregion
  }
}
