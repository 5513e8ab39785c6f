/*
 * Adds the "Waende", "Plate" and "Roof" entries to the what toolbar and, when one is clicked,
 * fills the parent form's how toolbar with polygon editing buttons. The constructor fills the base
 * class tooltip and image lists, and CheckBarVisibility hides each entry whose listed sound codes
 * are all unavailable. whatbar_Click clears the how toolbar, adds the plate or roof tool buttons
 * and at once selects the first one. Every tool click goes through beginHowBarClick, which checks
 * the clicked button, unchecks the others and returns its position. The plate and surface handlers
 * then call the parent form's editing methods, rebuilding the bar first when that position is -1.
 */
using System;
using System.Drawing;
using BeaverDll.Common;
using BeaverDll.Sounds;
using DevComponents.DotNetBar;

namespace Beaver.Whatbars {
    /// <summary>
    /// Holds no state of its own beyond what it reads from mParent and the base class fields
    /// mTooltips, mImages and mSelIdx, so a new instance can be created and assigned to
    /// mParent.currentWhatbar at any time.
    /// </summary>
    internal class EditPolyWhatbarContent : WhatbarBase {
        /// <summary>
        /// The base constructor receives the parent form, the DotNetBar bar and the shared
        /// SuperTooltip. Tooltips are filled before images, and both lists get their entries in the
        /// same order.
        /// </summary>
        public EditPolyWhatbarContent(MDIParent parent, Bar bar, SuperTooltip stip) : base(parent, bar, stip) {
            setTooltips();
            setImages();
        }
        /// <summary>
        /// Builds one tooltip per entry in the order Waende, Plate, Roof. Each lookup through
        /// StrMan also gives the key text that CheckBarVisibility later uses to find the item.
        /// </summary>
        protected override void setTooltips() {
            try {
                // The looked-up string is passed as both the first and the third text argument,
                // with an empty second one. A Size of 0 by 0 is passed as the last argument.
                mTooltips.Add(new SuperTooltipInfo(mParent.StrMan.FindStringByKey("Waende"), "",
                    mParent.StrMan.FindStringByKey("Waende"), null,
                    null, eTooltipColor.Gray, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.StrMan.FindStringByKey("Plate"), "",
                    mParent.StrMan.FindStringByKey("Plate"), null, null,
                    eTooltipColor.Gray, true, false, new Size(0, 0)));
                mTooltips.Add(new SuperTooltipInfo(mParent.StrMan.FindStringByKey("Roof"), "",
                    mParent.StrMan.FindStringByKey("Roof"), null, null,
                    eTooltipColor.Gray, true, false, new Size(0, 0)));
            } catch (Exception ex) {
                // A failed lookup is logged and the remaining entries are skipped, so the list can
                // be left shorter than three.
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Loads one icon per entry in the same order as setTooltips, so index 0, 1 and 2 of both
        /// lists refer to the same entry.
        /// </summary>
        protected override void setImages() {
            try {
                // Bitmap(Type, string) looks the name up as an embedded resource relative to the
                // namespace of MDIParent, so the resource names must keep that prefix.
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Wall.InsertWall.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Plate.ico"));
                mImages.Add(new Bitmap(typeof(MDIParent), "Images.Btn_ViewTop.ico"));
            } catch (Exception ex) {
                // A missing resource throws here; the error is logged and the later images are not
                // added.
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Decides per entry whether it stays on the what toolbar, using the sound codes reported
        /// by the given SoundControl. An entry is hidden only when every code in its own list is
        /// unavailable; a single available code keeps it. Each entry is found by its looked-up
        /// text, so the StrMan keys must match those used in setTooltips.
        /// </summary>
        internal override void CheckBarVisibility(SoundControl sc) {
            try {
                var itemKey = "";
                // The Waende entry depends on codes 7000, 7001, 7006 and 7020.
                if (!sc.IsSoundAvailable(7000) && !sc.IsSoundAvailable(7001) && !sc.IsSoundAvailable(7006) &&
                    !sc.IsSoundAvailable(7020)) {
                    itemKey = mParent.StrMan.FindStringByKey("Waende");
                    mParent.whatToolbar.Items[itemKey].Visible = false;
                    // Hidden entries also get CanCustomize set to false, which keeps them out of
                    // the bar's customization.
                    mParent.whatToolbar.Items[itemKey].CanCustomize = false;
                } else {
                    // When Waende stays visible, this class's whatbar_Click is detached from its
                    // Click event. Removing a handler that was never attached has no effect.
                    itemKey = mParent.StrMan.FindStringByKey("Waende");
                    mParent.whatToolbar.Items[itemKey].Click -= whatbar_Click;
                }
                // The Plate entry depends on codes 7000, 7001, 7020, 7022 and 7013.
                if (!sc.IsSoundAvailable(7000) && !sc.IsSoundAvailable(7001) && !sc.IsSoundAvailable(7020) &&
                    !sc.IsSoundAvailable(7022) && !sc.IsSoundAvailable(7013)) {
                    itemKey = mParent.StrMan.FindStringByKey("Plate");
                    mParent.whatToolbar.Items[itemKey].Visible = false;
                    mParent.whatToolbar.Items[itemKey].CanCustomize = false;
                }
                // The Roof entry depends on eight codes: 7000 to 7005 without 7001 being repeated,
                // plus 7001, 7020 and 7022; any one being available keeps it shown.
                if (!sc.IsSoundAvailable(7000) && !sc.IsSoundAvailable(7001) && !sc.IsSoundAvailable(7020) &&
                    !sc.IsSoundAvailable(7002) && !sc.IsSoundAvailable(7003) && !sc.IsSoundAvailable(7004) &&
                    !sc.IsSoundAvailable(7005) && !sc.IsSoundAvailable(7022)) {
                    itemKey = mParent.StrMan.FindStringByKey("Roof");
                    mParent.whatToolbar.Items[itemKey].Visible = false;
                    mParent.whatToolbar.Items[itemKey].CanCustomize = false;
                }
            } catch (Exception x) {
                Globals.AddError(x);
            }
        }
        /// <summary>
        /// Lets other code select an entry by index, as if it had been clicked. The item is passed
        /// with null event arguments, so whatbar_Click behaves exactly as for a real click.
        /// </summary>
        public void whatbar_Click(int idx) {
            // The guard only checks that the toolbar is not empty; idx itself is not compared with
            // the item count.
            if (mParent.whatToolbar.Items.Count > 0) {
                whatbar_Click(mParent.whatToolbar.Items[idx] as ButtonItem, null);
            }
        }
        /// <summary>
        /// Handles a click on a what toolbar entry. The index returned by beginWhatbarClick chooses
        /// the case: 0 only checks the first entry, 1 builds the plate tools and 2 builds the roof
        /// tools. Cases 1 and 2 end by selecting their first tool. Any other index leaves the how
        /// toolbar empty.
        /// </summary>
        protected override void whatbar_Click(object sender, EventArgs e) {
            try {
                // Clearing first removes the previous entry's tools, so the positions returned
                // later by beginHowBarClick count only the buttons added below.
                mParent.ClearHowToolbar(true);
                // beginWhatbarClick comes from the base class and returns the index of the clicked
                // entry.
                var initialSelIdx = beginWhatbarClick(sender);
                switch (initialSelIdx) {
                    // Case 0 adds no how toolbar buttons.
                    case 0:
                        if (mParent.whatToolbar.Items.Count > 0) {
                            (mParent.whatToolbar.Items[0] as ButtonItem).Checked = true;
                        }
                        break;
                    case 1:
                        // Every plate button follows one pattern: a gray tooltip and Text taken
                        // from a parent menu item, a Name from that item's Name, an image scaled
                        // to the project's ButtonSize and a Click handler of PlatePolyEdit_Click.
                        if (mParent.whatToolbar.Items.Count > 0) { (mParent.whatToolbar.Items[1] as ButtonItem).Checked = true; }
                        //add editPlate
                        //Punkt hinzufügen
                        var platePtAdd = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(platePtAdd,
                            new SuperTooltipInfo(mParent.mnuAddPlatePoint.Text, "", "",
                            null, null, eTooltipColor.Gray));
                        platePtAdd.Text = mParent.mnuAddPlatePoint.Text;
                        platePtAdd.Name = mParent.mnuAddPlatePoint.Name;
                        // Bitmap(Image, Size) makes a scaled copy at ButtonSize. The Tag keeps a
                        // second, unscaled copy of the same icon.
                        platePtAdd.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.PolyAdd.ico"), mParent.mProject.defaultValues.ButtonSize);
                        platePtAdd.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        platePtAdd.Tag = new Bitmap(typeof(MDIParent), "Images.PolyAdd.ico");
                        platePtAdd.Click += PlatePolyEdit_Click;
                        //Punkt löschen
                        var platePtRemove = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(platePtRemove,
                            new SuperTooltipInfo(mParent.mnuRemovePlatePoint.Text, "",
                            "", null, null, eTooltipColor.Gray));
                        platePtRemove.Text = mParent.mnuRemovePlatePoint.Text;
                        platePtRemove.Name = mParent.mnuRemovePlatePoint.Name;
                        platePtRemove.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.PolyDel.ico"), mParent.mProject.defaultValues.ButtonSize);
                        platePtRemove.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        platePtRemove.Tag = new Bitmap(typeof(MDIParent), "Images.PolyDel.ico");
                        platePtRemove.Click += PlatePolyEdit_Click;
                        //Punkt verschieben
                        var platePtMove = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(platePtMove,
                            new SuperTooltipInfo(mParent.mnuMovePlatePoint.Text, "", "",
                                null, null, eTooltipColor.Gray));
                        platePtMove.Text = mParent.mnuMovePlatePoint.Text;
                        platePtMove.Name = mParent.mnuMovePlatePoint.Name;
                        platePtMove.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.PolyMove.ico"), mParent.mProject.defaultValues.ButtonSize);
                        platePtMove.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        platePtMove.Tag = new Bitmap(typeof(MDIParent), "Images.PolyMove.ico");
                        platePtMove.Click += PlatePolyEdit_Click;
                        //Kante verschieben
                        var platePlaneEdgeMove = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(platePlaneEdgeMove,
                            new SuperTooltipInfo(mParent.mnuMovePlateEdge.Text, "", "",
                                null, null, eTooltipColor.Gray));
                        platePlaneEdgeMove.Text = mParent.mnuMovePlateEdge.Text;
                        platePlaneEdgeMove.Name = mParent.mnuMovePlateEdge.Name;
                        platePlaneEdgeMove.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.MovePolyEdge.ico"), mParent.mProject.defaultValues.ButtonSize);
                        platePlaneEdgeMove.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        platePlaneEdgeMove.Tag = new Bitmap(typeof(MDIParent), "Images.MovePolyEdge.ico");
                        platePlaneEdgeMove.Click += PlatePolyEdit_Click;
                        //Teilkante verschieben
                        var platePolyEdgeMovePart = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(platePolyEdgeMovePart,
                            new SuperTooltipInfo(mParent.mnuMovePlateSubEdge.Text,"","",null,
                                null,eTooltipColor.Gray));
                        platePolyEdgeMovePart.Text = mParent.mnuMovePlateSubEdge.Text;
                        platePolyEdgeMovePart.Name = mParent.mnuMovePlateSubEdge.Name;
                        platePolyEdgeMovePart.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.MovePolyEdge2.ico"), mParent.mProject.defaultValues.ButtonSize);
                        platePolyEdgeMovePart.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        platePolyEdgeMovePart.Tag = new Bitmap(typeof(MDIParent), "Images.MovePolyEdge2.ico");
                        platePolyEdgeMovePart.Click += PlatePolyEdit_Click;
                        //Winkel abfasen
                        var platePolyEdgeAngle = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(platePolyEdgeAngle,
                            new SuperTooltipInfo(mParent.mnuBevelPlateEdge.Text,"","",null,
                                null,eTooltipColor.Gray));
                        platePolyEdgeAngle.Text = mParent.mnuBevelPlateEdge.Text;
                        platePolyEdgeAngle.Name = mParent.mnuBevelPlateEdge.Name;
                        platePolyEdgeAngle.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.AuxLineAngle.ico"), mParent.mProject.defaultValues.ButtonSize);
                        platePolyEdgeAngle.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        platePolyEdgeAngle.Tag = new Bitmap(typeof(MDIParent), "Images.AuxLineAngle.ico");
                        platePolyEdgeAngle.Click += PlatePolyEdit_Click;
                        //Kante kappen
                        var platePolyEdgeTrim = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(platePolyEdgeTrim,
                            new SuperTooltipInfo(mParent.mnuTrimPlateEdge.Text,"","",null,
                                null,eTooltipColor.Gray));
                        platePolyEdgeTrim.Text = mParent.mnuTrimPlateEdge.Text;
                        platePolyEdgeTrim.Name = mParent.mnuTrimPlateEdge.Name;
                        platePolyEdgeTrim.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.PolyEdgePlane.ico"), mParent.mProject.defaultValues.ButtonSize);
                        platePolyEdgeTrim.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        platePolyEdgeTrim.Tag = new Bitmap(typeof(MDIParent), "Images.PolyEdgePlane.ico");
                        platePolyEdgeTrim.Click += PlatePolyEdit_Click;

                        // Rounding and notch tools are added only when code 7001 or 7006 is
                        // available. This reads mParent.mSounder, not a SoundControl passed in.
                        var plateDetail = mParent.mSounder.IsSoundAvailable(7001) || mParent.mSounder.IsSoundAvailable(7006);

                        // The order of these calls sets each button's position, which
                        // beginHowBarClick returns and PlatePolyEdit_Click passes to
                        // TrimPlatePolygon; moving a call changes the number a tool sends. The
                        // second argument is true only for the first button and the third only for
                        // the last one added.
                        mParent.addToHowBar(platePtAdd, true, false);
                        mParent.addToHowBar(platePtRemove, false, false);
                        mParent.addToHowBar(platePtMove, false, false);
                        mParent.addToHowBar(platePlaneEdgeMove, false, false);
                        mParent.addToHowBar(platePolyEdgeMovePart, false, false);
                        mParent.addToHowBar(platePolyEdgeAngle, false, false);
                        // The trim button closes the bar, with true as its third argument, only
                        // when the two extra tools are not added after it.
                        mParent.addToHowBar(platePolyEdgeTrim, false, !plateDetail);

                        // With plateDetail true, rounding and notch follow trim, so notch becomes
                        // the last button and takes the closing true.
                        if (plateDetail) {
                            //Rundung
                            var platePolyRounding = new ButtonItem();
                            mParent.sTooltip.SetSuperTooltip(platePolyRounding,
                                new SuperTooltipInfo(mParent.mnuPlateRounding.Text, "", "", null,
                                    null, eTooltipColor.Gray));
                            platePolyRounding.Text = mParent.mnuPlateRounding.Text;
                            platePolyRounding.Name = mParent.mnuPlateRounding.Name;
                            platePolyRounding.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.PolyRounding.ico"), mParent.mProject.defaultValues.ButtonSize);
                            platePolyRounding.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                            platePolyRounding.Tag = new Bitmap(typeof(MDIParent), "Images.PolyRounding.ico");
                            platePolyRounding.Click += PlatePolyEdit_Click;
                            //Stufe/Nut
                            var platePolyEdgeNotch = new ButtonItem();
                            mParent.sTooltip.SetSuperTooltip(platePolyEdgeNotch,
                                new SuperTooltipInfo(mParent.mnuPlateEdgeNotch.Text, "", "",
                                    null, null, eTooltipColor.Gray));
                            platePolyEdgeNotch.Text = mParent.mnuPlateEdgeNotch.Text;
                            platePolyEdgeNotch.Name = mParent.mnuPlateEdgeNotch.Name;
                            platePolyEdgeNotch.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.PageGroove.ico"), mParent.mProject.defaultValues.ButtonSize);
                            platePolyEdgeNotch.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                            platePolyEdgeNotch.Tag = new Bitmap(typeof(MDIParent), "Images.PageGroove.ico"); ;
                            platePolyEdgeNotch.Click += PlatePolyEdit_Click;

                            mParent.addToHowBar(platePolyRounding, false, false);
                            mParent.addToHowBar(platePolyEdgeNotch, false, true);
                        }
                        // Selects the add point tool at once. The new button is unchecked, so
                        // beginHowBarClick checks it, finds its position and TrimPlatePolygon runs
                        // with that index.
                        PlatePolyEdit_Click(platePtAdd, null);
                        break;
                    // Roof tools are built like the plate tools, but each Click goes to
                    // SurfacePolyEdit_Click and some buttons depend on further sound codes.
                    case 2:
                        //"Dach"
                        if (mParent.whatToolbar.Items.Count > 0) { (mParent.whatToolbar.Items[2] as ButtonItem).Checked = true; }

                        //add roofPolyEdit
                        //Punkt hinzufügen
                        var surfacePtAdd = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(surfacePtAdd,
                            new SuperTooltipInfo(mParent.menuItemSurfacePointAdd.Text, "", "",
                                null, null, eTooltipColor.Gray));
                        // Name and Text both take the menu item's Text because
                        // SurfacePolyEdit_Click picks the action by comparing Name with that Text;
                        // changing either breaks the dispatch.
                        surfacePtAdd.Name = surfacePtAdd.Text = mParent.menuItemSurfacePointAdd.Text;
                        surfacePtAdd.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.AddPolyPt.ico"), mParent.mProject.defaultValues.ButtonSize);
                        surfacePtAdd.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        surfacePtAdd.Click += SurfacePolyEdit_Click;
                        surfacePtAdd.Tag = new Bitmap(typeof(MDIParent), "Images.Roof.AddPolyPt.ico");
                        //Punkt verschieben
                        var surfacePtMove = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(surfacePtMove,
                            new SuperTooltipInfo(mParent.menuItemSurfacePointMove.Text, "", "",
                            null, null, eTooltipColor.Gray));
                        surfacePtMove.Name = surfacePtMove.Text = mParent.menuItemSurfacePointMove.Text;
                        surfacePtMove.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.MovePolyPt.ico"), mParent.mProject.defaultValues.ButtonSize);
                        surfacePtMove.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        surfacePtMove.Click += SurfacePolyEdit_Click;
                        surfacePtMove.Tag = new Bitmap(typeof(MDIParent), "Images.Roof.AddPolyPt.ico");
                        //Kante verschieben
                        var surfacePolyEdgeMove = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(surfacePolyEdgeMove,
                            new SuperTooltipInfo(mParent.menuItemSurfaceEdgeMove.Text, "", "",
                            null, null, eTooltipColor.Gray));
                        surfacePolyEdgeMove.Name = surfacePolyEdgeMove.Text = mParent.menuItemSurfaceEdgeMove.Text;
                        surfacePolyEdgeMove.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.MovePolyEdge.ico"), mParent.mProject.defaultValues.ButtonSize);
                        surfacePolyEdgeMove.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        surfacePolyEdgeMove.Click += SurfacePolyEdit_Click;
                        surfacePolyEdgeMove.Tag = new Bitmap(typeof(MDIParent), "Images.Roof.AddPolyPt.ico");
                        //Kantenteil verschieben
                        ButtonItem surfacePolyEdgeMovePart = null;
                        if (mParent.mSounder.IsSoundAvailable(7000) || mParent.mSounder.IsSoundAvailable(7005) ||
                            mParent.mSounder.IsSoundAvailable(7020)) {
                            surfacePolyEdgeMovePart = new ButtonItem();
                            mParent.sTooltip.SetSuperTooltip(surfacePolyEdgeMovePart, new SuperTooltipInfo(
                                mParent.menuItemSurfaceEdgeMovePart.Text, "", "",
                                null, null, eTooltipColor.Gray));
                            surfacePolyEdgeMovePart.Name = surfacePolyEdgeMovePart.Text = mParent.menuItemSurfaceEdgeMovePart.Text;
                            surfacePolyEdgeMovePart.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.MovePolyEdgePart.ico"), mParent.mProject.defaultValues.ButtonSize);
                            surfacePolyEdgeMovePart.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                            surfacePolyEdgeMovePart.Click += SurfacePolyEdit_Click;
                            surfacePolyEdgeMovePart.Tag = new Bitmap(typeof(MDIParent), "Images.Roof.AddPolyPt.ico");
                        }
                        //Kantenlinie bearbeiten
                        var surfacePolyEdgeLine = new ButtonItem();
                        mParent.sTooltip.SetSuperTooltip(surfacePolyEdgeLine,
                            new SuperTooltipInfo(mParent.menuItemRoofEdgeLine.Text, "", "",
                            null, null, eTooltipColor.Gray));
                        surfacePolyEdgeLine.Name = surfacePolyEdgeLine.Text = mParent.menuItemRoofEdgeLine.Text;
                        surfacePolyEdgeLine.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.ChangeEdgeT.ico"), mParent.mProject.defaultValues.ButtonSize);
                        surfacePolyEdgeLine.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                        surfacePolyEdgeLine.Click += SurfacePolyEdit_Click;
                        surfacePolyEdgeLine.Tag = new Bitmap(typeof(MDIParent), "Images.Roof.AddPolyPt.ico");
                        //gebogenes Dach setzen
                        var roofCurved = new ButtonItem();
                        if (mParent.mSounder.IsSoundAvailable(7000) || mParent.mSounder.IsSoundAvailable(7020)) {
                            mParent.sTooltip.SetSuperTooltip(roofCurved,
                                new SuperTooltipInfo(mParent.menuItemRoofCurved.Text, "", "",
                                    null, null, eTooltipColor.Gray));
                            roofCurved.Name = roofCurved.Text = mParent.menuItemRoofCurved.Text;
                            roofCurved.Image = new Bitmap(new Bitmap(typeof(MDIParent), "Images.Roof.RoofCurved.ico"), mParent.mProject.defaultValues.ButtonSize);
                            roofCurved.ImageFixedSize = mParent.mProject.defaultValues.ButtonSize;
                            roofCurved.Click += SurfacePolyEdit_Click;
                            roofCurved.Tag = new Bitmap(typeof(MDIParent), "Images.Roof.AddPolyPt.ico");
                        }

                        // Buttons are added in a fixed order: add point, move point, move edge,
                        // then the optional edge part, edge line and curved roof.
                        mParent.addToHowBar(surfacePtAdd, true, false);
                        mParent.addToHowBar(surfacePtMove, false, false);
                        mParent.addToHowBar(surfacePolyEdgeMove, false, false);
                        if (surfacePolyEdgeMovePart != null) { mParent.addToHowBar(surfacePolyEdgeMovePart, false, false); }
                        // Re-evaluates the roofCurved condition to decide which button ends the
                        // bar: roofCurved when it is present, otherwise the edge line button.
                        if (mParent.mSounder.IsSoundAvailable(7000) || mParent.mSounder.IsSoundAvailable(7020)) {
                            mParent.addToHowBar(surfacePolyEdgeLine, false, false);
                            mParent.addToHowBar(roofCurved, false, true);
                        } else {
                            mParent.addToHowBar(surfacePolyEdgeLine, false, true);
                        }
                        // Selects the add point tool at once, which runs the parent's matching
                        // menu handler.
                        SurfacePolyEdit_Click(surfacePtAdd, null);
                        break;
                }

            } catch (Exception ex) {
                // Any failure while building the bars is logged and leaves the how toolbar as far
                // as it was filled.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Marks the clicked how toolbar button as the only checked ButtonItem and returns its
        /// position. Callers treat -1 as the sign that the button is no longer on the bar. Example:
        /// on a plate bar, clicking the remove point button (added second) returns 1.
        /// </summary>
        private int beginHowBarClick(object sender,bool clearCommandlist=true) {
            try {
                var b = (ButtonItem)sender;
                // Commands are cleared before the checked state is tested, so clicking an already
                // checked button still clears them.
                if (clearCommandlist) { mParent.CommandsClear(); }
                // A button that is already checked returns the mSelIdx stored by the earlier
                // selection, without scanning the bar again.
                if (!b.Checked) {
                    b.Checked = true;
                } else {
                    return mSelIdx;
                }
                // The scan compares Names, so if two items share one Name the later position wins.
                // If no item matches, the result stays -1.
                mSelIdx = -1;
                // The loop counter is a short and stops when it equals the item count.
                for (short i = 0; i != mParent.howToolbar.Items.Count; i++) {
                    if (mParent.howToolbar.Items[i].Name == b.Name) {
                        mSelIdx = i;
                    } else if (mParent.howToolbar.Items.Count > i && mParent.howToolbar.Items[i] is ButtonItem) {
                        (mParent.howToolbar.Items[i] as ButtonItem).Checked = false;
                    }
                }
                return mSelIdx;
            } catch (Exception ex) {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Runs a roof tool. On -1 it first rebuilds the what toolbar through a new instance and
        /// clicks the Roof entry, which rebuilds the roof tools. It then calls the parent's menu
        /// handler whose Text equals the sender's Name, whichever path was taken.
        /// </summary>
        private void SurfacePolyEdit_Click(object sender, EventArgs e) {
            if (beginHowBarClick(sender) == -1) {
                mParent.currentWhatbar = new EditPolyWhatbarContent(mParent, mParent.whatToolbar, mParent.sTooltip);
                mParent.currentWhatbar.addButtons();
                mParent.currentWhatbar.CheckBarVisibility(mParent.mSounder);
                // RaiseClick on item 2 leads to case 2 of whatbar_Click, which adds fresh roof
                // buttons and selects their add point tool.
                mParent.whatToolbar.Items[2].RaiseClick();
            }
            // There is no try block here, so a sender that is not a ButtonItem gives a
            // NullReferenceException that reaches the caller.
            var bt = (sender as ButtonItem).Name;
            if (bt == mParent.menuItemSurfacePointAdd.Text) {
                mParent.menuItemSurfacePointAdd_Click(null, null);
            } else if (bt == mParent.menuItemSurfacePointMove.Text) {
                mParent.menuItemSurfacePointMove_Click(null, null);
            } else if (bt == mParent.menuItemSurfaceEdgeMove.Text) {
                mParent.menuItemSurfaceEdgeMove_Click(null, null);
            } else if (bt == mParent.menuItemSurfaceEdgeMovePart.Text) {
                mParent.menuItemSurfaceEdgeMovePart_Click(null, null);
            } else if (bt == mParent.menuItemRoofEdgeLine.Text) {
                mParent.menuItemRoofEdgeLine_Click(null, null);
            } else if (bt == mParent.menuItemRoofCurved.Text) {
                mParent.menuItemRoofCurved_Click(null, null);
            }
        }
        /// <summary>
        /// Runs a plate tool. Normally the button's position goes straight to TrimPlatePolygon. On
        /// -1 the bar is rebuilt first, then the sender's Name picks the mode instead.
        /// </summary>
        private void PlatePolyEdit_Click(object sender, EventArgs e) {
            try {
                var idx = beginHowBarClick(sender);
                if (idx == -1) {
                    // A new instance replaces mParent.currentWhatbar, and its buttons and
                    // visibility are set up again before the Plate entry is clicked.
                    mParent.currentWhatbar = new EditPolyWhatbarContent(mParent, mParent.whatToolbar, mParent.sTooltip);
                    mParent.currentWhatbar.addButtons();
                    mParent.currentWhatbar.CheckBarVisibility(mParent.mSounder);
                    // Clicking item 1 runs case 1 of whatbar_Click, which rebuilds the plate
                    // buttons and already applies the add point tool.
                    mParent.whatToolbar.Items[1].RaiseClick();
                    var bt = (sender as ButtonItem).Name;
                    // Only the first six tools are mapped here, to modes 0 to 5 matching their add
                    // order, and each also checks the button at that position. A match needs the
                    // sender's Name to equal the menu item's Text; other names cause no further
                    // call.
                    if (bt == mParent.mnuAddPlatePoint.Text) {
                        mParent.TrimPlatePolygon(0, sender);
                        ((ButtonItem)mParent.howToolbar.Items[0]).Checked = true;
                    } else if (bt == mParent.mnuRemovePlatePoint.Text) {
                        mParent.TrimPlatePolygon(1, sender);
                        ((ButtonItem)mParent.howToolbar.Items[1]).Checked = true;
                    } else if (bt == mParent.mnuMovePlatePoint.Text) {
                        mParent.TrimPlatePolygon(2, sender);
                        ((ButtonItem)mParent.howToolbar.Items[2]).Checked = true;
                    } else if (bt == mParent.mnuMovePlateEdge.Text) {
                        mParent.TrimPlatePolygon(3, sender);
                        ((ButtonItem)mParent.howToolbar.Items[3]).Checked = true;
                    } else if (bt == mParent.mnuMovePlateSubEdge.Text) {
                        mParent.TrimPlatePolygon(4, sender);
                        ((ButtonItem)mParent.howToolbar.Items[4]).Checked = true;
                    } else if (bt == mParent.mnuBevelPlateEdge.Text) {
                        mParent.TrimPlatePolygon(5, sender);
                        ((ButtonItem)mParent.howToolbar.Items[5]).Checked = true;
                    }
                    return;
                }
                // idx is the button's position, so clicking the move point button, added third,
                // passes 2.
                mParent.TrimPlatePolygon(idx, sender);
            } catch (Exception ex) {
                Globals.AddError(ex);
            }
        }
    }
}
