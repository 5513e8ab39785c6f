/*
 * Gathers the creases of one roof side of a 2D section drawing as CreaseInfo entries and turns
 * their view points into dimension chains. CreateMeasureInfo fills the list from the drawing in
 * crease index order. It also sets the shared wall point mViewWallToBasePlate and three height
 * points, which each crease updates by reference. GetRafterBackcut reads the two back-cut values
 * from the model tree, and these decide which ridge points the chains include. The Create...
 * methods build the ground, vertical, tension and per-crease chains from those points; the ground
 * and vertical builders return early when there are no creases or no wall point, and most methods
 * log exceptions through Globals.AddError instead of throwing. ArrangeAllMeasureChains runs last:
 * it arranges each chain that exists and adds it to the drawing's auto-measure list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;
using MCppRoof;

namespace Beaver.SectionDrawing2D
{
	/// <summary>
	/// Index order matters: viewTraufPoint reads entry 0, while viewRidgePoint and the ground and
	/// vertical chains read entry cntCreases - 1. Those reads only line up when cntCreases equals
	/// Count.
	/// </summary>
	public class CreaseInfoCollection : List<CreaseInfo>
	{
		#region Fields
		
		private Color mLineColor = Color.Black;
		private eSide mSide;
		/// <summary>
		/// CreateMeasureInfo first sets this to the drawing's crease count, then sets it to Count
		/// after the loop. It differs from the drawing's count when a crease is skipped because its
		/// id is negative. Most guards in this class test this field, not Count.
		/// </summary>
		private int mCntCreases = 0;
		/// <summary>
		/// When this and its mViewMiddleUpper are non-null, CreateGroundMeasureChain uses that
		/// point as the top end of the ground chain instead of the last crease's upper rafter top.
		/// </summary>
		public PurlinInfo mRidgePurlinInfo = null;

		public EqPlane mRafterRidge = null;
		//top edge of rafter at the Ridge
		public VecXY mViewWallToBasePlate = null;		// point on height of roofing, at wall
		/// <summary>
		/// This field and the next two start at (X of the wall corner, 0) for index 0. They are
		/// then passed by ref to CreateFromTree of every crease in order, so each crease sees the
		/// values left by the one before it.
		/// </summary>
		public VecXY mViewHightAboveWall = null;		// point of height starting at rafter
		public VecXY mSightViewHeightAboveWall = null;		// point of height starting at sighting rafter
		public VecXY mViewHeightAboveWallRoofLayer = null;		// point of height starting at rafter
		/// <summary>
		/// WallSawAlong gives up when this is below 5 or smaller than the computed eaves offset.
		/// Half of it is subtracted when the cut line is positioned.
		/// </summary>
		public double mWallWidth = 0;

        /// <summary>
        /// Filled by GetRafterBackcut and 0 otherwise. When non-zero, the ground and vertical
        /// chains also measure each crease's mViewRidgeTop, and the value is handed to every
        /// crease's rafter and batten chain.
        /// </summary>
        public double mRafterBackCut = 0f;
        /// <summary>
        /// Sight-rafter counterpart. When non-zero, the vertical chain measures mViewSRidgeTop with
        /// the ridge label instead of mViewSRafterTopUpper.
        /// </summary>
        public double mSRafterBackCut = 0f;
        /// <summary>
        /// Passed unchanged to each crease's rafter, sight-rafter and batten chain builders.
        /// </summary>
        public double mProfilWidth = 0f;
        
		/// <summary>
		/// Set true only after both placing the saw cut and recomputing the wall solid succeed.
		/// </summary>
		public bool mHasWallSawAlong = false;
		
		public RoofMeasure mRoofMeasure = null;		
		public ChildRoofSectionDrawing2D mRoofDrawing = null;
		public RoofBattenInfos mBattenInfo = null;
		#endregion

		#region Tension
		/// <summary>
		/// Built by CreateTensionMeasure. Like the other chain fields it stays null until its
		/// builder runs, and ArrangeAllMeasureChains skips it while null.
		/// </summary>
		public Obj2DMeasurementChain mTensionMeasureMeasureChain = null;
		#endregion

		#region Ground
		public Obj2DMeasurementChain mGroundMeasureChain = null;
		#endregion

		#region Vertical
		public Obj2DMeasurementChain mVerticalMeasureChain = null;
		#endregion

		#region Collar
		public Obj2DMeasurementChain mCollarGroundMeasureChain;
		/// <summary>
		/// Arranged and registered last in ArrangeAllMeasureChains when non-null.
		/// </summary>
		public Obj2DMeasurementChain mCollarCutMeasure = null;
		#endregion

		#region Properties
		/// <summary>
		/// This property and the next two pass through to mRoofMeasure, so they need the
		/// RoofMeasure given to the constructor.
		/// </summary>
		public Matrix43 matrixView
		{
			get
			{
				return this.mRoofMeasure.matrixView;
			}
		}
		public NCTreeStructW tree
		{
			get
			{
				return this.mRoofMeasure.tree;
			}
		}
		public D2DPartialGraphics graphic
		{
			get
			{
				return this.mRoofMeasure.graphic;
			}
		}
    
		public eSide side
		{
			get
			{
                return mSide;
            }
		}
		public Color lineColor
		{
			get
			{
                return mLineColor;
            }
		}
		public int cntCreases
		{
			get
			{
                return mCntCreases;
            }
			set
			{
                mCntCreases = value;
            }
		}

		/// <summary>
		/// Builds a new VecXY from the first crease's lower rafter point, or returns null when
		/// cntCreases is 0.
		/// </summary>
		public VecXY viewTraufPoint
		{
			get
			{
				if(cntCreases > 0)
				{
					return new VecXY(base[0].mViewRafterBottom);
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Upper rafter top of the last crease, or null with no creases. viewRidgePointLower does
		/// the same with the lower top.
		/// </summary>
		public VecXY viewRidgePoint
		{
			get
			{
				if(cntCreases > 0)
				{
					return new VecXY(base[cntCreases - 1].mViewRafterTopUpper);
				}

				return null;
			}
		}
		public VecXY viewRidgePointLower
		{
			get
			{
				if(cntCreases > 0)
				{
					return new VecXY(base[cntCreases - 1].mViewRafterTopLower);
				}

				return null;
			}
		}		
		#endregion
		#region Methods

		#region Construction
		/// <summary>
		/// The list starts empty with cntCreases 0. roofMeasure must be non-null, because its
		/// drawing is read here and every pass-through property uses it.
		/// </summary>
		public CreaseInfoCollection(RoofMeasure roofMeasure, eSide side)
		{
			this.mSide = side;
			this.mRoofMeasure = roofMeasure;
			mRoofDrawing = mRoofMeasure.mRoofDrawing;
        }
		

		#endregion
		
		#region GetRafterBackcut /SChnittsparrenbackenschnitt
		/// <summary>
		/// Moves through the model tree: from the roof partial to the first id returned for type
		/// 80121, then to its crease ids for type 80004. It picks one crease and copies its
		/// "RidgeBackCut" and sight-ridge back-cut attributes into mRafterBackCut and
		/// mSRafterBackCut. If any lookup fails, both fields keep their previous values, which are
		/// 0 by default.
		/// </summary>
		public void GetRafterBackcut(NCTreeStructW OrigTree)
		{
		    if (OrigTree.NODE_SetAsCurrent((int) mRoofMeasure.mRoofPartialID))
		    {
		    	
		        // Checked once for the partial itself. If the partial already lies under a dormer
		        // group, the last crease is used as it is.
		        bool isDormerParent = this.HasDormerParent(OrigTree, (int)this.mRoofMeasure.mRoofPartialID);
		        longArrayW ValidIDArray = OrigTree.BOUGH_GetTreeIDArray((int) mRoofMeasure.mRoofPartialID, 80121, 80121); //passend wog
		        if (ValidIDArray != null && ValidIDArray.Count > 0) 
		        { 
		            int wogId = ValidIDArray.ItemVal(0);		            
		            longArrayW CreasesIDArray = OrigTree.BOUGH_GetTreeIDArray(wogId, 80004, 80004); //sparren
		            
		            // Starts at the last crease. It is -1 when the array is null, so the loop
		            // below never reads from a null array.
		            int noDormerParentId = CreasesIDArray != null ? CreasesIDArray.Count - 1 : -1;
		            //This is done in case of a mansard roof where the ridge of an upper child roof could lay on the lower child roof creases
		            //If a ridge should be on the dormers it should have a dormer parent in the hierarchy tree of the model
		            if (isDormerParent == false)
		            {
		                // Steps back past creases that have a dormer parent. Example: with 4
		                // crease ids where the last two lie under dormers, the loop stops at index
		                // 1.
		                while (noDormerParentId >= 0 && this.HasDormerParent(OrigTree, CreasesIDArray.ItemVal(noDormerParentId)))
		                {
		                    noDormerParentId--;
		                }
		            }
		          
		            if (CreasesIDArray != null && CreasesIDArray.Count > 0) 
		            { 
		                if (OrigTree.NODE_SetAsCurrent(CreasesIDArray.ItemVal(noDormerParentId)))
		                {
		                    AttributeW attBackCut = OrigTree.NODE_AttribGet("RidgeBackCut");
		                    if (attBackCut != null)
		                    {
		                        // makeDouble turns a bad string into 0 and logs the exception, so
		                        // a malformed attribute yields a back cut of 0 and the ridge
		                        // points drop out of the chains.
		                        this.mRafterBackCut = makeDouble(attBackCut.cVal);
		                    }
		                    
		                    attBackCut = OrigTree.NODE_AttribGet(RoofCreaseW.SSightRidgeBackCut());
		                    if (attBackCut != null)
		                    {
		                        this.mSRafterBackCut = makeDouble(attBackCut.cVal);
		                    }
		                }
		            }
		        }
		    }
		}

        /// <summary>
        /// Checks if the creases are effected by dormers, i.e. ridge is on the dormer and not on the upper child roof
        /// </summary>
        /// <param name="oriTree"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool HasDormerParent(NCTreeStructW oriTree, int id)
		{			
			// NODE_FindParent returns -1 when no ancestor of that type exists. Any other value
			// counts as having a dormer parent.
			int ParID = oriTree.NODE_FindParent(id, 80200);		//Standard dormer gruppe
			
			return ParID != -1;
		}
		
		private double makeDouble(string sValue)
		{
			try
			{
				return Convert.ToDouble(sValue);
			}
			catch (Exception loException)
			{
				Globals.AddError(loException);
			}            
			return 0;
		}
		#endregion
		
		#region CreateMeasureInfo
		/// <summary>
		/// Fills the list with one CreaseInfo per crease of this side, in the drawing's index
		/// order, and gives each its own RoofBattenInfos for the same index. Creases whose
		/// GotoCreaseItem id is negative are skipped. Must run before any chain builder, because
		/// they all read the collected points.
		/// </summary>
		public void CreateMeasureInfo()
		{
			try
			{
				int lCntCrease = mRoofDrawing.CreasesGetCount( side );
				this.cntCreases = lCntCrease;
				// Stays at the origin on the left side, so the wall point is the view transform of
				// (0, 0) there.
				VecXY lCoorLeftBottom = new VecXY();
				for(int index = 0; index < lCntCrease; index++ )
				{
					int lOuterBunID = mRoofDrawing.GotoCreaseItem( side, index);
					if(lOuterBunID >= 0)
					{
						int lObundID = -1;

						if( index == 0 && this.mRoofMeasure.mBasePlate != null)
						{
							if(side == eSide.right)
							{
								// Example: PartialWidth 800 puts the corner at X 8 before
								// matrixView maps it into view coordinates.
								lCoorLeftBottom.X = mRoofDrawing.PartialWidth * 0.01;
								if(lCoorLeftBottom.X < 0.000001 && this.mRoofDrawing.mTree == null)
								{
									System.Console.WriteLine("Aua");
								}
							}
							// Only the first crease sets the wall point, and only when a base
							// plate exists. Without one, mViewWallToBasePlate stays null and no
							// ground or vertical chain is built.
							this.mViewWallToBasePlate = new VecXY(matrixView.MultPoint(lCoorLeftBottom));
						}
						lOuterBunID = mRoofDrawing.GotoCreaseItem( side, index);
						CreaseInfo lInfo = new CreaseInfo(this, lOuterBunID);
						lInfo.mBattenInfo = new RoofBattenInfos(this.mRoofDrawing, this.side, index);
						this.Add(lInfo);
						// The entry is read back from the list, so later steps act on the stored
						// element.
						lInfo = base[this.Count - 1];
                        
						if(index == 0)
						{
							// Seeds the three shared height points at the first crease's X and Y
							// 0, before CreateFromTree starts moving them.
							mViewHightAboveWall = new VecXY(lCoorLeftBottom.X, 0);
							mSightViewHeightAboveWall = new VecXY(lCoorLeftBottom.X, 0);
							mViewHeightAboveWallRoofLayer= new VecXY(lCoorLeftBottom.X, 0);
						}
						lInfo.CreateFromTree(ref mViewHightAboveWall, ref mSightViewHeightAboveWall, ref mViewHeightAboveWallRoofLayer, index);	

						if(lObundID > 0)
						{
							this.WallSawAlong(lObundID);
						}
					}
				}
				// Brings the count in line with the entries actually added, so later reads of
				// base[cntCreases - 1] stay in range.
				this.cntCreases = this.Count;
			}
			catch (System.Exception loException)
			{
				Globals.AddError(loException);
			}            
		}
		/// <summary>
		/// Cuts the wall with a saw-along plane that follows the roof slope at the eaves. It acts
		/// only when the wall node exists, the first crease's first purlin is computed and geneigt
		/// is set, and the wall is at least 5 wide. Any failed check leaves mHasWallSawAlong
		/// unchanged.
		/// </summary>
		private void WallSawAlong(int wallID)
		{
			try
			{
				if(false == this.tree.NODE_SetAsCurrent(wallID))
				{
					return;
				}
				if(this.Count <= 0)
				{
					return;
				}
				CreaseInfo lInfo = base[0];
				if(lInfo.mPurlinCol == null)
				{
					return;
				}
				if(lInfo.mPurlinCol.Count <= 0)
				{
					return;
				}

				PurlinInfo lPurlinInfo = lInfo.mPurlinCol[0];
				if(false == lPurlinInfo.mComputed)
				{
					return;
				}
				if(false == lPurlinInfo.geneigt)
				{
					return;
				}

				if(this.mWallWidth < 5)
				{
					return;
				}
				XYZW lLeftButtonCoor = new XYZW();
				XYZW lRightButtonCoor = new XYZW();
				// Fills the two axis end points of the current node, which is the wall selected
				// above. The cut line runs parallel to this axis.
				if(this.tree.NODE_GetAxisPoints(lLeftButtonCoor, lRightButtonCoor))
				{
					VecXYZ lR_beginn =
						new VecXYZ(lLeftButtonCoor.GetX(), lLeftButtonCoor.GetY(), lLeftButtonCoor.GetZ());
					VecXYZ lR_end =
						new VecXYZ(lRightButtonCoor.GetX(), lRightButtonCoor.GetY(), lRightButtonCoor.GetZ());
					VecXYZ lR_Direction = lR_end - lR_beginn;
					// Eaves reference point on the wall axis start, with Y set to 0.
					VecXYZ lTraufPoint = new VecXYZ(lR_beginn.X, 0, lR_beginn.Z);
					// Converts the view X gap between the purlin's outer upper corner and the wall
					// point back by 100 * masure, the inverse of the scaling the ground chain uses
					// for the base-plate thickness. Example: masure 2 and a gap of 0.3 give 60.
					double lDistTraufMove = 
						100 * this.graphic.masure * System.Math.Abs(lPurlinInfo.mViewCornerUpperOuter.X - this.mViewWallToBasePlate.X);
					if(lDistTraufMove > this.mWallWidth)
					{
						return;
					}					
					lTraufPoint.Z = lTraufPoint.Z * 2;
					// Example: mWallWidth 240 and an offset of 60 give -60. The right side then
					// moves the point by +60 in X and the left side by -60.
					double ldist = -this.mWallWidth/2 + lDistTraufMove;
					double lAngle = 0;
					if(this.side == eSide.right)
					{
						// The right side measures the angle from the other axis, using π/2 minus
						// the first crease's mNei.
						lAngle = Math.PI/2 - lInfo.mNei;
						lTraufPoint.X = lTraufPoint.X - ldist;
					}
					else
					{
						lAngle = lInfo.mNei;
						lTraufPoint.X = lTraufPoint.X + ldist;
					}
					EqRayW lSchnittlinie = new EqRayW(lTraufPoint.X, lTraufPoint.Y, lTraufPoint.Z,
						lR_Direction.X, lR_Direction.Y, lR_Direction.Z);
					// lMinText = (cos a, 0, sin a) is perpendicular to lRoof = (-sin a, 0, cos a).
					// Example: a = 0 gives normals (0,0,1) and (1,0,0).
					VecXYZ lRoof = new VecXYZ(-Math.Sin(lAngle), 0, Math.Cos(lAngle));
					VecXYZ lMinText = new VecXYZ(lRoof.Z, 0, -lRoof.X);
					EqPlaneW lRoofPlane = new EqPlaneW(lTraufPoint.X, lTraufPoint.Y, lTraufPoint.Z,
						lRoof.X, lRoof.Y, lRoof.Z);
					EqPlaneW lMinTextPlane = new EqPlaneW(lTraufPoint.X, lTraufPoint.Y, lTraufPoint.Z,
						lMinText.X, lMinText.Y, lMinText.Z);
					// On the right side the two normals swap roles, so the cut faces the mirrored
					// slope.
					if(this.side == eSide.right)
					{
						lRoofPlane = new EqPlaneW(lTraufPoint.X, lTraufPoint.Y, lTraufPoint.Z,
							lMinText.X, lMinText.Y, lMinText.Z);
						lMinTextPlane = new EqPlaneW(lTraufPoint.X, lTraufPoint.Y, lTraufPoint.Z,
							lRoof.X, lRoof.Y, lRoof.Z);
					}
					// A negative return means the cut was not placed. The solid is then not
					// recomputed and the flag stays false.
					if (this.tree.CNC_PlaceSawAlong(wallID, lSchnittlinie, 
						lRoofPlane, lMinTextPlane, 0, true, 0, 0) < 0)
					{
						return;
					}
					if (false == this.tree.SOLID_Compute(wallID))
					{
						return;
					}
					this.mHasWallSawAlong = true;
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}

		#endregion
		
		#region ArrangeAllMeasureChains
		/// <summary>
		/// Each chain here is arranged and then registered, in this order: ground, vertical,
		/// tension, per-crease chains, collar chains, collar cut. Chains that are still null, or
		/// whose setting is off, are skipped.
		/// </summary>
		public void ArrangeAllMeasureChains()
		{
			if (mGroundMeasureChain != null)
            {
				mGroundMeasureChain.ArrangeMeasurePoints();
				this.mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(mGroundMeasureChain);
			}
			if (mVerticalMeasureChain != null)
            {
				mVerticalMeasureChain.ArrangeMeasurePoints();
				this.mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(mVerticalMeasureChain);
			}
			if (mTensionMeasureMeasureChain != null)
            {
				mTensionMeasureMeasureChain.ArrangeMeasurePoints();
				this.mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(mTensionMeasureMeasureChain);
			}
			
			if(this.Count > 0)
			{
				foreach(CreaseInfo info in this)
				{
					// Sight-rafter and rafter chains are registered only when their setting is on.
					// Batten chains are registered whenever they exist.
					if(info.mMeasureChainSR != null && mRoofDrawing.setting.mSightRafterMeasureLine)
					{
						info.mMeasureChainSR.ArrangeMeasurePoints();
						mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(info.mMeasureChainSR);
					}
					if(info.mMeasureChain != null  && mRoofDrawing.setting.mRafterMeasureLine)
					{
						info.mMeasureChain.ArrangeMeasurePoints();
						mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(info.mMeasureChain);
					}
					if(info.mBattenMeasureChain != null)
					{
						info.mBattenMeasureChain.ArrangeMeasurePoints();
						mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(info.mBattenMeasureChain);
					}
				}
			}
			// Collar chains come from the shared mRoofMeasure.mCollarCol. Only the left-side
			// collection handles them, and only with the collar measure setting on.
			if(mRoofMeasure.mCollarCol.Count > 0 && this.side == eSide.left && mRoofMeasure.mRoofDrawing.setting.mCollarMeasureLine)
			{
				int index = 0;
				foreach(CollarBeamInfo collarInfo in this.mRoofMeasure.mCollarCol)
			    { 
					// The running index is the collar's position in mCollarCol.
					collarInfo.CreateCollarGroundMeasureChain(index);
					
					index++;
					if(collarInfo.mCreaseInfoLeft.mMeasureChainAtCollar != null)
					{
						// Trimmer dimensions are added only for real collars, and only when the
						// drawing's mOrigin is null.
						if(collarInfo.mIsCollar && mRoofDrawing.mOrigin == null)
						{
							if(mRoofDrawing.setting.mMeasureCollarTrimmer ||
								mRoofDrawing.setting.mShowCrossValuesTrimmer)
							{
								// An empty result skips both the trimmer measures and the cross
								// values.
								List<int> trimmerIDs = mRoofDrawing.GetObjectIDs(10025);
								if(trimmerIDs.Count!=0)
								{
								    if (mRoofMeasure.mRoofDrawing.setting.mMeasureCollarTrimmer==true) 
								    {
										mRoofDrawing.MeasureObjects(collarInfo.mCreaseInfoLeft.mMeasureChainAtCollar, trimmerIDs, true, true);
								    }
								    if (mRoofMeasure.mRoofDrawing.setting.mShowCrossValuesTrimmer == true) 
								    {
								        // Cross values are placed with the direction vector (0,
								        // 1).
								        mRoofDrawing.PlaceCrossValues(trimmerIDs, new VecXY(0f, 1f));
								    }
								}
							}
						}
						collarInfo.mCreaseInfoLeft.mMeasureChainAtCollar.ArrangeMeasurePoints();
						mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(collarInfo.mCreaseInfoLeft.mMeasureChainAtCollar);
					}	
				}
			}			
			if(mCollarCutMeasure != null)
			{
				mCollarCutMeasure.ArrangeMeasurePoints();
				mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(mCollarCutMeasure);
			}
		}
		#endregion
		
		#region CreateXXXMeasureChain
		#region Creases
		/// <summary>
		/// Both rafter chains of each crease use the back cuts read by GetRafterBackcut, so that
		/// call should come first. CreateVerticalMeasureChain reads the first crease's
		/// mMeasureChain, so this must run before it.
		/// </summary>
		public void CreateCreaseMeasureChains()
		{
			if(Count <= 0)
				return;
			foreach(CreaseInfo info in this)
			{
                info.CreateMeasureChain(mRafterBackCut, mProfilWidth);
                info.CreateMeasureChainSR(mSRafterBackCut, mProfilWidth);
            }
		}

		public void CreateBattensMeasureChains()
		{
			if(Count <= 0)
				return;
			foreach(CreaseInfo info in this)
			{
				info.CreateBattenMeasureChain(mRafterBackCut, mProfilWidth);
            }	
		}

		public void CreateRoofLayerMeasureChains()
		{
			if(Count <= 0)
				return;
			foreach(CreaseInfo info in this)
			{
                info.CreateRoofLayerMeasureChain();
                info.CreateRoofLayerMeasureChain();

            }
		}
		#endregion
		
		#region Ground
		/// <summary>
		/// Builds the horizontal chain along the base-plate level, from the wall point to the X of
		/// the ridge-side top point. Rafter and optional purlin points are added in between. The
		/// chain starts at the wall point unless mGroundNullOnRidge swaps its ends.
		/// </summary>
		public void CreateGroundMeasureChain(bool bPurlin, bool bAsBund)
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}
				if(this.mViewWallToBasePlate == null)
				{ 
					return;
				}
				VecXY lViewCoorLeftBottom = new VecXY(this.mViewWallToBasePlate);
				VecXY lViewCoorRightBottom = new VecXY(this.mViewWallToBasePlate);
				VecXY lViewCoorRightTop = null;
				VecXY lViewCoorLeftTop = null;
				if(this.mRidgePurlinInfo != null && this.mRidgePurlinInfo.mViewMiddleUpper != null)
				{
					// The ridge purlin's middle point is preferred as the top. The right end is
					// dropped to the wall point's Y, so the chain stays horizontal.
					lViewCoorLeftTop = this.mRidgePurlinInfo.mViewMiddleUpper; 
					lViewCoorRightTop = new VecXY(lViewCoorLeftTop.X, 
						lViewCoorLeftBottom.Y); 
				}
				else if(base[mCntCreases - 1].mViewRafterTopUpper != null)
				{
					// Fallback is the last crease's upper rafter top. If that is null too,
					// lViewCoorRightTop stays null and the method returns below.
					lViewCoorRightTop = new VecXY(base[cntCreases - 1].mViewRafterTopUpper.X, 
						lViewCoorLeftBottom.Y); 
					lViewCoorLeftTop = new VecXY(base[cntCreases - 1].mViewRafterTopUpper);
				}

				if(lViewCoorLeftBottom == null || lViewCoorRightTop == null)
				{ 
					return;
				}						
				
				D2DFont lCaptionStyle = this.mRoofDrawing.graphics2D.theDevice.normTableStyles.mFontList[this.mRoofDrawing.CaptionSettings.Index_MES_CHAIN];
				double lheight = lCaptionStyle.mHeightM * .8;
				string lMeasurementformat = "0000,0";
				// Puts the chain below the base plate. The thickness is scaled into view units by
				// dividing by masure and by 100, then the drawing's ground-chain distance is
				// added. Example: thickness 10, masure 1 and distance 0.5 give -0.6.
				double lDistGroundChain = - this.mRoofMeasure.mBasePlateThickness / ((double)this.graphic.masure) / 100 - 
					this.mRoofDrawing.getDistGroundChain; 

				// "0000,0" has 6 characters. With lheight 0.004 the length is 6 × 0.004 + 0.003 =
				// 0.027.
				double lTextAppendixLength = lMeasurementformat.Length * lheight + 3 / 1000.0 ;

				double lDistance = 0;
				if(this.side == eSide.left)
				{
					// The left chain moves further out by the text length only when the right side
					// has creases. This needs mRoofMeasure.mCreaseInfosRight to be non-null.
					if(mRoofMeasure.mCreaseInfosRight.cntCreases <= 0)
					{
						lTextAppendixLength = 0;
					}
					lDistance = lDistGroundChain - lTextAppendixLength;
				}
				else
				{
					// The right side uses the opposite sign and has no text allowance.
					lDistance = -1 * (lDistGroundChain);
				}

				MeasureFormatPara lMeasureFormatPara = this.mRoofDrawing.GetDefaultMeasureFormat(bAsBund);
				if (mRoofDrawing.setting.mGroundNullOnRidge == true)
				{
					// Swapping the ends and flipping the offset makes the chain start at the ridge
					// side while it stays on the same side of the line.
					VecXY.Exchange(ref lViewCoorLeftBottom, ref lViewCoorRightTop);
					lDistance *= -1;
				}
				mGroundMeasureChain = new Obj2DMeasurementChain(this.graphic, 
					lViewCoorLeftBottom, lViewCoorRightTop, lDistance, lMeasureFormatPara,
					(int)Filter2DMask.FM_DONTPERSIST,
					mRoofDrawing.setting.mGroundMeasureLineDotted);
				mGroundMeasureChain.mEdgeColor = mGroundMeasureChain.mFillColor = System.Drawing.Color.Green;
				mGroundMeasureChain.mTextIndex = mRoofDrawing.CaptionSettings.Index_MES_CHAIN;
				MeasurePointVertical mp = null;
				// Intermediate points use AddMeasurePointOuter through MakeMP. The top point, the
				// optional bottom-right point and the wall point are added afterwards.
				MeasureRafterOnGround();
				if(bPurlin)
				{
					MeasurePurlinOnGround();
				}
				
				mp = new MeasurePointVertical(mGroundMeasureChain, lViewCoorLeftTop);
				mGroundMeasureChain.AddMeasurePoint(mp);
				if (mRoofDrawing.setting.mGroundNullOnRidge == true)
				{
					mp = new MeasurePointVertical(mGroundMeasureChain, lViewCoorRightBottom);
					mGroundMeasureChain.AddMeasurePoint(mp);
				}
				mp = new MeasurePointVertical(mGroundMeasureChain, lViewCoorLeftBottom);
				// If AddMeasurePointNullExt does not take the wall point, it is added as an
				// ordinary point.
				if(!mGroundMeasureChain.AddMeasurePointNullExt(mp))
				{
					mGroundMeasureChain.AddMeasurePoint(mp);
				}
				
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		/// <summary>
		/// Builds one ground chain across both sides, from this side's wall point to infoRight's
		/// wall X at the same Y. infoRight and its mViewWallToBasePlate must be non-null; otherwise
		/// the exception is caught and logged and no chain is stored.
		/// </summary>
		public void CreateGroundMeasureChainCont(bool bPurlin, bool bAsBund, CreaseInfoCollection infoRight)
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}
				if(this.mViewWallToBasePlate == null)
				{ 
					return;
				}
				VecXY lViewCoorLeftBottom = new VecXY(this.mViewWallToBasePlate);
				VecXY lViewCoorRightTop = new VecXY(infoRight.mViewWallToBasePlate.X, 
					lViewCoorLeftBottom.Y);
				VecXY lViewCoorRightBottom = new VecXY(infoRight.mViewWallToBasePlate);

				if(lViewCoorLeftBottom == null || lViewCoorRightTop == null)
				{ 
					return;
				}		
				
				
				
				D2DFont lCaptionStyle = this.mRoofDrawing.graphics2D.theDevice.normTableStyles.mFontList[this.mRoofDrawing.CaptionSettings.Index_MES_CHAIN];
				double lheight = lCaptionStyle.mHeightM * .8;
				string lMeasurementformat = "0000,0";
				double lTextAppendixLength = lMeasurementformat.Length * lheight + 3 / 1000.0 ;
				
				// Same offset as the single-side chain, with no side-dependent text allowance.
				double lDistance = - this.mRoofMeasure.mBasePlateThickness / ((double)this.graphic.masure) / 100 - 
					this.mRoofDrawing.getDistGroundChain; 

				MeasureFormatPara lMeasureFormatPara = this.mRoofDrawing.GetDefaultMeasureFormat(bAsBund);
				if (mRoofDrawing.setting.mGroundNullOnRidge == true)
				{
					VecXY.Exchange(ref lViewCoorLeftBottom, ref lViewCoorRightTop);
					lDistance *= -1;
				}
				mGroundMeasureChain = new Obj2DMeasurementChain(this.graphic, lViewCoorLeftBottom, lViewCoorRightTop,
					lDistance, lMeasureFormatPara, (int)Filter2DMask.FM_DONTPERSIST,
					mRoofDrawing.setting.mGroundMeasureLineDotted);

				mGroundMeasureChain.mEdgeColor = mGroundMeasureChain.mFillColor = System.Drawing.Color.Green;
				mGroundMeasureChain.mTextIndex = this.mRoofDrawing.CaptionSettings.Index_MES_CHAIN;

				MeasurePointVertical mp = null;
				// With bAsBund, both sides' rafter and purlin points go onto the chain. Otherwise,
				// a chain of consecutive segments is built from the sorted X positions.
				if(bAsBund)
				{
					this.MeasureRafterOnGround();
					this.MeasureRafterOnGround(infoRight);
					if (bPurlin)
					{
						this.MeasurePurlinOnGround();
						this.MeasurePurlinOnGround(infoRight);
					}

					mp = new MeasurePointVertical(mGroundMeasureChain, lViewCoorRightBottom);
					mGroundMeasureChain.AddMeasurePoint(mp);

					mp = new MeasurePointVertical(mGroundMeasureChain, lViewCoorLeftBottom);
					if(!mGroundMeasureChain.AddMeasurePointNullExt(mp))
					{
						mGroundMeasureChain.AddMeasurePoint(mp);
					}
				}
				else
				{
					// The Get... helpers add points without null checks, so nulls are removed
					// before sorting.
					List<VecXY> lPoints = new List<VecXY>();
					lPoints.Add(lViewCoorLeftBottom);
					lPoints.Add(lViewCoorRightTop);
					foreach(VecXY view in this.GetMeasureRafterOnGround())
					{
						lPoints.Add(view);
					}
					foreach(VecXY view in this.GetMeasureRafterOnGround(infoRight))
					{
						lPoints.Add(view);
					}
					if (bPurlin)
					{
						foreach(VecXY view in this.GetMeasurePurlinOnGround())
						{
							lPoints.Add(view);
						}
						foreach(VecXY view in this.GetMeasurePurlinOnGround(infoRight))
						{
							lPoints.Add(view);
						}
					}

					lPoints.RemoveAll(p => p == null);
					// Sorted ascending by X, in place. SortVecXYLis would throw on a null entry.
					lPoints = SortVecXYLis(lPoints);
					// Replaces the chain built above with one spanning from the smallest to the
					// largest collected X, at the wall point's Y.
					mGroundMeasureChain = new Obj2DMeasurementChain(this.graphic, 
						new VecXY(lPoints[0].X, lViewCoorLeftBottom.Y), 
						new VecXY(lPoints[lPoints.Count - 1].X, lViewCoorLeftBottom.Y), 
						lDistance, lMeasureFormatPara, (int)Filter2DMask.FM_DONTPERSIST,
						mRoofDrawing.setting.mGroundMeasureLineDotted);
					mGroundMeasureChain.mEdgeColor = mGroundMeasureChain.mFillColor = System.Drawing.Color.Green;
					mGroundMeasureChain.mTextIndex = this.mRoofDrawing.CaptionSettings.Index_MES_CHAIN;

					// Adds one segment for each change in X and skips duplicates. Example: Xs 0,
					// 2, 2, 5 give the segments 0→2 and 2→5.
					VecXY vec = new VecXY(lPoints[0].X, lViewCoorLeftBottom.Y);
					for(int i = 1; i < lPoints.Count; i++)
					{
						if(vec.X != lPoints[i].X)
						{
							MeasurePointChaining cha = new MeasurePointChaining(mGroundMeasureChain, 
								 vec, vec.GetDistanceTo(
								new VecXY(lPoints[i].X, lViewCoorLeftBottom.Y)));
							mGroundMeasureChain.AddMeasurePoint(cha);
							vec = new VecXY(lPoints[i].X, lViewCoorLeftBottom.Y);
						}
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		/// <summary>
		/// Builds a three-part chain: from wallLeft's X at p1's height to p1, from p1 to p2, and
		/// from p2 to wallRight's X at p2's height. Only p1 and p2 are checked for null. This
		/// method has no catch, so exceptions reach the caller.
		/// </summary>
		public void CreateTensionMeasure(VecXY p1, VecXY p2, VecXY wallLeft, VecXY wallRight)
		{
			if(p1 == null || p2 == null)
			{
				return;
			}
			D2DFont lCaptionStyle = this.mRoofDrawing.graphics2D.theDevice.normTableStyles.mFontList[this.mRoofDrawing.CaptionSettings.Index_MES_CHAIN];
			double lheight = lCaptionStyle.mHeightM * .8;
			string lMeasurementformat = "0000,0";
			double lTextAppendixLength = lMeasurementformat.Length * lheight + 3 / 1000.0 ;
				
			// Same offset below the base plate as the ground chain.
			double lDistance = - this.mRoofMeasure.mBasePlateThickness / ((double)this.graphic.masure) / 100 - 
				this.mRoofDrawing.getDistGroundChain; 

			MeasureFormatPara lMeasureFormatPara = this.mRoofDrawing.GetDefaultMeasureFormat(false);
			mTensionMeasureMeasureChain = new Obj2DMeasurementChain(this.graphic, 
				new VecXY(wallLeft.X, p1.Y), new VecXY(wallRight.X, p2.Y), lDistance,
				lMeasureFormatPara, (int)Filter2DMask.FM_DONTPERSIST,
				mRoofDrawing.setting.mGroundMeasureLineDotted);
			mTensionMeasureMeasureChain.mEdgeColor = mTensionMeasureMeasureChain.mFillColor = System.Drawing.Color.Green;
			mTensionMeasureMeasureChain.mTextIndex = this.mRoofDrawing.CaptionSettings.Index_MES_CHAIN;

			MeasurePointChaining mp = new MeasurePointChaining(mTensionMeasureMeasureChain, 
				new VecXY(wallLeft.X, p1.Y), new VecXY(wallLeft.X, p1.Y).GetDistanceTo(p1));
			mTensionMeasureMeasureChain.AddMeasurePoint(mp);
			mp = new MeasurePointChaining(mTensionMeasureMeasureChain, p1, p1.GetDistanceTo(p2));
			mTensionMeasureMeasureChain.AddMeasurePoint(mp);
			mp = new MeasurePointChaining(mTensionMeasureMeasureChain, p2, p2.GetDistanceTo(new VecXY(wallRight.X, p2.Y)));
			mTensionMeasureMeasureChain.AddMeasurePoint(mp);
		}
		/// <summary>
		/// Sorts in place by X, or by Y when softByX is false. For each i it swaps with any later
		/// entry that is smaller, so the smallest remaining value ends up at i. This takes O(n²)
		/// comparisons and is not stable. The returned list is the one passed in.
		/// </summary>
		private List<VecXY> SortVecXYLis(List<VecXY> toSort, bool softByX = true)
		{
			VecXY vec = new VecXY();
			for(int i = 0; i < toSort.Count; i++)
			{
				for(int j = i; j < toSort.Count; j++)
				{
					if(softByX)
					{
						if(toSort[i].X > toSort[j].X)
						{
							vec = toSort[j];
							toSort[j] = toSort[i];
							toSort[i] = vec;
						}
					}
					else
					{
						if(toSort[i].Y > toSort[j].Y)
						{
							vec = toSort[j];
							toSort[j] = toSort[i];
							toSort[i] = vec;
						}
					}
				}
			}
			return toSort;
		}
		#endregion
		
		#region Vertical
		/// <summary>
		/// Builds the vertical height chain at the wall point's X. Its points are the wall heights,
		/// the rafter and purlin points, the wall point itself and, optionally, the ridge height.
		/// It needs creases, the wall point and the last crease's upper rafter top, and it reads
		/// the first crease's mMeasureChain, so CreateCreaseMeasureChains must run first.
		/// </summary>
		public void CreateVerticalMeasureChain(bool bShowNiveau, bool bShowEavesHeight, bool bShowInterOutWall, bool bShowRidgePoint)
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}
				if(this.mViewWallToBasePlate == null)
				{ 
					return;
				}
				VecXY lViewCoorLeftBottom = new VecXY(this.mViewWallToBasePlate);
				if(base[cntCreases - 1].mViewRafterTopUpper == null)
				{ 
					return;
				}
				// Without the ridge point the chain's top end is a nominal 0.01 above the wall
				// point.
				VecXY lViewCoorLeftTop = new VecXY( lViewCoorLeftBottom.X,
					lViewCoorLeftBottom.Y + .01);
				if (bShowRidgePoint)
				{
					lViewCoorLeftTop = new VecXY(lViewCoorLeftBottom.X, base[cntCreases - 1].mViewRidgeTop.Y);

				}
				VecXY lViewCoorRightBottom = new VecXY(base[cntCreases - 1].mViewRidgeTop);

				if(lViewCoorLeftBottom == null || lViewCoorLeftTop == null)
				{ 
					return;
				}						
				
				
				// With mRafterNullOnRidge the rafter chain's offset is negated, so the vertical
				// chain follows the same side.
				double lDistTraufRidge = base[0].mMeasureChain.mDist;
				if (mRoofDrawing.setting.mRafterNullOnRidge == true)
				{
					lDistTraufRidge = base[0].mMeasureChain.mDist * -1;
				}
				// cos(π/2 − nei) equals sin(nei). Example: nei 30° and a distance of 0.2 give ldx
				// 0.1.
				double ldx = Math.Cos( Math.PI/2 - base[0].mNei)* lDistTraufRidge;
				
				
				double lSkew =  this.mViewWallToBasePlate.X - this.viewTraufPoint.X;
				double lDir = 1;
				if(this.side == eSide.right)
				{
					lDir = -1;
				}

				// Example: skew 0.05, ldx 0.1 and a vertical distance of 0.3 give 0.45 on the left
				// side and -0.15 on the right.
				double lDistance = lSkew + ldx + lDir * this.mRoofDrawing.getDistVerticalChain;

				// Objekt 2d mVerticalMeasureChain erstellen
				MeasureFormatPara lMeasureFormatPara = this.mRoofDrawing.GetDefaultMeasureFormat(true);
				mVerticalMeasureChain = new Obj2DMeasurementChain(this.graphic, lViewCoorLeftBottom, lViewCoorLeftTop,
					lDistance, lMeasureFormatPara, (int)Filter2DMask.FM_DONTPERSIST,
					mRoofDrawing.setting.mVerticalMeasureLineDotted);
				mVerticalMeasureChain.mEdgeColor = mVerticalMeasureChain.mFillColor = System.Drawing.Color.Red;
				mVerticalMeasureChain.mTextIndex = mRoofDrawing.CaptionSettings.Index_MES_CHAIN;
				MeasurePointVertical mp = null;
				// Points are added in order: wall heights, rafter points, purlin points, the wall
				// point, then the optional ridge point.
				if(bShowInterOutWall)
				{
					this.MeasureWallHeightOnVertical();
				}
				this.MeasureRafterOnVertical(bShowEavesHeight);
				this.MeasurePurlinOnVertical();
				mp = new MeasurePointVertical(mVerticalMeasureChain, lViewCoorLeftBottom);
				if(!mVerticalMeasureChain.AddMeasurePointNullExt(mp))
				{
					mVerticalMeasureChain.AddMeasurePoint(mp);
				}
				if(bShowRidgePoint)
				{
					mp = new MeasurePointVertical(mVerticalMeasureChain, lViewCoorRightBottom);
					mVerticalMeasureChain.AddMeasurePoint(mp);
				}
				if(mRoofDrawing.setting.mShowNiveau && bShowNiveau)
				{
					MDIParent theMDIParent = this.mRoofDrawing.MdiParent as MDIParent;
					// Looks up the parent node of type 80101 to 80102 above the roof partial, and
					// uses its matrix as the height reference of the level quota.
					int NiveauID = theMDIParent.NcTree.NODE_FindParent(mRoofDrawing.mRoofPartialID, 80101, 80102);
					Matrix43W leNiveauMatrix = theMDIParent.NcTree.NODE_GetMatrix(NiveauID);
					
					// The quota runs horizontally from the wall point over the rafter chain
					// offset.
					Obj2DHeightQuota NullLevelQuota = new Obj2DHeightQuota(
						new VecXY(lViewCoorLeftBottom.X, lViewCoorLeftBottom.Y),
						new VecXY(lViewCoorLeftBottom.X + lDistTraufRidge, lViewCoorLeftBottom.Y), 
						leNiveauMatrix.Get43(), false, true, lMeasureFormatPara);
					NullLevelQuota.partialGraphics = this.graphic;
					NullLevelQuota.textInd = mRoofDrawing.CaptionSettings.Index_MES_DEFAULT;
					NullLevelQuota.mPenIndex = 0;
					NullLevelQuota.mEdgeColor = NullLevelQuota.mFillColor = System.Drawing.Color.FromArgb(mRoofDrawing.CaptionSettings.Color_MES_DEFAULT);
					NullLevelQuota.filterNumber = (int)Filter2DMask.FM_DONTPERSIST;
					// The quota is registered here directly, because ArrangeAllMeasureChains does
					// not handle it.
					mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(NullLevelQuota);
				}

			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		#endregion

		#region mesure on ground/vertical
		/// <summary>
		/// Adds the last crease's extra eaves points, then each crease's lower rafter point, its
		/// sight-rafter point when the setting allows, and its ridge top when mRafterBackCut is
		/// non-zero. MakeMP skips null points.
		/// </summary>
		private void MeasureRafterOnGround()
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}
				int lCountEaveExt = 0;

				if(base[cntCreases - 1].mViewExtraEavesPoints != null)
				{
					lCountEaveExt = base[cntCreases - 1].mViewExtraEavesPoints.Count;
				}
				if(lCountEaveExt > 0)
				{
					foreach (VecXY viewPoint in base[cntCreases - 1].mViewExtraEavesPoints)
					{
						this.MakeMP(mGroundMeasureChain, viewPoint);
					}					
				}
		
				foreach(CreaseInfo info in this)
				{
					MakeMP(mGroundMeasureChain, info.mViewRafterBottom);
					if(info.mViewSRafterBottom != null && mRoofDrawing.setting.mSightRafterHoriMeasureLine)
					{
						MakeMP(mGroundMeasureChain, info.mViewSRafterBottom);
					}
					if (mRafterBackCut != 0)
					{
						MakeMP(mGroundMeasureChain, info.mViewRidgeTop);
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		/// <summary>
		/// Collects the same points as MeasureRafterOnGround but returns them as a list, which can
		/// hold nulls. After an exception the points gathered so far are returned.
		/// </summary>
		private List<VecXY> GetMeasureRafterOnGround()
		{
			List<VecXY> lPoints = new List<VecXY>();
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return lPoints;
				}
				int lCountEaveExt = 0;

				if(base[cntCreases - 1].mViewExtraEavesPoints != null)
				{
					lCountEaveExt = base[cntCreases - 1].mViewExtraEavesPoints.Count;
				}
				if(lCountEaveExt > 0)
				{
					foreach (VecXY viewPoint in base[cntCreases - 1].mViewExtraEavesPoints)
					{
						lPoints.Add(viewPoint);
					}					
				}
		
				foreach(CreaseInfo info in this)
				{
					lPoints.Add(info.mViewRafterBottom);
					if(info.mViewSRafterBottom != null && mRoofDrawing.setting.mSightRafterHoriMeasureLine)
					{
						lPoints.Add(info.mViewSRafterBottom);
					}
					if (mRafterBackCut != 0)
					{
						lPoints.Add(info.mViewRidgeTop);
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
			return lPoints;
		}
		/// <summary>
		/// Gathers infoRight's points, but the settings and mRafterBackCut come from this
		/// collection. infoRight must have creases: with none, indexing its last entry throws and
		/// the catch returns an empty list.
		/// </summary>
		private List<VecXY> GetMeasureRafterOnGround(CreaseInfoCollection infoRight)
		{
			List<VecXY> lPoints = new List<VecXY>();
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return lPoints;
				}
				int lCountEaveExt = 0;

				if(infoRight[infoRight.cntCreases - 1].mViewExtraEavesPoints != null)
				{
					lCountEaveExt = infoRight[infoRight.cntCreases - 1].mViewExtraEavesPoints.Count;
				}
				if(lCountEaveExt > 0)
				{
					foreach (VecXY viewPoint in infoRight[infoRight.cntCreases - 1].mViewExtraEavesPoints)
					{
						lPoints.Add(viewPoint);
					}					
				}
		
				foreach(CreaseInfo info in infoRight)
				{
					lPoints.Add(info.mViewRafterBottom);
					if(info.mViewSRafterBottom != null && mRoofDrawing.setting.mSightRafterHoriMeasureLine)
					{
						lPoints.Add(info.mViewSRafterBottom);
					}
					if (mRafterBackCut != 0)
					{
						lPoints.Add(info.mViewRidgeTop);
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
			return lPoints;
		}
		/// <summary>
		/// Adds infoRight's rafter points to this collection's ground chain, using the same rules
		/// and the same need for creases in infoRight.
		/// </summary>
		private void MeasureRafterOnGround(CreaseInfoCollection infoRight)
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}
				int lCountEaveExt = 0;

				if(infoRight[infoRight.cntCreases - 1].mViewExtraEavesPoints != null)
				{
					lCountEaveExt = infoRight[infoRight.cntCreases - 1].mViewExtraEavesPoints.Count;
				}
				if(lCountEaveExt > 0)
				{
					foreach (VecXY viewPoint in infoRight[infoRight.cntCreases - 1].mViewExtraEavesPoints)
					{
						this.MakeMP(mGroundMeasureChain, viewPoint);
					}					
				}
		
				foreach(CreaseInfo info in infoRight)
				{
					MakeMP(mGroundMeasureChain, info.mViewRafterBottom);
					if(info.mViewSRafterBottom != null && mRoofDrawing.setting.mSightRafterHoriMeasureLine)
					{
						MakeMP(mGroundMeasureChain, info.mViewSRafterBottom);
					}
					if (mRafterBackCut != 0)
					{
						MakeMP(mGroundMeasureChain, info.mViewRidgeTop);
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		/// <summary>
		/// Builds the rafter part of the vertical chain. The lower rafter point is added only with
		/// showEavesHeight, while mViewRafterBottom2 is always added. Ridge points carry the
		/// localized "ridgePoint" text after a space.
		/// </summary>
		private void MeasureRafterOnVertical(bool showEavesHeight)
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}
				int lCountEaveExt = 0;

				if(base[cntCreases - 1].mViewExtraEavesPoints != null)
				{
					lCountEaveExt = base[cntCreases - 1].mViewExtraEavesPoints.Count;
				}
				if(lCountEaveExt > 0)
				{
					foreach (VecXY viewPoint in base[cntCreases - 1].mViewExtraEavesPoints)
					{
						this.MakeMP(mVerticalMeasureChain, viewPoint);
					}					
				}
		
				foreach(CreaseInfo info in this)
				{
					if(showEavesHeight)
					{
						MakeMP(mVerticalMeasureChain, info.mViewRafterBottom);
					}
					MakeMP(mVerticalMeasureChain, info.mViewRafterBottom2);
					if(info.mViewSRafterBottom != null && mRoofDrawing.setting.mSightRafterVertMeasureLine)
					{
						MakeMP(mVerticalMeasureChain, info.mViewSRafterBottom);
					}
					if (mRafterBackCut != 0)
					{
						string blank = mRoofDrawing.StrMan.FindStringByKey("ridgePoint");
						MakeMP(mVerticalMeasureChain, info.mViewRidgeTop, " " + blank);
                    }
					// Which sight-rafter point is measured depends on the sight back cut: the
					// sight ridge top when it is non-zero, otherwise the upper sight rafter top.
					if (this.mSRafterBackCut != 0)
					{
						if(info.mViewSRidgeTop != null && mRoofDrawing.setting.mSightRafterVertMeasureLine)
						{
							string blank = mRoofDrawing.StrMan.FindStringByKey("ridgePoint");
							MakeMP(mVerticalMeasureChain, info.mViewSRidgeTop, " " + blank);
                        }
					}
					else
					{
						if(info.mViewSRafterTopUpper != null  && mRoofDrawing.setting.mSightRafterVertMeasureLine)
						{
							MakeMP(mVerticalMeasureChain, info.mViewSRafterTopUpper);
						}
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		/// <summary>
		/// For each computed purlin, adds the outer and inner upper corners as the drawing settings
		/// allow, plus the middle point of a ridge purlin. The settings are read through each
		/// crease's roofDrawing.
		/// </summary>
		private void MeasurePurlinOnGround()
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}
				foreach(CreaseInfo info in this)
				{
					if(info.mPurlinCol!= null && info.mPurlinCol.Count > 0)
					{
						foreach(PurlinInfo pInfo in info.mPurlinCol)
						{
							if(pInfo.mComputed)
							{
								if(info.roofDrawing.setting.mPurlinShowOuterEdge)
								{
									MakeMP(mGroundMeasureChain, pInfo.mViewCornerUpperOuter);
								}
								if(info.roofDrawing.setting.mPurlinShowInnerEdge)
								{
									MakeMP(mGroundMeasureChain, pInfo.mViewCornerUpperInner);
								}
								if(pInfo.mIsRidgePurlin)
								{									
									MakeMP(mGroundMeasureChain, pInfo.mViewMiddleUpper);
								}						
							}
						}
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		/// <summary>
		/// List form of MeasurePurlinOnGround, used for the chained cross-side ground chain.
		/// Entries may be null.
		/// </summary>
		private List<VecXY> GetMeasurePurlinOnGround()
		{
			List<VecXY> lPoints = new List<VecXY>();
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return lPoints;
				}
				foreach(CreaseInfo info in this)
				{
					if(info.mPurlinCol!= null && info.mPurlinCol.Count > 0)
					{
						foreach(PurlinInfo pInfo in info.mPurlinCol)
						{
							if(pInfo.mComputed)
							{
								if(info.roofDrawing.setting.mPurlinShowOuterEdge)
								{
									lPoints.Add(pInfo.mViewCornerUpperOuter);
								}
								if(info.roofDrawing.setting.mPurlinShowInnerEdge)
								{
									lPoints.Add(pInfo.mViewCornerUpperInner);
								}
								if(pInfo.mIsRidgePurlin)
								{									
									lPoints.Add(pInfo.mViewMiddleUpper);
								}						
							}
						}
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
			return lPoints;
		}
		/// <summary>
		/// Adds infoRight's purlin points to this collection's ground chain. It returns at once
		/// when this collection, not infoRight, has no creases.
		/// </summary>
		private void MeasurePurlinOnGround(CreaseInfoCollection infoRight)
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}
				foreach(CreaseInfo info in infoRight)
				{
					if(info.mPurlinCol!= null && info.mPurlinCol.Count > 0)
					{
						foreach(PurlinInfo pInfo in info.mPurlinCol)
						{
							if(pInfo.mComputed)
							{
								if(info.roofDrawing.setting.mPurlinShowOuterEdge)
								{
									MakeMP(mGroundMeasureChain, pInfo.mViewCornerUpperOuter);
								}
								if(info.roofDrawing.setting.mPurlinShowInnerEdge)
								{
									MakeMP(mGroundMeasureChain, pInfo.mViewCornerUpperInner);
								}
								if(pInfo.mIsRidgePurlin)
								{									
									MakeMP(mGroundMeasureChain, pInfo.mViewMiddleUpper);
								}						
							}
						}
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		/// <summary>
		/// List form for infoRight, with the same guard on this collection's crease count.
		/// </summary>
		private List<VecXY> GetMeasurePurlinOnGround(CreaseInfoCollection infoRight)
		{
			List<VecXY> lPoints = new List<VecXY>();
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return lPoints;
				}
				foreach(CreaseInfo info in infoRight)
				{
					if(info.mPurlinCol!= null && info.mPurlinCol.Count > 0)
					{
						foreach(PurlinInfo pInfo in info.mPurlinCol)
						{
							if(pInfo.mComputed)
							{
								if(info.roofDrawing.setting.mPurlinShowOuterEdge)
								{
									lPoints.Add(pInfo.mViewCornerUpperOuter);
								}
								if(info.roofDrawing.setting.mPurlinShowInnerEdge)
								{
									lPoints.Add(pInfo.mViewCornerUpperInner);
								}
								if(pInfo.mIsRidgePurlin)
								{									
									lPoints.Add(pInfo.mViewMiddleUpper);
								}						
							}
						}
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
			return lPoints;
		}
		/// <summary>
		/// The vertical chain takes each computed purlin's lower outer corner and upper outer
		/// corner, each behind its own setting.
		/// </summary>
		private void MeasurePurlinOnVertical()
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}
				foreach(CreaseInfo info in this)
				{
					if(info.mPurlinCol!= null && info.mPurlinCol.Count > 0)
					{
						foreach(PurlinInfo pInfo in info.mPurlinCol)
						{
							if(pInfo.mComputed)
							{
								if(info.roofDrawing.setting.mPurlinShowLowerEdge)
								{
									MakeMP(mVerticalMeasureChain, pInfo.mViewCornerLowerOuter);
								}
								if(info.roofDrawing.setting.mPurlinShowTopEdge)
								{
									MakeMP(mVerticalMeasureChain, pInfo.mViewCornerUpperOuter);
								}
							}
						}
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		/// <summary>
		/// Adds the three shared height points with empty text. The roof-layer point is added only
		/// when roof layers are shown.
		/// </summary>
		private void MeasureWallHeightOnVertical()
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}

				if(this.mViewHightAboveWall != null)
				{
					MakeMP(mVerticalMeasureChain, this.mViewHightAboveWall, "");
				}
				if(this.mSightViewHeightAboveWall != null)
				{
					MakeMP(mVerticalMeasureChain, this.mSightViewHeightAboveWall, "");
				}
				if(this.mViewHeightAboveWallRoofLayer != null && mRoofDrawing.setting.mShowRoofLayer)
				{
					MakeMP(mVerticalMeasureChain, this.mViewHeightAboveWallRoofLayer, "");
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		public void MakeMP(Obj2DMeasurementChain chain, VecXY viewPoint)
		{
			this.MakeMP(chain, viewPoint, "");
		}
		/// <summary>
		/// Does nothing when the point or the chain is null, so callers can pass optional points
		/// directly. Intermediate points always go through AddMeasurePointOuter.
		/// </summary>
		public void MakeMP(Obj2DMeasurementChain chain, VecXY viewPoint, string textAppendix)
		{
			if(viewPoint == null || chain == null)
			{
				return;
			}
			MeasurePointVertical mp = new MeasurePointVertical(chain, viewPoint);
			mp.mTextAppendix = textAppendix;
			chain.AddMeasurePointOuter(mp);
		}
		#endregion

		#region measurebundup
		/// <summary>
		/// Dimensions collar number index on the left crease's collar chain. It needs collars and a
		/// computed collar, and adds the two upper corners. The purlin inner and outer points are
		/// added only when both inner points lie strictly between P1.X and P2.X; for example, with
		/// P1.X 0 and P2.X 10, inner points at 2 and 8 qualify, but one at 0 does not.
		/// </summary>
		public void MeasureCollarOnCollarGround(int index, VecXY P1, VecXY P2)
		{
			try
			{
				if(mRoofMeasure.mCollarCol[index].mCollars == null)
				{
					return;
				}
				if(mRoofMeasure.mCollarCol[index].mCollars.Count <= 0)
				{
					return;
				}
				VecXY leftIn = mRoofMeasure.mCollarCol[index].mViewCollarPurlinInnerL;
				VecXY rightIn = mRoofMeasure.mCollarCol[index].mViewCollarPurlinInnerR;
				VecXY rightOut = mRoofMeasure.mCollarCol[index].mViewCollarPurlinOutR;
				VecXY leftOut = mRoofMeasure.mCollarCol[index].mViewCollarPurlinOutL;
				VecXY viewCornerUpperL = mRoofMeasure.mCollarCol[index].mViewCornerUpperL;
				VecXY viewCornerUpperR = mRoofMeasure.mCollarCol[index].mViewCornerUpperR;	
				if(mRoofMeasure.mCollarCol[index].mComputed == false)
				{
					return;
				}
				this.MakeMP(mRoofMeasure.mCollarCol[index].mCreaseInfoLeft.mMeasureChainAtCollar, viewCornerUpperL);
				this.MakeMP(mRoofMeasure.mCollarCol[index].mCreaseInfoLeft.mMeasureChainAtCollar, viewCornerUpperR);
				
				// P1 and P2 must be non-null whenever both inner points exist.
				if(leftIn!= null && leftIn.X > P1.X && rightIn != null && rightIn.X < P2.X)
				{
					this.MakeMP(mRoofMeasure.mCollarCol[index].mCreaseInfoLeft.mMeasureChainAtCollar, leftIn);
					this.MakeMP(mRoofMeasure.mCollarCol[index].mCreaseInfoLeft.mMeasureChainAtCollar, rightIn);
					this.MakeMP(mRoofMeasure.mCollarCol[index].mCreaseInfoLeft.mMeasureChainAtCollar, leftOut);
					this.MakeMP(mRoofMeasure.mCollarCol[index].mCreaseInfoLeft.mMeasureChainAtCollar, rightOut);
				}
				
				if(mRoofMeasure.mRoofDrawing.setting.mRafterShowBorToCollar)
				{
					// Each boring point on either rafter gets the collar's bore diameter appended
					// to its measured value.
					string textAppendix = " / Ø " + mRoofMeasure.mCollarCol[index].mBohrDurchMesser;
					if(mRoofMeasure.mCollarCol[index].mViewBoringsRafterLeft!=null && mRoofMeasure.mCollarCol[index].mViewBoringsRafterLeft.Count > 0)
					{
						for (int i=0;i<mRoofMeasure.mCollarCol[index].mViewBoringsRafterLeft.Count;i++)
						{
							VecXY point=mRoofMeasure.mCollarCol[index].mViewBoringsRafterLeft[i];
							this.MakeMP(mRoofMeasure.mCollarCol[index].mCreaseInfoLeft.mMeasureChainAtCollar, point, textAppendix);
						}
					}
					if(mRoofMeasure.mCollarCol[index].mViewBoringsRafterRight!=null && mRoofMeasure.mCollarCol[index].mViewBoringsRafterRight.Count > 0)
					{
						for (int i=0;i<mRoofMeasure.mCollarCol[index].mViewBoringsRafterRight.Count;i++)
						{
							VecXY point=mRoofMeasure.mCollarCol[index].mViewBoringsRafterRight[i];
							this.MakeMP(mRoofMeasure.mCollarCol[index].mCreaseInfoLeft.mMeasureChainAtCollar, point, textAppendix);
						}
					}

				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		#endregion

		#region Placement
		/// <summary>
		/// Places the rafter and sight-rafter dimension values of each crease. Purlin values are
		/// placed for computed purlins when the setting allows. Collar values are placed only for
		/// creases that have purlins, once per such crease, because each of those creases loops
		/// over the whole shared collar list.
		/// </summary>
		public void PlaceDimensionValues(bool drawPC)
		{
			try
			{
				if(this.cntCreases <= 0)
				{ 
					return;
				}
				foreach(CreaseInfo info in this)
				{
					info.PlaceRafterDimensionValues(drawPC);
					info.PlaceSightRafterDimensionValues();
					if(info.mPurlinCol != null && info.mPurlinCol.Count > 0)
					{
						foreach(PurlinInfo pInfo in info.mPurlinCol)
						{
							if (pInfo.mComputed && mRoofDrawing.setting.mPurlinShowDim)
                            { 
								pInfo.PlacePurlinDimensionValues();
							}
						}
						// Points the crease at the shared collar list of mRoofMeasure before its
						// collars are dimensioned.
						info.mCollarCol = this.mRoofMeasure.mCollarCol;
						if(info.mCollarCol != null && info.mCollarCol.Count > 0)
						{
							foreach(CollarBeamInfo cInfo in info.mCollarCol)
							{
								if(mRoofDrawing.setting.mCollarShowDim )
								{ 
									cInfo.PlaceCollarDimensionValues();
								}
							}
						}
					}
				}
			}
			catch (System.Exception loException)
			{
                Globals.AddError(loException);
			}            
		}
		#endregion
		#endregion
		#endregion
	}
}
