// Stand-in for DevComponents DotNetBar's ExpandableSplitter: a Windows Forms Splitter that can collapse the control beside it.
using System.Windows.Forms;
namespace DevComponents.DotNetBar
{
    public class ExpandableSplitter : Splitter
    {
        /// <summary>
        /// These colours, their scheme parts and Style are only stored in this stub, which paints
        /// as a plain Splitter; the library's splitter draws its background, grip and expand button
        /// from them, using the Hot set under the mouse.
        /// </summary>
        public System.Drawing.Color BackColor2 { get; set; }
        public System.Drawing.Color ExpandFillColor { get; set; }
        public System.Drawing.Color ExpandLineColor { get; set; }
        public System.Drawing.Color GripDarkColor { get; set; }
        public System.Drawing.Color GripLightColor { get; set; }
        public System.Drawing.Color HotBackColor { get; set; }
        public System.Drawing.Color HotBackColor2 { get; set; }
        public System.Drawing.Color HotExpandFillColor { get; set; }
        public System.Drawing.Color HotExpandLineColor { get; set; }
        public System.Drawing.Color HotGripDarkColor { get; set; }
        public System.Drawing.Color HotGripLightColor { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
        public eSplitterStyle Style { get; set; }
    }
}
