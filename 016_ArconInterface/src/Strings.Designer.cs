namespace ArconInterface {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ArconInterface.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Angle {
            get {
                return ResourceManager.GetString("Angle", resourceCulture);
            }
        }
        
        internal static string Arcon_Export {
            get {
                return ResourceManager.GetString("Arcon-Export", resourceCulture);
            }
        }
        
        internal static string Arcon_Export_HRB {
            get {
                return ResourceManager.GetString("Arcon-Export-HRB", resourceCulture);
            }
        }
        
        internal static string Arcon_Import {
            get {
                return ResourceManager.GetString("Arcon-Import", resourceCulture);
            }
        }
        
        internal static string AWS_Files {
            get {
                return ResourceManager.GetString("AWS-Files", resourceCulture);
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
        
        internal static string Board {
            get {
                return ResourceManager.GetString("Board", resourceCulture);
            }
        }
        
        internal static string ChangeNameReSave {
            get {
                return ResourceManager.GetString("ChangeNameReSave", resourceCulture);
            }
        }
        
        internal static string Cladding {
            get {
                return ResourceManager.GetString("Cladding", resourceCulture);
            }
        }
        
        internal static string Create_ExportFile {
            get {
                return ResourceManager.GetString("Create-ExportFile", resourceCulture);
            }
        }
        
        internal static string Create_ExportFile_RIB {
            get {
                return ResourceManager.GetString("Create-ExportFile-RIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Door {
            get {
                return ResourceManager.GetString("Door", resourceCulture);
            }
        }
        
        internal static string DormerWall {
            get {
                return ResourceManager.GetString("DormerWall", resourceCulture);
            }
        }
        
        internal static string EditWallType {
            get {
                return ResourceManager.GetString("EditWallType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Enlargement {
            get {
                object obj = ResourceManager.GetObject("Enlargement", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ErrorBatDormer {
            get {
                return ResourceManager.GetString("ErrorBatDormer", resourceCulture);
            }
        }
        
        internal static string ErrorChimney {
            get {
                return ResourceManager.GetString("ErrorChimney", resourceCulture);
            }
        }
        
        internal static string ErrorDelWallDefinition {
            get {
                return ResourceManager.GetString("ErrorDelWallDefinition", resourceCulture);
            }
        }
        
        internal static string ErrorDormerPointInside {
            get {
                return ResourceManager.GetString("ErrorDormerPointInside", resourceCulture);
            }
        }
        
        internal static string ErrorDormerPointX {
            get {
                return ResourceManager.GetString("ErrorDormerPointX", resourceCulture);
            }
        }
        
        internal static string ErrorDormerPointY {
            get {
                return ResourceManager.GetString("ErrorDormerPointY", resourceCulture);
            }
        }
        
        internal static string ErrorDormerRoofBeam {
            get {
                return ResourceManager.GetString("ErrorDormerRoofBeam", resourceCulture);
            }
        }
        
        internal static string ErrorDormerSearch {
            get {
                return ResourceManager.GetString("ErrorDormerSearch", resourceCulture);
            }
        }
        
        internal static string ErrorDormerType1 {
            get {
                return ResourceManager.GetString("ErrorDormerType1", resourceCulture);
            }
        }
        
        internal static string ErrorDormerType2 {
            get {
                return ResourceManager.GetString("ErrorDormerType2", resourceCulture);
            }
        }
        
        internal static string ErrorDormerType3 {
            get {
                return ResourceManager.GetString("ErrorDormerType3", resourceCulture);
            }
        }
        
        internal static string ErrorDormerWidth {
            get {
                return ResourceManager.GetString("ErrorDormerWidth", resourceCulture);
            }
        }
        
        internal static string ErrorFileNotFound {
            get {
                return ResourceManager.GetString("ErrorFileNotFound", resourceCulture);
            }
        }
        
        internal static string ErrorGableRoofDormer {
            get {
                return ResourceManager.GetString("ErrorGableRoofDormer", resourceCulture);
            }
        }
        
        internal static string ErrorHandover {
            get {
                return ResourceManager.GetString("ErrorHandover", resourceCulture);
            }
        }
        
        internal static string ErrorHippedRoofDormer {
            get {
                return ResourceManager.GetString("ErrorHippedRoofDormer", resourceCulture);
            }
        }
        
        internal static string ErrorHRB {
            get {
                return ResourceManager.GetString("ErrorHRB", resourceCulture);
            }
        }
        
        internal static string ErrorNameNotNull {
            get {
                return ResourceManager.GetString("ErrorNameNotNull", resourceCulture);
            }
        }
        
        internal static string ErrorOnOutputFile {
            get {
                return ResourceManager.GetString("ErrorOnOutputFile", resourceCulture);
            }
        }
        
        internal static string ErrorRoofLight {
            get {
                return ResourceManager.GetString("ErrorRoofLight", resourceCulture);
            }
        }
        
        internal static string ErrorRoofTerrace {
            get {
                return ResourceManager.GetString("ErrorRoofTerrace", resourceCulture);
            }
        }
        
        internal static string ErrorRoundDormer {
            get {
                return ResourceManager.GetString("ErrorRoundDormer", resourceCulture);
            }
        }
        
        internal static string ErrorSaddleRoof {
            get {
                return ResourceManager.GetString("ErrorSaddleRoof", resourceCulture);
            }
        }
        
        internal static string ErrorSlowDachgaube {
            get {
                return ResourceManager.GetString("ErrorSlowDachgaube", resourceCulture);
            }
        }
        
        internal static string ErrorTrapezoidalDormer {
            get {
                return ResourceManager.GetString("ErrorTrapezoidalDormer", resourceCulture);
            }
        }
        
        internal static string ErrorTriangularDormer {
            get {
                return ResourceManager.GetString("ErrorTriangularDormer", resourceCulture);
            }
        }
        
        internal static string ErrorUnknownRoomType1 {
            get {
                return ResourceManager.GetString("ErrorUnknownRoomType1", resourceCulture);
            }
        }
        
        internal static string ErrorUnknownRoomType2 {
            get {
                return ResourceManager.GetString("ErrorUnknownRoomType2", resourceCulture);
            }
        }
        
        internal static string ErrorWall {
            get {
                return ResourceManager.GetString("ErrorWall", resourceCulture);
            }
        }
        
        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        internal static string Export_InAr {
            get {
                return ResourceManager.GetString("Export-InAr", resourceCulture);
            }
        }
        
        internal static string Horizontal {
            get {
                return ResourceManager.GetString("Horizontal", resourceCulture);
            }
        }
        
        internal static string Import_InAr {
            get {
                return ResourceManager.GetString("Import-InAr", resourceCulture);
            }
        }
        
        internal static string InnerWall {
            get {
                return ResourceManager.GetString("InnerWall", resourceCulture);
            }
        }
        
        internal static string IsRoofComputed {
            get {
                return ResourceManager.GetString("IsRoofComputed", resourceCulture);
            }
        }
        
        internal static string LayerName {
            get {
                return ResourceManager.GetString("LayerName", resourceCulture);
            }
        }
        
        internal static string LogCabin {
            get {
                return ResourceManager.GetString("LogCabin", resourceCulture);
            }
        }
        
        internal static string NewWallType {
            get {
                return ResourceManager.GetString("NewWallType", resourceCulture);
            }
        }
        
        internal static string NoArconFolder {
            get {
                return ResourceManager.GetString("NoArconFolder", resourceCulture);
            }
        }
        
        internal static string NoImportFile {
            get {
                return ResourceManager.GetString("NoImportFile", resourceCulture);
            }
        }
        
        internal static string Not_Read_File {
            get {
                return ResourceManager.GetString("Not-Read-File", resourceCulture);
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
        
        internal static string Pillar {
            get {
                return ResourceManager.GetString("Pillar", resourceCulture);
            }
        }
        
        internal static string Plate {
            get {
                return ResourceManager.GetString("Plate", resourceCulture);
            }
        }
        
        internal static string Plugin_Name {
            get {
                return ResourceManager.GetString("Plugin-Name", resourceCulture);
            }
        }
        
        internal static string Quest_Imp_BuildSec {
            get {
                return ResourceManager.GetString("Quest-Imp-BuildSec", resourceCulture);
            }
        }
        
        internal static string Quest_Imp_Stor {
            get {
                return ResourceManager.GetString("Quest-Imp-Stor", resourceCulture);
            }
        }
        
        internal static string QuestionDellDefinition {
            get {
                return ResourceManager.GetString("QuestionDellDefinition", resourceCulture);
            }
        }
        
        internal static string Registry_Path {
            get {
                return ResourceManager.GetString("Registry_Path", resourceCulture);
            }
        }
        
        internal static string Registry_Path_Raltalia {
            get {
                return ResourceManager.GetString("Registry_Path_Raltalia", resourceCulture);
            }
        }
        
        internal static string Registry_Path2 {
            get {
                return ResourceManager.GetString("Registry_Path2", resourceCulture);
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
        
        internal static string RIB_Export {
            get {
                return ResourceManager.GetString("RIB-Export", resourceCulture);
            }
        }
        
        internal static string RIB_Import {
            get {
                return ResourceManager.GetString("RIB-Import", resourceCulture);
            }
        }
        
        internal static string Roof {
            get {
                return ResourceManager.GetString("Roof", resourceCulture);
            }
        }
        
        internal static string Sill {
            get {
                return ResourceManager.GetString("Sill", resourceCulture);
            }
        }
        
        internal static string StoreyOrWallToImport {
            get {
                return ResourceManager.GetString("StoreyOrWallToImport", resourceCulture);
            }
        }
        
        internal static string Stud {
            get {
                return ResourceManager.GetString("Stud", resourceCulture);
            }
        }
        
        internal static string Summer {
            get {
                return ResourceManager.GetString("Summer", resourceCulture);
            }
        }
        
        internal static string texture {
            get {
                return ResourceManager.GetString("texture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap Undo {
            get {
                object obj = ResourceManager.GetObject("Undo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Univers {
            get {
                return ResourceManager.GetString("Univers", resourceCulture);
            }
        }
        
        internal static string Vertikal {
            get {
                return ResourceManager.GetString("Vertikal", resourceCulture);
            }
        }
        
        internal static string Wall_Layer {
            get {
                return ResourceManager.GetString("Wall-Layer", resourceCulture);
            }
        }
        
        internal static string Wall_Layers {
            get {
                return ResourceManager.GetString("Wall-Layers", resourceCulture);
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
        
        internal static string WallType {
            get {
                return ResourceManager.GetString("WallType", resourceCulture);
            }
        }
        
        internal static string Window {
            get {
                return ResourceManager.GetString("Window", resourceCulture);
            }
        }
        
        internal static string withFreeConstruction {
            get {
                return ResourceManager.GetString("withFreeConstruction", resourceCulture);
            }
        }
        
        internal static string WoodPlate {
            get {
                return ResourceManager.GetString("WoodPlate", resourceCulture);
            }
        }
        
        internal static string WriteFileError {
            get {
                return ResourceManager.GetString("WriteFileError", resourceCulture);
            }
        }
    }
}
