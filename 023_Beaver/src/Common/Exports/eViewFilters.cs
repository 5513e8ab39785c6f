namespace Beaver.Common.Exports
{
    /// <summary>
    /// Filter numbers of the 2D objects that the print list places on the drawing (table, layer
    /// lines, texts). Their numbers are not in the source, so they are numbered below zero: no
    /// layer filter of the drawing matches them by chance.
    /// </summary>
    public enum eViewFilters
    {
        ePrintListTable = -81101,
        ePrintListLayer = -81102,
        ePrintListText = -81103,
    }
}
