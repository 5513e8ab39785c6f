namespace BeaverLists.CommonList
{
    /// <summary>
    /// Columns of the timber list; each member's name is the column's key in the grid.
    /// </summary>
    public enum ListTimberColumnsIndex
    {
        PartName,
        Pieces,
        CncNum,
        Length,
        Width,
        Hight,
        Material,
        RngMtrSmall,
        Area,
        Volume,
        Remark
    }
}
