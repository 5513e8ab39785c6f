/*
 * Runs an interactive command that builds a partial roof from two parallel model edges. In step 1
 * the mouse-move handler previews the horizontal edge under the cursor and keeps it in mRefEdge1.
 * In step 2 it accepts a second edge into mRefEdge2 only when that edge is parallel to the first.
 * A left click in step 2 hands both edges to CreatePartialRoof87 and restarts, while a right click
 * steps back. Both handlers switch on mStep, which the SetStep methods set and a right click
 * decrements.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using WW.Math;
using System.Windows.Forms;

namespace Beaver.Commands.Roofs
{
	public class CmdHowCreateRoofMainTwoEdge:CmdHowCreateRoofBase
	{
		#region Constructor
		/// <summary>
		/// MAIN and EX each get their own function text, and any other type leaves mTextFunction
		/// unchanged here. Both step texts share the edge-selection string and differ only in their
		/// number prefix.
		/// </summary>
		public CmdHowCreateRoofMainTwoEdge(CmdMdiBase parentCmd,Beaver.Common.Roof.ePartialTyp Typ)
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
			mTextStep2 = "2. " + tmp;
			SetStep1();
		}


		#endregion

		#region Set Commands
		
        /// <summary>
        /// Sets mStep only after the pick settings and the preview are reset, so ShowCurrendStatus
        /// reports the new step. With a null mMdiParent nothing changes, not even mStep.
        /// </summary>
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
		/// Uses the UnPickCollection exclusion list instead of UnPickObjects. It also clears
		/// mRefEdge2, so an edge kept from an earlier round is not reused.
		/// </summary>
		protected void SetStep2()
		{
			if(mMdiParent != null)
			{
				mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PICK_EDGE_SELECTED;
				mMdiParent.D3DModelCache.mParameter.mPickFilter = null;

                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickCollection());

				mMdiParent.view.ClearBoxes();
				mMdiParent.view.ClearRunningObjs();
				mMdiParent.view.RefreshBoxes();
				mRefEdge2 = null;
				mStep = 2;
				ShowCurrendStatus();
			}
		}

		#endregion

		#region Implements MouseMove, MouseDown, ...
		/// <summary>
		/// On each move this clears the running objects and redraws the current candidate edges in
		/// red. Exceptions are passed to Globals.AddError and not rethrown.
		/// </summary>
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
									// Only horizontal edges pass. Endpoint heights 3.0 and 3.0005
									// differ by 0.0005 and are kept, while 3.0 and 3.2 return
									// early, leaving mRefEdge1 at the last accepted edge.
									if(Math.Abs(refEdgeTemp.Org.Z - refEdgeTemp.NewP2.Z) > 0.001)
										return;
									mRefEdge1 = new EqRay(true, refEdgeTemp.Org, refEdgeTemp.NewP2);
									
									BeaverDll.View3D.XModel.Line3DObj myLineObj = new BeaverDll.View3D.XModel.Line3DObj(mRefEdge1, System.Drawing.Color.Red);
									mMdiParent.project.D3DModelCache.runningCollection.Add(myLineObj);
								}
								mMdiParent.view.RefreshBoxes();
								break;
							case 2:
								mMdiParent.view.ClearBoxes();
								mMdiParent.view.ClearRunningObjs();
								if(mRefEdge1 != null) 
								{
									EqRay refEdgeTemp2 = mCurrentModelEdge;
									if(refEdgeTemp2 != null) 
									{
										EqRay candidateEdge2 = new EqRay(true, refEdgeTemp2.Org, refEdgeTemp2.NewP2);
										// A non-parallel second edge ends the preview early and
										// is not kept as the second reference edge.
										if(!Beaver.Common.Roof.RoofPartialBase.EqRayParallel(mRefEdge1, candidateEdge2))
											return;
										mRefEdge2 = candidateEdge2;
										BeaverDll.View3D.XModel.Line3DObj myLineObj = new BeaverDll.View3D.XModel.Line3DObj(mRefEdge2, System.Drawing.Color.Red);
										mMdiParent.project.D3DModelCache.runningCollection.Add(myLineObj);
									}
									// The first edge is redrawn on every step-2 move, also when no
									// edge is under the cursor.
									BeaverDll.View3D.XModel.Line3DObj myLineObj1 = new BeaverDll.View3D.XModel.Line3DObj(mRefEdge1, System.Drawing.Color.Red);
									mMdiParent.project.D3DModelCache.runningCollection.Add(myLineObj1);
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
						// Decrementing before the switch means a right click in step 2 reopens
						// step 1, and a right click in step 1 reaches 0 and leaves through GoBack.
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
					{
						switch(mStep)
						{
							case 1:
                                SetStep2();
                                break;
							case 2:
								#region Create Roof
								// The edges come from the last mouse move, not from the click
								// position. Without an accepted second edge the step stays.
								if(mRefEdge2 == null)
									break;
								// SetStep1 follows whether or not the roof was created, so a
								// failed attempt also starts over with the first edge.
								if(mMdiParent.project.CreatePartialRoof87(mTyp,mRefEdge1, mRefEdge2)==true)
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
