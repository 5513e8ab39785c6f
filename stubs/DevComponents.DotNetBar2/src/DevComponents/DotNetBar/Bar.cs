// Stand-in for DevComponents DotNetBar's Bar: a menu or tool bar that shows its items as a
// Windows Forms menu strip; a click on an entry clicks its ButtonItem. Docked to a side of its
// form, it takes the size of its shown items (a bar docked left or right shows them top to
// bottom); its layout (dock side, line, offset, the shown items) is saved to and loaded from a file.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace DevComponents.DotNetBar
{
    public class Bar : Control, ISupportInitialize
    {
        private readonly MenuStrip mStrip = new MenuStrip();

        public Bar()
        {
            Dock = DockStyle.Top;
            mStrip.Dock = DockStyle.Fill;
            Controls.Add(mStrip);
            FitToItems();
        }

        public Bar(string text) : this()
        {
            Text = text;
        }

        public SubItemsCollection Items { get; } = new SubItemsCollection();

        /// <summary>The container of the bar's items; it has a customize item when one was added to the bar.</summary>
        public ItemContainer ItemsContainer
        {
            get
            {
                bool customize = false;
                foreach (BaseItem item in Items)
                    customize |= item is CustomizeItem;
                return new ItemContainer { HaveCustomizeItem = customize };
            }
        }

        public eBarType BarType { get; set; }

        public bool MenuBar { get; set; }

        public bool Stretch { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public ColorScheme ColorScheme { get; set; } = new ColorScheme();
        public bool CanDockLeft { get; set; } = true;
        public bool CanDockRight { get; set; } = true;
        public bool CanDockTop { get; set; } = true;
        public bool CanDockBottom { get; set; } = true;
        public bool CanDockTab { get; set; } = true;
        public bool CanUndock { get; set; } = true;
        public int DockLine { get; set; }
        public int DockOffset { get; set; }
        public eOrientation DockOrientation { get; set; }
        public bool SaveLayoutChanges { get; set; } = true;
        public Point InitalFloatLocation { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public eTabStripAlignment DockTabAlignment { get; set; }

        private eDockSide mDockSide = eDockSide.Top;

        /// <summary>The side of the form the bar is docked to; None floats it.</summary>
        public eDockSide DockSide
        {
            get { return mDockSide; }
            set
            {
                mDockSide = value;
                if (value != eDockSide.None && mSite != null && Parent != mSite)
                    mSite.Controls.Add(this);
                switch (value)
                {
                    case eDockSide.Left: Dock = DockStyle.Left; break;
                    case eDockSide.Right: Dock = DockStyle.Right; break;
                    case eDockSide.Top: Dock = DockStyle.Top; break;
                    case eDockSide.Bottom: Dock = DockStyle.Bottom; break;
                    default: Dock = DockStyle.None; break;
                }
                FitToItems();
            }
        }

        private DockSite mSite;

        /// <summary>
        /// A bar that the code places in its site stays where it is put: it keeps its size and side,
        /// and its site's layout no longer moves it. A docked bar given a place outside its site
        /// stays docked. A floating bar stands over its form, at a screen position.
        /// </summary>
        public new Point Location
        {
            get { return !Docked && Parent is Form ? Parent.PointToScreen(base.Location) : base.Location; }
            set
            {
                if (Docked && Parent != null && !Parent.ClientRectangle.Contains(value))
                    return;
                if (Dock != DockStyle.None)
                {
                    Size size = Size;
                    Dock = DockStyle.None;
                    Size = size;
                }
                if (!Docked && Parent is DockSite && Parent.FindForm() != null)
                {
                    mSite = (DockSite)Parent;
                    mSite.FindForm().Controls.Add(this);
                }
                if (!Docked && Parent is Form)
                {
                    BringToFront();
                    value = Parent.PointToClient(value);
                }
                base.Location = value;
            }
        }

        public bool CanCustomize { get; set; } = true;
        public bool AutoSyncBarCaption { get; set; }
        public bool CloseSingleTab { get; set; }
        public eLayoutType LayoutType { get; set; }
        public System.Drawing.Color SingleLineColor { get; set; }

        /// <summary>The item of that name, searched through the sub items too; or null.</summary>
        public BaseItem GetItem(string name)
        {
            return Find(Items, name);
        }

        private static BaseItem Find(SubItemsCollection items, string name)
        {
            foreach (BaseItem item in items)
            {
                if (item.Name == name)
                    return item;
                BaseItem sub = Find(item.SubItems, name);
                if (sub != null)
                    return sub;
            }
            return null;
        }

        /// <summary>Writes the bar's items (name, text, global name, visibility) and its layout.</summary>
        public void SaveDefinition(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement bar = WriteLayout(doc);
            bar.SetAttribute("text", Text);
            foreach (XmlElement e in bar.GetElementsByTagName("item"))
            {
                BaseItem item = Items[e.GetAttribute("name")];
                e.SetAttribute("text", item.Text);
                e.SetAttribute("globalname", (item as ButtonItem)?.GlobalName ?? "");
            }
            doc.AppendChild(bar);
            doc.Save(fileName);
        }

        /// <summary>
        /// Reads what SaveDefinition wrote: the bar gets the items of the file (items it lacks
        /// become button items) in the file's order, and the layout.
        /// </summary>
        public void LoadDefinition(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlElement bar = doc.DocumentElement;
            Name = bar.GetAttribute("name");
            Text = bar.GetAttribute("text");
            SubItemsCollection old = new SubItemsCollection();
            foreach (BaseItem item in Items)
                old.Add(item);
            Items.Clear();
            foreach (XmlElement e in bar.GetElementsByTagName("item"))
            {
                BaseItem item = old[e.GetAttribute("name")];
                if (item == null)
                    item = new ButtonItem(e.GetAttribute("name"), e.GetAttribute("text")) { GlobalName = e.GetAttribute("globalname") };
                Items.Add(item);
            }
            ReadLayout(bar);
        }

        public bool Docked
        {
            get { return DockSide != eDockSide.None; }
        }

        /// <summary>Shows the items again after they were changed.</summary>
        public void RecalcLayout()
        {
            EndInit();
        }

        /// <summary>Writes the bar's dock side, line, offset, visibility and its items' visibility.</summary>
        public void SaveLayout(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(WriteLayout(doc));
            doc.Save(fileName);
        }

        /// <summary>The layout SaveLayout writes, as XML text.</summary>
        public string LayoutDefinition
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(WriteLayout(doc));
                return doc.OuterXml;
            }
        }

        internal XmlElement WriteLayout(XmlDocument doc)
        {
            XmlElement bar = doc.CreateElement("bar");
            bar.SetAttribute("name", Name);
            bar.SetAttribute("dockside", DockSide.ToString());
            bar.SetAttribute("dockline", DockLine.ToString());
            bar.SetAttribute("dockoffset", DockOffset.ToString());
            bar.SetAttribute("visible", Visible.ToString());
            // The floating position: where the bar stands when it floats, else where it would float.
            Point fpos = Docked ? InitalFloatLocation : Location;
            bar.SetAttribute("fpos", fpos.X + "," + fpos.Y);
            foreach (BaseItem item in Items)
            {
                XmlElement e = doc.CreateElement("item");
                e.SetAttribute("name", item.Name);
                e.SetAttribute("visible", item.Visible.ToString());
                bar.AppendChild(e);
            }
            return bar;
        }

        /// <summary>Gives the bar and its items of the same names the layout SaveLayout wrote.</summary>
        public void LoadLayout(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            ReadLayout(doc.DocumentElement);
        }

        internal void ReadLayout(XmlElement bar)
        {
            DockSide = (eDockSide)System.Enum.Parse(typeof(eDockSide), bar.GetAttribute("dockside"));
            DockLine = int.Parse(bar.GetAttribute("dockline"));
            DockOffset = int.Parse(bar.GetAttribute("dockoffset"));
            Visible = bool.Parse(bar.GetAttribute("visible"));
            string[] fpos = bar.GetAttribute("fpos").Split(',');
            if (fpos.Length == 2)
                InitalFloatLocation = new Point(int.Parse(fpos[0]), int.Parse(fpos[1]));
            if (!Docked)
                Location = InitalFloatLocation;
            foreach (XmlElement e in bar.GetElementsByTagName("item"))
            {
                BaseItem item = Items[e.GetAttribute("name")];
                if (item != null)
                    item.Visible = bool.Parse(e.GetAttribute("visible"));
            }
            RecalcLayout();
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Builds the strip from the items the designer added.
        /// </summary>
        public void EndInit()
        {
            mStrip.Items.Clear();
            foreach (BaseItem item in Items)
            {
                item.VisibleChanged -= item_VisibleChanged;
                item.VisibleChanged += item_VisibleChanged;
                if (item.Visible && !(item is CustomizeItem))
                    mStrip.Items.Add(entry(item));
            }
            FitToItems();
        }

        /// <summary>An item shown or hidden is shown or hidden in the bar at once.</summary>
        private void item_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Items.Contains((BaseItem)sender))
                EndInit();
        }

        /// <summary>
        /// Lays the items out along the dock side (top to bottom on the left or right) and gives
        /// the bar their size.
        /// </summary>
        private void FitToItems()
        {
            bool vertical = mDockSide == eDockSide.Left || mDockSide == eDockSide.Right;
            ToolStripLayoutStyle layout = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
            if (mStrip.LayoutStyle != layout)
                mStrip.LayoutStyle = layout;
            SetBoundsCore(Left, Top, Width, Height, BoundsSpecified.Size);
        }

        /// <summary>
        /// Whatever size the bar is given, it is as thick as its shown items across its dock side
        /// and, unless the dock stretches it along its side, as long as they are. A bar that fills
        /// its site (a dock window) keeps the size it is given.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (Dock != DockStyle.Fill)
            {
                Size items = mStrip.Items.Count > 0 ? mStrip.GetPreferredSize(Size.Empty) : mStrip.Padding.Size;
                if (Dock != DockStyle.Left && Dock != DockStyle.Right)
                    height = items.Height;
                if (Dock != DockStyle.Top && Dock != DockStyle.Bottom)
                    width = items.Width;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        private static ToolStripMenuItem entry(BaseItem item)
        {
            ToolStripMenuItem tsmi = new ToolStripMenuItem(item.Text);
            tsmi.Name = item.Name;
            tsmi.Enabled = item.Enabled;
            item.ShownAs = tsmi;
            tsmi.MouseDown += (s, e) => item.RaiseMouseDown(e);
            tsmi.MouseUp += (s, e) => item.RaiseMouseUp(e);
            ButtonItem button = item as ButtonItem;
            if (button != null)
            {
                tsmi.Click += (s, e) => button.PerformClick();
                foreach (BaseItem sub in button.SubItems)
                    tsmi.DropDownItems.Add(entry(sub));
            }
            return tsmi;
        }
    }
}
