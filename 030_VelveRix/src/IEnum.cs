/*
 * Numbered enums used by the interfaces for roof edges and surfaces, quantity part types,
 * carpenter quantities, box display kinds, machine numbers and toolbars.
 */
namespace VelveRix
{
    /// <summary>
    /// Numbering starts at 1, so eaves=1, ridge=5 and roofBreak=9; a value of 0 matches no member.
    /// </summary>
    public enum eRoofEdges
    {
        eaves =1, vergeLeft, vergeRight, vergeOblique, ridge, angle, valley, postponement, roofBreak
    }
    public enum eRoofSurface
    {
        total = 1, insulation, openings, tile, visible , opaque 
    }
    public enum eQuantityPartTypes
    {
        batten = 1 ,
        rafterCrossLathing,
        jackRafter,
        purlin,
        collarBeam,
        rafter
    }
    public enum eQuantityCarpenter { 
        volumen=1,lenght
    }
    /// <summary>
    /// Starts at nothing=0 and counts up to inactive=17.
    /// </summary>
    public enum eInterfaceBoxTypes
    {
        nothing = 0,
        box,
        box_and_arrow,
        box_and_side,
        box_surface,
        box_running_point,
        box_running_arrow,
        box_running_line,
        box_running_cross,
        box_wireframe,
        box_highlight,
        box_surface_strips,
        box_running_rectangle,
        box_group,
        box_running_triangle,
        box_verge_line,
        transparent,
        inactive
    }
    /// <summary>
    /// chimney takes 2 after rooflight=1, and the next two members are fixed at 3 and 4.
    /// </summary>
    public enum eMachineNumbers
    {
        rooflight = 1, chimney,
        AITEC_MPC = 3,
        ZICMAN_CLM_AUSGANG = 4
    }
    /// <summary>
    /// genToolbar through settingsToolbar are 1 to 5; from Work on each value is written out,
    /// ending at General=12.
    /// </summary>
    public enum eToolbars
    {
        genToolbar = 1, whatToolbar, howToolbar, rightToolbar, settingsToolbar,
        Work = 6,
        GenBar = 7,
        WhatBar = 8,
        HowBar = 9,
        TB_HRB_STANDARD_AP = 10,
        TB_HRB_CONTROL = 11,
        General = 12
    }
}
