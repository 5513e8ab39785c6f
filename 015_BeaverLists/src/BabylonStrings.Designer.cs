namespace BeaverLists {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class BabylonStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BabylonStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BeaverLists.BabylonStrings", typeof(BabylonStrings).Assembly);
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
        
        internal static string Achtung {
            get {
                return ResourceManager.GetString("Achtung", resourceCulture);
            }
        }
        
        internal static string AddLen {
        	get {
        		return ResourceManager.GetString("AddLen", resourceCulture);
        	}
        }
        
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        internal static string AllCaptl {
            get {
                return ResourceManager.GetString("AllCaptl", resourceCulture);
            }
        }
        
        internal static string AllFiles {
            get {
                return ResourceManager.GetString("AllFiles", resourceCulture);
            }
        }
        
        internal static string Amount {
            get {
                return ResourceManager.GetString("Amount", resourceCulture);
            }
        }
        
        internal static string Angle {
            get {
                return ResourceManager.GetString("Angle", resourceCulture);
            }
        }
        
        internal static string Angle_JackRaf {
            get {
                return ResourceManager.GetString("Angle_JackRaf", resourceCulture);
            }
        }
        
        internal static string AngleEaveLShort {
        	get {
        		return ResourceManager.GetString("AngleEaveLShort", resourceCulture);
        	}
        }
        
        internal static string AngleEaveRShort {
        	get {
        		return ResourceManager.GetString("AngleEaveRShort", resourceCulture);
        	}
        }
        
        internal static string AngleVergeLShort {
        	get {
        		return ResourceManager.GetString("AngleVergeLShort", resourceCulture);
        	}
        }
        
        internal static string AngleVergeRShort {
        	get {
        		return ResourceManager.GetString("AngleVergeRShort", resourceCulture);
        	}
        }
        
        internal static string anz {
        	get {
        		return ResourceManager.GetString("anz", resourceCulture);
        	}
        }
        
        internal static string AperFree {
        	get {
        		return ResourceManager.GetString("AperFree", resourceCulture);
        	}
        }
        
        internal static string Apert {
        	get {
        		return ResourceManager.GetString("Apert", resourceCulture);
        	}
        }
        
        internal static string ApertDoor {
            get {
                return ResourceManager.GetString("ApertDoor", resourceCulture);
            }
        }
        
        internal static string Aperts {
            get {
                return ResourceManager.GetString("Aperts", resourceCulture);
            }
        }
        
        internal static string ApertsIn {
            get {
                return ResourceManager.GetString("ApertsIn", resourceCulture);
            }
        }
        
        internal static string ApertsOut {
            get {
                return ResourceManager.GetString("ApertsOut", resourceCulture);
            }
        }
        
        internal static string ApertWin {
            get {
                return ResourceManager.GetString("ApertWin", resourceCulture);
            }
        }
        
        internal static string Area {
            get {
                return ResourceManager.GetString("Area", resourceCulture);
            }
        }
        
        internal static string areaContent {
            get {
                return ResourceManager.GetString("areaContent", resourceCulture);
            }
        }
        
        internal static string areaContentTotal {
            get {
                return ResourceManager.GetString("areaContentTotal", resourceCulture);
            }
        }
        
        internal static string AreaInnWall {
        	get {
        		return ResourceManager.GetString("AreaInnWall", resourceCulture);
        	}
        }
        
        internal static string areaList {
            get {
                return ResourceManager.GetString("areaList", resourceCulture);
            }
        }

        internal static string AreaOutWall {
        	get {
        		return ResourceManager.GetString("AreaOutWall", resourceCulture);
        	}
        }
        
        internal static string BattenShort {
            get {
                return ResourceManager.GetString("BattenShort", resourceCulture);
            }
        }
        
        internal static string BetaFunction {
            get {
                return ResourceManager.GetString("BetaFunction", resourceCulture);
            }
        }
        
        internal static string BoardsSmry {
            get {
                return ResourceManager.GetString("BoardsSmry", resourceCulture);
            }
        }
        
        internal static string Bottom {
            get {
                return ResourceManager.GetString("Bottom", resourceCulture);
            }
        }
        
        internal static string Bottom_ {
        	get {
        		return ResourceManager.GetString("Bottom_", resourceCulture);
        	}
        }
        
        internal static string Brrl {
            get {
                return ResourceManager.GetString("Brrl", resourceCulture);
            }
        }
        
        internal static string BRTFL {
            get {
                return ResourceManager.GetString("BRTFL", resourceCulture);
            }
        }
        
        internal static string Brutto {
            get {
                return ResourceManager.GetString("Brutto", resourceCulture);
            }
        }
        
        internal static string Builder {
            get {
                return ResourceManager.GetString("Builder", resourceCulture);
            }
        }
        
        internal static string BuildSec {
        	get {
        		return ResourceManager.GetString("BuildSec", resourceCulture);
        	}
        }
        internal static string BuildSecShort {
        	get {
        		return ResourceManager.GetString("BuildSecShort", resourceCulture);
        	}
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string CantSaveChanges {
            get {
                return ResourceManager.GetString("CantSaveChanges", resourceCulture);
            }
        }
        
        internal static string CarpntrLst {
            get {
                return ResourceManager.GetString("CarpntrLst", resourceCulture);
            }
        }
        
        internal static string CentiMtr {
            get {
                return ResourceManager.GetString("CentiMtr", resourceCulture);
            }
        }
        
        internal static string ChangesGoBack {
            get {
                return ResourceManager.GetString("ChangesGoBack", resourceCulture);
            }
        }
        
        internal static string Circumf {
            get {
                return ResourceManager.GetString("Circumf", resourceCulture);
            }
        }
        
        internal static string CircumfrzOutW {
            get {
                return ResourceManager.GetString("CircumfrzOutW", resourceCulture);
            }
        }
        
        internal static string CncNum {
        	get {
        		return ResourceManager.GetString("CncNum", resourceCulture);
        	}
        }
        
        internal static string CntComp {
            get {
                return ResourceManager.GetString("CntComp", resourceCulture);
            }
        }
        
        internal static string CntShift {
            get {
                return ResourceManager.GetString("CntShift", resourceCulture);
            }
        }
        
        internal static string ContactPers {
            get {
                return ResourceManager.GetString("ContactPers", resourceCulture);
            }
        }
        
        internal static string ContactCalmevex {
            get {
                return ResourceManager.GetString("ContactCalmevex", resourceCulture);
            }
        }
        
        internal static string CounterBatShort {
            get {
                return ResourceManager.GetString("CounterBatShort", resourceCulture);
            }
        }
        
        internal static string coverList {
            get {
                return ResourceManager.GetString("coverList", resourceCulture);
            }
        }
        
        internal static string CreateStockQ {
            get {
                return ResourceManager.GetString("CreateStockQ", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string Degree {
            get {
                return ResourceManager.GetString("Degree", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        internal static string Diamtr {
            get {
                return ResourceManager.GetString("Diamtr", resourceCulture);
            }
        }

        internal static string Door {
        	get {
        		return ResourceManager.GetString("Door", resourceCulture);
        	}
        }

        internal static string DoorArea {
        	get {
        		return ResourceManager.GetString("DoorArea", resourceCulture);
        	}
        }
        
        internal static string DoorAreaShort {
        	get {
        		return ResourceManager.GetString("DoorAreaShort", resourceCulture);
        	}
        }
        
        internal static string DoorFlash {
            get {
                return ResourceManager.GetString("DoorFlash", resourceCulture);
            }
        }
        
        internal static string DoorFlashShort {
        	get {
        		return ResourceManager.GetString("DoorFlashShort", resourceCulture);
        	}
        }
        
        internal static string Doors {
            get {
                return ResourceManager.GetString("Doors", resourceCulture);
            }
        }
        
        internal static string Dormer {
            get {
                return ResourceManager.GetString("Dormer", resourceCulture);
            }
        }
        
        internal static string DormerSide {
        	get {
        		return ResourceManager.GetString("DormerSide", resourceCulture);
        	}
        }
        
        internal static string Eaves {
            get {
                return ResourceManager.GetString("Eaves", resourceCulture);
            }
        }
        
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        internal static string EditPicRMse {
            get {
                return ResourceManager.GetString("EditPicRMse", resourceCulture);
            }
        }
        
        internal static string enterPW {
            get {
                return ResourceManager.GetString("enterPW", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string ErrorOccrd {
            get {
                return ResourceManager.GetString("ErrorOccrd", resourceCulture);
            }
        }
        
        internal static string FACE_CORNICE {
        	get {
        		return ResourceManager.GetString("FACE_CORNICE", resourceCulture);
        	}
        }
        
        internal static string Fittings {
        	get {
        		return ResourceManager.GetString("Fittings", resourceCulture);
        	}
        }
        
        internal static string FLAECHE_3D {
        	get {
        		return ResourceManager.GetString("FLAECHE_3D", resourceCulture);
        	}
        }
        
        internal static string FloorArea {
            get {
                return ResourceManager.GetString("FloorArea", resourceCulture);
            }
        }
        
        internal static string FrameMass {
            get {
                return ResourceManager.GetString("FrameMass", resourceCulture);
            }
        }
        
        internal static string FreeAreaShort {
        	get {
        		return ResourceManager.GetString("FreeAreaShort", resourceCulture);
        	}
        }
        
        internal static string FromStock {
            get {
                return ResourceManager.GetString("FromStock", resourceCulture);
            }
        }

        internal static string FromThatLen {
        	get {
        		return ResourceManager.GetString("FromThatLen", resourceCulture);
        	}
        }
        
        internal static string Hardware {
            get {
                return ResourceManager.GetString("Hardware", resourceCulture);
            }
        }
        
        internal static string HardwrLst {
            get {
                return ResourceManager.GetString("HardwrLst", resourceCulture);
            }
        }
        
        internal static string help {
        	get {
        		return ResourceManager.GetString("help", resourceCulture);
        	}
        }
        
        internal static string Hight {
            get {
                return ResourceManager.GetString("Hight", resourceCulture);
            }
        }
        
        internal static string Hilfsflaeche
        {
        	get {
        		return ResourceManager.GetString("Hilfsflaeche", resourceCulture);
        	}
        }
        
        internal static string Hip
        {
        	get {
        		return ResourceManager.GetString("Hip", resourceCulture);
        	}
        }
        
        internal static string Hip_JackRaf
        {
        	get {
        		return ResourceManager.GetString("Hip_JackRaf", resourceCulture);
        	}
        }
        
        internal static string imperial {
        	get {
        		return ResourceManager.GetString("imperial", resourceCulture);
        	}
        }
        
        internal static string Inch
        {
        	get {
        		return ResourceManager.GetString("Inch", resourceCulture);
        	}
        }
        
        internal static string InnerWall {
        	get {
        		return ResourceManager.GetString("InnerWall", resourceCulture);
        	}
        }
        
        internal static string InPitch {
        	get {
        		return ResourceManager.GetString("InPitch", resourceCulture);
        	}
        }
        
        internal static string Inside {
            get {
                return ResourceManager.GetString("Inside", resourceCulture);
            }
        }

        internal static string InsideWalls {
        	get {
        		return ResourceManager.GetString("InsideWalls", resourceCulture);
        	}
        }
        
        internal static string InsulAreaShort {
        	get {
        		return ResourceManager.GetString("InsulAreaShort", resourceCulture);
        	}
        }
        
        internal static string InsulAreaWithoutBeam {
        	get {
        		return ResourceManager.GetString("InsulAreaWithoutBeam", resourceCulture);
        	}
        }
        
        internal static string InsulCollarsAreaShort {
        	get {
        		return ResourceManager.GetString("InsulCollarsAreaShort", resourceCulture);
        	}
        }
        
        internal static string InsulCollarsAreaWithoutBeam {
        	get {
        		return ResourceManager.GetString("InsulCollarsAreaWithoutBeam", resourceCulture);
        	}
        }
        
        internal static string InsulInnWallSqm {
        	get {
        		return ResourceManager.GetString("InsulInnWallSqm", resourceCulture);
        	}
        }
        
        internal static string InsulInWallVol {
        	get {
        		return ResourceManager.GetString("InsulInWallVol", resourceCulture);
        	}
        }
        
        internal static string InsulOutWallSqm {
        	get {
        		return ResourceManager.GetString("InsulOutWallSqm", resourceCulture);
        	}
        }
        
        internal static string InsulOutWallVol {
        	get {
        		return ResourceManager.GetString("InsulOutWallVol", resourceCulture);
        	}
        }
        
        internal static string InsulVolShort {
        	get {
        		return ResourceManager.GetString("InsulVolShort", resourceCulture);
        	}
        }
        
        internal static string JackRaf_two_Sides {
        	get {
        		return ResourceManager.GetString("JackRaf_two_Sides", resourceCulture);
        	}
        }
        
        internal static string KeepGoing {
        	get {
        		return ResourceManager.GetString("KeepGoing", resourceCulture);
        	}
        }
        
        internal static string Laengen {
            get {
                return ResourceManager.GetString("Laengen", resourceCulture);
            }
        }
        
        internal static string Layer {
            get {
                return ResourceManager.GetString("Layer", resourceCulture);
            }
        }
        
        internal static string LayerNum {
        	get {
        		return ResourceManager.GetString("LayerNum", resourceCulture);
        	}
        }
        
        internal static string LayerShort {
        	get {
        		return ResourceManager.GetString("LayerShort", resourceCulture);
        	}
        }
        
        internal static string LayerWidth {
        	get {
        		return ResourceManager.GetString("LayerWidth", resourceCulture);
        	}
        }
        
        internal static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }

        internal static string Length {
        	get {
        		return ResourceManager.GetString("Length", resourceCulture);
        	}
        }
        
        internal static string LenLShort {
        	get {
        		return ResourceManager.GetString("LenLShort", resourceCulture);
        	}
        }
        
        internal static string LenRShort {
        	get {
        		return ResourceManager.GetString("LenRShort", resourceCulture);
        	}
        }
        
        internal static string Level {
            get {
                return ResourceManager.GetString("Level", resourceCulture);
            }
        }
        
        internal static string ListOutPut {
            get {
                return ResourceManager.GetString("ListOutPut", resourceCulture);
            }
        }
        
        internal static string ListWin {
            get {
                return ResourceManager.GetString("ListWin", resourceCulture);
            }
        }
        
        internal static string MachAng {
            get {
                return ResourceManager.GetString("MachAng", resourceCulture);
            }
        }
        
        internal static string MashAngleSideShort {
            get {
                return ResourceManager.GetString("MashAngleSideShort", resourceCulture);
            }
        }
        
        internal static string MashAngleTop {
            get {
                return ResourceManager.GetString("MashAngleTop", resourceCulture);
            }
        }
        
        internal static string MassLst {
        	get {
        		return ResourceManager.GetString("MassLst", resourceCulture);
        	}
        }
        
        internal static string Material {
            get {
                return ResourceManager.GetString("Material", resourceCulture);
            }
        }
        
        internal static string metric {
        	get {
        		return ResourceManager.GetString("metric", resourceCulture);
        	}
        }
        
        internal static string MilliMtr {
            get {
                return ResourceManager.GetString("MilliMtr", resourceCulture);
            }
        }
        
        internal static string Mtr {
            get {
                return ResourceManager.GetString("Mtr", resourceCulture);
            }
        }
        
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string NETFL {
            get {
                return ResourceManager.GetString("NETFL", resourceCulture);
            }
        }
        
        internal static string Netto {
            get {
                return ResourceManager.GetString("Netto", resourceCulture);
            }
        }
        
        internal static string NewProj {
            get {
                return ResourceManager.GetString("NewProj", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NoFindRow {
            get {
                return ResourceManager.GetString("NoFindRow", resourceCulture);
            }
        }
        
        internal static string NoFindSelFile {
            get {
                return ResourceManager.GetString("NoFindSelFile", resourceCulture);
            }
        }
        
        internal static string NoFitLicsForLst {
        	get {
        		return ResourceManager.GetString("NoFitLicsForLst", resourceCulture);
        	}
        }
        
        internal static string NoLoadSettings {
        	get {
        		return ResourceManager.GetString("NoLoadSettings", resourceCulture);
        	}
        }
        
        internal static string NoLogoFile {
        	get {
        		return ResourceManager.GetString("NoLogoFile", resourceCulture);
        	}
        }
        
        internal static string NoMeasures {
            get {
                return ResourceManager.GetString("NoMeasures", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string NonValidVal {
            get {
                return ResourceManager.GetString("NonValidVal", resourceCulture);
            }
        }
        
        internal static string noOpti {
        	get {
        		return ResourceManager.GetString("noOpti", resourceCulture);
        	}
        }
        
        internal static string NoProfSel {
            get {
                return ResourceManager.GetString("NoProfSel", resourceCulture);
            }
        }
        
        internal static string NoSave {
            get {
                return ResourceManager.GetString("NoSave", resourceCulture);
            }
        }
        
        internal static string NoSaveSettings {
        	get {
        		return ResourceManager.GetString("NoSaveSettings", resourceCulture);
        	}
        }
        
        internal static string NoStock {
        	get {
        		return ResourceManager.GetString("NoStock", resourceCulture);
        	}
        }
        
        internal static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        
        internal static string NULL {
            get {
                return ResourceManager.GetString("NULL", resourceCulture);
            }
        }
        
        internal static string Num {
            get {
                return ResourceManager.GetString("Num", resourceCulture);
            }
        }
        
        internal static string OffSet {
            get {
                return ResourceManager.GetString("OffSet", resourceCulture);
            }
        }
        
        internal static string OffSetHoriz {
            get {
                return ResourceManager.GetString("OffSetHoriz", resourceCulture);
            }
        }
        
        internal static string OffSetPitchShort {
            get {
                return ResourceManager.GetString("OffSetPitchShort", resourceCulture);
            }
        }
        
        internal static string Opitmiztn {
            get {
                return ResourceManager.GetString("Opitmiztn", resourceCulture);
            }
        }

        internal static string Opti {
            get {
                return ResourceManager.GetString("Opti", resourceCulture);
            }
        }

        internal static string OtherMass {
            get {
                return ResourceManager.GetString("OtherMass", resourceCulture);
            }
        }
        
        internal static string OtherSpecifictn {
            get {
                return ResourceManager.GetString("OtherSpecifictn", resourceCulture);
            }
        }
        
        internal static string OutSdWalls {
            get {
                return ResourceManager.GetString("OutSdWalls", resourceCulture);
            }
        }
        
        internal static string Outside {
            get {
                return ResourceManager.GetString("Outside", resourceCulture);
            }
        }
        
        internal static string OutsideWall {
            get {
                return ResourceManager.GetString("OutsideWall", resourceCulture);
            }
        }
        
        internal static string OverView {
        	get {
        		return ResourceManager.GetString("OverView", resourceCulture);
        	}
        }

        internal static string Packages {
            get {
                return ResourceManager.GetString("Packages", resourceCulture);
            }
        }
        
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        internal static string PagePrev {
            get {
                return ResourceManager.GetString("PagePrev", resourceCulture);
            }
        }
        
        internal static string Part {
            get {
                return ResourceManager.GetString("Part", resourceCulture);
            }
        }
        
        internal static string PartName {
        	get {
        		return ResourceManager.GetString("PartName", resourceCulture);
        	}
        }

        internal static string Parts {
            get {
                return ResourceManager.GetString("Parts", resourceCulture);
            }
        }

        internal static string PentRidge {
            get {
                return ResourceManager.GetString("PentRidge", resourceCulture);
            }
        }

        internal static string Picture {
            get {
                return ResourceManager.GetString("Picture", resourceCulture);
            }
        }

        internal static string Pieces {
            get {
                return ResourceManager.GetString("Pieces", resourceCulture);
            }
        }

        internal static string PlsSelect {
            get {
                return ResourceManager.GetString("PlsSelect", resourceCulture);
            }
        }

        internal static string PolyNr {
        	get {
        		return ResourceManager.GetString("PolyNr", resourceCulture);
        	}
        }
        
        internal static string PosNum {
        	get {
        		return ResourceManager.GetString("PosNum", resourceCulture);
        	}
        }
        
        internal static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }
        
        internal static string PrfleSetngs {
            get {
                return ResourceManager.GetString("PrfleSetngs", resourceCulture);
            }
        }
        
        internal static string PrntPrev {
            get {
                return ResourceManager.GetString("PrntPrev", resourceCulture);
            }
        }
        
        internal static string PrntPrevLists {
            get {
                return ResourceManager.GetString("PrntPrevLists", resourceCulture);
            }
        }
        
        internal static string ProDat {
            get {
                return ResourceManager.GetString("ProDat", resourceCulture);
            }
        }
        
        internal static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        
        internal static string PWEntry {
        	get {
        		return ResourceManager.GetString("PWEntry", resourceCulture);
        	}
        }

        internal static string Remains {
            get {
                return ResourceManager.GetString("Remains", resourceCulture);
            }
        }
        
        internal static string Remark {
            get {
                return ResourceManager.GetString("Remark", resourceCulture);
            }
        }
        
        internal static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }
        
        internal static string Ridge {
            get {
                return ResourceManager.GetString("Ridge", resourceCulture);
            }
        }
        
        internal static string Right {
            get {
                return ResourceManager.GetString("Right", resourceCulture);
            }
        }

        internal static string Rip {
        	get {
        		return ResourceManager.GetString("Rip", resourceCulture);
        	}
        }

        internal static string RngMtrCaptl {
            get {
                return ResourceManager.GetString("RngMtrCaptl", resourceCulture);
            }
        }
        
        internal static string RngMtrSmall {
            get {
                return ResourceManager.GetString("RngMtrSmall", resourceCulture);
            }
        }
        
        internal static string ROOF_QUANTITY_SURFACE_ISOLATION {
        	get {
        		return ResourceManager.GetString("ROOF_QUANTITY_SURFACE_ISOLATION", resourceCulture);
        	}
        }
        
        internal static string ROOF_QUANTITY_SURFACE_TILE {
        	get {
        		return ResourceManager.GetString("ROOF_QUANTITY_SURFACE_TILE", resourceCulture);
        	}
        }
        
        internal static string ROOF_QUANTITY_SURFACE_UNPLANED {
        	get {
        		return ResourceManager.GetString("ROOF_QUANTITY_SURFACE_UNPLANED", resourceCulture);
        	}
        }
        
        internal static string ROOF_QUANTITY_SURFACE_VISIBLE {
        	get {
        		return ResourceManager.GetString("ROOF_QUANTITY_SURFACE_VISIBLE", resourceCulture);
        	}
        }
        
        internal static string ROOF_SURFACE {
        	get {
        		return ResourceManager.GetString("ROOF_SURFACE", resourceCulture);
        	}
        }
        
        internal static string ROOF_SURFACE_CURVED {
        	get {
        		return ResourceManager.GetString("ROOF_SURFACE_CURVED", resourceCulture);
        	}
        }
        
        internal static string ROOF_SURFACE_SIGHT_ROOF {
        	get {
        		return ResourceManager.GetString("ROOF_SURFACE_SIGHT_ROOF", resourceCulture);
        	}
        }
        
        internal static string RoofPartArea {
        	get {
        		return ResourceManager.GetString("RoofPartArea", resourceCulture);
        	}
        }
        
        internal static string RoofPartAreaLst {
        	get {
        		return ResourceManager.GetString("RoofPartAreaLst", resourceCulture);
        	}
        }
        
        internal static string RoofPartLen {
        	get {
        		return ResourceManager.GetString("RoofPartLen", resourceCulture);
        	}
        }
        
        internal static string RoofPartLengLst {
        	get {
        		return ResourceManager.GetString("RoofPartLengLst", resourceCulture);
        	}
        }
        
        internal static string RoofPartLst {
        	get {
        		return ResourceManager.GetString("RoofPartLst", resourceCulture);
        	}
        }
        
        internal static string RoofPrtlNameShort {
        	get {
        		return ResourceManager.GetString("RoofPrtlNameShort", resourceCulture);
        	}
        }
        
        internal static string roofTiles {
        	get {
        		return ResourceManager.GetString("roofTiles", resourceCulture);
        	}
        }
        
        internal static string Rough {
            get {
                return ResourceManager.GetString("Rough", resourceCulture);
            }
        }
        
        internal static string Salutation {
            get {
                return ResourceManager.GetString("Salutation", resourceCulture);
            }
        }
        
        internal static string SaveChgeSets {
            get {
                return ResourceManager.GetString("SaveChgeSets", resourceCulture);
            }
        }
        
        internal static string SaveValList {
        	get {
        		return ResourceManager.GetString("SaveValList", resourceCulture);
        	}
        }
        
        internal static string sawList {
            get {
                return ResourceManager.GetString("sawList", resourceCulture);
            }
        }

        internal static string SchichtNr {
            get {
                return ResourceManager.GetString("SchichtNr", resourceCulture);
            }
        }
        
        internal static string SelOneRowOnly {
            get {
                return ResourceManager.GetString("SelOneRowOnly", resourceCulture);
            }
        }
        
        internal static string SetFontsPrnt {
            get {
                return ResourceManager.GetString("SetFontsPrnt", resourceCulture);
            }
        }
        
        internal static string Sheet {
            get {
                return ResourceManager.GetString("Sheet", resourceCulture);
            }
        }

        internal static string ShifterLst {
        	get {
        		return ResourceManager.GetString("ShifterLst", resourceCulture);
        	}
        }

        internal static string Side
        {
        	get {
        		return ResourceManager.GetString("Side", resourceCulture);
        	}
        }

        internal static string Side_
        {
        	get {
        		return ResourceManager.GetString("Side_", resourceCulture);
        	}
        }
        
        internal static string Sight {
        	get {
        		return ResourceManager.GetString("Sight", resourceCulture);
        	}
        }
        
        internal static string SightRoof {
        	get {
        		return ResourceManager.GetString("SightRoof", resourceCulture);
        	}
        }
        
        internal static string Sign {
        	get {
        		return ResourceManager.GetString("Sign", resourceCulture);
        	}
        }

        internal static string Sil {
            get {
                return ResourceManager.GetString("Sil", resourceCulture);
            }
        }
        
        internal static string SingleLen {
            get {
                return ResourceManager.GetString("SingleLen", resourceCulture);
            }
        }
        
        internal static string SingleWall {
            get {
                return ResourceManager.GetString("SingleWall", resourceCulture);
            }
        }
        
        internal static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }
        
        internal static string SketchAng {
        	get {
        		return ResourceManager.GetString("SketchAng", resourceCulture);
        	}
        }
        
        internal static string SketchAngleSideShort {
            get {
                return ResourceManager.GetString("SketchAngleSideShort", resourceCulture);
            }
        }
        
        internal static string SketchAngleTop {
            get {
                return ResourceManager.GetString("SketchAngleTop", resourceCulture);
            }
        }
        
        internal static string Socket {
            get {
                return ResourceManager.GetString("Socket", resourceCulture);
            }
        }
        
        internal static string SocketFach {
            get {
                return ResourceManager.GetString("SocketFach", resourceCulture);
            }
        }
        
        internal static string SocketPipe {
            get {
                return ResourceManager.GetString("SocketPipe", resourceCulture);
            }
        }
        
        internal static string SOLID_COM_CURVED_SHEET {
        	get {
        		return ResourceManager.GetString("SOLID_COM_CURVED_SHEET", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_JOISTGIRDER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_JOISTGIRDER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_LAYER_BATTENS {
        	get {
        		return ResourceManager.GetString("SOLID_COM_LAYER_BATTENS", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_LAYER_BOARDS {
        	get {
        		return ResourceManager.GetString("SOLID_COM_LAYER_BOARDS", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_LAYER_LOGCABIN {
        	get {
        		return ResourceManager.GetString("SOLID_COM_LAYER_LOGCABIN", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_LAYER_PILLAR {
        	get {
        		return ResourceManager.GetString("SOLID_COM_LAYER_PILLAR", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_LAYER_PLATE {
        	get {
        		return ResourceManager.GetString("SOLID_COM_LAYER_PLATE", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_LAYER_UNIVERSPLATE {
        	get {
        		return ResourceManager.GetString("SOLID_COM_LAYER_UNIVERSPLATE", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_LAYER_WOODPLATE {
        	get {
        		return ResourceManager.GetString("SOLID_COM_LAYER_WOODPLATE", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_PLATE_ROOM {
        	get {
        		return ResourceManager.GetString("SOLID_COM_PLATE_ROOM", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_ALL_OTHER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_ALL_OTHER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_ANGLE_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_ANGLE_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_BATTEN {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_BATTEN", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_BEAM {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_BEAM", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_BOARD_GROOVE {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_BOARD_GROOVE", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_COLLAR_BEAM {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_COLLAR_BEAM", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_EAVESBOARD {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_EAVESBOARD", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_ENDBOARD {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_ENDBOARD", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_FILLER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_FILLER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_FILLER_COLLAR {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_FILLER_COLLAR", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_FILLER_PILLAR {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_FILLER_PILLAR", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_FILLER_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_FILLER_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_FREE_CLADDING {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_FREE_CLADDING", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_FREE_PLATE {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_FREE_PLATE", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_GROOVE_PLANK {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_GROOVE_PLANK", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_JACK_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_JACK_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_LAYER_BATTEN {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_LAYER_BATTEN", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_LAYER_BOARD {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_LAYER_BOARD", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_LOGCABIN {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_LOGCABIN", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_LOGROUND {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_LOGROUND", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_NOGGING {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_NOGGING", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_OLD_JACK_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_OLD_JACK_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_PARABET_PILLAR {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_PARABET_PILLAR", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_PARAPET {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_PARAPET", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_PILLAR {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_PILLAR", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_PLATE {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_PLATE", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_PROJECTING_EDGE {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_PROJECTING_EDGE", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_PURLIN {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_PURLIN", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_RAFTER_DOUBLER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_RAFTER_DOUBLER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_RIDGESTRAP {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_RIDGESTRAP", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_ROOFCLADDING {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_ROOFCLADDING", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_ROUNDARCH {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_ROUNDARCH", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_ROUNDLOG {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_ROUNDLOG", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SHEET {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SHEET", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SIDE_FILLER_PILLAR {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SIDE_FILLER_PILLAR", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SIGHT_ANGLE_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SIGHT_ANGLE_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SIGHT_FILLER_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SIGHT_FILLER_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SIGHT_JACK_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SIGHT_JACK_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SIGHT_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SIGHT_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SIGHT_ROOFCLADDING {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SIGHT_ROOFCLADDING", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SIGHT_TRIMMER_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SIGHT_TRIMMER_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SIGHT_VALLEY_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SIGHT_VALLEY_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SILL {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SILL", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SOLID_PLATE {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SOLID_PLATE", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_STAIR_HANDRAIL {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_STAIR_HANDRAIL", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_STAIR_RIME {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_STAIR_RIME", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_STAIR_SETSTEP {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_STAIR_SETSTEP", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_STAIR_STEP {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_STAIR_STEP", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_STAIR_STRING {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_STAIR_STRING", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_STAIR_STRING_WREATH {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_STAIR_STRING_WREATH", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_STAIR_STUD {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_STAIR_STUD", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SUBBATTEN {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SUBBATTEN", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_SUMMER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_SUMMER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_TIMBERWORK {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_TIMBERWORK", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_TRIMMER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_TRIMMER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_TRIMMER_COLLAR {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_TRIMMER_COLLAR", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_TRIMMER_PILLAR {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_TRIMMER_PILLAR", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_TRIMMER_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_TRIMMER_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_VALLEY_BOARD {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_VALLEY_BOARD", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_VALLEY_RAFTER {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_VALLEY_RAFTER", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_WOOD_STACK {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_WOOD_STACK", resourceCulture);
        	}
        }
        
        internal static string SOLID_COM_TIMBER_WOODPLATE {
        	get {
        		return ResourceManager.GetString("SOLID_COM_TIMBER_WOODPLATE", resourceCulture);
        	}
        }
        
        internal static string SOLID_HRBNETWALL {
        	get {
        		return ResourceManager.GetString("SOLID_HRBNETWALL", resourceCulture);
        	}
        }

        internal static string SortOpts {
            get {
                return ResourceManager.GetString("SortOpts", resourceCulture);
            }
        }
        
        internal static string SqCentiMtr {
            get {
                return ResourceManager.GetString("SqCentiMtr", resourceCulture);
            }
        }
        
        internal static string SqInch {
            get {
                return ResourceManager.GetString("SqInch", resourceCulture);
            }
        }
        
        internal static string SqMtr {
            get {
                return ResourceManager.GetString("SqMtr", resourceCulture);
            }
        }

        internal static string SqYard {
            get {
                return ResourceManager.GetString("SqYard", resourceCulture);
            }
        }
        
        internal static string StatusPageN {
            get {
                return ResourceManager.GetString("StatusPageN", resourceCulture);
            }
        }
        
        internal static string StatusPageNOfM {
            get {
                return ResourceManager.GetString("StatusPageNOfM", resourceCulture);
            }
        }
        
        internal static string StatusReady {
            get {
                return ResourceManager.GetString("StatusReady", resourceCulture);
            }
        }
        
        internal static string StatusZoomPercent {
            get {
                return ResourceManager.GetString("StatusZoomPercent", resourceCulture);
            }
        }
        
        internal static string SteelParts {
        	get {
        		return ResourceManager.GetString("SteelParts", resourceCulture);
        	}
        }
        
        internal static string SteelPrtsLst {
        	get {
        		return ResourceManager.GetString("SteelPrtsLst", resourceCulture);
        	}
        }
        
        internal static string Stock {
        	get {
        		return ResourceManager.GetString("Stock", resourceCulture);
        	}
        }
        
        internal static string stopEdit {
        	get {
        		return ResourceManager.GetString("stopEdit", resourceCulture);
        	}
        }
        
        internal static string Storey {
            get {
                return ResourceManager.GetString("Storey", resourceCulture);
            }
        }
        
        internal static string Storey_BuildSec {
        	get {
        		return ResourceManager.GetString("Storey_BuildSec", resourceCulture);
        	}
        }
        internal static string StoreyShort {
        	get {
        		return ResourceManager.GetString("StoreyShort", resourceCulture);
        	}
        }
        
        internal static string Stufe {
        	get {
        		return ResourceManager.GetString("Stufe", resourceCulture);
        	}
        }
        
        internal static string subTotal {
            get {
                return ResourceManager.GetString("subTotal", resourceCulture);
            }
        }
        
        internal static string SumCaptl {
            get {
                return ResourceManager.GetString("SumCaptl", resourceCulture);
            }
        }
        
        internal static string SumIfCaptl {
            get {
                return ResourceManager.GetString("SumIfCaptl", resourceCulture);
            }
        }
        
        internal static string Summary {
            get {
                return ResourceManager.GetString("Summary", resourceCulture);
            }
        }
        
        internal static string SumTotalWithColon {
        	get {
        		return ResourceManager.GetString("SumTotalWithColon", resourceCulture);
        	}
        }
        
        internal static string SumWithColon {
        	get {
        		return ResourceManager.GetString("SumWithColon", resourceCulture);
        	}
        }
        
        internal static string Suspens {
            get {
                return ResourceManager.GetString("Suspens", resourceCulture);
            }
        }
        
        internal static string TableValsNoAutoCalc {
            get {
                return ResourceManager.GetString("TableValsNoAutoCalc", resourceCulture);
            }
        }
        
        internal static string Thickness {
        	get {
        		return ResourceManager.GetString("Thickness", resourceCulture);
        	}
        }
        
        internal static string threeDArea {
        	get {
        		return ResourceManager.GetString("threeDArea", resourceCulture);
        	}
        }
        
        internal static string ThumbnailPageNo {
            get {
                return ResourceManager.GetString("ThumbnailPageNo", resourceCulture);
            }
        }
        
        internal static string Tile {
        	get {
        		return ResourceManager.GetString("Tile", resourceCulture);
        	}
        }

        internal static string Timber {
            get {
                return ResourceManager.GetString("Timber", resourceCulture);
            }
        }

		internal static string toFullcm {
			get {
				return ResourceManager.GetString("toFullcm", resourceCulture);
			}
		}

		internal static string toFullMtr {
			get {
				return ResourceManager.GetString("toFullMtr", resourceCulture);
			}
		}

		internal static string toHalfcm {
			get {
				return ResourceManager.GetString("toHalfcm", resourceCulture);
			}
		}

		internal static string toHalfMtr {
			get {
				return ResourceManager.GetString("toHalfMtr", resourceCulture);
			}
		}

		internal static string Tol {
			get {
				return ResourceManager.GetString("Tol", resourceCulture);
			}
		}

        internal static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        internal static string Top_ {
        	get {
        		return ResourceManager.GetString("Top_", resourceCulture);
        	}
        }
        
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
		internal static string TotalFloorSpace {
			get {
				return ResourceManager.GetString("TotalFloorSpace", resourceCulture);
			}
		}

		internal static string TotalMat {
			get {
				return ResourceManager.GetString("TotalMat", resourceCulture);
			}
		}

		internal static string TransPosNums {
			get {
				return ResourceManager.GetString("TransPosNums", resourceCulture);
			}
		}

        internal static string Typ {
            get {
                return ResourceManager.GetString("Typ", resourceCulture);
            }
        }
        
        internal static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        internal static string US_AMI {
        	get {
        		return ResourceManager.GetString("US-AMI", resourceCulture);
        	}
        }
        
        internal static string Valley {
            get {
                return ResourceManager.GetString("Valley", resourceCulture);
            }
        }
        
        internal static string ValNotZero {
        	get {
        		return ResourceManager.GetString("ValNotZero", resourceCulture);
        	}
        }

        internal static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }

		internal static string ValueNoLetters {
			get {
				return ResourceManager.GetString("ValueNoLetters", resourceCulture);
			}
		}

		internal static string ValueNotKomma {
			get {
				return ResourceManager.GetString("ValueNotKomma", resourceCulture);
			}
		}

		internal static string ValueNotNegativ {
			get {
				return ResourceManager.GetString("ValueNotNegativ", resourceCulture);
			}
		}

		internal static string VariousMats {
            get {
                return ResourceManager.GetString("VariousMats", resourceCulture);
            }
        }
        
        internal static string VergeLShort {
        	get {
        		return ResourceManager.GetString("VergeLShort", resourceCulture);
        	}
        }
        
        internal static string VergeRShort {
        	get {
        		return ResourceManager.GetString("VergeRShort", resourceCulture);
        	}
        }
        
        internal static string VolMtr {
            get {
                return ResourceManager.GetString("VolMtr", resourceCulture);
            }
        }

        internal static string Volume {
        	get {
        		return ResourceManager.GetString("Volume", resourceCulture);
        	}
        }
        
        internal static string WaitForRefresh {
            get {
                return ResourceManager.GetString("WaitForRefresh", resourceCulture);
            }
        }
        
        internal static string WallComp
        {
        	get {
        		return ResourceManager.GetString("WallComp", resourceCulture);
        	}
        }
        
        internal static string WallJoint {
        	get {
        		return ResourceManager.GetString("WallJoint", resourceCulture);
        	}
        }
        
        internal static string wallList {
        	get {
        		return ResourceManager.GetString("wallList", resourceCulture);
        	}
        }
        
        internal static string WallPrtlNameShort {
        	get {
        		return ResourceManager.GetString("WallPrtlNameShort", resourceCulture);
        	}
        }
        
        internal static string WallsInOut {
        	get {
        		return ResourceManager.GetString("WallsInOut", resourceCulture);
        	}
        }
        
        internal static string WholeProj {
            get {
                return ResourceManager.GetString("WholeProj", resourceCulture);
            }
        }

        internal static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }
        
        internal static string Win {
            get {
                return ResourceManager.GetString("Win", resourceCulture);
            }
        }

        internal static string WinArea {
        	get {
        		return ResourceManager.GetString("WinArea", resourceCulture);
        	}
        }
        
        internal static string WinAreaShort {
        	get {
        		return ResourceManager.GetString("WinAreaShort", resourceCulture);
        	}
        }
        
        internal static string WinFlash {
            get {
                return ResourceManager.GetString("WinFlash", resourceCulture);
            }
        }
        
        internal static string WinFlashShort {
        	get {
        		return ResourceManager.GetString("WinFlashShort", resourceCulture);
        	}
        }

        internal static string WinsDoors {
            get {
                return ResourceManager.GetString("WinsDoors", resourceCulture);
            }
        }

        internal static string WrongFormat {
        	get {
        		return ResourceManager.GetString("WrongFormat", resourceCulture);
        	}
        }

        internal static string WrongPW {
            get {
                return ResourceManager.GetString("WrongPW", resourceCulture);
            }
        }

        internal static string Yard {
            get {
                return ResourceManager.GetString("Yard", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        internal static string ZoomActualSize {
            get {
                return ResourceManager.GetString("ZoomActualSize", resourceCulture);
            }
        }
        
        internal static string ZoomFourPages {
            get {
                return ResourceManager.GetString("ZoomFourPages", resourceCulture);
            }
        }
        
        internal static string ZoomFullPage {
            get {
                return ResourceManager.GetString("ZoomFullPage", resourceCulture);
            }
        }
        
        internal static string ZoomIn {
            get {
                return ResourceManager.GetString("ZoomIn", resourceCulture);
            }
        }
        
        internal static string ZoomOut {
            get {
                return ResourceManager.GetString("ZoomOut", resourceCulture);
            }
        }
        
        internal static string ZoomPageWidth {
            get {
                return ResourceManager.GetString("ZoomPageWidth", resourceCulture);
            }
        }
        
        internal static string ZoomTwoPages {
            get {
                return ResourceManager.GetString("ZoomTwoPages", resourceCulture);
            }
        }
    }
}
