/*
 * Moves components along a single line in a picked plane, in three steps. Step 1 picks the
 * reference plane and step 2 the handle point. Step 3 picks the target, which EqRay.SounderPoint
 * turns into a point for the line through the handle point along mLineDir before
 * MoveComponentsInPlane runs. The direction type passed to the constructor decides whether
 * SetMovingDir takes mLineDir as a horizontal line in the plane or as the plane's local Y axis.
 * mStep drives both the preview in OnContainerMouseMove and the action in OnContainerClick. There
 * is no confirmation: the third left click moves the components and ends the command.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Common;
using Beaver.Forms;

namespace Beaver.Commands.Components
{
    /// <summary>
	/// Das Bewegungsschritt für Bauteile in einer Ebene Horizontal und Vertical.
	/// Bewegung entlang einer Koordinatenachse (Z-Achse Vertikal,XY-Ebene Horizontal)
    /// mit Hilfe von Pickpunkt1(bewegungspunktbestimmung)und
    /// Pickpunkt2(zielpunktbestimmung).
    /// tree node rule for the placed components
    /// - all placed components are direct successors of the referenzplane
    /// - the direct predecessor of component is the first planecomponent from root
    ///            ( the projection plane of the reference plane )
	/// </summary>
    public class CmdHowMoveInPlaneOrtho : CmdHowMoveBase
    {
        // in case of vertical, vertical axe, else horizontal plane's line.
        protected VecXYZ mLineDir;   
		protected bool mCatched = false;
        /// <summary>
        /// Defaults to horizontal. The constructor overwrites it before InitLineDir reads it.
        /// </summary>
        protected eMoveDirTyp mDirection = eMoveDirTyp.horizontal;
        /// <summary>
        /// Created non-null here and refilled by GetPlacePoints on each preview and pick.
        /// </summary>
        protected VecXYZ mCursorWorld = new VecXYZ();

		/// <summary>
        /// Initialization.
		/// </summary>
		/// <param name="parentCmd">the parent Command</param>
        /// <param name="eDirTyp">the Moving Typ</param>
        public CmdHowMoveInPlaneOrtho(CmdMdiBase parentCmd, eMoveDirTyp eDirTyp)
            : base(parentCmd)
		{
			if (mMdiParent == null) return;
            // mDirection must be set before InitLineDir, which reads it to choose the starting
            // axis.
            mDirection = eDirTyp;
            InitLineDir();
            switch (mDirection)
            {
                case eMoveDirTyp.horizontal:
                    mTextFunction = mMdiParent.StrMan.com.Fun_Ver_EbenHor;
                    break;
                case eMoveDirTyp.vertical:
                    mTextFunction = mMdiParent.StrMan.com.Fun_Ver_EbenVert;
                    break;
                // Other direction values leave mTextFunction unchanged.
                default:
                    break;
            }
            string hs1 = mMdiParent.StrMan.keeCom.TST_XYZN_Dreh;
            mTextStep1 = mMdiParent.StrMan.sel.Ebene_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.Anf_Pt_Sel;
            mTextStep3 = mMdiParent.StrMan.sel.Ziel_Pt_Sel + hs1;
            SetStep1();
		}

        /// <summary>
        /// SetStep1 
        /// Auswahl einer Referenzebene, möglich sind Fläche, sichtbare Werkstück- und Bauteilbohrungen(mit Senkungen) 
		/// und NC-Tool Komponenten-Bohrungen(mit Senkungen)
        /// </summary>
        protected void SetStep1()
        {
            if (mMdiParent == null) return;
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new[] { 600 , 70003});
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
        }


		/// <summary>
		/// SetStep2
		/// Auswahl Bewegungspunkt(Pickpunkt1), mögliche Komponenten { Fläche, Bearbeitung, Druckstück,
		/// Hilfskonstruktion Point (70003) }
		/// </summary>
        protected void SetStep2()
        {
            // 600: part, 60003: tool
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.TypPolygon;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new[] { 600, 70013, 60003 });
            if (mMdiParent == null) return;
            mStep = 2;
            ShowCurrendStatus();
        }

		/// <summary>
		/// SetStep3
		/// Auswahl Zielunkt(Pickpunkt2), mögliche Komponenten { Fläche, Bearbeitung, Druckstück,
		/// Hilfskonstruktion Point (70003) }
		/// </summary>
		protected void SetStep3()
        {
            Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.TypPolygon;
            // 600: part, 60003: tool
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new[] { 600, 70013, 60003 });
            if (mMdiParent == null) return;
            mStep = 3;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Gives mLineDir a starting value: world Z for vertical, world X otherwise. SetMovingDir
        /// replaces it once a plane is picked.
        /// </summary>
        private void InitLineDir()
        {
            try
            {
                if (mDirection == eMoveDirTyp.vertical)
                {
                    mLineDir = new VecXYZ(0, 0, 1);
                    return;
                }
                mLineDir = new VecXYZ(1, 0, 0);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

		/// <summary>
		/// Called on the step 1 click. It takes the plane under the cursor as mRefPlane and builds
		/// mMatTargetPlane as the inverse of EqPlane.GetMatrixInvers. mMatSrcPlane starts equal to
		/// it, and then mLineDir is chosen. Errors are logged here and not rethrown.
		/// </summary>
		private void SetMovingDir()
        {
			try
			{
                mRefPlane = NewCurrentInterPlane;
				mMatTargetPlaneInv = EqPlane.GetMatrixInvers(mRefPlane);
				mMatTargetPlane = Matrix43.Invert(mMatTargetPlaneInv);
				mMatSrcPlane = Matrix43.Clone(mMatTargetPlane);
				if (mDirection == eMoveDirTyp.horizontal)
				{
                    // (-N.Y, N.X, 0) has a zero dot product with the plane normal and zero Z, so
                    // it is a horizontal direction lying in the plane. For example, N = (0, 1, 0)
                    // gives (-1, 0, 0).
                    VecXYZ N = new VecXYZ(-mRefPlane.N.Y, mRefPlane.N.X, 0);
                    // For a horizontal plane, e.g. N = (0, 0, 1), the vector is (0, 0, 0), so the
                    // node's X axis is used instead.
                    if (N.Length() > 1e-6)
                    {
                        mLineDir = VecXYZ.Normalize(N);
                    } 
                    else
                    {
                        Matrix43 mat = TreeCNC.GetNodeMatrix(Mdi.project.NcTree, mCurrentTreeID);
                        // When the tree returns no matrix for the node, mLineDir keeps its
                        // previous value.
                        if (mat != null)
                        {
                            mLineDir = mat.MultNormal(new VecXYZ(1, 0, 0));
                        }
                                                    
                    }
				}
				else
				{
                    // The same test separates non-horizontal planes from horizontal ones. For a
                    // non-horizontal plane the line is the plane's local Y axis, mapped through
                    // the inverse of its inverse matrix.
                    VecXYZ N = new VecXYZ(-mRefPlane.N.Y, mRefPlane.N.X, 0);
                    if (N.Length() > 1e-6)
                    {
                        Matrix43 mat = EqPlane.GetMatrixInvers(mRefPlane);
                        mLineDir = Matrix43.Invert(mat).MultNormal(new VecXYZ(0, 1, 0));
                    }
                    else
                    {
                        // For a horizontal plane the node's Y axis is used. A null node matrix
                        // keeps the previous mLineDir.
                        Matrix43 mat = TreeCNC.GetNodeMatrix(Mdi.project.NcTree, mCurrentTreeID);
                        if (mat != null)
                        {
                            mLineDir = mat.MultNormal(new VecXYZ(0, 1, 0));
                        }
                    }
				}
            }
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
        }

		/// <summary>
		/// Sets mPlacePoint from EqRay.SounderPoint for the picked point on the line through
		/// mHandlePoint along mLineDir. It returns false and leaves mPlacePoint unchanged when
		/// nothing is picked or an error is logged.
		/// </summary>
		private bool SetPlacePoint()
        {
			try
			{
				// The raw pick goes into a local, so only the SounderPoint result reaches
				// mPlacePoint.
				VecXYZ interPt = null;
				if (GetPlacePoints(ref mCursorWorld, ref interPt) == true )
				{
					EqRay eqRay = new EqRay(false, mHandlePoint, mLineDir);
					// auch eine eqRay , eine Gerade aber mit einem eqPlane. ( nicht mehr eine Strahle).
                    mPlacePoint = EqRay.SounderPoint(eqRay, interPt);
					return true;
				}
				else
					return false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return false;
			}
        }

        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string stepInfo = getStepText(mStep);
            // The to-do text is updated only for a non-empty step text.
            if (stepInfo.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(stepInfo + mTextStepExt);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                mChildView = (ChildViewBase)sender;
                // Each case clears the boxes and running objects first, so previews do not pile up
                // between mouse moves.
                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == false)
                {
                    switch (mStep)
                    {
                        case 1:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            Place_RunningPlane(ref mRefPlane);
                            mMdiParent.view.RefreshBoxes();
                            break;

                        case 2:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            if (GetPlacePoints(ref mCursorWorld, ref mHandlePoint))
                            {
                                AddRunningArrowObj(mCursorWorld, mHandlePoint, Color.Red);
                                AddRuningCursorObj(mCursorWorld, Color.Red);
                            }
                            mMdiParent.view.RefreshBoxes();
                            break;

                        case 3:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            if (SetPlacePoint())
                            {
                                // The blue arrow runs from the handle to the computed place point,
                                // while the red cursor follows the raw cursor point.
                                AddRunningArrowObj(mHandlePoint, mPlacePoint, Color.Blue);
                                Place_RunningObjs();
                                AddRuningCursorObj(mCursorWorld, Color.Red);
                            }
                            mMdiParent.view.RefreshBoxes();
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            { 
                Globals.AddError(ex);
            }
        }

        public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            base.OnContainerKeyUp(sender, e);
            if (e.Control == false)
                return;

            switch (e.KeyCode)
            {
                // 揃える、整える
                case Keys.N:
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.ClearRunningObjs();
                    RotateSrcPlane(12);
                    Place_RunningObjects();
                    mMdiParent.view.RefreshBoxes();
                    break;

                case Keys.X:
                    RotateSrcPlaneAnymate(1);
                    break;

                // Y
                case Keys.Y:
                    RotateSrcPlaneAnymate(2);
                    break;

                // Z
                case Keys.Z:
                    RotateSrcPlaneAnymate(3);
                    break;

                default:
                    break;
            }
        }

		public override void OnContainerClick(object sender, System.EventArgs e)
		{
			try
			{
                mChildView = (ChildViewBase)sender;
                // mStep is decremented before the switch. Step 2 goes back to 1 and reapplies step
                // 1's pick settings, while step 1 becomes 0 and GoBack leaves the command.
                if (mChildView.IsBeingDragged == false && mMouseButtonRigth == true)
                {
                    if (--mStep == 0)
                    {
                        GoBack();
                        return;
                    }
                    switch (mStep)
                    {
                        case 1:
                            SetStep1();
                            break;

                        case 2:
                            SetStep2();
                            break;

                        case 3:
                            SetStep3();
                            break;

                        default:
                            break;
                    }
                    return;
                }
                if (mChildView.IsBeingDragged == true)
                    return;
                switch (mStep)
				{
					case 1:
						// SetMovingDir logs its own errors, so the command advances to step 2 even
						// if the plane could not be read.
						SetMovingDir();
						SetStep2();
						break;

					case 2:
						// set the movingpoint, if there are catched Ip points, then this point will be catched to handlepoint
						// else the cursor world point will be used
						GetPlacePoints(ref mCursorWorld, ref mHandlePoint);
						SetStep3();
						break;

					case 3:
						// The move runs only when SetPlacePoint yields a point. GoBack ends the
						// command either way, so a failed pick also leaves.
						if (SetPlacePoint())
							MoveComponentsInPlane();
						GoBack();
						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
        }
    }
}
