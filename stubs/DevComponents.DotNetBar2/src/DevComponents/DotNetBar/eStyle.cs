// Stand-in for DevComponents DotNetBar's eStyle enumeration: the style a StyleManager gives the application.
namespace DevComponents.DotNetBar
{
    public enum eStyle
    {
        Office2007Black,
        Metro
    }
}
