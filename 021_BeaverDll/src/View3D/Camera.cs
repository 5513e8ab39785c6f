using System;
using System.Windows.Forms;
using BeaverDll.Common;
using SharpDX;
using SharpDX.Mathematics.Interop;

namespace BeaverDll.View3D
{
    /// <summary>
    /// The camera of a 3D view. The mouse on the view turns it (left button), moves it (middle
    /// button, or left button with IsKeyPressed) and zooms it (right button, wheel); a drag starts
    /// only when the timer started at the button press has run, so a click stays a click. Its
    /// matrix helpers work on the device's row-vector matrices: a point is multiplied from the
    /// left, so a*b applies a first.
    /// </summary>
    public class Camera
    {
        /// <summary>
        /// Pan of the last mouse move, in model units, for the view to add to its centre.
        /// </summary>
        public RawVector3 Position;
        public RawVector3 UpVector;
        public float mYawAngle;
        public float mPitchAngle;
        public float mRollAngle;
        public float mSclFactor = 1.0f;
        public float mSclFacPre;
        public int mWidth = 1;
        public int mHeight = 1;
        public bool mIsDragPossible = true;
        public bool IsKeyPressed;
        /// <summary>
        /// No 3D mouse is connected.
        /// </summary>
        public bool m3DMouseCOMOK = false;
        public TDxDevice mTDxDevice = new TDxDevice();
        public Timer mTimer;

        private Control mParent;
        private float mRadius = 1.0f;
        private System.Drawing.Point mLastMouse;
        private MouseButtons mButtons = MouseButtons.None;
        private bool mMoved;

        public Camera(Control parent)
        {
            mParent = parent;
            mTimer = new Timer();
            mTimer.Interval = 150;
            mTimer.Tick += (s, e) => { mTimer.Stop(); mIsDragPossible = true; };
            if (parent != null)
            {
                parent.MouseDown += OnMouseDown;
                parent.MouseMove += OnMouseMove;
                parent.MouseUp += OnMouseUp;
                parent.MouseWheel += OnMouseWheel;
            }
        }

        public void SetWindow(int width, int height)
        {
            mWidth = Math.Max(width, 1);
            mHeight = Math.Max(height, 1);
        }

        /// <summary>
        /// radius is the model size (ignored when not above zero); a positive bReset shows the
        /// whole model again: no pan and no zoom.
        /// </summary>
        public void SetRadius(float radius, float bReset)
        {
            if (radius > 0.0f)
                mRadius = radius;
            if (bReset > 0.0f)
            {
                Position = new RawVector3();
                mSclFactor = 1.0f;
            }
        }

        /// <summary>
        /// The view direction in degrees: rotX tilts, rotZ turns.
        /// </summary>
        public VisualAngles visualDirection
        {
            get { return new VisualAngles(mPitchAngle * 180.0 / Math.PI, mYawAngle * 180.0 / Math.PI); }
            set
            {
                if (value == null)
                    return;
                mPitchAngle = (float)(value.rotX * Math.PI / 180.0);
                mYawAngle = (float)(value.rotZ * Math.PI / 180.0);
            }
        }

        public float zoomFactor
        {
            get { return mSclFactor; }
            set { if (value > 0.0f) mSclFactor = value; }
        }

        public bool IsBeingDragged
        {
            get { return mMoved && mButtons != MouseButtons.None; }
        }

        /// <summary>
        /// Setting false ends the current drag until the mouse moves again.
        /// </summary>
        public bool IsBeingDraggedRot
        {
            get { return IsBeingDragged && mButtons == MouseButtons.Left && !IsKeyPressed; }
            set { if (!value) mMoved = false; }
        }

        public bool IsBeingDraggedTrans
        {
            get { return IsBeingDragged && (mButtons == MouseButtons.Middle || (mButtons == MouseButtons.Left && IsKeyPressed)); }
            set { if (!value) mMoved = false; }
        }

        public bool IsBeingZoom
        {
            get { return IsBeingDragged && mButtons == MouseButtons.Right; }
        }

        /// <summary>
        /// A button went down: a drag may start once the timer has run.
        /// </summary>
        public void OnTimerClick_Start()
        {
            mIsDragPossible = false;
            mTimer.Stop();
            mTimer.Start();
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            mButtons = e.Button;
            mLastMouse = e.Location;
            mMoved = false;
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            mButtons = MouseButtons.None;
            mMoved = false;
            Position = new RawVector3();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (mButtons == MouseButtons.None || !mIsDragPossible)
                return;
            int dx = e.X - mLastMouse.X, dy = e.Y - mLastMouse.Y;
            mLastMouse = e.Location;
            if (dx == 0 && dy == 0)
                return;
            mMoved = true;
            if (IsBeingDraggedTrans)
            {
                float perPixel = mRadius / (mSclFactor * mHeight);
                Position = new RawVector3(-dx * perPixel, dy * perPixel, 0.0f);
            }
            else if (IsBeingZoom)
            {
                mSclFactor = Math.Max(0.01f, mSclFactor * (1.0f - dy * 0.01f));
            }
            else if (IsBeingDraggedRot)
            {
                mYawAngle += dx * 0.01f;
                mPitchAngle += dy * 0.01f;
            }
        }

        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            mSclFactor = Math.Max(0.01f, e.Delta > 0 ? mSclFactor * 1.1f : mSclFactor / 1.1f);
        }

        private static RawMatrix Identity()
        {
            return new RawMatrix { M11 = 1f, M22 = 1f, M33 = 1f, M44 = 1f };
        }

        public static RawMatrix MatrixTranslation(double x, double y, double z)
        {
            RawMatrix m = Identity();
            m.M41 = (float)x; m.M42 = (float)y; m.M43 = (float)z;
            return m;
        }

        public static RawMatrix MatrixScaling(double s)
        {
            return MatrixScaling(s, s, s);
        }

        public static RawMatrix MatrixScaling(double x, double y, double z)
        {
            RawMatrix m = Identity();
            m.M11 = (float)x; m.M22 = (float)y; m.M33 = (float)z;
            return m;
        }

        public static RawMatrix MatrixRotationX(double angle)
        {
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            RawMatrix m = Identity();
            m.M22 = c; m.M23 = s; m.M32 = -s; m.M33 = c;
            return m;
        }

        public static RawMatrix MatrixRotationY(double angle)
        {
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            RawMatrix m = Identity();
            m.M11 = c; m.M13 = -s; m.M31 = s; m.M33 = c;
            return m;
        }

        public static RawMatrix MatrixRotationZ(double angle)
        {
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            RawMatrix m = Identity();
            m.M11 = c; m.M12 = s; m.M21 = -s; m.M22 = c;
            return m;
        }

        public static RawMatrix MultiplyMatrices(RawMatrix a, RawMatrix b)
        {
            Matrix r;
            Matrix ma = a, mb = b;
            Matrix.Multiply(ref ma, ref mb, out r);
            return r;
        }

        /// <summary>
        /// a becomes a*b.
        /// </summary>
        public static void MultiplyMatrix(ref RawMatrix a, RawMatrix b)
        {
            a = MultiplyMatrices(a, b);
        }

        /// <summary>
        /// A matrix that cannot be inverted gives the zero matrix.
        /// </summary>
        public static RawMatrix InvertMatrix(RawMatrix m)
        {
            Matrix mm = m;
            Matrix r;
            Matrix.Invert(ref mm, out r);
            return r;
        }

        public static RawMatrix TransposeMatrix(RawMatrix m)
        {
            Matrix mm = m;
            return Matrix.Transpose(mm);
        }

        /// <summary>
        /// The point (x, y, z) through m, divided by w.
        /// </summary>
        public static Vector3 TransformCoordinates(RawMatrix m, double x, double y, double z)
        {
            Vector3 v = new Vector3((float)x, (float)y, (float)z);
            Matrix mm = m;
            return Vector3.TransformCoordinate(v, mm);
        }
    }
}
