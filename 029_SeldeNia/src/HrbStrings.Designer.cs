namespace SeldeNia {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class HrbStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal HrbStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SeldeNia.HrbStrings", typeof(HrbStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddPoly {
            get {
                return ResourceManager.GetString("AddPoly", resourceCulture);
            }
        }
        
        internal static string akt {
            get {
                return ResourceManager.GetString("akt", resourceCulture);
            }
        }
        
        internal static string AllLayers {
            get {
                return ResourceManager.GetString("AllLayers", resourceCulture);
            }
        }
        
        internal static string Angle {
            get {
                return ResourceManager.GetString("Angle", resourceCulture);
            }
        }
        
        internal static string Aper_Placard {
            get {
                return ResourceManager.GetString("Aper_Placard", resourceCulture);
            }
        }
        
        internal static string ApertureParam {
            get {
                return ResourceManager.GetString("ApertureParam", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Arc {
            get {
                object obj = ResourceManager.GetObject("Arc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Arc1 {
            get {
                return ResourceManager.GetString("Arc1", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ArcBottom {
            get {
                object obj = ResourceManager.GetObject("ArcBottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArcLeft {
            get {
                object obj = ResourceManager.GetObject("ArcLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArcRight {
            get {
                object obj = ResourceManager.GetObject("ArcRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Assert {
            get {
                return ResourceManager.GetString("Assert", resourceCulture);
            }
        }
        
        internal static string AssertPlacePoint {
            get {
                return ResourceManager.GetString("AssertPlacePoint", resourceCulture);
            }
        }
        
        internal static string AssertRefPoint {
            get {
                return ResourceManager.GetString("AssertRefPoint", resourceCulture);
            }
        }
        
        internal static string AssertSelektion {
            get {
                return ResourceManager.GetString("AssertSelektion", resourceCulture);
            }
        }
        
        internal static string attached {
            get {
                return ResourceManager.GetString("attached", resourceCulture);
            }
        }
        
        internal static string aw {
            get {
                return ResourceManager.GetString("aw", resourceCulture);
            }
        }
        
        internal static string axisMeasure {
            get {
                return ResourceManager.GetString("axisMeasure", resourceCulture);
            }
        }
        
        internal static string axisMeasureCa {
            get {
                return ResourceManager.GetString("axisMeasureCa", resourceCulture);
            }
        }
        
        internal static string backCut {
            get {
                return ResourceManager.GetString("backCut", resourceCulture);
            }
        }
        
        internal static string BasicOutWall {
            get {
                return ResourceManager.GetString("BasicOutWall", resourceCulture);
            }
        }
        
        internal static string Batten {
            get {
                return ResourceManager.GetString("Batten", resourceCulture);
            }
        }
        
        internal static string Battens {
            get {
                return ResourceManager.GetString("Battens", resourceCulture);
            }
        }
        
        internal static string Bauteile {
            get {
                return ResourceManager.GetString("Bauteile", resourceCulture);
            }
        }
        
        internal static string Beam {
            get {
                return ResourceManager.GetString("Beam", resourceCulture);
            }
        }
        
        internal static string BeamCeiling {
            get {
                return ResourceManager.GetString("BeamCeiling", resourceCulture);
            }
        }
        
        internal static string BlowHole {
            get {
                return ResourceManager.GetString("BlowHole", resourceCulture);
            }
        }
        
        internal static string Board {
            get {
                return ResourceManager.GetString("Board", resourceCulture);
            }
        }
        
        internal static string Boards {
            get {
                return ResourceManager.GetString("Boards", resourceCulture);
            }
        }
        
        internal static string Bohrung {
            get {
                return ResourceManager.GetString("Bohrung", resourceCulture);
            }
        }
        
        internal static string CancelSave {
            get {
                return ResourceManager.GetString("CancelSave", resourceCulture);
            }
        }
        
        internal static string Cancle {
            get {
                return ResourceManager.GetString("Cancle", resourceCulture);
            }
        }
        
        internal static string CantDelGroup {
            get {
                return ResourceManager.GetString("CantDelGroup", resourceCulture);
            }
        }
        
        internal static string change {
            get {
                return ResourceManager.GetString("change", resourceCulture);
            }
        }
        
        internal static string ChangeNameReSave {
            get {
                return ResourceManager.GetString("ChangeNameReSave", resourceCulture);
            }
        }
        
        internal static string ChangeSingleWallType {
            get {
                return ResourceManager.GetString("ChangeSingleWallType", resourceCulture);
            }
        }
        
        internal static string ChangeÜbernommen {
            get {
                return ResourceManager.GetString("ChangeÜbernommen", resourceCulture);
            }
        }
        
        internal static string ChangeWallTyp {
            get {
                return ResourceManager.GetString("ChangeWallTyp", resourceCulture);
            }
        }
        
        internal static string ChooseFirstPoint {
            get {
                return ResourceManager.GetString("ChooseFirstPoint", resourceCulture);
            }
        }
        
        internal static string ChooseSecondPoint {
            get {
                return ResourceManager.GetString("ChooseSecondPoint", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Circle {
            get {
                object obj = ResourceManager.GetObject("Circle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Circle1 {
            get {
                return ResourceManager.GetString("Circle1", resourceCulture);
            }
        }
        
        internal static string Cladding {
            get {
                return ResourceManager.GetString("Cladding", resourceCulture);
            }
        }
        
        internal static string Click {
            get {
                return ResourceManager.GetString("Click", resourceCulture);
            }
        }
        
        internal static string ClickAdd {
            get {
                return ResourceManager.GetString("ClickAdd", resourceCulture);
            }
        }
        
        internal static string ClickExt {
            get {
                return ResourceManager.GetString("ClickExt", resourceCulture);
            }
        }
        
        internal static string ClickInNothing {
            get {
                return ResourceManager.GetString("ClickInNothing", resourceCulture);
            }
        }
        
        internal static string ClickRight {
            get {
                return ResourceManager.GetString("ClickRight", resourceCulture);
            }
        }
        
        internal static string ComputeIsRunning {
            get {
                return ResourceManager.GetString("ComputeIsRunning", resourceCulture);
            }
        }
        
        internal static string ConnectionExists {
            get {
                return ResourceManager.GetString("ConnectionExists", resourceCulture);
            }
        }
        
        internal static string ConnectionName {
            get {
                return ResourceManager.GetString("ConnectionName", resourceCulture);
            }
        }
        
        internal static string ConnectionNotDefined {
            get {
                return ResourceManager.GetString("ConnectionNotDefined", resourceCulture);
            }
        }
        
        internal static string ConnectionStud {
            get {
                return ResourceManager.GetString("ConnectionStud", resourceCulture);
            }
        }
        
        internal static string ConnectionStudsOnlyCanEditInStudlayers {
            get {
                return ResourceManager.GetString("ConnectionStudsOnlyCanEditInStudlayers", resourceCulture);
            }
        }
        
        internal static string ConnectionType {
            get {
                return ResourceManager.GetString("ConnectionType", resourceCulture);
            }
        }
        
        internal static string conSysWork {
            get {
                return ResourceManager.GetString("conSysWork", resourceCulture);
            }
        }
        
        internal static string ConvertWalls {
            get {
                return ResourceManager.GetString("ConvertWalls", resourceCulture);
            }
        }
        
        internal static string CordnerImpExp {
            get {
                return ResourceManager.GetString("CordnerImpExp", resourceCulture);
            }
        }

        internal static string CornerStud1 {
            get {
                return ResourceManager.GetString("CornerStud1", resourceCulture);
            }
        }
        
        internal static string CornerStud2 {
            get {
                return ResourceManager.GetString("CornerStud2", resourceCulture);
            }
        }

        internal static string CornerType {
            get {
                return ResourceManager.GetString("CornerType", resourceCulture);
            }
        }
        
        internal static string CreateAllComp {
            get {
                return ResourceManager.GetString("CreateAllComp", resourceCulture);
            }
        }
        
        internal static string CreateAllPartitin {
            get {
                return ResourceManager.GetString("CreateAllPartitin", resourceCulture);
            }
        }
        
        internal static string CreateAperture {
            get {
                return ResourceManager.GetString("CreateAperture", resourceCulture);
            }
        }
        
        internal static string CreateCeiling {
            get {
                return ResourceManager.GetString("CreateCeiling", resourceCulture);
            }
        }
        
        internal static string CreateConnection {
            get {
                return ResourceManager.GetString("CreateConnection", resourceCulture);
            }
        }
        
        internal static string CreateCornerSystem {
            get {
                return ResourceManager.GetString("CreateCornerSystem", resourceCulture);
            }
        }
        
        internal static string createExchangeCaption {
            get {
                return ResourceManager.GetString("createExchangeCaption", resourceCulture);
            }
        }
        
        internal static string createExchangeText {
            get {
                return ResourceManager.GetString("createExchangeText", resourceCulture);
            }
        }
        
        internal static string CreatePartition {
            get {
                return ResourceManager.GetString("CreatePartition", resourceCulture);
            }
        }
        
        internal static string CreatePurlinStud {
            get {
                return ResourceManager.GetString("CreatePurlinStud", resourceCulture);
            }
        }
        
        internal static string CreateSinglePartition {
            get {
                return ResourceManager.GetString("CreateSinglePartition", resourceCulture);
            }
        }
        
        internal static string createWall {
            get {
                return ResourceManager.GetString("createWall", resourceCulture);
            }
        }
        
        internal static string CreBlowHole {
            get {
                return ResourceManager.GetString("CreBlowHole", resourceCulture);
            }
        }
        
        internal static string CreInsul {
            get {
                return ResourceManager.GetString("CreInsul", resourceCulture);
            }
        }
        
        internal static string CreInsulFreePoly {
            get {
                return ResourceManager.GetString("CreInsulFreePoly", resourceCulture);
            }
        }
        
        internal static string CreInsulStorey {
            get {
                return ResourceManager.GetString("CreInsulStorey", resourceCulture);
            }
        }
        
        internal static string CreNogging {
            get {
                return ResourceManager.GetString("CreNogging", resourceCulture);
            }
        }
        
        internal static string CreNoggingSingle {
            get {
                return ResourceManager.GetString("CreNoggingSingle", resourceCulture);
            }
        }
        
        internal static string CuSolidWalls {
            get {
                return ResourceManager.GetString("CuSolidWalls", resourceCulture);
            }
        }

        internal static string CutCorner {
            get {
                return ResourceManager.GetString("CutCorner", resourceCulture);
            }
        }

        internal static string CutCorners {
            get {
                return ResourceManager.GetString("CutCorners", resourceCulture);
            }
        }

        internal static string CutT {
            get {
                return ResourceManager.GetString("CutT", resourceCulture);
            }
        }

        internal static string CutWall {
            get {
                return ResourceManager.GetString("CutWall", resourceCulture);
            }
        }
        
        internal static string CutWallsInStorey {
            get {
                return ResourceManager.GetString("CutWallsInStorey", resourceCulture);
            }
        }
        
        internal static string Def {
            get {
                return ResourceManager.GetString("Def", resourceCulture);
            }
        }
        
        internal static string Def_Not_to_Del {
            get {
                return ResourceManager.GetString("Def_Not_to_Del", resourceCulture);
            }
        }
        
        internal static string Def_to_Del {
            get {
                return ResourceManager.GetString("Def_to_Del", resourceCulture);
            }
        }
        
        internal static string DefExp {
            get {
                return ResourceManager.GetString("DefExp", resourceCulture);
            }
        }
        
        internal static string DefImp {
            get {
                return ResourceManager.GetString("DefImp", resourceCulture);
            }
        }
        
        internal static string DefineCornerSystem {
            get {
                return ResourceManager.GetString("DefineCornerSystem", resourceCulture);
            }
        }
        
        internal static string DefinitionDel {
            get {
                return ResourceManager.GetString("DefinitionDel", resourceCulture);
            }
        }
        
        internal static string DelAllAp {
            get {
                return ResourceManager.GetString("DelAllAp", resourceCulture);
            }
        }
        
        internal static string DelAllDefinitions {
            get {
                return ResourceManager.GetString("DelAllDefinitions", resourceCulture);
            }
        }
        
        internal static string DelByBuildSec {
            get {
                return ResourceManager.GetString("DelByBuildSec", resourceCulture);
            }
        }
        
        internal static string DelByStorey {
            get {
                return ResourceManager.GetString("DelByStorey", resourceCulture);
            }
        }
        
        internal static string DelCeilAperture {
            get {
                return ResourceManager.GetString("DelCeilAperture", resourceCulture);
            }
        }
        
        internal static string DelCornDefFromWallDef {
            get {
                return ResourceManager.GetString("DelCornDefFromWallDef", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string DeleteAllWalls {
            get {
                return ResourceManager.GetString("DeleteAllWalls", resourceCulture);
            }
        }
        
        internal static string DeleteAperture {
            get {
                return ResourceManager.GetString("DeleteAperture", resourceCulture);
            }
        }
        
        internal static string DeleteConnection {
            get {
                return ResourceManager.GetString("DeleteConnection", resourceCulture);
            }
        }
        
        internal static string DeleteConnectionRealy {
            get {
                return ResourceManager.GetString("DeleteConnectionRealy", resourceCulture);
            }
        }

        internal static string DeleteMarking {
            get {
                return ResourceManager.GetString("DeleteMarking", resourceCulture);
            }
        }
        
        internal static string DeletePartition {
            get {
                return ResourceManager.GetString("DeletePartition", resourceCulture);
            }
        }
        
        internal static string DeleteSingleWall {
            get {
                return ResourceManager.GetString("DeleteSingleWall", resourceCulture);
            }
        }
        
        internal static string DeleteValues {
            get {
                return ResourceManager.GetString("DeleteValues", resourceCulture);
            }
        }
        
        internal static string DeleteWall {
            get {
                return ResourceManager.GetString("DeleteWall", resourceCulture);
            }
        }
        
        internal static string DelOldName {
            get {
                return ResourceManager.GetString("DelOldName", resourceCulture);
            }
        }
        
        internal static string DelSingleAp {
            get {
                return ResourceManager.GetString("DelSingleAp", resourceCulture);
            }
        }
        
        internal static string difWallTypsSelected {
            get {
                return ResourceManager.GetString("difWallTypsSelected", resourceCulture);
            }
        }
        
        internal static string Door {
            get {
                return ResourceManager.GetString("Door", resourceCulture);
            }
        }
        
        internal static string DoorBetweenPoint {
            get {
                return ResourceManager.GetString("DoorBetweenPoint", resourceCulture);
            }
        }
        
        internal static string DoorFree {
            get {
                return ResourceManager.GetString("DoorFree", resourceCulture);
            }
        }
        
        internal static string DoorWithDialog {
            get {
                return ResourceManager.GetString("DoorWithDialog", resourceCulture);
            }
        }
        
        internal static string DoYouWantToSaveChanges {
            get {
                return ResourceManager.GetString("DoYouWantToSaveChanges", resourceCulture);
            }
        }
        
        internal static string Druecker {
            get {
                return ResourceManager.GetString("Druecker", resourceCulture);
            }
        }
        
        internal static string EditAperture {
            get {
                return ResourceManager.GetString("EditAperture", resourceCulture);
            }
        }
        
        internal static string EditCeiling {
            get {
                return ResourceManager.GetString("EditCeiling", resourceCulture);
            }
        }
        
        internal static string EditDoor {
            get {
                return ResourceManager.GetString("EditDoor", resourceCulture);
            }
        }
        
        internal static string EditLayerFromSingleWall {
            get {
                return ResourceManager.GetString("EditLayerFromSingleWall", resourceCulture);
            }
        }
        
        internal static string EditLayerImpExp {
            get {
                return ResourceManager.GetString("EditLayerImpExp", resourceCulture);
            }
        }
        
        internal static string EditLayerSettings {
            get {
                return ResourceManager.GetString("EditLayerSettings", resourceCulture);
            }
        }
        
        internal static string EditPlugSocket {
            get {
                return ResourceManager.GetString("EditPlugSocket", resourceCulture);
            }
        }
        
        internal static string editPolyEdgeType {
            get {
                return ResourceManager.GetString("editPolyEdgeType", resourceCulture);
            }
        }
        
        internal static string EditSingleWallType {
            get {
                return ResourceManager.GetString("EditSingleWallType", resourceCulture);
            }
        }
        
        internal static string EditWalls {
            get {
                return ResourceManager.GetString("EditWalls", resourceCulture);
            }
        }
        
        internal static string EditWallType {
            get {
                return ResourceManager.GetString("EditWallType", resourceCulture);
            }
        }
        
        internal static string EditWindow {
            get {
                return ResourceManager.GetString("EditWindow", resourceCulture);
            }
        }
        
        internal static string Elements {
            get {
                return ResourceManager.GetString("Elements", resourceCulture);
            }
        }
        
        internal static string endCommandQuest {
            get {
                return ResourceManager.GetString("endCommandQuest", resourceCulture);
            }
        }
        
        internal static string Endpoint {
            get {
                return ResourceManager.GetString("Endpoint", resourceCulture);
            }
        }
        
        internal static string EndSpace {
            get {
                return ResourceManager.GetString("EndSpace", resourceCulture);
            }
        }
        
        internal static string endX {
            get {
                return ResourceManager.GetString("endX", resourceCulture);
            }
        }
        
        internal static string endY {
            get {
                return ResourceManager.GetString("endY", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Enlargement {
            get {
                object obj = ResourceManager.GetObject("Enlargement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EnlargementParam {
            get {
                return ResourceManager.GetString("EnlargementParam", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string Exchanger {
            get {
                return ResourceManager.GetString("Exchanger", resourceCulture);
            }
        }
        
        internal static string Exp {
            get {
                return ResourceManager.GetString("Exp", resourceCulture);
            }
        }
        
        internal static string ExtraStud1 {
            get {
                return ResourceManager.GetString("ExtraStud1", resourceCulture);
            }
        }
        
        internal static string ExtraStud2 {
            get {
                return ResourceManager.GetString("ExtraStud2", resourceCulture);
            }
        }
        
        internal static string Filler {
            get {
                return ResourceManager.GetString("Filler", resourceCulture);
            }
        }
        
        internal static string FillerBeam {
            get {
                return ResourceManager.GetString("FillerBeam", resourceCulture);
            }
        }
        
        internal static string Fix_P1_AxisX {
            get {
                return ResourceManager.GetString("Fix_P1_AxisX", resourceCulture);
            }
        }
        
        internal static string Fix_P2_AxisX {
            get {
                return ResourceManager.GetString("Fix_P2_AxisX", resourceCulture);
            }
        }
        
        internal static string Fix_Z_Positiv {
            get {
                return ResourceManager.GetString("Fix_Z_Positiv", resourceCulture);
            }
        }
        
        internal static string FixPlacePoint {
            get {
                return ResourceManager.GetString("FixPlacePoint", resourceCulture);
            }
        }
        
        internal static string FixRefPoint {
            get {
                return ResourceManager.GetString("FixRefPoint", resourceCulture);
            }
        }
        
        internal static string Flügelreihe {
            get {
                return ResourceManager.GetString("Flügelreihe", resourceCulture);
            }
        }
        
        internal static string FrageNeuAnlegen {
            get {
                return ResourceManager.GetString("FrageNeuAnlegen", resourceCulture);
            }
        }
        
        internal static string GetSurfaces {
            get {
                return ResourceManager.GetString("GetSurfaces", resourceCulture);
            }
        }
        
        internal static string GiveName {
            get {
                return ResourceManager.GetString("GiveName", resourceCulture);
            }
        }
        
        internal static string goBack {
            get {
                return ResourceManager.GetString("goBack", resourceCulture);
            }
        }
        
        internal static string GroupExists {
            get {
                return ResourceManager.GetString("GroupExists", resourceCulture);
            }
        }
        
        internal static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }
        
        internal static string Hilfsflaeche {
            get {
                return ResourceManager.GetString("Hilfsflaeche", resourceCulture);
            }
        }
        
        internal static string Hip {
            get {
                return ResourceManager.GetString("Hip", resourceCulture);
            }
        }
        
        internal static string Holzmassiv {
            get {
                return ResourceManager.GetString("Holzmassiv", resourceCulture);
            }
        }
        
        internal static string Horizontal {
            get {
                return ResourceManager.GetString("Horizontal", resourceCulture);
            }
        }
        
        internal static string HRB {
            get {
                return ResourceManager.GetString("HRB", resourceCulture);
            }
        }
        
        internal static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        internal static string InnerWall {
            get {
                return ResourceManager.GetString("InnerWall", resourceCulture);
            }
        }
        
        internal static string InputName {
            get {
                return ResourceManager.GetString("InputName", resourceCulture);
            }
        }
        
        internal static string InsertAllValues {
            get {
                return ResourceManager.GetString("InsertAllValues", resourceCulture);
            }
        }
        
        internal static string Insul {
            get {
                return ResourceManager.GetString("Insul", resourceCulture);
            }
        }
        
        internal static string isInList {
            get {
                return ResourceManager.GetString("isInList", resourceCulture);
            }
        }
        
        internal static string iw {
            get {
                return ResourceManager.GetString("iw", resourceCulture);
            }
        }
        
        internal static string Joint {
            get {
                return ResourceManager.GetString("Joint", resourceCulture);
            }
        }
        
        internal static string KeinSchnitt {
            get {
                return ResourceManager.GetString("KeinSchnitt", resourceCulture);
            }
        }
        
        internal static string Ladeplan {
            get {
                return ResourceManager.GetString("Ladeplan", resourceCulture);
            }
        }
        
        internal static string LapJoinPlateRafter {
            get {
                return ResourceManager.GetString("LapJoinPlateRafter", resourceCulture);
            }
        }
        
                internal static string LapJoinPlateRafterSel {
            get {
                return ResourceManager.GetString("LapJoinPlateRafterSel", resourceCulture);
            }
        }
        
        internal static string LapJointSummerSill {
            get {
                return ResourceManager.GetString("LapJointSummerSill", resourceCulture);
            }
        }
        
        internal static string LapJointSummerSillSingle {
            get {
                return ResourceManager.GetString("LapJointSummerSillSingle", resourceCulture);
            }
        }
        
        internal static string last {
            get {
                return ResourceManager.GetString("last", resourceCulture);
            }
        }
        
        internal static string LayerName {
            get {
                return ResourceManager.GetString("LayerName", resourceCulture);
            }
        }
        
        internal static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }
        
        internal static string Lintel {
            get {
                return ResourceManager.GetString("Lintel", resourceCulture);
            }
        }
        
        internal static string LogCabin {
            get {
                return ResourceManager.GetString("LogCabin", resourceCulture);
            }
        }
        
        internal static string LogcabinParam {
            get {
                return ResourceManager.GetString("LogcabinParam", resourceCulture);
            }
        }
        
        internal static string longClick {
            get {
                return ResourceManager.GetString("longClick", resourceCulture);
            }
        }
        
        internal static string makePackets {
            get {
                return ResourceManager.GetString("makePackets", resourceCulture);
            }
        }

        internal static string Marking {
            get {
                return ResourceManager.GetString("Marking", resourceCulture);
            }
        }
        
        internal static string MovePoly {
            get {
                return ResourceManager.GetString("MovePoly", resourceCulture);
            }
        }
        
        internal static string MovePolyEdge {
            get {
                return ResourceManager.GetString("MovePolyEdge", resourceCulture);
            }
        }
        
        internal static string MovePolyEdgePart {
            get {
                return ResourceManager.GetString("MovePolyEdgePart", resourceCulture);
            }
        }
        
        internal static string MultiNewWalls {
            get {
                return ResourceManager.GetString("MultiNewWalls", resourceCulture);
            }
        }
        
        internal static string multiply {
            get {
                return ResourceManager.GetString("multiply", resourceCulture);
            }
        }
        
        internal static string MustBeTwoWalls {
            get {
                return ResourceManager.GetString("MustBeTwoWalls", resourceCulture);
            }
        }
        
        internal static string MustCreateProject {
            get {
                return ResourceManager.GetString("MustCreateProject", resourceCulture);
            }
        }
        
        internal static string MustDefineConnection {
            get {
                return ResourceManager.GetString("MustDefineConnection", resourceCulture);
            }
        }
        
        internal static string MustDefineWall {
            get {
                return ResourceManager.GetString("MustDefineWall", resourceCulture);
            }
        }
        
        internal static string MustRemoveCheck {
            get {
                return ResourceManager.GetString("MustRemoveCheck", resourceCulture);
            }
        }
        
        internal static string MustSelDoor {
            get {
                return ResourceManager.GetString("MustSelDoor", resourceCulture);
            }
        }
        
        internal static string MustSelectAperture {
            get {
                return ResourceManager.GetString("MustSelectAperture", resourceCulture);
            }
        }
        
        internal static string MustSelWindow {
            get {
                return ResourceManager.GetString("MustSelWindow", resourceCulture);
            }
        }
        
        internal static string NameErrMsg1 {
            get {
                return ResourceManager.GetString("NameErrMsg1", resourceCulture);
            }
        }
        
        internal static string NameErrMsg2 {
            get {
                return ResourceManager.GetString("NameErrMsg2", resourceCulture);
            }
        }
        
        internal static string NameIsGiven {
            get {
                return ResourceManager.GetString("NameIsGiven", resourceCulture);
            }
        }
        
        internal static string NameNotNull {
            get {
                return ResourceManager.GetString("NameNotNull", resourceCulture);
            }
        }
        
        internal static string NeuEingeben {
            get {
                return ResourceManager.GetString("NeuEingeben", resourceCulture);
            }
        }
        
        internal static string NewGroup {
            get {
                return ResourceManager.GetString("NewGroup", resourceCulture);
            }
        }
        
        internal static string NewLayerSettings {
            get {
                return ResourceManager.GetString("NewLayerSettings", resourceCulture);
            }
        }
        
        internal static string NewWalls {
            get {
                return ResourceManager.GetString("NewWalls", resourceCulture);
            }
        }
        
        internal static string NewWallType {
            get {
                return ResourceManager.GetString("NewWallType", resourceCulture);
            }
        }
        
        internal static string NoCornerSetted {
            get {
                return ResourceManager.GetString("NoCornerSetted", resourceCulture);
            }
        }
        
        internal static string NoEndSys {
            get {
                return ResourceManager.GetString("NoEndSys", resourceCulture);
            }
        }

        internal static string Nogging {
            get {
                return ResourceManager.GetString("Nogging", resourceCulture);
            }
        }
        
        internal static string NoIntersection {
            get {
                return ResourceManager.GetString("NoIntersection", resourceCulture);
            }
        }
        
        internal static string NoLayers {
            get {
                return ResourceManager.GetString("NoLayers", resourceCulture);
            }
        }
        
        internal static string NoLogLayerFound {
            get {
                return ResourceManager.GetString("NoLogLayerFound", resourceCulture);
            }
        }
        
        internal static string NoneConnectionSystemSelected {
            get {
                return ResourceManager.GetString("NoneConnectionSystemSelected", resourceCulture);
            }
        }
        
        internal static string NoParamAttached {
            get {
                return ResourceManager.GetString("NoParamAttached", resourceCulture);
            }
        }
        
        internal static string NoPartition {
            get {
                return ResourceManager.GetString("NoPartition", resourceCulture);
            }
        }
        
        internal static string NoStartSys {
            get {
                return ResourceManager.GetString("NoStartSys", resourceCulture);
            }
        }
        
        internal static string NotAllChanged {
            get {
                return ResourceManager.GetString("NotAllChanged", resourceCulture);
            }
        }
        
        internal static string NoWallDefSetted {
            get {
                return ResourceManager.GetString("NoWallDefSetted", resourceCulture);
            }
        }
        
        internal static string NoWallFound {
            get {
                return ResourceManager.GetString("NoWallFound", resourceCulture);
            }
        }
        
        internal static string NoWalls {
            get {
                return ResourceManager.GetString("NoWalls", resourceCulture);
            }
        }
        
        internal static string NowDefinitionChecked {
            get {
                return ResourceManager.GetString("NowDefinitionChecked", resourceCulture);
            }
        }
        
        internal static string NoWing {
            get {
                return ResourceManager.GetString("NoWing", resourceCulture);
            }
        }
        
        internal static string NowSort {
            get {
                return ResourceManager.GetString("NowSort", resourceCulture);
            }
        }
        
        internal static string numberationInfo {
            get {
                return ResourceManager.GetString("numberationInfo", resourceCulture);
            }
        }
        
        internal static string numberationWalls {
            get {
                return ResourceManager.GetString("numberationWalls", resourceCulture);
            }
        }
        
        internal static string OnlyDoor {
            get {
                return ResourceManager.GetString("OnlyDoor", resourceCulture);
            }
        }
        
        internal static string OnlyWindow {
            get {
                return ResourceManager.GetString("OnlyWindow", resourceCulture);
            }
        }
        
        internal static string Opening {
            get {
                return ResourceManager.GetString("Opening", resourceCulture);
            }
        }
        
        internal static string OuterWall {
            get {
                return ResourceManager.GetString("OuterWall", resourceCulture);
            }
        }
        
        internal static string OutsideWall {
            get {
                return ResourceManager.GetString("OutsideWall", resourceCulture);
            }
        }
        
        internal static string OverrideConnection {
            get {
                return ResourceManager.GetString("OverrideConnection", resourceCulture);
            }
        }
        
        internal static string Parabet {
            get {
                return ResourceManager.GetString("Parabet", resourceCulture);
            }
        }
        
        internal static string Partition {
            get {
                return ResourceManager.GetString("Partition", resourceCulture);
            }
        }
        
        internal static string PartitionExisting {
            get {
                return ResourceManager.GetString("PartitionExisting", resourceCulture);
            }
        }
        
        internal static string Pillar {
            get {
                return ResourceManager.GetString("Pillar", resourceCulture);
            }
        }
        
        internal static string PlaceParam {
            get {
                return ResourceManager.GetString("PlaceParam", resourceCulture);
            }
        }
        
        internal static string PlacePlugSocket {
            get {
                return ResourceManager.GetString("PlacePlugSocket", resourceCulture);
            }
        }
        
        internal static string Plank {
            get {
                return ResourceManager.GetString("Plank", resourceCulture);
            }
        }
        
        internal static string Planks {
            get {
                return ResourceManager.GetString("Planks", resourceCulture);
            }
        }
        
        internal static string Plate {
            get {
                return ResourceManager.GetString("Plate", resourceCulture);
            }
        }
        
        internal static string plug {
            get {
                return ResourceManager.GetString("plug", resourceCulture);
            }
        }
        
        internal static string PolyChange {
            get {
                return ResourceManager.GetString("PolyChange", resourceCulture);
            }
        }
        
        internal static string PolyEdgeCrease {
            get {
                return ResourceManager.GetString("PolyEdgeCrease", resourceCulture);
            }
        }
        
        internal static string PolyEdgePlane {
            get {
                return ResourceManager.GetString("PolyEdgePlane", resourceCulture);
            }
        }
        
        internal static string polyworking {
            get {
                return ResourceManager.GetString("polyworking", resourceCulture);
            }
        }
        
        internal static string PSF {
            get {
                return ResourceManager.GetString("PSF", resourceCulture);
            }
        }
        
        internal static string QuestionOverride1 {
            get {
                return ResourceManager.GetString("QuestionOverride1", resourceCulture);
            }
        }
        
        internal static string QuestionOverride2 {
            get {
                return ResourceManager.GetString("QuestionOverride2", resourceCulture);
            }
        }
        
        internal static string ReadInWalls {
            get {
                return ResourceManager.GetString("ReadInWalls", resourceCulture);
            }
        }
        
        internal static string ready {
            get {
                return ResourceManager.GetString("ready", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap rect {
            get {
                object obj = ResourceManager.GetObject("rect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Rectangle {
            get {
                return ResourceManager.GetString("Rectangle", resourceCulture);
            }
        }
        
        internal static string reflected {
            get {
                return ResourceManager.GetString("reflected", resourceCulture);
            }
        }
        
        internal static string reihe {
            get {
                return ResourceManager.GetString("reihe", resourceCulture);
            }
        }
        
        internal static string RemovePoly {
            get {
                return ResourceManager.GetString("RemovePoly", resourceCulture);
            }
        }
        
        internal static string ReWriteWallQues {
            get {
                return ResourceManager.GetString("ReWriteWallQues", resourceCulture);
            }
        }
        
        internal static string ReWriteWallType {
            get {
                return ResourceManager.GetString("ReWriteWallType", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Rhomb {
            get {
                object obj = ResourceManager.GetObject("Rhomb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Rhomb1 {
            get {
                return ResourceManager.GetString("Rhomb1", resourceCulture);
            }
        }
        
        internal static string Rundholz {
            get {
                return ResourceManager.GetString("Rundholz", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string SaveCornerSystem {
            get {
                return ResourceManager.GetString("SaveCornerSystem", resourceCulture);
            }
        }
        
        internal static string SaveCornerSystemQuest {
            get {
                return ResourceManager.GetString("SaveCornerSystemQuest", resourceCulture);
            }
        }
        
        internal static string SaveWallDef {
            get {
                return ResourceManager.GetString("SaveWallDef", resourceCulture);
            }
        }
        
        internal static string SectionDrawName {
            get {
                return ResourceManager.GetString("SectionDrawName", resourceCulture);
            }
        }
        
        internal static string SelContinuousWall {
            get {
                return ResourceManager.GetString("SelContinuousWall", resourceCulture);
            }
        }
        
        internal static string SelCornerSystem {
            get {
                return ResourceManager.GetString("SelCornerSystem", resourceCulture);
            }
        }
        
        internal static string SelDestWall {
            get {
                return ResourceManager.GetString("SelDestWall", resourceCulture);
            }
        }
        
        internal static string SelectAperture {
            get {
                return ResourceManager.GetString("SelectAperture", resourceCulture);
            }
        }
        
        internal static string SelectCeiling {
            get {
                return ResourceManager.GetString("SelectCeiling", resourceCulture);
            }
        }
        
        internal static string SelectComponent {
            get {
                return ResourceManager.GetString("SelectComponent", resourceCulture);
            }
        }
        
        internal static string SelectConnectionSystem {
            get {
                return ResourceManager.GetString("SelectConnectionSystem", resourceCulture);
            }
        }
        
        internal static string SelectDoor {
            get {
                return ResourceManager.GetString("SelectDoor", resourceCulture);
            }
        }
        
        internal static string SelectPlane {
            get {
                return ResourceManager.GetString("SelectPlane", resourceCulture);
            }
        }
        
        internal static string SelectPoint {
            get {
                return ResourceManager.GetString("SelectPoint", resourceCulture);
            }
        }
        
        internal static string SelectPurlin {
            get {
                return ResourceManager.GetString("SelectPurlin", resourceCulture);
            }
        }
        
        internal static string SelectWall {
            get {
                return ResourceManager.GetString("SelectWall", resourceCulture);
            }
        }
        
        internal static string SelectWall1 {
            get {
                return ResourceManager.GetString("SelectWall1", resourceCulture);
            }
        }
        
        internal static string SelectWall2 {
            get {
                return ResourceManager.GetString("SelectWall2", resourceCulture);
            }
        }
        
        internal static string SelectWindow {
            get {
                return ResourceManager.GetString("SelectWindow", resourceCulture);
            }
        }
        
        internal static string SelEdge {
            get {
                return ResourceManager.GetString("SelEdge", resourceCulture);
            }
        }
        
        internal static string selLayer {
            get {
                return ResourceManager.GetString("selLayer", resourceCulture);
            }
        }
        
        internal static string SelPlug {
            get {
                return ResourceManager.GetString("SelPlug", resourceCulture);
            }
        }
        
        internal static string SelPlugWall {
            get {
                return ResourceManager.GetString("SelPlugWall", resourceCulture);
            }
        }
        
        internal static string SelPointToDel {
            get {
                return ResourceManager.GetString("SelPointToDel", resourceCulture);
            }
        }
        
        internal static string selPolyPts {
            get {
                return ResourceManager.GetString("selPolyPts", resourceCulture);
            }
        }
        
        internal static string SelRayToAdd {
            get {
                return ResourceManager.GetString("SelRayToAdd", resourceCulture);
            }
        }
        
        internal static string selRightSystem {
            get {
                return ResourceManager.GetString("selRightSystem", resourceCulture);
            }
        }
        
        internal static string SelRoofSurface {
            get {
                return ResourceManager.GetString("SelRoofSurface", resourceCulture);
            }
        }
        
        internal static string SelSameWall {
            get {
                return ResourceManager.GetString("SelSameWall", resourceCulture);
            }
        }
        
        internal static string SelWallLayer {
            get {
                return ResourceManager.GetString("SelWallLayer", resourceCulture);
            }
        }
        
        internal static string SeparateWall {
            get {
                return ResourceManager.GetString("SeparateWall", resourceCulture);
            }
        }
        
        internal static string SeparateWallHori {
            get {
                return ResourceManager.GetString("SeparateWallHori", resourceCulture);
            }
        }
        
        internal static string SeparateWallHoriWithHigh {
            get {
                return ResourceManager.GetString("SeparateWallHoriWithHigh", resourceCulture);
            }
        }
        
        internal static string SeparateWallMiddle {
            get {
                return ResourceManager.GetString("SeparateWallMiddle", resourceCulture);
            }
        }
        
        internal static string SepTimAlong {
            get {
                return ResourceManager.GetString("SepTimAlong", resourceCulture);
            }
        }
        
        internal static string SetBalancePt {
            get {
                return ResourceManager.GetString("SetBalancePt", resourceCulture);
            }
        }
        
        internal static string SetBrace {
            get {
                return ResourceManager.GetString("SetBrace", resourceCulture);
            }
        }
        
        internal static string SetDoor {
            get {
                return ResourceManager.GetString("SetDoor", resourceCulture);
            }
        }
        
        internal static string SetMarking {
            get {
                return ResourceManager.GetString("SetMarking", resourceCulture);
            }
        }
        
        internal static string SetPartition {
            get {
                return ResourceManager.GetString("SetPartition", resourceCulture);
            }
        }
        
        internal static string SetStud {
            get {
                return ResourceManager.GetString("SetStud", resourceCulture);
            }
        }
        
        internal static string setted {
            get {
                return ResourceManager.GetString("setted", resourceCulture);
            }
        }
        
        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        internal static string SetWin {
            get {
                return ResourceManager.GetString("SetWin", resourceCulture);
            }
        }
        
        internal static string ShouldChangeRaltaliaWall {
            get {
                return ResourceManager.GetString("ShouldChangeRaltaliaWall", resourceCulture);
            }
        }

        internal static string ShouldDeleteMarking {
            get {
                return ResourceManager.GetString("ShouldDeleteMarking", resourceCulture);
            }
        }
        
        internal static string ShouldReadInRaltaliaWalls {
            get {
                return ResourceManager.GetString("ShouldReadInRaltaliaWalls", resourceCulture);
            }
        }

        internal static string SideStud {
            get {
                return ResourceManager.GetString("SideStud", resourceCulture);
            }
        }
        
        internal static string Sill {
            get {
                return ResourceManager.GetString("Sill", resourceCulture);
            }
        }
        
        internal static string SingleNewWall {
            get {
                return ResourceManager.GetString("SingleNewWall", resourceCulture);
            }
        }
        
        internal static string SingleWallToRoof {
            get {
                return ResourceManager.GetString("SingleWallToRoof", resourceCulture);
            }
        }
        
        internal static string Solid {
            get {
                return ResourceManager.GetString("Solid", resourceCulture);
            }
        }
        
        internal static string SolidWall {
            get {
                return ResourceManager.GetString("SolidWall", resourceCulture);
            }
        }
        
        internal static string Standard {
            get {
                return ResourceManager.GetString("Standard", resourceCulture);
            }
        }
        
        internal static string StandardExist {
            get {
                return ResourceManager.GetString("StandardExist", resourceCulture);
            }
        }
        
        internal static string StandardUeberschreiben {
            get {
                return ResourceManager.GetString("StandardUeberschreiben", resourceCulture);
            }
        }
        
        internal static string StandUebers {
            get {
                return ResourceManager.GetString("StandUebers", resourceCulture);
            }
        }
        
        internal static string Startpoint {
            get {
                return ResourceManager.GetString("Startpoint", resourceCulture);
            }
        }
        
        internal static string Steckdose {
            get {
                return ResourceManager.GetString("Steckdose", resourceCulture);
            }
        }
        
        internal static string sTriangle {
            get {
                return ResourceManager.GetString("sTriangle", resourceCulture);
            }
        }
        
        internal static string Stud {
            get {
                return ResourceManager.GetString("Stud", resourceCulture);
            }
        }
        
        internal static string StudLayerNotExists {
            get {
                return ResourceManager.GetString("StudLayerNotExists", resourceCulture);
            }
        }
        
        internal static string Summer {
            get {
                return ResourceManager.GetString("Summer", resourceCulture);
            }
        }
        
        internal static string swapped {
            get {
                return ResourceManager.GetString("swapped", resourceCulture);
            }
        }
        
        internal static string SwapWall {
            get {
                return ResourceManager.GetString("SwapWall", resourceCulture);
            }
        }
        
        internal static string T_Connect {
            get {
                return ResourceManager.GetString("T_Connect", resourceCulture);
            }
        }
        
        internal static string TestWall {
            get {
                return ResourceManager.GetString("TestWall", resourceCulture);
            }
        }
        
        internal static string Tip {
            get {
                return ResourceManager.GetString("Tip", resourceCulture);
            }
        }
        
        internal static string ToDeletePartition {
            get {
                return ResourceManager.GetString("ToDeletePartition", resourceCulture);
            }
        }
        
        internal static string ToMakeFirstAndLastStud {
            get {
                return ResourceManager.GetString("ToMakeFirstAndLastStud", resourceCulture);
            }
        }
        
        internal static string Trapez {
            get {
                return ResourceManager.GetString("Trapez", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Triangle {
            get {
                object obj = ResourceManager.GetObject("Triangle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Uni {
            get {
                return ResourceManager.GetString("Uni", resourceCulture);
            }
        }
        
        internal static string UnionWalls {
            get {
                return ResourceManager.GetString("UnionWalls", resourceCulture);
            }
        }
        
        internal static string Univers {
            get {
                return ResourceManager.GetString("Univers", resourceCulture);
            }
        }
        
        internal static string UseAMakro {
            get {
                return ResourceManager.GetString("UseAMakro", resourceCulture);
            }
        }
        
        internal static string Val {
            get {
                return ResourceManager.GetString("Val", resourceCulture);
            }
        }
        
        internal static string ValuesNull {
            get {
                return ResourceManager.GetString("ValuesNull", resourceCulture);
            }
        }
        
        internal static string Vertikal {
            get {
                return ResourceManager.GetString("Vertikal", resourceCulture);
            }
        }
        
        internal static string WaitPosition {
            get {
                return ResourceManager.GetString("WaitPosition", resourceCulture);
            }
        }
        
        internal static string Wall {
            get {
                return ResourceManager.GetString("Wall", resourceCulture);
            }
        }
        
        internal static string Wall_Layer {
            get {
                return ResourceManager.GetString("Wall_Layer", resourceCulture);
            }
        }
        
        internal static string Wall_Layers {
            get {
                return ResourceManager.GetString("Wall_Layers", resourceCulture);
            }
        }
        
        internal static string WallCollControl {
            get {
                return ResourceManager.GetString("WallCollControl", resourceCulture);
            }
        }
        
        internal static string WallDefSelect {
            get {
                return ResourceManager.GetString("WallDefSelect", resourceCulture);
            }
        }
        
        internal static string WallExists {
            get {
                return ResourceManager.GetString("WallExists", resourceCulture);
            }
        }
        
        internal static string WallName {
            get {
                return ResourceManager.GetString("WallName", resourceCulture);
            }
        }
        
        internal static string wallNoSameDir {
            get {
                return ResourceManager.GetString("wallNoSameDir", resourceCulture);
            }
        }
        
        internal static string WallNotDefined {
            get {
                return ResourceManager.GetString("WallNotDefined", resourceCulture);
            }
        }
        
        internal static string WallNum {
            get {
                return ResourceManager.GetString("WallNum", resourceCulture);
            }
        }
        
        internal static string WallPointNotSame {
            get {
                return ResourceManager.GetString("WallPointNotSame", resourceCulture);
            }
        }
        
        internal static string Walls {
            get {
                return ResourceManager.GetString("Walls", resourceCulture);
            }
        }
        
        internal static string WallSelect {
            get {
                return ResourceManager.GetString("WallSelect", resourceCulture);
            }
        }
        
        internal static string WallToRoof {
            get {
                return ResourceManager.GetString("WallToRoof", resourceCulture);
            }
        }
        
        internal static string WallToSolidWall {
            get {
                return ResourceManager.GetString("WallToSolidWall", resourceCulture);
            }
        }
        
        internal static string WallType {
            get {
                return ResourceManager.GetString("WallType", resourceCulture);
            }
        }
        
        internal static string WalltypSetted {
            get {
                return ResourceManager.GetString("WalltypSetted", resourceCulture);
            }
        }
        
        internal static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }
        
        internal static string WindAndDoor {
            get {
                return ResourceManager.GetString("WindAndDoor", resourceCulture);
            }
        }
        
        internal static string Window {
            get {
                return ResourceManager.GetString("Window", resourceCulture);
            }
        }
        
        internal static string WindowBetweenPoint {
            get {
                return ResourceManager.GetString("WindowBetweenPoint", resourceCulture);
            }
        }
        
        internal static string WindowFree {
            get {
                return ResourceManager.GetString("WindowFree", resourceCulture);
            }
        }
        
        internal static string WindowWithDialog {
            get {
                return ResourceManager.GetString("WindowWithDialog", resourceCulture);
            }
        }
        
        internal static string wing {
            get {
                return ResourceManager.GetString("wing", resourceCulture);
            }
        }
        
        internal static string WoodPlate {
            get {
                return ResourceManager.GetString("WoodPlate", resourceCulture);
            }
        }
        
        internal static string working {
            get {
                return ResourceManager.GetString("working", resourceCulture);
            }
        }
        
        internal static string WrongForm {
            get {
                return ResourceManager.GetString("WrongForm", resourceCulture);
            }
        }
        
        internal static string wrongSystem {
            get {
                return ResourceManager.GetString("wrongSystem", resourceCulture);
            }
        }
        
        internal static string WrongType {
            get {
                return ResourceManager.GetString("WrongType", resourceCulture);
            }
        }
        
        internal static string WrongTypeChange {
            get {
                return ResourceManager.GetString("WrongTypeChange", resourceCulture);
            }
        }
        
        internal static string WrongTypeMakro {
            get {
                return ResourceManager.GetString("WrongTypeMakro", resourceCulture);
            }
        }
        
        internal static string YouMustSetName {
            get {
                return ResourceManager.GetString("YouMustSetName", resourceCulture);
            }
        }
        
        internal static string Zuleitung {
            get {
                return ResourceManager.GetString("Zuleitung", resourceCulture);
            }
        }
    }
}
