/*
 * Tracks which command types are blocked and over which project scope, and keeps the main window's
 * menu items in step. AddBlocking records the scope IDs and blocks menu items, then appends the
 * type to a Blockings list that ignores duplicates. AddBlockingAdditional appends further types
 * only once one exists. The list count alone decides IsBlockingActive. DeleteBlocking either
 * removes one type or clears everything, undoing SLI and CNC numbers and resetting the scope once
 * the list is empty. BlockCommands and ResetBlocking are the checks a command calls before it
 * runs.
 */
using System;
using System.Windows.Forms;                   // für MessageBox etc.
using DevComponents.DotNetBar;                // für MessageBoxEx
using MCppLink;                               // für longArrayW
using BeaverDll.Common;
using Beaver.Forms;                           // für eBlockCommandType


namespace Beaver.Common
{
  public class BlockingInfo
  {
    private MDIParent MDI;                    // zum Anfassen der MDI-Oberfläche
    private int mBlockedStoryID = -1;         // Wenn Blocking auf Story, dann diese
    private int mBlockedBldSectionID = -1;    // Wenn Blocking auf BuildingSection, dann diese
    private int mBlockedLayerID = -1;         // Wenn Blocking auf Layer, dann diesen
    private bool mDisableDialog = false;      // Wenn blockieren über Code, dann nicht Hinweisdialog öffnen
    private BeaverDll.ePreselectionType mSelectedOption = BeaverDll.ePreselectionType.none;  // der Bereich der gesperrt ist
    /// <summary>
    /// The count of this list is the only state IsBlockingActive reads, so appending to it last
    /// means a blocking is reported active only after menus and combos are set.
    /// </summary>
    private Blockings mBlockList = new Blockings();   // die Liste an Blockaden, die aktiv sind

    public BlockingInfo(MDIParent parent)
    {
      // Referenz auf die MDI speichern
      MDI = parent;
    }

    public void AddBlocking(BeaverDll.ePreselectionType preselectType, eBlockCommandType blockingType, int storyID, int bldsectionID, int layerID)
    {
      try
      {
        mSelectedOption = preselectType;
        // Options without a case here, such as wholeProject, store no ID; theTreeID returns 0 for
        // wholeProject.
        switch(mSelectedOption)
        {
          case BeaverDll.ePreselectionType.currentStory:
            mBlockedStoryID = storyID;
            break;
          case BeaverDll.ePreselectionType.currentBldSection:
            mBlockedStoryID = storyID;
            mBlockedBldSectionID = bldsectionID;
            break;
          case BeaverDll.ePreselectionType.currentLayer:
            mBlockedLayerID = layerID;
            break;
        }
        // Any type other than sliNr and cncNr blocks both menu items.
        switch (blockingType)
        {
          case eBlockCommandType.sliNr:
            MDI.SetMenuItemSliNrBlocked(true);
            break;
          case eBlockCommandType.cncNr:
            MDI.SetMenuItemCncNrBlocked(true);
            break;
          default:
            MDI.SetMenuItemSliNrBlocked(true);
            MDI.SetMenuItemCncNrBlocked(true);
            break;
        }

        SetCombos(true);
        mBlockList.Add(blockingType);  // dies muss als letztes kommen!!!
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Adds one more blocked type under the scope that AddBlocking already set; it does not change
    /// any scope ID.
    /// </summary>
    public void AddBlockingAdditional(eBlockCommandType blockingType)
    {
      try
      {
        if (mBlockList.Count <= 0)
        {
          MessageBoxEx.Show("Programmfehler: AddBlocking aufgerufen, ohne dass die BlockingList einen Eintrag enthält");
          return;
        }

        // Other types enter the list without any menu change.
        switch (blockingType)
        {
          case eBlockCommandType.sliNr:
            MDI.SetMenuItemSliNrBlocked(true);
            break;
          case eBlockCommandType.cncNr:
            MDI.SetMenuItemCncNrBlocked(true);
            break;
        }

        mBlockList.Add(blockingType);  // dies muss als letztes kommen!!!
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }



    public void DeleteBlocking(eBlockCommandType blockingType)
    {
      try
      {
        int eintra2;

        // An unknown type returns at once, so nothing is reset.
        if (!FindBlocking(blockingType))
          return;

        eintra2 = mBlockList.IndexOf(blockingType);
        if (eintra2 >=0)
        {
          mBlockList.RemoveAt(eintra2);

          // When the last entry is gone, the full reset runs, undoing both SLI and CNC numbers,
          // and the per-type switch below is skipped.
          if (mBlockList.Count <= 0)
          {
            DeleteBlocking();
            return;
          }

          switch (blockingType)
          {
            case eBlockCommandType.sliNr:
              DeleteSliBlocking();
              break;
            case eBlockCommandType.cncNr:
              DeleteCncBlocking();
              break;
          }

          if (mBlockList.Count <= 0)
          {
            DeleteBlockingRest();
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }



    /// <summary>
    /// The order matters: DeleteSliBlocking reads theTreeID from the scope IDs, which
    /// DeleteBlockingRest then resets to -1.
    /// </summary>
    public void DeleteBlocking()
    {
      try
      {
        DeleteSliBlocking();
        DeleteCncBlocking();
        DeleteBlockingRest();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }



    private void DeleteBlockingRest()
    {
      mBlockList.Clear();

      SetCombos(false);

      mBlockedStoryID = -1;
      mBlockedBldSectionID = -1;
      mBlockedLayerID = -1;

      mDisableDialog = false;

      mSelectedOption = BeaverDll.ePreselectionType.none;
    }



    // gesetzte SLI Positionsnummern werden zurückgesetzt
    private void DeleteSliBlocking()
    {
      int theTreeID;

      try
      {
        MDI.SetMenuItemSliNrBlocked(false);
        MDI.DiscardSliNumbers(true);
        // This resolves to -1 when no scope is set, and then the tree node and the explorer are
        // left alone.
        theTreeID = this.theTreeID;
        if (theTreeID >= 0)
        {
          MDI.NcTree.NODE_SetAsCurrent(theTreeID);
          MDI.NcTree.NODE_AttribDelete("SLI_POS");
          MDI.RefreshProjectExplorer();
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }



    private void DeleteCncBlocking()
    {
      try
      {
        MDI.SetMenuItemCncNrBlocked(false);
        MDI.DiscardCncNumbers(true);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }



    ///<summary>Method BlockCommands opens the blocking dialog if there is any blocking and blocked commands is been opened</summary>
    ///<returns>true, if the commands can be executed, false if not</returns>
    public bool BlockCommands(Beaver.Commands.CmdMdiBase senderCmd)
    {
      try
      {
        bool bContinue, bFound;
        MCppLink.longArrayW theTreeIDArray;
        MCppLink.NCTreeStructW theTree;

        if (!this.IsBlockingActive)
          return false;

        theTree = MDI.NcTree;
        // The first ID in the returned array that can be made the current node ends the search.
        theTreeIDArray = theTree.BOUGH_GetTreeIDArray(MDI.project.CurrentBuildSectionID, 10000, 10151);
        bFound = false;
        for (int i = 0; i < theTreeIDArray.Count && bFound == false; i++)
        {
          if (theTree.NODE_SetAsCurrent(theTreeIDArray.ItemVal(i)))
            bFound = true;
        }
        if (bFound == false)
          return false;

        bContinue = true;
        // The "don't show again" flag from the project defaults suppresses the dialog, and so does
        // disableBlockingDialog.
        if (MDI.project.defaultValues != null)
          bContinue = !MDI.project.defaultValues.mBlockedCommandHintDlg.mDontShowHintNextTime;

        if (bContinue && !mDisableDialog)
        {
          using (Forms.BlockedCommandHintDlg blockDlg = new Forms.BlockedCommandHintDlg(MDI))
          {
            blockDlg.buttonStandardVisible = false;
            blockDlg.buttonCancelVisible = false;

            blockDlg.Left = MDI.Left + ((MDI.Width - blockDlg.Width) / 2);
            blockDlg.Top = MDI.Top + ((MDI.Height - blockDlg.Height) / 2);

            blockDlg.ShowDialog();
          }
        }

        // Blockierungsdialog wurde beendet, dann noch einmal prüfen, ob Blockierung entfernt wurde
        if (this.IsBlockingActive)
        {
          MDI.view.ClearBoxes();
          MDI.view.ClearRunningObjs();
          MDI.view.RefreshBoxes();

          // When senderCmd is null, only the view is cleared and the command stack is left
          // unchanged.
          if(senderCmd!=null)
          {
            MDI.SetCommandsBackTo(senderCmd);
            MDI.SetOneCommandBack(null);
          }
          return true;
        }
        else
          return false;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    }


    ///<summary>Method ResetBlocking opens a standard confirmation box and resets the blocking if yes is selected</summary>
    ///<returns>true, if the commands can be executed, false if not</returns>
    public bool ResetBlocking(Beaver.Commands.CmdMdiBase senderCmd)
    {
      try
      {
        // Blockierung auflösen?
        if (!this.IsBlockingActive)
        {
          return true;
        }

        // Any result other than No counts as yes.
        if (MessageBoxEx.Show(MDI.StrMan.FindStringByKey("ResetBlocking"), MDI.StrMan.FindStringByKey("CncBlocked"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.No)
        {
          // Yes, so resetting the blocking
          this.DeleteBlocking();
          return true;
        }
        else
        {
          return false;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    }



    private void  SetCombos(bool bBlocked)
    {
      MDI.SetComboBoxLayerEnabled(true);
      MDI.SetComboBoxStoryEnabled(true);
      MDI.SetComboBoxBldSectionEnabled(true);
    }



    // Eigenschaften

    public bool IsBlockingActive
    {
      get { return (mBlockList.Count > 0); }
    }



    public bool disableBlockingDialog
    {
      get { return mDisableDialog; }
      set { mDisableDialog = value; }
    }



    public bool IsWholeProjectOption
    {
      get { return (this.selectedOption == BeaverDll.ePreselectionType.wholeProject); }
    }



    public bool IsWholeStoryOption
    {
      get { return (this.selectedOption == BeaverDll.ePreselectionType.currentStory); }
    }



    public bool IsCurrentBldSectionOption
    {
      get { return (this.selectedOption == BeaverDll.ePreselectionType.currentBldSection); }
    }



    public bool IsCurrentLayerOption
    {
      get { return (this.selectedOption == BeaverDll.ePreselectionType.currentLayer); }
    }



    public BeaverDll.ePreselectionType selectedOption
    {
      get { return mSelectedOption; }
    }



    /// <summary>
    /// Maps the selected scope to the tree node ID: 0 for wholeProject, the stored story, build
    /// section or layer ID for the other options, and -1 for none.
    /// </summary>
    public int theTreeID
    {
      get
      {
        int id = -1;

        if (this.selectedOption == BeaverDll.ePreselectionType.wholeProject)
          id = 0;
        else if (this.selectedOption == BeaverDll.ePreselectionType.currentStory)
          id = this.mBlockedStoryID;
        else if (this.selectedOption == BeaverDll.ePreselectionType.currentBldSection)
          id = this.mBlockedBldSectionID;
        else if (this.selectedOption == BeaverDll.ePreselectionType.currentLayer)
          id = this.mBlockedLayerID;

        return id;
      }
    }



    public int blockedStoryID
    {
      get { return mBlockedStoryID; }
    }



    public int blockedBldSectionID
    {
      get { return mBlockedBldSectionID; }
    }



    public int blockedLayerID
    {
      get { return mBlockedLayerID; }
    }



    public bool FindBlocking(eBlockCommandType findwhat)
    {
      return mBlockList.IsTypeBlocked(findwhat);
    }



    /// <summary>
    /// Returns none for an empty list; otherwise it returns the type that was blocked earliest and
    /// is still present.
    /// </summary>
    public eBlockCommandType FirstBlockingEntry()
    {
      if (mBlockList.Count <= 0)
        return eBlockCommandType.none;
      else
        return mBlockList[0];
    }
  }  // END OF CLASS
}  // END OF NAMESPACE




namespace Beaver.Common
{
  using System;
  using System.Collections;


  // eBlockCommandType gibt die Befehle an, die bei aktiver Blockierung nicht aktiv gesetzt werden dürfen

  public class Blockings : CollectionBase
  {

    /// <summary>
    /// A type that is already present is not added again, so each type appears at most once and a
    /// single DeleteBlocking(type) removes it.
    /// </summary>
    public void Add(eBlockCommandType type)
    {
      if (!this.IsTypeBlocked(type))
        this.List.Add(type);
    }



    public bool IsTypeBlocked(eBlockCommandType type)
    {
      if (this.Count <= 0)
        return false;

      foreach (eBlockCommandType item in this)
      {
        if (item == type)
          return true;
      }
      return false;

    }



    public eBlockCommandType this[int i]
    {
      get { return (eBlockCommandType)List[i]; }
      set { List[i] = value; }
    }



    /// <summary>
    /// Returns -1 when the type is absent.
    /// </summary>
    public int IndexOf(eBlockCommandType type)
    {
      return List.IndexOf(type);
    }
  } // END OF CLASS
}  // END OF NAMESPACE
