using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using MCppLink;

using BeaverRes;

namespace Beaver.Forms.Edit
{
	public class TrimCompoAlongBaseDlg : ComponentPreviewBaseDlg
	// Base class for dialog to trim components along a plane, a line, a scribe.
	// Trimming parameters : correlation page (fix at reference edge 0), length, dept, X-offset.
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//
		// trimming parameters
		//
		protected double mLength;
		protected double mDepth;
		protected double mPosX;
		/// <summary>
		/// Single reference page, used when every selected component shares it (see
		/// ComputeRefPages).
		/// </summary>
		protected int mRefPage;
		protected int[] mRefPages;	// in case of varying reference pages
		protected bool mChangeRefEdgeX;	// in case of change the horizontal size of component
		protected bool mFreeRange;   // if there is not known where the range of component is started.
		protected bool mVariation;
		protected bool mRebuild;        // true, if it will be edited a last trimming
		//
		//
		//

		internal TrimCompoAlongBaseDlg()
		{}

		internal TrimCompoAlongBaseDlg(MDIParent parent,  ChildViewBase ChildView) :
				base(parent,  ChildView)
		{}

		/// <summary>
		/// Point1 starts a free range. Point2 may be null, and then only the X position is taken.
		/// </summary>
		internal TrimCompoAlongBaseDlg(MDIParent parent, ChildViewBase ChildView, VecXYZ Point1, VecXYZ Point2) :
				base(parent, ChildView)
		{
			CreateNcTreeBuffer();
			if(Point1 != null)
			{
				ComputeFreeRange(Point1, Point2);
				mFreeRange = true;
			}
		}

		public TrimCompoAlongBaseDlg(D3DSolidModel model, NCTreeStructW tree, StringManager stringMan) :
			   base(model, tree,  stringMan)
		{
			CreateNcTreeBuffer();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.beaverView3DControl1.objectOrigin = new BeaverDll.Common.fXYZ();
			this.beaverView3DControl1.Size = new System.Drawing.Size(84, 238);
			this.beaverView3DControl1.visualDirection = new BeaverDll.Common.VisualAngles();
			// 
			// PreviewDialog
			// 
			this.ClientSize = new System.Drawing.Size(292, 270);
			this.Name = "TrimCompoAlongBaseDlg";
			this.Text = "TrimCompoAlongBaseDlg";
			this.ResumeLayout(false);
		}
		#endregion
		//
		//
		//
		protected void ComputeFreeRange(VecXYZ Point1, VecXYZ Point2)
		{
			try
			{
				// All points coming from 3d, as relative coordinates to model
				// all points going to 2d, as relative coordinates to frame
				// all stored points, as relative coordinates to frame
				// transfrom point in model space into frame space
				Matrix43 trans = Matrix43.Invert(
											 new Matrix43(ProjectTree().NODE_GetMatrix(mMdiParent.D3DModelCache.boxCollection[0].mTreeID)));
				Point1 = trans.MultPoint(Point1 * 100.0);
				if(Point2 != null)
				{
					Point2 = trans.MultPoint(Point2* 100.0);
					//
					mLength = Point2.X - Point1.X;
					// The range always starts at the smaller X. Example: Point1.X 500 and Point2.X
					// 200 give mPosX 200 and mLength 300.
					if(mLength < 0.0)
					{
						mPosX = Point2.X;
						mLength = -mLength;
					}
					else
					{
						mPosX = Point1.X;
					}
				}
				else
				{
					// Without a second point, mLength keeps its previous value.
					mPosX = Point1.X;
				}

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		//
		//
		//
		protected int GetCorrelationPage(int index)
		// get the correlation page with reference edge to page
		//	R1 -> VR1 -> R2 -> L2 -> L1 -> VL1 -> R1 -> R2 -> L2
		//	L2, L1, VL1, R1 - always outer side
		{
			try
			{	//                Left        Right
				//    Top      2           3
				//    Bottom   4           1
				switch(index)
				{
					case 0:
						return 4;
					case 1:
						return 2;
					case 2:
						return 1;
					case 3:
						return 3;
					default:
						return 0;
				}

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return 0;
			}
		}// GetCorrelationPage
		//
		//
		//
		protected void GetRefPages(int cntPlanes)
		// get the reference planes of each object of the selection
		{
			try
			{
				// A single component takes its side from its ident normal. Several irregular
				// components get one side each. Otherwise the top page of the first component is
				// used for all of them.
				if(mCntCompo == 1)
				{
					ComputeRefPage(mSolidModel.boxCollection[0]);
				}
				else
				{	// test, if the components are irregular boring positions
					if(mSolidModel.boxCollection[0].mBoxTyp == eBoxTypes.box_group)
					{
						ComputeRefPages();
					}
					else
					{    // Variation is not possible
						mRefPage = NcCollisionCollectionW.GetTopPage(TBuffer(), mSolidModel.boxCollection[0].mTreeID);
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}

		}// GetRefPages
		//
		//
		//
		protected void ComputeRefPage(MBaseObj obj)
		{
			try
			{
				mRefPage = NcCollisionCollectionW.GetRefSide(TBuffer(), obj.mTreeID, new XYZW(obj.mIdentPoint.N.X, obj.mIdentPoint.N.Y,
																							   obj.mIdentPoint.N.Z));
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}// ComputeRefPage
		//
		//
		//
		protected void ComputeRefPages()
		{
			try
			{
				mRefPages = new int[mCntCompo];
				for(int i = 0; i < mCntCompo; i++)
				{
					MBaseObj obj = mSolidModel.boxCollection[i];
					mRefPages[i] = NcCollisionCollectionW.GetRefSide(TBuffer(), obj.mTreeID, new XYZW(obj.mIdentPoint.N.X,
																									   obj.mIdentPoint.N.Y, obj.mIdentPoint.N.Z));
					// mVariation turns true at the first pair of neighbours with different pages.
					// This class never clears it.
					if(!mVariation && i != 0 && mRefPages[i] != mRefPages[i - 1])
					{
						mVariation = true;
					}
				}
				// With no variation, the array collapses into mRefPage and mRefPages becomes null.
				// Callers tell the two cases apart by checking mRefPages for null.
				if(!mVariation)
				{
					mRefPage = mRefPages[0];
					mRefPages = null;
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}// ComputeRefPages
		//
		//
		//
		protected void ResetSelectedTrim(int trimIndex)
		{
			try
			{	// changes local in buffer
				// Works on the buffer copies in mBufferIDs. A component whose node cannot be made
				// current is skipped.
				int compoID = 0;
				for(int i = 0; i != mCntCompo; i++)
				{
					compoID = mBufferIDs[i];
					if(TBuffer().NODE_SetAsCurrent(compoID))
					{
						// Trims are counted from the end of the child list, so trimIndex 0 removes
						// the last child.
						compoID = TBuffer().NODE_ClientGetID(TBuffer().NODE_ClientGetCnt() - 1 - trimIndex);
						TBuffer().BOUGH_Delete(compoID);
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}// ResetSelectedTrim
		//
		//
		//
		protected void ResetTrims(int trimCount)
		{
			try
			{	// changes local in buffer
				int compoID, cntSons;
				for(int i = 0; i != mCntCompo; i++)
				{
					compoID = mBufferIDs[i];
					if(TBuffer().NODE_SetAsCurrent(compoID))
					{
						// cntSons is read once, and deleting from the end leaves the lower indices
						// valid. Example: with 5 children and trimCount 2, index 4 is deleted,
						// then index 3.
						cntSons = TBuffer().NODE_ClientGetCnt();
						for(int j = 0; j != trimCount; j++)
						{
							compoID = TBuffer().NODE_ClientGetID(cntSons - 1 - j);
							TBuffer().BOUGH_Delete(compoID);
						}
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}// ResetTrims
		//
		//
		//
		protected void DeleteTrims(int typeNum)
		{
			// Unlike the reset methods, this walks mCompoIDs rather than the buffer IDs. It has no
			// catch, so exceptions reach the caller. Each ID array is fetched before any deletion.
			foreach(int compoID in mCompoIDs)
			{
				longArrayW azei = TBuffer().BOUGH_GetTreeIDArray(compoID, typeNum, typeNum);
				for(int j = 0; j != azei.Count; j++)
				{
					TBuffer().BOUGH_Delete(azei.ItemVal(j), true, false);
				}
			}
		}
		//
		//
		//
		protected virtual void TrimComponents()
		{
		}
		//
		// events from controls
		//
		protected void dbLength_Leave(object sender, EventArgs e)
		{
			try
			{
				DoubleEdit.DoubleBox dBox = sender as DoubleEdit.DoubleBox;
				if(dBox == null)
				{
					return;
				}
				// The comparison is exact, so leaving the box unchanged does not trim again.
				if(dBox.dValue != mLength)
				{
					mLength = dBox.dValue;
					TrimComponents();
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}// dbLength_Leave
		//
		//
		//
		protected void dbDepth_Leave(object sender, EventArgs e)
		{
			try
			{
				DoubleEdit.DoubleBox dBox = sender as DoubleEdit.DoubleBox;
				if(dBox == null)
				{
					return;
				}
				if(dBox.dValue != mDepth)
				{
					mDepth = dBox.dValue;
					TrimComponents();
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}// dbDepth_Leave
		//
		//
		//
		protected void dbPosX_Leave(object sender, EventArgs e)
		{
			try
			{
				DoubleEdit.DoubleBox dBox = sender as DoubleEdit.DoubleBox;
				if(dBox == null)
				{
					return;
				}
				// Changes of 0.01 or less are ignored. For example, 120.005 against 120.0 does not
				// trim again.
				if(Math.Abs(dBox.dValue - mPosX) > 0.01)
				{
					mPosX = dBox.dValue;
					TrimComponents();
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}// dbPosX_Leave
		//
		//
		//
		protected void chbChangeRefEdgeX_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// This toggles the flag instead of reading Checked. The flag stays in step with
				// the box only if both start in the same state.
				mChangeRefEdgeX = !mChangeRefEdgeX;
				TrimComponents();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}// chbChangeRefEdgeX_CheckedChanged
		//
		//
		//
		protected void chbAdditional_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// mRebuild is true only while the buffer is rebuilt and trimmed anew.
				mRebuild = true;
				CreateNcTreeBuffer();
				TrimComponents();
				mRebuild = false;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}// chbAdditional_CheckedChanged
	}//TrimCompoAlongBaseDlg
}//namespace Beaver.Forms.Edit
