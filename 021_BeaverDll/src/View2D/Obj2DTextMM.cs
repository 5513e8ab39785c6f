using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Text;						//ASCIIEncoding

using BeaverDll.Common;					//stringCollection

namespace BeaverDll.View2D
{
	#region Text 2D
	/// <summary>
	/// Object2DText die Klasse für 2D Texte.
	/// </summary>
	/// 
	[Serializable]
	public class Obj2DTextMM:Obj2DLabel
	{
		//Text string
		private string mText;//text
		//Place point position
		public VecXY mPlaceCoordinate;//textPlacePoint
		//Font Alignment (Left,Top,Right,Bottom)
		private eTextPlacePoint mPlacePointTyp = eTextPlacePoint.bottom_left;
		//Such das Basiliniespiegeln hier 
		public VecXY mOrigin;
		//Konstruktor

		public Obj2DTextMM():base()
		{

		}
		public Obj2DTextMM(string text,int tableItem,eTextPlacePoint place,VecXYZ pos,double angle,Brush brush = null)
		{
			mText=text;
			mTextInd=(byte)tableItem;
			mPlacePointTyp=place;
			mPlaceCoordinate=new VecXY(pos);
			mTextAng=angle;
			mFilterNumber=81011;//init auf sichtbarkeit ?
			// A non-null brush must be a SolidBrush; its colour sets both edge and fill, otherwise
			// the fill defaults to black.
			if(brush!=null)
				mEdgeColor=mFillColor=((SolidBrush)brush).Color;
			else
				mFillColor=Color.Black;
		}

		public Obj2DTextMM(string text,int tableItem,eTextPlacePoint place,VecXY lineP1,VecXY lineP2,double distance,Brush brush)
		{
			InitObj(text,tableItem,place,lineP1,lineP2,distance,brush);
		}
		public Obj2DTextMM(string text,int tableItem,LineXY line1,LineXY line2,double distance,Brush brush)
		{
			LineXY first;
			LineXY second;
			// The longer line becomes the reference. If line2 is not longer by more than 0.0001,
			// line1 is used, so lines of equal length keep the order given.
			double dLength=line2.Dir.Length()-line1.Dir.Length();
			if(dLength>0&&Math.Abs(dLength)>0.0001)
			{
				first=new LineXY(line2);
				second=new LineXY(line1);
			}
			else
			{
				first=new LineXY(line1);
				second=new LineXY(line2);
			}
			//the text is above the line
			eTextPlacePoint tPP;
			// The sign of the distance from second's start point to first picks the anchor:
			// negative anchors the text at its bottom centre and negates the offset, otherwise the
			// top centre is used.
			if(VecXY.GetDistanePointLine(first.mP1,first.mP2,second.mP1)<0)
			{//if distance is negativ then text is placed with top side above the given position
				tPP=eTextPlacePoint.bottom_center ;
				distance=-distance;
			}
			else
				tPP=eTextPlacePoint.top_center  ;
			InitObj(text,tableItem,tPP,first.mP1,first.mP2,distance,brush);
		}
		public void InitObj(string text,int tableItem,eTextPlacePoint place,VecXY lineP1,VecXY lineP2,double distance,Brush brush)
		{
			LineXY tLine=new LineXY(lineP1,lineP2);
			// Offsets below 1e-6 skip the shift, and a null result from LineMoveParallel keeps the
			// original line.
			if(Math.Abs(distance)>0.000001)
			{
				LineXY tLine_2=LineXY.LineMoveParallel(tLine,-distance);
				if(tLine_2!=null)
					tLine=tLine_2;
			}
			if(tLine.Dir.Length()>0.000001)
			{
				// The angle comes from the shifted line's direction in degrees, e.g. a line from
				// (0,0) to (0,2) gives atan2(2,0) = 90.
				mTextAng=Math.Atan2(tLine.Dir.Y,tLine.Dir.X)/Math.PI*180;
				// Right alignments anchor at mP2, left ones at mP1, and every other type at the
				// midpoint of the shifted line.
				switch(place)
				{
					case eTextPlacePoint.bottom_rigth:
					case eTextPlacePoint.center_rigth:
					case eTextPlacePoint.top_rigth:
						mPlaceCoordinate=tLine.mP2;
						break;
					case eTextPlacePoint.bottom_left:
					case eTextPlacePoint.center_left:
					case eTextPlacePoint.top_left:
						mPlaceCoordinate=tLine.mP1;
						break;
					default:
						mPlaceCoordinate=new VecXY((tLine.mP1.X+tLine.mP2.X)*0.5,(tLine.mP1.Y+tLine.mP2.Y)*0.5);
						break;
				}
			}
			else
			{
				// A degenerate line, of length up to 1e-6, gives angle 0 and anchors at the
				// unshifted lineP1.
				mTextAng=0;
				mPlaceCoordinate=lineP1;
			}
			mText=text;
			mTextInd=(byte)tableItem;
			mPlacePointTyp=place;
			// When brush is null, the colours keep whatever values the object already holds.
			if(brush!=null)
				mEdgeColor=mFillColor=((SolidBrush)brush).Color;
		}	
		//Vollkommer Kopie
		public override Obj2D Clone()
		{
			Obj2DTextMM tmpN=new Obj2DTextMM();
			// The clone gets its own copy of the cached rectangle, so the two objects do not share
			// it.
			tmpN.CopyBaseData(this);
			if(mTextRect!=null)
				tmpN.mTextRect=new RectangleXY(mTextRect);
			return tmpN;
		}

		public override void MoveOnDirWithOriginPoint(VecXY moveVector)
		{
			// Only the place point moves; mTextRect and mOrigin are left as they are.
			mPlaceCoordinate+=moveVector;
		}

		public override void CopyBaseData(Obj2D baseObj)
		{
			base.CopyBaseData(baseObj);
			// Text-specific fields are copied only when the source is also a text object; the
			// place point and origin go into new vectors.
			if(baseObj is Obj2DTextMM)
			{
				Obj2DTextMM cpyObj=(Obj2DTextMM)baseObj;
				mText=cpyObj.mText;
				mPlaceCoordinate=new VecXY(cpyObj.mPlaceCoordinate);
				mTextInd=cpyObj.mTextInd;
				mTextAng=cpyObj.mTextAng;
				mPlacePointTyp=cpyObj.textPlacePoint;
				if(cpyObj.mOrigin!=null)
					mOrigin=new VecXY(cpyObj.mOrigin);
			}
		}
		public override Obj2D TransCoordinates(Matrix43 matrix,D2DPartialGraphics partial)
		{
			Obj2DTextMM tmpT=(Obj2DTextMM)Clone();
			// Clearing the cache makes the next Draw measure the text again at its new position.
			tmpT.mTextRect=null;
			if(partial!=null)
				tmpT.partialGraphics=partial;
			// Only the place point goes through the matrix, on the clone's own copy; the angle is
			// carried over unchanged.
			matrix.TransPoint(tmpT.mPlaceCoordinate);
			return tmpT;
		}
		#region properties

		public override eObj2DTypes typ
		{
			get{return eObj2DTypes.text;}
		}
			
		#endregion
		#region drawing
		public override void Draw(Device2D dev)
		{
			// The rectangle is computed once, and only when the object has a partial reference. An
			// out-of-range font index is reset to 0 first, which also changes the index DrawText
			// uses.
			if(mTextRect==null && mPartialRef!=null)
			{
				if (mTextInd >= dev.normTableStyles.mFontList.Count)
                {
                    mTextInd = 0;
                }
                // The bounding call takes the angle in radians, while DrawText below takes
                // degrees.
                mTextRect = dev.GetBoundingTextRectangle(mText, mTextInd, new VecXY(mPlaceCoordinate), mPlacePointTyp, mTextAng * Math.PI / 180);
            }
            dev.DrawText(mText, mTextInd, mPlacePointTyp, mPlaceCoordinate.X, mPlaceCoordinate.Y, mTextAng);
            // When an origin is set, a leader line is drawn from it to the place point.
            if (mOrigin != null)
            {
                dev.DrawLine(mOrigin, mPlaceCoordinate);
            }
		}

		public override void OverrideDrawFormat(Object2DDrawFormat drF) 
		{ 
			mEdgeColor=mFillColor= Color.FromArgb(drF.mLineColor);
			// The cast to byte wraps font indices above 255.
			mTextInd=(byte)drF.miFont;
			mPenIndex=drF.miPenWidth;
			mPenStyle=drF.miPenStyle;
		}
		#endregion

		public override Obj2D GetTransformedClone(VecXY u)
		{
			// The translated copy's cached rectangle is shifted by the same vector. Filter number,
			// partial reference, item and tag are copied, but mOrigin is not.
			Obj2DTextMM obj=new Obj2DTextMM(mText,mTextInd,mPlacePointTyp,new VecXYZ(mPlaceCoordinate.X+u.X,mPlaceCoordinate.Y+u.Y,0),mTextAng,new SolidBrush(mFillColor));
			if(mTextRect!=null)
				obj.mTextRect=new RectangleXY(mTextRect.centerPt+u,mTextRect.Width,mTextRect.Height);
			obj.mFilterNumber=mFilterNumber;
			obj.mPartialRef=mPartialRef;
			obj.mPartialItem=mPartialItem;
			obj.mTag=mTag;
			return obj;
		}
		public override Obj2D GetTransformedClone(Matrix32 M)
		{
			// The added rotation is acos(M.m[0]) in degrees with the sign of M.m[2]; e.g. m[0]=0
			// and m[2]>0 add 90. The rectangle's centre is transformed while its width and height
			// are kept.
			Obj2DTextMM obj=new Obj2DTextMM(mText,mTextInd,mPlacePointTyp,new VecXYZ(M.GetTransformedVec(mPlaceCoordinate)),mTextAng+Math.Sign(M.m[2])*Math.Acos(M.m[0])*180/Math.PI,new SolidBrush(mFillColor));
			if(mTextRect!=null)
				obj.mTextRect=new RectangleXY(M.GetTransformedVec(mTextRect.centerPt),mTextRect.Width,mTextRect.Height);
			obj.mFilterNumber=mFilterNumber;
			obj.mPartialRef=mPartialRef;
			obj.mPartialItem=mPartialItem;
			obj.mTag=mTag;
			return obj;
		}

		public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
		{
			// Only the rectangle's centre is tested, strictly inside the bounds; with no cached
			// rectangle the result is false.
			if(mTextRect!=null&&mTextRect.centerPt.X>x1&&mTextRect.centerPt.X<x2
				&&mTextRect.centerPt.Y>y1&&mTextRect.centerPt.Y<y2)
				return true;
			return false;
		} 

		//Used only for the titleblock
		public override  RectangleXY GetBox()
		{
			// Returns null until Draw has filled the cache.
			return mTextRect;
		}

		public override ePickResults PickEdge(EqRay viewRay, double tol, 
			ref EqRay L, ref VecXYZ P, ref EqPlane E, ref double dist)
		{
            // Picking is skipped when Globals.mPickLines is set or no rectangle is cached.
            if (Globals.mPickLines || mTextRect == null)
                return ePickResults.nothing;
			// A hit means the ray origin's X and Y lie within the rectangle grown by tol on every
			// side. P and E are cleared, dist is set to 0 and L is left untouched.
			if (viewRay.Org.X + tol > mTextRect.mPointMin.X
                && viewRay.Org.X - tol < mTextRect.mPointMax.X
                && viewRay.Org.Y + tol > mTextRect.mPointMin.Y
                && viewRay.Org.Y - tol < mTextRect.mPointMax.Y)
            {
                P = null;
                E = null;
                dist = 0.0;
                return ePickResults.solid;
            }
			else
                return ePickResults.nothing;
		}

		// for clipping
		public override Obj2DList Clip(VecXY a, VecXY b)
		{
			Obj2DList tmpNewList=new Obj2DList();
			try{
				// The text is kept whole when its rectangle lies inside a–b, otherwise it is
				// dropped. A missing rectangle throws, is logged and yields an empty list.
				if(mTextRect.IsInsideRectangle(a,b))
					tmpNewList.Add(this);
			}catch(Exception exp){Globals.AddError(exp);}
			return tmpNewList;
		}
		#region access to parts
		// this section is for manipulation of lines and polygons
		// all functions are used in the main program
		public override Obj2DList CreateGrips()
		{
			Obj2DList list=new Obj2DList();
			GripPoint grip;
			double dLen;
			double dAng=mTextAng*Math.PI/180;
			//substract width bacause of text placing point style start from left top then rigth top then left center....
            stringCollection str2=new stringCollection(mText);
            // The measurement goes through mPartialRef.parent's device, so the object must belong
            // to a partial graphic.
            dLen=str2.GetLineLength(mPartialRef.parent.theDevice, mTextInd);
			// The single grip lies along the text direction: left alignment puts it the full
			// length ahead, centre half the length ahead, right the length behind. E.g. left,
			// angle 90, length 10 puts the grip 10 above the place point.
			switch(mPlacePointTyp)
			{
				case eTextPlacePoint.top_center:
				case eTextPlacePoint.bottom_center:
				case eTextPlacePoint.center_center:
					dLen*=0.5;
					break;
				case eTextPlacePoint.top_rigth:
				case eTextPlacePoint.bottom_rigth:
				case eTextPlacePoint.center_rigth:
					dLen=dLen*-1;
					break;
			}
			grip=new GripPoint(new VecXY(mPlaceCoordinate.X+Math.Cos(dAng)*dLen,mPlaceCoordinate.Y+Math.Sin(dAng)*dLen),this,0);	//grip ausstieg
			list.Add(grip);
			return list;
		}

		public override Obj2D GetGripReference(GripPoint grip)
		{
			Obj2DTextMM textMM=new Obj2DTextMM(mText,(int)mTextInd,mPlacePointTyp,new VecXYZ(mPlaceCoordinate),mTextAng,null);
			// The new copy's fields are then overwritten from this object.
			textMM.CopyBaseData(this);
			return textMM;
		}
		public override void TransformGripReference(GripPoint grip, VecXY Pos)
		{
			// The angle is taken from the place point toward grip.mPoint, and Pos is not read;
			// ResetDrawing follows so the drawing is rebuilt.
			mTextAng=VecXY.ComputeLineAngle(grip.mPoint-mPlaceCoordinate,true);
			ResetDrawing();
		}
		#endregion
		#region properties
		/// <summary>
		/// The text object's string content.
		/// </summary>
		public string text
		{
			get{return mText;}
			set{mText=value;}
		}
		/// <summary>
		/// The 2D coordinates of the text's 'placePoint': the point at which the user always specifies where the text should be placed.
		/// </summary>
		public VecXY placeCoordinate
		{
			get{return mPlaceCoordinate;}
			set{mPlaceCoordinate=value;}
		}
		/// <summary>
		/// The angle of the text in degrees.
		/// </summary>
		public double angleGRAD
		{
			get{return mTextAng;}
			set{mTextAng=value;}
		}

		/// <summary>
		/// Specifies an edge two tie the text to: left? right? up? down?
		/// </summary>
		public eTextPlacePoint textPlacePoint
		{
			get{return mPlacePointTyp;}
			set{mPlacePointTyp=value;}
		}


		public RectangleXY boundingRect
		{
			get{return mTextRect;}
			set{mTextRect=value;}
		}

		public override stringCollection Text
		{
			get{return new stringCollection(mText);}
			// Only the first string of the collection is stored; other lines are dropped.
			set{mText=value[0];}
		}

		#endregion
	}

	#endregion
}
