/*
 * Draws a position mark: text inside an ellipse, rounded-rectangle or rectangle frame, anchored at
 * an origin point. When a moved point is set, the text sits there and a leader line runs back to
 * the origin. The frame rectangle mTextRect is measured lazily by CreateRectangle on the first
 * Draw or DrawBox through the device's text metrics. It is cached until text or format changes set
 * it back to null. Transforms, clones and clipping carry the cached rectangle along, and picking
 * tests against it.
 */
using System;
using System.Drawing;

using BeaverDll.Common;

namespace BeaverDll.View2D
{
    [Serializable]
    public class Obj2DPosMark : Obj2DLabel
    {
        /// <summary>
        /// The anchor point. Draw, DrawBox and CreateRectangle do nothing while it is null.
        /// </summary>
        public VecXY mOriginPoint;
        /// <summary>
        /// Optional text position. When null, the text is centered on mOriginPoint.
        /// </summary>
        public VecXY mMovedPoint;

        /// <summary>
        /// Optional second text. When non-null with a rectangle frame, it also widens the frame.
        /// </summary>
        protected String mExtraText;
        protected String mText = "";
        protected eObj2DTextFrameTypes mFrameType = eObj2DTextFrameTypes.roundRect;

        public Obj2DPosMark()
        {
        }

        /// <summary>
        /// Only the origin, filter number and a black fill are set; text, frame and moved point
        /// come from the setters or CopyBaseData.
        /// </summary>
        public Obj2DPosMark(VecXY originPoint, int FilterNumber)
        {
            mFillColor = Color.Black;
            mOriginPoint = originPoint;
            mFilterNumber = FilterNumber;
        }

        /// <summary>
        /// Runs only while mTextRect is null, so a cached frame is never remeasured until something
        /// clears it. Text lengths come from the device for font index mTextInd. Errors are logged
        /// and leave mTextRect null.
        /// </summary>
        public void CreateRectangle(Device2D dev)
        {
            try
            {
                if (mTextRect == null)
                {
                    if (mOriginPoint == null)
                    {
                        return;
                    }

                    // m is the length of one digit and t the extra length a second digit adds. u
                    // is half their difference. For example, "9" = 0.004 and "99" = 0.007 give t =
                    // 0.003 and u = 0.0005.
                    double m = dev.GetTextLength("9", mTextInd);
                    double t = dev.GetTextLength("99", mTextInd) - m;
                    double u = 0.5 * (m - t);
                    double d;
                    double h = dev.normTableStyles.mFontList[mTextInd].mHeightM;

                    if (mExtraText != null && mFrameType == eObj2DTextFrameTypes.rectangle)
                    {
                        // With a rectangle frame, the width covers the main and extra text
                        // together, with no padding, and the line height is not enlarged.
                        d = dev.GetTextLength(mText + mExtraText, mTextInd); // Zeichenlaenge in m

                        if (mMovedPoint != null)
                        {
                            // Starts the frame half a line height below the anchor, so it runs
                            // from half a line below the anchor's Y to half a line above it. The
                            // extra text is later placed bottom_left at the frame's lower left
                            // corner.
                            VecXY a = new VecXY(mMovedPoint.X, mMovedPoint.Y - 0.5 * h);

                            mTextRect = new RectangleXY(a,
                                new VecXY(a.X + d, a.Y + h));
                        }
                        else
                        {
                            // Same shift from the origin point when there is no moved point.
                            VecXY a = new VecXY(mOriginPoint.X, mOriginPoint.Y - 0.5 * h);

                            mTextRect = new RectangleXY(a,
                              new VecXY(a.X + d, a.Y + h));
                        }
                    }
                    else
                    {
                        // For other frames, the measured width loses 2u and gains 30 % of the line
                        // height as padding, and the height grows by 30 %. For example, width
                        // 0.010 and h = 0.003 give d = 0.0099 and h = 0.0039.
                        d = dev.GetTextLength(mText, mTextInd); // Zeichenlaenge in m
                        d -= 2.0 * u;
                        d += h * 0.30;
                        h *= 1.30;

                        // Keeps the frame at least as wide as it is high, so short texts such as a
                        // single digit get a round or square frame.
                        if (d < h)
                        {
                            d = h;
                        }

                        if (mMovedPoint != null)
                        {
                            // The frame is built from the point the text is centered on, with size
                            // d by h.
                            mTextRect = new RectangleXY(mMovedPoint, d, h);
                        }
                        else
                        {
                            mTextRect = new RectangleXY(mOriginPoint, d, h);
                        }
                    }
                }
            }
            catch (System.Exception l)
            {
                Globals.AddError(l);
            }
        }

        /// <summary>
        /// Draws the leader line and anchor first, then the filled frame over them, then the text.
        /// The frame is filled with a white brush, and the caller's brush is restored before the
        /// text is drawn.
        /// </summary>
        public override void Draw(Device2D dev)
        {
            if (mTextRect == null)
            {
                CreateRectangle(dev);
            }

            if (mTextRect == null || mOriginPoint == null)
            {
                return;
            }

            Brush b = dev.brush;
            dev.brush = Brushes.White;

            if (mMovedPoint != null)
            {
                dev.DrawLine(mMovedPoint.X, mMovedPoint.Y, mOriginPoint.X, mOriginPoint.Y);
                // A circle of radius 0.0001 marks the origin at the end of the leader line.
                dev.DrawCircle(mOriginPoint, 0.0001);

                DrawTheRect(dev);

                dev.brush = b;

                dev.DrawText(mText, mTextInd, eTextPlacePoint.center_center,
                  mMovedPoint.X, mMovedPoint.Y, 0.0);
            }
            else
            {
                DrawTheRect(dev);

                dev.brush = b;

                dev.DrawText(mText, mTextInd, eTextPlacePoint.center_center,
                 mOriginPoint.X, mOriginPoint.Y, 0.0);
            }

            // With a rectangle frame, extra text starts at the lower left corner of the widened frame.
            // With other frames it is placed at the frame's right edge, at Bottom plus half the
            // height.
            if (mExtraText != null)
            {
                if (mFrameType == eObj2DTextFrameTypes.rectangle)
                {
                    if (mMovedPoint != null)
                    {
                        dev.DrawText(mExtraText, mTextInd, eTextPlacePoint.bottom_left,
                          mTextRect.Left, mTextRect.Bottom, 0.0);
                    }
                    else
                    {
                        dev.DrawText(mExtraText, mTextInd, eTextPlacePoint.bottom_left,
                          mTextRect.Left, mTextRect.Bottom, 0.0);
                    }
                }
                else
                {
                    dev.DrawText(mExtraText, mTextInd, eTextPlacePoint.center_left,
                      boundingRect.Right, boundingRect.Bottom + boundingRect.Height * 0.5, 0.0);
                }
            }
        }

        /// <summary>
        /// Outline-only counterpart of Draw: the frame is drawn without fill, the leader line is
        /// drawn after it, and no text is drawn.
        /// </summary>
        public override void DrawBox(Device2D dev)
        {
            if (mTextRect == null)
            {
                CreateRectangle(dev);
            }

            if (mTextRect == null || mOriginPoint == null)
            {
                return;
            }

            switch (mFrameType)
            {
                case eObj2DTextFrameTypes.ellipse:
                    {
                        dev.DrawEllipse(mTextRect);

                        break;
                    }
                case eObj2DTextFrameTypes.roundRect:
                    {
                        // Corner radii of height / 2.1 give almost semicircular ends. For example,
                        // height 0.0039 gives a radius of about 0.00186.
                        dev.DrawRoundRect(mTextRect, mTextRect.Height / 2.1, mTextRect.Height / 2.1);

                        break;
                    }
                case eObj2DTextFrameTypes.rectangle:
                    {
                        dev.DrawRect(mTextRect);

                        break;
                    }
            }
            if (mMovedPoint != null)
            {
                dev.DrawLine(mMovedPoint.X, mMovedPoint.Y, mOriginPoint.X, mOriginPoint.Y);
            }
        }

        /// <summary>
        /// Filled version of the frame switch in DrawBox, using the same corner radii. Draw calls
        /// it while the white brush is active.
        /// </summary>
        private void DrawTheRect(Device2D dev)
        {
            switch (mFrameType)
            {
                case eObj2DTextFrameTypes.ellipse:
                    {
                        dev.DrawAndFillEllipse(mTextRect);

                        break;
                    }
                case eObj2DTextFrameTypes.roundRect:
                    {
                        dev.DrawAndFillRoundRect(mTextRect, mTextRect.Height / 2.1, mTextRect.Height / 2.1);

                        break;
                    }
                case eObj2DTextFrameTypes.rectangle:
                    {
                        dev.DrawAndFillRect(mTextRect);

                        break;
                    }
            }
        }

        /// <summary>
        /// Copies the label fields only when the source is also a position mark. The text rectangle
        /// is rebuilt as a new RectangleXY, so moving the copy's frame leaves the source's frame
        /// unchanged.
        /// </summary>
        public override void CopyBaseData(Obj2D baseObj)
        {
            base.CopyBaseData(baseObj);

            if (baseObj is Obj2DPosMark)
            {
                Obj2DPosMark o = (Obj2DPosMark)baseObj;

                mExtraText = o.mExtraText;
                mText = o.mText;
                mTextInd = o.mTextInd;
                mFrameType = o.mFrameType;
                mMovedPoint = o.mMovedPoint;

                if (o.mTextRect != null)
                {
                    mTextRect = new RectangleXY(o.mTextRect);
                }
            }
        }

        public override Obj2D Clone()
        {
            // The origin and filter number go through the constructor, and everything else comes
            // from CopyBaseData.
            Obj2DPosMark s = new Obj2DPosMark(mOriginPoint, mFilterNumber);
            s.CopyBaseData(this);
            return s;
        }

        public override eObj2DTypes typ
        {
            get
            {
                return eObj2DTypes.position_mark;
            }
        }

        public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
        {
            // The origin and moved point are mapped through the matrix. The copied frame keeps its
            // size, and only its center is moved to the mapped center.
            Obj2DPosMark o = new Obj2DPosMark(matrix.MultPoint2(mOriginPoint), mFilterNumber);
            o.CopyBaseData(this);

            if (mMovedPoint != null)
            {
                o.mMovedPoint = matrix.MultPoint2(mMovedPoint);
            }

            if (o.mTextRect != null)
            {
                o.mTextRect.centerPt = matrix.MultPoint2(mTextRect.centerPt);
            }

            if (partial != null)
            {
                o.partialGraphics = partial;
            }
            else if (o.mTextRect != null)
            {
                VecXY cpt = o.mTextRect.centerPt;
                VecXY s = new VecXY(mTextRect.Width * 0.5, mTextRect.Height * 0.5);

                o.mTextRect.mPointMin = cpt - s;
                o.mTextRect.mPointMax = cpt + s;
            }

            return o;
        }

        /// <summary>
        /// Shifts the origin, the moved point and both frame corners by the same vector u.
        /// </summary>
        public override Obj2D GetTransformedClone(VecXY u)
        {
            Obj2DPosMark o = new Obj2DPosMark(mOriginPoint + u, mFilterNumber);
            o.CopyBaseData(this);

            if (mMovedPoint != null)
            {
                o.mMovedPoint = mMovedPoint + u;
            }

            if (o.mTextRect != null)
            {
                o.mTextRect.mPointMin += u;
                o.mTextRect.mPointMax += u;
            }

            return o;
        }

        public override Obj2DList Clip(VecXY a, VecXY b)
        {
            Obj2DList l = new Obj2DList();

            try
            {
                // Returns this same instance, not a copy, when its frame lies inside the rectangle
                // spanned by a and b. Otherwise, or after a logged error, the list is empty.
                if (mTextRect.IsInsideRectangle(a, b))
                {
                    l.Add(this);
                }
            }
            catch (System.Exception s)
            {
                Globals.AddError(s);
            }

            return l;
        }

        /// <summary>
        /// dDistance is both input and output: a hit on the origin counts only if it is closer than
        /// the caller's current value. A hit inside the frame always wins with distance 0.001 at
        /// the ray origin's XY and Z 0.
        /// </summary>
        public override Boolean Pick(VecXYZ rayOrig, VecXYZ rayDir, ref Double dDistance, ref VecXYZ interPoint)
        {
            if (mTextRect.Inside(rayOrig.X, rayOrig.Y))
            {
                dDistance = 0.001;
                interPoint = new VecXYZ(rayOrig.X, rayOrig.Y, 0.0);
                return true;
            }

            VecXY pt1 = new VecXY(rayOrig.X, rayOrig.Y);
            VecXY pt2 = new VecXY(mOriginPoint.X, mOriginPoint.Y) - pt1;

            // The origin counts as a separate target only when it lies outside the frame.
            if (!mTextRect.Inside(mOriginPoint) && pt2.Length() < dDistance)
            {
                dDistance = pt2.Length();
                interPoint = new VecXYZ(mOriginPoint.X, mOriginPoint.Y, 0.0);
                return true;
            }

            return false;
        }

        public override ePickResults PickEdge(EqRay viewRay, double dMaxDis, // Raycast zugewiesen auf das 2D Dokument 
                                              ref EqRay Edge, ref VecXYZ sounderPoint, ref EqPlane IP, ref double dDis)
        {
            // While Globals.mPickLines is set, position marks are never picked.
            if (Globals.mPickLines)
            {
                return ePickResults.nothing;
            }

            if (mTextRect.Inside(viewRay.Org.X, viewRay.Org.Y))
            {
                // A hit inside the frame reports the frame diagonal from lower left to upper right
                // as the edge. Its midpoint is the sounder point, and a plane with Z normal passes
                // through it.
                VecXYZ p2000 = new VecXYZ(mTextRect.Left, mTextRect.Bottom, 0.0);
                VecXYZ p3003 = new VecXYZ(mTextRect.Right, mTextRect.Top, 0.0);
                Edge = new EqRay(true, p2000, p3003, this);

                sounderPoint = VecXYZ.Add(p2000, p3003) * 0.5;

                IP = new EqPlane(sounderPoint, new VecXYZ(0.0, 0.0, 1.0));

                dDis = 0.0;

                return ePickResults.solid;
            }

            VecXY pt1 = new VecXY(viewRay.Org.X, viewRay.Org.Y);
            VecXY pt2 = new VecXY(mOriginPoint.X, mOriginPoint.Y) - pt1;

            // Near an origin outside the frame, the edge runs from the origin to the frame center.
            if (!mTextRect.Inside(mOriginPoint) && pt2.Length() < dMaxDis)
            {
                VecXY p = mTextRect.centerPt;

                Edge = new EqRay(true, mOriginPoint.X, mOriginPoint.Y, 0.0, p.X, p.Y, 0.0, this);

                IP = new EqPlane(Edge.Org, new VecXYZ(0.0, 0.0, 1.0));

                sounderPoint = Edge.NewP1;

                dDis = 0.0;

                return ePickResults.solid;
            }

            return ePickResults.nothing;
        }

        /// <summary>
        /// Only colors, font index and pen index are taken. showUnit and showNullDecimals are not
        /// used here.
        /// </summary>
        public override void OverrideDrawFormat(Object2DDrawFormat drF, bool showUnit, bool showNullDecimals)
        {
            mEdgeColor = Color.FromArgb(drF.mLineColor);
            mFillColor = Color.FromArgb(drF.mFillColor);
            mTextInd = drF.miFont;
            mPenIndex = drF.miPenWidth;
        }

        public override void OverrideTextFormat(CaptionSettings s)
        {
            mTextInd = s.Index_POS;
            // Clearing the cached frame makes the next Draw measure it again with the new font.
            mTextRect = null;
        }

        #region Zugriff

        public VecXY originPoint
        {
            get
            {
                return this.mOriginPoint;
            }
            set
            {
                mOriginPoint = value;
            }
        }
        public VecXY movedPoint
        {
            get
            {
                return this.mMovedPoint;
            }
            set
            {
                mMovedPoint = value;
            }
        }
        /// <summary>
        /// The point the text is centered on: the moved point when set, otherwise the origin.
        /// </summary>
        public VecXY centerPoint
        {
            get
            {
                if (mMovedPoint != null)
                {
                    return mMovedPoint;
                }
                else
                {
                    return mOriginPoint;
                }
            }
        }

        public String extraText
        {
            get
            {
                return this.mExtraText;
            }
            set
            {
                mExtraText = value;
            }
        }

        public Boolean showExtraText
        {
            get
            {
                // Any non-null string counts, including an empty one.
                return mExtraText != null;
            }
        }

        public String text
        {
            get
            {
                return mText;
            }
            set
            {
                mText = value;
            }
        }

        public byte textInd
        {
            get
            {
                return mTextInd;
            }
            set
            {
                mTextInd = value;
            }
        }

        /// <summary>
        /// Gives the cached frame itself, which is null until CreateRectangle has run or after text
        /// or format changes.
        /// </summary>
        public RectangleXY boundingRect
        {
            get
            {
                return mTextRect;
            }
            set
            {
                mTextRect = value;
            }
        }

        public eObj2DTextFrameTypes frameType
        {
            set
            {
                mFrameType = value;
            }
            get
            {
                return mFrameType;
            }
        }

        public override string toolTipMask
        {
            get
            {
                return "Positionsmarke";
            }
        }

        public override stringCollection Text
        {
            get
            {
                return new stringCollection(this.mText);
            }
            set
            {
                // Only the first string is used, and an empty collection changes nothing. A new
                // text clears the frame so it is measured again.
                if (value.Count > 0)
                {
                    this.mText = (string)value[0];
                    this.mTextRect = null;
                }
            }
        }

        #endregion

    }
}
