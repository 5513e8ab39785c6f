using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BeaverDll.Common;

namespace Beaver;

partial class MDIParent
{
    private void MenuSoundsLiberta()
    {
        try
        {
            menuItemDXF_Import.Visible = false;
            menuItemDXF_Export.Visible = false;
            menuItemDXF_Export_3D.Visible = false;
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_SECURITY))
            {
                menuItemDXF_ImportNew.Visible = false;
                menuItemDXF_ExportNew.Visible = false;
                menuItemDXF_ExportNew_3D.Visible = false;
            }
            menuItemExportMB.Visible = false;
            menuItemVicadoExp.Visible = false;
            menuItemImport_BTL.Visible = false;
            menuItemAllplan_Import.Visible = false;
            menuItemAllplan_Export.Visible = false;
            menuItemExport_FriLo.Visible = false;
            menuItemImportMeasurements.Visible = false;
            menuItemExportMeasurementPoints.Visible = false;
            menuItemPDFImport.Visible = false;
            menuItemImport_OBJ.Visible = false;
            menuItemTitleBlockManager.Visible = false;
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_MASS_ESTIMATION))
            {
                menuItemPosNums.Visible = false;
            }
            else
            {
                foreach (ButtonItem aBI in menuItemPosNums.SubItems)
                    aBI.Visible = false;
                mnuSteelPosNums.Visible = true;
            }
            Attribut.Visible = false;
            mnuShowPenWidth.Visible = false;
            changeMItem.Visible = false;
            favOnOffMItem.Visible = false;
            favToolbars.Visible = false;
            menuItemTimberCrossSectionRound.Visible = false;
            mnuItemDefrag.Visible = false;
            menuItemWallMeasureSets.Visible = false;
            menuItemCeilingMeasureSets.Visible = false;
            menuItemDormerMeasureSets.Visible = false;
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_3D_DEMO))
            {
                menuItemSimpleComponentView.Visible = false;
            }
            mnuAutoMeasureConfiguration.Visible = false;
            btnRoofProfile.Visible = false;
            btnDefaultSettingsRoof.Visible = false;
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_ROOFPDF_SECURITY) && !mSounder.IsSoundAvailable((int)SoundIds.ID_ROOFTILE_NUMBER))
            {
                menuItemRoofAreaComputing.Visible = false;
                menuItemRoofTileDefinition.Visible = false;
                menuItenRoofLayer.Visible = false;
                btnRoof.Visible = false;
            }
            else
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_ROOFTILE_NUMBER))
            {
                menuItemRoofTileDefinition.Visible = false;
            }
            else
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_ROOFPDF_SECURITY))
            {
                menuItenRoofLayer.Visible = false;
            }
            btnCopyWindow.Visible = false;
            menuItemPerspective.Visible = false;
            menuItemManageWindows.Visible = false;
            menuItemAreaView.Visible = false;
            menuItemCutView2.Visible = false;
            menuItemSingleWallView.Visible = false;
            menuItemCeilingView.Visible = false;
            menuItemDormerView.Visible = false;
            menuItemUserdefinedView.Visible = false;
            menuItemMultiView.Visible = false;
            menuItemWallChoser.Visible = false;
            menuItemStairView.Visible = false;
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_3D_DEMO))
            {
                menuItemSingleCompDrawing.Visible = false;
            }
            menuItemDelete.Visible = false;
            menuItemCopy.Visible = false;
            menuItemMove.Visible = false;
            menuItemMirror.Visible = false;
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_BEAMS_SECURITY))
            {
                menuItemSetMaterial.Visible = false;
            }
            menuItemCollisionsDetection.Visible = false;
            menuItemSearch.Visible = false;
            menuItemHRafter.Visible = false;
            menuItemSaveElem.Visible = false;
            btnCopyAttributes.Visible = false;
            buttonItemLayerInfo.Visible = false;
            menuItemAssignTo.Visible = false;
            btnSortFloorConstruction.Visible = false;
            menuItemStairMortise.Visible = false;
            menuItemCheckTimberLength.Visible = false;
            mnuStructuralAnalysis.Visible = false;
            menuItemEditProperties.Visible = false;
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_3D_DEMO))
            {
                menuItemEditCompo.Visible = false;
            }
            else
            {
                menuItemBlaetter.Visible = false;
                menuItemKerfs.Visible = false;
                menuItemFreeBorings.Visible = false;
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
                menuItemDovetailJoint.Visible = false;
                mnuDoveTailJointFront.Visible = false;
                menuItemSawCut.Visible = false;
                menuItemPlaceFreeMarker.Visible = false;
                menuItemPurlinHeadProfile.Visible = false;
                menuItemCreatePeg.Visible = false;
                menuItemGroove.Visible = false;
                menuItemEdgeGroove.Visible = false;
                menuItemChamfer.Visible = false;
                menuItemSchlitz.Visible = false;
                menuItemBevelShoulder.Visible = false;
                menuItemComponentAlongCut.Visible = false;
                menuItemCreateLapJoint.Visible = false;

                menuItemHeartKerf.Visible = false;
                menuItemTannerPunch.Visible = false;
                menuItemObliqueScarfJoint.Visible = false;
                menuItemRafterKerf.Visible = false;
                menuItemLogcabins.Visible = false;
                menuItemPartOffset.Visible = false;
            }
            menuItemInsertGroup.Visible = false;
            menuItemInsertWoodComponent.Visible = false;
            menuItemInsertRoundArch.Visible = false;
            menuItemObjs2D.Visible = false;
            menuItemGrid.Visible = false;
            menuItemInsert3DText.Visible = false;
            menuItemInsertRafter.Visible = false;
            menuItemPlaceAngleRafter.Visible = false;
            menuItemCollarBeams.Visible = false;
            menuItemInsertBeams.Visible = false;
            menuItemSteel.Visible = false;
            menuItemAutoMeasure.Visible = false;
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_MASS_ESTIMATION))
            {
                menuItemPlate.Visible = false;
            }
            else
            {
                mnuCreatePlate_Par.Visible = false;
                mnuCreatePlate_Pts.Visible = false;
                mnuCreatePlate_Cop.Visible = false;
                mnuCreatePlate_Pla.Visible = false;
                mnuCreateBasePlate.Visible = false;
                menuItemPlateWithWalls.Visible = false;
                menuItemCreateRoom.Visible = false;
                mnuPlateCreateHole.Visible = false;
                menuItemFlaeSpaAuf.Visible = false;
                menuItemCurvedFace.Visible = false;
                mnuPlateProcessing.Visible = false;
            }
            menuItemSaveStorey.Visible = false;
            menuItemInsertStorey.Visible = false;
            btnStoryNotiz.Visible = false;
            menuItemBuildingSections.Visible = false;
            menuItemLayer.Visible = false;
            comboBox2dLayer.Enabled = false;
            comboBoxLayer.Enabled = false;
            toolBoxCombo.Items[2].Visible = false;
            toolBoxCombo.Items[3].Visible = false;
            menuItemStartRoofAss.Visible = false;
            menueItemPartRoof.Visible = false;
            menuItemRoofOverPolygon.Visible = false;
            menuItemRoofConflate.Visible = false;
            menuItemRefLine.Visible = false;
            menuItemGridTile.Visible = false;
            menuItemRoofCurved.Visible = false;
            menuItemRoofGroundPolygon.Visible = false;
            menuItemSeparateCladding.Visible = false;
            menuItemRoofSurfaceWorkOn.Visible = false;
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_ROOFTILE_NUMBER))
            {
                menuItemRoofTileCnt.Visible = false;
            }
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_3D_DEMO))
            {
                menuItemDormers.Visible = false;
            }
            menuItemMachineSelect.Visible = false;
            if (!mSounder.IsSoundAvailable((int)SoundIds.ID_ROOFPDF_SECURITY) && !mSounder.IsSoundAvailable((int)SoundIds.ID_ROOFTILE_SECURITY) && !mSounder.IsSoundAvailable((int)SoundIds.ID_ROOFTILE_NUMBER))
            {
                menuItemMasses.Visible = false;
            }
            if (ExportItem.VisibleSubItems == 0)
                ExportItem.Visible = false;
            btnDownloadHelpVideos.Visible = false;
            btnImExpStandard.Visible = false;
            menuItemUserID.Visible = false;
            btnCALMEVEXQuickSupport.Visible = false;
            btnCheckForUpdates.Visible = false;
            menuItemSendAbbund.Visible = false;
            menuItemHelpNew.Visible = false;
        }
        catch (System.Exception exc)
        {
            Globals.AddError(exc);
        }
    }
}
