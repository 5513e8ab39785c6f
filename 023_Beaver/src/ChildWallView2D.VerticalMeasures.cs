/*
 * Builds vertical dimension data for a wall's 2D view. CreateVerticalMeasureChain makes one side
 * measurement chain per layer from that layer's bounding box. The other methods walk stud records
 * in the NC tree and collect vertical measure points, either into a chain or into a returned list.
 * For each stud they first make it the current NC tree node, read its machine number and rotation,
 * then call mWallMeasure.GetRaysOnVertical and read the view points that call left in
 * mWallMeasure's shared fields. While handling the first stud record, the side chains built
 * earlier by CreateVerticalMeasureChain can be stretched down to the view bottom. Exceptions go to
 * Globals.AddError and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using MCppLink;
using WW.Cad.Model.Entities;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;

namespace Beaver
{
    public partial class ChildWallView2D : ChildView2D
    {
        #region public measurement method

        /// <summary>
        /// create vertical measurement (chain and segment) for this view
        /// </summary>
        /// <param name="index">index of measurement</param>
        /// <param name="partial">partial</param>
        /// <param name="dist">chain distance</param>
        /// <param name="measName">segment measurement name</param>
        public void CreateVerticalMeasureChain(int index, D2DPartialGraphics partial, ref double dist, string measName)
        {
            // Any exception is logged and swallowed, so the caller cannot tell a created chain
            // from a failed one; dist may already have been advanced when the failure happens.
            try
            {
				// viewTop and viewBot are the outer reference heights; together with the layer's
				// own two heights they make up the four values the chain segments are cut from.
				VecXY viewTop = null;
				VecXY viewBot = null;
                if (partial == null)
                {
                    return;
                }

                // Set from the selected layer's transformed box further down; its mP1 comes from
                // the box minimum and its mP2 from the box maximum.
                LineXY layerLineMeasurment = null;

                if (partial.Objs2D == null)
                {
                    return; 
                }
                // without a layer index, build the layer base line from the active wall layer
                if (index == -1)
                {
                    // Index -1 only caches the base line from the active wall layer and returns
                    // without creating a chain or touching dist; once mLayerLineBase is set, later
                    // -1 calls keep that first line.
                    RectangleXY layerbox = partial.mObjs2D.GetBox(mActiveWallLayerID, true);
                    if (mLayerLineBase == null)
                    {
                        // Box corners are mapped through mTransMatrix so the cached line is in the
                        // same view coordinates as the chain points.
                        VecXYZ p1 = partial.mTransMatrix.MultPoint(layerbox.mPointMin);
                        VecXYZ p2 = partial.mTransMatrix.MultPoint(layerbox.mPointMax);
                        mLayerLineBase = new LineXY(p1, p2);
                    }

                    return;
                }

                // index must be a valid position in mLayerIDs; an out-of-range value throws here
                // and is only logged.
                RectangleXY layerbox1 = partial.mObjs2D.GetBox(mLayerIDs[index].mVal, true);
                VecXYZ p1_1 = partial.mTransMatrix.MultPoint(layerbox1.mPointMin);
                VecXYZ p2_1 = partial.mTransMatrix.MultPoint(layerbox1.mPointMax);
                layerLineMeasurment = new LineXY(p1_1, p2_1);
                XYZW tran1 = new XYZW();
                XYZW tran2 = new XYZW();

                // Only the right edge of the whole view box is used, so every layer chain stands
                // at the view's right side, with its Y taken from screenOriginYMeter.
                RectangleXY viewbox = partial.mObjs2D.GetBox();
                // get the view right position and transforms to 2D
                VecXY dimensionRight = new VecXY(
                                                partial.mTransMatrix.MultPointTo2D(new VecXYZ(viewbox.Right, viewbox.Bottom, 0.0)).X,
                                                partial.screenOriginYMeter);

                // return if there is no bottom point
                if (mWallMeasure.mViewBottomL == null)
                {
                    // Without a bottom-left view point no chain is created, even though the layer
                    // line has already been computed.
                    return;
                }

                // Without layer basing the chain reaches from the view's bottom-left height to the
                // layer top; with layer basing it uses the line cached by an earlier index -1
                // call, which therefore has to run first.
                if (!mWallViewProps.setBaseOnLayer)
                {
                    viewTop = new VecXY(dimensionRight.X, mWallMeasure.mViewBottomL.Y);
                    viewBot = new VecXY(dimensionRight.X, layerLineMeasurment.mP2.Y);
                }
                else
                {
                    viewTop = new VecXY(dimensionRight.X, mLayerLineBase.mP1.Y);
                    viewBot = new VecXY(dimensionRight.X, mLayerLineBase.mP2.Y);
                }

                MeasureFormatPara measurementFormatVertical = this.GetDefaultMeasureFormat(false);
                // dist is shared across calls through ref so chains stack outward: the first layer
                // sits at 0.009, then 0.015, 0.021 and so on, and the value is negated when passed
                // to the chain.
                if (dist == 0)
                {
                    dist = 0.009;
                }
                else
                {
                    dist += 0.006;
                }

                // set the points for every segment of this measurementchain
                VecXY pMeasMC = new VecXY(dimensionRight.X, layerLineMeasurment.mP1.Y);
                VecXY pMeasMC2 = new VecXY(dimensionRight.X, layerLineMeasurment.mP2.Y);

                // Four heights are gathered: view top, layer minimum, view bottom and layer
                // maximum; after the ascending sort the gaps between neighbours become the chain
                // segments.
                List<double> numbers = new List<double>();
                numbers.Add(viewTop.Y);
                numbers.Add(pMeasMC.Y);
                numbers.Add(viewBot.Y);
                numbers.Add(pMeasMC2.Y);

                // sort the points
                numbers.Sort();

                // create measurementchain
                Obj2DMeasurementChain aktMC = new Obj2DMeasurementChain(mGraphics[2], pMeasMC, pMeasMC2,
                                                                        -dist, measurementFormatVertical,
                                                                        (int)ModDefine.FilterNr.MEAS_MEASUREMENTCHAIN);
                // Text index picks the chain caption style from CaptionSettings.
                aktMC.mTextIndex = CaptionSettings.Index_MES_CHAIN;

                // use layerscolour
                if (mWallViewProps.mUseLayerColor && this.upDownActLayer.Value > 0)
                {
                    // mLayerCol is indexed with mWallNum - 1, so mWallNum counts from 1; layer
                    // colour is used only when enabled and the active layer selector value is
                    // above 0.
                    aktMC.mEdgeColor = aktMC.mFillColor = Color.FromArgb(mWallViewProps.mLayerCol[mWallNum - 1]);
                }
                else // meassurementcolour is blue
                {
                    aktMC.mEdgeColor = aktMC.mFillColor = Color.Blue;
                }

                // Four sorted heights give three gaps; e.g. 0, 0, 2.5, 2.8 skips the zero gap and
                // yields a 2.5 segment from 0 and a 0.3 segment from 2.5.
                for (int i = 0; i < 3; i++)
                {
                    // if on the same height skip to create measurepoint
                    if (Math.Abs(numbers[i + 1] - numbers[i]) < 0.00001)
                        continue;

                    // Each segment point starts at the lower height and carries the distance up to
                    // the next height.
                    MeasurePointChaining aktMP = new MeasurePointChaining(aktMC, new VecXY(dimensionRight.X, numbers[i]),
                                                                                     numbers[i + 1] - numbers[i]);
                    aktMC.AddMeasurePoint(aktMP);
                }

                // Points are arranged only after all are added, and the chain is stored in
                // mVerticalSideMeasureChain, where the stud-walking methods may later move its
                // start down to the view bottom.
                aktMC.ArrangeMeasurePoints();
                mVerticalSideMeasureChain.Add(aktMC);

                // The label sits 0.003 above the end of the measure line, rotated 90 degrees to
                // run along the vertical chain and coloured like the chain.
                if (aktMC.getMeasureLine != null)
                {
                    VecXYZ pos = new VecXYZ(aktMC.getMeasureLine.mP2.X, aktMC.getMeasureLine.mP2.Y + 0.003, 0.0);

                    Obj2DTextMM text2d = new Obj2DTextMM(GetLayerName(measName), (int)CaptionSettings.Index_TXT_DEFAULT,
                                        eTextPlacePoint.eTPP_LeftCenter, pos, 0.0, null);

                    text2d.partialGraphics = partial;
                    text2d.mFilterNumber = (int)ModDefine.FilterNr.MEAS_MEASUREMENTLINE;
                    text2d.mEdgeColor = text2d.mFillColor = aktMC.mEdgeColor;
                    text2d.angleGRAD = 90.0;

                    this.graphics2D.theAutoMeasureObjs.Add(text2d);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Matches only exact equality of both coordinates, with no tolerance, and returns false
        /// for an empty list.
        /// </summary>
        protected bool containsPoint(List<VecXY> list, VecXY pt)
        {
            for(int i = 0; i < list.Count; i++)
            {
                if (list[i].Y == pt.Y && list[i].X == pt.X)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds stud and view points straight into aktMC through MakeMP instead of returning them.
        /// </summary>
        protected virtual void MeasureOnVertical(Obj2DMeasurementChain aktMC, int index, bool bCompL, bool bCompM, bool bCompR)
        {
            try
            {
                // With no stud records nothing is added and the side chains are left unchanged.
                int cnt = mInfoCol.Count;
                if (cnt == 0)
                {
                    return;
                }

                for (int i = 0; i < cnt; i++)
                {
                    // The machine number and movement reads below act on the current NC tree node,
                    // so a record whose node cannot be made current is skipped.
                    bool isSet = beaverMDI.NcTree.NODE_SetAsCurrent(mInfoCol[i].studID);
                    if (!isSet) {
                        continue;
                    }
                    int mID = beaverMDI.NcTree.NODE_GetMachineNumber();
                    //Exeption for ZERO Results
                    if (mID == 10133) {
                        continue;
                    }
                    int studID = mInfoCol[i].studID;
                    // The Z value of the first movement is normalised: positive values drop by
                    // 270, others gain 90, rounded to whole degrees; e.g. 360 gives 90, 270 gives
                    // 0, 0 gives 90 and 180 gives -90.
                    double rot = beaverMDI.NcTree.NODE_MovementGet(0).dValZ;
                    double rotated = 0;
                    if (rot > 0) {
                        rotated = Math.Round(rot - 270, 0);
                    } else {
                        rotated = Math.Round(rot + 90, 0);
                    }

                    // Apart from machine 10129, studs whose normalised rotation is 0 or ±180 add
                    // no points; e.g. a raw rotation of 270 or -90 is skipped.
                    if (mID != 10129) {
                        if (rotated == 0 || rotated == 180 || rotated == -180) {
                            continue;
                        }
                    }

                    // Must run before any mWallMeasure view point is read, because it sets those
                    // points for this stud; every point below belongs to the stud just processed.
                    mWallMeasure.GetRaysOnVertical(this, mID, studID);

                    // Even indices take stud corners and view points, odd indices take the
                    // layer-right and back-top points; a negative odd index gives -1 in C# and
                    // matches neither branch.
                    if (index % 2 == 0)
                    {
                        // The stud box comes from the first graphics part by stud id; its
                        // left-bottom, right-top and centre corners are mapped to 2D view
                        // coordinates.
                        RectangleXY box = mGraphics[0].mObjs2D.Find(studID).GetBox();

                        VecXY leftTop = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.Left, box.Bottom, 0));
                        VecXY rightTop = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.Right, box.Top, 0));
                        VecXY rightCenter = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.centerPt.X, box.centerPt.Y, 0));

                        if (bCompL)
                        {
                            MakeMP(aktMC, new VecXY(leftTop.X, leftTop.Y));
                        }

                        // For normalised ±90 or ±270 only the right-top corner is added, whatever
                        // bCompM and bCompR say.
                        if ( (rotated == 270) || (rotated == 90) || (rotated == -270) || (rotated == -90))
                        {
                            MakeMP(aktMC, new VecXY(rightTop.X, rightTop.Y));
                        }
                        else
                        {
                            if (bCompM)
                            {
                                MakeMP(aktMC, rightCenter);
                            }
                            if (bCompR)
                            {
                                MakeMP(aktMC, new VecXY(rightTop.X, rightTop.Y));
                            }
                        }
                        // The bottom point is added before the side chains are adjusted to its
                        // height.
                        MakeMP(aktMC, mWallMeasure.mViewBottom);
						if (mWallMeasure.mViewBottom != null)
                        {
                            // Only the first record can trigger the adjustment; if that record is
                            // skipped above, no side chain is moved in this call.
                            if (i == 0)
                            {
                                for (int v = 0; v < mVerticalSideMeasureChain.Count; v++)
                                {
                                    // The first side chain whose start height differs from the
                                    // view bottom gets its start moved to that height, keeping X
                                    // and the end point; the loop stops after that one chain.
                                    if (mVerticalSideMeasureChain[v] != null && mVerticalSideMeasureChain[v].mViewLine.mP1.Y != mWallMeasure.mViewBottom.Y)
                                    {
                                        Obj2DMeasurementChain measureChain = mVerticalSideMeasureChain[v];
                                        measureChain.mViewLine = new LineXY(
                                            new VecXY(mVerticalSideMeasureChain[v].mViewLine.mP1.X, mWallMeasure.mViewBottom.Y),
                                            mVerticalSideMeasureChain[v].mViewLine.mP2
                                        );
                                        // The first segment is rebuilt from the new start: a
                                        // single-segment chain spans the whole new line, otherwise
                                        // it runs to the second point; e.g. a line from 0.2 to 2.8
                                        // moved to bottom 0 gives a single segment of 2.8.
                                        if (measureChain.mPoints.Count == 1)
                                        {
                                            measureChain.mPoints[0] = new MeasurePointChaining(
                                                measureChain,
                                                measureChain.mViewLine.mP1,
                                                measureChain.mViewLine.mP1.GetDistanceTo(measureChain.mViewLine.mP2)
                                            );

                                        }
                                        else
                                        {
                                            measureChain.mPoints[0] = new MeasurePointChaining(
                                                measureChain,
                                                measureChain.mViewLine.mP1,
                                                measureChain.mViewLine.mP1.GetDistanceTo(measureChain.mPoints[1].mViewPoint)
                                            );
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        
                        // Left top, window top and left summer top are added for every processed
                        // stud.
                        MakeMP(aktMC, mWallMeasure.mViewLeftTop);
                        MakeMP(aktMC, mWallMeasure.mViewWindowTop);
                        MakeMP(aktMC, mWallMeasure.mViewLeftSummerTop);
                        // On a dormer wall the bottom-left point is added only when it lies above
                        // the chain's start height; on other walls it is always passed to MakeMP.
                        if (mIsDormerWall)
                        {
                            if(mWallMeasure.mViewBottomL != null && mWallMeasure.mViewBottomL.Y > aktMC.mViewLine.mP1.Y)
                            {
                                MakeMP(aktMC, mWallMeasure.mViewBottomL);
                            }
                        }
                        else
                        {
                            MakeMP(aktMC, mWallMeasure.mViewBottomL);
                        }
                        // The layer-top point is used only when mangle is 0 and mcountpoly is at
                        // most 4.
                        if (mWallMeasure.mangle == 0 && mWallMeasure.mcountpoly <= 4)
                        {
                            MakeMP(aktMC, mWallMeasure.mViewLayerTop);
                        }     
                    }
                    if (index % 2 == 1)
                    {
                        // For odd indices only the layer-right and back-top points are used, each
                        // checked for null first.
                        if (mWallMeasure.mViewLayerRight != null)
                        {
                            MakeMP(aktMC, mWallMeasure.mViewLayerRight);
                        }
                        if (mWallMeasure.mViewBackTop != null)
                        {
                            MakeMP(aktMC, mWallMeasure.mViewBackTop);
                        }    
                    }
                }

            }
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		/// <summary>
		/// Same walk as MeasureOnVertical but over mAddedInfoCol, returning the points instead of
		/// adding them; it still stretches a side chain while handling the first record.
		/// </summary>
		protected virtual List<VecXY> getMeasureAddedOnVertical(int index, bool bAddedLeft, bool bAddedCenter, bool bAddedRight)
		{
			try
			{
				List<VecXY> points = new List<VecXY>();
				// A null collection yields an empty list instead of an exception.
				if (mAddedInfoCol == null)
				{
					return new List<VecXY>();
				}

				// The count is read once before the loop starts.
				for (int cnt = mAddedInfoCol.Count, i = 0; i < cnt; i++)
				{
					bool isSet = beaverMDI.NcTree.NODE_SetAsCurrent(mAddedInfoCol[i].studID);
					if (!isSet) {
						continue;
					}
					int mID = beaverMDI.NcTree.NODE_GetMachineNumber();
					//Exeption for ZERO Results
					if (mID == 10133) {
						continue;
					}
					int studID = mAddedInfoCol[i].studID;
					double rot = beaverMDI.NcTree.NODE_MovementGet(0).dValZ;
					double rotated = 0;
					if (rot > 0) {
						rotated = Math.Round(rot - 270, 0);
					} else {
						rotated = Math.Round(rot + 90, 0);
					}

					// Here no machine is exempt, so every stud with normalised rotation 0 or ±180
					// is skipped.
					if (rotated == 0 || rotated == 180 || rotated == -180) {
						continue;
					}

					mWallMeasure.GetRaysOnVertical(this, mID, studID);

					if (index % 2 == 0)
					{
						RectangleXY box = mGraphics[0].mObjs2D.Find(studID).GetBox();

						VecXY leftTop = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.Left, box.Bottom, 0));
						VecXY rightTop = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.Right, box.Top, 0));
						VecXY rightCenter = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.centerPt.X, box.centerPt.Y, 0));

						if (bAddedLeft)
						{							
                            points.Add(new VecXY(leftTop.X, leftTop.Y));
						}

						if ((rotated == 270) || (rotated == 90) || (rotated == -270) || (rotated == -90))
						{							
							points.Add(new VecXY(rightTop.X, rightTop.Y));
						}
						else
						{
							if (bAddedCenter)
							{								
								points.Add(rightCenter);
							}
							if (bAddedRight)
							{								
								points.Add(new VecXY(rightTop.X, rightTop.Y));
							}
						}
						// Unlike MeasureOnVertical, each view point is null-checked before it goes
						// into the list.
						if (mWallMeasure.mViewBottom != null)
						{
							points.Add(mWallMeasure.mViewBottom);
						}
						if (mWallMeasure.mViewBottom != null)
						{
							if (i == 0)
							{
								for (int v = 0; v < mVerticalSideMeasureChain.Count; v++)
								{
									if (mVerticalSideMeasureChain[v] != null && mVerticalSideMeasureChain[v].mViewLine.mP1.Y != mWallMeasure.mViewBottom.Y)
									{
										Obj2DMeasurementChain measureChain = mVerticalSideMeasureChain[v];
										measureChain.mViewLine = new LineXY(
											new VecXY(mVerticalSideMeasureChain[v].mViewLine.mP1.X, mWallMeasure.mViewBottom.Y),
											mVerticalSideMeasureChain[v].mViewLine.mP2
										);
										if (measureChain.mPoints.Count == 1)
										{
											measureChain.mPoints[0] = new MeasurePointChaining(
												measureChain,
												measureChain.mViewLine.mP1,
												measureChain.mViewLine.mP1.GetDistanceTo(measureChain.mViewLine.mP2)
											);

										}
										else
										{
											measureChain.mPoints[0] = new MeasurePointChaining(
												measureChain,
												measureChain.mViewLine.mP1,
												measureChain.mViewLine.mP1.GetDistanceTo(measureChain.mPoints[1].mViewPoint)
											);
										}
										break;
									}
								}
							}
						}
						if (mWallMeasure.mViewLeftTop != null)
						{
							points.Add(mWallMeasure.mViewLeftTop);
						}
						if (mWallMeasure.mViewWindowTop != null)
						{
							points.Add(mWallMeasure.mViewWindowTop);
						}
						if (mWallMeasure.mViewLeftSummerTop != null)
						{
							points.Add(mWallMeasure.mViewLeftSummerTop);
						}
						if (mWallMeasure.mViewBottomL != null)
						{
							points.Add(mWallMeasure.mViewBottomL);
						}
						// Same layer-top rule as in MeasureOnVertical, with a null check added.
						if (mWallMeasure.mangle == 0 && mWallMeasure.mcountpoly <= 4 && mWallMeasure.mViewLayerTop != null)
						{
							points.Add(mWallMeasure.mViewLayerTop);
						}
					}
					if (index % 2 == 1)
					{
						if (mWallMeasure.mViewLayerRight != null)
						{
							points.Add(mWallMeasure.mViewLayerRight);
						}
						if (mWallMeasure.mViewBackTop != null)
						{
							points.Add(mWallMeasure.mViewBackTop);
						}
					}
				}

				// The list keeps insertion order and is not deduplicated, so a view point repeats
				// once per processed stud.
				return points;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
			// Reached only after an exception has been logged; callers get an empty list.
			return new List<VecXY>();
		}

		/// <summary>
		/// Collects stud corners into three lists while walking the records, and appends them only
		/// after the loop in an order that depends on the machine number.
		/// </summary>
		protected virtual List<VecXY> getMeasureOnVertical(int index, bool bCompL, bool bCompM, bool bCompR)
        {
            try
            {
                List<VecXY> points = new List<VecXY>();
                int cnt = mInfoCol.Count;
                if (cnt == 0)
                {
                    return new List<VecXY>();
                }

                // machine ends up holding the number of the last stud that had a bottom point, and
                // that value alone picks the final ordering below.
                int machine = -1;
                List<int> roofIds = new List<int>();
                // pos1 holds left corners plus right corners of turned studs, pos2 centre points
                // and pos3 right-top corners of the other studs.
                List<VecXY> pos1 = new List<VecXY>();
                List<VecXY> pos2 = new List<VecXY>();
                List<VecXY> pos3 = new List<VecXY>();

                for (int i = 0; i < cnt; i++)
                {
                    bool isSet = beaverMDI.NcTree.NODE_SetAsCurrent(mInfoCol[i].studID);
                    if (!isSet) {
                        continue;
                    }
                    int mID = beaverMDI.NcTree.NODE_GetMachineNumber();
                    //Exeption for ZERO Results
                    if (mID == 10133) {
                        continue;
                    }
                    // The stud id is read back from the current node instead of from the record.
                    int studID =  beaverMDI.NcTree.NODE_GetCurrentID();
                    double rot = beaverMDI.NcTree.NODE_MovementGet(0).dValZ;
                    double rotated = 0;
                    if (rot > 0) {
                        rotated = Math.Round(rot - 270, 0);
                    } else {
                        rotated = Math.Round(rot + 90, 0);
                    }

                    if (mID != 10129) {
                        if(rotated == 0 || rotated == 180 || rotated == -180) {
                            continue;
                        }
                    }

                    mWallMeasure.GetRaysOnVertical(this, mID, studID);

                    if (index % 2 == 0)
                    {
                        // Stud corners are collected only when GetRaysOnVertical produced a bottom
                        // point for this stud.
                        if (mWallMeasure.mViewBottom != null)
                        {
                            roofIds.Add(studID);
                            machine = mID;

                            RectangleXY box = mGraphics[0].mObjs2D.Find(studID).GetBox();

                            VecXY leftTop = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.Left, box.Bottom, 0));
                            VecXY rightTop = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.Right, box.Top, 0));
                            VecXY rightCenter = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.centerPt.X, box.centerPt.Y, 0));

                            pos1.Add(new VecXY(leftTop.X, leftTop.Y));

                            // Studs with normalised ±90 or ±270 put their right-top corner into
                            // pos1 next to the left corner; others split into pos2 and pos3.
                            if ((rotated == 270) || (rotated == 90) || (rotated == -270) || (rotated == -90))
                            {
                                pos1.Add(new VecXY(rightTop.X, rightTop.Y));
                            }
                            else
                            {
                                pos2.Add(rightCenter);
                                pos3.Add(new VecXY(rightTop.X, rightTop.Y));
                            }
                        }

                        // View points go into the list during the loop, so the stud corners added
                        // after the loop always come after them.
                        if (mWallMeasure.mViewBottom != null)
                        {
                            points.Add(mWallMeasure.mViewBottom);
                        }
						if (mWallMeasure.mViewBottom != null)
						{
							if (i == 0)
							{
								for (int v = 0; v < mVerticalSideMeasureChain.Count; v++)
								{
									if (mVerticalSideMeasureChain[v] != null && mVerticalSideMeasureChain[v].mViewLine.mP1.Y != mWallMeasure.mViewBottom.Y)
									{
										Obj2DMeasurementChain measureChain = mVerticalSideMeasureChain[v];
										measureChain.mViewLine = new LineXY(
											new VecXY(mVerticalSideMeasureChain[v].mViewLine.mP1.X, mWallMeasure.mViewBottom.Y),
											mVerticalSideMeasureChain[v].mViewLine.mP2
										);
										if (measureChain.mPoints.Count == 1)
										{
											measureChain.mPoints[0] = new MeasurePointChaining(
												measureChain,
												measureChain.mViewLine.mP1,
												measureChain.mViewLine.mP1.GetDistanceTo(measureChain.mViewLine.mP2)
											);

										}
										else
										{
											measureChain.mPoints[0] = new MeasurePointChaining(
												measureChain,
												measureChain.mViewLine.mP1,
												measureChain.mViewLine.mP1.GetDistanceTo(measureChain.mPoints[1].mViewPoint)
											);
										}
										break;
									}
								}
							}
						}

						if (mWallMeasure.mViewLeftTop != null)
                        {
                            points.Add(mWallMeasure.mViewLeftTop);
                        }
                        if (mWallMeasure.mViewWindowTop != null)
                        {
                            points.Add(mWallMeasure.mViewWindowTop);
                        }
                        if (mWallMeasure.mViewLeftSummerTop != null)
                        {
                            points.Add(mWallMeasure.mViewLeftSummerTop);
                        }
                        if (mWallMeasure.mViewBottomL != null)
                        {
                            points.Add(mWallMeasure.mViewBottomL);
                        }
                        if (mWallMeasure.mangle == 0 && mWallMeasure.mcountpoly <= 4)
                        {
                            if (mWallMeasure.mViewLayerTop != null)
                            {
                                points.Add(mWallMeasure.mViewLayerTop);
                            }
                        }
                    }
                    else if (index % 2 == 1)
                    {
                        if (mWallMeasure.mViewLayerRight != null)
                        {
                            points.Add(mWallMeasure.mViewLayerRight);
                        }
                        if (mWallMeasure.mViewBackTop != null)
                        {
                            points.Add(mWallMeasure.mViewBackTop);
                        }
                    }
                }

                // Corner points are appended only for even indices and only when at least one stud
                // filled pos3.
                if (index % 2 == 0 && pos3.Count != 0)
                {
                    // For machine 10127 the pos1 entries are treated as consecutive edges: the
                    // middle is halfway in X to the next entry and the right point is that next
                    // entry; e.g. X of 0, 0.6, 1.2 gives middles 0.3 and 0.9.
                    if (machine == 10127)
                    {
                        for (int i = 0; i < pos1.Count; i++)
                        {
                            if (bCompL)
                            {
                                points.Add(pos1[i]);
                            }
                            // The last entry has no next one, so its middle uses the previous
                            // spacing; e.g. 1.2 + (0.6 - 0) * 0.5 = 1.5, and with fewer than three
                            // entries it gets no middle.
                            if (i + 1 == pos1.Count)
                            {
                                if (bCompM && i >= 2)
                                    points.Add(new VecXY(pos1[i].X + (pos1[i - 1].X - pos1[i - 2].X) * 0.5, pos1[i].Y));
                            }
                            else
                            {
                                if (bCompM)
                                    points.Add(new VecXY(pos1[i].X + (pos1[i + 1].X - pos1[i].X) * 0.5, pos1[i].Y));
                                if (bCompR)
                                    points.Add(pos1[i + 1]);
                            }
                        }
                    }
                    else
                    {
                        // For other machines the selected left, centre and right lists are merged
                        // and sorted with SortVecXYLis before being appended.
                        List<VecXY> points2 = new List<VecXY>();
                        if (bCompL)
                        {
                            foreach (VecXY point in pos1)
                            {
                                points2.Add(point);
                            }
                        }
                        if (bCompM)
                        {
                            foreach (VecXY point in pos2)
                            {
                                points2.Add(point);
                            }
                        }
                        if (bCompR)
                        {
                            foreach (VecXY point in pos3)
                            {
                                points2.Add(point);
                            }
                        }
                        points2 = SortVecXYLis(points2, true);
                        foreach (VecXY point in points2)
                        {
                            points.Add(point);
                        }
                    }
                }
                return points;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
			// Reached only after an exception has been logged; callers get an empty list.
			return new List<VecXY>();
		}
		/// <summary>
		/// Adds points for the records in mAddedInfoCol straight into mVerticalMeasureChain at
		/// index, which must be a valid position there.
		/// </summary>
		protected void MeasureAddedOnVertical(int index, bool bAddedLeft, bool bAddedCenter, bool bAddedRight)
        {
            try
            {
                if(mAddedInfoCol == null)
                {
                    return;
                }

                // This walk has no machine or rotation filter, so every record whose node can be
                // made current is measured.
                for (int cnt = mAddedInfoCol.Count, i = 0; i < cnt; i++)
                {
                    
                    bool isSet = beaverMDI.NcTree.NODE_SetAsCurrent(mAddedInfoCol[i].studID);
                    if (!isSet)
                    {
                        continue;
                    }
                    int mID = beaverMDI.NcTree.NODE_GetMachineNumber();
                    // The rotation here only chooses between the right-top corner alone and the
                    // centre and right options.
                    int studID = mAddedInfoCol[i].studID;
                    double rot = beaverMDI.NcTree.NODE_MovementGet(0).dValZ;
                    double rotated = 0;
                    if (rot > 0)
                    {
                        rotated = Math.Round(rot - 270, 0);
                    }
                    else
                    {
                        rotated = Math.Round(rot + 90, 0);
                    }

                    mWallMeasure.GetRaysOnVertical(this, mID, studID);
                    if (index % 2 == 0)
                    {
                        RectangleXY box = mGraphics[0].mObjs2D.Find(studID).GetBox();

                        VecXY leftTop = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.Left, box.Bottom, 0));
                        VecXY rightTop = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.Right, box.Top, 0));
                        VecXY rightCenter = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.centerPt.X, box.centerPt.Y, 0));

                        if (bAddedLeft)
                        {
                            MakeMP(this.mVerticalMeasureChain[index], new VecXY(leftTop.X, leftTop.Y));
                        }

                        if ((rotated == 270) || (rotated == 90) || (rotated == -270) || (rotated == -90))
                        {
                            MakeMP(this.mVerticalMeasureChain[index], new VecXY(rightTop.X, rightTop.Y));
                        }
                        else
                        {
                            if (bAddedCenter)
                            {
                                MakeMP(this.mVerticalMeasureChain[index], rightCenter);
                            }
                            if (bAddedRight)
                            {
                                MakeMP(this.mVerticalMeasureChain[index], new VecXY(rightTop.X, rightTop.Y));
                            }
                        }

                        // As in MeasureOnVertical, the bottom point goes in before the side chain
                        // is adjusted to its height.
                        MakeMP(this.mVerticalMeasureChain[index], mWallMeasure.mViewBottom);
                        if (mWallMeasure.mViewBottom != null)
                        {
                            if (i == 0)
                            {
                                for (int v = 0; v < mVerticalSideMeasureChain.Count; v++)
                                {
                                    if (mVerticalSideMeasureChain[v] != null && mVerticalSideMeasureChain[v].mViewLine.mP1.Y != mWallMeasure.mViewBottom.Y)
                                    {
                                        Obj2DMeasurementChain measureChain = mVerticalSideMeasureChain[v];
                                        measureChain.mViewLine = new LineXY(
                                            new VecXY(mVerticalSideMeasureChain[v].mViewLine.mP1.X, mWallMeasure.mViewBottom.Y),
                                            mVerticalSideMeasureChain[v].mViewLine.mP2
                                        );
                                        if (measureChain.mPoints.Count == 1)
                                        {
                                            measureChain.mPoints[0] = new MeasurePointChaining(
                                                measureChain,
                                                measureChain.mViewLine.mP1,
                                                measureChain.mViewLine.mP1.GetDistanceTo(measureChain.mViewLine.mP2)
                                            );

                                        }
                                        else
                                        {
                                            measureChain.mPoints[0] = new MeasurePointChaining(
                                                measureChain,
                                                measureChain.mViewLine.mP1,
                                                measureChain.mViewLine.mP1.GetDistanceTo(measureChain.mPoints[1].mViewPoint)
                                            );
                                        }
                                        break;
                                    }
                                }
                            }
                        }
						
						MakeMP(this.mVerticalMeasureChain[index], mWallMeasure.mViewLeftTop);
                        MakeMP(this.mVerticalMeasureChain[index], mWallMeasure.mViewWindowTop);
                        MakeMP(this.mVerticalMeasureChain[index], mWallMeasure.mViewLeftSummerTop);
                        // Bottom left is passed to MakeMP without the dormer-wall check used in
                        // MeasureOnVertical.
                        MakeMP(this.mVerticalMeasureChain[index], mWallMeasure.mViewBottomL);
                        if (mWallMeasure.mangle == 0 && mWallMeasure.mcountpoly <= 4)
                        {
                            MakeMP(this.mVerticalMeasureChain[index], mWallMeasure.mViewLayerTop);
                        }
                        
                    }
                    // For odd indices the layer-right point is null-checked, while back top is
                    // passed to MakeMP directly.
                    if (index % 2 == 1)
                    {
                        if (mWallMeasure.mViewLayerRight != null)
                        {
                            MakeMP(this.mVerticalMeasureChain[index], mWallMeasure.mViewLayerRight);
                        }
                        MakeMP(this.mVerticalMeasureChain[index], mWallMeasure.mViewBackTop);
                    }
                }

            }
            catch (Exception e)
            {
                // Logged and swallowed, so points added before the failure stay in the chain.
                Globals.AddError(e);
            }
        }

        #endregion
    }
}
