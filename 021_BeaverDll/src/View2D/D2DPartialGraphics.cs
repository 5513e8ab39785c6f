/*
 * Describes one partial drawing area of a D2DMultyGraphics page: its rectangle on the page in
 * meters, the world extent of its objects, and a world-to-view transform with its inverse.
 * SetOrigin and InitTransform build mTransMatrix from a scale of 1/measure plus offsets and
 * rebuild mTransMatrixInv. The Get...Point methods apply one matrix or the other. GetMaximalMasure
 * derives the measure needed to fit mWorldRect into the screen rectangle.
 */
using System;
using System.Linq;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
	public class D2DPartialGraphics
	{
		/// <summary>
		/// Scale divisor: the transforms scale by 1/mMasure, so the default of 1.0 means no
		/// scaling.
		/// </summary>
		public double mMasure=1.0;
		public VecXY mOrigin=new VecXY();
		public Matrix43 mTransMatrix = Matrix43.Init();
		public Matrix43 mTransMatrixInv = Matrix43.Init();
		public Obj2DList mObjs2D = null;
		public RectangleXY mWorldRect = null;

		/// <summary>
		/// Screen coordinates of the partial in meter
		/// </summary>
		public RectangleXY mScreenRectMeter;

		public VisualAngles mViewAngles = null;
		public bool isINVisible = false;

		public bool mHasManualClippedObjs;

		D2DMultyGraphics mParent;

		/********************************************************************************/
		public D2DPartialGraphics(D2DMultyGraphics parent)
		{
			mParent  = parent;
		}

		/********************************************************************************/
		public D2DPartialGraphics(D2DMultyGraphics parent, double sLeft, double sRight, double sTop, double sBot)
		{
			mParent = parent;

			double left   = sLeft;
			double right  = sRight;
			double top    = sTop;
			double bot    = sBot;

			// Min and Max order the corners, so callers may pass left/right and top/bottom in
			// either order.
			mScreenRectMeter = new RectangleXY(Math.Min(left,right), Math.Min(top,bot),
											   Math.Max(left,right), Math.Max(top,bot));
		}

		/********************************************************************************/
		public double GetMaximalMasure(double dDistanceToBorderMeter)
		{
			try
			{
				// The border is subtracted once from each side. With less than 0.5 mm left, or on
				// an exception such as a null mWorldRect, the result is -1. Example: width 0.20 m
				// minus 0.02 m gives 0.18, and a world width of 9 then needs 9 / 0.18 = 50. The
				// larger of the x and y ratios is returned so that both fit.
				double dx = (mScreenRectMeter.Width - dDistanceToBorderMeter);
				double dy = (mScreenRectMeter.Height - dDistanceToBorderMeter);

				if(dx < 0.0005 || dy < 0.0005)
					return -1;

				double mdx = (mWorldRect.Width / dx);
				double mdy = (mWorldRect.Height / dy);
				return Math.Max(mdx, mdy);
			}
			catch (Exception ex1)
			{
				Globals.AddError(ex1);
				return -1;
			}
		}

		/********************************************************************************/
		public double GetMaximalMasure(double dDistanceToBorderMeter, double addY)
		{
			try
			{
				double dx = (mScreenRectMeter.Width - dDistanceToBorderMeter);
				double dy = (mScreenRectMeter.Height - dDistanceToBorderMeter);

				if (dx < 0.0005 || dy < 0.0005) return -1;

				double mdx = (mWorldRect.Width / dx);
				// addY enlarges only the world height, reserving extra vertical space in the fit.
				double mdy = ((mWorldRect.Height + addY)/ dy);

				return Math.Max(mdx, mdy);
			}
			catch (Exception ex1)
			{
				Globals.AddError(ex1);
				return -1;
			}
		}

		/********************************************************************************/
		public double HeightMeter
		{
			get { return mScreenRectMeter.Height; }
		}

		/********************************************************************************/
		public double WidthMeter
		{
			get { return mScreenRectMeter.Width; }
		}

		/********************************************************************************/
		public double screenOriginXMeter
		{
			get
			{
				// Without a screen rectangle the origin falls back to 0.
				if (mScreenRectMeter == null) return 0.0;
				return mScreenRectMeter.Left;
			}
		}

		/********************************************************************************/
		public double screenOriginYMeter
		{
			get
			{
				if (mScreenRectMeter == null) return 0.0;
				return mScreenRectMeter.Bottom;
			}
		}

		/********************************************************************************/
		public VecXY origin
		{
			get { return mOrigin; }
		}

		/********************************************************************************/
		public RectangleXY worldRect
		{
			// Returns a new RectangleXY built from mWorldRect rather than the field itself.
			get { return new RectangleXY(mWorldRect); }
		}

		/********************************************************************************/
		public Obj2DList Objs2D
		{
			get
			{
				return mObjs2D;
			}
			set
			{
				mObjs2D = value;
				// Setting the objects also recomputes mWorldRect from their bounding box, which
				// GetMaximalMasure relies on.
				mWorldRect = mObjs2D.GetBox();
			}
		}

		/********************************************************************************/
		public Matrix43 transMatrix
		{
			// A clone, so callers cannot alter the partial's matrix; transMatrixInvRef instead
			// hands out the live inverse.
			get { return Matrix43.Clone(mTransMatrix); }
		}

		/********************************************************************************/
		public Matrix43 transMatrixInvRef
		{
			get { return mTransMatrixInv; }
		}

		/********************************************************************************/
		public double masure
		{
			get { return mMasure; }
		}

		/********************************************************************************/
		public bool isInside(double xMeter, double yMeter, double dTol)
		{
			// The coordinates are page meters, as produced by D2DMultyGraphics.XToMeter and
			// YToMeter.
			return mScreenRectMeter.Inside(xMeter, yMeter, dTol);
		}

		/********************************************************************************/
		public VecXY GetViewPoint(VecXYZ WP)
		{
			// Z of the world point is dropped; only X and Y are transformed.
			return mTransMatrix.MultPoint2(new VecXY(WP .X, WP .Y));
		}

		/********************************************************************************/
		public VecXY GetWourldPoint(VecXYZ VP)
		{
			return mTransMatrixInv.MultPoint2(new VecXY(VP .X, VP .Y));
		}

		/********************************************************************************/
		public VecXYZ GetWourldPoint3D(VecXYZ VP)
		{
			return mTransMatrixInv.MultPoint(VP);
		}

		/********************************************************************************/
		public VecXYZ GetWourldNormale3D(VecXYZ N)
		{
			return mTransMatrixInv.MultNormal(N);
		}

		/********************************************************************************/
		public VecXY GetViewPoint(VecXY WP)
		{
			return mTransMatrix.MultPoint2(WP);
		}

		/********************************************************************************/
		public VecXY GetWourldPoint(VecXY VP)
		{
			return mTransMatrixInv.MultPoint2(VP);
		}

		/********************************************************************************/
		public void SetOrigin(double dMasure, double xPos, double yPos)
		{
			mMasure = dMasure;
			mOrigin = new VecXY(xPos, yPos);

			// Restarting from identity discards any earlier transform before the scale and both
			// translations are multiplied in.
			mTransMatrix = Matrix43.Init();
			mTransMatrix *= Matrix43.Scal(1.0/mMasure,1.0/mMasure,1.0/mMasure);
			mTransMatrix *= (Matrix43.Translation(screenOriginXMeter, screenOriginYMeter, 0.0));
			mTransMatrix *= (Matrix43.Translation(xPos, yPos, 0.0));

			// The inverse is rebuilt after every change, so GetWourldPoint stays consistent with
			// GetViewPoint.
			mTransMatrixInv = Matrix43.Invert0(mTransMatrix);
		}

		/********************************************************************************/
		public void InitTransform(VecXY origin, double measure, double rotation)
		{
			mMasure = measure;

			// mMasure keeps the given measure, while the matrix uses its reciprocal: a measure of
			// 50 gives a scale of 0.02.
			measure = 1 / measure;

			mTransMatrix = Matrix43.Scal(measure, measure, measure);

			// rotation is in radians, as Math.Cos and Math.Sin expect; a value of zero skips the
			// rotation matrix.
			if (rotation != 0)
				mTransMatrix = Matrix43.RotationZ(Math.Cos(rotation), Math.Sin(rotation))*mTransMatrix;

			mTransMatrix.SetOrigin(origin);

			mTransMatrixInv = Matrix43.Invert0(mTransMatrix);
		}

		/********************************************************************************/
		public D2DMultyGraphics parent
		{
			get { return mParent; }
		}
	}
}
