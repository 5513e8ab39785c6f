/*
 * Drives the editing-area toolbars. HowBase's constructor stores the plugin, ends its current HRB
 * command and calls the virtual InitTheButtons. In HowBase itself that runs Click_Evnt, which
 * reads the button and image indexes held in the plugin's butMan. Through a switch and
 * CreateWallCmd, it then either opens a dialog or assigns a new command to ActiveHrbCommand.
 * HowCrePartition overrides InitTheButtons to put two partition buttons on the TB_HRB_STANDARD_AP
 * toolbar, and keeps their Checked state in step through CheckHowBt and UncheckBt. Because
 * InitTheButtons runs inside the base constructor, an override executes before the derived
 * constructor body.
 */
using System;
using System.Windows.Forms;
using VelveRix;
using DevComponents.DotNetBar;
using System.Drawing;
using SeldeNia.HRBForms.Walls;
using SeldeNia.HRBForms.Generell;
using SeldeNia.HrbCommands.Edit;
using SeldeNia.HrbCommands.Create;
using BeaverDll.Common;


namespace SeldeNia.HrbButtons.Howbuttons
  {
  /// <summary>
  /// Klasse für die verschiedenen Toolbars im Bearbeitungsbereich
  /// </summary>
  public class HowBase
    {
    /// <summary>
    /// aktives Hrb-Plugin
    /// </summary>
  protected Plugin mHrbPlugin = null;

    /// <summary>
    /// Konstruktor der Klasse
    /// </summary>
    /// <param name="parentPlug">aktives Hrb-Plugin</param>
    public HowBase(Plugin parentPlug)
      {
      // Assigned before InitTheButtons is called, so overrides and click handlers can already use
      // mHrbPlugin.
      mHrbPlugin = parentPlug;
      // Ends the plugin's current command before any buttons are set up, so the new toolbar does
      // not start alongside the previous command.
      mHrbPlugin.KillCurrentHrbCommand(true, false, true);
      // Virtual call from the constructor: an override such as HowCrePartition.InitTheButtons runs
      // before the derived constructor body, so it may only rely on mHrbPlugin and on fields it
      // creates itself.
      InitTheButtons();
      }

    /// <summary>
    /// Initialisierung der Buttons, wird in den jeweiligen Unterklassen implementiert
    /// </summary>
    protected virtual void InitTheButtons()
      {
      // Without an override, the toolbar performs the action currently selected in butMan right
      // away; passing null for sender and args is fine because Click_Evnt never reads them.
      Click_Evnt(null, null);
      }

    /// <summary>
    /// Aufgerufen wenn einer der Button wird geklickt und bestimmt welcher der Button der Unterklasse geklickt wurde
    /// </summary>
    /// <param name="sender">Objekt welches die Nachricht versendet hat</param>
    /// <param name="e">EventArgs</param>
    void Click_Evnt(object sender, EventArgs e)
      {
    try {
      // BtnIndex picks the group and ImgIndex the action inside it; for example, BtnIndex 0 with
      // ImgIndex 4 goes to CreateWallCmd and opens CreateWallAndLayersDlg.
      byte b = mHrbPlugin.butMan.BtnIndex;
      byte img = mHrbPlugin.butMan.ImgIndex;
      // Ends the active command again, because the branches below assign a new one or open a
      // dialog.
      mHrbPlugin.KillCurrentHrbCommand(false, false, true);
      switch (b)
        {
        case 0: //Wall
          CreateWallCmd(img);
          break;
        case 1: //Aperture
          if (img == 4)
            {
            try
              {
              // With no corner definitions, a warning is shown and return leaves Click_Evnt; if
              // the result is not a StringCollection, the cast throws and the catch below logs it.
              if (((System.Collections.Specialized.StringCollection)mHrbPlugin.HRBDefaultVals.GetAllXmlCorners()).Count < 1)
                {
                MessageBoxEx.Show(mHrbPlugin.GetStringFromResMan("MustDefineConnection"), mHrbPlugin.GetStringFromResMan("ConnectionNotDefined"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
                }
              mHrbPlugin.ActiveHrbCommand = new CmdCreateCorner(mHrbPlugin);
              }
            catch (Exception ex)
              {
              Globals.AddError(ex);
              }
            }

          // This is a separate if rather than an else, so ImgIndex values other than 4 and 5 leave
          // the aperture group without a command.
          if (img == 5)
            {
              mHrbPlugin.ActiveHrbCommand = new CmdDeleteAperture(mHrbPlugin);
            }

          break;
        case 2:
          if (img == 2)
          {
            try
            {
              // The info and next-step texts in Raltalia are set before either dialog opens.
              mHrbPlugin.Raltalia.SetCommandInfoText = mHrbPlugin.GetStringFromResMan("makePackets");
              mHrbPlugin.Raltalia.SetNextStepText = mHrbPlugin.GetStringFromResMan("Tip");
              using (StoreyLayerPraefixDlg praefDlg = new StoreyLayerPraefixDlg(mHrbPlugin))
              {
              praefDlg.ShowDialog();
              // A cancelled prefix dialog stops here, before the second dialog is created; the
              // using blocks dispose both dialogs on every exit path.
              if (!praefDlg.mIsOk)
              {
                return;
              }

              // The prefix text the user chose in the first dialog is passed on to the collection
              // dialog.
              using (CollectBuildSectionToLayerDlg dlg = new CollectBuildSectionToLayerDlg(mHrbPlugin, praefDlg.mStorLayText))
              {
                dlg.ShowDialog();
              }
              }

              
            }
            catch (Exception ex)
            {
              Globals.AddError(ex);
            }
          }

  
          // In group 2 only ImgIndex 2 does anything, and BtnIndex values above 2 fall through the
          // switch without effect.
          break;
        }
    } catch (Exception eSub)
      {
      // Any exception not caught by an inner block, including ones from CreateWallCmd, is logged
      // here instead of propagating to the caller.
      Globals.AddError(eSub);
      }
      }

    /// <summary>
    /// Virtuelle Funktion Hover
    /// </summary>
    /// <param name="tip">ToolTip des Buttons</param>
    public virtual void CheckHowBt(string tip)
      {

      }

    /// <summary>
    /// Virtuelle Funktion Hover out
    /// </summary>
    public virtual void UncheckBt()
      {

      }

    /// <summary>
    /// Virtuelle Funktion simulieren des Klickens der Buttons (für die Menüs - verwendet wenn Menüs geklickt werden)
    /// </summary>
    /// <param name="tip">Bezeichnung des Buttons</param>
    public virtual void ClickHowBt(string tip)
      {

      }

    /// <summary>
    /// Virtuelle Funktion des Checkens der Lizenzen 
    /// </summary>
    public virtual void CheckLicense()
      {
      // The default license check delegates to the wall toolbar held by butMan; HowCrePartition
      // replaces it with its own checks.
      mHrbPlugin.butMan.wallTB.CheckLicense();
      }

    /// <summary>
    /// Maps ImgIndex within the wall group: 0, 2, 3, 9 and 10 install a command, 1 installs one
    /// chosen in a dialog, 4, 6 and 8 show dialogs, and 5 and 7 start CmdEditWallDefinition through
    /// SetFirstStep without storing it in ActiveHrbCommand; other values do nothing.
    /// </summary>
    void CreateWallCmd(byte imgIndex)
      {
      if (imgIndex == 0)
        {
        // Only the new-wall branch registers this instance as butMan.mHowbutton.
        mHrbPlugin.butMan.mHowbutton = this;
        CmdCreateWall command = new CmdCreateWall(mHrbPlugin);
        mHrbPlugin.ActiveHrbCommand = command;
        // SetFirstStep is called through ActiveHrbCommand after the assignment, so it runs on the
        // command the plugin now holds.
        mHrbPlugin.ActiveHrbCommand.SetFirstStep();
        mHrbPlugin.Raltalia.SetCommandInfoText = mHrbPlugin.GetStringFromResMan("NewWalls");
        mHrbPlugin.Raltalia.SetNextStepText = mHrbPlugin.GetStringFromResMan("Tip");
        }
      else if (imgIndex == 1)//Anpassungen
        {
        if (mHrbPlugin == null) return;
        // The active command is cleared before the dialog, so a cancel leaves no command running.
        mHrbPlugin.ActiveHrbCommand = null;
        using (WitchLayerToAdjustDlg dlg = new WitchLayerToAdjustDlg())
          {
          dlg.ShowDialog();
          if (dlg.DialogResult == DialogResult.Cancel)
            { return; }
          // allWalls gets CmdAdjustWallToRoof with false and an explicit SetFirstStep, singelwall
          // gets the single-wall command, and any other type adjusts to the roof named by
          // SelectRoofText.
          if (dlg.AdjustType == HRBForms.Walls.eAdjustType.allWalls)
            {
            CmdAdjustWallToRoof tmp = new CmdAdjustWallToRoof(mHrbPlugin, false);
            mHrbPlugin.ActiveHrbCommand = tmp;
            mHrbPlugin.ActiveHrbCommand.SetFirstStep();
            }
          else if (dlg.AdjustType == HRBForms.Walls.eAdjustType.singelwall)
            {
            CmdAdjustSingleWallsToRoof tmp = new CmdAdjustSingleWallsToRoof(mHrbPlugin);
            mHrbPlugin.ActiveHrbCommand = tmp;
            }
          else
            {
            CmdAdjustSingleWallsToSelRoof tmp = new CmdAdjustSingleWallsToSelRoof(mHrbPlugin, dlg.SelectRoofText);
            mHrbPlugin.ActiveHrbCommand = tmp;
            }
          }
        }
      else if (imgIndex == 2)//Tauschen
        {
        CmdSwapWall command = new CmdSwapWall(mHrbPlugin);
        mHrbPlugin.ActiveHrbCommand = command;
        }
      else if (imgIndex == 3)  // Ändern von Wänden
        {
        mHrbPlugin.ActiveHrbCommand = new CmdEditWallDefintionFromWall(mHrbPlugin);
        }
      else if (imgIndex == 4) //Wandaufbau
        {
        if (mHrbPlugin == null) return;
        mHrbPlugin.Raltalia.SetCommandInfoText = mHrbPlugin.GetStringFromResMan("NewLayerSettings");
        mHrbPlugin.Raltalia.SetNextStepText = mHrbPlugin.GetStringFromResMan("Tip");
        // CheckHowBt is virtual and empty in HowBase, so this highlight call only has an effect in
        // a subclass that overrides it.
        CheckHowBt("NewLayerSettings");
        using (CreateWallAndLayersDlg dlg = new CreateWallAndLayersDlg(mHrbPlugin, true, false))
          {
          dlg.ShowDialog();
          }
        }
     
      else if (imgIndex == 5) //Editieren Wanddefintion
        {
        if (mHrbPlugin == null) return;

        mHrbPlugin.Raltalia.SetCommandInfoText = mHrbPlugin.GetStringFromResMan("EditLayerSettings");
        mHrbPlugin.Raltalia.SetNextStepText = mHrbPlugin.GetStringFromResMan("Tip");
        CheckHowBt("EditLayerSettings");

        // Any active command is ended first; the edit command is then started only through its own
        // SetFirstStep.
        mHrbPlugin.KillCurrentHrbCommand(false, false, true);
        CmdEditWallDefinition tmp = new CmdEditWallDefinition(mHrbPlugin, false);
        tmp.SetFirstStep();
        }
       else if (imgIndex == 6)
        {
        try
          {
          if (mHrbPlugin == null) return;
          mHrbPlugin.Raltalia.SetCommandInfoText = mHrbPlugin.GetStringFromResMan("DefineCornerSystem");
          mHrbPlugin.Raltalia.SetNextStepText = mHrbPlugin.GetStringFromResMan("Tip");
          stringCollection allWalls = new stringCollection();
          // allWalls is passed by ref, so the call can replace it, including with null, which the
          // check below handles.
          mHrbPlugin.HRBDefaultVals.AllXmlWallNamesAndTypes(ref allWalls);
          // Only a null collection triggers the warning; an empty collection still opens
          // DefineCornerDlg.
          if (allWalls == null)
            {
            MessageBoxEx.Show(mHrbPlugin.GetStringFromResMan("MustDefineWall"), mHrbPlugin.GetStringFromResMan("WallNotDefined"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
            }

          using (DefineCornerDlg dlg = new DefineCornerDlg(mHrbPlugin, false))
            {
            CheckHowBt("DefineCornerSystem");
            dlg.ShowDialog();
            // Clears the highlight set just before if the dialog closes with anything other than
            // OK.
            if (dlg.DialogResult != DialogResult.OK) UncheckBt();
            }
          }
        catch (Exception ex)
          {
          Globals.AddError(ex);
          }
        }
      else if (imgIndex == 7)  //Import Export
        {
        if (mHrbPlugin == null) return;
        mHrbPlugin.Raltalia.SetCommandInfoText = mHrbPlugin.GetStringFromResMan("EditLayerImpExp");
        mHrbPlugin.Raltalia.SetNextStepText = mHrbPlugin.GetStringFromResMan("Tip");
        CheckHowBt("EditLayerImpExp");

        mHrbPlugin.KillCurrentHrbCommand(false, false, true);
        CmdEditWallDefinition tmp = new CmdEditWallDefinition(mHrbPlugin, false);
        // This matches ImgIndex 5 except that SetFirstStep is called with true.
        tmp.SetFirstStep(true);
        }
       else if (imgIndex == 8)  //Import Export
        {
        if (mHrbPlugin == null) return;
        mHrbPlugin.Raltalia.SetCommandInfoText = mHrbPlugin.GetStringFromResMan("CordnerImpExp");
        mHrbPlugin.Raltalia.SetNextStepText = mHrbPlugin.GetStringFromResMan("Tip");
        CheckHowBt("EditLayerImpExp");
        mHrbPlugin.KillCurrentHrbCommand(false, false, true);
        // The corner dialog is shown modally with the flags false and true, and no command is
        // installed.
        SelectCornerDlg Cdlg = new SelectCornerDlg(mHrbPlugin,false,true);
        Cdlg.ShowDialog();
        }
       else if (imgIndex == 9)//Umwandeln Wand in massiv
        {
        if (mHrbPlugin == null) return;
        mHrbPlugin.ActiveHrbCommand = new CmdWallToSolidWall(mHrbPlugin);
        }
       else if (imgIndex == 10)//Speichern vorhandener Wanddefinition
        {
        // Branches 9 and 10 only install a command; they set no Raltalia texts and no highlight.
        if (mHrbPlugin == null) return;
        mHrbPlugin.ActiveHrbCommand = new CmdSaveExistWallDefinition(mHrbPlugin);
        }
      }
    }

  /// <summary>
  /// enthält die Buttons für das Abtrennen der Räume
  /// </summary>
  class HowCrePartition: HowBase
    {
    /// <summary>
    /// Button für das Erstellen aller Trennlinien
    /// </summary>
    public ButtonItem  mCreAllPart;
    /// <summary>
    /// Button für das Abtrennen eines einzelnen Raumes
    /// </summary>
    public ButtonItem mCreSinglePart;

    /// <summary>
    /// Konstruktor für die Klasse
    /// </summary>
    /// <param name="parentplug">das aktive HRB-Plugin</param>
    public HowCrePartition(Plugin parentplug):base(parentplug)
      {
      }

    /// <summary>
    /// Initialisierung der Buttons
    /// </summary>
    protected override void InitTheButtons()
      {
      // Both buttons are square at Raltalia's button size; Image holds a scaled copy of the
      // embedded icon, while Tag keeps a separate unscaled copy.
      Size newSize = new Size(mHrbPlugin.Raltalia.GetButtonSize,mHrbPlugin.Raltalia.GetButtonSize);
      mCreAllPart = new ButtonItem();
      // One resource string serves as Tooltip, Text and Name at once.
      mCreAllPart.Tooltip = mCreAllPart.Text = mCreAllPart.Name = mHrbPlugin.GetStringFromResMan("CreateAllPartitin");
      mCreAllPart.Image = new Bitmap(new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PartAll.ico"), newSize);
      mCreAllPart.Tag = new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PartAll.ico");
      mCreAllPart.ImageFixedSize = newSize;
      mCreAllPart.Size = newSize;
      mCreAllPart.Click += new EventHandler(Click_CreAllPart);
      // Both buttons go to index 0 of TB_HRB_STANDARD_AP; the first passes true,false and the
      // second false,true, the same pattern WindowToolbar.addButtons uses for its first and last
      // button.
      mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.TB_HRB_STANDARD_AP, 0, mCreAllPart, null, true, false);

      mCreSinglePart = new ButtonItem();
      mCreSinglePart.Tooltip = mCreSinglePart.Text = mCreSinglePart.Name = mHrbPlugin.GetStringFromResMan("CreateSinglePartition");
      mCreSinglePart.Image = new Bitmap(new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PartSingle.ico"), newSize);
      mCreSinglePart.Tag = new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PartSingle.ico");
      mCreSinglePart.ImageFixedSize = newSize;
      mCreSinglePart.Size = newSize;
      mCreSinglePart.Click += new EventHandler(Click_CreSinglePart);
      mHrbPlugin.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.TB_HRB_STANDARD_AP, 0, mCreSinglePart, null, false, true);
      // CheckLicense runs last because it changes Enabled on both buttons and may click
      // mCreSinglePart, which needs the buttons and the handler already in place.
      CheckLicense();
      }

    void Click_CreAllPart(object sender, EventArgs e)
      {
    try
        {
        // The command becomes active before BeginPartition starts its work, and Raltalia's boxes
        // are refreshed afterwards.
        CmdCreatePartition cmd = new CmdCreatePartition(mHrbPlugin, true);
        mHrbPlugin.ActiveHrbCommand = cmd;
        CheckHowBt("CreateAllPartitin");
        cmd.BeginPartition();
        mHrbPlugin.Raltalia.RefreshBoxesFromPlugin();
        } catch (Exception ex)
        {
        Globals.AddError(ex);
        }
      }

    void Click_CreSinglePart(object sender, EventArgs e)
      {
    try
        {
        mHrbPlugin.ActiveHrbCommand = new CmdCreatePartitionWithDialog(mHrbPlugin);
        CheckHowBt("CreateSinglePartition");
        } catch (Exception ex)
        {
        Globals.AddError(ex);
        }
      }

    /// <summary>
    /// Farbe setzen des aktiven Buttons in den Toolbar, bzw Farbsetzung aller anderen Buttons des Toolbars
    /// </summary>
    /// <param name="tip">ToolTip des Buttons</param>
    public override void CheckHowBt(string tip)
      {
      // Tips are compared exactly with the strings the click handlers pass; after a match exactly
      // one button is checked, and any other tip leaves both unchanged.
      switch (tip)
        {
        case "CreateAllPartitin":
          mCreAllPart.Checked = true;
          mCreSinglePart.Checked = false;
          break;
        case "CreateSinglePartition":
          mCreAllPart.Checked = false;
          mCreSinglePart.Checked = true;
          break;
        default:
         break;
        }
      }

    /// <summary>
    /// Farbsetzung aller Buttons auf uncheck 
    /// </summary>
    public override void UncheckBt()
      {
      mCreAllPart.Checked = false;
      mCreSinglePart.Checked = false;
      }

    /// <summary>
    /// erzeugt einen click evnet für den jeweiligen Button simuliert wird z.B. in der What - Bar
    /// </summary>
    /// <param name="tip">Tooltip des Buttons</param>
    public override void ClickHowBt(string tip)
      {
      // Only the all-partitions branch checks Enabled first; RaiseClick runs the same handler as a
      // user click, so ActiveHrbCommand is set.
      switch (tip)
        {
        case "CreateAllPartitin":
         if(mCreAllPart.Enabled)
           {
           CheckHowBt("CreateAllPartitin");
           mCreAllPart.RaiseClick();
           }
          break;
        case "CreateSinglePartition":
          CheckHowBt("CreateSinglePartition");
          mCreSinglePart.RaiseClick();
          break;
        }
      }

    /// <summary>
    /// Checken der Lizenzen für die Buttons
    /// </summary>
    public override void CheckLicense()
      {
      // mCreAllPart is disabled when none of 7001, 7020 and 7006 is available, and mCreSinglePart
      // also needs 7000 to be missing; neither button is re-enabled here.
      if (!mHrbPlugin.mSounder.IsSoundAvailable(7001) && !mHrbPlugin.mSounder.IsSoundAvailable(7020) && !mHrbPlugin.mSounder.IsSoundAvailable(7006))
        {
        mCreAllPart.Enabled = false;
        }

      if (!mHrbPlugin.mSounder.IsSoundAvailable(7000) && !mHrbPlugin.mSounder.IsSoundAvailable(7001) && !mHrbPlugin.mSounder.IsSoundAvailable(7020) && !mHrbPlugin.mSounder.IsSoundAvailable(7006))
        {
        mCreSinglePart.Enabled = false;
        }
      else
        {
        // When single partitioning is allowed, the button is checked and clicked at once, so
        // building this toolbar already installs CmdCreatePartitionWithDialog as the active
        // command.
        mCreSinglePart.Checked = true;
        mCreSinglePart.RaiseClick();
        }
      }
    }

  }
