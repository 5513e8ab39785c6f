/*
 * Runs a two-step command that builds a HIP or VERGE partial roof from one model edge and a point
 * giving the direction. In step 1 any edge under the cursor is previewed and kept in mRefEdge1. In
 * step 2 the cursor's world point becomes mSurDir only where PointBetweenTwoPoints allows it for
 * the edge's endpoints, and the preview draws an arrow from the edge to a point placed by
 * PlacePointinDistance. A left click in step 2 calls CreatePartialRoof87 with the edge and mSurDir
 * and restarts, while a right click steps back.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using WW.Math;
using System.Windows.Forms;

namespace Beaver.Commands.Roofs
{
	public class CmdHowCreateRoofOneSectionEdge:CmdHowCreateRoofBase
	{
   
		#region Constructor
		/// <summary>
		/// mNullPlane is filled before SetStep1 runs. HIP and VERGE get their own function text,
		/// and other types leave it unchanged here.
		/// </summary>
		public CmdHowCreateRoofOneSectionEdge(CmdMdiBase parentCmd,Beaver.Common.Roof.ePartialTyp Typ)
            : base(parentCmd, Typ)
		{
			mTyp = Typ;
			mNullPlane = GetRefplaneGlobalInMeter87();
			if(mTyp==Beaver.Common.Roof.ePartialTyp.HIP)
			{
				mTextFunction = mMdiParent.StrMan.FindStringByKey("Walm-Einf");
			}
			if(mTyp==Beaver.Common.Roof.ePartialTyp.VERGE)
			{
				mTextFunction = mMdiParent.StrMan.FindStringByKey("Ortgang-Einf");
			}
			string tmp1 = mMdiParent.StrMan.FindStringByKey("Kante-Sel");
			mTextStep1 = tmp1;
			mTextStep2 = mMdiParent.StrMan.FindStringByKey("Richtung-Sel");

			SetStep1();
		}
		#endregion

		#region Set Functions
		/// <summary>
		/// Unlike SetStep2, this does not clear boxes or running objects; the next step-1 mouse
		/// move clears them before drawing.
		/// </summary>
		protected void SetStep1()
		{
			if(mMdiParent != null)
			{
				if(mMdiParent != null)
				{
					mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_EDGE_SELECTED;
					mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
					mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickObjects());

					mMdiParent.view.RefreshBoxes();
					mStep = 1;
					ShowCurrendStatus();
				}
			}
		}

		/// <summary>
		/// Edges stay pickable with a fixed three-code exclusion list. mSurDir is reset so the
		/// step-2 click cannot use a direction from an earlier round.
		/// </summary>
		protected void SetStep2()
		{
			if(mMdiParent != null)
			{
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_EDGE_SELECTED;
				mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
				mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[]{80400,60003,600});
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.RefreshBoxes();
				mStep = 2;
				mSurDir = null;
				ShowCurrendStatus();
			}
		}
		#endregion
		#region Implements MouseMove, MouseDown, ...
		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			base.OnContainerMouseMove (sender, e);
			try
			{
				mChildView = (ChildViewBase)sender;
				if (!mChildView.IsBeingDragged)
				{
					if(mMouseButtonRigth == false)
					{
						switch(mStep)
						{
							case 1:
								mMdiParent.view.ClearBoxes();
								mMdiParent.view.ClearRunningObjs();

								// No horizontal check applies here, so sloped edges can also serve
								// as the reference edge.
								EqRay refEdgeTemp = mCurrentModelEdge;
								if(refEdgeTemp != null) 
								{
                                    mRefEdge1 = new EqRay(true, refEdgeTemp.Org, refEdgeTemp.NewP2);
                                    BeaverDll.View3D.XModel.Line3DObj myLineObj = new BeaverDll.View3D.XModel.Line3DObj(mRefEdge1, System.Drawing.Color.Red);
									mMdiParent.project.D3DModelCache.runningCollection.Add(myLineObj);
								}
								mMdiParent.view.RefreshBoxes();
								break;
							case 2:
								mMdiParent.view.ClearBoxes();
								mMdiParent.view.ClearRunningObjs();

								// mRefEdge1 is set here because the step-1 click only opens step 2
								// once an edge is stored. When the cursor falls outside the
								// allowed range, mSurDir keeps its last value and only the edge is
								// redrawn.
								GetPlacePoints(ref mCursorWorld, ref mPlanePoint);
								if(mCursorWorld != null && PointBetweenTwoPoints(mRefEdge1.Org, mRefEdge1.NewP2, mCursorWorld))
								{
									// mSurDir holds a copy of the cursor point itself, not a
									// difference vector. commPoint is the SounderPoint of insPoint
									// on the edge, and the arrow runs from it to insPoint.
									mSurDir = new VecXYZ(mCursorWorld);
									SetDistance(mCursorWorld,mRefEdge1);
									VecXYZ insPoint = new VecXYZ(PlacePointinDistance(mCursorWorld, mRefEdge1));
									VecXYZ commPoint =  new VecXYZ(EqRay.SounderPoint(mRefEdge1, insPoint));
									AddRuningCursorObj(insPoint, System.Drawing.Color.Red);
									AddRunningArrowObj(commPoint, insPoint, System.Drawing.Color.Blue);
								}
								BeaverDll.View3D.XModel.Line3DObj myLineObj2 = new BeaverDll.View3D.XModel.Line3DObj(mRefEdge1, System.Drawing.Color.Red);
								mMdiParent.project.D3DModelCache.runningCollection.Add(myLineObj2);
								mMdiParent.view.RefreshBoxes();
								break;
						}// end of switch
					}	
				}						
			}
			catch(System.Exception e3)
			{
				Globals.AddError(e3);
			}

		}

		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			try
			{
				mChildView =(ChildViewBase)sender;
				if (!mChildView.IsBeingDragged)
				{ // dragging = off
					if(mMouseButtonRigth == true)
					{
						switch(--mStep)
						{
							case 0:
								GoBack();
								break;
							case 1:
								SetStep1();
								break;
							case 2:
								SetStep2();
								break;
						}
					}	
					else
						switch(mStep)
						{
							case 1:
								// Without an edge the click re-enters step 1 instead of advancing.
								if(mRefEdge1 != null)
									SetStep2();
								else
									SetStep1();
								break;
							case 2:
								// mSurDir is cleared when step 2 starts, so only a direction
								// picked for the current edge is used here.
								if(mRefEdge1 != null && mSurDir != null) 
								{
									if(mMdiParent.project.CreatePartialRoof87(mTyp,mRefEdge1, mSurDir)==true)
									{
										mMdiParent.view.ClearBoxes();
										mMdiParent.view.UpdateSolidModel();
									}
								}
								// Every step-2 left click ends the round, whether or not a roof
								// was created.
								SetStep1();
								break;
						}
				}
			}
			catch(System.Exception e2)
			{
				Globals.AddError(e2);
			}
		}
		#endregion
	

	}
}
