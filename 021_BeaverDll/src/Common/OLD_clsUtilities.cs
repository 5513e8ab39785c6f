/*
 * Shows progress inside a status bar panel and holds helpers for tree collections and picking.
 * StatusProgressBar switches the given panel to owner-draw and hooks the status bar's DrawItem
 * event, so each redraw moves a hidden ProgressBar over the panel's bounds and shows it.
 * StartTimer then advances the bar one unit per timer tick up to the given count. DestroyPanel
 * removes the hook and the timer and restores the panel style. NcTreeCollection is a typed list of
 * NCTreeStructW, and PickParameter carries pick settings plus a list of excluded filter numbers.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using MCppLink;

namespace BeaverDll.Common
{
    /// Standard Windows progress Control, however we have to use this strange mechanism to show the progress in the statusbar of Meta, where we are not allowed to put the progressControl directly on the status
    public class StatusProgressBar
    {
        private EventHandler TimerEvent;
        private StatusBarDrawItemEventHandler DrawEvent;
        private StatusBarPanelStyle mOldStyle;
        private Timer mTimer;
        private ProgressBar mBar;
        private StatusBarPanel mProgressPanel, mTextPanel;

        // in milliSeconds
        int milliSecondsForTreeStructID = 10;

        public StatusProgressBar(StatusBarPanel panelForProgress)
        {
            Init(panelForProgress, null);
        }

        public StatusProgressBar(StatusBarPanel panelForProgress, StatusBarPanel panelForText)
        {
            Init(panelForProgress, panelForText);
        }

        private void Init(StatusBarPanel panelForProgress, StatusBarPanel panelForText)
        {
            mProgressPanel = panelForProgress;
            mTextPanel = panelForText;
            mBar = new ProgressBar();
            mBar.Visible = false;
            // The bar is parented to the StatusBar that owns the panel, so the coordinates from
            // the draw event place it over that panel.
            mBar.Parent = (Control)mProgressPanel.Parent;
            mTimer = new Timer();
            mTimer.Enabled = false;
            DrawEvent = new StatusBarDrawItemEventHandler(OnDrawStatPanel);
            mProgressPanel.Parent.DrawItem += DrawEvent;
            // The old style is saved so DestroyPanel can restore it; OwnerDraw is what makes the
            // status bar raise DrawItem for this panel.
            mOldStyle = mProgressPanel.Style;
            mProgressPanel.Style = StatusBarPanelStyle.OwnerDraw;
        }

        public void DestroyPanel()
        {
            // mBar is set to null at the end, so a second call does nothing.
            if (mBar != null)
            {
                mTimer.Stop();
                mTimer.Tick -= TimerEvent;
                mTimer.Dispose();
                mProgressPanel.Style = mOldStyle;
                mProgressPanel.Parent.DrawItem -= DrawEvent;
                mBar.Dispose();
                mBar = null;
            }
        }

        private void OnDrawStatPanel(object sender, StatusBarDrawItemEventArgs e)
        {
            // DrawItem is raised for every owner-drawn panel of the bar, so only this panel is
            // handled; the bar stays hidden until its first redraw.
            if (e.Panel == mProgressPanel && sender is StatusBar)
            {
                mBar.Visible = true;
                _ = mProgressPanel.Parent;
                System.Drawing.Rectangle bounds = e.Bounds;
                // Insets the bar by one pixel on each side: panel bounds (100,2,200,20) give a bar
                // at (101,3) sized 198 by 18.
                mBar.SetBounds(bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);
            }
        }

        private void TimerTick(object Sender, EventArgs e)
        {
            // Stops at Maximum so the Value setter is never given a value above the range, while
            // the timer keeps ticking.
            if (mBar.Value < mBar.Maximum)
                mBar.Value += 1;
        }

        /// <summary>
        /// Progress is driven by time, not by finished work: with a count of 500 and a 10 ms
        /// interval, the bar fills after about 500 ticks, roughly five seconds.
        /// </summary>
        public void StartTimer(int NcTreeItemCnt)
        {
            mBar.Minimum = 0;
            mBar.Maximum = NcTreeItemCnt;
            mBar.Step = 1;
            mTimer.Interval = milliSecondsForTreeStructID;
            TimerEvent = new EventHandler(TimerTick);
            mTimer.Tick += TimerEvent;
            mTimer.Start();
        }
        public ProgressBar theProgressBar { get { return mBar; } }

        public string Description
        {
            get
            {
                if (mTextPanel != null)
                {
                    return mTextPanel.Text;
                }
                // Without a text panel, the getter returns an empty string and the setter ignores
                // the value.
                return "";
            }
            set
            {
                if (mTextPanel != null)
                    mTextPanel.Text = value;
            }
        }
    }
    //
    //===========================================
    //
    public class NcTreeCollection : CollectionBase
    {
        public int Add(NCTreeStructW tree)
        {
            // Returns the index at which the tree was stored.
            return base.List.Add(tree);
        }

        public int IndexOf(NCTreeStructW tree)
        {
            return base.List.IndexOf(tree);
        }

        public void Remove(NCTreeStructW tree)
        {
            base.List.Remove(tree);
        }

        public NCTreeStructW this[int i]
        {
            get
            {
                return (NCTreeStructW)base.List[i];
            }
            set
            {
                base.List[i] = value;
            }
        }
    }
    //
    //===========================================
    //
    public class PickParameter
    {
        public ePickResults mPickResultTyp;  // item, point or edge
        public ePickTypes mPickTyp = ePickTypes.all;  // object with Grips, Chains, Contours, ...
        public intCollection mUnPickFilter;  // not allowed (mit int-Wert skippen)
        public intCollection mPickFilter;  // are solely allowed
        public EqPlane mCurInterPoint = new EqPlane();
        public VecXYZ mCurModelPoint = new VecXYZ();
        public EqRay mCurModelEdge;
        public bool mbMultySelection;
        public bool mbMultyAllowed;
        public bool mbCreateGrips;
        public int mCurrentTreeID = -1;
        public object mCurrentObj2D;

        public PickParameter() { }
        /// <summary>
        /// The filter collections and other reference fields end up as the same instances as in pp,
        /// so changing them through one object affects the other.
        /// </summary>
        public PickParameter(PickParameter pp)
        {
            this.mPickTyp = pp.mPickTyp;
            this.mPickResultTyp = pp.mPickResultTyp;
            this.mUnPickFilter = pp.mUnPickFilter;
            this.mPickFilter = pp.mPickFilter;
            this.mCurInterPoint = pp.mCurInterPoint;
            this.mCurModelPoint = pp.mCurModelPoint;
            this.mCurModelEdge = pp.mCurModelEdge;
            this.mCurrentTreeID = pp.mCurrentTreeID;
            this.mCurrentObj2D = pp.mCurrentObj2D;
        }
        /// <summary>
        /// Returns false only when filterNum is in mUnPickFilter; with filter values {3, 7}, 7
        /// gives false and 5 gives true. A null list accepts every number, and mPickFilter is not
        /// checked here.
        /// </summary>
        public bool IsObjectValid(int filterNum)
        {
            if (this.mUnPickFilter == null)
                return true;
            foreach (intObj iObj in this.mUnPickFilter)
            {
                if (iObj.mVal == filterNum)
                    return false;
            }
            return true;
        }
    }
    //
    //===========================================
    //
}
