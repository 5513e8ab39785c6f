/*
 * Declares the roof model's contract: sections give access to creases and dormers, styles to
 * partials, and creases to purlin, collar beam, surface and rafter objects. Nothing is implemented
 * here; the interfaces fix member names, types and access, and the enums fix the integer codes
 * passed through them. Creation follows one pattern throughout. New… or Create… members return
 * objects of the interface types declared here, and Add… members or settable array properties sit
 * beside them. Collections are exposed through small array interfaces that pair a count with an
 * indexed Item accessor.
 */
using MCppLink;
using System;

namespace VelveRix.IRoof
{
    /// <summary>
    /// Settings for one collar beam; type, direction and position use the same three enums as
    /// IRidgeStrapsTemplate.
    /// </summary>
    public interface ICollarbeamTemplate
    {
        eCollarbeamTyp CollarbeamTyp { get; set; }
        eCollarbeamDirection CollarbeamDirection { get; set; }
        eCollarbeamPosition CollarbeamPosition { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        double Groove { get; set; }
        double PositionHeight { get; set; }
        double BackCut { get; set; }
        bool IsCreate { get; set; }
        Int32 PurlinNumber { get; set; }
    }

    /// <summary>
    /// Offers Count and Item but no Add, so entries cannot be inserted through this interface.
    /// </summary>
    public interface ICollarbeamTemplateArray
    {
        int Count { get; }
        ICollarbeamTemplate Item(int index);
    }

    /// <summary>
    /// Explicit codes 0 to 3; IRidgeStrapsTemplate.RidgeStrapsTyp is declared with this enum too.
    /// </summary>
    public enum eCollarbeamTyp
    {
        collarbeam = 0,
        ridgestraps = 1,
        eCollarbeamTyp_Mri = 2,
        eCollarbeamTyp_Rri = 3
    }

    /// <summary>
    /// Values 0 to 7 are explicit, so reordering names would not shift existing codes.
    /// </summary>
    public enum eCollarbeamDirection
    {
        doublesided = 0,
        right = 1,
        left = 2,
        middle = 3,
        eCollarbeamDirection_IO = 4,
        eCollarbeamDirection_OO = 5,
        eCollarbeamDirection_II = 6,
        eCollarbeamDirection_OI = 7
    }

    public enum eCollarbeamPosition
    {
        under = 0,
        above = 1,
        between = 2,
        free = 3,
        eCollarbeamPosition_Left = 4,
        eCollarbeamPosition_Right = 5,
        eCollarbeamPosition_Both1 = 6,
        eCollarbeamPosition_Both2 = 7
    }

    /// <summary>
    /// One crease of a section, reached through ISection.GetCrease or CreateCrease.
    /// NewSurfaceArray, NewRafterBeamArray and NewValleyRafterBeamArray return the same types that
    /// the settable Surfaces, RafterBeams and ValleyRafterBeams properties take.
    /// </summary>
    public interface ICrease
    {
        double Pitch { get; set; }
        double ProfilWidth { get; set; }
        ISurfaceArray GetSurfacesFromCrease { get; }
        double EavesProjection { get; set; }
        double EavesProjection2 { get; set; }
        double EavesNiveau { get; set; }
        double RafterCutAngle { get; set; }
        double RafterCutAngle2 { get; set; }
        double RafterCutLen { get; set; }
        double RafterWidth { get; set; }
        double RafterHeight { get; set; }
        double RidgeBackCut { get; set; }
        /// <summary>
        /// ReferenceHeight, ReferenceDistance and RoofDistance have getters only and cannot be set
        /// through this interface.
        /// </summary>
        double ReferenceHeight { get; }
        double ReferenceDistance { get; }
        double VergeOverhangRidge { get; set; }
        double VergeOverhangRight { get; set; }
        bool WithRafter { get; set; }
        bool IsProfilWidthFix { get; set; }
        bool IsEavesProjectionCirca { get; set; }
        bool IsEavesNiveauFix { get; set; }
        bool IsRafterWithSecCut { get; set; }
        /// <summary>
        /// Int64, like ISection.GetSectionTreeID, not the Int32 used for crease indices.
        /// </summary>
        Int64 CreaseItem { get; set; }
        double RoofDistance { get; }
        /// <summary>
        /// Both head type properties share eRafterHeadTyp and accept the same twelve values.
        /// </summary>
        eRafterHeadTyp RafterHeadTyp { get; set; }
        eRafterHeadTyp RafterSecendHeadTyp { get; set; }
        eRidgePurlinPlacing RidgePurlinPlacing { get; set; }
        eVergeTyp VergeTyp { get; set; }
        /// <summary>
        /// CreateInfPurlin, CreateRidgePurlin and CreateRidgeStraps are get-only properties,
        /// whereas CreateCollarbeam and CreatePurlin are methods.
        /// </summary>
        IPurlinTemplate CreateInfPurlin { get; }
        IPurlinTemplate CreateRidgePurlin { get; }
        ICollarbeamTemplateArray Collarbeams { get; }
        ICollarbeamTemplate CreateCollarbeam();
        IRidgeStrapsTemplate CreateRidgeStraps { get; }
        /// <summary>
        /// Purlins and Collarbeams are get-only and their array types lack Add.
        /// </summary>
        IPurlinTemplateArray Purlins { get; }
        IPurlinTemplate CreatePurlin();
        ISurface NewSurface();
        ISurfaceArray Surfaces { get; set; }
        ISurfaceArray NewSurfaceArray();
        IRoofLight NewRoofLight();
        /// <summary>
        /// AddRoofLight, AddRafterBeams and AddValleyRafterBeam take no arguments, so objects from
        /// the matching New… members are not passed to them in the call.
        /// </summary>
        bool AddRoofLight();
        IRafterBeamArray NewRafterBeamArray();
        IRafterBeamArray RafterBeams { get; set; }
        IRafterBeam NewRafterBeam();
        bool AddRafterBeams();
        IValleyRafterBeam NewValleyRafterBeam();
        bool AddValleyRafterBeam();
        IValleyRafterBeamArray NewValleyRafterBeamArray();
        IValleyRafterBeamArray ValleyRafterBeams { get; set; }
        /// <summary>
        /// Unlike the other Add members, this one takes plain values and returns nothing.
        /// </summary>
        void AddNewEavesPoint(double distanceX, double overHang);
    }

    /// <summary>
    /// Implicit codes run from rectangular = 0 to ERHT_VERTICAL_ON_EVE_PLUMB = 11 in declaration
    /// order, so a name inserted before the end would shift later codes.
    /// </summary>
    public enum eRafterHeadTyp { rectangular, plumb, horizontal, angle, NoneCut, FullCut, SeddleCut, CutOwnValue, ERHT_SCARFED, ERHT_CUTAWAY_SHORT, ERHT_VERTICAL, ERHT_VERTICAL_ON_EVE_PLUMB };

    public enum eRidgePurlinPlacing { centre, offCentre, Menu, TwoPlanes };

    /// <summary>
    /// Shared by ICrease.VergeTyp and IVerge.VergeTyp; parallel = 0 up to GableEnd = 5.
    /// </summary>
    public enum eVergeTyp { parallel, trapezoid, triangle, Circa, FromRidge, GableEnd }

    /// <summary>
    /// Members common to all seven dormer interfaces below; each extends this one, so any of them
    /// can be passed to ISection.AddDormer.
    /// </summary>
    public interface IDormer
    {
        IStyle RoofStyle { get; }
        /// <summary>
        /// Pos is get-only, so a change of position goes through this call, which also takes a
        /// compute flag and returns a bool.
        /// </summary>
        bool Move(double xPos, double yPos, bool compute);
        IXYZ Pos { get; }
        /// <summary>
        /// Width and the two measures are read-only here; each ISection.NewDormer… method takes the
        /// width as its argument instead.
        /// </summary>
        double dWidth { get; }
        double dLenghtMeasure { get; }
        double dGroundMeasure { get; }
        double dParapetRightAngle { get; set; }
        double dParapetLotAngle { get; set; }
        double dParapetHeight { get; set; }
        double dWindowsHeight { get; set; }
        double dWallWidth { get; set; }
        double dRoofHoleHeight { get; set; }
        bool bSetRoofHoleHeight { get; set; }
        bool bSetEavesBreak { get; set; }
        eDormerParapetProjection eParapet { get; set; }
        eDormerPosition ePositionPoint { get; set; }  // Position entlang Gaupenbreite
        string StDormerName { get; set; }            // BauteilBezeichnung   
        bool bPostCreate { get; set; }
        double dPostWidth { get; set; }
        double dPostHeight { get; set; }
        double dPostSideAddition { get; set; }  // seitliche Überstände
        double dPostZeroLevelAdd { get; set; }
        eDormerPostUnderside ePostUnderside { get; set; }
        eDormerLintelPosition eLintelPosition { get; set; }
        eDormerParapedPosition eParapedPosition { get; set; }
        int iArconID { get; set; }              // Refline von Bogendachgaupe <>0

        void RaftersToCreate(bool create);
    }

    /// <summary>
    /// Codes run from rectangular = 0 to normal = 4.
    /// </summary>
    public enum eDormerParapetProjection { rectangular, vertical, RoofProjection, WallProjection, normal }

    /// <summary>
    /// Center, Left and Right alias center (1), left (0) and right (2), so each pair compares
    /// equal; MiddleFront is 3 and Front 4. ToString on an aliased value may return either name.
    /// </summary>
    public enum eDormerPosition { left, center, right, MiddleFront, Front, Center = center, Left = left, Right = right }

    /// <summary>
    /// zeroLefel = 0 through Horizontal = 7 in declaration order.
    /// </summary>
    public enum eDormerPostUnderside { zeroLefel, parapet, upperEdgeRafter, support, At_the_heights_of_the_battens, From_battens_height_minus_height_of_insulation, At_top_of_battens, Horizontal }

    /// <summary>
    /// UnderInfPurlin = 0 through Centrically = 5; in the next enum BetweenPost = 0 through
    /// Interior = 3.
    /// </summary>
    public enum eDormerLintelPosition { UnderInfPurlin, BetweenInfPurlin, OverInfPurlin, Outside, Interior, Centrically }

    public enum eDormerParapedPosition { BetweenPost, WholeWidth, Outside, Interior }

    /// <summary>
    /// Arc dormer: one get-only verge, adjusted through the setters IVerge offers, plus three arc
    /// measures.
    /// </summary>
    public interface IDormerArc : IDormer
    {
        IVerge Verge { get; }
        double dArcEavesHeight { get; set; }
        double dArcEavesProjection { get; set; }
        double dArcPrick { get; set; }
    }

    /// <summary>
    /// Shares five penthouse members with IDormerTrapezoid, but the two interfaces have no common
    /// base beyond IDormer, so code handling both must treat them separately.
    /// </summary>
    public interface IDormerBat : IDormer
    {
        ISection Section { get; }
        double dRafterPenthouseDistance { get; set; }   // Überdeckung vorn
        double dPenthouseRidgeWidth { get; set; }       // volle Dachfläche 
        bool bCreateRafterPenthouse { get; set; }
        bool bPenthouseRafterTakeFromMain { get; set; }
        bool bPenthouseCreateDiffWidth { get; set; }        // dPenthouseRidgeWidth ist null dPenthouse...unterschiedlich
        double dBatWingWidth { get; set; }              // breite Fledermausflügel
        bool bBatWingsSupporting { get; set; }          // Flugelrafter werden abgestützt
    }

    /// <summary>
    /// Gable dormer with left and right sections and one verge; its attached-rafter members also
    /// appear on IDormerHip.
    /// </summary>
    public interface IDormerGable : IDormer
    {
        ISection SectionLeft { get; }
        ISection SectionRight { get; }
        IVerge Verge { get; }
        double dRafterAttachedDistance { get; set; }
        bool bCreateRafterAttached { get; set; }
        bool bCreatePlankAttached { get; set; }
    }

    /// <summary>
    /// Adds a third section, SectionHip, with its own rafter distance and create flag.
    /// </summary>
    public interface IDormerHip : IDormer
    {
        ISection SectionLeft { get; }
        ISection SectionRight { get; }
        ISection SectionHip { get; }
        double dRafterHipDistance { get; set; }     // Überdeckung am Walm
        bool bCreateRafterHip { get; set; }         
        double dRafterAttachedDistance { get; set; }
        bool bCreateRafterAttached { get; set; }
        bool bCreatePlankAttached { get; set; }
    }

    /// <summary>
    /// Two verges, left and right. The take-from-main flag here is bPenthouseTakeFromMain, not
    /// bPenthouseRafterTakeFromMain as on the bat and trapezoid dormers.
    /// </summary>
    public interface IDormerShed : IDormer
    {
        ISection SectionShed { get; }
        IVerge VergeLeft { get; }
        IVerge VergeRight { get; }
        double dRafterPenthouseDistance { get; set; }    // Überdeckung am Pultdach
        bool bCreateRafterPenthouse { get; set; }
        bool bPenthouseTakeFromMain { get; set; }
    }

    /// <summary>
    /// The bat dormer's penthouse members plus wing rafter and trimmer sizes.
    /// </summary>
    public interface IDormerTrapezoid : IDormer
    {
        ISection Section { get; }
        double dRafterPenthouseDistance { get; set; }   // Überdeckung vorn
        double dPenthouseRidgeWidth { get; set; }       // volle Dachflächenbreite
        bool bCreateRafterPenthouse { get; set; }       // Rohspar am Pultdach erzeugen
        bool bPenthouseRafterTakeFromMain { get; set; } // Rohspar received main section values
        bool bPenthouseCreateDiffWidth { get; set; }    // dPenthouseRidgeWidth ist null dPenthouse...unterschiedlich  
        double dWingsPitch { get; set; }                // Dachneigung Flügelrafter
        double dWingsRafterWidth { get; set; }          // Flügelsparrenbreite
        double dWingsRafterHeight { get; set; }         // Flügelsparrenhöhe
        double dWingsRafterDistance { get; set; }       // Sparrenabstand
        double dWingsValleyBeamHeight { get; set; }     // Wechselbalkenhöhe
        double dWingsValleyBeamWidth { get; set; }      // Wechselbalkenbreite
        double dWingsValleyRafterWidth { get; set; }    // Wechselsparrenbreite
        double dWingsValleyRafterHeight { get; set; }   // Wechselsparrenhöhe
        bool bWingsSupporting { get; set; }             // Flugelrafter stuetzen
        bool bWingsRafterCreate { get; set; }           // Fuegelsparren
        bool bWingsSetFirstRafterParapet { get; set; }  // Wingsparapets, Sparren am Parapet
    }

    /// <summary>
    /// Wing pitches are set separately for left and right; rafter sizes are passed together through
    /// SetRafterMeasure rather than as properties.
    /// </summary>
    public interface IDormerTriangle : IDormer
    {
        IVerge Verge { get; }
        double dWingPitchLeft { get; set; }             // Neigung Flugelrafter links
        double dWingPitchRight { get; set; }            // Neigung Flugelrafter rechts
        bool bCreateWingsValleyBeam { get; set; }       // Wechselbalken erzeugen
        bool bCreateWingsRafter { get; set; }           // Flugelsparren erzeugen
        double dWingsRafterDistance { get; set; }       // Sparrenabstand der Flügelsparren

        void SetRafterMeasure(double width, double height, double roofdistance);
    }

    /// <summary>
    /// Returned by the IStyle.CreatePartial… methods and GetPartial; both sections and both ids are
    /// get-only.
    /// </summary>
    public interface IPartial
    {
        ISection sectionLeft { get; }
        ISection sectionRight { get; }
        int PartialID { get; }
        int ParentStyleID { get; }

        double GetDormerTriangleWingPitch();    // get Wing pitch right of Dormer Triangle
    }

    /// <summary>
    /// The count member is PartialsCount, not Count as on the other array interfaces.
    /// </summary>
    public interface IPartialArray
    {
        int PartialsCount { get; }
        IPartial PartialItem(int i);
    }

    /// <summary>
    /// Returned by ICrease.CreatePurlin, CreateInfPurlin and CreateRidgePurlin and by
    /// IPurlinTemplateArray.Item.
    /// </summary>
    public interface IPurlinTemplate
    {
        double basicSize { get; set; }  // Hoehe der Pfette (z.B. 200 mm)
        double positionHeigth { get; set; }
        double crossSectionHeight { get; set; } // Hoehe 1. Pfetten-Schicht (z.B. 100 mm)
        double crossSectionWidth { get; set; }  // Breite 1. Pfetten-Schicht (z.B. 200 mm)
        double flangesupport { get; set; }
        double purlinAngle { get; set; }
        bool toCreate { get; set; }
        bool IsMansard { get; set; }
        string purlinName { get; set; }
        ePurlinPositionTyp PurlinPositionTyp { get; set; }                    // {0: Horizontal; 1: angled; 2: via flange-support;}
        ePurlinAlongCut AlongCutIndex { get; set; }                // {0: without; 1: under; 2: above;}
    }

    /// <summary>
    /// without, under and above keep codes 0 to 2, as listed at AlongCutIndex; the three longer
    /// names follow as 3 to 5.
    /// </summary>
    public enum ePurlinAlongCut { without, under, above, ePurlinAlongCut_Purlin, ePurlinAlongCut_ManEnd, ePurlinAlongCut_Mittellineal }

    /// <summary>
    /// Codes 0 to 2 match the list at PurlinPositionTyp; 3 to 5 are further kinds not listed there.
    /// </summary>
    public enum ePurlinPositionTyp { horizontal = 0, angled = 1, flangesupport = 2, ePurlinPositionTyp_Pur = 3, ePurlinPositionTyp_Ridge = 4, ePurlinPositionTyp_Low = 5 }

    public interface IPurlinTemplateArray
    {
        int Count { get; }
        IPurlinTemplate Item(int index);
    }

    /// <summary>
    /// Rafter as an axis ray, cross-section and two material strings; IValleyRafterBeam has the
    /// same members plus the valley or arris kind.
    /// </summary>
    public interface IRafterBeam
    {
        IRay Axis { get; set; }
        double dWidth { get; set; }
        double dHeight { get; set; }
        string StMaterial { get; set; }
        string StVisuMat { get; set; }
    }

    /// <summary>
    /// Has Add, so an array from ICrease.NewRafterBeamArray can be filled and then assigned to
    /// ICrease.RafterBeams.
    /// </summary>
    public interface IRafterBeamArray
    {
        int Count { get; }
        IRafterBeam Item(int index);
        void Add(IRafterBeam rafter);
    }

    public interface IReferenceLine
    {
        IRay Ray { get; }                       // Strahlgeometrie
    }

    /// <summary>
    /// Reuses the collar beam enums; differs from ICollarbeamTemplate by RidgeOffset in place of
    /// PositionHeight and no PurlinNumber.
    /// </summary>
    public interface IRidgeStrapsTemplate
    {
        eCollarbeamTyp RidgeStrapsTyp { get; set; }
        eCollarbeamDirection RidgeStrapsDirection { get; set; }
        eCollarbeamPosition RidgeStrapsPosition { get; set; }
        double RidgeOffset { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        double BackCut { get; set; }
        double Groove { get; set; }
        bool IsCreate { get; set; }
    }

    /// <summary>
    /// SetRadio takes an eWinFixRoofLight whose three names match the BasicDimension, PassageHeight
    /// and ParapetwallHeight properties.
    /// </summary>
    public interface IRoofLight
    {
        double BasicDimension { get; set; }
        double TrimmerAbove { get; set; }
        double TrimmerDown { get; set; }
        double TrimmerHeight { get; set; }
        double TrimmerWidth { get; set; }
        double DistanceToCorner { get; set; }
        double DistanceToSlat { get; set; }
        double FillingWoodHeight { get; set; }
        double FillingWoodLeft { get; set; }
        double FillingWoodRight { get; set; }
        double FillingWoodWidth { get; set; }
        double PassageHeight { get; set; }
        double ParapetwallHeight { get; set; }
        double RoofDistance { get; set; }
        double WindowLengthens { get; set; }
        double WindowWidth { get; set; }
        bool SetDistanceToBatten { get; set; }
        bool CopyRafterHeight { get; set; }
        string Tag { get; set; }
        eWinFixRoofLight SetRadio { get; set; }
        eTrimmerDistanceRoofLight SetTrimmerDistanceToRoofLight { get; set; }
    }

    /// <summary>
    /// Entirely = 0, RoofSystem = 1, Manually = 2; the next enum runs BasicDimension = 0 to
    /// ParapetwallHeight = 2.
    /// </summary>
    public enum eTrimmerDistanceRoofLight { Entirely, RoofSystem, Manually }

    public enum eWinFixRoofLight { BasicDimension, PassageHeight, ParapetwallHeight }

    /// Abteilung
    /// Enthält Angaben über Abteilung, z.B. ob Walm oder Vollwalm
    public interface ISection
    {
        /// <summary>
        /// Creases are counted and indexed with Int32; the section tree id is Int64.
        /// </summary>
        Int32 cntCreases { get; }
        ICrease GetCrease(Int32 index);
        ICrease CreateCrease();
        IReferenceLine RefLine { get; }
        Int64 GetSectionTreeID();
        /// <summary>
        /// Each factory returns its own dormer type; all extend IDormer, which AddDormer accepts
        /// with an X and Y shift.
        /// </summary>
        IDormerGable NewDormerGable(double dWidth);
        IDormerShed NewDormerShed(double dWidth);
        IDormerHip NewDormerHip(double dWidth);
        IDormerArc NewDormerArc(double dWidth);
        IDormerTriangle NewDormerTriangle(double dWidth);
        IDormerTrapezoid NewDormerTrapezoid(double dWidth);
        IDormerBat NewDormerBat(double dWidth);

        bool AddDormer(double moveX, double moveY, IDormer dormer);
        void SetDormerValues(Int32 iSecID, Int32 iItem);               // Setze Dormer-Parameter , Section ID, Dormerindex
        Int32 GetDormerTyp(Int32 iItem);                               // Abteilungs-typ (Gaupenindex)
        /// <summary>
        /// Takes an IStyle, the type that IDormer.RoofStyle and GetDormerRoofStyle return.
        /// </summary>
        IRay GetDormerFrontRefline(IStyle style);                      // Ermitteln des Definitionsstrahls der Frontseite

        /// <summary>
        /// The getters below all read one dormer chosen by the index iItem.
        /// </summary>
        Int32 CntDormers();
        IStyle GetDormerRoofStyle(Int32 iItem);                        // Dormer-Section Roofstyle
        double GetDormerPitch(Int32 iItem);                            // Neigung                        
        double GetDormerWidth(Int32 iItem);                            // Breite (Gaupen XYZWidth)
        double GetDormerGroundMeasure(Int32 iItem);                    // Gaupen XYZGroundMeasure
        double GetDormerLengthMeasure(Int32 iItem);                    // Gaupen XYZLengthMeasure
        double GetDormerWallWidth(Int32 iItem);                        // Wandstärke bzw. Stiegenbreite (Gaupen)
        double GetDormerBatWingWidth(Int32 iItem);                     // Flügelbreite Fledermaus
        double GetDormerRafterHeight(Int32 iItem);                     // Sparrenhoehe
        double GetDormerRafterWidth(Int32 iItem);                      // Sparrenbreite
        double GetDormerTrapezoidWingsPitch(Int32 iItem);              // Trapez Abteilung Flügelsparren
        double GetDormerParapetHeight(Int32 iItem);                    // Parapethöhe
        double GetDormerArcEavesHeight(Int32 iItem);                   // Traufhöhe
        double GetDormerArcEavesOverhang(Int32 iItem);                 // Traufüberstand
        double GetDormerArcPrick(Int32 iItem);                         // Stich
        double GetDormerPenthouseRidgeWidth(Int32 iItem);              // Breite der Halle
        int GetDormerArconID(Int32 iItem);
    }

    /// <summary>
    /// Builds partials from one or two rays, the verge kind also taking two overhangs. It indexes
    /// them with GetPartial and CntPartials and holds the rafter inputs alongside RoofStyleCompute.
    /// </summary>
    public interface IStyle
    {
        IPartial CreatePartialMain(IRay RefLine1, IRay RefLine2);                                   // bezieht sich auf die Hauptsecion, die bisher erstellt wurde 
        IPartial CreatePartialEx(IRay RefLine1, IRay RefLine2);                                     // PartialBand zwischen den Sections mit gleicher Neigung (Dachflächenbreite, neue Section, endet auf derselben Section wie =>> Traufe)
        IPartial CreatePartialHip(IRay RefLine1);                                                   // PartialWalm Walm
        IPartial CreatePartialVerge(IRay RefLine1, double overhang, double overhang2);              // Zweispitzband Banderschliff
        IPartial GetPartial(Int32 iItem);
        Int64 CntPartials();
        bool WithEavesBreak { get; }                                                                // hat Dachflächen mit verschiedenen Neigungen
        bool ComputeRafterAutomatic { get; set; }                                                   // Sparren werden automatisch erstellt und gesetzt
        double RafterAxisDistance { get; set; }                                                     // Sparrenabstand aus Anwendereingabe übergeben
        double AngleRafterHeight { get; set; }                                                      // Winkelsparrenhöhe aus Anwendereingabe übergeben
        double AngleRafterWidth { get; set; }                                                       // Winkelsparrenbreite aus Anwendereingabe übergeben
        bool RoofStyleCompute();
    }
    /// <summary>
    /// valley = 0 and arris = 1; Valley and Arris alias them.
    /// </summary>
    public enum eIsValleyOrArris { valley, arris, Valley = valley, Arris = arris }                                                  // Erkennung Verschneidung bzw. Grat
    /// <summary>
    /// Points enter through Add with a type code and are read back through two count-and-get pairs.
    /// Holes are read per hole and point index.
    /// </summary>
    public interface ISurface
    {
        void Add(IXYZ point, Int32 ityp);                                                           //Einzelpunktspeicher Knickpunkt(Type=0) Letzter KnickPunkt(Type=1)
        /// <summary>
        /// Unlike GetEdgePointCountFromSurface, this count takes a section id and crease index.
        /// </summary>
        Int32 CntEdgePoints(Int32 sectionId, Int32 creaseIndex);                                    // hole Anzahl der Kantenpunkten der Dachfläche gegeben: sectionId , creaseIndex
        IXYZ GetEdgePoint(Int32 iItem);                                                             // hole Kantenpunkt
        Int32 GetEdgePointTyp(Int32 iItem);                                                         // hole Kantenpunkt Typ
        Int32 CntSurfaceHoles();                                                                    // zähle Ausschnitte
        Int32 CntSurfaceHoleEdgePoints(Int32 iHole);                                                // zähle Anzahl der Kantenpunkten in Ausschnitt
        IXYZ GetSurfaceHoleEdgepoint(Int32 iHole, Int32 iEdgePoint);                                // hole Kantenpunkte des Ausschnitts
        IXYZ GetEdgePointFromSurface(Int32 index);                                                  // hole Kantenpunkten der Dachfläche
        Int32 GetEdgePointCountFromSurface();                                                       // hole Anzahl der Kantenpunkten der Dachfläche
    }

    /// <summary>
    /// Has Add, so NewSurface results can fill an array from NewSurfaceArray before it is set on
    /// ICrease.Surfaces.
    /// </summary>
    public interface ISurfaceArray
    {
        Int32 Count { get; }
        ISurface Item(Int32 index);
        void Add(ISurface sur);
    }

    public interface IValleyRafterBeam                                                              // Wechselsparren
    {
        eIsValleyOrArris getEValleyOrArris { get; set; }                                            // Grat- oder Kehlwechsel
        IRay Axis { get; set; }
        double dWidth { get; set; }
        double dHeight { get; set; }
        string StMaterial { get; set; }
        string StVisuMat { get; set; }
    }

    public interface IValleyRafterBeamArray                                                         // Liste der Wechselsparren
    {
        int Count { get; }
        IValleyRafterBeam Item(int index);
        void Add(IValleyRafterBeam valleyRafter);
    }

    /// <summary>
    /// Every member is settable, so a verge read from a dormer's get-only Verge property can still
    /// be adjusted through it.
    /// </summary>
    public interface IVerge
    {
        double dVergeProjection { get; set; }                                                       // SetVergeProjection seitlicher Überstand left (setter)
        double dVergeProjection2 { get; set; }                                                      // SetVergeProjection2 seitlicher Überstand right (setter)
        double dVergeProjectionRight { get; set; }                                                  // Bindergrad Neigung 
        double dVergeProjectionRidge { get; set; }                                                  // Refline verlängern um
        eVergeTyp VergeTyp { get; set; }
    }
}
