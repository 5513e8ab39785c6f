/*
 * Builds and drives the plate section of a DotNetBar whatbar. The constructor fills a tooltip list
 * and a matching icon list from the parent form's menu items. whatbar_Click turns the clicked
 * button's index from beginWhatbarClick into an eWhatPlateButton case, then either calls a plate
 * method on the parent or queues a command on mParent.commandList. whatbar_MouseUp opens setup
 * dialogs on right-click for two of the buttons, and CheckBarVisibility hides buttons according to
 * the WOP_* codes that SoundControl.IsSoundAvailable reports. Because eWhatPlateButton values
 * index mTooltips, mButtons and mWhatBar.Items, the order of the entries and the order of the enum
 * must agree; apart from the constructor, each method logs exceptions through Globals.AddError
 * instead of throwing.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver.Commands;
using Beaver.Commands.Roofs;
using Beaver.Commands.Roofs.Rafter;
using Beaver.Commands.Generell;
using Beaver.Forms.Roof;
using BeaverDll.Common;
using BeaverDll.Sounds;
using System.Drawing;

namespace Beaver.Whatbars
{
    /// <summary>
    /// Holds no state of its own beyond the constants; the lists, the buttons, mWhatBar and mParent
    /// it works on all come from WhatbarBase.
    /// </summary>
    internal class PlateWhatbarContent :WhatbarBase
	{
        /// <summary>
        /// Codes passed to sc.IsSoundAvailable in the two visibility methods; each one decides
        /// whether certain buttons stay shown.
        /// </summary>
        private const short WOP_SFPOLYGON = 7000;
        private const short WOP_SFCUTTING = 7001;
        private const short WOP_SFROOFTRIANGLEPLANE = 7005;
        private const short WOP_SFROOFRECTANGPLANE = 7006;
        private const short WOP_SFBOUNDARYSURFACE = 7013;
        private const short WOP_SFCORNERPLANE = 7020;
        private const short WOP_SFOPENINGBIGDLG = 7022;
        /// <summary>
        /// When this code is available, CheckBarVisibility skips all the other checks and hands
        /// over to CheckBarVisibilityLiberta.
        /// </summary>
        private const short WOP_LIBERTA = 7500;
        private const short WOP_SFCURVEDSHEETS = 7514;

        internal PlateWhatbarContent(MDIParent parent, Bar bar, SuperTooltip tTip)
            : base(parent, bar, tTip)
        {
            // Tooltips are filled before images; setTooltips reads Text and Name from the parent's
            // menu items, so those items must already exist when this runs.
            setTooltips();
            setImages();
        }
        #region abstract methods

        /// <summary>
        /// Adds 13 entries whose positions are what the private methods read back through
        /// mTooltips[(int)eWhatPlateButton.x].HeaderText, so inserting or reordering an entry
        /// shifts the header text that every later button passes to its command.
        /// </summary>
        protected override void setTooltips()
        {           
            // If any Add throws, the remaining entries are skipped and the exception is only
            // logged, leaving the list shorter than the enum.
            try
            {
                mTooltips.Add(new SuperTooltipInfo(mParent.mnuCreatePlate_Par.Text, "",
                    mParent.mnuCreatePlate_Par.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.mnuCreatePlate_Pts.Text, "",
                    mParent.mnuCreatePlate_Pts.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.mnuCreatePlate_Cop.Text, "",
                    mParent.mnuCreatePlate_Cop.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.mnuCreatePlate_Pla.Text, "",
                    mParent.mnuCreatePlate_Pla.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.mnuCreateBasePlate.Text, "",
                    mParent.mnuCreateBasePlate.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemPlateWithWalls.Text, "",
                    mParent.menuItemPlateWithWalls.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCreateRoom.Text, "",
                    mParent.menuItemCreateRoom.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.mnuPlateCreateHole.Text, "",
                    mParent.mnuPlateCreateHole.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemFlaeSpaAuf.Text, "",
                    mParent.menuItemFlaeSpaAuf.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCreCurvSheet.Text, "",
                    mParent.menuItemCreCurvSheet.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                // This is the only entry with a composed key: the curved-sheet item's Name plus
                // "Plus", and the text is the menu text plus the string stored under
                // "Bauabschnitt". CheckBarVisibility looks the item up by this same concatenated
                // key, so the two must match.
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCreCurvSheet.Text +
                    " " + mParent.StrMan.FindStringByKey("Bauabschnitt"), "",
                    mParent.menuItemCreCurvSheet.Name + "Plus", null, null, eTooltipColor.Magenta, true,
                    false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.menuItemCurvedFace.Text, "",
                           mParent.menuItemCurvedFace.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.mnuPolyWizard.Text, "",
                          mParent.mnuPolyWizard.Name, null, null, eTooltipColor.Magenta, true, false, new Size(0, 0)));
   
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Loads 13 embedded icons through the MDIParent type, in the same order as the tooltip
        /// entries; a resource name that does not match an embedded file throws, which stops the
        /// remaining loads.
        /// </summary>
        protected override void setImages()
        {
            try
            {
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Plate.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Plane3P.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.CopySurface.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Plate_Pla.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.BasePlate.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.BasePlateWalls.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Wall.BasePlateRooms.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Hole.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.GlassFields.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.CurvedSheets.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.CurvedSheetsPlus.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Roof.CurvedFace.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.PolyWizard.ico"));

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The value from beginWhatbarClick selects the case; any value that matches no case falls
        /// through the switch and does nothing.
        /// </summary>
        protected override void whatbar_Click(object sender, EventArgs e)
        {
            try
            {
                switch (beginWhatbarClick(sender))
                {
                    case (int)eWhatPlateButton.paralelogram: // plate parellelogramm

                        mParent.commandList.Add(new CmdInsertComponent(mParent, eComponentTyp.plate));
                        break;

                    // The three CreatePlate calls differ only in their flags: (false, false,
                    // false) for three points, (true, false, false) for copying a surface and
                    // (false, true, false) for a hole.
                    case (int)eWhatPlateButton.Plate_Pts: // plate 3 points

                        mParent.CreatePlate(false, false, false, sender);

                        break;
                    case (int)eWhatPlateButton.Plate_Cop: // copy surface

                        mParent.CreatePlate(true, false, false, sender);

                        break;
                    case (int)eWhatPlateButton.Plate_Pla: //floor plate

                        mParent.CreateFloorPlate (sender);
                        break;
                    case (int)eWhatPlateButton.basePlate://BasePlate

                        mParent.CreateBasePlate(sender);
                        break;
                    case (int)eWhatPlateButton.basePlateWalls://BasePlateWalls

                        CreateBasePlateWithWalls(sender);
                        break;
                    case (int)eWhatPlateButton.basePlateRooms://RoomPlates

                        CreateRoomPlates(sender);
                        break;
                    case (int)eWhatPlateButton.createHole://create hole

                        mParent.CreatePlate(false, true, false, sender);
                        break;
                    case (int)eWhatPlateButton.createGlassFields://create Glasses for Rafters

                        CreateGlassFields(sender);
                        break;
                    case (int)eWhatPlateButton.createCurvedSheets://create Curved sheets for Rafters

                        CreateCurvedSheets(sender);
                        break;

                    // Uses the same command class as the plain curved-sheets button; only the
                    // header text taken from the tooltip list differs.
                    case (int)eWhatPlateButton.createCurvedSheetsPlus://create curved sheets for building stages with Rafters(Dachüberstand)

                        CreateCurvedSheetsPlus(sender);
                        break;

                    case (int)eWhatPlateButton.createCurvedFace://create curved face

                        CreateCurvedFace(sender);
                        break;
                    case (int)eWhatPlateButton.PolyWizard://show poly wizard

                        ShowPolygonWizard();
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Only right-clicks do anything here, and only on the glass-fields and curved-sheets
        /// items; a left click is left to whatbar_Click.
        /// </summary>
        protected override void whatbar_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The item is found by enum index in mWhatBar.Items, so the bar's item order must
                // match eWhatPlateButton for the right button to react.
                if (e.Button == MouseButtons.Right && sender == mWhatBar.Items[(int)eWhatPlateButton.createGlassFields]) // menu CreateRoofGlassesDlg
                {
                    // When favOnOffMItem is checked, the right-click opens no dialog at all.
                    if (!mParent.favOnOffMItem.Checked)
                    {
                        // The dialog is shown modally, and the using block disposes it as soon as
                        // ShowDialog returns.
                        using (CreateRoofGlassesDlg dlg = new CreateRoofGlassesDlg(mParent, -1, null))
                        {
                            dlg.ShowDialog();
                        }
                    }
                }
                if (e.Button == MouseButtons.Right && sender == mWhatBar.Items[(int)eWhatPlateButton.createCurvedSheets]) // menu CurvedSheets
                {
                    if (!mParent.favOnOffMItem.Checked)
                    {
                        using (CreateCurvedSheetsDlg dlg = new CreateCurvedSheetsDlg(mParent, null, false))
                        {
                            dlg.ShowDialog();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        #endregion

        #region private methods
        /// <summary>
        /// Follows the same pattern as the other private create methods: it clears every button's
        /// check, checks its own button so it shows as active, and queues a command built with the
        /// matching tooltip header.
        /// </summary>
        private void CreateBasePlateWithWalls(object sender)
        {
            try
            {
                uncheckAllWhatBtn();
                mButtons[(int)eWhatPlateButton.basePlateWalls].Checked =true;//BasePlateWalls

                // The header text comes from the tooltip entry at the basePlateWalls index, which
                // must therefore correspond to menuItemPlateWithWalls.
                mParent.commandList.Add(new CmdCreateBasePlateWithWalls(mParent,mTooltips[(int)eWhatPlateButton.basePlateWalls].HeaderText));

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        private void CreateRoomPlates(object sender)
        {
            try
            {
                uncheckAllWhatBtn();
                mButtons[(int)eWhatPlateButton.basePlateRooms].Checked = true; //RoomPlates

                mParent.commandList.Add(new CmdCreateRooms(mParent,mTooltips[(int)eWhatPlateButton.basePlateRooms].HeaderText));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        //creation of Glasses For Rafter
        private void CreateGlassFields(object sender)
        {
            try
            {
                uncheckAllWhatBtn();
                mButtons[(int)eWhatPlateButton.createGlassFields].Checked =true;

                mParent.commandList.Add(new CmdHowInsertRafterGlasses(mParent, 
                    mTooltips[(int)eWhatPlateButton.createGlassFields].HeaderText));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        //creation of curved sheets for Rafter
        private void CreateCurvedSheets(object sender)
        {
            try
            {
                uncheckAllWhatBtn();
                mButtons[(int)eWhatPlateButton.createCurvedSheets].Checked = true;

                mParent.commandList.Add(new CmdCreateCurvedSheetsBase(mParent,
                    mTooltips[(int)eWhatPlateButton.createCurvedSheets].HeaderText));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Shares CmdCreateCurvedSheetsBase with CreateCurvedSheets; the command receives the
        /// "Plus" tooltip header instead of the plain one.
        /// </summary>
        private void CreateCurvedSheetsPlus(object sender)
        {
            try
            {
                uncheckAllWhatBtn();
                mButtons[(int)eWhatPlateButton.createCurvedSheetsPlus].Checked = true;

                mParent.commandList.Add(new CmdCreateCurvedSheetsBase(mParent,
                    mTooltips[(int)eWhatPlateButton.createCurvedSheetsPlus].HeaderText));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Show the Polygon Wizard
        /// </summary>
        private void ShowPolygonWizard()
        {
            try
            {
                // The early return comes before uncheckAllWhatBtn, so with no active child window
                // the button states stay exactly as they were and no command is queued.
                if(mParent.ActiveChild==null)
                {
                    return;
                }

                uncheckAllWhatBtn();
                mButtons[(int)eWhatPlateButton.PolyWizard].Checked = true;
                mParent.commandList.Add(new CmdPolygonWizard(mParent,
                    mTooltips[(int)eWhatPlateButton.PolyWizard].HeaderText));


            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

		/// <summary>
        /// Create Curved Face
        /// </summary>
        /// <param name="sender">object</param>
        private void CreateCurvedFace(object sender)
        {
            try
            {
                // Unlike the other create methods, the command queued below gets no tooltip
                // header, only the parent.
                uncheckAllWhatBtn();
                mButtons[(int)eWhatPlateButton.createCurvedFace].Checked = true;
                //For FacePlate mouse click event
                mParent.commandList.Add(new CmdHowFaceObj(mParent));
               
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion

        #region virtual methods
        /// <summary>
        /// Liberta beinhaltet ein Softwarepakt aus mehrere Einzlepakets, daher müssen die Unsichbarkeiten 
        /// oder Sichtbarkeiten der Währungsleiste und Menüpunkte nochmals anhand der vorhandenen Softwarepaket 
        /// neu einstellen.
        /// </summary>
        /// <param name="sc"></param>
        private void CheckBarVisibilityLiberta(SoundControl sc)
        {
            // First hides every item and blocks customizing for it, then shows the two
            // curved-sheet items again only when WOP_SFCURVEDSHEETS is available, so at most those
            // two stay visible.
            try
            {                
                for (int n = 0; n < mWhatBar.Items.Count; n++)
                {
                    // The chained assignment sets CanCustomize to false and then gives Visible
                    // that same value.
                    mWhatBar.Items[n].Visible = mWhatBar.Items[n].CanCustomize = false;
                }

                if(sc.IsSoundAvailable(WOP_SFCURVEDSHEETS))
                {
                    mWhatBar.Items[mParent.menuItemCreCurvSheet.Name].Visible = mWhatBar.Items[mParent.menuItemCreCurvSheet.Name].CanCustomize = true;
                    // The key must be built exactly as in setTooltips (Name + "Plus"); otherwise
                    // the string indexer will not find the item.
                    mWhatBar.Items[mParent.menuItemCreCurvSheet.Name + "Plus"].Visible = mWhatBar.Items[mParent.menuItemCreCurvSheet.Name + "Plus"].CanCustomize = true;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// This method only ever hides items, never shows them, so any item it leaves alone keeps
        /// the visibility it already had. Example: with only WOP_SFBOUNDARYSURFACE available, the
        /// outer block is entered, the Pts and hole items survive the inner check, and the base
        /// plate, floor plate, copy, wizard, room, curved-face, walls, FlaeSpaAuf and both
        /// curved-sheet items are hidden.
        /// </summary>
        internal override void CheckBarVisibility(SoundControl sc)
        {

            try
            {
                // Returning here also skips the final line that sets mWhatBar.Visible to true.
                if (sc.IsSoundAvailable(WOP_LIBERTA))
                {
                    CheckBarVisibilityLiberta(sc);
                    return;
                }

                string temStr = "";

                temStr = mParent.mnuCreatePlate_Par.Name;
                // The parallelogram button is hidden whenever this branch runs, whatever codes are
                // available.
                mWhatBar.Items[temStr].Visible = mWhatBar.Items[temStr].CanCustomize = false;          
                // The outer block is entered only when none of POLYGON, CUTTING and CORNERPLANE is
                // available; having any one of them keeps all the items below visible.
                if (!sc.IsSoundAvailable(WOP_SFPOLYGON) && !sc.IsSoundAvailable(WOP_SFCUTTING) &&
                    !sc.IsSoundAvailable(WOP_SFCORNERPLANE) )
                {
                    // The three-point and hole items need one more code: they are hidden only if
                    // OPENINGBIGDLG and BOUNDARYSURFACE are both missing as well.
                    if (!sc.IsSoundAvailable(WOP_SFOPENINGBIGDLG) &&
                        !sc.IsSoundAvailable(WOP_SFBOUNDARYSURFACE))
                    {
                        temStr = mParent.mnuCreatePlate_Pts.Name;
                        mWhatBar.Items[temStr].Visible = mWhatBar.Items[temStr].CanCustomize = false;

                        temStr = mParent.mnuPlateCreateHole.Name;
                        mWhatBar.Items[temStr].Visible = mWhatBar.Items[temStr].CanCustomize = false;
                    }

                    temStr = mParent.mnuCreateBasePlate.Name;
                    mWhatBar.Items[temStr].Visible = mWhatBar.Items[temStr].CanCustomize = false;

                    temStr = mParent.mnuCreatePlate_Pla.Name;
                    mWhatBar.Items[temStr].Visible = mWhatBar.Items[temStr].CanCustomize = false;

                    temStr = mParent.mnuCreatePlate_Cop.Name;
                    mWhatBar.Items[temStr].Visible = mWhatBar.Items[temStr].CanCustomize = false;

                    temStr = mParent.mnuPolyWizard.Name;
                    mWhatBar.Items[temStr].Visible = mWhatBar.Items[temStr].CanCustomize = false;

                    temStr = mParent.menuItemCreateRoom.Name;
                    mWhatBar.Items[temStr].Visible = mWhatBar.Items[temStr].CanCustomize = false;
                    
                    // Curved face is hidden only when neither roof-plane code is available; if
                    // either one is available it stays visible even inside this block.
                    if(!sc.IsSoundAvailable(WOP_SFROOFTRIANGLEPLANE) &&
                        !sc.IsSoundAvailable(WOP_SFROOFRECTANGPLANE))
                    {
                        temStr = mParent.menuItemCurvedFace.Name;
                        mWhatBar.Items[temStr].Visible = mWhatBar.Items[temStr].CanCustomize = false;
                    }


                }

                // These last three checks run regardless of the block above. For example, with
                // POLYGON missing but CUTTING available, the walls item stays visible, FlaeSpaAuf
                // stays only if CORNERPLANE is available, and both curved-sheet items are hidden.
                if (!sc.IsSoundAvailable(WOP_SFPOLYGON) && !sc.IsSoundAvailable(WOP_SFCUTTING))
                {
                    temStr = mParent.menuItemPlateWithWalls.Name;
                    mWhatBar.Items[temStr].Visible = mWhatBar.Items[temStr].CanCustomize = false;
                }

                if (!sc.IsSoundAvailable(WOP_SFPOLYGON) && !sc.IsSoundAvailable(WOP_SFCORNERPLANE))
                {
                    mWhatBar.Items[mParent.menuItemFlaeSpaAuf.Name].Visible = mWhatBar.Items[mParent.menuItemFlaeSpaAuf.Name].CanCustomize = false;
                }

                if (!sc.IsSoundAvailable(WOP_SFPOLYGON))
                {
                    mWhatBar.Items[mParent.menuItemCreCurvSheet.Name].Visible = mWhatBar.Items[mParent.menuItemCreCurvSheet.Name].CanCustomize = false;
                    mWhatBar.Items[mParent.menuItemCreCurvSheet.Name + "Plus"].Visible = mWhatBar.Items[mParent.menuItemCreCurvSheet.Name + "Plus"].CanCustomize = false;
                }

                // The whole bar is switched on after the individual items have been adjusted; the
                // WOP_LIBERTA path never reaches this line.
                mWhatBar.Visible = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }


        #endregion
	}
}
