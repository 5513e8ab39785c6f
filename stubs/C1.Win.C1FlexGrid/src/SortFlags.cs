// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
namespace C1.Win.C1FlexGrid
{
    [System.Flags]
    public enum SortFlags
    {
        None = 0, Ascending = 1, Descending = 2, AsDisplayed = 4, IgnoreCase = 8, UseColSort = 16
    }
}
