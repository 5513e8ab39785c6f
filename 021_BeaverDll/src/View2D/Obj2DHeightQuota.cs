/*
 * Draws a height marker: a small equilateral triangle whose tip sits on the end point, a line from
 * the start point to that tip, and a signed label for the height value. The lines, the label text
 * and the label positions are built on the first Draw and cached in non-serialized fields. Later
 * Draw and PickEdge calls reuse that cache. CopyBaseData clears it, so copies rebuild their
 * geometry. The move methods slide only the end point and pin its Y to the start point's Y.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

using BeaverDll.Common;
using BeaverDll.MeasureUtils;

namespace BeaverDll.View2D
{
	[Serializable]
	public class Obj2DHeightQuota : Obj2D
	{
		public VecXY mStartPoint;
		public VecXY mEndPoint;
		/// <summary>
		/// Raw height value; CreateLines divides it by 100 before formatting, so 250 becomes 2.5.
		/// </summary>
		double mHeightQuota;
		/// <summary>
		/// When set, the triangle and the label are mirrored below the end point, and TextPlace
		/// changes to top_left.
		/// </summary>
		bool mSwitchVertical;
		bool mFillTriangle;
		/// <summary>
		/// Index into the device's font list; CreateLines resets it to 0 when it is out of range.
		/// </summary>
		byte mTextInd;

		/// <summary>
		/// The labels, their positions and the line cache are not serialized, so after
		/// deserialization they are null until the next Draw rebuilds them.
		/// </summary>
		[NonSerialized]
		string mText1;
		[NonSerialized]
		string mText2;
		[NonSerialized]
		VecXY mTextPos;
		[NonSerialized]
		VecXY mTextPos2;
		[NonSerialized]
		MeasureLineCollection mDrawLines;

		MeasureFormatPara mPara = new MeasureFormatPara();

		public Obj2DHeightQuota(VecXY viewP1, VecXY viewP2, double heightQuota, Boolean switchVertical, Boolean fillTriangle, MeasureFormatPara para)
		{
			mStartPoint = viewP1;
			mEndPoint = viewP2;
			mHeightQuota = heightQuota;
			mSwitchVertical = switchVertical;
			mFillTriangle = fillTriangle;
			mPara = new MeasureFormatPara(para);
			mFilterNumber = 81012;
		}

		void AddLine(VecXY p1, VecXY p2)
		{
			mDrawLines.Add(new MeasureLine(p1, p2));
		}

		/// <summary>
		/// Does nothing while mDrawLines is non-null, so a change only shows once the cache has
		/// been cleared, as CopyBaseData does.
		/// </summary>
		void CreateLines(Device2D dev)
		{
			try
			{
				if (mStartPoint == null) return;
				if (mEndPoint == null) return;
				if (mDrawLines == null)
				{
					if (mTextInd >= dev.normTableStyles.mFontList.Count)
						mTextInd = 0;
					mDrawLines = new MeasureLineCollection();
					// With d = 0.004 and a 60° angle, dx = 0.002 and dy ≈ 0.00346. That makes p1,
					// p2 and p3 an equilateral triangle of side 0.004 with its tip at the end
					// point; m = -1 mirrors it downward.
					double d = 0.004;
					double al = Math.PI / 3;
					double dx = d * Math.Cos(al);
					double dy = d * Math.Sin(al);
					double m = 1.0;
					if (mSwitchVertical) m = -1.0;
					VecXY p1 = new VecXY(mEndPoint);
					VecXY p2 = new VecXY(mEndPoint.X + dx, mEndPoint.Y + m * dy);
					VecXY p3 = new VecXY(mEndPoint.X - dx, mEndPoint.Y + m * dy);
					// The triangle edges go in first and in this order, because Draw takes the
					// fill corners from mDrawLines[0..2].mP1, which are p1, p2 and p3.
					AddLine(p1, p2);
					AddLine(p2, p3);
					AddLine(p3, p1);

					AddLine(mStartPoint, mEndPoint);

					double hm = mHeightQuota / 100;
					MeasureTool.GetText(mPara, hm, ref mText1, ref mText2);
					// Without formatted text only the lines are cached and both text positions
					// stay null, so Draw skips the labels.
					if (mText1 == null)
						return;

					if (!mPara.mArchitectMeasure)
					{
						if (mPara.mShowUnit)
						{
							string unit = mPara.mMeasureUnit.ToString();
							if (unit != null)
							{
								mText1 = mText1 + " " + unit;
							}
						}
					}

					// 2.5 gets "+" and 0.0005 gets "±". Negative values, and exactly 0.001, get no
					// prefix.
					if (hm > 0.001)
						mText1 = "+" + mText1;
					else if (Math.Abs(hm) < 0.001)
						mText1 = "±" + mText1;

					// Text1 starts just past the triangle base at p3. Text2 starts where the
					// measured Text1 ends and is raised by half the font height.
					double len = dev.GetTextLength(mText1, mTextInd);
					mTextPos = new VecXY(p3.X, p3.Y + m * 0.001);
					mTextPos2 = new VecXY(mTextPos.X + len, mTextPos.Y + 0.5 * dev.normTableStyles.mFontList[(int)(mTextInd)].mHeightM);

				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Draws the lines, then Text1, then Text2 one font index smaller (clamped to 0), and fills
		/// the triangle last if that is enabled.
		/// </summary>
		public override void Draw(Device2D dev)
		{
			try
			{
				CreateLines(dev);
				foreach (MeasureLine d in mDrawLines)
				{
					dev.DrawLine(d.mP1, d.mP2);
				}
				if (mText1 != null && mTextPos != null)
				{

					dev.DrawText(mText1, mTextInd, TextPlace, mTextPos.X, mTextPos.Y, 0);
					if (mText2 != null && mTextPos2 != null)
					{
						int ind2 = mTextInd - 1;
						if (ind2 < 0)
							ind2 = 0;
						dev.DrawText(mText2, (byte)ind2, TextPlace, mTextPos2.X, mTextPos2.Y, 0);
					}
				}
				if (mFillTriangle)
				{
					VecXY[] pts = new VecXY[3];
					pts[0] = new VecXY(mDrawLines[0].mP1);
					pts[1] = new VecXY(mDrawLines[1].mP1);
					pts[2] = new VecXY(mDrawLines[2].mP1);
					dev.FillPoly(pts);
				}
			}
			catch (Exception e) { Globals.AddError(e); }
		}

		/// <summary>
		/// Only the end point moves, and its Y is pinned to the start point's Y, so the marker
		/// slides horizontally.
		/// </summary>
		public override void Move(VecXY newPlacePoint)
		{
			mEndPoint = new VecXY(newPlacePoint);
			mEndPoint.Y = mStartPoint.Y;
		}

		public override void MoveOnDir(VecXY moveVector)
		{
			mEndPoint += moveVector;
			mEndPoint.Y = mStartPoint.Y;
		}

		/// <summary>
		/// Shifts both points by the same vector, so the whole marker moves and no Y pinning is
		/// applied.
		/// </summary>
		public override void MoveOnDirWithOriginPoint(VecXY moveVector)
		{
			mStartPoint += moveVector;
			mEndPoint += moveVector;
		}

		public override Obj2D Clone()
		{
			try
			{
				Obj2DHeightQuota dist = new Obj2DHeightQuota(mStartPoint, mEndPoint, mHeightQuota, mSwitchVertical, mFillTriangle, mPara);
				dist.CopyBaseData(this);
				return dist;
			}
			catch (Exception e) { Globals.AddError(e); return null; }
		}

		/// <summary>
		/// Clearing mDrawLines makes this object rebuild its lines and labels on the next Draw. The
		/// font and pen indices are copied only when the source is also a height marker.
		/// </summary>
		public override void CopyBaseData(Obj2D baseObj)
		{
			try
			{
				base.CopyBaseData(baseObj);
				mDrawLines = null;
				if (baseObj is Obj2DHeightQuota)
				{
					Obj2DHeightQuota d = (Obj2DHeightQuota)baseObj;
					mTextInd = d.mTextInd;
					mPenIndex = d.mPenIndex;
				}
			}
			catch (Exception e) { Globals.AddError(e); }
		}

		/// <summary>
		/// Maps both points but keeps the same height value, so the label does not depend on the
		/// new position.
		/// </summary>
		public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
		{
			try
			{
				VecXY mViewPoint1 = matrix.MultPoint2(mStartPoint);
				VecXY mViewPoint2 = matrix.MultPoint2(mEndPoint);
				Obj2DHeightQuota dist = new Obj2DHeightQuota(mViewPoint1, mViewPoint2, mHeightQuota, mSwitchVertical, mFillTriangle, mPara);
				dist.CopyBaseData(this);
				if (partial != null)
					dist.partialGraphics = partial;
				return dist;
			}
			catch (Exception e) { Globals.AddError(e); return null; }
		}

		/// <summary>
		/// Copies a chosen set of base fields through an initializer instead of calling
		/// CopyBaseData; the clone starts with no cached lines.
		/// </summary>
		public override Obj2D GetTransformedClone(VecXY u)
		{
			return new Obj2DHeightQuota(mStartPoint + u, mEndPoint + u, mHeightQuota, mSwitchVertical, mFillTriangle, mPara)
			{
				mTreeID = mTreeID,
				mPartialRef = mPartialRef,
				mPartialItem = mPartialItem,
				mEdgeColor = mEdgeColor,
				mFillColor = mFillColor,
				mTextInd = mTextInd
			};
		}

		/// <summary>
		/// Tests only the start-to-end segment: an end point strictly inside, or a crossing with
		/// either rectangle diagonal. The triangle and the text are not tested.
		/// </summary>
		public override Boolean HasRegionIntersection(double x1, double x2, double y1, double y2)
		{
			if ((mStartPoint.X > x1) && (mStartPoint.X < x2) && (mStartPoint.Y > y1) && (mStartPoint.Y < y2))
				return true;
			if ((mEndPoint.X > x1) && (mEndPoint.X < x2) && (mEndPoint.Y > y1) && (mEndPoint.Y < y2))
				return true;
			if (VecXY.IsLineIntersection(mStartPoint, mEndPoint, new VecXY(x1, y1), new VecXY(x2, y2)))
				return true;
			if (VecXY.IsLineIntersection(mStartPoint, mEndPoint, new VecXY(x2, y1), new VecXY(x1, y2)))
				return true;

			return false;
		}

		/// <summary>
		/// All or nothing: returns itself if both points lie strictly inside the rectangle from a
		/// to b, and otherwise returns an empty list.
		/// </summary>
		public override Obj2DList Clip(VecXY a, VecXY b)
		{
			Obj2DList lst = new Obj2DList();
			try
			{
				if ((mStartPoint.X > a.X) && (mStartPoint.X < b.X) && (mStartPoint.Y > a.Y) && (mStartPoint.Y < b.Y) &&
					(mEndPoint.X > a.X) && (mEndPoint.X < b.X) && (mEndPoint.Y > a.Y) && (mEndPoint.Y < b.Y))
				{
					lst.Add(this);
				}
			}
			catch (Exception e) { Globals.AddError(e); }
			return lst;
		}

		public override eObj2DTypes typ { get { return eObj2DTypes.measure; } }
		public override string toolTipMask { get { return "HoehenQuote"; } }
		public byte textInd { get { return mTextInd; } set { mTextInd = value; } }

		/// <summary>
		/// Hit-tests the cached lines in XY and reports a solid hit on a plane with normal +Z
		/// through the foot point. Returns nothing at once while Globals.mPickLines is set.
		/// </summary>
		public override ePickResults PickEdge(EqRay viewRay, double dMaxDis, ref EqRay Edge, ref VecXYZ sounderPoint, ref EqPlane IP, ref double dDis)
		{
			if (Globals.mPickLines) return ePickResults.nothing;
			try
			{
				double linelen = 0;
				double keepsureLen = 0;

				double SureLen = 10000000000000000;
				VecXY vRayOrig = new VecXY(viewRay.Org.X, viewRay.Org.Y);

				EqRay GefundeneKante = null;

				int i = 0;

				foreach (MeasureLine line in mDrawLines)
				{
					keepsureLen = line.mP1.GetDistanceTo(line.mP2);

					// linelen is compared against the segment length, so it is the foot point's
					// position along the line, measured from mP1.
					linelen = LineXY.GetLambdaSounder(line, vRayOrig);

					// The foot lies within dMaxDis of either end. Any line nearer than dMaxDis
					// then replaces the current hit, without a comparison against SureLen.
					if ((Math.Abs(linelen) < dMaxDis) || (Math.Abs(keepsureLen - linelen) < dMaxDis))
					{
						dDis = Math.Abs(VecXY.GetDistanePointLine(line.mP1, line.mP2, vRayOrig));

						if (dDis < dMaxDis)
						{
							SureLen = dDis;
							GefundeneKante = new EqRay(true, line.mP1.X, line.mP1.Y, 0, line.mP2.X, line.mP2.Y, 0, this);

							sounderPoint = GefundeneKante.Org + VecXYZ.Normalize(GefundeneKante.Dir) * linelen;
						}
					}
					else if ((linelen > -dMaxDis) && (linelen < keepsureLen + dMaxDis))
					{
						// The foot lies on the segment extended by dMaxDis at both ends; the line
						// is taken only if it is nearer than the best hit so far.
						dDis = Math.Abs(VecXY.GetDistanePointLine(line.mP1, line.mP2, vRayOrig));
						if ((dDis < dMaxDis) && (dDis < SureLen))
						{
							SureLen = dDis;
							GefundeneKante = new EqRay(true, line.mP1.X, line.mP1.Y, 0, line.mP2.X, line.mP2.Y, 0, this);

							sounderPoint = GefundeneKante.Org + VecXYZ.Normalize(GefundeneKante.Dir) * linelen;
						}
					}
					i += 1;
				}

				if (GefundeneKante != null)
				{
					dDis = SureLen;
					Edge = EqRay.Clone(GefundeneKante);
					IP = new EqPlane(sounderPoint, new VecXYZ(0.0, 0.0, 1.0));
					return ePickResults.solid;
				}
				else
					return ePickResults.nothing;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return ePickResults.nothing;
			}
		}

		public override void OverrideDrawFormat(Object2DDrawFormat drF, Boolean showUnit, Boolean showNullDecimals)
		{
			mEdgeColor = System.Drawing.Color.FromArgb(drF.mLineColor);
			mFillColor = System.Drawing.Color.FromArgb(drF.mFillColor);
			mTextInd = drF.miFont;
			mPenIndex = drF.miPenWidth;
		}

		/// <summary>
		/// Edge and fill colour both get the same caption colour.
		/// </summary>
		public override void OverrideTextFormat(CaptionSettings s)
		{
			mTextInd = s.Index_MES_DEFAULT;
			mEdgeColor = mFillColor = System.Drawing.Color.FromArgb(s.Color_MES_DEFAULT);
		}

		public MeasureLineCollection DrawLines { get { return mDrawLines; } }
		public string Text1 { get { return mText1; } }
		public string Text2 { get { return mText2; } }
		public VecXY TextPos { get { return mTextPos; } }
		public VecXY TextPos2 { get { return mTextPos2; } }
		public Boolean FillTriangle { get { return mFillTriangle; } }
		public MeasureFormatPara Para { get { return mPara; } }
		/// <summary>
		/// Top_left goes with the downward text offset used when the marker is mirrored, so the
		/// label hangs below the base.
		/// </summary>
		public eTextPlacePoint TextPlace
		{
			get
			{
				if (mSwitchVertical)
					return eTextPlacePoint.top_left;
				else
					return eTextPlacePoint.bottom_left;
			}
		}


	}
}
