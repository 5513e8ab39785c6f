/*
 * Lets the user edit window and door enlargement values (left, right, top, bottom and an ARF flag)
 * one layer at a time, chosen through a combo box. Each constructor fills mWindow and mDoor,
 * either from the layer objects or from lists passed in, and InitBuffer then clones them so that
 * Cancel can restore them. On Load the combo box is filled and layer 0 is shown. Changing the
 * selection writes the edit boxes back into the previously shown entry before the new one is
 * loaded, and OK writes back the entry still shown. ToHighlight reports each layer index that gets
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DoubleEdit;
using SeldeNia.CommonHRB;
using SeldeNia.HRBDefaults;
using Label = System.Windows.Forms.Label;
using SeldeNia.CommonHRB;

namespace SeldeNia.HRBForms.Apertures
{
  public partial class ApertureEnlargementDlg : HrbBaseForm
  {
    #region members
    /// <summary>
    /// Index i here matches index i in mWindow, mDoor and the combo box items.
    /// </summary>
    private List<string> mLayerNames; //full names
    private List<ApertureEnlargement> mWindow;
    private List<ApertureEnlargement> mDoor;
    /// <summary>
    /// The index whose values the edit boxes currently hold. It is written back before the
    /// selection moves away from it.
    /// </summary>
    private int mLastSelected = 0;
    /// <summary>
    /// Clones taken at construction. EndCancel copies these back into mWindow and mDoor.
    /// </summary>
    private List<ApertureEnlargement> mWindowBuffer = new List<ApertureEnlargement>();
    private List<ApertureEnlargement> mDoorBuffer = new List<ApertureEnlargement>();
    #endregion

    #region Events
    public event ToHighlightHandler ToHighlight;
    #endregion

    #region Constructors

    internal ApertureEnlargementDlg(Plugin plug, LayerParamObjectCollection layers, bool isCalledFromNemetschek)
      : base(isCalledFromNemetschek, plug)
    {
      InitializeComponent();

      this.InitDialogControls(true, true, layers, true);

      InitBuffer();
    }

    internal ApertureEnlargementDlg(Plugin plug, bool window, bool door, LayerParamObjectCollection layers, bool isCalledFromNemetschek)
      :base(isCalledFromNemetschek, plug)
    {
      InitializeComponent();

      this.InitDialogControls(window, door, layers, true);

      InitBuffer();
    }

    /// <summary>
    /// Layers are passed as null, so InitDialogControls leaves mLayerNames and the lists alone. The
    /// lists must be assigned before InitBuffer so that the buffers capture them.
    /// </summary>
    internal ApertureEnlargementDlg(Plugin plug, bool window, bool door, List<string> layerNames, List<ApertureEnlargement> windowAEs, List<ApertureEnlargement> doorAEs, bool isCalledFromNemetschek)
      :base(isCalledFromNemetschek, plug)
    {
      InitializeComponent();

      mLayerNames = layerNames;
      this.InitDialogControls(window, door, null, false);
      mWindow = windowAEs;
      mDoor = doorAEs;

      InitBuffer();
    }
    #endregion

    #region Properties
    public List<ApertureEnlargement> WindowEnlargementParams
    {
      get { return mWindow; }
    }

    public List<ApertureEnlargement> DoorEnlargementParams
    {
      get { return mDoor; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Clone keeps later edits to the live entries out of the buffers.
    /// </summary>
    private void InitBuffer()
    {
      if (mWindow != null)
      {
        for (int i = 0; i < mWindow.Count; i++)
        {
          mWindowBuffer.Add(mWindow[i].Clone());
        }
      }
      if (mDoor != null)
      {
        for (int i = 0; i < mDoor.Count; i++)
        {
          mDoorBuffer.Add(mDoor[i].Clone());
        }
      }
    }
    private void InitDialogControls(bool window, bool door, LayerParamObjectCollection layers, bool withLayerEnlargement)
    {
      this.buttonFromStandardVisible = false;
      this.buttonStandardVisible     = false;

      // With null or empty layers, neither the names nor the enlargement lists are set here.
      if (layers != null && layers.Count > 0)
      {
        mLayerNames = new List<string>(layers.Count);
        foreach (LayerParamObject layer in layers)
          mLayerNames.Add(layer.LayerName);

        if (withLayerEnlargement)
          InitEnlargementsFromLayers(layers);
      }

      InitSketchControl(window, door);
    }
    private void InitEnlargementsFromLayers(LayerParamObjectCollection layers)
    {
      // One entry per layer, in collection order, keeping the indices aligned with mLayerNames.
      mWindow = new List<ApertureEnlargement>(layers.Count);
      mDoor   = new List<ApertureEnlargement>(layers.Count);

      foreach (LayerParamObject layer in layers)
      {
        mWindow.Add((ApertureEnlargement)layer.GetWindowEnlargement());
        mDoor.Add((ApertureEnlargement)layer.GetDoorEnlargement());
      }
    }
    /// <summary>
    /// When both flags are true, both groups are shown but only the window boxes are registered
    /// with sketchCrtl1.
    /// </summary>
    private void InitSketchControl(bool window, bool door)
    {
      if (door)
        this.grBDoor.Visible = true;

      if (window)
      {
        grBWindow.Visible = true;
        dblLeft.sketchObj   = new beaverSketch.SketchCrtl();
        dblRight.sketchObj  = new beaverSketch.SketchCrtl();
        dblTop.sketchObj    = new beaverSketch.SketchCrtl();
        dblBottom.sketchObj = new beaverSketch.SketchCrtl();

        sketchCrtl1.AddElem(dblLeft,   42, 43, 10, lblLeft);
        sketchCrtl1.AddElem(dblRight, 162, 182, 10, lblRight);
        sketchCrtl1.AddElem(dblTop,   180, 49, 10, lblTop);
        sketchCrtl1.AddElem(dblBottom, 35, 167, 10, lblBottom);
      }
      else if (door)
      {
        dblLeft2.sketchObj = new beaverSketch.SketchCrtl();
        dblRight2.sketchObj = new beaverSketch.SketchCrtl();
        dblTop2.sketchObj = new beaverSketch.SketchCrtl();
        dblBottom2.sketchObj = new beaverSketch.SketchCrtl();

        sketchCrtl1.AddElem(dblLeft2, 42, 43, 10, lblLeft2);
        sketchCrtl1.AddElem(dblRight2, 162, 182, 10, lblRight2);
        sketchCrtl1.AddElem(dblTop2, 180, 49, 10, lblTop2);
        sketchCrtl1.AddElem(dblBottom2, 35, 167, 10, lblBottom2);
      }
    }
    private void InitComboBox()
    {
      foreach (string srt in mLayerNames)
      {
        this.cmbLayers.Items.Add(srt);
      }
      // The selection is set before the handler is attached, so it triggers no write-back. The
      // initial mLastSelected of 0 already matches it.
      cmbLayers.SelectedIndex = 0;
      SetBoxValues(0);
      if(ToHighlight != null)
        ToHighlight(0);

      cmbLayers.SelectedIndexChanged += new EventHandler(cmbLayers_SelectedIndexChanged);
    }
    private void cmbLayers_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Reselecting the shown layer would otherwise save and reload the same entry.
      if (cmbLayers.SelectedIndex == mLastSelected)
        return;

      // The old entry must be saved before SetBoxValues overwrites the boxes, or its edits are
      // lost.
      SetObjValues(mLastSelected);
      this.SetBoxValues(cmbLayers.SelectedIndex);

      AdjustLabel_LayerNumber();

      mLastSelected = cmbLayers.SelectedIndex;
      if (ToHighlight != null)
        ToHighlight(mLastSelected);
    }
    /// <summary>
    /// Swaps the 1-based layer number in the label text. Moving from index 0 to index 2 turns every
    /// "1" in the text into "3".
    /// </summary>
    private void AdjustLabel_LayerNumber()
    {
      string strOld = (mLastSelected + 1).ToString();
      string strNew = (cmbLayers.SelectedIndex  + 1).ToString();

      lblWorkLayer.Text = lblWorkLayer.Text.Replace(strOld, strNew);
    }
    /// <summary>
    /// The live list objects are kept but refilled with the buffered clones, so the property
    /// getters see the restored values.
    /// </summary>
    protected override bool EndCancel()
    {
      if (mWindow != null)
      {
        mWindow.Clear();
        for (int i = 0; i < mWindowBuffer.Count; i++)
        {
          mWindow.Add(mWindowBuffer[i]);
        }
      }
      if (mDoor != null)
      {
        mDoor.Clear();
        for (int i = 0; i < mDoorBuffer.Count; i++)
        {
          mDoor.Add(mDoorBuffer[i]);
        }
      }
      return true;
    }
    private void SetBoxValues(int idx)
    {
      try
      {
        if ((idx < 0) || idx >= cmbLayers.Items.Count)
          return;

        if (grBWindow.Visible)
        {
          dblLeft.dValue = mWindow[idx].Left;
          dblRight.dValue = mWindow[idx].Right;
          dblTop.dValue = mWindow[idx].Top;
          dblBottom.dValue = mWindow[idx].Bottom;

          // Any nonzero ARF counts as checked. When both groups are visible, the door block below
          // runs last, so the door's ARF decides the checkbox.
          if (mWindow[idx].ARF == 0)
            cbARF.Checked = false;
          else
            cbARF.Checked = true;
        }

        if (grBDoor.Visible)
        {
          dblLeft2.dValue = mDoor[idx].Left;
          dblRight2.dValue = mDoor[idx].Right;
          dblTop2.dValue = mDoor[idx].Top;
          dblBottom2.dValue = mDoor[idx].Bottom;

          if (mDoor[idx].ARF == 0)
            cbARF.Checked = false;
          else
            cbARF.Checked = true;
        }
      }
      catch(Exception x)
      {
        // Errors are logged and swallowed, so a bad index or null list leaves the boxes partly
        // set.
        BeaverDll.Common.Globals.AddError(x);
      }
    }
    private void SetObjValues(int idx)
    {
      try
      {
        if ((idx < 0) || idx >= cmbLayers.Items.Count)
          return;

        if (grBWindow.Visible)
        {
          mWindow[idx].Left = dblLeft.dValue;
          mWindow[idx].Right = dblRight.dValue;
          mWindow[idx].Top = dblTop.dValue;
          mWindow[idx].Bottom = dblBottom.dValue;

          // The single checkbox sets ARF on the window entry and, when doors are visible, on the
          // door entry too.
          if (cbARF.Checked)
            mWindow[idx].ARF = 1;
          else
            mWindow[idx].ARF = 0;
        }

        if (grBDoor.Visible)
        {
          mDoor[idx].Left = dblLeft2.dValue;
          mDoor[idx].Right = dblRight2.dValue;
          mDoor[idx].Top = dblTop2.dValue;
          mDoor[idx].Bottom = dblBottom2.dValue;

          if (cbARF.Checked)
            mDoor[idx].ARF = 1;
          else
            mDoor[idx].ARF = 0;
        }
      }
      catch (Exception x)
      {
        BeaverDll.Common.Globals.AddError(x);
      }
    }
    #endregion

    #region Event handlers
    private void ApertureEnlargementDlg_Load(object sender, EventArgs e)
    {
      this.InitComboBox();
    }
    /// <summary>
    /// The shown layer is only saved when the selection changes, so it is saved here before the
    /// base class closes the dialog.
    /// </summary>
    protected override bool EndOK()
    {
      this.SetObjValues(this.mLastSelected);
      return base.EndOK();
    }
    #endregion
  }
}
