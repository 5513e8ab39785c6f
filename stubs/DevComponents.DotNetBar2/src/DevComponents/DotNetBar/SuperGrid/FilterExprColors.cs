// Stand-in for DevComponents SuperGrid's FilterExprColors: the colours of a filter expression's
// parts. The stand-in shows no filter editor; the colours are kept.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class FilterExprColors
    {
        public Color SysFunction { get; set; }
    }
}
