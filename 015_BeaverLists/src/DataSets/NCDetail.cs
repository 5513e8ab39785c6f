namespace BeaverLists.DataSets
{
    /// <summary>
    /// Machine numbers of the openings, doors and windows that the wall area sums tell apart.
    /// Their tree numbers are not part of this code base, so they are numbered below zero and no
    /// node matches them until they are filled in.
    /// </summary>
    public static class NCDetail
    {
        public enum Type
        {
            APERTURE_BIG_FION = -1,
            APERTURE_BIG_SION = -2,
            APERTURE_BIG_OLE_Fix = -3,
            APERTURE_BIG_FD = -4,
            APERTURE_BIG_UD = -5,
            APERTURE_BIG_VD = -6,
            APERTURE_ONE_DOOR = -7,
            APERTURE_TWO_DOORS = -8,
            APERTURE_MEMTEQ = -9,
            DOOR_PLATFORM = -10,
            DOOR_STAIRS = -11,
            APERTURE_ERK_FI = -12,
            NODE_3D_HRB = -13,
            WINDOW_FION = -14,
            WINDOW_TYPICAL = -15
        }
    }
}
