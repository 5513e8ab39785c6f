/*
 * Runs a two-step command that builds a partial roof from one model edge and a second input whose
 * kind depends on the roof type. Step 1 previews any edge under the cursor and keeps it in
 * mRefEdge1. In step 2 a VERGE takes a picked point into mPoint, while other types take the
 * surface under the cursor as mSurfaceID and the plane mRefPlane. A left click in step 2 passes
 * the edge and that input to the matching CreatePartialRoofWithFace87 overload and restarts at
 * step 1, and a right click steps back through mStep.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using WW.Math;
using System.Windows.Forms;
namespace Beaver.Commands.Roofs
{
	public class CmdHowCreateRoofOneSectionEdgeWithFace:CmdHowCreateRoofBase
	{
		#region Private Variablen
		/// <summary>
		/// Plane of the surface under the cursor in step 2 for non-VERGE types; it is null whenever
		/// the last move found no surface.
		/// </summary>
		protected EqPlane mRefPlane;
		int mSurfaceID;
		/// <summary>
		/// Point picked in step 2 for VERGE, reset each time that step starts.
		/// </summary>
		protected VecXYZ mPoint = null;
		#endregion
		#region Constructor
		public CmdHowCreateRoofOneSectionEdgeWithFace(CmdMdiBase parentCmd,Beaver.Common.Roof.ePartialTyp Typ)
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

            // The second step text asks for a point for VERGE and for an area for every other
            // type.
            if (mTyp == Beaver.Common.Roof.ePartialTyp.VERGE)
			    mTextStep2 = mMdiParent.StrMan.FindStringByKey("GetPoint");
            else
                mTextStep2 = mMdiParent.StrMan.FindStringByKey("SelArea");
			SetStep1();
		}
		#endregion

		#region Set Functions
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
		/// The type decides what step 2 picks. VERGE switches to out-point picking with no filters,
		/// and other types switch to surfaces limited by a fixed list of five entity codes. Each
		/// branch first clears the value that step will fill.
		/// </summary>
		protected void SetStep2()
		{
			if (mTyp == Beaver.Common.Roof.ePartialTyp.VERGE)
			{
				mPoint = null;
				if(mMdiParent != null)
				{
					mStep = 2;
					mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_OUTPOINT_SELECTED;
					mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
					mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
					mMdiParent.view.ClearBoxes();
					mMdiParent.view.ClearRunningObjs();
					mMdiParent.view.RefreshBoxes();
					ShowCurrendStatus();
				}	
			}
			else
			{
				mRefPlane = null;
				#region Point to EntPickFilterSurfFlags
				intCollection pickFilter = new intCollection();
				pickFilter.Add(83010);
				pickFilter.Add(10501);
				pickFilter.Add(10502);
				pickFilter.Add(10001);
				pickFilter.Add(11002);
				
				if(mMdiParent != null)
				{
					mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_SURFACE_SELECTED;
					mMdiParent.D3DModelCache.mParameter.mPickFilter = pickFilter;
					mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
					mMdiParent.view.ClearBoxes();
					mMdiParent.view.ClearRunningObjs();
					mMdiParent.view.RefreshBoxes();
					mStep = 2;
					ShowCurrendStatus();
				}
				#endregion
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
								// For VERGE, mPoint is only replaced when the cursor has a world
								// point, so a move without one keeps the previous point for the
								// click.
								if (mTyp == Beaver.Common.Roof.ePartialTyp.VERGE)
								{
									GetPlacePoints(ref mCursorWorld, ref mPlanePoint);
                                    if (mCursorWorld != null)
                                    {
                                        mPoint = new VecXYZ(mCursorWorld);
                                        AddRuningCursorObj(mPoint, System.Drawing.Color.Red);
                                    }
								}
								else
								{
									if(mCurrentTreeID != -1)
									{
										mSurfaceID = mCurrentTreeID;
										Place_RunningPlane(ref mRefPlane);
									}
									else
										mRefPlane = null;
								}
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
						// A right click in step 2 reopens step 1, and a right click in step 1
						// reaches 0 and leaves through GoBack.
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
								// Without an edge the click stays in step 1.
								if(mRefEdge1 != null)
									SetStep2();
								else
									SetStep1();
								break;
							case 2:
								if(mTyp == Beaver.Common.Roof.ePartialTyp.VERGE)
								{
                                    if (mPoint != null)
                                    {
                                        // Only mPoint is checked here; the edge is the one stored
                                        // by the last step-1 mouse move.
                                        if (mMdiParent.project.CreatePartialRoofWithFace87(mTyp, mRefEdge1, mPoint, 0) == true)
                                        {
                                            mMdiParent.view.ClearBoxes();
                                            mMdiParent.view.UpdateSolidModel();
                                        }
                                    }
								}
								else
								{
									if(mRefEdge1 != null && mRefPlane != null) 
									{
										if(mMdiParent.project.CreatePartialRoofWithFace87(mTyp,mRefEdge1, mRefPlane,mSurfaceID)==true)
										{
											mMdiParent.view.ClearBoxes();
											mMdiParent.view.UpdateSolidModel();
										}
									}
								}
								// SetStep1 follows whether or not a roof was created, so a new
								// edge is always picked next.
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
