/*
 * Builds the measuring toolbar with five buttons and dispatches their clicks. The constructor
 * always fills the parallel tooltip and image lists, and addButtons creates one button per image.
 * whatbar_Click clears the view's boxes and the command list, then starts the chosen measurement
 * through an MDIParent menu handler or by adding a command object directly. CheckBarVisibility
 * hides three of the buttons when sound 7500 is available.
 */
using System;
using System.Linq;

using DevComponents.DotNetBar;

using BeaverDll.Sounds;
using Beaver.Commands.Generell;
using BeaverDll.Common;

namespace Beaver.Whatbars
{
  internal class RuleWhatbarContent : WhatbarBase
  {
    #region Constructor
    internal RuleWhatbarContent(MDIParent parent, Bar bar, SuperTooltip tTip)
      : base(parent, bar, tTip)
    {
      setTooltips();
      setImages();
    }
    #endregion Constructor

    #region Globals
    /// <summary>
    /// Headers are localized strings looked up by key, and the third argument is left empty. Order
    /// matters because addButtons pairs each entry with the image at the same index.
    /// </summary>
    protected override void setTooltips()
    {
      try
      {
        mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("Laenge"), "", "", null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("MeasArea"), "", "", null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("MeasArea2"), "", "", null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("DisArea"), "", "", null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        mTooltips.Add(new SuperTooltipInfo(mStrMan.FindStringByKey("DisHori"), "", "", null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// The five icons follow the order of the tooltips in setTooltips, giving button indices 0 to
    /// 4.
    /// </summary>
    protected override void setImages()
    {
      try
      {
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Ruler.ico")); //0 
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Plane3PRuler.ico")); // 1
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Plane4P.ico")); // 2
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PlaneRuler.ico")); // 3
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.PlaneRulerHori.ico")); // 4
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    internal override void addButtons()
    {
      try
      {
        // The loop runs mImages.Count times and reads mTooltips[n] at the same index, so mTooltips
        // must hold at least as many entries as mImages. A missing entry throws, and the catch
        // keeps the buttons already added.
        for (int n = 0; (n != mImages.Count); n++)
        {
          ButtonItem button = makeButton(mTooltips[n].HeaderText, mImages[n], null);
          mSuperTip.SetSuperTooltip(button, mTooltips[n]);
          mParent.setToolTipToButton(button, "whatToolbar");
          // Each button is wired to whatbar_Click and recorded in both mWhatBar.Items and
          // mButtons.
          button.Click += new EventHandler(whatbar_Click);
          mWhatBar.Items.Add(button);
          mButtons.Add(button);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    protected override void whatbar_Click(object sender, EventArgs e)
    {
      try
      {
        int idast = beginWhatbarClick(sender);

        // The boxes are cleared and refreshed and commandList emptied before every dispatch, even
        // when the index matches no case.
        mParent.view.ClearBoxes();
        mParent.view.RefreshBoxes();
        mParent.commandList.Clear();

        switch (idast)
        {
          case 0: // distanz
            {
              mParent.menuItemInfoTwoPoints_Click(null, null);
              break;
            }
          case 1:
            {
              mParent.menuItemInfoSurface_Click(null, null);
              break;
            }
          case 2:
            {
              mParent.menuItemInfoSurfacePts_Click(null, null);
              break;
            }
          case 3:
            {
              // Indices 3 and 4 call no MDIParent handler; the private helpers add the plane-point
              // command objects to mCommands directly.
              Click_InfoPlanePoint(null, null);
              break;
            }
          case 4:
            {
              Click_InfoPlanePointHorizontal(null, null);
              break;
            }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    private void Click_InfoPlanePoint(object sender, EventArgs e)
    {
      try
      {
        mParent.mCommands.Add(new CmdInfoPlanePoint(mParent));
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    private void Click_InfoPlanePointHorizontal(object sender, EventArgs e)
    {
      try
      {
        mParent.mCommands.Add(new CmdInfoPlanePointHorizontal(mParent));
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    internal override void CheckBarVisibility(SoundControl sc)
    {
      // There is no try/catch here, so an exception from a name lookup reaches the caller. The
      // lookup keys are the localized header texts of buttons 2, 3 and 4 from setTooltips.
      if (sc.IsSoundAvailable((short)7500))
      {
        string cName = mStrMan.FindStringByKey("MeasArea2");
        mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;

        cName = mStrMan.FindStringByKey("DisArea");
        mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;

        cName = mStrMan.FindStringByKey("DisHori");
        mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
      }
    }
    #endregion
  }
}
