// Stand-in for DevComponents DotNetBar's DocumentDockContainer: a row or column of the parts of
// a dock site's layout.
namespace DevComponents.DotNetBar
{
    public class DocumentDockContainer : DocumentBaseContainer
    {
        public DocumentDockContainer()
        {
        }

        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation)
        {
            Documents = documents;
            Orientation = orientation;
        }

        public DocumentBaseContainer[] Documents { get; } = new DocumentBaseContainer[0];
        public eOrientation Orientation { get; }

        internal override void AddBarsTo(DockSite site)
        {
            foreach (DocumentBaseContainer document in Documents)
                document.AddBarsTo(site);
        }
    }
}
