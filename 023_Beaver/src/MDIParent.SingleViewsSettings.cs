/*
 * Handlers on the MDI parent for view buttons, settings dialogs, selection and export commands,
 * toolbar cleanup and printer choice. The view buttons for section, ceiling, dormer and wall views
 * share one flow: reset the toolbars, check the clicked button, look for an open child window of
 * the matching type and, failing that, ask findSavedViews with a numeric key. If either search
 * finds something, a ViewSelectionDlg lets the user pick an existing window; otherwise the
 * matching menu handler creates a new view. Right-clicks on toolbar buttons, while favOnOffMItem
 * is unchecked, open that tool's settings dialog and write accepted values back into comData or
 * project defaults. Command handlers call CommandsClear before adding their command to mCommands.
 */
namespace Beaver
{
  using System;
  using System.Linq;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Drawing.Printing;
  using System.Windows.Forms;
  using System.Web;
  using System.Net.Http;
  using System.Management;

  using BeaverDll;
  using BeaverDll.Common;
  using BeaverDll.View3D.XDevice;
  using Beaver.Tree;
  using Beaver.Whatbars;
  using Beaver.Commands;
  using Beaver.Forms.Edit;
  using Beaver.Forms.Generell;
  using Beaver.Intern.Views;

  using DevComponents.DotNetBar;
  using MCppLink;
  using VelveRix;
  using Beaver.Forms.Roof;
  using Beaver.Commands.Generell;
  using Beaver.Forms;
  using MaterialDlg;

  /// <summary>
  /// MDI Container-Fenster der Anwendung
  /// </summary>
  public partial class MDIParent : Office2007Form
  {
    /// <summary>
    /// Schnitt ansicht jeglicher art
    /// </summary>
    private void btnCutView_Click(object sender, EventArgs e)
    { 
      resetToolbars();      
      ((ButtonItem)sender).Checked = true;
      // count is only a found flag: the loop breaks at the first open ChildSectionalDrawing, so it
      // is 0 or 1 afterwards.
      int count = 0;
      for (int i = 0; i < MdiChildren.Length; i++)
        if (MdiChildren[i] is ChildSectionalDrawing)
        {
          count++;
          break;
        }

      // Saved views are searched only when no section window is open; the key 82004 is the same
      // one the selection dialog below receives.
      if (count == 0)
      {
        if (findSavedViews(82004)) count++;
      }

      // With an open or saved view the user chooses in the dialog. Cancel ends the handler without
      // creating anything, and a chosen window is activated through RaiseClick. Any other result
      // falls through to create a new section view.
      if (count > 0)
      {
        Beaver.Forms.ViewSelectionDlg dlg = new Beaver.Forms.ViewSelectionDlg(BeaverDll.eViewTypes.eViewInside, 82004, this);
        dlg.ShowDialog(this);
        if (dlg.DialogResult == DialogResult.Cancel) return;
        if (dlg.selWindow != null)
        {
          dlg.selWindow.RaiseClick();
          return;
        }
      }
      // The menu handler is reused with null sender and arguments, so it must not depend on them.
      this.menuItemCutView2_Click(null, null);
    }
    /// <summary>
    /// Schnitt ansicht mit Tiefen-
    /// offset parametriesierung
    /// </summary>
    private void btnCutView_MouseUp(object sender, MouseEventArgs e)
    {
      // Right-click edits the parameters of the active section view; it does nothing while
      // favOnOffMItem is checked.
      if (e.Button == MouseButtons.Right && !favOnOffMItem.Checked)
      {

        // Returns silently when no child is active or the active child is not a section drawing.
        if (this.ActiveChild == null) return;

        ChildSectionalDrawing ele = ActiveChild as ChildSectionalDrawing;
        if (ele == null) return;

        Beaver.Forms.Defaults.SectionalDrawingDlg dlg = new Beaver.Forms.Defaults.SectionalDrawingDlg();

        // Origin and angles are held in locals because ReadParameterFromTree takes them by ref,
        // together with the dialog data. The values it leaves there are what the rebuilt section
        // drawing receives below.
        VecXYZ theOrigin = ele.mOrigin;
        VisualAngles theVisualAngles = ele.mVisualAngles;

        ChildSectionalDrawing.ReadParameterFromTree(this.NcTree, ele.mSymbolTreeID, ref theOrigin, ref theVisualAngles, ref dlg);

        // An empty stored name falls back on the component name. The view number is held as a
        // string on the window and is parsed to int here.
        if (dlg.mName == "") dlg.mName = ele.componentName;
        dlg.mViewNumber = int.Parse(ele.mViewNumber);

        var storeyData = ele.mStoreyColl;
        var viewInfo = ele.viewInfo;

        using (Beaver.Forms.SectionalDrawingDlg rdlg = new Beaver.Forms.SectionalDrawingDlg(this, dlg))
        {
          rdlg.ShowDialog();
          // dlg is replaced by the edited data whatever the result, but the tree and the view
          // change only on OK.
          dlg = rdlg.Data;
          if (rdlg.DialogResult == DialogResult.OK)
          {
            // Every value goes to the tree's current node as a string. Booleans are stored as "0"
            // or "1" through Convert.ToInt32, so mShowLeft = true is written as "1", and depth and
            // offset stay in centimetres.
            this.NcTree.NODE_SetName(dlg.mName);
            this.NcTree.NODE_AttribSet("Caption", dlg.mName, false);
            this.NcTree.NODE_AttribSet("DepthUnlimited", Convert.ToInt32(dlg.mDepthUnlimited).ToString(), false);
            this.NcTree.NODE_AttribSet("Depth", dlg.mDepthCM.ToString(), false);
            this.NcTree.NODE_AttribSet("OffsetCM", dlg.mOffsetCM.ToString(), false);
            this.NcTree.NODE_AttribSet("ShowLeft", Convert.ToInt32(dlg.mShowLeft).ToString(), false);
            this.NcTree.NODE_AttribSet("NameLeft", dlg.mNameLeft, false);
            this.NcTree.NODE_AttribSet("ShowRight", Convert.ToInt32(dlg.mShowRight).ToString(), false);
            this.NcTree.NODE_AttribSet("NameRight", dlg.mNameRight, false);
            this.NcTree.NODE_AttribSet("ViewNr", Convert.ToInt32(dlg.mViewNumber).ToString(), false);
            
            // The window keeps depth in metres: a depth of 250 cm becomes 250 * 0.01 = 2.5.
            ele.mdDepth = dlg.mDepthCM * 0.01;
            ChildSectionalDrawing rit = new ChildSectionalDrawing(theOrigin, theVisualAngles, dlg, ele.mSymbolTreeID);
            // RebuildAll runs after the tree attributes are written, so the rebuilt views read the
            // new values.
            this.view.RebuildAll();
          }
        }
      }
    }
    /// <summary>
    /// Einteiliger Einbaurahmen zwischen 2 Deckendurchbruechen
    /// </summary>
    private void btnSingleCeilingView_Click(object sender, EventArgs e)
    {
      resetToolbars();
      ((ButtonItem)sender).Checked = true;
      // Same pattern as the section view, for ceiling views and the key 82011.
      int count = 0;
      for (int i = 0; i < MdiChildren.Length; i++)
        if (MdiChildren[i] is ChildCeilingView2D)
        {
          count++;
          break;
        }

      if (count == 0)
        if (findSavedViews(82011)) count++;

      if (count > 0)
      {
        Beaver.Forms.ViewSelectionDlg dlg = new Beaver.Forms.ViewSelectionDlg(BeaverDll.eViewTypes.eViewInside, 82011, this);
        dlg.ShowDialog(this);
        if (dlg.DialogResult == DialogResult.Cancel) return;
        if (dlg.selWindow != null)
        {
          dlg.selWindow.RaiseClick();
          return;
        }
      }
      this.menuItemSingleCeilingView_Click(null, null);
    }
    /// <summary>
    /// Einbaurahmen für die Dachflächenfenster
    /// </summary>
    private void btnSingleDormerView_Click(object sender, EventArgs e)
    {
      // Unlike the section and ceiling buttons, this handler catches any exception and logs it
      // through Globals.AddError.
      try
      {
        resetToolbars();
        ((ButtonItem)sender).Checked = true;

        int count = 0;
        for (int i = 0; i < MdiChildren.Length; i++)
          if (MdiChildren[i] is ChildDormerView2D)
          {
            count++;
            break;
          }

        if (count == 0)
          if (findSavedViews(82013)) count++;

        if (count > 0)
        {
          // The extra argument is true exactly when the active window is not a dormer view.
          Beaver.Forms.ViewSelectionDlg dlg = new Beaver.Forms.ViewSelectionDlg(eViewTypes.eViewInside, 82013, this, !(this.ActiveChild is ChildDormerView2D));
          dlg.ShowDialog(this);
          if (dlg.DialogResult == DialogResult.Cancel) return;
          if (dlg.selWindow != null)
          {
            dlg.selWindow.RaiseClick();
            return;
          }
        }
        this.menuItemDormerView_Click(null, null);
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }
    /// <summary>
    /// Einbaurahmen für den Wandanschluss
    /// </summary>
    private void btnSingleWallView_Click(object sender, System.EventArgs e)
    {
      resetToolbars();
      ((ButtonItem)sender).Checked = true;
      int count = 0;
      for (int i = 0; i < MdiChildren.Length; i++)
        if (MdiChildren[i] is ChildWallView2D && !(MdiChildren[i] is ChildCeilingView2D))
        {
          count++;
          break;
        }

      if (count == 0)
      {
        if (findSavedViews(82005)) count++;
      }

      if (count > 0)
      {
        Beaver.Forms.ViewSelectionDlg dlg = new Beaver.Forms.ViewSelectionDlg(BeaverDll.eViewTypes.eViewInside, 82005, this);
        dlg.ShowDialog(this);
        if (dlg.DialogResult == DialogResult.Cancel) return;
        if (dlg.selWindow != null)
        {
          dlg.selWindow.RaiseClick();
          return;
        }
      }
      this.menuItemSingleWallView_Click(null, null);
    }

    /// <summary>
    /// Right-click opens the wall measure settings; a disabled button ignores it.
    /// </summary>
    private void btnSingleWallView_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right && !favOnOffMItem.Checked)
      {
        if (!((ButtonItem)sender).Enabled) return;
        this.menuItemWallMeasureSets_Click(null, null);
      }
    }

    /// <summary>
    /// Right-click opens the ceiling measure settings; a disabled button ignores it.
    /// </summary>
    private void btnSingleCeilingView_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right && !favOnOffMItem.Checked)
      {
        if (!((ButtonItem)sender).Enabled) return;
        this.menuItemCeilingMeasureSets_Click(null, null);
      }
    }

    /// <summary>
    /// Right-click edits the catch radius in pixels. The current value is loaded into the dialog
    /// and written back to comData only when isOK is set.
    /// </summary>
    private void gBarBtnSelect_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right && !favOnOffMItem.Checked)
      {
        if (!((ButtonItem)sender).Enabled) return;
        Beaver.Forms.CatchSettingsDlg catchSettingsDialog = new Beaver.Forms.CatchSettingsDlg(this);
        catchSettingsDialog.radius = this.comData.catchRadiusInPixel;
        catchSettingsDialog.ShowDialog();
        if (catchSettingsDialog.isOK)
        {
          this.comData.catchRadiusInPixel = catchSettingsDialog.radius;
        }
        catchSettingsDialog.Dispose();
      }
    }

    /// <summary>
    /// The auxiliary line colour is passed in as the current value and stored on the project only
    /// when the dialog reports isOK.
    /// </summary>
    private void gBarBtnGuideLine_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right && !favOnOffMItem.Checked)
      {
        if (!((ButtonItem)sender).Enabled) return;
        Beaver.Forms.AuxLineDefaultsDlg auxDefaultsDialog = new Beaver.Forms.AuxLineDefaultsDlg(this, this.project.AuxLineColor);
        auxDefaultsDialog.ShowDialog();
        if (auxDefaultsDialog.isOK)
        {
          this.project.AuxLineColor = auxDefaultsDialog.auxColor;
        }
        auxDefaultsDialog.Dispose();
      }
    }

    /// <summary>
    /// Opens the free measure settings with mode 1, the same call as menuItemMeasureManuell_Click;
    /// errors are logged.
    /// </summary>
    private void gBarBtnText_MouseUp(object sender, MouseEventArgs e)
    {
      try
      {
        if (e.Button == MouseButtons.Right && !favOnOffMItem.Checked)
        {
          if (!((ButtonItem)sender).Enabled) return;
          Beaver.Forms.FreeMeasureSettingsDlg dlg = new Beaver.Forms.FreeMeasureSettingsDlg(this, 1);
          dlg.ShowDialog();
          dlg.Dispose();
        }
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }


    /// <summary>
    /// Gruppenselektion einschalten
    /// </summary>
    public void Call_BtnGroupSelect()
    {
      // Group and wall selection differ only in the eSelGroupTyp passed to CmdSelectGroup.
      CommandsClear();
      mCommands.Add(new Beaver.Commands.Select.CmdSelectGroup(this, eSelGroupTyp.elementGroup));
    }

    /// <summary>
    /// Wandselektion einschalten
    /// </summary>
    public void Call_BtnWallSelect()
    {
      CommandsClear();
      mCommands.Add(new Beaver.Commands.Select.CmdSelectGroup(this, eSelGroupTyp.wall));
    }

    /// <summary>
    /// Element selektieren
    /// </summary>
    /// <param name="sender">null = kein What-Toolbar erscheint)</param>
    public void Call_BtnSelect(object sender)
    {
      // Only a null sender builds the select whatbar here: it is prepared, filled with buttons,
      // set to index 0, and both gBarBtnSelect and the first whatbar item are checked before
      // endPrepareWhatbar. Any other sender goes straight to the command.
      if (sender == null)
      {

        this.beginPrepareWhatbar();
        currentWhatbar = new SelectWhatbarContent(this, this.whatToolbar, this.sTooltip);
        currentWhatbar.addButtons();

        currentWhatbar.mSelIdx = 0;
        gBarBtnSelect.Checked = true;
        (whatToolbar.Items[0] as ButtonItem).Checked = true;

        this.endPrepareWhatbar(this.gBarBtnSelect);
      }
      // The selection command is started in both cases, after any running commands are cleared.
      CommandsClear();
      mCommands.Add(new Beaver.Commands.CmdSelectionAndInfo(this));


    }

    /// <summary>
    /// Objektselektion mit Selektionsbereich: Farbe ändern und WB-Standard
    /// </summary>
    public void Call_BtnSelectRegion2D()
    {
      CommandsClear();
      mCommands.Add(new Beaver.Commands.CmdHowSelectRegion2D(this));
    }

    /// <summary>
    /// Öffnet den Toolbarcolorchooser
    /// </summary>
    private void tbColorSet_Click(object sender, EventArgs e)
    {
      // The current highlight and blink colours seed the chooser; both are replaced only on OK.
      Beaver.Forms.ToolbarColorChooser dlg = new Beaver.Forms.ToolbarColorChooser(this.highlightColor, this.blinkColor);
      if (dlg.ShowDialog(this) == DialogResult.OK)
      {
        this.highlightColor = dlg.getSelectedBackColor();
        this.blinkColor = dlg.getSelectedBlinkColor();
      }
    }

    /// <summary>
    /// Einbindung von Vollholzbauteilen
    /// </summary>
    private void gBarBtnBundholz_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right && !favOnOffMItem.Checked)
      {
        if (!((ButtonItem)sender).Enabled) return;
        // The component insert dialog gets null as its first argument and is shown modally.
        Beaver.Forms.InsertComponentDlg com = new Beaver.Forms.InsertComponentDlg(null, this);

        com.ShowDialog(this);
      }
    }

    private void gBarBtnRoof_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right && !favOnOffMItem.Checked)
      {
        if (!((ButtonItem)sender).Enabled) return;
        // On isOK the four grid and eaves colours are copied into the project's roof defaults, so
        // later roof dialogs start from them.
        Beaver.Forms.Roof.RoofPropertiesDlg rDlg = new Beaver.Forms.Roof.RoofPropertiesDlg(this);
        rDlg.ShowDialog();
        if (rDlg.isOK)
        {
          this.project.defaultValues.mRoofPropertiesDlg.mBattenGridColor = rDlg.BattenGridColor;
          this.project.defaultValues.mRoofPropertiesDlg.mTileGridColor = rDlg.TileGridColor;
          this.project.defaultValues.mRoofPropertiesDlg.mHalfTileGridColor = rDlg.HalfTileGridColor;
          this.project.defaultValues.mRoofPropertiesDlg.mLineEavesPointColor = rDlg.LineEavesPointColor;
        }
        rDlg.Dispose();
      }


    }

    /// <summary>
    /// tooltip öffnen
    /// </summary>
    private void menuItemcompTTSets_Click(object sender, EventArgs e)
    {
      // compTooltipSettings is a kept dialog instance shown again on each click. Its
      // showCompTooltip result drives both the tooltip's Enabled state and the menu check mark.
      compTooltipSettings.ShowDialog(this);
      if (compTooltipSettings.showCompTooltip)
      {
        this.compTooltip.Enabled = true;
        this.menuItemcompTTSets.Checked = true;
      }
      else
      {
        this.compTooltip.Enabled = false;
        this.menuItemcompTTSets.Checked = false;
      }
    }

    private void menuItemShowTooltip_Click(object sender, EventArgs e)
    {
      // Mirrors the item's Checked state, as it stands when the handler runs, onto the tooltip's
      // Enabled flag.
      if (menuItemShowTooltip.Checked)
      {
        this.sTooltip.Enabled = true;
      }
      else
        this.sTooltip.Enabled = false;
    }

    private void menuItemMouseTooltip_Click(object sender, EventArgs e)
    {
      // The mouse tooltip follows the menu item's Checked state in the same way.
      if (menuItemMouseTooltip.Checked)
      {
        this.mouseTooltip.Enabled = true;
      }
      else
        this.mouseTooltip.Enabled = false;
    }

    private void menuItemTooltipPosSetting_Click(object sender, EventArgs e)
    {
      // Both tooltip positions are passed in and replaced together only on OK.
      Beaver.Forms.MouseTooltipSettingsDlg dlg = new Beaver.Forms.MouseTooltipSettingsDlg(mMouseToolTipPosition, mCompTooltipPosition);
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        this.mMouseToolTipPosition = dlg.TooltipPosition;
        this.mCompTooltipPosition = dlg.ComponentTooltipPosition;
      }
      dlg.Dispose();
    }

    private void menuItemSimpleComponentView_Click(object sender, EventArgs e)
    {
      try
      {
        Beaver.Forms.Generell.ComponentDrawingSettingsDlg dlg = new Beaver.Forms.Generell.ComponentDrawingSettingsDlg(this);
        dlg.ShowDialog();


        // The active single-component drawing is rebuilt after the dialog closes, whatever the
        // result, so it shows the settings as they now stand.
        if (this.ActiveChild is ChildSingleCompDrawing2D)
        {
          ChildSingleCompDrawing2D ele = this.ActiveChild as ChildSingleCompDrawing2D;

          if (ele == null) return;
          ele.RefreshAll(true);    // completeRebuild =true => Haken bei Maßtextverschieben ist weg
        }

        dlg.Dispose();
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }

    private void menuItemAutoMeasureConfiguration_Click(object sender, EventArgs e)
    {
      try
      {
        // The auto measure configuration dialog is opened with a null argument and disposed right
        // after it closes.
        AutoMeasureConfigurationDlg dlg = new AutoMeasureConfigurationDlg(null);
        dlg.ShowDialog();
        dlg.Dispose();
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Bauteile von Aussenabschnitten befreien
    /// </summary>
    internal void menuItemReviseCncUnits_Click(object sender, EventArgs e)
    {
      // ProCom is declared outside the try so the finally block can close the progress dialog on
      // every exit path, including the early return.
      ProjectComputeDlg ProCom = null;
      try
      {
        ProCom = new ProjectComputeDlg();
        // Centres the dialog on this window: Left 100, Width 1200 and dialog width 400 give x =
        // 100 + (1200 - 400) / 2 = 500.
        Point newPoint = new Point(this.Left + (this.Width - ProCom.Width) / 2, this.Top + (this.Height - ProCom.Height) / 2);
        ProCom.Location = ProCom.PointToScreen(ProCom.PointToClient(newPoint));

        // Shown modeless with the active child as owner; Refresh paints it at once, before the
        // long computation blocks the UI thread.
        ProCom.Show(this.ActiveChild);
        ProCom.Refresh();

        // Collects component tree IDs below node 0 with the slot and type filters shown; with none
        // found the handler returns.
        longArrayW lA1 = NcTree.BOUGH_GetTreeIDArray(0,
          (int)eSlotTree.eInvisible,
          (int)eTreeType.SD_COMPONENT);

        if (lA1.Count == 0) return;

        for (int i = 0; i != lA1.Count; i++)
        {
          // Outer CNC units are deleted per component with the value 0.01 before the machine
          // revision runs on the whole tree.
          NcTree.CNC_DeleteOuterCNCUnits(lA1.ItemVal(i), 0.01);
        }

        longArrayW lA = new NcMachineW().ReviseCncUnits(NcTree, 0);

        // After the revision the model is recomputed, then the display mode and the solid model
        // are updated, in that order.
        this.mProject.ComputeTheModel(false);
        this.mViewManager.SetComponentDisplaymode(null, null, true);
        this.mViewManager.UpdateSolidModel(true);

        // A non-null result lists component IDs. In an active 3D view their solid objects are set
        // as mTheObjectsRef for one render and the message box, and the list is set back to null
        // once the box closes.
        if (lA != null)
        {
          ChildView3D child = this.ActiveMdiChild as ChildView3D;

          if (child == null) return;

          child.SolidDevice.mTheObjectsRef = new List<BaseObj>();

          for (int i = 0; i != lA.Count; i++)
          {
            child.SolidDevice.mTheObjectsRef.Add(child.SolidDevice.FindSolidObj(lA.ItemVal(i)));
          }
          child.Render();
          ProCom.Close();
          MessageBox.Show("Bauteile ohne Abschnitte vorhanden", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
          child.SolidDevice.mTheObjectsRef = null;
        }
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
      finally
      {
        // Close disposes a modeless form, so after the Close above IsDisposed is true and the
        // dialog is not closed twice.
        if (ProCom.IsDisposed == false)
          ProCom.Close();
      }
    }
    private void menuItemWallMeasureSets_Click(object sender, System.EventArgs e)
    {
      try
      {
        ViewPropertieWall vP;
        // Wall measure settings are loaded under the key "ViewPropertieWall". Whatever the dialog
        // result, the properties it returns are written back to file.
        vP = new ViewPropertieWall(true, false, "ViewPropertieWall");
        WallSectionDrawing2D.WallMeasureSettings dlg = new WallSectionDrawing2D.WallMeasureSettings(this, vP, true);
        dlg.ShowDialog();

        vP = dlg.GetViewProperties;
        vP.SaveMeToFile();
        dlg.Dispose();
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }
    private void menuItemCeilingMeasureSets_Click(object sender, EventArgs e)
    {
      try
      {
        ViewPropertieWall vP;
        vP = new ViewPropertieWall(true, false, "ViewPropertieCeiling");

        // When the loaded ceiling properties have no entry list, a default is built with only the
        // thickness measure and without layer colours.
        if (vP.mEntrys == null)
        {
          vP.mEntrys = new List<int>();
          vP.mEntrys.Add((int)WallSectionDrawing2D.eCeilingMeasures.ThicknessMeasure);
          vP.mUseLayerColor = false;
        }

        WallSectionDrawing2D.WallMeasureSettings dlg = new WallSectionDrawing2D.WallMeasureSettings(this, vP, true);
        dlg.ShowDialog();

        // As with walls, the properties are saved after every dialog close, not only on OK.
        vP = dlg.GetViewProperties;
        vP.SaveMeToFile();
        dlg.Dispose();
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }

    private void menuItemMeasureManuell_Click(object sender, EventArgs e)
    {
      Beaver.Forms.FreeMeasureSettingsDlg dlg = new Beaver.Forms.FreeMeasureSettingsDlg(this, 1);
      dlg.ShowDialog();
      dlg.Dispose();
    }

    private void menuItemMasses_Click(object sender, EventArgs e)
    {
      // Starts the list through mBeaverLoad.
      mBeaverLoad.StartBeaverList();
    }

    /// <summary>
    /// Einstellungen für den PDF-Export
    /// </summary>
    private void menuItemPdfPrintSets_Click(object sender, EventArgs e)
    {
      // The stored PDF printer name seeds the dialog and is replaced only on OK.
      Beaver.Forms.PrintPdfSettingsDlg PdfPrintDlg = new Beaver.Forms.PrintPdfSettingsDlg(this.project.defaultValues.mStandardPdfPrinter);
      if (PdfPrintDlg.ShowDialog() == DialogResult.OK)
      {
        this.project.defaultValues.mStandardPdfPrinter = PdfPrintDlg.SelectedPrinterName;
      }
      PdfPrintDlg.Dispose();
    }

    internal void menuItemStartMark_Click(object sender, EventArgs e)
    {
      // PrepareNewCommand receives the sender and gBarBtnEdit before the start mark command is
      // added.
      PrepareNewCommand(sender, this.gBarBtnEdit);
      mCommands.Add(new Beaver.Commands.Edit.CmdCreateStartMark(this));
    }

    private void toolbarLink_Click(object sender, MarkupLinkClickEventArgs e)
    {
      // Clicking a link in the toolbar tooltip hides the mouse tooltip.
      this.mouseTooltip.HideTooltip();
    }

    private void buttonItemLentghUnit_Click(object sender, EventArgs e)
    {
      Beaver.Forms.Generell.SelectMeasureUnitDlg selectUnitDlg = new Beaver.Forms.Generell.SelectMeasureUnitDlg(this);
      selectUnitDlg.ShowDialog();
      selectUnitDlg.Dispose();
    }

    /// <summary>
    /// Löscht vorhandene Dachflächen
    /// </summary>
    internal void menuItemDelRoof_Click(object sender, EventArgs e)
    {
      // Running commands are cleared and the what-toolbar is hidden before the roof-area delete
      // command is created.
      CommandsClear();
      ClearWhatToolbar(false);
      new Beaver.Commands.Delete.CmdDeleteRoofArea(this);

    }

    private void buttonItemSaveWindow_Click(object sender, EventArgs e)
    {
      if (ActiveChild != null)
      {
        var cv = ActiveChild as ChildViewBase;
        if (cv != null)
        {
          // The stored DontShowSaveViewQuestion choice is cleared before AskForSaveView runs,
          // since the user asked to save explicitly.
          project.defaultValues.mAskForSaveViewDlg.DontShowSaveViewQuestion = false;

          cv.AskForSaveView();
        }
      }

    }

    internal void buttonItemAddToWallLayer_Click(object sender, EventArgs e)
    {
      CommandsClear();
      ClearWhatToolbar(false);
      // Wall-layer and layer assignment differ only in the command class; both pass 1 and true.
      mCommands.Add(new CmdToAssignWallLayer(this, 1, true));
    }

    internal void buttonItemAssToLayer_Click(object sender, EventArgs e)
    {
      CommandsClear();
      ClearWhatToolbar(false);
      mCommands.Add(new CmdToAssignLayer(this, 1, true));
    }

    /// <summary>
    /// Before the items are cleared, the images held by the current whatbar are disposed. When the
    /// bar is hidden, every ButtonItem on genToolbar is unchecked and other item types are skipped.
    /// Exceptions here are swallowed without logging.
    /// </summary>
    internal void ClearWhatToolbar(bool visible)
    {
      try
      {
        if (this.currentWhatbar != null)
        {
          foreach (Image image in currentWhatbar.mImages)
          {
            if (image != null)
            {
              image.Dispose();
            }
          }
        }
        this.whatToolbar.Items.Clear();
        whatToolbar.Visible = visible;
        if (visible == false)
        {
          ButtonItem but;
          for (int i = 0; i < this.genToolbar.Items.Count; i++)
          {
            but = genToolbar.Items[i] as ButtonItem;
            if (but != null)
              but.Checked = false;
          }
        }
      }
      catch (Exception) { }
    }

    internal void ClearHowToolbar(bool visible)
    {
      try
      {
        // For each ButtonItem the Icon is disposed if present, otherwise the Image; every item is
        // then disposed itself.
        for (int i = 0; i < this.howToolbar.Items.Count; i++)
        {
          if (howToolbar.Items[i] is ButtonItem)
          {
            if (((ButtonItem)howToolbar.Items[i]).Icon != null)
            {
              ((ButtonItem)howToolbar.Items[i]).Icon.Dispose();
            }
            else if (((ButtonItem)howToolbar.Items[i]).Image != null)
            {
              ((ButtonItem)howToolbar.Items[i]).Image.Dispose();
            }
          }
          howToolbar.Items[i].Dispose();
        }
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
      finally
      {
        // Clearing and setting visibility sit in finally, so the toolbar is emptied even when
        // disposing fails partway.
        this.howToolbar.Items.Clear();
        howToolbar.Visible = visible;
      }

    }
    /// <summary>
    /// Same image disposal for the buttons kept in mListBarWhatBar; the items are only removed from
    /// the list, not disposed.
    /// </summary>
    internal void ClearButtonItemsList()
    {
      try
      {
        for (int i = 0; i < mListBarWhatBar.Count; i++)
        {
          if (mListBarWhatBar[i] is ButtonItem)
          {
            if (((ButtonItem)mListBarWhatBar[i]).Icon != null)
            {
              ((ButtonItem)mListBarWhatBar[i]).Icon.Dispose();
            }
            else if (((ButtonItem)mListBarWhatBar[i]).Image != null)
            {
              ((ButtonItem)mListBarWhatBar[i]).Image.Dispose();
            }
          }
        }
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
      finally
      {
        mListBarWhatBar.Clear();
      }

    }
    #region - SuperToolTip
    private void sTooltip_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
    {
      // A non-empty footer shows the same tooltip content in compTooltip at the event location,
      // and the footer is made visible only when it contains "TAB". An empty footer hides
      // compTooltip.
      if (e.TooltipInfo.FooterText != "")
      {
        if (e.TooltipInfo.FooterText.Contains("TAB") == true)
          e.TooltipInfo.FooterVisible = true;
        compTooltip.SetSuperTooltip(this, e.TooltipInfo);
        compTooltip.ShowTooltip(this, e.Location);
      }
      else
        compTooltip.HideTooltip();
    }
    #endregion - SuperToolTip
    #region - Print
    private void menuItemChangeWinPrinter_Click(object sender, System.EventArgs e)
    {
      try
      {
        Beaver.Forms.Generell.SelectPrinterDlg sDia = new Beaver.Forms.Generell.SelectPrinterDlg();

        // The new default printer is set only on OK; the result code of SetAsDefaultPrinter is not
        // checked.
        if (sDia.ShowDialog() == DialogResult.OK)
        {
          SetAsDefaultPrinter(sDia.selectedPrinter);
        }

        sDia.Dispose();
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }

    }
    private int SetAsDefaultPrinter(string printerDevice)
    {
      try
      {
        int result = 0;

        // Backslashes and single quotes are escaped for the WMI object path, so a device ID
        // \\srv\P becomes \\\\srv\\P inside the quotes; null is treated as empty.
        string escapedDevice = (printerDevice ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
        using (ManagementObject obj = new ManagementObject("win32_printer.DeviceId='" + escapedDevice + "'"))
        {
          // The ReturnValue of the WMI method arrives as uint and is returned as int; any
          // exception is logged and gives -1.
          result = (int)(uint)obj.InvokeMethod("SetDefaultPrinter", null, null).Properties["ReturnValue"].Value;
        }

        return result;
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
        return -1;
      }
    }
    #endregion - Print
    private void btnBackView_Click(object sender, EventArgs e)
    {
      // The back view button reuses the view-inside menu handler with the same arguments.
      menuItemViewInside_Click(sender, e);
    }

    #region - Schraffurfarbe ändern

    public void OpenHatchStyles(string style)
    {
      // Opens the hatch style dialog with true and reads no result from it.
      using (Beaver.Forms.HatchStylesDlg dlg = new Beaver.Forms.HatchStylesDlg(this, style, true))
      {
        dlg.ShowDialog();
      }
    }

    /// <summary>
    /// style is both input and output: OK hands back the dialog's HatchStyle, and any other result
    /// sets it to "0".
    /// </summary>
    public void LoadHatchStyles(ref string style)
    {
      using (Beaver.Forms.HatchStylesDlg dlg = new Beaver.Forms.HatchStylesDlg(this, style, false))
      {
        dlg.ShowDialog();
        if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
          style = dlg.HatchStyle;
          return;
        }
      }
      style = "0";
    }

    #endregion

    private void mnuItem_ImportMeasurement_Click(object sender, EventArgs e)
    {
      CommandsClear();
      // Running commands are cleared and the import dialog is shown modeless.
      Beaver.Forms.Dxf_Forms.ImportMeasurementPoints emp = new Beaver.Forms.Dxf_Forms.ImportMeasurementPoints(this);
      emp.Show();
    }

    private void menuItemToLeica_Click(object sender, EventArgs e)
    {
      CommandsClear();
      // The four export handlers differ only in the menu text shown and the eExportType passed to
      // CmdSelectPointToExport.
      mCommands.Add(new CmdSelectPointToExport(this, menuItemToLeica.Text, eExportType.Leica));
    }
    private void menuItemToHilti_Click(object sender, EventArgs e)
    {
      CommandsClear();
      mCommands.Add(new CmdSelectPointToExport(this, menuItemToHilti.Text, eExportType.Hilti));
    }
    private void menuItemToGeoMax_Click(object sender, EventArgs e)
    {
      CommandsClear();
      mCommands.Add(new CmdSelectPointToExport(this, menuItemToGeoMax.Text, eExportType.GeoMax));
    }
    private void menuItemToTosCAD_Click(object sender, EventArgs e)
    {
      CommandsClear();
      mCommands.Add(new CmdSelectPointToExport(this, menuItemToTosCAD.Text, eExportType.TosCad));
    }


    private void comboBoxLayer_DropDown(object sender, EventArgs e)
    {
      // The width is recomputed each time the list opens, so it follows the items present at that
      // moment.
      comboBoxLayer.DropDownWidth = this.CalculateDropDownWidth(comboBoxLayer);
    }

    private void comboBoxBuildingSection_DropDown(object sender, EventArgs e)
    {
      comboBoxBuildingSection.DropDownWidth = this.CalculateDropDownWidth(comboBoxBuildingSection);
    }

    private void comboBoxStoreys_DropDown(object sender, EventArgs e)
    {
      comboBoxStoreys.DropDownWidth = this.CalculateDropDownWidth(comboBoxStoreys);
    }
    /// <summary>
    /// Passt die Breite der DropDown-Liste der ComboBox
    /// an den längsen Eintrag der Liste an
    /// </summary>
    /// <param name="cbo"></param>
    /// <returns></returns>
    private int CalculateDropDownWidth(ComboBox cbo)
    {
      try
      {
        // Measures each item's text in the combo box font and adds 2 pixels to the widest: widths
        // 80 and 120 give 122. An empty list gives 2, and an exception is logged and gives 0.
        int maxItemWidth = 0;
        int itemWidth = 0;

        foreach (var item in cbo.Items)
        {
          itemWidth = TextRenderer.MeasureText(item.ToString(), cbo.Font).Width;
          if (itemWidth > maxItemWidth)
            maxItemWidth = itemWidth;
        }
        return maxItemWidth + 2;
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
      return 0;
    }

    private void mnuItemCalculater_Click(object sender, EventArgs e)
    {
      try
      {
        // Starts the system calculator; a failed start is logged.
        Process.Start(@"calc.exe");
      }
      catch (Exception ex)
      {
        BeaverDll.Common.Globals.AddError(ex);
      }
    }

    private void menuItemRoofTileCat_Click(object sender, EventArgs e)
    {
      // Opens the roof layer dialog with true, modally, and disposes it afterwards.
      RoofLayer roofTile = new RoofLayer(true);
      roofTile.ShowDialog();
      roofTile.Dispose();
    }

    private void compTooltip_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
    {
      // A link click in the component tooltip opens the attached file.
      OpenAttachedFile();
    }


  }
}
