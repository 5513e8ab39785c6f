// Stand-in for DevComponents DotNetBar's SuperTooltip: the component that shows rich tooltips.
// The stand-in shows none; the designer's settings are kept.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public class SuperTooltip : Component
    {
        public string LicenseKey { get; set; }
    }
}
