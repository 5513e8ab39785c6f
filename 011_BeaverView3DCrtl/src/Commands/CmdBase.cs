/*
 * Base for mouse-driven commands on a BeaverView3DControl. The constructor wires seven mouse and
 * key events of the control to virtual handlers, and Reset removes the same seven. While the view
 * is not being dragged, each mouse move picks under the cursor and caches the hit's tree ID and
 * points, which subclasses read in their own handlers. A right mouse-down sets a flag that the
 * next mouse-up clears, so subclasses can tell right clicks from left ones.
 */
using BeaverDll.Common;
using System;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace BeaverView3DCrtl.Commands
{
    public class CmdBase
    {
        protected BeaverView3DControl? mParent;

        protected bool mMouseButtonRigth;
        protected VecXYZ mInterPoint = new();
        protected VecXYZ mCurrentInterPoint = new();
        protected VecXYZ mCurrentModelPoint = new();
        /// <summary>
        /// -1 means the last pick found nothing; zero or more is a hit.
        /// </summary>
        protected int mCurrentTreeID = -1;

        public CmdBase(BeaverView3DControl? parent)
        {
            mParent = parent;
            if (mParent != null)
            {
                mParent.MouseDown += OnContainerMouseDown;
                mParent.MouseUp += OnContainerMouseUp;
                mParent.MouseMove += OnContainerMouseMove;
                mParent.KeyDown += OnContainerKeyDown;
                mParent.KeyUp += OnContainerKeyUp;
                mParent.Click += OnContainerClick;
                mParent.DoubleClick += OnContainerDoubleClick;
            }
        }

        ~CmdBase()
        {
        }

        /// <summary>
        /// Call before dropping or replacing a command; otherwise the control keeps calling this
        /// instance's handlers.
        /// </summary>
        public void Reset()
        {
            if (mParent != null)
            {
                mParent.MouseDown -= OnContainerMouseDown;
                mParent.MouseUp -= OnContainerMouseUp;
                mParent.MouseMove -= OnContainerMouseMove;
                mParent.KeyDown -= OnContainerKeyDown;
                mParent.KeyUp -= OnContainerKeyUp;
                mParent.Click -= OnContainerClick;
                mParent.DoubleClick -= OnContainerDoubleClick;
            }
        }

        public virtual void OnContainerClick(object? sender, EventArgs e)
        { }
        public virtual void OnContainerDoubleClick(object? sender, EventArgs e)
        { }

        public virtual void OnContainerMouseDown(object? sender, MouseEventArgs e)
        {
            // WinForms raises Click before MouseUp, so this flag is still set when a subclass's
            // click handler runs after a right click.
            if (e.Button == MouseButtons.Right)
            {
                mMouseButtonRigth = true;
            }
        }
        public virtual void OnContainerMouseUp(object? sender, MouseEventArgs e)
        { 
            mMouseButtonRigth = false;
        }
        public virtual void OnContainerMouseMove(object? sender, MouseEventArgs e)
        {
            if (mParent == null)
            {
                return;
            }

            if (!mParent.IsBeingDragged())
            {
                VecXYZ objectPoint = new VecXYZ() ;
                // MouseOver Pick-Simulation
                mCurrentTreeID = mParent.Pick(ref mInterPoint, ref objectPoint);
                if (mCurrentTreeID >= 0)
                {
                    mParent.Cursor = mParent.cursorStyle.GetCursor();
                    // Fresh copies mean a point a subclass stores is not changed by later picks.
                    mCurrentInterPoint = new VecXYZ(mInterPoint);
                    mCurrentModelPoint = new VecXYZ(objectPoint);
                }
                else
                {
                    // On a miss the cached points keep the last hit, so check mCurrentTreeID
                    // before using them.
                    mParent.SetMouseCursorTyp(CursorStyles.eMouseTyp.eMouseNotPickable);
                    mParent.Cursor = mParent.cursorStyle.GetCursor();
                }
            }
        }
        public virtual void OnContainerKeyDown(object? sender, KeyEventArgs e)
        {}
        public virtual void OnContainerKeyPress(object? sender, KeyPressEventArgs e)
        {}
        public virtual void OnContainerKeyUp(object? sender, KeyEventArgs e)
        {}

    }
}
