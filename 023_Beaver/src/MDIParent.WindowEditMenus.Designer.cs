using DevComponents.DotNetBar;

namespace Beaver
{
    public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Toggle items keep their menu open; several items share one click handler.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager
                resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIParent));
            this.menuItemRoofConstOnOff.AutoCollapseOnClick = false;
            this.menuItemRoofConstOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemRoofConstOnOff.Icon")));
            this.menuItemRoofConstOnOff.Name = "menuItemRoofConstOnOff";
            resources.ApplyResources(this.menuItemRoofConstOnOff, "menuItemRoofConstOnOff");
            this.menuItemRoofConstOnOff.Click += new System.EventHandler(this.tBarBtnRoofConstOnOff_Click);
            // 
            // menuItemRoofAreaOnOff
            // 
            this.menuItemRoofAreaOnOff.AutoCollapseOnClick = false;
            this.menuItemRoofAreaOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemRoofAreaOnOff.Icon")));
            this.menuItemRoofAreaOnOff.Name = "menuItemRoofAreaOnOff";
            resources.ApplyResources(this.menuItemRoofAreaOnOff, "menuItemRoofAreaOnOff");
            this.menuItemRoofAreaOnOff.Click += new System.EventHandler(this.tBarBtnRoofAreaOnOff_Click);
            // 
            // menuItemWallOnOff
            // 
            this.menuItemWallOnOff.AutoCollapseOnClick = false;
            this.menuItemWallOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemWallOnOff.Icon")));
            this.menuItemWallOnOff.Name = "menuItemWallOnOff";
            resources.ApplyResources(this.menuItemWallOnOff, "menuItemWallOnOff");
            this.menuItemWallOnOff.Click += new System.EventHandler(this.tBarBtnWallOnOff_Click);
            // 
            // menuItemCeilingOnOff
            // 
            this.menuItemCeilingOnOff.AutoCollapseOnClick = false;
            this.menuItemCeilingOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemCeilingOnOff.Icon")));
            this.menuItemCeilingOnOff.Name = "menuItemCeilingOnOff";
            resources.ApplyResources(this.menuItemCeilingOnOff, "menuItemCeilingOnOff");
            this.menuItemCeilingOnOff.Click += new System.EventHandler(this.tBarBtnCeilingOnOff_Click);
            // 
            // menuItemLayerContursOnOff
            // 
            this.menuItemLayerContursOnOff.AutoCollapseOnClick = false;
            this.menuItemLayerContursOnOff.Name = "menuItemLayerContursOnOff";
            resources.ApplyResources(this.menuItemLayerContursOnOff, "menuItemLayerContursOnOff");
            this.menuItemLayerContursOnOff.Click += new System.EventHandler(this.menuItemLayerConturs_Click);
            // 
            // menuItemGUIsettings
            // 
            this.menuItemGUIsettings.Image = ((System.Drawing.Image)(resources.GetObject("menuItemGUIsettings.Image")));
            this.menuItemGUIsettings.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.menuItemGUIsettings.Name = "menuItemGUIsettings";
            this.menuItemGUIsettings.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemSetLayout,
            this.menuItemStandard,
            this.changeMItem,
            this.tbColorSet,
            this.btnShortCuts,
            this.menuItemTooltipSettting,
            this.blinkMBarItem,
            this.favOnOffMItem,
            this.favToolbars});
            resources.ApplyResources(this.menuItemGUIsettings, "menuItemGUIsettings");
            // 
            // menuItemSetLayout
            // 
            this.menuItemSetLayout.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSetLayout.Image")));
            this.menuItemSetLayout.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.menuItemSetLayout.Name = "menuItemSetLayout";
            resources.ApplyResources(this.menuItemSetLayout, "menuItemSetLayout");
            this.menuItemSetLayout.Click += new System.EventHandler(this.setLayout_Click);
            // 
            // menuItemStandard
            // 
            this.menuItemStandard.Name = "menuItemStandard";
            resources.ApplyResources(this.menuItemStandard, "menuItemStandard");
            this.menuItemStandard.Click += new System.EventHandler(this.menuItemStandard_Click);
            // 
            // changeMItem
            // 
            this.changeMItem.AutoCollapseOnClick = false;
            this.changeMItem.Name = "changeMItem";
            resources.ApplyResources(this.changeMItem, "changeMItem");
            this.changeMItem.Click += new System.EventHandler(this.checkBoxItem1_Click);
            // 
            // tbColorSet
            // 
            this.tbColorSet.Name = "tbColorSet";
            resources.ApplyResources(this.tbColorSet, "tbColorSet");
            this.tbColorSet.Click += new System.EventHandler(this.tbColorSet_Click);
            // 
            // btnShortCuts
            // 
            this.btnShortCuts.Name = "btnShortCuts";
            resources.ApplyResources(this.btnShortCuts, "btnShortCuts");
            this.btnShortCuts.Click += new System.EventHandler(this.btnShortCuts_Click);
            // 
            // menuItemTooltipSettting
            // 
            this.menuItemTooltipSettting.Name = "menuItemTooltipSettting";
            this.menuItemTooltipSettting.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemMouseTooltip,
            this.menuItemcompTTSets,
            this.menuItemShowTooltip,
            this.menuItemTooltipPosSetting});
            resources.ApplyResources(this.menuItemTooltipSettting, "menuItemTooltipSettting");
            // 
            // menuItemMouseTooltip
            // 
            this.menuItemMouseTooltip.AutoCheckOnClick = true;
            this.menuItemMouseTooltip.AutoCollapseOnClick = false;
            this.menuItemMouseTooltip.Name = "menuItemMouseTooltip";
            resources.ApplyResources(this.menuItemMouseTooltip, "menuItemMouseTooltip");
            this.menuItemMouseTooltip.Click += new System.EventHandler(this.menuItemMouseTooltip_Click);
            // 
            // menuItemcompTTSets
            // 
            this.menuItemcompTTSets.AutoCheckOnClick = true;
            this.menuItemcompTTSets.AutoCollapseOnClick = false;
            this.menuItemcompTTSets.Name = "menuItemcompTTSets";
            resources.ApplyResources(this.menuItemcompTTSets, "menuItemcompTTSets");
            this.menuItemcompTTSets.Click += new System.EventHandler(this.menuItemcompTTSets_Click);
            // 
            // menuItemShowTooltip
            // 
            this.menuItemShowTooltip.AutoCheckOnClick = true;
            this.menuItemShowTooltip.AutoCollapseOnClick = false;
            this.menuItemShowTooltip.Checked = true;
            this.menuItemShowTooltip.Name = "menuItemShowTooltip";
            resources.ApplyResources(this.menuItemShowTooltip, "menuItemShowTooltip");
            this.menuItemShowTooltip.Click += new System.EventHandler(this.menuItemShowTooltip_Click);
            // 
            // menuItemTooltipPosSetting
            // 
            this.menuItemTooltipPosSetting.AutoCollapseOnClick = false;
            this.menuItemTooltipPosSetting.Name = "menuItemTooltipPosSetting";
            resources.ApplyResources(this.menuItemTooltipPosSetting, "menuItemTooltipPosSetting");
            this.menuItemTooltipPosSetting.Click += new System.EventHandler(this.menuItemTooltipPosSetting_Click);
            // 
            // blinkMBarItem
            // 
            this.blinkMBarItem.AutoCollapseOnClick = false;
            this.blinkMBarItem.Checked = true;
            this.blinkMBarItem.Name = "blinkMBarItem";
            resources.ApplyResources(this.blinkMBarItem, "blinkMBarItem");
            this.blinkMBarItem.Click += new System.EventHandler(this.blinkMBarItem_Click);
            // 
            // favOnOffMItem
            // 
            this.favOnOffMItem.AutoCollapseOnClick = false;
            this.favOnOffMItem.BeginGroup = true;
            this.favOnOffMItem.Name = "favOnOffMItem";
            resources.ApplyResources(this.favOnOffMItem, "favOnOffMItem");
            this.favOnOffMItem.Click += new System.EventHandler(this.favOnOffMItem_Click);
            // 
            // favToolbars
            // 
            this.favToolbars.Name = "favToolbars";
            this.favToolbars.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mItemCreateFavToolbar,
            this.mItemRenameFavToolbar,
            this.mItemRemoveFavToolbar});
            resources.ApplyResources(this.favToolbars, "favToolbars");
            // 
            // mItemCreateFavToolbar
            // 
            this.mItemCreateFavToolbar.Name = "mItemCreateFavToolbar";
            resources.ApplyResources(this.mItemCreateFavToolbar, "mItemCreateFavToolbar");
            this.mItemCreateFavToolbar.Click += new System.EventHandler(this.mItemCreateFavToolbar_Click);
            // 
            // mItemRenameFavToolbar
            // 
            this.mItemRenameFavToolbar.Enabled = false;
            this.mItemRenameFavToolbar.Name = "mItemRenameFavToolbar";
            resources.ApplyResources(this.mItemRenameFavToolbar, "mItemRenameFavToolbar");
            this.mItemRenameFavToolbar.Click += new System.EventHandler(this.mItemRenameFavToolbar_Click);
            // 
            // mItemRemoveFavToolbar
            // 
            this.mItemRemoveFavToolbar.Enabled = false;
            this.mItemRemoveFavToolbar.Name = "mItemRemoveFavToolbar";
            resources.ApplyResources(this.mItemRemoveFavToolbar, "mItemRemoveFavToolbar");
            this.mItemRemoveFavToolbar.Click += new System.EventHandler(this.mItemRemoveFavToolbar_Click);
            // 
            // menuItemProgrammSettings
            // 
            this.menuItemProgrammSettings.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemProgrammSettings.Icon")));
            this.menuItemProgrammSettings.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.menuItemProgrammSettings.Name = "menuItemProgrammSettings";
            this.menuItemProgrammSettings.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemPropertysGenerell,
            this.menuItemTimberCrossSectionRound,
            this.menuItemProjectExplorer,
            this.menuItemSliNrBlocked,
            this.mnuItemDefrag,
            this.menuItemRepair});
            resources.ApplyResources(this.menuItemProgrammSettings, "menuItemProgrammSettings");
            // 
            // menuItemPropertysGenerell
            // 
            this.menuItemPropertysGenerell.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemPropertysGenerell.Icon")));
            this.menuItemPropertysGenerell.Name = "menuItemPropertysGenerell";
            resources.ApplyResources(this.menuItemPropertysGenerell, "menuItemPropertysGenerell");
            this.menuItemPropertysGenerell.Click += new System.EventHandler(this.menuItemPropertysGenerell_Click);
            // 
            // menuItemTimberCrossSectionRound
            // 
            this.menuItemTimberCrossSectionRound.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemTimberCrossSectionRound.Icon")));
            this.menuItemTimberCrossSectionRound.Name = "menuItemTimberCrossSectionRound";
            resources.ApplyResources(this.menuItemTimberCrossSectionRound, "menuItemTimberCrossSectionRound");
            this.menuItemTimberCrossSectionRound.Click += new System.EventHandler(this.menuItemTimberCrossSectionRound_Click);
            // 
            // menuItemProjectExplorer
            // 
            this.menuItemProjectExplorer.AutoCollapseOnClick = false;
            this.menuItemProjectExplorer.Name = "menuItemProjectExplorer";
            resources.ApplyResources(this.menuItemProjectExplorer, "menuItemProjectExplorer");
            this.menuItemProjectExplorer.Click += new System.EventHandler(this.menuItemProjectExplorer_Click);
            // 
            // menuItemSliNrBlocked
            // 
            this.menuItemSliNrBlocked.Name = "menuItemSliNrBlocked";
            resources.ApplyResources(this.menuItemSliNrBlocked, "menuItemSliNrBlocked");
            this.menuItemSliNrBlocked.Click += new System.EventHandler(this.menuItemSliNrBlocked_Click);
            // 
            // mnuItemDefrag
            // 
            this.mnuItemDefrag.Name = "mnuItemDefrag";
            resources.ApplyResources(this.mnuItemDefrag, "mnuItemDefrag");
            this.mnuItemDefrag.Visible = false;
            // 
            // menuItemRepair
            // 
            this.menuItemRepair.Name = "menuItemRepair";
            resources.ApplyResources(this.menuItemRepair, "menuItemRepair");
            this.menuItemRepair.Click += new System.EventHandler(this.menuItemRepair_Click);
            // 
            // mnuShowPenWidth
            // 
            this.mnuShowPenWidth.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuShowPenWidth.Icon")));
            this.mnuShowPenWidth.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.mnuShowPenWidth.Name = "mnuShowPenWidth";
            resources.ApplyResources(this.mnuShowPenWidth, "mnuShowPenWidth");
            this.mnuShowPenWidth.Click += new System.EventHandler(this.menuItemShowPenWidth_Click);
            // 
            // windowItem
            // 
            this.windowItem.Name = "windowItem";
            this.windowItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuCascadeItem,
            this.menuHorizontalItem,
            this.menuVertikalItem,
            this.closeProject,
            this.btnCopyWindow,
            this.menuItemCloseAllChilds,
            this.menuItemRenameWin,
            this.buttonItemSaveWindow,
            this.menuNewView2D,
            this.menuNewView,
            this.menuItemPerspective,
            this.menuZoomPlus,
            this.menuZoomMinus,
            this.menuZoomRectangle,
            this.menuZoomAll,
            this.menuItemRebuildAll,
            this.menuItemShow,
            this.menuItemHide,
            this.menuItemShowAll});
            resources.ApplyResources(this.windowItem, "windowItem");
            // 
            // menuCascadeItem
            // 
            this.menuCascadeItem.BeginGroup = true;
            this.menuCascadeItem.Icon = ((System.Drawing.Icon)(resources.GetObject("menuCascadeItem.Icon")));
            this.menuCascadeItem.Name = "menuCascadeItem";
            resources.ApplyResources(this.menuCascadeItem, "menuCascadeItem");
            this.menuCascadeItem.Click += new System.EventHandler(this.menuCascadeItem_Click);
            // 
            // menuHorizontalItem
            // 
            this.menuHorizontalItem.Icon = ((System.Drawing.Icon)(resources.GetObject("menuHorizontalItem.Icon")));
            this.menuHorizontalItem.Name = "menuHorizontalItem";
            resources.ApplyResources(this.menuHorizontalItem, "menuHorizontalItem");
            this.menuHorizontalItem.Click += new System.EventHandler(this.menuHorizontalItem_Click);
            // 
            // menuVertikalItem
            // 
            this.menuVertikalItem.Icon = ((System.Drawing.Icon)(resources.GetObject("menuVertikalItem.Icon")));
            this.menuVertikalItem.Name = "menuVertikalItem";
            resources.ApplyResources(this.menuVertikalItem, "menuVertikalItem");
            this.menuVertikalItem.Click += new System.EventHandler(this.menuVertikalItem_Click);
            // 
            // closeProject
            // 
            this.closeProject.BeginGroup = true;
            this.closeProject.Name = "closeProject";
            resources.ApplyResources(this.closeProject, "closeProject");
            this.closeProject.Click += new System.EventHandler(this.closeProject_Click);
            // 
            // btnCopyWindow
            // 
            this.btnCopyWindow.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCopyWindow.Icon")));
            this.btnCopyWindow.Name = "btnCopyWindow";
            resources.ApplyResources(this.btnCopyWindow, "btnCopyWindow");
            this.btnCopyWindow.Click += new System.EventHandler(this.btnCopyWindow_Click);
            // 
            // menuItemCloseAllChilds
            // 
            this.menuItemCloseAllChilds.Name = "menuItemCloseAllChilds";
            resources.ApplyResources(this.menuItemCloseAllChilds, "menuItemCloseAllChilds");
            this.menuItemCloseAllChilds.Click += new System.EventHandler(this.menuItemCloseAllChilds_Click);
            // 
            // menuItemRenameWin
            // 
            this.menuItemRenameWin.Name = "menuItemRenameWin";
            resources.ApplyResources(this.menuItemRenameWin, "menuItemRenameWin");
            this.menuItemRenameWin.Click += new System.EventHandler(this.menuItemRenameWin_Click);
            // 
            // buttonItemSaveWindow
            // 
            this.buttonItemSaveWindow.Name = "buttonItemSaveWindow";
            resources.ApplyResources(this.buttonItemSaveWindow, "buttonItemSaveWindow");
            this.buttonItemSaveWindow.Click += new System.EventHandler(this.buttonItemSaveWindow_Click);
            // 
            // menuNewView2D
            // 
            this.menuNewView2D.BeginGroup = true;
            this.menuNewView2D.Icon = ((System.Drawing.Icon)(resources.GetObject("menuNewView2D.Icon")));
            this.menuNewView2D.Name = "menuNewView2D";
            this.menuNewView2D.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuNew2DTop,
            this.menuNew2DLeft,
            this.menuNewView2DRight,
            this.menuNew2DFront,
            this.menuNew2DBack,
            this.menuItemManageWindows,
            this.menuItemAreaView,
            this.menuItemSectionDrawing,
            this.menuItemSingleCompDrawing,
            this.menuItemCutView2,
            this.menuItemSingleWallView,
            this.menuItemCeilingView,
            this.menuItemDormerView,
            this.menuItemUserdefinedView,
            this.menuItemMultiView,
            this.menuItemWallChoser,
            this.menuItemStairView,
            this.menuItemRefresh2D});
            resources.ApplyResources(this.menuNewView2D, "menuNewView2D");
            // 
            // menuNew2DTop
            // 
            this.menuNew2DTop.Icon = ((System.Drawing.Icon)(resources.GetObject("menuNew2DTop.Icon")));
            this.menuNew2DTop.Name = "menuNew2DTop";
            resources.ApplyResources(this.menuNew2DTop, "menuNew2DTop");
            this.menuNew2DTop.Click += new System.EventHandler(this.menuNew2DTop_Click);
            // 
            // menuNew2DLeft
            // 
            this.menuNew2DLeft.Icon = ((System.Drawing.Icon)(resources.GetObject("menuNew2DLeft.Icon")));
            this.menuNew2DLeft.Name = "menuNew2DLeft";
            resources.ApplyResources(this.menuNew2DLeft, "menuNew2DLeft");
            this.menuNew2DLeft.Click += new System.EventHandler(this.menuNew2DLeft_Click);
            // 
            // menuNewView2DRight
            // 
            this.menuNewView2DRight.Icon = ((System.Drawing.Icon)(resources.GetObject("menuNewView2DRight.Icon")));
            this.menuNewView2DRight.Name = "menuNewView2DRight";
            resources.ApplyResources(this.menuNewView2DRight, "menuNewView2DRight");
            this.menuNewView2DRight.Click += new System.EventHandler(this.menuNewView2DRight_Click);
            // 
            // menuNew2DFront
            // 
            this.menuNew2DFront.Icon = ((System.Drawing.Icon)(resources.GetObject("menuNew2DFront.Icon")));
            this.menuNew2DFront.Name = "menuNew2DFront";
            resources.ApplyResources(this.menuNew2DFront, "menuNew2DFront");
            this.menuNew2DFront.Click += new System.EventHandler(this.menuNew2DFront_Click);
            // 
            // menuNew2DBack
            // 
            this.menuNew2DBack.Icon = ((System.Drawing.Icon)(resources.GetObject("menuNew2DBack.Icon")));
            this.menuNew2DBack.Name = "menuNew2DBack";
            resources.ApplyResources(this.menuNew2DBack, "menuNew2DBack");
            this.menuNew2DBack.Click += new System.EventHandler(this.menuNew2DBack_Click);
            // 
            // menuItemManageWindows
            // 
            this.menuItemManageWindows.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemManageWindows.Icon")));
            this.menuItemManageWindows.Name = "menuItemManageWindows";
            resources.ApplyResources(this.menuItemManageWindows, "menuItemManageWindows");
            this.menuItemManageWindows.Click += new System.EventHandler(this.btnManageWindows_Click);
            // 
            // menuItemAreaView
            // 
            this.menuItemAreaView.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemAreaView.Icon")));
            this.menuItemAreaView.Name = "menuItemAreaView";
            resources.ApplyResources(this.menuItemAreaView, "menuItemAreaView");
            this.menuItemAreaView.Click += new System.EventHandler(this.menuItemAreaView_Click);
            // 
            // menuItemSectionDrawing
            // 
            this.menuItemSectionDrawing.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemSectionDrawing.Icon")));
            this.menuItemSectionDrawing.Name = "menuItemSectionDrawing";
            resources.ApplyResources(this.menuItemSectionDrawing, "menuItemSectionDrawing");
            this.menuItemSectionDrawing.Click += new System.EventHandler(this.menuItemSectionDrawing_Click);
            // 
            // menuItemSingleCompDrawing
            // 
            this.menuItemSingleCompDrawing.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemSingleCompDrawing.Icon")));
            this.menuItemSingleCompDrawing.Name = "menuItemSingleCompDrawing";
            resources.ApplyResources(this.menuItemSingleCompDrawing, "menuItemSingleCompDrawing");
            this.menuItemSingleCompDrawing.Click += new System.EventHandler(this.menuItemSingleCompDrawing_Click);
            // 
            // menuItemCutView2
            // 
            this.menuItemCutView2.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemCutView2.Icon")));
            this.menuItemCutView2.Name = "menuItemCutView2";
            resources.ApplyResources(this.menuItemCutView2, "menuItemCutView2");
            this.menuItemCutView2.Click += new System.EventHandler(this.menuItemCutView2_Click);
            // 
            // menuItemSingleWallView
            // 
            this.menuItemSingleWallView.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemSingleWallView.Icon")));
            this.menuItemSingleWallView.Name = "menuItemSingleWallView";
            resources.ApplyResources(this.menuItemSingleWallView, "menuItemSingleWallView");
            this.menuItemSingleWallView.Click += new System.EventHandler(this.menuItemSingleWallView_Click);
            // 
            // menuItemCeilingView
            // 
            this.menuItemCeilingView.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemCeilingView.Icon")));
            this.menuItemCeilingView.Name = "menuItemCeilingView";
            resources.ApplyResources(this.menuItemCeilingView, "menuItemCeilingView");
            this.menuItemCeilingView.Click += new System.EventHandler(this.btnSingleCeilingView_Click);
            // 
            // menuItemDormerView
            // 
            this.menuItemDormerView.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDormerView.Icon")));
            this.menuItemDormerView.Name = "menuItemDormerView";
            resources.ApplyResources(this.menuItemDormerView, "menuItemDormerView");
            this.menuItemDormerView.Click += new System.EventHandler(this.menuItemDormerView_Click);
            // 
            // menuItemUserdefinedView
            // 
            this.menuItemUserdefinedView.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemUserdefinedView.Icon")));
            this.menuItemUserdefinedView.Name = "menuItemUserdefinedView";
            resources.ApplyResources(this.menuItemUserdefinedView, "menuItemUserdefinedView");
            this.menuItemUserdefinedView.Click += new System.EventHandler(this.menuItemAreaView_Click);
            // 
            // menuItemMultiView
            // 
            this.menuItemMultiView.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemMultiView.Icon")));
            this.menuItemMultiView.Name = "menuItemMultiView";
            resources.ApplyResources(this.menuItemMultiView, "menuItemMultiView");
            this.menuItemMultiView.Click += new System.EventHandler(this.menuItemMultiView_Click);
            // 
            // menuItemWallChoser
            // 
            this.menuItemWallChoser.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemWallChoser.Icon")));
            this.menuItemWallChoser.Name = "menuItemWallChoser";
            resources.ApplyResources(this.menuItemWallChoser, "menuItemWallChoser");
            this.menuItemWallChoser.Click += new System.EventHandler(this.menuItemWallChoser_Click);
            // 
            // menuItemStairView
            // 
            this.menuItemStairView.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemStairView.Icon")));
            this.menuItemStairView.Name = "menuItemStairView";
            resources.ApplyResources(this.menuItemStairView, "menuItemStairView");
            this.menuItemStairView.Click += new System.EventHandler(this.menuItemAreaView_Click);
            // 
            // menuItemRefresh2D
            // 
            this.menuItemRefresh2D.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemRefresh2D.Icon")));
            this.menuItemRefresh2D.Name = "menuItemRefresh2D";
            resources.ApplyResources(this.menuItemRefresh2D, "menuItemRefresh2D");
            this.menuItemRefresh2D.Click += new System.EventHandler(this.btnRefresh2D_Click);
            // 
            // menuNewView
            // 
            this.menuNewView.Icon = ((System.Drawing.Icon)(resources.GetObject("menuNewView.Icon")));
            this.menuNewView.Name = "menuNewView";
            resources.ApplyResources(this.menuNewView, "menuNewView");
            this.menuNewView.Click += new System.EventHandler(this.menuNewView_Click);
            // 
            // menuItemPerspective
            // 
            this.menuItemPerspective.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemPerspective.Icon")));
            this.menuItemPerspective.Name = "menuItemPerspective";
            resources.ApplyResources(this.menuItemPerspective, "menuItemPerspective");
            this.menuItemPerspective.Click += new System.EventHandler(this.menuItemPerspective_Click);
            // 
            // menuZoomPlus
            // 
            this.menuZoomPlus.BeginGroup = true;
            this.menuZoomPlus.Icon = ((System.Drawing.Icon)(resources.GetObject("menuZoomPlus.Icon")));
            this.menuZoomPlus.Name = "menuZoomPlus";
            resources.ApplyResources(this.menuZoomPlus, "menuZoomPlus");
            this.menuZoomPlus.Click += new System.EventHandler(this.menuZoomPlus_Click);
            // 
            // menuZoomMinus
            // 
            this.menuZoomMinus.Icon = ((System.Drawing.Icon)(resources.GetObject("menuZoomMinus.Icon")));
            this.menuZoomMinus.Name = "menuZoomMinus";
            resources.ApplyResources(this.menuZoomMinus, "menuZoomMinus");
            this.menuZoomMinus.Click += new System.EventHandler(this.menuZoomMinus_Click);
            // 
            // menuZoomRectangle
            // 
            this.menuZoomRectangle.Icon = ((System.Drawing.Icon)(resources.GetObject("menuZoomRectangle.Icon")));
            this.menuZoomRectangle.Name = "menuZoomRectangle";
            resources.ApplyResources(this.menuZoomRectangle, "menuZoomRectangle");
            this.menuZoomRectangle.Click += new System.EventHandler(this.menuZoomRectangle_Click);
            // 
            // menuZoomAll
            // 
            this.menuZoomAll.Icon = ((System.Drawing.Icon)(resources.GetObject("menuZoomAll.Icon")));
            this.menuZoomAll.Name = "menuZoomAll";
            this.menuZoomAll.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F6);
            resources.ApplyResources(this.menuZoomAll, "menuZoomAll");
            this.menuZoomAll.Click += new System.EventHandler(this.menuZoomAll_Click);
            // 
            // menuItemRebuildAll
            // 
            this.menuItemRebuildAll.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemRebuildAll.Icon")));
            this.menuItemRebuildAll.Name = "menuItemRebuildAll";
            this.menuItemRebuildAll.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F2);
            resources.ApplyResources(this.menuItemRebuildAll, "menuItemRebuildAll");
            this.menuItemRebuildAll.Click += new System.EventHandler(this.menuItemRebuildAll_Click);
            // 
            // menuItemShow
            // 
            this.menuItemShow.Name = "menuItemShow";
            resources.ApplyResources(this.menuItemShow, "menuItemShow");
            this.menuItemShow.Click += new System.EventHandler(this.menuItemShow_Click);
            // 
            // menuItemHide
            // 
            this.menuItemHide.Name = "menuItemHide";
            resources.ApplyResources(this.menuItemHide, "menuItemHide");
            this.menuItemHide.Click += new System.EventHandler(this.menuItemHide_Click);
            // 
            // menuItemShowAll
            // 
            this.menuItemShowAll.Name = "menuItemShowAll";
            resources.ApplyResources(this.menuItemShowAll, "menuItemShowAll");
            this.menuItemShowAll.Click += new System.EventHandler(this.menuItemShowAll_Click);
            // 
            // editItem
            // 
            this.editItem.Name = "editItem";
            this.editItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemUndo,
            this.menuItemRedo,
            this.menuItemEditCompo,
            this.menuItemDelete,
            this.menuItemCopy,
            this.menuItemMove,
            this.menuItemMirror,
            this.menuItemInfoTwoPoints,
            this.menuItemSetMaterial,
            this.menuItemCollisionsDetection,
            this.menuItemSearch,
            this.menuItemPlacingViewOrigin,
            this.menuItemHRafter,
            this.menuItemMoveMeasure,
            this.menuItemMoveText,
            this.menuItemSaveElem,
            this.menuItemEditProperties,
            this.btnCopyAttributes,
            this.buttonItemLayerInfo,
            this.menuItemAssignTo,
            this.btnSortFloorConstruction,
            this.menuItemStairMortise,
            this.mnuStructuralAnalysis,
            this.menuItemCheckTimberLength});
            resources.ApplyResources(this.editItem, "editItem");
            // 
            // menuItemUndo
            // 
            this.menuItemUndo.Image = ((System.Drawing.Image)(resources.GetObject("menuItemUndo.Image")));
            this.menuItemUndo.Name = "menuItemUndo";
            resources.ApplyResources(this.menuItemUndo, "menuItemUndo");
            this.menuItemUndo.Click += new System.EventHandler(this.menuItemUndo_Click);
            // 
            // menuItemRedo
            // 
            this.menuItemRedo.Image = ((System.Drawing.Image)(resources.GetObject("menuItemRedo.Image")));
            this.menuItemRedo.Name = "menuItemRedo";
            resources.ApplyResources(this.menuItemRedo, "menuItemRedo");
            this.menuItemRedo.Click += new System.EventHandler(this.menuItemRedo_Click);
            // 
            // menuItemEditCompo
            // 
            this.menuItemEditCompo.BeginGroup = true;
            this.menuItemEditCompo.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemEditCompo.Icon")));
            this.menuItemEditCompo.Name = "menuItemEditCompo";
            this.menuItemEditCompo.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemCompomentTrim,
            this.menuItemComponentAlongCut,
            this.menuItemCreatePeg,
            this.menuItemDovetailJoint,
            this.mnuDoveTailJointFront,
            this.menuItemBlaetter,
            this.menuItemBevelShoulder,
            this.menuItemKerfs,
            this.menuItemSeparateParts,
            this.menuItemEavesNotch,
            this.menuItemPlaning,
            this.menuItemBoardGroove,
            this.menuItemPurlinHeadProfile,
            this.menuItemPlaceFreeMarker,
            this.menuItemCirculatingRabbet,
            this.menuItemTrimAndNotch,
            this.menuItemLogcabins,
            this.menuItemFreeBorings,
            this.menuItemGroove,
            this.menuItemEdgeGroove,
            this.menuItemChamfer,
            this.menuItemSchlitz,
            this.menuItemSawCut,
            this.menuItemStartMark,
            this.menuItemPartOffset,
            this.mnuReviseCncUnits});
            resources.ApplyResources(this.menuItemEditCompo, "menuItemEditCompo");
            // 
            // menuItemCompomentTrim
            // 
            this.menuItemCompomentTrim.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemCompomentTrim.Icon")));
            this.menuItemCompomentTrim.Name = "menuItemCompomentTrim";
            resources.ApplyResources(this.menuItemCompomentTrim, "menuItemCompomentTrim");
            this.menuItemCompomentTrim.Click += new System.EventHandler(this.menuItemCompomentTrim_Click);
            // 
            // menuItemComponentAlongCut
            // 
            this.menuItemComponentAlongCut.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemComponentAlongCut.Icon")));
            this.menuItemComponentAlongCut.Name = "menuItemComponentAlongCut";
            resources.ApplyResources(this.menuItemComponentAlongCut, "menuItemComponentAlongCut");
            this.menuItemComponentAlongCut.Click += new System.EventHandler(this.menuItemComponentAlongCut_Click);
            // 
            // menuItemCreatePeg
            // 
            this.menuItemCreatePeg.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemCreatePeg.Icon")));
            this.menuItemCreatePeg.Name = "menuItemCreatePeg";
            resources.ApplyResources(this.menuItemCreatePeg, "menuItemCreatePeg");
            this.menuItemCreatePeg.Click += new System.EventHandler(this.menuItemCreatePeg_Click);
            // 
            // menuItemDovetailJoint
            // 
            this.menuItemDovetailJoint.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDovetailJoint.Icon")));
            this.menuItemDovetailJoint.Name = "menuItemDovetailJoint";
            resources.ApplyResources(this.menuItemDovetailJoint, "menuItemDovetailJoint");
            this.menuItemDovetailJoint.Click += new System.EventHandler(this.menuItemDovetailJoint_Click);
            // 
            // mnuDoveTailJointFront
            // 
            this.mnuDoveTailJointFront.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuDoveTailJointFront.Icon")));
            this.mnuDoveTailJointFront.Name = "mnuDoveTailJointFront";
            resources.ApplyResources(this.mnuDoveTailJointFront, "mnuDoveTailJointFront");
            this.mnuDoveTailJointFront.Click += new System.EventHandler(this.menuItemDovetailJointFront_Click);
            // 
            // menuItemBlaetter
            // 
            this.menuItemBlaetter.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemBlaetter.Icon")));
            this.menuItemBlaetter.Name = "menuItemBlaetter";
            this.menuItemBlaetter.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemCreateLapJoint,
            this.menuItemCreateLapJointCross,
            this.menuItemLapJointKerf,
            this.menuItemFrontSlot,
            this.menuItemTannerPunch,
            this.menuItemObliqueScarfJoint});
            resources.ApplyResources(this.menuItemBlaetter, "menuItemBlaetter");
            // 
            // menuItemCreateLapJoint
            // 
            this.menuItemCreateLapJoint.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemCreateLapJoint.Icon")));
            this.menuItemCreateLapJoint.Name = "menuItemCreateLapJoint";
            resources.ApplyResources(this.menuItemCreateLapJoint, "menuItemCreateLapJoint");
            this.menuItemCreateLapJoint.Click += new System.EventHandler(this.menuItemCreateLapJoint_Click);
            // 
            // menuItemCreateLapJointCross
            // 
            this.menuItemCreateLapJointCross.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemCreateLapJointCross.Icon")));
            this.menuItemCreateLapJointCross.Name = "menuItemCreateLapJointCross";
            resources.ApplyResources(this.menuItemCreateLapJointCross, "menuItemCreateLapJointCross");
            this.menuItemCreateLapJointCross.Click += new System.EventHandler(this.menuItemCreateLapJointCross_Click);
            // 
            // menuItemLapJointKerf
            // 
            this.menuItemLapJointKerf.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemLapJointKerf.Icon")));
            this.menuItemLapJointKerf.Name = "menuItemLapJointKerf";
            resources.ApplyResources(this.menuItemLapJointKerf, "menuItemLapJointKerf");
            this.menuItemLapJointKerf.Click += new System.EventHandler(this.menuItemLapJointKerf_Click);
            // 
            // menuItemFrontSlot
            // 
            this.menuItemFrontSlot.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemFrontSlot.Icon")));
            this.menuItemFrontSlot.Name = "menuItemFrontSlot";
            resources.ApplyResources(this.menuItemFrontSlot, "menuItemFrontSlot");
            this.menuItemFrontSlot.Click += new System.EventHandler(this.menuItemLapJointFront_Click);
            // 
            // menuItemTannerPunch
            // 
            this.menuItemTannerPunch.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemTannerPunch.Icon")));
            this.menuItemTannerPunch.Name = "menuItemTannerPunch";
            resources.ApplyResources(this.menuItemTannerPunch, "menuItemTannerPunch");
            this.menuItemTannerPunch.Click += new System.EventHandler(this.menuItemTannerPunch_Click);
            // 
            // menuItemObliqueScarfJoint
            // 
            this.menuItemObliqueScarfJoint.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemObliqueScarfJoint.Icon")));
            this.menuItemObliqueScarfJoint.Name = "menuItemObliqueScarfJoint";
            resources.ApplyResources(this.menuItemObliqueScarfJoint, "menuItemObliqueScarfJoint");
            this.menuItemObliqueScarfJoint.Click += new System.EventHandler(this.menuItemObliqueScarfJoint_Click);
            // 
            // menuItemBevelShoulder
            // 
            this.menuItemBevelShoulder.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemBevelShoulder.Icon")));
            this.menuItemBevelShoulder.Name = "menuItemBevelShoulder";
            resources.ApplyResources(this.menuItemBevelShoulder, "menuItemBevelShoulder");
            this.menuItemBevelShoulder.Click += new System.EventHandler(this.menuItemBevelShoulder_Click);
            // 
            // menuItemKerfs
            // 
            this.menuItemKerfs.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemKerfs.Icon")));
            this.menuItemKerfs.Name = "menuItemKerfs";
            this.menuItemKerfs.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemRafterKerf,
            this.menuItemHeartKerf});
            resources.ApplyResources(this.menuItemKerfs, "menuItemKerfs");
            // 
            // menuItemRafterKerf
            // 
            this.menuItemRafterKerf.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemRafterKerf.Icon")));
            this.menuItemRafterKerf.Name = "menuItemRafterKerf";
            resources.ApplyResources(this.menuItemRafterKerf, "menuItemRafterKerf");
            this.menuItemRafterKerf.Click += new System.EventHandler(this.menuItemRafterKerf_Click);
            // 
            // menuItemHeartKerf
            // 
            this.menuItemHeartKerf.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemHeartKerf.Icon")));
            this.menuItemHeartKerf.Name = "menuItemHeartKerf";
            resources.ApplyResources(this.menuItemHeartKerf, "menuItemHeartKerf");
            this.menuItemHeartKerf.Click += new System.EventHandler(this.menuItemHeartKerf_Click);
            // 
            // menuItemSeparateParts
            // 
            this.menuItemSeparateParts.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemSeparateParts.Icon")));
            this.menuItemSeparateParts.Name = "menuItemSeparateParts";
            resources.ApplyResources(this.menuItemSeparateParts, "menuItemSeparateParts");
            this.menuItemSeparateParts.Click += new System.EventHandler(this.menuItemSeparateParts_Click);
            // 
            // menuItemEavesNotch
            // 
            this.menuItemEavesNotch.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemEavesNotch.Icon")));
            this.menuItemEavesNotch.Name = "menuItemEavesNotch";
            resources.ApplyResources(this.menuItemEavesNotch, "menuItemEavesNotch");
            this.menuItemEavesNotch.Click += new System.EventHandler(this.menuItemEavesNotch_Click);
            // 
            // menuItemPlaning
            // 
            this.menuItemPlaning.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemPlaning.Icon")));
            this.menuItemPlaning.Name = "menuItemPlaning";
            resources.ApplyResources(this.menuItemPlaning, "menuItemPlaning");
            this.menuItemPlaning.Click += new System.EventHandler(this.menuItemPlaning_Click);
            // 
            // menuItemBoardGroove
            // 
            this.menuItemBoardGroove.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemBoardGroove.Icon")));
            this.menuItemBoardGroove.Name = "menuItemBoardGroove";
            resources.ApplyResources(this.menuItemBoardGroove, "menuItemBoardGroove");
            this.menuItemBoardGroove.Click += new System.EventHandler(this.menuItemBoardGroove_Click);
            // 
            // menuItemPurlinHeadProfile
            // 
            this.menuItemPurlinHeadProfile.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemPurlinHeadProfile.Icon")));
            this.menuItemPurlinHeadProfile.Name = "menuItemPurlinHeadProfile";
            resources.ApplyResources(this.menuItemPurlinHeadProfile, "menuItemPurlinHeadProfile");
            this.menuItemPurlinHeadProfile.Click += new System.EventHandler(this.menuItemPurlinHeadProfile_Click);
            // 
            // menuItemPlaceFreeMarker
            // 
            this.menuItemPlaceFreeMarker.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemPlaceFreeMarker.Icon")));
            this.menuItemPlaceFreeMarker.Name = "menuItemPlaceFreeMarker";
            resources.ApplyResources(this.menuItemPlaceFreeMarker, "menuItemPlaceFreeMarker");
            this.menuItemPlaceFreeMarker.Click += new System.EventHandler(this.menuItemPlaceFreeMarker_Click);
            // 
            // menuItemCirculatingRabbet
            // 
            this.menuItemCirculatingRabbet.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemCirculatingRabbet.Icon")));
            this.menuItemCirculatingRabbet.Name = "menuItemCirculatingRabbet";
            resources.ApplyResources(this.menuItemCirculatingRabbet, "menuItemCirculatingRabbet");
            this.menuItemCirculatingRabbet.Click += new System.EventHandler(this.menuItemCirculatingRabbet_Click);
            // 
            // menuItemTrimAndNotch
            // 
            this.menuItemTrimAndNotch.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemTrimAndNotch.Icon")));
            this.menuItemTrimAndNotch.Name = "menuItemTrimAndNotch";
            resources.ApplyResources(this.menuItemTrimAndNotch, "menuItemTrimAndNotch");
            this.menuItemTrimAndNotch.Click += new System.EventHandler(this.menuItemTrimAndNotch_Click);
            // 
            // menuItemLogcabins
            // 
            this.menuItemLogcabins.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemLogcabins.Icon")));
            this.menuItemLogcabins.Name = "menuItemLogcabins";
            this.menuItemLogcabins.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemLogabinCog,
            this.menuItemLogcabinCogTwoLayer,
            this.menuItemLogHouseJoint});
            resources.ApplyResources(this.menuItemLogcabins, "menuItemLogcabins");
            // 
            // menuItemLogabinCog
            // 
            this.menuItemLogabinCog.Name = "menuItemLogabinCog";
            resources.ApplyResources(this.menuItemLogabinCog, "menuItemLogabinCog");
            this.menuItemLogabinCog.Click += new System.EventHandler(this.menuItemLogabinCog_Click);
            // 
            // menuItemLogcabinCogTwoLayer
            // 
            this.menuItemLogcabinCogTwoLayer.Name = "menuItemLogcabinCogTwoLayer";
            resources.ApplyResources(this.menuItemLogcabinCogTwoLayer, "menuItemLogcabinCogTwoLayer");
            this.menuItemLogcabinCogTwoLayer.Click += new System.EventHandler(this.menuItemLogcabinCogTwoLayer_Click);
            // 
            // menuItemLogHouseJoint
            // 
            this.menuItemLogHouseJoint.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemLogHouseJoint.Icon")));
            this.menuItemLogHouseJoint.Name = "menuItemLogHouseJoint";
            resources.ApplyResources(this.menuItemLogHouseJoint, "menuItemLogHouseJoint");
            this.menuItemLogHouseJoint.Click += new System.EventHandler(this.menuItemLogHouseJoint_Click);
            // 
            // menuItemFreeBorings
            // 
            this.menuItemFreeBorings.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemFreeBorings.Icon")));
            this.menuItemFreeBorings.Name = "menuItemFreeBorings";
            this.menuItemFreeBorings.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemBoring2Points,
            this.menuItemVertikalBoring,
            this.menuItemBoringSenk,
            this.menuItemBoringParaInPlane,
            this.menuItemBoringTemplate,
            this.menuItemRangeVarBtn,
            this.menuItemRangeFixBtn});
            resources.ApplyResources(this.menuItemFreeBorings, "menuItemFreeBorings");
            // 
            // menuItemBoring2Points
            // 
            this.menuItemBoring2Points.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemBoring2Points.Icon")));
            this.menuItemBoring2Points.Name = "menuItemBoring2Points";
            resources.ApplyResources(this.menuItemBoring2Points, "menuItemBoring2Points");
            this.menuItemBoring2Points.Click += new System.EventHandler(this.menuItemBoring2Points_Click);
            // 
            // menuItemVertikalBoring
            // 
            this.menuItemVertikalBoring.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemVertikalBoring.Icon")));
            this.menuItemVertikalBoring.Name = "menuItemVertikalBoring";
            resources.ApplyResources(this.menuItemVertikalBoring, "menuItemVertikalBoring");
            this.menuItemVertikalBoring.Click += new System.EventHandler(this.menuItemVertikalBoring_Click);
            // 
            // menuItemBoringSenk
            // 
            this.menuItemBoringSenk.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemBoringSenk.Icon")));
            this.menuItemBoringSenk.Name = "menuItemBoringSenk";
            resources.ApplyResources(this.menuItemBoringSenk, "menuItemBoringSenk");
            this.menuItemBoringSenk.Click += new System.EventHandler(this.menuItemBoringSenk_Click);
            // 
            // menuItemBoringParaInPlane
            // 
            this.menuItemBoringParaInPlane.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemBoringParaInPlane.Icon")));
            this.menuItemBoringParaInPlane.Name = "menuItemBoringParaInPlane";
            resources.ApplyResources(this.menuItemBoringParaInPlane, "menuItemBoringParaInPlane");
            this.menuItemBoringParaInPlane.Click += new System.EventHandler(this.menuItemBoringParaInPlane_Click);
            // 
            // menuItemBoringTemplate
            // 
            this.menuItemBoringTemplate.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemBoringTemplate.Icon")));
            this.menuItemBoringTemplate.Name = "menuItemBoringTemplate";
            resources.ApplyResources(this.menuItemBoringTemplate, "menuItemBoringTemplate");
            this.menuItemBoringTemplate.Click += new System.EventHandler(this.menuItemBoringTemplate_Click);
            // 
            // menuItemRangeVarBtn
            // 
            this.menuItemRangeVarBtn.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemRangeVarBtn.Icon")));
            this.menuItemRangeVarBtn.Name = "menuItemRangeVarBtn";
            resources.ApplyResources(this.menuItemRangeVarBtn, "menuItemRangeVarBtn");
            this.menuItemRangeVarBtn.Click += new System.EventHandler(this.Click_RangeVarBtn);
            // 
            // menuItemRangeFixBtn
            // 
            this.menuItemRangeFixBtn.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemRangeFixBtn.Icon")));
            this.menuItemRangeFixBtn.Name = "menuItemRangeFixBtn";
            resources.ApplyResources(this.menuItemRangeFixBtn, "menuItemRangeFixBtn");
            this.menuItemRangeFixBtn.Click += new System.EventHandler(this.Click_RangeFixBtn);
            // 
            // menuItemGroove
            // 
            this.menuItemGroove.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemGroove.Icon")));
            this.menuItemGroove.Name = "menuItemGroove";
            resources.ApplyResources(this.menuItemGroove, "menuItemGroove");
            this.menuItemGroove.Click += new System.EventHandler(this.menuItemGroove_Click);
            // 
            // menuItemEdgeGroove
            // 
            this.menuItemEdgeGroove.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemEdgeGroove.Icon")));
            this.menuItemEdgeGroove.Name = "menuItemEdgeGroove";
            resources.ApplyResources(this.menuItemEdgeGroove, "menuItemEdgeGroove");
            this.menuItemEdgeGroove.Click += new System.EventHandler(this.menuItemEdgeGroove_Click);
            // 
            // menuItemChamfer
            // 
            this.menuItemChamfer.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemChamfer.Icon")));
            this.menuItemChamfer.Name = "menuItemChamfer";
            resources.ApplyResources(this.menuItemChamfer, "menuItemChamfer");
            this.menuItemChamfer.Click += new System.EventHandler(this.menuItemChamfer_Click);
            // 
            // menuItemSchlitz
            // 
            this.menuItemSchlitz.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemSchlitz.Icon")));
            this.menuItemSchlitz.Name = "menuItemSchlitz";
            resources.ApplyResources(this.menuItemSchlitz, "menuItemSchlitz");
            this.menuItemSchlitz.Click += new System.EventHandler(this.menuItemSchlitz_Click);
            // 
            // menuItemSawCut
            // 
            this.menuItemSawCut.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemSawCut.Icon")));
            this.menuItemSawCut.Name = "menuItemSawCut";
            resources.ApplyResources(this.menuItemSawCut, "menuItemSawCut");
            this.menuItemSawCut.Click += new System.EventHandler(this.menuItemSawCut_Click);
            // 
            // menuItemStartMark
            // 
            this.menuItemStartMark.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemStartMark.Icon")));
            this.menuItemStartMark.Name = "menuItemStartMark";
            resources.ApplyResources(this.menuItemStartMark, "menuItemStartMark");
            this.menuItemStartMark.Click += new System.EventHandler(this.menuItemStartMark_Click);
            // 
            // menuItemPartOffset
            // 
            this.menuItemPartOffset.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemPartOffset.Icon")));
            this.menuItemPartOffset.Name = "menuItemPartOffset";
            resources.ApplyResources(this.menuItemPartOffset, "menuItemPartOffset");
            this.menuItemPartOffset.Click += new System.EventHandler(this.menuItemPartOffset_Click);
            // 
            // mnuReviseCncUnits
            // 
            this.mnuReviseCncUnits.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuReviseCncUnits.Icon")));
            this.mnuReviseCncUnits.Name = "mnuReviseCncUnits";
            resources.ApplyResources(this.mnuReviseCncUnits, "mnuReviseCncUnits");
            this.mnuReviseCncUnits.Click += new System.EventHandler(this.menuItemReviseCncUnits_Click);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDelete.Icon")));
            this.menuItemDelete.Name = "menuItemDelete";
            this.menuItemDelete.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemDelSingle,
            this.menuItemDelRafter,
            this.menuItemDelZangen,
            this.btnDelDoubles,
            this.menuItemDelDormer,
            this.buttonItemDelChimney,
            this.menuItemDelRoofLight,
            this.btnDelOpenRoof,
            this.menuItemDelRoof,
            this.btnDelCorniceBox,
            this.btnDelCNCText,
            this.menuItemDelHelpline,
            this.btnDelPolygon,
            this.menuItemDelTimConSys,
            this.menuItemDelWall,
            this.btnDelProp,
            this.btnDelFormwork,
            this.btnDelConsecutiveDivision,
            this.menuItemDelPosMark,
            this.menuItemDeleteInRegion});
            resources.ApplyResources(this.menuItemDelete, "menuItemDelete");
            // 
            // menuItemDelSingle
            // 
            this.menuItemDelSingle.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDelSingle.Icon")));
            this.menuItemDelSingle.Name = "menuItemDelSingle";
            resources.ApplyResources(this.menuItemDelSingle, "menuItemDelSingle");
            this.menuItemDelSingle.Click += new System.EventHandler(this.menuItemDelSingle_Click);
            // 
            // menuItemDelRafter
            // 
            this.menuItemDelRafter.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDelRafter.Icon")));
            this.menuItemDelRafter.Name = "menuItemDelRafter";
            resources.ApplyResources(this.menuItemDelRafter, "menuItemDelRafter");
            this.menuItemDelRafter.Click += new System.EventHandler(this.menuItemDelRafter_Click);
            // 
            // menuItemDelZangen
            // 
            this.menuItemDelZangen.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDelZangen.Icon")));
            this.menuItemDelZangen.Name = "menuItemDelZangen";
            resources.ApplyResources(this.menuItemDelZangen, "menuItemDelZangen");
            this.menuItemDelZangen.Click += new System.EventHandler(this.menuItemDelZangen_Click);
            // 
            // btnDelDoubles
            // 
            this.btnDelDoubles.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDelDoubles.Icon")));
            this.btnDelDoubles.Name = "btnDelDoubles";
            resources.ApplyResources(this.btnDelDoubles, "btnDelDoubles");
            this.btnDelDoubles.Click += new System.EventHandler(this.menuItemDelRafterDoubler_Click);
            // 
            // menuItemDelDormer
            // 
            this.menuItemDelDormer.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDelDormer.Icon")));
            this.menuItemDelDormer.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.menuItemDelDormer.Name = "menuItemDelDormer";
            resources.ApplyResources(this.menuItemDelDormer, "menuItemDelDormer");
            this.menuItemDelDormer.Click += new System.EventHandler(this.menuItemDelDormer_Click);
            // 
            // buttonItemDelChimney
            // 
            this.buttonItemDelChimney.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemDelChimney.Image")));
            this.buttonItemDelChimney.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.buttonItemDelChimney.Name = "buttonItemDelChimney";
            resources.ApplyResources(this.buttonItemDelChimney, "buttonItemDelChimney");
            this.buttonItemDelChimney.Click += new System.EventHandler(this.buttonItemDelChimney_Click);
            // 
            // menuItemDelRoofLight
            // 
            this.menuItemDelRoofLight.Image = ((System.Drawing.Image)(resources.GetObject("menuItemDelRoofLight.Image")));
            this.menuItemDelRoofLight.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.menuItemDelRoofLight.Name = "menuItemDelRoofLight";
            resources.ApplyResources(this.menuItemDelRoofLight, "menuItemDelRoofLight");
            this.menuItemDelRoofLight.Click += new System.EventHandler(this.menuItemDelRoofLight_Click);
            // 
            // btnDelOpenRoof
            // 
            this.btnDelOpenRoof.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDelOpenRoof.Icon")));
            this.btnDelOpenRoof.Name = "btnDelOpenRoof";
            resources.ApplyResources(this.btnDelOpenRoof, "btnDelOpenRoof");
            this.btnDelOpenRoof.Click += new System.EventHandler(this.menuItemDelRoofAperture_Click);
            // 
            // menuItemDelRoof
            // 
            this.menuItemDelRoof.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDelRoof.Icon")));
            this.menuItemDelRoof.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.menuItemDelRoof.Name = "menuItemDelRoof";
            resources.ApplyResources(this.menuItemDelRoof, "menuItemDelRoof");
            this.menuItemDelRoof.Click += new System.EventHandler(this.menuItemDelRoof_Click);
            // 
            // btnDelCorniceBox
            // 
            this.btnDelCorniceBox.Image = ((System.Drawing.Image)(resources.GetObject("btnDelCorniceBox.Image")));
            this.btnDelCorniceBox.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnDelCorniceBox.Name = "btnDelCorniceBox";
            resources.ApplyResources(this.btnDelCorniceBox, "btnDelCorniceBox");
            this.btnDelCorniceBox.Click += new System.EventHandler(this.menuItemDelCornice_Click);
            // 
            // btnDelCNCText
            // 
            this.btnDelCNCText.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnDelCNCText.Name = "btnDelCNCText";
            resources.ApplyResources(this.btnDelCNCText, "btnDelCNCText");
            this.btnDelCNCText.Click += new System.EventHandler(this.btnDelCNCText_Click);
            // 
            // menuItemDelHelpline
            // 
            this.menuItemDelHelpline.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDelHelpline.Icon")));
            this.menuItemDelHelpline.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.menuItemDelHelpline.Name = "menuItemDelHelpline";
            resources.ApplyResources(this.menuItemDelHelpline, "menuItemDelHelpline");
            this.menuItemDelHelpline.Click += new System.EventHandler(this.menuItemDelHelpline_Click);
            // 
            // btnDelPolygon
            // 
            this.btnDelPolygon.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDelPolygon.Icon")));
            this.btnDelPolygon.Name = "btnDelPolygon";
            resources.ApplyResources(this.btnDelPolygon, "btnDelPolygon");
            this.btnDelPolygon.Click += new System.EventHandler(this.menuItemDel2DElem_Click);
            // 
            // menuItemDelTimConSys
            // 
            this.menuItemDelTimConSys.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDelTimConSys.Icon")));
            this.menuItemDelTimConSys.Name = "menuItemDelTimConSys";
            resources.ApplyResources(this.menuItemDelTimConSys, "menuItemDelTimConSys");
            this.menuItemDelTimConSys.Click += new System.EventHandler(this.menuItemDelTimConSys_Click);
            // 
            // menuItemDelWall
            // 
            this.menuItemDelWall.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDelWall.Icon")));
            this.menuItemDelWall.Name = "menuItemDelWall";
            resources.ApplyResources(this.menuItemDelWall, "menuItemDelWall");
            this.menuItemDelWall.Click += new System.EventHandler(this.menuItemDelWall_Click);
            // 
            // btnDelProp
            // 
            this.btnDelProp.Image = ((System.Drawing.Image)(resources.GetObject("btnDelProp.Image")));
            this.btnDelProp.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnDelProp.Name = "btnDelProp";
            resources.ApplyResources(this.btnDelProp, "btnDelProp");
            this.btnDelProp.Click += new System.EventHandler(this.menuItemDelPurlinConstruction_Click);
            // 
            // btnDelFormwork
            // 
            this.btnDelFormwork.Image = ((System.Drawing.Image)(resources.GetObject("btnDelFormwork.Image")));
            this.btnDelFormwork.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnDelFormwork.Name = "btnDelFormwork";
            resources.ApplyResources(this.btnDelFormwork, "btnDelFormwork");
            this.btnDelFormwork.Click += new System.EventHandler(this.menuItemDelCladding_Click);
            // 
            // btnDelConsecutiveDivision
            // 
            this.btnDelConsecutiveDivision.Image = ((System.Drawing.Image)(resources.GetObject("btnDelConsecutiveDivision.Image")));
            this.btnDelConsecutiveDivision.Name = "btnDelConsecutiveDivision";
            resources.ApplyResources(this.btnDelConsecutiveDivision, "btnDelConsecutiveDivision");
            this.btnDelConsecutiveDivision.Click += new System.EventHandler(this.menuItemDelRunningPartition_Click);
            // 
            // menuItemDelPosMark
            // 
            this.menuItemDelPosMark.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDelPosMark.Icon")));
            this.menuItemDelPosMark.Name = "menuItemDelPosMark";
            resources.ApplyResources(this.menuItemDelPosMark, "menuItemDelPosMark");
            this.menuItemDelPosMark.Click += new System.EventHandler(this.menuItemDelPosMark_Click);
        }
    }
}
