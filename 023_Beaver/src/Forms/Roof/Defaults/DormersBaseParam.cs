/*
 * Holds the dormer settings for a roof style and moves them between this object and two stores.
 * GetValuesFromTree reads them from a node of an MCppLink.NCTreeStructW tree, and TransToRoofStyle
 * writes them as string attributes on an MCppRoof.RoofStyleW. For each setting there is a value
 * field and a key, either an mSt... field or a literal string, and the reader and the writer look
 * up the same key. Values not yet loaded keep the defaults given by the field initializers. Clone
 * gives an independent copy of the values. Both transfer methods report failure only by returning
 * false, and they log any exception through BeaverDll.Common.Globals.AddError.
 */
using System;

namespace Beaver.Forms.Roof.Defaults
{
    public class DormersBaseParam
    {
        #region Fields

        /// <summary>
        /// Fields in this region have no initializers, so a new object starts with false, 0 and the
        /// zero value of each enum; only GetValuesFromTree or direct assignment changes them.
        /// mDormerTyp is written as its enum name under mStDormerTyp and read back through a string
        /// switch, so it survives the round trip only for the seven names that switch knows.
        /// </summary>
        public Beaver.Commands.Roofs.Dormers.eDormerTypes mDormerTyp;
        public double mdGroundMeasure;
        public bool mbCheckRoofHoleHeight;
        public bool mbWidthOverWindow;
        public bool mbWallInfPur;
        public bool mbCutWallsOnRoof;
        public bool mbCutFrontWallOnRoof;
        public bool mbMirrorCorner;
        public bool mbTwoWindows;
        public bool mbFreeWindowHeight;
        public bool mbFreeWindowParapet;
        /// <summary>
        /// Int settings like this one are written with int.ToString and read through
        /// GetAttibuteLong, whose result is assigned straight to the int field; a new object
        /// therefore writes "0" here until it is loaded or assigned.
        /// </summary>
        public int miParapet;
        public int miPositionPoint;
        /// <summary>
        /// Written as the eDormerPositionFix member name and mapped back by a switch on "opening"
        /// and "parapet"; any other returned text, including null, sets ground.
        /// </summary>
        public eDormerPositionFix mePositionFix;
        public bool mbCheckCreateRafterAttached;
        public bool mbCheckCreatePlankAttached;
        public bool mbCheckCreateRafterPenthouse;
        public bool mbCheckPenthouseTakeFromMain;
        public bool mbPenthouseCreateDiffWidth;
        /// <summary>
        /// The RSill settings, like the Sill ones further down, use literal key strings in both
        /// GetValuesFromTree and TransToRoofStyle instead of mSt fields, so renaming one of those
        /// keys means editing both methods by hand.
        /// </summary>
        public double mdRSillWidth;
        public double mdRSillHeight;
        public double mdRSillOffset;
        public bool mbRSillCreate;
        public bool mbRSillValCut;

        public bool mbCheckCreateRafterHip;

        /// <summary>
        /// mdArchWidth and mdArchHeight sit in the uninitialised region, so a new object holds 0
        /// for both and TransToRoofStyle writes "0" for them. The mdArc... fields further down
        /// start at 250, 20 and 250 and use separate keys.
        /// </summary>
        public double mdArchWidth;
        public double mdArchHeight;

        /// <summary>
        /// The five trapezoid-wing flags start false and each is read and written under its own mSt
        /// key; Clone copies them together with the trapezoid numbers further down.
        /// </summary>
        public bool mbTrapezoidWingsSupporting;
        public bool mbTrapezoidWingsRafterCreate;
        public bool mbTrapezoidWingsSetRafterParapet;
        public bool mbTrapezoidWingsCreateValleyBoard;
        public bool mbTrapezoidWingsPlaceLower;

        public bool mbCheckCreateExSidesRafter;
        public bool mbCheckCreateExSidesValleyBeam;

        public bool mbBatWingsSupporting;

        /// <summary>
        /// Post and sill settings: the post flags and doubles use mSt keys, the sill ones use
        /// literal keys, and miRadioPostUnderside is an int stored as its decimal text.
        /// </summary>
        public bool mbPostCreate;
        public bool mbPostCenterCreate;
        public double mdPostSideAddition;
        public double mdPostZeroLevelAdd;
        public int miRadioPostUnderside;
        public double mdSillWidth;
        public double mdSillHeight;
        public double mdSillOffset;
        public bool mbSillCreate;
        public bool mbSillBetween;

        /// <summary>
        /// Stored under the literal key "TrimInfPur"; no mSt field holds that key.
        /// </summary>
        public bool mbTrimInfPurlins;
        public bool mbTrimmerCreate;
        public double mdTrimmerSideAddition;
        public double mdTrimmerGroundMeasure;

        /// <summary>
        /// The valley rafter and hip rafter flags start false, while their matching sizes further
        /// down start at 24 by 12 for both.
        /// </summary>
        public bool mbValleyRafterBotGroove;
        public bool mbValleyRafterDMove;
        public bool mbValleyRafterGMove;

        public bool mbHipRafterBotGroove;
        public bool mbHipRafterDMove;
        public bool mbHipRafterGMove;

        public bool mbValleyBoardCutAlong;
        public double mdValleyBoardEditionHeight;

        /// <summary>
        /// Lintel settings start at false and 0 here, while the lintel size and
        /// miRadioLintelPosition further down start at 12, 12 and 1.
        /// </summary>
        public bool mbLintelCreate;
        public double mdLintelCutPurlin;
        public double mdLintelSideAddition;
        public double mdLintelPositionHeight;

        public bool mbParapedCreate;
        public bool mbParapedEssayRoofCut;
        public double mdParapedSideAddition;
        /// <summary>
        /// Stored under the literal key "ParapedCutDistBot". The field is spelled with Parapet,
        /// while the key and its neighbouring keys use Paraped, so search for both spellings when
        /// tracing it.
        /// </summary>
        public double mdParapetCutDistBot;
        /// <summary>
        /// Stored under mStParapedPosition as its decimal text; the paraped width and thickness
        /// further down start at 12.
        /// </summary>
        public int miRadioParapedPosition;

        #endregion Fields

        #region Members
        /// <summary>
        /// The value fields from here on carry initializers, so a fresh object reports, for
        /// example, mdWidth 250 and mdWallWidth 36.5. A successful GetValuesFromTree replaces these
        /// from the tree. A load stopped by an exception leaves the fields it had not reached at
        /// what they held before.
        /// </summary>
        public int miCreaseItem = -1;
        public double mdWidth = 250;
        public double mdLenghtMeasure = 100;
        public double mdParapetRightAngle = 5;
        public double mdParapetLotAngle = 5;
        public double mdParapetHeight = 150;
        public double mdOpeningHeight = 150;
        public double mdWindowsHeight = 120;
        public double mdSideDistance = 10;
        public double mdRoofHoleHeight = 150;

        public bool mbCreateWalls = true;
        /// <summary>
        /// A fractional value like this one is written by TransToRoofStyle with double.ToString in
        /// the current culture, so it becomes "36.5" or "36,5" depending on the thread's culture
        /// settings.
        /// </summary>
        public double mdWallWidth = 36.5;
        public double mdWallHeight = 100;
        /// <summary>
        /// Starts empty rather than null; TransToRoofStyle passes it to AttribSet as is, without
        /// ToString, so a null assigned here reaches AttribSet unchanged.
        /// </summary>
        public string msWallName = "";

        public bool mbCreateWindows = true;
        public double mdWindowWidth = 100;
        public double mdFreeWindowHeight = 80;
        public double mdWindowDis = 20;
        public double mdFreeWindowParapet = 15;

        public bool mbTimberShow = true;

        /// <summary>
        /// Starts at -1 and is stored under the key held in mStArconID. It is written with
        /// int.ToString, so the initial value goes out as "-1".
        /// </summary>
        public int mArconID = -1;

        /// <summary>
        /// TransToRoofStyle calls ToString on this field, so a null here throws inside its try; the
        /// method then returns false, and the attributes written before it stay in place.
        /// </summary>
        public string mDormerName = "Gaube";

        /// <summary>
        /// The three rafter distances here and mdExSidesRafterDistance further down all start at
        /// 80.
        /// </summary>
        public double mdRafterAttachedDistance = 80;
        public double mdRafterPenthouseDistance = 80;
        public double mdPenthouseRidgeWidth = 300;
        public double mdRafterHipDistance = 80;

        /// <summary>
        /// Arc values start at 250, 20 and 250, which is what TransToRoofStyle writes until
        /// GetValuesFromTree or a caller replaces them.
        /// </summary>
        public double mdArcEavesHeight = 250;
        public double mdArcEavesOverhang = 20;
        public double mdArcPrick = 250;
        public double mdTrapezoidWingsPitch = 45;
        public double mdTrapezoidRafterWidth = 8;
        public double mdTrapezoidRafterHeight = 75;
        public double mdTrapezoidRafterDistance = 20;

        public double mdExSidesRafterDistance = 80;

        /// <summary>
        /// mdBatWingWidth starts at 200 and miBatWingsSeg at 5; the segment count is an int,
        /// written as "5" and read back through GetAttibuteLong.
        /// </summary>
        public double mdBatWingWidth = 200;
        public int miBatWingsSeg = 5;

        public double mdPostWidth = 12;
        public double mdPostHeight = 12;

        public double mdTrimmerWidth = 10;
        public double mdTrimmerHeight = 10;

        public double mdValleyRafterHeight = 24;
        public double mdValleyRafterWidth = 12;
        /// <summary>
        /// Material fields hold free text that is written and read back as a string attribute; like
        /// mDormerName, they are converted with ToString on write, so they must not be null there.
        /// </summary>
        public string mValleyRafterMaterial = "NH II";

        public double mdHipRafterHeight = 24;
        public double mdHipRafterWidth = 12;
        public string mHipRafterMaterial = "NH II";

        public double mdValleyBoardWidth = 24;
        public double mdValleyBoardHeight = 8;
        public string mValleyBoardMaterial = "NH II";

        public double mdLintelWidth = 12;
        public double mdLintelHeight = 12;
        public int miRadioLintelPosition = 1;

        public double mdParapedWidth = 12;
        public double mdParapedThickness = 12;

        /// <summary>
        /// Key fields: each holds the attribute name that one setting uses, and both
        /// GetValuesFromTree and TransToRoofStyle read the same field, so changing a value here
        /// renames the attribute on read and on write together. They are public per-instance fields
        /// that Clone does not copy, so a clone always starts with these initializer keys even if
        /// the source's keys were changed.
        /// </summary>
        public string mStCreaseItem = "CreaseItem";
        public string mStBatWingsSupporting = "BatWingsSupporting";
        public string mStCheckCreateExSidesRafter = "CheckCreateExSidesRafter";
        public string mStCheckCreateExSidesValleyBeam = "CheckCreateExSidesValleyBeam";
        public string mStCheckCreatePlankAttached = "CheckCreatePlankAttached";
        public string mStCheckCreateRafterAttached = "CheckCreateRafterAttached";
        public string mStCheckCreateRafterHip = "CheckCreateRafterHip";
        public string mStCheckCreateRafterPenthouse = "CheckCreateRafterPenthouse";
        public string mStCheckPenthouseTakeFromMain = "CheckPenthouseTakeFromMain";
        public string mStCheckRoofHoleHeight = "CheckRoofHoleHeight";
        public string mStTimberShow = "TimberShow";
        public string mStPenthouseCreateDiffWidth = "PenthouseCreateDiffWidth";
        public string mStTrapezoidWingsRafterCreate = "TrapezoidWingsRafterCreate";
        public string mStTrapezoidWingsSetRafterParapet = "TrapezoidWingsSetRafterParapet";
        public string mStTrapezoidWingsSupporting = "TrapezoidWingsSupporting";
        /// <summary>
        /// mStArcEavesHeight through mStArcPrick name the arc attributes, and mStArchWidth and
        /// mStArchHeight are separate keys for the mdArch... fields, so arc and arch values never
        /// share an attribute.
        /// </summary>
        public string mStArcEavesHeight = "ArcEavesHeight";
        public string mStArcEavesOverhang = "ArcEavesOverhang";
        public string mStArcPrick = "ArcPrick";
        public string mStArchWidth =         "ArchWidth";
        public string mStArchHeight =        "ArchHeight";
        public string mStBatWingWidth =      "BatWingWidth";
        public string mStBatWingSeg =        "BatWingSeg";
        public string mStExSidesPitchLeft =  "ExSidesPitchLeft";
        public string mStExSidesPitchRight = "ExSidesPitchRight";
        public string mStExSidesRafterDistance = "ExSidesRafterDistance";
        public string mStGroundMeasure =       "GroundMeasure";
        public string mStLenghtMeasure =     "LenghtMeasure";
        public string mStDormerTyp =           "DormerTyp";
        public string mStParapetHeight =    "ParapetHeight";
        public string mStOpeningHeight =    "OpeningHeight";
        public string mStParapetLotAngle =     "ParapetLotAngle";
        public string mStParapetRightAngle =   "ParapetRightAngle";
        public string mStPenthouseRidgeWidth = "PenthouseRidgeWidth";
        public string mStRafterAttachedDistance = "RafterAttachedDistance";
        public string mStRafterHipDistance = "RafterHipDistance";
        public string mStRafterPenthouseDistance = "RafterPenthouseDistance";
        public string mStRoofHoleHeight = "RoofHoleHeight";
        public string mStTrapezoidRafterDistance = "TrapezoidRafterDistance";
        public string mStTrapezoidRafterHeight = "TrapezoidRafterHeight";
        public string mStTrapezoidRafterWidth =  "TrapezoidRafterWidth";
        public string mStTrapezoidWingsCreateValleyBoard = "TrapezoidWingsCreateValleyBoard";
        public string mStTrapezoidWingsPlaceLower = "TrapezoidWingsPlaceLower";
        public string mStTrapezoidWingsPitch = "TrapezoidWingsPitch";
        public string mStSideDistance = "SideDistance";
        public string mStWidth =        "Width";
        public string mStWindowsHeight =    "WindowsHeight";
        public string mStParapet =          "Parapet";
        public string mStPositionPoint =    "PositionPoint";
        public string mStName =    "DormerName";
        /// <summary>
        /// Some keys from here on are short strings that differ from the field names. The attribute
        /// name is the string value, not the field name, so search for the string when matching
        /// stored data to a field.
        /// </summary>
        public string mStWidthOverWindow =  "WOWin";
        public string mStPostCreate =       "PostCreate";
        public string mStPostCenterCreate = "PostCenterCreate";
        public string mStPostWidth =        "PostWidth";
        public string mStPostHeight =       "PostHeight";
        public string mStPostSideAddition =  "PostSideAddition";
        public string mStPostZeroLevelAdd =  "PostZeroLevelAdd";
        public string mStRadioPostUnderside = "RadioPostUnderside";
        public string mStTrimmerCreate =          "TrimmerCreate";
        public string mStTrimmerWidth =           "TrimmerWidth";
        public string mStTrimmerHeight =          "TrimmerHeight";
        public string mStTrimmerSideAddition =    "TrimmerSideAddition";
        public string mStTrimmerGroundMeasure =   "TrimmerGroundMeasure";
        public string mStLintelCreate =        "LintelCreate";
        public string mStLintelWidth =         "LintelWidth";
        public string mStLintelHeight =        "LintelHeight";
        public string mStLintelCutPurlin =     "LintelCutPurlin";
        public string mStLintelSideAddition =  "LintelSideAddition";
        public string mStLintelPosition =      "LintelPosition";
        public string mStLintelUnderInfPurlin = "LintelUnderInfPurlin";
        public string mStLintelBetweenInfPurlin = "LintelBetweenInfPurlin";
        public string mStLintelOverInfPurlin = "LintelOverInfPurlin";
        public string mStParapedCreate =      "ParapedCreate";
        public string mStParapedEssayRoofCut = "ParapedEssayRoofCut";
        public string mStParapedWidth =        "ParapedWidth";
        public string mStParapedThickness =    "ParapedThickness";
        public string mStParapedSideAddition = "ParapedSideAddition";
        public string mStParapedPosition =     "ParapedPosition";
        public string mStParapedBetweenPost = "ParapedBetweenPost";
        public string mStParapedWholeWidth = "ParapedWholeWidth";
        public string mStValleyRafterBotGroove = "ValleyRafterBotGroove";
        public string mStValleyRafterDMove =    "ValleyRafterDMove";
        public string mStValleyRafterGMove =    "ValleyRafterGMove";
        public string mStValleyRafterHeight =   "ValleyRafterHeight";
        public string mStValleyRafterWidth =    "ValleyRafterWidth";
        public string mStValleyRafterMaterial = "ValleyRafterMaterial";
        public string mStHipRafterBotGroove =   "HipRafterBotGroove";
        public string mStHipRafterDMove =       "HipRafterDMove";
        public string mStHipRafterGMove =       "HipRafterGMove";
        public string mStHipRafterHeight =      "HipRafterHeight";
        public string mStHipRafterWidth =       "HipRafterWidth";
        public string mStHipRafterMaterial =    "HipRafterMaterial";
        public string mStValleyBoardCutAlong =  "ValleyBoardCutAlong";
        public string mStValleyBoardEditionHeight = "ValleyBoardEditionHeight";
        public string mStValleyBoardWidth =     "ValleyBoardWidth";
        public string mStValleyBoardHeight =    "ValleyBoardHeight";
        public string mStValleyBoardMaterial =  "ValleyBoardMaterial";
        /// <summary>
        /// Key for mePositionFix, whose stored text is an eDormerPositionFix member name.
        /// </summary>
        public string mStDormerPositionFix =        "DormerPositionFix";
        public string mStArconID =              "ArcID";

        public string mStCreateWall = "createWall";
        public string mStWallWidth = "WallWidth";
        public string mStWallHeight = "WallHeight";
        public string mStWallInfPur = "WallInfPur";
        public string mStWallName = "WName";
        public string mStCutOnRoof = "CoR";
        public string mStCutFrontOnRoof = "CFoR";
        public string mStMirrorCorner = "MiCo";
        /// <summary>
        /// Spelled mst with a lower-case t, unlike its neighbours; C# identifiers are
        /// case-sensitive, so references must use this exact spelling.
        /// </summary>
        public string mstCreateWindows = "CreWin";
        public string mStTwoWindows = "TwoWin";
        public string mStWindowWidth = "WinWidth";
        public string mStFreeWindowHeight = "FreeWHeight";
        public string mStWindowDis = "WinDis";
        public string mStWithFreeWindowHeight = "WithFreeWin";
        public string mStFreeWindowParapet = "WinPar";
        public string mStWithFreeWindowParapet = "WithWinPar";

        #endregion Members

        /// <summary>
        /// Empty constructor: all starting state comes from the field initializers above, and the
        /// fields without initializers take their type defaults.
        /// </summary>
        public DormersBaseParam()
        {

        }

        /// <summary>
        /// Returns a new object holding the same setting values by listing each copied field in an
        /// object initializer. Every copied field is a value type, an enum or an immutable string,
        /// so the copy shares no mutable state with the source, and either object may be changed
        /// freely. A field that is not listed keeps its initializer value in the clone, so a new
        /// setting field has to be added here as well.
        /// </summary>
        public DormersBaseParam Clone()
        {
            // The constructor and field initializers run before the assignments below, so each
            // listed field ends up with the source's value, and the order of the assignments has
            // no effect on the result.
            return new DormersBaseParam()
            {
                miCreaseItem = this.miCreaseItem,
                mbBatWingsSupporting = this.mbBatWingsSupporting,
                mbCheckCreateExSidesRafter = this.mbCheckCreateExSidesRafter,
                mbCheckCreateExSidesValleyBeam = this.mbCheckCreateExSidesValleyBeam,
                mbCheckCreatePlankAttached = this.mbCheckCreatePlankAttached,
                mbCheckCreateRafterAttached = this.mbCheckCreateRafterAttached,
                mbCheckCreateRafterHip = this.mbCheckCreateRafterHip,
                mbCheckCreateRafterPenthouse = this.mbCheckCreateRafterPenthouse,
                mbCheckPenthouseTakeFromMain = this.mbCheckPenthouseTakeFromMain,
                mbCheckRoofHoleHeight = this.mbCheckRoofHoleHeight,
                mbPenthouseCreateDiffWidth = this.mbPenthouseCreateDiffWidth,
                mbTrapezoidWingsRafterCreate = this.mbTrapezoidWingsRafterCreate,
                mbTrapezoidWingsSetRafterParapet = this.mbTrapezoidWingsSetRafterParapet,
                mbTrapezoidWingsCreateValleyBoard = this.mbTrapezoidWingsCreateValleyBoard,
                mbTrapezoidWingsPlaceLower = this.mbTrapezoidWingsPlaceLower,
                mbTrapezoidWingsSupporting = this.mbTrapezoidWingsSupporting,
                mdArcEavesHeight = this.mdArcEavesHeight,
                mdArcEavesOverhang = this.mdArcEavesOverhang,
                mdArcPrick = this.mdArcPrick,
                mdBatWingWidth = this.mdBatWingWidth,
                mdArchWidth = this.mdArchWidth,
                mdArchHeight = this.mdArchHeight,
                miBatWingsSeg = this.miBatWingsSeg,
                mdExSidesRafterDistance = this.mdExSidesRafterDistance,
                mdGroundMeasure = this.mdGroundMeasure,
                mdLenghtMeasure = this.mdLenghtMeasure,
                mDormerTyp = this.mDormerTyp,
                mdParapetHeight = this.mdParapetHeight,
                mdOpeningHeight = this.mdOpeningHeight,
                mdParapetLotAngle = this.mdParapetLotAngle,
                mdParapetRightAngle = this.mdParapetRightAngle,
                mdPenthouseRidgeWidth = this.mdPenthouseRidgeWidth,
                mdRafterAttachedDistance = this.mdRafterAttachedDistance,
                mdRafterHipDistance = this.mdRafterHipDistance,
                mdRafterPenthouseDistance = this.mdRafterPenthouseDistance,
                mdRoofHoleHeight = this.mdRoofHoleHeight,
                mdTrapezoidRafterDistance = this.mdTrapezoidRafterDistance,
                mdTrapezoidRafterHeight = this.mdTrapezoidRafterHeight,
                mdTrapezoidRafterWidth = this.mdTrapezoidRafterWidth,
                mdTrapezoidWingsPitch = this.mdTrapezoidWingsPitch,
                mdWallWidth = this.mdWallWidth,
                mdWallHeight = this.mdWallHeight,
                mbWallInfPur = this.mbWallInfPur,
                mdSideDistance = this.mdSideDistance,
                mdWidth = this.mdWidth,
                mdWindowsHeight = this.mdWindowsHeight,
                miParapet = this.miParapet,
                miPositionPoint = this.miPositionPoint, 
                mDormerName =  this.mDormerName,
                mbTimberShow = this.mbTimberShow, 
                mbWidthOverWindow = this.mbWidthOverWindow,
                msWallName = this.msWallName,
                mbCutFrontWallOnRoof = this.mbCutFrontWallOnRoof,
                mbCutWallsOnRoof = this.mbCutWallsOnRoof,
                mbCreateWalls = this.mbCreateWalls,
                mbMirrorCorner = this.mbMirrorCorner,
                mbCreateWindows = this.mbCreateWindows,
                mbTwoWindows = this.mbTwoWindows,
                mbFreeWindowHeight = this.mbFreeWindowHeight, 
                mdFreeWindowHeight = this.mdFreeWindowHeight,
                mdWindowDis = this.mdWindowDis,
                mdWindowWidth = this.mdWindowWidth, 
                mbFreeWindowParapet = this.mbFreeWindowParapet,
                mdFreeWindowParapet = this.mdFreeWindowParapet,
                mbPostCreate = this.mbPostCreate,
                mbPostCenterCreate = this.mbPostCenterCreate,
                mdPostWidth = this.mdPostWidth,
                mdPostHeight = this.mdPostHeight,
                mdPostSideAddition = this.mdPostSideAddition,
                mdPostZeroLevelAdd = this.mdPostZeroLevelAdd,
                miRadioPostUnderside = this.miRadioPostUnderside,
                mbSillCreate = this.mbSillCreate,
                mbSillBetween = this.mbSillBetween,
                mdSillWidth = this.mdSillWidth,
                mdSillHeight = this.mdSillHeight,
                mdSillOffset = this.mdSillOffset,
                mbRSillCreate = this.mbRSillCreate,
                mbRSillValCut = this.mbRSillValCut,
                mdRSillWidth = this.mdRSillWidth,
                mdRSillHeight = this.mdRSillHeight,
                mdRSillOffset = this.mdRSillOffset,
                mbTrimInfPurlins = this.mbTrimInfPurlins,
                mbTrimmerCreate = this.mbTrimmerCreate,
                mdTrimmerWidth = this.mdTrimmerWidth,
                mdTrimmerHeight = this.mdTrimmerHeight,
                mdTrimmerSideAddition = this.mdTrimmerSideAddition,
                mdTrimmerGroundMeasure = this.mdTrimmerGroundMeasure,
                mbValleyRafterBotGroove = this.mbValleyRafterBotGroove,
                mbValleyRafterDMove = this.mbValleyRafterDMove,
                mbValleyRafterGMove = this.mbValleyRafterGMove,
                mdValleyRafterHeight = this.mdValleyRafterHeight,
                mdValleyRafterWidth = this.mdValleyRafterWidth,
                mValleyRafterMaterial = this.mValleyRafterMaterial,
                mbHipRafterBotGroove = this.mbHipRafterBotGroove,
                mbHipRafterDMove = this.mbHipRafterDMove,
                mbHipRafterGMove = this.mbHipRafterGMove,
                mdHipRafterHeight = this.mdHipRafterHeight,
                mdHipRafterWidth = this.mdHipRafterWidth,
                mHipRafterMaterial = this.mHipRafterMaterial,
                mbLintelCreate = this.mbLintelCreate,
                mdLintelWidth = this.mdLintelWidth,
                mdLintelHeight = this.mdLintelHeight,
                mdLintelCutPurlin = this.mdLintelCutPurlin,
                mdLintelSideAddition = this.mdLintelSideAddition,
                miRadioLintelPosition = this.miRadioLintelPosition,
                mbParapedCreate = this.mbParapedCreate,
                mbParapedEssayRoofCut = this.mbParapedEssayRoofCut,
                mdParapetCutDistBot = this.mdParapetCutDistBot,
                mdParapedWidth = this.mdParapedWidth,
                mdParapedThickness = this.mdParapedThickness,
                mdParapedSideAddition = this.mdParapedSideAddition,
                miRadioParapedPosition = this.miRadioParapedPosition,
                mbValleyBoardCutAlong = this.mbValleyBoardCutAlong,
                mdValleyBoardEditionHeight = this.mdValleyBoardEditionHeight,
                mdValleyBoardWidth = this.mdValleyBoardWidth,
                mdValleyBoardHeight = this.mdValleyBoardHeight,
                mValleyBoardMaterial = this.mValleyBoardMaterial,
                mePositionFix = this.mePositionFix,
                mArconID = this.mArconID
                
            };
        }

        /// <summary>
        /// Loads the settings from the node whose id is iRoofStytleID. It returns true only when
        /// the node was made current, its "DormerAttributs" flag was true and every read finished
        /// without an exception. When it returns false before the flag check passes, no field has
        /// changed. After an exception, fields assigned before the failing read keep their new
        /// values.
        /// </summary>
        public bool GetValuesFromTree(MCppLink.NCTreeStructW tree, int iRoofStytleID )
        {
            try
            {
                // The TreeCNC getters below take only the tree and a key, so they read from
                // whatever node is current. Selecting the node first ties all later reads to this
                // roof style, and a failed selection returns false before anything is read.
                if (tree.NODE_SetAsCurrent(iRoofStytleID))
                {
                    // "DormerAttributs" is the same key TransToRoofStyle sets to true before
                    // writing anything else; a node where this flag is not true is rejected before
                    // any field is overwritten.
                    if (!Common.TreeCNC.GetAttributeBool(tree, "DormerAttributs"))
                    {
                        return false;
                    }

                    // Each value is assigned as soon as it is read, and no read depends on
                    // another, so the order matters only for which values are already replaced
                    // when an exception stops the sequence.
                    miCreaseItem = Common.TreeCNC.GetAttibuteLong(tree, mStCreaseItem);
                    mbBatWingsSupporting = Common.TreeCNC.GetAttributeBool(tree, mStBatWingsSupporting);
                    mbCheckCreateExSidesRafter = Common.TreeCNC.GetAttributeBool(tree, mStCheckCreateExSidesRafter);
                    mbCheckCreateExSidesValleyBeam = Common.TreeCNC.GetAttributeBool(tree, mStCheckCreateExSidesValleyBeam);
                    mbCheckCreatePlankAttached = Common.TreeCNC.GetAttributeBool(tree, mStCheckCreatePlankAttached);
                    mbCheckCreateRafterAttached = Common.TreeCNC.GetAttributeBool(tree, mStCheckCreateRafterAttached);
                    mbCheckCreateRafterHip = Common.TreeCNC.GetAttributeBool(tree, mStCheckCreateRafterHip);
                    mbCheckCreateRafterPenthouse = Common.TreeCNC.GetAttributeBool(tree, mStCheckCreateRafterPenthouse);
                    mbCheckPenthouseTakeFromMain = Common.TreeCNC.GetAttributeBool(tree, mStCheckPenthouseTakeFromMain);
                    mbCheckRoofHoleHeight = Common.TreeCNC.GetAttributeBool(tree, mStCheckRoofHoleHeight);
                    mbTimberShow = Common.TreeCNC.GetAttributeBool(tree, mStTimberShow);
                    mbPenthouseCreateDiffWidth = Common.TreeCNC.GetAttributeBool(tree, mStPenthouseCreateDiffWidth);
                    mbTrapezoidWingsRafterCreate = Common.TreeCNC.GetAttributeBool(tree, mStTrapezoidWingsRafterCreate);
                    mbTrapezoidWingsSetRafterParapet = Common.TreeCNC.GetAttributeBool(tree, mStTrapezoidWingsSetRafterParapet);
                    mbTrapezoidWingsSupporting = Common.TreeCNC.GetAttributeBool(tree, mStTrapezoidWingsSupporting);
                    mbTrapezoidWingsCreateValleyBoard = Common.TreeCNC.GetAttributeBool(tree, mStTrapezoidWingsCreateValleyBoard);
                    mbTrapezoidWingsPlaceLower = Common.TreeCNC.GetAttributeBool(tree, mStTrapezoidWingsPlaceLower);

                    // Double settings are read with GetAttibuteDouble, and its result is assigned
                    // unconditionally. A value returned for an absent key therefore replaces the
                    // initializer default rather than being skipped.
                    mdArcEavesHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStArcEavesHeight);
                    mdArcEavesOverhang = Common.TreeCNC.GetAttibuteDouble(tree, mStArcEavesOverhang);
                    mdArcPrick = Common.TreeCNC.GetAttibuteDouble(tree, mStArcPrick);
                    mdArchWidth =  Common.TreeCNC.GetAttibuteDouble(tree, mStArchWidth);
                    mdArchHeight =  Common.TreeCNC.GetAttibuteDouble(tree, mStArchHeight);
                    mdBatWingWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStBatWingWidth);
                    // The result goes straight into an int field, matching the int.ToString text
                    // TransToRoofStyle writes for this setting.
                    miBatWingsSeg = Common.TreeCNC.GetAttibuteLong(tree, mStBatWingSeg);
                    mdExSidesRafterDistance = Common.TreeCNC.GetAttibuteDouble(tree, mStExSidesRafterDistance);
                    mdGroundMeasure = Common.TreeCNC.GetAttibuteDouble(tree, mStGroundMeasure);
                    mdLenghtMeasure = Common.TreeCNC.GetAttibuteDouble(tree, mStLenghtMeasure);
                    mdParapetHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStParapetHeight);
                    mdOpeningHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStOpeningHeight);
                    mdParapetLotAngle = Common.TreeCNC.GetAttibuteDouble(tree, mStParapetLotAngle);
                    mdParapetRightAngle =  Common.TreeCNC.GetAttibuteDouble(tree, mStParapetRightAngle);
                    mdPenthouseRidgeWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStPenthouseRidgeWidth);
                    mdRafterAttachedDistance = Common.TreeCNC.GetAttibuteDouble(tree, mStRafterAttachedDistance);
                    mdRafterHipDistance = Common.TreeCNC.GetAttibuteDouble(tree, mStRafterHipDistance);
                    mdRafterPenthouseDistance = Common.TreeCNC.GetAttibuteDouble(tree, mStRafterPenthouseDistance);
                    mdRoofHoleHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStRoofHoleHeight);
                    mdTrapezoidRafterDistance = Common.TreeCNC.GetAttibuteDouble(tree, mStTrapezoidRafterDistance);
                    mdTrapezoidRafterHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStTrapezoidRafterHeight);
                    mdTrapezoidRafterWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStTrapezoidRafterWidth);
                    mdTrapezoidWingsPitch = Common.TreeCNC.GetAttibuteDouble(tree, mStTrapezoidWingsPitch);
                    mdSideDistance = Common.TreeCNC.GetAttibuteDouble(tree, mStSideDistance);
                    // mdWidth has a non-zero initializer (250); after a successful load it holds
                    // whatever the node returns for the "Width" key instead.
                    mdWidth =  Common.TreeCNC.GetAttibuteDouble(tree, mStWidth);
                    mdWindowsHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStWindowsHeight);
                    miParapet =  Common.TreeCNC.GetAttibuteLong(tree, mStParapet);
                    miPositionPoint = Common.TreeCNC.GetAttibuteLong(tree, mStPositionPoint);
                    mDormerName = Common.TreeCNC.GetAttibuteString(tree, mStName);
                    // Uses the same literal key that TransToRoofStyle writes, so the two strings
                    // must stay identical.
                    mbTrimInfPurlins = Common.TreeCNC.GetAttributeBool(tree, "TrimInfPur"); 

                    // From here, the wall and window values use the short-form mSt keys declared
                    // near the end of the key list.
                    mbCreateWalls = Common.TreeCNC.GetAttributeBool(tree, mStCreateWall);
                    mdWallWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStWallWidth);
                    mdWallHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStWallHeight);
                    mbWallInfPur = Common.TreeCNC.GetAttributeBool(tree, mStWallInfPur);
                    msWallName = Common.TreeCNC.GetAttibuteString(tree, mStWallName);
                    mbCutWallsOnRoof = Common.TreeCNC.GetAttributeBool(tree, mStCutOnRoof);
                    mbCutFrontWallOnRoof = Common.TreeCNC.GetAttributeBool(tree, mStCutFrontOnRoof);
                    mbMirrorCorner = Common.TreeCNC.GetAttributeBool(tree, mStMirrorCorner);
                    mbCreateWindows =  Common.TreeCNC.GetAttributeBool(tree, mstCreateWindows);
                    mbTwoWindows = Common.TreeCNC.GetAttributeBool(tree, mStTwoWindows);     
                    mdWindowWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStWindowWidth);
                    mdFreeWindowHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStFreeWindowHeight);
                    mdWindowDis = Common.TreeCNC.GetAttibuteDouble(tree, mStWindowDis);
                    // The bool flag is read from mStWithFreeWindowHeight, not mStFreeWindowHeight,
                    // which holds the key of the double read just above; the free-window parapet
                    // pair below follows the same split.
                    mbFreeWindowHeight = Common.TreeCNC.GetAttributeBool(tree, mStWithFreeWindowHeight);
                    mdFreeWindowParapet = Common.TreeCNC.GetAttibuteDouble(tree, mStFreeWindowParapet);
                    mbFreeWindowParapet = Common.TreeCNC.GetAttributeBool(tree, mStWithFreeWindowParapet);
                    mbWidthOverWindow = Common.TreeCNC.GetAttributeBool(tree, mStWidthOverWindow);

                    mbPostCreate = Common.TreeCNC.GetAttributeBool(tree, mStPostCreate);
                    mbPostCenterCreate = Common.TreeCNC.GetAttributeBool(tree, mStPostCenterCreate);
                    mdPostHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStPostHeight);
                    mdPostWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStPostWidth);
                    mdPostSideAddition = Common.TreeCNC.GetAttibuteDouble(tree, mStPostSideAddition);
                    mdPostZeroLevelAdd = Common.TreeCNC.GetAttibuteDouble(tree, mStPostZeroLevelAdd);
                    miRadioPostUnderside = Common.TreeCNC.GetAttibuteLong(tree, mStRadioPostUnderside);
                    // Sill values use literal keys that TransToRoofStyle repeats word for word, so
                    // a change to one spelling must be made in both methods.
                    mbSillCreate = Common.TreeCNC.GetAttributeBool(tree, "SillCreate");
                    mbSillBetween = Common.TreeCNC.GetAttributeBool(tree, "SillBetween");
                    mdSillWidth = Common.TreeCNC.GetAttibuteDouble(tree, "SillWidth");
                    mdSillHeight = Common.TreeCNC.GetAttibuteDouble(tree, "SillHeight");
                    mdSillOffset = Common.TreeCNC.GetAttibuteDouble(tree, "SillOffset");
                    mbTrimmerCreate = Common.TreeCNC.GetAttributeBool(tree, mStTrimmerCreate);
                    mdTrimmerWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStTrimmerWidth);
                    mdTrimmerHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStTrimmerHeight);
                    mdTrimmerSideAddition = Common.TreeCNC.GetAttibuteDouble(tree, mStTrimmerSideAddition);
                    mdTrimmerGroundMeasure = Common.TreeCNC.GetAttibuteDouble(tree, mStTrimmerGroundMeasure);
                    mbLintelCreate = Common.TreeCNC.GetAttributeBool(tree, mStLintelCreate);
                    mdLintelWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStLintelWidth);
                    mdLintelHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStLintelHeight);
                    mdLintelCutPurlin = Common.TreeCNC.GetAttibuteDouble(tree, mStLintelCutPurlin);
                    mdLintelSideAddition = Common.TreeCNC.GetAttibuteDouble(tree, mStLintelSideAddition);
                    miRadioLintelPosition = Common.TreeCNC.GetAttibuteLong(tree, mStLintelPosition);
                    mbParapedCreate = Common.TreeCNC.GetAttributeBool(tree, mStParapedCreate);
                    mbParapedEssayRoofCut = Common.TreeCNC.GetAttributeBool(tree, mStParapedEssayRoofCut);
                    // Read under the literal "ParapedCutDistBot" rather than through an mSt field,
                    // while its neighbours use mStParaped... keys.
                    mdParapetCutDistBot = Common.TreeCNC.GetAttibuteDouble(tree, "ParapedCutDistBot");
                    mdParapedWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStParapedWidth);
                    mdParapedThickness = Common.TreeCNC.GetAttibuteDouble(tree, mStParapedThickness);
                    mdParapedSideAddition = Common.TreeCNC.GetAttibuteDouble(tree, mStParapedSideAddition);
                    miRadioParapedPosition = Common.TreeCNC.GetAttibuteLong(tree, mStParapedPosition);

                    // The type arrives as text and is matched against the enum member names that
                    // TransToRoofStyle writes with mDormerTyp.ToString(); for example, a stored
                    // "DormerShed" selects DormerShed.
                    string stDormerTyp = Common.TreeCNC.GetAttibuteString(tree, mStDormerTyp);
                    switch (stDormerTyp)
                    {
                        case "DormerHip":
                            mDormerTyp = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerHip;
                            break;
                        case "DormerShed":
                            mDormerTyp = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerShed;
                            break;
                        case "DormerSaddel":
                            mDormerTyp = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerSaddel;
                            break;
                        case "DormerTriangle":
                            mDormerTyp = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTriangle;
                            break;
                        case "DormerTrapezoid":
                            mDormerTyp = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerTrapezoid;
                            break;
                        case "DormerArc":
                            mDormerTyp = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerArc;
                            break;
                        case "DormerBat":
                            mDormerTyp = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerBat;
                            break;
                        // C# string switches compare exactly and send null to default. Any other
                        // text, including a name that differs only in case, therefore falls back
                        // to DormerHip without an error.
                        default:
                            mDormerTyp = Beaver.Commands.Roofs.Dormers.eDormerTypes.DormerHip;
                            break;
                    }


                    // Valley rafter, hip rafter and valley board settings are read after the type
                    // switch. Their position does not matter for the result, because no read here
                    // uses mDormerTyp.
                    mbValleyRafterBotGroove = Common.TreeCNC.GetAttributeBool(tree, mStValleyRafterBotGroove);
                    mbValleyRafterDMove = Common.TreeCNC.GetAttributeBool(tree, mStValleyRafterDMove);
                    mbValleyRafterGMove = Common.TreeCNC.GetAttributeBool(tree, mStValleyRafterGMove);
                    mdValleyRafterHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStValleyRafterHeight);
                    mdValleyRafterWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStValleyRafterWidth);
                    mValleyRafterMaterial = Common.TreeCNC.GetAttibuteString(tree, mStValleyRafterMaterial);
                    mbHipRafterBotGroove = Common.TreeCNC.GetAttributeBool(tree, mStHipRafterBotGroove);
                    mbHipRafterDMove = Common.TreeCNC.GetAttributeBool(tree, mStHipRafterDMove);
                    mbHipRafterGMove = Common.TreeCNC.GetAttributeBool(tree, mStHipRafterGMove);
                    mdHipRafterHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStHipRafterHeight);
                    mdHipRafterWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStHipRafterWidth);
                    mHipRafterMaterial = Common.TreeCNC.GetAttibuteString(tree, mStHipRafterMaterial);
                    mbValleyBoardCutAlong = Common.TreeCNC.GetAttributeBool(tree, mStValleyBoardCutAlong);
                    mdValleyBoardEditionHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStValleyBoardEditionHeight);
                    mdValleyBoardWidth = Common.TreeCNC.GetAttibuteDouble(tree, mStValleyBoardWidth);
                    mdValleyBoardHeight = Common.TreeCNC.GetAttibuteDouble(tree, mStValleyBoardHeight);
                    mValleyBoardMaterial = Common.TreeCNC.GetAttibuteString(tree, mStValleyBoardMaterial);

                    // RSill values use literal keys that are shared with TransToRoofStyle only by
                    // their text.
                    mbRSillCreate = Common.TreeCNC.GetAttributeBool(tree, "RSillCreate");
                    mbRSillValCut = Common.TreeCNC.GetAttributeBool(tree, "RSillValCut");
                    mdRSillWidth = Common.TreeCNC.GetAttibuteDouble(tree, "RSillWidth");
                    mdRSillHeight = Common.TreeCNC.GetAttibuteDouble(tree, "RSillHeight");
                    mdRSillOffset = Common.TreeCNC.GetAttibuteDouble(tree, "RSillOffset");


                    // The position mode is matched by the lower-case texts "opening" and
                    // "parapet", the member names TransToRoofStyle writes with
                    // mePositionFix.ToString().
                    string stPositionFix = Common.TreeCNC.GetAttibuteString(tree, mStDormerPositionFix);
                    switch (stPositionFix)
                    {
                        case "opening":
                            mePositionFix = eDormerPositionFix.opening;
                            break;
                        case "parapet":
                            mePositionFix = eDormerPositionFix.parapet;
                            break;
                        // Any other text, including null, sets ground, so ground is also the
                        // result for a value this switch does not recognise.
                        default:
                            mePositionFix = eDormerPositionFix.ground;
                            break;
                    }



                    mArconID = Beaver.Common.TreeCNC.GetAttibuteLong(tree, mStArconID);
         
                    // Reaching this point means each value above was assigned from this node.
                    return true;
                }
                else
                {
                    // The node id could not be made current; nothing was read and no field
                    // changed.
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Any exception from a read is logged through Globals.AddError and reported as
                // false instead of propagating. Callers see only the bool and cannot tell whether
                // some fields were already replaced.
                BeaverDll.Common.Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// Writes the settings as string attributes on roof through AttribSet. It returns true when
        /// all writes finish, and false for a null roof or after an exception. Values are converted
        /// with ToString: bools become "True" or "False", enums become their member names, and
        /// doubles use the current culture, so 36.5 may be written as "36,5".
        /// </summary>
        public bool TransToRoofStyle(MCppRoof.RoofStyleW roof)
        {
            try
            {

                // A null roof returns false before any attribute is written.
                if (roof == null)
                {
                    return false;
                }

                // Written first, so a write sequence stopped by an exception still leaves this
                // flag set, along with whatever values came before the failure. GetValuesFromTree
                // checks this same key before it reads anything.
                roof.AttribSet("DormerAttributs", true.ToString());

                // Goes out as its decimal text, so the initial -1 is written as "-1".
                roof.AttribSet(mStCreaseItem, miCreaseItem.ToString());
                roof.AttribSet(mStArcEavesHeight, mdArcEavesHeight.ToString());
                roof.AttribSet(mStArcEavesOverhang, mdArcEavesOverhang.ToString());
                roof.AttribSet(mStArcPrick, mdArcPrick.ToString());
                roof.AttribSet(mStArchWidth, mdArchWidth.ToString());
                roof.AttribSet(mStArchHeight, mdArchHeight.ToString());
                roof.AttribSet(mStBatWingsSupporting, mbBatWingsSupporting.ToString());
                roof.AttribSet(mStBatWingWidth, mdBatWingWidth.ToString());
                roof.AttribSet(mStBatWingSeg, miBatWingsSeg.ToString());
                roof.AttribSet(mStCheckCreateExSidesRafter, mbCheckCreateExSidesRafter.ToString());
                roof.AttribSet(mStCheckCreateExSidesValleyBeam, mbCheckCreateExSidesValleyBeam.ToString());
                roof.AttribSet(mStCheckCreatePlankAttached, mbCheckCreatePlankAttached.ToString());
                roof.AttribSet(mStCheckCreateRafterAttached, mbCheckCreateRafterAttached.ToString());
                roof.AttribSet(mStCheckCreateRafterHip, mbCheckCreateRafterHip.ToString());
                roof.AttribSet(mStCheckCreateRafterPenthouse, mbCheckCreateRafterPenthouse.ToString());
                roof.AttribSet(mStCheckPenthouseTakeFromMain, mbCheckPenthouseTakeFromMain.ToString());
                roof.AttribSet(mStCheckRoofHoleHeight, mbCheckRoofHoleHeight.ToString());
                roof.AttribSet(mStTimberShow, mbTimberShow.ToString());
                // mDormerName.ToString() throws if the name is null, and the catch turns that into
                // false; attributes written above this call stay on the roof.
                roof.AttribSet(mStName, mDormerName.ToString());
                // Enum ToString yields the member name, the exact text the switch in
                // GetValuesFromTree matches; renaming an enum member changes the stored text, and
                // older stored names then read back as DormerHip.
                roof.AttribSet(mStDormerTyp, mDormerTyp.ToString());
                roof.AttribSet(mStExSidesRafterDistance, mdExSidesRafterDistance.ToString());
                roof.AttribSet(mStGroundMeasure, mdGroundMeasure.ToString());
                roof.AttribSet(mStLenghtMeasure, mdLenghtMeasure.ToString());
                roof.AttribSet(mStParapet, miParapet.ToString());
                roof.AttribSet(mStParapetHeight, mdParapetHeight.ToString());
                roof.AttribSet(mStOpeningHeight, mdOpeningHeight.ToString());
                roof.AttribSet(mStParapetLotAngle, mdParapetLotAngle.ToString());
                roof.AttribSet(mStParapetRightAngle, mdParapetRightAngle.ToString());
                roof.AttribSet(mStPenthouseCreateDiffWidth, mbPenthouseCreateDiffWidth.ToString());
                roof.AttribSet(mStPenthouseRidgeWidth, mdPenthouseRidgeWidth.ToString());
                roof.AttribSet(mStPositionPoint, miPositionPoint.ToString());
                roof.AttribSet(mStRafterAttachedDistance, mdRafterAttachedDistance.ToString());
                roof.AttribSet(mStRafterHipDistance, mdRafterHipDistance.ToString());
                roof.AttribSet(mStRafterPenthouseDistance, mdRafterPenthouseDistance.ToString());
                roof.AttribSet(mStRoofHoleHeight, mdRoofHoleHeight.ToString());
                roof.AttribSet(mStTrapezoidRafterDistance, mdTrapezoidRafterDistance.ToString());
                roof.AttribSet(mStTrapezoidRafterHeight, mdTrapezoidRafterHeight.ToString());
                roof.AttribSet(mStTrapezoidRafterWidth, mdTrapezoidRafterWidth.ToString());
                roof.AttribSet(mStTrapezoidWingsPitch, mdTrapezoidWingsPitch.ToString());
                roof.AttribSet(mStTrapezoidWingsRafterCreate, mbTrapezoidWingsRafterCreate.ToString());
                roof.AttribSet(mStTrapezoidWingsSetRafterParapet, mbTrapezoidWingsSetRafterParapet.ToString());
                roof.AttribSet(mStTrapezoidWingsCreateValleyBoard, mbTrapezoidWingsCreateValleyBoard.ToString());
                roof.AttribSet(mStTrapezoidWingsPlaceLower, mbTrapezoidWingsPlaceLower.ToString());
                roof.AttribSet(mStTrapezoidWingsSupporting, mbTrapezoidWingsSupporting.ToString()); 
                roof.AttribSet(mStSideDistance, mdSideDistance.ToString());
                roof.AttribSet(mStWidth, mdWidth.ToString());
                roof.AttribSet(mStWindowsHeight, mdWindowsHeight.ToString());
                roof.AttribSet("TrimInfPur", mbTrimInfPurlins.ToString());
                roof.AttribSet(mStWidthOverWindow, mbWidthOverWindow.ToString());

                // Wall and window attributes are written in the same groups and under the same
                // short mSt keys that GetValuesFromTree reads them from.
                roof.AttribSet(mStCreateWall, mbCreateWalls.ToString());
                roof.AttribSet(mStWallWidth, mdWallWidth.ToString());
                roof.AttribSet(mStWallHeight, mdWallHeight.ToString());
                roof.AttribSet(mStWallInfPur, mbWallInfPur.ToString());
                // Passed without ToString, unlike the other string fields, so the raw reference
                // goes to AttribSet.
                roof.AttribSet(mStWallName, msWallName);
                roof.AttribSet(mStCutOnRoof, mbCutWallsOnRoof.ToString());
                roof.AttribSet(mStCutFrontOnRoof, mbCutFrontWallOnRoof.ToString());
                roof.AttribSet(mStMirrorCorner, mbMirrorCorner.ToString());

                roof.AttribSet(mstCreateWindows, mbCreateWindows.ToString());
                roof.AttribSet(mStTwoWindows, mbTwoWindows.ToString());
                roof.AttribSet(mStWindowWidth, mdWindowWidth.ToString());
                roof.AttribSet(mStFreeWindowHeight, mdFreeWindowHeight.ToString());
                roof.AttribSet(mStWindowDis, mdWindowDis.ToString());
                roof.AttribSet(mStWithFreeWindowHeight, mbFreeWindowHeight.ToString());
                roof.AttribSet(mStFreeWindowParapet, mdFreeWindowParapet.ToString());
                roof.AttribSet(mStWithFreeWindowParapet, mbFreeWindowParapet.ToString());

                roof.AttribSet(mStPostCreate, mbPostCreate.ToString());
                roof.AttribSet(mStPostCenterCreate, mbPostCenterCreate.ToString());
                roof.AttribSet(mStPostHeight, mdPostHeight.ToString());
                roof.AttribSet(mStPostWidth, mdPostWidth.ToString());
                roof.AttribSet(mStPostSideAddition, mdPostSideAddition.ToString());
                roof.AttribSet(mStPostZeroLevelAdd, mdPostZeroLevelAdd.ToString());
                roof.AttribSet(mStRadioPostUnderside, miRadioPostUnderside.ToString());
                roof.AttribSet("SillCreate", mbSillCreate.ToString());
                roof.AttribSet("SillBetween", mbSillBetween.ToString());
                roof.AttribSet("SillWidth", mdSillWidth.ToString());
                roof.AttribSet("SillHeight", mdSillHeight.ToString());
                roof.AttribSet("SillOffset", mdSillOffset.ToString());
                roof.AttribSet(mStTrimmerCreate, mbTrimmerCreate.ToString());
                roof.AttribSet(mStTrimmerHeight, mdTrimmerHeight.ToString());
                roof.AttribSet(mStTrimmerWidth, mdTrimmerWidth.ToString());
                roof.AttribSet(mStTrimmerSideAddition, mdTrimmerSideAddition.ToString());
                roof.AttribSet(mStTrimmerGroundMeasure, mdTrimmerGroundMeasure.ToString());
                roof.AttribSet(mStValleyRafterBotGroove, mbValleyRafterBotGroove.ToString());
                roof.AttribSet(mStValleyRafterDMove, mbValleyRafterDMove.ToString());
                roof.AttribSet(mStValleyRafterGMove, mbValleyRafterGMove.ToString());
                roof.AttribSet(mStValleyRafterHeight, mdValleyRafterHeight.ToString());
                roof.AttribSet(mStValleyRafterWidth, mdValleyRafterWidth.ToString());
                roof.AttribSet(mStValleyRafterMaterial, mValleyRafterMaterial.ToString());
                roof.AttribSet(mStHipRafterBotGroove, mbHipRafterBotGroove.ToString());
                roof.AttribSet(mStHipRafterDMove, mbHipRafterDMove.ToString());
                roof.AttribSet(mStHipRafterGMove, mbHipRafterGMove.ToString());
                roof.AttribSet(mStHipRafterHeight, mdHipRafterHeight.ToString());
                roof.AttribSet(mStHipRafterWidth, mdHipRafterWidth.ToString());
                roof.AttribSet(mStHipRafterMaterial, mHipRafterMaterial.ToString());
                roof.AttribSet(mStValleyBoardCutAlong, mbValleyBoardCutAlong.ToString());
                roof.AttribSet(mStValleyBoardEditionHeight, mdValleyBoardEditionHeight.ToString());
                roof.AttribSet(mStValleyBoardHeight, mdValleyBoardHeight.ToString());
                roof.AttribSet(mStValleyBoardMaterial, mValleyBoardMaterial.ToString());
                roof.AttribSet(mStValleyBoardWidth, mdValleyBoardWidth.ToString());
                roof.AttribSet(mStLintelCreate, mbLintelCreate.ToString());
                roof.AttribSet(mStLintelWidth, mdLintelWidth.ToString());
                roof.AttribSet(mStLintelHeight, mdLintelHeight.ToString());
                roof.AttribSet(mStLintelCutPurlin, mdLintelCutPurlin.ToString());
                roof.AttribSet(mStLintelSideAddition, mdLintelSideAddition.ToString());
                roof.AttribSet(mStLintelPosition, miRadioLintelPosition.ToString());
                roof.AttribSet(mStParapedCreate, mbParapedCreate.ToString());
                roof.AttribSet(mStParapedEssayRoofCut, mbParapedEssayRoofCut.ToString());
                // The literal key matches the read in GetValuesFromTree; the value comes from
                // mdParapetCutDistBot.
                roof.AttribSet("ParapedCutDistBot", mdParapetCutDistBot.ToString());
                roof.AttribSet(mStParapedWidth, mdParapedWidth.ToString());
                roof.AttribSet(mStParapedThickness, mdParapedThickness.ToString());
                roof.AttribSet(mStParapedSideAddition, mdParapedSideAddition.ToString());
                roof.AttribSet(mStParapedPosition, miRadioParapedPosition.ToString());

                // These RSill literals must match the ones in GetValuesFromTree character for
                // character; for example, "RSillValCut" has to be spelled the same in both places.
                roof.AttribSet("RSillCreate", mbRSillCreate.ToString());
                roof.AttribSet("RSillValCut", mbRSillValCut.ToString());
                roof.AttribSet("RSillWidth", mdRSillWidth.ToString());
                roof.AttribSet("RSillHeight", mdRSillHeight.ToString());
                roof.AttribSet("RSillOffset", mdRSillOffset.ToString());

                // Written as the enum member name, which the lower-case case labels in
                // GetValuesFromTree expect; a renamed member would read back as ground.
                roof.AttribSet(mStDormerPositionFix, mePositionFix.ToString());

                // Written last, so a true result below means all the attributes above were set.
                roof.AttribSet(mStArconID, mArconID.ToString());

                return true;
            }
            catch (Exception ex)
            {
                // Errors from AttribSet or from a ToString call are logged and turned into false;
                // attributes written before the failure are not removed.
                BeaverDll.Common.Globals.AddError(ex);
                return false;
            }
        }

    }
}
