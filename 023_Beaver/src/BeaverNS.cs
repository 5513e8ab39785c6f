using System.IO;

namespace Beaver
{
    #region Constants

    /// <summary>
    /// ReferenceSide for AutoSight
    /// </summary>
    public enum eReferenceSide
    {
        /// <summary>
        /// The numbers run from 1 to 4 and no member has 0, so default(eReferenceSide) is not a
        /// named side.
        /// </summary>
        Left1 = 1,
        Bottom2 = 2,
        Right3 = 3,
        Top4 = 4
    }

    /// <summary>
    /// ReferenceEdge for AutoSight
    /// </summary>
    public enum eReferenceEdge
    {
        /// <summary>
        /// Numbered row by row over a 3 by 3 grid, so value = row * 3 + column; for example
        /// BottomMiddle = 2 * 3 + 1 = 7.
        /// </summary>
        TopLeft = 0,
        TopMiddle = 1,
        TopRight = 2,
        MiddleLeft = 3,
        MiddleMiddle = 4,
        MiddleRight = 5,
        BottomLeft = 6,
        BottomMiddle = 7,
        BottomRight = 8
    }

    /// <summary>
    /// Seite einer Teildachfläche
    /// </summary>
    public enum PartialSide
    {
        front = 0,
        left = 1,
        right = 2,
        top = 3
    }

    /// <summary>
    /// Markerposition für Referenzlinie mit 18 Steps in 20er Abstufung
    /// </summary>
    public enum eWinFix
    {
        /// <summary>
        /// Values start at 1, so default(eWinFix) is not a named member.
        /// </summary>
        BasicDimension = 1,			// Grunddimension - 0; 
        PassageHeight = 2,		// Durchgangshöhe - 300,
        ParapetwallHeight = 3		// Brüstungshöhe - 900
    }

    /// <summary>
    /// Filternummern der Beschriftungen der 3D-Ansicht (Positionsnummern, Kantenlängen, Punkte,
    /// Texte, Dach). Their numbers are not part of this code base, so they are numbered below zero;
    /// the roof labels lie in the range pageTypeBuildingRoofL1 to pageTypeBuildingRoofR15.
    /// </summary>
    public enum eFilterTypes
    {
        pageTypeCncPosS = -1,
        pageTypeSLI = -2,
        pageTypeCncEdgeLength = -3,
        pageTypeCncPoint = -4,
        pageTypeCncPointText = -5,
        pageTypeCncText = -6,
        pageTypeRoof = -7,
        pageTypeCutBlechLage = -8,
        pageTypeProfilAssembly = -9,
        pageTypeProfilAssemblyShort = -10,
        pageTypeOutputModelNC = -11,
        pageTypeBuildingRoofL1 = -60,
        pageTypeBuildingRoofR15 = -31
    }

    /// <summary>
    /// Zweige des Dachs: Dach, Dachaufbau-Lage und Eindeckungsteile. The covering pieces are
    /// 80451, as the lists read them; the other tree numbers are not part of this code base, so
    /// they are numbered below zero and no node matches them.
    /// </summary>
    public enum eBoughs
    {
        Roof = -1,
        Layer = -2,
        TilePart = 80451,
        SlatePart = -4,
        ZinkPart = -5,
        RidgePart = -6,
        IceRainPart = -7
    }

    /// <summary>
    /// Anzeigefilter und Filternummern der Wandansicht (Wandlagen, Öffnungen, Draufsicht,
    /// Kreuzungen). Their numbers are not part of this code base: numbered below zero.
    /// </summary>
    public enum eElementsToDisplay
    {
        HSURFACE_WALLLAYERS = -1,
        DISPLAY_WALLS_OPENINGS = -2,
        DISPLAY_WALLS_USED_AS_OPENING = -3,
        DISPLAY_TOPVIEW = -4,
        DISPLAY_CROSSING_LEFT = -5,
        DISPLAY_CROSSING_MID = -6,
        DISPLAY_CROSSING_RIGHT = -7
    }

    /// <summary>
    /// Maschinennummern der Wand und der Holzplatte; not part of this code base, numbered below
    /// zero.
    /// </summary>
    public enum eNcObjectType
    {
        WALL = -1,
        PLATE_WOOD = -2
    }

    /// <summary>
    /// Der Projektbaum: Knotennummern, die nicht Teil dieses Codes sind (below zero).
    /// </summary>
    public class ProjectTree
    {
        public enum eTreeIDs
        {
            WALL_FLAT_OPENING = -1
        }
    }

    /// <summary>
    /// ID des Anzeigefilters der ausgeblendeten Knoten; numbered below zero like the other IDs
    /// this code base does not hold.
    /// </summary>
    public enum eDisplayFilter
    {
        DIS_ID = -1,
        AuxPolygon = -2
    }

    /// <summary>
    /// Filternummern der Maßketten und Maßlinien der Wandansicht; numbered below zero.
    /// </summary>
    public class ModDefine
    {
        public enum FilterNr
        {
            MEAS_MEASUREMENTCHAIN = -1,
            MEAS_MEASUREMENTLINE = -2
        }
    }

    /// <summary>
    /// Zusätzliche Objekttypen des Anzeigefilters (Schnittlinie der Schnittzeichnung): the
    /// filter item 2 that the other section drawings read for hatching and fill.
    /// </summary>
    public enum eAdditionalObjectTypes
    {
        aotSectionalDrawingLine = 2
    }

    /// <summary>
    /// Maschinennummern der Plattenbaugruppen (Tisch, Plattendach, Elemente, Riegel, Dach) and
    /// those one level up (Satz, Beplankung). Not part of this code base: numbered below zero;
    /// the element and bar ranges run from First up to Last.
    /// </summary>
    public enum NcMachineTypesDn
    {
        eTpTableBrick = -1,
        eTpPanelRoofType = -2,
        eTpRoof = -3,
        eTpElementsFirst = -40,
        eTpElementsLast = -30,
        eTpFirstParallelBar = -60,
        eTpLastBar = -50
    }

    public enum NcMachineTypesUp
    {
        eTpBrickSet = -1,
        eTpSheetPutting = -2
    }

    /// <summary>
    /// Filternummern der Hilfslinien der Plattenzeichnung; numbered below zero.
    /// </summary>
    public enum NcFilterNumbers
    {
        eAfUpDumpLine = -1,
        eAfAutoTriangle = -2
    }

    #endregion

    #region Eingriffstypen
    /// <summary>
    /// Eingriffstypen Automatische Texte
    /// </summary>
    public enum eAutomaticTextTyp
    {
        Rafter, // Sparren
        Purlin, // Pfette
        Collarbeam, // Kehlbalken
        TimberWork, // Holztafelwand
        Ridgestrap,  // Firstpfette
        RoofCladding // Dachhaut
    }
    #endregion

    #region Eingriffsplatzierung
    /// <summary>
    /// Bretteinschnitte drin/vorne/hinten
    /// </summary>
    public enum eBoardGroovePlacingTyp
    {
        /// <summary>
        /// The values are fixed explicitly from 1 to 6, so stored numbers stay tied to the same
        /// placement.
        /// </summary>
        right_angled_behind = 1, // senkrecht hinten 
        vert_behind = 2, // waagerecht hinten 
        right_angled_front = 3, // senkrecht vorne 
        vert_front = 4, // waagerecht vorne 
        right_angled_middle = 5, // senkrecht
        vert_middle = 6 // waagerecht
    }

    /// <summary>
    /// Freier Bretteinschnitt
    /// </summary>
    public enum eFreeKerfPlacingTyp
    {
        automatic_single = 0,
        automatic_multy = 1,
        heart_kerf = 2
    }

    #endregion

    #region Eingriff DurchgangsVerbindung
    /// <summary>
    /// Angelsäachsische Verbindung
    /// </summary>
    public enum eLogcabinCogTyp
    {
        plane = 0, // planar Verbindung
        offset_middle = 1, // Versatz 
        offset_bevor = 2, // Versatz vorne
        offset_dia = 3, // 6er Grad
        tiroler = 4,
        dovetail = 5 // Schwalbenschwanz
    }

    /// <summary>
    /// Angelsäachsische Verbindung Durchgangsverbindung
    /// </summary>
    public enum eLogcabinDirectionTyp
    {
        positivInX = 0, // X-POS
        negativInX = 1 // X_NEG
    }

    /// <summary>
    /// Angelsächsische Verbindung Durchgangsverbindung
    /// </summary>
    public enum eLogcabinPlacementTyp
    {
        /// <summary>
        /// Values start at 2 with no 0 or 1, so a zero or a cast from a page index below 2 gives no
        /// named member.
        /// </summary>
        onPage2 = 2,
        onPage3 = 3,
        onPage4 = 4
    }

    #endregion

    #region Tafelmodul
    public enum eTrimmerDistance
    {
        Entirely = 1, // BRH_ENTIRELY (Ueber gesamte Dachhaut)
        RoofSystem = 2, // BY_ROOFSYSTAB ( Ueber ein Dachsystem)
        Manually = 3 // MANUALLY
    }

    #endregion

    #region Listeneinstellungen

    /// <summary>
    /// Listentyp für die Sägeliste
    /// </summary>
    public enum eGroupTyp
    {
        elementGroup = 0,
        buildSection = 1,
        storey = 2
    }

    /// <summary>
    /// Listentyp für die Sägeliste
    /// </summary>
    public enum eSelGroupTyp
    {
        elementGroup = 0,
        wall = 1
    }


    #endregion

    #region Teile

    /// <summary>
    /// CatTyp Tafelbeginn, Tafelmitte, Tafelende
    /// </summary>
    public enum eParts
    {
        Start = 1,
        Middle = 2,
        End = 3
    }

    #endregion

    #region Borings

    /// <summary>
    /// Bohrungstemplates
    /// </summary>
    public enum eBoringSymbolTyp
    {
        cylinder_and_symbols = 0, // mit allen Symbolen
        only_cylinder = 1, // nur Zylinder 
        only_line = 2 // nur Linie
    }

    public enum eBoringGenLevel
    {
        /// <summary>
        /// nothing is 99999 instead of 0, so default(eBoringGenLevel) is detailed and not nothing.
        /// </summary>
        nothing = 99999,
        detailed = 0,
        scheme = 1
    }

    #endregion

    #region Import Export

    /// <summary>
    /// EbkDialogpfade
    /// </summary>
    public enum eDialogsPath
    {
        /// <summary>
        /// RaltaLia_Open has no explicit value and is 0. RaltaLia_Save and RaltaLia_SaveAs follow
        /// RaltaLia_ImpHrb and become 3 and 4. With Machine_Path 5 and Machine_Save 6 the values 0 to
        /// 9 are each used once.
        /// </summary>
        RaltaLia_Open, // Oeffnen PfadInhalt
        RaltaLia_ImpAbb = 1, // ImportieraBB Pfad
        RaltaLia_ImpHrb = 2, // ImportierHRB Pfad
        RaltaLia_Save, // Speichern Pfadinhalt
        RaltaLia_SaveAs, // SpeichernAls Pfadinhalt
        /// <summary>
        /// Values 7, 8 and 9 are set explicitly, so adding a member without a value after
        /// RaltaLia_SaveAs would take 5 and clash with Machine_Path.
        /// </summary>
        RaltaLia_ExpMB = 7, // Export Path DXF|DWG
        RaltaLia_ExpEMF = 8, // Export Path EMF
        RaltaLia_SaveElem = 9, // Speichern Element
        Machine_Path = 5, // Export Pfad MB|DXF|DWG
        Machine_Save = 6 // Letzter Exportname
    }

    #endregion

    #region Multibuttonbezeichnungen Eingangs Ribbonbar

    /// <summary>
    /// No member has an explicit value, so inserting a member shifts the numbers of all the members
    /// after it.
    /// </summary>
    public enum eMultibuttons
    {
        /// <summary>
        /// Near wird gesucht/Out wird Element selektiert
        /// </summary>
        select,

        /// <summary>
        /// Near wird edit gerufen, out ungueltify
        /// </summary>
        edit,

        /// <summary>
        ///  Near wird auxilineEdit/out nix sonst auxilinenDefaults
        /// </summary>
        auxline,

        /// <summary>
        /// Near wird MessCommand gestartet, out MessDefaults
        /// </summary>
        measure,

        /// <summary>
        ///  Near bemassen sonst DimensionaDefaults
        /// </summary>
        dimension,

        /// <summary>
        /// nimmt die Taschenvereinigung vor
        /// </summary>
        collision,

        /// <summary>
        /// Bohrungskommandos werden gerufen
        /// </summary>
        drilling,

        /// <summary>
        /// Darstellungsmodi
        /// </summary>
        dispMod,

        /// <summary>
        /// Bauteile kopieren
        /// </summary>
        copy,

        /// <summary>
        /// Zusaetzliche Bauteile einfuegen
        /// </summary>
        insert,

        /// <summary>
        /// Regeln fuer Bauteile erstellen
        /// </summary>
        rule,

        /// <summary>
        /// Komponenteaneinzelansicht hinzufuegen
        /// </summary>
        singleCompView,

        /// <summary>
        /// Buttons fuer Dachmoeglisckeiten
        /// </summary>
        roof,

        /// <summary>
        /// Zwei d konstruktionszeichnen
        /// </summary>
        sectionview,

        /// <summary>
        /// Trimmer Zeug
        /// </summary>
        trimmer,

        /// <summary>
        /// Texzugs
        /// </summary>
        text,

        /// <summary>
        /// Gauben
        /// </summary>
        dormers
    }

    #endregion
}
