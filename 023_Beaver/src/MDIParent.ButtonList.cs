/*
 * Fills the main form's table that pairs each menu item, toolbar button and toolbar drop-down
 * button with an icon path string. fillButtonList replaces the shared mButtons field with a new
 * list and then appends entries in a fixed order: menu items first, then toolbar buttons, then the
 * buttons inside toolbar drop-downs. Each ButtonItem field is read at the moment its entry is
 * added, so the method has to run after those fields hold their controls. Many buttons share one
 * icon string, and the value slot is typed object, although every value given here is a string.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Net.Http;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Security.Authentication;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverRes;
using DevComponents.DotNetBar;
using MCppLink;
using MCppRoof;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace Beaver
{
    /// <summary>
    /// 程序主窗口
    /// </summary>
    public partial class MDIParent : Office2007Form
    {
        #region 菜单和工具条按钮加载类表
        /// <summary>
        /// 菜单和工具条按钮加载类表
        /// </summary>
        private void fillButtonList()
        {
            // A new list replaces whatever mButtons held before, so calling this method again
            // rebuilds the table instead of appending a second copy of each entry. The list does
            // not reject repeats, however. A ButtonItem added twice in the code below yields two
            // entries, and any pass over the list meets that button each time it was added.
            mButtons = new List<KeyValue<ButtonItem, object>>();
            // Each entry holds the field's current ButtonItem reference as its key and a literal
            // as its value. Every literal in this method starts with "Images.", ends with ".ico"
            // and uses dots as separators. The @ prefix changes nothing here because none of the
            // strings contains a backslash or a quote. Anyone who reads a value back must cast it
            // from object to string.
            mButtons.Add(new KeyValue<ButtonItem, object>(newProject, @"Images.OpenDlg_File_x32.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mItemOpenProjectRoot, @"Images.open_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemAllplan_Import, @"Images.Generell.Allplan_Import.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemAllplan_Export, @"Images.Generell.Allplan_Export.ico"));
            // The same print string is given again to the toolbar button tBarBtnPrint further
            // down. The menu entry and the toolbar entry therefore point at one icon, and editing
            // one literal without the other makes them differ.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPrint, @"Images.Printer_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSaveProject, @"Images.save_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSaveProjectAs, @"Images.saveAs_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDisplaySelections, @"Images.InsertGroupOnPlane.ico"));
            // This string is also given to menuItemBlattrand a few entries below. Two different
            // keys may share one value, and no uniqueness rule applies to either side of the pair.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItem2Dsettings, @"Images.Btn_PageBorderOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemWindowSettings, @"Images.Text.TextSets.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(buttonItemCurrentWindow, @"Images.New.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemTitle, @"Images.Btn_PlanHeadOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemLayout, @"Images.Btn_LayoutViewOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemBlattrand, @"Images.Btn_PageBorderOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMovePage, @"Images.Btn_PageBorder_Arr.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemViewInside, @"Images.spinGlob.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemTitleBlockManager, @"Images.TitleBlock.Btn_PlanHeadChange.ico"));
            // The toolbar PDF button tBarButtonPdf is later added with this same string, so both
            // controls stay tied to one icon file name.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPdfPrintSets, @"Images.Printer_new_PDF.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(prodatItem, @"Images.BtnListView.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(buttonItemLentghUnit, @"Images.MeasureSettings1.ico"));
            // The value here is the same literal that menuItemMeasure and menuItemMeasureMulti get
            // in the measuring group. A change to that icon name has to be repeated in all three
            // places.
            mButtons.Add(new KeyValue<ButtonItem, object>(buttonItem98, @"Images.CreateMeasure2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofSectionDrawingSetting, @"Images.ProfileDrawing.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSimpleComponentView, @"Images.CompView.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemWallMeasureSets, @"Images.Btn_ViewWall.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCeilingMeasureSets, @"Images.Btn_ViewBlanket.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDormerMeasureSets, @"Images.DormerView.ico"));
            // This is the same text-settings string that menuItemWindowSettings received above.
            // Sharing a value has no effect on the other entry, because each pair holds its own
            // copy of the reference to the literal.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPosNums, @"Images.Text.TextSets.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMatProperty, @"Images.Material_change.ico"));
            // The colours string is reused by the toolbar display-mode button btnDlmMC. That
            // toolbar button has no matching menu entry among the display-mode items that follow.
            mButtons.Add(new KeyValue<ButtonItem, object>(propertysColors, @"Images.Colours.ico"));

            #region 屋面相关按钮
            // The region groups roof-related menu entries. Only the first two take their icon from
            // the Roof segment. The third reuses the top-view string that menuNewView2D and
            // menuNew2DTop also receive.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofTileDefinition, @"Images.Roof.RoofTile.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItenRoofLayer, @"Images.Roof.Dachaufbauten.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofAreaComputing, @"Images.Btn_ViewTop2.ico"));
            #endregion
            // The roof-section string is shared by three keys in total: this button,
            // menuItemSectionDrawing and the drop-down button btnSectionDrawing.
            mButtons.Add(new KeyValue<ButtonItem, object>(btnRoofProfile, @"Images.Btn_ViewRoofSection.ico"));
            // Images.Save.ico is a different literal from the save_new string used for
            // menuItemSaveProject. It is the one reused for menuItemSaveStorey and
            // menuItemWriteBuildSection.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemAutoSave, @"Images.Save.ico"));

            // The toolbar drop-down button btnSightProperty is added later with this same
            // Generell-segment string, so the two controls share it.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemVisibleStoreys, @"Images.Generell.sichtEigenschaft.ico"));
            // The parent display-mode item and its first child both map to the texture-and-edge
            // string. The five mode strings that follow reappear in the same order for the toolbar
            // buttons btnDlmTE through btnDlmTrans. Keep both runs in step when an icon changes.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDisplayModes, @"Images.TextureAndEdge.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDisplayModeTextureEdges, @"Images.TextureAndEdge.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDisplayModeTexture, @"Images.TextureNoEdge.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDisplayModeWireFrame, @"Images.WireMod.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDisplayModeWireframeAndTexture, @"Images.WireAndTexMod.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDisplayModeTransparent, @"Images.TextureAndEdgeTrans.ico"));

            // Two settings entries share the LayoutSettings string. A reader that looks buttons up
            // by icon name would find both of them.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemGUIsettings, @"Images.LayoutSettings.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSetLayout, @"Images.LayoutSettings.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemProgrammSettings, @"Images.BtnWdowView.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPropertysGenerell, @"Images.Toolbox.ico"));

            #region 做为木制构件截面形状的圆弧造型
            // The region, named in the file for the arc shape used as a timber cross-section,
            // holds this single entry.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemTimberCrossSectionRound, @"Images.RoundProfil.ico"));
            #endregion

            // The pen-width item reuses the horizontal string that menuHorizontalItem receives a
            // few entries below.
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuShowPenWidth, @"Images.horizontal.ico"));
            // These five visibility toggles are matched later by tBarBtnAuxLineOnOff through
            // tBarBtnCeilingOnOff. The toolbar run uses the same five strings in the same order.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemAuxLineOnOff, @"Images.AuxLineOnOFF.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofConstOnOff, @"Images.ConstructOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofAreaOnOff, @"Images.AreaOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemWallOnOff, @"Images.WallOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCeilingOnOff, @"Images.Components.Balkendecke.ico"));
            // The three window-arrangement items each get their own string. btnCopyWindow after
            // them uses copy_new, which is a different literal from the Copy.ico given to
            // menuItemCopy.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuCascadeItem, @"Images.Ueberlappend.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuHorizontalItem, @"Images.horizontal.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuVertikalItem, @"Images.vertikal.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnCopyWindow, @"Images.copy_new.ico"));

            // The new-view entries map to the same strings as the drop-down buttons btnNew2DTop
            // through btnNew2DBack. menuNewView2D and menuNew2DTop share the top-view string.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuNewView2D, @"Images.Btn_ViewTop2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuNew2DTop, @"Images.Btn_ViewTop2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuNew2DLeft, @"Images.Btn_ViewLeft_P.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuNewView2DRight, @"Images.Btn_ViewRight_P.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuNew2DFront, @"Images.Btn_ViewFront_P.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuNew2DBack, @"Images.Btn_ViewBack_P.ico"));
            // The window-management string is later reused for the drop-down button
            // btnManageWindows.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemManageWindows, @"Images.BtnWdow.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemAreaView, @"Images.Plane3PMeasure.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSectionDrawing, @"Images.Btn_ViewRoofSection.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSingleCompDrawing, @"Images.Btn_View1Bauz.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCutView2, @"Images.SectDraw.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSingleWallView, @"Images.Btn_ViewWall.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCeilingView, @"Images.Btn_ViewBlanket.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDormerView, @"Images.DormerView.ico"));
            // The button field and the menu field on the next line map to the same user-view
            // string.
            mButtons.Add(new KeyValue<ButtonItem, object>(btnUserdefinedView, @"Images.mUserView.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemUserdefinedView, @"Images.mUserView.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemStairView, @"Images.Btn_ViewStair.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMultiView, @"Images.Open.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemWallChoser, @"Images.Btn_ViewWallTree2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRefresh2D, @"Images.Refresh2D.ico"));
            // The 3D-view string matches the one given to btnNew3D in the drop-down group. The
            // perspective string on the next line matches btnNewPerspective.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuNewView, @"Images.Btn3d.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPerspective, @"Images.Perspective.ico"));
            // The four zoom strings are reused by the toolbar zoom buttons. In the toolbar run,
            // the zoom-rectangle entry comes before show-all.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuZoomPlus, @"Images.MagnifyPlus.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuZoomMinus, @"Images.MagnifyMinus.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuZoomAll, @"Images.ShowAll.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuZoomRectangle, @"Images.ShowSelect.ico"));

            // The Btn_F2 string belongs to the same family as the Btn_F5, Btn_F7 and Btn_F9
            // strings used for the roof computation entries near the end of the menu part.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRebuildAll, @"Images.Btn_F2.ico"));
            // Undo and redo share their strings with tBarButtonUndo and tBarButtonRedo, so each
            // pair of menu item and toolbar button shows one icon.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemUndo, @"Images.Undo_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRedo, @"Images.Redo_new.ico"));
            // The Zapfen string is shared by this entry, menuItemCreatePeg and the toolbar-group
            // button gBarBtnEdit.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemEditCompo, @"Images.Zapfen.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCompomentTrim, @"Images.Join.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemComponentAlongCut, @"Images.TrimOut.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCreatePeg, @"Images.Zapfen.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDovetailJoint, @"Images.SwallowTPeg.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuDoveTailJointFront, @"Images.SwallowTPegFront.ico"));
            // The lap-joint parent item and its first child share the EckLaengs string. The
            // cross-lap entry after them has its own string.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemBlaetter, @"Images.EckLaengs.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCreateLapJoint, @"Images.EckLaengs.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCreateLapJointCross, @"Images.Kreuzblatt.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemLapJointKerf, @"Images.LapJoin.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemFrontSlot, @"Images.FrontSlot.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemTannerPunch, @"Images.GerberJoin.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemObliqueScarfJoint, @"Images.ScarfJoin.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemBevelShoulder, @"Images.StirnFerse.ico"));
            // menuItemKerfs and menuItemRafterKerf share the Kerf string. The heart-kerf entry
            // after them uses a separate one.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemKerfs, @"Images.Kerf.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRafterKerf, @"Images.Kerf.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemHeartKerf, @"Images.ValleyHipKerf.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSeparateParts, @"Images.SplitTimber.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemEavesNotch, @"Images.EavesBoard.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPlaning, @"Images.PlaneSimpl2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemBoardGroove, @"Images.CapBoard.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPurlinHeadProfile, @"Images.HeadProfile.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPlaceFreeMarker, @"Images.WoodMarker.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCirculatingRabbet, @"Images.rabbet.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemTrimAndNotch, @"Images.TrimAndNotch.ico"));
            // The log-cabin parent and the log-house joint item share the v1 string, and the
            // toolbar toggle tBarBtnJointsOnOff is later given it as well.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemLogcabins, @"Images.v1.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemLogHouseJoint, @"Images.v1.ico"));
            // The six boring entries each have a distinct string. None of these strings is reused
            // anywhere else in the table.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemFreeBorings, @"Images.Drill.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemBoring2Points, @"Images.Boring2P.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemVertikalBoring, @"Images.BoringVertical.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemBoringSenk, @"Images.BoringParaVert.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemBoringParaInPlane, @"Images.BoringPara.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemBoringTemplate, @"Images.BoringTemplate.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRangeVarBtn, @"Images.Components.PlaneBetweenCirca.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRangeFixBtn, @"Images.Components.PlaneBetweenFix.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemGroove, @"Images.EdgeGroove.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemEdgeGroove, @"Images.Rebate.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemChamfer, @"Images.Chamfer.ico"));
            // The PageGroove string is shared with the plate edge-notch item mnuPlateEdgeNotch.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSchlitz, @"Images.PageGroove.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSawCut, @"Images.SawCut.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemStartMark, @"Images.StartMarker.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuReviseCncUnits, @"Images.ReviseCncUnits.ico"));

            // The delete group runs from here to menuItemDeleteInRegion. Every string in it uses
            // the Delete segment except btnDelOpenRoof, which uses a top-level DelHole string, and
            // btnDelCNCText, which uses the Text segment. The first two entries share one string.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelete, @"Images.Delete.Delete.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelSingle, @"Images.Delete.Delete.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelRafter, @"Images.Delete.DeleteRafter.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelZangen, @"Images.Delete.DeleteCollars.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDelDoubles, @"Images.Delete.DelRafterDoubler.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelDormer, @"Images.Delete.DeleteDorm.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(buttonItemDelChimney, @"Images.Delete.DeleteChimney.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelRoofLight, @"Images.Delete.DeleteRoofLight.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDelOpenRoof, @"Images.DelHole.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelRoof, @"Images.Delete.DeleteRoofAss.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDelCorniceBox, @"Images.Delete.DelCornice.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDelCNCText, @"Images.Text.DelCNCText.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelHelpline, @"Images.Delete.DelAux.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDelPolygon, @"Images.Delete.allPolygonDel.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelTimConSys, @"Images.Delete.DeleteTimConSys.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelWall, @"Images.Delete.DelWalls.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDelPosMark, @"Images.Delete.DelPosMark.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDelProp, @"Images.Delete.DelPurlinConstruction.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDelFormwork, @"Images.Delete.DelCladding.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDelConsecutiveDivision, @"Images.Delete.DelRunningPartition.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDeleteInRegion, @"Images.Delete.DelRegionSelect.ico"));
            // The two copy items share Copy.ico. The copy-plane entry and the move and mirror
            // entries after them each have their own string.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCopy, @"Images.Copy.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCopyGlobal, @"Images.Copy.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCopyEbene, @"Images.CopyPlane.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMove, @"Images.move.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMirror, @"Images.Mirror.ico"));
            // The ruler string is shared with the toolbar-group button gBarBtnRule. The origin
            // string a few entries below is shared with tBarButtonOrigin.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemInfoTwoPoints, @"Images.Ruler.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSetMaterial, @"Images.Material_change.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCollisionsDetection, @"Images.Collision.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSearch, @"Images.SearchBaut.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPlacingViewOrigin, @"Images.Origin.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemHRafter, @"Images.Roof.SingleRafterZ.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMoveMeasure, @"Images.MoveObj2D.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMoveText, @"Images.Text.MoveTextFree.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSaveElem, @"Images.saveElem.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemEditProperties, @"Images.Properties.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnCopyAttributes, @"Images.CopyAttributes.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemAssignTo, @"Images.NewFromTemplate.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(buttonItemLayerInfo, @"Images.LayerInfo.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemInsertGroup, @"Images.pasteElem.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemInsertWoodComponent, @"Images.InsertTimber.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemInsertRoundArch, @"Images.RoundArch.ico"));
            // Guide-line strings repeat across this run. HelpLine, AuxiliaryLine and CLine2D map
            // to StraightGuide, while AuxDist and Line2D map to PointGuide. gBarBtnGuideLine also
            // uses StraightGuide.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemHelpLine, @"Images.StraightGuide.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemAuxiliaryLine, @"Images.StraightGuide.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemAuxDist, @"Images.PointGuide.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemObjs2D, @"Images.conLine2D.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCLine2D, @"Images.StraightGuide.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemLine2D, @"Images.PointGuide.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPolyline2D, @"Images.polyline2D.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRect2D, @"Images.rect2D.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPolygon2D, @"Images.polygon2D.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCircle2D, @"Images.circle2D.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCurve2D, @"Images.curve2D.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemTrimLines2D, @"Images.TrimLines.ico"));
            // menuItemMeasure and menuItemMeasureMulti share CreateMeasure2, as buttonItem98 does
            // earlier. The toolbar-group text button gBarBtnText uses CreateMeasure without the 2,
            // which is a separate literal.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMeasure, @"Images.CreateMeasure2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMeasureSingle, @"Images.FreeMeasure.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMeasureMulti, @"Images.CreateMeasure2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemAutoMeasure, @"Images.AutoText.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemGrid, @"Images.Grid.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemText, @"Images.Text.Text.ico"));
            // The wall item uses Wall.Wall.ico, while the toolbar-group button gBarBtnWall uses
            // Wall.InsertWall.ico. Both sit under the Wall segment but are different strings.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemWall, @"Images.Wall.Wall.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemInsertRafter, @"Images.Roof.InsertRafter.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPlaceAngleRafter, @"Images.Roof.HipRafter.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCollarBeams, @"Images.Roof.InsertCollars.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemInsertBeams, @"Images.JoistCeiling.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSteel, @"Images.InsertSteel.ico"));

            // The InsertSteel string is given to three keys: menuItemSteel above, this item and
            // gBarBtnSteel in the toolbar group.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemInsertSteelComp, @"Images.InsertSteel.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemTimConSys, @"Images.TimConSys.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemStrongTieConnection, @"Images.Btn_StrongTieCon.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPlate, @"Images.Plate.ico"));
            // The parametric plate item reuses the Plate string of menuItemPlate, which
            // gBarBtnPlate also receives. The other plate-creation items each have their own
            // string.
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuCreatePlate_Par, @"Images.Plate.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuCreatePlate_Pts, @"Images.Plane3P.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuCreatePlate_Cop, @"Images.CopySurface.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuCreatePlate_Pla, @"Images.Plate_Pla.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuCreateBasePlate, @"Images.BasePlate.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuPolyWizard, @"Images.PolyWizard.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCreateRoom, @"Images.Wall.BasePlateRooms.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuPlateCreateHole, @"Images.Hole.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemFlaeSpaAuf, @"Images.Roof.GlassFields.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCreCurvSheet, @"Images.Roof.CurvedSheets.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemCurvedFace, @"Images.Roof.CurvedFace.ico"));

            // The plate-polygon editing items map to Poly- and MovePolyEdge strings. These are
            // top-level literals, distinct from the Roof.MovePolyEdge strings used for roof
            // surfaces further on.
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuAddPlatePoint, @"Images.PolyAdd.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuRemovePlatePoint, @"Images.PolyDel.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuMovePlatePoint, @"Images.PolyMove.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuMovePlateEdge, @"Images.MovePolyEdge.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuMovePlateSubEdge, @"Images.MovePolyEdge2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuBevelPlateEdge, @"Images.AuxLineAngle.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemPlateWithWalls, @"Images.BasePlateWalls.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuPlateRounding, @"Images.PolyRounding.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuPlateEdgeNotch, @"Images.PageGroove.ico"));

            // The Toolbox string is shared by three keys: this item, menuItemPropertysGenerell and
            // the toolbar-group button gBarBtnCopy.
            mButtons.Add(new KeyValue<ButtonItem, object>(mnuPlateProcessing, @"Images.Toolbox.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSaveStorey, @"Images.Save.ico"));
            // The storey note button and the building note button, two lines below, share the
            // Notiz string.
            mButtons.Add(new KeyValue<ButtonItem, object>(btnStoryNotiz, @"Images.Notiz.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemWriteBuildSection, @"Images.Save.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnBuildingNotiz, @"Images.Notiz.ico"));
            // Btn_ViewTop, without the 2, is used here and by gBarBtnRoof. It is a different
            // literal from the Btn_ViewTop2 string used for the 2D top views.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemStartRoofAss, @"Images.Btn_ViewTop.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemProfileChange, @"Images.Roof.AlterProfile.ico"));
            // menueItemPartRoof and menuItemAddExRoof share the RoofAddOn string.
            // menuItemEavesPoint and menuItemModifyfindEavesPoint share AlterEave.
            mButtons.Add(new KeyValue<ButtonItem, object>(menueItemPartRoof, @"Images.Roof.RoofAddOn.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofMain, @"Images.Roof.RoofMain.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemVergeRoof, @"Images.Roof.RoofVerge.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemHipRoof, @"Images.Roof.RoofHip.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemAddExRoof, @"Images.Roof.RoofAddOn.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofOverPolygon, @"Images.Roof.PolyRoof.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemEavesPoint, @"Images.Roof.AlterEave.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemEavesOffsetCreate, @"Images.Roof.AlterEaveOffset.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemEavesPointCreate, @"Images.Roof.AlterEaveNewPoint.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemModifyfindEavesPoint, @"Images.Roof.AlterEave.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofConflate, @"Images.Roof.MergeRoof.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRefLine, @"Images.Roof.EditRefLine.ico"));
            // The grid-tile item reuses the roof-tile string of menuItemRoofTileDefinition. The
            // two tile-count items after it share RoofTile2.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemGridTile, @"Images.Roof.RoofTile.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofTileCnt, @"Images.Roof.RoofTile2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemComputeRoofTileCnt, @"Images.Roof.RoofTile2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemEditComputeRoofTile, @"Images.Roof.EditRoofTile.ico"));
            // The surface-editing parent and its add-point child share AddPolyPt. The move-point
            // and move-edge children each have their own Roof-segment string.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofSurfaceWorkOn, @"Images.Roof.AddPolyPt.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSurfacePointAdd, @"Images.Roof.AddPolyPt.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSurfacePointMove, @"Images.Roof.MovePolyPt.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSurfaceEdgeMove, @"Images.Roof.MovePolyEdge.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSurfaceEdgeMovePart, @"Images.Roof.MovePolyEdgePart.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofEdgeLine, @"Images.Roof.ChangeEdgeT.ico"));

            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofCurved, @"Images.Roof.RoofCurved.ico"));
            // The trimmer and dormer items use strings with a second segment under Roof.
            // gBarBtnTrimmer and gBarBtnDormer are later added with the same two strings.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemReplacings, @"Images.Roof.Trimmer.TrimmerDorm.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemDormers, @"Images.Roof.Dormers.SaddleDorm.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemRoofGroundPolygon, @"Images.Plane4P.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemSeparateCladding, @"Images.Roof.SeparateCladding.ico"));
            // The three roof computation items map to the Btn_F5, Btn_F7 and Btn_F9 strings.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemComputeRoofStructure, @"Images.Btn_F5.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemComputeBattens, @"Images.Btn_F7.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemComputeRoofAreas, @"Images.Btn_F9.ico"));

            // The machine and list entries are the last menu items. The pairs that follow are
            // toolbar buttons, starting with tBarBtnNew, which reuses the new-project string.
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMachineSelect, @"Images.Machine.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(menuItemMasses, @"Images.ListIcon.ico"));
            //工具条上按钮
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnNew, @"Images.OpenDlg_File_x32.ico"));
            // Open, save, save-as and print on the toolbar reuse the literals given to the
            // matching menu items, so both stay on one icon name.
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnOpen, @"Images.open_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnSave, @"Images.save_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnSaveAs, @"Images.saveAs_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnPrint, @"Images.Printer_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarButtonPdf, @"Images.Printer_new_PDF.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnZoomPlus, @"Images.MagnifyPlus.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnZoomMinus, @"Images.MagnifyMinus.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnZoomRect, @"Images.ShowSelect.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnShowAll, @"Images.ShowAll.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarButtonUndo, @"Images.Undo_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarButtonRedo, @"Images.Redo_new.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarButtonOrigin, @"Images.Origin.ico"));
            // The display-mode drop-down on the toolbar and its first child share the
            // texture-and-edge string, matching how the menu parent and its first child are set
            // up.
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnDisplayMode, @"Images.TextureAndEdge.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDlmTE, @"Images.TextureAndEdge.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDlmT, @"Images.TextureNoEdge.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDlmW, @"Images.WireMod.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDlmWT, @"Images.WireAndTexMod.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDlmTrans, @"Images.TextureAndEdgeTrans.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnDlmMC, @"Images.Colours.ico"));
            // These toggles repeat the strings and order of the menu visibility toggles from
            // menuItemAuxLineOnOff to menuItemCeilingOnOff.
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnAuxLineOnOff, @"Images.AuxLineOnOFF.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnRoofConstOnOff, @"Images.ConstructOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnRoofAreaOnOff, @"Images.AreaOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnWallOnOff, @"Images.WallOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnCeilingOnOff, @"Images.Components.Balkendecke.ico"));

            // The manual toggle and gBarBtnSelect share the Select string. The joints toggle uses
            // the v1 string from the log-house items.
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnManualOnOff, @"Images.Select.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(tBarBtnJointsOnOff, @"Images.v1.ico"));

            // The gBar buttons mostly reuse strings from insert menu items. For example,
            // gBarBtnSparren pairs with the InsertRafter string of menuItemInsertRafter,
            // gBarBtnZangen with InsertCollars and gBarBtnGsKb with HipRafter.
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnSelect, @"Images.Select.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnWall, @"Images.Wall.InsertWall.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnPlate, @"Images.Plate.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnRoof, @"Images.Btn_ViewTop.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnTrimmer, @"Images.Roof.Trimmer.TrimmerDorm.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnDormer, @"Images.Roof.Dormers.SaddleDorm.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnEditPoly, @"Images.Polyedit.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnSparren, @"Images.Roof.InsertRafter.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnZangen, @"Images.Roof.InsertCollars.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnGsKb, @"Images.Roof.HipRafter.ico"));
            // The timber, round-arch and joist-ceiling strings here are the ones given to
            // menuItemInsertWoodComponent, menuItemInsertRoundArch and menuItemInsertBeams.
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnBundholz, @"Images.InsertTimber.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnRoundArch, @"Images.RoundArch.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnBalkenlage, @"Images.JoistCeiling.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnGuideLine, @"Images.StraightGuide.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnEdit, @"Images.Zapfen.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnDel, @"Images.Delete.Delete.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnCopy, @"Images.Toolbox.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnText, @"Images.CreateMeasure.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnRule, @"Images.Ruler.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(gBarBtnSteel, @"Images.InsertSteel.ico"));

            //工具条中下拉菜单按钮
            mButtons.Add(new KeyValue<ButtonItem, object>(btnSightProperty, @"Images.Generell.sichtEigenschaft.ico"));
            // The drop-down view buttons map to the same strings as the matching new-view menu
            // items.
            mButtons.Add(new KeyValue<ButtonItem, object>(btnNew3D, @"Images.Btn3d.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnNew2DTop, @"Images.Btn_ViewTop2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnNew2DLeft, @"Images.Btn_ViewLeft_P.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnNew2DRight, @"Images.Btn_ViewRight_P.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnNew2DFront, @"Images.Btn_ViewFront_P.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnNew2DBack, @"Images.Btn_ViewBack_P.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnNewPerspective, @"Images.Perspective.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnManageWindows, @"Images.BtnWdow.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnNewAreaView, @"Images.Plane3PMeasure.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnSectionDrawing, @"Images.Btn_ViewRoofSection.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnSingleCompDrawing, @"Images.Btn_View1Bauz.ico"));
            // Btn_View1Baut and Btn_View1Bauz, used for btnSingleCompDrawing on the line above,
            // differ by one letter. They are separate literals, so changing one does not affect
            // the other.
            mButtons.Add(new KeyValue<ButtonItem, object>(btn3DCompView, @"Images.Btn_View1Baut.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnCutView, @"Images.SectDraw.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnSingleWallView, @"Images.Btn_ViewWall.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnSingleCeilingView, @"Images.Btn_ViewBlanket.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnSingleDormerView, @"Images.DormerView.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnUserdefinedView, @"Images.mUserView.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnMultiView, @"Images.Open.ico"));
            // btnWallChooser and menuItemWallChoser are spelled differently but get the same
            // string. Searching for one field name will not find the other.
            mButtons.Add(new KeyValue<ButtonItem, object>(btnWallChooser, @"Images.Btn_ViewWallTree2.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnStairpartsView, @"Images.Btn_ViewStair.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnRefresh2D, @"Images.Refresh2D.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnSchriftfeld, @"Images.Btn_PlanHeadOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnLayout, @"Images.Btn_PageBorderOnOff.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnBlattrand, @"Images.Btn_LayoutViewOnOff.ico"));

            // The move-sheet and back-view buttons reuse the strings of menuItemMovePage and
            // menuItemViewInside.
            mButtons.Add(new KeyValue<ButtonItem, object>(btnMoveSheet, @"Images.Btn_PageBorder_Arr.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnBackView, @"Images.spinGlob.ico"));

            // The four pick-point buttons use strings that appear only in this group, with no menu
            // item paired to them in the table.
            mButtons.Add(new KeyValue<ButtonItem, object>(btnPickEndpoint, @"Images.PickEndpoint.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnPickCenterpoint, @"Images.PickCenterpoint.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnPickInterpoint, @"Images.PickInterpoint.ico"));
            mButtons.Add(new KeyValue<ButtonItem, object>(btnPickEdgepoint, @"Images.PickEdgepoint.ico"));
            // This is the last pair added. Entries appended after it follow it in list order,
            // because a List keeps its insertion order.
            mButtons.Add(new KeyValue<ButtonItem, object>(btnMoveOrtho, @"Images.AuxLinePlumb.ico"));
        }
        #endregion
    }
}
