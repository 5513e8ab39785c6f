// Stand-in for DevComponents DotNetBar's Slider: a Windows Forms TrackBar that, as the library's
// slider, takes a transparent back colour and runs from 0 to 100.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class Slider : TrackBar
    {
        public Slider()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Maximum = 100;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }

        /// <summary>The stand-in shows no label; the setting is kept.</summary>
        public eSliderLabelPosition LabelPosition { get; set; }
    }
}
