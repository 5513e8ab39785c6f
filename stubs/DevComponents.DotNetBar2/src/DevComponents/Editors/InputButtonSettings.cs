// Stand-in for DevComponents Editors' InputButtonSettings: the settings of a button beside an
// input field. The values are kept; the stand-in controls show no extra buttons.
namespace DevComponents.Editors
{
    public class InputButtonSettings
    {
        public bool Visible { get; set; }
        public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
    }
}
