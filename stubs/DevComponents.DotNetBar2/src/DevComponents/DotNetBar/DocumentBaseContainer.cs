// Stand-in for DevComponents DotNetBar's DocumentBaseContainer: a part of a dock site's layout,
// a bar or a row or column of parts.
namespace DevComponents.DotNetBar
{
    public abstract class DocumentBaseContainer
    {
        /// <summary>Adds the bars of this part to the dock site.</summary>
        internal abstract void AddBarsTo(DockSite site);
    }
}
