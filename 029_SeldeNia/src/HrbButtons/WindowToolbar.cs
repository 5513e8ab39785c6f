/*
 * Builds the six window and door buttons for the TB_HRB_CONTROL toolbar, hides the ones the
 * available codes do not allow, and checks matching menu entries. createButtonItems fills
 * windowButtons, which addButtons rebuilds and adds to the toolbar in list order. Every click
 * handler unchecks the what-bar, checks the clicked button and genButton through
 * windowWhatBtnCheck, and then sets a create or edit command as ActiveHrbCommand. Buttons are
 * matched by Name, so PerformButtonClick can trigger a stored button from any ButtonItem that
 * carries the same name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.Common;
using VelveRix;
using DevComponents.DotNetBar;

namespace SeldeNia.HrbButtons
  {
  /// <summary>
  /// Die Buttons für die Hrb-Plugin Toolbar
  /// </summary>
  public class WindowToolbar
    {
    /// <summary>
    /// The plugin supplies resource strings, Raltalia, the availability checks and the active
    /// command slot.
    /// </summary>
    Plugin mPlugInHRB;
    /// <summary>
    /// This list is replaced, not appended to, by each createButtonItems call, and its order sets
    /// the toolbar indexes.
    /// </summary>
    List<ButtonItem> windowButtons;
    /// <summary>
    /// genButton is checked on every button click and passed along with each button to
    /// AddButtonToToolbar.
    /// </summary>
    ButtonItem genButton;

    /// <summary>
    /// Konstruktor der Klasse
    /// </summary>
    /// <param name="plug">aktives Hrb-Plugin</param>
    /// <param name="genB">Generellen Button</param>
    public WindowToolbar(Plugin plug,ButtonItem genB)
      {
      this.genButton = genB;
      
      mPlugInHRB = plug;

      // CheckLicense iterates windowButtons, so the list must be built first.
      createButtonItems();
      CheckLicense();
      }

 /// <summary>
 /// Hinzufügen der Buttons zur Plugin-Toolbar
 /// </summary>
   public void addButtons()
     {
     try
       {
       // Fresh buttons with fresh handlers are built instead of reusing the constructor's, then
       // the rules are reapplied, because CheckLicense only ever hides buttons.
       createButtonItems();
       CheckLicense();

       // The first button gets true,false, the last false,true and the middle ones false,false;
       // with six buttons that means index 0, index 5, and indexes 1 to 4.
       for (int i = 0; i < windowButtons.Count; i++)
         {
         if (i == 0)
           mPlugInHRB.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.TB_HRB_CONTROL, i, windowButtons[i], genButton, true, false);
         else if (i == windowButtons.Count - 1)
           mPlugInHRB.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.TB_HRB_CONTROL, i, windowButtons[i], genButton, false, true);
         else
           mPlugInHRB.Raltalia.AddButtonToToolbar(VelveRix.eToolbars.TB_HRB_CONTROL, i, windowButtons[i], genButton, false, false);
         }
       }
     catch(Exception ex)
       {
       Globals.AddError(ex);
       }
     }

    void windFree_Click(object sender, EventArgs e)
      {
    try
        {
        mPlugInHRB.Raltalia.UncheckWhatbar();
        // The cast throws for a sender that is not a ButtonItem; the catch logs it and no command
        // is set.
        windowWhatBtnCheck((DevComponents.DotNetBar.ButtonItem)sender);
        mPlugInHRB.ActiveHrbCommand = new HrbCommands.Create.CmdCreateWindowFree(mPlugInHRB);
        } 
      catch (Exception ex)
        {
        Globals.AddError(ex);
        }
      }

    void windbtwPts_Click(object sender, EventArgs e)
      {
    try
        {
        mPlugInHRB.Raltalia.UncheckWhatbar();
        windowWhatBtnCheck((DevComponents.DotNetBar.ButtonItem)sender);
        mPlugInHRB.ActiveHrbCommand = new HrbCommands.Create.CmdCreWinTwoPoints(mPlugInHRB); 
        } catch (Exception ex)
        {
        Globals.AddError(ex);
        }
      }

    void doorFree_Click(object sender, EventArgs e)
      {
    try
        {
        mPlugInHRB.Raltalia.UncheckWhatbar();
        windowWhatBtnCheck((DevComponents.DotNetBar.ButtonItem)sender);
        mPlugInHRB.ActiveHrbCommand = new HrbCommands.Create.CmdCreateDoorFree(mPlugInHRB); 
        } catch (Exception ex)
        {
        Globals.AddError(ex);
        }
      }

    void doorbtwPts_Click(object sender, EventArgs e)
      {
    try
        {
        mPlugInHRB.Raltalia.UncheckWhatbar();
        windowWhatBtnCheck((DevComponents.DotNetBar.ButtonItem)sender);
        mPlugInHRB.ActiveHrbCommand = new HrbCommands.Create.CmdCreDoorTwoPoints(mPlugInHRB); 
      } catch (Exception ex)
        {
        Globals.AddError(ex);
        }
      }

   void doorEdit_Click(object sender, EventArgs e)
      {
    try
        {
        mPlugInHRB.Raltalia.UncheckWhatbar();
        windowWhatBtnCheck((DevComponents.DotNetBar.ButtonItem)sender);
        mPlugInHRB.ActiveHrbCommand = new HrbCommands.Edit.CmdEditDoor(mPlugInHRB);
        }
      catch(Exception ex)
        {
        Globals.AddError(ex);
        }
      }

    void windowEdit_Click(object sender, EventArgs e)
      {
      try
        {
        mPlugInHRB.Raltalia.UncheckWhatbar();
        windowWhatBtnCheck((DevComponents.DotNetBar.ButtonItem)sender);
        mPlugInHRB.ActiveHrbCommand = new HrbCommands.Edit.CmdEditWindow(mPlugInHRB);
        }
      catch (Exception ex)
        {
        Globals.AddError(ex);
        }
      }

    /// <summary>
    /// If createButtonItem returns null after logging, subscribing Click throws, so the list keeps
    /// only the buttons added before it.
    /// </summary>
    void createButtonItems()
      {
    try
        {
        windowButtons = new List<ButtonItem>();

      // The order is window free, window between points, edit window, door free, door between
      // points, edit door; addButtons uses this order as the toolbar index.
      ButtonItem item = createButtonItem(mPlugInHRB.GetStringFromResMan( "WindowFree"), "btnWindowFree", new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Window2.ico"));
      item.Click += new EventHandler(windFree_Click);
      windowButtons.Add(item);

      ButtonItem item1 = createButtonItem( mPlugInHRB.GetStringFromResMan( "WindowBetweenPoint"),"btnWindowBetweenPoint", new Bitmap(typeof(Plugin), "HrbImages.BtnImages.WindowBtwPts.ico"));
      item1.Click+= new EventHandler(windbtwPts_Click);
      windowButtons.Add(item1);

      ButtonItem item2 = createButtonItem(mPlugInHRB.GetStringFromResMan("EditWindow"),"btnEditWindow", new Bitmap(typeof(Plugin), "HrbImages.BtnImages.WindowEdit2.ico"));
      item2.Click += new EventHandler(windowEdit_Click);
      windowButtons.Add(item2);

      ButtonItem item3 = createButtonItem(mPlugInHRB.GetStringFromResMan( "DoorFree"),"btnDoorFree", new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Door2.ico"));
      item3.Click+= new EventHandler(doorFree_Click);
      windowButtons.Add(item3);

      ButtonItem item4 = createButtonItem(mPlugInHRB.GetStringFromResMan("DoorBetweenPoint"), "btnDoorBetweenPoint", new Bitmap(typeof(Plugin), "HrbImages.BtnImages.DoorBtwPts2.ico"));
      item4.Click+= new EventHandler(doorbtwPts_Click);
      windowButtons.Add(item4);

      ButtonItem item5 = createButtonItem(mPlugInHRB.GetStringFromResMan("EditDoor"),"btnEditDoor", new Bitmap(typeof(Plugin), "HrbImages.BtnImages.DoorEdit2.ico"));
      item5.Click+= new EventHandler(doorEdit_Click);
      windowButtons.Add(item5);
        }
      catch (Exception ex)
        {
        Globals.AddError(ex);
        }
      }

    /// <summary>
    /// Returns the list object itself; a later createButtonItems call assigns a new list, which
    /// callers only see if they fetch it again.
    /// </summary>
    internal List<ButtonItem> getButtons()
      {
      return windowButtons;
      }

   ButtonItem createButtonItem(string text,string name, Bitmap icon)
      {
    try
        {
        ButtonItem newButtonItem = new ButtonItem();
        newButtonItem.Text = text;
        // Tag keeps a full-size clone of the icon, while Image gets a square copy scaled to
        // Raltalia's button size, so a size of 24 gives a 24x24 image.
        newButtonItem.Tag = icon.Clone();
        newButtonItem.Image = new Bitmap(icon, new Size(mPlugInHRB.Raltalia.GetButtonSize, mPlugInHRB.Raltalia.GetButtonSize));
        newButtonItem.ImageFixedSize = new Size(mPlugInHRB.Raltalia.GetButtonSize, mPlugInHRB.Raltalia.GetButtonSize);
        newButtonItem.Size = new Size(mPlugInHRB.Raltalia.GetButtonSize, mPlugInHRB.Raltalia.GetButtonSize);
        // Name is the key that windowWhatBtnCheck, PerformButtonClick and CheckLicense compare
        // against.
        newButtonItem.Name = name;
        return newButtonItem;
        }
    catch (Exception ex)
        {
      Globals.AddError(ex);
      return null;
        }
      }

    internal void windowWhatBtnCheck(ButtonItem b)
      {
    try
        {
        // The search is by Name; genButton is checked even when nothing matches, and this method
        // never unchecks any button.
        int tes = -1;
        for (int i = 0; i<windowButtons.Count; i++)
          {
          if (windowButtons[i].Name == b.Name)
            {
            tes = i;
            break;
            }
          }

        genButton.Checked = true;
        if (tes == -1)
          return;
        windowButtons[tes].Checked = true;
        }
      catch (Exception ex)
        {
        Globals.AddError(ex);
        }
      }

    internal void PerformButtonClick(ButtonItem b)
      {
    try
        {
        int tes = -1;
        for (int i = 0; i < windowButtons.Count; i++)
          {
          if (windowButtons[i].Name == b.Name)
            {
            tes = i;
            break;
            }
          }
        // A name not in the list does nothing; a match raises the stored button's Click, which
        // runs its handler.
        if (tes == -1) return;
        windowButtons[tes].RaiseClick();
        }
      catch (Exception ex)
        {
        Globals.AddError(ex);
        }
      }

   internal void CheckLicense()
      {
      // When none of the eleven listed codes is available, all six buttons are hidden and removed
      // from customization; otherwise, when none of 7001, 7020 and 7006 is available, only the two
      // between-points buttons are.
      foreach (ButtonItem b in windowButtons)
        {
        //existiert eine Öffnung
        if (!mPlugInHRB.mSounder.IsSoundAvailable(7000) &&!mPlugInHRB.mSounder.IsSoundAvailable(7001) 
          && !mPlugInHRB.mSounder.IsSoundAvailable(7020)&& !mPlugInHRB.mSounder.IsSoundAvailable(7002)
          && !mPlugInHRB.mSounder.IsSoundAvailable( 7003) && !mPlugInHRB.mSounder.IsSoundAvailable(7004)
          && !mPlugInHRB.mSounder.IsSoundAvailable( 7006) && !mPlugInHRB.mSounder.IsSoundAvailable( 7022)
          && !mPlugInHRB.mSounder.IsSoundAvailable(7021) && !mPlugInHRB.mSounder.IsSoundAvailable(7005)
          && !mPlugInHRB.mSounder.IsSoundAvailable(7515))


          {
          if (b.Name=="btnWindowFree" || b.Name == "btnWindowBetweenPoint"|| b.Name == "btnEditWindow" || b.Name == "btnDoorFree"|| b.Name == "btnDoorBetweenPoint" ||
            b.Name=="btnEditDoor")
            b.Visible = b.CanCustomize = false;
          }
        //das sind die optionalen Öffnungen
        else if (!mPlugInHRB.mSounder.IsSoundAvailable( 7001) && !mPlugInHRB.mSounder.IsSoundAvailable(7020) 
          && !mPlugInHRB.mSounder.IsSoundAvailable( 7006))
          {
          if (b.Name=="btnWindowBetweenPoint" || b.Name == "btnDoorBetweenPoint") 
            b.Visible = b.CanCustomize = false;
          }
        }


      // The chain checks only the first matching case, except that 7000 with 7001 and 7005 with
      // 7006 check both; for example, with 7000 and 7005 available only menu 7000 is checked, and
      // 7515 is not tested here at all.
      if (mPlugInHRB.mSounder.IsSoundAvailable( 7000) && mPlugInHRB.mSounder.IsSoundAvailable(7001))
        {
        mPlugInHRB.mMenuMan.CheckMenu(7000);
        mPlugInHRB.mMenuMan.CheckMenu(7001);
        }
      else
        if (mPlugInHRB.mSounder.IsSoundAvailable(7000))
        mPlugInHRB.mMenuMan.CheckMenu(7000);
      else
        if (mPlugInHRB.mSounder.IsSoundAvailable(7001))
        mPlugInHRB.mMenuMan.CheckMenu(7001);
      else
        if (mPlugInHRB.mSounder.IsSoundAvailable(7002))
        mPlugInHRB.mMenuMan.CheckMenu(7002);
      else 
        if (mPlugInHRB.mSounder.IsSoundAvailable(7003))
        mPlugInHRB.mMenuMan.CheckMenu(7003);
      else
        if (mPlugInHRB.mSounder.IsSoundAvailable(7004))
        mPlugInHRB.mMenuMan.CheckMenu(7004);
      else
        if (mPlugInHRB.mSounder.IsSoundAvailable(7005) 
        && mPlugInHRB.mSounder.IsSoundAvailable(7006))
          {
          mPlugInHRB.mMenuMan.CheckMenu(7005);
          mPlugInHRB.mMenuMan.CheckMenu(7006);
          }
        else
      if (mPlugInHRB.mSounder.IsSoundAvailable(7005) )
        mPlugInHRB.mMenuMan.CheckMenu(7005);
      else
        if (mPlugInHRB.mSounder.IsSoundAvailable(7006) )
        mPlugInHRB.mMenuMan.CheckMenu(7006);
      else
        if (mPlugInHRB.mSounder.IsSoundAvailable(7020))
        mPlugInHRB.mMenuMan.CheckMenu(7020);
      else
        if (mPlugInHRB.mSounder.IsSoundAvailable(7022))
        mPlugInHRB.mMenuMan.CheckMenu(7022);
      else
        if (mPlugInHRB.mSounder.IsSoundAvailable(7021))
        mPlugInHRB.mMenuMan.CheckMenu(7021);

      }
    }
  }
