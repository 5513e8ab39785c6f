using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Beaver
{
    public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponentPart6()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MDIParent));
            // 
            // L
            // 
            this.L.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemAbout,
            this.btnVersionNumberFromProject,
            this.menuItemHelpMe,
            this.menuItemHelpNew,
            this.btnDownloadHelpVideos,
            this.menuItemNewVersion,
            this.btnImExpStandard,
            this.menuItemUserID,
            this.menuItemLicense,
            this.mnuItemCalculater,
            this.btnAngleAssistent,
            this.btnCALMEVEXQuickSupport,
            this.btnCheckForUpdates,
            this.menuItemSendAbbund});
            resources.ApplyResources(this.L, "L");
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Name = "menuItemAbout";
            resources.ApplyResources(this.menuItemAbout, "menuItemAbout");
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // btnVersionNumberFromProject
            // 
            this.btnVersionNumberFromProject.Name = "btnVersionNumberFromProject";
            resources.ApplyResources(this.btnVersionNumberFromProject, "btnVersionNumberFromProject");
            this.btnVersionNumberFromProject.Click += new System.EventHandler(this.btnVersionNumberFromProject_Click);
            // 
            // menuItemHelpMe
            // 
            this.menuItemHelpMe.Name = "menuItemHelpMe";
            resources.ApplyResources(this.menuItemHelpMe, "menuItemHelpMe");
            this.menuItemHelpMe.Click += new System.EventHandler(this.menuItemHelpMe_Click);
            // 
            // menuItemHelpNew
            // 
            this.menuItemHelpNew.Name = "menuItemHelpNew";
            resources.ApplyResources(this.menuItemHelpNew, "menuItemHelpNew");
            this.menuItemHelpNew.Click += new System.EventHandler(this.menuItemHelpNew_Click);
            // 
            // btnDownloadHelpVideos
            // 
            this.btnDownloadHelpVideos.Name = "btnDownloadHelpVideos";
            resources.ApplyResources(this.btnDownloadHelpVideos, "btnDownloadHelpVideos");
            this.btnDownloadHelpVideos.Click += new System.EventHandler(this.btnDownloadHelpVideos_Click);
            // 
            // menuItemNewVersion
            // 
            this.menuItemNewVersion.Name = "menuItemNewVersion";
            resources.ApplyResources(this.menuItemNewVersion, "menuItemNewVersion");
            this.menuItemNewVersion.Click += new System.EventHandler(this.menuItemNewVersion_Click);
            // 
            // btnImExpStandard
            // 
            this.btnImExpStandard.Name = "btnImExpStandard";
            resources.ApplyResources(this.btnImExpStandard, "btnImExpStandard");
            this.btnImExpStandard.Click += new System.EventHandler(this.btnImExpStandard_Click);
            // 
            // menuItemUserID
            // 
            this.menuItemUserID.Name = "menuItemUserID";
            resources.ApplyResources(this.menuItemUserID, "menuItemUserID");
            this.menuItemUserID.Click += new System.EventHandler(this.menuItemUserID_Click);
            // 
            // menuItemLicense
            // 
            this.menuItemLicense.Name = "menuItemLicense";
            this.menuItemLicense.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemGetLicence,
            this.menuItemReadLicense,
            this.menuItemCalmevexSlID,
            this.menuItemCreateK2W,
            this.menuItemHASP});
            resources.ApplyResources(this.menuItemLicense, "menuItemLicense");
            // 
            // menuItemGetLicence
            // 
            this.menuItemGetLicence.Name = "menuItemGetLicence";
            resources.ApplyResources(this.menuItemGetLicence, "menuItemGetLicence");
            this.menuItemGetLicence.Click += new System.EventHandler(this.menuItemGetLicence_Click);
            // 
            // menuItemReadLicense
            // 
            this.menuItemReadLicense.Name = "menuItemReadLicense";
            resources.ApplyResources(this.menuItemReadLicense, "menuItemReadLicense");
            this.menuItemReadLicense.Click += new System.EventHandler(this.menuItemReadLicense_Click);
            // 
            // menuItemCalmevexSlID
            // 
            this.menuItemCalmevexSlID.Name = "menuItemCalmevexSlID";
            resources.ApplyResources(this.menuItemCalmevexSlID, "menuItemCalmevexSlID");
            this.menuItemCalmevexSlID.Click += new System.EventHandler(this.menuItemCalmevexSlID_Click);
            // 
            // menuItemCreateK2W
            // 
            this.menuItemCreateK2W.Name = "menuItemCreateK2W";
            resources.ApplyResources(this.menuItemCreateK2W, "menuItemCreateK2W");
            this.menuItemCreateK2W.Click += new System.EventHandler(this.menuItemCreateK2W_Click);
            // 
            // menuItemHASP
            // 
            this.menuItemHASP.Name = "menuItemHASP";
            this.menuItemHASP.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemHaspKeyID,
            this.menuItemCreateC2V});
            resources.ApplyResources(this.menuItemHASP, "menuItemHASP");
            // 
            // menuItemHaspKeyID
            // 
            this.menuItemHaspKeyID.Name = "menuItemHaspKeyID";
            resources.ApplyResources(this.menuItemHaspKeyID, "menuItemHaspKeyID");
            this.menuItemHaspKeyID.Click += new System.EventHandler(this.menuItemHaspKeyID_Click);
            // 
            // menuItemCreateC2V
            // 
            this.menuItemCreateC2V.Name = "menuItemCreateC2V";
            resources.ApplyResources(this.menuItemCreateC2V, "menuItemCreateC2V");
            this.menuItemCreateC2V.Click += new System.EventHandler(this.menuItemCreateC2V_Click);
            // 
            // mnuItemCalculater
            // 
            this.mnuItemCalculater.Name = "mnuItemCalculater";
            resources.ApplyResources(this.mnuItemCalculater, "mnuItemCalculater");
            this.mnuItemCalculater.Click += new System.EventHandler(this.mnuItemCalculater_Click);
            // 
            // btnAngleAssistent
            // 
            this.btnAngleAssistent.Name = "btnAngleAssistent";
            resources.ApplyResources(this.btnAngleAssistent, "btnAngleAssistent");
            this.btnAngleAssistent.Click += new System.EventHandler(this.btnAngleAssistent_Click);
            // 
            // btnCALMEVEXQuickSupport
            // 
            this.btnCALMEVEXQuickSupport.Name = "btnCALMEVEXQuickSupport";
            resources.ApplyResources(this.btnCALMEVEXQuickSupport, "btnCALMEVEXQuickSupport");
            this.btnCALMEVEXQuickSupport.Click += new System.EventHandler(this.btnCALMEVEXQuickSupport_Click);
            // 
            // btnCheckForUpdates
            // 
            this.btnCheckForUpdates.Name = "btnCheckForUpdates";
            resources.ApplyResources(this.btnCheckForUpdates, "btnCheckForUpdates");
            this.btnCheckForUpdates.Click += new System.EventHandler(this.btnCheckForUpdates_Click);
            // 
            // menuItemSendAbbund
            // 
            this.menuItemSendAbbund.BeginGroup = true;
            this.menuItemSendAbbund.Enabled = false;
            this.menuItemSendAbbund.Name = "menuItemSendAbbund";
            resources.ApplyResources(this.menuItemSendAbbund, "menuItemSendAbbund");
            this.menuItemSendAbbund.Click += new System.EventHandler(this.menuItemSendAbbund_Click);
            // 
            // toolBarFile
            // 
            resources.ApplyResources(this.toolBarFile, "toolBarFile");
            this.toolBarFile.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.toolBarFile.CanDockBottom = false;
            this.toolBarFile.CanDockLeft = false;
            this.toolBarFile.CanDockRight = false;
            this.toolBarFile.DockLine = 1;
            this.toolBarFile.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.toolBarFile.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tBarBtnNew,
            this.tBarBtnOpen,
            this.tBarBtnSave,
            this.tBarBtnSaveAs,
            this.tBarBtnPrint,
            this.tBarButtonPdf});
            this.toolBarFile.Name = "toolBarFile";
            this.toolBarFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBarFile.TabStop = false;
            // 
            // tBarBtnNew
            // 
            this.tBarBtnNew.Image = ((System.Drawing.Image)(resources.GetObject("tBarBtnNew.Image")));
            this.tBarBtnNew.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.tBarBtnNew.Name = "tBarBtnNew";
            resources.ApplyResources(this.tBarBtnNew, "tBarBtnNew");
            this.tBarBtnNew.Click += new System.EventHandler(this.newProject_Click);
            // 
            // tBarBtnOpen
            // 
            this.tBarBtnOpen.Image = ((System.Drawing.Image)(resources.GetObject("tBarBtnOpen.Image")));
            this.tBarBtnOpen.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.tBarBtnOpen.Name = "tBarBtnOpen";
            resources.ApplyResources(this.tBarBtnOpen, "tBarBtnOpen");
            this.tBarBtnOpen.Click += new System.EventHandler(this.openProject_Click);
            // 
            // tBarBtnSave
            // 
            this.tBarBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tBarBtnSave.Image")));
            this.tBarBtnSave.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.tBarBtnSave.Name = "tBarBtnSave";
            resources.ApplyResources(this.tBarBtnSave, "tBarBtnSave");
            this.tBarBtnSave.Click += new System.EventHandler(this.menuItemSaveProject_Click);
            // 
            // tBarBtnSaveAs
            // 
            this.tBarBtnSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("tBarBtnSaveAs.Image")));
            this.tBarBtnSaveAs.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.tBarBtnSaveAs.Name = "tBarBtnSaveAs";
            resources.ApplyResources(this.tBarBtnSaveAs, "tBarBtnSaveAs");
            this.tBarBtnSaveAs.Click += new System.EventHandler(this.menuItemSaveProjectAs_Click);
            // 
            // tBarBtnPrint
            // 
            this.tBarBtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("tBarBtnPrint.Image")));
            this.tBarBtnPrint.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.tBarBtnPrint.Name = "tBarBtnPrint";
            resources.ApplyResources(this.tBarBtnPrint, "tBarBtnPrint");
            this.tBarBtnPrint.Click += new System.EventHandler(this.tBarBtnPrint_Click);
            // 
            // tBarButtonPdf
            // 
            this.tBarButtonPdf.Image = ((System.Drawing.Image)(resources.GetObject("tBarButtonPdf.Image")));
            this.tBarButtonPdf.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.tBarButtonPdf.Name = "tBarButtonPdf";
            resources.ApplyResources(this.tBarButtonPdf, "tBarButtonPdf");
            this.tBarButtonPdf.Click += new System.EventHandler(this.tBarButtonPdf_Click);
            // 
            // toolBarView
            // 
            resources.ApplyResources(this.toolBarView, "toolBarView");
            this.toolBarView.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.toolBarView.DockLine = 1;
            this.toolBarView.DockOffset = 146;
            this.toolBarView.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.toolBarView.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tBarBtnZoomPlus,
            this.tBarBtnZoomMinus,
            this.tBarBtnZoomRect,
            this.tBarBtnShowAll});
            this.toolBarView.Name = "toolBarView";
            this.toolBarView.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBarView.TabStop = false;
            // 
            // tBarBtnZoomPlus
            // 
            this.tBarBtnZoomPlus.Enabled = false;
            this.tBarBtnZoomPlus.Image = ((System.Drawing.Image)(resources.GetObject("tBarBtnZoomPlus.Image")));
            this.tBarBtnZoomPlus.Name = "tBarBtnZoomPlus";
            resources.ApplyResources(this.tBarBtnZoomPlus, "tBarBtnZoomPlus");
            this.tBarBtnZoomPlus.Click += new System.EventHandler(this.menuZoomPlus_Click);
            // 
            // tBarBtnZoomMinus
            // 
            this.tBarBtnZoomMinus.Enabled = false;
            this.tBarBtnZoomMinus.Image = ((System.Drawing.Image)(resources.GetObject("tBarBtnZoomMinus.Image")));
            this.tBarBtnZoomMinus.Name = "tBarBtnZoomMinus";
            resources.ApplyResources(this.tBarBtnZoomMinus, "tBarBtnZoomMinus");
            this.tBarBtnZoomMinus.Click += new System.EventHandler(this.menuZoomMinus_Click);
            // 
            // tBarBtnZoomRect
            // 
            this.tBarBtnZoomRect.Enabled = false;
            this.tBarBtnZoomRect.Image = ((System.Drawing.Image)(resources.GetObject("tBarBtnZoomRect.Image")));
            this.tBarBtnZoomRect.ImageIndex = 0;
            this.tBarBtnZoomRect.Name = "tBarBtnZoomRect";
            resources.ApplyResources(this.tBarBtnZoomRect, "tBarBtnZoomRect");
            this.tBarBtnZoomRect.Click += new System.EventHandler(this.menuZoomRectangle_Click);
            // 
            // tBarBtnShowAll
            // 
            this.tBarBtnShowAll.Image = ((System.Drawing.Image)(resources.GetObject("tBarBtnShowAll.Image")));
            this.tBarBtnShowAll.Name = "tBarBtnShowAll";
            this.tBarBtnShowAll.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F6);
            resources.ApplyResources(this.tBarBtnShowAll, "tBarBtnShowAll");
            this.tBarBtnShowAll.Click += new System.EventHandler(this.menuZoomAll_Click);
            // 
            // toolBarSets
            // 
            resources.ApplyResources(this.toolBarSets, "toolBarSets");
            this.toolBarSets.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.toolBarSets.DockLine = 1;
            this.toolBarSets.DockOffset = 246;
            this.toolBarSets.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.toolBarSets.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tBarButtonUndo,
            this.tBarButtonRedo,
            this.tBarButtonOrigin,
            this.tBarBtnDisplayMode});
            this.toolBarSets.Name = "toolBarSets";
            this.toolBarSets.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBarSets.TabStop = false;
            // 
            // tBarButtonUndo
            // 
            this.tBarButtonUndo.Image = ((System.Drawing.Image)(resources.GetObject("tBarButtonUndo.Image")));
            this.tBarButtonUndo.Name = "tBarButtonUndo";
            resources.ApplyResources(this.tBarButtonUndo, "tBarButtonUndo");
            this.tBarButtonUndo.Click += new System.EventHandler(this.menuItemUndo_Click);
            // 
            // tBarButtonRedo
            // 
            this.tBarButtonRedo.Image = ((System.Drawing.Image)(resources.GetObject("tBarButtonRedo.Image")));
            this.tBarButtonRedo.Name = "tBarButtonRedo";
            resources.ApplyResources(this.tBarButtonRedo, "tBarButtonRedo");
            this.tBarButtonRedo.Click += new System.EventHandler(this.menuItemRedo_Click);
            // 
            // tBarButtonOrigin
            // 
            this.tBarButtonOrigin.Enabled = false;
            this.tBarButtonOrigin.Image = ((System.Drawing.Image)(resources.GetObject("tBarButtonOrigin.Image")));
            this.tBarButtonOrigin.Name = "tBarButtonOrigin";
            resources.ApplyResources(this.tBarButtonOrigin, "tBarButtonOrigin");
            this.tBarButtonOrigin.Click += new System.EventHandler(this.menuItemPlacingViewOrigin_Click);
            // 
            // tBarBtnDisplayMode
            // 
            this.tBarBtnDisplayMode.Icon = ((System.Drawing.Icon)(resources.GetObject("tBarBtnDisplayMode.Icon")));
            this.tBarBtnDisplayMode.Name = "tBarBtnDisplayMode";
            this.tBarBtnDisplayMode.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDlmTE,
            this.btnDlmT,
            this.btnDlmW,
            this.btnDlmWT,
            this.btnDlmTrans,
            this.btnDlmMC});
            resources.ApplyResources(this.tBarBtnDisplayMode, "tBarBtnDisplayMode");
            // 
            // btnDlmTE
            // 
            this.btnDlmTE.Checked = true;
            this.btnDlmTE.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDlmTE.Icon")));
            this.btnDlmTE.Name = "btnDlmTE";
            resources.ApplyResources(this.btnDlmTE, "btnDlmTE");
            this.btnDlmTE.Click += new System.EventHandler(this.btnDlmTE_Click);
            // 
            // btnDlmT
            // 
            this.btnDlmT.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDlmT.Icon")));
            this.btnDlmT.Name = "btnDlmT";
            resources.ApplyResources(this.btnDlmT, "btnDlmT");
            this.btnDlmT.Click += new System.EventHandler(this.btnDlmT_Click);
            // 
            // btnDlmW
            // 
            this.btnDlmW.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDlmW.Icon")));
            this.btnDlmW.Name = "btnDlmW";
            resources.ApplyResources(this.btnDlmW, "btnDlmW");
            this.btnDlmW.Click += new System.EventHandler(this.btnDlmW_Click);
            // 
            // btnDlmWT
            // 
            this.btnDlmWT.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDlmWT.Icon")));
            this.btnDlmWT.Name = "btnDlmWT";
            resources.ApplyResources(this.btnDlmWT, "btnDlmWT");
            this.btnDlmWT.Click += new System.EventHandler(this.btnDlmWT_Click);
            // 
            // btnDlmTrans
            // 
            this.btnDlmTrans.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDlmTrans.Icon")));
            this.btnDlmTrans.Name = "btnDlmTrans";
            resources.ApplyResources(this.btnDlmTrans, "btnDlmTrans");
            this.btnDlmTrans.Click += new System.EventHandler(this.btnDlmTrans_Click);
            // 
            // btnDlmMC
            // 
            this.btnDlmMC.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDlmMC.Icon")));
            this.btnDlmMC.Name = "btnDlmMC";
            resources.ApplyResources(this.btnDlmMC, "btnDlmMC");
            this.btnDlmMC.Click += new System.EventHandler(this.btnDlmMC_Click);
            // 
            // toolBarDly
            // 
            resources.ApplyResources(this.toolBarDly, "toolBarDly");
            this.toolBarDly.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.toolBarDly.DockLine = 1;
            this.toolBarDly.DockOffset = 359;
            this.toolBarDly.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.toolBarDly.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tBarBtnAuxLineOnOff,
            this.tBarBtnRoofConstOnOff,
            this.tBarBtnRoofAreaOnOff,
            this.tBarBtnWallOnOff,
            this.tBarBtnCeilingOnOff,
            this.tBarBtnManualOnOff,
            this.tBarBtnJointsOnOff});
            this.toolBarDly.Name = "toolBarDly";
            this.toolBarDly.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBarDly.TabStop = false;
            // 
            // tBarBtnAuxLineOnOff
            // 
            this.tBarBtnAuxLineOnOff.AutoCheckOnClick = true;
            this.tBarBtnAuxLineOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("tBarBtnAuxLineOnOff.Icon")));
            this.tBarBtnAuxLineOnOff.Name = "tBarBtnAuxLineOnOff";
            resources.ApplyResources(this.tBarBtnAuxLineOnOff, "tBarBtnAuxLineOnOff");
            this.tBarBtnAuxLineOnOff.Click += new System.EventHandler(this.tBarBtnAuxLineOnOff_Click);
            this.tBarBtnAuxLineOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_MultiBtnAuxLineOnOff);
            // 
            // tBarBtnRoofConstOnOff
            // 
            this.tBarBtnRoofConstOnOff.AutoCheckOnClick = true;
            this.tBarBtnRoofConstOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("tBarBtnRoofConstOnOff.Icon")));
            this.tBarBtnRoofConstOnOff.Name = "tBarBtnRoofConstOnOff";
            resources.ApplyResources(this.tBarBtnRoofConstOnOff, "tBarBtnRoofConstOnOff");
            this.tBarBtnRoofConstOnOff.Click += new System.EventHandler(this.tBarBtnRoofConstOnOff_Click);
            this.tBarBtnRoofConstOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_MultiBtnRoofConstOnOff);
            // 
            // tBarBtnRoofAreaOnOff
            // 
            this.tBarBtnRoofAreaOnOff.AutoCheckOnClick = true;
            this.tBarBtnRoofAreaOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("tBarBtnRoofAreaOnOff.Icon")));
            this.tBarBtnRoofAreaOnOff.Name = "tBarBtnRoofAreaOnOff";
            resources.ApplyResources(this.tBarBtnRoofAreaOnOff, "tBarBtnRoofAreaOnOff");
            this.tBarBtnRoofAreaOnOff.Click += new System.EventHandler(this.tBarBtnRoofAreaOnOff_Click);
            this.tBarBtnRoofAreaOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_MultiBtnRoofAreaOnOff);
            // 
            // tBarBtnWallOnOff
            // 
            this.tBarBtnWallOnOff.AutoCheckOnClick = true;
            this.tBarBtnWallOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("tBarBtnWallOnOff.Icon")));
            this.tBarBtnWallOnOff.Name = "tBarBtnWallOnOff";
            resources.ApplyResources(this.tBarBtnWallOnOff, "tBarBtnWallOnOff");
            this.tBarBtnWallOnOff.Click += new System.EventHandler(this.tBarBtnWallOnOff_Click);
            this.tBarBtnWallOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown_MultiBtnWallOnOff);
            // 
            // tBarBtnCeilingOnOff
            // 
            this.tBarBtnCeilingOnOff.AutoCheckOnClick = true;
            this.tBarBtnCeilingOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("tBarBtnCeilingOnOff.Icon")));
            this.tBarBtnCeilingOnOff.Name = "tBarBtnCeilingOnOff";
            resources.ApplyResources(this.tBarBtnCeilingOnOff, "tBarBtnCeilingOnOff");
            this.tBarBtnCeilingOnOff.Click += new System.EventHandler(this.tBarBtnCeilingOnOff_Click);
            this.tBarBtnCeilingOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tBarBtnCeilingOnOff_MouseDown);
            // 
            // tBarBtnManualOnOff
            // 
            this.tBarBtnManualOnOff.AutoCheckOnClick = true;
            this.tBarBtnManualOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("tBarBtnManualOnOff.Icon")));
            this.tBarBtnManualOnOff.Name = "tBarBtnManualOnOff";
            resources.ApplyResources(this.tBarBtnManualOnOff, "tBarBtnManualOnOff");
            this.tBarBtnManualOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tBarBtnManualOnOff_MouseDown);
            // 
            // tBarBtnJointsOnOff
            // 
            this.tBarBtnJointsOnOff.AutoCheckOnClick = true;
            this.tBarBtnJointsOnOff.Icon = ((System.Drawing.Icon)(resources.GetObject("tBarBtnJointsOnOff.Icon")));
            this.tBarBtnJointsOnOff.Name = "tBarBtnJointsOnOff";
            resources.ApplyResources(this.tBarBtnJointsOnOff, "tBarBtnJointsOnOff");
            this.tBarBtnJointsOnOff.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tBarBtnJointsOnOff_MouseDown);
            // 
            // toolBoxCombo
            // 
            resources.ApplyResources(this.toolBoxCombo, "toolBoxCombo");
            this.toolBoxCombo.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.toolBoxCombo.Controls.Add(this.comboBoxStoreys);
            this.toolBoxCombo.Controls.Add(this.comboBoxBuildingSection);
            this.toolBoxCombo.Controls.Add(this.comboBoxLayer);
            this.toolBoxCombo.Controls.Add(this.comboBox2dLayer);
            this.toolBoxCombo.DockLine = 1;
            this.toolBoxCombo.DockOffset = 459;
            this.toolBoxCombo.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.toolBoxCombo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1,
            this.controlContainerItem3,
            this.controlContainerItem2,
            this.controlContainerItem4});
            this.toolBoxCombo.Name = "toolBoxCombo";
            this.toolBoxCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBoxCombo.TabStop = false;
            // 
            // comboBoxStoreys
            // 
            resources.ApplyResources(this.comboBoxStoreys, "comboBoxStoreys");
            this.comboBoxStoreys.Name = "comboBoxStoreys";
            this.comboBoxStoreys.DropDown += new System.EventHandler(this.comboBoxStoreys_DropDown);
            this.comboBoxStoreys.SelectedIndexChanged += new System.EventHandler(this.comboBoxStoreys_SelectedIndexChanged);
            // 
            // comboBoxBuildingSection
            // 
            resources.ApplyResources(this.comboBoxBuildingSection, "comboBoxBuildingSection");
            this.comboBoxBuildingSection.Name = "comboBoxBuildingSection";
            this.comboBoxBuildingSection.DropDown += new System.EventHandler(this.comboBoxBuildingSection_DropDown);
            this.comboBoxBuildingSection.SelectedIndexChanged += new System.EventHandler(this.comboBoxBuildingSection_SelectedIndexChanged);
            // 
            // comboBoxLayer
            // 
            resources.ApplyResources(this.comboBoxLayer, "comboBoxLayer");
            this.comboBoxLayer.Name = "comboBoxLayer";
            this.comboBoxLayer.DropDown += new System.EventHandler(this.comboBoxLayer_DropDown);
            this.comboBoxLayer.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLayers_SelectedIndexChanged);
            // 
            // comboBox2dLayer
            // 
            this.comboBox2dLayer.DisplayMember = "2D Layer";
            resources.ApplyResources(this.comboBox2dLayer, "comboBox2dLayer");
            this.comboBox2dLayer.Name = "comboBox2dLayer";
            this.comboBox2dLayer.SelectedIndexChanged += new System.EventHandler(this.comboBox2dLayer_SelectedIndexChanged);
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem1});
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            this.controlContainerItem1.Control = this.comboBoxStoreys;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // controlContainerItem3
            // 
            this.controlContainerItem3.AllowItemResize = false;
            this.controlContainerItem3.Control = this.comboBoxBuildingSection;
            this.controlContainerItem3.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem3.Name = "controlContainerItem3";
            // 
            // controlContainerItem2
            // 
            this.controlContainerItem2.AllowItemResize = false;
            this.controlContainerItem2.Control = this.comboBoxLayer;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            // 
            // controlContainerItem4
            // 
            this.controlContainerItem4.AllowItemResize = false;
            this.controlContainerItem4.Control = this.comboBox2dLayer;
            this.controlContainerItem4.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem4.Name = "controlContainerItem4";
            // 
            // dockSite6
            // 
            this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite6, "dockSite6");
            this.dockSite6.Name = "dockSite6";
            this.dockSite6.TabStop = false;
            // 
            // menuItemMatAddChange
            // 
            this.menuItemMatAddChange.Name = "menuItemMatAddChange";
            resources.ApplyResources(this.menuItemMatAddChange, "menuItemMatAddChange");
            this.menuItemMatAddChange.Click += new System.EventHandler(this.menuItemMatAddChange_Click);
            // 
            // mnuAutoMeasureConfig_Roof
            // 
            this.mnuAutoMeasureConfig_Roof.Name = "mnuAutoMeasureConfig_Roof";
            // 
            // mnuAutoMeasureConfig_Wall
            // 
            this.mnuAutoMeasureConfig_Wall.Name = "mnuAutoMeasureConfig_Wall";
            // 
            // menuItemOffsetHightRafter
            // 
            this.menuItemOffsetHightRafter.Name = "menuItemOffsetHightRafter";
            resources.ApplyResources(this.menuItemOffsetHightRafter, "menuItemOffsetHightRafter");
            // 
            // toolbarContext
            // 
            this.toolbarContext.Name = "tollbarContext";
            resources.ApplyResources(this.toolbarContext, "toolbarContext");
            this.toolbarContext.Opening += new System.ComponentModel.CancelEventHandler(this.tollbarContext_Opening);
            // 
            // toolbarFavContext
            // 
            this.toolbarFavContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delFavContext});
            this.toolbarFavContext.Name = "toolbarFavContext";
            resources.ApplyResources(this.toolbarFavContext, "toolbarFavContext");
            this.toolbarFavContext.Opening += new System.ComponentModel.CancelEventHandler(this.toolbarFavContext_Opening);
            // 
            // delFavContext
            // 
            this.delFavContext.Name = "delFavContext";
            resources.ApplyResources(this.delFavContext, "delFavContext");
            // 
            // sTooltip
            // 
            this.sTooltip.CheckTooltipPosition = false;
            this.sTooltip.IgnoreFormActiveState = true;
            this.sTooltip.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.sTooltip.MinimumTooltipSize = new System.Drawing.Size(200, 24);
            this.sTooltip.PositionBelowControl = false;
            this.sTooltip.ShowTooltipForFocusedControl = false;
            this.sTooltip.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.sTooltip_BeforeTooltipDisplay);
            // 
            // cbStoreysItem
            // 
            resources.ApplyResources(this.cbStoreysItem, "cbStoreysItem");
            // 
            // mouseTooltip
            // 
            this.mouseTooltip.CheckTooltipPosition = false;
            this.mouseTooltip.IgnoreFormActiveState = true;
            this.mouseTooltip.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.mouseTooltip.MinimumTooltipSize = new System.Drawing.Size(200, 24);
            this.mouseTooltip.PositionBelowControl = false;
            this.mouseTooltip.ShowTooltipForFocusedControl = false;
            this.mouseTooltip.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.toolbarLink_Click);
            // 
            // compTooltip
            // 
            this.compTooltip.CheckTooltipPosition = false;
            this.compTooltip.IgnoreFormActiveState = true;
            this.compTooltip.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.compTooltip.MinimumTooltipSize = new System.Drawing.Size(200, 24);
            this.compTooltip.PositionBelowControl = false;
            this.compTooltip.ShowTooltipForFocusedControl = false;
            this.compTooltip.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.compTooltip_MarkupLinkClick);
            // 
            // dockContainerItem1
            // 
            this.dockContainerItem1.Name = "dockContainerItem1";
            resources.ApplyResources(this.dockContainerItem1, "dockContainerItem1");
            // 
            // styleManager
            // 
            this.styleManager.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Black;
            this.styleManager.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(142)))), ((int)(((byte)(0))))));
            // 
            // MDIParent
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.toolStripPanelRight);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSiteLeft);
            this.Controls.Add(this.dockSiteRight);
            this.Controls.Add(this.dockSite10);
            this.Controls.Add(this.dockSite11);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.Name = "MDIParent";
            this.MaximumSizeChanged += new System.EventHandler(this.MDIParent_MaximumSizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIParent_new_FormClosing);
            this.Load += new System.EventHandler(this.MDIParent_new_Load);
            this.MdiChildActivate += new System.EventHandler(this.MDIParent_MdiChildActivate);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MDIParent_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MDIParent_DragEnter);
            this.Move += new System.EventHandler(this.MDIParent_new_Move);
            this.Resize += new System.EventHandler(this.MDIParent_new_Resize);
            this.dockSite5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.bar1.ResumeLayout(false);
            this.panelDockContainer1.ResumeLayout(false);
            this.panelDockContainer1.PerformLayout();
            this.dockSite11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
            this.dockSiteLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.genToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.whatToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.howToolbar)).EndInit();
            this.dockSiteRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sightPropertyBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsToolbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickToolbar)).EndInit();
            this.dockSite10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.menuBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarSets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBarDly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolBoxCombo)).EndInit();
            this.toolBoxCombo.ResumeLayout(false);
            this.toolbarFavContext.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
