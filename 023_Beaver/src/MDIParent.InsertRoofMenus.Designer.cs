using System.Resources;

namespace Beaver
{
	public partial class MDIParent : DevComponents.DotNetBar.Office2007Form
	{
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIParent));
            this.menuItemDeleteInRegion.Icon = (System.Drawing.Icon)resources.GetObject("menuItemDeleteInRegion.Icon");
            this.menuItemDeleteInRegion.Name = "menuItemDeleteInRegion";
            resources.ApplyResources(this.menuItemDeleteInRegion, "menuItemDeleteInRegion");
            this.menuItemDeleteInRegion.Click += new System.EventHandler(this.menuItemDeleteInRegion_Click);
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCopy.Icon");
            this.menuItemCopy.Name = "menuItemCopy";
            this.menuItemCopy.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemCopyGlobal,
            this.menuItemCopyEbene});
            resources.ApplyResources(this.menuItemCopy, "menuItemCopy");
            // 
            // menuItemCopyGlobal
            // 
            this.menuItemCopyGlobal.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCopyGlobal.Icon");
            this.menuItemCopyGlobal.Name = "menuItemCopyGlobal";
            resources.ApplyResources(this.menuItemCopyGlobal, "menuItemCopyGlobal");
            this.menuItemCopyGlobal.Click += new System.EventHandler(this.menuItemCopyGlobal_Click);
            // 
            // menuItemCopyEbene
            // 
            this.menuItemCopyEbene.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCopyEbene.Icon");
            this.menuItemCopyEbene.Name = "menuItemCopyEbene";
            resources.ApplyResources(this.menuItemCopyEbene, "menuItemCopyEbene");
            this.menuItemCopyEbene.Click += new System.EventHandler(this.menuItemCopyEbene_Click);
            // 
            // menuItemMove
            // 
            this.menuItemMove.Icon = (System.Drawing.Icon)resources.GetObject("menuItemMove.Icon");
            this.menuItemMove.Name = "menuItemMove";
            resources.ApplyResources(this.menuItemMove, "menuItemMove");
            this.menuItemMove.Click += new System.EventHandler(this.menuItemMove_Click);
            // 
            // menuItemMirror
            // 
            this.menuItemMirror.Icon = (System.Drawing.Icon)resources.GetObject("menuItemMirror.Icon");
            this.menuItemMirror.Name = "menuItemMirror";
            resources.ApplyResources(this.menuItemMirror, "menuItemMirror");
            this.menuItemMirror.Click += new System.EventHandler(this.menuItemMirror_Click);
            // 
            // menuItemInfoTwoPoints
            // 
            this.menuItemInfoTwoPoints.Icon = (System.Drawing.Icon)resources.GetObject("menuItemInfoTwoPoints.Icon");
            this.menuItemInfoTwoPoints.Name = "menuItemInfoTwoPoints";
            resources.ApplyResources(this.menuItemInfoTwoPoints, "menuItemInfoTwoPoints");
            this.menuItemInfoTwoPoints.Click += new System.EventHandler(this.menuItemInfoTwoPoints_Click);
            // 
            // menuItemSetMaterial
            // 
            this.menuItemSetMaterial.Icon = (System.Drawing.Icon)resources.GetObject("menuItemSetMaterial.Icon");
            this.menuItemSetMaterial.Name = "menuItemSetMaterial";
            resources.ApplyResources(this.menuItemSetMaterial, "menuItemSetMaterial");
            this.menuItemSetMaterial.Click += new System.EventHandler(this.menuItemSetMaterial_Click);
            // 
            // menuItemCollisionsDetection
            // 
            this.menuItemCollisionsDetection.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCollisionsDetection.Icon");
            this.menuItemCollisionsDetection.Name = "menuItemCollisionsDetection";
            resources.ApplyResources(this.menuItemCollisionsDetection, "menuItemCollisionsDetection");
            this.menuItemCollisionsDetection.Click += new System.EventHandler(this.menuItemCollisionsDetection_Click);
            // 
            // menuItemSearch
            // 
            this.menuItemSearch.Icon = (System.Drawing.Icon)resources.GetObject("menuItemSearch.Icon");
            this.menuItemSearch.Name = "menuItemSearch";
            resources.ApplyResources(this.menuItemSearch, "menuItemSearch");
            this.menuItemSearch.Click += new System.EventHandler(this.menuItemSearch_Click);
            // 
            // menuItemPlacingViewOrigin
            // 
            this.menuItemPlacingViewOrigin.Icon = (System.Drawing.Icon)resources.GetObject("menuItemPlacingViewOrigin.Icon");
            this.menuItemPlacingViewOrigin.Name = "menuItemPlacingViewOrigin";
            resources.ApplyResources(this.menuItemPlacingViewOrigin, "menuItemPlacingViewOrigin");
            this.menuItemPlacingViewOrigin.Click += new System.EventHandler(this.menuItemPlacingViewOrigin_Click);
            // 
            // menuItemHRafter
            // 
            this.menuItemHRafter.Icon = (System.Drawing.Icon)resources.GetObject("menuItemHRafter.Icon");
            this.menuItemHRafter.Name = "menuItemHRafter";
            resources.ApplyResources(this.menuItemHRafter, "menuItemHRafter");
            this.menuItemHRafter.Click += new System.EventHandler(this.menuItemHRafter_Click);
            // 
            // menuItemMoveMeasure
            // 
            this.menuItemMoveMeasure.Icon = (System.Drawing.Icon)resources.GetObject("menuItemMoveMeasure.Icon");
            this.menuItemMoveMeasure.Name = "menuItemMoveMeasure";
            resources.ApplyResources(this.menuItemMoveMeasure, "menuItemMoveMeasure");
            this.menuItemMoveMeasure.Click += new System.EventHandler(this.menuItemMoveMeasure_Click);
            // 
            // menuItemMoveText
            // 
            this.menuItemMoveText.Icon = (System.Drawing.Icon)resources.GetObject("menuItemMoveText.Icon");
            this.menuItemMoveText.Name = "menuItemMoveText";
            resources.ApplyResources(this.menuItemMoveText, "menuItemMoveText");
            this.menuItemMoveText.Click += new System.EventHandler(this.menuItemMoveText_Click);
            // 
            // menuItemSaveElem
            // 
            this.menuItemSaveElem.Icon = (System.Drawing.Icon)resources.GetObject("menuItemSaveElem.Icon");
            this.menuItemSaveElem.Name = "menuItemSaveElem";
            resources.ApplyResources(this.menuItemSaveElem, "menuItemSaveElem");
            this.menuItemSaveElem.Click += new System.EventHandler(this.menuItemSaveElem_Click);
            // 
            // menuItemEditProperties
            // 
            this.menuItemEditProperties.Icon = (System.Drawing.Icon)resources.GetObject("menuItemEditProperties.Icon");
            this.menuItemEditProperties.Name = "menuItemEditProperties";
            resources.ApplyResources(this.menuItemEditProperties, "menuItemEditProperties");
            this.menuItemEditProperties.Click += new System.EventHandler(this.menuItemEditProperties_Click);
            // 
            // btnCopyAttributes
            // 
            this.btnCopyAttributes.Image = (System.Drawing.Image)resources.GetObject("btnCopyAttributes.Image");
            this.btnCopyAttributes.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnCopyAttributes.Name = "btnCopyAttributes";
            resources.ApplyResources(this.btnCopyAttributes, "btnCopyAttributes");
            this.btnCopyAttributes.Click += new System.EventHandler(this.btnCopyAttributes_Click);
            // 
            // buttonItemLayerInfo
            // 
            this.buttonItemLayerInfo.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.buttonItemLayerInfo.Name = "buttonItemLayerInfo";
            resources.ApplyResources(this.buttonItemLayerInfo, "buttonItemLayerInfo");
            this.buttonItemLayerInfo.Click += new System.EventHandler(this.buttonItemLayerInfo_Click);
            // 
            // menuItemAssignTo
            // 
            this.menuItemAssignTo.Image = (System.Drawing.Image)resources.GetObject("menuItemAssignTo.Image");
            this.menuItemAssignTo.Name = "menuItemAssignTo";
            this.menuItemAssignTo.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemToStorey,
            this.menuItemToBuildSec,
            this.menuItemToLayer,
            this.menuItemToWallS,
            this.buttonItemAddToLayer});
            resources.ApplyResources(this.menuItemAssignTo, "menuItemAssignTo");
            // 
            // menuItemToStorey
            // 
            this.menuItemToStorey.Name = "menuItemToStorey";
            resources.ApplyResources(this.menuItemToStorey, "menuItemToStorey");
            // 
            // menuItemToBuildSec
            // 
            this.menuItemToBuildSec.Name = "menuItemToBuildSec";
            resources.ApplyResources(this.menuItemToBuildSec, "menuItemToBuildSec");
            this.menuItemToBuildSec.Click += new System.EventHandler(this.menuItemToBuildSec_Click);
            // 
            // menuItemToLayer
            // 
            this.menuItemToLayer.Name = "menuItemToLayer";
            resources.ApplyResources(this.menuItemToLayer, "menuItemToLayer");
            this.menuItemToLayer.Click += new System.EventHandler(this.menuItemToLayer_Click);
            // 
            // menuItemToWallS
            // 
            this.menuItemToWallS.Name = "menuItemToWallS";
            resources.ApplyResources(this.menuItemToWallS, "menuItemToWallS");
            this.menuItemToWallS.Click += new System.EventHandler(this.menuItemToWallS_Click);
            // 
            // buttonItemAddToLayer
            // 
            this.buttonItemAddToLayer.Name = "buttonItemAddToLayer";
            resources.ApplyResources(this.buttonItemAddToLayer, "buttonItemAddToLayer");
            this.buttonItemAddToLayer.Click += new System.EventHandler(this.buttonItemAssToLayer_Click);
            // 
            // btnSortFloorConstruction
            // 
            this.btnSortFloorConstruction.Name = "btnSortFloorConstruction";
            resources.ApplyResources(this.btnSortFloorConstruction, "btnSortFloorConstruction");
            this.btnSortFloorConstruction.Click += new System.EventHandler(this.btnSortFloorConstruction_Click);
            // 
            // menuItemStairMortise
            // 
            this.menuItemStairMortise.Name = "menuItemStairMortise";
            resources.ApplyResources(this.menuItemStairMortise, "menuItemStairMortise");
            this.menuItemStairMortise.Click += new System.EventHandler(this.menuItemStairMortise_Click);
            // 
            // mnuStructuralAnalysis
            // 
            this.mnuStructuralAnalysis.Name = "mnuStructuralAnalysis";
            resources.ApplyResources(this.mnuStructuralAnalysis, "mnuStructuralAnalysis");
            this.mnuStructuralAnalysis.Click += new System.EventHandler(this.mnuStructuralAnalysis_Click);
            // 
            // menuItemCheckTimberLength
            // 
            this.menuItemCheckTimberLength.Name = "menuItemCheckTimberLength";
            resources.ApplyResources(this.menuItemCheckTimberLength, "menuItemCheckTimberLength");
            this.menuItemCheckTimberLength.Click += new System.EventHandler(this.menuItemCheckTimberLength_Click);
            // 
            // menuItemInsert
            // 
            this.menuItemInsert.Name = "menuItemInsert";
            this.menuItemInsert.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemInsertGroup,
            this.menuItemInsertWoodComponent,
            this.menuItemInsertRoundArch,
            this.menuItemHelpLine,
            this.menuItemObjs2D,
            this.menuItemMeasure,
            this.menuItemGrid,
            this.menuItemText,
            this.menuItemInsert3DText,
            this.menuItemWall,
            this.menuItemInsertRafter,
            this.menuItemPlaceAngleRafter,
            this.menuItemCollarBeams,
            this.menuItemInsertBeams,
            this.menuItemSteel,
            this.menuItemPlate});
            resources.ApplyResources(this.menuItemInsert, "menuItemInsert");
            // 
            // menuItemInsertGroup
            // 
            this.menuItemInsertGroup.Icon = (System.Drawing.Icon)resources.GetObject("menuItemInsertGroup.Icon");
            this.menuItemInsertGroup.Name = "menuItemInsertGroup";
            resources.ApplyResources(this.menuItemInsertGroup, "menuItemInsertGroup");
            this.menuItemInsertGroup.Click += new System.EventHandler(this.menuItemInsertGroup_Click);
            // 
            // menuItemInsertWoodComponent
            // 
            this.menuItemInsertWoodComponent.Icon = (System.Drawing.Icon)resources.GetObject("menuItemInsertWoodComponent.Icon");
            this.menuItemInsertWoodComponent.Name = "menuItemInsertWoodComponent";
            resources.ApplyResources(this.menuItemInsertWoodComponent, "menuItemInsertWoodComponent");
            this.menuItemInsertWoodComponent.Click += new System.EventHandler(this.menuItemInsertWoodComponent_Click);
            // 
            // menuItemInsertRoundArch
            // 
            this.menuItemInsertRoundArch.Icon = (System.Drawing.Icon)resources.GetObject("menuItemInsertRoundArch.Icon");
            this.menuItemInsertRoundArch.Name = "menuItemInsertRoundArch";
            resources.ApplyResources(this.menuItemInsertRoundArch, "menuItemInsertRoundArch");
            this.menuItemInsertRoundArch.Click += new System.EventHandler(this.menuItemInsertRoundArch_Click);
            // 
            // menuItemHelpLine
            // 
            this.menuItemHelpLine.Icon = (System.Drawing.Icon)resources.GetObject("menuItemHelpLine.Icon");
            this.menuItemHelpLine.Name = "menuItemHelpLine";
            this.menuItemHelpLine.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemAuxiliaryLine,
            this.menuItemAuxDist});
            resources.ApplyResources(this.menuItemHelpLine, "menuItemHelpLine");
            // 
            // menuItemAuxiliaryLine
            // 
            this.menuItemAuxiliaryLine.Icon = (System.Drawing.Icon)resources.GetObject("menuItemAuxiliaryLine.Icon");
            this.menuItemAuxiliaryLine.Name = "menuItemAuxiliaryLine";
            resources.ApplyResources(this.menuItemAuxiliaryLine, "menuItemAuxiliaryLine");
            this.menuItemAuxiliaryLine.Click += new System.EventHandler(this.menuItemAuxiliaryLine_Click);
            // 
            // menuItemAuxDist
            // 
            this.menuItemAuxDist.Icon = (System.Drawing.Icon)resources.GetObject("menuItemAuxDist.Icon");
            this.menuItemAuxDist.Name = "menuItemAuxDist";
            resources.ApplyResources(this.menuItemAuxDist, "menuItemAuxDist");
            this.menuItemAuxDist.Click += new System.EventHandler(this.menuItemAuxDist_Click);
            // 
            // menuItemObjs2D
            // 
            this.menuItemObjs2D.Icon = (System.Drawing.Icon)resources.GetObject("menuItemObjs2D.Icon");
            this.menuItemObjs2D.Name = "menuItemObjs2D";
            this.menuItemObjs2D.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemCLine2D,
            this.menuItemLine2D,
            this.menuItemPolyline2D,
            this.menuItemRect2D,
            this.menuItemPolygon2D,
            this.menuItemCircle2D,
            this.menuItemCurve2D,
            this.menuItemTrimLines2D});
            resources.ApplyResources(this.menuItemObjs2D, "menuItemObjs2D");
            // 
            // menuItemCLine2D
            // 
            this.menuItemCLine2D.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCLine2D.Icon");
            this.menuItemCLine2D.Name = "menuItemCLine2D";
            resources.ApplyResources(this.menuItemCLine2D, "menuItemCLine2D");
            this.menuItemCLine2D.Click += new System.EventHandler(this.menuItemConLine_Click);
            // 
            // menuItemLine2D
            // 
            this.menuItemLine2D.Icon = (System.Drawing.Icon)resources.GetObject("menuItemLine2D.Icon");
            this.menuItemLine2D.Name = "menuItemLine2D";
            resources.ApplyResources(this.menuItemLine2D, "menuItemLine2D");
            this.menuItemLine2D.Click += new System.EventHandler(this.menuItemLine_Click);
            // 
            // menuItemPolyline2D
            // 
            this.menuItemPolyline2D.Icon = (System.Drawing.Icon)resources.GetObject("menuItemPolyline2D.Icon");
            this.menuItemPolyline2D.Name = "menuItemPolyline2D";
            resources.ApplyResources(this.menuItemPolyline2D, "menuItemPolyline2D");
            this.menuItemPolyline2D.Click += new System.EventHandler(this.menuItemPolyline_Click);
            // 
            // menuItemRect2D
            // 
            this.menuItemRect2D.Icon = (System.Drawing.Icon)resources.GetObject("menuItemRect2D.Icon");
            this.menuItemRect2D.Name = "menuItemRect2D";
            resources.ApplyResources(this.menuItemRect2D, "menuItemRect2D");
            this.menuItemRect2D.Click += new System.EventHandler(this.menuItemRectangle_Click);
            // 
            // menuItemPolygon2D
            // 
            this.menuItemPolygon2D.Icon = (System.Drawing.Icon)resources.GetObject("menuItemPolygon2D.Icon");
            this.menuItemPolygon2D.Name = "menuItemPolygon2D";
            resources.ApplyResources(this.menuItemPolygon2D, "menuItemPolygon2D");
            this.menuItemPolygon2D.Click += new System.EventHandler(this.menuItemPolygon_Click);
            // 
            // menuItemCircle2D
            // 
            this.menuItemCircle2D.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCircle2D.Icon");
            this.menuItemCircle2D.Name = "menuItemCircle2D";
            resources.ApplyResources(this.menuItemCircle2D, "menuItemCircle2D");
            this.menuItemCircle2D.Click += new System.EventHandler(this.menuItemCircle_Click);
            // 
            // menuItemCurve2D
            // 
            this.menuItemCurve2D.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCurve2D.Icon");
            this.menuItemCurve2D.Name = "menuItemCurve2D";
            resources.ApplyResources(this.menuItemCurve2D, "menuItemCurve2D");
            this.menuItemCurve2D.Click += new System.EventHandler(this.menuItemCurve_Click);
            // 
            // menuItemTrimLines2D
            // 
            this.menuItemTrimLines2D.Icon = (System.Drawing.Icon)resources.GetObject("menuItemTrimLines2D.Icon");
            this.menuItemTrimLines2D.Name = "menuItemTrimLines2D";
            resources.ApplyResources(this.menuItemTrimLines2D, "menuItemTrimLines2D");
            this.menuItemTrimLines2D.Click += new System.EventHandler(this.menuItemTrimLines_Click);
            // 
            // menuItemMeasure
            // 
            this.menuItemMeasure.Icon = (System.Drawing.Icon)resources.GetObject("menuItemMeasure.Icon");
            this.menuItemMeasure.Name = "menuItemMeasure";
            this.menuItemMeasure.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemMeasureSingle,
            this.menuItemMeasureMulti,
            this.menuItemAutoMeasure});
            resources.ApplyResources(this.menuItemMeasure, "menuItemMeasure");
            // 
            // menuItemMeasureSingle
            // 
            this.menuItemMeasureSingle.Icon = (System.Drawing.Icon)resources.GetObject("menuItemMeasureSingle.Icon");
            this.menuItemMeasureSingle.Name = "menuItemMeasureSingle";
            resources.ApplyResources(this.menuItemMeasureSingle, "menuItemMeasureSingle");
            this.menuItemMeasureSingle.Click += new System.EventHandler(this.menuItemMeasureSingle_Click);
            // 
            // menuItemMeasureMulti
            // 
            this.menuItemMeasureMulti.Icon = (System.Drawing.Icon)resources.GetObject("menuItemMeasureMulti.Icon");
            this.menuItemMeasureMulti.Name = "menuItemMeasureMulti";
            resources.ApplyResources(this.menuItemMeasureMulti, "menuItemMeasureMulti");
            this.menuItemMeasureMulti.Click += new System.EventHandler(this.menuItemMeasureMulti_Click);
            // 
            // menuItemAutoMeasure
            // 
            this.menuItemAutoMeasure.Icon = (System.Drawing.Icon)resources.GetObject("menuItemAutoMeasure.Icon");
            this.menuItemAutoMeasure.Name = "menuItemAutoMeasure";
            resources.ApplyResources(this.menuItemAutoMeasure, "menuItemAutoMeasure");
            this.menuItemAutoMeasure.Click += new System.EventHandler(this.menuItemAutoMeasure_Click);
            // 
            // menuItemGrid
            // 
            this.menuItemGrid.Icon = (System.Drawing.Icon)resources.GetObject("menuItemGrid.Icon");
            this.menuItemGrid.Name = "menuItemGrid";
            resources.ApplyResources(this.menuItemGrid, "menuItemGrid");
            this.menuItemGrid.Click += new System.EventHandler(this.menuItemGrid_Click);
            // 
            // menuItemText
            // 
            this.menuItemText.Icon = (System.Drawing.Icon)resources.GetObject("menuItemText.Icon");
            this.menuItemText.Name = "menuItemText";
            resources.ApplyResources(this.menuItemText, "menuItemText");
            this.menuItemText.Click += new System.EventHandler(this.menuItemText_Click);
            // 
            // menuItemInsert3DText
            // 
            this.menuItemInsert3DText.Name = "menuItemInsert3DText";
            resources.ApplyResources(this.menuItemInsert3DText, "menuItemInsert3DText");
            this.menuItemInsert3DText.Click += new System.EventHandler(this.menuItemInsert3DText_Click);
            // 
            // menuItemWall
            // 
            this.menuItemWall.Icon = (System.Drawing.Icon)resources.GetObject("menuItemWall.Icon");
            this.menuItemWall.Name = "menuItemWall";
            resources.ApplyResources(this.menuItemWall, "menuItemWall");
            this.menuItemWall.Click += new System.EventHandler(this.menuItemWall_Click);
            // 
            // menuItemInsertRafter
            // 
            this.menuItemInsertRafter.Icon = (System.Drawing.Icon)resources.GetObject("menuItemInsertRafter.Icon");
            this.menuItemInsertRafter.Name = "menuItemInsertRafter";
            resources.ApplyResources(this.menuItemInsertRafter, "menuItemInsertRafter");
            this.menuItemInsertRafter.Click += new System.EventHandler(this.menuItemInsertRafter_Click);
            // 
            // menuItemPlaceAngleRafter
            // 
            this.menuItemPlaceAngleRafter.Icon = (System.Drawing.Icon)resources.GetObject("menuItemPlaceAngleRafter.Icon");
            this.menuItemPlaceAngleRafter.Name = "menuItemPlaceAngleRafter";
            resources.ApplyResources(this.menuItemPlaceAngleRafter, "menuItemPlaceAngleRafter");
            this.menuItemPlaceAngleRafter.Click += new System.EventHandler(this.menuItemPlaceAngleRafter_Click);
            // 
            // menuItemCollarBeams
            // 
            this.menuItemCollarBeams.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCollarBeams.Icon");
            this.menuItemCollarBeams.Name = "menuItemCollarBeams";
            resources.ApplyResources(this.menuItemCollarBeams, "menuItemCollarBeams");
            this.menuItemCollarBeams.Click += new System.EventHandler(this.menuItemPlaceCollarBeams_Click);
            // 
            // menuItemInsertBeams
            // 
            this.menuItemInsertBeams.Icon = (System.Drawing.Icon)resources.GetObject("menuItemInsertBeams.Icon");
            this.menuItemInsertBeams.Name = "menuItemInsertBeams";
            resources.ApplyResources(this.menuItemInsertBeams, "menuItemInsertBeams");
            this.menuItemInsertBeams.Click += new System.EventHandler(this.menuItemJoistCeiling_Click);
            // 
            // menuItemSteel
            // 
            this.menuItemSteel.Icon = (System.Drawing.Icon)resources.GetObject("menuItemSteel.Icon");
            this.menuItemSteel.Name = "menuItemSteel";
            this.menuItemSteel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemInsertSteelComp,
            this.menuItemTimConSys,
            this.menuItemStrongTieConnection});
            resources.ApplyResources(this.menuItemSteel, "menuItemSteel");
            // 
            // menuItemInsertSteelComp
            // 
            this.menuItemInsertSteelComp.Icon = (System.Drawing.Icon)resources.GetObject("menuItemInsertSteelComp.Icon");
            this.menuItemInsertSteelComp.Name = "menuItemInsertSteelComp";
            resources.ApplyResources(this.menuItemInsertSteelComp, "menuItemInsertSteelComp");
            this.menuItemInsertSteelComp.Click += new System.EventHandler(this.menuItemInsertSteelComp_Click);
            // 
            // menuItemTimConSys
            // 
            this.menuItemTimConSys.Icon = (System.Drawing.Icon)resources.GetObject("menuItemTimConSys.Icon");
            this.menuItemTimConSys.Name = "menuItemTimConSys";
            resources.ApplyResources(this.menuItemTimConSys, "menuItemTimConSys");
            this.menuItemTimConSys.Click += new System.EventHandler(this.menuItemTimConSys_Click);
            // 
            // menuItemStrongTieConnection
            // 
            this.menuItemStrongTieConnection.Icon = (System.Drawing.Icon)resources.GetObject("menuItemStrongTieConnection.Icon");
            this.menuItemStrongTieConnection.Name = "menuItemStrongTieConnection";
            resources.ApplyResources(this.menuItemStrongTieConnection, "menuItemStrongTieConnection");
            this.menuItemStrongTieConnection.Click += new System.EventHandler(this.menuItemStrongTieConnection_Click);
            // 
            // menuItemPlate
            // 
            this.menuItemPlate.Icon = (System.Drawing.Icon)resources.GetObject("menuItemPlate.Icon");
            this.menuItemPlate.Name = "menuItemPlate";
            this.menuItemPlate.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mnuCreatePlate_Par,
            this.mnuCreatePlate_Pts,
            this.mnuCreatePlate_Cop,
            this.mnuCreatePlate_Pla,
            this.mnuCreateBasePlate,
            this.mnuPolyWizard,
            this.menuItemPlateWithWalls,
            this.menuItemCreateRoom,
            this.mnuPlateCreateHole,
            this.menuItemFlaeSpaAuf,
            this.menuItemCreCurvSheet,
            this.menuItemCurvedFace,
            this.mnuPlateProcessing});
            resources.ApplyResources(this.menuItemPlate, "menuItemPlate");
            // 
            // mnuCreatePlate_Par
            // 
            this.mnuCreatePlate_Par.Icon = (System.Drawing.Icon)resources.GetObject("mnuCreatePlate_Par.Icon");
            this.mnuCreatePlate_Par.Name = "mnuCreatePlate_Par";
            resources.ApplyResources(this.mnuCreatePlate_Par, "mnuCreatePlate_Par");
            this.mnuCreatePlate_Par.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuCreatePlate_Pts
            // 
            this.mnuCreatePlate_Pts.Icon = (System.Drawing.Icon)resources.GetObject("mnuCreatePlate_Pts.Icon");
            this.mnuCreatePlate_Pts.Name = "mnuCreatePlate_Pts";
            resources.ApplyResources(this.mnuCreatePlate_Pts, "mnuCreatePlate_Pts");
            this.mnuCreatePlate_Pts.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuCreatePlate_Cop
            // 
            this.mnuCreatePlate_Cop.Icon = (System.Drawing.Icon)resources.GetObject("mnuCreatePlate_Cop.Icon");
            this.mnuCreatePlate_Cop.Name = "mnuCreatePlate_Cop";
            resources.ApplyResources(this.mnuCreatePlate_Cop, "mnuCreatePlate_Cop");
            this.mnuCreatePlate_Cop.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuCreatePlate_Pla
            // 
            this.mnuCreatePlate_Pla.Icon = (System.Drawing.Icon)resources.GetObject("mnuCreatePlate_Pla.Icon");
            this.mnuCreatePlate_Pla.Name = "mnuCreatePlate_Pla";
            resources.ApplyResources(this.mnuCreatePlate_Pla, "mnuCreatePlate_Pla");
            this.mnuCreatePlate_Pla.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuCreateBasePlate
            // 
            this.mnuCreateBasePlate.Icon = (System.Drawing.Icon)resources.GetObject("mnuCreateBasePlate.Icon");
            this.mnuCreateBasePlate.Name = "mnuCreateBasePlate";
            resources.ApplyResources(this.mnuCreateBasePlate, "mnuCreateBasePlate");
            this.mnuCreateBasePlate.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuPolyWizard
            // 
            this.mnuPolyWizard.Icon = (System.Drawing.Icon)resources.GetObject("mnuPolyWizard.Icon");
            this.mnuPolyWizard.Name = "mnuPolyWizard";
            resources.ApplyResources(this.mnuPolyWizard, "mnuPolyWizard");
            this.mnuPolyWizard.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // menuItemPlateWithWalls
            // 
            this.menuItemPlateWithWalls.Icon = (System.Drawing.Icon)resources.GetObject("menuItemPlateWithWalls.Icon");
            this.menuItemPlateWithWalls.Name = "menuItemPlateWithWalls";
            resources.ApplyResources(this.menuItemPlateWithWalls, "menuItemPlateWithWalls");
            this.menuItemPlateWithWalls.Click += new System.EventHandler(this.menuItemPlateWithWalls_Click);
            // 
            // menuItemCreateRoom
            // 
            this.menuItemCreateRoom.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCreateRoom.Icon");
            this.menuItemCreateRoom.Name = "menuItemCreateRoom";
            resources.ApplyResources(this.menuItemCreateRoom, "menuItemCreateRoom");
            this.menuItemCreateRoom.Click += new System.EventHandler(this.menuItemCreateRoom_Click);
            // 
            // mnuPlateCreateHole
            // 
            this.mnuPlateCreateHole.Icon = (System.Drawing.Icon)resources.GetObject("mnuPlateCreateHole.Icon");
            this.mnuPlateCreateHole.Name = "mnuPlateCreateHole";
            resources.ApplyResources(this.mnuPlateCreateHole, "mnuPlateCreateHole");
            this.mnuPlateCreateHole.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // menuItemFlaeSpaAuf
            // 
            this.menuItemFlaeSpaAuf.Icon = (System.Drawing.Icon)resources.GetObject("menuItemFlaeSpaAuf.Icon");
            this.menuItemFlaeSpaAuf.Name = "menuItemFlaeSpaAuf";
            resources.ApplyResources(this.menuItemFlaeSpaAuf, "menuItemFlaeSpaAuf");
            this.menuItemFlaeSpaAuf.Click += new System.EventHandler(this.menuItemFlaeSpaAuf_Click);
            // 
            // menuItemCreCurvSheet
            // 
            this.menuItemCreCurvSheet.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCreCurvSheet.Icon");
            this.menuItemCreCurvSheet.Name = "menuItemCreCurvSheet";
            resources.ApplyResources(this.menuItemCreCurvSheet, "menuItemCreCurvSheet");
            this.menuItemCreCurvSheet.Click += new System.EventHandler(this.menuItemCreCurvSheet_Click);
            // 
            // menuItemCurvedFace
            // 
            this.menuItemCurvedFace.Icon = (System.Drawing.Icon)resources.GetObject("menuItemCurvedFace.Icon");
            this.menuItemCurvedFace.Name = "menuItemCurvedFace";
            resources.ApplyResources(this.menuItemCurvedFace, "menuItemCurvedFace");
            this.menuItemCurvedFace.Click += new System.EventHandler(this.menuItemCurvedFace_Click);
            // 
            // mnuPlateProcessing
            // 
            this.mnuPlateProcessing.Icon = (System.Drawing.Icon)resources.GetObject("mnuPlateProcessing.Icon");
            this.mnuPlateProcessing.Name = "mnuPlateProcessing";
            this.mnuPlateProcessing.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mnuAddPlatePoint,
            this.mnuRemovePlatePoint,
            this.mnuMovePlatePoint,
            this.mnuMovePlateEdge,
            this.mnuMovePlateSubEdge,
            this.mnuBevelPlateEdge,
            this.mnuTrimPlateEdge,
            this.mnuPlateRounding,
            this.mnuPlateEdgeNotch});
            resources.ApplyResources(this.mnuPlateProcessing, "mnuPlateProcessing");
            // 
            // mnuAddPlatePoint
            // 
            this.mnuAddPlatePoint.Icon = (System.Drawing.Icon)resources.GetObject("mnuAddPlatePoint.Icon");
            this.mnuAddPlatePoint.Name = "mnuAddPlatePoint";
            resources.ApplyResources(this.mnuAddPlatePoint, "mnuAddPlatePoint");
            this.mnuAddPlatePoint.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuRemovePlatePoint
            // 
            this.mnuRemovePlatePoint.Icon = (System.Drawing.Icon)resources.GetObject("mnuRemovePlatePoint.Icon");
            this.mnuRemovePlatePoint.Name = "mnuRemovePlatePoint";
            resources.ApplyResources(this.mnuRemovePlatePoint, "mnuRemovePlatePoint");
            this.mnuRemovePlatePoint.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuMovePlatePoint
            // 
            this.mnuMovePlatePoint.Icon = (System.Drawing.Icon)resources.GetObject("mnuMovePlatePoint.Icon");
            this.mnuMovePlatePoint.Name = "mnuMovePlatePoint";
            resources.ApplyResources(this.mnuMovePlatePoint, "mnuMovePlatePoint");
            this.mnuMovePlatePoint.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuMovePlateEdge
            // 
            this.mnuMovePlateEdge.Icon = (System.Drawing.Icon)resources.GetObject("mnuMovePlateEdge.Icon");
            this.mnuMovePlateEdge.Name = "mnuMovePlateEdge";
            resources.ApplyResources(this.mnuMovePlateEdge, "mnuMovePlateEdge");
            this.mnuMovePlateEdge.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuMovePlateSubEdge
            // 
            this.mnuMovePlateSubEdge.Icon = (System.Drawing.Icon)resources.GetObject("mnuMovePlateSubEdge.Icon");
            this.mnuMovePlateSubEdge.Name = "mnuMovePlateSubEdge";
            resources.ApplyResources(this.mnuMovePlateSubEdge, "mnuMovePlateSubEdge");
            this.mnuMovePlateSubEdge.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuBevelPlateEdge
            // 
            this.mnuBevelPlateEdge.Icon = (System.Drawing.Icon)resources.GetObject("mnuBevelPlateEdge.Icon");
            this.mnuBevelPlateEdge.Name = "mnuBevelPlateEdge";
            resources.ApplyResources(this.mnuBevelPlateEdge, "mnuBevelPlateEdge");
            this.mnuBevelPlateEdge.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuTrimPlateEdge
            // 
            this.mnuTrimPlateEdge.Icon = (System.Drawing.Icon)resources.GetObject("mnuTrimPlateEdge.Icon");
            this.mnuTrimPlateEdge.Name = "mnuTrimPlateEdge";
            resources.ApplyResources(this.mnuTrimPlateEdge, "mnuTrimPlateEdge");
            this.mnuTrimPlateEdge.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuPlateRounding
            // 
            this.mnuPlateRounding.Icon = (System.Drawing.Icon)resources.GetObject("mnuPlateRounding.Icon");
            this.mnuPlateRounding.Name = "mnuPlateRounding";
            resources.ApplyResources(this.mnuPlateRounding, "mnuPlateRounding");
            this.mnuPlateRounding.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // mnuPlateEdgeNotch
            // 
            this.mnuPlateEdgeNotch.Icon = (System.Drawing.Icon)resources.GetObject("mnuPlateEdgeNotch.Icon");
            this.mnuPlateEdgeNotch.Name = "mnuPlateEdgeNotch";
            resources.ApplyResources(this.mnuPlateEdgeNotch, "mnuPlateEdgeNotch");
            this.mnuPlateEdgeNotch.Click += new System.EventHandler(this.menuItemPlate_Click);
            // 
            // menuItemStoreys
            // 
            this.menuItemStoreys.Name = "menuItemStoreys";
            this.menuItemStoreys.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemStoreyAbout,
            this.menuCurrentStoreyDelete,
            this.menuCurrentStoreyEdit,
            this.menuItemSaveStorey,
            this.menuItemInsertStorey,
            this.btnStoryNotiz});
            resources.ApplyResources(this.menuItemStoreys, "menuItemStoreys");
            // 
            // menuItemStoreyAbout
            // 
            this.menuItemStoreyAbout.Name = "menuItemStoreyAbout";
            resources.ApplyResources(this.menuItemStoreyAbout, "menuItemStoreyAbout");
            this.menuItemStoreyAbout.Click += new System.EventHandler(this.menuItemStoreyAbout_Click);
            // 
            // menuCurrentStoreyDelete
            // 
            this.menuCurrentStoreyDelete.Name = "menuCurrentStoreyDelete";
            resources.ApplyResources(this.menuCurrentStoreyDelete, "menuCurrentStoreyDelete");
            this.menuCurrentStoreyDelete.Click += new System.EventHandler(this.menuCurrentStoreyDelete_Click);
            // 
            // menuCurrentStoreyEdit
            // 
            this.menuCurrentStoreyEdit.Name = "menuCurrentStoreyEdit";
            resources.ApplyResources(this.menuCurrentStoreyEdit, "menuCurrentStoreyEdit");
            this.menuCurrentStoreyEdit.Click += new System.EventHandler(this.menuCurrentStoreyEdit_Click);
            // 
            // menuItemSaveStorey
            // 
            this.menuItemSaveStorey.Icon = (System.Drawing.Icon)resources.GetObject("menuItemSaveStorey.Icon");
            this.menuItemSaveStorey.Name = "menuItemSaveStorey";
            resources.ApplyResources(this.menuItemSaveStorey, "menuItemSaveStorey");
            this.menuItemSaveStorey.Click += new System.EventHandler(this.menuItemSaveStorey_Click);
            // 
            // menuItemInsertStorey
            // 
            this.menuItemInsertStorey.Name = "menuItemInsertStorey";
            resources.ApplyResources(this.menuItemInsertStorey, "menuItemInsertStorey");
            this.menuItemInsertStorey.Click += new System.EventHandler(this.menuItemInsertStorey_Click);
            // 
            // btnStoryNotiz
            // 
            this.btnStoryNotiz.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnStoryNotiz.Name = "btnStoryNotiz";
            resources.ApplyResources(this.btnStoryNotiz, "btnStoryNotiz");
            this.btnStoryNotiz.Click += new System.EventHandler(this.btnStoryNotiz_Click);
            // 
            // menuItemBuildingSections
            // 
            this.menuItemBuildingSections.Name = "menuItemBuildingSections";
            this.menuItemBuildingSections.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.NewBuildingSections,
            this.menuItemDelElem,
            this.menueKillBuildingSections,
            this.menuBuildSectionEdit,
            this.menuItemBuildSecToLayer,
            this.menuItemWriteBuildSection,
            this.menuItemInsertBuildSection,
            this.btnBuildingNotiz});
            resources.ApplyResources(this.menuItemBuildingSections, "menuItemBuildingSections");
            // 
            // NewBuildingSections
            // 
            this.NewBuildingSections.Name = "NewBuildingSections";
            resources.ApplyResources(this.NewBuildingSections, "NewBuildingSections");
            this.NewBuildingSections.Click += new System.EventHandler(this.NewBuildingSections_Click);
            // 
            // menuItemDelElem
            // 
            this.menuItemDelElem.Name = "menuItemDelElem";
            resources.ApplyResources(this.menuItemDelElem, "menuItemDelElem");
            this.menuItemDelElem.Click += new System.EventHandler(this.menuItemDelElem_Click);
            // 
            // menueKillBuildingSections
            // 
            this.menueKillBuildingSections.Name = "menueKillBuildingSections";
            resources.ApplyResources(this.menueKillBuildingSections, "menueKillBuildingSections");
            this.menueKillBuildingSections.Click += new System.EventHandler(this.menueKillBuildingSections_Click);
            // 
            // menuBuildSectionEdit
            // 
            this.menuBuildSectionEdit.Name = "menuBuildSectionEdit";
            resources.ApplyResources(this.menuBuildSectionEdit, "menuBuildSectionEdit");
            this.menuBuildSectionEdit.Click += new System.EventHandler(this.menuBuildSectionEdit_Click);
            // 
            // menuItemBuildSecToLayer
            // 
            this.menuItemBuildSecToLayer.Name = "menuItemBuildSecToLayer";
            resources.ApplyResources(this.menuItemBuildSecToLayer, "menuItemBuildSecToLayer");
            this.menuItemBuildSecToLayer.Click += new System.EventHandler(this.menuItemBuildSecToLayer_Click);
            // 
            // menuItemWriteBuildSection
            // 
            this.menuItemWriteBuildSection.Icon = (System.Drawing.Icon)resources.GetObject("menuItemWriteBuildSection.Icon");
            this.menuItemWriteBuildSection.Name = "menuItemWriteBuildSection";
            resources.ApplyResources(this.menuItemWriteBuildSection, "menuItemWriteBuildSection");
            this.menuItemWriteBuildSection.Click += new System.EventHandler(this.menuItemWriteBuildSection_Click);
            // 
            // menuItemInsertBuildSection
            // 
            this.menuItemInsertBuildSection.Name = "menuItemInsertBuildSection";
            resources.ApplyResources(this.menuItemInsertBuildSection, "menuItemInsertBuildSection");
            this.menuItemInsertBuildSection.Click += new System.EventHandler(this.menuItemInsertBuildSection_Click);
            // 
            // btnBuildingNotiz
            // 
            this.btnBuildingNotiz.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnBuildingNotiz.Name = "btnBuildingNotiz";
            resources.ApplyResources(this.btnBuildingNotiz, "btnBuildingNotiz");
            this.btnBuildingNotiz.Click += new System.EventHandler(this.btnBuildingNotiz_Click);
            // 
            // menuItemLayer
            // 
            this.menuItemLayer.Name = "menuItemLayer";
            this.menuItemLayer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemNewLayer,
            this.menuItemLayerRename,
            this.menuItemDeleteLayer,
            this.btnDelMoreLayer,
            this.btnLayerPack,
            this.menuItemRoofPackage});
            resources.ApplyResources(this.menuItemLayer, "menuItemLayer");
            // 
            // menuItemNewLayer
            // 
            this.menuItemNewLayer.Name = "menuItemNewLayer";
            resources.ApplyResources(this.menuItemNewLayer, "menuItemNewLayer");
            this.menuItemNewLayer.Click += new System.EventHandler(this.menuItemNewLayer_Click);
            // 
            // menuItemLayerRename
            // 
            this.menuItemLayerRename.Name = "menuItemLayerRename";
            resources.ApplyResources(this.menuItemLayerRename, "menuItemLayerRename");
            this.menuItemLayerRename.Click += new System.EventHandler(this.menuItemLayerRename_Click);
            // 
            // menuItemDeleteLayer
            // 
            this.menuItemDeleteLayer.Name = "menuItemDeleteLayer";
            resources.ApplyResources(this.menuItemDeleteLayer, "menuItemDeleteLayer");
            this.menuItemDeleteLayer.Click += new System.EventHandler(this.menuItemDeleteLayer_Click);
            // 
            // btnDelMoreLayer
            // 
            this.btnDelMoreLayer.Name = "btnDelMoreLayer";
            resources.ApplyResources(this.btnDelMoreLayer, "btnDelMoreLayer");
            this.btnDelMoreLayer.Click += new System.EventHandler(this.btnDelMoreLayer_Click);
            // 
            // btnLayerPack
            // 
            this.btnLayerPack.Name = "btnLayerPack";
            resources.ApplyResources(this.btnLayerPack, "btnLayerPack");
            this.btnLayerPack.Click += new System.EventHandler(this.btnLayerPack_Click);
            // 
            // menuItemRoofPackage
            // 
            this.menuItemRoofPackage.Name = "menuItemRoofPackage";
            resources.ApplyResources(this.menuItemRoofPackage, "menuItemRoofPackage");
            this.menuItemRoofPackage.Click += new System.EventHandler(this.menuItemRoofPackage_Click);
            // 
            // menuItemRoof
            // 
            this.menuItemRoof.Name = "menuItemRoof";
            this.menuItemRoof.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemStartRoofAss,
            this.menuItemProfileChange,
            this.menueItemPartRoof,
            this.menuItemRoofOverPolygon,
            this.menuItemEavesPoint,
            this.menuItemRoofConflate,
            this.menuItemRefLine,
            this.menuItemGridTile,
            this.menuItemRoofTileCnt,
            this.menuItemRoofSurfaceWorkOn,
            this.menuItemReplacings,
            this.menuItemDormers,
            this.menuItemRoofGroundPolygon,
            this.menuItemSeparateCladding,
            this.menuItemComputeRoofStructure,
            this.menuItemComputeBattens,
            this.menuItemComputeRoofAreas});
            resources.ApplyResources(this.menuItemRoof, "menuItemRoof");
            // 
            // menuItemStartRoofAss
            // 
            this.menuItemStartRoofAss.Icon = (System.Drawing.Icon)resources.GetObject("menuItemStartRoofAss.Icon");
            this.menuItemStartRoofAss.Name = "menuItemStartRoofAss";
            resources.ApplyResources(this.menuItemStartRoofAss, "menuItemStartRoofAss");
            this.menuItemStartRoofAss.Click += new System.EventHandler(this.menuItemStartRoofAss_Click);
            // 
            // menuItemProfileChange
            // 
            this.menuItemProfileChange.Icon = (System.Drawing.Icon)resources.GetObject("menuItemProfileChange.Icon");
            this.menuItemProfileChange.Name = "menuItemProfileChange";
            resources.ApplyResources(this.menuItemProfileChange, "menuItemProfileChange");
            this.menuItemProfileChange.Click += new System.EventHandler(this.menuItemProfileChange_Click);
            // 
            // menueItemPartRoof
            // 
            this.menueItemPartRoof.Icon = (System.Drawing.Icon)resources.GetObject("menueItemPartRoof.Icon");
            this.menueItemPartRoof.Name = "menueItemPartRoof";
            this.menueItemPartRoof.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemRoofMain,
            this.menuItemVergeRoof,
            this.menuItemHipRoof,
            this.menuItemAddExRoof});
            resources.ApplyResources(this.menueItemPartRoof, "menueItemPartRoof");
            // 
            // menuItemRoofMain
            // 
            this.menuItemRoofMain.Icon = (System.Drawing.Icon)resources.GetObject("menuItemRoofMain.Icon");
            this.menuItemRoofMain.Name = "menuItemRoofMain";
            resources.ApplyResources(this.menuItemRoofMain, "menuItemRoofMain");
            this.menuItemRoofMain.Click += new System.EventHandler(this.menuItemRoofMain_Click);
            // 
            // menuItemVergeRoof
            // 
            this.menuItemVergeRoof.Icon = (System.Drawing.Icon)resources.GetObject("menuItemVergeRoof.Icon");
            this.menuItemVergeRoof.Name = "menuItemVergeRoof";
            resources.ApplyResources(this.menuItemVergeRoof, "menuItemVergeRoof");
            this.menuItemVergeRoof.Click += new System.EventHandler(this.menuItemVergeRoof_Click);
            // 
            // menuItemHipRoof
            // 
            this.menuItemHipRoof.Icon = (System.Drawing.Icon)resources.GetObject("menuItemHipRoof.Icon");
            this.menuItemHipRoof.Name = "menuItemHipRoof";
            resources.ApplyResources(this.menuItemHipRoof, "menuItemHipRoof");
            this.menuItemHipRoof.Click += new System.EventHandler(this.menuItemHipRoof_Click);
            // 
            // menuItemAddExRoof
            // 
            this.menuItemAddExRoof.Icon = (System.Drawing.Icon)resources.GetObject("menuItemAddExRoof.Icon");
            this.menuItemAddExRoof.Name = "menuItemAddExRoof";
            resources.ApplyResources(this.menuItemAddExRoof, "menuItemAddExRoof");
            this.menuItemAddExRoof.Click += new System.EventHandler(this.menuItemAddExRoof_Click);
            // 
            // menuItemRoofOverPolygon
            // 
            this.menuItemRoofOverPolygon.Image = (System.Drawing.Image)resources.GetObject("menuItemRoofOverPolygon.Image");
            this.menuItemRoofOverPolygon.Name = "menuItemRoofOverPolygon";
            resources.ApplyResources(this.menuItemRoofOverPolygon, "menuItemRoofOverPolygon");
            this.menuItemRoofOverPolygon.Click += new System.EventHandler(this.menuItemRoofOverPolygon_Click);
            // 
            // menuItemEavesPoint
            // 
            this.menuItemEavesPoint.Icon = (System.Drawing.Icon)resources.GetObject("menuItemEavesPoint.Icon");
            this.menuItemEavesPoint.Name = "menuItemEavesPoint";
            this.menuItemEavesPoint.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemEavesOffsetCreate,
            this.menuItemEavesPointCreate,
            this.menuItemModifyfindEavesPoint});
            resources.ApplyResources(this.menuItemEavesPoint, "menuItemEavesPoint");
            // 
            // menuItemEavesOffsetCreate
            // 
            this.menuItemEavesOffsetCreate.Icon = (System.Drawing.Icon)resources.GetObject("menuItemEavesOffsetCreate.Icon");
            this.menuItemEavesOffsetCreate.Name = "menuItemEavesOffsetCreate";
            resources.ApplyResources(this.menuItemEavesOffsetCreate, "menuItemEavesOffsetCreate");
            this.menuItemEavesOffsetCreate.Click += new System.EventHandler(this.menuItemEavesOffsetCreate_Click);
            // 
            // menuItemEavesPointCreate
            // 
            this.menuItemEavesPointCreate.Icon = (System.Drawing.Icon)resources.GetObject("menuItemEavesPointCreate.Icon");
            this.menuItemEavesPointCreate.Name = "menuItemEavesPointCreate";
            resources.ApplyResources(this.menuItemEavesPointCreate, "menuItemEavesPointCreate");
            this.menuItemEavesPointCreate.Click += new System.EventHandler(this.menuItemEavesPointCreate_Click);
            // 
            // menuItemModifyfindEavesPoint
            // 
            this.menuItemModifyfindEavesPoint.Image = (System.Drawing.Image)resources.GetObject("menuItemModifyfindEavesPoint.Image");
            this.menuItemModifyfindEavesPoint.Name = "menuItemModifyfindEavesPoint";
            resources.ApplyResources(this.menuItemModifyfindEavesPoint, "menuItemModifyfindEavesPoint");
            this.menuItemModifyfindEavesPoint.Click += new System.EventHandler(this.menuItemModifyfindEavesPoint_Click);
            // 
            // menuItemRoofConflate
            // 
            this.menuItemRoofConflate.Icon = (System.Drawing.Icon)resources.GetObject("menuItemRoofConflate.Icon");
            this.menuItemRoofConflate.Name = "menuItemRoofConflate";
            resources.ApplyResources(this.menuItemRoofConflate, "menuItemRoofConflate");
            this.menuItemRoofConflate.Click += new System.EventHandler(this.menuItemRoofConflate_Click);
            // 
            // menuItemRefLine
            // 
            this.menuItemRefLine.Icon = (System.Drawing.Icon)resources.GetObject("menuItemRefLine.Icon");
            this.menuItemRefLine.Name = "menuItemRefLine";
            resources.ApplyResources(this.menuItemRefLine, "menuItemRefLine");
            this.menuItemRefLine.Click += new System.EventHandler(this.menuItemRefLine_Click);
            // 
            // menuItemGridTile
            // 
            this.menuItemGridTile.Icon = (System.Drawing.Icon)resources.GetObject("menuItemGridTile.Icon");
            this.menuItemGridTile.Name = "menuItemGridTile";
            resources.ApplyResources(this.menuItemGridTile, "menuItemGridTile");
            this.menuItemGridTile.Click += new System.EventHandler(this.menuItemGridTile_Click);
            // 
            // menuItemRoofTileCnt
            // 
            this.menuItemRoofTileCnt.Icon = (System.Drawing.Icon)resources.GetObject("menuItemRoofTileCnt.Icon");
            this.menuItemRoofTileCnt.Name = "menuItemRoofTileCnt";
            this.menuItemRoofTileCnt.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemComputeRoofTileCnt,
            this.menuItemEditComputeRoofTile});
            resources.ApplyResources(this.menuItemRoofTileCnt, "menuItemRoofTileCnt");
            // 
            // menuItemComputeRoofTileCnt
            // 
            this.menuItemComputeRoofTileCnt.Icon = (System.Drawing.Icon)resources.GetObject("menuItemComputeRoofTileCnt.Icon");
            this.menuItemComputeRoofTileCnt.Name = "menuItemComputeRoofTileCnt";
            resources.ApplyResources(this.menuItemComputeRoofTileCnt, "menuItemComputeRoofTileCnt");
            this.menuItemComputeRoofTileCnt.Click += new System.EventHandler(this.menuItemComputeRoofTileCnt_Click);
            // 
            // menuItemEditComputeRoofTile
            // 
            this.menuItemEditComputeRoofTile.Icon = (System.Drawing.Icon)resources.GetObject("menuItemEditComputeRoofTile.Icon");
            this.menuItemEditComputeRoofTile.Name = "menuItemEditComputeRoofTile";
            resources.ApplyResources(this.menuItemEditComputeRoofTile, "menuItemEditComputeRoofTile");
            this.menuItemEditComputeRoofTile.Click += new System.EventHandler(this.menuItemEditComputeRoofTile_Click);
            // 
            // menuItemRoofSurfaceWorkOn
            // 
            this.menuItemRoofSurfaceWorkOn.Icon = (System.Drawing.Icon)resources.GetObject("menuItemRoofSurfaceWorkOn.Icon");
            this.menuItemRoofSurfaceWorkOn.Name = "menuItemRoofSurfaceWorkOn";
            this.menuItemRoofSurfaceWorkOn.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemSurfacePointAdd,
            this.menuItemSurfacePointMove,
            this.menuItemSurfaceEdgeMove,
            this.menuItemSurfaceEdgeMovePart,
            this.menuItemRoofEdgeLine,
            this.menuItemRoofCurved});
            resources.ApplyResources(this.menuItemRoofSurfaceWorkOn, "menuItemRoofSurfaceWorkOn");
            // 
            // menuItemSurfacePointAdd
            // 
            this.menuItemSurfacePointAdd.Icon = (System.Drawing.Icon)resources.GetObject("menuItemSurfacePointAdd.Icon");
            this.menuItemSurfacePointAdd.Name = "menuItemSurfacePointAdd";
            resources.ApplyResources(this.menuItemSurfacePointAdd, "menuItemSurfacePointAdd");
            this.menuItemSurfacePointAdd.Click += new System.EventHandler(this.menuItemSurfacePointAdd_Click);
            // 
            // menuItemSurfacePointMove
            // 
            this.menuItemSurfacePointMove.Icon = (System.Drawing.Icon)resources.GetObject("menuItemSurfacePointMove.Icon");
            this.menuItemSurfacePointMove.Name = "menuItemSurfacePointMove";
            resources.ApplyResources(this.menuItemSurfacePointMove, "menuItemSurfacePointMove");
            this.menuItemSurfacePointMove.Click += new System.EventHandler(this.menuItemSurfacePointMove_Click);
            // 
            // menuItemSurfaceEdgeMove
            // 
            this.menuItemSurfaceEdgeMove.Icon = (System.Drawing.Icon)resources.GetObject("menuItemSurfaceEdgeMove.Icon");
            this.menuItemSurfaceEdgeMove.Name = "menuItemSurfaceEdgeMove";
            resources.ApplyResources(this.menuItemSurfaceEdgeMove, "menuItemSurfaceEdgeMove");
            this.menuItemSurfaceEdgeMove.Click += new System.EventHandler(this.menuItemSurfaceEdgeMove_Click);
            // 
            // menuItemSurfaceEdgeMovePart
            // 
            this.menuItemSurfaceEdgeMovePart.Icon = (System.Drawing.Icon)resources.GetObject("menuItemSurfaceEdgeMovePart.Icon");
            this.menuItemSurfaceEdgeMovePart.Name = "menuItemSurfaceEdgeMovePart";
            resources.ApplyResources(this.menuItemSurfaceEdgeMovePart, "menuItemSurfaceEdgeMovePart");
            this.menuItemSurfaceEdgeMovePart.Click += new System.EventHandler(this.menuItemSurfaceEdgeMovePart_Click);
            // 
            // menuItemRoofEdgeLine
            // 
            this.menuItemRoofEdgeLine.Icon = (System.Drawing.Icon)resources.GetObject("menuItemRoofEdgeLine.Icon");
            this.menuItemRoofEdgeLine.Name = "menuItemRoofEdgeLine";
            resources.ApplyResources(this.menuItemRoofEdgeLine, "menuItemRoofEdgeLine");
            this.menuItemRoofEdgeLine.Click += new System.EventHandler(this.menuItemRoofEdgeLine_Click);
            // 
            // menuItemRoofCurved
            // 
            this.menuItemRoofCurved.Icon = (System.Drawing.Icon)resources.GetObject("menuItemRoofCurved.Icon");
            this.menuItemRoofCurved.Name = "menuItemRoofCurved";
            resources.ApplyResources(this.menuItemRoofCurved, "menuItemRoofCurved");
            this.menuItemRoofCurved.Click += new System.EventHandler(this.menuItemRoofCurved_Click);
            // 
            // menuItemReplacings
            // 
            this.menuItemReplacings.Icon = (System.Drawing.Icon)resources.GetObject("menuItemReplacings.Icon");
            this.menuItemReplacings.Name = "menuItemReplacings";
            resources.ApplyResources(this.menuItemReplacings, "menuItemReplacings");
            this.menuItemReplacings.Click += new System.EventHandler(this.menuItemReplacings_Click);
            // 
            // menuItemDormers
            // 
            this.menuItemDormers.Icon = (System.Drawing.Icon)resources.GetObject("menuItemDormers.Icon");
            this.menuItemDormers.Name = "menuItemDormers";
            resources.ApplyResources(this.menuItemDormers, "menuItemDormers");
            this.menuItemDormers.Click += new System.EventHandler(this.menuItemDormers_Click);
            // 
            // menuItemRoofGroundPolygon
            // 
            this.menuItemRoofGroundPolygon.Icon = (System.Drawing.Icon)resources.GetObject("menuItemRoofGroundPolygon.Icon");
            this.menuItemRoofGroundPolygon.Name = "menuItemRoofGroundPolygon";
            resources.ApplyResources(this.menuItemRoofGroundPolygon, "menuItemRoofGroundPolygon");
            this.menuItemRoofGroundPolygon.Click += new System.EventHandler(this.menuItemRoofGroundPolygon_Click);
            // 
            // menuItemSeparateCladding
            // 
            this.menuItemSeparateCladding.Icon = (System.Drawing.Icon)resources.GetObject("menuItemSeparateCladding.Icon");
            this.menuItemSeparateCladding.Name = "menuItemSeparateCladding";
            resources.ApplyResources(this.menuItemSeparateCladding, "menuItemSeparateCladding");
            this.menuItemSeparateCladding.Click += new System.EventHandler(this.menuItemSeparateCladding_Click);
            // 
            // menuItemComputeRoofStructure
            // 
            this.menuItemComputeRoofStructure.Icon = (System.Drawing.Icon)resources.GetObject("menuItemComputeRoofStructure.Icon");
            this.menuItemComputeRoofStructure.Name = "menuItemComputeRoofStructure";
            this.menuItemComputeRoofStructure.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            resources.ApplyResources(this.menuItemComputeRoofStructure, "menuItemComputeRoofStructure");
            this.menuItemComputeRoofStructure.Click += new System.EventHandler(this.menuItemComputeRoofStructure_Click);
            // 
            // menuItemComputeBattens
            // 
            this.menuItemComputeBattens.Icon = (System.Drawing.Icon)resources.GetObject("menuItemComputeBattens.Icon");
            this.menuItemComputeBattens.Name = "menuItemComputeBattens";
            this.menuItemComputeBattens.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F7);
            resources.ApplyResources(this.menuItemComputeBattens, "menuItemComputeBattens");
            this.menuItemComputeBattens.Click += new System.EventHandler(this.menuItemComputeBattens_Click);
            // 
            // menuItemComputeRoofAreas
            // 
            this.menuItemComputeRoofAreas.Icon = (System.Drawing.Icon)resources.GetObject("menuItemComputeRoofAreas.Icon");
            this.menuItemComputeRoofAreas.Name = "menuItemComputeRoofAreas";
            this.menuItemComputeRoofAreas.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F9);
            resources.ApplyResources(this.menuItemComputeRoofAreas, "menuItemComputeRoofAreas");
            this.menuItemComputeRoofAreas.Click += new System.EventHandler(this.menuItemComputeRoofAreas_Click);
            // 
            // ExportItem
            // 
            this.ExportItem.Name = "ExportItem";
            this.ExportItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.menuItemMachineSelect,
            this.menuItemMasses});
            resources.ApplyResources(this.ExportItem, "ExportItem");
            // 
            // menuItemMachineSelect
            // 
            this.menuItemMachineSelect.Icon = (System.Drawing.Icon)resources.GetObject("menuItemMachineSelect.Icon");
            this.menuItemMachineSelect.Name = "menuItemMachineSelect";
            resources.ApplyResources(this.menuItemMachineSelect, "menuItemMachineSelect");
            this.menuItemMachineSelect.Click += new System.EventHandler(this.menuItemMachineSelect_Click);
            // 
            // menuItemMasses
            // 
            this.menuItemMasses.Image = (System.Drawing.Image)resources.GetObject("menuItemMasses.Image");
            this.menuItemMasses.Name = "menuItemMasses";
            resources.ApplyResources(this.menuItemMasses, "menuItemMasses");
            this.menuItemMasses.Click += new System.EventHandler(this.menuItemMasses_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Name = "btnReturn";
            resources.ApplyResources(this.btnReturn, "btnReturn");
            // 
            // L
            // 
            this.L.Name = "L";
        }
    }
}
