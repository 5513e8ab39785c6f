/*
 * Holds a planar group of triangles that act as one 2D drawing object, and draws, picks, clips and
 * transforms them as a whole. Each triangle has three corners and three edge flags, and edge i
 * runs from corner i to the next corner, wrapping back to corner 0. The outline routines use only
 * edges whose flag is false. The transform methods build a new group with new triangles, while
 * Clone shares the same triangle collection. Draw chooses a fill from the device brush and the
 * hatch style, then outlines every triangle, and hatches are anchored at corner mIndC of triangle
 * mIndT.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverRes;

namespace BeaverDll.View2D 
{
	[Serializable]
	public class Obj2DTriangleGroup : Obj2D
	{
		/// <summary>
		/// Typed wrapper over CollectionBase; the indexer casts each stored item back to
		/// Obj2DTriangle.
		/// </summary>
		[Serializable]
		public class Obj2DTriangleCollection : CollectionBase
		{
			public int Add(Obj2DTriangle val) { return List.Add (val); }
			public int IndexOf(Obj2DTriangle val) { return List.IndexOf (val); }
			public void Remove(Obj2DTriangle val) { List.Remove (val); }
			public Obj2DTriangle this[int i] { get { return (Obj2DTriangle) List[i]; } set { List[i] = value; } }
		}

		public Obj2DTriangleGroup() : base() 
		{ mTriangles = new Obj2DTriangleCollection();} 

		public Obj2DTriangleGroup.Obj2DTriangleCollection mTriangles;
		/// <summary>
		/// Not serialized, so after deserialization the normal is null; PickEdge checks for that
		/// case.
		/// </summary>
		[NonSerialized]
		public VecXYZ mPlaneNorm; 
		/// <summary>
		/// Not serialized, so a deserialized group always starts in filled mode.
		/// </summary>
		[NonSerialized]
		public bool mbWireFrame;
		public eSurfaceTyp mSurfaceTyp;

		/// <summary>
		/// Hatch rotation in degrees: Draw passes it to RotateTransform and also turns it into
		/// radians as mAngle/180*π.
		/// </summary>
		public float mAngle;
		/// <summary>
		/// Hatch width in model units; Draw divides it by mPartialRef.mMasure before converting it
		/// to a view distance.
		/// </summary>
		public float mWidth;
		/// <summary>
		/// mIndT selects the triangle and mIndC the corner whose XY position anchors the insulation
		/// and axial hatches.
		/// </summary>
		public int mIndT;
		public int mIndC;

		/// <summary>
		/// Copies the base data and scalar settings, transforms the normal with MultNormal and each
		/// corner with MultPoint, and copies the edge flags unchanged; the partial graphics are
		/// replaced only when a non-null value is given.
		/// </summary>
		public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial) 
		{
            Obj2DTriangleGroup a = new Obj2DTriangleGroup();
			a.CopyBaseData(this);
			if (partial != null)
			  a.partialGraphics = partial;
			a.mPlaneNorm = matrix.MultNormal(mPlaneNorm);
			a.mSurfaceTyp = mSurfaceTyp;
			a.mbWireFrame = mbWireFrame;

			a.mAngle = mAngle;
			a.mWidth = mWidth;
			a.mIndT = mIndT;
			a.mIndC = mIndC;

            foreach (Obj2DTriangle Tri in mTriangles)
			{
                Obj2DTriangle a2 = new Obj2DTriangle();
				for (int i=0;i<3;i++) 
				{
					a2.mCoor[i] = matrix.MultPoint(Tri.mCoor[i]);
					a2.mFlag[i] = Tri.mFlag[i];
				}
				a.mTriangles.Add(a2);
			}
			return a;
		}

		public void Add(Obj2DTriangle Tri)
		{
            mTriangles.Add(Tri);
		}

		public Obj2DTriangle this[int i] { get { return mTriangles[i]; } }

		public void SetNeighbourEdges()
		{
			// Each unordered pair is compared once, so 4 triangles give 6 calls with this
			// tolerance.
			double dTol = 0.00001;
            int i = 0;
			int nTria = mTriangles.Count;
            
            for (i = 0; i < nTria; i++)
                for (int i2 = i + 1; i2 < nTria; i2++)
                    Obj2DTriangle.SetNeighbourEdges(mTriangles[i], mTriangles[i2], dTol);
		}

		/// <summary>
		/// Only edges whose flag is false become edges of the vertical surface; the surface normal
		/// is a new vector built from mPlaneNorm.
		/// </summary>
		public Obj2DVerticalSurface CreateVerticalSurface()
		{
			Obj2DVerticalSurface p2DSurf = new Obj2DVerticalSurface();
			p2DSurf.mPlaneNormal = new VecXYZ(mPlaneNorm);
			foreach (Obj2DTriangle Tr in mTriangles)
			{
				if (!Tr.mFlag12)
					p2DSurf.AddEdge(Tr.mCoor1, Tr.mCoor2);
				if (!Tr.mFlag23)
					p2DSurf.AddEdge(Tr.mCoor2, Tr.mCoor3);
				if (!Tr.mFlag31)
					p2DSurf.AddEdge(Tr.mCoor3, Tr.mCoor1);
			}
			return p2DSurf;
		}

		public override RectangleXY GetBox()
		{
			// Each triangle widens the shared rectangle in turn; an empty group returns the
			// default rectangle.
			RectangleXY tRect = new RectangleXY();
			foreach (Obj2DTriangle p2DTr in mTriangles)
				p2DTr.GetBox(ref tRect);

			return tRect;
		}

		public override void Draw(Device2D dev) 
		{
			//draw background
			if (!mbWireFrame)
			{
				// The cast below is valid only because the brush is null or a TextureBrush here. A
				// null brush comes in only with a free hatch, whose branch checks it for null.
				if ((dev.brush == null && mHatchStyle > (int)HatchStyle.Max) || dev.brush is TextureBrush)
				{
					TextureBrush tb = (TextureBrush)dev.brush;
					if (mHatchStyle > (int)HatchStyle.Max)
					{
						if (mHatchStyle == (int)eFreeHatches.HE_INSULATION)
						{
							// The insulation pattern uses the hatch width in view units as its
							// base size, and 50 times that value.
							int d = dev.GetViewDistance(mWidth / mPartialRef.mMasure);
							if (tb != null)
								tb.Dispose();

							dev.brush = new SolidBrush(mFillColor);
							// This changes the stored field, so from the second draw on mAngle
							// stays at 180 or above; for example 30 becomes 210, which is passed
							// on as 210/180·π radians.
							if (mAngle < 180)
								mAngle += 180;
							foreach (Obj2DTriangle Tri in mTriangles)
								FreeHatch.CreateBrushinsulation(d * 50, d, (mAngle / 180) * Math.PI, mTriangles[mIndT].mCoor[mIndC].X, mTriangles[mIndT].mCoor[mIndC].Y, Tri.mCoor1, Tri.mCoor2, Tri.mCoor3, dev);
						}
						else
						{
							if (tb != null)
								tb.Dispose();
							dev.brush = new SolidBrush(mFillColor);
							
							// On screen the scale depends on zoom and vertical DPI as well as the
							// partial's masure; in print only 50/masure is used.
							float fScale = 1;
							if (!dev.mIsPrint)
								fScale = (float)dev.mZoomFactor * 0.02541045f / dev.graph.DpiY * (float)(50d / partialGraphics.masure);
							else
								fScale = (float)(50d / partialGraphics.masure);
							RectangleXY pBox = GetBox();
							// Converts the box's minimum-X, maximum-Y corner to view coordinates;
							// the hatch path is built at the box's size and then moved there.
							PointF pt1 = dev.GetViewPointF(pBox.centerPt.X - pBox.Width * 0.5, pBox.centerPt.Y + pBox.Height * 0.5);
							GraphicsPath gP = FreeHatch.GetFreeHatchPath(dev.GetViewDistance(pBox.Width), dev.GetViewDistance(pBox.Height), dev.graph, (eFreeHatches)mHatchStyle, fScale);
							gP.Transform(new Matrix(1f, 0, 0, 1f, pt1.X, pt1.Y));
							// The same path is drawn into each triangle, and it is disposed only
							// after the last one.
							foreach (Obj2DTriangle Tri in mTriangles)
								dev.DrawPath(gP, Tri.mCoor1, Tri.mCoor2, Tri.mCoor3, dev.pen, dev.brush, true);
							gP.Dispose();
						}
					}
					else 
					{
					   float fFactor;
					   // An image-based hatch counts as axial when its file name, the part after
					   // the last backslash, starts with '@'.
					   bool isAxial = (mHatchName[mHatchName.LastIndexOf(@"\") + 1].ToString() == "@");
					   if (isAxial)
					   {
						  // Scales the image so its height spans the hatch width in view units,
						  // rotates it by mAngle, and then moves its origin to the anchor corner.
						  fFactor = dev.GetViewDistance(mWidth / mPartialRef.mMasure) / (float)tb.Image.Height;
						  tb.ScaleTransform(fFactor, fFactor);
						  tb.RotateTransform(mAngle, MatrixOrder.Append);
					      Point viewPoint = dev.GetViewPoint(mTriangles[mIndT].mCoor[mIndC].X, mTriangles[mIndT].mCoor[mIndC].Y);
						  tb.TranslateTransform(viewPoint.X,viewPoint.Y, MatrixOrder.Append);
					   }
					   else
					   {
						    // Non-axial textures are scaled by DPI over image height when
						    // printing, or by zoom over DPI on screen.
						    if (dev.mIsPrint)
							  fFactor = dev.graph.DpiY / tb.Image.Height;
						    else
							  fFactor = (float)dev.mZoomFactor * 0.02541045f / dev.graph.DpiY;
					        tb.ScaleTransform(fFactor, fFactor);
					   }
					   foreach (Obj2DTriangle Tri in mTriangles)
						   Tri.DrawPolys(dev);
					}
				}
				else
				{
				   // Solid brushes, and hatch styles up to HatchStyle.Max, fill with the device
				   // brush as it is.
				   foreach (Obj2DTriangle Tri in mTriangles)
				      Tri.DrawPolys(dev);
				}
			}

			//draw edges
			foreach (Obj2DTriangle Tri in mTriangles)
				Tri.DrawEdges(dev);
		}

		public override void DrawWireframe(Device2D dev) 
		{
			foreach (Obj2DTriangle Tri in mTriangles)
				Tri.DrawEdges(dev);		   
		}
      
		public override void DrawInactive(Device2D dev) 
		{
			//draw background
			if (mTreeID < 0)
			{
				// A negative mTreeID selects a white fill. The device brush is saved first and
				// restored afterwards, so later objects keep their own fill.
				Brush defBrush = dev.brush;
				dev.brush = Brushes.White;
				foreach (Obj2DTriangle Tri in mTriangles)
					Tri.DrawPolys(dev);
				foreach (Obj2DTriangle Tri in mTriangles)
					Tri.DrawEdges(dev);
				dev.brush = defBrush;			    
			}
			else if (!mbWireFrame)
			{
				foreach (Obj2DTriangle Tri in mTriangles)
					Tri.DrawPolys(dev);
			}

			//draw edges
			foreach (Obj2DTriangle Tri in mTriangles)
				Tri.DrawEdges(dev);
		}

		public override void DrawBox(Device2D dev) 
		{
			foreach (Obj2DTriangle Tri in mTriangles)
				Tri.DrawEdges(dev);
		}

		public override List<LineXY> GetDrawingLines() 
		{
			List<LineXY> dLine = new List<LineXY>();
			foreach (Obj2DTriangle Tri in mTriangles)
				foreach (LineXY ln in Tri.GetDrawinglines())
					dLine.Add(ln);
			return dLine;
		}
        
        /// <summary>
        /// Checks every edge whose flag is false against the view ray and keeps the closest one in
        /// edge. If no edge qualifies, it returns 1e16 and edge stays empty.
        /// </summary>
        private double findMinDisToEdge(EqRay viewRay, ref EqRay edge)
        {
			double dDist = 0.0;
    		double dMinDist = 10000000000000000.0;
			VecXYZ as2 = new VecXYZ();
            edge = new EqRay();
		    foreach (Obj2DTriangle tri in mTriangles)
			{
			  for (int i2=0;i2<3;i2++)
			  {
				if (! tri.mFlag[i2])
			    {
					// Wraps the corner index, so edge 2 runs from corner 2 back to corner 0.
					int i2neu=i2+1; 
					if (i2neu>2) i2neu=0;
					if( D3DSolidModel.ViewRayDistanceToLine ( viewRay, tri.mCoor[i2],tri.mCoor[i2neu],10000000000000000.0,ref dDist, ref as2) )
					{
					   if (dDist<dMinDist)
					   {
						  dMinDist = dDist;
						  edge= new EqRay( true, tri.mCoor[i2], tri.mCoor[i2neu]);
					   }
				    }
			    }
			  }
            }
			return dMinDist;
        }

		public override ePickResults PickEdge(EqRay viewRay, double tol, ref EqRay E, 
			ref VecXYZ S, ref EqPlane I, ref double d) 
		{
			 try
			 {
			    VecXYZ pt = null;
                VecXY rayStart = new VecXY(viewRay.Org);
			    double dp;
	            double dMin = 10000000000000000.0;
			    // Edge picking runs first and only when Globals.mPickLines is set; if no edge is
			    // within tol, the code falls back to testing the triangle interiors.
			    if (Globals.mPickLines)
			    {
	               E = null;

			     foreach (Obj2DTriangle Tr in mTriangles)
                 {
                  if (!Tr.mFlag[0])
                  {
                      // Uses XY only: d is the distance from the ray origin to the edge's line,
                      // and dp must lie between -tol and the edge's XY length plus tol, so an end
                      // overshoot of up to tol still counts.
                      S = new VecXYZ(VecXY.GetSounderPoint(new VecXY(Tr.mCoor[0]), new VecXY(Tr.mCoor[1]), rayStart, out dp, ref d));
                      if (d < dMin && d < tol && dp > -tol && dp < VecXYZ.GetDistanceXY(Tr.mCoor[0], Tr.mCoor[1]) + tol)
                      {
                          dMin = d;
                          pt = S;
                          E = new EqRay(Tr.mCoor[0], Tr.mCoor[1]);
                      }
                  }
                  if (!Tr.mFlag[1])
                  {
                      S = new VecXYZ(VecXY.GetSounderPoint(new VecXY(Tr.mCoor[1]), new VecXY(Tr.mCoor[2]), rayStart, out dp, ref d));
                      if (d < dMin && d < tol && dp > -tol && dp < VecXYZ.GetDistanceXY(Tr.mCoor[1], Tr.mCoor[2]) + tol)
                      {
                          dMin = d;
                          pt = S;
                          E = new EqRay(Tr.mCoor[1], Tr.mCoor[2]);
                      }
                  }
                  if (!Tr.mFlag[2])
                  {
                      S = new VecXYZ(VecXY.GetSounderPoint(new VecXY(Tr.mCoor[2]), new VecXY(Tr.mCoor[0]), rayStart, out dp, ref d));
                      if (d < dMin && d < tol && dp > -tol && dp < VecXYZ.GetDistanceXY(Tr.mCoor[2], Tr.mCoor[0]) + tol)
                      {
                          dMin = d;
                          pt = S;
                          E = new EqRay(Tr.mCoor[2], Tr.mCoor[0]);
                      }
                  }
                 }

				 if (E != null)
				 {
					d= dMin;
					S = pt;
					I = new EqPlane(S, mPlaneNorm);
					return ePickResults.edge;
				 }
			   }

			   foreach (Obj2DTriangle Tri in mTriangles)
			   {
				 // Each value is the signed distance of the ray origin from one edge, measured
				 // along that edge's left normal. A hit needs all three to be positive, so only
				 // counter-clockwise triangles can be hit, and points exactly on an edge are not.
				 // For the triangle (0,0),(1,0),(0,1) and the point (0.2,0.2), the three values
				 // are 0.2, about 0.42 and 0.2.
				 double dWinkel1 = VecXY.Dot(new VecXY(rayStart.X - Tri.mCoor[0].X, rayStart.Y - Tri.mCoor[0].Y), VecXY.Normalize(Tri.mCoor[0].Y - Tri.mCoor[1].Y, Tri.mCoor[1].X - Tri.mCoor[0].X));
				 double dWinkel2 = VecXY.Dot(new VecXY(rayStart.X - Tri.mCoor[1].X, rayStart.Y - Tri.mCoor[1].Y), VecXY.Normalize(Tri.mCoor[1].Y - Tri.mCoor[2].Y, Tri.mCoor[2].X - Tri.mCoor[1].X));
				 double dWinkel3 = VecXY.Dot(new VecXY(rayStart.X - Tri.mCoor[2].X, rayStart.Y - Tri.mCoor[2].Y), VecXY.Normalize(Tri.mCoor[2].Y - Tri.mCoor[0].Y, Tri.mCoor[0].X - Tri.mCoor[2].X));
				 if (dWinkel1 > 0.0 && dWinkel2 > 0.0 && dWinkel3 > 0.0)
				 {
					 if (mPlaneNorm == null)
						 S = viewRay.Org;
					 else 
					 {
						 S = VecXYZ.IntersectionLinePlane(viewRay.Org, viewRay.NewP2, Tri.mCoor[0], mPlaneNorm);
						 I = new EqPlane(S, mPlaneNorm);
					 }
					 // A solid hit reports this fixed distance and not a measured one.
					 d = 1000000000; 
					 return ePickResults.solid;
				 }
			  }
			 }
			 catch (Exception exc)
			 {
			   // Exceptions are logged and the method reports that nothing was picked.
			   Globals.AddError(exc);
			 }
			 return ePickResults.nothing;	
			
		}

		public override bool Pick(VecXYZ rayOrig, VecXYZ rayDir, ref double dDistance, ref VecXYZ interPoint)
		{
		   double dt, du, dv;
		   // Returns on the first triangle in collection order that the ray meets, not on the
		   // nearest one.
		   foreach(Obj2DTriangle p2DTr in mTriangles)
			 if(p2DTr.Intersection(rayOrig, rayDir, out dt, out du, out dv))
			 {
			   dDistance = dt;
			   // The hit point is computed as origin plus t times direction, and only when the
			   // caller passes a non-null vector.
			   if (interPoint != null)
				 interPoint = new VecXYZ(rayOrig.X+dDistance*rayDir.X, rayOrig.Y+dDistance*rayDir.Y, rayOrig.Z+dDistance*rayDir.Z);
			   return true; 
			 }

		   return false;
		}
	 
	    public override eObj2DTypes typ 
	    {
		  get { return(eObj2DTypes.triangle_group); } 
		}

	    public override double maxZ 
	    { 
	     // An empty group returns this sentinel value (and minZ returns +1e16).
	     get {double dMax = -10000000000000000.0;
              foreach (Obj2DTriangle T in mTriangles)
	          { 
               dMax = Math.Max(dMax, T.mCoor1.Z);
			   dMax = Math.Max(dMax, T.mCoor2.Z);
			   dMax = Math.Max(dMax, T.mCoor3.Z);
			  }
		      return dMax;}
	    }

	    public override double minZ 
	    { 
	     get {double dMin = 10000000000000000.0;
              foreach (Obj2DTriangle T in mTriangles)
              { 
                dMin = Math.Min(dMin, T.mCoor1.Z);
                dMin = Math.Min(dMin, T.mCoor2.Z);
                dMin = Math.Min(dMin, T.mCoor3.Z);
			  }
		      return dMin;
	        }
	    }

		public override Obj2D Clone()
		{
	       Obj2DTriangleGroup p2D = new Obj2DTriangleGroup();
		   p2D.CopyBaseData(this);
	       // This shares the same collection object, so adding or removing triangles through
	       // either group affects both. The wireframe flag and the hatch settings are not copied
	       // here.
	       p2D.mTriangles = mTriangles;
		   p2D.mPlaneNorm = mPlaneNorm;
		   p2D.mSurfaceTyp = mSurfaceTyp;
		   return p2D;
		}

		public override Obj2D GetTransformedClone(VecXY u)
		{
			// A translation in the XY plane only; the normal is passed on unchanged because a
			// translation does not turn it.
			VecXYZ trans = new VecXYZ(u.X, u.Y, 0);
            Obj2DTriangleGroup p2D = new Obj2DTriangleGroup();
			p2D.CopyBaseData(this);
			p2D.mPlaneNorm = mPlaneNorm;
			p2D.mSurfaceTyp = mSurfaceTyp;
			p2D.mbWireFrame = mbWireFrame;

			p2D.mAngle = mAngle;
			p2D.mWidth = mWidth;
			p2D.mIndT = mIndT;
			p2D.mIndC = mIndC;

            foreach (Obj2DTriangle Tri in mTriangles)
			{
			   Obj2DTriangle Tri2 = new Obj2DTriangle();				
			   Tri2.mCoor[0] = Tri.mCoor[0] + trans;
			   Tri2.mCoor[1] = Tri.mCoor[1] + trans;
			   Tri2.mCoor[2] = Tri.mCoor[2] + trans;
			   Tri2.mFlag[0] = Tri.mFlag[0];
			   Tri2.mFlag[1] = Tri.mFlag[1];
			   Tri2.mFlag[2] = Tri.mFlag[2];
			   p2D.mTriangles.Add(Tri2);
			}
			return p2D;
		}

		public override Obj2D GetTransformedClone(Matrix32 M)
		{
			Obj2DTriangleGroup p2D = new Obj2DTriangleGroup();
			p2D.CopyBaseData(this);
			// The normal is passed on unchanged while each corner goes through M.
			p2D.mPlaneNorm = mPlaneNorm;
			p2D.mSurfaceTyp = mSurfaceTyp;
			p2D.mbWireFrame = mbWireFrame;

			p2D.mAngle = mAngle;
			p2D.mWidth = mWidth;
			p2D.mIndT = mIndT;
			p2D.mIndC = mIndC;
            foreach (Obj2DTriangle Tri in mTriangles)
			{
                Obj2DTriangle Tri2 = new Obj2DTriangle();				
				Tri2.mCoor[0] = M.GetTransformedVec(Tri.mCoor[0]);
				Tri2.mCoor[1] = M.GetTransformedVec(Tri.mCoor[1]);
				Tri2.mCoor[2] = M.GetTransformedVec(Tri.mCoor[2]);
				Tri2.mFlag[0] = Tri.mFlag[0];
				Tri2.mFlag[1] = Tri.mFlag[1];
				Tri2.mFlag[2] = Tri.mFlag[2];
				p2D.mTriangles.Add(Tri2);
			}
			return p2D;
		}

		public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
		{
           try 
		   {
			 // First looks for any corner strictly inside the rectangle, then for any edge with a
			 // false flag that crosses one of the rectangle's two diagonals.
			 foreach (Obj2DTriangle Tri in mTriangles)
				foreach (VecXYZ pt in Tri.mCoor)
				  if (pt.X > x1 && pt.X < x2 && pt.Y > y1 && pt.Y < y2)
					 return true;

			 VecXY v1 = new VecXY(x1, y1);
			 VecXY v2 = new VecXY(x2, y1);
			 VecXY v3 = new VecXY(x2, y2);
			 VecXY v4 = new VecXY(x1, y2);
			 foreach (Obj2DTriangle Tri in mTriangles)
			 {	   
				  // Covers edges 0→1 and 1→2; edge 2 (corner 0 to corner 2) is checked below.
				  for (int i = 0; i!=2; i++)
				    if (!Tri.mFlag[i])
					{
                       if (VecXY.IsLineIntersection(Tri.mCoor[i], Tri.mCoor[i+1], v1, v3))
                          return true;
					   if (VecXY.IsLineIntersection(Tri.mCoor[i], Tri.mCoor[i+1], v2, v4))
                          return true;
			        }

                if (!Tri.mFlag[2])
                {
				  if (VecXY.IsLineIntersection(Tri.mCoor[0], Tri.mCoor[2], v1, v3))
                     return true;
				  if (VecXY.IsLineIntersection(Tri.mCoor[0], Tri.mCoor[2], v2, v4))
                     return true;
                }
			 }
           }
		   catch(Exception exc)
		   {
		     Globals.AddError(exc);
		   }
			 
			return false;
		}
		
		public override Obj2DList Clip(VecXY u, VecXY o)
		{
			Obj2DList l2DList = new Obj2DList();
			try 
			{
			  VecXY[] RayEnds = new VecXY[2];
			  foreach (Obj2DTriangle Tr in mTriangles)
			  {
				 // Each edge with a false flag that crosses the rectangle from u to o becomes a
				 // Line2D from its clipped ends.
				 if ((!Tr.mFlag12) && (VecXY.Intersection_Rect_Line(u, o, Tr.mCoor1, Tr.mCoor2, RayEnds)))
				 {
					l2DList.Add(new Line2D(mPartialRef, this.DrawFormat,RayEnds[0], RayEnds[1]));
				 }
				 if ((!Tr.mFlag23) && (VecXY.Intersection_Rect_Line(u, o, Tr.mCoor2, Tr.mCoor3, RayEnds)))
				 {
					l2DList.Add(new Line2D(mPartialRef, this.DrawFormat,RayEnds[0], RayEnds[1]));
				 }
				 if ((!Tr.mFlag31) && (VecXY.Intersection_Rect_Line(u, o, Tr.mCoor3, Tr.mCoor1, RayEnds)))
				 {
					l2DList.Add(new Line2D(mPartialRef, this.DrawFormat,RayEnds[0], RayEnds[1]));
				 }
			  }

			  // For a hatched group, the clipped lines are replaced by one hatched polygon built
			  // from their distinct end points.
			  if ((mHatchStyle != -1) && (mPartialRef != null) && l2DList.Count != 0)
			  {			
			   List<VecXY> points = new List<VecXY>();
			   bool bFound;
			   // Coordinates closer than this in both X and Y count as one point; with mMasure
			   // 0.01 the tolerance is 0.01.
			   double dMaxPI = 0.00010 / mPartialRef.mMasure;
			   foreach (Line2D l2 in l2DList)
			   {
					bFound = false;				 
					foreach (VecXY v in points)
					   if (Math.Abs(v.X - l2.mP1.X) < dMaxPI && Math.Abs(v.Y - l2.mP1.Y) < dMaxPI)
					   {
					     bFound = true;
					     break;
					   }
					if (!bFound)
						points.Add(l2.mP1);

					bFound = false;
					foreach (VecXY v in points)
					   if (Math.Abs(v.X - l2.mP2.X) < dMaxPI && Math.Abs(v.Y - l2.mP2.Y) < dMaxPI)
					   {
					     bFound = true;
					     break;
					   }
					if (!bFound)
					 points.Add(l2.mP2);
				}
				u = points[0];
				o = points[1];
				if (Math.Abs(u.X - o.X) > dMaxPI && Math.Abs(u.Y - o.Y) > dMaxPI)
				{
					points.Insert(2, o);
					points.RemoveAt(1);
				}
				else
				{
					// When p0 and p1 lie almost on one horizontal or vertical line, and p1 and p2
					// differ in both X and Y, p2 is moved to the end: [p0,p1,p2,p3] becomes
					// [p0,p1,p3,p2].
					u = points[2];
					if (Math.Abs(u.X - o.X) > dMaxPI && Math.Abs(u.Y - o.Y) > dMaxPI)
					{
						points.Add(u);
						points.RemoveAt(2);
					}
				}

				VecXY[] pointsArray = new VecXY[points.Count];
                points.CopyTo(pointsArray);
				Polygon2D poly2D = new Polygon2D( mPartialRef, this.DrawFormat, pointsArray, true);
				// The polygon width is divided by masure, and the angle is 360 minus the angle of
				// the line through the first two points.
				poly2D.mWidth = VecXY.ComputePolygonWidth(ref poly2D.mPoints);
				poly2D.mWidth = poly2D.mWidth / mPartialRef.mMasure;
				poly2D.mAngle = 360 - (float)VecXY.ComputeLineAngle(poly2D.mPoints[0], poly2D.mPoints[1], true);
				l2DList.Clear();
				l2DList.Add(poly2D);
            }
			}
        

			catch(Exception exc)
			{
			  Globals.AddError(exc);
			}
			return l2DList;
	   }

		public override LayerObjects CreateLineList(Matrix43 M, D2DPartialGraphics G) 
		{
		   LayerObjects p2DList = new LayerObjects();
		   partialGraphics = G;
		   // mTreeID -1 is the value DrawInactive tests for its white-fill path; the returned list
		   // holds one transformed copy.
		   mTreeID = -1;
           mFilterNumber = (int)eFilterType.FT_CLIPPING;
		   p2DList.Add(TransCoordinates(M,null));
		   return p2DList;
		}

	}   
}
