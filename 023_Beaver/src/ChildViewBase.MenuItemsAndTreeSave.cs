/*
 * Builds the context menu of a child view window and stores and restores the view's settings in
 * the project tree. ContextSounds, SetAllVisible and the SetXxxContextMenuItems helpers decide
 * which menu items to show. They go by which numbered sounds the MDI parent's mSounder reports as
 * available and by what is selected in the view. Most click handlers prepare the MDI parent, clear
 * its commandList and queue one new command for the main window to run. The tree methods share
 * mViewTreeID: CreateViewNode sets it, and SaveViewToTreeBasics and LoadViewFromTreeBasics return
 * false when that node cannot be made current. ChildViewBase_Closed either saves the view through
 * SaveViewToTree or deletes its tree node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverRes;
using Beaver.Intern.Views;

namespace Beaver
{
    public partial class ChildViewBase : Form
    {
        #region ContextMenuVisible

        /// <summary>
        /// Hides context menu items when none of the sound codes tied to them is available. Apart
        /// from menuAddPartRoofToRoof, no branch sets an item to visible, so each item keeps
        /// whatever visibility the caller gave it unless a block hides it. Some items are hidden by
        /// more than one block, for example menuItemChangeGroupName, menuItemAddToRoof,
        /// menuItemShowCoordinateSystem and menuItemSelCopy. Such an item stays visible only if
        /// every block that touches it finds at least one of its codes available.
        /// </summary>
        protected virtual void ContextSounds()
        {
            // Any exception from the sound checks or menu access is logged, and the rest of the
            // hiding is skipped.
            try
            {
                // enable additional tools in modeller - example: roof windows with roof feet
                if (beaverMDI.mSounder.IsSoundAvailable((short)7500))
                {
                    // When sound 7500 is available, ContextSoundsTeltevel alone sets the menu, and
                    // none of the checks below run.
                    ContextSoundsTeltevel();            
                    return;
                }
                
                // menu items based on mSounds
                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7001) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7020) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7002) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7003) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7004) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7005) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7006) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7022) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7021))
                {
                    // Runs only when all ten listed codes are missing, which hides the general
                    // selection, group and display items as a group.
                    menuItemSelection.Visible = false;
                    menuItemSelShowAll.Visible = false;
                    menuItemSelMeas.Visible = false;
                    menuItemSelShow.Visible = false;
                    menuItemSelHide.Visible = false;                   
                    menuItemBackColor.Visible = false;
                    menuItemSelReturn.Visible = false;
                    menuItemSave3DAsBmp.Visible = false;
                    menuItemCreateGroup.Visible = false;
                    menuItemResolveGroup.Visible = false;
                    menuItemChangeGroupName.Visible = false;
                    menuItemSelMaterial.Visible = false;
                    menuItemSelEditProperties.Visible = false;
                }
                
                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7004) && !beaverMDI.mSounder.IsSoundAvailable((short)7005) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7020))
                {
                    menuAddPartRoofToRoof.Visible = false;
                }
                else
                {
                    // With the right sounds, the item shows only when exactly one box is in the 3D
                    // model cache and a surface is selected. For example, with two boxes cached it
                    // stays hidden even if a surface is picked.
                    menuAddPartRoofToRoof.Visible = (beaverMDI.D3DModelCache.boxCollection.Count == 1) && beaverMDI.view.IsSurfaceSelected();
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7005))
                {
                    // The same two items are checked again in the block further down.
                    // menuItemAddToRoof can therefore also be hidden there, even when 7000 or 7005
                    // is available.
                    menuItemAddToRoof.Visible = false;
                    menuItemMoveRoofEdgePart.Visible = false;
                }
                
                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7020) && !beaverMDI.mSounder.IsSoundAvailable((short)7003) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7004) && !beaverMDI.mSounder.IsSoundAvailable((short)7005) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7006) && !beaverMDI.mSounder.IsSoundAvailable((short)7022) && !beaverMDI.mSounder.IsSoundAvailable((short)7013))
                {
                    menuItemToAssignBulidSec.Visible = false;
                }
                
                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7020))
                {
                    mnuInsImage.Visible = false;
                    menuItemToAssignLayer.Visible = false;
                    menuItemSetARF.Visible = false;
                    menuItemChangeGroupName.Visible = false;
                    menuItemRoofSectionDrawing3D.Visible = false;
                    menuItemCopyView.Visible = false;
                    menuItemSelByAttrib.Visible = false;
                    menuItem3DObjectDissolve.Visible = false;
                    menuItemSaveAsTimConSys.Visible = false;
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7020) && !beaverMDI.mSounder.IsSoundAvailable((short)7002) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7003) && !beaverMDI.mSounder.IsSoundAvailable((short)7004) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7005))
                {
                    // This branch runs when none of the seven surface-related codes is available.
                    // The else branch below only narrows visibility further when at least one of
                    // them is present.
                    menuItemSurface.Visible = false;
                    menuItemShowCoordinateSystem.Visible = false;
                    menuItemAddToRoof.Visible = false;
                }
                else
                {
                    if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7020))
                    {
                        // The grid tile item needs 7000 or 7020 specifically. Any other surface
                        // code alone is not enough.
                        menuItemGridTile.Visible = false;
                    }
                    if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001) &&
                        !beaverMDI.mSounder.IsSoundAvailable((short)7020) && !beaverMDI.mSounder.IsSoundAvailable((short)7002) &&
                        !beaverMDI.mSounder.IsSoundAvailable((short)7003) && !beaverMDI.mSounder.IsSoundAvailable((short)7004) &&
                        !beaverMDI.mSounder.IsSoundAvailable((short)7005))
                    {
                        menuItemSurfaceMovePoint.Visible = false;
                        menuItemSurfaceAddPoint.Visible = false;
                        menuItemSurfaceMoveEdge.Visible = false;
                    }
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7020) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7004) && !beaverMDI.mSounder.IsSoundAvailable((short)7005))
                {
                    menuItemConflateRoofs.Visible = false;
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7020) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7002) && !beaverMDI.mSounder.IsSoundAvailable((short)7003) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7004) && !beaverMDI.mSounder.IsSoundAvailable((short)7005))
                {
                    menuItemModifyfindEavesPoint.Visible = false;
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7020) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7004) && !beaverMDI.mSounder.IsSoundAvailable((short)7002) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7003) && !beaverMDI.mSounder.IsSoundAvailable((short)7005) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7022))
                {
                    // When the roof section group is available, the else branch still hides the
                    // dormer and copy items unless their own smaller sets of codes are present.
                    menuItemRoofSection.Visible = false;
                }
                else
                {
                    if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7020) &&
                        !beaverMDI.mSounder.IsSoundAvailable((short)7004) && !beaverMDI.mSounder.IsSoundAvailable((short)7005))
                    {
                        menuItemDormerModify.Visible = false;
                    }
                    if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7020) && !beaverMDI.mSounder.IsSoundAvailable((short)7002) && 
                        !beaverMDI.mSounder.IsSoundAvailable((short)7003) && !beaverMDI.mSounder.IsSoundAvailable((short)7004) && !beaverMDI.mSounder.IsSoundAvailable((short)7022) &&
                        !beaverMDI.mSounder.IsSoundAvailable((short)7021)  && !beaverMDI.mSounder.IsSoundAvailable((short)7005))
                    {
                        menuItemSelCopy.Visible = false;
                    }
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7002) && !beaverMDI.mSounder.IsSoundAvailable((short)7003) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7004) && !beaverMDI.mSounder.IsSoundAvailable((short)7005) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7006) && !beaverMDI.mSounder.IsSoundAvailable((short)7022) && !beaverMDI.mSounder.IsSoundAvailable((short)7021))
                {
                    // These layout and printing items for the view are hidden together.
                    // SetEavesPointsContextMenuItems, SetDormerSurfaceContextMenuItems and
                    // SetSurfaceContextMenuItems also hide four of them through
                    // ActivateContextMenuItems_View(false).
                    menuItemView.Visible = false;
                    menuItemTitleBlock.Visible = false;
                    menuItemPageBorder.Visible = false;
                    menuItemMovePaper.Visible = false;
                    menuItemLayout.Visible = false;
                    menuItemWindowSettings.Visible = false;
                    menuItemPrintView.Visible = false;
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7020) && !beaverMDI.mSounder.IsSoundAvailable((short)7004) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7005) && !beaverMDI.mSounder.IsSoundAvailable((short)7006) && !beaverMDI.mSounder.IsSoundAvailable((short)7013))
                {
                    // menuItemSelCopy is checked here against a different code set than in the
                    // nested check above. Being present in either set alone does not keep it
                    // visible if the other block hides it.
                    menuItemSelCopy.Visible = false;
                    menuItemSetFile.Visible = false;
                    menuItemRemoveFile.Visible = false;
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7001) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7004) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7005) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7006) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7020) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7022) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7013))
                {
                    menuItemSelMove.Visible = false;
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001))
                {
                    // These items need sound 7000 or 7001. No other code keeps them visible.
                    menuItemSelSave.Visible = false;
                    tsmiAttrib.Visible = false;
                    menuItemToAssignWallLayer.Visible = false;
                    menuItemInnerWallView.Visible = false;
                    mnuInsElement2D.Visible = false;
                    menuItemHideBuildSection.Visible = false;
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7001))
                {
                    // Shows only with sound 7001, unlike the other layer assignment items.
                    menuItemToAssignLayer1.Visible = false;
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001) && 
                    !beaverMDI.mSounder.IsSoundAvailable((short)7020) && !beaverMDI.mSounder.IsSoundAvailable((short)7013) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7002) && !beaverMDI.mSounder.IsSoundAvailable((short)7003) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7004) && !beaverMDI.mSounder.IsSoundAvailable((short)7005) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7006))
                {
                    menuItemViewSettings.Visible = false;
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001) &&
                    !beaverMDI.mSounder.IsSoundAvailable((short)7004) && !beaverMDI.mSounder.IsSoundAvailable((short)7003) && 
                    !beaverMDI.mSounder.IsSoundAvailable((short)7002) && !beaverMDI.mSounder.IsSoundAvailable((short)7005) && 
                    !beaverMDI.mSounder.IsSoundAvailable((short)7020))
                {
                    menuItemShowCoordinateSystem.Visible = false;
                }

                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001))
                {
                    mnu2dLayerAdmin.Visible = false;
                }
                
                if (!beaverMDI.mSounder.IsSoundAvailable((short)7000) && !beaverMDI.mSounder.IsSoundAvailable((short)7001) && 
                    !beaverMDI.mSounder.IsSoundAvailable((short)7020) && !beaverMDI.mSounder.IsSoundAvailable((short)7013))
                {
                    menuItemInsertElem.Visible = false;
                }
            }
            catch (Exception e)
            {
                // The exception is logged rather than rethrown, so a failed check leaves the menu
                // partly adjusted.
                Globals.AddError(e);
                return;
            }
        }

        /// <summary>
        /// Hides every 2D drawing related item unconditionally. No item is turned back on here, so
        /// a later visibility pass must show any that are still wanted.
        /// </summary>
        private void HideMenuItems2D()
        {
            mnuInsElement2D.Visible = false;
            mnuInsImage.Visible = false;
            mnuInsDrawing.Visible = false;
            mnuActDrawing.Visible = false;
            mnuMovDrawing.Visible = false;
            mnuScaDrawing.Visible = false;
            mnuDelDrawing.Visible = false;
            mnuCreDetail.Visible = false;
            mnuRotDrawing.Visible = false;
            mnuMovTitleBlock.Visible = false;
            mnuMovBattenInfo.Visible = false;
            mnuMovBattenInfoOnOff.Visible = false;
            mnuShowPlanActive.Visible = false;
            mnuMovPaper.Visible = false;
            mnu2dLayerAdmin.Visible = false;
            menuItemCopyView.Visible = false;
        }

        /// <summary>
        /// Sets the menu for a right click on eaves points. It first hides the four view layout
        /// items, then hides the selection edit items.
        /// </summary>
        private void SetEavesPointsContextMenuItems()
        {
            try
            {
                ActivateContextMenuItems_View(false);
                // With more than one eaves point selected, delete is also hidden. With a single
                // point, the modify eaves point item is shown instead.
                if (beaverMDI.view.CountEavesPointsSelected() > 1)
                {
                    menuItemSelCopy.Visible = false;
                    menuItemSelSave.Visible = false;
                    menuItemInsertElem.Visible = false;
                    menuItemSelMaterial.Visible = false;
                    menuItemSelEditProperties.Visible = false;
                    menuItemSelMove.Visible = false;
                    menuItemSelDelete.Visible = false;
                }
                else
                {
                    menuItemSelCopy.Visible = false;
                    menuItemSelSave.Visible = false;
                    menuItemInsertElem.Visible = false;
                    menuItemSelMaterial.Visible = false;
                    menuItemSelEditProperties.Visible = false;
                    menuItemSelMove.Visible = false;
                    menuItemModifyfindEavesPoint.Visible = true;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return;
            }
        }

        /// <summary>
        /// Sets the menu for a dormer surface: view layout items hidden, roof section shown, both
        /// layer assignment items hidden.
        /// </summary>
        private void SetDormerSurfaceContextMenuItems()
        {
            try
            {
                ActivateContextMenuItems_View(false);
                menuItemRoofSection.Visible = true;
                menuItemToAssignWallLayer.Visible = false;
                menuItemToAssignLayer1.Visible = false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return;
            }
        }

        /// <summary>
        /// Sets the base visibility of the selection items. Most follow vis, and bForPaper
        /// suppresses object editing items for paper views. The specialised SetXxxContextMenuItems
        /// methods then adjust single items on top of this.
        /// </summary>
        private void SetAllVisible(bool selActive, bool vis)
        {
            try
            {
                // bForPaper is true only for the two listed machine numbers. It hides the show,
                // hide, material, copy, move, group, file and assignment items for those views.
                bool bForPaper =
                    (mViewInfo.machineNumber == 82003) ||
                    (mViewInfo.machineNumber == 82006);

                menuItemSelShow.Visible =
                    vis && !bForPaper;
                menuItemSelHide.Visible =
                    vis && !bForPaper;
                menuItemHideBuildSection.Visible =
                    vis && !bForPaper;

                menuItemSelReturn0.Visible = vis;
                menuItemSelReturn.Visible = vis;

                menuItemSelMaterial.Visible =
                    vis && !bForPaper;
                menuItemSelDelete.Visible = vis;
                // The save item also needs the parent's insert group menu item to be visible.
                menuItemSelSave.Visible = vis && beaverMDI.menuItemInsertGroup.Visible;
                // This does not depend on vis. The item shows whenever the view has no box
                // elements and any of the four listed sounds is available.
                menuItemInsertElem.Visible =
                        ((beaverMDI.view.getCountBoxElements() == 0) &&
                         ((beaverMDI.mSounder.IsSoundAvailable((short)7000)) ||
                          (beaverMDI.mSounder.IsSoundAvailable((short)7001)) ||
                          (beaverMDI.mSounder.IsSoundAvailable((short)7020)) ||
                          (beaverMDI.mSounder.IsSoundAvailable((short)7013)))) ? true : false;
                menuItemSelCopy.Visible = vis && !bForPaper;
                menuItemSelMove.Visible = vis && !bForPaper;
                // The grid tile item additionally needs sound 7000.
                menuItemGridTile.Visible = vis && beaverMDI.mSounder.IsSoundAvailable((short)7000);

                tsmiAttrib.Visible =
                    vis;
                menuItemFaceObj.Visible =
                    vis && !bForPaper;

                // Always hidden here. SetSurfaceContextMenuItems shows the conflate item when
                // several roof profiles are selected, and SetEavesPointsContextMenuItems shows the
                // eaves point item for a single point.
                menuItemConflateRoofs.Visible = false;
                menuItemModifyfindEavesPoint.Visible = false;

                menuItemToAssignBulidSec.Visible = (!bForPaper) && vis;
                // All three layer assignment items also require the parent's layer menu item to be
                // visible.
                menuItemToAssignLayer.Visible = (!bForPaper && beaverMDI.menuItemLayer.Visible) && vis;
                menuItemToAssignWallLayer.Visible = (!bForPaper && beaverMDI.menuItemLayer.Visible) && vis;
                menuItemToAssignLayer1.Visible = (!bForPaper && beaverMDI.menuItemLayer.Visible) && vis;

                // The roof section items show only when exactly one surface is selected. For
                // example, selecting two surfaces hides all three.
                bool one =
                    vis && (beaverMDI.view.CountSurfaceSelected() == 1);
                menuItemRoofSection.Visible = one;
                menuItemRoofSectionDrawing2D.Visible = one;
                menuItemRoofSectionDrawing3D.Visible = one;
                menuItemDormerModify.Visible = vis;
                // Resolving and renaming a group share one condition: the view must report that a
                // group can be resolved.
                menuItemResolveGroup.Visible =
                        (!bForPaper) &&
                        (vis) &&
                        (beaverMDI.view.IsGroupResolvingPosibility());
                menuItemChangeGroupName.Visible =
                        (!bForPaper) &&
                        (vis) &&
                        (beaverMDI.view.IsGroupResolvingPosibility());
                menuItemCreateGroup.Visible =
                        (!bForPaper) &&
                        (vis) &&
                        (beaverMDI.view.IsGroupCreatetingPosibility());
                // Shown only when this window is a ChildViewBase2D instance.
                mnuDrawFormat2D.Visible = vis && (this is ChildViewBase2D);

                menuItemSetFile.Visible = vis && !bForPaper;
                menuItemRemoveFile.Visible = vis && !bForPaper;

                // hide 2D related items
                menuItemOpenInNewWindow.Visible = ((beaverMDI.view.getCountBoxElements() == 0) && (this.Parent != null));
                // This assignment replaces the value set at the top of the method. The final
                // visibility of menuItemHideBuildSection depends only on the view having no box
                // elements.
                menuItemHideBuildSection.Visible = (beaverMDI.view.getCountBoxElements() == 0);
                // Both object level items are hidden here, whatever the value of vis.
                mnuObjectlevelToFront.Visible = mnuObjectlevelToBack.Visible = false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return;
            }
        }

        /// <summary>
        /// Sets the menu for a roof surface selection. It hides the view layout items and shows the
        /// conflate item only when more than one roof profile is selected, for example two profiles
        /// but not one.
        /// </summary>
        private void SetSurfaceContextMenuItems()
        {
            try
            {
                ActivateContextMenuItems_View(false);
                menuItemConflateRoofs.Visible = false;
                if (beaverMDI.view.CountRoofProfilSelected() > 1)
                {
                    menuItemConflateRoofs.Visible = true;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return;
            }
        }

        /// <summary>
        /// Sets the window settings, page border, title block and layout items together. Callers in
        /// this file pass false to hide them for object selections.
        /// </summary>
        private void ActivateContextMenuItems_View(bool visible)
        {
            menuItemWindowSettings.Visible = visible;
            menuItemPageBorder.Visible = visible;
            menuItemTitleBlock.Visible = visible;
            menuItemLayout.Visible = visible;
        }

        #endregion



        #region ChildViewBase_Methoden

        private void Click_menuItemSelMeas(object sender, System.EventArgs e)
        {
            // Appends a two point measuring command without clearing the command list first.
            beaverMDI.commandList.Add(new Commands.Generell.CmdInfoTwoPoints(beaverMDI));
        }

        internal virtual void Click_menuItemSelShowAll(object sender, System.EventArgs e)
        {
            // Enables display filter entry 7 on the active child view, checks the parent's manual
            // toolbar button to match, and rebuilds the solid model with false.
            beaverMDI.ActiveChildViewBase.mDisplayFilter.SetShow(7, true);
            beaverMDI.tBarBtnManualOnOff.Checked = true;
            beaverMDI.view.UpdateSolidModel(false);
        }

        internal virtual void menuItemProperties_Click(object sender, System.EventArgs e)
		{
		}

	    /// <summary>
		/// set factor to 1/unit.
		/// Necessary to get millimeters
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		public double GetLengthFactor(eMeasureUnit unit)
		{
			// Returns how many of the given unit make one centimetre. For example, 1 cm gives 10
			// mm, 1/100 m and 1/2.54 inch, which is about 0.3937.
			try
			{
				switch (unit)
				{
					case eMeasureUnit.eUMillimeter:
						return 10d;
					case eMeasureUnit.eUCentimeter:
						return 1.0;
					case eMeasureUnit.eUDecimeter:
						return 1d/10d;
					case eMeasureUnit.eUMeter:
						return 1d/100d;
					case eMeasureUnit.eUCentiMeter:
						return 1d/100d;					
					case eMeasureUnit.eUInch:
						return 1d/2.54d;
					case eMeasureUnit.eUFoot:
						// The foot divides the inch factor by 12: 1/2.54/12 is about 0.0328.
						return 1.0/2.54d/12;
					case eMeasureUnit.eUYard:
						// The yard divides the inch factor by 36: 1/2.54/36 is about 0.01094.
						return 1.0/2.54d/36;
				}
				// Units not listed in the switch fall through to 1.0, the same as centimetres.
				return 1.0;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return 1.0;
			}

		}

		/// <summary>
		/// Reports whether rendering should pause. It returns true when beaverMDI is null, when
		/// this window is minimised or hidden, or when the MDI parent is minimised or hidden.
		/// Otherwise it returns false.
		/// </summary>
		protected bool SetStopRender()
		{
			if ( beaverMDI == null)
			{
				return true;
			}
				
			bool tmpStopRender = 
				( WindowState == FormWindowState.Minimized ) || (!this.Visible);
			if ( ! tmpStopRender )
			{
				// Checked only when the child itself is visible and not minimised. It then takes
				// over the parent's minimised state.
				tmpStopRender = 
					( beaverMDI.WindowState == FormWindowState.Minimized );
				if ((!tmpStopRender ) &&
					(!beaverMDI.Visible))
				{
					// The parent being invisible also stops rendering, even when it is not
					// minimised.
					return true;
				}
			}
			return tmpStopRender;
		}

		private bool IsPosMarkSelected()
		{			
			try
			{
				// True only when the last right click picked a 2D position mark. Any exception
				// while checking gives false.
				if ((mRightPick != null) && (mRightPick.mCurrentObj2D is BeaverDll.View2D.Obj2DPosMark))
				{
					return true;
				}
			}
			catch
			{
				return false;
			}
						
			return false;
		}

		#endregion
		
        #region ContextMenuItems
        private void Click_menuItemSelSave(object sender, System.EventArgs e)
        {
            // A null sender returns without doing anything. Only calls that come with a sender, as
            // menu events do, start saving the group.
            if (sender == null)
            {
                return;
            }

            beaverMDI.Call_SaveGroup();
        }

        private void Click_menuItemInsertElem(object sender, System.EventArgs e)
        {
            // Same null sender guard as the save handler. Inserting only happens when a sender is
            // given.
            if (sender == null)
            {
                return;
            }

            beaverMDI.Call_InsertElem();
        }


        private void Click_menuItemSelMaterial(object sender, System.EventArgs e)
        {
            try
            {
                // The parent is prepared and its command list cleared, so the material command is
                // the only queued entry.
                beaverMDI.PrepareNewCommand(null, null);
                beaverMDI.commandList.Clear();
                beaverMDI.commandList.Add(new Commands.CmdSetMaterial(beaverMDI, 2));
            }
            catch (Exception h)
            {
                Globals.AddError(h);
                return;
            }
        }

        /// <summary>
        /// Starts a move for the right-clicked selection. It picks one command type by the
        /// selection flags, in priority order: any non-2D object first, then measurements only,
        /// then texts only, and otherwise a generic 2D move of the collected ids.
        /// </summary>
        protected void Click_menuItemSelMove(object sender, System.EventArgs e)
        {
            if (mRightPick != null)
            {
                // The ids collected here are used only by the generic 2D move branch. The
                // mOtherThenObj2Dselected, mOnlyMeasureObj2Dselected and mOnlyTextObj2Dselected
                // flags are read right after this call.
                intCollection obj2DShortIds = CheckSelectedObjsForObj2D();

                Commands.CmdMdiBase cmd=null;
                if (mOtherThenObj2Dselected)
                {
                    // move any object(s) but 2d objects
                    beaverMDI.PrepareNewCommand(null, null);
                    cmd = new Commands.Components.CmdMove(beaverMDI, 2);
                }
                else if (mOnlyMeasureObj2Dselected)
                {
                    // move measurement
                    beaverMDI.PrepareNewCommand(null, null);
                    cmd = new Commands.CmdMeasureMoving(beaverMDI, 2);
                }
                else if (mOnlyTextObj2Dselected)
                {
                    // move texts
                    beaverMDI.PrepareNewCommand(null, null);
                    cmd = new Commands.Text.CmdTextMoving(beaverMDI, 2);
                }
                else
                {
                    // others
                    beaverMDI.PrepareNewCommand(null, null);
                    cmd = new Commands.Components.CmdObj2DMoving(obj2DShortIds ,beaverMDI, 2);   
                }
                if (cmd != null)
                {
                    // The list is cleared so the chosen move command becomes the single pending
                    // command.
                    beaverMDI.commandList.Clear();
                    beaverMDI.commandList.Add(cmd);
                }
			}

			// The right pick is replaced after every call, whether or not a command was queued, so
			// the next right click starts from an empty pick.
			mRightPick = new PickParameter();
		}

        private void Click_menuItemSelProperties(object sender, System.EventArgs e)
        {
            // Only a right-clicked position mark opens the property dialog. Other picks just reset
            // mRightPick below.
            if (mRightPick != null && mRightPick.mCurrentObj2D is BeaverDll.View2D.Obj2DPosMark)
            {
                BeaverDll.View2D.Obj2DPosMark posMark = (BeaverDll.View2D.Obj2DPosMark)mRightPick.mCurrentObj2D;

                // The using block disposes the dialog after ShowDialog returns.
                using (Forms.PosMarkPropertyDlg dlg = new Forms.PosMarkPropertyDlg())
                {
                    // If Init rejects the one-element list, the dialog is never shown and no
                    // repaint happens.
                    if (dlg.Init(new BeaverDll.View2D.Obj2DList(posMark)))
                    {
                        dlg.ShowDialog();
                        // The view is repainted only when the dialog reports that something
                        // changed.
                        if (dlg.NeedRepaint)
                        {
                            Repaint(true);
                        }
                    }
                }
            }

            // The pick is reset whether or not the dialog was shown.
            mRightPick = new PickParameter();
        }

        private void Click_menuItemSelEditProperties(object sender, System.EventArgs e)
        {
            try
            {
                beaverMDI.PrepareNewCommand(null, null);
                beaverMDI.commandList.Clear();
                // The command receives this view as well as the parent, so editing works on this
                // window's selection.
                beaverMDI.commandList.Add(new Commands.Generell.CmdEditProperties(beaverMDI,
                    this, 2));
            }
            catch (Exception h)
            {
                Globals.AddError(h);
                return;
            }
        }

   		internal void menuItemWindowSettings_Click(object  sender, System.EventArgs e)
		{
			try
			{
                // A real menu click passes false. A call with a null sender, such as a direct call
                // from code, passes true to PaperOptionsSingleView.
                if (sender != null)
                {
                    beaverMDI.PaperOptionsSingleView(false);
                }
                else
                {
                    beaverMDI.PaperOptionsSingleView(true);
                }
			}
			catch( Exception e1 )
			{
				// Errors from the paper options dialog are logged and not rethrown.
				Globals.AddError( e1 );
			}
		}

        #region MenuItem Layer

        /// <summary>
        /// Casts this to ChildViewBase2D, so calling it on any other view type throws
        /// InvalidCastException. SetAllVisible hides both object level items.
        /// </summary>
        protected void mnuObjectlevelToFront_Click(object sender, System.EventArgs e)
        {
            ((ChildViewBase2D)this).MoveObjectPosition(true);
        }

        protected void mnuObjectlevelToBack_Click(object sender, System.EventArgs e)
        {
            ((ChildViewBase2D)this).MoveObjectPosition(false);
        }
        #endregion
        #endregion

        #region ChildViewBase(CloseWindow)
        /// <summary>
        /// Runs when the view closes. It stops rendering first, so nothing is drawn during
        /// teardown, then saves or discards the view's tree node unless the whole MDI parent is
        /// closing.
        /// </summary>
        protected void ChildViewBase_Closed(ChildViewBase sender)
        {
            mStopRender = true;
            try
            {
                // If no sounds exist at all, the window closes without saving or removing anything
                // from the tree.
                if (!beaverMDI.mSounder.ExistsSounds())
                {
                    return;
                }


                if (!beaverMDI.isBeingToClose)
                {
                    // When all windows are being saved together, the per-view save prompt is
                    // skipped, and the stored IsToSave answer decides instead.
                    if (!beaverMDI.mSaveAllWindows)
                    {
                        AskForSaveView();
                    }

                    if (beaverMDI.mProject.defaultValues.mAskForSaveViewDlg.IsToSave)
                    {
                        // The settings are saved first, then the subclass data through
                        // SaveViewToTree. The title and tree id are then recorded so the closed
                        // view can be found again.
                        beaverMDI.mProject.SaveViewSettingsToTree(this);

                        SaveViewToTree();
                        beaverMDI.comData.mClosedViewList.Add(this.Text, mViewTreeID);
                    }
                    else
                    {
                        // A discarded view loses its tree bough, and mViewTreeID is set to -1 so
                        // later tree calls on this view fail cleanly.
                        if (mViewTreeID > 0)
                        {
                            beaverMDI.NcTree.BOUGH_Delete(mViewTreeID);
                            mViewTreeID = -1;
                        }
                        if (this is ChildView3D)
                        {
                            // The parent's count of open 3D views is lowered only when the view is
                            // discarded, not when it is saved.
                            beaverMDI.mCntView3DChilds--;
                        }
                        beaverMDI.DeleteMenuItem(Text);
                    }
                    // The parent's current view is flagged as disposed on both paths, saved and
                    // discarded.
                    beaverMDI.view.mIsDisposed = true;

                    if (!beaverMDI.mSaveAllWindows)
                    {
                        // A closing 2D view deactivates the parent's 2D mode, unless all windows
                        // are being saved at once.
                        if (sender is ChildViewBase2D)
                        {
                            beaverMDI.deactivate2DView();
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
        }

        #endregion

		private void Click_menuItemChangeRoofSection(object sender, System.EventArgs e)
		{
			// Starts a roof section change. The command replaces any pending command, then the
			// selection boxes are cleared and redrawn.
			MCppLink.NCTreeStructW tree = beaverMDI.NcTree;

			beaverMDI.commandList.Clear();
			beaverMDI.commandList.Add(new Commands.CmdChangeRoofSection(this.beaverMDI, tree, 2));

			beaverMDI.view.ClearBoxes();
			beaverMDI.view.RefreshBoxes();
		}

		#region TreeSave
		/// <summary>
		/// Zusätzlich speichern
		/// </summary>
		public virtual void SaveViewToTree()
		{			
		}

		/// <summary>
		/// Writes the window's caption, filter, settings, last storey and building section, and
		/// geometry as attributes on its tree node. It returns false if the node cannot be made
		/// current or if any step throws.
		/// </summary>
		public bool SaveViewToTreeBasics(MCppLink.NCTreeStructW tree)
		{
			try
			{
				//Hilfsvariablen für CaptShort und CaptLang (Texte für die TreeViewAnzeige)
				if (! tree.NODE_SetAsCurrent ( mViewTreeID )) 
				{
					return false;
				}

				// The machine number is written first. LoadViewFromTreeBasics reads it back with
				// NODE_GetMachineNumber.
				tree.NODE_SetMachineNumber( mViewInfo.machineNumber );

				// Each flag converts to 0 or 1, so the stored value is 0, 1 or 2 and counts how
				// many of the two flags are set.
				int TransAttr = (
					Convert.ToInt16(TransStoreyAndBuildSec )) +
					Convert.ToInt16(mbWireframeMode);
		

				string CaptShort = null;

				// CaptShort is the text before the first space within the first five characters.
				// For example, "V12 : Front" gives "V12". Without a space there, it stays null. A
				// title shorter than the index checked makes Substring throw, and the catch
				// returns false.
				for (int i = 0; i != 5; i++)
				{						
					if ( Text.Substring(i, 1) == " " )
					{
						CaptShort = Text.Substring( 0, i );
						break;
					}
				}

				//der erste Teil des Angezeigten Textes ist der Langtext
				int DoppelPkt = Text.IndexOf(":",0);
				// Removes everything up to the colon and the character after it. For example, "V12
				// : Front" has its colon at index 4, so 6 characters are removed, leaving "Front".
				// Without a colon, IndexOf gives -1 and only the first character is removed.
				string CaptLang = Text.Remove(0, DoppelPkt + 2);
							
				//anhängen der Attribute
				tree.NODE_AttribSet("i", CaptShort, false);//Short Text
				tree.NODE_AttribSet("Caption", CaptLang, false);
				// The filter is stored as a data string. LoadViewFromTreeBasics turns it back into
				// a DisplayFilter with ProjectData.GetObjectFromDataString.
				tree.NODE_AttribSet("Filter", ProjectData.GetDataStringFromObject( this.mDisplayFilter ), false);
				tree.NODE_AttribSet("ViewSettings", beaverMDI.project.mViewSettings, false );	
				tree.NODE_AttribSet("LastStor", mlastStoreyIdx.ToString(), false);
				tree.NODE_AttribSet("LastBuild", mlastBuildSecIdx.ToString(), false);
				tree.NODE_AttribSet("Transparency", TransAttr.ToString(), false);
				tree.NODE_AttribSet("Layer", beaverMDI.project.mLayerSettings, false );
				tree.NODE_AttribSet("ViewNr", mViewNumber, false);
				// Size and location are stored as separate attributes. LoadViewFromTreeBasics
				// reads them back as WinSizW, WinSizH, WinLocX and WinLocY.
				tree.NODE_AttribSet("WinSizW", Size.Width.ToString(),  false);
				tree.NODE_AttribSet("WinSizH", Size.Height.ToString(), false);
				tree.NODE_AttribSet("WinLocX", Location.X.ToString(), false);
				tree.NODE_AttribSet("WinLocY", Location.Y.ToString(), false);

				return true;
			}
			catch ( Exception e )
			{
				Globals.AddError( e );
				return false;
			}
		}

		/// <summary>
		/// Creates a new tree node for this view under the project's views node and stores its id
		/// in mViewTreeID. An existing node is deleted first, so each view keeps at most one node.
		/// </summary>
		protected bool CreateViewNode(MCppLink.NCTreeStructW tree)
		{
			try
			{
				int projectNode = beaverMDI.project.GoToViews();

				// A negative views node or missing view info gives false before the tree is
				// changed.
				if ( projectNode < 0  || mViewInfo == null )
				{
					return false;
				}

				if ( mViewTreeID > 0 )
				{
					if ( tree.NODE_SetAsCurrent( mViewTreeID ) )
					{
						// The old bough is deleted only if it can still be made current.
						// mViewTreeID is reset either way.
						tree.BOUGH_Delete( mViewTreeID );
					}
					mViewTreeID = -1;
				}

				MCppLink.Matrix43W tr = new MCppLink.Matrix43W();

				// The node is named after the view's tree caption and is given a newly created
				// Matrix43W.
				int tempId = tree.NODE_CreateLogicalClient( 
					projectNode, 
					mViewInfo.viewCaptionTree, 
					tr );

				// On a negative id, mViewTreeID stays -1, so a later SaveViewToTreeBasics returns
				// false.
				if ( tempId < 0 )
				{
					return false;
				}

				mViewTreeID = tempId;

				return true;
			}
			catch ( Exception e )
			{
				Globals.AddError( e );
				return false;
			}	
		}

		#endregion

		#region LoadViewFromTreeBasics
		/// <summary>
		/// setting remembered attributes of the ncTree
		/// </summary>
		/// <param name="mdi">MDIParent</param>
		/// <param name="is3DWindow">is3DWindow</param>
		/// <param name="angles">angles</param>
		/// <param name="WallID">WallID</param>
		/// <returns>bool</returns>
		public bool LoadViewFromTreeBasics(MDIParent mdi, bool is3DWindow, VisualAngles angles, int WallID)
		{
			// Restores the view from its tree node in the reverse direction of
			// SaveViewToTreeBasics. It reads the caption and machine number, then the filter, the
			// storey and layer collections, and finally the window geometry.
			MCppLink.NCTreeStructW tree;
	
			try
			{
				if ( mdi == null )
				{
					return false;
				}
				tree =mdi.NcTree;
	
				// Without a current node for mViewTreeID, the method returns false and restores
				// nothing.
				if ( ! tree.NODE_SetAsCurrent ( mViewTreeID )) 
				{
					return false;
				}
				string caption 
					= Common.TreeCNC.GetAttibuteString( tree, "Caption" );

				int machineNumber = tree.NODE_GetMachineNumber();

				// Builds the window title and fills mTheIcon through the ref argument. Both are
				// needed before SetViewInfo runs.
				ChildViewName.TheText( 
					mdi, tree, angles, is3DWindow, WallID, ref mTheIcon );
				SetViewInfo( mTheIcon, machineNumber, caption);

				string filterItems = tree.NODE_AttribGet( "Filter", mViewTreeID );
				if ( filterItems != null )
				{
					// The stored filter is written to both the project and this view. If it
					// converts to null or to an empty filter, the project's default filter is
					// loaded instead.
					beaverMDI.mProject.mFilter = mDisplayFilter = 
						(DisplayFilter)ProjectData.GetObjectFromDataString( filterItems );
					if ( mDisplayFilter == null || mDisplayFilter.Count == 0)
					{
						beaverMDI.mProject.LoadDisplayFilter();
						mDisplayFilter = beaverMDI.mProject.mFilter;
					}
					// set always surface
					mDisplayFilter.AddFilter(2, 83013);
				}
				else
				{
					// Without a stored filter, the view takes the project's default filter. The
					// entry added to the stored filter above is not added on this path.
					beaverMDI.mProject.LoadDisplayFilter();
					mDisplayFilter = beaverMDI.mProject.mFilter;
				}

				mStoreyColl = new StorCollection();
				mLayerColl	= new LayerCollection();
				// The collections are created empty and then reloaded. The storey collection is
				// refreshed only when both the storey and layer collections are still empty.
				ReloadStoreyAndBuildSecColl();
				if ( (mStoreyColl.Count < 1) &&
					 ( mLayerColl.Count < 1 ))
				{
					RefreshStoreyColl();
				}				
				
				// Runs after the collections are filled.
				ReloadLastStorAndBuild();
				
				int tempLocX = Common.TreeCNC.GetAttibuteLong( tree, "WinLocX" );
				int tempLocY = Common.TreeCNC.GetAttibuteLong( tree, "WinLocY" );

				int tempSizeW = Common.TreeCNC.GetAttibuteLong( tree, "WinSizW");
				int tempSizeH = Common.TreeCNC.GetAttibuteLong( tree, "WinSizH");											

				mViewNumber	= tree.NODE_AttribGet( "ViewNr",	mViewTreeID);

				// The window position and size come from the four attributes written by
				// SaveViewToTreeBasics.
				SetViewInfoWin( new Point( tempLocX, tempLocY ), new Size( tempSizeW, tempSizeH ));
			
				return true;
			}
			catch ( Exception e )
			{
				Globals.AddError( e );
				return false;
			}
		}
		#endregion
	}


}
