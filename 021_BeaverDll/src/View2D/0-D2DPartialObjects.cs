/*
 * Defines three drawable 2D objects that each paint themselves on a Device2D and can be copied,
 * moved, transformed and hit-tested: a quartered boring circle with a crosshair, a multi-line text
 * caption with an optional leader and underline, and an X-shaped marker. The caption builds its
 * leader and underline lines and its text anchor lazily on the first Draw and keeps them until
 * ResetDrawing, a Text or format change, or CopyBaseData clears them. It also accumulates its text
 * bounding rectangle during Draw, and GetBox, Clip and the rectangle branch of PickEdge read that
 * rectangle afterwards, so a caption is normally drawn before it is picked, boxed or clipped.
 * Copies are made by constructing a new object and then calling CopyBaseData to carry over the
 * remaining state.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using System.Drawing.Drawing2D;

using System.Xml.Serialization;
using SharpDX.Direct3D9;

namespace BeaverDll.View2D
{
	[Serializable()]
	public class Obj2DBoringSymbol: Obj2D
	{
        double mRadius;
        double mRadiusExt;
        VecXY mViewPoint;
        eBoringSymbolFillStyle mStyle;
        public Obj2DBoringSymbol(D2DPartialGraphics partGraph, VecXY viewPoint, eBoringSymbolFillStyle style, double dRadius, double dRadiusExt)
        {
            mPartialRef = partGraph;
            // Every boring symbol gets the same fixed filter number; the constructor takes none.
            mFilterNumber = 70003;
            mViewPoint = new VecXY(viewPoint);
            mRadius = dRadius;
            mRadiusExt = dRadiusExt;
            mStyle = style;
        }
        /// <summary>
        /// Builds a closed pie slice for one quarter of the circle: arc points every 10 degrees
        /// plus the centre as the last point. For quadrant 1 the arc runs 90..180 degrees, giving
        /// (180-90)/10+1 = 10 arc points and 11 slots in total. Any quadrant outside 0..3 keeps the
        /// full 0..360 range, giving 37 arc points and 38 slots.
        /// </summary>
        private VecXY[] GetCirclePolyPoints(int iQuadrant) 
        {
            try
            {
                int iStart = 0;
                int iEnd = 360;
                switch (iQuadrant)
                {
                    case 0:
                        iStart = 0;
                        iEnd = 90;
                        break;
                    case 1:
                        iStart = 90;
                        iEnd = 180;
                        break;
                    case 2:
                        iStart = 180;
                        iEnd = 270;
                        break;
                    case 3:
                        iStart = 270;
                        iEnd = 360;
                        break;
                }
                int iAngleSteps = 10;
                int iListLength = (iEnd - iStart) / iAngleSteps + 1;
                // The extra slot holds the centre point, so the polygon closes through the middle
                // of the circle.
                iListLength++;
                int i = 0;

                VecXY[] points = new VecXY[iListLength];

                for (int iAngle = iStart; iAngle <= iEnd; iAngle += iAngleSteps)
                {
                    VecXY columnPoint = new VecXY();
                    double radius = iAngle * Math.PI / 180.0;
                    // Sine drives X and cosine drives Y, so angle 0 lies straight along +Y and
                    // angles grow toward +X; quadrant 0 is the slice between those two axes.
                    columnPoint.X = mViewPoint.X + Math.Sin(radius) * mRadius;
                    columnPoint.Y = mViewPoint.Y + Math.Cos(radius) * mRadius;
                    points[i++] = columnPoint;
                }
                points[iListLength - 1] = mViewPoint;
                return points;
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }
        /// <summary>
        /// Fills the four slices in turn, black or white according to the fill style, then draws a
        /// crosshair through the centre whose arms reach mRadiusExt in each direction.
        /// </summary>
        public override void Draw(Device2D dev)
        {

            VecXY[] points = null;

            if(mStyle != eBoringSymbolFillStyle.none)
                dev.brush.Dispose();

            for (int i = 0; i < 4; i++)             //For all Quadrants
            {
                points = GetCirclePolyPoints(i);
                if (points != null)
                {
                    switch (mStyle)
                    {
                        case eBoringSymbolFillStyle.none:
                            dev.brush = System.Drawing.Brushes.White;
                            break;
                        case eBoringSymbolFillStyle.quadrant_0_2:
                            if (i == 0 || i == 2)
                                dev.brush = System.Drawing.Brushes.Black;
                            else
                                dev.brush = System.Drawing.Brushes.White;
                            break;
                        case eBoringSymbolFillStyle.quadrant_1_3:
                            if (i == 1 || i == 3)
                                dev.brush = System.Drawing.Brushes.Black;
                            else
                                dev.brush = System.Drawing.Brushes.White;
                            break;
                        default:
                            dev.brush = System.Drawing.Brushes.White;
                            break;
                    }
                    dev.DrawAndFillPoly(points);
                }

            }
            dev.DrawLine(mViewPoint.X, mViewPoint.Y + mRadiusExt, mViewPoint.X, mViewPoint.Y - mRadiusExt);
            dev.DrawLine(mViewPoint.X + mRadiusExt, mViewPoint.Y, mViewPoint.X - mRadiusExt, mViewPoint.Y);
            // The device brush is replaced with an empty-colour brush once the symbol is done, so
            // it no longer holds the last slice colour.
            dev.brush = new SolidBrush(Color.Empty);
        }

        /// <summary>
        /// Draws with every slice white by switching the style for one Draw call and restoring it
        /// afterwards.
        /// </summary>
        public override void DrawInactive(Device2D dev)
        {
            eBoringSymbolFillStyle previousStyle = mStyle;
            mStyle = eBoringSymbolFillStyle.none;
            Draw(dev);
            mStyle = previousStyle;
        }

        public override Obj2D Clone()
        {
            Obj2DBoringSymbol newObj = new Obj2DBoringSymbol(mPartialRef, mViewPoint, mStyle, mRadius, mRadiusExt);
            newObj.CopyBaseData(this);
            return newObj;
        }

        public override void CopyBaseData(Obj2D baseObj)
        {
            base.CopyBaseData(baseObj);
            if (baseObj is Obj2DBoringSymbol)
            {
                Obj2DBoringSymbol source = (Obj2DBoringSymbol)baseObj;  
                mViewPoint = new VecXY(source.mViewPoint);
                mRadius = source.mRadius;
                mRadiusExt = source.mRadiusExt;
                mStyle = source.mStyle;
            }            
        }
        /// <summary>
        /// Only the centre goes through the matrix; radius and crosshair length are kept unscaled.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
        {
            Obj2DBoringSymbol newObj = new Obj2DBoringSymbol(partial, matrix.MultPoint2(mViewPoint), mStyle, mRadius, mRadiusExt);
            newObj.CopyBaseData(this);
            // CopyBaseData has just copied the untransformed centre from this object, so the
            // transformed centre is set again after it.
            newObj.mViewPoint = matrix.MultPoint2(mViewPoint);
            newObj.mPartialRef = partial;
            return newObj;
        }
        /// <summary>
        /// Hits only when the ray origin, taken in XY, lies within tol of the centre; the sounder
        /// is then the centre and the plane passes through the ray origin with the ray direction as
        /// its normal.
        /// </summary>
        public override ePickResults PickEdge(EqRay viewRay, double tol, ref EqRay edge, ref VecXYZ sounder, ref EqPlane plane, ref double dist)
        {
            try
            {
                VecXY roundPoint = new VecXY(viewRay.Org);
                dist = mViewPoint.GetDistanceTo(roundPoint);
                if (dist < tol)
                {
                    edge = new EqRay();
                    plane = new EqPlane(viewRay.Org, viewRay.Dir);
                    sounder = new VecXYZ(mViewPoint);
                    return ePickResults.center_Circle;
                }
                else
                {
                    return ePickResults.nothing;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return ePickResults.nothing;
            }
        }
        /// <summary>
        /// The getter returns a copy, but the setter stores the passed instance itself.
        /// </summary>
        public VecXY point
        {
            get { return new VecXY(mViewPoint); }
            set { mViewPoint = value; }
        }

        public double radius
        {
            get { return mRadius;  }
            set { mRadius = value; }
        }
        public double radiusExt
        {
            get { return mRadiusExt; }
            set { mRadiusExt = value; }
        }
    }

	[Serializable()]
	public class Obj2DCaption: Obj2DLabel
	{
		/// <summary>
		/// Start of the leader line; may be null, in which case no leader is drawn.
		/// </summary>
		public VecXY	mOriginPoint;
		/// <summary>
		/// Anchor of the underline and, in most cases, of the first text line.
		/// </summary>
		public VecXY	mPlacePoint;
		public stringCollection mTexte;
		[NonSerialized()]
		public VecXY	mTextPoint;
		[NonSerialized()]
		MeasureLineCollection mDrawLines;
		public bool mShowConnectionLine = true;
		/// <summary>
		/// Gap between text lines; a negative value makes the lines stack downward instead of
		/// upward.
		/// </summary>
		public double	mLineDist = 0.0015;// 1.5mm
		
		public Obj2DCaption ( VecXY originPoint, VecXY placePoint, string text, int FilterNumber):base()
		{
			mFilterNumber = FilterNumber;
			mFillColor = Color.Black;
			mOriginPoint = originPoint;
			mPlacePoint = placePoint;
			mTexte = new stringCollection(text);
			// Trailing empty lines are dropped so they add no height or offset.
			mTexte.RemoveEmptyStringsOnEnd();
		}
		public Obj2DCaption ( VecXY originPoint, VecXY placePoint, stringCollection texte, int FilterNumber):base()
		{
			mFilterNumber = FilterNumber;
			mFillColor = Color.Black;
			mOriginPoint = originPoint;
			mPlacePoint = placePoint;
			mTexte = new stringCollection((StringCollection)texte);
			mTexte.RemoveEmptyStringsOnEnd();
		}
		void AddLine(VecXY p1, VecXY p2)
		{
			mDrawLines.Add(new MeasureLine(p1,p2));
		}
		/// <summary>
		/// Builds the leader and underline once and fixes mTextPoint. The underline is as long as
		/// the longest text line, w. With a text angle it runs along that angle; otherwise it runs
		/// to the right, unless an origin exists left of the place point, in which case it runs
		/// left and the text starts at its left end. The text is then lifted by half the line gap
		/// across the underline: with 0.0015 it sits 0.00075 above it.
		/// </summary>
		void CreateLines(Device2D dev, double angleRad)
		{
			
			if(mDrawLines!=null)return;
			if(mPlacePoint==null)return;
			if(!mShowConnectionLine)
			{
				// Without a connection line no lines are stored, so this early branch runs again
				// on every Draw and only places the text.
				mTextPoint = mPlacePoint;
			}
			if(mShowConnectionLine)
			{
                // An out-of-range font index is reset to 0 before the font table is read for the
                // line length.
                if ((int)mTextInd >= (int)dev.normTableStyles.mFontList.Count)
					mTextInd = 0;
				mDrawLines = new MeasureLineCollection();
				double w = Texte.GetLineLength(dev,mTextInd);
				VecXY p2;
				if(mTextAng != 0)
				{
					p2 = new VecXY(mPlacePoint.X + w * Math.Cos(angleRad),mPlacePoint.Y + w * Math.Sin(angleRad));
					mTextPoint = new VecXY(mPlacePoint);
				}
				else if( mOriginPoint == null)   
				{
					p2 = new VecXY(mPlacePoint.X + w,mPlacePoint.Y);
					mTextPoint = new VecXY(mPlacePoint);
				}
				else if(mShowConnectionLine ==false || mPlacePoint.X >= mOriginPoint.X)
				{
					p2 = new VecXY(mPlacePoint.X + w,mPlacePoint.Y);
					mTextPoint = new VecXY(mPlacePoint);
				}
				else 
				{
					p2 = new VecXY(mPlacePoint.X - w,mPlacePoint.Y);
					mTextPoint = new VecXY(p2);
				}
				if(mShowConnectionLine)
				{
					if(mTextAng != 0)
					{
						mTextPoint.X -= (Math.Abs(mLineDist) * 0.5) * Math.Sin(angleRad);
						mTextPoint.Y += (Math.Abs(mLineDist) * 0.5) * Math.Cos(angleRad);
					}
					else
					{
						mTextPoint.Y += (Math.Abs(mLineDist) * 0.5);
					}
					if(mShowConnectionLine == true && mOriginPoint != null)
					{
						// The leader from origin to place is added before the underline, so the
						// underline is always the last stored line, which CreateGrips relies on.
						AddLine(mOriginPoint, mPlacePoint);
					}
				}
				AddLine(mPlacePoint, p2);
			}
		}

        /// <summary>
        /// Draws leader, underline and each text line, stepping the baseline by font height plus
        /// line gap. With height 0.0025 and gap 0.0015 the step is 0.004, so three lines start at
        /// offsets 0, 0.004 and 0.008.
        /// </summary>
        public override void Draw(Device2D dev)
        {
            try
            {
                double dAngRad = mTextAng * Math.PI / 180;
                CreateLines(dev, dAngRad);

                // The bounding rectangle is collected only during the first Draw after it was
                // cleared, and only when a partial graphics owner is set.
                bool bCalcBoundRect = (mTextRect == null && mPartialRef != null);
                if (bCalcBoundRect)
                {
                    if ((int)mTextInd >= (int)dev.normTableStyles.mFontList.Count)
                    {
                        mTextInd = 0;
                    }
                    mTextRect = new RectangleXY();
                }

                if (mShowConnectionLine == true && mDrawLines != null)
                {
                    foreach (MeasureLine m in mDrawLines)
                    {
                        dev.DrawLine(m.mP1, m.mP2);
                    }
                }
                double dOffestY = 0.0f, dStep = 0;
                // Math.Sign makes the step negative along with a negative gap: height 0.0025 and
                // gap -0.0015 give -0.004.
                dStep = dev.normTableStyles.mFontList[(int)mTextInd].mHeightM * Math.Sign(mLineDist) + mLineDist;

                // For rotated text the offset vector is turned by the text angle, so successive
                // lines move along (-sin, cos), perpendicular to the baseline.
                if (dAngRad != 0f)
                {
                    double cs = Math.Cos(dAngRad), sn = Math.Sin(dAngRad);
                    double dXoffset = 0;
                    for (int i = 0; i != mTexte.Count; i++)
                    {
                        if (mTextPoint == null)
                        {
                            mTextPoint = new VecXY();
                        }
                        dev.DrawText(mTexte[i], mTextInd, eTextPlacePoint.bottom_left, mTextPoint.X + dXoffset, mTextPoint.Y + dOffestY, mTextAng);

                        if (bCalcBoundRect)
                        {
                            mTextRect.Add(dev.GetBoundingTextRectangle(mTexte[i], mTextInd, new VecXY(mTextPoint.X + dXoffset, mTextPoint.Y + dOffestY), eTextPlacePoint.bottom_left, dAngRad));
                        }

                        if (i == 0 && mLineDist < 0)
                        {
                            // With a negative gap the second line is placed one extra gap further
                            // away than the later steps.
                            dXoffset = (-dStep + mLineDist) * sn;
                            dOffestY = (dStep + mLineDist) * cs;
                        }
                        else
                        {
                            dXoffset -= dStep * sn;
                            dOffestY += dStep * cs;                            
                        }
                    }
                }
                else
                {
                    for (int ind = 0; ind != mTexte.Count; ind++)
                    {
                        dev.DrawText(mTexte[ind], mTextInd, eTextPlacePoint.bottom_left, mTextPoint.X, mTextPoint.Y + dOffestY, (double)0f);

                        if (bCalcBoundRect)
                        {
                            mTextRect.Add(dev.GetBoundingTextRectangle(mTexte[ind], mTextInd, new VecXY(mTextPoint.X, mTextPoint.Y + dOffestY), eTextPlacePoint.bottom_left, dAngRad));
                        }

                        if (ind == 0 && mLineDist < 0)
                        {
                            // Same extra gap as in the rotated branch: with step -0.004 and gap
                            // -0.0015 the second line sits at -0.0055, the third at -0.0095.
                            dOffestY = dStep + mLineDist;
                        }
                        else
                        {
                            dOffestY += (double)dStep;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
            }
        }

		/// <summary>
		/// Returns step times line count, the same step Draw uses; three lines with step 0.004 give
		/// 0.012. The result is negative for a negative gap, and errors give 0.
		/// </summary>
		public double GetTexteHeight(Device2D dev)
		{
			try
			{
				return (dev.normTableStyles.mFontList[(int)mTextInd].mHeightM * Math.Sign(mLineDist) + mLineDist) * mTexte.Count;
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
			return 0;
		}
		public bool showConnectionLine{
			get { return mShowConnectionLine;}
			set { mShowConnectionLine = value;}
		}

		/// <summary>
		/// Clearing the lines forces the copy to rebuild leader and underline for its own points on
		/// its next Draw.
		/// </summary>
		public override void CopyBaseData( Obj2D baseObj)
		{
			base.CopyBaseData(baseObj);
			mDrawLines = null;
			if(baseObj is Obj2DCaption)
			{
				Obj2DCaption source = (Obj2DCaption)baseObj;
				mShowConnectionLine = source.mShowConnectionLine;
				mTextAng = source.mTextAng;
				mEdgeColor = source.mEdgeColor;
				mLineDist = source.mLineDist;
				mTextInd = source.mTextInd;
			}
		}
		public override Obj2D Clone()						{ Obj2DCaption o = new Obj2DCaption( mOriginPoint,  mPlacePoint, mTexte, mFilterNumber);	o.CopyBaseData(this);	return o; }
		/// <summary>
		/// Without a connection line the origin follows the place point; with one, the origin stays
		/// put and the leader stretches.
		/// </summary>
		public override void Move(VecXY newPlacePoint)
		{
			if(!mShowConnectionLine)
				mOriginPoint = new VecXY(newPlacePoint);
			mPlacePoint = new VecXY(newPlacePoint);
		}
		public override void MoveOnDir( VecXY moveVector)
		{
			if(!mShowConnectionLine)
				mOriginPoint += moveVector;
			mPlacePoint += moveVector;
		}
		public override void MoveOnDirWithOriginPoint( VecXY moveVector)
		{
			mOriginPoint += moveVector;
			mPlacePoint += moveVector;
		}

		public override eObj2DTypes typ { 	get{ return eObj2DTypes.caption;}}
		/// <summary>
		/// The text rectangle is dropped so it is recomputed for the transformed position on the
		/// next Draw.
		/// </summary>
		public override Obj2D TransCoordinates(Matrix43 matrix,D2DPartialGraphics partial)
		{
			VecXY origin = matrix.MultPoint2(mOriginPoint);
			VecXY place = matrix.MultPoint2(mPlacePoint);
			Obj2DCaption newObj = new Obj2DCaption(origin,
				place,
				mTexte,
				mFilterNumber);
			newObj.CopyBaseData(this);
			newObj.mTextRect = null;
			if(partial != null)newObj.partialGraphics = partial;
			return newObj;
		}
		public override string toolTipMask{ get{ return "Text-Beschr";}}
		/// <summary>
		/// Tests the leader and underline segments when they exist, otherwise the text bounding
		/// rectangle grown by tol on every side.
		/// </summary>
		public override ePickResults PickEdge(EqRay viewRay, double tol,
			ref EqRay L,ref VecXYZ P, ref EqPlane E, ref double dist)
		{
			// When the global line-picking flag is set, captions are never picked.
			if(Globals.mPickLines)return ePickResults.nothing;
			if(mShowConnectionLine && mDrawLines!=null)
			{
				
				foreach(MeasureLine m in mDrawLines)
				{
					P = new VecXYZ(VecXY.GetSounderPoint(m.mP1,m.mP2,new VecXY(viewRay.Org), out double s, ref dist));
					// s is the foot point position along the segment, so a hit must fall within
					// the segment length, padded by tol at both ends, and within tol of it.
					if(s > -tol && s < (m.mP1.GetDistanceTo(m.mP2)+ tol) )
					{
						if(dist < tol )
						{
							return ePickResults.solid;
						}
					}
				}
			}
			else
			{
				if(viewRay.Org.X + tol <= mTextRect.mPointMin.X){return ePickResults.nothing;}
				if(viewRay.Org.X - tol >= mTextRect.mPointMax.X){return ePickResults.nothing;}
				if(viewRay.Org.Y + tol <= mTextRect.mPointMin.Y){return ePickResults.nothing;}
				if(viewRay.Org.Y - tol >= mTextRect.mPointMax.Y){return ePickResults.nothing;}
				P = null;
				E = null;
				dist = 0;
				return ePickResults.solid;
			}
			return ePickResults.nothing;
		}
		/// <summary>
		/// A strict-inequality test on the place point alone; text and leader extent are ignored.
		/// </summary>
		public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
		{
			//nur der Ausgangspunkt wird betrachtet!
			if(this.mPlacePoint.X > x1 && this.mPlacePoint.X < x2 &&
				this.mPlacePoint.Y > y1 && this.mPlacePoint.Y < y2)
			{	return true;}
			return false;
		}

        /// <summary>
        /// Moves a copy by u and copies the display fields one by one; the text rectangle and lines
        /// are left to be built on the copy's first Draw.
        /// </summary>
        public override Obj2D GetTransformedClone(VecXY u)
        {
			Obj2DCaption  newObj;
            if (mOriginPoint != null)
            {
                newObj = new Obj2DCaption(mOriginPoint + u, mPlacePoint + u, mTexte, mFilterNumber);
            }
            else
            {
                newObj = new Obj2DCaption(null, mPlacePoint + u, mTexte, mFilterNumber);
            }
            
            newObj.mShowConnectionLine = mShowConnectionLine;
            newObj.mPartialRef = mPartialRef;
            newObj.mPartialItem = mPartialItem;
            newObj.mEdgeColor = mEdgeColor;
            newObj.mFillColor = mFillColor;
            newObj.mTreeID = mTreeID;
            newObj.mTextInd = mTextInd;
            newObj.mTextAng = mTextAng;
            newObj.mLineDist = mLineDist;
			return newObj;
        }
        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            // Reads m[0] as the rotation cosine and m[2]'s sign as the turning direction; a pure
            // 90-degree turn with m[0]=0 and positive m[2] adds 90 degrees to the text angle.
            double dAngle = mTextAng + Math.Sign(M.m[2]) * Math.Acos(M.m[0]) * 180 / Math.PI;

            Obj2DCaption newObj = new Obj2DCaption( M.GetTransformedVec(mOriginPoint),
                                                    M.GetTransformedVec(mPlacePoint),
                                                    mTexte,
                                                    mFilterNumber  );
            newObj.mTextAng = dAngle;
            newObj.mShowConnectionLine = mShowConnectionLine;
            newObj.mPartialRef = mPartialRef;
            newObj.mPartialItem = mPartialItem;
            newObj.mEdgeColor = mEdgeColor;
            newObj.mTreeID = mTreeID;
            newObj.mTextInd = mTextInd;
            newObj.mLineDist = mLineDist;
            return newObj;
        }

        /// <summary>
        /// With a leader, the box is the text rectangle joined with the box spanned by origin and
        /// place; otherwise it is the text rectangle alone.
        /// </summary>
        public override RectangleXY GetBox()
		{
			try
			{
				if(mShowConnectionLine && mOriginPoint!=null)
				{
					double minx,miny, maxx,maxy;
					if(mOriginPoint.X < mPlacePoint.X) { minx = mOriginPoint.X; maxx = mPlacePoint.X; }
					else {minx = mPlacePoint.X; maxx = mOriginPoint.X;}
					if(mOriginPoint.Y < mPlacePoint.Y) { miny = mOriginPoint.Y; maxy = mPlacePoint.Y; }
					else {miny = mPlacePoint.Y; maxy = mOriginPoint.Y;}
					RectangleXY bound = new RectangleXY(mTextRect);
					bound.Add(new RectangleXY(minx, miny, maxx, maxy));
					return bound;
				}
				else
				{
					return mTextRect;
				}
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
			return (new RectangleXY());
		}
		public override void OverrideDrawFormat(Object2DDrawFormat drF)
		{
			// Lines are cleared because a new font can change the underline length.
			mDrawLines = null;
			mFillColor = Color.FromArgb(drF.mLineColor);
			mEdgeColor = Color.FromArgb(drF.mLineColor);
			mTextInd = drF.miFont;
			mPenIndex = drF.miPenWidth;
			mPenStyle = drF.miPenStyle;
		}
		/// <summary>
		/// The caption is kept whole, as a clone, only if its text rectangle lies inside the clip
		/// window; it is never cut.
		/// </summary>
		public override Obj2DList Clip(VecXY clipMin,VecXY clipMax)
		{
			Obj2DList objs = new Obj2DList();
			try
			{

				if(mTextRect.IsInsideRectangle(clipMin, clipMax))
				{
					objs.Add(this.Clone());
				}
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
			return objs;
		}
		/// <summary>
		/// Returns a fresh copy of the lines, or an empty collection when none are set, so callers
		/// can change it freely.
		/// </summary>
		public  stringCollection Texte
		{
			get 
			{
				stringCollection coll = new stringCollection();
				if(mTexte == null)
					return coll;
				foreach(string s in mTexte)
					coll.Add(s);
				return coll;
			}
		}
		public double LineDist{ get { return mLineDist;}}
		public MeasureLineCollection DrawLines
		{
			get{return mDrawLines; }
			set{mDrawLines=value; }
		}
		public override stringCollection Text
		{
			get{return mTexte; }
			// Changing the text clears the lines, so the underline is rebuilt to the new line
			// length.
			set{mTexte=value; mDrawLines=null; }
		}
		public override void ResetDrawing()
		{
			base.ResetDrawing ();
			mDrawLines=null;
		}

		/// <summary>
		/// With a connection line, grip 0 sits at the underline's far end and grip -1 at the place
		/// point; this reads mDrawLines, so the caption must have been drawn first. Without one,
		/// grip 0 sits at the end of the text along its angle.
		/// </summary>
		public override Obj2DList CreateGrips()
		{
			Obj2DList coll = new Obj2DList();
			if(mShowConnectionLine)
			{
				coll.Add(new GripPoint(new VecXY( mDrawLines[mDrawLines.Count -1].mP2),this, 0));//Dehnen/Staucher
				coll.Add(new GripPoint(mPlacePoint, this, -1));//Referenzpunkt
			}
			else
			{
				double dAngRad = mTextAng * Math.PI / 180;
                double len = Texte.GetLineLength(mPartialRef.parent.theDevice, mTextInd);
				coll.Add(new GripPoint(new VecXY(mPlacePoint.X + Math.Cos(dAngRad) * len, mPlacePoint.Y + Math.Sin(dAngRad) * len), this, 0));//Dehnen/Staucher
			}
			return coll;
		}
		public override Obj2D GetGripReference(GripPoint grip)
		{
			Obj2DCaption grObj = new Obj2DCaption(mOriginPoint,new VecXY(mPlacePoint),this.Texte, mFilterNumber);
			grObj.CopyBaseData(this);
			// A negative indent binds the grip to the copy's place point object, so moving the
			// grip moves that point.
			if(grip.mIndent<0)
				grip.mPoint = grObj.mPlacePoint;
			return grObj;
		}
		/// <summary>
		/// Grip 0 turns the text: the new angle, in degrees, points from the place point to the
		/// grip. Resetting then forces the lines to be rebuilt.
		/// </summary>
		public override void TransformGripReference(GripPoint grip, VecXY Pos)
		{
			if(grip.mIndent == 0)
			{
                mTextAng = VecXY.ComputeLineAngle(grip.mPoint - mPlacePoint, bDegree: true);
			}
			ResetDrawing();
		}
	}

	public class Obj2DCross:Obj2D
	{
		VecXY	mPoint;
        /// <summary>
        /// Arm length in screen pixels, converted to world units at draw time, so the marker keeps
        /// a constant on-screen size at any zoom.
        /// </summary>
        int mSizeInPixel = 12;
		public Obj2DCross(VecXY point):base()
		{
			mPoint = new VecXY(point);
			mEdgeColor = Color.Red;
		}
		public Obj2DCross(VecXY point, int crossLengthInPixel) : base()
		{
			mPoint = new VecXY(point);
			mSizeInPixel = crossLengthInPixel;
			mEdgeColor = Color.Red;
		}
		public Obj2DCross(VecXY point, Color color):base()
		{
			mPoint = new VecXY(point);
			mEdgeColor = color;
		}
		public Obj2DCross(VecXY point, Color color, int crossLengthInPixel) : base()
		{
			mPoint = new VecXY(point);
			mSizeInPixel = crossLengthInPixel;
			mEdgeColor = color;
		}
		/// <summary>
		/// Only the point goes to the constructor; CopyBaseData then brings over the size and base
		/// data.
		/// </summary>
		public override Obj2D Clone()						{ Obj2DCross o = new Obj2DCross(mPoint); o.CopyBaseData(this);	return o; }
		public override void CopyBaseData( Obj2D baseObj)
		{
			base.CopyBaseData(baseObj);
			if(baseObj is Obj2DCross)
			{
				Obj2DCross source = (Obj2DCross)baseObj;
				// The point property returns a copy, so the two crosses do not share a point.
				mPoint = source.point;
				mSizeInPixel = source.sizeInPixel;
			}
		}




        /// <summary>
        /// Draws two diagonals through the point, each reaching the converted arm length from the
        /// centre in both axes.
        /// </summary>
        public override void Draw(Device2D dev)
        {


            double dCrossArmLen = dev.GetWorldDistance(mSizeInPixel);

            dev.DrawLine(mPoint.X - dCrossArmLen, mPoint.Y + dCrossArmLen, mPoint.X + dCrossArmLen, mPoint.Y - dCrossArmLen);
            dev.DrawLine(mPoint.X + dCrossArmLen, mPoint.Y + dCrossArmLen, mPoint.X - dCrossArmLen, mPoint.Y - dCrossArmLen);
        }
        public VecXY point
        {
            get { return new VecXY(mPoint); }
            set { mPoint = value; }
        }

        public int sizeInPixel
        {
            get { return mSizeInPixel; }
            set { mSizeInPixel = value; }
        }
    }
}
