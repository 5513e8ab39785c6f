/*
 * Obj2DText is a rectangle that also draws a text, in black, centered in it, using font index
 * mTextInd. Picking is a plain point-in-rectangle test. Clones and coordinate transforms build a
 * new rectangle first and then copy the text and the index through CopyBaseData.
 */
using BeaverDll;
using BeaverDll.Common;
using System.Drawing;

namespace BeaverDll.View2D
{
    public class  Obj2DText : Obj2DRectangle
    {
        protected string     mText = "";
        protected byte     mTextInd = 1;  

        public Obj2DText(RectangleXY TextRect) :base (TextRect)
        {
        }

        public override void Draw(Device2D dev)
        {  
            // With empty text neither the rectangle nor the text is drawn, and since mText starts
            // empty, nothing appears until text is set.
            if (mText.Length < 1) return;
            // The base shape is drawn first, the text over it.
            base.Draw(dev);
            
            // The device's brush stays black after this call.
            dev.brush = System.Drawing.Brushes.Black;
            dev.DrawText(mText, mTextInd, eTextPlacePoint.center_center,mRect.centerPt.X,mRect.centerPt.Y, 0);               
        }

        public override bool Pick(VecXYZ rayOrig, VecXYZ rayDir,ref double dDistance, ref VecXYZ interPoint)
        {
            // Only the ray origin's X and Y are tested; a hit reports a fixed distance of 0.001
            // and the point at z = 0.
            if (mRect.Inside(rayOrig.X,rayOrig.Y))
            {
                dDistance = 0.001;
                interPoint = new VecXYZ(rayOrig.X, rayOrig.Y, 0.0);
                return true;
            }
            return false;
        }

        public override Obj2D TransCoordinates(Matrix43 matrix,D2DPartialGraphics partial )
        {
            VecXY P1, P2;

            // Only two opposite corners are mapped, and the new rectangle is built from them.
            P1 = matrix.MultPoint2(new VecXY(mRect.Left,mRect.Top));
            P2 = matrix.MultPoint2(new VecXY(mRect.Right,mRect.Bottom));
            RectangleXY R = new RectangleXY(P1,P2);
            Obj2DText T = new Obj2DText(R);
            T.CopyBaseData(this);
            // Set after CopyBaseData so that the new partial reference is the one kept.
            T.mPartialRef = partial;
            return T; 
        }

        public override void CopyBaseData(Obj2D baseObj)
        {
            base.CopyBaseData(baseObj);
            // Text and index are copied only from another Obj2DText; any other source leaves them
            // unchanged.
            if (baseObj is Obj2DText)
            {
                Obj2DText tbase = (Obj2DText)baseObj;
                mText = tbase.text;
                mTextInd = tbase.textInd;
            }
        }

        public override Obj2D Clone()
        {
            Obj2DText T = new Obj2DText(boundingRect);
            T.CopyBaseData(this);
            return T;
        }

        public override eObj2DTypes typ
        {
            get { return eObj2DTypes.text; }
        }
        public string text
        {
            get { return mText; }
            set { mText = value; }
        }

        public byte textInd
        {
            get { return mTextInd; }
            set { mTextInd = value; }
        }
    }
}
