/*
 * Defines plan-view drawing objects: a vertical surface kept as 3D edges but drawn, picked and
 * intersected through its XY projection; text labels for wall and aperture properties; a
 * draw-format record with a default list of five entries; a base Object2D that takes its style
 * from such a format; and line segments with an unbounded variant. Every clone or transform method
 * builds a new instance, copies shared data through CopyBaseData and then fills in the geometry.
 * The vertical surface tracks its Z range in AddEdge, so its clones rebuild their edges through
 * AddEdge instead of copying the collection.
 */
using System;
using System.Collections;
using System.Drawing;

using BeaverDll.Common;
using BeaverDll.View3D;

namespace BeaverDll.View2D
{
    /// <summary>
    /// In plan the surface collapses to the XY footprint of its edges, so picking and intersection
    /// work on projected edges and use Z only to interpolate or rank heights.
    /// </summary>
    [Serializable]
    public class Obj2DVerticalSurface:Obj2D
    {
        /// <summary>
        /// Edges must be added through AddEdge, which also updates mMinZ and mMaxZ; adding to the
        /// collection directly would leave the Z range stale.
        /// </summary>
        private Obj2DSurfaceEdgeCollection mEdges;
        /// <summary>
        /// PickEdge uses this as the normal of the plane it returns; TransCoordinates maps it with
        /// MultNormal, while both GetTransformedClone overloads assign it unchanged.
        /// </summary>
        public VecXYZ mPlaneNormal;

        /// <summary>
        /// The two values start at opposite extremes so the first AddEdge replaces both; a surface
        /// with no edges reports maxZ -1e16 and minZ 1e16.
        /// </summary>
        double mMaxZ = -1e16d;
        double mMinZ =  1e16d;

        public Obj2DVerticalSurface():base()
        {
            mEdges  = new Obj2DSurfaceEdgeCollection();
        }
        /// <summary>
        /// Each endpoint goes through MultPoint and the normal through MultNormal, and rebuilding
        /// through AddEdge recomputes the Z range in the new coordinates; partial replaces the
        /// copied partial graphics only when it is not null.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 matrix,D2DPartialGraphics partial)
        {
            Obj2DVerticalSurface solid = new Obj2DVerticalSurface();
            solid.CopyBaseData(this);
            if(partial != null) solid.partialGraphics = partial;
            solid.mPlaneNormal = matrix.MultNormal(mPlaneNormal);
            foreach(Obj2DSurfaceEdge edge in mEdges)
                solid.AddEdge(matrix.MultPoint(edge.mP1),matrix.MultPoint(edge.mP2));
            return solid;
        }
        /// <summary>
        /// Only XY is shifted and Z is kept, e.g. edge (1,2,5)-(3,2,5) with u=(10,0) becomes
        /// (11,2,5)-(13,2,5).
        /// </summary>
        public override Obj2D GetTransformedClone(VecXY u)
        {
            Obj2DVerticalSurface solid = new Obj2DVerticalSurface();
            solid.CopyBaseData(this);
            solid.mPlaneNormal = mPlaneNormal;
            foreach(Obj2DSurfaceEdge edge in mEdges)
                solid.AddEdge(new VecXYZ(edge.mP1.X+u.X, edge.mP1.Y+u.Y, edge.mP1.Z),new VecXYZ(edge.mP2.X+u.X, edge.mP2.Y+u.Y, edge.mP2.Z));
            return solid;
        }
        /// <summary>
        /// The 3D endpoints are passed straight to GetTransformedVec, and AddEdge takes the Z range
        /// from whatever it returns.
        /// </summary>
        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            Obj2DVerticalSurface solid = new Obj2DVerticalSurface();
            solid.CopyBaseData(this);
            solid.mPlaneNormal = mPlaneNormal;
            foreach(Obj2DSurfaceEdge edge in mEdges)
                solid.AddEdge(M.GetTransformedVec(edge.mP1),M.GetTransformedVec(edge.mP2));
            return solid;
        }
        public override  RectangleXY GetBox()
        {
            RectangleXY rect = new RectangleXY();
            foreach(Obj2DSurfaceEdge edge in mEdges)
            {
                rect.Left=edge.mP1.X;rect.Right=edge.mP1.X;rect.Top=edge.mP1.Y;rect.Bottom=edge.mP1.Y;
                rect.minZ = edge.mP1.Z;rect.maxZ = edge.mP1.Z;
            }
            return rect;
        }
        /// <summary>
        /// Works in XY only: the ray origin is projected, and for each edge longer than 1e-4 the
        /// foot of the perpendicular from that point is found; when the foot lies within the edge's
        /// box, Z is interpolated there. rayDir is not read.
        /// </summary>
        public override bool Pick(VecXYZ rayOrig,VecXYZ rayDir,ref double dDistance,ref VecXYZ interPoint)
        {
            double minZ,maxZ;
            minZ = 1e16;
            maxZ = -1e16;

            VecXY mP = null;
            VecXY PP;
            VecXY rayProj = new VecXY(rayOrig.X,rayOrig.Y);
            VecXY P;
            // r is the distance limit the caller passes in through dDistance.
            double d, r = dDistance;
            double L = 0;

            foreach(Obj2DSurfaceEdge edge in mEdges)
            {
                VecXY P1 = new VecXY(edge.mP1.X,edge.mP1.Y);
                VecXY P2 = new VecXY(edge.mP2.X,edge.mP2.Y);

                L = (P2 - P1).Length();
                if(L > 0.0001)
                {
                    P = VecXY.SounderPoint(rayProj,P1,P2);
                    if(VecXY.IsPointInBox(P,P1,P2,0.0001))
                    {
                        // If any edge's foot lies farther than r from the projected origin, the
                        // whole pick returns false at once, even when other edges were nearer.
                        if((P - rayProj).Length() > r)
                        {
                            return false;
                        }
                        // H is the Z change per unit of XY length, e.g. an edge rising from Z=0 to
                        // Z=3 over L=2 with the foot 1 unit from P1 gives Z=1.5.
                        double H = (edge.mP2.Z-edge.mP1.Z)/L;
                        PP = P - P1;
                        double Z = edge.mP1.Z + PP.Length() * H;
                        minZ = Math.Min(minZ,Z);
                        maxZ = Math.Max(maxZ,Z);
                        mP = new VecXY(P);
                    }
                }
            }
            // mP holds the foot from the last matching edge; dDistance becomes the XY distance to
            // it, and the reported Z is the midpoint of the lowest and highest interpolated Z over
            // all matching edges.
            if(mP != null)
            {
                VecXY e = VecXY.Subtract(rayProj,mP);
                dDistance = e.Length();
                interPoint = new VecXYZ(mP.X,mP.Y,0.5*(minZ+maxZ));
                return true;
            }
            return false;
        }

        /// <summary>
        /// While Globals.mPickLines is set, vertical surfaces are never picked. Otherwise every
        /// edge within dMaxDis of the view ray is a hit, and the hit whose closest point has the
        /// highest Z supplies Edge, dDis and sounderPoint.
        /// </summary>
        public override  ePickResults PickEdge(EqRay viewRay,double dMaxDis,ref EqRay Edge,ref VecXYZ sounderPoint,
                                      ref EqPlane IP,ref double dDis)
        {
            if(Globals.mPickLines)
                return ePickResults.nothing;

            try
            {
                double Zmax = -1e16;
                double Zmin = 1e16;
                double d = 0;
                VecXYZ sounder = new VecXYZ();
                // Edge is cleared first so that a null after the loop means no edge was hit,
                // whatever the caller passed in.
                Edge = null;
                foreach(Obj2DSurfaceEdge edge in mEdges)
                    if(D3DSolidModel.ViewRayDistanceToLine(viewRay,edge.mP1,edge.mP2,dMaxDis,ref d,ref sounder))
                    {
                        // Zmin is tracked over every hit, but only a strictly higher Z replaces
                        // the chosen edge, so among equal heights the first hit wins.
                        if(sounder.Z < Zmin)
                            Zmin = sounder.Z;
                        if(sounder.Z > Zmax)
                        {
                            Zmax = sounder.Z;
                            Edge = new EqRay(true,edge.mP1,edge.mP2);
                            dDis = d;
                            sounderPoint = sounder;
                        }
                    }
                    if(Edge != null)
                    {
                        VecXYZ v = new VecXYZ();
                        v = VecXYZ.Cross(viewRay.Dir,VecXYZ.Normalize(Edge.Dir));
                        // The plane runs through the winning point with the surface normal, then
                        // its point is moved to the middle of the hit Z range.
                        IP = new EqPlane(sounderPoint,mPlaneNormal);
                        IP.P.Z = 0.5*(Zmin+Zmax);
                        return ePickResults.solid;
                    }
                    return ePickResults.nothing;
            }
            catch(Exception e)
            {
                // Any exception is logged and reported as a miss.
                Globals.AddError(e);
                return ePickResults.nothing;
            }
        }
        /// <summary>
        /// The edge constructor copies both points, so later changes to the caller's vectors do not
        /// alter the surface.
        /// </summary>
        public void AddEdge(VecXYZ p1,VecXYZ p2)
        {
            mMaxZ = Math.Max(mMaxZ,p1.Z);
            mMaxZ = Math.Max(mMaxZ,p2.Z);
            mMinZ = Math.Min(mMinZ,p1.Z);
            mMinZ = Math.Min(mMinZ,p2.Z);
            mEdges.Add(new Obj2DSurfaceEdge(p1,p2));
        }
        public override void Draw(Device2D dev)
        {
            foreach(Obj2DSurfaceEdge edge in mEdges)
            {
                // Edges whose XY extent is at most 1e-6 in both axes are vertical and would draw
                // as a single point in plan, so they are skipped.
                if(Math.Abs(edge.mP1.X-edge.mP2.X)>1e-6 || Math.Abs(edge.mP1.Y-edge.mP2.Y)>1e-6)
                    dev.DrawLine(edge.mP1.X, edge.mP1.Y, edge.mP2.X, edge.mP2.Y);
            }
        }

        /// <summary>
        /// Typed wrapper over CollectionBase; the indexer casts each stored item back to
        /// Obj2DSurfaceEdge.
        /// </summary>
        [Serializable]
        class Obj2DSurfaceEdgeCollection:CollectionBase
        {
            public int Add(Obj2DSurfaceEdge val){return List.Add(val);}
            public int IndexOf(Obj2DSurfaceEdge val){return List.IndexOf(val);}
            public void Remove(Obj2DSurfaceEdge val){List.Remove(val);}
            public Obj2DSurfaceEdge this[int i] {get{return (Obj2DSurfaceEdge)List[i];}set{List[i] = value;}}
        }

        [Serializable]
        class Obj2DSurfaceEdge
        {
            public VecXYZ mP1;
            public VecXYZ mP2;

            public Obj2DSurfaceEdge(VecXYZ p1,VecXYZ p2)
            {
                mP1 = new VecXYZ(p1);
                mP2 = new VecXYZ(p2);
            }
        }
        public override eObj2DTypes typ {get {return eObj2DTypes.vertical_surface;}}

        /// <summary>
        /// Maintained by AddEdge; with no edges this is the -1e16 starting value.
        /// </summary>
        public override double maxZ
        {
            get
            {
                return mMaxZ;
            }
        }

        /// <summary>
        /// Maintained by AddEdge; with no edges this is the 1e16 starting value.
        /// </summary>
        public override double minZ
        {
            get
            {
                return mMinZ;
            }
        }
        public override bool Visible {get {return false;}}


        /// <summary>
        /// Same search with the matched edges discarded.
        /// </summary>
        public VecXYCollection GetIntersections(LineXY refLineXY,bool bOnlyNearestZ_Edge,double dTol)
        {
            LineXYCollection edgesRef = null;
            return GetIntersections(refLineXY, bOnlyNearestZ_Edge, dTol, ref edgesRef);
        }

        /// <summary>
        /// Intersects the reference segment with each edge's XY projection. Edges shorter than
        /// 1e-6, and edges overlapping the reference line within dTol, are skipped; a crossing
        /// counts only if it lies on both segments within dTol. With bOnlyNearestZ_Edge only one
        /// crossing is kept, otherwise every crossing is kept together with its edge, in edge
        /// order.
        /// </summary>
        public VecXYCollection GetIntersections(LineXY refLineXY, bool bOnlyNearestZ_Edge, double dTol,
                                                    ref LineXYCollection edgesRef)
        {
            try
            {
                VecXYCollection localPoints = new BeaverDll.Common.VecXYCollection();
                LineXYCollection localEdges = new BeaverDll.Common.LineXYCollection();

                LineXY localEdge = null;
                double zMaxEdge = -1e+16;
                VecXY sounderNearestEdgeZ = null;

                VecXY P1, P2, intersectionP, refP1 = new VecXY(refLineXY.mP1), refP2 = new VecXY(refLineXY.mP2);

                foreach (Obj2DSurfaceEdge obj in this.mEdges)
                {
                    P1 = new VecXY(obj.mP1);
                    P2 = new VecXY(obj.mP2);

                    if (P1.GetDistanceTo(P2) < 1e-06)
                        continue;

                    if (VecXY.OverlapingTwoLines(P1, P2, refP1, refP2, dTol))
                        continue;

                    intersectionP = null;
                    if (VecXY.IntersectionPoint(P1, P2, refP1, refP2, out intersectionP))
                        if (VecXY.IsPointOnLine(intersectionP, P1, P2, dTol))
                            if (VecXY.IsPointOnLine(intersectionP, refP1, refP2, dTol))
                            {
                                if (bOnlyNearestZ_Edge==true)
                                {
                                    // An edge replaces the current one when either endpoint rises
                                    // above the highest top seen so far, e.g. edges topping at 3,
                                    // then 5, then 4 leave the one at 5.
                                    if (obj.mP1.Z > zMaxEdge || obj.mP2.Z > zMaxEdge)
                                    {
                                        zMaxEdge = Math.Max(obj.mP1.Z, obj.mP2.Z);
                                        sounderNearestEdgeZ = intersectionP;
                                        localEdge = new BeaverDll.Common.LineXY(P1, P2);
                                    }
                                }
                                else
                                {
                                    localPoints.Add(intersectionP);
                                    localEdges.Add(new BeaverDll.Common.LineXY(P1, P2));
                                }
                            }
                }
                if (bOnlyNearestZ_Edge == true)
                {
                    if (sounderNearestEdgeZ != null)
                    {
                        localPoints.Add(sounderNearestEdgeZ);
                        localEdges.Add(localEdge);
                    }
                }
                // edgesRef receives the list even when it is empty and the method returns null;
                // after an exception edgesRef keeps its previous value.
                edgesRef = localEdges;

                // Callers get null, not an empty collection, when nothing crosses.
                if (localPoints.Count > 0)
                    return localPoints;
                return null;
            }
            catch (System.Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }
    }

    /// <summary>
    /// Wall property label; showShort chooses the filter number TXT_WALL_TEXT instead of TXT_WALL.
    /// </summary>
    [Serializable]
    public class Obj2DWallProps:Obj2DTextMM
    {
        public Obj2DWallProps():base(){mFilterNumber = Program.TXT_WALL;}
        public Obj2DWallProps(string text,int tableItem,LineXY line1,LineXY line2,double distance,Brush brush,bool showShort)
            : base(text,tableItem,line1,line2 ,distance, brush)
        {
            if(showShort)
                mFilterNumber = Program.TXT_WALL_TEXT;
            else
                mFilterNumber = Program.TXT_WALL;
        }
        public Obj2DWallProps(string text,int tableItem,eTextPlacePoint place,VecXY p1,VecXY p2 ,double distance, Brush brush, bool showShort)
            : base(text,tableItem,place,p1,p2,distance,brush)
        {
            if(showShort)
                mFilterNumber = Program.TXT_WALL_TEXT;
            else
                mFilterNumber = Program.TXT_WALL;
        }
        /// <summary>
        /// The default constructor sets TXT_WALL, and CopyBaseData then transfers the source's base
        /// data onto the new label.
        /// </summary>
        public override  Obj2D Clone() 
        {
            Obj2DWallProps lObj2DWallProps=new Obj2DWallProps();
            lObj2DWallProps.CopyBaseData(this);
            return lObj2DWallProps;
        }
        /// <summary>
        /// Adds nothing to the base copy.
        /// </summary>
        public override void CopyBaseData(Obj2D baseObj)
        {
            base.CopyBaseData(baseObj);
        }

    }

    /// <summary>
    /// Aperture property label; every constructor sets the filter number TXT_APERTURE.
    /// </summary>
    [Serializable]
    public class Obj2DWallApertureProps:Obj2DTextMM
    {
        public Obj2DWallApertureProps():base(){mFilterNumber = Program.TXT_APERTURE;}
        public Obj2DWallApertureProps(string text,int tableItem,LineXY line1,LineXY line2,double distance,Brush brush)
            : base(text,tableItem,line1,line2 ,distance, brush)
        {
               mFilterNumber = Program.TXT_APERTURE;
        }
        public Obj2DWallApertureProps(string text,int tableItem,eTextPlacePoint place,VecXY p1,VecXY p2,double distance, Brush brush)
            : base(text,tableItem,place,p1,p2,distance,brush)
        {
               mFilterNumber = Program.TXT_APERTURE;
        }
        public override  Obj2D Clone() 
        {
            Obj2DWallApertureProps lObj2DWallApertureProps=new Obj2DWallApertureProps();
            lObj2DWallApertureProps.CopyBaseData(this);
            return lObj2DWallApertureProps;
        }
    }

    /// <summary>
    /// Plain style record with colors held as ARGB integers; the Object2D constructor turns them
    /// back into colors with Color.FromArgb.
    /// </summary>
    [Serializable]
    public class Object2DDrawFormat
    {
        public int mLineColor;
        public int mFillColor;
        public byte miPenStyle;
        public byte miPenWidth;
        public short miHatch;
        public string msHatch;
        public byte miFont;

        public Object2DDrawFormat()
        {
        }
        public Object2DDrawFormat(int lineColor, int fillColor, byte iPenStyle, byte iPenWidth, short iHatch, string sHatch, byte iFont)
        {
            mLineColor=lineColor;
            mFillColor=fillColor;
            miPenStyle=iPenStyle;
            miPenWidth=iPenWidth;
            miHatch=iHatch;
            msHatch=sHatch;
            miFont=iFont;
        }
    }

    [Serializable]
    public class Objects2DDrawFormatList
    {
        public System.Collections.Generic.List<Object2DDrawFormat> mList;        

        /// <summary>
        /// mList stays null until this is called; it then holds five identical entries: black line,
        /// transparent fill, style 0, width 1, hatch -1, no hatch name and font 0.
        /// </summary>
        public void InitDrawFormatList()
        {
            mList=new System.Collections.Generic.List<Object2DDrawFormat>(5);
            mList.Add(new Object2DDrawFormat(Color.Black.ToArgb(),Color.Transparent.ToArgb(),0, 1, -1, null, 0));
            mList.Add(new Object2DDrawFormat(Color.Black.ToArgb(),Color.Transparent.ToArgb(),0, 1, -1, null, 0));
            mList.Add(new Object2DDrawFormat(Color.Black.ToArgb(),Color.Transparent.ToArgb(), 0, 1, -1, null, 0));
            mList.Add(new Object2DDrawFormat(Color.Black.ToArgb(),Color.Transparent.ToArgb(), 0, 1, -1, null, 0));
            mList.Add(new Object2DDrawFormat(Color.Black.ToArgb(),Color.Transparent.ToArgb(), 0, 1, -1, null, 0));
        }
    }

    /// <summary>
    /// Base for objects styled from an Object2DDrawFormat.
    /// </summary>
    [Serializable]
    public class Object2D:Obj2D
    {
        public Object2D():base()
        {
        }

        /// <summary>
        /// A null drawFormat leaves the base defaults; miPenWidth goes into mPenIndex, and miFont
        /// is not used here.
        /// </summary>
        public Object2D(D2DPartialGraphics partGraph, Object2DDrawFormat drawFormat):base()
        {
            partialGraphics=partGraph;
            if(drawFormat!=null)
            {
                mEdgeColor=Color.FromArgb(drawFormat.mLineColor);
                mFillColor=Color.FromArgb(drawFormat.mFillColor);
                mPenStyle=drawFormat.miPenStyle;
                mPenIndex=drawFormat.miPenWidth;
                mHatchStyle=drawFormat.miHatch;
                mHatchName=drawFormat.msHatch;
            }
        }
        /// <summary>
        /// The filter number is always copied, but the partial reference and item are taken from
        /// the source only when this object has no partial reference yet.
        /// </summary>
        public override void CopyBaseData(Obj2D baseObj)
        {
            mFilterNumber=baseObj.mFilterNumber;
            if(mPartialRef==null)
            {
                mPartialRef=baseObj.partialGraphics;
                mPartialItem=baseObj.mPartialItem;
            }
        }
        public override eObj2DTypes typ {get {return eObj2DTypes.line;}}
    }

    [Serializable]
    public class Line2D:Object2D
    {
        public VecXY mP1;
        public VecXY mP2;

        /// <summary>
        /// Points are stored as given, not copied; GetGripReference depends on that reference
        /// identity.
        /// </summary>
        public Line2D(D2DPartialGraphics partGraph, Object2DDrawFormat drawFormat, VecXY P1, VecXY P2):base(partGraph,drawFormat)
        {
            mP1=P1;
            mP2=P2;
            mFilterNumber=81030;

        }
        /// <summary>
        /// This constructor and the next one set a red edge color and take no draw format.
        /// </summary>
        public Line2D(VecXY P1,VecXY P2,D2DPartialGraphics g)
        {
            mP1 = P1;
            mP2 = P2;
            partialGraphics=g;
            mFilterNumber=81003;
            mEdgeColor = Color.Red;
        }

        public Line2D(VecXY P1,VecXY P2)
        {
            mP1 = P1;
            mP2 = P2;
            mEdgeColor = Color.Red;
        }
        public override void Draw(Device2D dev)
        {
            dev.DrawLine(mP1,mP2);
        }

        public override void OverrideDrawFormat(Object2DDrawFormat drF)
        {
            mEdgeColor=Color.FromArgb(drF.mLineColor);
            mPenIndex=drF.miPenWidth;
            mPenStyle=drF.miPenStyle;
        }

        /// <summary>
        /// Only the view ray origin, projected to XY, is used. The hit test allows tol past either
        /// end along the line and needs a perpendicular distance below tol, e.g. for a segment of
        /// length 10 with tol 0.5, distFromP1 -0.3 passes and 10.6 fails.
        /// </summary>
        public override ePickResults PickEdge(EqRay viewRay, double tol, ref EqRay edge, ref VecXYZ sounder, ref EqPlane plane,ref double dist)
        {
            double distFromP1;
            sounder = new VecXYZ(VecXY.GetSounderPoint(mP1,mP2, new VecXY(viewRay.Org),out distFromP1, ref dist));
            if(distFromP1>-tol && distFromP1<mP1.GetDistanceTo(mP2)+tol && dist<tol)
            {
                edge = new EqRay(mP1,mP2);
                plane = new EqPlane(viewRay.Org, viewRay.Dir);
                return ePickResults.edge;
            }
            return ePickResults.nothing;
        }

        /// <summary>
        /// The clone is built with the constructor that sets filter 81030, then CopyBaseData copies
        /// the source's filter number over it.
        /// </summary>
        public override Obj2D Clone() 
        {
            Line2D lLine2D=new Line2D(mPartialRef,DrawFormat,mP1,mP2);
            lLine2D.CopyBaseData(this);
            return lLine2D;
        }

        public override Obj2D GetTransformedClone(VecXY u) 
        {
            Line2D lLine2D=new Line2D(mPartialRef,DrawFormat,mP1+u,mP2+u);
            lLine2D.CopyBaseData(this);
            return lLine2D;
        }

        public override Obj2D GetTransformedClone(Matrix32 M) 
        {
            Line2D lLine2D=new Line2D(mPartialRef,DrawFormat,M.GetTransformedVec(mP1),M.GetTransformedVec(mP2));
            lLine2D.CopyBaseData(this);
            return lLine2D;
        }

        /// <summary>
        /// Maps both points with MultPoint2, attaches the clone to pGr and carries over the mbShow
        /// flag.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 mat, D2DPartialGraphics pGr)
        {
            Line2D lLine2D=new Line2D(pGr,DrawFormat,mat.MultPoint2(mP1),mat.MultPoint2(mP2));
            lLine2D.CopyBaseData(this);
            lLine2D.mbShow=mbShow;
            return lLine2D;
        }

        public override  RectangleXY GetBox()
        {
            // Lines whose partial reference is invisible return null instead of a box.
            if(mPartialRef!=null && mPartialRef.isINVisible)
                return null;
            double minX;
            double maxX;
            if(mP1.X<mP2.X)
            {
                minX=mP1.X;
                maxX=mP2.X;
            }
            else
            {
                minX=mP2.X;
                maxX=mP1.X;
            }

            double minY;
            double maxY;
            if(mP1.Y<mP2.Y)
            {
                minY=mP1.Y;
                maxY=mP2.Y;
            }
            else
            {
                minY=mP2.Y;
                maxY=mP1.Y;
            }
            return new RectangleXY(minX,minY,maxX,maxY);
        }

        /// <summary>
        /// Expects x1&lt;x2 and y1&lt;y2. True when either endpoint lies strictly inside the
        /// rectangle or the segment crosses either of its diagonals.
        /// </summary>
        public override bool HasRegionIntersection(double x1,double x2,double y1,double y2)
        {
            if(mP1.X>x1 && mP1.X<x2 && mP1.Y>y1 && mP1.Y<y2)
                return true;
            if(mP2.X>x1 && mP2.X<x2 && mP2.Y>y1 && mP2.Y<y2)
                return true;
            if(VecXY.IsLineIntersection(mP1,mP2,new VecXY(x1,y1),new VecXY(x2,y2)))
                return true;
            if(VecXY.IsLineIntersection(mP1,mP2,new VecXY(x2,y1),new VecXY(x1,y2)))
                return true;
            return false;
        }

        /// <summary>
        /// The clipped piece gets no partial graphics and skips CopyBaseData, so it keeps filter
        /// 81030; after an error the list is returned as it stands.
        /// </summary>
        public override Obj2DList Clip(VecXY u,VecXY v)
        {
            Obj2DList polyList = new Obj2DList();
            try
            {
                VecXY[] results = new VecXY[2];
                if(VecXY.Intersection_Rect_Line(u,v,new VecXYZ(this.mP1),new VecXYZ(this.mP2),results))
                {
                    polyList.Add(new Line2D(null,DrawFormat,results[0],results[1]));
                }

            }
            catch(Exception e)
            {
                Globals.AddError(e);
            }
            return polyList;
        }

        // Used in grip editing functions for 2D editing with grip points.
        //*****************************************************************
        // Gives vector of grip points.
        public override Obj2DList CreateGrips()
        {
            Obj2DList gripList=new Obj2DList();

            // End grips get index -1 and the midpoint grip gets index 0; GetGripReference branches
            // on the sign of this index.
            gripList.Add(new GripPoint(mP1, this,-1));
            gripList.Add(new GripPoint(mP2, this,-1));
            gripList.Add(new GripPoint((mP1 + mP2) * 0.5, this,0));

            return gripList;
        }

        // Changes line with moving one end or duplicating.
        public override Obj2D GetGripReference(GripPoint grip)
        {
            // For an end grip a copy with fresh points is made, and grip.mPoint is pointed at the
            // copy's matching end, so dragging changes only the copy. Any point that is not mP1 by
            // reference is treated as mP2.
            if(grip.mIndent<0)
            {
                Line2D line2d=new Line2D(mPartialRef,DrawFormat,new VecXY(mP1), new VecXY(mP2));
                line2d.CopyBaseData(this);
                if(ReferenceEquals(grip.mPoint,mP1))
                    grip.mPoint=line2d.mP1;
                else
                    grip.mPoint=line2d.mP2;

                return line2d;
            }
            else
            {
                // For the midpoint grip the result is a three-point polyline with the grip point
                // in the middle, so dragging bends the line.
                Polyline2D polyline=new Polyline2D(mPartialRef,DrawFormat,new VecXY[]{new VecXY(mP1),grip.mPoint,new VecXY(mP2)});
                polyline.CopyBaseData(this);
                return polyline;
            }
        }

        // Returns the end point farthest from the given point
        public override bool GetMaxPoint(VecXY R, ref VecXY P,ref double dis)
        {
            // On equal distances mP1 is returned; the method always returns true.
            dis=R.GetDistanceTo(mP1);
            double dis2 =R.GetDistanceTo(mP2);
            if(dis<dis2)
            {
                P=mP2;
                dis=dis2;
            }
            else
                P=mP1;
            return true;
        }

    }

    /// <summary>
    /// Unbounded line: GetBox returns null, and the constructor sets filter number 81054.
    /// </summary>
    [Serializable]
    public class InfiniteLine2D : Line2D
    {
        public InfiniteLine2D(D2DPartialGraphics partGraph, Object2DDrawFormat drawFormat, VecXY P1, VecXY P2) : base(partGraph, drawFormat, P1, P2)
        {
            mFilterNumber = 81054;
        }

        public override RectangleXY GetBox()
        {
            return null;
        }
    }
}
