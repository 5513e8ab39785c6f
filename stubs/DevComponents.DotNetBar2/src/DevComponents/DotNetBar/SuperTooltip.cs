// Stand-in for DevComponents DotNetBar's SuperTooltip: the component that shows rich tooltips.
// The stand-in keeps the tooltip of each item or control and shows it as a plain Windows Forms
// tooltip: a control's on hover (BeforeTooltipDisplay first), any one through ShowTooltip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTooltip : Component
    {
        private readonly Dictionary<object, SuperTooltipInfo> mTooltips = new Dictionary<object, SuperTooltipInfo>();
        private readonly ToolTip mTip = new ToolTip();
        private Control mShownOn;
        private SuperTooltipInfo mShown;

        public SuperTooltip()
        {
            mTip.Popup += (s, e) =>
            {
                SuperTooltipInfo info = GetSuperTooltip(e.AssociatedControl);
                if (info != null)
                    BeforeTooltipDisplay?.Invoke(this, new SuperTooltipEventArgs(info, Control.MousePosition));
            };
        }

        public string LicenseKey { get; set; }

        public bool Enabled
        {
            get { return mTip.Active; }
            set { mTip.Active = value; }
        }

        public Size MinimumTooltipSize { get; set; }
        public bool CheckTooltipPosition { get; set; }
        public bool IgnoreFormActiveState { get; set; }
        public bool PositionBelowControl { get; set; }
        public bool ShowTooltipForFocusedControl { get; set; }

        /// <summary>The colour that tooltips made in code take.</summary>
        public SuperTooltipInfo DefaultTooltipSettings { get; set; } = new SuperTooltipInfo();

        /// <summary>The tooltip being shown, or null.</summary>
        public SuperTooltipInfo SuperTooltipControl
        {
            get { return mShown; }
        }

        public bool IsTooltipVisible
        {
            get { return mShown != null; }
        }

        public event SuperTooltipEventHandler BeforeTooltipDisplay;

        public event MarkupLinkClickEventHandler MarkupLinkClick;

        /// <summary>Sets (or with null removes) the tooltip of an item or control.</summary>
        public void SetSuperTooltip(object source, SuperTooltipInfo info)
        {
            if (source == null)
                return;
            if (info == null)
                mTooltips.Remove(source);
            else
                mTooltips[source] = info;
            Control control = source as Control;
            if (control != null)
                mTip.SetToolTip(control, info != null ? info.PlainText : null);
        }

        public SuperTooltipInfo GetSuperTooltip(object source)
        {
            SuperTooltipInfo info;
            return source != null && mTooltips.TryGetValue(source, out info) ? info : null;
        }

        /// <summary>Shows the tooltip of the control at the screen location.</summary>
        public void ShowTooltip(object source, Point location)
        {
            Control control = source as Control;
            SuperTooltipInfo info = GetSuperTooltip(source);
            if (control == null || info == null || !Enabled)
                return;
            HideTooltip();
            mShownOn = control;
            mShown = info;
            mTip.Show(info.PlainText, control, control.PointToClient(location));
        }

        public void HideTooltip()
        {
            if (mShownOn != null && !mShownOn.IsDisposed)
                mTip.Hide(mShownOn);
            mShownOn = null;
            mShown = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                mTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
