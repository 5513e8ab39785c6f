/*
 * Defines drawable 2D shapes: an ellipse or circle (Circle2D), a circular arc built on it (Arc2D),
 * an open smooth curve through points (Curve2D) and two small markers (TriAngle2D, Cross2D). Each
 * shape maps its world coordinates to view coordinates through Device2D and draws with the
 * device's pen and brush. The shapes also answer picking, bounding-box and region queries, and
 * produce copies that are moved, matrix-transformed or carried into another partial graphics.
 * Editing uses grips: CreateGrips tags each GripPoint with an mIndent code, GetGripReference makes
 * a copy, and TransformGripReference reads that code and the grip's referenced object to change
 * radii or angles.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using BeaverDll.Common;

namespace BeaverDll.View2D
{
	[Serializable]
	public class Circle2D : Object2D
	{
		public VecXY mCenter;
		/// <summary>
		/// Horizontal semi-axis. mRadius2 is the vertical one. Draw, GetBox and the grips treat the
		/// two separately, so equal values give a circle; GetMaxPoint and the diagonal part of
		/// HasRegionIntersection read only mRadius.
		/// </summary>
		public double mRadius;
		public double mRadius2;
		/// <summary>
		/// Because the field is not serialized, a deserialized object has mSize 0 and takes the
		/// normal ellipse path in Draw.
		/// </summary>
		[NonSerialized()]
		private int mSize;//0 for normal circle, != 0 for small marker circle of this size
		/// <summary>
		/// Sets both radii to the same value, so the result is a true circle until a grip or
		/// mRadius2 changes it.
		/// </summary>
		public Circle2D(D2DPartialGraphics partGraph, Object2DDrawFormat drawFormat, VecXY center, double radius)
			: base(partGraph, drawFormat)
		{
			mCenter = center;
			mRadius = radius;
			mRadius2 = radius;

			mFilterNumber = 81032;
		}
		public Circle2D(D2DPartialGraphics partGraph, Object2DDrawFormat drawFormat, VecXY center, double radius1, double radius2)
			: base(partGraph, drawFormat)
		{
			mCenter = center;
			mRadius = radius1;
			mRadius2 = radius2;

			mFilterNumber = 81032;
		}
        /// <summary>
        /// Marker form: base gets null graphics and format, and both radii stay 0. Only mSize,
        /// mCenter and the edge color matter to Draw.
        /// </summary>
        public Circle2D(Color color,VecXY center,int size)
            :base(null,null)
		{
			mEdgeColor = color;
			mCenter = center;
			mSize = size;
        }

		public override void Draw(Device2D dev)
		{
			// A marker has a fixed pixel size that ignores zoom and radii. Size 3 at view point
			// (100,50) gives a 6 by 6 outline starting at (97,47), with no fill.
			if(mSize != 0){
				Point marker = dev.GetViewPoint(mCenter);
				dev.graph.DrawEllipse(dev.pen, marker.X - mSize, marker.Y - mSize, 2 * mSize, 2 * mSize);
				return;
			}
			// Each radius is converted to a view distance separately, so unequal radii draw an
			// ellipse.
			Point center = dev.GetViewPoint(mCenter);
			float radiusX = dev.GetViewDistance(mRadius);
			float radiusY = dev.GetViewDistance(mRadius2);
			if(dev.brush is TextureBrush){
				TextureBrush texture = (TextureBrush)dev.brush;
				// Hatch styles above 52 are drawn as vector paths. The texture brush is disposed
				// and dev.brush is left as a solid brush of mFillColor. The ellipse is filled with
				// it, clipped to the ellipse, and the hatch lines are then stroked with the pen.
				if(mHatchStyle > 52){
					if(texture != null)
						texture.Dispose();
					dev.brush = new SolidBrush(mFillColor);
					RectangleXY box = GetBox();
					// Corner of the box with the smallest X and largest Y. The hatch path is built
					// from (0,0) and moved there by the translation-only matrix below.
					PointF origin = dev.GetViewPointF(box.centerPt.X - box.Width * 0.5, box.centerPt.Y + box.Height * 0.5);
					GraphicsPath hatchPath = FreeHatch.GetFreeHatchPath(dev.GetViewDistance(box.Width), dev.GetViewDistance(box.Height), dev.graph, (eFreeHatches)mHatchStyle, 1f);
					hatchPath.Transform(new System.Drawing.Drawing2D.Matrix(1f, 0f, 0f, 1f, origin.X, origin.Y));
					dev.graph.FillEllipse(dev.brush, center.X - radiusX, center.Y - radiusY, 2f * radiusX, 2f * radiusY);
					GraphicsPath clipPath = new GraphicsPath();
					clipPath.AddEllipse(center.X - radiusX, center.Y - radiusY, 2f * radiusX, 2f * radiusY);
					dev.graph.SetClip(clipPath);
					dev.graph.DrawPath(dev.pen, hatchPath);
					// ResetClip leaves the Graphics with no clip region, not whatever region it
					// had before the call.
					dev.graph.ResetClip();
					hatchPath.Dispose();
				}else{
					// The file name is the part after the last backslash; with no backslash
					// LastIndexOf gives -1 and the first character is tested. A leading '@' means
					// the image is stretched to the circle's height.
					if(mHatchName[mHatchName.LastIndexOf('\\') + 1] == '@'){
						// The image is scaled so its height matches the view diameter 2·mRadius. A
						// view diameter of 200 px with a 50 px image gives scale 4.
						float imageScale = dev.GetViewDistance(mRadius * 2) / (float)texture.Image.Height;
						texture.ScaleTransform(imageScale, imageScale);
						// The texture is then shifted, after scaling because of
						// MatrixOrder.Append, to the view point with world X 0 and world Y one
						// radius below the center.
						Point top = dev.GetViewPoint(0.0, mCenter.Y - mRadius);
						texture.TranslateTransform(top.X, top.Y, MatrixOrder.Append);
					}else{
						float scale;
						// ScaleTransform multiplies onto the brush's current transform, so the
						// result depends on that transform when Draw is reached. Printing and
						// screen use different scale formulas.
						if(dev.mIsPrint)
							scale = dev.graph.DpiY / texture.Image.Height;
						else
							scale = (float)dev.mZoomFactor * 0.02541045f / dev.graph.DpiY;
						texture.ScaleTransform(scale, scale);
					}
					dev.graph.FillEllipse(dev.brush, center.X - radiusX, center.Y - radiusY, 2f * radiusX, 2f * radiusY);
				}
			}else{
				dev.graph.FillEllipse(dev.brush, center.X - radiusX, center.Y - radiusY, 2f * radiusX, 2f * radiusY);
			}
			// Every non-marker branch ends by stroking the outline over the fill.
			dev.graph.DrawEllipse(dev.pen, center.X - radiusX, center.Y - radiusY, 2f * radiusX, 2f * radiusY);
		}
		/// <summary>
		/// Outline only, with no fill or hatch, and no marker branch.
		/// </summary>
		public override void DrawInactive(Device2D dev)
		{
			Point center = dev.GetViewPoint(mCenter);
			float radiusX = dev.GetViewDistance(mRadius);
			float radiusY = dev.GetViewDistance(mRadius2);
			dev.graph.DrawEllipse(dev.pen, center.X - radiusX, center.Y - radiusY, 2f * radiusX, 2f * radiusY);
		}
		public override void DrawBox(Device2D dev)
		{
			Point center = dev.GetViewPoint(mCenter);
			float radiusX = dev.GetViewDistance(mRadius);
			float radiusY = dev.GetViewDistance(mRadius2);
			dev.graph.DrawEllipse(dev.pen, center.X - radiusX, center.Y - radiusY, 2f * radiusX, 2f * radiusY);
		}
		/// <summary>
		/// When Globals.mPickLines is set, a pick within tol of the center wins first and returns
		/// an empty edge. Otherwise the pick is moved onto the outline along the ray from the
		/// center.
		/// </summary>
		public override ePickResults PickEdge(EqRay viewRay, double tol, ref EqRay edge, ref VecXYZ sounder, ref EqPlane plane, ref double dist)
		{
			if(Globals.mPickLines){
				dist = mCenter.GetDistanceTo(viewRay.Org);
				if(dist < tol){
					edge = new EqRay();
					plane = new EqPlane(viewRay.Org, viewRay.Dir);
					sounder = new VecXYZ(mCenter);
					return ePickResults.center_Circle;
				}
			}
			VecXY onEdge = new VecXY(viewRay.Org.X - mCenter.X, viewRay.Org.Y - mCenter.Y);
			onEdge.Normalize();
			// For an ellipse, r is its polar radius in the pick direction: with radii 2 and 1 and
			// direction (1,0), r = 1/√(1−0.75) = 2.
			if(mRadius == mRadius2){
				onEdge.X = mCenter.X + mRadius * onEdge.X;
				onEdge.Y = mCenter.Y + mRadius * onEdge.Y;
			}else{
				double r;
				if(mRadius2 < mRadius)
					r = mRadius2 / Math.Sqrt(1.0 - (1.0 - mRadius2 * mRadius2 / (mRadius * mRadius)) * onEdge.X * onEdge.X);
				else
					r = mRadius / Math.Sqrt(1.0 - (1.0 - mRadius * mRadius / (mRadius2 * mRadius2)) * onEdge.Y * onEdge.Y);
				onEdge.X = mCenter.X + onEdge.X * r;
				onEdge.Y = mCenter.Y + onEdge.Y * r;
			}
			// The distance is measured to that radial point, which on an ellipse is not in general
			// the nearest outline point.
			dist = onEdge.GetDistanceTo(viewRay.Org);
			if(dist < tol){
				// The returned edge carries the center and mRadius only.
				edge = new EqRay(mCenter.X, mCenter.Y, mRadius, 0.0);
				plane = new EqPlane(viewRay.Org, viewRay.Dir);
				sounder = new VecXYZ(onEdge);
				return ePickResults.edge;
			}
			return ePickResults.nothing;
		}
		/// <summary>
		/// The constructor copies mRadius into both radii, so mRadius2 must be set afterward.
		/// </summary>
		public override Obj2D Clone()
		{
			Circle2D circle = new Circle2D(mPartialRef, DrawFormat, mCenter, mRadius);
			circle.mRadius2 = mRadius2;

			circle.CopyBaseData(this);

			return circle;
		}
		public override Obj2D GetTransformedClone(VecXY u)
		{
			Circle2D circle = new Circle2D(mPartialRef, DrawFormat, mCenter + u, mRadius);
			circle.mRadius2 = mRadius2;

			circle.CopyBaseData(this);

			return circle;
		}
		/// <summary>
		/// Only the center passes through M. The radii are kept, so a scale in M leaves the size
		/// unchanged.
		/// </summary>
		public override Obj2D GetTransformedClone(Matrix32 M)
		{
			Circle2D circle = new Circle2D(mPartialRef, DrawFormat, M.GetTransformedVec(mCenter), mRadius);
			circle.mRadius2 = mRadius2;

			circle.CopyBaseData(this);

			return circle;
		}
		/// <summary>
		/// Both radii are multiplied by the same matrix element mat[8], and the copy belongs to pGr
		/// instead of mPartialRef.
		/// </summary>
		public override Obj2D TransCoordinates(Matrix43 mat, D2DPartialGraphics pGr)
		{
			Circle2D circle = new Circle2D(pGr, DrawFormat, mat.MultPoint2(mCenter), mRadius * mat[8], mRadius2 * mat[8]);
			circle.CopyBaseData(this);
			return circle;
		}
		public override RectangleXY GetBox()
		{
			// The box is centered on mCenter; Draw reads it back through centerPt, Width and
			// Height.
			return new RectangleXY(mCenter, mRadius * 2, mRadius2 * 2);
		}
		/// <summary>
		/// First checks whether any of the four axis extremes lies strictly inside the open region
		/// x1&lt;x&lt;x2, y1&lt;y&lt;y2. For a unit circle at the origin and region x 0.5..2, y
		/// −1..1, the right point (1,0) returns true.
		/// </summary>
		public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
		{
			VecXY left = new VecXY(mCenter.X - mRadius, mCenter.Y);
			VecXY bottom = new VecXY(mCenter.X, mCenter.Y - mRadius2);
			VecXY right = new VecXY(mCenter.X + mRadius, mCenter.Y);
			VecXY top = new VecXY(mCenter.X, mCenter.Y + mRadius2);
			if(left.X > x1 && left.X < x2 && left.Y > y1 && left.Y < y2)
				return true;
			if(bottom.X > x1 && bottom.X < x2 && bottom.Y > y1 && bottom.Y < y2)
				return true;
			if(right.X > x1 && right.X < x2 && right.Y > y1 && right.Y < y2)
				return true;
			if(top.X > x1 && top.X < x2 && top.Y > y1 && top.Y < y2)
				return true;

			VecXY lowerLeft = new VecXY(x1, y1);
			VecXY upperRight = new VecXY(x2, y2);
			VecXY lowerRight = new VecXY(x2, y1);
			VecXY upperLeft = new VecXY(x1, y2);

			// Otherwise the region's diagonals are tested against a circle of mRadius, and
			// mRadius2 is not used. A first diagonal that misses or only touches goes on to the
			// second.
			VecXY dir = upperRight - lowerLeft;
			VecXY[] hits = VecXY.GetInterPoint_Circle_Line(mCenter, lowerLeft, dir, mRadius);
			// Hits come from the full diagonal vector. Normalizing afterward does not change the
			// signs of the dot tests below.
			dir.Normalize();
			// A positive dot from lowerLeft and a negative dot from upperRight put the hit
			// strictly between the two corners.
			if(hits.Length >= 2 && VecXY.Dot(dir, hits[0] - lowerLeft) > 0 && VecXY.Dot(dir, hits[0] - upperRight) < 0)
				return true;
			if(hits.Length >= 2 && VecXY.Dot(dir, hits[1] - lowerLeft) > 0 && VecXY.Dot(dir, hits[1] - upperRight) < 0)
				return true;

			dir = upperLeft - lowerRight;
			hits = VecXY.GetInterPoint_Circle_Line(mCenter, lowerRight, dir, mRadius);
			if(hits.Length < 2)
				return false;
			dir.Normalize();
			if(VecXY.Dot(dir, hits[0] - lowerRight) > 0 && VecXY.Dot(dir, hits[0] - upperLeft) < 0)
				return true;
			if(VecXY.Dot(dir, hits[1] - lowerRight) > 0 && VecXY.Dot(dir, hits[1] - upperLeft) < 0)
				return true;
			return false;
		}
		/// <summary>
		/// There is no partial clipping. The whole circle is copied only when its box lies inside
		/// the rectangle a–b; otherwise the list is empty. An exception is logged and the list
		/// built so far is returned.
		/// </summary>
		public override Obj2DList Clip(VecXY a, VecXY b)
		{
			Obj2DList list = new Obj2DList();
			try{
				if(GetBox().IsInsideRectangle(a, b))
					list.Add(Clone());
			}catch(Exception ex){
				Globals.AddError(ex);
			}
			return list;
		}
		public override Obj2DList CreateGrips()
		{
			Obj2DList grips = new Obj2DList();
			// Corner grips sit at 45° on the outline. Radius 2 gives offset (1.414, 1.414), which
			// lies on the circle because 1.414² + 1.414² = 4.
			double dx = 0.5 * mRadius * Math.Sqrt(2.0);
			double dy = 0.5 * mRadius2 * Math.Sqrt(2.0);
			grips.Add(new GripPoint(new VecXY(-dx, -dy), this, -1));
			grips.Add(new GripPoint(new VecXY(dx, -dy), this, -1));
			grips.Add(new GripPoint(new VecXY(dx, dy), this, -1));
			grips.Add(new GripPoint(new VecXY(-dx, dy), this, -1));
			// Side grips carry mIndent 1 (top and bottom, which drive mRadius2) or 0 (left and
			// right, which drive mRadius). Corner grips carry −1.
			grips.Add(new GripPoint(new VecXY(0.0, -mRadius2), this, 1));
			grips.Add(new GripPoint(new VecXY(mRadius, 0.0), this, 0));
			grips.Add(new GripPoint(new VecXY(0.0, mRadius2), this, 1));
			grips.Add(new GripPoint(new VecXY(-mRadius, 0.0), this, 0));
			// Offsets are built around the origin and moved to the center here.
			foreach(GripPoint grip in grips){
				grip.mPoint.X += mCenter.X;
				grip.mPoint.Y += mCenter.Y;
			}
			return grips;
		}
		public override Obj2D GetGripReference(GripPoint grip)
		{
			Circle2D circle = new Circle2D(mPartialRef, DrawFormat,new VecXY(mCenter),mRadius);
			circle.mRadius2 = mRadius2;

			circle.CopyBaseData(this);
			
			return circle;
		}
		/// <summary>
		/// A side grip changes only one radius, so dragging a side grip of a circle turns it into
		/// an ellipse. A corner grip on a circle keeps both radii equal.
		/// </summary>
		public override void TransformGripReference(GripPoint grip,VecXY Pos)
		{
			if(grip.mIndent<0){
				if(mRadius == mRadius2){
					mRadius = grip.mPoint.GetDistanceTo(mCenter);
					mRadius2 = mRadius;
				}else{
					Circle2D circle = (Circle2D)grip.mObjRef;
					VecXY dif = grip.mPoint - circle.mCenter;
					// Ellipse corners keep the snapshot's aspect ratio: a 2 by 1 snapshot dragged
					// to offset (3, 1) gives radii 3 and 1.5. The comparison uses the absolute
					// offsets.
					if(Math.Abs(dif.X) > Math.Abs(dif.Y))
					{
						mRadius = Math.Abs(dif.X);
						mRadius2 = circle.mRadius2 * Math.Abs(dif.X) / circle.mRadius;
					}
					else
					{
						mRadius2 = Math.Abs(dif.Y);
						mRadius = circle.mRadius * Math.Abs(dif.Y) / circle.mRadius2;
					}
				}
			}else if(grip.mIndent == 0){
				mRadius = grip.mPoint.GetDistanceTo(mCenter);
			}else{
				mRadius2 = grip.mPoint.GetDistanceTo(mCenter);
			}
		}
		/// <summary>
		/// Searches only the four axis points at distance mRadius and keeps the one farthest from
		/// R; ties keep the earlier point. For center (0,0), radius 1 and R (5,0), the left point
		/// (−1,0) wins with distance 6. Always returns true.
		/// </summary>
		public override bool GetMaxPoint(VecXY R, ref VecXY P, ref double dis)
		{
			P = new VecXY(mCenter.X - mRadius, mCenter.Y);
			dis = R.GetDistanceTo(P);
			VecXY candidate = new VecXY(mCenter.X, mCenter.Y - mRadius);
			double d = R.GetDistanceTo(candidate);
			if(dis < d){
				P = candidate;
				dis = d;
			}
			candidate = new VecXY(mCenter.X + mRadius, mCenter.Y);
			d = R.GetDistanceTo(candidate);
			if(dis < d){
				P = candidate;
				dis = d;
			}
			candidate = new VecXY(mCenter.X, mCenter.Y + mRadius);
			d = R.GetDistanceTo(candidate);
			if(dis < d){
				P = candidate;
				dis = d;
			}
			return true;
		}
	}
	[Serializable]
	public class Arc2D : Circle2D
	{
		/// <summary>
		/// Draw negates both angles and converts them to degrees for Device2D.DrawArc, so a start
		/// of π/2 becomes −90. The sign of the sweep gives the direction used by GetBox, picking
		/// and the grips.
		/// </summary>
		public double	mStartAngle;	//in rad
		public double	mSweepAngle;	//in rad
		/// <summary>
		/// The circle constructor sets mRadius2 equal to radius. The arc code reads only mRadius.
		/// </summary>
		public Arc2D(D2DPartialGraphics partGraph,Object2DDrawFormat drawFormat, VecXY center,double radius,double startAngle,double sweepAngle)
			: base(partGraph,drawFormat,center,radius)
		{
			mStartAngle = startAngle;
			mSweepAngle = sweepAngle;
			
			mFilterNumber = 81037;
		}
		public override void Draw(Device2D dev)
		{
			dev.DrawArc(mCenter, mRadius, -mStartAngle / Math.PI * 180.0, -mSweepAngle / Math.PI * 180.0);
		}
		public override void DrawInactive(Device2D dev)
		{
			dev.DrawArc(mCenter, mRadius, -mStartAngle / Math.PI * 180.0, -mSweepAngle / Math.PI * 180.0);
		}

		public override void DrawBox(Device2D dev)
		{
			Draw(dev);
		}

		public override ePickResults PickEdge(EqRay viewRay, double tol, ref EqRay edge, ref VecXYZ sounder, ref EqPlane plane, ref double dist)
		{
			// Unlike the circle, a pick near the center is checked without regard to
			// Globals.mPickLines.
			VecXY pick = new VecXY(viewRay.Org);
			dist = mCenter.GetDistanceTo(pick);
			if(dist < tol){
				edge = new EqRay();
				plane = new EqPlane(viewRay.Org, viewRay.Dir);
				sounder = new VecXYZ(mCenter);
				return ePickResults.center_Circle;
			}
			VecXY onEdge = mCenter + VecXY.Normalize(pick - mCenter) * mRadius;
			dist = onEdge.GetDistanceTo(pick);
			if(dist < tol){
				VecXY start = new VecXY(mCenter.X + Math.Cos(mStartAngle) * mRadius, mCenter.Y + Math.Sin(mStartAngle) * mRadius);
				VecXY end = new VecXY(mCenter.X + Math.Cos(mStartAngle + mSweepAngle) * mRadius, mCenter.Y + Math.Sin(mStartAngle + mSweepAngle) * mRadius);
				// The chord normal, flipped by the sweep sign, points from the arc across the
				// chord. For center 0, radius 1, start 0 and sweep π/2 it is (−1,−1)/√2. The point
				// (0.707,0.707) gives −0.29 and is accepted; (−0.707,−0.707) gives 1.71 and is
				// rejected as outside the sweep.
				VecXY chordNormal = VecXY.Normalize((start.Y - end.Y) * Math.Sign(mSweepAngle), (end.X - start.X) * Math.Sign(mSweepAngle));
				if(VecXY.Dot(pick - start, chordNormal) < tol){
					// Near either endpoint the edge is returned as the chord from start to end,
					// not as the circle.
					if(start.GetDistanceTo(onEdge) < tol || end.GetDistanceTo(onEdge) < tol)
						edge = new EqRay(start, end);
					else
						edge = new EqRay(mCenter.X, mCenter.Y, mRadius, 0.0);
					plane = new EqPlane(viewRay.Org, viewRay.Dir);
					sounder = new VecXYZ(onEdge);
					return ePickResults.edge;
				}
			}
			return ePickResults.nothing;
		}
		public override Obj2D Clone()
		{
			Arc2D arc = new Arc2D(mPartialRef, DrawFormat, mCenter, mRadius, mStartAngle, mSweepAngle);
			arc.CopyBaseData(this);
			return arc;
		}
		public override Obj2D GetTransformedClone(VecXY u)
		{
			Arc2D arc = new Arc2D(mPartialRef, DrawFormat, mCenter + u, mRadius, mStartAngle, mSweepAngle);
			arc.CopyBaseData(this);
			return arc;
		}
		public override Obj2D GetTransformedClone(Matrix32 M)
		{
			VecXY center = M.GetTransformedVec(mCenter);
			VecXY startDir = new VecXY(Math.Cos(mStartAngle), Math.Sin(mStartAngle));
			Arc2D arc;
			// A negative determinant means M mirrors. The new start is the direction of the
			// transformed start vector, and the sweep is reversed.
			if(M.m[0] * M.m[3] - M.m[1] * M.m[2] < 0){
				arc = new Arc2D(mPartialRef, DrawFormat, center, mRadius, VecXY.ComputeLineAngle(M.MultVec(startDir), false), -mSweepAngle);
			}else{
				// Rounding can push the dot product just past ±1, where Math.Acos returns NaN,
				// hence the clamp. The sign of M.m[2] chooses the direction of the angle change.
				// The radius is not changed in either branch.
				double cos = VecXY.Dot(startDir, new Matrix32(M.m[0], M.m[2], M.m[1], M.m[3], 0.0, 0.0).GetTransformedVec(startDir));
				if(cos < -1.0)
					cos = -1.0;
				else if(cos > 1.0)
					cos = 1.0;
				arc = new Arc2D(mPartialRef, DrawFormat, center, mRadius, mStartAngle + Math.Acos(cos) * Math.Sign(M.m[2]), mSweepAngle);
			}
			arc.CopyBaseData(this);
			return arc;
		}
		public override Obj2D TransCoordinates(Matrix43 mat, D2DPartialGraphics pGr)
		{
			VecXY center = mat.MultPoint2(mCenter);
			// The new radius is the transformed length of the (mRadius,0) offset. The angles are
			// kept.
			double radius = (mat.MultPoint2(mCenter + new VecXY(mRadius, 0.0)) - center).Length();
			Arc2D arc = new Arc2D(pGr, DrawFormat, center, radius, mStartAngle, mSweepAngle);
			arc.CopyBaseData(this);
			return arc;
		}
		public override RectangleXY GetBox()
		{
			// A full turn uses the full circle's box. Otherwise start, end, midpoint and every axis
			// extreme inside the sweep bound it: center 0, radius 1, start 0 and sweep π/2 give
			// (0,0) to (1,1).
			if(Math.Abs(mSweepAngle) >= 2 * Math.PI)
				return new RectangleXY(mCenter, mRadius * 2, mRadius * 2);
			VecXY start = mCenter + new VecXY(Math.Cos(mStartAngle) * mRadius, Math.Sin(mStartAngle) * mRadius);
			double angle = mStartAngle + mSweepAngle;
			VecXY end = mCenter + new VecXY(Math.Cos(angle) * mRadius, Math.Sin(angle) * mRadius);
			angle = mStartAngle + mSweepAngle * 0.5;
			VecXY middle = mCenter + new VecXY(Math.Cos(angle) * mRadius, Math.Sin(angle) * mRadius);
			double minX = Math.Min(Math.Min(start.X, end.X), middle.X), minY = Math.Min(Math.Min(start.Y, end.Y), middle.Y);
			double maxX = Math.Max(Math.Max(start.X, end.X), middle.X), maxY = Math.Max(Math.Max(start.Y, end.Y), middle.Y);
			// Visits each multiple of π/2 from the first one at or above low up to, but not
			// including, low+|sweep|. Start π/4 with sweep π adds the angles π/2 and π, so (0,1)
			// and (−1,0) widen the box.
			double low = Math.Min(mStartAngle, mStartAngle + mSweepAngle);
			for(double k = Math.Ceiling(low / (Math.PI * 0.5)); k * Math.PI * 0.5 < low + Math.Abs(mSweepAngle); k++){
				double x = mCenter.X + Math.Cos(k * Math.PI * 0.5) * mRadius;
				double y = mCenter.Y + Math.Sin(k * Math.PI * 0.5) * mRadius;
				minX = Math.Min(minX, x);
				minY = Math.Min(minY, y);
				maxX = Math.Max(maxX, x);
				maxY = Math.Max(maxY, y);
			}
			return new RectangleXY(minX, minY, maxX, maxY);
		}
		/// <summary>
		/// Only the two endpoints are tested, and each must lie strictly inside the open region.
		/// </summary>
		public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
		{
			VecXY start = new VecXY(mCenter.X + Math.Cos(mStartAngle) * mRadius, mCenter.Y + Math.Sin(mStartAngle) * mRadius);
			VecXY end = new VecXY(mCenter.X + Math.Cos(mStartAngle + mSweepAngle) * mRadius, mCenter.Y + Math.Sin(mStartAngle + mSweepAngle) * mRadius);
			if(start.X > x1 && start.X < x2 && start.Y > y1 && start.Y < y2)
				return true;
			if(end.X > x1 && end.X < x2 && end.Y > y1 && end.Y < y2)
				return true;
			return false;
		}
		public override Obj2DList CreateGrips()
		{
			Obj2DList grips = new Obj2DList();
			// Grip codes are −1 for the center, 1 for the start, 2 for the end and 0 for the
			// midpoint. TransformGripReference uses these codes.
			grips.Add(new GripPoint(mCenter, this, -1));
			double angle = mStartAngle;
			VecXY pt = new VecXY(Math.Cos(angle) * mRadius + mCenter.X, Math.Sin(angle) * mRadius + mCenter.Y);
			grips.Add(new GripPoint(pt, this, 1));
			angle = mStartAngle + mSweepAngle;
			pt = new VecXY(Math.Cos(angle) * mRadius + mCenter.X, Math.Sin(angle) * mRadius + mCenter.Y);
			grips.Add(new GripPoint(pt, this, 2));
			angle = mStartAngle + mSweepAngle * 0.5;
			pt = new VecXY(Math.Cos(angle) * mRadius + mCenter.X, Math.Sin(angle) * mRadius + mCenter.Y);
			grips.Add(new GripPoint(pt, this, 0));
			return grips;
		}
		public override Obj2D GetGripReference(GripPoint grip)
		{
			Arc2D arc = new Arc2D(mPartialRef, DrawFormat, new VecXY(mCenter), mRadius, mStartAngle, mSweepAngle);
			// For the center grip, grip.mPoint is set to the copy's mCenter.
			if(grip.mIndent < 0)
				grip.mPoint = arc.mCenter;
			return arc;
		}

		public override void TransformGripReference(GripPoint grip, VecXY Pos)
		{
			Arc2D arc = (Arc2D)grip.mObjRef;
			if(grip.mIndent < 0){
				// The radius becomes the distance from the grip point to the reference arc's start
				// point. With reference center (0,0), radius 2 and start 0, that point is (2,0); a
				// grip at (1,0) gives radius 1.
				mRadius = grip.mPoint.GetDistanceTo(new VecXY(Math.Cos(mStartAngle) * arc.mRadius + arc.mCenter.X, Math.Sin(mStartAngle) * arc.mRadius + arc.mCenter.Y));
			}else if(grip.mIndent == 0){
				mRadius = grip.mPoint.GetDistanceTo(mCenter);
			}else if(grip.mIndent == 1){
				// Moving the start keeps the reference end angle. A reference arc with start 0 and
				// sweep π/2, and a new start of 3π/4, gives −π/4; the sign differs, so 2π is added
				// and the sweep becomes 7π/4. A sweep of exactly 0 has sign 0 and also gets the
				// 2π.
				mStartAngle = VecXY.ComputeLineAngle(grip.mPoint - mCenter, false);
				mSweepAngle = arc.mStartAngle + arc.mSweepAngle - mStartAngle;
				if(Math.Sign(mSweepAngle) != Math.Sign(arc.mSweepAngle))
					mSweepAngle += 2 * Math.PI * Math.Sign(arc.mSweepAngle);
			}else{
				// Moving the end keeps mStartAngle, with the same sign correction.
				mSweepAngle = VecXY.ComputeLineAngle(grip.mPoint - mCenter, false) - mStartAngle;
				if(Math.Sign(mSweepAngle) != Math.Sign(arc.mSweepAngle))
					mSweepAngle += 2 * Math.PI * Math.Sign(arc.mSweepAngle);
			}
		}
		/// <summary>
		/// Picks the farthest of start, end and midpoint from R. Axis extremes inside the sweep are
		/// not considered. Always returns true.
		/// </summary>
		public override bool GetMaxPoint(VecXY R, ref VecXY P, ref double dis)
		{
			P = new VecXY(mCenter.X + mRadius * Math.Cos(mStartAngle), mCenter.Y + mRadius * Math.Sin(mStartAngle));
			dis = R.GetDistanceTo(P);
			VecXY candidate = new VecXY(mCenter.X + mRadius * Math.Cos(mStartAngle + mSweepAngle), mCenter.Y + mRadius * Math.Sin(mStartAngle + mSweepAngle));
			double d = R.GetDistanceTo(candidate);
			if(dis < d){
				P = candidate;
				dis = d;
			}
			candidate = new VecXY(mCenter.X + mRadius * Math.Cos(mStartAngle + 0.5 * mSweepAngle), mCenter.Y + mRadius * Math.Sin(mStartAngle + 0.5 * mSweepAngle));
			d = R.GetDistanceTo(candidate);
			if(dis < d){
				P = candidate;
				dis = d;
			}
			return true;
		}
	}
	[Serializable]
	public class Curve2D : Polygon2D
	{
		public Curve2D(D2DPartialGraphics partGraph, Object2DDrawFormat drawFormat, VecXY[] points)
			: base(partGraph,drawFormat,points)
		{
			mFilterNumber = 81039;
		}
		public override void Draw(Device2D dev)
		{
			// Points are rounded to integer view points, then drawn as an open cardinal spline
			// with tension 0.37.
			Point[] viewPoints = new Point[mPoints.Length];
			for(int i = 0; i != mPoints.Length; i++)
				viewPoints[i] = dev.GetViewPoint(mPoints[i]);
			dev.graph.DrawCurve(dev.pen, viewPoints, 0.37f);
		}
		public override void DrawBox(Device2D dev)
		{
			Draw(dev);
		}
		public override Obj2D Clone()
		{
			Curve2D curve = new Curve2D(mPartialRef, DrawFormat, mPoints);
			curve.CopyBaseData(this);
			return curve;
		}
		public override Obj2D GetTransformedClone(VecXY u)
		{
			VecXY[] points = new VecXY[mPoints.Length];
			for(int i = 0; i != points.Length; i++)
				points[i] = new VecXY(mPoints[i].X + u.X, mPoints[i].Y + u.Y);
			Curve2D curve = new Curve2D(mPartialRef, DrawFormat, points);
			curve.CopyBaseData(this);
			return curve;
		}
		public override Obj2D GetTransformedClone(Matrix32 M)
		{
			VecXY[] points = new VecXY[mPoints.Length];
			for(int i = 0; i != points.Length; i++)
				points[i] = M.GetTransformedVec(mPoints[i]);
			Curve2D curve = new Curve2D(mPartialRef, DrawFormat, points);
			curve.CopyBaseData(this);
			return curve;
		}
		public override Obj2D TransCoordinates(Matrix43 mat, D2DPartialGraphics pGr)
		{
			VecXY[] points = new VecXY[mPoints.Length];
			int i = 0;
			foreach(VecXY pt in mPoints)
				points[i++] = mat.MultPoint2(pt);
			Curve2D curve = new Curve2D(pGr, DrawFormat, points);
			curve.CopyBaseData(this);
			return curve;
		}
		public override Obj2DList CreateGrips()
		{
			Obj2DList grips = new Obj2DList();
			int index = 0;
			// Each grip's mIndent is its point's index, which GetGripReference uses to index
			// mPoints.
			foreach(VecXY pt in mPoints)
				grips.Add(new GripPoint(pt, this, index++));
			return grips;
		}

		public override Obj2D GetGripReference(GripPoint grip)
		{
			// Array.Clone copies the array but not its elements. Only the dragged entry is
			// replaced with a new VecXY, and grip.mPoint is pointed at that entry of the copy.
			Curve2D curve = new Curve2D(mPartialRef, DrawFormat, (VecXY[])mPoints.Clone());
			curve.CopyBaseData(this);
			curve.mPoints[grip.mIndent] = new VecXY(mPoints[grip.mIndent]);
			grip.mPoint = curve.mPoints[grip.mIndent];
			return curve;
		}
	}

	[Serializable]
	public class TriAngle2D : Obj2D
	{
		private VecXY mCenter;
		private Matrix32 mMatrix;
		private int mSize;
		public TriAngle2D(Color color,VecXY center,int size)
		{
			mEdgeColor = color;
			mFillColor = color;
			mCenter = center;
			mSize = size;
        }
        public TriAngle2D(Color color,VecXY center,Matrix32 mat,int size)
		{
			mCenter = center;
			mMatrix = mat;
			mSize = size;
			mEdgeColor = color;
			mFillColor = color;
		}

		public override void Draw(Device2D dev)
		{
			// Without a matrix, an upright outline triangle is drawn. mSize is in pixels and
			// scaled by 1.4 and truncated first, so 3 becomes 4. Its vertices lie on a circle of
			// that world radius around the center, with the apex above.
			if(mMatrix == null){
				double length = dev.GetWorldDistance((int)(mSize * 1.4));
				double cos30 = Math.Cos(Math.PI / 6);
				dev.DrawPoly(new VecXY[]{
					new VecXY(mCenter.X - length * cos30, mCenter.Y - length / 2),
					new VecXY(mCenter.X, mCenter.Y + length),
					new VecXY(mCenter.X + length * cos30, mCenter.Y - length / 2)});
				return;
			}
			double size;
			// A negative mSize selects a fixed world size of 0.0015; both copy methods below pass
			// −1.
			if(mSize < 0)
				size = 0.0015;
			else
				size = dev.GetWorldDistance(mSize);
			// With a matrix, a filled arrowhead has its tip at mCenter. Its base lies 4·size back
			// along the matrix-mapped offsets and is 2·size wide.
			dev.DrawAndFillPoly(new VecXY[]{
				mCenter + mMatrix.MultNormal(-4 * size, size),
				mCenter,
				mCenter + mMatrix.MultNormal(-4 * size, -size)});
		}
		public override Obj2D TransCoordinates(Matrix43 mat, D2DPartialGraphics pGr)
		{
			// The matrix is carried over unchanged; only the center is mapped through mat.
			TriAngle2D triangle = new TriAngle2D(mEdgeColor, mat.MultPoint2(mCenter), mMatrix, -1);
			triangle.CopyBaseData(this);
			return triangle;
		}
		public override Obj2D GetTransformedClone(VecXY u)
		{
			TriAngle2D triangle = new TriAngle2D(mEdgeColor, mCenter + u, mMatrix, -1);
			triangle.CopyBaseData(this);
			return triangle;
		}
	}

	public class Cross2D : Obj2D
	{
		private VecXY mCenter;
		private int mSize;
		public Cross2D(Color color,VecXY center,int size)
		{
			mEdgeColor = color;
			mCenter = center;
			mSize = size;
        }
		public override void Draw(Device2D dev)
		{
			// Two diagonals meet at mCenter, each reaching mSize pixels, converted to world units,
			// in X and Y. The second line runs from (cx+h, cy−h) to (cx−h, cy+h).
			double half = dev.GetWorldDistance(mSize);
			dev.DrawLine(mCenter - new VecXY(half, half), mCenter + new VecXY(half, half));
			dev.DrawLine(mCenter - new VecXY(-half, half), mCenter + new VecXY(-half, half));
		}
	}
}
