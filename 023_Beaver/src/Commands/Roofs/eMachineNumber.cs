namespace Beaver.Commands.Roofs
{
    /// <summary>
    /// Maschinennummern der Dachknoten, die CmdAddBeamToRoof sucht und setzt. Die Nummern
    /// stehen nicht im Quelltext; sie sind unter null gezaehlt, damit kein Knoten eines echten
    /// Projekts zufaellig passt.
    /// </summary>
    public enum eMachineNumber
    {
        BEAM = -1,
        PLANE = -2,
        WALLPLANE = -3,
        RAFTER = -4,
        RAFTERS = -5,
        POINTSET_4_POINTS = -6,
        POINTSET_5_POINTS = -7,
        POINTSET_5_POINTS_SIDE1 = -8,
        POINTSET_5_POINTS_SIDE2 = -9,
        INCLINED_SUPPORT_LIST = -10,
        ROOF = -11,
        ROOF_MANSARD = -12,
        ROOF_CONSTRUCTION = -13,
        ROOF_RAFTERS = -14,
        ROOF_GENERAL = -15,
        STRUCTURE = -16,
        PLANE_PART_ROOF = -17,
        PLANE_PART_ROOF_ADDED = -18,
        PLANE_TOP_LEFT = -19,
        PLANE_TOP_MIDDLE = -20,
        PLANE_TOP_RIGHT = -21,
        PLANE_RIGHT_LEFT = -22,
    }
}
