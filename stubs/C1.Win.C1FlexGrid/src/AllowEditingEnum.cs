// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
namespace C1.Win.C1FlexGrid
{
    public enum AllowEditingEnum
    {
        None, Free
    }
}
