/*
 * Fills the roof toolbar (the what-bar) with seventeen roof commands and routes its clicks. The
 * constructor fills two parallel lists, tooltips and images, numbered 0 to 16, but only when the
 * parent's sound control reports sounds. addButtons lets the base class build the bar, inserts a
 * blank item and then hides buttons according to which sound codes are available. A left click
 * passes the button index to the matching MDIParent menu handler, and a right click opens a
 * defaults dialog for that command. FindItemInHowbar runs the enabled commands once to collect
 * clones of the how-toolbar items, then answers lookups from that cached list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using BeaverDll.Sounds;
using BeaverDll.Common;

using Beaver.Forms.Roof;
using Beaver.Common.Roof;

using MCppLink;
using MCppRoof;


namespace Beaver.Whatbars
{
  /// <summary>
  /// Declares no fields of its own. mTooltips, mImages, mButtons, mListButtonItem, mWhatBar,
  /// mParent and mStrMan come from WhatbarBase, and every method here shares them.
  /// </summary>
  internal class RoofWhatbarContent : WhatbarBase
  {
    #region Constructor
    internal RoofWhatbarContent(MDIParent parent, Bar bar, SuperTooltip stip)
      : base(parent, bar, stip)
    {
      // When ExistsSounds is false, setTooltips and setImages are skipped and nothing else here
      // fills the lists, so both stay empty for the lifetime of this object.
      if (parent.mSounder.ExistsSounds())
      {
        setTooltips();
        setImages();
      }
    }
    #endregion Constructor

    #region ToolBar Content
    internal override void addButtons()
    {
      try
      {
        // The base call runs first so the bar already holds its buttons; the insert position below
        // counts places in that filled collection.
        base.addButtons();

        // This item gets no text or image, is disabled so it cannot be clicked, and has a fixed 16
        // by 16 size, so it only takes up room at position 7.
        ButtonItem button = new ButtonItem();
        button.Enabled = false;
        button.FixedSize = new System.Drawing.Size(16, 16);
        mWhatBar.Items.Insert(7, button);

        // Visibility is applied only after all items exist, because CheckBarVisibility finds
        // buttons by name in mWhatBar.Items. An exception in the lines above skips this call
        // through the catch.
        CheckBarVisibility(mParent.mSounder);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }
    #endregion ToolBar Content

    #region Globals
    /// <summary>
    /// Each entry uses the menu item's Text as header and its Name as the third argument. The
    /// trailing index markers match the case labels in whatbar_Click and whatbar_MouseUp, so a new
    /// command needs the same position here, in setImages and in both switches to keep tooltip,
    /// image and action together.
    /// </summary>
    protected override void setTooltips()
    {
      try
      {
        // Ebene 1 "Dachdefinition starten"
        //0
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemStartRoofAss.Text, "", mParent.menuItemStartRoofAss.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //1
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemProfileChange.Text, "", mParent.menuItemProfileChange.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //2
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemRoofMain.Text, "", mParent.menuItemRoofMain.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //3
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemVergeRoof.Text, "", mParent.menuItemVergeRoof.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //4
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemHipRoof.Text, "", mParent.menuItemHipRoof.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //5
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemAddExRoof.Text, "", mParent.menuItemAddExRoof.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //6
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemRoofOverPolygon.Text, "", mParent.menuItemRoofOverPolygon.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        // Ebene 2 "Dachkante editieren"
        //7
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemEavesOffsetCreate.Text, "", mParent.menuItemEavesOffsetCreate.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //8
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemEavesPointCreate.Text, "", mParent.menuItemEavesPointCreate.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //9
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemModifyfindEavesPoint.Text, "", mParent.menuItemModifyfindEavesPoint.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //10
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemRoofConflate.Text, "", mParent.menuItemRoofConflate.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //11
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemRefLine.Text, "", mParent.menuItemRefLine.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        // Ebene 3 "Dachdeckung"
        //12
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemGridTile.Text, "", mParent.menuItemGridTile.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //13
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemComputeRoofTileCnt.Text, "", mParent.menuItemComputeRoofTileCnt.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
        //14
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemEditComputeRoofTile.Text, "", mParent.menuItemEditComputeRoofTile.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));

        // Ebene 4 "Anpassung"
        //15
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemRoofGroundPolygon.Text, "", mParent.menuItemRoofGroundPolygon.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));

        // Ebene 5 "Mehrere Plnung auf einem"

        //16
        mTooltips.Add(new SuperTooltipInfo(mParent.menuItemSeparateCladding.Text, "", mParent.menuItemSeparateCladding.Name, null, null, eTooltipColor.Yellow, true, false, new System.Drawing.Size(0, 0)));
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Loads seventeen icons from resources embedded beside the MDIParent type, in the same order
    /// as setTooltips. An unresolved resource name makes the Bitmap constructor throw, and the
    /// catch then leaves mImages holding only the icons loaded before it.
    /// </summary>
    protected override void setImages()
    {
      try
      {
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Btn_ViewTop.ico"));    //0
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.AlterProfile.ico"));    //1
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.RoofMain.ico"));    //2
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.RoofVerge.ico"));    //3
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.RoofHip.ico"));    //4
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.RoofAddOn.ico"));    //5
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.PolyRoof.ico"));    //6
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.AlterEaveOffset.ico"));    //7
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.AlterEaveNewPoint.ico"));    //8
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.AlterEave.ico"));    //9
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.MergeRoof.ico"));    //10
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.EditRefLine.ico"));    //11
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.RoofTile.ico"));    //12
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.RoofTile2.ico"));    //13
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.EditRoofTile.ico"));    //14
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Plane4P.ico")); //15
        mImages.Add(new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.SeparateCladding.ico")); //16
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// WhatBar ContextMenue / DefaultValues
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void whatbar_MouseUp(object sender, MouseEventArgs e)
    {
      try
      {
        // Only right clicks act, and only while favOnOffMItem is unchecked; every other mouse-up
        // falls straight through to the finally block.
        if ((e.Button == MouseButtons.Right) && (!mParent.favOnOffMItem.Checked))
        {
          // sender is cast to ButtonItem, so this handler may only be attached to ButtonItem
          // instances. A disabled button does nothing, yet its return still runs the finally
          // block.
          if (!((ButtonItem)sender).Enabled)
          {
            return;
          }

          // The unit and decimal settings are read once as integers and passed unchanged to every
          // partial-roof dialog below.
          int theLengthUnitIn = (int)mParent.mProject.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn;
          int theDecimalsIn = mParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsIn;
          int theAngleUnitIn = (int)mParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn;
          int theDecimalsAngIn = mParent.mProject.defaultValues.mSelectLengthUnitDlg.mDecimalsAngIn;

          // idast uses the same 0 to 16 numbering as the entries in setTooltips.
          int idast = beginWhatbarClick(sender);
          // The localized prefix plus a space is placed before the localized roof-kind text to
          // form each partial roof's Name.
          string TextVor = mStrMan.FindStringByKey("Voreinstellung") + " ";

          // Only indices 0 and 2 to 5 have their own branches. Every other index, including 1 and
          // 6 to 16, falls to the default branch and opens RoofPropertiesDlg.
          switch (idast)
          {
            case 0: // Dachdefinitionsdialog
              {
                // Passes null sender and arguments to the parent's roof default-settings handler.
                mParent.btnDefaultSettingsRoof_Click(null, null);
                break;
              }
            case 2: // Hauptdach
              {
                // Cases 2 to 5 run the same sequence with a different stored default style and
                // type name. Set the standard path, point the style at RoofPartials.ini with its
                // type name and configure it through SetRoofAssButton. Then rename its first
                // partial roof and show that roof's dialog.
                RoofAssW.SetStandardPath(RoofPartialBase.SetStandardPathForPartialRoof());

                RoofStyleW roofStyle = mParent.project.defaultValues.mRoofPartialMain;
                roofStyle.SetRoofTypFileName("RoofPartials.ini");
                roofStyle.SetRoofTypName("Main");
                RoofPartialBase.SetRoofAssButton(roofStyle, false, true, false, true, true);

                // GetPartialRoof(0) takes the first partial roof of the style, and that object's
                // dialog is the one shown.
                RoofPartialBaseW partialBase = roofStyle.GetPartialRoof(0);
                partialBase.Name = TextVor + mStrMan.FindStringByKey("Hauptdach");
                // InitTheBattenCallBackComplete comes directly before ShowDialog, and
                // ReleaseCallBackHelper in the finally block is its counterpart.
                ProjectData.InitTheBattenCallBackComplete();
                partialBase.ShowDialog(theLengthUnitIn, theDecimalsIn, theAngleUnitIn, theDecimalsAngIn);
                break;
              }
            case 3: // Ortgang
              {
                RoofAssW.SetStandardPath(RoofPartialBase.SetStandardPathForPartialRoof());

                RoofStyleW roofStyle = mParent.project.defaultValues.mRoofPartialVerge;
                roofStyle.SetRoofTypFileName("RoofPartials.ini");
                roofStyle.SetRoofTypName("Verge");
                RoofPartialBase.SetRoofAssButton(roofStyle, false, true, false, true, true);

                RoofPartialBaseW partialBase = roofStyle.GetPartialRoof(0);
                partialBase.Name = TextVor + mStrMan.FindStringByKey("Ortgang");
                // Like the other partial-roof cases, this calls InitTheBattenCallBackComplete
                // before ShowDialog. The release in the finally block still
                // runs.
                ProjectData.InitTheBattenCallBackComplete();
                partialBase.ShowDialog(theLengthUnitIn, theDecimalsIn, theAngleUnitIn, theDecimalsAngIn);
                break;
              }
            case 4: // Walm
              {
                RoofAssW.SetStandardPath(RoofPartialBase.SetStandardPathForPartialRoof());

                RoofStyleW roofStyle = mParent.project.defaultValues.mRoofPartialHip;
                roofStyle.SetRoofTypFileName("RoofPartials.ini");
                roofStyle.SetRoofTypName("Hip");
                RoofPartialBase.SetRoofAssButton(roofStyle, false, true, false, true, true);

                RoofPartialBaseW partialBase = roofStyle.GetPartialRoof(0);
                partialBase.Name = TextVor + mStrMan.FindStringByKey("Walm");

                ProjectData.InitTheBattenCallBackComplete();
                partialBase.ShowDialog(theLengthUnitIn, theDecimalsIn, theAngleUnitIn, theDecimalsAngIn);
                break;
              }
            case 5: //Erweiterung
              {
                RoofAssW.SetStandardPath(RoofPartialBase.SetStandardPathForPartialRoof());

                RoofStyleW roofStyle = mParent.project.defaultValues.mRoofPartialEx;
                roofStyle.SetRoofTypFileName("RoofPartials.ini");
                roofStyle.SetRoofTypName("Ex");
                RoofPartialBase.SetRoofAssButton(roofStyle, false, true, false, true, true);

                RoofPartialBaseW partialBase = roofStyle.GetPartialRoof(0);
                partialBase.Name = TextVor + mStrMan.FindStringByKey("Anbau");
                ProjectData.InitTheBattenCallBackComplete();
                partialBase.ShowDialog(theLengthUnitIn, theDecimalsIn, theAngleUnitIn, theDecimalsAngIn);
                break;
              }
            default://Anzeigeeinstellungsdialog
              {
                // The using block disposes the dialog once it closes. The four colors are copied
                // into the project defaults only when isOK is true, so cancelling leaves the
                // stored colors as they were.
                using (RoofPropertiesDlg dlg = new Beaver.Forms.Roof.RoofPropertiesDlg(mParent))
                {
                  ProjectData.InitTheBattenCallBackComplete();
                  dlg.ShowDialog();
                  if (dlg.isOK == true)
                  {
                    mParent.project.defaultValues.mRoofPropertiesDlg.mBattenGridColor = dlg.BattenGridColor;
                    mParent.project.defaultValues.mRoofPropertiesDlg.mTileGridColor = dlg.TileGridColor;
                    mParent.project.defaultValues.mRoofPropertiesDlg.mHalfTileGridColor = dlg.HalfTileGridColor;
                    mParent.project.defaultValues.mRoofPropertiesDlg.mLineEavesPointColor = dlg.LineEavesPointColor;
                  }
                }
                break;
              }
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      finally
      {
        // Runs after every mouse-up, including left clicks, the early return for disabled buttons
        // and caught exceptions. ReleaseCallBackHelper is therefore called whether or not a branch
        // above called InitTheBattenCallBackComplete.
        ProjectData.ReleaseCallBackHelper();
      }
    }

    /// <summary>
    /// Each index from 0 to 16 calls the MDIParent menu handler of the same command with null
    /// sender and arguments, so toolbar button and menu item run the same handler. An index outside
    /// that range matches no case and nothing happens.
    /// </summary>
    protected override void whatbar_Click(object sender, EventArgs e)
    {
      try
      {
        int idast = beginWhatbarClick(sender);

        switch (idast)
        {
          case 0: // Dachdefinition & Dachdeckung starten
            {
              mParent.menuItemStartRoofAss_Click(null, null);
              break;
            }
          case 1: // Profil wechseln
            {
              mParent.menuItemProfileChange_Click(null, null);
              break;
            }
          case 2: // Hauptdach
            {
              mParent.menuItemRoofMain_Click(null, null);
              break;
            }
          case 3: // Ortgang
            {
              mParent.menuItemVergeRoof_Click(null, null);
              break;
            }
          case 4: // Walm
            {
              mParent.menuItemHipRoof_Click(null, null);
              break;
            }
          case 5: // Erweiterungsdach
            {
              mParent.menuItemAddExRoof_Click(null, null);
              break;
            }
          case 6: // Polygondach
            {
              mParent.menuItemRoofOverPolygon_Click(null, null);
              break;
            }
          case 7: // Traufe verkürzen
            {
              mParent.menuItemEavesOffsetCreate_Click(null, null);
              break;
            }
          case 8: // Dachkante neu schneiden
            {
              mParent.menuItemEavesPointCreate_Click(null, null);
              break;
            }
          case 9: // Änderung Kante
            {
              mParent.menuItemModifyfindEavesPoint_Click(null, null);
              break;
            }
          case 10:// Dachkonflation
            {
              mParent.menuItemRoofConflate_Click(null, null);
              break;
            }
          case 11:// Referenzlinie ändern
            {
              mParent.menuItemRefLine_Click(null, null);
              break;
            }
          case 12: // Deckung starten
            {
              mParent.menuItemGridTile_Click(null, null);
              break;
            }
          case 13: // Deckungsberechnung starten
            {
              mParent.menuItemComputeRoofTileCnt_Click(null, null);
              break;
            }
          case 14: // Änderung Dachdeckung
            {
              mParent.menuItemEditComputeRoofTile_Click(null, null);
              break;
            }
          case 15:// Dachgrundfläche festelegen
            {
              mParent.menuItemRoofGroundPolygon_Click(null, null);
              break;
            }
          case 16: //Planung auf einem Querschnitt
            {
              mParent.menuItemSeparateCladding_Click(null, null);
              break;
            }
        }

      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Every assignment here sets Visible and CanCustomize to false, so the method only ever hides
    /// buttons and never shows one again. The blocks are independent and one button can be hidden
    /// by more than one of them, for example the reference-line button by both the 7006 block and
    /// the 7500 block.
    /// </summary>
    internal override void CheckBarVisibility(SoundControl sc)
    {
      try
      {
        // Worked example with only 7001 available and neither 7000 nor 7020. Hidden: conflate,
        // start, extension roof, both tile-count buttons, grid tile, separate cladding, ground
        // polygon, eaves offset, both eaves-point buttons and the polygon roof. Left visible:
        // profile change, main roof, verge, hip and reference line.
        string cName;
        //wenn nur Planung mit nicht ausgerichtete (7020)(Flächenmittelpunktgeschoben)
        //oder Rechteckplanung(7000), Bearbeitungs-Tools nicht freigeben
        if (sc.IsSoundAvailable((short)7020) ||
            sc.IsSoundAvailable((short)7000))
        {
          // Returning here skips every block, so all buttons keep whatever visibility they had
          // before.
          return;
        }

        //Dachverschneidung und Dachdefinition
        if ((sc.IsSoundAvailable((short)7003) == false) &&
            (sc.IsSoundAvailable((short)7004) == false) &&
            (sc.IsSoundAvailable((short)7005) == false))
        {
          cName = mParent.menuItemRoofConflate.Name;
          // The chained assignment sets CanCustomize to false and then sets Visible to that same
          // false. If any lookup throws, the catch ends the method and the blocks after it are not
          // applied.
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;

          //Dachdefinition   
          cName = mParent.menuItemStartRoofAss.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }

        //Hauptdach, Ortgang, Walm
        if ((sc.IsSoundAvailable((short)7001) == false) &&
            (sc.IsSoundAvailable((short)7004) == false) &&
            (sc.IsSoundAvailable((short)7005) == false) &&
            (sc.IsSoundAvailable((short)7022) == false))
        {

          cName = mParent.menuItemRoofMain.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;

          cName = mParent.menuItemVergeRoof.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;

          cName = mParent.menuItemHipRoof.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }

        //Erweiterungsdach
        if ((sc.IsSoundAvailable((short)7004) == false) &&
            (sc.IsSoundAvailable((short)7005) == false) &&
            (sc.IsSoundAvailable((short)7022) == false) &&
            (sc.IsSoundAvailable((short)7003) == false))

        {
          cName = mParent.menuItemAddExRoof.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }
        //Dachdeckung
        if (sc.IsSoundAvailable((short)7002) || sc.IsSoundAvailable((short)7001) ||
          (sc.IsSoundAvailable((short)7500) && !sc.IsSoundAvailable((short)7513)))
        {
          cName = mParent.menuItemComputeRoofTileCnt.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;

          cName = mParent.menuItemEditComputeRoofTile.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }

        //Dachdeckung  3D-Fläche
        if (!sc.IsSoundAvailable((short)7000))
        {
          cName = mParent.menuItemGridTile.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }

        //Grundfläche und Planung in mehreren Querschnitten 
        if (!sc.IsSoundAvailable((short)7004))
        {
          cName = mParent.menuItemSeparateCladding.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;

          cName = mParent.menuItemRoofGroundPolygon.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }

        //Dachtraufe
        if (sc.IsSoundAvailable((short)7002) == false &&
            sc.IsSoundAvailable((short)7003) == false &&
            sc.IsSoundAvailable((short)7004) == false &&
            sc.IsSoundAvailable((short)7005) == false)
        {
          cName = mParent.menuItemEavesOffsetCreate.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }

        //Dachkante/Fußpunkte
        if ((sc.IsSoundAvailable((short)7001) == true && sc.IsSoundAvailable((short)7000) == false) ||
            (sc.IsSoundAvailable((short)7006) == true && sc.IsSoundAvailable((short)7005) == false) ||
            sc.IsSoundAvailable((short)7022) == true)
        {
          cName = mParent.menuItemEavesPointCreate.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;

          cName = mParent.menuItemModifyfindEavesPoint.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }

        //Projektionszeichnung (7006)
        if ((sc.IsSoundAvailable((short)7006) == true) &&
           (sc.IsSoundAvailable((short)7005) == false))
        {
          cName = mParent.menuItemProfileChange.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;

          cName = mParent.menuItemRefLine.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }

        //Wand (7500)
        if (sc.IsSoundAvailable((short)7500) == true)
        {
          cName = mParent.menuItemRefLine.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }

        //Polygondach
        if ((sc.IsSoundAvailable((short)7004) == false) &&
            (sc.IsSoundAvailable((short)7005) == false))
        {
          cName = mParent.menuItemRoofOverPolygon.Name;
          mWhatBar.Items[cName].Visible = mWhatBar.Items[cName].CanCustomize = false;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Builds a cache on the first call, while mListButtonItem is still null, and searches it on
    /// every call. Once the list is assigned it is never rebuilt here, so a build that throws
    /// partway leaves a partial list that later calls search as it is.
    /// </summary>
    internal override ButtonItem FindItemInHowbar(ButtonItem but)
    {
      try
      {
        if (mListButtonItem == null)
        {
          mListButtonItem = new List<ButtonItem>();
          List<ButtonItem> tmpListButtonItem = new List<ButtonItem>();

          // Only buttons enabled at the time of the first call are cloned, so a button disabled
          // then contributes no how-toolbar items to the cache.
          foreach (ButtonItem mBut in mButtons)
          {
            if (mBut.Enabled)
              tmpListButtonItem.Add((ButtonItem)mBut.Clone());
          }
          // For each clone except the start button, the how-toolbar items are copied twice: once
          // after the click is raised and again after PrepareNewCommand. Both states end up in the
          // list, and the same item can appear more than once.
          foreach (ButtonItem mBut in tmpListButtonItem)
          {
            if (mBut.Name == mParent.menuItemStartRoofAss.Name) //Der Knopf endet im Eingaberoutine.
              continue;

            mBut.RaiseClick(); //Knopf simuliere aktiven Click.

            for (int i = 0; i < mParent.howToolbar.Items.Count; i++)
            {
              mListButtonItem.Add((ButtonItem)mParent.howToolbar.Items[i].Clone());
            }

            //Das Kommando einmal tatsächlich ausführen um die Howbar zu füllen.
            mParent.PrepareNewCommand(null, mBut);
            // A CmdText command is added after each prepared command and before the second copy of
            // the how-toolbar.
            mParent.mCommands.Add(new Beaver.Commands.Text.CmdText(mParent));

            for (int i = 0; i < mParent.howToolbar.Items.Count; i++)
            {
              mListButtonItem.Add((ButtonItem)mParent.howToolbar.Items[i].Clone());
            }
          }
        }
        //Suchen in der Listenbuttons.
        foreach (ButtonItem mBut in mListButtonItem)
        {
          if ((mBut.Name == but.Name) && (mBut.Text == but.Text))
            return (ButtonItem)mBut.Clone();
        }
        return null;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return null;
      }
    }

    #endregion Globals
  }
}
