/*
 * Builds the 2D dimensioning and layout of a wall view: the horizontal chain along the top of the
 * wall, the hand-off of finished chains to the graphics' auto-measure list, the fixed set of
 * partial graphics, and the layer state restored from serialized view properties.
 * CreateTopMeasureChain creates mTopMeasureChain between the two summer points of mWallMeasure. It
 * fills the chain with points from the MeasureOnTop helpers, which select each stud node in the NC
 * tree and ask mWallMeasure for that stud's top rays. ArrangeTopMeasureChains and
 * ArrangeAllMeasureChains then arrange the points of existing chains and append them to
 * graphics2D.theAutoMeasureObjs. CreateLayout, RefreshSolidModel and SetViewProps share mGraphics,
 * mWallViewProps, mInfoCol and the layer up-down controls, so the stud list and layer numbers they
 * set are what the measuring code reads later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using BeaverDll.Common;


namespace Beaver
{
	public partial class ChildWallView2D : Beaver.ChildView2D
	{
		#region method to create  horizontal measure chain
		/// <summary>
		/// Creates mTopMeasureChain between mViewSummer and mViewSummerS and returns the chain's
		/// offset through dist, so a caller passing the same variable on repeated calls stacks
		/// chains outward. On the first call (dist 0) the offset is 0.007 times mViewSide. On later
		/// calls it grows by mDistances[idx] * 0.01 * mViewSide. Example with mViewSide 1: the
		/// first call gives 0.007, and a next call with mDistances[idx] 50 gives 0.007 + 0.5 =
		/// 0.507.
		/// </summary>
		public void CreateTopMeasureChain(int index, int wallNum, bool isBundMass, 
			bool bCompL, bool bCompM, bool bCompR, bool bDotted, ref double dist, int idx, bool isAdded)
		{
			try
			{
				// Both summer points are required; if either is missing the method returns before
				// dist or mTopMeasureChain is touched.
				if((mWallMeasure.mViewSummer == null))
					return;
                var summerStart = new BeaverDll.Common.VecXY(mWallMeasure.mViewSummer);
				if(mWallMeasure.mViewSummerS == null)
					return;
                var summerEnd = new BeaverDll.Common.VecXY(mWallMeasure.mViewSummerS);
				
				var texth = mGraphics.theDevice.normTableStyles.mFontList[CaptionSettings.Index_MES_CHAIN].mHeightM * 0.8;
				var sampleString = "0000,0";
				var trim = sampleString.Length;
				var val = mDatas.mDistances[idx] * 0.01;
				var measureFormatPara = GetDefaultMeasureFormat(isBundMass);
				// Zero in dist marks the first chain. Either branch replaces val with the new
				// accumulated dist, which becomes the offset handed to the chain.
				if(dist == 0)
				{
					dist = 0.007 * mViewSide;
                    val = dist;
				}
				else
				{
					dist = dist + val * mViewSide;
                    val = dist;
				}
				// When mangle is positive the endpoints are swapped and the offset is passed
				// negated, so the chain and the segment walk below start from mViewSummerS
				// instead.
				if(mWallMeasure.mangle > 0)
				{
                    var swap = summerStart;
                    summerStart = summerEnd;
                    summerEnd = swap;
                    val = -val;
				}

				// The new chain replaces any earlier mTopMeasureChain and must exist before
				// MeasureOnTop or MeasureAddedOnTop run, because those helpers add their points to
				// this field through MakeMP.
				this.mTopMeasureChain = new BeaverDll.View2D.Obj2DMeasurementChain(mGraphics[0], summerStart, summerEnd, val, measureFormatPara, 81003, bDotted);

				// With layer colours on, the colour is read from mLayerCol at the one-based layer
				// number shown in the matching up-down control, so a value of 1 reads
				// mLayerCol[0]. Added layers use upDownAddActLayer and the others upDownActLayer.
				// Without layer colours the chain is drawn green.
				if(this.mWallViewProps.mUseLayerColor == true)
				{
					if(isAdded)
					{
						this.mTopMeasureChain.mFillColor = this.mTopMeasureChain.mEdgeColor = Color.FromArgb(this.mWallViewProps.mLayerCol[int.Parse(this.upDownAddActLayer.Value.ToString())-1]);
					}
					else
					{
						this.mTopMeasureChain.mFillColor = this.mTopMeasureChain.mEdgeColor = Color.FromArgb(this.mWallViewProps.mLayerCol[int.Parse(this.upDownActLayer.Value.ToString())-1]);
					}
				}
				else
				{
					this.mTopMeasureChain.mFillColor = this.mTopMeasureChain.mEdgeColor = Color.Green;
				}

				this.mTopMeasureChain.mTextIndex = CaptionSettings.Index_MES_CHAIN;

				// In this mode the helpers add their points straight to the chain, and two
				// vertical points at summerEnd and summerStart are appended after them.
				if(isBundMass)
				{
					BeaverDll.View2D.MeasurePointVertical measurePointVertical = null;
					if(isAdded)
					{
						this.MeasureAddedOnTop(bCompL, bCompR, bCompM);
					}
					else
					{
						this.MeasureOnTop(bCompL, bCompR, bCompM);
					}

                    measurePointVertical = new BeaverDll.View2D.MeasurePointVertical (this.mTopMeasureChain, summerEnd);
					this.mTopMeasureChain.AddMeasurePoint(measurePointVertical);

					measurePointVertical = new BeaverDll.View2D.MeasurePointVertical (this.mTopMeasureChain, summerStart);
					this.mTopMeasureChain.AddMeasurePoint(measurePointVertical);
				}
				else
				{
					// In this mode the points are gathered first and turned into consecutive
					// segments. Each segment runs from the previous point to the next, starting at
					// summerStart.
					BeaverDll.View2D.MeasurePointChaining measurePoint = null;
					List<BeaverDll.Common.VecXY> altList = new List<BeaverDll.Common.VecXY>();
					if(isAdded)
					{
						altList = this.MeasureAddedOnTopMeasure(bCompL, bCompR, bCompM);
					}
					else
					{
						altList = this.MeasureOnTopMeasure(bCompL, bCompR, bCompM);
					}
					var actPoint = summerStart;

					// The list is sorted before chaining so segments follow position rather than
					// the stud order in which the points were found.
					altList = SortVecXYLis(altList, true);

					//wenn nach rechts gemessen wird von der letzen messung ausgehend zur zweiten usw.
					if(summerStart.X > summerEnd.X)
					{
						// When the start lies right of the end, the sorted list is walked from its
						// last entry to its first, so segments still progress away from the start
						// point.
						for(int i = altList.Count - 1; i >= 0; i--)
						{
							var ver = altList[i];
							measurePoint = new BeaverDll.View2D.MeasurePointChaining(this.mTopMeasureChain, actPoint, actPoint.GetDistanceTo(new BeaverDll.Common.VecXY(ver.X, ver.Y)));
							this.mTopMeasureChain.AddMeasurePoint(measurePoint);
							actPoint = ver;
						}
					}
					else
					{
						foreach(BeaverDll.Common.VecXY ver in altList)
						{
							// Each MeasurePointChaining gets the straight-line distance from the
							// current point to the next. Example: start at x 0, list points at x
							// 100 and x 250 with equal y, and end at x 400 give segments 100, 150
							// and then 150 from the closing step.
							measurePoint = new BeaverDll.View2D.MeasurePointChaining(this.mTopMeasureChain, actPoint, actPoint.GetDistanceTo(new BeaverDll.Common.VecXY(ver.X, ver.Y)));
							this.mTopMeasureChain.AddMeasurePoint(measurePoint);
							actPoint = ver;
						}
					}
					// The closing segment runs from the last collected point to summerEnd. With an
					// empty list it runs from summerStart, giving a single segment across the
					// whole wall.
					measurePoint = new BeaverDll.View2D.MeasurePointChaining(this.mTopMeasureChain, actPoint, actPoint.GetDistanceTo(new BeaverDll.Common.VecXY(summerEnd.X, summerEnd.Y)));
					this.mTopMeasureChain.AddMeasurePoint(measurePoint);
				}
			}
			catch(Exception e)
			{
				// Any exception is logged and swallowed, so a failure midway leaves
				// mTopMeasureChain holding whatever points were already added.
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Walks every stud in mInfoCol and makes its node current in the NC tree. It skips machine
		/// numbers 10122, 10123, 10125, 10130 and 10133 and asks mWallMeasure for the top rays of
		/// the stud's 2D object. It then adds up to three points to mTopMeasureChain via MakeMP:
		/// left, right and middle, each gated by its flag and by the layer fields. Requires
		/// mTopMeasureChain and both summer points to be set.
		/// </summary>
		protected virtual void MeasureOnTop(bool showLeft, bool showRight, bool showMiddle)
		{
            try
            {
                int n = this.mInfoCol.Count;
                for (int i = 0; i < n; ++i)
                {
                    if (mInfoCol == null)
                        return; //deshalb ist ein Fehler entstanden

                    // NODE_GetMachineNumber and NODE_GetCurrentID read the node made current here,
                    // so they must follow this call; a stud whose node cannot be selected
                    // contributes no points.
                    if (beaverMDI.NcTree.NODE_SetAsCurrent(this.mInfoCol[i].studID))
                    {
                        int curMachine = beaverMDI.NcTree.NODE_GetMachineNumber();
                        int studID = beaverMDI.NcTree.NODE_GetCurrentID();
                        if (curMachine != 10122 && curMachine != 10123 && curMachine != 10125
                             && curMachine != 10130 && curMachine != 10133)
                        {
                            mWallMeasure.GetRaysOnTop(this, this.mWallID, beaverMDI.D3DModelCache, this.mGraphics[0].mObjs2D.Find(studID));
                            if (mWallMeasure.mViewTop != null)
                            {
                                // Multiplying each X by mViewSide reverses the comparison when
                                // mViewSide is negative, so the test always asks whether the top
                                // lies between the two summer points along the viewing direction.
                                // Example: mViewSide -1, summer X 0, summerS X -500 and top X -200
                                // give 200 >= 0 and 200 <= 500, so the stud is kept.
                                if (mWallMeasure.mViewTop.X * mViewSide >= mWallMeasure.mViewSummer.X * mViewSide && mWallMeasure.mViewTop.X * mViewSide <= mWallMeasure.mViewSummerS.X * mViewSide)
                                {
                                    // The left point pairs mViewLeft.X with mViewTop.Y, while the
                                    // right point below pairs mViewRight.X with mViewLeftTop.Y.
                                    if (showLeft && this.mWallMeasure.mViewLayerLeft != null)
                                    {
                                        this.MakeMP(this.mTopMeasureChain, new BeaverDll.Common.VecXY(this.mWallMeasure.mViewLeft.X, this.mWallMeasure.mViewTop.Y));
                                    }

                                    if (showRight && mWallMeasure.mViewLayerRight != null)
                                    {
                                        this.MakeMP(this.mTopMeasureChain, new BeaverDll.Common.VecXY(this.mWallMeasure.mViewRight.X, this.mWallMeasure.mViewLeftTop.Y));
                                    }

                                    if (showMiddle && this.mWallMeasure.mViewLayerLeft != null && mWallMeasure.mViewLayerRight != null)
                                    {
                                        // The middle point averages the left and right X and the
                                        // two Y values, so it needs both layer fields present.
                                        this.MakeMP(this.mTopMeasureChain, new BeaverDll.Common.VecXY((this.mWallMeasure.mViewLeft.X + mWallMeasure.mViewRight.X) / 2, (mWallMeasure.mViewTop.Y + mWallMeasure.mViewLeftTop.Y) / 2));
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
		}

		/// <summary>
		/// Same walk and filters as MeasureOnTop, but over mAddedInfoCol instead of mInfoCol.
		/// Unlike MeasureOnTop, it is private and not virtual.
		/// </summary>
		private void MeasureAddedOnTop(bool showLeft, bool showRight, bool showMiddle)
		{
            try
            {
                int n = this.mAddedInfoCol.Count;
                for (int i = 0; i < n; ++i)
                {
                    if (mAddedInfoCol == null)
                        return; //deshalb ist ein Fehler entstanden

                    if (beaverMDI.NcTree.NODE_SetAsCurrent(this.mAddedInfoCol[i].studID))
                    {
                        int curMachine = beaverMDI.NcTree.NODE_GetMachineNumber();
                        int studID = beaverMDI.NcTree.NODE_GetCurrentID();
                        if (curMachine != 10122 && curMachine != 10123 && curMachine != 10125
                             && curMachine != 10130 && curMachine != 10133)
                        {
                            mWallMeasure.GetRaysOnTop(this, this.mWallID, beaverMDI.D3DModelCache, this.mGraphics[0].mObjs2D.Find(studID));
                            if (mWallMeasure.mViewTop != null)
                            {
                                if (mWallMeasure.mViewTop.X * mViewSide >= mWallMeasure.mViewSummer.X * mViewSide && mWallMeasure.mViewTop.X * mViewSide <= mWallMeasure.mViewSummerS.X * mViewSide)
                                {
                                    if (showLeft && this.mWallMeasure.mViewLayerLeft != null)
                                    {
                                        this.MakeMP(this.mTopMeasureChain, new BeaverDll.Common.VecXY(this.mWallMeasure.mViewLeft.X, this.mWallMeasure.mViewTop.Y));
                                    }

                                    if (showRight && this.mWallMeasure.mViewLayerRight != null)
                                    {
                                        this.MakeMP(this.mTopMeasureChain, new BeaverDll.Common.VecXY(this.mWallMeasure.mViewRight.X, this.mWallMeasure.mViewLeftTop.Y));
                                    }

                                    if (showMiddle && mWallMeasure.mViewLayerLeft != null && mWallMeasure.mViewLayerRight != null)
                                    {
                                        this.MakeMP(this.mTopMeasureChain, new BeaverDll.Common.VecXY((this.mWallMeasure.mViewLeft.X + mWallMeasure.mViewRight.X) / 2, (mWallMeasure.mViewTop.Y + mWallMeasure.mViewLeftTop.Y) / 2));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
		}

		/// <summary>
		/// Same stud walk and filters as MeasureOnTop, but the points are returned in stud order
		/// instead of being added to the chain, so CreateTopMeasureChain can sort them and build
		/// segments. On an exception the error is logged and an empty list is returned, discarding
		/// points already found.
		/// </summary>
		protected List<BeaverDll.Common.VecXY> MeasureOnTopMeasure(bool showLeft, bool showRight, bool showMiddle)
		{
            try
            {
                int n = this.mInfoCol.Count;
                List<BeaverDll.Common.VecXY> altList = new List<BeaverDll.Common.VecXY>();
                for (var i = 0; i < n; ++i)
                {
                    if (mInfoCol == null)
                    {
                        return altList; //deshalb ist ein Fehler entstanden
                    }

                    if (beaverMDI.NcTree.NODE_SetAsCurrent(this.mInfoCol[i].studID))
                    {
                        var curMachine = beaverMDI.NcTree.NODE_GetMachineNumber();
                        var studID = beaverMDI.NcTree.NODE_GetCurrentID();
                        if (curMachine != 10122 && curMachine != 10123 && curMachine != 10125
                             && curMachine != 10130 && curMachine != 10133)
                        {
                            mWallMeasure.GetRaysOnTop(this, this.mWallID, beaverMDI.D3DModelCache, this.mGraphics[0].mObjs2D.Find(studID));
                            if (mWallMeasure.mViewTop != null)
                            {
                                if (mWallMeasure.mViewTop.X * mViewSide >= mWallMeasure.mViewSummer.X * mViewSide && mWallMeasure.mViewTop.X * mViewSide <= mWallMeasure.mViewSummerS.X * mViewSide)
                                {
                                    if (showLeft && this.mWallMeasure.mViewLayerLeft != null)
                                    {
                                        altList.Add(new BeaverDll.Common.VecXY(this.mWallMeasure.mViewLeft.X, this.mWallMeasure.mViewTop.Y));
                                    }

                                    if (showRight && this.mWallMeasure.mViewLayerRight != null)
                                    {
                                        altList.Add(new BeaverDll.Common.VecXY(this.mWallMeasure.mViewRight.X, this.mWallMeasure.mViewLeftTop.Y));
                                    }

                                    if (showMiddle && mWallMeasure.mViewLayerLeft != null && this.mWallMeasure.mViewLayerRight != null)
                                    {
                                        altList.Add(new BeaverDll.Common.VecXY((this.mWallMeasure.mViewLeft.X + mWallMeasure.mViewRight.X) / 2, (mWallMeasure.mViewTop.Y + mWallMeasure.mViewLeftTop.Y) / 2));
                                    }

                                }
                            }
                        }
                    }
                }
				return altList;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
			return new List<BeaverDll.Common.VecXY>();
		}
		/// <summary>
		/// List-returning counterpart of MeasureAddedOnTop over mAddedInfoCol, with the same
		/// empty-list result on an exception.
		/// </summary>
		protected List<BeaverDll.Common.VecXY> MeasureAddedOnTopMeasure(bool showLeft, bool showRight, bool showMiddle)
		{
            try
            {
                int n = this.mAddedInfoCol.Count;
                List<BeaverDll.Common.VecXY> altList = new List<BeaverDll.Common.VecXY>();
                for (var i = 0; i < n; ++i)
                {
                    if (mAddedInfoCol == null)
                    {
                        return altList; //deshalb ist ein Fehler entstanden
                    }

                    if (beaverMDI.NcTree.NODE_SetAsCurrent(this.mAddedInfoCol[i].studID))
                    {
                        var curMachine = beaverMDI.NcTree.NODE_GetMachineNumber();
                        var studID = beaverMDI.NcTree.NODE_GetCurrentID();
                        if (curMachine != 10122 && curMachine != 10123 && curMachine != 10125
                             && curMachine != 10130 && curMachine != 10133)
                        {
                            mWallMeasure.GetRaysOnTop(this, this.mWallID, beaverMDI.D3DModelCache, this.mGraphics[0].mObjs2D.Find(studID));
                            if (mWallMeasure.mViewTop != null)
                            {
                                if (mWallMeasure.mViewTop.X * mViewSide >= mWallMeasure.mViewSummer.X * mViewSide && mWallMeasure.mViewTop.X * mViewSide <= mWallMeasure.mViewSummerS.X * mViewSide)
                                {
                                    if (showLeft && this.mWallMeasure.mViewLayerLeft != null)
                                    {
                                        altList.Add(new BeaverDll.Common.VecXY(this.mWallMeasure.mViewLeft.X, this.mWallMeasure.mViewTop.Y));
                                    }

                                    if (showRight && mWallMeasure.mViewLayerRight != null)
                                    {
                                        altList.Add(new BeaverDll.Common.VecXY(this.mWallMeasure.mViewRight.X, this.mWallMeasure.mViewLeftTop.Y));
                                    }

                                    if (showMiddle && this.mWallMeasure.mViewLayerLeft != null && mWallMeasure.mViewLayerRight != null)
                                    {
                                        altList.Add(new BeaverDll.Common.VecXY((this.mWallMeasure.mViewLeft.X + mWallMeasure.mViewRight.X) / 2, (mWallMeasure.mViewTop.Y + mWallMeasure.mViewLeftTop.Y) / 2));
                                    }

                                }
                            }
                        }
                    }
                }
				return altList;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
			return new List<BeaverDll.Common.VecXY>();
		}
		#endregion

		#region arrange measures
		/// <summary>
		/// For each non-null chain, arranges its points and appends it to
		/// graphics2D.theAutoMeasureObjs. Side chains are handled only when the side view is shown,
		/// and window chains only when window or socket chains are enabled. Nothing here clears
		/// theAutoMeasureObjs, so what it held before stays in front of these chains.
		/// </summary>
		public void ArrangeAllMeasureChains()
		{
			try
			{
				if(mVerticalSideMeasureChain != null)
				{
					if(mWallViewProps.showSideView)
					{
						for(var i = 0; i < mVerticalSideMeasureChain.Count; i++)
						{
							if(mVerticalSideMeasureChain[i] != null)
							{
								mVerticalSideMeasureChain[i].ArrangeMeasurePoints();
								graphics2D.theAutoMeasureObjs.Add(mVerticalSideMeasureChain[i]);
							}
						}
					}
				}

				if(mGroundMeasureChain != null)
				{
					// Ground and added-ground chains are walked from last to first, so they are
					// appended in reverse list order.
					for(var i = mGroundMeasureChain.Count - 1; i >= 0; i--)
					{
						if(mGroundMeasureChain[i] != null)
						{
							mGroundMeasureChain[i].ArrangeMeasurePoints();
							graphics2D.theAutoMeasureObjs.Add(mGroundMeasureChain[i]);
						}
					}
				}

				if(mAddGroundMeasureChain != null)
				{
					for(var i = mAddGroundMeasureChain.Count - 1; i >= 0; i--)
					{
						if(mAddGroundMeasureChain[i] != null)
						{
							mAddGroundMeasureChain[i].ArrangeMeasurePoints();
							graphics2D.theAutoMeasureObjs.Add(mAddGroundMeasureChain[i]);
						}
					}
				}
				if(mWindowGroundMeasureChainList != null)
				{
					if(mWallViewProps.showMeasureChainWindow ||  mWallViewProps.showMeasureChainSocket)
					{
						for(var i = 0; i < mWindowGroundMeasureChainList.Count; i++)
						{
							mWindowGroundMeasureChainList[i].ArrangeMeasurePoints();
							graphics2D.theAutoMeasureObjs.Add(mWindowGroundMeasureChainList[i]);
						}
					}
				}

				// mVerticalMeasureChain and mAddVerticalMeasureChain are read without a null check
				// and must exist. An exception here is logged and ends the method, so the chains
				// after the failing one are not appended.
				for(var i = mVerticalMeasureChain.Count - 1; i >= 0; i--)
				{
					if(mVerticalMeasureChain[i] != null)
					{
						mVerticalMeasureChain[i].ArrangeMeasurePoints();
						graphics2D.theAutoMeasureObjs.Add(mVerticalMeasureChain[i]);
					}
				}

				for(var i = mAddVerticalMeasureChain.Count - 1; i >= 0; i--)
				{
					if(mAddVerticalMeasureChain[i] != null)
					{
						mAddVerticalMeasureChain[i].ArrangeMeasurePoints();
						graphics2D.theAutoMeasureObjs.Add(mAddVerticalMeasureChain[i]);
					}
				}
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
		}
		/// <summary>
		/// Handles only mTopMeasureChain, separately from ArrangeAllMeasureChains, and does nothing
		/// when no top chain has been created.
		/// </summary>
		public void ArrangeTopMeasureChains()
		{
			if(this.mTopMeasureChain != null)
			{
				this.mTopMeasureChain.ArrangeMeasurePoints();
				graphics2D.theAutoMeasureObjs.Add(this.mTopMeasureChain);
			}
		}
		#endregion

		#region create haus layout
		/// <summary>
		/// Appends partial graphics to mGraphics in fixed slots: 0 for the main view, 1 for top, 2
		/// for side, 3 for ground, then sheet slots. A disabled view gets null so later indexes
		/// keep their meaning. Returns true even when mGraphics is null and nothing is built.
		/// </summary>
		public override bool CreateLayout()
		{
			if(mGraphics != null)
			{
				// Unless 7001 is available from mSounder and mIsHRBWall is set, all these view and
				// display options are switched off first. As a result the top, side and ground
				// slots below become null.
				if(!(beaverMDI.mSounder.IsSoundAvailable((short)7001) && mIsHRBWall))
				{
					mWallViewProps.showTopView = false;
					mWallViewProps.showSideView = false;
					mWallViewProps.showGroundView = false;
					mWallViewProps.mShowCrosses = false;
					mWallViewProps.mShowAllLayerDA = false;
					mWallViewProps.mShowAllLayerSA = false;
					mWallViewProps.mUseLayerColor = false;
					mWallViewProps.mShowAllLayerDim = false;
					mWallViewProps.mShowFFB = false;
					mWallViewProps.showFrontCutView = false;
					mWallViewProps.showSideCutView = false;
					mWallViewProps.showTopCutView = false;
					mWallViewProps.mRotateMeasure = false;
					mWallViewProps.mShowMeasureInViews = false;
				}


				mGraphics.Add(new BeaverDll.View2D.D2DPartialGraphics(mGraphics));
				mGraphics[0].mViewAngles = this.mVisualAngles;
				mGraphics[0].mMasure = mPrintData.mSetMasure;

				if(mWallViewProps.showTopView)
				{
					mGraphics.Add(new BeaverDll.View2D.D2DPartialGraphics(mGraphics));
					// The top view takes 90 as its first angle and the main view's rotZ; the side
					// view below takes 0 and rotZ + 90, and the ground view 90 and 0.
					mGraphics[1].mViewAngles = new BeaverDll.Common.VisualAngles(90, this.mVisualAngles.rotZ, BeaverDll.eViewTypes.Top);
					mGraphics[1].mMasure = mPrintData.mSetMasure;
				}
				else
					mGraphics.Add(null);

				if(mWallViewProps.showSideView)
				{
					mGraphics.Add(new BeaverDll.View2D.D2DPartialGraphics(mGraphics));
					mGraphics[2].mViewAngles = new BeaverDll.Common.VisualAngles(0, this.mVisualAngles.rotZ + 90, BeaverDll.eViewTypes.Top);
					mGraphics[2].mMasure = mPrintData.mSetMasure;
				}
				else
					mGraphics.Add(null);

				if(mWallViewProps.showGroundView)
				{
					mGraphics.Add(new BeaverDll.View2D.D2DPartialGraphics(mGraphics));
					mGraphics[3].mViewAngles = new BeaverDll.Common.VisualAngles(90, 0, BeaverDll.eViewTypes.Top);
				}
				else
					mGraphics.Add(null);

				// The loop starts at 1, so the sheet slots are indexes 4 to CONST_MAXLAYERCOUNT +
				// 2. Each holds a graphics object only when mMoreSheets is set and 7001 is
				// available, and null otherwise.
				for(var i = 1; i < CONST_MAXLAYERCOUNT; i++)
				{
					if((mWallViewProps.mMoreSheets == true && mMdi.mSounder.IsSoundAvailable((short)7001)))
					{
						mGraphics.Add(new BeaverDll.View2D.D2DPartialGraphics(mGraphics));
						mGraphics[3 + i].mViewAngles = this.mVisualAngles;
						mGraphics[3 + i].mMasure = mPrintData.mSetMasure;
					}
					else
						mGraphics.Add(null);
				}

				this.Repaint(true);
			}

			return true;
		}
		#endregion

		#region refresh solid model
		/// <summary>
		/// While mGraphicIsNotRefreshed is false, a call only sets it and repaints. Once it is
		/// true, a call does the full refresh: coordinate layout, then numbering or automatic
		/// measuring, the stored layer number, a default view box, and an optional repaint.
		/// </summary>
		public override void RefreshSolidModel(bool OnScreen)
		{
			try
			{
				if(!this.mGraphicIsNotRefreshed)
				{
					this.mGraphicIsNotRefreshed = true;
					this.Repaint(true);
					return;
				}

				this.mGraphics.bColorFromMat = this.beaverMDI.mProject.defaultValues.mUseColorFromMat;

				CoordinateLayoutCreating();

				//erstelle Nummern
				if(beaverMDI.mSounder.IsSoundAvailable((short)7001))
				{
					// AutomaticWallMeasure87 runs only when the model cache's replaceObjCollection
					// is empty.
					if(this.beaverMDI.D3DModelCache.replaceObjCollection.Count == 0)
					{
						AutomaticWallMeasure87();
					}
				}
				else
				{
					if(mWallViewProps.mShowCNCNumbers)
					{
						// This path refills mInfoCol through SetCNCPosNums, which the top-measure
						// helpers read later.
						SetCNCPosNums(activeAddWallLayerID, mGraphics[0], null);
					}
				}
				this.mGraphics.currWallLayerNumber = this.mOldLayerNumb;

				// SetView(true) runs only when no view box exists yet, so an existing view box is
				// not reset by a refresh.
				if(this.mGraphics.mViewBox == null)
				{
					this.mGraphics.SetView(true);
				}

				if(OnScreen)
					this.Repaint(true);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
		#endregion

		#region cnc pos nums
		/// <summary>
		/// Replaces mInfoCol with one TimberInfo per tree ID that BOUGH_GetTreeIDArray returns for
		/// layerID with the bounds 10000 and 19999. It then passes that list to createCNC and
		/// returns createCNC's result, or null after logging an error.
		/// </summary>
		private BeaverDll.View2D.LayerObjects SetCNCPosNums(int layerID, BeaverDll.View2D.D2DPartialGraphics partial, BeaverDll.View2D.LayerObjects layerObjs)
		{
			try
			{
				var id = this.beaverMDI.NcTree.BOUGH_GetTreeIDArray(layerID, 10000, 19999);
				mInfoCol = new TimberInfoCollection();
				for(var i = 0; i < id.Count; i++)
				{
					mInfoCol.Add(new TimberInfo(id.ItemVal(i)));
				}
				return this.createCNC(partial, mInfoCol, layerObjs);
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
			return null;
		}
		#endregion

		#region set view properties
		/// <summary>
		/// Reloads layer IDs and deserializes the view properties, then restores the checked layer
		/// buttons and the current layer numbers. Each button's click handler is detached around
		/// its Checked and BackColor changes and reattached afterwards, keeping mButtonLayer_Click
		/// from running for these assignments.
		/// </summary>
		protected override void SetViewProps(string viewProps)
		{
			try
			{
				mValidLayerIDs = new List<int>();
				GetLayerIds(ref mLayerIDs, mWallID);

				mWallViewProps = Beaver.Intern.Views.ViewPropertieWall.DeSerializeMe(viewProps, mWallViewProps.mNodeName);

				if(!mMdi.mSounder.IsSoundAvailable((short)7001))
				{
					mWallViewProps.mUseLayerColor = false;
				}

				// Print data and caption settings are taken from the properties only when
				// mViewTreeID is not -1.
				if(this.mViewTreeID != -1)
				{
					mPrintData = mWallViewProps.PrintMan;
					this.mCaptionSettings = this.mWallViewProps.mCaptionSettings;
				}

				foreach(var t in mWallViewProps.mEntrys)
				{
					// mEntrys is read in order and the loop stops at the first entry above the
					// layer count, so later entries are ignored. Example: with 3 layers and
					// entries 1, 5, 2 only layer 1 is checked.
					if(t > mLayerIDs.Count)
						break;
					switch(t)
					{
						case 1:
							mButtonLayer1.Click -= new System.EventHandler(this.mButtonLayer_Click);
							mButtonLayer1.Checked = true;
							mButtonLayer1.BackColor = System.Drawing.Color.Gray;
							mButtonLayer1.Click += new System.EventHandler(this.mButtonLayer_Click);
							mValidLayerIDs.Add(1);
							break;
						case 2:
							mButtonLayer2.Click -= new System.EventHandler(this.mButtonLayer_Click);
							mButtonLayer2.Checked = true;
							mButtonLayer2.BackColor = System.Drawing.Color.Gray;
							mButtonLayer2.Click += new System.EventHandler(this.mButtonLayer_Click);
							mValidLayerIDs.Add(2);
							break;
						case 3:
							mButtonLayer3.Click -= new System.EventHandler(this.mButtonLayer_Click);
							mButtonLayer3.Checked = true;
							mButtonLayer3.BackColor = System.Drawing.Color.Gray;
							mButtonLayer3.Click += new System.EventHandler(this.mButtonLayer_Click);
							mValidLayerIDs.Add(3);
							break;
						case 4:
							mButtonLayer4.Click -= new System.EventHandler(this.mButtonLayer_Click);
							mButtonLayer4.Checked = true;
							mButtonLayer4.BackColor = System.Drawing.Color.Gray;
							mButtonLayer4.Click += new System.EventHandler(this.mButtonLayer_Click);
							mValidLayerIDs.Add(4);
							break;
						case 5:
							mButtonLayer5.Click -= new System.EventHandler(this.mButtonLayer_Click);
							mButtonLayer5.Checked = true;
							mButtonLayer5.BackColor = System.Drawing.Color.Gray;
							mButtonLayer5.Click += new System.EventHandler(this.mButtonLayer_Click);
							mValidLayerIDs.Add(5);
							break;
						case 6:
							mButtonLayer6.Click -= new System.EventHandler(this.mButtonLayer_Click);
							mButtonLayer6.Checked = true;
							mButtonLayer6.BackColor = System.Drawing.Color.Gray;
							mButtonLayer6.Click += new System.EventHandler(this.mButtonLayer_Click);
							mValidLayerIDs.Add(6);
							break;
						case 7:
							mButtonLayer7.Click -= new System.EventHandler(this.mButtonLayer_Click);
							mButtonLayer7.Checked = true;
							mButtonLayer7.BackColor = System.Drawing.Color.Gray;
							mButtonLayer7.Click += new System.EventHandler(this.mButtonLayer_Click);
							mValidLayerIDs.Add(7);
							break;
						case 8:
							mButtonLayer8.Click -= new System.EventHandler(this.mButtonLayer_Click);
							mButtonLayer8.Checked = true;
							mButtonLayer8.BackColor = System.Drawing.Color.Gray;
							mButtonLayer8.Click += new System.EventHandler(this.mButtonLayer_Click);
							mValidLayerIDs.Add(8);
							break;
						case 9:
							mButtonLayer9.Click -= new System.EventHandler(this.mButtonLayer_Click);
							mButtonLayer9.Checked = true;
							mButtonLayer9.BackColor = System.Drawing.Color.Gray;
							mButtonLayer9.Click += new System.EventHandler(this.mButtonLayer_Click);
							mValidLayerIDs.Add(9);
							break;
						case 10:
							mButtonLayer10.Click -= new System.EventHandler(this.mButtonLayer_Click);
							mButtonLayer10.Checked = true;
							mButtonLayer10.BackColor = System.Drawing.Color.Gray;
							mButtonLayer10.Click += new System.EventHandler(this.mButtonLayer_Click);
							mValidLayerIDs.Add(CONST_MAXLAYERCOUNT);
							break;
						default:
							break;
					}
				}

				// The stored layer is applied only when the up-down's Maximum allows it. A stored
				// number above the layer count falls back to 1, and mOldLayerNumb is kept equal to
				// the applied value. Example: Maximum 10, stored 4 and 3 layers give 1.
				if(this.upDownActLayer.Maximum >= mWallViewProps.mCurrentLayerNum)
				{
					if(mWallViewProps.mCurrentLayerNum > mLayerIDs.Count)
					{
						mWallViewProps.mCurrentLayerNum = 1;
					}
					this.upDownActLayer.Value = mWallViewProps.mCurrentLayerNum;
					this.mOldLayerNumb = (int)mWallViewProps.mCurrentLayerNum;
				}
				// This value is assigned without a range check; a NumericUpDown throws when Value
				// is outside Minimum to Maximum, which sends control to the catch block.
				this.upDownAddActLayer.Value = mWallViewProps.mCurrentAddLayerNum;
			}
			catch(Exception)
			{
				// On any failure only layer 1 is marked active and mValidLayerIDs holds just 1.
				// Properties already assigned before the failure stay as they are.
				this.mButtonLayer1.Click -= new System.EventHandler(this.mButtonLayer_Click);
				this.mButtonLayer1.Checked = true;
				this.mButtonLayer1.BackColor = System.Drawing.Color.Gray;
				this.mValidLayerIDs = new List<int>();
				mValidLayerIDs.Add(1);
				this.mButtonLayer1.Click += new System.EventHandler(this.mButtonLayer_Click);
			}
		}
		#endregion

		#region mouse
		/// <summary>
		/// Clicking a view that is not the active child, compared by Name, first makes it active
		/// and runs its activation, then the base mouse handling.
		/// </summary>
		public override void Child_OnMouseDown(object sender, MouseEventArgs e)
		{
			if(mMdi.ActiveChild.Name != this.Name)
			{
				mMdi.ActiveChild = this;
				beaverMDI.ActiveChildViewBase.ChildViewBase_Activated(true);
			}
			base.Child_OnMouseDown(sender, e);
		}
		#endregion
		
        #region Panel stuff
		#region Ebenen
        /// <summary>
        /// Prefixes measureName with the name of the node activeWallLayerID, selected as the
        /// current tree node, or with the string for key Unbekannt when it cannot be selected. An
        /// exception returns the Unbekannt string without measureName.
        /// </summary>
        protected string GetLayerName(string measureName)
        {
            try
            {
                if(this.beaverMDI == null)
                {
                    return this.beaverMDI.StrMan.FindStringByKey("Unbekannt") + " " + measureName;
                }
                var ncTree = beaverMDI.NcTree;
				if(ncTree == null)
				{
					return this.beaverMDI.StrMan.FindStringByKey("Unbekannt") + " " + measureName;
				}
                if (ncTree.NODE_SetAsCurrent(activeWallLayerID))
                    return ncTree.NODE_GetName() + " " + measureName;

				return this.beaverMDI.StrMan.FindStringByKey("Unbekannt") + " " + measureName;
            }
            catch (Exception)
            {
				return this.beaverMDI.StrMan.FindStringByKey("Unbekannt");
            }
        }
		/// <summary>
		/// Works like GetLayerName but selects activeAddWallLayerID; an exception yields an empty
		/// string instead of the Unbekannt text.
		/// </summary>
		protected string GetAddLayerName(string measName)
		{
			try
			{
				if(this.beaverMDI == null)
				{
					return this.beaverMDI.StrMan.FindStringByKey("Unbekannt") + " " + measName;
				}
				var ncTree = beaverMDI.NcTree;
				if(ncTree == null)
				{
					return this.beaverMDI.StrMan.FindStringByKey("Unbekannt") + " " + measName;
				}
				if(ncTree.NODE_SetAsCurrent(activeAddWallLayerID))
					return ncTree.NODE_GetName() + " " + measName;

				return this.beaverMDI.StrMan.FindStringByKey("Unbekannt") + " " + measName;
			}
			catch(Exception)
			{
				return "";
			}
		}
        #endregion
		#endregion
    }
}
