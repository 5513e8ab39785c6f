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
        NONE = -1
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
        yard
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
        center_Circle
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
        /// <summary>
        /// The macro command's names: parts are picked as solids, points on lines.
        /// </summary>
        Part = solid,
        Curve = lines
    };

  

    public enum ePosMarkPosition
    {
        ComponentMiddle,
        ComponentBegin,
        ComponentEnd
    };
    



    public enum ePosNumTypes
    {
        ComponentNumber,
        SawListNumber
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
        none = -1                                               //nichts wird vorausgewählt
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
        userDefined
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
        strctPlaner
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
        ROT_FRONT_PAGE = -2,
        ROT_BACK_PAGE = -3,
        host = -4,
        PageXY = -5,
        CutObj = -6,
        horizontal = -7,
        roof = -8,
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
        nothing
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
        center_center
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
