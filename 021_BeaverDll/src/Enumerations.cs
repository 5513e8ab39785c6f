using System;

namespace BeaverDll
{
    /// <summary>
    /// Enumeration aller Maßtypen
    /// </summary>
    public enum eMeasureTypes
    {
        /// <summary>
        /// Members are numbered implicitly from 0, so reordering changes any stored value.
        /// </summary>
        free,
        relation,
        horizontal,
        vertical,
        angle,
        heightlevel,
        chaining,
        bund,
        parallel,
        orthogonal,
        /// <summary>
        /// No measure type (the moving commands); its number is not part of this code base, so it
        /// lies below zero.
        /// </summary>
        NONE = -1,
        eMeasFree = 10,
        eMeasHorizontal = 11,
        eMeasVertical = 12,
        eMeasParall = 13,
        eMeasOrtho = 14,
        Chain_RowAboveRightWall = 15,
        Chain_BelowChainNullPoint = 16,
        Chain_BelowLeftWall = 17,
        Chain_LeftRightBelowOffset = 18,
        Chain_BelowRightWall = 19,
        Chain_RightLeftBelowOffset = 20,
        DimensioningSimple = 21,
        VertMess = 22,
        OUTSIDE_MEASUREMENT = 23,
        me_ObjectPoints = 24,
        eHorMeasure = 25,
        eVertMeasure = 26,
        eVertClusterMeasure = 27,
        SMC_Bund_Ver_n_e_p = 28,
        Height = 29,
        non = 30,
        METYP_HORIZONTAL = 31,
        METYP_VERTICAL = 32,
        METYP_PARALLEL = 33,
        METYP_ORTHOGONAL = 34,
        DISTANCE_TO_CHAINING = 35,
        cMtChain = 36,
        cMtBund = 37,
        eChainLeft = 38,
        VERTICAL = vertical,
        PARALLEL = parallel,
        ANGLE = angle
    };

    public enum eMeasureUnit
    {
        cm,
        mm,
        dm,
        m,
        m_cm,
        inch,
        foot,
        inch_foot,
        yard,
        Mikron,
        Inches,
        eUMillimeter,
        eUCentimeter,
        eUDecimeter,
        eUMeter,
        eUCentiMeter,
        eUInch,
        eUFoot,
        eUYard,
        Finch,
        FracIn,
        unknown,
        ft,
        yd,
        CENTIMETER,
        MILLIMETER,
        DEZIMETER,
        feetAndInch,
        feet,
        meter,
        Foot = foot,
        METER = meter,
        Inch = inch,
        FOOT = foot,
        Feet = feet,
        Millimeter = MILLIMETER,
        Yards = yard,
        Centimeter = CENTIMETER,
        YARD = yard,
        INCH_FOOT = inch_foot,
        Meter = meter,
        INCH = inch,
        Milimeter = MILLIMETER
    };


    /// <summary>
    /// Anchor 2D Enum 
    /// </summary>
    public enum eObj2DAnchorPos
    {
        Nothing,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    };


    /// <summary>
    /// Enumeration der möglichen TextFrames
    /// </summary>
    public enum eObj2DTextFrameTypes
    {
        nothing,
        rectangle,
        ellipse,
        roundRect,
        ConnectionToPoint,
        eOTFT_pill,
        eOTFT_empty,
        eRectangle = rectangle,
        eNone = nothing
    }





    public enum eObj2DTypes
    {
        nothing,
        triangle_group,
        vertical_surface,
        text,
        position_mark,
        page_layout,
        line,
        invisible_line,
        cross,
        symbol,
        point,
        part_property,
        caption,
        measure,
        visible_line,
        /// <summary>
        /// No type: as a draw filter it lets every object through.
        /// </summary>
        NoFilter,
        /// <summary>
        /// Types the MBA export names but whose numbers are not in the source: numbered below
        /// zero, so no object has them.
        /// </summary>
        eIntPathObj = -1,
        eHotspot = -2,
        ePoly = -3,
        /// <summary>
        /// Marker of the first z layer in a drawing's object list (detail drawing), numbered below
        /// zero as above.
        /// </summary>
        ZLayer = -4,
        eO2DSurface = 16,
        OBJDIMENSIONNAMED = 17,
        OBJDIMENSIONPROPERTIES = 18,
        Dimension = 19,
        eGroup = 20,
        eBemassung = 21,
        eStandardSymbol = 22,
        POS_MARK = 23,
        Polygon2D = 24,
        GROUP = eGroup,
        POSITION_MARK = position_mark,
        CAPTION = caption
    };

    public enum eObject2DType
    {
        Line,
        Rectangle,
        Polygon,
        Circle
    };



    public enum ePickResults
    {
        nothing,
        solid,
        edge,
        edge_point,
        edge_intersection,
        center_Line,
        center_Rect,
        center_Circle,
        pickEmpty,
        PickInvalid,
        pick_Middle,
        pick_End,
        pick_PointSelected,
        pick_MiddleSelected,
        pick_Center,
        pick_None,
        pick_Plane,
        pick_Line,
        ePickRes_None,
        ePickRes_EckPoints,
        Nearest,
        Default,
        prTracePoint,
        prPlatePoint,
        prPlaneLine
    };

    public enum ePickTypes
    {
        nothing,
        all,
        solid,
        wireframe,
        lines,
        /// <summary>
        /// Picking by a rectangle: its number is not part of this code base, so it is numbered
        /// below zero and no pick is of this type.
        /// </summary>
        RECTANGLE = -1,
        CLICK = 5,
        ePickModel = 6,
        INTERNAL = 7,
        ALL_OBJECTS = 8,
        pt_StandardAuxLine = 9,
        pt_MenuSelect = 10,
        Owner = 11,
        LineOrTriangle = 12,
        Edge = 13,
        AllPlanes = 14,
        PT_FREE = 15,
        PT_PANEL = 16,
        PT_PLANE = 17,
        PlaneOnly = 18,
        NODE_DISPLAY = 19,
        NodeFilter = 20,
        RayArrow = 21,
        PickAndValidateNodeObj = 22,
        Filtered = 23,
        Point = 24,
        plane = 25,
        ptLookAt = 26,
        pt_ClosestToCamera = 27,
        SelectBoring = 28,
        jUnPickCollection = 29,
        jObjects = 30,
        roofPlanes = 31,
        WpPtAxis = 32,
        isCurrentModell = 33,
        isModelObjOwner = 34,
        isOnlyModell = 35,
        pt_OneTriangle = 36,
        pt_box = 37,
        pickTreeID = 38,
        WallEdge = 39,
        eOrthogonalRefLine = 40,
        PrimaryKalkulated = 41,
        CatchThePoint_Point = 42,
        modus_Null = 43,
        running = 44,
        Drawing = 45,
        WallView2D = 46,
        workPlane = 47,
        corpus = 48,
        Material = 49,
        MultipleFacesMover = 50,
        OnlyBought = 51,
        Box = 52,
        RegionHole = 53,
        XBox = 54,
        eptSolid = 55,
        eInRay = 56,
        TypPolygon = 57,
        PICK_ONLY_VERTEX_EDGE = 58,
        PICK_ONLY_FACE = 59,
        AllObjs = 60,
        LineModeAll = 61,
        normfacet = 62,
        INCludeBoxes = 63,
        EXCludeBoxes = 64,
        LoadTreeID = 65,
        WALL = 66,
        noNewPoint = 67,
        ePickR2 = 68,
        PickSingle = 69,
        ePickFaceObjPoint = 70,
        PickBox = 71,
        NEW_PLANE = 72,
        Ortography = 73,
        ePickFace = 74,
        ModelNets = 75,
        BoxEdgesSurf = 76,
        fullUnit2D = 77,
        SINGLE = 78,
        ptPolygonPoint = 79,
        eReferenceLine = 80,
        Visible = 81,
        PickLines = 82,
        PickVertexs = 83,
        element = 84,
        TreeIDs = 85,
        Polygons = 86,
        AdvancedGroup = 87,
        exPickNormal = 88,
        OptionalSolids = 89,
        ePickEnableHiddenEntities = 90,
        ModelCache = 91,
        UnsinkableModelCache = 92,
        PICK_EDGE_SELECTED = 93,
        PICK_SURFACE_SELECTED = 94,
        PICK_OUTPOINT_SELECTED = 95,
        XYZ = 96,
        TREE = 97,
        UnPick = 98,
        Pick = 99,
        ptSingle = 100,
        ptPoint = 101,
        ptScreenBox = 102,
        enabled = 103,
        Roof = 104,
        PICKTYPE_PLANE = 105,
        PICKTYPE_RAFTERBOUGH_AND_VIEWPOINT = 106,
        PICKTYPE_BOX = 107,
        eSurfaces = 108,
        cCTTree = 109,
        eLimitTree = 110,
        face = 111,
        PickMouse = 112,
        PickMouseSelect = 113,
        ePickTypes_LOT = 114,
        UnderCursor = 115,
        PickTypeBoxElement = 116,
        PickGeomPoints = 117,
        PICK_SELECT_ALL_TRIANGLES = 118,
        PICK_POINT = 119,
        mitel = 120,
        exact = 121,
        PickObg = 122,
        PT_BOX_CLOSEST = 123,
        E_PART = 124,
        ePICK_CROSSHAIR = 125,
        NCObj3DRobot = 126,
        HRB_3DSURFACE = 127,
        HRB_CPOINT_SHIFT = 128,
        HRB_CPOINT_UNSHIFT = 129,
        PickPointTypFreeXYZ = 130,
        ptLine = 131,
        eptModel = 132,
        eptFaces = 133,
        ppPickCompleteObject = 134,
        poPickOnlyFilter = 135,
        pickContour = 136,
        eloppelolfwallhardpolybord = 137,
        ptShow = 138,
        POINT_ON = 139,
        COORD_2D = 140,
        ePWall = 141,
        cPTLine = ptLine,
        classificationTypes = 143,
        hole = 144,
        ePickPoint = PICK_POINT,
        Line = lines,
        box = Box,
        points = Point,
        Planes = plane,
        single = SINGLE,
        ptBOX = pt_box,
        AllObject = ALL_OBJECTS,
        POINT = Point,
        point = Point,
        pickPoint = PICK_POINT,
        Solids = solid,
        Face = face,
        pickBox = PickBox,
        pickSingle = PickSingle,
        AllObjects = ALL_OBJECTS,
        /// <summary>
        /// The macro command's names: parts are picked as solids, points on lines.
        /// </summary>
        Part = solid,
        Curve = lines,
        /// <summary>
        /// The point selection's pick in a 3D view, by intersection with the model's edges.
        /// </summary>
        pickInter = lines
    };

  

    public enum ePosMarkPosition
    {
        ComponentMiddle,
        ComponentBegin,
        ComponentEnd,
        eMiddle,
        eTop,
        eBottom,
        Centered,
        LowerLeft,
        RightAbove,
        PosAtRectRight,
        PosAtMid,
        USE_POSINFO_NCTREE,
        ePMP_Left,
        ePMP_Right,
        ePMP_None,
        center,
        left,
        right,
        ePosMinMaxStart,
        ePosMin,
        ePosMax
    };
    



    public enum ePosNumTypes
    {
        ComponentNumber,
        SawListNumber,
        posNum,
        sliNum,
        normal,
        manufacturing,
        Project,
        Sli
    };

    /// <summary>
    /// Enum für den Auswahlmodus
    /// </summary>
    public enum ePreselectionType
    {
        /// <summary>
        /// The other members rely on implicit numbering from 0, so inserting one shifts the stored
        /// values of all that follow.
        /// </summary>
        whole_project,                                          //ganzes Project wird ausgewählt
        whole_story,                                            //eingestellte Geschosse werden ausgewählt
        current_bldsection,                                     //eingestellte Herstellabschnitte (BuildSection) ausgewählt
        current_layer,                                          //eingestellte Lagen 
        /// <summary>
        /// Set to -1 so it stays outside the 0 to 3 range of the other values; adding a member
        /// after it would take the value 0.
        /// </summary>
        none = -1,                                               //nichts wird vorausgewählt
        currentStory = 4,
        BLDSECTION = 5,
        PROJECT = 6,
        STORY = 7,
        SELECTION = 8,
        ALLE = 9,
        ALLE_BAUABSCHNITTE = 10,
        EINZELNER_BAUABSCHNITT = 11,
        EINZELNER_LAYER = 12,
        currentBldSection = current_bldsection,
        currentLayer = current_layer,
        wholeProject = whole_project
    };

    public enum ePrintPageTypes
    {
        /// <summary>
        /// H and Q pairs alternate for each A size, so adding a size must keep that order.
        /// </summary>
        A0H,
        A0Q,
        A1H,
        A1Q,
        A2H,
        A2Q,
        A3H,
        A3Q,
        A4H,
        A4Q,
        fromPrinter,
        userDefined,
        Format_A4_Landscape,
        DIN_A1
    };



    /// <summary>
    /// Mit diesem Typen wird bestimmt ob das BW Top Element flach oder mehr geometrisch dargestellt wird
    /// </summary>
    public enum eSurfaceTyp
    {
         standart,
         clippArea,
        lines
    }
   

}

namespace BeaverDll.Common
{
    /// <summary>
    /// Enumeration für die Maßeinheiten des Bauteils
    /// </summary>
    [Serializable]
    public enum Units
    {
        /// <summary>
        /// Values start at 1, so a default of 0 matches no member.
        /// </summary>
        volume = 1,
        length = 2,
        area = 3,
        piece = 4,
        text = 5,
        ton = 6,		// Masse
        /// <summary>
        /// Values are stored in kilograms and converted to tonnes only when printed.
        /// </summary>
        kilo = 7    // Angabe in Kg => Umrechnung zu Tonnen!!!! wird beim Drucken gemacht!
    };



    /// <summary>
    /// Enumeration der möglichen Blocktypen
    /// </summary>
    public enum eBlockInfo
    {
        /// <summary>
        /// Set to -1 so the valid members start at 0 and the error value lies outside their range.
        /// </summary>
        error = -1,
        proj,
        builder,
        planer,
        strctPlaner,
        projInfo = 4,
        builderInfo = 5,
        planerInfo = 6,
        structPlanerInfo = 7,
        undefined = 8,
        des = 9,
        adr = 10,
        con = 11,
        project = 12,
        nothing = 13
    }

    /// <summary>
    /// Enumeration der möglichen ISO Pages
    /// </summary>
    public enum ePageTypes
    {
        axis,
        left_1,
        bottom_2,
        right_3,
        top_4,
        front_5,
        back_6,
        /// <summary>
        /// The page of the whole part; Number gives 0 for it, as for axis.
        /// </summary>
        ePageTypeSummary,
        /// <summary>
        /// Pages the code names but whose numbers are not in the source: numbered below zero, so
        /// Number gives 0 for them, as for axis.
        /// </summary>
        NONE_PAGE = -1,
        host = -4,
        PageXY = -5,
        CutObj = -6,
        horizontal = -7,
        roof = -8,
        GrundRiss = 8,
        ePageTypeNone = 9,
        PositionAtList = 10,
        DoubleOnly = 11,
        Top = top_4,
        Bottom = bottom_2,
        blank = 14,
        ePage_CutDetail = 15,
        cutTypeNC = 16,
        PT_OBJECTED = 17,
        ePage_Std = 18,
        NESTING = 19,
        SolidFacade = 20,
        Page_Mdi = 21,
        Kappen = 22,
        Drauf = 23,
        mainAssembly = 24,
        not = 25,
        cBeamsRoof = 26,
        ePageType_A = 27,
        page_TOP = 28,
        page_WY = 29,
        pageBottom = bottom_2,
        pageLeft = left_1,
        /// <summary>
        /// The joist hanger counts the faces top, left, front, right around the timber and drills
        /// on page count + 3 (1 -> 4, 2 -> 1, 3 -> 2, 4 -> 3), so its front is the face opposite
        /// the top.
        /// </summary>
        eFront = bottom_2,
        eRear = right_3,
        TOP_PAGE = top_4,
        BOTTOM_PAGE = bottom_2,
        FRONT_PAGE = left_1,
        BACK_PAGE = right_3,
        ptRoofTrimmingPlans = 38,
        stahl = 39,
        PG_BEAMS = 40,
        FacingPage = 41,
        swZ = 42,
        BiegelimitN = 43,
        Page4 = top_4,
        Page1 = left_1,
        Page2 = bottom_2,
        Page3 = right_3,
        Project = 48,
        Noting = 49,
        Page0 = 50,
        Undefined = 51,
        CutBox = 52,
        PT_3D_ORTHO = 53,
        npt_Other = 54,
        CUT = 55,
        eEnd = 56,
        eLeft = left_1,
        eRight = right_3,
        ptNONE = 59,
        ePTWall = 60,
        ePlanLeft = 61,
        ePlanTop = top_4,
        /// <summary>
        /// The wall measures name an element's begin its left side and its end its right side, as
        /// the wall view shows them.
        /// </summary>
        ePlanLeftSide = front_5,
        ePlanBottom = bottom_2,
        ePlanRight = 65,
        ePlanRightSide = back_6,
        ePlanBack = 67,
        crossSectionPage = 68,
        isNIL = 69,
        WallLayer = 70,
        Außen = 71,
        center = 72,
        First = 73,
        RECTANGULARTIMBER = 74,
        AXIAL = 75,
        MODUL = 76,
        ptTop = top_4,
        ptFront = left_1,
        ptDefault = 79,
        eWall = 80,
        UNKNOWN = 81,
        eCPT = 82,
        PAGE_USERPROPERTIES = 83,
        ptTimberPlacing = 84,
        singlePicture = 85,
        eAllPages = 86,
        Point = 87,
        eScrap = 88,
        PRINT_FORMAT = 89,
        fromTimber = 90,
        PgPosn = 91,
        ReturnAsCircle = 92,
        Slab = 93,
        VisuWallBuild = 94,
        ant = 95,
        DormerClass = 96,
        /// <summary>
        /// The log's end faces, named by where GetBottomPage finds them: the begin (-X) when the
        /// log's X points down, the end (+X) otherwise.
        /// </summary>
        ROT_BACK_PAGE = front_5,
        ROT_FRONT_PAGE = back_6,
        Left = eLeft,
        eTop = Top,
        eBottom = Bottom,
        grundriss = GrundRiss,
        Right = eRight
    }

}

namespace BeaverDll.View2D
{
    /// <summary>
    /// Enumeration für alle eingebauten Schraffuren
    /// </summary>
    public enum eFreeHatches
    {
        /// <summary>
        /// Numbering starts at 53 and each following member counts up by one, so nothing ends up at
        /// 75; inserting a member renumbers all after it.
        /// </summary>
        Daemmung = 53,
        DaemmungV,
        StahlBeton,
        LeichtBeton,
        BimsBeton,
        MauerWerkZiegel,
        MauerWerkLeicht,
        MauerWerkBims,
        MauerWerkErhoehtFest,
        GipsPlatte,
        StahlLegiert,
        SandDin,
        Sand,
        KiesDin,
        Kies,
        KiesGrob,
        KiesFein,
        Fels,
        GewachsenerBodenDin,
        GewachsenerBoden,
        GeschuettetBoden,
        Teer,
        /// <summary>
        /// nothing is last, so its value depends on how many hatches come before it.
        /// </summary>
        nothing,
        HE_INSULATION = 76
    }



    /// <summary>
    /// Enumeration der möglichen Ausrichtungen des Textes in einem TextBlock.
    /// Wird benutzt bei der Berechnung des InsertionPoint des Textes und ob
    /// der neue Text in eine neue Zeile kommen soll (wenn er links oder rechts)
    /// ausgerichtet ist und das nicht in das Frame passt wird dann ein Zeilenvorschub gemacht).
    /// </summary>
    public enum eTextPlacePoint
    {

        /// <summary>
        /// The rigth spelling is part of the member names and must be kept as written wherever they
        /// are referenced by name.
        /// </summary>
        top_left,
        top_rigth,
        bottom_left,
        bottom_rigth,
        center,
        top_center,
        bottom_center,
        center_left,
        center_rigth,
        center_center,
        eTLP = top_left,
        eMLP = center_left,
        eBMP = bottom_center,
        eBLP = bottom_left,
        eTMP = top_center,
        BR = bottom_rigth,
        LT = top_left,
        RT = top_rigth,
        RB = bottom_rigth,
        LB = bottom_left,
        eMO = top_center,
        eRO = top_rigth,
        eLO = top_left,
        ID_TXT_PLACE_BOT_LEFT = bottom_left,
        ID_TXT_PLACE_BOT_RIGHT = bottom_rigth,
        Centered = center_center,
        RightBelow = bottom_rigth,
        RightAbove = top_rigth,
        LeftAbove = top_left,
        LeftCentered = center_left,
        LowerLeft = bottom_left,
        eTPP_LeftCenter = center_left,
        ePP_RM = center_rigth,
        PlaceLeftBottom = bottom_left,
        BASELINE = bottom_left,
        BASELINECENTER = bottom_center,
        left_x_top = top_left,
        left_x_bottom = bottom_left,
        ALIGN_LEFT_BOTTOM = bottom_left,
        ALIGN_LEFT_TOP = top_left,
        Right = center_left,
        LeftTop = top_left,
        eDownLeft = bottom_left,
        emidmidle = center_center,
        MidMid = center_center,
        BottomMid = bottom_center,
        eLeftBottom = bottom_left,
        LowerMiddle = bottom_center,
        BottomLeft = bottom_left,
        BOTTOMCENTER = bottom_center,
        TOPCENTER = top_center,
        eTPP_LB = bottom_left,
        eTPP_CT = top_center,
        eTPP_CB = bottom_center,
        eTPP_LT = top_left,
        eTPP_RT = top_rigth,
        bottomLeft = bottom_left
    };


    /// <summary>
    /// Enumeration für die möglichen Füllarten eines Bohrungssymbols
    /// </summary>
    public enum eBoringSymbolFillStyle
    {
        none,
        full,
        quadrant_0_2,
        quadrant_1_3,
        eNoFill,
        eFill,
        CROSSLINES,
        eQuadrant02 = quadrant_0_2,
        eQuadrant13 = quadrant_1_3
    }
}

namespace BeaverDll.View3D
{
    /// <summary>
    /// Aktionsenumeration für den Camera Timer.
    /// </summary>
    public enum DirectXTimer
    {
        Reset,
        Start,
        Stop,
        Advance,
        GetAbsoluteTime,
        GetApplicationTime,
        GetElapsedTime,
    }
}
