/*
 * Adjusts the main window's menus, toolbar buttons and combo boxes to the SingleSound flags that
 * mSounder reports as available. Bindings from toolbar buttons to menu items come first, if
 * requested. When the Data flag is present, MenuSoundsLiberta takes over. Otherwise a long chain
 * of rules runs, each testing a group of flags. Most rules set Visible to false, and a few set it
 * to true. Several rules read a Visible value that an earlier rule may just have cleared, so their
 * order matters. The chain ends with disableEmtyMenus, and exceptions go to Globals.AddError.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Beaver.Properties;
using BeaverDll.Common;
using Microsoft.Win32;
using System.Management;
using BeaverLists;
using System.Web;
using ww = WW.Cad;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Math;

namespace Beaver
{
    public partial class MDIParent : Office2007Form
    {
        #region Allgemeine MDIParent-- Methoden

        /// <summary>
        /// addBindungen only decides whether the toolbar data bindings are added on this call; the
        /// visibility rules run either way. The rules work on the items' current state and mostly
        /// clear Visible, so an item hidden before the call stays hidden unless it is one of the
        /// few entries given true below. Example: with only Timber available, every condition that
        /// lists Timber among its negated flags is false, so those rules hide nothing, while
        /// single-flag rules such as Planning, Historical or LogCabin still hide their entries.
        /// </summary>
        private void MenuSounds(bool addBindungen)
        {
            // All rules share one try block. If any call throws, the remaining rules and
            // disableEmtyMenus are skipped. Items already changed before the throw keep their new
            // state.
            try
            {
                // Skipping this block lets a caller rerun only the visibility rules without adding
                // the same bindings to these buttons again.
                if (addBindungen)
                {
                    // Each Add ties a toolbar button's Enabled property to the Visible property of
                    // the menu item given as data source. The button's enabled state is then
                    // derived from whether that menu entry is shown, not set by the rules below.
                    // The bindings are added before any Visible value in this method is changed;
                    // New, Open, Save and SaveAs each follow their own project menu entry.
                    tBarBtnNew.DataBindings.Add("Enabled", newProject, "Visible");
                    tBarBtnOpen.DataBindings.Add("Enabled", mItemOpenProjectRoot, "Visible");
                    tBarBtnSave.DataBindings.Add("Enabled", menuItemSaveProject, "Visible");
                    tBarBtnSaveAs.DataBindings.Add("Enabled", menuItemSaveProjectAs, "Visible");
                    // The print button and the PDF button both take menuItemPrint.Visible as their
                    // source, so the project rule below that hides menuItemPrint concerns both
                    // buttons at once.
                    tBarBtnPrint.DataBindings.Add("Enabled", menuItemPrint, "Visible");
                    tBarButtonPdf.DataBindings.Add("Enabled", menuItemPrint, "Visible");
                    // menuItemDisplayModes is one of the program settings entries hidden further
                    // down, so this button's Enabled value depends on that settings rule.
                    tBarBtnDisplayMode.DataBindings.Add("Enabled", menuItemDisplayModes, "Visible");
                    // menuItemPlacingViewOrigin belongs to the point display group further down,
                    // which hides it when neither Monierversion nor any of the nine other listed
                    // flags is available.
                    tBarButtonOrigin.DataBindings.Add("Enabled", menuItemPlacingViewOrigin, "Visible");
                }
                //Project

                if (mSounder.IsSoundAvailable((short)SingleSound.Data))
                {
                    // With the Data flag, MenuSoundsLiberta handles the menus and the method
                    // returns at once. None of the rules below run, and disableEmtyMenus is not
                    // called from this method. The bindings above are still added first when
                    // addBindungen is true. Every flag is passed to IsSoundAvailable cast to
                    // short.
                    MenuSoundsLiberta();
                    return;
                }

                // Disables every toolbar button in toolBarDly when none of these ten flags is
                // available. This rule sets Enabled rather than Visible, so the buttons stay in
                // place. Example: with only Kubus available all ten tests are true and the toolbar
                // is disabled; adding any listed flag, such as Build, makes the first test false
                // and leaves the buttons as they were.
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))

                {
                    // The foreach casts each entry of toolBarDly.Items to ButtonItem. An entry of
                    // another item type would make the cast throw, which sends control to the
                    // catch and skips every later rule.
                    foreach (DevComponents.DotNetBar.ButtonItem item in toolBarDly.Items)
                        item.Enabled = false;
                }

                // den ganzen Textimport/export nicht anzeigen wenn keine neue Version/generelle Vorzeichnungssoftware
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && 
                    !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.Historical))
                {
                    // The outer test here has nine flags but leaves out Monierversion and
                    // HistMonument; the two nested tests add those back, giving three levels. With
                    // only Monierversion, the outer test is true and this one false, so the DXF
                    // import entries stay while all exports are hidden. With only HistMonument,
                    // this test is true and the next false, so the project entries stay but the
                    // DXF imports are hidden too.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        // Innermost level, reached only with none of the eleven flags of the three
                        // tests. Through the bindings above, hiding newProject,
                        // mItemOpenProjectRoot, menuItemSaveProject, menuItemSaveProjectAs and
                        // menuItemPrint is also what sets the New, Open, Save, SaveAs, Print and
                        // PDF toolbar buttons' Enabled value.
                        if (!mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                        {
                            newProject.Visible = false;
                            menuItemSaveProject.Visible = false;
                            menuItemSaveProjectAs.Visible = false;
                            mItemOpenProjectRoot.Visible = false;
                            menuItemLOF.Visible = false;
                            menuItemExportEMF.Visible = false;
                            exitProject.Visible = false;
                            menuItemPrint.Visible = false;
                            menuItemViewPage.Visible = false;
                        }
                        // Reached whenever Monierversion is absent, whether HistMonument is
                        // present or not.
                        menuItemDXF_Import.Visible = false;
                        menuItemDXF_ImportNew.Visible = false;
                    }
                    // The export entries are hidden on every path through the outer block,
                    // whatever the two nested flags say.
                    menuItemDXF_Export.Visible = false;
                    menuItemDXF_Export_3D.Visible = false;
                    menuItemDXF_ExportNew.Visible = false;
                    menuItemDXF_ExportNew_3D.Visible = false;
                    menuItemExportMB.Visible = false;
                    menuItemVicadoExp.Visible = false;
                }
                else
                {
                    // One of the few places that sets Visible to true. Any of the nine outer flags
                    // shows the page view entry again, even if it was hidden before this call.
                    menuItemViewPage.Visible = true;
                }
                // The BTL import needs Timber or Planning. The same two-flag test recurs below for
                // PDF import, pen width, legends and several other entries.
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning))
                {
                    menuItemImport_BTL.Visible = false;
                }
                // The Allplan entries depend on the AllplanInterface flag alone; no other flag can
                // keep them visible.
                if (!mSounder.IsSoundAvailable((short)SingleSound.AllplanInterface))
                {
                    menuItemAllplan_Import.Visible = false;
                    menuItemAllplan_Export.Visible = false;
                }
                // The Frilo export entry depends only on FriloInterface.
                if (!mSounder.IsSoundAvailable((short)SingleSound.FriloInterface))
                {
                    menuItemExport_FriLo.Visible = false;
                }
                // The measurement import and measurement point export depend only on Kubus,
                // regardless of the product flags tested elsewhere.
                if (!mSounder.IsSoundAvailable((short)SingleSound.Kubus))
                {
                    menuItemImportMeasurements.Visible = false;
                    menuItemExportMeasurementPoints.Visible = false;
                }

                // PDF import is kept by Timber or Planning; this test is written as its own block
                // although it matches the one just below.
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning))
                {
                    menuItemPDFImport.Visible = false;

                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning))
                {
                    // Pen width, 2D line trimming and the inside view share the Timber-or-Planning
                    // test.
                    mnuShowPenWidth.Visible = false;
                    menuItemTrimLines2D.Visible = false;
                    menuItemViewInside.Visible = false;
                }


                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber))
                {
                    // Dormer measure sets need Timber alone; Planning does not keep them, unlike
                    // most two-flag rules here.
                    menuItemDormerMeasureSets.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Planning))
                {
                    // The wood plate entry needs Planning alone; Timber does not keep it.
                    menuItemWoodPlate.Visible = false;
                }
                // The storey visibility entry is hidden only when all ten flags are absent. The
                // set matches the ten flags of the toolbar test at the top, in a different order.
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && 
                    !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && 
                    !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && 
                    !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && 
                    !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                {
                    // Sichtbarkeit
                    menuItemVisibleStoreys.Visible = false;
                }
                // Program settings group, again with nested levels. The outer list has eight flags
                // and leaves out Monierversion and HistMonument. With neither present, all
                // settings and roof entries below are hidden. With only HistMonument, the settings
                // stay but the three roof entries go. With Monierversion, the else branch hides
                // only the 2D settings entry.
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && 
                    !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && 
                    !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && 
                    !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                {
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        if (!mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                        {
                            //Programmeinstellungen
                            menuItemDisplaySelections.Visible = false;
                            prodatItem.Visible = false;
                            // Hiding menuItemGUIsettings and menuItemProgrammSettings here feeds
                            // later rules: both are tested by Visible checks further down that
                            // decide whether their sub-items are pruned.
                            menuItemGUIsettings.Visible = false;
                            menuItemProgrammSettings.Visible = false;
                            // Through the binding added at the top, hiding menuItemDisplayModes
                            // here also governs the display mode toolbar button's Enabled value.
                            menuItemDisplayModes.Visible = false;
                            menuItemMatProperty.Visible = false;
                            propertysColors.Visible = false;
                            buttonItemLentghUnit.Visible = false;
                            menuItem2Dsettings.Visible = false;
                        }
                        // The roof area, roof tile and roof layer entries are hidden whenever
                        // Monierversion is absent, even if HistMonument keeps the settings above.
                        menuItemRoofAreaComputing.Visible = false;
                        menuItemRoofTileDefinition.Visible = false;
                        menuItenRoofLayer.Visible = false;
                    }
                    else
                    {
                        // Else branch: Monierversion is available, so only the 2D settings entry
                        // is hidden and the roof entries stay.
                        menuItem2Dsettings.Visible = false;
                    }
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Escape))
                {
                    // The roof profile button is kept by Timber or Escape, a pairing used only
                    // here and for the return and angle buttons near the end.
                    btnRoofProfile.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning))
                {
                    // Both legend buttons share the Timber-or-Planning test.
                    btnLegend.Visible = false;
                    btnLegendTextArea.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.Historical) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && 
                    !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                {
                    // Parent gate for the position number group. Historical counts here, while
                    // Monierversion and HistMonument are not listed. So either of those two alone,
                    // with none of the nine listed flags, hides menuItemPosNums.
                    menuItemPosNums.Visible = false;
                }
                // The sub-item rules below run only if the parent is still visible after the test
                // above, so they must stay after it. When the parent is hidden, its sub-items keep
                // whatever state they had before the call.
                if (menuItemPosNums.Visible)
                {
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
              !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
              !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                    {
                        // Caption settings and CNC position numbers need one of eight flags.
                        // Historical is not among them, so Historical alone hides both entries
                        // even though it keeps the parent visible.
                        menuItemCaptionSettings.Visible = false;
                        menuItemCncPosNum.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
                   !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape))
                    {
                        // Slide position numbers need one of six flags. Infrastructure and
                        // BuildingCare are not among them, so either of those alone hides this
                        // entry.
                        menuItemSliPosNum.Visible = false;
                    }
                    else if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) &&
                         !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) &&
                         !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                    {
                        // The else-if runs only when the test above is false. Worked case with
                        // only Masonry: the first test fails because Masonry is listed, so
                        // menuItemSliPosNum stays. The second list lacks Masonry and is true, so
                        // mnuSteelPosNums is hidden. When the first test is true, this branch is
                        // never evaluated and mnuSteelPosNums keeps its state.
                        mnuSteelPosNums.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Build)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                    {
                        // Part properties and the roof part length, name and edge entries need one
                        // of six flags. Infrastructure, BuildingCare and Historical do not keep
                        // them.
                        menuItemPartProps.Visible = false;
                        menuItemCollarbeamLength.Visible = false;
                        menuItemRidgestrapLength.Visible = false;
                        menuItemPurlinLength.Visible = false;
                        menuItemTimberworkProps.Visible = false;
                        menuItemRoofNames.Visible = false;
                        menuItemRoofEdgesLen.Visible = false;
                        menuItemShowDimensionProps.Visible = false;
                    }
                    if (mSounder.IsSoundAvailable((short)SingleSound.Masonry))
                    {
                        // A positive test: Masonry hides the timberwork properties entry even when
                        // the rule above left it visible, for example when Masonry and Timber are
                        // both available.
                        menuItemTimberworkProps.Visible = false;
                    }

                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning))
                    {                
                        // CNC text, 3D area measuring, polygon plates and the free timber plate
                        // button share the Timber-or-Planning test.
                        menuItemCncText.Visible = false;
                        menuItemMeasureArea3D.Visible = false;
                        menuItemPolyPlate.Visible = false;
                        buttonItemTimberFreePlate.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry)
                        && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape)
                        && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure))
                    {
                        // Wall numbers use an eight-flag list that omits Historical, so Historical
                        // alone hides them.
                        menuItemWallNumbers.Visible = false;
                    }

                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape)
                        && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                    {
                        // The aperture entry's seven-flag list differs from the wall number list
                        // only by leaving out Infrastructure, so Infrastructure alone hides it.
                        menuItemAperture.Visible = false;
                    }


                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
                   !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                    {
                        // menuItemShowDimensionProps is also hidden by the group rule above, but
                        // this list omits Planning. With only Planning available, the first test
                        // keeps the entry and this one hides it.
                        menuItemShowDimensionProps.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Historical))
                    {
                        // Checked is cleared as well as Visible, so without Historical the stair
                        // measuring option ends unchecked, not only hidden.
                        menuItemMeasureStair.Checked = false;
                        menuItemMeasureStair.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber))
                    {
                        // The area entries below depend on Timber alone; Planning does not keep
                        // them.
                        menuItemRoofArea.Visible = false;
                        menuItemViewArea.Visible = false;
                        menuItemRoughArea.Visible = false;
                        menuItemViewRoofArea.Visible = false;
                        menuItemIsolationArea.Visible = false;
                        menuItemBrickArea.Visible = false;
                    }
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                {
                    // buttonItem98 is hidden when none of nine flags is present. Historical and
                    // Monierversion are not listed, so either of them alone hides it.
                    buttonItem98.Visible = false;
                }
                // As with the position numbers, the sub-rules run only while buttonItem98 is still
                // visible after the test above.
                if (buttonItem98.Visible)
                {
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
                  !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape))
                    {
                        // Roof section drawing settings and the simple component view need one of
                        // six flags.
                        menuItemRoofSectionDrawingSetting.Visible = false;
                        menuItemSimpleComponentView.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Planning))
                    {
                        // The chained assignment sets Visible to false and then assigns that same
                        // false to CanCustomize, so without Planning the entry is both hidden and
                        // excluded from customizing.
                        menuItemCeilingMeasureSets.CanCustomize = menuItemCeilingMeasureSets.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Build)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare)
                        && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Steel))
                    {
                        // Manual measuring is one of the entries that Steel keeps; Masonry and
                        // HistMonument do not keep it.
                        menuItemMeasureManuell.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                        && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                    {
                        // The auto measure configuration needs one of Timber, Planning,
                        // Infrastructure or BuildingCare.
                        mnuAutoMeasureConfiguration.Visible = false;
                    }
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                    && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))

                {
                    // menuItemGUIsettings may already be hidden by the settings group above. This
                    // ten-flag test hides it in the remaining case where Monierversion or
                    // HistMonument kept that group but every flag here is absent.
                    menuItemGUIsettings.Visible = false;
                }
                // The GUI sub-rules run only while the GUI settings entry is still visible after
                // the two rules that can hide it.
                if (menuItemGUIsettings.Visible)
                {
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Build) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Escape))
                    {
                        // The favorites entries need one of Timber, Planning, Build or Escape.
                        favOnOffMItem.Visible = false;
                        favToolbars.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                     && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                    {
                        // These GUI entries use the full ten-flag list, the same test that hides
                        // the parent just above. Reaching this line with the parent still visible
                        // therefore requires that it was visible before this call.
                        menuItemStandard.Visible = false;
                        changeMItem.Visible = false;
                        tbColorSet.Visible = false;
                        menuItemTooltipSettting.Visible = false;
                        blinkMBarItem.Visible = false;
                    }
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                     && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                {
                    // Same ten-flag test as the GUI settings entry: the program settings entry is
                    // hidden when none of the ten is available.
                    menuItemProgrammSettings.Visible = false;
                }
                // Sub-rules for the program settings run only while that entry is still visible.
                if (menuItemProgrammSettings.Visible)
                {
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) &&
                   !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
                   !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                    {
                        // With only Monierversion among the listed flags, the general properties
                        // and project explorer entries stay, while the PDF print sets are hidden
                        // in either case.
                        if (!mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                        {
                            menuItemPropertysGenerell.Visible = false;
                            menuItemProjectExplorer.Visible = false;
                        }
                        menuItemPdfPrintSets.Visible = false;
                    }
                    // The round timber cross section entry is kept by Timber, Planning,
                    // BuildingCare, Infrastructure, Monierversion or Steel.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && 
                        !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && 
                        !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.Steel))
                        menuItemTimberCrossSectionRound.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                    && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                {
                    // Autosave shares the ten-flag test used for the GUI and program settings
                    // entries.
                    menuItemAutoSave.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) &&
                   !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) &&
                   !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                {
                   // The default roof settings button needs one of seven flags; Planning,
                   // BuildingCare and HistMonument are not among them.
                   btnDefaultSettingsRoof.Visible = false;
                }

                /*
                * Ansicht 
                */

                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                  && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))

                {
                    // View group. When the nine listed flags are all absent, Monierversion decides
                    // the zoom, rebuild and show/hide entries, while the window arrangement
                    // entries further down are hidden either way.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        // Ansicht 
                        menuZoomMinus.Visible = false;
                        menuZoomPlus.Visible = false;
                        menuZoomAll.Visible = false;
                        menuZoomRectangle.Visible = false;
                        menuItemRebuildAll.Visible = false;
                        menuItemShow.Visible = false;
                        menuItemHide.Visible = false;
                        menuItemShowAll.Visible = false;
                    }
                    if (mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        // Here Monierversion is present, and the copy window button is disabled
                        // instead of hidden. With only Monierversion, the later Timber-or-Planning
                        // rule also sets its Visible to false.
                        btnCopyWindow.Enabled = false;
                    }
                    // Cascade, tiling, renaming, saving windows and new views are hidden whenever
                    // the outer nine-flag test is true, whatever Monierversion says.
                    menuCascadeItem.Visible = false;
                    menuHorizontalItem.Visible = false;
                    menuVertikalItem.Visible = false;
                    menuItemRenameWin.Visible = false;
                    buttonItemSaveWindow.Visible = false;
                    menuNewView.Visible = false;
                }

                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                   !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.Steel))
                {
                    // The perspective entry is kept by Timber, Planning, Infrastructure,
                    // BuildingCare or Steel.
                    menuItemPerspective.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning))
                {
                    // The copy window button is hidden without Timber and Planning, independent of
                    // the Enabled change above.
                    btnCopyWindow.Visible = false;
                }

                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                  && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))

                {
                    // When all nine listed flags are absent the whole 2D view entry is hidden and
                    // its sub-items are left as they are. The else branch runs when at least one
                    // is available and prunes sub-items one by one.
                    menuNewView2D.Visible = false;
                }
                else
                {
                    // This list repeats the outer one without HistMonument. The else branch
                    // already guarantees one outer flag, so this test can only be true when
                    // HistMonument is that flag.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty)
                          && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                        && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))

                    {
                        if (!mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                        {
                            menuNew2DTop.Visible = false;
                        }
                        // The front, left, back and right 2D views are hidden on every path into
                        // this block.
                        menuNew2DFront.Visible = false;
                        menuNew2DLeft.Visible = false;
                        menuNew2DBack.Visible = false;
                        menuNewView2DRight.Visible = false;
                    }
                    // The second cut view needs one of seven flags; Masonry and Build are not
                    // among them.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                        menuItemCutView2.Visible = false;

                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry)
                        && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape))
                    {
                        // Single component drawings and section drawings need one of six flags.
                        menuItemSingleCompDrawing.Visible = false;
                        menuItemSectionDrawing.Visible = false;
                    }
                    // The ceiling view depends on Planning alone, the dormer view just below on
                    // Timber alone.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Planning))
                        menuItemCeilingView.Visible = false;

                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber))
                        menuItemDormerView.Visible = false;

                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning))
                    {
                        // Single wall, multi and area views share the Timber-or-Planning test.
                        menuItemSingleWallView.Visible = false;
                        menuItemMultiView.Visible = false;
                        menuItemAreaView.Visible = false;
                    }
                    // The Presentation flag appears only here: together with Timber, Planning and
                    // Historical it keeps the user-defined view.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Historical) && !mSounder.IsSoundAvailable((short)SingleSound.Presentation))
                        menuItemUserdefinedView.Visible = false;
                    // Window management needs one of six flags; Masonry and ThirdParty are not
                    // among them.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                        menuItemManageWindows.Visible = false;

                    // The wall chooser needs one of Timber, Planning, Masonry, Build or Escape.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Escape))
                        menuItemWallChoser.Visible = false;
                    // The stair view depends on Historical alone.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Historical))
                        menuItemStairView.Visible = false;
                }
                /*
                 * Punkte anzeigen
                 */
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                  && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                {
                    // Point display and editing group, structured like the view group. Without
                    // Monierversion, the search, undo/redo, origin and edit entries go as well.
                    // The text and measure moving entries are hidden whenever the outer test is
                    // true.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        // Hiding menuItemPlacingViewOrigin governs the origin toolbar button
                        // through its binding. Hiding menuItemEditCompo decides whether the
                        // component editing block further down runs.
                        menuItemSearch.Visible = false;
                        menuItemInfoTwoPoints.Visible = false;
                        menuItemUndo.Visible = false;
                        menuItemRedo.Visible = false;
                        menuItemPlacingViewOrigin.Visible = false;
                        menuItemEditProperties.Visible = false;
                        menuItemEditCompo.Visible = false;
                    }
                    // These two entries are hidden even with Monierversion, as long as the nine
                    // outer flags are absent.
                    menuItemMoveText.Visible = false;
                    menuItemMoveMeasure.Visible = false;
                }
                /*
                 * Bearbeiten
                 */
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                     && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                  && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))

                {
                    // Unlike the similar lists, BuildingCare is not in this one, so BuildingCare
                    // alone hides the material entry.
                    menuItemSetMaterial.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning))
                {
                    // Mirroring, attributes, attribute copying, structural analysis and the timber
                    // length check share the Timber-or-Planning test.
                    menuItemMirror.Visible = false;
                    Attribut.Visible = false;
                    btnCopyAttributes.Visible = false;
                    mnuStructuralAnalysis.Visible = false;
                    menuItemCheckTimberLength.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
                   !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                {
                    // The H-rafter entry is kept by Timber, Planning, Escape, Infrastructure or
                    // Monierversion.
                    menuItemHRafter.Visible = false;

                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Steel))
                {
                    // Saving elements is kept by Timber, Planning or Steel.
                    menuItemSaveElem.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                {
                    // The layer info and add-to-layer buttons need Planning or BuildingCare;
                    // Timber does not keep them.
                    buttonItemLayerInfo.Visible = false;
                    buttonItemAddToLayer.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                {
                    // Collision detection needs Timber, Planning or Monierversion, the three-flag
                    // test that recurs through the rest of the method.
                    menuItemCollisionsDetection.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare)
                  && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Steel))
                {
                    // The move entry needs one of eight flags including Steel; Masonry and Build
                    // do not keep it.
                    menuItemMove.Visible = false;
                }

                // The editing sub-rules depend on menuItemEditCompo as left by the point group
                // above. If that entry is hidden, every entry pruned in this block,
                // menuItemAssignTo included, keeps its previous state.
                if (menuItemEditCompo.Visible)
                {
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                   && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                 && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))

                    {
                        // Component trimming and part separation use the ten-flag list, so inside
                        // this block they are hidden only when the edit entry was visible before
                        // the call.
                        menuItemCompomentTrim.Visible = false;
                        menuItemSeparateParts.Visible = false;
                    }

                    // Free borings need one of Timber, Planning, Monierversion, Infrastructure or
                    // BuildingCare.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                        menuItemFreeBorings.Visible = false;

                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        // Joint and processing entries need Timber, Planning or Monierversion.
                        // Inside, the dovetail entries also survive with ThirdParty: with only
                        // ThirdParty available, the dovetail joints stay while the other
                        // processing entries are hidden.
                        menuItemLapJointKerf.Visible = false;
                        menuItemTrimAndNotch.Visible = false;
                        menuItemFrontSlot.Visible = false;
                        menuItemCreateLapJointCross.Visible = false;
                        menuItemStartMark.Visible = false;
                        mnuReviseCncUnits.Visible = false;
                        menuItemCirculatingRabbet.Visible = false;
                        menuItemBoardGroove.Visible = false;
                        menuItemEavesNotch.Visible = false;
                        menuItemPlaning.Visible = false;
                        menuItemPartOffset.Visible = false;
                        if (!mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                        {
                            menuItemDovetailJoint.Visible = false;
                            mnuDoveTailJointFront.Visible = false;
                        }
                        menuItemSawCut.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
                       !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                    {
                        // The free marker is kept by six flags; Masonry, Infrastructure and
                        // BuildingCare are not among them.
                        menuItemPlaceFreeMarker.Visible = false;
                    }
                    // Hiding menuItemAssignTo here feeds the assignment sub-rules further down,
                    // which run only while it is visible. Because this rule sits inside the
                    // editing block, it is skipped when menuItemEditCompo is hidden, and
                    // menuItemAssignTo then keeps its previous state.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Escape)
                        && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Build) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Steel))
                        menuItemAssignTo.Visible = false;
                    // The purlin head profile needs one of seven flags; Masonry and Build do not
                    // keep it.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare)
                        && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                        menuItemPurlinHeadProfile.Visible = false;

                    // Pegs and slots need one of five flags. Within this branch, Steel still keeps
                    // the groove, edge groove and chamfer entries. Example: with only Steel, the
                    // peg and slot entries are hidden but those three stay.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                    {
                        menuItemCreatePeg.Visible = false;
                        if (!mSounder.IsSoundAvailable((short)SingleSound.Steel))
                        {
                            menuItemGroove.Visible = false;
                            menuItemEdgeGroove.Visible = false;
                            menuItemChamfer.Visible = false;
                        }
                        menuItemSchlitz.Visible = false;

                    }
                    // The bevel shoulder needs one of seven flags. Within this branch, Steel keeps
                    // the copy entry.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare)
                     && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                    {
                        menuItemBevelShoulder.Visible = false;
                        if (!mSounder.IsSoundAvailable((short)SingleSound.Steel))
                        {
                            menuItemCopy.Visible = false;
                        }
                    }
                    // A positive test: Masonry or HistMonument hides these timber joints even when
                    // other flags are present, for example Timber together with Masonry.
                    if (mSounder.IsSoundAvailable((short)SingleSound.Masonry) || mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                    {
                        menuItemComponentAlongCut.Visible = false;
                        menuItemCreateLapJoint.Visible = false;
                        menuItemHeartKerf.Visible = false;
                        menuItemTannerPunch.Visible = false;
                        menuItemObliqueScarfJoint.Visible = false;
                        menuItemRafterKerf.Visible = false;
                    }

                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.LogCabin))
                {
                    // The log cabin entry depends only on LogCabin.
                    menuItemLogcabins.Visible = false;
                }
                // The Delete menu follows gBarBtnDel.Visible, which this method does not change,
                // so its state at call time decides. Only when the button is visible are the
                // individual delete entries pruned by flag.
                if (!gBarBtnDel.Visible)
                {
                    menuItemDelete.Visible = false;
                }
                else
                {
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                        && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))

                    {
                        // Deleting rafters, tongs and roofs needs one of eight flags.
                        menuItemDelRafter.Visible = false;
                        menuItemDelZangen.Visible = false;
                        menuItemDelRoof.Visible = false;

                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure))
                    {
                        // Deleting dormers, chimneys and roof lights has no Planning in its list,
                        // so Planning alone hides them.
                        menuItemDelDormer.Visible = false;
                        buttonItemDelChimney.Visible = false;
                        menuItemDelRoofLight.Visible = false;
                    }

                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                        && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                    {
                        // Deleting help lines, regions and walls needs one of nine flags;
                        // HistMonument alone hides them.
                        menuItemDelHelpline.Visible = false;
                        menuItemDeleteInRegion.Visible = false;
                        menuItemDelWall.Visible = false;
                    }

                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        // Deleting doubles is kept by Timber, Escape or Monierversion.
                        btnDelDoubles.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        // Deleting CNC text uses the Timber/Planning/Monierversion test.
                        btnDelCNCText.Visible = false;
                    }
                }
                /*
                   * Zuweisen 
                   */
                if (menuItemAssignTo.Visible)
                {
                    // The assignment sub-rules run only while menuItemAssignTo is visible.
                    // Assigning to storeys needs one of Timber, Planning, Monierversion, Escape or
                    // BuildingCare.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                   && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                        menuItemToStorey.Visible = false;
                    // Assigning to wall sets needs one of Timber, Planning, Monierversion or
                    // BuildingCare.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                        menuItemToWallS.Visible = false;

                    // Assigning to building sections needs one of nine flags including Steel;
                    // Masonry does not keep it.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                       && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) &&
                       !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Steel))
                        menuItemToBuildSec.Visible = false;
                    // Assigning to layers uses the Timber/Planning/Monierversion test.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                        menuItemToLayer.Visible = false;

                }
                // Production view buttons use the Timber/Planning/Monierversion test.
                // btnSortFloorConstruction is hidden again by the same test near the end of the
                // method.
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                {
                    // Produktionsansicht
                    btnSortFloorConstruction.Visible = false;
                    btnDelPolygon.Visible = false;
                    btnDelFormwork.Visible = false;
                    btnDelConsecutiveDivision.Visible = false;

                }
                // The open roof delete button needs one of six flags; Planning is not among them.
                if (!mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) &&
                   !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                   && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    btnDelOpenRoof.Visible = false;
                // The cornice box delete button needs Timber or Infrastructure.
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure))
                    btnDelCorniceBox.Visible = false;
                // A positive test: Masonry or BuildingCare hides the prop delete button, whatever
                // else is available.
                if (mSounder.IsSoundAvailable((short)SingleSound.Masonry) || mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                    btnDelProp.Visible = false;
                // Stair mortises depend on Historical alone.
                if (!mSounder.IsSoundAvailable((short)SingleSound.Historical))
                    menuItemStairMortise.Visible = false;
                /*
                 * Einfügen 
                 */
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                   && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                    && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                {

                    // Inserting rafters and collar beams needs one of eight flags.
                    menuItemInsertRafter.Visible = false;
                    menuItemCollarBeams.Visible = false;

                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))

                {
                    // Insert group: without Monierversion, walls, grids and help lines are hidden
                    // as well. The text entry is hidden whenever the nine outer flags are absent.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        menuItemWall.Visible = false;
                        menuItemGrid.Visible = false;
                        //insert helpLine menü
                        menuItemHelpLine.Visible = false;
                    }
                    menuItemText.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure))
                {
                    // Angle rafters have no Planning in their list, so Planning alone hides them.
                    menuItemPlaceAngleRafter.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning))
                {
                    // Without Timber and Planning, groups and plates stay only with Monierversion
                    // or Steel, and plates also with ThirdParty. Hiding menuItemPlate decides
                    // whether the plate sub-rules further down run.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.Steel))
                    {
                        menuItemInsertGroup.Visible = false;
                        if (!mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                        {
                            menuItemPlate.Visible = false;
                        }
                    }
                    // 2D objects and 3D text are hidden whenever Timber and Planning are both
                    // absent, regardless of Monierversion or Steel.
                    menuItemObjs2D.Visible = false;
                    menuItemInsert3DText.Visible = false;

                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                {
                    // Plate rounding and edge notches need Planning or BuildingCare.
                    mnuPlateRounding.Visible = false;
                    mnuPlateEdgeNotch.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber))
                {
                    // Round arches depend on Timber alone.
                    menuItemInsertRoundArch.Visible = false;
                }

                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) &&
                    !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))

                {

                    // menuItemMeasure is hidden when all nine flags are absent. The measuring
                    // sub-rules further down run only while it is still visible.
                    menuItemMeasure.Visible = false;
                }

                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare)
                    && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))

                {

                    // With Steel, beams and wood components stay while the steel entry and the
                    // connection system deletion are hidden. Both are hidden whenever this branch
                    // runs.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Steel))
                    {

                        menuItemInsertBeams.Visible = false;
                        menuItemInsertWoodComponent.Visible = false;
                    }
                    menuItemSteel.Visible = false;
                    menuItemDelTimConSys.Visible = false;
                }
                else
                {
                    // The else branch runs when at least one of the eight flags above is
                    // available; the connection system and its deletion entry then need Timber,
                    // Planning or Monierversion.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        menuItemTimConSys.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        menuItemDelTimConSys.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                    {
                        menuItemInsertSteelComp.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.Planning))
                    {
                        // The Strong-Tie connection uses the same three-flag test, in a different
                        // order.
                        menuItemStrongTieConnection.Visible = false;
                    }
                }
                // Measuring sub-rules, skipped when the measure entry was hidden above or before
                // the call.
                if (menuItemMeasure.Visible)
                {
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                        && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                    {
                        // Automatic measuring needs one of Timber, Planning, Infrastructure or
                        // BuildingCare, the same group that keeps the auto measure configuration.
                        menuItemAutoMeasure.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) && !mSounder.IsSoundAvailable((short)SingleSound.Steel))

                        menuItemMeasureSingle.Visible = false;

                    // Multiple measuring needs one of Timber, Planning, Masonry, Build or Escape.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape))
                        menuItemMeasureMulti.Visible = false;
                }
                if (menuItemPlate.Visible)
                {
                    // Whenever the plate entry is visible, mnuCreatePlate_Par is hidden without
                    // any flag test.
                    mnuCreatePlate_Par.Visible = false;
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Steel))
                    {
                        // Point-based, planar, base, copied plates and plate holes need one of
                        // Timber, Monierversion, Planning, ThirdParty or Steel.
                        mnuCreatePlate_Pts.Visible = false;
                        mnuCreatePlate_Pla.Visible = false;
                        mnuCreateBasePlate.Visible = false;
                        mnuCreatePlate_Cop.Visible = false;
                        mnuPlateCreateHole.Visible = false;
                    }
                    // A positive test: ThirdParty or HistMonument hides several plate creation
                    // entries even if the rule above kept them. With Timber and ThirdParty, for
                    // example, the point-based plate stays but the planar, base and copied plates
                    // are hidden.
                    if (mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) || mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                    {
                        mnuCreatePlate_Pla.Visible = false;
                        mnuCreateBasePlate.Visible = false;
                        mnuCreatePlate_Cop.Visible = false;
                        menuItemPlateWithWalls.Visible = false;
                        menuItemCreateRoom.Visible = false;
                        mnuPolyWizard.Visible = false;
                        menuItemFlaeSpaAuf.Visible = false;
                        menuItemCreCurvSheet.Visible = false;
                        menuItemCurvedFace.Visible = false;
                    }
                }                
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                {
                    // Without the five flags, the storey menu is hidden and its combo box is
                    // disabled rather than hidden.
                    menuItemStoreys.Visible = false;
                    comboBoxStoreys.Enabled = false;
                }
                if (mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Steel))
                {
                    // Building sections are hidden only when Masonry is present and Steel is not;
                    // with both, they stay.
                    menuItemBuildingSections.Visible = false;
                    comboBoxBuildingSection.Enabled = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber))
                {
                    // Element deletion and roof packages depend on Timber alone.
                    menuItemDelElem.Visible = false;
                    menuItemRoofPackage.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                {
                    // Without Timber, Planning and Monierversion, the layer menu is hidden and its
                    // two combo boxes are disabled.
                    menuItemLayer.Visible = false;
                    comboBoxLayer.Enabled = false;
                    comboBox2dLayer.Enabled = false;
                    menuItemBuildSecToLayer.Visible = false;
                }
                if (mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                {
                    // HistMonument hides the roof menu outright. In the else branch the roof menu
                    // copies gBarBtnRoof.Visible, which can set it back to true. gBarBtnRoof is
                    // not changed in this method, so its state at call time decides.
                    menuItemRoof.Visible = false;
                }
                else
                {
                    // Dachmenu
                    menuItemRoof.Visible = gBarBtnRoof.Visible;

                    // Eaves point and replacement entries need one of six flags; Planning is not
                    // among them. menuItemDormers is also hidden by the eight-flag rule below.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure))
                    {
                        // Dachmenu
                        menuItemReplacings.Visible = false;
                        menuItemModifyfindEavesPoint.Visible = false;
                        menuItemEavesPointCreate.Visible = false;
                        menuItemEavesPoint.Visible = false;
                        menuItemDormers.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                        && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        // Moving surface edges needs one of seven flags.
                        menuItemSurfaceEdgeMove.Visible = false;
                    }
                    // Both entries are set on every path, so earlier state does not matter.
                    // Timber, Infrastructure or Monierversion shows the partial edge move. Of
                    // these, Infrastructure hides the ground polygon: with Timber and
                    // Infrastructure the partial move is shown and the ground polygon hidden.
                    if (mSounder.IsSoundAvailable((short)SingleSound.Timber) || mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) || mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        menuItemSurfaceEdgeMovePart.Visible = true;
                        if (!mSounder.IsSoundAvailable((short)SingleSound.Infrastructure))
                            menuItemRoofGroundPolygon.Visible = true;
                        else
                            menuItemRoofGroundPolygon.Visible = false;
                    }
                    else
                    {
                        menuItemSurfaceEdgeMovePart.Visible = false;
                        menuItemRoofGroundPolygon.Visible = false;
                    }
                    // The eaves offset entry is hidden only when Planning and BuildingCare are
                    // both present; either one alone leaves it.
                    if (mSounder.IsSoundAvailable((short)SingleSound.Planning) && mSounder.IsSoundAvailable((short)SingleSound.BuildingCare))
                        menuItemEavesOffsetCreate.Visible = false;
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure))
                    {
                        // Roof assistant and roof conflation need one of Timber, Monierversion,
                        // Build, Escape or Infrastructure.
                        menuItemStartRoofAss.Visible = false;
                        menuItemRoofConflate.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) &&
                       !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure))
                    {
                        // The roof over polygon needs one of Timber, Monierversion, Escape or
                        // Infrastructure.
                        menuItemRoofOverPolygon.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) &&
                       !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
                       !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure))
                    {
                        // Profile change, battens, reference lines and roof structure computation
                        // need one of eight flags.
                        menuItemProfileChange.Visible = false;
                        menuItemComputeBattens.Visible = false;
                        menuItemRefLine.Visible = false;
                        menuItemComputeRoofStructure.Visible = false;
                        menuItemDormers.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                    {
                        // Partial roofs need one of six flags; Masonry and Build are not among
                        // them.
                        menueItemPartRoof.Visible = false;
                    }
                    // Roof surface editing uses the same eight flags as the profile rule above.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) &&
                 !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))

                        menuItemRoofSurfaceWorkOn.Visible = false;
                    // Separate cladding and curved roofs need Timber or Monierversion.
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        menuItemSeparateCladding.Visible = false;
                        menuItemRoofCurved.Visible = false;
                        menuItemRoofCurved.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
                        !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        // The roof tile count is kept by Timber, Build, Escape or Monierversion.
                        menuItemRoofTileCnt.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                    {
                        // The tile grid needs Timber or Monierversion.
                        menuItemGridTile.Visible = false;
                    }
                    if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) &&
                                          !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion) &&
                                          !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) &&
                                          !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty))
                    {
                        // Adding an existing roof needs one of seven flags; Masonry is not among
                        // them.
                        menuItemAddExRoof.Visible = false;
                    }
                }
                // The masses entry is hidden in two cases. In the first, QuantitySurvey is absent
                // while Infrastructure, BuildingCare or Monierversion is present. In the second,
                // HistMonument is present without Historical. Example: Infrastructure alone hides
                // it; Infrastructure with QuantitySurvey keeps it. Timber alone matches neither
                // case and keeps it.
                if ((!mSounder.IsSoundAvailable((short)SingleSound.QuantitySurvey) &&
                    (mSounder.IsSoundAvailable((short)SingleSound.Infrastructure) || mSounder.IsSoundAvailable((short)SingleSound.BuildingCare) || mSounder.IsSoundAvailable((short)SingleSound.Monierversion))) ||
                    (mSounder.IsSoundAvailable((short)SingleSound.HistMonument) && !mSounder.IsSoundAvailable((short)SingleSound.Historical)))
                    menuItemMasses.Visible = false;

                // The HistMonument-without-Historical case is tested again here on its own.
                if (mSounder.IsSoundAvailable((short)SingleSound.HistMonument) && !mSounder.IsSoundAvailable((short)SingleSound.Historical))
                {
                    menuItemMasses.Visible = false;
                }
                // Maschinenmenu->ProDat,QuadaSteg,Haco
                if (mSounder.IsSoundAvailable((short)SingleSound.Timber) || mSounder.IsSoundAvailable((short)SingleSound.Planning) || mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                {
                    // Set on both branches: the machine selection entry is shown with Timber,
                    // Planning or Monierversion and hidden otherwise, overriding its earlier
                    // state.
                    menuItemMachineSelect.Visible = true;
                }
                else
                {
                    menuItemMachineSelect.Visible = false;
                }
                /*
                 *Hilfe
                 */
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Masonry) && !mSounder.IsSoundAvailable((short)SingleSound.Build) && !mSounder.IsSoundAvailable((short)SingleSound.Escape)
                    && !mSounder.IsSoundAvailable((short)SingleSound.Infrastructure)
                    && !mSounder.IsSoundAvailable((short)SingleSound.BuildingCare)
                    && !mSounder.IsSoundAvailable((short)SingleSound.ThirdParty)
                    && !mSounder.IsSoundAvailable((short)SingleSound.HistMonument))
                {
                    // Help and new-version entries are hidden when all ten flags are absent.
                    menuItemHelpMe.Visible = false;
                    menuItemNewVersion.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber))
                {
                    // Sending to Abbund depends on Timber alone.
                    menuItemSendAbbund.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.UserId))
                {
                    // The user ID entry depends only on UserId.
                    menuItemUserID.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Escape) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                {
                    // The return and angle assistant buttons are kept by Timber, Escape or
                    // Monierversion.
                    btnReturn.Visible = false;
                    btnAngleAssistent.Visible = false;
                }
                if (!mSounder.IsSoundAvailable((short)SingleSound.Timber) && !mSounder.IsSoundAvailable((short)SingleSound.Planning) && !mSounder.IsSoundAvailable((short)SingleSound.Monierversion))
                {
                    // Repeats the production view test from above for btnSortFloorConstruction.
                    btnSortFloorConstruction.Visible = false;
                }
                // Called only after every rule has run, so it sees the final Visible values. It is
                // not reached on the Data path or when an exception jumps to the catch.
                disableEmtyMenus();
            }
            catch (Exception ex)
            {
                // Any exception from the rules is passed to Globals.AddError and not rethrown. The
                // menus stay partly adjusted, and disableEmtyMenus is not called.
                Globals.AddError(ex);
            }
        }
        #endregion
    }
}
