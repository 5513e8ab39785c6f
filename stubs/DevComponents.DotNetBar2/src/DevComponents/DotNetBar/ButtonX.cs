// Stand-in for DevComponents DotNetBar's ButtonX: a Windows Forms Button.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool Checked { get; set; }
    }
}
