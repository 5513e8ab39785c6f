// Stand-in for DevComponents DotNetBar's StyleManager: the component that sets the style and
// colours of all controls of the application. The stand-in's controls draw the Windows Forms
// way; the settings are kept.
using System.ComponentModel;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace DevComponents.DotNetBar
{
    public class StyleManager : Component
    {
        public StyleManager()
        {
        }

        public StyleManager(IContainer container)
        {
            container.Add(this);
        }

        public eStyle ManagerStyle { get; set; }
        public MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }
}
