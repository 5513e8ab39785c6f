/*
 * Builds the automatic dimensioning for a 2D wall view: measure chains, CNC numbers, window and
 * door chains and captions, and socket chains, drawn into the partial graphics in mGraphics.
 * Control passes through several stages in a fixed order. Enabled rows of mDatas produce ground
 * and vertical chains and then top chains. Chains are then added per layer, followed by side
 * chains, window and door chains, and socket chains. ArrangeAllMeasureChains runs last, once. Most
 * stages re-point the shared mWallMeasure with CreateMeasureInfos, then call PlaceStudValues
 * before building chains, and they temporarily change activeWallLayerID and mWallNum. Any
 * exception stops the remaining stages and is passed to Globals.AddError.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BeaverDll.Common;
using MCppLink;
using BeaverView3DCrtl;

using BeaverDll;
using BeaverDll.View2D;

namespace Beaver
{
	public partial class ChildWallView2D : ChildView2D
	{
		/// <summary>
		/// Reads its settings from fields rather than parameters: mDatas and mNames give the
		/// per-row measure flags, mWallViewProps gives the view switches, and upDownActLayer gives
		/// the selected layer. Its results go into the chain lists, mWindowGroundMeasureChainList
		/// and graphics2D.theAutoMeasureObjs.
		/// </summary>
		protected virtual void AutomaticWallMeasure87()
		{
			// The whole build is wrapped so that a failing node read or parse does not escape to
			// the caller; whatever chains were added before the failure stay in their lists.
			try
			{
				// The window chain list is replaced before the early returns below, so a run that
				// returns early still leaves it empty instead of keeping the chains of the
				// previous run.
				mIsDaemmFlSet = false;
				mWindowGroundMeasureChainList = new List<Obj2DMeasurementChain>();
				// Without visual angles or a project layout nothing can be projected, so no chains
				// are built.
				if (GetVisualAngles() == null)
					return;

				if (GetProjectLayout() == null)
					return;

				// mViewSide is -1 for the inside view and 1 for the outside view; the socket stage
				// uses it to choose the chain direction and to mirror the chain offset (0.004 *
				// mViewSide).
				if (mViewInside)
					mViewSide = -1;
				else
					mViewSide = 1;

				double vShowMidLaner = 0.0;
				// The up-down value is a 1-based layer number: a value of 2 selects mLayerIDs[1]
				// below. A value above the layer count makes the index fail, and the catch handles
				// it.
				mWallNum = (int)Math.Round(upDownActLayer.Value);
				if (mLayerIDs.Count == 0)
					return;

				// If the first stored layer node can no longer be made current, the layer ID list
				// is reloaded for mWallID before it is indexed.
				if (!beaverMDI.NcTree.NODE_SetAsCurrent(mLayerIDs[0].mVal))
					GetLayerIds(ref mLayerIDs, mWallID);

				activeWallLayerID = mLayerIDs[mWallNum - 1].mVal;

				LayerObjects lLayerObjects = null;

				// Each valid layer other than currentWallLayer gets its own partial graphics slot,
				// numbered from 4 upward. For example, with other layers 1 and 3 and current layer
				// 2, layer 1 draws into slot 4 and layer 3 into slot 5. mValidLayerIDs holds
				// 1-based layer numbers, hence the -1.
				if (mWallViewProps.mMoreSheets && mMdi.mSounder.IsSoundAvailable(7001))
				{
					int vIndex = 0;
					for (int vRow = 0; vRow < mValidLayerIDs.Count; vRow++)
					{
						if (mValidLayerIDs[vRow] != currentWallLayer)
						{
							vIndex = vIndex + 1;
							PartialItem = 3 + vIndex;

							LayerArea(mLayerIDs[mValidLayerIDs[vRow] - 1].mVal);
							CreateListeText(mLayerIDs[mValidLayerIDs[vRow] - 1].mVal);

							// lLayerObjects is threaded through every SetCNCPosNums call and on
							// into createCNC, so each call receives the objects returned by the
							// previous one.
							if(mWallViewProps.mShowCNCNumbers)
								lLayerObjects = SetCNCPosNums(mLayerIDs[mValidLayerIDs[vRow] - 1].mVal, mGraphics[PartialItem], lLayerObjects);
						}
					}
					// PartialItem is set back to 0 so that everything drawn later goes to the main
					// partial graphics.
					PartialItem = 0;
				}

				// PlaceStudValues reads what CreateMeasureInfos prepared, so every PlaceStudValues
				// call in this method follows a CreateMeasureInfos on the layer wanted; only this
				// first call passes true.
				mWallMeasure = new WallMeasure(beaverMDI.NcTree);
				mWallMeasure.CreateMeasureInfos(activeWallLayerID);

				PlaceStudValues(ePosMarkPosition.USE_POSINFO_NCTREE, mLayerIDs, true);

				// The four chain lists are cleared so that rebuilding does not add chains on top
				// of those from the previous run.
				mGroundMeasureChain.Clear();
				mVerticalMeasureChain.Clear();
				mAddGroundMeasureChain.Clear();
				mAddVerticalMeasureChain.Clear();

				double vOutDim = 0;
				double lShift = 0;
				double vInDim = 0;
				string vName = "";
				bool vGroud=false;
				if (mDatas.mMeasureDataList != null)
				{
					for (int vRow = 0; vRow != mDatas.mMeasureDataList.Count; vRow++)
					{
						// Column 1 enables a row, and column 0 is the ground flag passed to every
						// chain call; rows with column 1 off produce nothing.
						if (mDatas[vRow, 1])
						{
							vGroud  = mDatas[vRow, 0];

							bool vFirstOpening = mDatas[vRow, 2];
							bool vFirstStud = mDatas[vRow, 3];
							bool vFirstDim = mDatas[vRow, 4];
							bool vLastDim = mDatas[vRow, 5];
							bool vMidHoriDimensions = mDatas[vRow, 6];
							// Inner and outer mid horizontal dimensions are mutually exclusive,
							// and both stay false when mid horizontal dimensions are off.
							bool vMidHoriDimensionInner = false;
							bool vMidHoriDimensionOuter = false;
							if (vMidHoriDimensions)
							{
								vMidHoriDimensionInner = mDatas[vRow, 7];
								vMidHoriDimensionOuter = !vMidHoriDimensionInner;
							}
							
							bool vMidVertDimensions = mDatas[vRow, 8];
							bool vMidCenterStuds = mDatas[vRow, 9];
							bool vTimberDimensions = mDatas[vRow, 10];
							bool vAddedTimberDimensions = mDatas[vRow, 11];

							bool vFirstLayerMarks = mDatas[vRow, 12];
							bool vLastLayerMarks = mDatas[vRow, 13];
							bool vAddedLastLayerMarks = mDatas[vRow, 14];
							bool vShowName = mDatas[vRow, 15];		// Name einblenden
							if (vShowName == true)
								vName = "(" + mNames.mMeasureNameList[vRow] + ")";
							else
								vName = "";
							bool vShowUpperDisc = mDatas[vRow, 16];
							bool vShowThickness = mDatas[vRow, 17]; // ALT: Schwelle einblenden
							bool vShowMoveMark = mDatas[vRow, 18];
							bool vShowOuterDim = mDatas[vRow, 19];		// Außen Maß

							// Rows whose measure data value is above 1500000 use a wider flag
							// layout: the same settings are read from other columns, for example
							// mid center studs from 14 instead of 9. Thickness is forced on, and
							// move mark and outer dimension are forced off.
							if (mDatas.mMeasureDataList[vRow] > 1500000)
							{
								vFirstOpening = mDatas[vRow, 2];
								vFirstStud = mDatas[vRow, 3];
								vFirstDim = mDatas[vRow, 4];
								vLastDim = mDatas[vRow, 5];
								vMidHoriDimensions = mDatas[vRow, 6];
								if (vMidHoriDimensions)
								{
									vMidHoriDimensionInner = mDatas[vRow, 9];
									vMidHoriDimensionOuter = !vMidHoriDimensionInner;
								}

								vMidVertDimensions = mDatas[vRow, 10];
								vMidCenterStuds = mDatas[vRow, 14];
								vTimberDimensions = mDatas[vRow, 18];
								vAddedTimberDimensions = mDatas[vRow, 22];

								vFirstLayerMarks = mDatas[vRow, 23];
								vLastLayerMarks = mDatas[vRow, 24];
								vAddedLastLayerMarks = mDatas[vRow, 25];
								vShowName = mDatas[vRow, 26];		// Name einblenden
								if (vShowName == true)
									vName = "(" + mNames.mMeasureNameList[vRow] + ")";
								else
									vName = "";
								vShowUpperDisc = mDatas[vRow, 30];
								vShowThickness = true;
								vShowMoveMark = false;
								vShowOuterDim = false;		// Außen Maß
							}


							// A stored distance becomes a view offset: -d * 0.01 / mMasure. For
							// example, d = 50 and mMasure = 0.5 give -1.0. A distance of 0 skips
							// the division. The ground chain gets vOutDim, the first vertical
							// chain gets its negation lShift, and the second vertical chain gets
							// vInDim; all three are passed by ref to the create methods.
							vOutDim = mDatas.mDistances[vRow];
							if (vOutDim!=0)
								vOutDim = (-vOutDim*0.01 / mGraphics[0].mMasure);

							lShift = -vOutDim;
							vInDim = vOutDim;
							if (vAddedTimberDimensions)
							{
								// Added-layer chains are built only when an added layer number is
								// set and differs from the wall layer number; otherwise the row
								// yields no chains at all.
								if (actWallAddLayerNumber > 0 & actWallAddLayerNumber != actWallLayerNumber)
								{
									mWallMeasure.CreateMeasureInfos(actWallAddLayerNumber);
									PlaceStudValues(ePosMarkPosition.USE_POSINFO_NCTREE, mLayerIDs, false);

									CreateAddedGroundMeasureChain(0, actWallAddLayerNumber, vGroud, vFirstLayerMarks, vLastLayerMarks, vAddedLastLayerMarks, vMidCenterStuds, ref vOutDim, vRow, vName);
									CreateAddedVerticalMeasureChain(0, vGroud, vFirstLayerMarks, vLastLayerMarks, vAddedLastLayerMarks, vMidCenterStuds, ref lShift, vRow);
									// The second vertical chain (side 1) is built only when mY1
									// and mY2 differ.
									if (mWallMeasure.mY1 != mWallMeasure.mY2)
										CreateAddedVerticalMeasureChain(1, vGroud, vFirstLayerMarks, vLastLayerMarks, vAddedLastLayerMarks, vMidCenterStuds, ref vInDim, vRow);
								}
							}
							else
							{
								// mWallMeasure is pointed back at the active layer for each row,
								// because an earlier row in the added branch may have left it on
								// the added layer.
								mWallMeasure.CreateMeasureInfos(activeWallLayerID);
								PlaceStudValues(ePosMarkPosition.USE_POSINFO_NCTREE, mLayerIDs, false);
								CreateGroundMeasureChain(actWallLayerNumber, vGroud, vFirstOpening, vFirstStud, vFirstDim, vLastDim, vMidHoriDimensions, vMidVertDimensions, vMidHoriDimensionInner, vMidHoriDimensionOuter, vMidCenterStuds, ref vOutDim, vRow, vName);
								CreateVerticalMeasureChain(0, vGroud, vFirstOpening, vFirstStud, vFirstDim, vLastDim, vMidHoriDimensions, vMidVertDimensions, vMidHoriDimensionInner, vMidHoriDimensionOuter, vMidCenterStuds, ref lShift
									, vRow, vShowUpperDisc, vShowThickness, vShowMoveMark, vShowOuterDim);
								if (mWallMeasure.mY1 != mWallMeasure.mY2)
									CreateVerticalMeasureChain(1, vGroud, vFirstOpening, vFirstStud, vFirstDim, vLastDim, vMidHoriDimensions, vMidVertDimensions, vMidHoriDimensionInner, vMidHoriDimensionOuter, vMidCenterStuds, ref vInDim, vRow
										, vShowUpperDisc, vShowThickness, vShowMoveMark, vShowOuterDim);
							}
						}
					}
				}
				// After the row loop, mWallMeasure is restored to the active layer for the CNC
				// numbers, FFB and the top chains that follow.
				mWallMeasure.CreateMeasureInfos(activeWallLayerID);
				PlaceStudValues(ePosMarkPosition.USE_POSINFO_NCTREE, mLayerIDs, false);

				if (mWallViewProps.mShowCNCNumbers)
					lLayerObjects = createCNC(mGraphics[0], mInfoCol, lLayerObjects);

				if (mWallViewProps.mShowFFB)
					CreateFFB();

				// Top chains are built per group of info entries whose node has machine number
				// 10122. A new group starts only when the node's Z differs from the last Z
				// handled; lFFBZ starts at 0, so a node at Z 0 met before any other is not
				// handled. Nodes that cannot be made current are skipped.
				if (mInfoCol != null)
				{
					int vCount = mInfoCol.Count;
					double lFFBZ = 0;
					for (int vRow = 0; vRow < vCount; vRow++)
					{
						if (beaverMDI.NcTree.NODE_SetAsCurrent(mInfoCol[vRow].studID))
						{
							int vMachineNumber = beaverMDI.NcTree.NODE_GetMachineNumber();
							int vStudID = mInfoCol[vRow].studID;
							double lZ = beaverMDI.NcTree.NODE_MovementGet(0).dValZ;
							if (vMachineNumber == 10122)
							{
								if (lFFBZ != lZ)
								{
									// GetSummerTopRays prepares mWallMeasure for the stud that
									// opens the group before the rows' top chains are built.
									mWallMeasure.GetSummerTopRays(this, vStudID);
									vOutDim = 0;
									if (mDatas.mMeasureDataList != null)
									{
										for (int vRowB = 0; vRowB != mDatas.mMeasureDataList.Count; vRowB++)
										{
											if (mDatas[vRowB, 1])
											{
												// Column 11 (column 22 in the wide layout) splits
												// the rows. This loop takes rows where it is off and
												// builds chains on the active layer; the
												// mAddedInfoCol loop below takes rows where it is on
												// and builds chains on the added layer.
												bool vSummer = mDatas[vRowB, 11];
												if (mDatas.mMeasureDataList[vRowB] > 1500000)
													vSummer = mDatas[vRowB, 22];
												if (!vSummer)
												{
													vGroud = mDatas[vRowB, 0];
													bool vFirstOpening = mDatas[vRowB, 2];
													bool vFirstStud = mDatas[vRowB, 3];
													bool vFirstDim = mDatas[vRowB, 4];
													bool vLastDim = mDatas[vRowB, 5];
													bool vMidHoriDimensions = mDatas[vRowB, 6];
													bool vMidHoriDimensionInner = false;
													bool vMidHoriDimensionOuter = false;
													if (vMidHoriDimensions)
													{
														vMidHoriDimensionInner = mDatas[vRowB, 7];
														vMidHoriDimensionOuter = !vMidHoriDimensionInner;
													}
													bool vMidVertDimensions = mDatas[vRowB, 8];
													bool vMidCenterStuds = mDatas[vRowB, 9];
													bool vTimberDimensions = mDatas[vRowB, 10];
													// The wide layout does not re-read vFirstOpening
													// here, which is not passed to the top chain anyway.
													if (mDatas.mMeasureDataList[vRowB] > 1500000)
													{
														vFirstStud = mDatas[vRowB, 3];
														vFirstDim = mDatas[vRowB, 4];
														vLastDim = mDatas[vRowB, 5];
														vMidHoriDimensions = mDatas[vRowB, 6];
														if (vMidHoriDimensions)
														{
															vMidHoriDimensionInner = mDatas[vRowB, 9];
															vMidHoriDimensionOuter = !vMidHoriDimensionInner;
														}
														vMidVertDimensions = mDatas[vRowB, 10];
														vMidCenterStuds = mDatas[vRowB, 14];
														vTimberDimensions = mDatas[vRowB, 18];
													}

													vOutDim = mDatas.mDistances[vRowB];
													if (vOutDim != 0)
														vOutDim = (-vOutDim * 0.01 / mGraphics[0].mMasure);

													lShift = -vOutDim;
													vInDim = vOutDim;
													// Only rows with timber dimensions yield a top
													// chain, and the top chains are rearranged after
													// each one is added.
													if (vTimberDimensions)
													{
														CreateTopMeasureChain(0, activeWallLayerID, vGroud, vFirstStud, vFirstDim, vLastDim, vMidCenterStuds, ref vOutDim, vRowB, false);
														ArrangeTopMeasureChains();
													}
												}
											}
										}
									}
									lFFBZ = lZ;
								}
							}
						}
					}
				}

				// Same grouping as above, but over the added-layer info entries.
				if (mAddedInfoCol != null)
				{
					int vCount = mAddedInfoCol.Count;
					double lFFBZ = 0.0;
					for (int vRow = 0; vRow < vCount; vRow++)
					{
						if (beaverMDI.NcTree.NODE_SetAsCurrent(mAddedInfoCol[vRow].studID))
						{
							int vMachineNumber = beaverMDI.NcTree.NODE_GetMachineNumber();
							int vStudID = mAddedInfoCol[vRow].studID;
							double lZ = beaverMDI.NcTree.NODE_MovementGet(0).dValZ;
							if (vMachineNumber == 10122)
							{
								if (lFFBZ != lZ)
								{
									mWallMeasure.GetSummerTopRays(this, vStudID);
									vOutDim = 0;
									if (mDatas.mMeasureDataList != null)
									{
										for (int vRowB = 0; vRowB != mDatas.mMeasureDataList.Count; vRowB++)
										{
											if (mDatas[vRowB, 1])
											{
												bool vSummer = mDatas[vRowB, 11];
												if (mDatas.mMeasureDataList[vRowB] > 1500000)
													vSummer = mDatas[vRowB, 22];

												if (vSummer)
												{
													vGroud = mDatas[vRowB, 0];
													bool vFirstOpening = mDatas[vRowB, 2];
													// For added-layer top chains, the first, last and
													// added-last flags come from the layer-mark columns
													// 12 to 14 (23 to 25 in the wide layout) instead of
													// columns 4 and 5.
													bool vFirstDim = mDatas[vRowB, 12];
													bool vLastDim = mDatas[vRowB, 13];
													bool vAddedLastDim = mDatas[vRowB, 14];
													bool vMidHoriDimensions = mDatas[vRowB, 6];
													bool vMidHoriDimensionInner = false;
													bool vMidHoriDimensionOuter = false;
													if (vMidHoriDimensions)
													{
														vMidHoriDimensionInner = mDatas[vRowB, 7];
														vMidHoriDimensionOuter = !vMidHoriDimensionInner;
													}
													bool vMidVertDimensions = mDatas[vRowB, 8];
													bool vMidCenterStuds = mDatas[vRowB, 9];
													bool vTimberDimensions = mDatas[vRowB, 10];
													if (mDatas.mMeasureDataList[vRowB] > 1500000)
													{
														vFirstDim = mDatas[vRowB, 23];
														vLastDim = mDatas[vRowB, 24];
														vAddedLastDim = mDatas[vRowB, 25];
														vMidHoriDimensions = mDatas[vRowB, 6];
														if (vMidHoriDimensions)
														{
															vMidHoriDimensionInner = mDatas[vRowB, 9];
															vMidHoriDimensionOuter = !vMidHoriDimensionInner;
														}
														vMidVertDimensions = mDatas[vRowB, 10];
														vMidCenterStuds = mDatas[vRowB, 14];
														vTimberDimensions = mDatas[vRowB, 18];
													}

													vOutDim = mDatas.mDistances[vRowB];
													if (vOutDim != 0)
														vOutDim = (-vOutDim * 0.01 / mGraphics[0].mMasure);

													lShift = -vOutDim;
													vInDim = vOutDim;
													if (vTimberDimensions)
													{
														// As in the row loop, nothing is built unless an
														// added layer is set that differs from the wall
														// layer.
														if (actWallAddLayerNumber > 0 & actWallAddLayerNumber != actWallLayerNumber)
														{
															CreateTopMeasureChain(0, actWallAddLayerNumber, vGroud, vFirstDim, vLastDim, vAddedLastDim, vMidCenterStuds, ref vOutDim, vRowB, true);
															ArrangeTopMeasureChains();
														}
													}
												}
											}
										}
									}
									lFFBZ = lZ;
								}
							}
						}
					}
				}

				mLayerLineBase = null;

				// The ground reference line runs between the layer's left and right view points
				// when they exist. Otherwise it falls back to a horizontal line at the bottom-left
				// Y; if neither set of points exists, it stays null.
				mLayerLineGround = null;
				mLayerLineGroundBase = null;
				if (mWallMeasure.mViewLayerLeft != null)
					mLayerLineGround = new LineXY(new VecXY(mWallMeasure.mViewLayerLeft.X, mWallMeasure.mViewLayerLeft.Y), new VecXY(mWallMeasure.mViewLayerRight.X, mWallMeasure.mViewLayerRight.Y));
				else if(mWallMeasure.mViewLeftBottom != null)
					mLayerLineGround = new LineXY(new VecXY(mWallMeasure.mViewBottomL.X, mWallMeasure.mViewBottomL.Y), new VecXY(mWallMeasure.mViewLeftBottom.X, mWallMeasure.mViewBottomL.Y));
				
				if(mWallViewProps.mShowTilt)
					CreateTilt();

				if (mWallViewProps.mShowDiagonalWallDim)
					CreatDiagonalWallDim(actWallLayerNumber);

				// A fresh WallMeasure and side chain list are created, and vActAllLayerID records
				// the selected layer before the loops below overwrite activeWallLayerID and
				// mWallNum.
				mVerticalSideMeasureChain = new List<Obj2DMeasurementChain>();
				mWallMeasure = new WallMeasure(beaverMDI.NcTree);
				int vActAllLayerID = mLayerIDs[mWallNum - 1].mVal;

				if (!mOnlySelectionTimbers)
				{
					// With a single layer, its ground chain always goes into partial graphics 1
					// under the number 1, whatever is selected.
					if (mLayerIDs.Count == 1)
					{
						activeWallLayerID = mLayerIDs[0].mVal;
						mWallNum = 1;
						mWallMeasure.CreateMeasureInfos(mLayerIDs[0].mVal);
						PlaceStudValues(ePosMarkPosition.USE_POSINFO_NCTREE, mLayerIDs, false);
						CreateGroundMeasureChain(mLayerIDs[0].mVal, mGraphics[1], ref vShowMidLaner, mWallNum, vName, false);
					}
					else
					{
						mWallTop = null;
						mLayerLineBase = null;
						// When all-layer ground chains are shown, an overall chain for the
						// selected layer is built first, with the last argument true, under the
						// up-down layer number.
						if (mWallViewProps.mShowAllLayerDA)
						{
							mWallMeasure.CreateMeasureInfos(vActAllLayerID);
							PlaceStudValues(ePosMarkPosition.USE_POSINFO_NCTREE, mLayerIDs, false);
							CreateGroundMeasureChain(vActAllLayerID, mGraphics[1], ref vShowMidLaner, (int)upDownActLayer.Value, vName, true);
						}

						for (int vRow = 0; vRow < mLayerIDs.Count; vRow++)
						{
							// A layer is considered if all layer dimensions are shown or if it is
							// the selected layer. Its chain is then drawn if the all-layer switch
							// is on or if its toolbar layer button is checked. For example, with 3
							// layers, all-layer dimensions off and layer 2 selected, only row 1 is
							// considered, and it is drawn only if button 2 is checked.
							if (mWallViewProps.mShowAllLayerDim || mLayerIDs[vRow].mVal == vActAllLayerID)
							{
								activeWallLayerID = mLayerIDs[vRow].mVal;
								mWallNum = vRow + 1;
								mWallMeasure.CreateMeasureInfos(mLayerIDs[vRow].mVal);
								PlaceStudValues(ePosMarkPosition.USE_POSINFO_NCTREE, mLayerIDs, false);
								BeaverMultiButton.MButton lToolStripLayerButton = GetLayerButton(vRow + 1);
								bool vChecked = lToolStripLayerButton.Checked;
								if (mWallViewProps.mShowAllLayerDA)
								{
									CreateGroundMeasureChain(mLayerIDs[vRow].mVal, mGraphics[1], ref vShowMidLaner, mWallNum, vName, false);
								}
								else if (!mWallViewProps.mShowAllLayerDA & vChecked)
								{
									CreateGroundMeasureChain(mLayerIDs[vRow].mVal, mGraphics[1], ref vShowMidLaner, mWallNum, vName, false);
								}
							}
						}
					}
				}

				// Vertical Side Measure Chain -------------------
				mWallNum = 0;
				// The loops above leave activeWallLayerID on the last layer handled, so it is
				// reset to the selected layer; mWallMeasure and the layer area are rebuilt for it,
				// and mWallNum is left at 0.
				activeWallLayerID = vActAllLayerID;
				mWallMeasure = new WallMeasure(beaverMDI.NcTree);
				mWallMeasure.CreateMeasureInfos(activeWallLayerID);

				LayerArea(activeWallLayerID);
				PlaceStudValues(ePosMarkPosition.USE_POSINFO_NCTREE, mLayerIDs, false);

				// vOutDim is reset and then passed by ref to every side chain, so the offset
				// carries on from one chain to the next.
				vOutDim = 0;

				if (!mOnlySelectionTimbers && mWallViewProps.mShowMeasureInViews)
				{
					// Side chains are built when there is more than one layer or when the single
					// layer's machine number is 40008. The first call with -1 comes before the
					// per-layer chains.
					if (mLayerIDs.Count != 1 || NcTree.NODE_GetMachineNumber(mLayerIDs[0].mVal) == 40008)
					{						
						CreateVerticalMeasureChain(-1, mGraphics[2], ref vOutDim, vName);

						mWallTop = null;
						for (int vRow = 0; vRow < mLayerIDs.Count; vRow++)
						{
							if (mWallViewProps.mShowAllLayerDim || mLayerIDs[vRow].mVal == vActAllLayerID)
							{
								activeWallLayerID = mLayerIDs[vRow].mVal;
								mWallNum = vRow + 1;
								// No CreateMeasureInfos runs inside this loop, so mWallMeasure
								// keeps the selected layer's infos while PlaceStudValues runs for
								// each layer.
								PlaceStudValues(ePosMarkPosition.USE_POSINFO_NCTREE, mLayerIDs, false);
								BeaverMultiButton.MButton lToolStripLayerButton = GetLayerButton(vRow + 1);
								bool vChecked = lToolStripLayerButton.Checked;
								if (mWallViewProps.mShowAllLayerSA)
								{
									CreateVerticalMeasureChain(vRow, mGraphics[2], ref vOutDim, vName);
								}
								else if (!mWallViewProps.mShowAllLayerSA & vChecked)
								{
									CreateVerticalMeasureChain(vRow, mGraphics[2], ref vOutDim, vName);
								}
							}
						}
					}
				}
				// WindowMeasureChain -----------------
				MCppLink.longArrayW lWindowsIDs = beaverMDI.NcTree.BOUGH_GetTreeIDArray(activeWallID, 30002, 30003);
				// The IDs are those of nodes under activeWallID with machine numbers 30002 to
				// 30003; each node that can be made current and has one of these two numbers gets
				// a chain, a caption, or both.
				int vWindowCount = lWindowsIDs.Count;
				if (vWindowCount != 0)
				{
					for (int vRow = 0; vRow < vWindowCount; vRow++)
					{
						if (beaverMDI.NcTree.NODE_SetAsCurrent(lWindowsIDs.ItemVal(vRow)))
						{
							int vMachineNumber = beaverMDI.NcTree.NODE_GetMachineNumber();
							if (((vMachineNumber == 30003) && (lWindowsIDs.Count > 0)) ||
								((vMachineNumber == 30002) && (lWindowsIDs.Count > 0)))
							{
								if ((mWallViewProps.showMeasureChainWindow) || (mWallViewProps.mShowTextWinDoor))
								{
									int lStudID = lWindowsIDs.ItemVal(vRow);
									int lLayer = currentWallLayer;
									// Enlarge holds one ':'-separated entry per layer, indexed by
									// the 1-based currentWallLayer. Each entry holds ';'-separated
									// x, y, h and z, in that order: "10;20;30;40" gives door_x 10,
									// door_y 20, door_h 30 and door_z 40. A part that does not
									// parse stays 0.
									string[] vEnlarge = beaverMDI.NcTree.NODE_AttribGet("Enlarge", lStudID).Split(':');
									double door_x = 0.0;
									double door_y = 0.0;
									double door_z = 0.0;
									double door_h = 0.0;
									// The values are read only when the current layer has a
									// matching entry with four parts. Otherwise they stay 0.
									if (lLayer > 0 && vEnlarge.Length >= lLayer)
									{
										string[] vSingleEnlarge = vEnlarge[lLayer-1].Split(';');
										if (vSingleEnlarge.Length >= 4)
										{
											double.TryParse(vSingleEnlarge[0], out door_x);
											double.TryParse(vSingleEnlarge[1], out door_y);
											double.TryParse(vSingleEnlarge[2], out door_h);
											double.TryParse(vSingleEnlarge[3], out door_z);
										}
									}

									// The x and y enlargements go into the ground rays. mViewLeft,
									// mViewRight and the enlarged edge points read below come from
									// this call, and nothing is drawn when either of the first two
									// is missing.
									mWallMeasure.GetWindowRaysOnGround(this, lStudID, door_x, door_y);

									if (mWallMeasure.mViewLeft != null && mWallMeasure.mViewRight != null)
									{
										// double.Parse throws on a missing or non-numeric HrbWidth
										// or HrbHeight attribute, which ends the whole method in
										// the catch, so the later windows, the sockets and the
										// final arrange are skipped.
										double box_inner_width = double.Parse(beaverMDI.NcTree.NODE_AttribGet("HrbWidth", lStudID));
										double box_inner_height = double.Parse(beaverMDI.NcTree.NODE_AttribGet("HrbHeight", lStudID));

										// The horizontal chain is raised by a quarter of the inner
										// height, at 0.0001 view units per unit. vScale relates
										// the drawn width to the inner width: a view width of 0.12
										// and an inner width of 1000 give 0.12 / 0.0001 / 1000 =
										// 1.2, and later positions use value * vScale * 0.0001.
										VecXY lStart = new VecXY(mWallMeasure.mViewLeft.X, mWallMeasure.mViewLeft.Y + (box_inner_height * 0.25 * 0.0001));
										VecXY lEnd = new VecXY(mWallMeasure.mViewRight.X, lStart.Y);
										vOutDim = lStart.GetDistanceTo(lEnd);
										double vScale = vOutDim / 0.0001 / box_inner_width;

										if (mWallViewProps.showMeasureChainWindow)
										{
											BeaverDll.MeasureUtils.MeasureFormatPara lMeasureFormat = GetDefaultMeasureFormat();
											lMeasureFormat.mMeasureChainType = eMeasureTypes.OUTSIDE_MEASUREMENT;

											VecXY wStart = new VecXY(mWallMeasure.mViewLeftEnlarge.X, lStart.Y);
											VecXY wEnd = new VecXY(mWallMeasure.mViewRightEnlarge.X, lStart.Y);
											Obj2DMeasurementChain lObj2DMeasurementWindowChain = new Obj2DMeasurementChain(mGraphics[0], lStart, lEnd, 0.000, lMeasureFormat, 81003);
											MeasurePointChaining lMeasurePointChainingPoint = new MeasurePointChaining(lObj2DMeasurementWindowChain, lStart, lStart.GetDistanceTo(lEnd));
											lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint, true);
											// Extra points for the enlargement are added only when
											// an enlarged edge lies more than 0.0001 from the box
											// edge, so windows without enlargement get only the
											// total width.
											if (lStart.GetDistanceTo(wStart) > 0.0001)
											{
												lMeasurePointChainingPoint = new MeasurePointChaining(lObj2DMeasurementWindowChain, wStart, wStart.GetDistanceTo(lStart));
												lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint, false);
											}
											if (lEnd.GetDistanceTo(wEnd) > 0.0001)
											{
												lMeasurePointChainingPoint = new MeasurePointChaining(lObj2DMeasurementWindowChain, lEnd, lEnd.GetDistanceTo(wEnd));
												lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint, false);
											}

											lObj2DMeasurementWindowChain.mEdgeColor = Color.Black;
											lObj2DMeasurementWindowChain.mPenIndex = mMeasureSetting.mPenItem;
											lObj2DMeasurementWindowChain.mTextIndex = CaptionSettings.Index_MES_CHAIN;
											lObj2DMeasurementWindowChain.CreateMeasureText();
											lObj2DMeasurementWindowChain.mFillColor = Color.Black;
											mWindowGroundMeasureChainList.Add(lObj2DMeasurementWindowChain);

											// The vertical chain sits three quarters of the box
											// width right of the left edge in the outside view,
											// and a quarter of the width to its left in the inside
											// view.
											VecXY vOutsideLeft = new VecXY(mWallMeasure.mViewLeft.X + (box_inner_width * vScale * 0.75 * 0.0001), mWallMeasure.mViewLeft.Y);
											if (mViewInside)
												vOutsideLeft = new VecXY(mWallMeasure.mViewLeft.X - (box_inner_width * vScale * 0.25 * 0.0001), mWallMeasure.mViewLeft.Y);

											// The bottom point is lowered by door_z and the upper
											// point is raised by door_h above the box top, both
											// scaled like the width.
											VecXY vOutsideBottomLeft = new VecXY(vOutsideLeft.X, mWallMeasure.mViewLeft.Y - (door_z * vScale * 0.0001));
											VecXY vOutsideRight = new VecXY(vOutsideLeft.X, mWallMeasure.mViewLeft.Y + (box_inner_height * vScale) * 0.0001);

											VecXY vOutsideUpper = new VecXY(vOutsideLeft.X, mWallMeasure.mViewLeft.Y + ((box_inner_height * vScale) + (door_h * vScale)) * 0.0001);
											// Four cases: box height only; height then door_h;
											// door_z then height; or, when both are set, door_h,
											// height and door_z from the top down. A negative
											// door_h or door_z falls into the last case.
											if (door_h == 0 && door_z == 0)
											{
												lObj2DMeasurementWindowChain = new Obj2DMeasurementChain(mGraphics[0], vOutsideLeft, vOutsideRight, 0.000, lMeasureFormat, 81003);
												MeasurePointChaining lMeasurePointChainingPoint2 = new MeasurePointChaining(lObj2DMeasurementWindowChain, vOutsideLeft, vOutsideLeft.GetDistanceTo(vOutsideRight));
												lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint2, true);
											}
											else if (door_h > 0 && door_z == 0)
											{
												lObj2DMeasurementWindowChain = new Obj2DMeasurementChain(mGraphics[0], vOutsideLeft, vOutsideUpper, 0.000, lMeasureFormat, 81003);
												MeasurePointChaining lMeasurePointChainingPoint2 = new MeasurePointChaining(lObj2DMeasurementWindowChain, vOutsideLeft, vOutsideLeft.GetDistanceTo(vOutsideRight));
												lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint2, true);
												MeasurePointChaining lMeasurePointChainingPoint3 = new MeasurePointChaining(lObj2DMeasurementWindowChain, vOutsideRight, vOutsideRight.GetDistanceTo(vOutsideUpper));
												lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint3, true);
											}
											else if (door_h == 0 && door_z > 0)
											{
												lObj2DMeasurementWindowChain = new Obj2DMeasurementChain(mGraphics[0], vOutsideBottomLeft, vOutsideRight, 0.000, lMeasureFormat, 81003);
												MeasurePointChaining lMeasurePointChainingPoint2 = new MeasurePointChaining(lObj2DMeasurementWindowChain, vOutsideBottomLeft, vOutsideBottomLeft.GetDistanceTo(vOutsideLeft));
												lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint2, true);
												MeasurePointChaining lMeasurePointChainingPoint3 = new MeasurePointChaining(lObj2DMeasurementWindowChain, vOutsideLeft, vOutsideLeft.GetDistanceTo(vOutsideRight));
												lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint3, true);
											}
											else
											{
												lObj2DMeasurementWindowChain = new Obj2DMeasurementChain(mGraphics[0], vOutsideUpper, vOutsideBottomLeft, 0.000, lMeasureFormat, 81003);
												MeasurePointChaining lMeasurePointChainingPoint4 = new MeasurePointChaining(lObj2DMeasurementWindowChain, vOutsideUpper, vOutsideUpper.GetDistanceTo(vOutsideRight));
												lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint4, true);

												MeasurePointChaining lMeasurePointChainingPoint2 = new MeasurePointChaining(lObj2DMeasurementWindowChain, vOutsideRight, vOutsideLeft.GetDistanceTo(vOutsideRight));
												lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint2, true);
												MeasurePointChaining lMeasurePointChainingPoint3 = new MeasurePointChaining(lObj2DMeasurementWindowChain, vOutsideLeft, vOutsideLeft.GetDistanceTo(vOutsideBottomLeft));
												lObj2DMeasurementWindowChain.AddMeasurePoint(lMeasurePointChainingPoint3, true);
											}

											lObj2DMeasurementWindowChain.mEdgeColor = Color.Black;
											lObj2DMeasurementWindowChain.mPenIndex = mMeasureSetting.mPenItem;
											lObj2DMeasurementWindowChain.mTextIndex = CaptionSettings.Index_MES_CHAIN;
											lObj2DMeasurementWindowChain.CreateMeasureText();
											lObj2DMeasurementWindowChain.mFillColor = Color.Black;
											mWindowGroundMeasureChainList.Add(lObj2DMeasurementWindowChain);
										}
										// The caption uses the type name, or the name when the
										// type name is empty. It then gives width / height and the
										// lower-right Z with Z + height: a Z of "800" and a height
										// of 1200 give "800 / 2000". A non-numeric Z makes
										// double.Parse throw into the catch.
										if (mWallViewProps.mShowTextWinDoor && mMdi.mSounder.IsSoundAvailable(7001))
										{
											// The attribute and movement reads below take no ID
											// and so read the current node, which is set here.
											beaverMDI.NcTree.NODE_SetAsCurrent(lStudID);
											MCppLink.AttributeW lNameAttribute = beaverMDI.NcTree.NODE_AttribGet("Name");
											MCppLink.AttributeW lNameTypAttribute = beaverMDI.NcTree.NODE_AttribGet("TypName");
											MCppLink.MovementW lMovementUpperLeft = beaverMDI.NcTree.NODE_MovementGet(0);
											MCppLink.MovementW lMovementLowerRight = beaverMDI.NcTree.NODE_MovementGet(1);

											string vCaption = "";
											if (lNameTypAttribute != null)
												vCaption = lNameTypAttribute.cVal;
											if (vCaption == "")
												vCaption = lNameAttribute.cVal;

											vCaption += Environment.NewLine + box_inner_width.ToString() + " / " + box_inner_height.ToString();
											vCaption += Environment.NewLine + lMovementLowerRight.cValZ + " / " + (double.Parse(lMovementLowerRight.cValZ) + box_inner_height).ToString();

											// The text is anchored 0.0005 above and right of the
											// box's top-left corner, and in the inside view it is
											// moved left by the scaled box width.
											VecXY Point = new VecXY(mWallMeasure.mViewLeft.X + 0.0005, mWallMeasure.mViewLeft.Y + 0.0005 + (box_inner_height * vScale * 0.0001));
											if (mViewInside)
												Point = new VecXY(mWallMeasure.mViewLeft.X - (box_inner_width * vScale * 0.0001) + 0.0005, mWallMeasure.mViewLeft.Y + 0.0005 + (box_inner_height * vScale * 0.0001));
											Obj2DTextMM text2DTextMM = new Obj2DTextMM(vCaption, (int)CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.PlaceLeftBottom, new VecXYZ(Point), 0.000, null);
											text2DTextMM.partialGraphics = mGraphics[0];
											text2DTextMM.mFilterNumber = 81041;
											text2DTextMM.mEdgeColor = text2DTextMM.mFillColor = Color.Black;
											graphics2D.theAutoMeasureObjs.Add(text2DTextMM);
										}
									}
								}
							}
						}
					}
				}

				if (mWallViewProps.showMeasureChainSocket)
				{
					// Socket nodes come from machine number 80232 under the wall. The first ';'
					// field of their Plug attribute is the socket type, and nodes without a Plug
					// value are skipped.
					MCppLink.longArrayW lSocketIDs = beaverMDI.NcTree.BOUGH_GetTreeIDArray(activeWallID, 80232, 80232);
					for (int vRow = 0; vRow < lSocketIDs.Count; vRow++)
					{
						XYZW lMeasureUpperLeft = new XYZW();
						XYZW lMeasureLowerRight = new XYZW();
						
						int vStudID = lSocketIDs.ItemVal(vRow);
						beaverMDI.NcTree.NODE_SetAsCurrent(vStudID);
						MCppLink.AttributeW lPlugAttribute = beaverMDI.NcTree.NODE_AttribGet("Plug");
						if (lPlugAttribute != null && lPlugAttribute.cVal.Length != 0)
						{
							string[] vPlugValues = lPlugAttribute.cVal.Split(';');
							
							if (vPlugValues.Length > 0)
							{
								string vSocketType = vPlugValues[0];
								List<VecXY> lList = new List<VecXY>();
								MCppLink.longArrayW lSocketsIDs = beaverMDI.NcTree.BOUGH_GetTreeIDArray(vStudID, 12000, 12000);
								for (int vRowB = 0; vRowB < lSocketsIDs.Count; vRowB++)
								{
									mWallMeasure.GetSocketRaysOnGround(this, lSocketsIDs.ItemVal(vRowB));
									// Each child with machine number 12000 contributes its
									// horizontal midpoint at the left ray's Y, for example a left
									// X of 0.10 and a right X of 0.14 give X 0.12.
									lList.Add(new VecXY(mWallMeasure.mViewLeft.X + (mWallMeasure.mViewRight.X - mWallMeasure.mViewLeft.X) * 0.5, mWallMeasure.mViewLeft.Y));
								}
								BeaverDll.MeasureUtils.MeasureFormatPara lMeasureFormat = GetDefaultMeasureFormat();
								lMeasureFormat.mMeasureChainType = eMeasureTypes.OUTSIDE_MEASUREMENT;
								Obj2DMeasurementChain lObj2DMeasurementChain = null;
								Obj2DMeasurementChain lObj2DMeasurementChainB = null;

								// mWallMeasure is pointed at the layer selected in the up-down
								// control because the layer edges used below come from it.
								mWallMeasure.CreateMeasureInfos(mLayerIDs[int.Parse(upDownActLayer.Value.ToString()) - 1].mVal);
								if (lList.Count != 0)
								{
									// Types 0, 1 and 5 get a horizontal chain along the sockets
									// plus a vertical chain from the last socket to the layer's
									// left Y. In the outside view, the points measure from the
									// layer's left X to each socket in turn: a left X of 0 with
									// sockets at 0.10 and 0.25 gives 0.10 and 0.15. In the inside
									// view, the chain starts from the layer's right X.
									if (vSocketType == "0" || vSocketType == "1" || vSocketType == "5")
									{
										lList = SortVecXYLis(lList, true);
										if (mViewSide == -1)
										{
											VecXY lStart = lList[0];
											lObj2DMeasurementChain = new Obj2DMeasurementChain(mGraphics[0], new VecXY(mWallMeasure.mViewLayerRight.X, lStart.Y), new VecXY(lList[lList.Count - 1].X, lStart.Y), 0.005, lMeasureFormat, 81003);
											lObj2DMeasurementChain.AddMeasurePoint(new MeasurePointChaining(lObj2DMeasurementChain, new VecXY(mWallMeasure.mViewLayerRight.X, lStart.Y), new VecXY(mWallMeasure.mViewLayerRight.X, lStart.Y).GetDistanceTo(lStart)));
											for (int vRowB = 1; vRowB < lList.Count; vRowB++)
											{
												MeasurePointChaining lMeasurePointChaining1 = new MeasurePointChaining(lObj2DMeasurementChain, lStart, lStart.GetDistanceTo(new VecXY(lList[vRowB].X, lStart.Y)));
												lObj2DMeasurementChain.AddMeasurePoint(lMeasurePointChaining1);
												lStart = new VecXY(lList[vRowB].X, lStart.Y);
											}
											lObj2DMeasurementChain.AddMeasurePoint(new MeasurePointChaining(lObj2DMeasurementChain, lStart, lStart.GetDistanceTo(new VecXY(lList[lList.Count - 1].X, lStart.Y))));
										}
										else
										{
											lObj2DMeasurementChain = new Obj2DMeasurementChain(mGraphics[0], new VecXY(mWallMeasure.mViewLayerLeft.X, lList[lList.Count - 1].Y), lList[lList.Count - 1], 0.005, lMeasureFormat, 81003);
											VecXY lStart = new VecXY(mWallMeasure.mViewLayerLeft.X, lList[lList.Count - 1].Y);
											for (int vRowB = 0; vRowB < lList.Count; vRowB++)
											{
												MeasurePointChaining lMeasurePointChaining1 = new MeasurePointChaining(lObj2DMeasurementChain, lStart, lStart.GetDistanceTo(new VecXY(lList[vRowB].X, lStart.Y)));
												lObj2DMeasurementChain.AddMeasurePoint(lMeasurePointChaining1);
												lStart = new VecXY(lList[vRowB].X, lStart.Y);
											}
										}
										lObj2DMeasurementChainB = new Obj2DMeasurementChain(mGraphics[0], lList[lList.Count - 1], new VecXY(lList[lList.Count - 1].X, mWallMeasure.mViewLayerLeft.Y), -0.005, lMeasureFormat, 81003);
										MeasurePointChaining lMeasurePointChaining = new MeasurePointChaining(lObj2DMeasurementChainB, lList[lList.Count - 1], lList[lList.Count - 1].GetDistanceTo(new VecXY(lList[lList.Count - 1].X, mWallMeasure.mViewLayerLeft.Y)));
										lObj2DMeasurementChainB.AddMeasurePoint(lMeasurePointChaining);
									}
								}
								// Types 2, 3 and 4 get a vertical chain stepping up through the
								// sortedsockets from the layer's left Y, plus a horizontal chain
								// from the layer's left X to the last socket, with its offset
								// mirrored by mViewSide.
								if (lList.Count != 0 && (vSocketType == "2" || vSocketType == "3" || vSocketType == "4"))
								{
									lList = SortVecXYLis(lList, false);
									lObj2DMeasurementChainB = new Obj2DMeasurementChain(mGraphic, new VecXY(lList[lList.Count - 1].X, mWallMeasure.mViewLayerLeft.Y), lList[lList.Count - 1], 0.005, lMeasureFormat, 81003);
									VecXY vStart = new VecXY(lList[lList.Count - 1].X, mWallMeasure.mViewLayerLeft.Y);
									for (int vRowB = 0; vRowB < lList.Count; vRowB++)
									{
										MeasurePointChaining lMeasurePointChaining1 = new MeasurePointChaining(lObj2DMeasurementChainB, vStart, vStart.GetDistanceTo(new VecXY(vStart.X, lList[vRowB].Y)));
										lObj2DMeasurementChainB.AddMeasurePoint(lMeasurePointChaining1);
										vStart = new VecXY(vStart.X, lList[vRowB].Y);
									}
									lObj2DMeasurementChain = new Obj2DMeasurementChain(mGraphics[0], new VecXY(mWallMeasure.mViewLayerLeft.X, lList[lList.Count - 1].Y), lList[lList.Count - 1], 0.004 * mViewSide, lMeasureFormat, 81003);
									MeasurePointChaining lMeasurePointChaining2 = new MeasurePointChaining(lObj2DMeasurementChain, new VecXY(mWallMeasure.mViewLayerLeft.X, lList[lList.Count - 1].Y), new VecXY(mWallMeasure.mViewLayerLeft.X, lList[lList.Count - 1].Y).GetDistanceTo(lList[lList.Count - 1]));
									lObj2DMeasurementChain.AddMeasurePoint(lMeasurePointChaining2);
								}

								// A socketColor of 0 means black; any other value is used as a
								// packed ARGB colour.
								if (lObj2DMeasurementChainB != null)
								{
									if (mWallViewProps.socketColor != 0)
										lObj2DMeasurementChainB.mEdgeColor = lObj2DMeasurementChainB.mFillColor = Color.FromArgb(mWallViewProps.socketColor);
									else
										lObj2DMeasurementChainB.mEdgeColor = lObj2DMeasurementChainB.mFillColor = Color.Black;
									lObj2DMeasurementChainB.mPenIndex = mMeasureSetting.mPenItem;
									lObj2DMeasurementChainB.mTextIndex = CaptionSettings.Index_MES_CHAIN;
									lObj2DMeasurementChainB.CreateMeasureText();
									mWindowGroundMeasureChainList.Add(lObj2DMeasurementChainB);
								}

								if (lObj2DMeasurementChain != null)
								{
									if (mWallViewProps.socketColor != 0)
										lObj2DMeasurementChain.mEdgeColor = lObj2DMeasurementChain.mFillColor = Color.FromArgb(mWallViewProps.socketColor);
									else
										lObj2DMeasurementChain.mEdgeColor = lObj2DMeasurementChain.mFillColor = Color.Black;
									lObj2DMeasurementChain.mPenIndex = mMeasureSetting.mPenItem;
									lObj2DMeasurementChain.mTextIndex = CaptionSettings.Index_MES_CHAIN;
									lObj2DMeasurementChain.CreateMeasureText();
									mWindowGroundMeasureChainList.Add(lObj2DMeasurementChain);
								}
							}
						}
					}
				}
				// Arranging runs once, after every chain of this build has been collected.
				ArrangeAllMeasureChains();
			}
			catch (Exception lException)
			{
				// Every exception from the stages above ends here, so the method itself never
				// throws.
				BeaverDll.Common.Globals.AddError(lException);
			}
		}
	}
}
