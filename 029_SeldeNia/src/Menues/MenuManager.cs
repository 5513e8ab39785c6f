/*
 * Builds a nested DotNetBar menu of ButtonItem entries for the plugin and decides which entries
 * are shown or enabled, based on which numbered sounds mPlugInHRB.mSounder reports as available.
 * CreateHRBMainMenue creates the root HRBMenu and its top-level submenus, keeps references to them
 * in fields, and ends by calling LicenseTheMenue; CheckMenu runs the section checks again later
 * with an extra sound value. The checks find entries by the name strings given when they are
 * created, so each name and its lookup must match exactly. Click handlers send the chosen action
 * to the ButtonManager (an index pair through SetIndexes plus a how-button object in
 * mButtMan.mHowbutton), to mPlugInHRB.ActiveHrbCommand, or to a dialog. Many methods catch every
 * exception and pass it to Globals.AddError instead of rethrowing.
 */
namespace SeldeNia.Menues
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using BeaverDll.Common;
    using SeldeNia.HrbButtons;
    using SeldeNia.HrbCommands.Edit;
    using SeldeNia.HRBForms.Walls;
    using SeldeNia.HrbCommands;
    using SeldeNia.HrbButtons.Howbuttons;
    using SeldeNia.HRBForms.Generell;

    /// <summary>
    /// Diese Klasse beinhaltet die gesamte Menüführung für die HRB in der BricscadCAD-Menüreihe
    /// </summary>
    internal partial class MenuManager
    {
        /// <summary>
        /// Der Button für das HRC Menü wird erzeugt
        /// </summary>
        private ButtonItem HRBCeilingMenu;

        /// <summary>
        /// defines the parentPlugIn Hrb
        /// </summary>
        private Plugin mPlugInHRB;

        /// <summary>
        /// ButtonManager is initalized as null for test of initialization
        /// </summary>
        private ButtonManager mButtMan = null;

        /// <summary>
        /// Subitem för HRB ClickHowBt
        /// </summary>
        private ButtonItem HRBMenu = null;
        /// <summary>
        /// The top-level submenus under HRBMenu; each is assigned in CreateHRBMainMenue. The Check_
        /// methods read these fields directly, so they are usable only after CreateHRBMainMenue has
        /// passed the point where each one is created. Before that, a check meets null, the
        /// exception lands in that check's own catch, and the rest of that check is skipped.
        /// </summary>
        private ButtonItem HRBSettingsMenu = null;
        private ButtonItem HRBWallsMenu = null;
        private ButtonItem HRBPartitionMenu = null;
        private ButtonItem HRBElements = null;
        private ButtonItem HRBPolygons = null;
        /// <summary>
        /// mToLayer, mStudCompensator and mLoadingPlan are leaf entries hung straight on HRBMenu
        /// with no sub-items, while mWorking is a submenu. Keeping them in fields lets the checks
        /// hide them without a name lookup.
        /// </summary>
        private ButtonItem mToLayer = null;
        private ButtonItem mWorking = null;
        private ButtonItem mStudCompensator = null;
        private ButtonItem mLoadingPlan = null;
        
        /// <summary>
        /// Initializes a new instance of the MenuManager class
        /// </summary>
        /// <param name="parentPlug">The parent Plugin (HRB)</param>
        public MenuManager(Plugin parentPlug)
        {
            // With a null parent the constructor returns early and leaves mPlugInHRB and mButtMan
            // null. CreateHRBMainMenue then fails at its first resource lookup, logs through
            // Globals.AddError and returns null. Some handlers test mPlugInHRB for null; none test
            // mButtMan. mButtMan holds the reference butMan had at construction time, so a
            // ButtonManager assigned to the plugin later is not seen here.
            if (parentPlug == null) return;
            // get the hrb plugin
            mPlugInHRB = parentPlug;

            // Get the button manager
            mButtMan = mPlugInHRB.butMan;
        }

        /// <summary>
        /// Erstellt einen Menüeintrag mit Text, Name, Click-Handler und Bild.
        /// </summary>
        private ButtonItem makeMenuButtonItem(string text, string name, EventHandler click, Image image)
        {
            // The first constructor argument is the item name and the second is the displayed
            // text. The name is the key that the check methods later pass to SubItems["..."], so
            // it must match those lookups character for character.
            ButtonItem item = new ButtonItem(name, text);
            // The image is assigned as given, without the size×size scaling used for top-level
            // entries. Null is accepted and is used for the numbering, convert and check entries
            // of the walls submenu.
            item.Image = image;
            // The container entries (Window, Door, DeleteAperture, CreatePartition,
            // DeletePartition) pass null here because they have no handler of their own; their
            // commands sit on their sub-items.
            item.Click += click;
            return item;
        }

        /// <summary>
        /// Die Funktion erstellt die Menüstruktur der Schaltflächen in der BricsCad-Menüreihe.
        /// Alle Ausgaben als Unicode.String
        /// </summary>
        /// <returns>Returns the Buttonitem HRB </returns>
        public ButtonItem CreateHRBMainMenue()
        {
            // Any exception while building is logged and the method returns null. Fields assigned
            // before the failure keep their partly built items, and LicenseTheMenue is not
            // reached.
            try
            {
                #region MainMenu HRB
                // This root item is what the caller receives. Its display text comes from the
                // resource manager under key "HRB". Ten entries are added to it below, and the
                // order of the SubItems.Add calls is the display order.
                HRBMenu = new ButtonItem(
                    "btnHRB",                                                   // name
                    mPlugInHRB.GetStringFromResMan("HRB"));       // string value from resource manager

                // The square size comes from Raltalia.GetButtonSize and is reused to scale every
                // top-level image except the walls image, which builds the same size inline. For
                // example, a value of 32 gives 32×32 icons.
                Size size = new Size(
                    mPlugInHRB.Raltalia.GetButtonSize,
                    mPlugInHRB.Raltalia.GetButtonSize);

                // The settings submenu is the first child of HRBMenu. Check_N_schichtige_Wand
                // hides all of it when sound 7500 is available, and CheckMenu hides it when none
                // of 7000, 7001, 7020 and 7006 are available.
                HRBSettingsMenu = new ButtonItem(
                    "btnSettings",
                    mPlugInHRB.GetStringFromResMan("Settings"));

                // The icon is read as an embedded resource located through the Plugin type. The
                // outer new Bitmap(image, size) makes a copy scaled to size×size, so the displayed
                // image follows GetButtonSize whatever the icon's native size.
                HRBSettingsMenu.Image = new Bitmap(
                    (Bitmap)new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Toolbox.ico"), size);

                // Tag receives a second, unscaled load of the same icon. Nothing in this class
                // reads Tag.
                HRBSettingsMenu.Tag = new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Toolbox.ico");

                // The submenu is attached to the root before its children are added; both orders
                // give the same tree, because the children are added to HRBSettingsMenu itself.
                HRBMenu.SubItems.Add(HRBSettingsMenu);
                // Check_N_schichtige_Wand disables "btnNewLayerSettings", leaving it visible but
                // not clickable, when none of 7001, 7020 and 7006 are available. The click goes to
                // Click_NewWallType, which sets indexes (0, 4).
                HRBSettingsMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("NewLayerSettings"), 
                    "btnNewLayerSettings", 
                    new EventHandler(Click_NewWallType), 
                    new Bitmap(new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LayerDef.ico"))));

                // Check_N_schichtige_Wand hides "btnEditLayerSettings" when none of 7000, 7001,
                // 7006 and 7020 are available. Clicking runs Click_EditWallType with indexes (0,
                // 5).
                HRBSettingsMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("EditLayerSettings"),
                    "btnEditLayerSettings",
                    new EventHandler(Click_EditWallType),
                    new Bitmap(new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LayerDefEdit.ico"))));

                // Check_Wandanschluesse disables "btnDefineCornerSystem", together with the
                // partition menu's "btnCreateConnection", when none of 7001, 7020 and 7006 are
                // available.
                HRBSettingsMenu.SubItems.Add(makeMenuButtonItem(
                     mPlugInHRB.GetStringFromResMan("DefineCornerSystem"),
                     "btnDefineCornerSystem",
                     new EventHandler(Click_DefineCornerSystem),
                     new Bitmap(new Bitmap(typeof(Plugin), "HrbImages.BtnImages.anschlussEdit.ico"))));
                
               // The resource key "CordnerImpExp" and the name "btnCornerImExp" are used exactly
               // as spelled. Check_Wandanschluesse looks up "btnCornerImExp" and disables it
               // whenever sound 7001 is missing.
               HRBSettingsMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CordnerImpExp"),
                    "btnCornerImExp",
                    new EventHandler(ClickCornerImExp),
                    new Bitmap(new Bitmap(typeof(Plugin), "HrbImages.BtnImages.btnCornderImExp.ico"))));
                #endregion

                #region MainMenu Walls
                // The walls submenu is the second child of HRBMenu and holds eleven entries.
                // CheckMenu may hide the whole submenu depending on its sound argument.
                HRBWallsMenu = new ButtonItem(
                    "btnWalls", 
                    mPlugInHRB.GetStringFromResMan("Walls"));

                // The same scaling as the shared size variable, but with the Size built inline
                // from GetButtonSize; the result is the same square.
                HRBWallsMenu.Image= new Bitmap(
                    (Bitmap)new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Wall.ico"), 
                    new Size(
                        mPlugInHRB.Raltalia.GetButtonSize, 
                        mPlugInHRB.Raltalia.GetButtonSize));

                HRBWallsMenu.Tag= new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Wall.ico");

                // Walls goes in after Settings, so it is displayed second. ShowHRBMenu walks the
                // root's children in this order, but it returns as soon as it finds any usable
                // entry, so the order does not change its result.
                HRBMenu.SubItems.Add(HRBWallsMenu);

               // "btnNewWalls" starts the wall generator with indexes (0, 0).
               // Check_N_schichtige_Wand hides it when none of 7000, 7001, 7006 and 7020 are
               // available.
               HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("NewWalls"), 
                    "btnNewWalls", 
                    new EventHandler(Click_CreateWalls), 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.InsertWall.ico")));

               // CheckMenu disables "btnWallToRoof" rather than hiding it, and only when its sound
               // argument is outside its list of accepted values and is not 7022.
               HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("WallToRoof"),
                    "btnWallToRoof",
                    new EventHandler(Click_AdjustToRoof),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Btn_ViewFront.ico")));

                // Check_N_schichtige_Wand hides "btnSwapWall" under the same condition as
                // "btnNewWalls". Its handler uses indexes (0, 2).
                HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("SwapWall"), 
                    "btnSwapWall", 
                    new EventHandler(Click_SwapWall), 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.spinPlane.ico")));

               // Its handler, Click_EditSingleWallType, uses indexes (0, 3).
               // Check_N_schichtige_Wand hides it when none of 7000, 7001, 7006 and 7020 are
               // available.
               HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("EditSingleWallType"),
                    "btnEditSingleWallType",
                    new EventHandler(Click_EditSingleWallType),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.EditLayerDef.ico")));
                
               // This entry shares the InsertWall icon with "btnNewWalls". Its handler creates a
               // CmdEditWalls command instead of a how-button object. It is hidden when none of
               // 7001, 7020 and 7006 are available.
               HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("EditWalls"),
                    "btnEditWalls",
                    new EventHandler(Click_EditWalls),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.InsertWall.ico")));

                // Check_N_schichtige_Wand hides "btnWallToSolidWall" only when all four of 7001,
                // 7000, 7006 and 7005 are missing; a single one of them keeps it visible.
                HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                     mPlugInHRB.GetStringFromResMan("WallToSolidWall"),
                     "btnWallToSolidWall",
                     new EventHandler(Click_SolidWall),
                     new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Wall.ico")));
                
               // The item name "btnChangeWallDef" differs from its resource key; the name is what
               // Check_N_schichtige_Wand looks up, and it hides the entry when both 7001 and 7020
               // are missing.
               HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("ChangeSingleWallType"),
                    "btnChangeWallDef",
                    new EventHandler(Click_ChangeSingleWallType),
                    new Bitmap(typeof(Plugin),"HrbImages.BtnImages.ChangeWallDef.ico")));

                // This entry is shown only while sound 7001 is available. Check_N_schichtige_Wand
                // hides it otherwise.
                HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("SaveWallDef"),
                    "btnSaveExistWallDefinition",
                    new EventHandler(Click_SaveExistWallDefinition),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.SaveWallDef.ico")));

                 // This entry has a null image. Its handler runs a CmdNumberationWalls command and
                 // then calls KillCurrentHrbCommand within the same click.
                 HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                     mPlugInHRB.GetStringFromResMan("numberationWalls"),
                     "btnNumberationWalls",
                     new EventHandler(Click_NumberationWalls),
                     null));

                 // "btnConvertWalls" can be hidden from two places: Check_N_schichtige_Wand hides
                 // it when 7500 is available, and CheckMenu hides it for sound arguments outside
                 // its accepted list.
                 HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                     mPlugInHRB.GetStringFromResMan("ConvertWalls"),
                     "btnConvertWalls",
                     new EventHandler(Click_ConvertWalls),
                     null));
                
                 // The name "btnCheckWallLength" belongs to the entry whose handler opens
                 // CheckWallDlg without blocking. It is hidden when both 7001 and 7020 are
                 // missing.
                 HRBWallsMenu.SubItems.Add(makeMenuButtonItem(
                     mPlugInHRB.GetStringFromResMan("TestWall"),
                     "btnCheckWallLength",
                     new EventHandler(Click_CheckWalls),
                     null));
                #endregion

                #region Menu Balkendecke
                // The beam ceiling submenu is the third child of HRBMenu. Unlike the other
                // submenus, its visibility is set outright by Check_Balkendecke, so that check can
                // show it again as well as hide it.
                HRBCeilingMenu = new ButtonItem(
                    "btnBeamCeiling",
                    mPlugInHRB.GetStringFromResMan("BeamCeiling"));

                // The icon is scaled to the shared size like the other top-level images.
                HRBCeilingMenu.Image = new Bitmap(
                    (Bitmap)new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Balkendecke.ico"), size);

                HRBCeilingMenu.Tag = new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Balkendecke.ico");

                // The ceiling entries below are never looked up by name in the checks; the submenu
                // is shown or hidden as a whole.
                HRBMenu.SubItems.Add(HRBCeilingMenu);

                // Each create and edit handler here first calls mButtMan.BeamCeilingGenBtn_Click
                // and then the matching click method on mButtMan.mBeamCeilingTB.
                HRBCeilingMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreateCeiling"),
                    "btnCreateCeiling",
                    new EventHandler(Click_CreateBeamCeiling),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LayerDef_C.ico")));

                HRBCeilingMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("EditCeiling"),
                    "btnEditCeiling",
                    new EventHandler(Click_EditBeamCeiling),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LayerDefEdit_C.ico")));

                // The create-aperture entry reuses the PolyAdd icon also used by the polygon
                // menu's "btnPolyAddPoly".
                HRBCeilingMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreateAperture"),
                    "btnCreateAperture",
                    new EventHandler(Click_CreateCeilingAperture),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PolyAdd.ico")));

                HRBCeilingMenu.SubItems.Add(makeMenuButtonItem(
                     mPlugInHRB.GetStringFromResMan("EditAperture"),
                     "btnEditAperture",
                     new EventHandler(Click_EditCeilingAperture),
                     new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Polyedit.ico")));
                
                // Unlike its siblings, the delete entry goes through the delete generator
                // (Raltalia.ClickDelGenBtn) and sets a CmdDeleteCeilingAperture command instead of
                // using mBeamCeilingTB.
                HRBCeilingMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DelCeilAperture"),
                    "btnDelCeilAperture",
                    new EventHandler(Click_DeleteCeilingAperture),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PolyDel.ico")));
                
                #endregion

                #region Menü Fenster und Türen
                // The windows and doors submenu is the fourth child of HRBMenu.
                // Check_Fenster_Tueren hides it entirely when none of its eleven window sounds is
                // available.
                HRBElements = new ButtonItem(
                    "menuItemWindAndDoor",
                    mPlugInHRB.GetStringFromResMan("WindAndDoor"));
                
                HRBElements.Image = new Bitmap(
                    (Bitmap)new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Window2.ico"),
                    size);

                HRBElements.Tag= new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Window2.ico");

                HRBMenu.SubItems.Add(HRBElements);

               // The Window container is the first entry added here, so it sits at index 0. The
               // next three calls reach it through SubItems[0], so inserting an entry before it
               // would attach them to the wrong parent.
               HRBElements.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("Window"), 
                    "btnWindow", 
                    null, 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Window2.ico")));

               // All three window leaves hand the clicked ButtonItem to mButtMan.windowTB and set
               // indexes (1, 0).
               HRBElements.SubItems[0].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("WindowFree"),
                    "btnWindowFree", 
                    new EventHandler(Click_CreateFreeWindowWithMouse),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.WindowFree2.ico")));

                // Check_Fenster_Tueren disables "btnWindowBetweenPoint" when none of 7001, 7020
                // and 7006 are available, even though the rest of the window menu stays usable.
                HRBElements.SubItems[0].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("WindowBetweenPoint"),
                    "btnWindowBetweenPoint", 
                    new EventHandler(Click_CreateWindowBetweenPoint), 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.WindowBtwPts.ico")));
                
                HRBElements.SubItems[0].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("EditWindow"), 
                    "btnEditWindow", 
                    new EventHandler(Click_EditWindow), 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.WindowEdit2.ico")));

               // The Door container is added second and sits at index 1; the door leaves below
               // rely on SubItems[1].
               HRBElements.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("Door"),
                    "btnDoor",
                    null, 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Door2.ico")));

               // The door leaves work like the window leaves but set indexes (1, 1).
               HRBElements.SubItems[1].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DoorFree"), 
                    "btnDoorFree", 
                    new EventHandler(Click_CreateFreeDoorWithMouse),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.DoorFree2.ico")));

               // "btnDoorBetweenPoint" is disabled together with "btnWindowBetweenPoint" under the
               // same condition in Check_Fenster_Tueren.
               HRBElements.SubItems[1].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DoorBetweenPoint"), 
                    "btnDoorBetweenPoint",
                    new EventHandler(Click_CreateDoorBetweenPoint), 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.DoorBtwPts2.ico")));

               HRBElements.SubItems[1].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("EditDoor"), 
                    "btnEditDoor", 
                    new EventHandler(Click_EditDoor), 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.DoorEdit2.ico")));
                
               // The Add call returns the new entry's position. That is 2 here, after Window at 0
               // and Door at 1, and Pos is used to attach the delete leaves to this container
               // without hard-coding the index.
               int Pos = HRBElements.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DeleteAperture"), 
                    "btnDeleteAperture", 
                    null, 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.WindowDel2.ico")));

               // Every aperture delete leaf sets indexes (1, 5) and installs a fresh HowDelWindow.
               // Except for the single delete, each one then passes a key to ClickHowBt.
               HRBElements.SubItems[Pos].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DelAllAp"),
                    "btnDelAllAp",
                    new EventHandler(Click_DeleteApertureAll),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.WindowDel2All.ico")));
                
               HRBElements.SubItems[Pos].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DelSingleAp"),
                    "btnDelSingleAp",
                    new EventHandler(Click_DeleteAperture),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.WindowDel2.ico")));
                
               // "btnDelByStorey" and "btnDelByBuildSec" are also used as names in the partition
               // delete submenu. Lookups are scoped to one SubItems collection, and
               // Check_WandTeilung searches only the partition one, so these aperture entries are
               // unaffected by it.
               HRBElements.SubItems[Pos].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DelByStorey"),
                    "btnDelByStorey",
                    new EventHandler(Click_DeleteApertureStorey),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.FromStorey.ico")));
                
               HRBElements.SubItems[Pos].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DelByBuildSec"),
                   "btnDelByBuildSec",
                   new EventHandler(Click_DeleteApertureBuildSec),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.FromBuildSec.ico")));
                #endregion

                #region Menu Wandanschlüsse und Wandteilung
                // The partition submenu carries the name "btnCreatePartition", the same as its
                // first child. HRBPartitionMenu.SubItems["btnCreatePartition"] searches the
                // children, so Check_WandTeilung finds the child container.
                HRBPartitionMenu = new ButtonItem(
                    "btnCreatePartition",
                    mPlugInHRB.GetStringFromResMan("Partition"));

                HRBPartitionMenu.Image = new Bitmap(
                    (Bitmap)new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Part.ico"),
                    size);

                HRBPartitionMenu.Tag= new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Part.ico");

                HRBMenu.SubItems.Add(HRBPartitionMenu);

                // The create container is at index 0 and the delete container at index 1; the leaf
                // additions below and the lookups in Check_WandTeilung depend on this.
                HRBPartitionMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreatePartition"),
                    "btnCreatePartition",
                    null,
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PartAll.ico")));

                // The name "btnCreateAllPartitin" is looked up in Check_WandTeilung, and the
                // handler passes the same "CreateAllPartitin" spelling to the how-button as its
                // key.
                HRBPartitionMenu.SubItems[0].SubItems.Add(makeMenuButtonItem(
                   mPlugInHRB.GetStringFromResMan("CreateAllPartitin"),
                   "btnCreateAllPartitin",
                   new EventHandler(Click_CreateAllWallPartition),
                   new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PartAll.ico")));

                // The single-partition leaf is disabled only when ForSingleWallPart is false in
                // Check_WandTeilung.
                HRBPartitionMenu.SubItems[0].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreateSinglePartition"),
                    "btnCreateSinglePartition",
                    new EventHandler(Click_CreateSingleWallPartition),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PartSingle.ico")));

                // Delete container at index 1; its four leaves are all looked up by name in
                // Check_WandTeilung.
                HRBPartitionMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DeletePartition"),
                    "btnDeletePartition",
                    null, 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PartDel.ico")));

                // Each delete leaf reuses the current HowDelPartition if there is one, then passes
                // its key and sets indexes (1, 3).
                HRBPartitionMenu.SubItems[1].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DeleteAllWalls"),
                    "btnDeleteAllWalls",
                    new EventHandler(Click_DeleteAllWalls),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PartDelAll.ico")));

                HRBPartitionMenu.SubItems[1].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DeleteSingleWall"),
                    "btnDeleteSingleWall",
                    new EventHandler(Click_DeleteSingleWall),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PartDelSingle.ico")));
                
                HRBPartitionMenu.SubItems[1].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DelByStorey"),
                    "btnDelByStorey",
                    new EventHandler(Click_DeleteAllWallsStorey), 
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.FromStorey.ico")));
                
                HRBPartitionMenu.SubItems[1].SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DelByBuildSec"),
                    "btnDelByBuildSec",
                    new EventHandler(Click_DeleteAllWallsBuildSec),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.FromBuildSec.ico")));

                // "btnCreateConnection" is a leaf directly in the partition submenu, at index 2,
                // with no container. Check_Wandanschluesse disables it, and its handler sets
                // indexes (1, 4).
                HRBPartitionMenu.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreateConnection"),
                    "btnCreateConnection",
                    new EventHandler(Click_CreateCornerSystem),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.anschluss.ico")));
                #endregion

                #region Menu Polygonbearbeitung

                // The polygon submenu is the sixth child of HRBMenu. Check_N_schichtige_Wand hides
                // it entirely when none of 7000, 7001, 7006 and 7020 are available, and
                // Check_PolyWorking only disables three of its entries.
                HRBPolygons = new ButtonItem(
                     "btnPolyworking",
                      mPlugInHRB.GetStringFromResMan("polyworking"));

                HRBPolygons.Image = new Bitmap(
                    (Bitmap)new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Polyedit.ico"), 
                    size);

                HRBPolygons.Tag = new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Polyedit.ico");

                HRBMenu.SubItems.Add(HRBPolygons);

                 // Every polygon leaf keeps an existing HowEditPoly if present, passes a key to
                 // ClickHowBt, and then sets indexes (2, 0).
                 HRBPolygons.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("MovePoly"),
                    "btnPolyMovePoly",
                    new EventHandler(Click_MovePolygon),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PolyMove.ico")));

                 HRBPolygons.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("AddPoly"),
                    "btnPolyAddPoly",
                    new EventHandler(Click_AddPolygon),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PolyAdd.ico")));

                 HRBPolygons.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("RemovePoly"),
                    "btnPolyRemovePoly",
                    new EventHandler(Click_RemovePolygon),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PolyDel.ico")));

                 HRBPolygons.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("MovePolyEdge"),
                    "btnPolyMovePolyEdge",
                    new EventHandler(Click_MovePolygonEdge),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.MovePolyEdge.ico")));

                 // "btnMovePolyEdgePart", "btnMovePolyEdgeWithPlane" and "btnMovePolyEdgeCrease"
                 // are the three names Check_PolyWorking disables.
                 HRBPolygons.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("MovePolyEdgePart"),
                    "btnMovePolyEdgePart",
                    new EventHandler(Click_MovePolygonEdgePart),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.MovePolyEdge2.ico")));
                
                 HRBPolygons.SubItems.Add(makeMenuButtonItem(
                     mPlugInHRB.GetStringFromResMan("PolyEdgePlane"),
                     "btnMovePolyEdgeWithPlane",
                     new EventHandler(Click_PolyEdgePlane),
                     new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PolyEdgePlane.ico")));

                 HRBPolygons.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("PolyEdgeCrease"),
                    "btnMovePolyEdgeCrease",
                    new EventHandler(Click_PolyEdgeCrease),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PolyEdgeCrease.ico")));

                 // The key passed to ClickHowBt for this entry is "EditPolyEdgeType", which
                 // differs in case from the resource key used here.
                 HRBPolygons.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("editPolyEdgeType"),
                    "btnEditPolyEdgeType",
                    new EventHandler(Click_EditPolygonEdgeType),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PolyEditEdgeType.ico")));
                #endregion
                
                #region Menu Allgemeine Bearbeitung

                // This general-editing submenu holds 26 entries and uses the same Toolbox icon as
                // the settings submenu. CheckMenu sets its visibility through Check_Working from
                // whether any entry stayed visible.
                mWorking = new ButtonItem(
                    "btnWorking",
                    mPlugInHRB.GetStringFromResMan("working"));

                mWorking.Image = new Bitmap(
                   (Bitmap)new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Toolbox.ico"),
                   size);

                mWorking.Tag = new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Toolbox.ico");

                // mWorking is added to HRBMenu before its entries are created; entries added
                // afterwards still appear because they go into mWorking.SubItems itself.
                HRBMenu.SubItems.Add(mWorking);

                // Each entry of this submenu routes to a HowWorking how-button with its own key
                // and indexes (2, 1). The key strings do not always equal the item names, e.g.
                // "btnTrimWithNotch" sends "TrimAndNotch".
                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("SetMarking"),
                    "btnSetMarking",
                    new EventHandler(Click_ToMarking),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.MarkAdd.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("DeleteMarking"),
                    "btnDeleteMarking",
                    new EventHandler(Click_DeleteMarking),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.MarkDel.ico")));

                // The item name "btnTrimWithNotch" is what Check_WandBearbeitung looks up; the
                // resource key "LapJointSummerSill" only supplies the text.
                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("LapJointSummerSill"),
                    "btnTrimWithNotch",
                    new EventHandler(Click_TrimWithNotch),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LapJoint.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("LapJointSummerSillSingle"),
                    "btnTrimWithNotchSingle",
                    new EventHandler(Click_TrimWithNotchSingle),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LapJointSingle.ico")));

                // "btnSeparateWall" and "btnSeparateWallHorizontal" can be hidden by
                // Check_WandBearbeitung and also by CheckMenu, depending on its sound argument.
                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("SeparateWall"),
                    "btnSeparateWall",
                    new EventHandler(Click_SeparateWall),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.SeparateWall.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("SeparateWallMiddle"),
                    "btnSeparateWallMiddle",
                    new EventHandler(Click_SeparateWallMiddle),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.SeparateWallMiddle.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("SeparateWallHori"),
                    "btnSeparateWallHorizontal",
                    new EventHandler(Click_SeparateWallHorizontal),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.SeparateWallHori.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("SeparateWallHoriWithHigh"),
                    "btnSeparateWallHoriWithHigh",
                    new EventHandler(Click_SeparateWallHorizontalWithHigh),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.SeparateWallHoriWithHigh.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CutCorner"),
                    "btnCutCorner",
                    new EventHandler(Click_CutCorner),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LineCutCorner.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CutT"),
                    "btnCut_T",
                    new EventHandler(Click_CutCorner_T),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LineCut_T.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("UnionWalls"),
                    "btnUnionWall",
                    new EventHandler(Click_UnionWall),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.UnionWall.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("WallNum"),
                    "btnWallNum",
                    new EventHandler(Click_WallNum),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.WallNum.ico")));

                // The item name "btnWallsCut" sends the how-button key "WallCut". CheckMenu hides
                // it when none of 7020, 7001 and 7000 are available.
                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CutWallsInStorey"),
                    "btnWallsCut",
                    new EventHandler(Click_WallCut),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.CreateCutWall.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                   mPlugInHRB.GetStringFromResMan("SetBalancePt"),
                   "btnSetBalancePt",
                   new EventHandler(Click_SetBalancePt),
                   new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Hook.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                   mPlugInHRB.GetStringFromResMan("LapJoinPlateRafter"),
                   "btnLapJoinPlateRafter",
                   new EventHandler(Click_LapJoinPlateRafter),
                   new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LapJointPlateRafter.ico")));
                
                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("LapJoinPlateRafterSel"),
                    "btnLapJoinPlateRafterSel",
                    new EventHandler(Click_LapJoinPlateRafterSel),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LapJointPlateRafterSel.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreatePurlinStud"),
                    "btnStudPurlin",
                    new EventHandler(Click_CreatePurlinStuds),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.StudPurlin.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("SepTimAlong"),
                    "btnSeparateTimber",
                    new EventHandler(Click_SeparateTimberAlong),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.SeparateAlong.ico")));

                // Both plug socket entries are hidden by CheckMenu, together with mLoadingPlan,
                // when both 7020 and 7001 are missing.
                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("PlacePlugSocket"),
                    "btnPlacePlugSockets",
                    new EventHandler(Click_PlacePlugSockets),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.PlugSocket.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("EditPlugSocket"),
                    "btnEditPlugSockets",
                    new EventHandler(Click_EditPlugSockets),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.EditPlugSocket.ico")));

                // The insulation and nogging entries stay visible while either 7001 or 7006 is
                // available; see Check_WandBearbeitung for the extra rule on the free-polygon one.
                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreInsulStorey"),
                    "btnCreateInsulBuildSec",
                    new EventHandler(Click_CreateInsulBuildSec),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.CreateInsulPlus.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreInsul"),
                    "btnCreateInsulSingle",
                    new EventHandler(Click_CreateInsulSingle),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.CreateInsulSingle.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreInsulFreePoly"),
                    "btnCreateInsulFreePoly",
                    new EventHandler(Click_CreateInsulFreePoly),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.CreateInsulFree.ico")));

                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreBlowHole"),
                    "btnPlaceBlowHole",
                    new EventHandler(Click_PlaceBlowHole),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.BlowHole.ico")));
                
                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreNogging"),
                    "btnCreateNogging",
                    new EventHandler(Click_CreateNogging),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Nogging.ico")));
                
                mWorking.SubItems.Add(makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("CreNoggingSingle"),
                    "btnCreateNoggingSingle",
                    new EventHandler(Click_CreateNoggingSingle),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.NoggingSingle.ico")));

                // mToLayer sits inside this region but is added to HRBMenu, not to mWorking. It
                // therefore does not count in Check_Working, and it has no sub-items for
                // ShowHRBMenu to inspect.
                mToLayer = makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("makePackets"),
                    "btnmakePackets",
                    new EventHandler(Click_ToLayer),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.Paketierung.ico"));

                HRBMenu.SubItems.Add(mToLayer);

                // mStudCompensator is hidden by Check_WandBearbeitung when both 7001 and 7020 are
                // missing; its handler opens CollisionDetectionDlg.
                mStudCompensator = makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("WallCollControl"),
                    "btnWallCollControl",
                    new EventHandler(StudCompensator_Click),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.moveCollision.ico"));

                HRBMenu.SubItems.Add(mStudCompensator);

                // mLoadingPlan is hidden by CheckMenu, not by LicenseTheMenue, when both 7020 and
                // 7001 are missing.
                mLoadingPlan = makeMenuButtonItem(
                    mPlugInHRB.GetStringFromResMan("Ladeplan"),
                    "btnLoadingPlan",
                    new EventHandler(LoadingPlan_Click),
                    new Bitmap(typeof(Plugin), "HrbImages.BtnImages.LoadingArea.ico"));

                HRBMenu.SubItems.Add(mLoadingPlan);
                #endregion
                // The visibility checks run only after every item exists, because they reach items
                // through the fields and by name. Running them earlier would hit null fields or
                // missing names.
                LicenseTheMenue();

                // The caller gets the fully built root with visibility already applied, or null if
                // construction threw.
                return HRBMenu;
            }
            catch (Exception Ex)
            {
                // Globals.AddError records the exception instead of rethrowing it, so callers must
                // handle a null return.
                Globals.AddError(Ex);
                return null;
            }
        }

        /// <summary>
        /// Personalize the menu
        /// </summary>
        internal void LicenseTheMenue()
        {
            try
            {
                // Each Check_ method has its own try/catch, so an exception in one check leaves
                // the later checks running. The checks only switch entries off, apart from
                // Check_Balkendecke, which assigns the ceiling menu's visibility outright.
                Check_Wandanschluesse();
                Check_N_schichtige_Wand();
                Check_WandTeilung();
                Check_WandBearbeitung();
                Check_PolyWorking();
                Check_Fenster_Tueren();
                Check_Balkendecke();
                // ShowHRBMenu runs last because it reads the Visible and Enabled flags the checks
                // have just set; hiding the root this way removes the whole menu when nothing
                // usable is left.
                HRBMenu.Visible = ShowHRBMenu();
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Sets the buttons visible or unvisible dependant which licenses are available 
        /// and the skript run preceeding.
        /// </summary>
        /// <param name="sound">The actual licence as short (packed in a sound)</param>
        internal void CheckMenu(short sound)
        {
            // The same section checks as LicenseTheMenue run again, except the polygon check. The
            // sound argument is then compared by value, not through mSounder, and Check_Working
            // runs last; ShowHRBMenu is not called here.
            try
            {
                Check_Wandanschluesse();
                Check_N_schichtige_Wand();
                Check_WandTeilung();
                Check_WandBearbeitung();
                Check_Fenster_Tueren();
                Check_Balkendecke();

                // The settings submenu is hidden when none of 7000, 7001, 7020 and 7006 are
                // available. Nothing here makes it visible again, so an earlier hide stays in
                // effect.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7000)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7020)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7006))
                {
                    HRBSettingsMenu.Visible = false;
                }

                // The block runs for any sound argument outside 7000–7006 and 7020. For example,
                // 7022 enters the block, keeps the walls submenu visible and WallToRoof enabled,
                // but still hides the two separate-wall entries and ConvertWalls. 7500 hides the
                // walls submenu as well.
                if (sound != 7000 && sound != 7001 && sound != 7020 && sound != 7002 && sound != 7003 && sound != 7004 &&
                   sound != 7005 && sound != 7006)
                {
                    if (sound != 7022)
                        HRBWallsMenu.Visible = false;
                    // These two working entries and ConvertWalls are switched off for every
                    // argument that reaches this block, 7022 included.
                    mWorking.SubItems["btnSeparateWall"].Visible = false;
                    mWorking.SubItems["btnSeparateWallHorizontal"].Visible = false;
                    if (sound != 7022)
                        HRBWallsMenu.SubItems["btnWallToRoof"].Enabled = false;
                    HRBWallsMenu.SubItems["btnConvertWalls"].Visible = false;
                }
                // The plug socket entries and the loading plan depend only on 7020 and 7001, not
                // on the sound argument.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7020)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7001))
                {
                    mWorking.SubItems["btnPlacePlugSockets"].Visible = false;
                    mWorking.SubItems["btnEditPlugSockets"].Visible = false;
                    mLoadingPlan.Visible = false;
                }

                // The wall cut entry stays visible while any of 7020, 7001 or 7000 is available.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7020) &&
                   !mPlugInHRB.mSounder.IsSoundAvailable((short)7001) &&
                   !mPlugInHRB.mSounder.IsSoundAvailable((short)7000))
                    mWorking.SubItems["btnWallsCut"].Visible = false;
                // Check_Working has to come after every line above that hides mWorking entries,
                // since it computes the submenu's visibility from them; called earlier, it could
                // keep an empty submenu visible.
                Check_Working();
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Checks the sounds and hides all Towwallfunctions in the sounder is missing
        /// </summary>
        private void Check_PolyWorking()
        {
            try
            {
                // When none of 7001, 7020 and 7006 are available, three edge tools are disabled
                // but stay visible. The whole polygon submenu may already be hidden by
                // Check_N_schichtige_Wand under a wider condition.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7020)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7006))
                {
                    HRBPolygons.SubItems["btnMovePolyEdgePart"].Enabled = false;
                    HRBPolygons.SubItems["btnMovePolyEdgeWithPlane"].Enabled = false;
                    HRBPolygons.SubItems["btnMovePolyEdgeCrease"].Enabled = false;
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Checks the sounds and hides all HRC Corner menufunctions if missing
        /// </summary>
        private void Check_Wandanschluesse()
        {
            try
            {
                // Both corner-related entries are disabled, not hidden, when none of 7001, 7020
                // and 7006 are available. For example, with only 7020 available they stay enabled.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7020)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7006))
                {
                    HRBSettingsMenu.SubItems["btnDefineCornerSystem"].Enabled = false;
                    HRBPartitionMenu.SubItems["btnCreateConnection"].Enabled = false;
                }
                // The corner import/export entry needs 7001 specifically. With only 7020 available
                // it is disabled even though the entries in the block above remain enabled.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001))
                {
                    HRBSettingsMenu.SubItems["btnCornerImExp"].Enabled = false;
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Checks the sounds and hides all N-layer menufunctions if missing
        /// </summary>
        private void Check_N_schichtige_Wand()
        {
            try
            {
                // Here an available sound (7500) causes hiding, unlike the other conditions, which
                // hide on absence. With 7500 present, the whole settings submenu and ConvertWalls
                // are hidden whatever else is available.
                if (mPlugInHRB.mSounder.IsSoundAvailable((short)7500))
                {
                    HRBSettingsMenu.Visible = false;
                    HRBWallsMenu.SubItems["btnConvertWalls"].Visible = false;
                }
                // When none of 7001, 7020 and 7006 are available, EditWalls is hidden and the
                // new-layer-settings entry is disabled.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7020)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7006))
                {
                    HRBWallsMenu.SubItems["btnEditWalls"].Visible = false;
                    HRBSettingsMenu.SubItems["btnNewLayerSettings"].Enabled = false;
                }
                // The solid-wall entry survives if any one of 7001, 7000, 7006 or 7005 is
                // available. For example, only 7005 keeps it, while every other wall entry checked
                // here would be hidden.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7000)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7006)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7005))
                    HRBWallsMenu.SubItems["btnWallToSolidWall"].Visible = false;
                // When none of 7000, 7001, 7006 and 7020 are available, the core wall entries and
                // the whole polygon submenu are hidden. With only 7000 available, all of them
                // remain.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7000)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7006)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7020))
                {
                    HRBWallsMenu.SubItems["btnSwapWall"].Visible = false;
                    HRBWallsMenu.SubItems["btnNewWalls"].Visible = false;
                    HRBWallsMenu.SubItems["btnEditSingleWallType"].Visible = false;
                    HRBPolygons.Visible = false;
                    HRBSettingsMenu.SubItems["btnEditLayerSettings"].Visible = false;
                    HRBWallsMenu.SubItems["btnNumberationWalls"].Visible = false;

                }
                // Changing the wall definition and the wall check need 7001 or 7020; 7000 alone is
                // not enough.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7020))
                {
                    HRBWallsMenu.SubItems["btnChangeWallDef"].Visible = false;
                    HRBWallsMenu.SubItems["btnCheckWallLength"].Visible = false;
                }

                // Saving an existing wall definition needs 7001 alone.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001))
                {
                    HRBWallsMenu.SubItems["btnSaveExistWallDefinition"].Visible = false;
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Checks the sounds and hides all walldivision menufunctions if missing
        /// </summary>
        private void Check_WandTeilung()
        {
            try
            {
                bool ForSingleWallPart, ForAllWallPart;
                // ForSingleWallPart is true when any of 7000, 7001, 7020 or 7006 is available.
                // ForAllWallPart uses the same set without 7000, so whenever ForAllWallPart is
                // true, ForSingleWallPart is true as well.
                ForSingleWallPart = (mPlugInHRB.mSounder.IsSoundAvailable((short) 7000)
                                     || mPlugInHRB.mSounder.IsSoundAvailable((short) 7001)
                                     || mPlugInHRB.mSounder.IsSoundAvailable((short) 7020)
                                     || mPlugInHRB.mSounder.IsSoundAvailable((short) 7006));

                ForAllWallPart = (mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                                 || mPlugInHRB.mSounder.IsSoundAvailable((short)7020)
                                 || mPlugInHRB.mSounder.IsSoundAvailable((short)7006));
                // The partition submenu is hidden only when both flags are false; otherwise
                // individual leaves are disabled below.
                if (!ForSingleWallPart && !ForAllWallPart)
                {
                    HRBPartitionMenu.Visible = false;
                }
                else
                {
                    // Both containers are found by name inside HRBPartitionMenu's own children, so
                    // the submenu sharing the name "btnCreatePartition" is not matched.
                    BaseItem CreatePartSubMenu = HRBPartitionMenu.SubItems["btnCreatePartition"];
                    BaseItem DeletePartSubMenu = HRBPartitionMenu.SubItems["btnDeletePartition"];

                    if (!ForSingleWallPart)
                    {
                        CreatePartSubMenu.SubItems["btnCreateSinglePartition"].Enabled = false;
                        DeletePartSubMenu.SubItems["btnDeleteSingleWall"].Enabled = false;
                    }

                    // With only 7000 available, ForSingleWallPart is true and ForAllWallPart is
                    // false. The create-all leaf and the three delete-all leaves are then
                    // disabled, and the single-wall leaves stay usable.
                    if (!ForAllWallPart)
                    {
                        CreatePartSubMenu.SubItems["btnCreateAllPartitin"].Enabled = false;
                        DeletePartSubMenu.SubItems["btnDeleteAllWalls"].Enabled = false;
                        // These names also exist in the aperture delete submenu; only the
                        // partition copies are reached because the lookup goes through
                        // DeletePartSubMenu.
                        DeletePartSubMenu.SubItems["btnDelByStorey"].Enabled = false;
                        DeletePartSubMenu.SubItems["btnDelByBuildSec"].Enabled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Checks the sounds and hides all wall working functions if missing
        /// </summary>
        private void Check_WandBearbeitung()
        {
            try
            {
                // When both 7001 and 7020 are missing, 16 working entries, mToLayer and
                // mStudCompensator are hidden. The separate-wall, wall-cut, plug-socket and
                // insulation entries are handled by separate conditions.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7020))
                {
                    mToLayer.Visible = false;
                    mWorking.SubItems["btnSetMarking"].Visible = false;
                    mWorking.SubItems["btnDeleteMarking"].Visible = false;
                    mWorking.SubItems["btnTrimWithNotch"].Visible = false;
                    mWorking.SubItems["btnTrimWithNotchSingle"].Visible = false;
                    mWorking.SubItems["btnSeparateWallMiddle"].Visible = false;
                    mWorking.SubItems["btnSeparateWallHoriWithHigh"].Visible = false;
                    mWorking.SubItems["btnCutCorner"].Visible = false;
                    mWorking.SubItems["btnCut_T"].Visible = false;
                    mWorking.SubItems["btnUnionWall"].Visible = false;
                    mWorking.SubItems["btnWallNum"].Visible = false;
                    mWorking.SubItems["btnLapJoinPlateRafter"].Visible = false;
                    mWorking.SubItems["btnSetBalancePt"].Visible = false;
                    mWorking.SubItems["btnStudPurlin"].Visible = false;
                    mWorking.SubItems["btnSeparateTimber"].Visible = false;
                    mWorking.SubItems["btnLapJoinPlateRafterSel"].Visible = false;
                    mWorking.SubItems["btnPlaceBlowHole"].Visible = false;
                    mStudCompensator.Visible = false;
                }
                // The insulation and nogging entries are hidden only when both 7001 and 7006 are
                // missing.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001))
                {
                    if (!mPlugInHRB.mSounder.IsSoundAvailable((short) 7006))
                    {
                        mWorking.SubItems["btnCreateInsulBuildSec"].Visible = false;
                        mWorking.SubItems["btnCreateInsulSingle"].Visible = false;
                        // Within that case the free-polygon insulation entry survives if 7000 or
                        // 7005 is available. For example, with only 7000 the other four entries
                        // are hidden and this one stays.
                        if (!mPlugInHRB.mSounder.IsSoundAvailable((short) 7000) &&
                            !mPlugInHRB.mSounder.IsSoundAvailable((short) 7005))
                            mWorking.SubItems["btnCreateInsulFreePoly"].Visible = false;
                        mWorking.SubItems["btnCreateNogging"].Visible = false;
                        mWorking.SubItems["btnCreateNoggingSingle"].Visible = false;
                    }
                }

                // The two separate-wall entries are hidden only when all eight listed sounds are
                // missing; any one of them keeps both entries.
                if (!mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7020)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7002)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7000)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7003)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7004)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7006)
                    && !mPlugInHRB.mSounder.IsSoundAvailable((short)7005))
                {
                    mWorking.SubItems["btnSeparateWall"].Visible = false;
                    mWorking.SubItems["btnSeparateWallHorizontal"].Visible = false;
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Checks the sounds and hides all window and door functions if missing
        /// </summary>
        private void Check_Fenster_Tueren()
        {
            try
            {
                bool ForWindow, ForDoor;

                // Any of eleven sounds enables windows, including 7021, 7022 and 7515, which the
                // other checks do not use.
                ForWindow = (mPlugInHRB.mSounder.IsSoundAvailable((short)7000)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7020)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7002)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7003)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7004)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7006)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7022)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7021)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7005)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7515));

                // Doors, and the between-point placement for windows too, need 7001, 7020 or 7006.
                ForDoor = (mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                           || mPlugInHRB.mSounder.IsSoundAvailable((short)7020)
                            || mPlugInHRB.mSounder.IsSoundAvailable((short)7006));

                // Without any window sound the whole submenu is hidden and the method returns, so
                // the door check below is skipped; it would have no visible effect anyway.
                if (!ForWindow)
                {
                    HRBElements.Visible = false;
                    return;
                }

                // The Door and Window containers stay visible in this case. Only their
                // between-point leaves are disabled, so free placement and edit remain usable.
                if (!ForDoor)
                {
                    HRBElements.SubItems["btnDoor"].SubItems["btnDoorBetweenPoint"].Enabled = false;
                    // The window leaf is reached through its container by name, so the lookup
                    // would not find it if it were moved directly under HRBElements.
                    HRBElements.SubItems["btnWindow"].SubItems["btnWindowBetweenPoint"].Enabled = false;

                }
               
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Checks the sounds and hides the beam ceiling menu if missing
        /// </summary>
        private void Check_Balkendecke()
        {
            try
            {
                // Visibility is assigned outright rather than only cleared, so this check can show
                // the ceiling menu again when 7001 or 7020 becomes available on a later call.
                HRBCeilingMenu.Visible = ((mPlugInHRB.mSounder.IsSoundAvailable((short)7001)
                                       || mPlugInHRB.mSounder.IsSoundAvailable((short)7020)));
                
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// mWorking is made visible exactly when at least one of its entries is visible. Enabled is
        /// not considered, so a submenu with only disabled entries would still be shown.
        /// </summary>
        private void Check_Working()
        {
            try 
            {
                bool OneSubitemIsVisible = false;

                // The loop stops at the first visible entry. If all 26 entries are hidden, the
                // flag stays false and mWorking is hidden.
                foreach (ButtonItem buttonItem in mWorking.SubItems)
                {
                    if (buttonItem.Visible)
                    {
                        OneSubitemIsVisible = true;
                        break;
                    }
                }
                // Unlike most checks, this assignment can also make mWorking visible again if it
                // was hidden earlier.
                mWorking.Visible = OneSubitemIsVisible;
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Returns the visibility of the HRB Menu
        /// </summary>
        /// <returns>True if the menu is visible</returns>
        private bool ShowHRBMenu()
        {
            try
            {
                // The method returns true as soon as one enabled, visible top-level entry has an
                // enabled, visible direct sub-item. Leaf entries such as mToLayer,
                // mStudCompensator and mLoadingPlan never make it true, because only sub-items are
                // inspected.
                foreach (ButtonItem item in HRBMenu.SubItems)
                {
                    // Disabled or hidden top-level entries are skipped, so their children do not
                    // count even if those are individually visible.
                    if (item.Enabled == false) continue;
                    if (item.Visible == false) continue; // Wenn der Menüpunkt nicht angezeigt werden soll

                    // Only one level below the top is inspected. For windows and doors that level
                    // is the Window, Door and DeleteAperture containers, whose own flags count,
                    // not their leaves.
                    if (item.SubItems.Count > 0)
                    {
                        foreach (ButtonItem itemSub in item.SubItems)
                        {
                            // For example, if every submenu except Settings is hidden and one
                            // Settings entry is still visible and enabled, the result is true.
                            if (itemSub.Visible && itemSub.Enabled) return true;           // Ist der Order freigeschaltet
                        }
                    }
                }

                // Reached when no top-level submenu offers a usable sub-item; LicenseTheMenue then
                // hides the whole root.
                return false;
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
                return false;
            }
        }

        #region Wände

        /// <summary>
        /// Der Wandgenerator wird gestartet
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_CreateWalls(object sender, EventArgs args)
        {
            try
            {
                // This is the wall-generator pattern shared by several handlers: clear the current
                // how-buttons, press the wall generator through Raltalia, mark the clicked item on
                // mButtMan.wallTB, set an index pair, and install a fresh HowBase. Only the second
                // index differs between them.
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.ClickWallGenBtn();
                // The sender is cast to ButtonItem, which holds because this handler is only
                // attached to the menu entry built in CreateHRBMainMenue; any other sender would
                // throw and be logged.
                mButtMan.wallTB.wallWhatBtnCheck((ButtonItem)sender);
                // In each HowBase handler in this class the index pair is set before the HowBase
                // is constructed; (0, 0) belongs to the create-walls entry.
                mButtMan.SetIndexes(0, 0);
                mButtMan.mHowbutton = new HowBase(mPlugInHRB);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// This follows the same wall-generator pattern as Click_CreateWalls with indexes (0, 1),
        /// but first returns when mPlugInHRB is null.
        /// </summary>
        private void Click_AdjustToRoof(object sender, EventArgs args)
        {
            try
            {
                if (mPlugInHRB == null) return;
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.ClickWallGenBtn();
                mButtMan.wallTB.wallWhatBtnCheck((ButtonItem)sender);
                mButtMan.SetIndexes(0, 1);
                mButtMan.mHowbutton = new HowBase(mPlugInHRB);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Spiegelt geöffnete Wände
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_SwapWall(object sender, EventArgs args)
        {
            try
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.ClickWallGenBtn();
                mButtMan.wallTB.wallWhatBtnCheck((ButtonItem)sender);
                // Index pair (0, 2) belongs to the swap-wall entry.
                mButtMan.SetIndexes(0, 2);
                mButtMan.mHowbutton = new HowBase(mPlugInHRB);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Wand editieren
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_EditWalls(object sender, EventArgs args)
        {
            try
            {
                // This handler skips the ButtonManager and installs a CmdEditWalls as
                // mPlugInHRB.ActiveHrbCommand.
                if (mPlugInHRB == null) return;
                mPlugInHRB.Raltalia.DeleteHowButtons();
                // The new command replaces whatever ActiveHrbCommand held, and SetFirstStep is
                // called only after it has been assigned.
                mPlugInHRB.ActiveHrbCommand = new CmdEditWalls(mPlugInHRB);
                mPlugInHRB.ActiveHrbCommand.SetFirstStep();
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Anpassen des Wandtype an eine geöffnete Wand
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_ChangeSingleWallType(object sender, EventArgs args)
        {
            try
            {
                if (mPlugInHRB == null) return;
                mPlugInHRB.Raltalia.DeleteHowButtons();
                // This is only the assignment to ActiveHrbCommand; no SetFirstStep call follows
                // here, unlike Click_EditWalls.
                mPlugInHRB.ActiveHrbCommand = new CmdChangeWallDefintionFromWall(mPlugInHRB);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Eine Wand in ein SolidObj wandeln
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_SolidWall(object sender, EventArgs args)
        {
            try
            {
                if (mPlugInHRB == null) return;
                mPlugInHRB.Raltalia.DeleteHowButtons();
                // Here the wall generator is not pressed and wallWhatBtnCheck is not called; only
                // the indexes (0, 9) and a new HowBase are set.
                mButtMan.SetIndexes(0, 9);
                mButtMan.mHowbutton = new HowBase(mPlugInHRB);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Die Nummerierung bzw. Beschriftung der Wände
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_NumberationWalls(object sender, EventArgs args)
        {
            try
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                // The command is assigned, started with SetFirstStep, and then
                // KillCurrentHrbCommand is called within the same click.
                mPlugInHRB.ActiveHrbCommand = new CmdNumberationWalls(mPlugInHRB);
                mPlugInHRB.ActiveHrbCommand.SetFirstStep();
                mPlugInHRB.KillCurrentHrbCommand(false, false, true);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Erzeugung einer Balkendecke
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_CreateBeamCeiling(object sender, EventArgs e)
        {
            // No try/catch and no DeleteHowButtons here. The generator button click runs first,
            // then the toolbar action on mBeamCeilingTB; null is passed as the event args.
            mButtMan.BeamCeilingGenBtn_Click(sender, null);
            mButtMan.mBeamCeilingTB.New_Click(sender, null);
        }

        /// <summary>
        /// Editierung einer Balkendecke
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_EditBeamCeiling(object sender, EventArgs e)
        {
            mButtMan.BeamCeilingGenBtn_Click(sender, null);
            mButtMan.mBeamCeilingTB.Edit_Click(sender, null);
        }

        /// <summary>
        /// Erzeugung einer Aussparung der Balkendecke
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_CreateCeilingAperture(object sender, EventArgs e)
        {
            mButtMan.BeamCeilingGenBtn_Click(sender, null);
            mButtMan.mBeamCeilingTB.CreateAperture_Click(sender, null);
        }

        /// <summary>
        /// Editierung einer Aussparung der Balkendecke
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_EditCeilingAperture(object sender, EventArgs e)
        {
             mButtMan.BeamCeilingGenBtn_Click(sender, null);
             mButtMan.mBeamCeilingTB.EditAperture_Click(sender, null);
        }

        /// <summary>
        /// Löschen einer Aussparung der Balkendecke
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_DeleteCeilingAperture(object sender, EventArgs e)
        {
            // Ceiling aperture deletion follows the delete-generator path (ClickDelGenBtn and
            // delWhatBtnCheck), not the beam ceiling toolbar used by its sibling entries.
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mPlugInHRB.Raltalia.ClickDelGenBtn();
            mButtMan.delTB.delWhatBtnCheck((ButtonItem)sender);
            // The command is only assigned here; nothing in this handler calls SetFirstStep on it.
            mPlugInHRB.ActiveHrbCommand = new CmdDeleteCeilingAperture(mPlugInHRB);
        }

        /// <summary>
        /// Startet die Paketierung
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_ToLayer(object sender, EventArgs args)
        {
            try
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                // CheckAperAdministration is called on the plugin before the indexes (2, 2) and
                // the new HowBase are set.
                mPlugInHRB.CheckAperAdministration();

                mButtMan.SetIndexes(2, 2);

                mButtMan.mHowbutton = new HowBase(mPlugInHRB);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Setzen einer Markierungszeile
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_ToMarking(object sender, EventArgs args)
        {
            try
            {
                // This is the working pattern: an existing HowWorking is kept so that switching
                // between working entries does not clear and rebuild the how-buttons; only another
                // how-button type causes DeleteHowButtons and a new HowWorking.
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }
                mButtMan.SetIndexes(2, 1);
                // The key string chooses the action inside HowWorking; each working entry passes
                // its own key after setting indexes (2, 1).
                mButtMan.mHowbutton.ClickHowBt("SetMarking");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Löschen einer Markierungszeile
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_DeleteMarking(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }
                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("DeleteMarking");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Wand mit Pfette ausklinken
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_TrimWithNotch(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                // The key "TrimAndNotch" differs from the item name "btnTrimWithNotch"; ClickHowBt
                // receives the key, not the name.
                mButtMan.mHowbutton.ClickHowBt("TrimAndNotch");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Wand mit Pfette ausklinken (Single)
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_TrimWithNotchSingle(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);

                mButtMan.mHowbutton.ClickHowBt("TrimAndNotchSingle");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// This uses the working pattern with the key "StudPurlin", which the "btnStudPurlin" entry
        /// triggers.
        /// </summary>
        private void Click_CreatePurlinStuds(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }
                mButtMan.SetIndexes(2, 1);
                // The index pair is set before ClickHowBt, as in every working handler here.
                mButtMan.mHowbutton.ClickHowBt("StudPurlin");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// This uses the working pattern with the key "SeparateAlong" for the "btnSeparateTimber"
        /// entry.
        /// </summary>
        private void Click_SeparateTimberAlong(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }
                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("SeparateAlong");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Teil Wände
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_SeparateWall(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("SeparateWall");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Teilt Schraeg in der Mitte
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_SeparateWallMiddle(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("SeparateWallMiddle");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Teilt horizontal
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_SeparateWallHorizontal(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("SeparateWallHori");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Diverse Schrägschnitte
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_SeparateWallHorizontalWithHigh(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("SeparateWallHoriWithHigh");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Ecke anschneiden
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_CutCorner(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("CutCorner");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Ecke anschneiden
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_CutCorner_T(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("Cut_T");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Wandmarkierung NUM
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_WallNum(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("WallNum");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }
        
        /// <summary>
        /// Wände durchschneiden
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_WallCut(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("WallCut");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Union Wall
        /// </summary>
        /// <param name="sender">Caller button</param>
        /// <param name="args">Event args</param>
        private void Click_UnionWall(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                // The key "Union_Wall" contains an underscore that the item name "btnUnionWall"
                // lacks.
                mButtMan.mHowbutton.ClickHowBt("Union_Wall");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// This uses the working pattern with the key "SetBalancePt", which equals the item's name
        /// minus the "btn" prefix.
        /// </summary>
        private void Click_SetBalancePt(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("SetBalancePt");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// This uses the working pattern with the key "LapJoinPlateRafter"; the Sel variant below
        /// differs only in its key.
        /// </summary>
        private void Click_LapJoinPlateRafter(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("LapJoinPlateRafter");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        private void Click_LapJoinPlateRafterSel(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("LapJoinPlateRafterSel");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// This uses the working pattern with the key "PlacePlugSockets"; CheckMenu may hide this
        /// entry.
        /// </summary>
        private void Click_PlacePlugSockets(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("PlacePlugSockets");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        private void Click_EditPlugSockets(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("EditPlugSockets");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// This uses the working pattern with the key "CreateInsulBuildSec"; the two insulation
        /// handlers that follow differ only in their keys.
        /// </summary>
        private void Click_CreateInsulBuildSec(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("CreateInsulBuildSec");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        private void Click_CreateInsulSingle(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("CreateInsulSingle");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        private void Click_CreateInsulFreePoly(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("CreateInsulFreePoly");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// This uses the working pattern with the key "PlaceBlowHole".
        /// </summary>
        private void Click_PlaceBlowHole(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("PlaceBlowHole");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// This uses the working pattern with the key "CreateNogging"; the single variant below
        /// passes "CreateNoggingSingle".
        /// </summary>
        private void Click_CreateNogging(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("CreateNogging");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }           
        }

        private void Click_CreateNoggingSingle(object sender, EventArgs args)
        {
            try
            {
                if (!(mButtMan.mHowbutton is HowWorking))
                {
                    mPlugInHRB.Raltalia.DeleteHowButtons();
                    mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowWorking(mPlugInHRB);
                }

                mButtMan.SetIndexes(2, 1);
                mButtMan.mHowbutton.ClickHowBt("CreateNoggingSingle");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }
        
        /// <summary>
        /// Called function when the button is pressed (mouse) the plane will be deleted after it is markted
        /// </summary>
        /// <param name="sender">Called man.</param>
        /// <param name="args">Call the manipulator.</param>
        private void Click_DeleteAperture(object sender, EventArgs args)
        {
            try
            {
                // Every aperture delete handler builds a new HowDelWindow, even if one is already
                // current, unlike the working and partition handlers, which reuse theirs.
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.ClickDelGenBtn();
                mButtMan.delTB.delWhatBtnCheck((ButtonItem)sender);
                mButtMan.SetIndexes(1,5);
                // This single-delete handler stops after installing the how-button and passes no
                // key to ClickHowBt.
                mButtMan.mHowbutton = new HowDelWindow(mPlugInHRB);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Called function when the button is pressed (mouse) the plane will be deleted after it is markted
        /// </summary>
        /// <param name="sender">Called man.</param>
        /// <param name="args">Call the manipulator.</param>
        private void Click_DeleteApertureAll(object sender, EventArgs args)
        {
            try
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.ClickDelGenBtn();
                mButtMan.delTB.delWhatBtnCheck((ButtonItem)sender);
                mButtMan.SetIndexes(1, 5);
                mButtMan.mHowbutton = new HowDelWindow(mPlugInHRB);
                // The key "DelAllWnd" is passed right after construction, so the delete-all action
                // starts within the click.
                mButtMan.mHowbutton.ClickHowBt("DelAllWnd");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Called function when the button is pressed (mouse) the apertures of a storey will be deleted.
        /// </summary>
        /// <param name="sender">Called man.</param>
        /// <param name="args">Call the manipulator.</param>
        private void Click_DeleteApertureStorey(object sender, EventArgs args)
        {
            try
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.ClickDelGenBtn();
                mButtMan.delTB.delWhatBtnCheck((ButtonItem)sender);
                mButtMan.SetIndexes(1,5);
                mButtMan.mHowbutton = new HowDelWindow(mPlugInHRB);
                // The key "DelAllWndByStorey" selects the storey-wide delete; the build section
                // handler below passes "DelAllWndByBuildSec".
                mButtMan.mHowbutton.ClickHowBt("DelAllWndByStorey");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Called function when the button is pressed (mouse) the apertures of a building section will be deleted.
        /// </summary>
        /// <param name="sender">Called man.</param>
        /// <param name="args">Call the manipulator.</param>
        private void Click_DeleteApertureBuildSec(object sender, EventArgs args)
        {
            try
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.ClickDelGenBtn();
                mButtMan.delTB.delWhatBtnCheck((ButtonItem)sender);
                mButtMan.SetIndexes(1, 5);
                mButtMan.mHowbutton = new HowDelWindow(mPlugInHRB);
                mButtMan.mHowbutton.ClickHowBt("DelAllWndByBuildSec");
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Called function when the button is pressed (mouse) a window can be placed freely.
        /// </summary>
        /// <param name="sender">Called man.</param>
        /// <param name="args">Call the manipulator.</param>
        private void Click_CreateFreeWindowWithMouse(object sender, EventArgs args)
        {
            try            
            {
                // This is the window pattern: clear how-buttons, add the window toolbar buttons,
                // uncheck the what-bar, then mark and perform the clicked item on windowTB, and
                // finally set indexes (1, 0).
                mPlugInHRB.Raltalia.DeleteHowButtons();
                // addButtons comes before windowWhatBtnCheck and PerformButtonClick, so the
                // toolbar has its buttons before the clicked item is matched against it.
                mButtMan.windowTB.addButtons();
                mPlugInHRB.Raltalia.UncheckWhatbar();
                // The menu entry itself is what windowTB receives, so the free, between-point and
                // edit entries are told apart by the sender, not by separate code paths.
                ButtonItem thisButton = (ButtonItem) sender;
                mButtMan.windowTB.windowWhatBtnCheck(thisButton);
                mButtMan.windowTB.PerformButtonClick(thisButton);
                // Window handlers set (1, 0) after the toolbar click; the door handlers set (1,
                // 1).
                mButtMan.SetIndexes(1,0);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Open the Windowframegenerator
        /// </summary>
        /// <param name="sender">The caller of the button</param>
        /// <param name="args">Eventargs</param>
        private void Click_EditWindow(object sender, EventArgs args)
        {
            try
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mButtMan.windowTB.addButtons();
                mPlugInHRB.Raltalia.UncheckWhatbar();
                ButtonItem thisButton = (ButtonItem) sender;
                mButtMan.windowTB.windowWhatBtnCheck(thisButton);
                mButtMan.windowTB.PerformButtonClick(thisButton);
                mButtMan.SetIndexes(1,0);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// The first function for Element Conversion is called via the HRB Ribbon
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_CreateWindowBetweenPoint(object sender, EventArgs args)
        {
            try
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mButtMan.windowTB.addButtons();
                mPlugInHRB.Raltalia.UncheckWhatbar();
                ButtonItem thisButton = (ButtonItem) sender;
                mButtMan.windowTB.windowWhatBtnCheck(thisButton);
                mButtMan.windowTB.PerformButtonClick(thisButton);
                mButtMan.SetIndexes(1,0);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Called function when the button is pressed (mouse) the first possibility to create a door will be opened.
        /// The Options are Window, Door and Portal.
        /// </summary>
        /// <param name="sender">Called man.</param>
        /// <param name="args">Call the manipulator.</param>
        private void Click_CreateFreeDoorWithMouse(object sender, EventArgs args)
        {
            // This is the same sequence as the window handlers but without a try/catch, so an
            // exception here is not passed to Globals.AddError.
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mButtMan.windowTB.addButtons();
            mPlugInHRB.Raltalia.UncheckWhatbar();
            ButtonItem thisButton = (ButtonItem)sender;
            mButtMan.windowTB.windowWhatBtnCheck(thisButton);
            mButtMan.windowTB.PerformButtonClick(thisButton);
            // (1, 1) marks the door variants; all three door handlers share it.
            mButtMan.SetIndexes(1,1);
        }

        /// <summary>
        /// Is called to get a door
        /// </summary>
        /// <param name="sender">The caller of the button</param>
        /// <param name="args">Eventargs</param>
        private void Click_EditDoor(object sender, EventArgs args)
        {
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mButtMan.windowTB.addButtons();
            mPlugInHRB.Raltalia.UncheckWhatbar();
            ButtonItem thisButton = (ButtonItem)sender;
            mButtMan.windowTB.windowWhatBtnCheck(thisButton);
            mButtMan.windowTB.PerformButtonClick(thisButton);
            mButtMan.SetIndexes(1,1);
        }

        /// <summary>
        /// The first function for Element Conversion is called via the HRB Ribbon
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_CreateDoorBetweenPoint(object sender, EventArgs args)
        {
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mButtMan.windowTB.addButtons();
            mPlugInHRB.Raltalia.UncheckWhatbar();
            ButtonItem thisButton = (ButtonItem)sender;
            mButtMan.windowTB.windowWhatBtnCheck(thisButton);
            mButtMan.windowTB.PerformButtonClick(thisButton);
            mButtMan.SetIndexes(1,1);
        }

        /// <summary>
        /// Gets a new type of wallcorner
        /// </summary>
        /// <param name="sender">The caller button</param>
        /// <param name="e">Eventargs</param>
        private void Click_DefineCornerSystem(object sender, EventArgs e)
        {
            // The wall generator is pressed, but wallWhatBtnCheck is not called here, unlike
            // Click_NewWallType; the index pair is (0, 6).
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mPlugInHRB.Raltalia.ClickWallGenBtn();
            mButtMan.SetIndexes(0, 6);
            mButtMan.mHowbutton = new HowBase(mPlugInHRB);
        }

        /// <summary>
        /// Gets a new type of wallcorner
        /// </summary>
        /// <param name="sender">The caller button</param>
        /// <param name="e">Eventargs</param>
        private void ClickCornerImExp(object sender, EventArgs e)
        {
            // The corner import/export entry uses index pair (0, 8) and marks its item on wallTB.
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mPlugInHRB.Raltalia.ClickWallGenBtn();
            mButtMan.wallTB.wallWhatBtnCheck((ButtonItem)sender);
            mButtMan.SetIndexes(0, 8);
            mButtMan.mHowbutton = new HowBase(mPlugInHRB);
        }

        /// <summary>
        /// Sets the wallcorners at the selected point
        /// </summary>
        /// <param name="sender">The caller button</param>
        /// <param name="e">Eventargs</param>
        private void Click_CreateCornerSystem(object sender, EventArgs e)
        {
            // The entry is in the partition submenu, yet the wall generator is pressed and the
            // first index is 1, with pair (1, 4).
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mPlugInHRB.Raltalia.ClickWallGenBtn();
            mButtMan.SetIndexes(1, 4);
            mButtMan.mHowbutton = new HowBase(mPlugInHRB);
        }

        /// <summary>
        /// Movemode for changing the polyedge of a plane or moving points.
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_MovePolygon(object sender, EventArgs args)
        {
            // This is the polygon pattern: an existing HowEditPoly is reused; otherwise
            // how-buttons are cleared, the what-buttons are hidden through
            // VisibleWhatButtons(false), and a new HowEditPoly is installed.
            if (!(mButtMan.mHowbutton is HowEditPoly))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.VisibleWhatButtons(false);
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowEditPoly(mPlugInHRB);
            }
            // Here the key is passed before SetIndexes(2, 0), the reverse of the working handlers;
            // every polygon handler keeps this order.
            mButtMan.mHowbutton.ClickHowBt("MovePoly");
            mButtMan.SetIndexes(2,0);
        }

        /// <summary>
        /// Addmode for creating additional Points.
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_AddPolygon(object sender, EventArgs args)
        {
            if (!(mButtMan.mHowbutton is HowEditPoly))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.VisibleWhatButtons(false);
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowEditPoly(mPlugInHRB);
            }
            mButtMan.mHowbutton.ClickHowBt("AddPoly");
            mButtMan.SetIndexes(2,0);
        }

        /// <summary>
        /// Removmode for cutting unnecessary Points.
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_RemovePolygon(object sender, EventArgs args)
        {
            if (!(mButtMan.mHowbutton is HowEditPoly))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.VisibleWhatButtons(false);
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowEditPoly(mPlugInHRB);
            }
            mButtMan.mHowbutton.ClickHowBt("RemovePoly");
            mButtMan.SetIndexes(2,0);
        }

        /// <summary>
        /// Movemode for changing the polyedge of a plane or moving edges.
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_MovePolygonEdge(object sender, EventArgs args)
        {
            if (!(mButtMan.mHowbutton is HowEditPoly))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.VisibleWhatButtons(false);
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowEditPoly(mPlugInHRB);
            }
            mButtMan.mHowbutton.ClickHowBt("MovePolyEdge");
            mButtMan.SetIndexes(2,0);
        }

        /// <summary>
        /// Movemode for changing the polyedge of a plane or moving edges.
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_MovePolygonEdgePart(object sender, EventArgs args)
        {
            if (!(mButtMan.mHowbutton is HowEditPoly))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.VisibleWhatButtons(false);
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowEditPoly(mPlugInHRB);
            }
            mButtMan.mHowbutton.ClickHowBt("MovePolyEdgePart");
            mButtMan.SetIndexes(2,0);
        }

        /// <summary>
        /// Editing the Polyedge and the Planes
        /// </summary>
        /// <param name="sender">The caller button</param>
        /// <param name="args">Eventargs</param>
        private void Click_EditPolygonEdgeType(object sender, EventArgs args)
        {
            if (!(mButtMan.mHowbutton is HowEditPoly))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.VisibleWhatButtons(false);
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowEditPoly(mPlugInHRB);
            }
            mButtMan.mHowbutton.ClickHowBt("EditPolyEdgeType");
            mButtMan.SetIndexes(2,0);
        }

        /// <summary>
        /// Basspoint for MovePolyEgde0
        /// </summary>
        /// <param name="sender">The caller button</param>
        /// <param name="args">Eventargs</param>
        private void Click_PolyEdgePlane(object sender, EventArgs args)
        {
            if (!(mButtMan.mHowbutton is HowEditPoly))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.VisibleWhatButtons(false);
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowEditPoly(mPlugInHRB);
            }
            mButtMan.mHowbutton.ClickHowBt("PolyEdgeWithPlane");
            mButtMan.SetIndexes(2,0);
        }

        /// <summary>
        /// Diselects the automode    for MovedPolyedge
        /// </summary>
        /// <param name="sender">The caller button</param>
        /// <param name="args">Eventargs</param>
        private void Click_PolyEdgeCrease(object sender, EventArgs args)
        {
            if (!(mButtMan.mHowbutton is HowEditPoly))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mPlugInHRB.Raltalia.VisibleWhatButtons(false);
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowEditPoly(mPlugInHRB);
            }
            mButtMan.mHowbutton.ClickHowBt("PolyEdgeCrease");
            mButtMan.SetIndexes(2,0);
        }

        /// <summary>
        /// New wall layers takes place in the WallTypManager.
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_NewWallType(object sender, EventArgs args)
        {
            // This follows the wall-generator pattern with index pair (0, 4) and no try/catch.
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mPlugInHRB.Raltalia.ClickWallGenBtn();
            mButtMan.wallTB.wallWhatBtnCheck((ButtonItem)sender);
            mButtMan.SetIndexes(0, 4);
            mButtMan.mHowbutton = new HowBase(mPlugInHRB);
        }

        /// <summary>
        /// Editing existing wall type layers takes place in the WallTypManager.
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_EditWallType(object sender, EventArgs args)
        {
            // This follows the wall-generator pattern with index pair (0, 5).
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mPlugInHRB.Raltalia.ClickWallGenBtn();
            mButtMan.wallTB.wallWhatBtnCheck((ButtonItem)sender);
            mButtMan.SetIndexes(0, 5);
            mButtMan.mHowbutton = new HowBase(mPlugInHRB);
        }

        /// <summary>
        /// Button handling zone layers
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_ImExpWallType(object sender, EventArgs args)
        {
            // This follows the wall-generator pattern with index pair (0, 7). CreateHRBMainMenue
            // attaches no menu entry to this handler.
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mPlugInHRB.Raltalia.ClickWallGenBtn();
            mButtMan.wallTB.wallWhatBtnCheck((ButtonItem)sender);
            mButtMan.SetIndexes(0, 7);
            mButtMan.mHowbutton = new HowBase(mPlugInHRB);
        }

        /// <summary>
        /// Editing the single wall
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_EditSingleWallType(object sender, EventArgs args)
        {
            // This follows the wall-generator pattern with index pair (0, 3).
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mPlugInHRB.Raltalia.ClickWallGenBtn();
            mButtMan.wallTB.wallWhatBtnCheck((ButtonItem)sender);
            mButtMan.SetIndexes(0, 3);
            mButtMan.mHowbutton = new HowBase(mPlugInHRB);
        }

        /// <summary>
        /// ConvertWalls all choosed objects to the new foromat
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_ConvertWalls(object sender, EventArgs args)
        {
            // The command is assigned to ActiveHrbCommand before ConvertWalls runs, so the plugin
            // already holds it as the active command during the conversion.
            CmdConvertWalls convertWalls = new CmdConvertWalls(mPlugInHRB);
            mPlugInHRB.ActiveHrbCommand = convertWalls;
            convertWalls.ConvertWalls();
        }

        /// <summary>
        /// Open the Checkform
        /// </summary>
        /// <param name="sender">The caller button</param>
        /// <param name="args">Eventargs</param>
        private void Click_CheckWalls(object sender, EventArgs args)
        {
            try
            {
                // The current command is ended before the check form opens.
                mPlugInHRB.KillCurrentHrbCommand(true, false, true);
                CheckWallDlg checkForm = new CheckWallDlg(mPlugInHRB);
                // Show is not modal and returns at once, so the form stays open while the user
                // keeps working.
                checkForm.Show();
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Open the Form for a wall existing wall definitions
        /// </summary>
        /// <param name="sender">The caller button</param>
        /// <param name="args">Eventargs</param>
        private void Click_SaveExistWallDefinition(object sender, EventArgs args)
        {
            try
            {
                if (mPlugInHRB == null) return;
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mButtMan.SetIndexes(0, 10);
                mButtMan.mHowbutton = new HowBase(mPlugInHRB);
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Öffnet das Kollisionsdialog für die Steuerkollision der Horizontal liegenden Pfetten
        /// </summary>
        /// <param name="sender">The caller button</param>
        /// <param name="e">Eventargs</param>
        private void StudCompensator_Click(object sender, EventArgs e)
        {
            try
            {
                // The current command is ended and the what-bar unchecked before the modal
                // collision dialog opens.
                mPlugInHRB.KillCurrentHrbCommand(true, false, true);
                mPlugInHRB.Raltalia.UncheckWhatbar();

                // The using block disposes the dialog on exit, so ToHighlight is read inside it,
                // before disposal.
                using (CollisionDetectionDlg dlgCollision = new CollisionDetectionDlg(mPlugInHRB))
                {
                    dlgCollision.ShowDialog();
                    // Compensation runs only when the dialog ends with OK; any other result leaves
                    // the model untouched.
                    if (dlgCollision.DialogResult == DialogResult.OK)
                    {
                        // The command is built for the current build section's Id and then run for
                        // the current storey's StoreyID, both read from Raltalia at click time.
                        CmdStudCompensator orientationPurlins = new CmdStudCompensator(mPlugInHRB, false, mPlugInHRB.Raltalia.getCurrentBulidSection.Id);
                        orientationPurlins.CoordinateCompensating(
                                mPlugInHRB.Raltalia.getCurrentStorey.StoreyID,
                                dlgCollision.ToHighlight);
                    }
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }

        /// <summary>
        /// Opens the dialog for generating the loading plan
        /// </summary>
        /// <param name="sender">The caller button</param>
        /// <param name="e">Eventargs</param>
        private void LoadingPlan_Click(object sender, EventArgs e)
        {
            try
            {
                mPlugInHRB.KillCurrentHrbCommand(true, false, true);
                mPlugInHRB.Raltalia.UncheckWhatbar();

                // This modal dialog is disposed by the using block when ShowDialog returns.
                using (WELVORIOLadeplan ladeplan = new WELVORIOLadeplan(mPlugInHRB))
                {
                    ladeplan.ShowDialog();
                }
            }
            catch (Exception Ex)
            {
                Globals.AddError(Ex);
            }
        }
        
        /// <summary>
        /// Called function when the button is pressed (mouse) a massage with the
        /// belonging DLL and version number as well as the programmer will be formed. 
        /// </summary>
        /// <param name="sender">Called man.</param>
        /// <param name="args">Call the manipulator.</param>
        private void Click_Info(object sender, EventArgs args)
        {
            // This handler returns when mPlugInHRB is null and otherwise shows InfoDlg modally,
            // disposing it afterwards.
            if (mPlugInHRB == null) return;
            using (InfoDlg infoForm = new InfoDlg(mPlugInHRB))
            {
                infoForm.ShowDialog();
            }
        }

        /// <summary>
        /// Function to check the feeding of the wall starting of the middle of the ground opening
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Click_Test(object sender, EventArgs args)
        {
            if (mPlugInHRB == null) return;

            // The current storey's StoreyID is read from Raltalia when the dialog is created; the
            // dialog is modal and disposed afterwards.
            using (GroundViewDlg wallGen = new GroundViewDlg(mPlugInHRB, mPlugInHRB.Raltalia.getCurrentStorey.StoreyID))
            {
                wallGen.ShowDialog();
            }
        }
        #endregion

        #region Wandanschlüsse

        /// <summary>
        /// Launch the wall corner generator
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_CreateAllWallPartition(object sender, EventArgs args)
        {
            // The sender's Parent, the "btnCreatePartition" container, is what wallTB marks, not
            // the clicked leaf.
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mPlugInHRB.Raltalia.ClickWallGenBtn();
            mButtMan.wallTB.wallWhatBtnCheck(((ButtonItem)sender).Parent);
            mButtMan.mHowbutton = new HowCrePartition(mPlugInHRB);

            // CheckHowBt and then ClickHowBt are called with "CreateAllPartitin", spelled as in
            // the item name, so the create-all action starts within the click.
            mButtMan.mHowbutton.CheckHowBt("CreateAllPartitin");
            mButtMan.mHowbutton.ClickHowBt("CreateAllPartitin");
        }

        /// <summary>
        /// Launching the single wall corner generator single.
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_CreateSingleWallPartition(object sender, EventArgs args)
        {
            mPlugInHRB.Raltalia.DeleteHowButtons();
            mPlugInHRB.Raltalia.ClickWallGenBtn();
            mButtMan.wallTB.wallWhatBtnCheck(((ButtonItem)sender).Parent);
            // The single variant stops after installing HowCrePartition and passes no key.
            mButtMan.mHowbutton = new HowCrePartition(mPlugInHRB);
        }

        /// <summary>
        /// Deleting all wall corners
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_DeleteAllWalls(object sender, EventArgs args)
        {
            // This is the partition-delete pattern: an existing HowDelPartition is reused;
            // otherwise how-buttons are cleared and a new one is installed. The key follows, then
            // indexes (1, 3).
            if (!(mButtMan.mHowbutton is HowDelPartition))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowDelPartition(mPlugInHRB);
            }
            // The key "DeleteAllWalls" matches the item name without the "btn" prefix; the storey
            // and build section variants use "DelAllWallStorey" and "DelAllWallBuildSec" instead.
            mButtMan.mHowbutton.ClickHowBt("DeleteAllWalls");
            mButtMan.SetIndexes(1,3);
        }

        /// <summary>
        /// Deleting all wall corners storey
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_DeleteAllWallsStorey(object sender, EventArgs args)
        {
            if (!(mButtMan.mHowbutton is HowDelPartition))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowDelPartition(mPlugInHRB);
            }
            mButtMan.mHowbutton.ClickHowBt("DelAllWallStorey");
            mButtMan.SetIndexes(1,3);
        }

        /// <summary>
        /// Deleting all wall corners build section
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_DeleteAllWallsBuildSec(object sender, EventArgs args)
        {
            // This is the same sequence as Click_DeleteAllWalls with the key "DelAllWallBuildSec".
            if (!(mButtMan.mHowbutton is HowDelPartition))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowDelPartition(mPlugInHRB);
            }
            mButtMan.mHowbutton.ClickHowBt("DelAllWallBuildSec");
            mButtMan.SetIndexes(1, 3);
        }

        /// <summary>
        /// Deleting the single wall corner
        /// </summary>
        /// <param name="sender">Caller button.</param>
        /// <param name="args">Ability as an event for Eventerzeugung.</param>
        private void Click_DeleteSingleWall(object sender, EventArgs args)
        {
            // The single-corner delete passes "DeleteSingleWall" and then sets the shared pair (1,
            // 3).
            if (!(mButtMan.mHowbutton is HowDelPartition))
            {
                mPlugInHRB.Raltalia.DeleteHowButtons();
                mButtMan.mHowbutton = new HrbButtons.Howbuttons.HowDelPartition(mPlugInHRB);
            }
            mButtMan.mHowbutton.ClickHowBt("DeleteSingleWall");
            mButtMan.SetIndexes(1, 3);
        }
        #endregion
    }
}
