/*
 * Moves one vertex of a plate outline: the first click picks the vertex through
 * InitPlateComponents, mouse moves preview the vertex at the cursor in the private tree, and the
 * next click commits mPoly2 through FinishCommand. Each preview starts from a fresh clone of
 * mPoly, so earlier trial positions never accumulate.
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

	public class CmdTrimPlatePolygon_MovePoint : CmdTrimPlatePolygon
	{
		private int mCount;
		

		public CmdTrimPlatePolygon_MovePoint(MDIParent parent, object sender)
			:base(parent)
		{
            
            AktSender = sender;
			mTextFunction =	 mMdiParent.mnuMovePlatePoint.Text;
			mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;
			mTextStep2 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
            mTextStep3 = mMdiParent.StrMan.genRL.Ausw_Best;
            ShowCurrendStatus();
			mMdiParent.D3DModelCache.mParameter.mPickTyp =  BeaverDll.ePickTypes.ptPolygonPoint;
	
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
					switch	(--mStep)
					{
						case 0:
							mMdiParent.ResetRaltaliaSurface();
							break;
	
						case 1:
							SetStep1();
							ShowCurrendStatus();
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
							// Stays at step 1 unless a plate polygon and a vertex were found; on
							// success the pick filter is cleared for the target point.
							InitPlateComponents(false);
							if(mPoly == null)
							{
								mStep = 1;
							}
							else if(mIndex < 0)
							{
								mStep = 1;
							}
							else
							{
								mCount = mPoly.Count;
								mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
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
			// The cursor marker is drawn in steps 1 and 2, before the step check.
			Get_RunningCursorPoint(ref mSelPoint1);
			AddRuningCursorObj(mSelPoint1,  System.Drawing.Color.Red );

			if(mStep == 1 || mIndex < 0)
			{
				mMdiParent.view.RefreshRunnings();
				return;
			}

			if(mIndex == -1 )
						return;

					// Without a snapped point the view ray is cut with mRefPlane, then moved into
					// the plate frame with the same 100 scale as the pick.
					if(mSelPoint1 == null)
						mSelPoint1 = mChildView.viewRay.InterSection(mRefPlane);

					VecXYZ p = mMatrix.MultPoint(mSelPoint1.X * 100, mSelPoint1.Y * 100, mSelPoint1.Z * 100);





					mPoly2 = mPoly.Clone();

					mPoly2.Item(mIndex).X = p.X;
					mPoly2.Item(mIndex).Y = p.Y;
					// An outline failing CheckPointAligning is replaced by the unchanged mPoly, so
					// both the preview and a commit show the original shape.
					if(!mPoly2.CheckPointAligning())
						mPoly2 = mPoly;

						// The preview solid in mTree replaces the previous box.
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
