/*
 * Draws a single point as a small filled square. Its side is a pixel count that the device
 * converts to a world distance on every draw. Transforming and cloning both create a new
 * Obj2DPoint and then call CopyBaseData. For an Obj2DPoint source, CopyBaseData also copies the
 * position and the pixel size.
 */
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
    public class Obj2DPoint : Obj2D  
    {
        private VecXY mPoint;
        /// <summary>
        /// Defaults to 4 for the constructor that takes only a colour.
        /// </summary>
        private int   mSizeInPixel = 4;

        public Obj2DPoint(double   X, double   Y, Color pointColor)
        {
            mPoint     = new VecXY(X,Y);
            mFillColor = pointColor;
        }

        public Obj2DPoint(double X, double Y, int   PixelSize)
        {
            mPoint        = new VecXY(X,Y);
            mSizeInPixel  = PixelSize;

        }

        public Obj2DPoint(double X, double Y, Color pointColor, int PixelSize)
        {
            mPoint        = new VecXY(X,Y);
            mSizeInPixel  = PixelSize;
            mFillColor    = pointColor;
        }

        public override void Draw(Device2D dev)
        {
            // The size is stored in pixels and turned into world units here, so the square's world
            // size depends on the device's conversion at draw time.
            double enlarge=dev.GetWorldDistance(mSizeInPixel);
            dev.FillRect(new RectangleXY(mPoint, enlarge, enlarge));
        }

        public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
        {
            // The point is lifted to 3D with Z 0 because MultPoint works on VecXYZ; only X and Y
            // of the result are kept.
            VecXYZ transPoint = matrix.MultPoint(new VecXYZ(mPoint.X, mPoint.Y, 0));
            Obj2DPoint pTx    = new Obj2DPoint(transPoint.X, transPoint.Y, sizeInPixel);
            // CopyBaseData also copies this object's untransformed mPoint, so the transformed
            // point must be assigned again afterwards; reversing these two steps would leave the
            // copy at the old position.
            pTx.CopyBaseData(this);
            pTx.mPoint = new VecXY(transPoint.X, transPoint.Y);

            pTx.mPartialRef = partial;            
            return pTx;
        }
       
        public override void CopyBaseData(Obj2D baseObj)
        {
            base.CopyBaseData(baseObj);

            // Only another Obj2DPoint supplies position and pixel size; from any other Obj2D only
            // the base data is taken.
            if (baseObj is Obj2DPoint)
            {
                Obj2DPoint baseP = (Obj2DPoint)baseObj;
                this.mPoint      = baseP.point;
                this.mSizeInPixel= baseP.sizeInPixel;
            }
        }

        public override Obj2D Clone()
        {
            // The constructor arguments are overwritten by CopyBaseData, which copies point, pixel
            // size and base data from this instance.
            Obj2DPoint clon =  new Obj2DPoint(mPoint.X, mPoint.Y, mFillColor);
            clon.CopyBaseData(this);
            return clon;
        }

        public int sizeInPixel
        {
            get
            {
                return mSizeInPixel;
            }
            set
            {
                mSizeInPixel = value;
            }
        }

        public VecXY point
        {
            get
            {
                // The getter hands out a new VecXY built from the stored point, whereas the setter
                // keeps the instance passed in.
                return new VecXY(mPoint);
            }
            set
            {
                mPoint = value;
            }
        }
        public override eObj2DTypes typ { get { return eObj2DTypes.point; } }

        public override string toolTipMask { get { return "Punkt"; } }
    }
}
