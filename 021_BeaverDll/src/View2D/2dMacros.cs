/*
 * Three Object2D kinds for the 2D view. Macro2D groups an Obj2DList and forwards drawing, picking,
 * clipping and region tests to its members in list order; its transforms build new macros from
 * transformed member clones, and its box is the union of the member boxes. Image2D places a bitmap
 * at mPos with a world size of pixels × mFac/2541.045. The image is not serialized, so Draw,
 * DrawInactive and GetBox reload it from mPath when it is absent, and fall back to drawing the
 * path as text. Obj2DMeasureRadius draws a leader line ending at mP2, an arrowhead and the
 * formatted mRad, and caches the derived points and text bounds, which Draw fills lazily.
 */
using System;
using System.Windows.Forms ;
using System.Drawing ;
using System.Drawing.Imaging;
using BeaverDll.Common ;

namespace BeaverDll.View2D
{
    #region Macro2D
	[Serializable]
	public class Macro2D : Object2D
	{
        /// <summary>
        /// After deserialization the members sit here; the PartialGraphicsEx setter moves them into
        /// mObjList and then sets this field to null.
        /// </summary>
        public Obj2DCollection mObjs ;            // needed for serialization, as no collection can be serialized
        public Obj2DList mObjList ;

        /// <summary>
        /// Starts with an empty list, which TransCoordinates fills member by member.
        /// </summary>
        public Macro2D()
        {
            mObjList = new Obj2DList();
            mFilterNumber = 81034;
        }

		/// <summary>
		/// Stores the passed list itself; Clone and GetGripReference pass this macro's own
		/// mObjList.
		/// </summary>
		public Macro2D (Obj2DList objs) 
		{
            mObjList = objs ;
            mFilterNumber = 81034;
		}

		public override void Draw(Device2D dev)  
		{
            dev.pen.Dispose();
            dev.brush.Dispose();
			dev.Draw2dObjects (mObjList) ;
		}

		public override void DrawInactive (Device2D dev)     
		{
            foreach (Obj2D o in mObjList)
            {
                  o.DrawInactive (dev);
			}
		}

        public override void DrawBox(Device2D dev)
        {
            foreach (Obj2D o in mObjList)
            {
                o.DrawBox(dev);
            }
        }

		/// <summary>
		/// Returns the first result that is not nothing, in list order. The ref arguments hold
		/// whatever the members wrote, and the member that hit writes last.
		/// </summary>
		public override ePickResults PickEdge (EqRay viewRay, double tol, ref EqRay edge, ref VecXYZ sounder, ref EqPlane plane, ref double dist)
		{
            ePickResults pr;
            foreach (Obj2D o in mObjList)
            {
                pr = o.PickEdge(viewRay, tol, ref edge, ref sounder, ref plane, ref dist);
                if (pr != ePickResults.nothing)
                {
                    return pr;
                }
            }
			return ePickResults.nothing ;
		}

        public override Obj2D Clone ()
		{
            Macro2D Obj = new Macro2D(mObjList);
            Obj.CopyBaseData(this);
			return Obj;
		}

        /// <summary>
        /// Each member is cloned with the offset u into a new list, so the original members are not
        /// changed.
        /// </summary>
        public override Obj2D GetTransformedClone(VecXY u)
        {
            Obj2DList list = new Obj2DList();
            foreach (Obj2D o1 in mObjList)
            {
                list.Add(o1.GetTransformedClone(u));
            }

            Macro2D Obj = new Macro2D(list);
            Obj.CopyBaseData(this);
            return Obj;
        }

        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            Obj2DList list = new Obj2DList();
            foreach(Obj2D o1 in mObjList)
            {
                list.Add(o1.GetTransformedClone(M));
            }

            Macro2D Obj = new Macro2D(list);
            Obj.CopyBaseData(this);
            return Obj;
        }

        /// <summary>
        /// The new macro gets every member's transformed result plus the given partial graphics,
        /// and then the base data of this macro.
        /// </summary>
        public override Obj2D TransCoordinates (Matrix43 M, D2DPartialGraphics pGr)
        {
            Macro2D Obj = new Macro2D();
            foreach (Obj2D o in mObjList)
            {
                Obj.mObjList.Add(o.TransCoordinates(M, pGr));
            }
            Obj.partialGraphics = pGr;
            Obj.CopyBaseData(this);

            return Obj;
        }

		/// <summary>
		/// Unions the member boxes, starting from the sentinels 1e16 and -1e16. Example: the boxes
		/// (0,0)-(2,1) and (1,-1)-(3,4) give (0,-1)-(3,4).
		/// </summary>
		public override RectangleXY GetBox()
		{
			RectangleXY Box = null ;
            double minx, miny, maxx, maxy;
            minx = miny = 1e16;
            maxx = maxy = -1e16;

            foreach(Obj2D o in mObjList)
            {
                Box = o.GetBox();

                if (Box != null)
                {
                    if (Box.Left < minx)
                    {
                        minx = Box.Left;
                    }
                    if (Box.Bottom < miny)
                    {
                        miny = Box.Bottom;
                    }

                    if (Box.Right > maxx)
                    {
                        maxx = Box.Right;
                    }
                    if (Box.Top > maxy)
                    {
                        maxy = Box.Top;
                    }
                }

            }

            // When no member yields a box, minx stays above maxx. Box then keeps the last member's
            // GetBox result, which is null in that case, and stays null for an empty list.
            if (minx <= maxx)
            {
                Box = new RectangleXY(minx, miny, maxx, maxy);
            }

            return Box;
		}

        /// <summary>
        /// Returns true at the first member that intersects the region, and false only after every
        /// member has been checked.
        /// </summary>
        public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
        {
            foreach (Obj2D o in mObjList )
            {
                if (o.HasRegionIntersection(x1, x2, y1, y2))
                {
                    return true;
                }
            }

            return false ;
        }

        /// <summary>
        /// Collects each member's Clip result. An exception is logged through Globals.AddError, and
        /// the list built so far is returned.
        /// </summary>
        public override Obj2DList Clip(VecXY a, VecXY b)
        {
            Obj2DList list = new Obj2DList();
            try
            {
                foreach (Obj2D o in mObjList)
                {
                    list.Add(o.Clip(a, b));
                }
            }
            catch (System.Exception E)
            {
                Globals.AddError(E);
            }
            return list;
        }

        /// <summary>
        /// Setter only: assigns the partial graphics reference to the macro and to every member,
        /// first moving deserialized members out of mObjs.
        /// </summary>
        public override D2DPartialGraphics PartialGraphicsEx
        {
            set
            {
                mPartialRef = value;
                if (mObjs != null)
                {
                    mObjList = new Obj2DList();
                    foreach (Obj2D o in mObjs)
                    {
                        o.mPartialRef = value;
                      mObjList.Add (o);
                    }
                    // Cleared so that later assignments take the else branch and reuse mObjList.
                    mObjs = null;
                }
                else
                {
                    foreach (Obj2D o in mObjList)
                    {
                        o.mPartialRef = value;
                    }
                }
            }
        }

        /// <summary>
        /// Places one grip, at the member point farthest from the centre of the box as reported by
        /// GetMaxPoint.
        /// </summary>
        public override Obj2DList CreateGrips()
        {
            RectangleXY rect = GetBox();
            VecXY center = rect.centerPt;
            VecXY P1 = null, P = null;
            Obj2DList list;
            double dist = 0.0, d = 0.0;

            foreach (Obj2D o in mObjList)
            {
                // dist starts at 0, so a point is taken only when its reported distance is
                // strictly positive and larger than every earlier one.
                if (o.GetMaxPoint(center, ref P1, ref d) && d > dist)
                {
                    P = P1;
                    dist = d;
                }
            }

            list = new Obj2DList();
            if (P != null)
            {
                list.Add(new GripPoint(new VecXY(P), this, 0));
            }
            else
            {
                // Fallback: the midpoint of the right edge. Example: the box (0,0)-(4,2) gives a
                // grip at (4,1).
                list.Add(new GripPoint(new VecXY(rect.mPointMax.X, (rect.mPointMin.Y + rect.Height * 0.5)), this, 0));
            }
            return list;
        }

        /// <summary>
        /// The grip reference is a new macro over this list that takes the current DrawFormat
        /// before copying the base data.
        /// </summary>
        public override Obj2D GetGripReference(GripPoint grip)
        {
            Macro2D Obj = new Macro2D(mObjList);
            Obj.OverrideDrawFormat(DrawFormat);
            Obj.CopyBaseData(this);
            return Obj;
        }

        /// <summary>
        /// Rotates all members about the centre of the box by the angle between the grip direction
        /// and the direction of Pos, both measured from that centre.
        /// </summary>
        public override void TransformGripReference(GripPoint grip, VecXY Pos)
        {
            VecXY center = GetBox().centerPt;
            double dAngle = VecXY.ComputeLineAngle(grip.mPoint - center, false) - VecXY.ComputeLineAngle(Pos - center, false);
            // Moves the angle into the range 0 to 2π. Example: a grip direction of 0 and a Pos
            // direction of π/2 give −π/2, which becomes 3π/2.
            if (dAngle < 0)
            {
                dAngle = dAngle + 2 * Math.PI;
            }
            double s = Math.Sin(dAngle);
            double c = Math.Cos(dAngle);

            // Example: dAngle = π/2 gives c = 0 and s = 1, the entries (0, 1, -1, 0) and the
            // translation (cx + cy, cy − cx) for the centre (cx, cy).
            Matrix32 trans = new Matrix32(c, s, -s, c, (center.X * (1 - c)) + (s * center.Y), (center.Y * (1 - c)) - (s * center.X));

            for (int i = 0; i != mObjList.Count; i++)
            {
                // Each member is replaced in place by its rotated clone.
                mObjList[i] = mObjList[i].GetTransformedClone(trans);
            }
        }
    }
    #endregion Macro2D

    #region Image2D
    [Serializable]
    public class Image2D : Object2D
    {
        /// <summary>
        /// After deserialization this is null, and Draw, DrawInactive or GetBox reload it from
        /// mPath.
        /// </summary>
        [NonSerialized]
        public Image mImg;
        public string mPath;
        public VecXY mPos;
        /// <summary>
        /// Scale on the pixel size: the world width is the pixel width × mFac / 2541.045.
        /// </summary>
        public double mFac = 1.0;
        /// <summary>
        /// Reapplied to the image after every reload from the file.
        /// </summary>
        public RotateFlipType mRotFlipType;

        public Image2D(D2DPartialGraphics pGr, Image img, VecXY pos, string path, double fac)
            : base(pGr, null)
        {
            // The image must not be null. Clone gives this object its own copy, which the
            // finalizer disposes.
            mImg = (Image)img.Clone(); 
            mPath = path;
            mPos = pos;
            mFac = fac;
            mFilterNumber = 81035;
        }

        /// <summary>
        /// Releases the image this object holds when it is collected.
        /// </summary>
        ~Image2D()
        {
            if (mImg != null)
            {
                mImg.Dispose();
            }
        }

        public override void Draw(Device2D dev)
        {
            // Lazy load: the file is read only when it exists. The stored rotation or flip is then
            // applied, because the file holds the unrotated image.
            if (mImg == null)
            {
                if (System.IO.File.Exists(mPath))
                {
                    mImg = Image.FromFile(mPath);
                    if (mImg != null && mRotFlipType != RotateFlipType.RotateNoneFlipNone)
                    {
                        mImg.RotateFlip(mRotFlipType);
                    }
                }

                // If there is still no image, the path is drawn in magenta at mPos as a visible
                // placeholder, and the drawing stops there.
                if (mImg == null)
                {
                    dev.brush = new SolidBrush(Color.Magenta);
                    dev.DrawText(mPath, (byte)0, eTextPlacePoint.top_left, mPos.X, mPos.Y, 0.0);
                    return;
                }
            }
            // setup picture dimensions
            double factor = (mFac / 2541.045);
            // Example: an image 254 pixels wide with mFac 1 becomes about 0.1 units wide.
            Rectangle rect = dev.GetViewRect(new RectangleXY(mPos, mImg.Width * factor, mImg.Height * factor));
            dev.graph.DrawImage(mImg, rect);
        }

        public override void DrawInactive(Device2D dev)
        {
            if (mImg == null)
            {
                if (System.IO.File.Exists(mPath))
                {
                    mImg = Image.FromFile(mPath);
                    if (mImg != null && mRotFlipType != RotateFlipType.RotateNoneFlipNone)
                    {
                        mImg.RotateFlip(mRotFlipType);
                    }
                }

                if (mImg == null)
                {
                    dev.DrawText(mPath, (byte)0, eTextPlacePoint.top_left, mPos.X, mPos.Y, 0.0);

                    return;
                }
            }
            double factor =  (mFac / 2541.045);
            Rectangle rect = dev.GetViewRect(new RectangleXY(mPos, mImg.Width * factor, mImg.Height * factor));

            // In the inactive state only the image rectangle is filled, with the device's current
            // brush, instead of drawing the pixels.
            dev.graph.FillRectangle(dev.brush, rect) ;
        }

        /// <summary>
        /// Loads nothing: it outlines the rectangle when the image is held, and otherwise draws the
        /// path text.
        /// </summary>
        public override void DrawBox(Device2D dev)
        {
            if (mImg != null)
            {
                double factor = (mFac / 2541.045);
                Rectangle rect = dev.GetViewRect(new RectangleXY(mPos, mImg.Width * factor, mImg.Height * factor));
                dev.graph.DrawRectangle(dev.pen, rect);
                return;
            }
            else
            {
                dev.DrawText(mPath, (byte)0, eTextPlacePoint.top_left, mPos.X, mPos.Y, 0.0);
            }
        }

        /// <summary>
        /// Reports a hit only when the ray origin lies at least tol inside every edge of the
        /// rectangle, so a larger tol shrinks the area that can be hit.
        /// </summary>
        public override ePickResults PickEdge (EqRay viewRay, double tol, ref EqRay edge, ref VecXYZ sounder, ref EqPlane plane, ref double dist)
        {
            if (mImg == null)
            {
                return ePickResults.nothing;
            }
            double factor = (mFac / 2541.045);
            Rect2D rect = new Rect2D(mPos, mImg.Width * factor, mImg.Height * factor);
            if
                (viewRay.Org.X - tol > rect.mCenter.X - 0.5 * rect.mWidth &&
                viewRay.Org.X + tol < rect.mCenter.X + 0.5 * rect.mWidth &&
                viewRay.Org.Y - tol > rect.mCenter.Y - 0.5 * rect.mHeight &&
                viewRay.Org.Y + tol < rect.mCenter.Y + 0.5 * rect.mHeight
            )
            {
            // A solid hit returns an empty edge and a plane built from the XY of the ray origin.
            edge = new EqRay();
            plane = new EqPlane(viewRay.Org.X, viewRay.Org.Y, 0.0, 0.0, 0.0, 0.0);

				return ePickResults.solid;
            }
			return ePickResults.nothing ;
        }

        /// <summary>
        /// Returns null when the image is not loaded, because the constructor needs an image to
        /// clone.
        /// </summary>
        public override Obj2D GetTransformedClone(VecXY u)
        {
            if (mImg == null)
            {
                return null;
            }
            Image2D Obj = new Image2D(mPartialRef, mImg, mPos + u, mPath, mFac);
            Obj.mRotFlipType = mRotFlipType;
            Obj.CopyBaseData(this);
            return Obj;
        }

        /// <summary>
        /// Only mPos is mapped through M, so the scale and the pixel size stay as they are.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 M, D2DPartialGraphics pGr)
        {
            if (mImg == null)
            {
                return null;
            }
            Image2D Obj = new Image2D(pGr, mImg, M.MultPoint2(mPos), mPath, mFac);
            Obj.mRotFlipType = mRotFlipType;
            Obj.CopyBaseData(this);
            return Obj;
        }

        public override RectangleXY GetBox()
        {
            if (mImg == null)
            {
                if (System.IO.File.Exists(mPath))
                {
                    mImg = Image.FromFile(mPath);
                    if (mImg != null && mRotFlipType != RotateFlipType.RotateNoneFlipNone)
                    {
                        mImg.RotateFlip(mRotFlipType);
                    }
                }
                if (mImg == null)
                {
                    return null;
                }
            }
            double factor = (mFac / 2541.045);
            return new RectangleXY(mPos, mImg.Width * factor, mImg.Height * factor);
        }

        /// <summary>
        /// Without an image, only mPos is tested, strictly inside (x1,x2) × (y1,y2).
        /// </summary>
        public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
        {
            if (mImg == null)
            {
                return (mPos.X > x1 && mPos.X < x2 && mPos.Y > y1 && mPos.Y < y2);
            }

            double factor = (mFac / 2541.045);
            Rect2D rect = new Rect2D(mPos, mImg.Width * factor, mImg.Height * factor);
            return (rect.HasRegionIntersection(x1, x2, y1,y2)) ;
        }

        /// <summary>
        /// Example: mFac 2 and distTrans 4 give mFac 0.5.
        /// </summary>
        public override void DistChanger(double distTrans)
        {
            mFac = mFac / distTrans;
        }

        /// <summary>
        /// Adds this object itself, not a clone, when IsInsideRectangle holds for its box. If no
        /// image can be loaded, GetBox returns null, the call throws, the error is logged and an
        /// empty list is returned.
        /// </summary>
        public override Obj2DList Clip(VecXY a, VecXY b)
        {
            Obj2DList list = new Obj2DList();
            try
            {
                RectangleXY rect = GetBox();
                if (rect.IsInsideRectangle(a, b))
                {
                    list.Add(this);
                }
            }
            catch (System.Exception E)
            {
                Globals.AddError(E);
            }
            return list;
        }
    }
    #endregion Image2D

    #region Measure2D
    [Serializable]
    public class Obj2DMeasureRadius : Object2D
    {
        public VecXY mP2;        // end point
        /// <summary>
        /// Start of the leader line, computed in Draw from mP2, mAng and mDis. It is the same as
        /// mP2 when no line is drawn, and it is the text anchor.
        /// </summary>
        [NonSerialized]
        VecXY mP1;
        /// <summary>
        /// mQ1 and mQ2 are the two base corners of the arrowhead triangle whose tip is mP2.
        /// </summary>
        [NonSerialized]
        VecXY mQ1;
        [NonSerialized]
        VecXY mQ2;
        /// <summary>
        /// The formatted mRad, built on the first Draw.
        /// </summary>
        [NonSerialized]
        string mText;
        /// <summary>
        /// The value that is formatted into the label.
        /// </summary>
        public double mRad;
        /// <summary>
        /// Measured in degrees, since every use multiplies it by π/180.
        /// </summary>
        public double mAng;     // angle, of line respective to the x-axis
        public double mDis;          // distance from end point
        public bool mDrawLine;  // true, if line should be drawn
        public byte mTextInd;
        public eTextPlacePoint mTextPt;         // position of text in view coordinate
        /// <summary>
        /// Text bounds cached on the first Draw when mPartialRef is set. PickEdge uses them for
        /// hits on the text.
        /// </summary>
        [NonSerialized]
        RectangleXY mTextRect;

        /// <summary>
        /// A line is drawn only when |d| exceeds 0.0025. mTextPt stays at its default until the
        /// Angle or Distance setter runs.
        /// </summary>
        public Obj2DMeasureRadius(VecXY P, double r, double a, double d, byte iTxt, byte iPen)
        {
            mP2 = P;
            mRad = r;
            mAng = a;
            mDis = d;
            mTextInd = iTxt;
            mPenIndex = iPen;
            mFilterNumber = 81040;
            mDrawLine = Math.Abs(d) > 0.0025 ? true : false;
        }

        /// <summary>
        /// Chooses the side of the text anchor from the half-plane of the angle and the sign of
        /// mDis. Example: mAng 45 with mDis 1 gives center_rigth, and mAng 180 with mDis 1 gives
        /// center_left.
        /// </summary>
        public double Angle
        {
            set
            {
                mAng = value;
                if (mAng > 90.0 && mAng < 270.0)
                {
                    if (mDis < 0)
                    {
                        mTextPt = eTextPlacePoint.center_rigth;
                    }
                    else
                    {
                        mTextPt = eTextPlacePoint.center_left;
                    }
                }
                else
                {
                    if (mDis < 0)
                    {
                        mTextPt = eTextPlacePoint.center_left;
                    }
                    else
                    {
                        mTextPt = eTextPlacePoint.center_rigth;
                    }
                }
            }
        }

        /// <summary>
        /// Besides the placement rule that Angle also applies, sets mP1 to null so Draw recomputes
        /// the line. Without a line, mP1 is mP2 directly.
        /// </summary>
        public double Distance
        {
            set
            {
                mDis = value;
                mDrawLine = Math.Abs(mDis) > 0.0025 ? true : false;
                if (mDrawLine)
                {
                    mP1 = null;
                }
                else
                {
                    mP1 = mP2;
                }
                if (mAng > 90.0 && mAng < 270.0)
                {
                    if (mDis < 0)
                    {
                        mTextPt = eTextPlacePoint.center_rigth;
                    }
                    else
                    {
                        mTextPt = eTextPlacePoint.center_left;
                    }
                }
                else
                {
                    if (mDis < 0)
                    {
                        mTextPt = eTextPlacePoint.center_left;
                    }
                    else
                    {
                        mTextPt = eTextPlacePoint.center_rigth;
                    }
                }
            }
        }

        /// <summary>
        /// Computes the cached geometry on first use and draws the line, the arrowhead and the
        /// rotated label.
        /// </summary>
        public override void Draw(Device2D dev)
        {
            if (mDrawLine)
            {
                if (mP1 == null)
                {
                    double angleInRadians = mAng * (Math.PI / 180);
                    double cos = Math.Cos(angleInRadians);
                    double sin = Math.Sin(angleInRadians);

                    // Example: mP2 (10,0), mAng 0 and mDis 2 give mP1 (8,0).
                    mP1 = new VecXY(mP2.X - cos * mDis, mP2.Y - sin * mDis);

                    // Compute arrowhead
                    if (mQ1 == null)
                    {
                        // The arrowhead is 0.0025 long along the line and half as wide. Example:
                        // mAng 0 at mP2 (10,0) gives mQ1 (9.9975, 0.000625) and mQ2 (9.9975,
                        // -0.000625).
                        cos = cos * 0.0025;
                        sin = sin * 0.0025;
                        mQ1 = new VecXY(mP2.X - cos - 0.25 * sin, mP2.Y - sin + 0.25 * cos);
                        mQ2 = new VecXY(mP2.X - cos + 0.25 * sin, mP2.Y - sin - 0.25 * cos);
                    }
                }
                dev.DrawLine(mP1, mP2);
                dev.DrawAndFillPoly(new VecXY[3] { mQ1, mQ2, mP2 });
            }
            else if (mP1 == null)
            {
                // Without a line, the label is anchored at the end point.
                mP1 = mP2;
            }

            if (mText == null)
            {
                // Formats mRad with default format parameters, passing mText for both ref outputs.
                BeaverDll.MeasureUtils.MeasureTool.GetText(new BeaverDll.MeasureUtils.MeasureFormatPara(), mRad, ref mText, ref mText);
            }
            // Angles strictly between 90 and 270 are turned by −180 so the text does not stand
            // upside down. Example: 200 is drawn at 20.
            if (mAng > 90.0 && mAng < 270.0)
            {
                dev.DrawText(mText, mTextInd, mTextPt, mP1.X, mP1.Y, mAng - 180);
            }
            else
            {
                dev.DrawText(mText, mTextInd, mTextPt, mP1.X, mP1.Y, mAng);
            }
            // The text rectangle is computed once, and only when this object belongs to partial
            // graphics.
            if (mPartialRef != null)
            {
                if (mTextRect == null)
                {
                    mTextRect = dev.GetBoundingTextRectangle(mText, mTextInd, new VecXY(mP1), mTextPt, mAng);
                }
            }
        }

        /// <summary>
        /// The line colour is used for both the edge and the fill, together with the pen width
        /// index of the format.
        /// </summary>
        public override void OverrideDrawFormat(Object2DDrawFormat drF)
        {
            mEdgeColor = mFillColor =Color.FromArgb (drF.mLineColor);
            mPenIndex = drF.miPenWidth;
        }

        /// <summary>
        /// Tests the line first, then the text rectangle. Both rely on mP1 and mTextRect, which
        /// Draw sets.
        /// </summary>
        public override ePickResults PickEdge(EqRay viewRay, double t, ref EqRay R,
            ref VecXYZ S, ref EqPlane E, ref double d)
        {
            if (mDrawLine)
            {
                double mu;
                S = new VecXYZ(VecXY.GetSounderPoint(mP1, mP2, new VecXY(viewRay.Org), out mu, ref d));
                // mu is the position of the foot point along the line from mP1. It must lie within
                // the length of the line extended by t at both ends, and the perpendicular
                // distance must be below t.
                if (d < t && mu > -t && mu < mP1.GetDistanceTo(mP2) + t)
                {
                    R = new EqRay(mP1, mP2);
                    E = new EqPlane(viewRay.Org, viewRay.Dir);
                    return ePickResults.edge;
                }
            }
            // Inside the text bounds is a solid hit, with the distance set to 0.
            if (mTextRect != null)
            {
                if (viewRay.Org.X > mTextRect.mPointMin.X && viewRay.Org.X < mTextRect.mPointMax.X &&
                    viewRay.Org.Y > mTextRect.mPointMin.Y && viewRay.Org.Y < mTextRect.mPointMax.Y)
                {
                    d = 0.0;
                    return ePickResults.solid;
                }
            }
            return ePickResults.nothing;
        }

        /// <summary>
        /// The edge and fill colours are also copied explicitly after the base copy.
        /// </summary>
        public override void CopyBaseData(Obj2D baseObj)
        {
            base.CopyBaseData(baseObj);
            mEdgeColor = baseObj.mEdgeColor;
            mFillColor = baseObj.mFillColor;
        }

        /// <summary>
        /// Carries over the cached geometry and text rectangle so the clone needs no recomputation.
        /// mText is not copied and is rebuilt on the clone's first Draw.
        /// </summary>
        public override Obj2D Clone()
        {
            Obj2DMeasureRadius Obj = new Obj2DMeasureRadius(mP2, mRad, mAng, mDis, mTextInd, mPenIndex);
            Obj.CopyBaseData(this);
            Obj.mTextRect = mTextRect;
            Obj.mTextPt = mTextPt;
            Obj.mAng = mAng;
            Obj.mP1 = mP1;
            Obj.mQ1 = mQ1;
            Obj.mQ2 = mQ2;
            return Obj;
        }

        /// <summary>
        /// Shifts the cached points by u only when they exist; otherwise the clone computes them on
        /// its own first Draw.
        /// </summary>
        public override Obj2D GetTransformedClone(VecXY u)
        {
            Obj2DMeasureRadius Obj = new Obj2DMeasureRadius(mP2 + u, mRad, mAng, mDis, mTextInd, mPenIndex);
            Obj.CopyBaseData(this);
            Obj.mTextPt = mTextPt;
            Obj.mAng = mAng;
            if (mDrawLine && mP1 != null)
            {
                Obj.mP1 = mP1 + u;
                Obj.mQ1 = mQ1 + u;
                Obj.mQ2 = mQ2 + u;
            }

            return Obj;
        }

        /// <summary>
        /// Maps mP2 through M and derives the new angle through the Angle setter, which also sets
        /// the text placement. mDis is kept.
        /// </summary>
        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            Obj2DMeasureRadius Obj = new Obj2DMeasureRadius
                (M.GetTransformedVec(mP2), mRad, mAng, mDis, mTextInd, mPenIndex);
            Obj.CopyBaseData(this);
            if (mDrawLine)
            {
                // With a line, the angle is taken from the transformed start point to the new end
                // point, using the mP1 cached by Draw.
                Obj.Angle = VecXY.ComputeLineAngle(M.GetTransformedVec(mP1), Obj.mP2, true);
            }
            else
            {
                // Without a line, the unit direction of mAng is mapped with the linear entries of
                // M rearranged and no translation, and the angle is measured from the origin W.
                Matrix32 Mat = new Matrix32(M.m[0], M.m[2], M.m[1], M.m[3], 0, 0);
                VecXY W = new VecXY();
                Obj.Angle = VecXY.ComputeLineAngle(W, Mat.GetTransformedVec(Math.Cos(mAng * Math.PI / 180), Math.Sin(mAng * Math.PI / 180)), true);
            }
            return Obj;
        }

        /// <summary>
        /// The distance is scaled by the x component of M applied to (mDis, 0). Example: an x scale
        /// of 2 turns mDis 3 into 6.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 M, D2DPartialGraphics g)
        {
            double distx = M.MultVec2(mDis, 0).X;
            Obj2DMeasureRadius Obj = new Obj2DMeasureRadius(M.MultPoint2(mP2), mRad, mAng, distx, mTextInd, mPenIndex);
            Obj.mPartialRef = g;
            Obj.CopyBaseData(this);
            Obj.mAng = mAng;
            // Assigning the value to itself runs the setter, which sets mDrawLine, mP1 and mTextPt
            // for the new distance.
            Obj.Distance = Obj.mDis;
            return Obj;
        }

        /// <summary>
        /// Spans mP2 and the line start, ordered so that min ≤ max, then grows by the text
        /// rectangle anchored at the min corner. Example: mP2 (10,0), mAng 0 and mDis 2 give x from
        /// 8 to 10.
        /// </summary>
        public override RectangleXY GetBox()
        {
            double maxx, minx, maxy, miny;
            // Without a Graphics object on the device the text cannot be measured, so no box is
            // returned.
            if (mPartialRef.parent.theDevice.graph == null)
            {
                return null;
            }

            minx = mP2.X - mDis * Math.Cos(mAng * Math.PI / 180);
            miny = mP2.Y - mDis * Math.Sin(mAng * Math.PI / 180);
            // If the start lies right of mP2, the two values are swapped so that minx is the
            // smaller one. The y axis is handled the same way.
            if (minx < mP2.X)
            { maxx = mP2.X; }
            else
            {
                maxx = minx; minx = mP2.X;
            }
            if (miny < mP2.Y)
            { maxy = mP2.Y; }
            else
            {
                maxy = miny; miny = mP2.Y;
            }
            RectangleXY rect = new RectangleXY(minx, miny, maxx, maxy);
            // Uses the current mText and mTextPt, which Draw and the setters fill.
            rect.Add(mPartialRef.parent.theDevice.GetBoundingTextRectangle(mText, mTextInd, new VecXY(minx, miny), mTextPt, mAng));
            return rect;
        }

        /// <summary>
        /// True when either end point lies strictly inside the region, or when the segment from mP1
        /// to mP2 crosses one of its two diagonals.
        /// </summary>
        public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
        {
            if (mP1.X > x1 && mP1.X < x2 && mP1.Y > y1 && mP1.Y < y2)
            {
                return true;
            }
            if (mP2.X > x1 && mP2.X < x2 && mP2.Y > y1 && mP2.Y < y2)
            {
                return true;
            }
            // The two diagonal tests catch a segment that crosses the region with both ends
            // outside.
            if (VecXY.IsLineIntersection(mP1, mP2, new VecXY(x1, y1), new VecXY(x2, y2)))
            {
                return true;
            }
            if (VecXY.IsLineIntersection(mP1, mP2, new VecXY(x2, y1), new VecXY(x1, y2)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// a and b are not tested: the result is always one clone of this object.
        /// </summary>
        public override Obj2DList Clip(VecXY a, VecXY b)
        {
            Obj2DList list = new Obj2DList();
            list.Add(this.Clone());
            return list;
        }
    }
    #endregion Measure2D
}
