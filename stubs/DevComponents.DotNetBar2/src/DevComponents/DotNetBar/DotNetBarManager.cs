// Stand-in for DevComponents DotNetBar's DotNetBarManager: the component that manages the bars
// and dock sites of a form. It saves the layout of the bars in its dock sites to a file and gives
// it back to the bars of the same names.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace DevComponents.DotNetBar
{
    public class DotNetBarManager : Component
    {
        /// <summary>Asks the program for the text of a localization key (LocalizationKeys).</summary>
        public delegate void LocalizeStringEventHandler(object sender, LocalizeEventArgs e);

        public DotNetBarManager()
        {
        }

        public DotNetBarManager(IContainer container)
        {
            container.Add(this);
        }

        public Form ParentForm { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool EnableFullSizeDock { get; set; }
        public bool UseGlobalColorScheme { get; set; }
        public bool ShowCustomizeContextMenu { get; set; } = true;
        public List<eShortcut> AutoDispatchShortcuts { get; } = new List<eShortcut>();
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite TopDockSite { get; set; }
        public DockSite BottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }

        /// <summary>The bars of all dock sites and those floating over the form.</summary>
        private List<Bar> Bars
        {
            get
            {
                List<Bar> bars = new List<Bar>();
                foreach (Control site in new Control[] { LeftDockSite, RightDockSite, TopDockSite, BottomDockSite, ToolbarLeftDockSite, ToolbarRightDockSite, ToolbarTopDockSite, ToolbarBottomDockSite, ParentForm })
                    if (site != null)
                        foreach (Control c in site.Controls)
                            if (c is Bar && !bars.Contains((Bar)c))
                                bars.Add((Bar)c);
                return bars;
            }
        }

        private XmlDocument WriteLayout()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement layout = doc.CreateElement("layout");
            foreach (Bar bar in Bars)
                layout.AppendChild(bar.WriteLayout(doc));
            doc.AppendChild(layout);
            return doc;
        }

        /// <summary>The layout SaveLayout writes, as XML text.</summary>
        public string LayoutDefinition
        {
            get { return WriteLayout().OuterXml; }
        }

        public void SaveLayout(string fileName)
        {
            WriteLayout().Save(fileName);
        }

        /// <summary>Gives each bar of the dock sites the layout saved under its name.</summary>
        public void LoadLayout(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            List<Bar> bars = Bars;
            foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("bar"))
            {
                Bar bar = bars.Find(b => b.Name == e.GetAttribute("name"));
                if (bar != null)
                    bar.ReadLayout(e);
            }
        }
    }
}
