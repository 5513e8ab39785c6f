/*
 * Holds the cross-section geometry of one purlin in a 2D roof section drawing and places its
 * width/height label. The constructor stores four bounding planes. CreateFromCrease intersects
 * those planes in pairs to get the corner edges, derives width and height, and projects the
 * corners and the rafter-top points into the view through the crease's view matrix.
 * PlacePurlinDimensionValues needs those projected corners and adds a caption to the drawing's
 * auto-measure list. The matrixView, tree and graphic properties all reach through
 * mPurlins.mCrease, so they work only after CreateFromCrease has set mPurlins.
 * PurlinInfoCollection is the typed list that links purlins back to their CreaseInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MCppRoof;
using MCppLink;
using VelveRix;
using Beaver.Common;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using System.Collections;

namespace Beaver.SectionDrawing2D
{
	public class PurlinInfo
	{
		#region bools
		public EqPlane mPlaneOuter;
		public EqPlane mPlaneInner;
		public EqPlane mPlaneUpper;
		public EqPlane mPlaneLower;
		//
		public bool mComputed;
		public bool mIsRidgePurlin;
		//
		public double mWidth;
		public double mHeight;
		//
		//
		public VecXY mViewOuterToRafterUpper;
		public VecXY mViewInnerToRafterUpper;
		//--ecke
		public VecXY mViewOuterToSRafterUpper;
		public VecXY mViewInnerToSRafterUpper;
		//--ecke
		public VecXY mViewCornerUpperOuter;
		public VecXY mViewCornerUpperInner;
		public VecXY mViewCornerLowerOuter;
		public VecXY mViewCornerLowerInner;
		public double mObholzOuter;
		public double mObholzInnner;
		public double mObholzSROuter;
		public double mObholzSRInner;
		/// <summary>
		/// Chooses whether CreateFromCrease also computes the rafter-top points and Obholz values
		/// against the sight rafter plane (mSRafterUpper).
		/// </summary>
		public bool mKervForSightRafter;
		//
		//
		public PurlinInfoCollection mPurlins;
		public int mPurlinID = -1;
		#endregion bools
		#region constr
		public PurlinInfo(int purlinID, EqPlane planeOuter, EqPlane planeInner, EqPlane planeUpper, EqPlane planeLower, bool kerfSR)
		{
			this.mPurlinID = purlinID;

			this.mPlaneOuter = planeOuter;
			this.mPlaneInner = planeInner;
			this.mPlaneUpper = planeUpper;
			this.mPlaneLower = planeLower;

			this.mKervForSightRafter = kerfSR;
		}
		#endregion constr
		#region methods
		//----------
		public bool CreateFromCrease(CreaseInfo creaseInfo)
		{
			try
			{
				// mPurlins is set before any plane check, so the properties that reach through it
				// work even when this method returns false.
				mPurlins = creaseInfo.mPurlinCol;

				if (mPlaneOuter == null)
				{ return false; }
				if (mPlaneInner == null)
				{ return false; }
				if (mPlaneUpper == null)
				{ return false; }
				if (mPlaneLower == null)
				{ return false; }

				//----for width & height	;
				EqRay rayUpperOuter = EqPlane.GetInterRay(mPlaneUpper, mPlaneOuter);
				EqRay rayUpperInner = EqPlane.GetInterRay(mPlaneUpper, mPlaneInner);
				EqRay rayLowerOuter = EqPlane.GetInterRay(mPlaneLower, mPlaneOuter);
				EqRay rayLowerInner = EqPlane.GetInterRay(mPlaneLower, mPlaneInner);

				if (rayUpperOuter == null)
				{ return false; }
				if (rayUpperInner == null)
				{ return false; }
				if (rayLowerOuter == null)
				{ return false; }
				if (rayLowerInner == null)
				{ return false; }

				// Both values are 100 times the distance between the origins of two intersection
				// rays. For example, origins 0.12 apart give mWidth 12. Width runs between the
				// outer and inner edges, height between the upper and lower edges.
				mWidth = 100 * rayUpperOuter.Org.GetDistanceTo(rayUpperInner.Org);
				mHeight = 100 * rayUpperOuter.Org.GetDistanceTo(rayLowerOuter.Org);
				// Each upper corner point is turned into two planes, one built with the X axis and
				// one with the crease direction. The setting below picks which of the two is cut
				// with the rafter's upper plane.
				EqPlane plnUpperX_Outer = new EqPlane(rayUpperOuter.Org, new VecXYZ(1, 0, 0));
				EqPlane plnUpperX_Inner = new EqPlane(rayUpperInner.Org, new VecXYZ(1, 0, 0));
				EqPlane plnUpperXDir_Outer = new EqPlane(rayUpperOuter.Org, creaseInfo.mDir);
				EqPlane plnUpperXDir_Inner = new EqPlane(rayUpperInner.Org, creaseInfo.mDir);

				EqRay rayRafterUpperOuter = null;
				EqRay rayRafterUpperInner = null;
				EqRay rayRafterSightUpperOuter = null;
				EqRay rayRafterSightUpperInner = null;


				//----
				if (creaseInfo.roofDrawing.setting.mRafterShowOS)
				{
					if (mKervForSightRafter)
					{
						rayRafterSightUpperOuter = EqPlane.GetInterRay(creaseInfo.mSRafterUpper, plnUpperX_Outer);
						rayRafterSightUpperInner = EqPlane.GetInterRay(creaseInfo.mSRafterUpper, plnUpperX_Inner);
					}
					rayRafterUpperOuter = EqPlane.GetInterRay(creaseInfo.mRafterUpper, plnUpperX_Outer);
					rayRafterUpperInner = EqPlane.GetInterRay(creaseInfo.mRafterUpper, plnUpperX_Inner);
				}
				else
				{
					if (mKervForSightRafter)
					{
						rayRafterSightUpperOuter = EqPlane.GetInterRay(creaseInfo.mSRafterUpper, plnUpperXDir_Outer);
						rayRafterSightUpperInner = EqPlane.GetInterRay(creaseInfo.mSRafterUpper, plnUpperXDir_Inner);
					}
					rayRafterUpperOuter = EqPlane.GetInterRay(creaseInfo.mRafterUpper, plnUpperXDir_Outer);
					rayRafterUpperInner = EqPlane.GetInterRay(creaseInfo.mRafterUpper, plnUpperXDir_Inner);
				}
				//------------------
				if (rayRafterUpperOuter == null)
				{ return false; }
				if (rayRafterUpperInner == null)
				{ return false; }
				// The rafter-top points and the purlin corners are mapped through the crease's
				// view matrix into 2D drawing coordinates.
				mViewOuterToRafterUpper = new VecXY(matrixView.MultPoint(rayRafterUpperOuter.Org ));
				mViewInnerToRafterUpper = new VecXY(matrixView.MultPoint(rayRafterUpperInner.Org ));

				mViewCornerUpperOuter = new VecXY(matrixView.MultPoint(rayUpperOuter.Org));
				mViewCornerUpperInner = new VecXY(matrixView.MultPoint(rayUpperInner.Org));
				mViewCornerLowerOuter = new VecXY(matrixView.MultPoint(rayLowerOuter.Org));
				mViewCornerLowerInner = new VecXY(matrixView.MultPoint(rayLowerInner.Org));


				//
				this.mObholzOuter = graphic.masure * this.mViewOuterToRafterUpper.GetDistanceTo(this.mViewCornerUpperOuter) * 100;
				this.mObholzInnner = graphic.masure * this.mViewInnerToRafterUpper.GetDistanceTo(this.mViewCornerUpperInner) * 100;
				//--sr
				if (mKervForSightRafter)
				{
					this.mViewOuterToSRafterUpper = new VecXY(matrixView.MultPoint(rayRafterSightUpperOuter.Org));
					this.mViewInnerToSRafterUpper = new VecXY(matrixView.MultPoint(rayRafterSightUpperInner.Org));
					this.mObholzSROuter = graphic.masure * this.mViewOuterToSRafterUpper.GetDistanceTo(this.mViewCornerUpperOuter) * 100;
					this.mObholzSRInner = graphic.masure * this.mViewInnerToSRafterUpper.GetDistanceTo(this.mViewCornerUpperInner) * 100;
				}
				// mComputed is set only after every step has succeeded. Any early return leaves it
				// false.
				mComputed = true;

				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
		}
		//---------
		public void PlacePurlinDimensionValues()
		{
			try
			{
				// Only the lower corners are checked, but the upper inner corner set by
				// CreateFromCrease is used below as well.
				if (this.mViewCornerLowerOuter == null || this.mViewCornerLowerInner == null)
				{ return; }

				int txtInd = this.mPurlins.mCrease.roofDrawing.CaptionSettings.Index_TXT_DIMENSION;
				double zusatzUnderLine = this.mPurlins.mCrease.roofDrawing.graphics2D.theDevice.normTableStyles.mFontList[txtInd].mHeightM;

				// dxdir is the sideways direction of the label offset: +1 on the left side and -1
				// on the right. A ridge purlin on the right side gets no label at all.
				double dxdir = 1.0;
				if (mPurlins.mCrease.side == eSide.right)
				{
					if (mIsRidgePurlin)
					{ return; }
					dxdir = -1;
				}

				// The label anchor is half way between the upper inner corner (or the lower outer
				// corner when the upper plane is inclined) and the lower inner corner. For
				// example, p1 (0, 0.2) and lower inner (0, 0) give mid1 (0, 0.1), and on the left
				// side mid2 (0.002, 0.1).
				VecXY p1 = new VecXY(mViewCornerUpperInner);
				if (geneigt)
				{ p1 = new VecXY(mViewCornerLowerOuter); }

				VecXY dir = VecXY.Normalize(p1 - this.mViewCornerLowerInner);
				LineXY lineUpper = new LineXY(p1, this.mViewCornerLowerInner);
				double distance = p1.GetDistanceTo(this.mViewCornerLowerInner) * 0.5;
				VecXY mid1 = this.mViewCornerLowerInner + dir * distance;
				VecXY mid2 = new VecXY(mid1);


				// A ridge purlin is labelled at its lower outer corner instead. The second point
				// moves 0.001 sideways and down by the dimension font's height plus 0.002, so the
				// text sits below the corner.
				if (this.mIsRidgePurlin)
				{
					mid1 = mViewCornerLowerOuter;
					mid2 = new VecXY(mid1);
					mid2.X = mid2.X + dxdir * 0.001;
					mid2.Y = mid2.Y - (zusatzUnderLine + 0.002);

				}
				else if (this.geneigt)
				{ mid2.X = mid2.X + dxdir * 0.002; }
				else
				{ mid2.X = mid2.X + dxdir * 0.002; }

				// The text reads "width/height" using the values computed in CreateFromCrease.
				string txt = ProjectData.ConvertToText(this.mWidth, false) + "/" + ProjectData.ConvertToText(this.mHeight, false);
				Obj2DCaption mea = new Obj2DCaption(mid1, mid2, txt, 81011);
				mea.mTextInd = (byte)txtInd;
				mea.mEdgeColor = mea.mFillColor = Color.FromArgb(mPurlins.mCrease.roofDrawing.CaptionSettings.Color_TXT_DIMENSION);
				// The caption is attached to the first partial graphics of the drawing, not to the
				// crease's own graphic.
				mea.partialGraphics = mPurlins.mCrease.roofDrawing.graphics2D.mPartials[0];
				mPurlins.mCrease.roofDrawing.graphics2D.theAutoMeasureObjs.Add(mea);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		//--------
		#endregion methods
		#region props
		public VecXY mViewMiddleUpper
		{
			get
			{
				// Returns the midpoint of the two upper corners, or null until both have been
				// computed.
				if (this.mViewCornerUpperInner == null || this.mViewCornerUpperOuter == null)
				{ return null; }
				VecXY diff = (this.mViewCornerUpperInner - this.mViewCornerUpperOuter) * 0.5;
				return this.mViewCornerUpperOuter + diff;
			}
		}
		public Matrix43 matrixView
		{
			get
			{
				return mPurlins.mCrease.matrixView;

			}
		}
		public NCTreeStructW tree
		{
			get
			{

				return mPurlins.mCrease.tree;

			}
		}
		public D2DPartialGraphics graphic
		{
			get
			{
				return mPurlins.mCrease.graphic;

			}
		}
		public bool geneigt
		{
			get
			{
				return ChildRoofSectionDrawing2D.IsGeneigt(mPlaneUpper);
			}
		}
		#endregion props
	}//class
	//
	#region purlincol
	public class PurlinInfoCollection : System.Collections.CollectionBase
	{
		public CreaseInfo mCrease;
		/// <summary>
		/// Every PurlinInfo reaches its crease, view matrix and graphics through this parent
		/// reference.
		/// </summary>
		public	PurlinInfoCollection(CreaseInfo parent)
		{
			mCrease = parent;
		}
		public void Add(PurlinInfo info)
		{
			List.Add(info);
		}
		public PurlinInfo this[int i]
		{
			get
			{
				// The cast throws InvalidCastException if something other than a PurlinInfo was
				// stored through the base list.
				return (PurlinInfo)List[i];
			}

			set
			{
				List[i] = value;
			}
		}
		public int IndexOf(PurlinInfo info)
		{
			return List.IndexOf(info);
		}

	}

	#endregion purlincol
}//ns
