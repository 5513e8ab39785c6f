/*
 * Shared state and steps for the plate-outline commands: derived click handlers call SetStep1 to
 * reset, InitPlateComponents to locate the picked vertex or edge, and FinishCommand to commit. The
 * search runs over the plate polygon first and then each client child, leaving mItem on the
 * matching child and mIndex on the vertex. Previews are built in the private mTree, while mPoly2
 * carries the edited outline that FinishCommand writes back under one undo step.
 */
using MCppLink;


namespace Beaver.Commands.Generell
{

	/// <summary>
	/// Base for the plate-corner commands: step 1 picks a plate point or edge, later steps preview
	/// in the private mTree and FinishCommand writes mPoly2 back to mMdiParent.NcTree.
	/// </summary>
	public class CmdTrimPlatePolygon : CmdMdiBase
	{


		protected NCTreeStructW mTree;
		protected PolygonW mPoly;
		/// <summary>
		/// Working outline: set by FindPointIndex, edited by the derived command and written back
		/// by FinishCommand.
		/// </summary>
		protected PolygonW mPoly2;
		/// <summary>
		/// Inverse plate matrix: maps model points, which every caller scales by 100, into the
		/// plate's local frame.
		/// </summary>
		protected BeaverDll.Common.Matrix43 mMatrix;
		/// <summary>
		/// Plane through the first pick, with its normal taken from the third column of mMatrix;
		/// used when the cursor gives no snapped point.
		/// </summary>
		protected BeaverDll.Common.EqPlane mRefPlane;
		protected int mComID;
		protected int mIndex;
		/// <summary>
		/// -1 means the plate itself; otherwise it is the client child whose polygon matched.
		/// </summary>
		protected int mItem;

		#region Constructor

			public CmdTrimPlatePolygon(MDIParent parent)
				: base(parent)
			{
				mTextStepExt = mMdiParent.StrMan.keeCom.CLICK_Wei_Zu;
				SetStep1();
			}

	
		/// <summary>
		/// The pick filter is seeded only when null; the derived commands null it on entering step
		/// 2, so each return here restores it.
		/// </summary>
		protected virtual	void SetStep1()
				{
					mStep = 1;
					mIndex = -1;
					mItem = -1;
			ShowCurrendStatus();
			mMdiParent.view.ClearBoxes();
			mMdiParent.view.ClearRunningObjs();
			mMdiParent.view.RefreshBoxes();

			if(	mMdiParent.D3DModelCache.mParameter.mPickFilter == null)
				{	
					mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
					mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502);
					mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40007);
					mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10506);
					mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83010);
					mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10512);
					mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10513);
					mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10511);
					mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10514);
					mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80470);
					mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10504);
				}

		}


		protected void  FinishCommand()
			{

				// Snapshot of the plate subtree taken before any change, so undo can restore it by
				// replacement.
				NCTreeStructW polyTree = new NCTreeStructW(false);
				Undo.UndoNcTreeObj uDT = new Beaver.Undo.UndoNcTreeObj(mMdiParent.NcTree, Beaver.Undo.eUndoTyp.Replace);
				polyTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mComID);
				uDT.AddPartialTree(polyTree, mComID, mComID);


				mMdiParent.NcTree.NODE_SetCurrent(mComID);
				int machNo = mMdiParent.NcTree.NODE_GetMachineNumber();
			// The plate itself was edited and its machine number is not one of the two listed:
			// children are dropped, and the size parameters and position are rebuilt from the new
			// bounding box.
			if(mItem < 0 && machNo != 83010 && machNo != 80470)
				{
					longArrayW treeIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(mComID, 0, 3999);
					for(int n = 0; n != treeIDs.Count; n++)
						{
							mMdiParent.NcTree.BOUGH_Delete(treeIDs.ItemVal(n), true, false);
						}

					PolyPointW p1 = new PolyPointW();
					PolyPointW p2 = new PolyPointW();
					mPoly.GetBox(p1, p2);

					PolyPointW p3 = new PolyPointW();
					PolyPointW p4 = new PolyPointW();
					mPoly2.GetBox(p3, p4);

					mMdiParent.NcTree.PLATE_SetPolygon(-1, mPoly2);

					// Width goes to parameter 0. The node moves by the shift of the box minimum:
					// old (0,0) and new (5,-2) move it 5 on the first axis and -2 on the second,
					// or on the third for machine numbers 40007 and 10506, whose height goes to
					// parameter 2.
					mMdiParent.NcTree.NODE_ParameterSet(-1, 0, p4.X - p3.X);
				if(machNo == 40007 || machNo == 10506)
					{
						mMdiParent.NcTree.NODE_ParameterSet(-1, 2, p4.Y - p3.Y);
						mMdiParent.NcTree.NODE_LocalMoveBough(-1, true, p3.X - p1.X, 0, p3.Y -  p1.Y);
					}
				else
					{
						mMdiParent.NcTree.NODE_ParameterSet(-1, 1, p4.Y - p3.Y);
						mMdiParent.NcTree.NODE_LocalMoveBough(-1, true , p3.X - p1.X, p3.Y - p1.Y, 0);
					}

				}
			else if(mItem < 0)
				{
					mMdiParent.NcTree.PLATE_SetPolygon(-1, mPoly2);
				}
			else
				{
					// A node with machine number 83013 also passes the polygon to the next client
					// child.
					int treeID = mMdiParent.NcTree.NODE_ClientGetID(mItem);
				if(mMdiParent.NcTree.NODE_GetMachineNumber(treeID) == 83013)
					mMdiParent.NcTree.PLATE_SetPolygon(mMdiParent.NcTree.NODE_ClientGetID(mItem + 1), mPoly2);
					mMdiParent.NcTree.PLATE_SetPolygon(treeID, mPoly2);
				}



			mMdiParent.NcTree.SOLID_Compute(mComID);
			int nCollLen = mMdiParent.NcTree.SOLID_CollectionCreate(mComID);
			for(int i = 0; i  != nCollLen; i++)
				{
					mMdiParent.view.AddTesselObjToReplaceList(BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(mMdiParent.NcTree, i));
				}
			mMdiParent.view.RefreshSolidModel();
			if(!uDT.disposed)
				mMdiParent.AddUndo(uDT);

			
	

			

		SetStep1();
		}

		/// <summary>
		/// On failure mIndex and mItem end at -1 and mTree stays empty; on success mTree holds a
		/// plate built from the polygon where the match was found.
		/// </summary>
		protected void  InitPlateComponents(bool bEdge)
			{
				mComID = mCurrentTreeID;

			if(mMdiParent.NcTree.NODE_SetAsCurrent(mComID))
				{
					mItem = mIndex = -1;
					mTree = new NCTreeStructW(false);
					mPoly = mMdiParent.NcTree.PLATE_GetPolygon(-1);
					mMatrix = BeaverDll.Common.Matrix43.Invert(mMdiParent.NcTree.PLATE_GetMatrix(-1));

				if(mSelPoint1 != null)
				mRefPlane =	new BeaverDll.Common.EqPlane(mSelPoint1.X, mSelPoint1.Y, mSelPoint1.Z, mMatrix.M13, mMatrix.M23, mMatrix.M33);

				if(bEdge)
					{
						BeaverDll.Common.VecXYZ p1 = mMatrix.MultPoint(mCurrentModelEdge.Org * 100);
						BeaverDll.Common.VecXYZ p2 = mMatrix.MultPoint(mCurrentModelEdge.NewP2 * 100);
					if(!FindPointIndex(p1, p2, p1.X, p2.X, -1))
						{
							mIndex = mItem = -1;
							return;
						}	
					}
				else
					{
						BeaverDll.Common.VecXYZ p  = mMatrix.MultPoint(mSelPoint1.X * 100, mSelPoint1.Y * 100, mSelPoint1.Z* 100);
					if(!FindPointIndex(p, p.X, -1))
						{
							mIndex = mItem = -1;
							return;
						}
					}	

				if(mPoly != null)
						mTree.NODE_SetAsCurrent(mTree.PLATE_Create("", mPoly, 1, mMdiParent.NcTree.PLATE_GetThickness(-1),  mMdiParent.NcTree.PLATE_GetMatrix(-1)));


				}



			}
		/// <summary>
		/// Matches a vertex within 0.01 of (x, P.Y) in subID's associated polygon at height P.Z. If
		/// none matches, it moves mItem to the next client child and recurses, ending with false at
		/// a negative id.
		/// </summary>
		protected bool  FindPointIndex(BeaverDll.Common.VecXYZ P, double x, int subID)
			{

			if(mPoly != null)
				{
					mPoly2 = mMdiParent.NcTree.PLATE_GetAssociatedPolygon(subID, P.Z);
					mPoly2.Flag = mPoly.Flag;
				for(int i = 0; i != mPoly2.Count ; i++)
					{
						PolyPointW pp = mPoly2.Item(i);
					if(System.Math.Abs(x - pp.X) < 0.01 && System.Math.Abs(P.Y - pp.Y) < 0.01)
						{
							mIndex = i;
							return true;
						}
					}

				}
			
			subID = mMdiParent.NcTree.NODE_ClientGetID(++mItem);
			if(subID < 0 )
				  return false;

			mPoly = mMdiParent.NcTree.PLATE_GetPolygon(subID);
			if(mPoly != null)
				mPoly.Flag = mPoly2.Flag;
	

			FindPointIndex(P, P.X, subID);
			return mIndex != -1;

			}
		/// <summary>
		/// A second endpoint match picks the edge start: adjacent indices keep the lower (2 and 3
		/// give 2), others keep the closing edge's higher index (0 and 4 of five points give 4).
		/// Otherwise FindAligningSide is tried before moving on to the next child.
		/// </summary>
		protected bool  FindPointIndex(BeaverDll.Common.VecXYZ P1, BeaverDll.Common.VecXYZ P2,  double x1, double x2, int subID)
			{

			if(mPoly != null)
				{
					mPoly2 = mMdiParent.NcTree.PLATE_GetAssociatedPolygon(subID, P1.Z);
					mPoly2.Flag = mPoly.Flag;
				for(int i = 0; i != mPoly2.Count ; i++)
					{
						PolyPointW pp = mPoly2.Item(i);
					if(System.Math.Abs(x1 - pp.X) < 0.01 && System.Math.Abs(P1.Y - pp.Y) < 0.01 ||
						System.Math.Abs(x2 - pp.X) < 0.01 && System.Math.Abs(P2.Y - pp.Y) < 0.01)
						{
							if(mIndex < 0 )
								{
									mIndex = i;
								}
							else
								{
							
									if(System.Math.Abs(mIndex - i) == 1)
										{
											mIndex = System.Math.Min(mIndex, i);
										}
									else
										{
											mIndex = System.Math.Max(mIndex, i);
										}

									return true;
								}
						}
					}

					mIndex = mPoly2.FindAligningSide( new VecXYZW(P1.X, P1.Y, 0), new VecXYZW(P2.X, P2.Y, 0));
				if(mIndex != -1)
					return true;

				}

			subID = mMdiParent.NcTree.NODE_ClientGetID(++mItem);
			if(subID < 0 )
				  return false;

			mPoly = mMdiParent.NcTree.PLATE_GetPolygon(subID);
			if(mPoly == null)
				  return false;

			mPoly.Flag = mPoly2.Flag;
			FindPointIndex(P1, P2, P1.X, P2.X, subID);
			return mIndex != -1;

			}




		protected void RemoveRedundantPoints()
			{

			// i2 advances only when nothing was removed, since RemoveAt shifts later vertices
			// down; the first of any near-duplicates is kept.
			for(int i = 0; i < mPoly.Count - 1 ; i++)
				{
					PolyPointW p1 = mPoly.Item(i);
				for(int i2 = i + 1; i2 <  mPoly.Count ; )
					{
						PolyPointW p2 = mPoly.Item(i2);

					if(System.Math.Abs(p1.X - p2.X) < 0.01 && System.Math.Abs(p1.Y - p2.Y) < 0.01)
						{
							mPoly.RemoveAt(i2);
						}
					else
							i2++;
					}
				}
				
			}



		#endregion Constructor



	}
}
