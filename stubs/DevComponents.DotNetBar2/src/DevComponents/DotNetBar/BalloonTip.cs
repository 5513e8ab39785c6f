// Stand-in for DevComponents DotNetBar's BalloonTip: the component that shows balloon tooltips.
// It keeps the caption and text of each control and shows them as a Windows Forms balloon tooltip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class BalloonTip : Component
    {
        private readonly ToolTip mTip = new ToolTip { IsBalloon = true };
        private readonly Dictionary<Control, string> mTexts = new Dictionary<Control, string>();
        private readonly Dictionary<Control, string> mCaptions = new Dictionary<Control, string>();
        private Control mShownOn;

        public int DefaultBalloonWidth { get; set; }
        public bool ShowBalloonOnFocus { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool AutoClose { get; set; } = true;

        /// <summary>Seconds until a shown balloon closes by itself, when AutoClose.</summary>
        public int AutoCloseTimeOut { get; set; } = 5;

        public void SetBalloonText(Control control, string text)
        {
            mTexts[control] = text;
        }

        public void SetBalloonCaption(Control control, string caption)
        {
            mCaptions[control] = caption;
        }

        /// <summary>Shows the control's balloon below the control.</summary>
        public void ShowBalloon(Control control)
        {
            string text, caption;
            if (control == null || !mTexts.TryGetValue(control, out text))
                return;
            CloseBalloon();
            mTip.ToolTipTitle = mCaptions.TryGetValue(control, out caption) ? caption : "";
            mShownOn = control;
            if (AutoClose)
                mTip.Show(text ?? "", control, 0, control.Height, AutoCloseTimeOut * 1000);
            else
                mTip.Show(text ?? "", control, 0, control.Height);
        }

        public void CloseBalloon()
        {
            if (mShownOn != null && !mShownOn.IsDisposed)
                mTip.Hide(mShownOn);
            mShownOn = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                mTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
