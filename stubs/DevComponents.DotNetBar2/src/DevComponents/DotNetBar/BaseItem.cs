// Stand-in for DevComponents DotNetBar's BaseItem: the named item with text and tag that bars,
// tabs and combo boxes hold, with its sub items, its parent item and its click. Shown by its Text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class BaseItem : Component
    {
        private SubItemsCollection mSubItems;

        public string Name { get; set; } = "";
        public virtual string Text { get; set; } = "";
        public object Tag { get; set; }

        public bool Enabled { get; set; } = true;

        private bool mVisible = true;

        /// <summary>Raises VisibleChanged, so a binding to Visible follows it.</summary>
        public bool Visible
        {
            get { return mVisible; }
            set
            {
                if (mVisible == value)
                    return;
                mVisible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler VisibleChanged;

        public bool BeginGroup { get; set; }

        public bool CanCustomize { get; set; } = true;

        public System.Drawing.Size Size { get; set; }

        /// <summary>The item whose SubItems hold this item.</summary>
        public BaseItem Parent { get; internal set; }

        public SubItemsCollection SubItems
        {
            get
            {
                if (mSubItems == null)
                    mSubItems = new SubItemsCollection(this);
                return mSubItems;
            }
        }

        public List<eShortcut> Shortcuts { get; } = new List<eShortcut>();

        /// <summary>The strip entry a bar shows the item as, if any.</summary>
        internal ToolStripItem ShownAs { get; set; }

        /// <summary>Where the item is shown in its bar; empty when it is not shown.</summary>
        public System.Drawing.Rectangle DisplayRectangle
        {
            get { return ShownAs != null ? ShownAs.Bounds : System.Drawing.Rectangle.Empty; }
        }

        /// <summary>The number of sub items that are visible.</summary>
        public int VisibleSubItems
        {
            get
            {
                int n = 0;
                foreach (BaseItem item in SubItems)
                    if (item.Visible)
                        n++;
                return n;
            }
        }

        public event EventHandler Click;

        public event MouseEventHandler MouseDown;

        public event MouseEventHandler MouseUp;

        public virtual void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseClick()
        {
            PerformClick();
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        internal void RaiseMouseUp(MouseEventArgs e)
        {
            MouseUp?.Invoke(this, e);
        }

        /// <summary>
        /// A new item of the same kind with this item's settings and copies of its sub items;
        /// it raises no events of this one.
        /// </summary>
        public virtual BaseItem Clone()
        {
            BaseItem copy = (BaseItem)MemberwiseClone();
            copy.Click = null;
            copy.MouseDown = null;
            copy.MouseUp = null;
            copy.Parent = null;
            copy.mSubItems = null;
            copy.ShownAs = null;
            foreach (BaseItem sub in SubItems)
                copy.SubItems.Add(sub.Clone());
            return copy;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
