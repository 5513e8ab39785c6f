/*
 * Holds the shared string keys and names of the roof code as public static fields. These cover
 * tree-node names, parameter keys for roof lights and chimneys, and display names of roof edge
 * types. Most values are fixed literals. The Roof_* edge names start as German key text and are
 * replaced by looked-up strings when InitRoofStrings runs, so readers get the defaults until then.
 * Because the fields are writable statics, any reassignment is seen by every reader.
 */
using BeaverRes;

namespace Beaver
{
    /// <summary>
    /// All members are static, so the class is used through its name and an instance adds nothing.
    /// </summary>
    public class SRoof
    {
        public static string RoofStyle = "RoofStyle";                           // gespeicherte TreeID

        public static string RoofPartial = "RoofPartials";                      // gespeicherte TreeID Array (z.B. Line, Arc, usw.)
        public static string RoofSection = "RoofSection";                       // linke Dachseite und z.B. 1.OG Seite
        public static string RoofSectionLeft = "Left Side";                      // linke Dachseite
        public static string RoofSectionRight = "Right Side";                    // rechte Dachseite

        public static string RoofCrease = "Crease";                             // Name z.B. für Grat, Kehle, ...
        public static string RoofCreases = "Creases";                           // TreeID Array (z.B. Crease(Kehle, Grat,...), ...)
        /// <summary>
        /// InfPurlin, Purlin and RidgePurlin equal the names DormerMeasure switches on, but that
        /// switch uses its own literals, so editing these values does not change it.
        /// </summary>
        public static string InfPurlin = "InfPurlin";                           // Pfette
        public static string Purlin = "Purlin";                                 // Pfette
        public static string Purlins = "Purlins";                               // PfettenArray
        public static string RidgePurlin = "RidgePurlin";                       // Firstpfette
        public static string ProjectingEdge = "ProjectingEdge";                 // Überstand
        public static string CollarBeam = "CollarBeam";                         // Kehlgesimse
        public static string CollarBeams = "CollarBeams";                       // Kehlgesimse
        public static string RidgeStraps = "RidgeStraps";                       // Firstlatten              
        public static string EavesPoints = "EavesPoints";                       // Traufpunkte
        public static string EavesPoint = "EavesPoint";                         // Traufpunkt
        public static string Battens = "Battens";                               // Dachlattung          
        public static string Wall = "Wall";                                     // Wand          
        public static string Refline = "Refline";                               // Referenzlimie        
        public static string EavesBoard = "EavesBoard";                         // Traufschalung
        public static string GridTile = "GridTile";                             // Lattungsfrei

        public static string RoofDormers = "Dormers";                           // Gauben
        public static string RoofDormer = "Dormer";                             // Gaube
        public static string RoofLights = "RoofLights";                         // Dachfenster
        public static string RoofLight = "RoofLight";                           // Dachfenster
        
        /// <summary>
        /// VergeLine and EavesPointPoint hold their own field names as values; EavesPointLines
        /// holds the singular EavesPointLine.
        /// </summary>
        public static string VergeLine = "VergeLine";
        public static string EavesPointLines = "EavesPointLine";
        public static string EavesPointPoint = "EavesPointPoint";

        /// <summary>
        /// Roof light keys use the RL prefix; trimmer keys below add Trimmer after it and filler
        /// keys add Filler.
        /// </summary>
        public static string RoofLightHeight = "RLHeight";
        public static string RoofLightWidth = "RLWidth";
        public static string RoofLightDistanceToBatten = "RLDistanceToBatten";
        public static string RoofLightRoofDistance = "RLRoofDistance";
        public static string RoofLightDistanceToCorner = "RLDistanceToCorner";
        public static string RoofLightGroundMasure = "RLGroundMasure";
        public static string RoofLightPassageHeight = "RLPassageHeight";
        public static string RoofLightParapetHeight = "RLParapetHeight";

        public static string RoofLightTrimmerCompDis = "RLTrimmerCompDis";
        public static string RoofLightTrimmerHeight = "RLTrimmerHeight";
        public static string RoofLightTrimmerWidth = "RLTrimmerWidth";
        public static string RoofLightTrimmerDisAbove = "RLTrimmerDisAbove";
        public static string RoofLightTrimmerDisDown = "RLTrimmerDisDown";

        public static string RoofLightFillerHeight = "RLFillerHeight";
        public static string RoofLightFillerWidth = "RLFillerWidth";
        public static string RoofLightFillerDisLeft = "RLFillerDisLeft";
        public static string RoofLightFillerDisRight = "RLFillerDisRight";
        public static string RoofLightSet = "RLSet";
        public static string RoofLightCopyRafterHeight = "RLCopyRafterHeight";
        public static string RoofLightCopyRafterHeightFiller = "RLCopyRafterHeightFiller";
        public static string RoofLightSetDTS = "RLSetDTS";
        public static string RoofLightCreateFiller = "RLCreateFiller";
        public static string RoofLightCreateTrimmer = "RLCreateTrimmer";
        /// <summary>
        /// RoofLightMakroPath is stored under the short key RLMPath, which does not match the field
        /// name.
        /// </summary>
        public static string RoofLightMakroPath = "RLMPath";
        public static string RoofLightTag = "RLTag";

        // Schornsteine
        public static string Chimneys = "Chimneys";                                   // Schornsteine
        public static string Chimney = "Chimney";                                     // Schornstein
        /// <summary>
        /// Chimney keys use the CH prefix. ChimneyPlacePos maps to CHPlace and
        /// ChimneyHeightoverRoofridge to CHHeightOverRidge, so these keys differ from their field
        /// names.
        /// </summary>
        public static string ChimneyBasicDimension = "CHBasicDimension";
        public static string ChimneyTrimmerAbove = "CHTrimmerAbove";
        public static string ChimneyTrimmerDown = "CHTrimmerDown";
        public static string ChimneyTrimmerHeight = "CHTrimmerHeight";
        public static string ChimneyTrimmerSpread = "CHTrimmerSpread";
        public static string ChimneyDistanceToCorner = "CHDistanceToCorner";
        public static string ChimneyFillingWoodHeight = "CHFillingWoodHeight";
        public static string ChimneyFillingWoodLeft = "CHFillingWoodLeft";
        public static string ChimneyFillingWoodRight = "CHFillingWoodRight";
        public static string ChimneyFillingWoodSpread = "CHFillingWoodSpread";
        public static string ChimneyLengthens = "CHLengthens";
        public static string ChimneySpread = "CHSpread";
        public static string ChimneyHeightoverRoofridge = "CHHeightOverRidge";
        public static string ChimneyPlacePos = "CHPlace";

        /// <summary>
        /// ChimneyCopyBeamHeight is stored under the shorter key CHCopyBH.
        /// </summary>
        public static string ChimneyCopyBeamHeight = "CHCopyBH";
        public static string ChimneyAngle = "CHAngle";

        /// <summary>
        /// The AtCollar keys are the collar variants of the trimmer keys above, and
        /// ChimneyCopyBHCollar pairs with ChimneyCopyBeamHeight.
        /// </summary>
        public static string ChimneyTrimmerTopAtCollar = "CHTrimmerTopAtCollar";
        public static string ChimneyTrimmerBottomAtCollar = "CHTrimmerBottomAtCollar";
        public static string ChimneyTrimmerHeightAtCollar = "CHTrimmerHeightAtCollar";
        public static string ChimneyTrimmerWidthAtCollar = "CHTrimmerWidthAtCollar";
        public static string ChimneyCopyBHCollar = "CHCopyBHCollar";

        /// <summary>
        /// Collar variants of the filling-wood keys; the width key ends in Width here, while the
        /// non-collar key above uses Spread.
        /// </summary>
        public static string ChimneyFillingWoodHeightAtCollar = "CHFillingWoodHeightAtCollar";
        public static string ChimneyFillingWoodLeftAtCollar = "CHFillingWoodLeftAtCollar";
        public static string ChimneyFillingWoodRightAtCollar = "CHFillingWoodRightAtCollar";
        public static string ChimneyFillingWoodWidthAtCollar = "CHFillingWoodWidthAtCollar";

        /// <summary>
        /// All four create keys start with CHFilling, including the Rafter and Collar variants.
        /// </summary>
        public static string ChimneyCreateFillerExchange = "CHFillingCreateFillerExchange";
        public static string ChimneyCreateRafterExchange = "CHFillingCreateRafterExchange";

        public static string ChimneyCreateFillerRafter = "CHFillingCreateFillerRafter";
        public static string ChimneyCreateFillerCollar = "CHFillingCreateFillerCollar";


        /// <summary>
        /// Each default equals the key InitRoofStrings looks up, except Roof_Oeffnungskante, whose
        /// lookup key is Oeffn-kante.
        /// </summary>
        public static string Roof_KanteNIL = "KanteNIL";
        public static string Roof_Traufe = "Traufe";
        public static string Roof_First = "First";
        public static string Roof_Dachbruch = "Dachbruch";
        public static string Roof_Ortgang = "Ortgang";
        public static string Roof_Grat = "Grat";
        public static string Roof_Kehle = "Kehle";
        public static string Roof_Kehlbohle = "Kehlbohle";
        public static string Roof_Oeffnungskante = "Oeffnungskante";
        public static string Roof_Wandanschluss = "Wandanschluss";
        public static string Roof_PultdachFirst = "PultdachFirst";
        public static string Roof_VerfallGrat = "VerfallGrat";
        public static string Roof_Aufschiebung = "Aufschiebung";

        /// <summary>
        /// Replaces all thirteen Roof_* fields with the strings found for their keys; calling it
        /// again reloads them from the manager passed in.
        /// </summary>
        public static void InitRoofStrings(StringManager sMan)
        {
            Roof_KanteNIL = sMan.FindStringByKey("KanteNIL");
            Roof_Traufe = sMan.FindStringByKey("Traufe");
            Roof_First = sMan.FindStringByKey("First");
            Roof_Dachbruch = sMan.FindStringByKey("Dachbruch");
            Roof_Ortgang = sMan.FindStringByKey("Ortgang");
            Roof_Grat = sMan.FindStringByKey("Grat");
            Roof_Kehle = sMan.FindStringByKey("Kehle");
            Roof_Kehlbohle = sMan.FindStringByKey("Kehlbohle");
            // The key differs from the field's default text, so the loaded value need not match
            // that default.
            Roof_Oeffnungskante = sMan.FindStringByKey("Oeffn-kante");
            Roof_PultdachFirst = sMan.FindStringByKey("PultdachFirst");
            Roof_VerfallGrat = sMan.FindStringByKey("VerfallGrat");
            Roof_Aufschiebung = sMan.FindStringByKey("Aufschiebung");
            Roof_Wandanschluss = sMan.FindStringByKey("Wandanschluss");
        }

        /// <summary>
        /// Overload that takes the string manager from parent.StrMan and hands it to the
        /// StringManager version.
        /// </summary>
        public static void InitRoofStrings(MDIParent parent)
        {

            InitRoofStrings(parent.StrMan);
        }

        /// <summary>
        /// General keys; OffsetSupportHight and OffsetSupportTyp are stored as MoveZ and MoveTyp,
        /// not under their field names.
        /// </summary>
        public static string MaxRafterDistance = "MaxRafterDistance";
        public static string DormerTimbers = "DormerTimbers";
        public static string OffsetSupportHight = "MoveZ";
        public static string OffsetSupportTyp = "MoveTyp";


        /// <summary>
        /// AngelBoardOffsetZ uses the short key OffsetZ.
        /// </summary>
        public static string AngelBoardOffsetZ = "OffsetZ";

        public static string CutAlong = "CutAlong";
    }
}
