/*
 * Extends the two-edge roof command to four steps: first edge, a face for it, second edge, and a
 * face for that. Edge steps keep the horizontal and parallel checks but move each stored edge to
 * the height GetNiveau reports for the current build section. Face steps record the surface under
 * the cursor as a tree ID and a plane from Place_RunningPlane. A left click in step 4 passes both
 * edges, planes and surface IDs to CreatePartialRoofWithFace87 and restarts, and a right click
 * steps back through the same mStep counter.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using WW.Math;
using System.Windows.Forms;

namespace Beaver.Commands.Roofs
{
	public class CmdHowCreateRoofMainTwoEdgeWithFace:CmdHowCreateRoofMainTwoEdge
	{
		/// <summary>
		/// Planes of the surfaces hovered in steps 2 and 4, filled by Place_RunningPlane and kept
		/// until another surface is hovered in that step.
		/// </summary>
		protected EqPlane mRefPlane1;
		protected EqPlane mRefPlane2;

		/// <summary>
		/// Tree IDs of those surfaces, passed along with the planes when the roof is created.
		/// </summary>
		int mSurfaceID1;
		int mSurfaceID2;
		#region Constructor
        /// <summary>
        /// SetStep1 is not virtual, so the base constructor has already run the two-edge SetStep1.
        /// This constructor overwrites the step texts for four steps and then runs its own
        /// SetStep1. Steps 1 and 3 share the edge text, and steps 2 and 4 share the area text.
        /// </summary>
        public CmdHowCreateRoofMainTwoEdgeWithFace(CmdMdiBase parentCmd, Beaver.Common.Roof.ePartialTyp Typ)
            : base(parentCmd, Typ)
		{
			mTyp = Typ;
			if(mTyp==Beaver.Common.Roof.ePartialTyp.MAIN)
			{
				mTextFunction = mMdiParent.StrMan.FindStringByKey("Hptdach-Einf");
			}
			if(mTyp==Beaver.Common.Roof.ePartialTyp.EX)
			{
				mTextFunction = mMdiParent.StrMan.FindStringByKey("Anbau-Einf");
			}
			string tmp = mMdiParent.StrMan.FindStringByKey("Kante-Sel");
			mTextStep1 = "1. " + tmp;
			mTextStep2 = "1. " + mMdiParent.StrMan.FindStringByKey("Areas");
			mTextStep3 = "2. " + tmp;
			mTextStep4 = "2. " + mMdiParent.StrMan.FindStringByKey("Areas");
			SetStep1();
		}


		#endregion

		#region Set Commands
		
        protected void SetStep1()
		{
			if(mMdiParent != null)
			{
                mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_EDGE_SELECTED;
                mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickObjects());
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshBoxes();
				mStep = 1;
				ShowCurrendStatus();
			}
		}

		/// <summary>
		/// Switches picking to surfaces, limited by a fixed list of six entity codes, and removes
		/// any unpick list. No surface ID or plane is reset here, so values from an earlier round
		/// stay until another surface is hovered.
		/// </summary>
		protected void SetStep2()
		{
			intCollection pickFilter = new intCollection();
			pickFilter.Add(83010);
			pickFilter.Add(10501);
			pickFilter.Add(10502);
			pickFilter.Add(70101);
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
		}

		protected void SetStep3()
		{
			if(mMdiParent != null)
			{
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_EDGE_SELECTED;
				mMdiParent.D3DModelCache.mParameter.mPickFilter = null;

                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickCollection());

				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshBoxes();
				// Clearing mRefEdge2 keeps a second edge from an earlier round out of this one.
				mRefEdge2 = null;
				mStep = 3;
				ShowCurrendStatus();
			}
		}

		protected void SetStep4()
		{
			intCollection pickFilter = new intCollection();
			pickFilter.Add(83010);
			pickFilter.Add(10501);
			pickFilter.Add(10502);
			pickFilter.Add(70101);
			pickFilter.Add(10001);
			pickFilter.Add(11002);
			if(mMdiParent != null)
			{
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_SURFACE_SELECTED;
				mMdiParent.D3DModelCache.mParameter.mPickFilter = pickFilter;
                // Unlike step 2, step 4 also applies the UnPickCollection exclusion list on top of
                // the surface filter.
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickCollection());
				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshBoxes();
				mStep = 4;
				ShowCurrendStatus();
			}
		}

		#endregion

		#region Implements MouseMove, MouseDown, ...
		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The base call runs the two-edge command's handler first with the same mStep. The
			// ClearBoxes and ClearRunningObjs calls in each case below discard what it drew.
			base.OnContainerMouseMove (sender, e);
			// The section height is looked up once per move and stays 0.0 if GetNiveau leaves it
			// unchanged.
			double niveau = 0.0;
			mMdiParent.project.GetNiveau(mMdiParent.project.CurrentBuildSectionID, ref niveau);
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
									if(Math.Abs(refEdgeTemp.Org.Z - refEdgeTemp.NewP2.Z) > 0.001)
										return;
									mRefEdge1 = new EqRay(true, refEdgeTemp.Org, refEdgeTemp.NewP2);

									BeaverDll.View3D.XModel.Line3DObj myLineObj = new BeaverDll.View3D.XModel.Line3DObj(mRefEdge1, System.Drawing.Color.Red);
									mMdiParent.project.D3DModelCache.runningCollection.Add(myLineObj);
									// The edge is moved to the section height only after its
									// preview line was queued. For example, an edge at Z 2.8 with
									// niveau 0.0 is stored with both Z values at 0.0.
									mRefEdge1.NewP1.Z = niveau;
									mRefEdge1.NewP2.Z = niveau;
								}
								mMdiParent.view.RefreshBoxes();
								break;
							case 2:
								mMdiParent.view.ClearBoxes();
								mMdiParent.view.ClearRunningObjs();
								// With mCurrentTreeID at -1 nothing is recorded, and the earlier
								// surface ID and plane stay in place.
								if(mCurrentTreeID != -1)
								{
									mSurfaceID1 = mCurrentTreeID;
									Place_RunningPlane(ref mRefPlane1);
								}
								mMdiParent.view.RefreshBoxes();
								break;
							case 3:
								mMdiParent.view.ClearBoxes();
								mMdiParent.view.ClearRunningObjs();
								if(mRefEdge1 != null) 
								{
									EqRay refEdgeTemp2 = mCurrentModelEdge;
									if(refEdgeTemp2 != null) 
									{
										EqRay candidateEdge2 = new EqRay(true, refEdgeTemp2.Org, refEdgeTemp2.NewP2);
										// A second edge that is not parallel to the first is
										// rejected and keeps the previous mRefEdge2.
										if(!Beaver.Common.Roof.RoofPartialBase.EqRayParallel(mRefEdge1, candidateEdge2))
											return;
										mRefEdge2 = candidateEdge2;
										BeaverDll.View3D.XModel.Line3DObj myLineObj = new BeaverDll.View3D.XModel.Line3DObj(mRefEdge2, System.Drawing.Color.Red);
										mMdiParent.project.D3DModelCache.runningCollection.Add(myLineObj);
									}
									BeaverDll.View3D.XModel.Line3DObj myLineObj1 = new BeaverDll.View3D.XModel.Line3DObj(mRefEdge1, System.Drawing.Color.Red);
									mMdiParent.project.D3DModelCache.runningCollection.Add(myLineObj1);
									// Runs even when no edge is under the cursor, so mRefEdge2
									// may not hold an edge yet.
									if(mRefEdge2 != null)
									{
										mRefEdge2.NewP1.Z = niveau;
										mRefEdge2.NewP2.Z = niveau;
									}
								}
								mMdiParent.view.RefreshBoxes();
								break;
							case 4:
								mMdiParent.view.ClearBoxes();
								mMdiParent.view.ClearRunningObjs();
								if(mCurrentTreeID != -1)
								{
									mSurfaceID2 = mCurrentTreeID;
									Place_RunningPlane(ref mRefPlane2);
								}
								mMdiParent.view.RefreshBoxes();
                                break;
						}// end switch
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
						// From step 4 a right click reopens step 3, which also clears mRefEdge2.
						// From step 1 it reaches 0 and leaves through GoBack.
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
							case 3:
								SetStep3();
								break;
							case 4:
								SetStep4();
								break;
						}
					}	
					else
					{
                        switch (mStep)
                        {
                            case 1:
                                SetStep2();
                                break;
                            case 2:

                                SetStep3();
                                break;
                            case 3:
                                // Without an accepted second edge the step stays.
                                if(mRefEdge2 == null)
                                    break;
                                SetStep4();
                                break;
							case 4:
								#region Create Roof
								// The planes and surface IDs are the ones last recorded by step-2
								// and step-4 mouse moves. SetStep1 follows whether or not creation
								// succeeds.
								if(mMdiParent.project.CreatePartialRoofWithFace87(mTyp,mRefEdge1, mRefEdge2,mRefPlane1,mRefPlane2,mSurfaceID1,mSurfaceID2)==true)
								{
									mMdiParent.view.ClearBoxes();
									mMdiParent.view.UpdateSolidModel();
								}
								SetStep1();
								break;
								#endregion
                        }
                        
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
