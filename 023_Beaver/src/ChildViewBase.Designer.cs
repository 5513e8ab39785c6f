using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using WW.Math;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using Beaver.Properties;

namespace Beaver {
  public partial class ChildViewBase : System.Windows.Forms.Form {
    /// <summary>
    /// Order matters: items and submenus are created, then added by reference; resources applied
    /// after layout is suspended.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildViewBase));
      this.timerToolTip = new System.Windows.Forms.Timer( this.components );
      this.contextMenuSelect = new System.Windows.Forms.ContextMenuStrip( this.components );
      this.menuItemCreateDrilling = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelection = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuMovPaper = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemViewSettings = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelCopyGlobal = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelCopyPlanePlane = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemInsertElem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelSave = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelShow = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelHide = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemOpenInNewWindow = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemCopyView = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemToAssignBulidSec = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemHideBuildSection = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemCreateGroup = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemChangeGroupName = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemResolveGroup = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemToAssignLayer = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelShowAll = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelMeas = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelMaterial = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelMove = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemCopyAttributes = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemWallValues = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiAttrib = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAttributeSetChange = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAttributeGroupSetChange = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAttributesDel = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelByAttrib = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelEditProperties = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemConflateRoofs = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemRoofSection = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemChangeRoofSection = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemDormerModify = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemRoofSectionDrawing2D = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemRoofSectionDrawing3D = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemModifyfindEavesPoint = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemWindowSettings = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemTitleBlock = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemLayout = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemPageBorder = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemMovePaper = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSave3DAsBmp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemPrintView = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemBackColor = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSurface = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSurfaceAddPoint = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSurfaceMovePoint = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSurfaceMoveEdge = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemMoveRoofEdgePart = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemGridTile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemAddToRoof = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemEavePurlin = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemMiddlePurlin = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSpar = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAddPartRoofToRoof = new System.Windows.Forms.ToolStripMenuItem();
      this.menuChangeRoofConstruction = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemToAssignWallLayer = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemToAssignLayer1 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSetFile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemRemoveFile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemFaceObj = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemScalFaceObj = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemScalFaceObjRefLen = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemConvertFaceObj = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItem3DObjectDissolve = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSaveAsTimConSys = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSetARF = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemInnerWallView = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuDrawFormat2D = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuObjectlevelToFront = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuObjectlevelToBack = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemSelReturn0 = new System.Windows.Forms.ToolStripSeparator();
      this.menuItemSelReturn = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemShowCoordinateSystem = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuInsElement2D = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuInsImage = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuInsDrawing = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuActDrawing = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuMovDrawing = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuRotDrawing = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuScaDrawing = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuDelDrawing = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuCreDetail = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuShowPlanActive = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuMovTitleBlock = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuMovBattenInfo = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuMovBattenInfoOnOff = new System.Windows.Forms.ToolStripMenuItem();
      this.mnu2dLayerAdmin = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuSelect.SuspendLayout();
      this.SuspendLayout();
      // 
      // timerToolTip
      // 
      this.timerToolTip.Interval = 300;
      this.timerToolTip.Tick += new System.EventHandler( this.timerToolTip_Tick );
      // 
      // contextMenuSelect
      // 
      this.contextMenuSelect.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCreateDrilling,
            this.menuItemSelection,
            this.mnuMovPaper,
            this.menuItemViewSettings,
            this.menuItemSelCopy,
            this.menuItemInsertElem,
            this.menuItemSelSave,
            this.menuItemSelShow,
            this.menuItemSelHide,
            this.menuItemOpenInNewWindow,
            this.menuItemCopyView,
            this.menuItemToAssignBulidSec,
            this.menuItemHideBuildSection,
            this.menuItemCreateGroup,
            this.menuItemChangeGroupName,
            this.menuItemResolveGroup,
            this.menuItemToAssignLayer,
            this.menuItemSelDelete,
            this.menuItemSelShowAll,
            this.menuItemSelMeas,
            this.menuItemSelMaterial,
            this.menuItemSelMove,
            this.menuItemCopyAttributes,
            this.menuItemWallValues,
            this.tsmiAttrib,
            this.menuItemSelByAttrib,
            this.menuItemSelEditProperties,
            this.menuItemConflateRoofs,
            this.menuItemRoofSection,
            this.menuItemModifyfindEavesPoint,
            this.menuItemView,
            this.menuItemBackColor,
            this.menuItemSurface,
            this.menuItemAddToRoof,
            this.menuAddPartRoofToRoof,
            this.menuChangeRoofConstruction,
            this.menuItemToAssignWallLayer,
            this.menuItemToAssignLayer1,
            this.menuItemSetFile,
            this.menuItemRemoveFile,
            this.menuItemFaceObj,
            this.menuItemSetARF,
            this.menuItemInnerWallView,
            this.mnuDrawFormat2D,
            this.mnuObjectlevelToFront,
            this.mnuObjectlevelToBack,
            this.menuItemSelReturn0,
            this.menuItemSelReturn,
            this.menuItemShowCoordinateSystem,
            this.mnuInsElement2D,
            this.mnuInsImage,
            this.mnuInsDrawing,
            this.mnuActDrawing,
            this.mnuMovDrawing,
            this.mnuRotDrawing,
            this.mnuScaDrawing,
            this.mnuDelDrawing,
            this.mnuCreDetail,
            this.mnuShowPlanActive,
            this.mnuMovTitleBlock,
            this.mnuMovBattenInfo,
            this.mnuMovBattenInfoOnOff,
            this.mnu2dLayerAdmin} );
      this.contextMenuSelect.Name = "contextMenuStrip1";
      resources.ApplyResources( this.contextMenuSelect, "contextMenuSelect" );
      this.contextMenuSelect.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler( this.contextMenuSelect_Closed );
      this.contextMenuSelect.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuSelect_Opening );
      // 
      // menuItemCreateDrilling
      // 
      this.menuItemCreateDrilling.Name = "menuItemCreateDrilling";
      resources.ApplyResources( this.menuItemCreateDrilling, "menuItemCreateDrilling" );
      this.menuItemCreateDrilling.Click += new System.EventHandler( this.menuItemCreateDrilling_Click );
      // 
      // menuItemSelection
      // 
      resources.ApplyResources( this.menuItemSelection, "menuItemSelection" );
      this.menuItemSelection.Name = "menuItemSelection";
      this.menuItemSelection.Click += new System.EventHandler( this.Click_menuItemSelection );
      // 
      // mnuMovPaper
      // 
      this.mnuMovPaper.Name = "mnuMovPaper";
      resources.ApplyResources( this.mnuMovPaper, "mnuMovPaper" );
      // 
      // menuItemViewSettings
      // 
      resources.ApplyResources( this.menuItemViewSettings, "menuItemViewSettings" );
      this.menuItemViewSettings.Name = "menuItemViewSettings";
      this.menuItemViewSettings.Click += new System.EventHandler( this.menuItemViewSettings_Click );
      // 
      // menuItemSelCopy
      // 
      this.menuItemSelCopy.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSelCopyGlobal,
            this.menuItemSelCopyPlanePlane} );
      resources.ApplyResources( this.menuItemSelCopy, "menuItemSelCopy" );
      this.menuItemSelCopy.Name = "menuItemSelCopy";
      // 
      // menuItemSelCopyGlobal
      // 
      resources.ApplyResources( this.menuItemSelCopyGlobal, "menuItemSelCopyGlobal" );
      this.menuItemSelCopyGlobal.Name = "menuItemSelCopyGlobal";
      this.menuItemSelCopyGlobal.Click += new System.EventHandler( this.Click_menuItemSelCopyGlobal );
      // 
      // menuItemSelCopyPlanePlane
      // 
      resources.ApplyResources( this.menuItemSelCopyPlanePlane, "menuItemSelCopyPlanePlane" );
      this.menuItemSelCopyPlanePlane.Name = "menuItemSelCopyPlanePlane";
      this.menuItemSelCopyPlanePlane.Click += new System.EventHandler( this.Click_menuItemSelCopyPlanePlane );
      // 
      // menuItemInsertElem
      // 
      resources.ApplyResources( this.menuItemInsertElem, "menuItemInsertElem" );
      this.menuItemInsertElem.Name = "menuItemInsertElem";
      this.menuItemInsertElem.Click += new System.EventHandler( this.Click_menuItemInsertElem );
      // 
      // menuItemSelSave
      // 
      resources.ApplyResources( this.menuItemSelSave, "menuItemSelSave" );
      this.menuItemSelSave.Name = "menuItemSelSave";
      this.menuItemSelSave.Click += new System.EventHandler( this.Click_menuItemSelSave );
      // 
      // menuItemSelShow
      // 
      this.menuItemSelShow.Name = "menuItemSelShow";
      resources.ApplyResources( this.menuItemSelShow, "menuItemSelShow" );
      this.menuItemSelShow.Click += new System.EventHandler( this.Click_menuItemSelShow );
      // 
      // menuItemSelHide
      // 
      this.menuItemSelHide.Name = "menuItemSelHide";
      resources.ApplyResources( this.menuItemSelHide, "menuItemSelHide" );
      this.menuItemSelHide.Click += new System.EventHandler( this.Click_menuItemSelHide );
      // 
      // menuItemOpenInNewWindow
      // 
      this.menuItemOpenInNewWindow.Name = "menuItemOpenInNewWindow";
      resources.ApplyResources( this.menuItemOpenInNewWindow, "menuItemOpenInNewWindow" );
      this.menuItemOpenInNewWindow.Click += new System.EventHandler( this.tsmiOpenInNewWindow_Click );
      // 
      // menuItemCopyView
      // 
      this.menuItemCopyView.Image = global::Beaver.Properties.Resources.copy_new;
      this.menuItemCopyView.Name = "menuItemCopyView";
      resources.ApplyResources( this.menuItemCopyView, "menuItemCopyView" );
      this.menuItemCopyView.Click += new System.EventHandler( this.menuItemCopyView_Click );
      // 
      // menuItemToAssignBulidSec
      // 
      this.menuItemToAssignBulidSec.Name = "menuItemToAssignBulidSec";
      resources.ApplyResources( this.menuItemToAssignBulidSec, "menuItemToAssignBulidSec" );
      this.menuItemToAssignBulidSec.Click += new System.EventHandler( this.menuItemToAssignBulidSec_Click );
      // 
      // menuItemHideBuildSection
      // 
      this.menuItemHideBuildSection.Name = "menuItemHideBuildSection";
      resources.ApplyResources( this.menuItemHideBuildSection, "menuItemHideBuildSection" );
      this.menuItemHideBuildSection.Click += new System.EventHandler( this.menuItemHideBuildSection_Click );
      // 
      // menuItemCreateGroup
      // 
      this.menuItemCreateGroup.Name = "menuItemCreateGroup";
      resources.ApplyResources( this.menuItemCreateGroup, "menuItemCreateGroup" );
      this.menuItemCreateGroup.Click += new System.EventHandler( this.menuItemCreateGroup_Click );
      // 
      // menuItemChangeGroupName
      // 
      this.menuItemChangeGroupName.Name = "menuItemChangeGroupName";
      resources.ApplyResources( this.menuItemChangeGroupName, "menuItemChangeGroupName" );
      this.menuItemChangeGroupName.Click += new System.EventHandler( this.toolStripMenuItem1_Click );
      // 
      // menuItemResolveGroup
      // 
      this.menuItemResolveGroup.Name = "menuItemResolveGroup";
      resources.ApplyResources( this.menuItemResolveGroup, "menuItemResolveGroup" );
      this.menuItemResolveGroup.Click += new System.EventHandler( this.menuItemResolveGroup_Click );
      // 
      // menuItemToAssignLayer
      // 
      this.menuItemToAssignLayer.Name = "menuItemToAssignLayer";
      resources.ApplyResources( this.menuItemToAssignLayer, "menuItemToAssignLayer" );
      this.menuItemToAssignLayer.Click += new System.EventHandler( this.menuItemToAssignLayer_Click );
      // 
      // menuItemSelDelete
      // 
      resources.ApplyResources( this.menuItemSelDelete, "menuItemSelDelete" );
      this.menuItemSelDelete.Name = "menuItemSelDelete";
      this.menuItemSelDelete.Click += new System.EventHandler( this.Click_menuItemSelDelete );
      // 
      // menuItemSelShowAll
      // 
      this.menuItemSelShowAll.Name = "menuItemSelShowAll";
      resources.ApplyResources( this.menuItemSelShowAll, "menuItemSelShowAll" );
      this.menuItemSelShowAll.Click += new System.EventHandler( this.Click_menuItemSelShowAll );
      // 
      // menuItemSelMeas
      // 
      resources.ApplyResources( this.menuItemSelMeas, "menuItemSelMeas" );
      this.menuItemSelMeas.Name = "menuItemSelMeas";
      this.menuItemSelMeas.Click += new System.EventHandler( this.Click_menuItemSelMeas );
      // 
      // menuItemSelMaterial
      // 
      resources.ApplyResources( this.menuItemSelMaterial, "menuItemSelMaterial" );
      this.menuItemSelMaterial.Name = "menuItemSelMaterial";
      this.menuItemSelMaterial.Click += new System.EventHandler( this.Click_menuItemSelMaterial );
      // 
      // menuItemSelMove
      // 
      this.menuItemSelMove.Name = "menuItemSelMove";
      resources.ApplyResources( this.menuItemSelMove, "menuItemSelMove" );
      this.menuItemSelMove.Click += new System.EventHandler( this.Click_menuItemSelMove );
      // 
      // menuItemCopyAttributes
      // 
      resources.ApplyResources( this.menuItemCopyAttributes, "menuItemCopyAttributes" );
      this.menuItemCopyAttributes.Name = "menuItemCopyAttributes";
      this.menuItemCopyAttributes.Click += new System.EventHandler( this.menuItemCopyAttributes_Click );
      // 
      // menuItemWallValues
      // 
      this.menuItemWallValues.Image = global::Beaver.Properties.Resources.LayerInfo;
      this.menuItemWallValues.Name = "menuItemWallValues";
      resources.ApplyResources( this.menuItemWallValues, "menuItemWallValues" );
      this.menuItemWallValues.Click += new System.EventHandler( this.tsmiWallValues_Click );
      // 
      // tsmiAttrib
      // 
      this.tsmiAttrib.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuAttributeSetChange,
            this.menuAttributeGroupSetChange,
            this.menuAttributesDel} );
      this.tsmiAttrib.Name = "tsmiAttrib";
      resources.ApplyResources( this.tsmiAttrib, "tsmiAttrib" );
      // 
      // menuAttributeSetChange
      // 
      this.menuAttributeSetChange.Name = "menuAttributeSetChange";
      resources.ApplyResources( this.menuAttributeSetChange, "menuAttributeSetChange" );
      this.menuAttributeSetChange.Click += new System.EventHandler( this.menuAttributSetChange_Click );
      // 
      // menuAttributeGroupSetChange
      // 
      this.menuAttributeGroupSetChange.Name = "menuAttributeGroupSetChange";
      resources.ApplyResources( this.menuAttributeGroupSetChange, "menuAttributeGroupSetChange" );
      this.menuAttributeGroupSetChange.Click += new System.EventHandler( this.menuAttributGroupSetChange_Click );
      // 
      // menuAttributesDel
      // 
      this.menuAttributesDel.Name = "menuAttributesDel";
      resources.ApplyResources( this.menuAttributesDel, "menuAttributesDel" );
      this.menuAttributesDel.Click += new System.EventHandler( this.menuAttributesDel_Click );
      // 
      // menuItemSelByAttrib
      // 
      this.menuItemSelByAttrib.Name = "menuItemSelByAttrib";
      resources.ApplyResources( this.menuItemSelByAttrib, "menuItemSelByAttrib" );
      this.menuItemSelByAttrib.Click += new System.EventHandler( this.menuItemSelByAttrib_Click );
      // 
      // menuItemSelEditProperties
      // 
      this.menuItemSelEditProperties.Name = "menuItemSelEditProperties";
      resources.ApplyResources( this.menuItemSelEditProperties, "menuItemSelEditProperties" );
      this.menuItemSelEditProperties.Click += new System.EventHandler( this.Click_menuItemSelEditProperties );
      // 
      // menuItemConflateRoofs
      // 
      resources.ApplyResources( this.menuItemConflateRoofs, "menuItemConflateRoofs" );
      this.menuItemConflateRoofs.Name = "menuItemConflateRoofs";
      this.menuItemConflateRoofs.Click += new System.EventHandler( this.menuItemConflateRoofs_Click );
      // 
      // menuItemRoofSection
      // 
      this.menuItemRoofSection.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemChangeRoofSection,
            this.menuItemDormerModify,
            this.menuItemRoofSectionDrawing2D,
            this.menuItemRoofSectionDrawing3D} );
      this.menuItemRoofSection.Name = "menuItemRoofSection";
      resources.ApplyResources( this.menuItemRoofSection, "menuItemRoofSection" );
      // 
      // menuItemChangeRoofSection
      // 
      resources.ApplyResources( this.menuItemChangeRoofSection, "menuItemChangeRoofSection" );
      this.menuItemChangeRoofSection.Name = "menuItemChangeRoofSection";
      this.menuItemChangeRoofSection.Click += new System.EventHandler( this.Click_menuItemChangeRoofSection );
      // 
      // menuItemDormerModify
      // 
      resources.ApplyResources( this.menuItemDormerModify, "menuItemDormerModify" );
      this.menuItemDormerModify.Name = "menuItemDormerModify";
      this.menuItemDormerModify.Click += new System.EventHandler( this.Click_menuItemDormerModify );
      // 
      // menuItemRoofSectionDrawing2D
      // 
      this.menuItemRoofSectionDrawing2D.Name = "menuItemRoofSectionDrawing2D";
      resources.ApplyResources( this.menuItemRoofSectionDrawing2D, "menuItemRoofSectionDrawing2D" );
      this.menuItemRoofSectionDrawing2D.Click += new System.EventHandler( this.Click_RoofSectionDrawing2D );
      // 
      // menuItemRoofSectionDrawing3D
      // 
      this.menuItemRoofSectionDrawing3D.Name = "menuItemRoofSectionDrawing3D";
      resources.ApplyResources( this.menuItemRoofSectionDrawing3D, "menuItemRoofSectionDrawing3D" );
      this.menuItemRoofSectionDrawing3D.Click += new System.EventHandler( this.Click_RoofSectionDrawing3D );
      // 
      // menuItemModifyfindEavesPoint
      // 
      resources.ApplyResources( this.menuItemModifyfindEavesPoint, "menuItemModifyfindEavesPoint" );
      this.menuItemModifyfindEavesPoint.Name = "menuItemModifyfindEavesPoint";
      this.menuItemModifyfindEavesPoint.Click += new System.EventHandler( this.menuItemModifyfindEavesPoint_Click );
      // 
      // menuItemView
      // 
      this.menuItemView.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemWindowSettings,
            this.menuItemTitleBlock,
            this.menuItemLayout,
            this.menuItemPageBorder,
            this.menuItemMovePaper,
            this.menuItemSave3DAsBmp,
            this.menuItemPrintView} );
      this.menuItemView.Name = "menuItemView";
      resources.ApplyResources( this.menuItemView, "menuItemView" );
      // 
      // menuItemWindowSettings
      // 
      this.menuItemWindowSettings.Name = "menuItemWindowSettings";
      resources.ApplyResources( this.menuItemWindowSettings, "menuItemWindowSettings" );
      this.menuItemWindowSettings.Click += new System.EventHandler( this.menuItemWindowSettings_Click );
      // 
      // menuItemTitleBlock
      // 
      resources.ApplyResources( this.menuItemTitleBlock, "menuItemTitleBlock" );
      this.menuItemTitleBlock.Name = "menuItemTitleBlock";
      this.menuItemTitleBlock.Click += new System.EventHandler( this.menuItemTitleBlock_Click );
      // 
      // menuItemLayout
      // 
      resources.ApplyResources( this.menuItemLayout, "menuItemLayout" );
      this.menuItemLayout.Name = "menuItemLayout";
      this.menuItemLayout.Click += new System.EventHandler( this.Click_menuItemLayout );
      // 
      // menuItemPageBorder
      // 
      resources.ApplyResources( this.menuItemPageBorder, "menuItemPageBorder" );
      this.menuItemPageBorder.Name = "menuItemPageBorder";
      this.menuItemPageBorder.Click += new System.EventHandler( this.menuItemPageBorder_Click );
      // 
      // menuItemMovePaper
      // 
      resources.ApplyResources( this.menuItemMovePaper, "menuItemMovePaper" );
      this.menuItemMovePaper.Name = "menuItemMovePaper";
      this.menuItemMovePaper.Click += new System.EventHandler( this.menuItemMovePaper_Click );
      // 
      // menuItemSave3DAsBmp
      // 
      this.menuItemSave3DAsBmp.Name = "menuItemSave3DAsBmp";
      resources.ApplyResources( this.menuItemSave3DAsBmp, "menuItemSave3DAsBmp" );
      this.menuItemSave3DAsBmp.Click += new System.EventHandler( this.menuItemSave3DAsBmp_Click );
      // 
      // menuItemPrintView
      // 
      this.menuItemPrintView.Name = "menuItemPrintView";
      resources.ApplyResources( this.menuItemPrintView, "menuItemPrintView" );
      this.menuItemPrintView.Click += new System.EventHandler( this.menuItemPrintView_Click_1 );
      // 
      // menuItemBackColor
      // 
      this.menuItemBackColor.Name = "menuItemBackColor";
      resources.ApplyResources( this.menuItemBackColor, "menuItemBackColor" );
      this.menuItemBackColor.Click += new System.EventHandler( this.menuItemBackColor_Click );
      // 
      // menuItemSurface
      // 
      this.menuItemSurface.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSurfaceAddPoint,
            this.menuItemSurfaceMovePoint,
            this.menuItemSurfaceMoveEdge,
            this.menuItemMoveRoofEdgePart,
            this.menuItemGridTile} );
      this.menuItemSurface.Name = "menuItemSurface";
      resources.ApplyResources( this.menuItemSurface, "menuItemSurface" );
      // 
      // menuItemSurfaceAddPoint
      // 
      resources.ApplyResources( this.menuItemSurfaceAddPoint, "menuItemSurfaceAddPoint" );
      this.menuItemSurfaceAddPoint.Name = "menuItemSurfaceAddPoint";
      this.menuItemSurfaceAddPoint.Click += new System.EventHandler( this.Click_menuItemSurfaceAddPoint );
      // 
      // menuItemSurfaceMovePoint
      // 
      resources.ApplyResources( this.menuItemSurfaceMovePoint, "menuItemSurfaceMovePoint" );
      this.menuItemSurfaceMovePoint.Name = "menuItemSurfaceMovePoint";
      this.menuItemSurfaceMovePoint.Click += new System.EventHandler( this.Click_menuItemSurfaceMovePoint );
      // 
      // menuItemSurfaceMoveEdge
      // 
      resources.ApplyResources( this.menuItemSurfaceMoveEdge, "menuItemSurfaceMoveEdge" );
      this.menuItemSurfaceMoveEdge.Name = "menuItemSurfaceMoveEdge";
      this.menuItemSurfaceMoveEdge.Click += new System.EventHandler( this.Click_menuItemSurfaceMoveEdge );
      // 
      // menuItemMoveRoofEdgePart
      // 
      resources.ApplyResources( this.menuItemMoveRoofEdgePart, "menuItemMoveRoofEdgePart" );
      this.menuItemMoveRoofEdgePart.Name = "menuItemMoveRoofEdgePart";
      this.menuItemMoveRoofEdgePart.Click += new System.EventHandler( this.menuItemMoveRoofEdgePart_Click );
      // 
      // menuItemGridTile
      // 
      resources.ApplyResources( this.menuItemGridTile, "menuItemGridTile" );
      this.menuItemGridTile.Name = "menuItemGridTile";
      this.menuItemGridTile.Click += new System.EventHandler( this.menuItemGridTile_Click );
      // 
      // menuItemAddToRoof
      // 
      this.menuItemAddToRoof.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEavePurlin,
            this.menuItemMiddlePurlin,
            this.menuItemSpar} );
      this.menuItemAddToRoof.Name = "menuItemAddToRoof";
      resources.ApplyResources( this.menuItemAddToRoof, "menuItemAddToRoof" );
      // 
      // menuItemEavePurlin
      // 
      this.menuItemEavePurlin.Name = "menuItemEavePurlin";
      resources.ApplyResources( this.menuItemEavePurlin, "menuItemEavePurlin" );
      this.menuItemEavePurlin.Click += new System.EventHandler( this.menuItemAddToRoof_Click );
      // 
      // menuItemMiddlePurlin
      // 
      this.menuItemMiddlePurlin.Name = "menuItemMiddlePurlin";
      resources.ApplyResources( this.menuItemMiddlePurlin, "menuItemMiddlePurlin" );
      this.menuItemMiddlePurlin.Click += new System.EventHandler( this.menuItemAddToRoof_Click );
      // 
      // menuItemSpar
      // 
      this.menuItemSpar.Name = "menuItemSpar";
      resources.ApplyResources( this.menuItemSpar, "menuItemSpar" );
      this.menuItemSpar.Click += new System.EventHandler( this.menuItemAddToRoof_Click );
      // 
      // menuAddPartRoofToRoof
      // 
      this.menuAddPartRoofToRoof.Name = "menuAddPartRoofToRoof";
      resources.ApplyResources( this.menuAddPartRoofToRoof, "menuAddPartRoofToRoof" );
      this.menuAddPartRoofToRoof.Click += new System.EventHandler( this.menuAddPartRoofToRoof_Click );
      // 
      // menuChangeRoofConstruction
      // 
      this.menuChangeRoofConstruction.Name = "menuChangeRoofConstruction";
      resources.ApplyResources( this.menuChangeRoofConstruction, "menuChangeRoofConstruction" );
      this.menuChangeRoofConstruction.Click += new System.EventHandler( this.menuChangeRoofConstruction_Click );
      // 
      // menuItemToAssignWallLayer
      // 
      this.menuItemToAssignWallLayer.Name = "menuItemToAssignWallLayer";
      resources.ApplyResources( this.menuItemToAssignWallLayer, "menuItemToAssignWallLayer" );
      this.menuItemToAssignWallLayer.Click += new System.EventHandler( this.Click_menuItemToAssignWallLayer );
      // 
      // menuItemToAssignLayer1
      // 
      this.menuItemToAssignLayer1.Name = "menuItemToAssignLayer1";
      resources.ApplyResources( this.menuItemToAssignLayer1, "menuItemToAssignLayer1" );
      this.menuItemToAssignLayer1.Click += new System.EventHandler( this.Click_menuItemToAssignLayer );
      // 
      // menuItemSetFile
      // 
      this.menuItemSetFile.Name = "menuItemSetFile";
      resources.ApplyResources( this.menuItemSetFile, "menuItemSetFile" );
      this.menuItemSetFile.Click += new System.EventHandler( this.menuItemSetFile_Click );
      // 
      // menuItemRemoveFile
      // 
      this.menuItemRemoveFile.Name = "menuItemRemoveFile";
      resources.ApplyResources( this.menuItemRemoveFile, "menuItemRemoveFile" );
      this.menuItemRemoveFile.Click += new System.EventHandler( this.menuItemRemoveFile_Click );
      // 
      // menuItemFaceObj
      // 
      this.menuItemFaceObj.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemScalFaceObj,
            this.menuItemScalFaceObjRefLen,
            this.menuItemConvertFaceObj,
            this.menuItem3DObjectDissolve,
            this.menuItemSaveAsTimConSys} );
      this.menuItemFaceObj.Name = "menuItemFaceObj";
      resources.ApplyResources( this.menuItemFaceObj, "menuItemFaceObj" );
      // 
      // menuItemScalFaceObj
      // 
      this.menuItemScalFaceObj.Name = "menuItemScalFaceObj";
      resources.ApplyResources( this.menuItemScalFaceObj, "menuItemScalFaceObj" );
      this.menuItemScalFaceObj.Click += new System.EventHandler( this.menuItemScalFaceObj_Click );
      // 
      // menuItemScalFaceObjRefLen
      // 
      this.menuItemScalFaceObjRefLen.Name = "menuItemScalFaceObjRefLen";
      resources.ApplyResources( this.menuItemScalFaceObjRefLen, "menuItemScalFaceObjRefLen" );
      this.menuItemScalFaceObjRefLen.Click += new System.EventHandler( this.menuItemScalFaceObjRefLen_Click );
      // 
      // menuItemConvertFaceObj
      // 
      this.menuItemConvertFaceObj.Name = "menuItemConvertFaceObj";
      resources.ApplyResources( this.menuItemConvertFaceObj, "menuItemConvertFaceObj" );
      this.menuItemConvertFaceObj.Click += new System.EventHandler( this.menuItemConvertFaceObj_Click );
      // 
      // menuItem3DObjectDissolve
      // 
      this.menuItem3DObjectDissolve.Name = "menuItem3DObjectDissolve";
      resources.ApplyResources( this.menuItem3DObjectDissolve, "menuItem3DObjectDissolve" );
      this.menuItem3DObjectDissolve.Click += new System.EventHandler( this.menuItem3DObjectDissolve_Click );
      // 
      // menuItemSaveAsTimConSys
      // 
      this.menuItemSaveAsTimConSys.Name = "menuItemSaveAsTimConSys";
      resources.ApplyResources( this.menuItemSaveAsTimConSys, "menuItemSaveAsTimConSys" );
      this.menuItemSaveAsTimConSys.Click += new System.EventHandler( this.menuItemSaveAsTimConSys_Click );
      // 
      // menuItemSetARF
      // 
      this.menuItemSetARF.Name = "menuItemSetARF";
      resources.ApplyResources( this.menuItemSetARF, "menuItemSetARF" );
      this.menuItemSetARF.Click += new System.EventHandler( this.Click_menuItemSetARF );
      // 
      // menuItemInnerWallView
      // 
      resources.ApplyResources( this.menuItemInnerWallView, "menuItemInnerWallView" );
      this.menuItemInnerWallView.Name = "menuItemInnerWallView";
      this.menuItemInnerWallView.Click += new System.EventHandler( this.menuItemInnerWallView_Click );
      // 
      // mnuDrawFormat2D
      // 
      this.mnuDrawFormat2D.Name = "mnuDrawFormat2D";
      resources.ApplyResources( this.mnuDrawFormat2D, "mnuDrawFormat2D" );
      this.mnuDrawFormat2D.Click += new System.EventHandler( this.menuItemProperties_Click );
      // 
      // mnuObjectlevelToFront
      // 
      this.mnuObjectlevelToFront.Name = "mnuObjectlevelToFront";
      resources.ApplyResources( this.mnuObjectlevelToFront, "mnuObjectlevelToFront" );
      this.mnuObjectlevelToFront.Click += new System.EventHandler( this.mnuObjectlevelToFront_Click );
      // 
      // mnuObjectlevelToBack
      // 
      this.mnuObjectlevelToBack.Name = "mnuObjectlevelToBack";
      resources.ApplyResources( this.mnuObjectlevelToBack, "mnuObjectlevelToBack" );
      this.mnuObjectlevelToBack.Click += new System.EventHandler( this.mnuObjectlevelToBack_Click );
      // 
      // menuItemSelReturn0
      // 
      this.menuItemSelReturn0.Name = "menuItemSelReturn0";
      resources.ApplyResources( this.menuItemSelReturn0, "menuItemSelReturn0" );
      // 
      // menuItemSelReturn
      // 
      this.menuItemSelReturn.Name = "menuItemSelReturn";
      resources.ApplyResources( this.menuItemSelReturn, "menuItemSelReturn" );
      this.menuItemSelReturn.Click += new System.EventHandler( this.Click_menuItemSelReturn );
      // 
      // menuItemShowCoordinateSystem
      // 
      this.menuItemShowCoordinateSystem.CheckOnClick = true;
      this.menuItemShowCoordinateSystem.Name = "menuItemShowCoordinateSystem";
      resources.ApplyResources( this.menuItemShowCoordinateSystem, "menuItemShowCoordinateSystem" );
      this.menuItemShowCoordinateSystem.Click += new System.EventHandler( this.Click_menuItemShowCoordinateSystem );
      // 
      // mnuInsElement2D
      // 
      this.mnuInsElement2D.Name = "mnuInsElement2D";
      resources.ApplyResources( this.mnuInsElement2D, "mnuInsElement2D" );
      // 
      // mnuInsImage
      // 
      this.mnuInsImage.Name = "mnuInsImage";
      resources.ApplyResources( this.mnuInsImage, "mnuInsImage" );
      // 
      // mnuInsDrawing
      // 
      this.mnuInsDrawing.Name = "mnuInsDrawing";
      resources.ApplyResources( this.mnuInsDrawing, "mnuInsDrawing" );
      // 
      // mnuActDrawing
      // 
      this.mnuActDrawing.Name = "mnuActDrawing";
      resources.ApplyResources( this.mnuActDrawing, "mnuActDrawing" );
      // 
      // mnuMovDrawing
      // 
      this.mnuMovDrawing.Name = "mnuMovDrawing";
      resources.ApplyResources( this.mnuMovDrawing, "mnuMovDrawing" );
      // 
      // mnuRotDrawing
      // 
      this.mnuRotDrawing.Name = "mnuRotDrawing";
      resources.ApplyResources( this.mnuRotDrawing, "mnuRotDrawing" );
      // 
      // mnuScaDrawing
      // 
      this.mnuScaDrawing.Name = "mnuScaDrawing";
      resources.ApplyResources( this.mnuScaDrawing, "mnuScaDrawing" );
      // 
      // mnuDelDrawing
      // 
      this.mnuDelDrawing.Name = "mnuDelDrawing";
      resources.ApplyResources( this.mnuDelDrawing, "mnuDelDrawing" );
      // 
      // mnuCreDetail
      // 
      this.mnuCreDetail.Name = "mnuCreDetail";
      resources.ApplyResources( this.mnuCreDetail, "mnuCreDetail" );
      // 
      // mnuShowPlanActive
      // 
      this.mnuShowPlanActive.Name = "mnuShowPlanActive";
      resources.ApplyResources( this.mnuShowPlanActive, "mnuShowPlanActive" );
      // 
      // mnuMovTitleBlock
      // 
      this.mnuMovTitleBlock.Name = "mnuMovTitleBlock";
      resources.ApplyResources( this.mnuMovTitleBlock, "mnuMovTitleBlock" );
      // 
      // mnuMovBattenInfo
      // 
      this.mnuMovBattenInfo.Name = "mnuMovBattenInfo";
      resources.ApplyResources( this.mnuMovBattenInfo, "mnuMovBattenInfo" );
      // 
      // mnuMovBattenInfoOnOff
      // 
      this.mnuMovBattenInfoOnOff.Name = "mnuMovBattenInfoOnOff";
      resources.ApplyResources( this.mnuMovBattenInfoOnOff, "mnuMovBattenInfoOnOff" );
      // 
      // mnu2dLayerAdmin
      // 
      this.mnu2dLayerAdmin.Name = "mnu2dLayerAdmin";
      resources.ApplyResources( this.mnu2dLayerAdmin, "mnu2dLayerAdmin" );
      // 
      // ChildViewBase
      // 
      resources.ApplyResources( this, "$this" );
      this.Name = "ChildViewBase";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.ChildViewBase_FormClosed );
      this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.ChildViewBase_KeyDown );
      this.MouseMove += new System.Windows.Forms.MouseEventHandler( this.ChildViewBase_MouseMove );
      this.contextMenuSelect.ResumeLayout( false );
      this.ResumeLayout( false );

    }
  }
}
