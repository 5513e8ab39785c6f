/*
 * Builds the measurement data for one roof section drawing: the wall base plate, left and right
 * rafter crease information, the collar beams that span both sides, and the batten and roofing
 * tile lists. RoofMeasure.CreateInfo runs these steps in a fixed order, because collar beams look
 * up their crease entries by index and the batten pass reads batten info the creases produced.
 * Each CollarBeamInfo intersects its cut and reference planes and projects the points into 2D
 * through the parent drawing's partial view matrix. Those points then feed a width/height caption
 * and a horizontal ground measurement chain. Tree reads depend on the tree's current node, which
 * every NODE_SetAsCurrent call moves, so call order matters.
 */
namespace Beaver.SectionDrawing2D
{
	using BeaverDll.Common;
	using BeaverDll.MeasureUtils;
	using BeaverDll.View2D;
	using MCppLink;
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	public class RoofMeasure
	{
		public ChildRoofSectionDrawing2D mRoofDrawing; //拥有此对象的父RoofSectionDrawing
		public CreaseInfoCollection mCreaseInfosLeft;  //没有折线时，存储屋顶信息,索引troofID为1，2，3....,左侧
		public CreaseInfoCollection mCreaseInfosRight; //没有折线时，存储屋顶信息,索引troofID为1，2，3....,右侧
		/// <summary>
		/// Collar beams accepted by CreateCollarBeamInfo; an entry whose lower corners match an
		/// existing one on X or on Y is never added.
		/// </summary>
		internal CollarBeamInfoCollection mCollarCol;
		public RoofBattenInfoCollection mBattenInfoCol;
		/// <summary>
		/// Wall plane scaled by 0.01; stays unset when no wall is found or the plane comes back
		/// null.
		/// </summary>
		public EqPlane mBasePlate;
		/// <summary>
		/// Default of 20 is kept when the wall node cannot be made current.
		/// </summary>
		public double mBasePlateThickness = 20;
		/// <summary>
		/// Only meaningful after CreateInfo has run GetRafterBackcut on both sides; true if either
		/// side reports it.
		/// </summary>
		public bool mHasWallSawAlong = false;
		public int mRoofPartialID = -1;

		/// <summary>
		/// Only creates empty containers; nothing is computed until CreateInfo is called.
		/// </summary>
		public RoofMeasure(ChildRoofSectionDrawing2D parent, int roofPartialID)
		{
			mRoofDrawing = parent;
			mRoofPartialID = roofPartialID;
			mCreaseInfosLeft = new CreaseInfoCollection(this, eSide.left);
			mCreaseInfosRight = new CreaseInfoCollection(this, eSide.right);
			mCollarCol = new CollarBeamInfoCollection(this);
		}

		public void CreateInfo()
		{
			// 创建墙体信息
			CreateBasePlateInfo();

			// 创建椽子信息
			mCreaseInfosLeft.CreateMeasureInfo();
			mCreaseInfosRight.CreateMeasureInfo();

			// 创建系梁信息
			CreateCollarBeamInfo();

			// Runs after collar beams are built; the combined wall-saw flag below reads the
			// results of these two calls.
			mCreaseInfosLeft.GetRafterBackcut(mRoofDrawing.NcTree);
			mCreaseInfosRight.GetRafterBackcut(mRoofDrawing.NcTree);
			mHasWallSawAlong = mCreaseInfosLeft.mHasWallSawAlong || mCreaseInfosRight.mHasWallSawAlong;

			// 屋面板信息
			InitilaizeBattenInfoCollection();
		}

		/// <summary>
		/// Transforms 3D intersection points into the 2D view coordinates used by every
		/// CollarBeamInfo.
		/// </summary>
		public Matrix43 matrixView
		{
			get { return mRoofDrawing.mMatPartialView; }
		}

		public NCTreeStructW tree
		{
			get { return mRoofDrawing.mTree; }
		}

		public D2DPartialGraphics graphic
		{
			get { return mRoofDrawing.mGraphic; }
		}

		public void CreateBasePlateInfo()
		{
			try
			{
				int wallID = -1;

				// A negative ID means no wall, which leaves the default thickness and base plate
				// unchanged.
				wallID = mRoofDrawing.GetWallID(0);
				if (wallID > -1)
				{
					if (tree.NODE_SetAsCurrent(wallID))
					{
						mBasePlateThickness = Beaver.Common.TreeCNC.GetParameter(tree, "HZ");
					}

					// The 0.01 factor is the same one CollarBeamInfo applies to movement offsets,
					// so base plate and collar points share one scale.
					EqPlane tPlate = EqPlane.Clone(tree.NODE_CNC_GetPlaneFromSolid(wallID, 0, 3)) * 0.01;
					if (tPlate != null)
					{
						mBasePlate = tPlate;
					}
				}
			}
			catch (Exception e)
			{
				// Errors are logged and swallowed, so a failure leaves whatever values were set
				// before it.
				Globals.AddError(e);
			}
		}

		// 获取系梁信息
		public void CreateCollarBeamInfo()
		{
			try
			{
				if (mCreaseInfosLeft == null)
				{
					return;
				}
				if (mCreaseInfosRight == null)
				{
					return;
				}

				if (!tree.NODE_SetAsCurrent(0))
				{
					return;
				}

				// The value 2 is passed as a child index: the node searched is the third child of
				// root node 0.
				int kind = 2;
				int grandsonID = tree.NODE_ClientGetID(kind);
				int roofCnt = 0;

				if (!tree.NODE_SetAsCurrent(grandsonID))
				{
					return;
				}

				roofCnt = tree.NODE_ClientGetCnt();

				if (roofCnt <= 0)
				{
					return;
				}

				for (int no = 0; no < roofCnt; no++)
				{
					// Re-selected on every pass because the previous iteration, including
					// CreateFromCreases, moves the current node elsewhere.
					if (!tree.NODE_SetAsCurrent(grandsonID))
					{
						continue;
					}

					int rafterID = tree.NODE_ClientGetID(no);
					if (!tree.NODE_SetAsCurrent(rafterID))
					{
						continue;
					}

					// These attributes are indices into the left and right crease collections; a
					// beam with either index out of range is skipped.
					int creaseIndexLeft = Beaver.Common.TreeCNC.GetAttibuteLong(tree, "CreaseItemLeft");
					int creaseIndexRight = Beaver.Common.TreeCNC.GetAttibuteLong(tree, "CreaseItemRight");

					if ((creaseIndexLeft >= mCreaseInfosLeft.Count) || (creaseIndexLeft < 0))
					{
						continue;
					}
					if ((creaseIndexRight >= mCreaseInfosRight.Count) || (creaseIndexRight < 0))
					{
						continue;
					}
					EqPlane cutPlaneLeft = mRoofDrawing.GetCutPlane_CollarBeamLeft(rafterID);
					EqPlane cutPlaneRight = mRoofDrawing.GetCutPlane_CollarBeamRight(rafterID);
					EqPlane planeFront = mRoofDrawing.GetRefPlane_CollarBeamFront(rafterID);
					EqPlane planeTop = mRoofDrawing.GetRefPlane_CollarBeamTop(rafterID);
					EqPlane planeBottom = mRoofDrawing.GetRefPlane_CollarBeamBottom(rafterID);

					// CreateFromCreases reads the WY and HZ parameters from the current node,
					// which at this point is rafterID.
					CollarBeamInfo rafterSingleInfo = new CollarBeamInfo(rafterID, cutPlaneLeft, cutPlaneRight, planeFront, planeTop, planeBottom);

					if (!rafterSingleInfo.CreateFromCreases(mCreaseInfosLeft[creaseIndexLeft], mCreaseInfosRight[creaseIndexRight]))
					{
						continue;
					}

					if (mCollarCol == null)
					{
						mCollarCol = new CollarBeamInfoCollection(this);
					}
					// Duplicates are dropped silently; the first beam found at a given position
					// wins.
					if (mCollarCol.Count > 0 && IsCollarTheSame(rafterSingleInfo))
					{
						continue;
					}
					else
					{
						mCollarCol.Add(rafterSingleInfo);
					}
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Compares exact double values. Example: existing L(1,2) R(5,2) and new L(1,3) R(5,3)
		/// match on X and count as the same; an empty collection returns false.
		/// </summary>
		private bool IsCollarTheSame(CollarBeamInfo info)
		{
			int nNum = mCollarCol.Count;
			for (int i = 0; i < nNum; i++)
			{
				if (mCollarCol[i].mViewCornerLowerL.X == info.mViewCornerLowerL.X &&
					mCollarCol[i].mViewCornerLowerR.X == info.mViewCornerLowerR.X)
				{
					return true;
				}
				else if (mCollarCol[i].mViewCornerLowerL.Y == info.mViewCornerLowerL.Y &&
					mCollarCol[i].mViewCornerLowerR.Y == info.mViewCornerLowerR.Y)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Rebuilt from scratch on each call, so it must run after both crease collections have
		/// produced their batten info.
		/// </summary>
		private void InitilaizeBattenInfoCollection()
		{
			mBattenInfoCol = new RoofBattenInfoCollection();

			//将左侧屋面板信息添加到Battencollecction
			for (int j = 0; j < mCreaseInfosLeft.Count; j++)
			{
				if (mCreaseInfosLeft[j].mBattenInfo != null)
				{
					mBattenInfoCol.AddBattens(mCreaseInfosLeft[j].mBattenInfo);
				}
			}
			//将右侧屋面板信息添加到Battencollecction
			for (int j = 0; j < mCreaseInfosRight.Count; j++)
			{
				if (mCreaseInfosRight[j].mBattenInfo != null)
				{
					mBattenInfoCol.AddBattens(mCreaseInfosRight[j].mBattenInfo);
				}
			}

			// Roof nodes of the partial; index 0 is treated as the left side and index 1 as the
			// right side.
			longArrayW troofs = mRoofDrawing.NcTree.BOUGH_GetTreeIDArray(mRoofPartialID, (int)WoodEntityKind.T_ROOF, (int)WoodEntityKind.T_ROOF);

			if (mCreaseInfosLeft != null)
			{
				// Uses only the first roof layer under the first roof, and the first batten info
				// of the left side.
				int roofID = mRoofDrawing.NcTree.BOUGH_GetTreeIDArray(troofs.ItemVal(0), (int)WoodEntityKind.T_ROOFLAYER, (int)WoodEntityKind.T_ROOFLAYER).ItemVal(0);
				longArrayW tiles = mRoofDrawing.NcTree.BOUGH_GetTreeIDArray(roofID, (int)WoodEntityKind.T_LOCALROOF, (int)WoodEntityKind.T_LOCALROOF);
				if (tiles.Count != 0 && mCreaseInfosLeft.Count > 0 && mCreaseInfosLeft[0].mBattenInfo != null)
				{
					RoofBattenInfos bat = mCreaseInfosLeft[0].mBattenInfo;//为左侧偏屋面板添加瓦片信息
					// Any earlier tile list on this batten is replaced, not merged.
					bat.miRoofingTiles = new List<int>();

					for (int j = 0; j < tiles.Count; j++)
					{
						int offTemp;
						if (int.TryParse(mRoofDrawing.NcTree.NODE_AttribGet("CountTile", tiles.ItemVal(j)), out offTemp))	//取For后一个Tile开始
						{
							// The offset is truncated to an int. Example: CountTile "3" with
							// mdRoofingTile 2.7 gives 3 + 2 = 5; repeated values are stored once,
							// and unparsable attributes are skipped.
							offTemp += (int)bat.mdRoofingTile;
							if (!bat.miRoofingTiles.Contains(offTemp))
								bat.miRoofingTiles.Add(offTemp);
						}
					}
				}
			}
			// The right side is handled only when a second roof node exists.
			if (mCreaseInfosRight != null && troofs.Count > 1)
			{
				int roofID = mRoofDrawing.NcTree.BOUGH_GetTreeIDArray(troofs.ItemVal(1), (int)WoodEntityKind.T_ROOFLAYER, (int)WoodEntityKind.T_ROOFLAYER).ItemVal(0);
				longArrayW tiles = mRoofDrawing.NcTree.BOUGH_GetTreeIDArray(roofID, (int)WoodEntityKind.T_LOCALROOF, (int)WoodEntityKind.T_LOCALROOF);
				if (tiles.Count != 0 && mCreaseInfosRight.Count > 0 && mCreaseInfosRight[0].mBattenInfo != null)
				{
					RoofBattenInfos bat = mCreaseInfosRight[0].mBattenInfo;//为右侧偏屋面板添加瓦片信息
					bat.miRoofingTiles = new List<int>();

					for (int j = 0; j < tiles.Count; j++)
					{
						int offTemp;
						if (int.TryParse(mRoofDrawing.NcTree.NODE_AttribGet("CountTile", tiles.ItemVal(j)), out offTemp))	//取For后一个Tile开始
						{
							offTemp += (int)bat.mdRoofingTile;
							if (!bat.miRoofingTiles.Contains(offTemp))
								bat.miRoofingTiles.Add(offTemp);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Geometry and dimension data for one collar beam in view coordinates, filled by
	/// CreateFromCreases and later drawn as a caption and a ground chain.
	/// </summary>
	internal class CollarBeamInfo
	{
		public EqPlane mCutPlaneLeft;
		public EqPlane mCutPlaneRight;
		public EqPlane mPlaneFront;
		public EqPlane mPlaneTop;
		public EqPlane mPlaneBottom;

		// 视口坐标
		public VecXY mViewCornerUpperL;
		/// <summary>
		/// The lower corners serve both duplicate detection in RoofMeasure and the endpoints of the
		/// ground measurement chain.
		/// </summary>
		public VecXY mViewCornerLowerL;
		public VecXY mViewCornerUpperR;
		public VecXY mViewCornerLowerR;
		/// <summary>
		/// The purlin points stay unset for a side whose crease has fewer than two purlins.
		/// </summary>
		public VecXY mViewCollarPurlinInnerL;
		public VecXY mViewCollarPurlinInnerR;
		public VecXY mViewCollarPurlinOutL;
		public VecXY mViewCollarPurlinOutR;

		/// <summary>
		/// The left cut plane's intersection with the bottom plane; its midpoint with the right one
		/// splits borings into left and right.
		/// </summary>
		public VecXY mViewDrillingCollarL;
		public VecXYCollection mViewBoringsRafterLeft = new VecXYCollection();
		public VecXYCollection mViewBoringsRafterRight = new VecXYCollection();
		/// <summary>
		/// Hold up to two points each, bottom intersection first, then top; a null intersection
		/// leaves its point out.
		/// </summary>
		public VecXYCollection mViewRafterLeft = new VecXYCollection();
		public VecXYCollection mViewRafterRight = new VecXYCollection();
		/// <summary>
		/// True when the node's machine number is not the collar beam kind.
		/// </summary>
		public bool mIsCollar = false;
		public double mWidth;
		public double mHeight;
		public int mPostionType;//表示系梁区分上部还是下部或者中部：0 为上部大于1700mm，1 为下部小于1350mm，2 为不标注
		/// <summary>
		/// Holds the Boh value of the last child node read, since each child overwrites it.
		/// </summary>
		public string mBohrDurchMesser;
		public bool mComputed = false;

		/// <summary>
		/// Must be set before matrixView, tree or graphic are used, because those properties reach
		/// through it.
		/// </summary>
		public CollarBeamInfoCollection mCollars;
		public int mCollarBeamID = -1;

		public CreaseInfo mCreaseInfoLeft;
		public CreaseInfo mCreaseInfoRight;

		public CollarBeamInfo(int collarBeamID,
			EqPlane planeLeft, EqPlane planeRight,
			EqPlane planeFront, EqPlane planeTop, EqPlane planeBottom)
		{
			mCollarBeamID = collarBeamID;
			mCutPlaneLeft = planeLeft;
			mCutPlaneRight = planeRight;
			mPlaneFront = planeFront;
			mPlaneTop = planeTop;
			mPlaneBottom = planeBottom;
		}

		/// <summary>
		/// Returns false without filling points when any of the five planes is null or the beam ID
		/// is not positive; otherwise projects corners, purlin faces, rafter faces and borings into
		/// view space.
		/// </summary>
		public bool CreateFromCreases(CreaseInfo creaseInfoLeft, CreaseInfo creaseInfoRight)
		{
			try
			{
				// Set first so that matrixView and tree work for the rest of the method.
				mCollars = creaseInfoLeft.mCreases.mRoofDrawing.mRoofMeasure.mCollarCol;
				mCreaseInfoLeft = creaseInfoLeft;
				mCreaseInfoRight = creaseInfoRight;

				if (null == mCutPlaneLeft)
				{
					return false;
				}
				if (null == mCutPlaneRight)
				{
					return false;
				}
				if (null == mPlaneFront)
				{
					return false;
				}
				if (null == mPlaneTop)
				{
					return false;
				}
				if (null == mPlaneBottom)
				{
					return false;
				}

				if (mCollarBeamID <= 0)
				{
					return false;
				}

				EqRay interRayLeftBottom = EqPlane.GetInterRay(mCutPlaneLeft, mPlaneBottom);
				EqRay interRayRightBottom = EqPlane.GetInterRay(mCutPlaneRight, mPlaneBottom);
				if (interRayLeftBottom == null)
					return false;
				if (interRayRightBottom == null)
					return false;

				// Example: left drilling X 0.2 and right X 1.0 give a midpoint X of 0.6 used to
				// classify borings.
				mViewDrillingCollarL = new VecXY(matrixView.MultPoint(interRayLeftBottom.Org));
				VecXY drillingCollarR = new VecXY(matrixView.MultPoint(interRayRightBottom.Org));
				VecXY viewDrillingCollarM = (drillingCollarR + mViewDrillingCollarL) * 0.5;

				// The bottom intersections repeat the ones above; the top ones add the upper
				// corners.
				EqRay interRayLeftBottom1 = EqPlane.GetInterRay(mCutPlaneLeft, mPlaneBottom);
				EqRay interRayLeftTop1 = EqPlane.GetInterRay(mCutPlaneLeft, mPlaneTop);
				EqRay interRayRightBottom1 = EqPlane.GetInterRay(mCutPlaneRight, mPlaneBottom);
				EqRay interRayRightTop1 = EqPlane.GetInterRay(mCutPlaneRight, mPlaneTop);

				// 之前在展开2D平面布置图两侧外垛檩的脊檩两点，看需求是表示檩条内外侧垂直面
				bool sideLeftCrease = true;
				bool sideRightCrease = true;

				// Index 1 of the purlin list is used below, so at least two purlins are needed on
				// that side.
				if (mCreaseInfoLeft.mPurlinCol.Count < 2)
				{
					sideLeftCrease = false;
				}
				if (mCreaseInfoRight.mPurlinCol.Count < 2)
				{
					sideRightCrease = false;
				}

				if (sideLeftCrease)
				{
					// 取左侧檩条内侧面与顶平面的交线
					EqRay interRayTmp = EqPlane.GetInterRay(mCreaseInfoLeft.mPurlinCol[1].mPlaneInner, mPlaneTop);
					mViewCollarPurlinInnerL = new VecXY(matrixView.MultPoint(interRayTmp.Org));

					// 取左侧檩条外侧面与顶平面的交线
					interRayTmp = EqPlane.GetInterRay(mCreaseInfoLeft.mPurlinCol[1].mPlaneOuter, mPlaneTop);
					mViewCollarPurlinOutL = new VecXY(matrixView.MultPoint(interRayTmp.Org));
				}
				if (sideRightCrease)
				{
					// 取右侧檩条内侧面与顶平面的交线
					EqRay interRayTmp = EqPlane.GetInterRay(mCreaseInfoRight.mPurlinCol[1].mPlaneInner, mPlaneTop);
					mViewCollarPurlinInnerR = new VecXY(matrixView.MultPoint(interRayTmp.Org));

					// 取右侧檩条外侧面与顶平面的交线
					interRayTmp = EqPlane.GetInterRay(mCreaseInfoRight.mPurlinCol[1].mPlaneOuter, mPlaneTop);
					mViewCollarPurlinOutR = new VecXY(matrixView.MultPoint(interRayTmp.Org));
				}


				EqRay InterRayRafterUpperLeftBottom = EqPlane.GetInterRay(mCreaseInfoLeft.mRafterUpper, mPlaneBottom);
				EqRay InterRayRafterUpperLeftTop = EqPlane.GetInterRay(mCreaseInfoLeft.mRafterUpper, mPlaneTop);

				EqRay InterRayRafterUpperRightBottom = EqPlane.GetInterRay(mCreaseInfoRight.mRafterUpper, mPlaneBottom);
				EqRay InterRayRafterUpperRightTop = EqPlane.GetInterRay(mCreaseInfoRight.mRafterUpper, mPlaneTop);

				mViewCornerUpperL = new VecXY(matrixView.MultPoint(interRayLeftTop1.Org));
				mViewCornerLowerL = new VecXY(matrixView.MultPoint(interRayLeftBottom1.Org));
				mViewCornerUpperR = new VecXY(matrixView.MultPoint(interRayRightTop1.Org));
				mViewCornerLowerR = new VecXY(matrixView.MultPoint(interRayRightBottom1.Org));

				//读取系梁属性
				mWidth = Beaver.Common.TreeCNC.GetParameter(tree, "WY");
				mHeight = Beaver.Common.TreeCNC.GetParameter(tree, "HZ");
				mIsCollar = (tree.NODE_GetMachineNumber() != (int)WoodEntityKind40.T_COLLARBEAM);

				if (InterRayRafterUpperLeftBottom != null)
				{
					VecXY viewRafterUpperLeftBottom = new VecXY(matrixView.MultPoint(InterRayRafterUpperLeftBottom.Org));
					mViewRafterLeft.Add(viewRafterUpperLeftBottom);
				}
				if (InterRayRafterUpperLeftTop != null)
				{
					VecXY viewRafterUpperLeftTop = new VecXY(matrixView.MultPoint(InterRayRafterUpperLeftTop.Org));
					mViewRafterLeft.Add(viewRafterUpperLeftTop);
				}
				if (InterRayRafterUpperRightBottom != null)
				{
					VecXY viewRafterUpperRightBottom = new VecXY(matrixView.MultPoint(InterRayRafterUpperRightBottom.Org));
					mViewRafterRight.Add(viewRafterUpperRightBottom);
				}
				if (InterRayRafterUpperRightTop != null)
				{
					VecXY viewRafterUpperRightTop = new VecXY(matrixView.MultPoint(InterRayRafterUpperRightTop.Org));
					mViewRafterRight.Add(viewRafterUpperRightTop);
				}

				// 系梁上所有椽条的索引
				int woodKind = 400;
				// Child nodes of kind 400 under this collar beam; each one may add one boring
				// point.
				longCollectionW rafterArray = tree.BOUGH_GetTreeIDs(mCollarBeamID, woodKind, woodKind);
				if (rafterArray != null && rafterArray.GetCount() > 0)
				{
					for (int i = 0; i < rafterArray.GetCount(); i++)
					{
						int rafterID = rafterArray.GetItem(i);

						if (tree.NODE_SetAsCurrent(rafterID))
						{
							//取系梁上打孔直径参数
							ParameterW boh = tree.NODE_ParameterGet("Boh");
							// Moving the current node here means later tree reads no longer see
							// the collar beam.
							mBohrDurchMesser = boh.cVal;

							MovementW movLeft = tree.NODE_MovementGet(0);

							if (movLeft != null)
							{
								// Movement 0 shifts the left bottom intersection along X by dValX
								// and along Z by dValY, both scaled by 0.01; Y is kept.
								VecXYZ v1 = new VecXYZ(interRayLeftBottom.Org.X + movLeft.dValX * 0.01, interRayLeftBottom.Org.Y, interRayLeftBottom.Org.Z + movLeft.dValY * 0.01);
								VecXY v4 = new VecXY(matrixView.MultPoint(v1));

								// Ties with the midpoint go to the right list; example with
								// midpoint 0.6: 0.5 goes left, 0.6 goes right.
								if (v4.X < viewDrillingCollarM.X)
									mViewBoringsRafterLeft.Add(v4);
								else
									mViewBoringsRafterRight.Add(v4);
							}
						}
					}
				}
				// Reached only when every step succeeded; any exception below returns false and
				// the caller skips this beam.
				mComputed = true;

				return true;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
				return false;
			}
		}

		/// <summary>
		/// 标注系梁宽度和高度尺寸值
		/// </summary>
		public void PlaceCollarDimensionValues()
		{
			try
			{
				// Returns without drawing when CreateFromCreases never ran, since mCollars is set
				// there.
				if (mCollars == null)
				{
					return;
				}

				int idx = mCollars.mRoofMeasure.mRoofDrawing.CaptionSettings.Index_TXT_DIMENSION;
				D2DFont fRtFont = ((D2DGraphics)mCollars.mRoofMeasure.mRoofDrawing.graphics2D).theDevice.normTableStyles.mFontList[idx];
				double textH = fRtFont.mHeightM;

				double dDistanceDimNotePercent = 1;
				VecXY pos1 = new VecXY(mViewCornerUpperL);
				VecXY pos2 = new VecXY(mViewCornerUpperR);
				// Example: upper corners (0,0) and (3,0) give a unit direction (1,0), dist 1 and
				// an insertion point at (1,0), one third along the top edge.
				VecXY posTextCenter = VecXY.Normalize(pos2 - pos1);
				VecXY perpDirect = new LineXY(pos1, pos2).GetVerticalDir();
				double dist = pos1.GetDistanceTo(pos2) / 3;
				VecXY insPos = pos1 + posTextCenter * dist;
				VecXY insPos1 = new VecXY(insPos);
				insPos1 -= perpDirect * dDistanceDimNotePercent * 0.001;

				// Offsets the text from the top edge by half the beam height, divided by the
				// graphic's masure value and by 100.
				double dPercentOfHeight = 0.5 * mHeight / mCollars.mRoofMeasure.mRoofDrawing.mGraphic.masure / 100;
				VecXY textPos = insPos + perpDirect * (dDistanceDimNotePercent * dPercentOfHeight);

				// Caption text is width, then height, separated by a slash.
				string sDimText = ProjectData.ConvertToText(mWidth, false) + "/" + ProjectData.ConvertToText(mHeight, false);

				// Small fixed nudges that place the leader point just beside the insertion point.
				insPos1.X += (dDistanceDimNotePercent * 0.002);
				insPos1.Y += (0.001);

				Obj2DCaption objCaption = new Obj2DCaption(textPos, insPos1, sDimText, (int)BaoWMObjKind.eKindHuMark);
				objCaption.mTextInd = (byte)idx;
				objCaption.mEdgeColor = objCaption.mFillColor = Color.FromArgb(mCollars.roofDrawing.CaptionSettings.Color_TXT_DIMENSION);
				objCaption.partialGraphics = mCollars.mRoofMeasure.mRoofDrawing.graphics2D.mPartials[0]; //为了粗细

				((D2DGraphics)mCollars.mRoofMeasure.mRoofDrawing.graphics2D).theAutoMeasureObjs.Add(objCaption);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		public Matrix43 matrixView
		{
			get { return mCollars.mRoofMeasure.matrixView; }
		}

		public NCTreeStructW tree
		{
			get { return mCollars.mRoofMeasure.tree; }
		}

		public D2DPartialGraphics graphic
		{
			get { return mCollars.mRoofMeasure.graphic; }
		}

		/// <summary>
		/// 生成系梁地平线的标注，文字间距和高度需要计算
		/// </summary>
		/// <param name="collarsIndex"></param>
		public void CreateCollarGroundMeasureChain(int collarsIndex)
		{
			try
			{
				// Measures along a horizontal line at the height of the lower-left corner, so the
				// chain stays level even when the beam bottom slopes.
				VecXY groundLeftStart = new VecXY(mViewCornerLowerL);

				if (null == mViewCornerLowerR || null == groundLeftStart)
					return;

				// Uses the right corner's X with the left corner's Y; the real lower-right corner
				// is kept separately as a measure point.
				VecXY groundRightEnd = new VecXY(mViewCornerLowerR.X, groundLeftStart.Y);
				VecXY measurePointRight = new VecXY(mViewCornerLowerR);

				//取测量字体高度
				D2DFont fRtFont = ((D2DGraphics)mCollars.mRoofMeasure.mRoofDrawing.graphics2D).theDevice.normTableStyles.mFontList[mCollars.mRoofMeasure.mRoofDrawing.CaptionSettings.Index_MES_CHAIN];
				double textH = fRtFont.mHeightM * 0.8;

				string testText = "0000,0";
				int nValue = testText.Length;

				double d3 = -0.005;		//chain 标注线位置
				MeasureFormatPara format = mCollars.mRoofMeasure.mRoofDrawing.GetDefaultMeasureFormat(true);

				// Stored on the left crease info; assigning here replaces any chain set there by
				// an earlier collar.
				mCreaseInfoLeft.mMeasureChainAtCollar = new Obj2DMeasurementChain(graphic, groundLeftStart, groundRightEnd, d3, format, (int)BaoWMObjKind.eKindMea, mCollars.mRoofMeasure.mRoofDrawing.setting.mGroundMeasureLineDotted);
				mCreaseInfoLeft.mMeasureChainAtCollar.mEdgeColor = mCreaseInfoLeft.mMeasureChainAtCollar.mFillColor = Color.Magenta;
				mCreaseInfoLeft.mMeasureChainAtCollar.mTextIndex = mCollars.mRoofMeasure.mRoofDrawing.CaptionSettings.Index_MES_CHAIN;

				// element测量线,屋顶测量之后output
				MeasurePointVertical obj4 = null;

				// Called after the chain exists and before the outer points are added, with the
				// collar index and the level ground endpoints.
				mCollars.mRoofMeasure.mCreaseInfosLeft.MeasureCollarOnCollarGround(collarsIndex, groundLeftStart, groundRightEnd);

				//收集右外侧点
				obj4 = new MeasurePointVertical(mCreaseInfoLeft.mMeasureChainAtCollar, measurePointRight);
				mCreaseInfoLeft.mMeasureChainAtCollar.AddMeasurePoint(obj4);
				//收集左外侧点
				obj4 = new MeasurePointVertical(mCreaseInfoLeft.mMeasureChainAtCollar, groundLeftStart);

				// The left start point goes through AddMeasurePointNullExt first and is added
				// normally only if that call returns false.
				if (!mCreaseInfoLeft.mMeasureChainAtCollar.AddMeasurePointNullExt(obj4))
				{
					mCreaseInfoLeft.mMeasureChainAtCollar.AddMeasurePoint(obj4);
				}
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}
	}
}
