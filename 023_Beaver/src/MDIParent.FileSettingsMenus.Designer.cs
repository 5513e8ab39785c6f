namespace Beaver
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;

	public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
	{
		 
		private void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIParent));
			this.mItemOpenProjectRoot.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																												  this.openProject,
																												  this.mItemOpenBakFile});
			resources.ApplyResources(this.mItemOpenProjectRoot, "mItemOpenProjectRoot");
			// 
			// openProject
			// 
			this.openProject.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.openProject.Name = "openProject";
			resources.ApplyResources(this.openProject, "openProject");
			this.openProject.Click += new System.EventHandler(this.openProject_Click);
			// 
			// mItemOpenBakFile
			// 
			this.mItemOpenBakFile.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.mItemOpenBakFile.Name = "mItemOpenBakFile";
			resources.ApplyResources(this.mItemOpenBakFile, "mItemOpenBakFile");
			this.mItemOpenBakFile.Click += new System.EventHandler(this.mItemOpenBakFile_Click);
			// 
			// menuItemImport
			// 
			this.menuItemImport.BeginGroup = true;
			this.menuItemImport.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemImport.Name = "menuItemImport";
			this.menuItemImport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																							  this.menuItemDXF_ImportNew,
																							  this.menuItemDXF_Import,
																							  this.menuItemPDFImport,
																							  this.menuItemAllplan_Import,
																							  this.menuItemImportMeasurements,
																							  this.menuItemImport_BTL,
																							  this.menuItemImport_OBJ});
			resources.ApplyResources(this.menuItemImport, "menuItemImport");
			// 
			// menuItemDXF_ImportNew
			// 
			this.menuItemDXF_ImportNew.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemDXF_ImportNew.Name = "menuItemDXF_ImportNew";
			resources.ApplyResources(this.menuItemDXF_ImportNew, "menuItemDXF_ImportNew");
			this.menuItemDXF_ImportNew.Click += new System.EventHandler(this.menuItemDXF_ImportNew_Click);

			// 
			// menuItemDXF_Import
			// 
			this.menuItemDXF_Import.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemDXF_Import.Name = "menuItemDXF_Import";
			resources.ApplyResources(this.menuItemDXF_Import, "menuItemDXF_Import");
			this.menuItemDXF_Import.Click += new System.EventHandler(this.menuItemDXF_Import_Click);

			// 
			// menuItemPDFImport
			// 
			this.menuItemPDFImport.Name = "menuItemPDFImport";
			resources.ApplyResources(this.menuItemPDFImport, "menuItemPDFImport");
			this.menuItemPDFImport.Click += new System.EventHandler(this.menuItemPDFImport_Click);
			// 
			// menuItemAllplan_Import
			// 
			this.menuItemAllplan_Import.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemAllplan_Import.Icon")));
			this.menuItemAllplan_Import.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemAllplan_Import.Name = "menuItemAllplan_Import";
			resources.ApplyResources(this.menuItemAllplan_Import, "menuItemAllplan_Import");
			this.menuItemAllplan_Import.Click += new System.EventHandler(this.menuItemAllplan_Import_Click);
			// 
			// menuItemImportMeasurements
			// 
			this.menuItemImportMeasurements.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemImportMeasurements.Name = "menuItemImportMeasurements";
			resources.ApplyResources(this.menuItemImportMeasurements, "menuItemImportMeasurements");
			this.menuItemImportMeasurements.Click += new System.EventHandler(this.mnuItem_ImportMeasurement_Click);
			// 
			// menuItemImport_BTL
			// 
			this.menuItemImport_BTL.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemImport_BTL.Name = "menuItemImport_BTL";
			resources.ApplyResources(this.menuItemImport_BTL, "menuItemImport_BTL");
			this.menuItemImport_BTL.Click += new System.EventHandler(this.menuItemImportBtl_Click);
			// 
			// menuItemImport_OBJ
			// 
			this.menuItemImport_OBJ.Name = "menuItemImport_OBJ";
			resources.ApplyResources(this.menuItemImport_OBJ, "menuItemImport_OBJ");
			this.menuItemImport_OBJ.Click += new System.EventHandler(this.menuItemImport_OBJ_Click);
			// 
			// menuItemExport
			// 
			this.menuItemExport.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemExport.Name = "menuItemExport";
			this.menuItemExport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																							  this.menuItemExportMB,
																							  this.menuItemVicadoExp,
																							  this.menuItemExportEMF,
																							  this.menuItemDXF_ExportNew,
																							  this.menuItemDXF_ExportNew_3D,
																							  this.menuItemDXF_Export,
																							  this.menuItemDXF_Export_3D,
																							  this.menuItemAllplan_Export,
																							  this.menuItemExport_FriLo,
																							  this.menuItemExportMeasurementPoints});
			resources.ApplyResources(this.menuItemExport, "menuItemExport");
			// 
			// menuItemExportMB
			// 
			this.menuItemExportMB.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemExportMB.Name = "menuItemExportMB";
			resources.ApplyResources(this.menuItemExportMB, "menuItemExportMB");
			this.menuItemExportMB.Click += new System.EventHandler(this.menuItemExportMB_Click);
			// 
			// menuItemVicadoExp
			// 
			this.menuItemVicadoExp.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemVicadoExp.Name = "menuItemVicadoExp";
			resources.ApplyResources(this.menuItemVicadoExp, "menuItemVicadoExp");
			this.menuItemVicadoExp.Click += new System.EventHandler(this.menuItemVicadoExp_Click);
			// 
			// menuItemExportEMF
			// 
			this.menuItemExportEMF.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemExportEMF.Name = "menuItemExportEMF";
			resources.ApplyResources(this.menuItemExportEMF, "menuItemExportEMF");
			this.menuItemExportEMF.Click += new System.EventHandler(this.menuItemExportEMF_Click);
			// 
			// menuItemDXF_ExportNew
			// 
			this.menuItemDXF_ExportNew.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemDXF_ExportNew.Name = "menuItemDXF_ExportNew";
			resources.ApplyResources(this.menuItemDXF_ExportNew, "menuItemDXF_ExportNew");
			this.menuItemDXF_ExportNew.Click += new System.EventHandler(this.menuItemDXF_ExportNew_Click);
			// 
			// menuItemDXF_ExportNew_3D
			// 
			this.menuItemDXF_ExportNew_3D.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemDXF_ExportNew_3D.Name = "menuItemDXF_ExportNew_3D";
			resources.ApplyResources(this.menuItemDXF_ExportNew_3D, "menuItemDXF_ExportNew_3D");
			this.menuItemDXF_ExportNew_3D.Click += new System.EventHandler(this.menuItemDXF_ExportNew_3D_Click);
			// 
			// menuItemDXF_Export
			// 
			this.menuItemDXF_Export.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemDXF_Export.Name = "menuItemDXF_Export";
			resources.ApplyResources(this.menuItemDXF_Export, "menuItemDXF_Export");
			this.menuItemDXF_Export.Click += new System.EventHandler(this.menuItemDXF_Export_Click);
			// 
			// menuItemDXF_Export_3D
			// 
			this.menuItemDXF_Export_3D.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemDXF_Export_3D.Name = "menuItemDXF_Export_3D";
			resources.ApplyResources(this.menuItemDXF_Export_3D, "menuItemDXF_Export_3D");
			this.menuItemDXF_Export_3D.Click += new System.EventHandler(this.menuItemDXF_Export_3D_Click);
			// 
			// menuItemAllplan_Export
			// 
			this.menuItemAllplan_Export.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemAllplan_Export.Icon")));
			this.menuItemAllplan_Export.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemAllplan_Export.Name = "menuItemAllplan_Export";
			resources.ApplyResources(this.menuItemAllplan_Export, "menuItemAllplan_Export");
			this.menuItemAllplan_Export.Click += new System.EventHandler(this.menuItemAllplan_Export_Click);
			// 
			// menuItemExport_FriLo
			// 
			this.menuItemExport_FriLo.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemExport_FriLo.Name = "menuItemExport_FriLo";
			resources.ApplyResources(this.menuItemExport_FriLo, "menuItemExport_FriLo");
			this.menuItemExport_FriLo.Click += new System.EventHandler(this.menuItemExportFriLo_Click);
			// 
			// menuItemExportMeasurementPoints
			// 
			this.menuItemExportMeasurementPoints.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemExportMeasurementPoints.Name = "menuItemExportMeasurementPoints";
			this.menuItemExportMeasurementPoints.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																											  this.menuItemToLeica,
																											  this.menuItemToHilti,
																											  this.menuItemToGeoMax,
																											  this.menuItemToTosCAD});
			resources.ApplyResources(this.menuItemExportMeasurementPoints, "menuItemExportMeasurementPoints");
			// 
			// menuItemToLeica
			// 
			this.menuItemToLeica.Name = "menuItemToLeica";
			resources.ApplyResources(this.menuItemToLeica, "menuItemToLeica");
			this.menuItemToLeica.Click += new System.EventHandler(this.menuItemToLeica_Click);
			// 
			// menuItemToHilti
			// 
			this.menuItemToHilti.Name = "menuItemToHilti";
			resources.ApplyResources(this.menuItemToHilti, "menuItemToHilti");
			this.menuItemToHilti.Click += new System.EventHandler(this.menuItemToHilti_Click);
			// 
			// menuItemToGeoMax
			// 
			this.menuItemToGeoMax.Name = "menuItemToGeoMax";
			resources.ApplyResources(this.menuItemToGeoMax, "menuItemToGeoMax");
			this.menuItemToGeoMax.Click += new System.EventHandler(this.menuItemToGeoMax_Click);
			// 
			// menuItemToTosCAD
			// 
			this.menuItemToTosCAD.Name = "menuItemToTosCAD";
			this.menuItemToTosCAD.Shortcuts.Add(((DevComponents.DotNetBar.eShortcut)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift) 
				| System.Windows.Forms.Keys.F12)));
			resources.ApplyResources(this.menuItemToTosCAD, "menuItemToTosCAD");
			this.menuItemToTosCAD.Click += new System.EventHandler(this.menuItemToTosCAD_Click);
			// 
			// menuItemLOF
			// 
			this.menuItemLOF.BeginGroup = true;
			this.menuItemLOF.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLOF.Name = "menuItemLOF";
			this.menuItemLOF.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																						   this.menuItemLastOpenFile_P01,
																						   this.menuItemLastOpenFile_P02,
																						   this.menuItemLastOpenFile_P03,
																						   this.menuItemLastOpenFile_P04,
																						   this.menuItemLastOpenFile_P05,
																						   this.menuItemLastOpenFile_P06,
																						   this.menuItemLastOpenFile_P07,
																						   this.menuItemLastOpenFile_P08,
																						   this.menuItemLastOpenFile_P09,
																						   this.menuItemLastOpenFile_P10});
			resources.ApplyResources(this.menuItemLOF, "menuItemLOF");
			// 
			// menuItemLastOpenFile_P01
			// 
			this.menuItemLastOpenFile_P01.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLastOpenFile_P01.Name = "menuItemLastOpenFile_P01";
			resources.ApplyResources(this.menuItemLastOpenFile_P01, "menuItemLastOpenFile_P01");
			this.menuItemLastOpenFile_P01.Click += new System.EventHandler(this.menuItemLastOpenFile_Click);
			// 
			// menuItemLastOpenFile_P02
			// 
			this.menuItemLastOpenFile_P02.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLastOpenFile_P02.Name = "menuItemLastOpenFile_P02";
			resources.ApplyResources(this.menuItemLastOpenFile_P02, "menuItemLastOpenFile_P02");
			this.menuItemLastOpenFile_P02.Click += new System.EventHandler(this.menuItemLastOpenFile_Click);
			// 
			// menuItemLastOpenFile_P03
			// 
			this.menuItemLastOpenFile_P03.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLastOpenFile_P03.Name = "menuItemLastOpenFile_P03";
			resources.ApplyResources(this.menuItemLastOpenFile_P03, "menuItemLastOpenFile_P03");
			this.menuItemLastOpenFile_P03.Click += new System.EventHandler(this.menuItemLastOpenFile_Click);
			// 
			// menuItemLastOpenFile_P04
			// 
			this.menuItemLastOpenFile_P04.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLastOpenFile_P04.Name = "menuItemLastOpenFile_P04";
			resources.ApplyResources(this.menuItemLastOpenFile_P04, "menuItemLastOpenFile_P04");
			this.menuItemLastOpenFile_P04.Click += new System.EventHandler(this.menuItemLastOpenFile_Click);
			// 
			// menuItemLastOpenFile_P05
			// 
			this.menuItemLastOpenFile_P05.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLastOpenFile_P05.Name = "menuItemLastOpenFile_P05";
			resources.ApplyResources(this.menuItemLastOpenFile_P05, "menuItemLastOpenFile_P05");
			this.menuItemLastOpenFile_P05.Click += new System.EventHandler(this.menuItemLastOpenFile_Click);
			// 
			// menuItemLastOpenFile_P06
			// 
			this.menuItemLastOpenFile_P06.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLastOpenFile_P06.Name = "menuItemLastOpenFile_P06";
			resources.ApplyResources(this.menuItemLastOpenFile_P06, "menuItemLastOpenFile_P06");
			this.menuItemLastOpenFile_P06.Click += new System.EventHandler(this.menuItemLastOpenFile_Click);
			// 
			// menuItemLastOpenFile_P07
			// 
			this.menuItemLastOpenFile_P07.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLastOpenFile_P07.Name = "menuItemLastOpenFile_P07";
			resources.ApplyResources(this.menuItemLastOpenFile_P07, "menuItemLastOpenFile_P07");
			this.menuItemLastOpenFile_P07.Click += new System.EventHandler(this.menuItemLastOpenFile_Click);
			// 
			// menuItemLastOpenFile_P08
			// 
			this.menuItemLastOpenFile_P08.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLastOpenFile_P08.Name = "menuItemLastOpenFile_P08";
			resources.ApplyResources(this.menuItemLastOpenFile_P08, "menuItemLastOpenFile_P08");
			this.menuItemLastOpenFile_P08.Click += new System.EventHandler(this.menuItemLastOpenFile_Click);
			// 
			// menuItemLastOpenFile_P09
			// 
			this.menuItemLastOpenFile_P09.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLastOpenFile_P09.Name = "menuItemLastOpenFile_P09";
			resources.ApplyResources(this.menuItemLastOpenFile_P09, "menuItemLastOpenFile_P09");
			this.menuItemLastOpenFile_P09.Click += new System.EventHandler(this.menuItemLastOpenFile_Click);
			// 
			// menuItemLastOpenFile_P10
			// 
			this.menuItemLastOpenFile_P10.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLastOpenFile_P10.Name = "menuItemLastOpenFile_P10";
			resources.ApplyResources(this.menuItemLastOpenFile_P10, "menuItemLastOpenFile_P10");
			this.menuItemLastOpenFile_P10.Click += new System.EventHandler(this.menuItemLastOpenFile_Click);
			// 
			// menuItemPrint
			// 
			this.menuItemPrint.BeginGroup = true;
			this.menuItemPrint.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemPrint.Icon")));
			this.menuItemPrint.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemPrint.Name = "menuItemPrint";
			resources.ApplyResources(this.menuItemPrint, "menuItemPrint");
			this.menuItemPrint.Click += new System.EventHandler(this.menuItemPrint_Click);
			// 
			// menuItemViewPage
			// 
			this.menuItemViewPage.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemViewPage.Name = "menuItemViewPage";
			resources.ApplyResources(this.menuItemViewPage, "menuItemViewPage");
			this.menuItemViewPage.Visible = false;
			this.menuItemViewPage.Click += new System.EventHandler(this.menuItemViewPage_Click);
			// 
			// menuItemSaveProject
			// 
			this.menuItemSaveProject.BeginGroup = true;
			this.menuItemSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSaveProject.Image")));
			this.menuItemSaveProject.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemSaveProject.Name = "menuItemSaveProject";
			resources.ApplyResources(this.menuItemSaveProject, "menuItemSaveProject");
			this.menuItemSaveProject.Click += new System.EventHandler(this.menuItemSaveProject_Click);
			// 
			// menuItemSaveProjectAs
			// 
			this.menuItemSaveProjectAs.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSaveProjectAs.Image")));
			this.menuItemSaveProjectAs.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemSaveProjectAs.Name = "menuItemSaveProjectAs";
			resources.ApplyResources(this.menuItemSaveProjectAs, "menuItemSaveProjectAs");
			this.menuItemSaveProjectAs.Click += new System.EventHandler(this.menuItemSaveProjectAs_Click);
			// 
			// exitProject
			// 
			this.exitProject.BeginGroup = true;
			this.exitProject.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.exitProject.Name = "exitProject";
			resources.ApplyResources(this.exitProject, "exitProject");
			this.exitProject.Click += new System.EventHandler(this.exitProject_Click);
			// 
			// settingsItem
			// 
			this.settingsItem.AccessibleName = "settingsItem";
			this.settingsItem.GlobalName = "test2";
			this.settingsItem.Name = "settingsItem";
			this.settingsItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																						   this.menuItemDisplaySelections,
																						   this.menuItem2Dsettings,
																						   this.prodatItem,
																						   this.buttonItemLentghUnit,
																						   this.buttonItem98,
																						   this.menuItemPosNums,
																						   this.menuItemMaterial,
																						   this.propertysColors,
																						   this.btnRoof,
																						   this.Attribut,
																						   this.menuItemAutoSave,
																						   this.menuItemVisibleStoreys,
																						   this.menuItemDisplayModes,
																						   this.menuItemVisibility,
																						   this.menuItemGUIsettings,
																						   this.menuItemProgrammSettings,
																						   this.mnuShowPenWidth});
			resources.ApplyResources(this.settingsItem, "settingsItem");
			// 
			// menuItemDisplaySelections
			// 
			this.menuItemDisplaySelections.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDisplaySelections.Icon")));
			this.menuItemDisplaySelections.Image = ((System.Drawing.Image)(resources.GetObject("menuItemDisplaySelections.Image")));
			this.menuItemDisplaySelections.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemDisplaySelections.Name = "menuItemDisplaySelections";
			resources.ApplyResources(this.menuItemDisplaySelections, "menuItemDisplaySelections");
			this.menuItemDisplaySelections.Click += new System.EventHandler(this.menuItemDisplaySelections_Click);
			// 
			// menuItem2Dsettings
			// 
			this.menuItem2Dsettings.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItem2Dsettings.Icon")));
			this.menuItem2Dsettings.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItem2Dsettings.Name = "menuItem2Dsettings";
			this.menuItem2Dsettings.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																								  this.menuItemWindowSettings,
																								  this.buttonItemCurrentWindow,
																								  this.menuItemTitle,
																								  this.menuItemLayout,
																								  this.menuItemBlattrand,
																								  this.menuItemMovePage,
																								  this.menuItemViewInside,
																								  this.menuItemTitleBlockManager,
																								  this.menuItemPdfPrintSets});
			resources.ApplyResources(this.menuItem2Dsettings, "menuItem2Dsettings");
			// 
			// menuItemWindowSettings
			// 
			this.menuItemWindowSettings.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemWindowSettings.Icon")));
			this.menuItemWindowSettings.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemWindowSettings.Name = "menuItemWindowSettings";
			resources.ApplyResources(this.menuItemWindowSettings, "menuItemWindowSettings");
			this.menuItemWindowSettings.Click += new System.EventHandler(this.menuItemWindowSettings_Click);
			// 
			// buttonItemCurrentWindow
			// 
			this.buttonItemCurrentWindow.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemCurrentWindow.Image")));
			this.buttonItemCurrentWindow.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.buttonItemCurrentWindow.Name = "buttonItemCurrentWindow";
			resources.ApplyResources(this.buttonItemCurrentWindow, "buttonItemCurrentWindow");
			this.buttonItemCurrentWindow.Visible = false;
			this.buttonItemCurrentWindow.Click += new System.EventHandler(this.buttonItemCurrentWindow_Click);
			// 
			// menuItemTitle
			// 
			this.menuItemTitle.AutoCheckOnClick = true;
			this.menuItemTitle.AutoCollapseOnClick = false;
			this.menuItemTitle.Checked = true;
			this.menuItemTitle.Enabled = false;
			this.menuItemTitle.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemTitle.Icon")));
			this.menuItemTitle.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemTitle.Name = "menuItemTitle";
			resources.ApplyResources(this.menuItemTitle, "menuItemTitle");
			this.menuItemTitle.Click += new System.EventHandler(this.menuItemTitle_Click);
			// 
			// menuItemLayout
			// 
			this.menuItemLayout.AutoCheckOnClick = true;
			this.menuItemLayout.AutoCollapseOnClick = false;
			this.menuItemLayout.Checked = true;
			this.menuItemLayout.Enabled = false;
			this.menuItemLayout.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemLayout.Icon")));
			this.menuItemLayout.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemLayout.Name = "menuItemLayout";
			resources.ApplyResources(this.menuItemLayout, "menuItemLayout");
			this.menuItemLayout.Click += new System.EventHandler(this.menuItemLayout_Click);
			// 
			// menuItemBlattrand
			// 
			this.menuItemBlattrand.AutoCheckOnClick = true;
			this.menuItemBlattrand.AutoCollapseOnClick = false;
			this.menuItemBlattrand.Checked = true;
			this.menuItemBlattrand.Enabled = false;
			this.menuItemBlattrand.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemBlattrand.Icon")));
			this.menuItemBlattrand.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemBlattrand.Name = "menuItemBlattrand";
			resources.ApplyResources(this.menuItemBlattrand, "menuItemBlattrand");
			this.menuItemBlattrand.Click += new System.EventHandler(this.menuItemBlattrand_Click);
			// 
			// menuItemMovePage
			// 
			this.menuItemMovePage.AutoCollapseOnClick = false;
			this.menuItemMovePage.Enabled = false;
			this.menuItemMovePage.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemMovePage.Icon")));
			this.menuItemMovePage.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemMovePage.Name = "menuItemMovePage";
			resources.ApplyResources(this.menuItemMovePage, "menuItemMovePage");
			this.menuItemMovePage.Click += new System.EventHandler(this.menuItemMovePage_Click);
			// 
			// menuItemViewInside
			// 
			this.menuItemViewInside.AutoCheckOnClick = true;
			this.menuItemViewInside.AutoCollapseOnClick = false;
			this.menuItemViewInside.Enabled = false;
			this.menuItemViewInside.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemViewInside.Icon")));
			this.menuItemViewInside.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemViewInside.Name = "menuItemViewInside";
			resources.ApplyResources(this.menuItemViewInside, "menuItemViewInside");
			this.menuItemViewInside.Click += new System.EventHandler(this.menuItemViewInside_Click);
			// 
			// menuItemTitleBlockManager
			// 
			this.menuItemTitleBlockManager.Image = ((System.Drawing.Image)(resources.GetObject("menuItemTitleBlockManager.Image")));
			this.menuItemTitleBlockManager.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemTitleBlockManager.Name = "menuItemTitleBlockManager";
			resources.ApplyResources(this.menuItemTitleBlockManager, "menuItemTitleBlockManager");
			this.menuItemTitleBlockManager.Click += new System.EventHandler(this.menuItemTitleBlockManager_Click);
			// 
			// menuItemPdfPrintSets
			// 
			this.menuItemPdfPrintSets.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemPdfPrintSets.Icon")));
			this.menuItemPdfPrintSets.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemPdfPrintSets.Name = "menuItemPdfPrintSets";
			resources.ApplyResources(this.menuItemPdfPrintSets, "menuItemPdfPrintSets");
			this.menuItemPdfPrintSets.Click += new System.EventHandler(this.menuItemPdfPrintSets_Click);
			// 
			// prodatItem
			// 
			this.prodatItem.Image = ((System.Drawing.Image)(resources.GetObject("prodatItem.Image")));
			this.prodatItem.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.prodatItem.Name = "prodatItem";
			resources.ApplyResources(this.prodatItem, "prodatItem");
			this.prodatItem.Click += new System.EventHandler(this.prodatItem_Click);
			// 
			// buttonItemLentghUnit
			// 
			this.buttonItemLentghUnit.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItemLentghUnit.Icon")));
			this.buttonItemLentghUnit.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.buttonItemLentghUnit.Name = "buttonItemLentghUnit";
			resources.ApplyResources(this.buttonItemLentghUnit, "buttonItemLentghUnit");
			this.buttonItemLentghUnit.Click += new System.EventHandler(this.buttonItemLentghUnit_Click);
			// 
			// buttonItem98
			// 
			this.buttonItem98.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem98.Icon")));
			this.buttonItem98.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.buttonItem98.Name = "buttonItem98";
			this.buttonItem98.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																							this.menuItemRoofSectionDrawingSetting,
																							this.menuItemSimpleComponentView,
																							this.menuItemWallMeasureSets,
																							this.menuItemCeilingMeasureSets,
																							this.menuItemDormerMeasureSets,
																							this.menuItemMeasureManuell,
																							this.mnuAutoMeasureConfiguration});
			resources.ApplyResources(this.buttonItem98, "buttonItem98");
			// 
			// menuItemRoofSectionDrawingSetting
			// 
			this.menuItemRoofSectionDrawingSetting.Image = ((System.Drawing.Image)(resources.GetObject("menuItemRoofSectionDrawingSetting.Image")));
			this.menuItemRoofSectionDrawingSetting.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemRoofSectionDrawingSetting.Name = "menuItemRoofSectionDrawingSetting";
			resources.ApplyResources(this.menuItemRoofSectionDrawingSetting, "menuItemRoofSectionDrawingSetting");
			this.menuItemRoofSectionDrawingSetting.Click += new System.EventHandler(this.Click_menuItemRoofSectionDrawingSetting);
			// 
			// menuItemSimpleComponentView
			// 
			this.menuItemSimpleComponentView.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSimpleComponentView.Image")));
			this.menuItemSimpleComponentView.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemSimpleComponentView.Name = "menuItemSimpleComponentView";
			resources.ApplyResources(this.menuItemSimpleComponentView, "menuItemSimpleComponentView");
			this.menuItemSimpleComponentView.Click += new System.EventHandler(this.menuItemSimpleComponentView_Click);
			// 
			// menuItemWallMeasureSets
			// 
			this.menuItemWallMeasureSets.Image = ((System.Drawing.Image)(resources.GetObject("menuItemWallMeasureSets.Image")));
			this.menuItemWallMeasureSets.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemWallMeasureSets.Name = "menuItemWallMeasureSets";
			resources.ApplyResources(this.menuItemWallMeasureSets, "menuItemWallMeasureSets");
			this.menuItemWallMeasureSets.Click += new System.EventHandler(this.menuItemWallMeasureSets_Click);
			// 
			// menuItemCeilingMeasureSets
			// 
			this.menuItemCeilingMeasureSets.Image = ((System.Drawing.Image)(resources.GetObject("menuItemCeilingMeasureSets.Image")));
			this.menuItemCeilingMeasureSets.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemCeilingMeasureSets.Name = "menuItemCeilingMeasureSets";
			resources.ApplyResources(this.menuItemCeilingMeasureSets, "menuItemCeilingMeasureSets");
			this.menuItemCeilingMeasureSets.Click += new System.EventHandler(this.menuItemCeilingMeasureSets_Click);
			// 
			// menuItemDormerMeasureSets
			// 
			this.menuItemDormerMeasureSets.Image = ((System.Drawing.Image)(resources.GetObject("menuItemDormerMeasureSets.Image")));
			this.menuItemDormerMeasureSets.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemDormerMeasureSets.Name = "menuItemDormerMeasureSets";
			resources.ApplyResources(this.menuItemDormerMeasureSets, "menuItemDormerMeasureSets");
			this.menuItemDormerMeasureSets.Click += new System.EventHandler(this.menuItemDormerMeasureSets_Click);
			// 
			// menuItemMeasureManuell
			// 
			this.menuItemMeasureManuell.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemMeasureManuell.Name = "menuItemMeasureManuell";
			resources.ApplyResources(this.menuItemMeasureManuell, "menuItemMeasureManuell");
			this.menuItemMeasureManuell.Click += new System.EventHandler(this.menuItemMeasureManuell_Click);
			// 
			// mnuAutoMeasureConfiguration
			// 
			this.mnuAutoMeasureConfiguration.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.mnuAutoMeasureConfiguration.Name = "mnuAutoMeasureConfiguration";
			resources.ApplyResources(this.mnuAutoMeasureConfiguration, "mnuAutoMeasureConfiguration");
			this.mnuAutoMeasureConfiguration.Click += new System.EventHandler(this.menuItemAutoMeasureConfiguration_Click);
			// 
			// menuItemPosNums
			// 
			this.menuItemPosNums.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemPosNums.Icon")));
			this.menuItemPosNums.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemPosNums.Name = "menuItemPosNums";
			this.menuItemPosNums.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																							  this.menuItemCaptionStyle,
																							  this.menuItemSliPosNum,
																							  this.menuItemCncPosNum,
																							  this.mnuSteelPosNums,
																							  this.Balkenbauteile,
																							  this.menuItemWallNumbers,
																							  this.menuItemAperture,
																							  this.menuItemRoofNames,
																							  this.menuItemRoofEdgesLen,
																							  this.menuItemRoofCladdingProps,
																							  this.buttonItem2,
																							  this.menuItemCncText,
																							  this.menuItemShowDimensionProps,
																							  this.menuItemMeasureStair,
																							  this.menuItem3DPointText});
			resources.ApplyResources(this.menuItemPosNums, "menuItemPosNums");
			// 
			// menuItemCaptionStyle
			// 
			this.menuItemCaptionStyle.Name = "menuItemCaptionStyle";
			this.menuItemCaptionStyle.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																									this.menuItemCaptionSettings,
																									this.menuItemAktCaptionSettings,
																									this.menuItemFontCollection,
																									this.btnLegend,
																									this.btnLegendTextArea});
			resources.ApplyResources(this.menuItemCaptionStyle, "menuItemCaptionStyle");
			// 
			// menuItemCaptionSettings
			// 
			this.menuItemCaptionSettings.Name = "menuItemCaptionSettings";
			resources.ApplyResources(this.menuItemCaptionSettings, "menuItemCaptionSettings");
			this.menuItemCaptionSettings.Click += new System.EventHandler(this.menuItemCaptionSettings_Click);
			// 
			// menuItemAktCaptionSettings
			// 
			this.menuItemAktCaptionSettings.Name = "menuItemAktCaptionSettings";
			resources.ApplyResources(this.menuItemAktCaptionSettings, "menuItemAktCaptionSettings");
			this.menuItemAktCaptionSettings.Click += new System.EventHandler(this.menuItemAktCaptionSettings_Click);
			// 
			// menuItemFontCollection
			// 
			this.menuItemFontCollection.Name = "menuItemFontCollection";
			resources.ApplyResources(this.menuItemFontCollection, "menuItemFontCollection");
			this.menuItemFontCollection.Click += new System.EventHandler(this.menuItemFontCollection_Click);
			// 
			// btnLegend
			// 
			this.btnLegend.Name = "btnLegend";
			resources.ApplyResources(this.btnLegend, "btnLegend");
			this.btnLegend.Click += new System.EventHandler(this.btnLegend_Click);
			// 
			// btnLegendTextArea
			// 
			this.btnLegendTextArea.Name = "btnLegendTextArea";
			resources.ApplyResources(this.btnLegendTextArea, "btnLegendTextArea");
			this.btnLegendTextArea.Click += new System.EventHandler(this.btnLegendTextArea_Click);
			// 
			// menuItemSliPosNum
			// 
			this.menuItemSliPosNum.AutoCollapseOnClick = false;
			this.menuItemSliPosNum.Name = "menuItemSliPosNum";
			resources.ApplyResources(this.menuItemSliPosNum, "menuItemSliPosNum");
			this.menuItemSliPosNum.Click += new System.EventHandler(this.menuItemSliPosNum_Click);
			// 
			// menuItemCncPosNum
			// 
			this.menuItemCncPosNum.AutoCollapseOnClick = false;
			this.menuItemCncPosNum.Name = "menuItemCncPosNum";
			resources.ApplyResources(this.menuItemCncPosNum, "menuItemCncPosNum");
			this.menuItemCncPosNum.Click += new System.EventHandler(this.menuItemCncPosNum_Click);
			// 
			// mnuSteelPosNums
			// 
			this.mnuSteelPosNums.AutoCollapseOnClick = false;
			this.mnuSteelPosNums.Name = "mnuSteelPosNums";
			resources.ApplyResources(this.mnuSteelPosNums, "mnuSteelPosNums");
			this.mnuSteelPosNums.Click += new System.EventHandler(this.menuItemSteelPosNums_Click);
			// 
			// Balkenbauteile
			// 
			this.Balkenbauteile.Name = "Balkenbauteile";
			this.Balkenbauteile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																							  this.menuItemPartProps,
																							  this.menuItemTimberworkProps,
																							  this.menuItemCollarbeamLength,
																							  this.menuItemRidgestrapLength,
																							  this.menuItemPurlinLength});
			resources.ApplyResources(this.Balkenbauteile, "Balkenbauteile");
			// 
			// menuItemPartProps
			// 
			this.menuItemPartProps.AutoCollapseOnClick = false;
			this.menuItemPartProps.Name = "menuItemPartProps";
			resources.ApplyResources(this.menuItemPartProps, "menuItemPartProps");
			this.menuItemPartProps.Click += new System.EventHandler(this.menuItemPartProps_Click);
			// 
			// menuItemTimberworkProps
			// 
			this.menuItemTimberworkProps.AutoCollapseOnClick = false;
			this.menuItemTimberworkProps.Name = "menuItemTimberworkProps";
			resources.ApplyResources(this.menuItemTimberworkProps, "menuItemTimberworkProps");
			this.menuItemTimberworkProps.Click += new System.EventHandler(this.menuItemTimberworkProps_Click);
			// 
			// menuItemCollarbeamLength
			// 
			this.menuItemCollarbeamLength.AutoCollapseOnClick = false;
			this.menuItemCollarbeamLength.Name = "menuItemCollarbeamLength";
			resources.ApplyResources(this.menuItemCollarbeamLength, "menuItemCollarbeamLength");
			this.menuItemCollarbeamLength.Click += new System.EventHandler(this.menuItemCollarbeamLength_Click);
			// 
			// menuItemRidgestrapLength
			// 
			this.menuItemRidgestrapLength.AutoCollapseOnClick = false;
			this.menuItemRidgestrapLength.Name = "menuItemRidgestrapLength";
			resources.ApplyResources(this.menuItemRidgestrapLength, "menuItemRidgestrapLength");
			this.menuItemRidgestrapLength.Click += new System.EventHandler(this.menuItemRidgestrapLength_Click);
			// 
			// menuItemPurlinLength
			// 
			this.menuItemPurlinLength.AutoCollapseOnClick = false;
			this.menuItemPurlinLength.Name = "menuItemPurlinLength";
			resources.ApplyResources(this.menuItemPurlinLength, "menuItemPurlinLength");
			this.menuItemPurlinLength.Click += new System.EventHandler(this.menuItemPurlinLength_Click);
			// 
			// menuItemWallNumbers
			// 
			this.menuItemWallNumbers.AutoCollapseOnClick = false;
			this.menuItemWallNumbers.Name = "menuItemWallNumbers";
			this.menuItemWallNumbers.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																								  this.menuItemWallNumbersNormal,
																								  this.menuItemWallNumbersShort,
																								  this.menuItemWoodPlate });
			resources.ApplyResources(this.menuItemWallNumbers, "menuItemWallNumbers");
			// 
			// menuItemWallNumbersNormal
			// 
			this.menuItemWallNumbersNormal.AutoCollapseOnClick = false;
			this.menuItemWallNumbersNormal.Name = "menuItemWallNumbersNormal";
			resources.ApplyResources(this.menuItemWallNumbersNormal, "menuItemWallNumbersNormal");
			this.menuItemWallNumbersNormal.Click += new System.EventHandler(this.menuItemWallNumbers_Click);
			// 
			// menuItemWallNumbersShort
			// 
			this.menuItemWallNumbersShort.AutoCollapseOnClick = false;
			this.menuItemWallNumbersShort.Name = "menuItemWallNumbersShort";
			resources.ApplyResources(this.menuItemWallNumbersShort, "menuItemWallNumbersShort");
			this.menuItemWallNumbersShort.Click += new System.EventHandler(this.menuItemWallNumbers_Click);
			// 
			// menuItemWoodPlate
			//
			this.menuItemWoodPlate.AutoCollapseOnClick = false;
			this.menuItemWoodPlate.Name = "menuItemWoodPlate";
			resources.ApplyResources(this.menuItemWoodPlate, "menuItemWoodPlate");
			this.menuItemWoodPlate.Click += new System.EventHandler(this.menuItemWoodPlate_Click);
			// 
			// menuItemAperture
			// 
			this.menuItemAperture.AutoCollapseOnClick = false;
			this.menuItemAperture.Name = "menuItemAperture";
			resources.ApplyResources(this.menuItemAperture, "menuItemAperture");
			this.menuItemAperture.Click += new System.EventHandler(this.menuItemAperture_Click);
			// 
			// menuItemRoofNames
			// 
			this.menuItemRoofNames.AutoCollapseOnClick = false;
			this.menuItemRoofNames.Name = "menuItemRoofNames";
			resources.ApplyResources(this.menuItemRoofNames, "menuItemRoofNames");
			this.menuItemRoofNames.Click += new System.EventHandler(this.menuItemRoofNames_Click);
			// 
			// menuItemRoofEdgesLen
			// 
			this.menuItemRoofEdgesLen.AutoCollapseOnClick = false;
			this.menuItemRoofEdgesLen.Name = "menuItemRoofEdgesLen";
			resources.ApplyResources(this.menuItemRoofEdgesLen, "menuItemRoofEdgesLen");
			this.menuItemRoofEdgesLen.Click += new System.EventHandler(this.menuItemRoofEdgesLen_Click);
			// 
			// menuItemRoofCladdingProps
			// 
			this.menuItemRoofCladdingProps.AutoCollapseOnClick = false;
			this.menuItemRoofCladdingProps.Name = "menuItemRoofCladdingProps";
			resources.ApplyResources(this.menuItemRoofCladdingProps, "menuItemRoofCladdingProps");
			this.menuItemRoofCladdingProps.Click += new System.EventHandler(this.menuItemRoofCladdingProps_Click);
			// 
			// buttonItem2
			// 
			this.buttonItem2.Name = "buttonItem2";
			this.buttonItem2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																						   this.menuItemMeasureArea3D,
																						   this.menuItemPolyPlate,
																						   this.buttonItemTimberFreePlate,
																						   this.menuItemRoofArea,
																						   this.menuItemViewArea,
																						   this.menuItemRoughArea,
																						   this.menuItemIsolationArea,
																						   this.menuItemBrickArea,
																						   this.menuItemViewRoofArea});
			resources.ApplyResources(this.buttonItem2, "buttonItem2");
			// 
			// menuItemMeasureArea3D
			// 
			this.menuItemMeasureArea3D.AutoCollapseOnClick = false;
			this.menuItemMeasureArea3D.Name = "menuItemMeasureArea3D";
			resources.ApplyResources(this.menuItemMeasureArea3D, "menuItemMeasureArea3D");
			this.menuItemMeasureArea3D.Click += new System.EventHandler(this.menuItemMeasureArea3D_Click);
			// 
			// menuItemPolyPlate
			// 
			this.menuItemPolyPlate.AutoCollapseOnClick = false;
			this.menuItemPolyPlate.Name = "menuItemPolyPlate";
			resources.ApplyResources(this.menuItemPolyPlate, "menuItemPolyPlate");
			this.menuItemPolyPlate.Click += new System.EventHandler(this.menuItemMesure_Click);
			// 
			// buttonItemTimberFreePlate
			// 
			this.buttonItemTimberFreePlate.AutoCollapseOnClick = false;
			this.buttonItemTimberFreePlate.Name = "buttonItemTimberFreePlate";
			resources.ApplyResources(this.buttonItemTimberFreePlate, "buttonItemTimberFreePlate");
			this.buttonItemTimberFreePlate.Click += new System.EventHandler(this.menuItemMesure_Click);
			// 
			// menuItemRoofArea
			// 
			this.menuItemRoofArea.AutoCollapseOnClick = false;
			this.menuItemRoofArea.Name = "menuItemRoofArea";
			resources.ApplyResources(this.menuItemRoofArea, "menuItemRoofArea");
			this.menuItemRoofArea.Click += new System.EventHandler(this.menuItemMesure_Click);
			// 
			// menuItemViewArea
			// 
			this.menuItemViewArea.AutoCollapseOnClick = false;
			this.menuItemViewArea.Name = "menuItemViewArea";
			resources.ApplyResources(this.menuItemViewArea, "menuItemViewArea");
			this.menuItemViewArea.Click += new System.EventHandler(this.menuItemMesure_Click);
			// 
			// menuItemRoughArea
			// 
			this.menuItemRoughArea.AutoCollapseOnClick = false;
			this.menuItemRoughArea.Name = "menuItemRoughArea";
			resources.ApplyResources(this.menuItemRoughArea, "menuItemRoughArea");
			this.menuItemRoughArea.Click += new System.EventHandler(this.menuItemMesure_Click);
			// 
			// menuItemIsolationArea
			// 
			this.menuItemIsolationArea.AutoCollapseOnClick = false;
			this.menuItemIsolationArea.Name = "menuItemIsolationArea";
			resources.ApplyResources(this.menuItemIsolationArea, "menuItemIsolationArea");
			this.menuItemIsolationArea.Click += new System.EventHandler(this.menuItemMesure_Click);
			// 
			// menuItemBrickArea
			// 
			this.menuItemBrickArea.AutoCollapseOnClick = false;
			this.menuItemBrickArea.Name = "menuItemBrickArea";
			resources.ApplyResources(this.menuItemBrickArea, "menuItemBrickArea");
			this.menuItemBrickArea.Click += new System.EventHandler(this.menuItemMesure_Click);
			// 
			// menuItemViewRoofArea
			// 
			this.menuItemViewRoofArea.AutoCollapseOnClick = false;
			this.menuItemViewRoofArea.Name = "menuItemViewRoofArea";
			resources.ApplyResources(this.menuItemViewRoofArea, "menuItemViewRoofArea");
			this.menuItemViewRoofArea.Click += new System.EventHandler(this.menuItemMesure_Click);
			// 
			// menuItemCncText
			// 
			this.menuItemCncText.AutoCollapseOnClick = false;
			this.menuItemCncText.Name = "menuItemCncText";
			resources.ApplyResources(this.menuItemCncText, "menuItemCncText");
			this.menuItemCncText.Click += new System.EventHandler(this.menuItemCncText_Click);
			// 
			// menuItemShowDimensionProps
			// 
			this.menuItemShowDimensionProps.AutoCollapseOnClick = false;
			this.menuItemShowDimensionProps.Name = "menuItemShowDimensionProps";
			resources.ApplyResources(this.menuItemShowDimensionProps, "menuItemShowDimensionProps");
			this.menuItemShowDimensionProps.Click += new System.EventHandler(this.menuItemShowDimensionProps_Click);
			// 
			// menuItemMeasureStair
			// 
			this.menuItemMeasureStair.AutoCollapseOnClick = false;
			this.menuItemMeasureStair.Name = "menuItemMeasureStair";
			resources.ApplyResources(this.menuItemMeasureStair, "menuItemMeasureStair");
			this.menuItemMeasureStair.Click += new System.EventHandler(this.menuItemMeasureStair_Click);

			// 
			// menuItem3DPointText
			// 
			this.menuItem3DPointText.AutoCollapseOnClick = false;
			this.menuItem3DPointText.Name = "menuItem3DPointText";
			resources.ApplyResources(this.menuItem3DPointText, "menuItem3DPointText");
			this.menuItem3DPointText.Click += new System.EventHandler(this.menuItem3DPointText_Click);
			// 
			// menuItemMaterial
			// 
			this.menuItemMaterial.HotFontUnderline = true;
			this.menuItemMaterial.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemMaterial.Name = "menuItemMaterial";
			this.menuItemMaterial.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																							   this.menuItemMatProperty,
																							   this.btnMatHinzufügen});
			resources.ApplyResources(this.menuItemMaterial, "menuItemMaterial");
			// 
			// menuItemMatProperty
			// 
			this.menuItemMatProperty.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemMatProperty.Icon")));
			this.menuItemMatProperty.Image = ((System.Drawing.Image)(resources.GetObject("menuItemMatProperty.Image")));
			this.menuItemMatProperty.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemMatProperty.Name = "menuItemMatProperty";
			resources.ApplyResources(this.menuItemMatProperty, "menuItemMatProperty");
			this.menuItemMatProperty.Click += new System.EventHandler(this.menuItemMatProperty_Click);
			// 
			// btnMatHinzufügen
			// 
			this.btnMatHinzufügen.Name = "btnMatHinzufügen";
			resources.ApplyResources(this.btnMatHinzufügen, "btnMatHinzufügen");
			this.btnMatHinzufügen.Click += new System.EventHandler(this.menuItemMatAddChange_Click);
			// 
			// propertysColors
			// 
			this.propertysColors.Icon = ((System.Drawing.Icon)(resources.GetObject("propertysColors.Icon")));
			this.propertysColors.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.propertysColors.Name = "propertysColors";
			resources.ApplyResources(this.propertysColors, "propertysColors");
			this.propertysColors.Click += new System.EventHandler(this.propertysColors_Click);
			// 
			// btnRoof
			// 
			this.btnRoof.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRoof.Icon")));
			this.btnRoof.Name = "btnRoof";
			this.btnRoof.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																					  this.menuItemRoofTileDefinition,
																					  this.menuItenRoofLayer,
																					  this.menuItemRoofAreaComputing,
																					  this.btnRoofProfile,
																					  this.btnDefaultSettingsRoof});
			resources.ApplyResources(this.btnRoof, "btnRoof");
			// 
			// menuItemRoofTileDefinition
			// 
			this.menuItemRoofTileDefinition.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemRoofTileDefinition.Icon")));
			this.menuItemRoofTileDefinition.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemRoofTileDefinition.Name = "menuItemRoofTileDefinition";
			resources.ApplyResources(this.menuItemRoofTileDefinition, "menuItemRoofTileDefinition");
			this.menuItemRoofTileDefinition.Click += new System.EventHandler(this.menuItemRoofTileDefinition_Click);
			// 
			// menuItenRoofLayer
			// 
			this.menuItenRoofLayer.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItenRoofLayer.Icon")));
			this.menuItenRoofLayer.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItenRoofLayer.Name = "menuItenRoofLayer";
			resources.ApplyResources(this.menuItenRoofLayer, "menuItenRoofLayer");
			this.menuItenRoofLayer.Click += new System.EventHandler(this.menuItemRoofTileCat_Click);
			// 
			// menuItemRoofAreaComputing
			// 
			this.menuItemRoofAreaComputing.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemRoofAreaComputing.Icon")));
			this.menuItemRoofAreaComputing.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemRoofAreaComputing.Name = "menuItemRoofAreaComputing";
			resources.ApplyResources(this.menuItemRoofAreaComputing, "menuItemRoofAreaComputing");
			this.menuItemRoofAreaComputing.Click += new System.EventHandler(this.menuItemRoofAreaComputing_Click);
            // 
            // btnRoofProfile
            // 
            this.btnRoofProfile.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRoofProfile.Icon")));
            this.btnRoofProfile.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnRoofProfile.Name = "btnRoofProfile";
            resources.ApplyResources(this.btnRoofProfile, "btnRoofProfile");
            this.btnRoofProfile.Click += new System.EventHandler(this.btnRoofProfile_Click);
            // 
            // btnDefaultSettingsRoof
            // 
            this.btnDefaultSettingsRoof.Name = "btnDefaultSettingsRoof";
            resources.ApplyResources(this.btnDefaultSettingsRoof, "btnDefaultSettingsRoof");
            this.btnDefaultSettingsRoof.Click += new System.EventHandler(this.btnDefaultSettingsRoof_Click);
			// 
			// Attribut
			// 
			this.Attribut.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.Attribut.Name = "Attribut";
			this.Attribut.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																					   this.menuAttrCat,
																					   this.menuAttrMacKat,
																					   this.menuAttrMacKatToObj
																				   });
			resources.ApplyResources(this.Attribut, "Attribut");
			// 
			// menuAttrCat
			// 
			this.menuAttrCat.Name = "menuAttrCat";
			resources.ApplyResources(this.menuAttrCat, "menuAttrCat");
			this.menuAttrCat.Click += new System.EventHandler(this.Attributkatalog_Click);
			// 
			// menuAttrMacKat
			// 
			this.menuAttrMacKat.Name = "menuAttrMacKat";
			resources.ApplyResources(this.menuAttrMacKat, "menuAttrMacKat");
			this.menuAttrMacKat.Click += new System.EventHandler(this.menuAttrMacKat_Click);
			// 
			// menuAttrMacKatToObj
			// 
			this.menuAttrMacKatToObj.Name = "menuAttrMacKatToObj";
			resources.ApplyResources(this.menuAttrMacKatToObj, "menuAttrMacKatToObj");
			this.menuAttrMacKatToObj.Click += new System.EventHandler(this.menuAttrMacKatToObj_Click);
			// 
			// menuItemAutoSave
			// 
			this.menuItemAutoSave.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemAutoSave.Icon")));
			this.menuItemAutoSave.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemAutoSave.Name = "menuItemAutoSave";
			resources.ApplyResources(this.menuItemAutoSave, "menuItemAutoSave");
			this.menuItemAutoSave.Click += new System.EventHandler(this.menuItemAutoSave_Click);
			// 
			// menuItemVisibleStoreys
			// 
			this.menuItemVisibleStoreys.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemVisibleStoreys.Icon")));
			this.menuItemVisibleStoreys.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemVisibleStoreys.Name = "menuItemVisibleStoreys";
			resources.ApplyResources(this.menuItemVisibleStoreys, "menuItemVisibleStoreys");
			this.menuItemVisibleStoreys.Click += new System.EventHandler(this.menuItemVisibleStoreys_Click);
			// 
			// menuItemDisplayModes
			// 
			this.menuItemDisplayModes.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDisplayModes.Icon")));
			this.menuItemDisplayModes.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.menuItemDisplayModes.Name = "menuItemDisplayModes";
			this.menuItemDisplayModes.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																								   this.menuItemDisplayModeTextureEdges,
																								   this.menuItemDisplayModeTexture,
																								   this.menuItemDisplayModeWireFrame,
																								   this.menuItemDisplayModeWireframeAndTexture,
																								   this.menuItemDisplayModeTransparent,
																								   this.menuItemDisplayModeMaterialColor});
			resources.ApplyResources(this.menuItemDisplayModes, "menuItemDisplayModes");
			// 
			// menuItemDisplayModeTextureEdges
			// 
			this.menuItemDisplayModeTextureEdges.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDisplayModeTextureEdges.Icon")));
			this.menuItemDisplayModeTextureEdges.Name = "menuItemDisplayModeTextureEdges";
			resources.ApplyResources(this.menuItemDisplayModeTextureEdges, "menuItemDisplayModeTextureEdges");
			this.menuItemDisplayModeTextureEdges.Click += new System.EventHandler(this.menuItemDisplayModeTextureEdges_Click);
			// 
			// menuItemDisplayModeTexture
			//
			this.menuItemDisplayModeTexture.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDisplayModeTexture.Icon")));
			this.menuItemDisplayModeTexture.Name = "menuItemDisplayModeTexture";
			resources.ApplyResources(this.menuItemDisplayModeTexture, "menuItemDisplayModeTexture");
			this.menuItemDisplayModeTexture.Click += new System.EventHandler(this.menuItemDisplayModeTexture_Click);
			// 
			// menuItemDisplayModeWireFrame
			// 
			this.menuItemDisplayModeWireFrame.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDisplayModeWireFrame.Icon")));
			this.menuItemDisplayModeWireFrame.Name = "menuItemDisplayModeWireFrame";
			resources.ApplyResources(this.menuItemDisplayModeWireFrame, "menuItemDisplayModeWireFrame");
			this.menuItemDisplayModeWireFrame.Click += new System.EventHandler(this.menuItemDisplayModeWireFrame_Click);
			// 
			// menuItemDisplayModeWireframeAndTexture
			// 
			this.menuItemDisplayModeWireframeAndTexture.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDisplayModeWireframeAndTexture.Icon")));
			this.menuItemDisplayModeWireframeAndTexture.Name = "menuItemDisplayModeWireframeAndTexture";
			resources.ApplyResources(this.menuItemDisplayModeWireframeAndTexture, "menuItemDisplayModeWireframeAndTexture");
			this.menuItemDisplayModeWireframeAndTexture.Click += new System.EventHandler(this.menuItemDisplayModeWireframeAndTexture_Click);
			// 
			// menuItemDisplayModeTransparent
			// 
			this.menuItemDisplayModeTransparent.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDisplayModeTransparent.Icon")));
			this.menuItemDisplayModeTransparent.Name = "menuItemDisplayModeTransparent";
			resources.ApplyResources(this.menuItemDisplayModeTransparent, "menuItemDisplayModeTransparent");
			this.menuItemDisplayModeTransparent.Click += new System.EventHandler(this.menuItemDisplayModeTransparent_Click);
			// 
			// menuItemDisplayModeMaterialColor
			// 
			this.menuItemDisplayModeMaterialColor.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemDisplayModeMaterialColor.Icon")));
			this.menuItemDisplayModeMaterialColor.Name = "menuItemDisplayModeMaterialColor";
			resources.ApplyResources(this.menuItemDisplayModeMaterialColor, "menuItemDisplayModeMaterialColor");
			this.menuItemDisplayModeMaterialColor.Click += new System.EventHandler(this.menuItemDisplayModeMaterialColor_Click);
			// 
			// menuItemVisibility
			// 
			this.menuItemVisibility.Name = "menuItemVisibility";
			this.menuItemVisibility.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
																								 this.menuItemAuxLineOnOff,
																								 this.menuItemRoofConstOnOff,
																								 this.menuItemRoofAreaOnOff,
																								 this.menuItemWallOnOff,
																								 this.menuItemCeilingOnOff,
																								 this.menuItemLayerContursOnOff});
			resources.ApplyResources(this.menuItemVisibility, "menuItemVisibility");
			// 
			// menuItemAuxLineOnOff
			// 
			this.menuItemAuxLineOnOff.AutoCollapseOnClick = false;
			this.menuItemAuxLineOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("menuItemAuxLineOnOff.Icon")));
			this.menuItemAuxLineOnOff.Name = "menuItemAuxLineOnOff";
			resources.ApplyResources(this.menuItemAuxLineOnOff, "menuItemAuxLineOnOff");
			this.menuItemAuxLineOnOff.Click += new System.EventHandler(this.tBarBtnAuxLineOnOff_Click);
            
		}
	}
}
