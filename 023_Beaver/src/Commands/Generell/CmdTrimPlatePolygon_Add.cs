/*
 * Inserts a new vertex into a plate outline: the first click picks an edge, mouse moves then
 * preview the new vertex after the edge's start, and the next click commits through FinishCommand.
 * mCount holds the original vertex count, so the preview can tell whether a trial vertex is
 * already in mPoly2 and must be replaced.
 */
using System;

using BeaverDll;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;



using Beaver;
using Beaver.Undo;
using MCppLink;
using View3D = BeaverDll.View3D;
using Common = BeaverDll.Common;



namespace Beaver.Commands.Generell
{

	public class CmdTrimPlatePolygon_Add : CmdTrimPlatePolygon
	{
		private int mCount;

		
		public CmdTrimPlatePolygon_Add(MDIParent parent, object sender)
			:base(parent)
		{
			AktSender = sender;
			mTextFunction = mMdiParent.mnuAddPlatePoint.Text;

			mTextStep1 = mMdiParent.StrMan.sel.Kante_Sel;
			mTextStep2 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
            mTextStep3 = mMdiParent.StrMan.genRL.Ausw_Best;
            ShowCurrendStatus();
		}
		#region IMyCommandMethods Members
		public override void OnContainerClick(object sender, EventArgs e)
		{			
		try
			{



			if(mChildView.IsBeingDragged)
				return;

			if(mMouseButtonRigth)
				{
					// A right-click steps back one step; returning to step 1 restarts the pick.
					switch	(--mStep)
					{
						case 0:
							mMdiParent.ResetRaltaliaSurface();
							break;


						case 1:
							SetStep1();
							break;

						case 2:
							ShowCurrendStatus();
							break;


					}
				return;
				}

			switch	(++mStep)
				{
					case 2:
						if(mCurrentModelEdge != null)
						{
							mSelPoint1 = mCurrentModelEdge.Org;
							InitPlateComponents(true);
							
						}

						

						if(mPoly != null && mIndex >= 0)
						{
							// The insert position follows the edge start: an edge from vertex 2 to
							// 3 puts the new vertex at 3.
							mIndex++;
							mCount = mPoly.Count;
							mPoly2 = mPoly.Clone();

							mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
							mMdiParent.D3DModelCache.mParameter.mPickTyp =  BeaverDll.ePickTypes.ptPolygonPoint;
						}
						else
						{
							// Without a matched edge the command stays at step 1.
							mStep = 1;
						}

						ShowCurrendStatus();

						break;

					case 3:
						ShowCurrendStatus();
						FinishCommand();


						break;


			}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{

			if(mChildView.IsBeingDragged || mMouseButtonRigth || mStep > 2)
				return;

			base.OnContainerMouseMove(sender, e);
			mMdiParent.view.ClearRunningObjs();

			// Until an edge is found, only the hovered edge is highlighted.
			if(mStep == 1 || mIndex < 0)
			{
				if(mCurrentModelEdge != null && mCurrentTreeID != -1)
					mMdiParent.D3DModelCache.runningCollection.Add(new BeaverDll.View3D.XModel.Line3DObj(mCurrentModelEdge, System.Drawing.Color.Red));
				

				mMdiParent.view.RefreshRunnings();
				return;
			}

			if(mIndex == -1 )
						return;

				Get_RunningCursorPoint(ref mSelPoint1);
				AddRuningCursorObj(mSelPoint1,  System.Drawing.Color.Red );

					if(mSelPoint1 == null)
						mSelPoint1 = mChildView.viewRay.InterSection(mRefPlane);

					 mSelPoint1 = mMatrix.MultPoint(mSelPoint1.X * 100, mSelPoint1.Y * 100, mSelPoint1.Z * 100);


					// Drops the previous trial vertex, so mPoly2 holds at most one extra point.
					if(mPoly2.Count != mCount)
						mPoly2.RemoveAt(mIndex);

					// A cursor point failing CheckPointAligning is not inserted, and the preview
					// then shows the original outline.
					if(mPoly.CheckPointAligning(mSelPoint1.X, mSelPoint1.Y, -1))
						{
							mPoly2.Insert(mIndex, new PolyPointW(mSelPoint1.X, mSelPoint1.Y, 0, 0));
						}



						// The preview solid is rebuilt in mTree and shown as the only box.
						mTree.PLATE_SetPolygon(-1, mPoly2);
					mTree.SOLID_Compute(2);
					mTree.SOLID_CollectionCreate(2);
					mMdiParent.view.ClearBoxes();
					MBaseObj o = MBaseObj.CreateFromSolid(mTree, 0);
					o.mBoxTyp = eBoxTypes.srvBoxTyp_MousePointer;
					mMdiParent.D3DModelCache.boxCollection.Add(o);
					mMdiParent.view.RefreshBoxes();



			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		#endregion
	}
}
