// Stand-in for DevComponents DotNetBar's ItemPanel: a panel that lists its items, one a line in
// a Windows Forms ListBox; a click selects the item under the mouse and raises ItemClick.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ItemPanel : Panel
    {
        private readonly ListBox mList = new ListBox();

        public ItemPanel()
        {
            mList.Dock = DockStyle.Fill;
            mList.IntegralHeight = false;
            mList.Click += (s, e) => ItemClick?.Invoke(mList.SelectedItem ?? this, EventArgs.Empty);
            Controls.Add(mList);
        }

        public SubItemsCollection Items { get; } = new SubItemsCollection();
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eOrientation LayoutOrientation { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public string LicenseKey { get; set; }

        public event EventHandler ItemClick;
        public event EventHandler ItemAdded;

        /// <summary>The item chosen in the list.</summary>
        public List<BaseItem> SelectedItems
        {
            get
            {
                List<BaseItem> selected = new List<BaseItem>();
                if (mList.SelectedItem is BaseItem)
                    selected.Add((BaseItem)mList.SelectedItem);
                return selected;
            }
        }

        /// <summary>Adds a button item with the text and shows it.</summary>
        public void AddItem(string text)
        {
            ButtonItem item = new ButtonItem("", text);
            Items.Add(item);
            Refresh();
            ItemAdded?.Invoke(item, EventArgs.Empty);
        }

        /// <summary>Shows the items again after they were changed.</summary>
        public override void Refresh()
        {
            mList.Items.Clear();
            foreach (BaseItem item in Items)
                if (item.Visible)
                    mList.Items.Add(item);
            base.Refresh();
        }
    }
}
