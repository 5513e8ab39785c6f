/*
 * Sets a vertical free boring on one or two picked component faces. SetStepOne starts a left-click
 * selection. SetStepTwo takes the first face as the reference plane and page, with the boring axis
 * against its normal; with a second face it goes straight to SetStepThree, and otherwise it waits
 * for a right-click point. SetStepThree builds a reference point with X and Y directions and opens
 * a non-modal placement dialog that moves the point through ShowRunningDeltaXY. Its close handler
 * either runs SetStepFour's boring dialog or starts over, while ShowBoringDlgNEM runs the same
 * dialogs modally on a given tree without the main window.
 */
using System;
using System.Collections.Generic;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll.View2D;
using Beaver.Commands.Edit;

namespace Beaver.Commands.Borings
{
	public class CmdHowFreeBoringVertical : CmdEditComponentBase
	{
        private MCppLink.NCTreeStructW mSelTreeNEM;
        private EqPlane mRefPlane;
        private VecXYZ mRefPoint;
        private VecXYZ mPoint1;
        private VecXYZ mPoint2;

        private VecXYZ mAxisDir;
        private FormularCut mRefPage;
        private FormularCut mRefPage2;
        private VecXYZ mDistanceXDir;  //distance的方向
        private VecXYZ mDistanceYDir;
        private Beaver.Common.FreeBoringsParam mBPara;
        public event IsReadyToRefreshBoringLines IsReadyToRefresh;
        /// <summary>
        /// Holds the offsets along the page X and Y directions and the boring depth in Z;
        /// ShowRunningDeltaXY scales them by 0.01 into model coordinates.
        /// </summary>
        private VecXYZ mLocalDelta = new VecXYZ();
        #region init
        internal CmdHowFreeBoringVertical(MDIParent parent)
            : base(parent)
        {
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Senkr-Bohr-Set");
            mTextStep2 = mMdiParent.StrMan.com.Bohr_Fr_Schr2;

            mBPara = Beaver.Common.TreeCNCFreeBorings.FromStandard();

            SetStepOne();
        }

        /// <summary>
        /// No step is started here; ShowBoringDlgNEM supplies the geometry, and the mMdiParent null
        /// checks further down skip the view work on this path.
        /// </summary>
        public CmdHowFreeBoringVertical()
            : base()
        {
            mBPara = Beaver.Common.TreeCNCFreeBorings.FromStandard();
        }

        public override void SetStepOne()
        {
            if (mMdiParent == null)
                return;
            // Step 0 means the command is over, so it is cleared from the main window instead of
            // restarting.
            if (mStep == 0)
            {
                mMdiParent.CommandsClear(true);
                return;
            }

            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.ClearCollisionsObjs();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            mTextStep1 = mMdiParent.StrMan.com.Bohr_Fr_Schr1;
            SetUnPickFilter();
            // Starts the selection of the reference face or faces by left click; SetStepTwo reads
            // one or two picked boxes.
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.MBLEFT, 2, false, true);
        }
        #endregion

        #region functions
        public override bool SetStepTwo() //Fr
        {
            MBaseObj obj = mMdiParent.D3DModelCache.boxCollection[0];
            mRefPlane = obj.mIdentPoint;

            // The boring axis runs against the picked face normal.
            mAxisDir = new VecXYZ(-mRefPlane.N.X, -mRefPlane.N.Y, -mRefPlane.N.Z);

            // GetRefSide maps the picked normal to a page side, and mRefPage later supplies the X
            // and Y directions.
            mRefPage = new FormularCut(mMdiParent.NcTree, obj.mTreeID, (ePageTypes)MCppLink.NcCollisionCollectionW.GetRefSide(mMdiParent.NcTree, obj.mTreeID, obj.mIdentPoint.N.convertW()));
            if (mMdiParent.D3DModelCache.boxCollection.Count == 2)
            {
                obj = mMdiParent.D3DModelCache.boxCollection[1];
                mRefPage2 = new FormularCut(mMdiParent.NcTree, obj.mTreeID, (ePageTypes)MCppLink.NcCollisionCollectionW.GetRefSide(mMdiParent.NcTree, obj.mTreeID, obj.mIdentPoint.N.convertW()));
            }
            else
            {
                mRefPage2 = null;
            }

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            // With one face the user still has to right-click a point, so the pick filter is
            // cleared; with two faces the point comes from the axes' intersection, so step three
            // runs at once.
            mStep = 2;
            if (mRefPage2 == null)
            {
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.MBRIGHT);
            }
            else
            {
                SetStepThree();
            }
            return true;
        }

        #endregion

        #region boring functions
        public override void SetStepThree()
        {
            if (mRefPage2 == null)
            {
                // With one face, the right-clicked running objects become the collision crosses,
                // and the first one's point, projected along the normal onto the reference plane,
                // becomes the model point.
                mMdiParent.D3DModelCache.collisionObjCollection.AddRange(mMdiParent.D3DModelCache.runningCollection);
                mCurrentModelPoint = mMdiParent.D3DModelCache.collisionObjCollection[0].mIdentPoint.P;
                mCurrentModelPoint = VecXYZ.IntersectionLinePlane(new EqRay(false, mCurrentModelPoint, mRefPlane.N), mRefPlane);
            }
            // The depth starts from the stored boring parameters.
            mLocalDelta.Z = mBPara.BoringDepth;
            mMdiParent.view.ClearRunningObjs();

            SetReferencePointsAndDistances();
            // With no reference point, e.g. when the two page axes do not meet, the command falls
            // back to the one-face path and waits for a right-click point.
            if (mRefPoint == null)
            {
                mStep = 2;
                mRefPage2 = null;
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.MBRIGHT);
            }
            else
            {
                // The whatbar and Escape stay locked while the non-modal dialog is open;
                // PlacePoint_FormClosed unlocks them.
                mMdiParent.SetWhatBarEnable(false, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                Forms.FreeBoringPlaceingPointDlg myDlg = new Forms.FreeBoringPlaceingPointDlg(this);
                myDlg.FormClosed += new System.Windows.Forms.FormClosedEventHandler(PlacePoint_FormClosed);
                myDlg.TopMost = true;
                myDlg.Show();
            }
        }

        private void SetStepFour()
        {
            try
            {
                // Keeps the last depth from the placement dialog for the next boring.
                mBPara.BoringDepth = mLocalDelta.Z;

                VecXYZ[] xyz = new VecXYZ[mMdiParent.D3DModelCache.collisionObjCollection.Count];
                EqRay eq = new EqRay(false, new VecXYZ(), mAxisDir);
                int i = 0;
                // Collision points are scaled by 100 and passed through the ray's Tag; the ray
                // starts at the origin and carries only the axis direction.
                foreach (CrossObj crossOb in mMdiParent.D3DModelCache.collisionObjCollection)
                    xyz[i++] = crossOb.mIdentPoint.P * 100.0;

                eq.Tag = xyz;
                using (Forms.FreeBoringsDlg dlg = new Forms.FreeBoringsDlg(mMdiParent, mChildView, eq, mBPara, false))
                {
                    dlg.ShowDialog();
                    // Only an accepted dialog keeps its parameters and rebuilds the solid model;
                    // clearing and SetStepOne run either way.
                    if (!dlg.canceled)
                    {
                        mBPara = dlg.boringParam;
                        mMdiParent.view.RefreshSolidModel(true);
                    }
                    mMdiParent.view.ClearRunningObjs();
                    mMdiParent.view.ClearCollisionsObjs();
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();
                    SetStepOne();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Computes the reference point and the reference directions.
        /// 1. One page: mRefPoint is the current model point.
        /// 2. Two pages: mRefPoint is the intersection point of the axes of both pages.
        /// </summary>
        private bool SetReferencePointsAndDistances()
        {
            try
            {
                // With two faces, the axes are taken at half of each page's sizeY, their meeting
                // point is scaled by 0.01 into model coordinates, and the X and Y offsets are
                // reset.
                if (mRefPage2 == null)
                {
                    mRefPoint = new VecXYZ(mCurrentModelPoint);
                }
                else
                {
                    mLocalDelta.X = mLocalDelta.Y = 0;
                    mRefPoint = EqRay.GetInterPoint(mRefPage.GetAxis(mRefPage.sizeY * 0.5, 0), mRefPage2.GetAxis(mRefPage2.sizeY * 0.5, 0), 0, 0);

                    if (mRefPoint != null)
                        mRefPoint *= 0.01;

                }

                // The page matrix maps its local X and Y axes into model space, and
                // ShowRunningDeltaXY offsets along them.
                mDistanceXDir = mRefPage.matrix.MultVec(1, 0, 0);
                mDistanceYDir = mRefPage.matrix.MultVec(0, 1, 0);
                // Called without the main window (NEM), there is no view to draw the arrows in.
                if (mMdiParent == null) return true;
                // Arrows of length 0.2 mark the page X (red), Y (green) and vertical (blue)
                // directions at the reference point.
                AddRunningArrowObj(mRefPoint, mRefPoint + mDistanceXDir * 0.2, System.Drawing.Color.Red);
                AddRunningArrowObj(mRefPoint, mRefPoint + mDistanceYDir * 0.2, System.Drawing.Color.Green);
                AddRunningArrowObj(mRefPoint, mRefPoint + mRefPage.GetVertialRay().Dir * 0.2, System.Drawing.Color.Blue);

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // Returns false only when a step above threw, and ShowBoringDlgNEM then gives up.
                return false;
            }
        }

        /// <summary>
        /// Reports the current offsets and depth as last set by ShowRunningDeltaXY or the step
        /// code.
        /// </summary>
        public double distanceX_cm
        {
            get
            {
                return mLocalDelta.X;
            }
        }

        public double distanceY_cm
        {
            get
            {
                return mLocalDelta.Y;
            }
        }

        public double axisLen_cm
        {
            get
            {
                return mLocalDelta.Z;
            }
        }

        /// <summary>
        /// mPoint1: refPoint+distanceXDir*distanceX+distanceYDir*distanceY, projected onto the reference plane
        /// mPoint2: point1+axisDir*axisLen
        /// </summary>
        public void ShowRunningDeltaXY(double dx, double dy, double z)
        {
            try
            {
                // Slot 3 follows the three reference arrows and holds the depth arrow from the
                // previous call, so each call replaces it.
                if (mMdiParent != null && mMdiParent.D3DModelCache.runningCollection.Count > 3)
                    mMdiParent.D3DModelCache.runningCollection.RemoveAt(3);

                mLocalDelta.X = dx;
                mLocalDelta.Y = dy;
                mLocalDelta.Z = z;

                // Example: dx 50, dy 0 and z 20 put mPoint1 at mRefPoint plus 0.5 along X,
                // projected along the page vertical onto the plane, and mPoint2 another 0.2 along
                // the axis.
                VecXYZ temp = mRefPoint + mDistanceXDir * (dx * 0.01);
                mPoint1 = temp + mDistanceYDir * (dy * 0.01);
                mPoint1 = VecXYZ.IntersectionLinePlane(new EqRay(false, mPoint1, mRefPage.GetVertialRay().Dir), mRefPlane);
                mPoint2 = mPoint1 + mAxisDir * (z * 0.01);
                if (mMdiParent == null) return;
                // A near-zero depth gets no arrow, so the next call finds no slot 3 to remove.
                if (z > 0.01 || z < -0.01)
                    AddRunningArrowObj(mPoint1, mPoint2, System.Drawing.Color.Blue);

                // With one face, all crosses shift by the same delta, so the first sits on mPoint1
                // and their layout is kept; with two faces, a single cross is placed at mPoint1.
                if (mRefPage2 == null)
                {
                    VecXYZ delta = mPoint1 - mMdiParent.D3DModelCache.collisionObjCollection[0].mIdentPoint.P;

                    foreach (CrossObj crossObj in mMdiParent.D3DModelCache.collisionObjCollection)
                        crossObj.mIdentPoint.P += delta;
                }
                else
                {
                    mMdiParent.D3DModelCache.collisionObjCollection.Clear();
                    mMdiParent.D3DModelCache.collisionObjCollection.Add(new CrossObj(mPoint1));
                }
               
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
		#endregion

		public virtual void showTheCollisions()
		{
			try
			{
				mMdiParent.view.ClearBoxes();
                MCppLink.NcCollisionCollectionW collisions = new MCppLink.NcCollisionCollectionW();

                // Coordinates go to the collision library scaled by 100 with tolerance 0.01, and
                // the hit points are scaled back by 0.01.
                collisions.CollisionDetectionWithLine(mMdiParent.NcTree, 0, mPoint1.convertW(100), mPoint2.convertW(100), 0.01);
                for (int i = 0, max = collisions.GetCount(); i != max; i++)
                {
                    MCppLink.NcCollisionPairW cp = collisions.Item(i);
                    mMdiParent.view.SetBoxElement(eBoxTypes.CROSS, new VecXYZ(cp.dInterPointX * 0.01, cp.dInterPointY * 0.01, cp.dInterPointZ * 0.01), cp.lNodeID1);
                    // Relies on box i being the one just added for hit i, since ClearBoxes ran
                    // first.
                    mMdiParent.D3DModelCache.boxCollection[i].mMaterialItem = 1; // blue 
                }

                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
		}

        /// <summary>
        /// Returns the node IDs that the boring line passes through, an empty list when there are
        /// none, and null if detection threw.
        /// </summary>
        private List<int> showTheCollisionsNEM(MCppLink.NCTreeStructW tree)
        {
            try
            {
                List<int> collisionList = new List<int>();
                MCppLink.XYZW p1 = new MCppLink.XYZW(mPoint1.X * 100, mPoint1.Y * 100, mPoint1.Z * 100);
                MCppLink.XYZW p2 = new MCppLink.XYZW(mPoint2.X * 100, mPoint2.Y * 100, mPoint2.Z * 100);
                MCppLink.NcCollisionCollectionW cc = new MCppLink.NcCollisionCollectionW();
                // Runs the same line detection as showTheCollisions, but on the given tree with a
                // tolerance of 10.0E-6.
                cc.CollisionDetectionWithLine(tree, 0, p1, p2, 10.0E-6);
                int count = cc.GetCount();
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        MCppLink.NcCollisionPairW cp = cc.Item(i);
                        if (cp != null)
                        {
                            collisionList.Add(cp.lNodeID1);
                        }
                    }
                }
                return collisionList;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        public List<int> ShowBoringDlgNEM(MCppLink.NCTreeStructW tree, MCppLink.NCTreeStructW selTree, VecXYZ p1, VecXYZ p2, VecXYZ planeClick, EqPlane plane, int id)
        {
            // Both the reference point and the model point are p2, and the axis runs against the
            // plane normal, as in SetStepTwo.
            mCurrentInterPoint = new EqPlane(planeClick, plane.N);
            mRefPoint = p2;
            mCurrentModelPoint = p2;
            mRefPlane = plane;
            mAxisDir = new VecXYZ(-plane.N.X, -plane.N.Y, -plane.N.Z);
            mRefPage = new FormularCut(tree, id, (ePageTypes)MCppLink.NcCollisionCollectionW.GetRefSide(tree, id, plane.N.convertW()));
            mSelTreeNEM = selTree;
            mPoint1 = new VecXYZ();
            mPoint2 = new VecXYZ();
            mCurrentTreeID = id;
            mCurrentInterPoint = new EqPlane(p1, plane.N);
            if (!SetReferencePointsAndDistances()) return null;

            Forms.FreeBoringPlaceingPointDlg myDlg = new Forms.FreeBoringPlaceingPointDlg(this, true);
            myDlg.ShowDialog();
            // Cancelling placement returns null, and a null or empty hit list is returned
            // unchanged before any boring dialog opens.
            if (!myDlg.isOK) return null;

            List<int> adjNodeList = showTheCollisionsNEM(tree);
            if (adjNodeList == null || adjNodeList.Count == 0) return adjNodeList;

            BeaverDll.View3D.D3DSolidModel d3dModel = new D3DSolidModel();
            int i;
            // Computes each hit node's solid and turns it into a box on the clicked plane,
            // building the preview model for the boring dialog.
            for (i = 0; i < adjNodeList.Count; i++)
            {
                tree.SOLID_Compute(adjNodeList[i]);
                tree.SOLID_CollectionCreate(adjNodeList[i]);
                MBaseObj boxObj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(tree, 0);
                if (boxObj != null)
                {
                    boxObj.mIdentPoint = plane;
                    d3dModel.boxCollection.Add(boxObj);
                }
            }
            BeaverRes.StringManager strMan = new BeaverRes.StringManager();
            Forms.FreeBoringsDlg dlg = new Forms.FreeBoringsDlg(tree, new EqRay(mPoint1, mPoint2), new Beaver.Common.FreeBoringsParam(), d3dModel);
            dlg.Text = strMan.FindStringByKey("Bohren-Vert");
            dlg.Icon = new System.Drawing.Icon(typeof(MDIParent), "Images.BoringVertical.ico");
            dlg.ShowDialog();
            // An accepted dialog's parameters are cloned into mBPara and the hit nodes returned; a
            // cancelled dialog gives null.
            if (!dlg.canceled)
            {
                mBPara = dlg.boringParam.Clone();
                return adjNodeList;
            }
            return null;
        }
        #region 右键添加确定按钮
        public void PlacePoint_FormClosed(Object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
            Forms.FreeBoringPlaceingPointDlg dlg = (Forms.FreeBoringPlaceingPointDlg)sender;
			dlg.Dispose();
			try
			{
				// OK moves on to the boring dialog; otherwise all preview objects are cleared and
				// selection starts again.
				if (dlg.isOK)
				{
					SetStepFour();
				}
				else
				{
					mMdiParent.view.ClearRunningObjs();
					mMdiParent.view.ClearCollisionsObjs();
					mMdiParent.view.ClearBoxes();
					mMdiParent.view.RefreshBoxes();
					SetStepOne();
				}
			}
			finally
			{
				// The finally block unlocks what SetStepThree locked, whatever the outcome.
				mMdiParent.SetWhatBarEnable(true, true);
				mMdiParent.mIsChildviewEscapeKeyAllowed = true;
            }
        }
        #endregion
    }
}
