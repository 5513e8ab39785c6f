//**********************************************************
//
//	CKlasse:			CmdMdiBase
//	Basisklasse für CmdCenter-Befehle/Funktionen
//
//*********************************************************

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;

using WW.Drawing;

using WW.Math;

using MCppLink;

using Beaver;
using Beaver.Commands;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using DevComponents.DotNetBar;
using Beaver.Commands.Measure;
using static BeaverDll.Common.CursorStyles;
using static BeaverDll.Common.Globals;
using Newtonsoft.Json;
using DoubleEdit;

namespace Beaver.Commands
{
    public partial class CmdMdiBase
    {
        // objects
        public int Counter;

        /// <summary>
        /// Main window the command works against. The constructor sets it only when a parent is
        /// passed; every helper that reaches the model cache, NcTree or StrMan goes through it.
        /// </summary>
        protected MDIParent mMdiParent;
        /// <summary>
        /// View the command draws into. The constructor takes it from the active child,
        /// OnContainerMouseMove replaces it with the sender, and the PickParameter overload of
        /// Get_RunningCursorPointsOnPlane re-reads the active child.
        /// </summary>
        protected ChildViewBase mChildView;
        /// <summary>
        /// Starting command read and written through HowCommandStart; its setter also registers
        /// stacked commands with the main window.
        /// </summary>
        protected CmdMdiBase mHowCommandStart;
        /// <summary>
        /// When set, OnContainerMouseMove forwards the reference plane and each mouse move to this
        /// command's OnSendReferencePlane and OnSendMouseMoveFromHowButton hooks.
        /// </summary>
        internal CmdMdiBase mParentCmd;

        /// <summary>
        /// Function title shown in the status bar by ShowCurrendStatus and returned by
        /// textOfFunction and StatusBarText_Function.
        /// </summary>
        protected string mTextFunction;

        /// <summary>
        /// Set by OnContainerMouseDown for the right button and cleared on any mouse up, so it is
        /// true only while the button is held.
        /// </summary>
        internal bool mMouseButtonRigth;
        internal bool mMouseButtonMiddle;

        /// <summary>
        /// Pick state shared by all running-point helpers. OnContainerMouseMove refreshes it
        /// through mChildView.Pick; SetCurrentPoint or a PickParameter can also fill it. The
        /// intersection plane's P is the raw hit under the cursor.
        /// </summary>
        internal BeaverDll.Common.EqPlane mCurrentInterPoint;
        /// <summary>
        /// Snapped model point from the last pick. Get_RunningCursorPoint prefers it over the raw
        /// hit when the pick type is neither none nor plane.
        /// </summary>
        internal BeaverDll.Common.VecXYZ mCurrentModelPoint;
        /// <summary>
        /// Model edge from the last pick. Get_RunningCursorPointsOnPlane needs both it and
        /// mCurrentModelPoint before it takes its first snapping branch.
        /// </summary>
        internal BeaverDll.Common.EqRay mCurrentModelEdge;
        /// <summary>
        /// 2D object under the cursor, or null in 3D. When it has partialGraphics, points are
        /// projected into its 2D space instead of being drawn in the 3D cache.
        /// </summary>
        protected BeaverDll.View2D.Obj2D mCurrentObj2D;

        /// <summary>
        /// Filled by GetRunningPoint with the world cursor point from Get_RunningCursorPoint before
        /// that point is projected to 2D.
        /// </summary>
        public BeaverDll.Common.VecXYZ mSelPoint1;
        public BeaverDll.Common.VecXYZ mSelPoint2;
        /// <summary>
        /// True when the cursor point came from a snapped model point and false after a no-pick or
        /// plane pick. GetRunningPoint draws its red marker only while it is true.
        /// </summary>
        public bool mIsCatched;
        /// <summary>
        /// Static, so one setting is shared by every command instance.
        /// </summary>
        public static bool mMoveOrtho = false;

        public object AktSender;

        public int mCountMax = 1;
        /// <summary>
        /// Tree ID the tooltip was last built for. The value -1 means none, so the next hovered
        /// element always gets a fresh tooltip.
        /// </summary>
        private int mCurrentTreeIDToolTip = -1;
        /// <summary>
        /// Current step, starting at 1 to match the 1-based numbering of getStepText.
        /// </summary>
        protected int mStep = 1;
        public BeaverDll.eBoxTypes mSelCompBoxTyp = BeaverDll.eBoxTypes.OBENUNTEN;
        /// <summary>
        /// Tree ID returned by the last pick. The value -1 means nothing picked;
        /// Get_RunningCursorPointsOnPlane treats 0 and above as picked, while Place_RunningPoint
        /// treats only values above 0 as an element.
        /// </summary>
        internal int mCurrentTreeID = -1;

        /// <summary>
        /// Per-step prompts returned by getStepText. ShowCurrendStatus shows the prompt for mStep,
        /// with mTextStepExt appended in parentheses when the extension is not empty.
        /// </summary>
        protected string mTextStep1 = "";
        protected string mTextStep2 = "";
        protected string mTextStep3 = "";
        protected string mTextStep4 = "";
        protected string mTextStep5 = "";
        protected string mTextStep6 = "";
        protected string mTextStep7 = "";
        protected string mTextStep8 = "";
        protected string mTextStep9 = "";
        protected string mTextStep10 = "";
        public string mTextStepExt = "";

        public bool mZoomUpAllowed = true;


        // constructor
        //*************************************************************************

        public CmdMdiBase(MDIParent parent)
        {
            // With no parent or no active child view, the command stays half built: mMdiParent or
            // mChildView remains null.
            if (parent == null)
            {
                return;
            }
            mMdiParent = parent;

            if (mMdiParent.ActiveChild == null)
            {
                return;
            }
            mChildView = (ChildViewBase)mMdiParent.ActiveChild;
            mMdiParent.SetMouseCursorTyp(BeaverDll.Common.CursorStyles.eMouseTyp.InitStyle);
            mChildView.Cursor = mMdiParent.cursorStyle.GetCursor();
            mMdiParent.D3DModelCache.mParameter.mbMultySelection = false;
            mMdiParent.D3DModelCache.mParameter.mbMultyAllowed = true;
        }

        /// <summary>
        /// Leaves mMdiParent and mChildView null, so members that dereference them need those
        /// fields set before they are used.
        /// </summary>
        public CmdMdiBase() { }

        // P R O P E R T I E S
        //*************************************************************************

        public string textOfFunction
        {
            get
            {
                return mTextFunction;
            }
        }

        /// <summary>
        /// Maps steps 1 to 10 onto the ten prompt fields. Any other index, such as 0 or 11, gives
        /// an empty string.
        /// </summary>
        public string getStepText(int i)
        {
            switch (i)
            {
                case 1: return mTextStep1;
                case 2: return mTextStep2;
                case 3: return mTextStep3;
                case 4: return mTextStep4;
                case 5: return mTextStep5;
                case 6: return mTextStep6;
                case 7: return mTextStep7;
                case 8: return mTextStep8;
                case 9: return mTextStep9;
                case 10: return mTextStep10;
            }
            return "";
        }

        /// <summary>
        /// Not range-checked. A step outside 1 to 10 shows an empty prompt in the status bar.
        /// </summary>
        public int step
        {
            get
            {
                return mStep;
            }
            set
            {
                mStep = value;
            }
        }

        public int currentTreeID
        {
            get
            {
                return mCurrentTreeID;
            }
        }

        public BeaverDll.View2D.Obj2D currentObj2D
        {
            get
            {
                return mCurrentObj2D;
            }
        }

        /// <summary>
        /// Builds both the model point and the intersection plane from the given plane. After this
        /// call the snapped point and the raw hit lie at the same place.
        /// </summary>
        public void SetCurrentPoint(BeaverDll.Common.EqPlane plane)
        {
            mCurrentModelPoint = new BeaverDll.Common.VecXYZ(plane.P);
            mCurrentInterPoint = new BeaverDll.Common.EqPlane(plane);
        }

        /// <summary>
        /// Returns a new vector built from the intersection plane's P, or null when nothing has
        /// been picked yet.
        /// </summary>
        public BeaverDll.Common.VecXYZ currentInterPoint
        {
            get
            {
                if (mCurrentInterPoint != null)
                {
                    return new BeaverDll.Common.VecXYZ(mCurrentInterPoint.P);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns a new vector built from the snapped model point, or null when there is none.
        /// </summary>
        public BeaverDll.Common.VecXYZ NewCurrentModelPoint
        {
            get
            {
                if (mCurrentModelPoint != null)
                {
                    return new BeaverDll.Common.VecXYZ(mCurrentModelPoint);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns a new plane built from the stored intersection plane, or null when there is
        /// none.
        /// </summary>
        public BeaverDll.Common.EqPlane NewCurrentInterPlane
        {
            get
            {
                if (mCurrentInterPoint != null)
                {
                    return new BeaverDll.Common.EqPlane(mCurrentInterPoint);
                }
                return null;
            }
        }

        public CmdMdiBase HowCommandStart
        {
            get
            {
                return mHowCommandStart;
            }
            // Once a starting command is set, every later one is also added to mMdiParent.mCommands, so
            // stacked commands stay listed.
            set
            {
                // sind mehrere Commands gestart
                if (mHowCommandStart != null)
                {
                    // Needs mMdiParent to be set. The first assignment only stores the value; each
                    // later assignment also appends the new value to the main window's command
                    // list.
                    mMdiParent.mCommands.Add(value);
                }
                mHowCommandStart = value;
            }
        }

        public MDIParent Mdi
        {
            get
            {
                return mMdiParent;
            }
        }

        public string StatusBarText_Function
        {
            get
            {
                return mTextFunction;
            }
        }

        public bool isMouseButtonRigth
        {
            get
            {
                return mMouseButtonRigth;
            }
        }

        // M E T H O D S
        //*************************************************************************

        public static AttributeW GetBlockingAtt(NCTreeStructW tree)
        {
            AttributeW att = null;
            att = tree.NODE_AttribGet("CNC_Pos");
            if (att != null)
            {
                return att;
            }
            att = tree.NODE_AttribGet("SLI_Pos");
            if (att != null)
            {
                return att;
            }
            return null;
        }

        /// <summary>
        /// Returns true only when a blocking attribute exists and ResetBlocking(null) reports
        /// failure. With no attribute, or after a successful reset, it returns false and the
        /// command may go on.
        /// </summary>
        public static bool StopCommand(MDIParent MDI)
        {
            if (GetBlockingAtt(MDI.NcTree) != null)
            {
                if (!MDI.project.mBlockingInfo.ResetBlocking(null))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false on every path, including while the right-button flag is set. An exception
        /// is logged and also gives false.
        /// </summary>
        public bool IsCancel()
        {
            try
            {
                if (isMouseButtonRigth)
                {
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Produces the 2D running point P. With a 2D object that has partial graphics, it gets the
        /// world cursor point and projects it into that object's space, falling back to the view
        /// point when no world point exists. Without one, P is built from the snapped model point
        /// and the catch flag is cleared.
        /// </summary>
        protected void GetRunningPoint(ref BeaverDll.Common.VecXY P, bool bAddCursorObj)
        {
            if (mCurrentObj2D != null && mCurrentObj2D.partialGraphics != null)
            {
                Get_RunningCursorPoint(ref mSelPoint1);
                if (mSelPoint1 == null)
                {
                    P = mChildView.GetViewPoint();
                }
                else
                {
                    // Uses the view matrix times the partial-graphics transform.
                    // AddRuningCursorObj uses the same product, so markers and running points land
                    // in the same place.
                    P = (mChildView.GetVisualAngles().GetViewMatrix() * mCurrentObj2D.partialGraphics.mTransMatrix).MultPoint2(mSelPoint1);
                }

                // A red marker is added only when the caller asks for it and the point was
                // snapped, so free cursor positions stay unmarked.
                if (bAddCursorObj)
                {
                    if (mIsCatched)
                    {
                        AddRuningCursorObj2D(P, System.Drawing.Color.Red);
                    }
                }
            }
            else
            {
                P = new BeaverDll.Common.VecXY(mCurrentModelPoint);
                mIsCatched = false;
            }
        }

        /// <summary>
        /// Shows the pick-filter dialog modally. OK returns the dialog's filter; any other result
        /// returns null, which callers must tell apart from an empty filter.
        /// </summary>
        public BeaverDll.Common.intCollection GetPickFilterFromDlg(BeaverDll.Common.intCollection filter, bool showHelpLine, bool showStrucutre, bool showRoofSurfaces, bool showWalls, bool showLayerBC, bool showConnections)
        {
            Forms.Generell.PickFilterDlg theDialog = new Forms.Generell.PickFilterDlg(Mdi,
                filter, showHelpLine, showStrucutre, showRoofSurfaces, showWalls, showLayerBC, showConnections);

            if (theDialog.ShowDialog() == DialogResult.OK)
            {
                return theDialog.PickFilter;
            }
            return null;
        }

        /// <summary>
        /// Draws the cursor marker for a world point. A null point draws nothing. With a 2D object,
        /// the point is projected and drawn as a 2D marker, and nothing is drawn when that object
        /// lacks partial graphics. Otherwise a 3D cursor object sized by the catch radius in pixels
        /// goes into the model cache.
        /// </summary>
        public void AddRuningCursorObj(BeaverDll.Common.VecXYZ P, System.Drawing.Color c)
        {
            try
            {
                if (P == null)
                {
                    return;
                }

                if (mCurrentObj2D != null)
                {
                    if (mCurrentObj2D.partialGraphics == null)
                    {
                        return;
                    }
                    AddRuningCursorObj2D((mChildView.GetVisualAngles().GetViewMatrix() * mCurrentObj2D.partialGraphics.mTransMatrix).MultPoint2(P), c);
                    return;
                }

                mMdiParent.mProject.D3DModelCache.AddRuningCursorObj(P, mMdiParent.comData.catchRadiusInPixel, c);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds a 2D marker to the D2DGraphics running-object list, with its shape chosen by the
        /// view's pick result. Middle gives a triangle, center gives a circle, end and
        /// point-selected give a cross plus a rectangle, middle-selected gives a rectangle only,
        /// and any other result gives a cross. All shapes are sized by the catch radius in pixels.
        /// </summary>
        public void AddRuningCursorObj2D(BeaverDll.Common.VecXY P, System.Drawing.Color c)
        {
            try
            {
                if (P == null || mChildView.graphics2D == null)
                {
                    return;
                }

                switch (mChildView.pickResultTyp)
                {
                    case BeaverDll.ePickResults.pick_Middle:
                        {
                            (mChildView.graphics2D as BeaverDll.View2D.D2DGraphics).theRunningObjs.Add(new BeaverDll.View2D.TriAngle2D(c,
                           P, mMdiParent.comData.catchRadiusInPixel));
                            break;
                        }
                    case BeaverDll.ePickResults.pick_End:
                    case BeaverDll.ePickResults.pick_PointSelected:
                    case BeaverDll.ePickResults.pick_MiddleSelected:
                        {
                            // The three cases share this block; the cross is left out only for a
                            // middle-selected pick.
                            if (mChildView.pickResultTyp != BeaverDll.ePickResults.pick_MiddleSelected)
                            {
                                (mChildView.graphics2D as BeaverDll.View2D.D2DGraphics).theRunningObjs.Add(new BeaverDll.View2D.Cross2D(c,
                                P, mMdiParent.comData.catchRadiusInPixel));
                            }
                            (mChildView.graphics2D as BeaverDll.View2D.D2DGraphics).theRunningObjs.Add(new BeaverDll.View2D.Rect2D(c,
                        P, mMdiParent.comData.catchRadiusInPixel));
                            break;
                        }
                    case BeaverDll.ePickResults.pick_Center:
                        {
                            (mChildView.graphics2D as BeaverDll.View2D.D2DGraphics).theRunningObjs.Add(new BeaverDll.View2D.Circle2D(c,
                        P, mMdiParent.comData.catchRadiusInPixel));
                            break;
                        }
                    default:
                        {
                            (mChildView.graphics2D as BeaverDll.View2D.D2DGraphics).theRunningObjs.Add(new BeaverDll.View2D.Cross2D(c,
                                P, mMdiParent.comData.catchRadiusInPixel));
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// All arrow overloads end in the model-cache overload. The overloads without a color draw
        /// in red.
        /// </summary>
        public void AddRunningArrowObj(VecXYZ p1, VecXYZ p2)
        {
            AddRunningArrowObj(Mdi.D3DModelCache, p1, p2, System.Drawing.Color.Red);
        }

        protected void AddRunningArrowObj(VecXYZ p1, VecXYZ p2, System.Drawing.Color c)
        {
            AddRunningArrowObj(Mdi.D3DModelCache, p1, p2, c);
        }

        public static void AddRunningArrowObj(MDIParent mdi, VecXYZ p1, VecXYZ p2, System.Drawing.Color c)
        {
            AddRunningArrowObj(mdi.D3DModelCache, p1, p2, c);
        }

        public static void AddRunningArrowObj(D3DSolidModel model, BeaverDll.Common.VecXYZ p1, BeaverDll.Common.VecXYZ p2, System.Drawing.Color c)
        {
            // Fixed on-screen arrowhead of 12 pixels length and 5 pixels width, with
            // fixLengthInPixel set to 0, added to the cache's running collection.
            BeaverDll.View3D.XModel.ArrowObj arrow = new BeaverDll.View3D.XModel.ArrowObj(p1, p2);
            arrow.color = c;
            arrow.arrowLengthInPixel = 12;
            arrow.arrowWidthInPixel = 5;
            arrow.fixLengthInPixel = 0;
            model.runningCollection.Add(arrow);
        }

        protected void AddRunningRectangle(BeaverDll.Common.VecXYZ p, int size, System.Drawing.Color c)
        {
            // The size parameter becomes crossLengthInPixel, so the rectangle keeps that size in
            // pixels.
            BeaverDll.View3D.XModel.RectangleObj Rect = new BeaverDll.View3D.XModel.RectangleObj(p, c);
            Rect.crossLengthInPixel = size;
            Mdi.project.D3DModelCache.runningCollection.Add(Rect);
        }

        public static void AddRunningLine(
            MDIParent mdi,
             BeaverDll.Common.EqRay rl,
             System.Drawing.Color c)
        {
            // A ray whose direction is shorter than 1e-3 is skipped, so no line is built from a
            // degenerate direction.
            if (rl.Dir.Length() < 1e-3)
            {
                return;
            }
            BeaverDll.View3D.XModel.Line3DObj Obj = new BeaverDll.View3D.XModel.Line3DObj(rl, c);
            mdi.project.D3DModelCache.runningCollection.Add(Obj);
        }

        public static void AddRunningLine(
            MDIParent mdi,
             BeaverDll.Common.VecXYZ p1,
             BeaverDll.Common.VecXYZ p2,
             System.Drawing.Color c)
        {
            // Two points closer than 1e-3 are skipped for the same reason.
            if (p1.GetDistanceTo(p2) < 1e-3)
            {
                return;
            }
            BeaverDll.View3D.XModel.Line3DObj obj = new BeaverDll.View3D.XModel.Line3DObj(p1, p2, c);
            mdi.project.D3DModelCache.runningCollection.Add(obj);
        }

        public static void AddRunningCross(MDIParent mdi, BeaverDll.Common.VecXYZ point, System.Drawing.Color c)
        {
            BeaverDll.View3D.XModel.CrossObj obj = new BeaverDll.View3D.XModel.CrossObj(point, c);
            mdi.project.D3DModelCache.runningCollection.Add(obj);
        }

        /// <summary>
        /// Adds a red length label, in 20-point Arial, halfway between two points. It works only in
        /// 3D views and does nothing when either point is null.
        /// </summary>
        protected void AddRunningLengthText(BeaverDll.Common.VecXYZ p1, BeaverDll.Common.VecXYZ p2)
        {
            try
            {
                if (!(mChildView is ChildView3D))
                {
                    return;
                }

                if (p1 != null
                    &&
                    p2 != null)
                {
                    // The dir variable is reused: first as the vector p2 - p1, then, after its
                    // length is taken, as the midpoint. For example, p1 (0,0,0) and p2 (3,4,0)
                    // give l = 5, a midpoint of (1.5,2,0) and ConvertToText(500, false).
                    BeaverDll.Common.VecXYZ dir = p2 - p1;
                    double l = dir.Length();
                    dir = p1 + (dir * 0.5);

                    mMdiParent.D3DModelCache.runningCollection.Add(
                        new BeaverDll.View3D.XModel.TextObj(dir, ProjectData.ConvertToText(l * 100, false), System.Drawing.Color.Red, 20, "Arial"));
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Chooses the world cursor point by the cache's pick result type. With no pick, it
        /// intersects the view ray with a horizontal plane. With a plane pick, it takes the raw
        /// hit, then the model point, then null. Any other pick takes the snapped model point and
        /// sets the catch flag.
        /// </summary>
        public void Get_RunningCursorPoint(ref BeaverDll.Common.VecXYZ CursorWorld)
        {
            try
            {
                if (mMdiParent.mProject.D3DModelCache.mParameter.mPickResultTyp == BeaverDll.ePickResults.pick_None)
                {
                    // The plane has normal (0,0,1). Its height is element Get43 of the current
                    // build section's node matrix, scaled by 0.01.
                    CursorWorld = mChildView.viewRay.InterSection(
                        new BeaverDll.Common.EqPlane(0, 0,
                        mMdiParent.NcTree.NODE_GetMatrix(mMdiParent.mProject.CurrentBuildSectionID).Get43() * 0.01, 0, 0, 1));
                    mIsCatched = false;
                }
                else if (mMdiParent.mProject.D3DModelCache.mParameter.mPickResultTyp == BeaverDll.ePickResults.pick_Plane)
                {
                    if (mCurrentInterPoint != null)
                    {
                        CursorWorld = mCurrentInterPoint.P;
                    }
                    else if (mCurrentModelPoint != null)
                    {
                        CursorWorld = mCurrentModelPoint;
                    }
                    else
                    {
                        CursorWorld = null;
                    }
                    mIsCatched = false;
                }
                else
                {
                    if (mCurrentModelPoint != null)
                    {
                        CursorWorld = mCurrentModelPoint;
                        mIsCatched = true;
                    }
                    else
                    {
                        // When there is no model point the result is null, and mIsCatched keeps
                        // its earlier value.
                        CursorWorld = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Wrapper that keeps only the reference plane and ignores the box element that is
        /// returned.
        /// </summary>
        protected void Place_RunningPlane(ref BeaverDll.Common.EqPlane refPlane)
        {
            Get_RunningPlaneAndBox(ref refPlane);
        }

        /// <summary>
        /// Finds the tessellated object for mCurrentTreeID and the face containing the raw hit,
        /// within 1e-6. It adds an AKTIV box element for it to boxCollection and returns that
        /// element. When no object matches, the result is null and refPlane is left as it was. A
        /// null mCurrentInterPoint ends in the catch block, which logs and returns null.
        /// </summary>
        public BeaverDll.View3D.XModel.MBaseObj Get_RunningPlaneAndBox(ref BeaverDll.Common.EqPlane refPlane)
        {
            try
            {
                MDIParent mdi = Mdi;

                BeaverDll.View3D.XModel.MBaseObj tesselObj = mdi.project.D3DModelCache.FindTesselObj(mCurrentTreeID);
                if (tesselObj != null)
                {
                    BeaverDll.View3D.XModel.SolidTesselSurface surf = tesselObj.FindSurfaceAboutPoint(mCurrentInterPoint.P, 1e-6);
                    if (surf != null)
                    {
                        // The box is created at the hit point using the project's default border
                        // thickness, and it is tagged with the element's tree ID before it joins
                        // boxCollection.
                        BeaverDll.View3D.XModel.MBaseObj boxElement = tesselObj.CreateBoxElement(BeaverDll.eBoxTypes.AKTIV, mCurrentInterPoint.P, mMdiParent.mProject.defaultValues.mBorderThickness);
                        if (boxElement != null)
                        {
                            boxElement.mTreeID = tesselObj.mTreeID;
                            mdi.project.D3DModelCache.boxCollection.Add(boxElement);
                        }
                        // The face plane is assigned even when no box element could be created.
                        // The element's tree ID is stored on the plane's Tag.
                        refPlane = surf.plane;
                        refPlane.Tag = new BeaverDll.Common.intObj(tesselObj.mTreeID);
                        return boxElement;
                    }
                    // A line object has no face to hit, so the plane is taken from surface 0 of
                    // its box element instead. Here refPlane changes only when the box exists.
                    if (tesselObj is BeaverDll.View3D.XModel.Line3DObj)
                    {
                        BeaverDll.View3D.XModel.MBaseObj boxElement = tesselObj.CreateBoxElement(BeaverDll.eBoxTypes.AKTIV, mCurrentInterPoint.P, mMdiParent.mProject.defaultValues.mBorderThickness);
                        if (boxElement != null)
                        {
                            boxElement.mTreeID = tesselObj.mTreeID;
                            mdi.project.D3DModelCache.boxCollection.Add(boxElement);
                            refPlane = boxElement.GetSurfacePlane(0);
                            return boxElement;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Draws the running marker for a reference plane. A null plane, or no point found on it,
        /// draws nothing.
        /// </summary>
        protected void Place_RunningPoint(BeaverDll.Common.EqPlane refPlane)
        {
            try
            {
                if (refPlane == null)
                {
                    return;
                }

                BeaverDll.Common.VecXYZ a = null;
                BeaverDll.Common.VecXYZ aModel = null;
                // aModel receives the cursor world point and a receives the projected point, so
                // the marker is drawn at the cursor point, not at the point on the plane.
                if (!Get_RunningCursorPointsOnPlane(refPlane, ref aModel, ref a))
                {
                    return;
                }
                if (aModel != null)
                {
                    // Red when a tree element is under the cursor (ID above 0), blue otherwise.
                    if (currentTreeID > 0)
                    {
                        AddRuningCursorObj(aModel, System.Drawing.Color.Red);
                    }
                    else
                    {
                        AddRuningCursorObj(aModel, System.Drawing.Color.Blue);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Loads pick results from a PickParameter, then solves along the plane normal. Tree ID and
        /// 2D object are always overwritten, and a non-Obj2D object becomes null. Edge, model point
        /// and raw hit are replaced only when given, so older values stay otherwise. A null pickObj
        /// or no active child view returns false.
        /// </summary>
        public bool Get_RunningCursorPointsOnPlane(BeaverDll.Common.EqPlane refPlane, ref BeaverDll.Common.VecXYZ CursorWorld, ref BeaverDll.Common.VecXYZ DesPoint,
            BeaverDll.Common.PickParameter pickObj)
        {
            try
            {
                if (pickObj == null)
                {
                    return false;
                }

                mCurrentTreeID = pickObj.mCurrentTreeID;
                mCurrentObj2D = pickObj.mCurrentObj2D as BeaverDll.View2D.Obj2D;
                if (pickObj.mCurModelEdge != null)
                {
                    mCurrentModelEdge = pickObj.mCurModelEdge;
                }
                if (pickObj.mCurModelPoint != null)
                {
                    mCurrentModelPoint = pickObj.mCurModelPoint;
                }
                if (pickObj.mCurInterPoint != null)
                {
                    mCurrentInterPoint = pickObj.mCurInterPoint;
                }

                mChildView = (ChildViewBase)mMdiParent.ActiveChild;
                if (mChildView == null)
                {
                    return false;
                }

                return Get_RunningCursorPointsOnPlane(refPlane, refPlane.N, ref CursorWorld, ref DesPoint);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Uses the plane's normal as the projection direction.
        /// </summary>
        public bool Get_RunningCursorPointsOnPlane(BeaverDll.Common.EqPlane refPlane,
      ref BeaverDll.Common.VecXYZ CursorWorld, ref BeaverDll.Common.VecXYZ DesPoint)
        {
            return Get_RunningCursorPointsOnPlane(refPlane, refPlane.N, ref CursorWorld, ref DesPoint);
        }

        /// <summary>
        /// Finds the cursor world point and DesPoint, where the cursor's projection along rayDir
        /// meets refPlane. It tries snapping first and then falls back to the view ray. Example:
        /// refPlane z = 0 with normal (0,0,1) and model point (1,2,3) gives DesPoint (1,2,0).
        /// </summary>
        public bool Get_RunningCursorPointsOnPlane(BeaverDll.Common.EqPlane refPlane, BeaverDll.Common.VecXYZ rayDir,
          ref BeaverDll.Common.VecXYZ CursorWorld, ref BeaverDll.Common.VecXYZ DesPoint)
        {
            try
            {
                MDIParent mdi = Mdi;

                // Cleared first, so a null after the snapping branches means the view-ray fallback
                // below is used.
                DesPoint = null;
                if (mCurrentTreeID >= 0 || mCurrentObj2D != null)
                {
                    // The catch radius is turned from pixels into model length for the current
                    // zoom, so snapping distance stays constant on screen.
                    double aCatchingRadiusInMeter = mChildView.GetRadiusFromPixel(mdi.comData.catchRadiusInPixel);

                    if (mCurrentModelEdge != null &&
                        mCurrentModelPoint != null)
                    {
                        // With both an edge and a model point, none, plane and line picks keep the
                        // raw hit. Other pick types use the snapped point and set mIsCatched.
                        if (mdi.project.D3DModelCache.mParameter.mPickResultTyp == BeaverDll.ePickResults.pick_None ||
                            mdi.project.D3DModelCache.mParameter.mPickResultTyp == BeaverDll.ePickResults.pick_Plane ||
                            mdi.project.D3DModelCache.mParameter.mPickResultTyp == BeaverDll.ePickResults.pick_Line)
                        {
                            CursorWorld = new BeaverDll.Common.VecXYZ(mCurrentInterPoint.P);
                        }
                        else
                        {
                            CursorWorld = new BeaverDll.Common.VecXYZ(mCurrentModelPoint);
                            mIsCatched = true;
                        }
                        BeaverDll.Common.EqRay rl = new BeaverDll.Common.EqRay(false, CursorWorld, rayDir);
                        DesPoint = rl.InterSection(refPlane);
                    }
                    else if (mCurrentModelPoint != null &&
                        mdi.project.D3DModelCache.mParameter.mPickResultTyp != BeaverDll.ePickResults.pick_Plane &&
                        mCurrentModelPoint.GetDistanceTo(mCurrentInterPoint.P) < aCatchingRadiusInMeter)
                    {
                        BeaverDll.Common.EqRay rl = new BeaverDll.Common.EqRay(mCurrentModelPoint, mCurrentModelPoint + rayDir);
                        DesPoint = rl.InterSection(refPlane);
                        CursorWorld = new BeaverDll.Common.VecXYZ(mCurrentModelPoint);
                    }
                }

                if (DesPoint == null)
                {
                    // Fallback used when nothing is picked or no snap applies: the view ray itself
                    // is intersected with the plane. Returns false only when that ray misses the
                    // plane, for example when it runs parallel to it.
                    DesPoint = mChildView.viewRay.InterSection(refPlane);
                    if (DesPoint == null)
                    {
                        return false;
                    }
                    CursorWorld = new BeaverDll.Common.VecXYZ(DesPoint);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the function title and step prompt to the status bar. Commands of type CmdHowBase
        /// skip this. Exceptions are swallowed without logging.
        /// </summary>
        public virtual void ShowCurrendStatus()
        {
            try
            {
                // wird von Cmd_how nicht aufgerufen
                if (this is CmdHowBase)
                {
                    return;
                }

                // Because && binds tighter than ||, the null check guards only the extension test.
                // Any one of these matches appends the count of selected box elements to the
                // title.
                if (mTextStepExt != null &&
                    mTextStepExt.Contains(mMdiParent.StrMan.FindStringByKey("TST-Mehr-Aus"))
                    ||
                    mTextFunction == mMdiParent.StrMan.com.Mat_Set ||
                    mTextFunction == mMdiParent.StrMan.sel.BauT_Ausw ||
                    mTextStep1.Contains(mMdiParent.StrMan.sel.BauT_Ausw) ||
                    mTextFunction == Mdi.StrMan.FindStringByKey("Mirror"))
                {
                    mMdiParent.SetStatusBarText_Function(mTextFunction + "  -  " + mMdiParent.StrMan.FindStringByKey("CountSelElem") + " " + mMdiParent.countBoxElements);
                }
                else
                {
                    mMdiParent.SetStatusBarText_Function(mTextFunction);
                }

                if (mTextStepExt != null && mTextStepExt.Length != 0)
                {
                    // For example, step prompt "Pick point" and extension "Ctrl" give "Pick point
                    // ( Ctrl )".
                    mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + " ( " + mTextStepExt + " )");
                }
                else
                {
                    mMdiParent.SetStatusBarText_ToDo(getStepText(mStep));
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Empty hook for a derived command; OnContainerClick calls it when a click ends with box
        /// elements selected.
        /// </summary>
        public virtual void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {

        }

        public virtual void OnCmdCreateHowBotton(CmdHowBase sender)
        {

        }

        public virtual void ReturnToParentCmd(ChildViewBase sender, CmdMdiBase cmdArgs)
        {

        }

        public virtual void RefreshPreview1(double dParameter1)
        {

        }

        public virtual void RefreshPreview2(double dParameter2)
        {

        }

        public virtual void RefreshPreview3(double dParameter3)
        {

        }

        public virtual void RefreshPreview4(double dDisInMeter, int iParameter1)
        {

        }

        public virtual void Preview_Arc(double dAngleGRAD)
        {

        }

        /// <summary>
        /// When the sender is a CmdHowBase, its current step prompt becomes this command's
        /// extension and the status bar is refreshed. Commands of type CmdHowBase ignore the call.
        /// </summary>
        public virtual void OnSendStepTextExtension(CmdMdiBase cmdArgs)
        {
            // wird von Cmd_how nicht aufgerufen
            if (this is CmdHowBase)
            {
                return;
            }

            if (cmdArgs is CmdHowBase)
            {
                mTextStepExt = cmdArgs.getStepText(cmdArgs.step);
                ShowCurrendStatus();
            }
        }

        public virtual void OnSendMouseMoveFromHowButton(object sender, CmdMdiBase cmdArgs, MouseEventArgs e)
        {

        }

        /// <summary>
        /// A zoom-rectangle command is ignored completely. Any other new command notifies
        /// PlugInMan; for four command types the triggering button (AktSender) is also cloned into
        /// the menu, and the continue button is then checked again.
        /// </summary>
        public virtual void OnSendAddCommand(CmdMdiBase newCommand)
        {
            if (newCommand is CmdZoomRectangle)
            {
                return;
            }

            Mdi.PlugInMan.OnNewCommand(true, false);
            if (newCommand is CmdCreatePlate)
            {
                Mdi.PlugInMan.CloneButtonToMenu(newCommand.AktSender, null);
            }
            else if (newCommand is Generell.CmdTrimPlatePolygon)
            {
                Mdi.PlugInMan.CloneButtonToMenu((newCommand as Generell.CmdTrimPlatePolygon).AktSender, null);
            }
            else if (newCommand is CmdAutoMeasureBase)
            {
                Mdi.PlugInMan.CloneButtonToMenu((newCommand as CmdAutoMeasureBase).AktSender, null);
            }
            else if (newCommand is CmdMoveTextObj)
            {
                Mdi.PlugInMan.CloneButtonToMenu((newCommand as CmdMoveTextObj).AktSender, null);
            }
            Mdi.PlugInMan.CheckForContinueButton();
        }

        public virtual void OnSendClearCommands()
        {
            if (mChildView != null)
            {
                // The chained assignment clears both the main window's and the view's context
                // menu.
                mChildView.ContextMenuStrip = mMdiParent.ContextMenuStrip = null;
            }
        }

        public virtual void OnSendRemoveCommand(CmdMdiBase oldCommand)
        {

        }

        /// <summary>
        /// Only refreshes the continue button state.
        /// </summary>
        public virtual void OnSendLeaveCommand(CmdMdiBase newCommand)
        {
            Mdi.PlugInMan.CheckForContinueButton();
        }

        /// <summary>
        /// Default of zero selected elements.
        /// </summary>
        public virtual int cntSelectedElements
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns a new, empty collection on each call.
        /// </summary>
        public virtual BeaverDll.Common.intCollection selectedIDs
        {
            get
            {
                return new BeaverDll.Common.intCollection();
            }
        }

        /// <summary>
        /// The setter does nothing here.
        /// </summary>
        public virtual bool RunningModus
        {
            set
            { }
        }

        // Ereignisse
        //*************************************************************************

        public virtual void OnContainerClick(object sender, System.EventArgs e)
        {
            // A click reports back through OnCmdComeBack only when the view is not being dragged
            // and at least one box element is selected.
            if (!mChildView.IsBeingDragged &&
                mMdiParent.D3DModelCache.boxCollection.Count != 0)
            {
                OnCmdComeBack(mChildView, this);
            }
        }

        public virtual void OnContainerDoubleClick(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Each press resets both flags, so pressing another button clears an earlier right or
        /// middle flag.
        /// </summary>
        public virtual void OnContainerMouseDown(object sender, MouseEventArgs e)
        {
            // Rechte Maustaste gedrückt (für Abbruch)
            if (e.Button == MouseButtons.Right)
            {
                mMouseButtonRigth = true;

            }
            else
            {
                mMouseButtonRigth = false;
            }

            // Mittlere Maustaste gedrückt
            if (e.Button == MouseButtons.Middle)
            {
                mMouseButtonMiddle = true;

            }
            else
            {
                mMouseButtonMiddle = false;
            }
        }

        /// <summary>
        /// Any button release clears both flags, whichever button went up.
        /// </summary>
        public virtual void OnContainerMouseUp(object sender, MouseEventArgs e)
        {
            // Maustaste nicht mehr gedrückt
            mMouseButtonRigth = false;
            mMouseButtonMiddle = false;
        }

        public virtual void OnSendReferencePlane(BeaverDll.Common.EqPlane refPlane)
        {
        }

        /// <summary>
        /// Runs on every mouse move: picks what lies under the cursor, updates the tooltip and
        /// forwards the move to a parent command. The sender must be a ChildViewBase, because it is
        /// cast directly. Pick fills all four pick fields and returns the tree ID.
        /// </summary>
        public virtual void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (sender != null)
            {
                mChildView = (ChildViewBase)sender;
            }

            if (!mChildView.IsBeingDragged)
            {
                mCurrentTreeID = mChildView.Pick(ref mCurrentInterPoint, ref mCurrentModelPoint,
                    ref mCurrentModelEdge, ref mCurrentObj2D);
                if (mCurrentInterPoint != null)
                {
                    mChildView.Cursor = mMdiParent.cursorStyle.GetCursor();
                    // Tooltips are built only over an element or a 2D object, and only while the
                    // view's tooltip timer is not running.
                    if ((mCurrentTreeID > 0 || mCurrentObj2D != null) && !mChildView.timerToolTip.Enabled)
                    {
                        // A new tree ID rebuilds the full element tooltip, and the cached ID keeps
                        // it from being rebuilt on every move. The 2D variant adds the object's
                        // tooltip mask.
                        if (mCurrentTreeIDToolTip != mCurrentTreeID)
                        {
                            mCurrentTreeIDToolTip = mCurrentTreeID;
                            List<string> tooltipText;
                            if (mCurrentObj2D == null)
                            {
                                tooltipText = NcTreeUtils.GetToolTipInfoText(mMdiParent.NcTree, mMdiParent.StrMan, mCurrentTreeID,
                                    mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit,
                                    (double)mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalInchFoot,
                                    mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces,
                                    mMdiParent.compTooltipSettings.showMat, mMdiParent.compTooltipSettings.showAttr, mMdiParent.compTooltipSettings.showCnc,
                                    mMdiParent.compTooltipSettings.showGroup, mMdiParent.compTooltipSettings.showSnr, mMdiParent.compTooltipSettings.showStorey,
                                    mMdiParent.compTooltipSettings.showBuildSec, mMdiParent.mProject.mLegendSettingsTextArea.bName, mMdiParent.mProject.mLegendSettingsTextArea.bArea,
                                    mMdiParent.mProject.mLegendSettingsTextArea.bScope, true);
                            }
                            else
                            {
                                tooltipText = NcTreeUtils.GetToolTipInfoText(mMdiParent.NcTree, mMdiParent.StrMan, mCurrentTreeID,
                                   mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mMeasureUnit,
                                   (double)mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalInchFoot,
                                   mMdiParent.project.defaultValues.mFreeMeasureSettingsDlg.mPara.mDecimalPlaces, mMdiParent.StrMan.GetString(mCurrentObj2D.toolTipMask),
                                   mMdiParent.compTooltipSettings.showMat, mMdiParent.compTooltipSettings.showAttr, mMdiParent.compTooltipSettings.showCnc,
                                    mMdiParent.compTooltipSettings.showGroup, mMdiParent.compTooltipSettings.showSnr, mMdiParent.compTooltipSettings.showStorey,
                                    mMdiParent.compTooltipSettings.showBuildSec, mMdiParent.mProject.mLegendSettingsTextArea.bName, mMdiParent.mProject.mLegendSettingsTextArea.bArea,
                                    mMdiParent.mProject.mLegendSettingsTextArea.bScope);


                            }
                            // Only a three-line result whose first line has text is shown.
                            if (tooltipText != null && tooltipText[0].Length > 0 && tooltipText.Count == 3)
                            {
                                mChildView.SetToolTip(tooltipText);
                            }
                        }
                        else if (currentObj2D != null)
                        {
                            string name = "";
                            // The first layer in thePartialObjs that contains the object supplies
                            // the "Name, " prefix; when none contains it, the prefix stays empty.
                            foreach (var Layer in (mChildView.graphics2D as BeaverDll.View2D.D2DGraphics).thePartialObjs)
                            {
                                if (Layer.Contains(currentObj2D))
                                {
                                    name = Layer.Name + ", ";
                                    break;
                                }
                            }

                            BeaverDll.View2D.Circle2D c = currentObj2D as BeaverDll.View2D.Circle2D;
                            if (c != null)
                            {
                                double lengthFactor = GetLengthFactor(mMdiParent.project.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn);
                                List<string> tooltipText = new List<string>();
                                tooltipText.Add(name + mMdiParent.StrMan.FindStringByKey("Kreis"));
                                // For example, radius 0.05 with masure 1 gives 0.05 × 1 × 100 = 5.
                                // In millimeters the factor 10 turns this into "50 mm".
                                tooltipText.Add(mMdiParent.StrMan.FindStringByKey("Radius") + " "
                                    + ((c.mRadius * this.mCurrentObj2D.partialGraphics.masure * 100) * lengthFactor).ToString()
                                    + " " + GetLengthFactorText(mMdiParent.project.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn));
                                tooltipText.Add("");

                                mChildView.SetToolTip(tooltipText);
                            }
                            else
                            {
                                if (currentObj2D is BeaverDll.View2D.Line2D)
                                {
                                    name += mMdiParent.StrMan.FindStringByKey("Linie");
                                }
                                else if (currentObj2D is BeaverDll.View2D.Curve2D)
                                {
                                    name += mMdiParent.StrMan.FindStringByKey("curve2d");
                                }
                                else if (currentObj2D is BeaverDll.View2D.Polyline2D)
                                {
                                    name += mMdiParent.StrMan.FindStringByKey("polyLine");
                                }
                                else if (currentObj2D is BeaverDll.View2D.Polygon2D)
                                {
                                    name += mMdiParent.StrMan.FindStringByKey("Polygon");
                                }
                                else if (currentObj2D is BeaverDll.View2D.Rect2D)
                                {
                                    name += mMdiParent.StrMan.FindStringByKey("Rechteck");
                                }
                                // Padded to three lines like the element tooltip; types not listed
                                // show only the layer prefix.
                                List<string> tooltipText = new List<string>() { name, " ", " " };
                                mChildView.SetToolTip(tooltipText);
                            }
                        }
                    }
                }
                else
                {
                    // Nothing under the cursor, or (below) the view is being dragged: the tooltip
                    // is cleared and the cached ID reset, so the next hover rebuilds it.
                    mChildView.ClearToolTip();
                    mCurrentTreeIDToolTip = -1;
                }
            }
            else
            {
                mCurrentTreeIDToolTip = -1;
                mChildView.ClearToolTip();
            }
            // When a parent command exists, 2D views send it their reference plane first, then
            // every move is forwarded through the how-button hook.
            if (mParentCmd != null)
            {
                if (mChildView.referencePlane != null && mMdiParent.ActiveChild is ChildViewBase2D)
                {
                    OnSendReferencePlane(mChildView.referencePlane);
                }
                OnSendMouseMoveFromHowButton(mMdiParent.ActiveChild, this, e);
            }
        }

        /// <summary>
        /// Conversion factors from centimeters: cm 1, mm 10, dm 0.1, m 0.01, inch 1/2.54, foot
        /// 1/30.48, yard 1/91.44. An unlisted unit gives 1. For example, 5 cm in inches is 5 / 2.54
        /// ≈ 1.97.
        /// </summary>
        private double GetLengthFactor(eLengthUnit unit)
        {
            try
            {
                switch (unit)
                {
                    case eLengthUnit.Zentimeter:
                        return 1;
                    case eLengthUnit.Millimeter:
                        return 10;
                    case eLengthUnit.Dezimeter:
                        return 0.1;
                    case eLengthUnit.Meter:
                        return 0.01;
                    case eLengthUnit.Inch:
                        return 1 / 2.54;
                    case eLengthUnit.Foot:
                        return 1 / 30.48;
                    case eLengthUnit.Yard:
                        return 1 / 91.44;
                    default:
                        return 1;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 1;
            }
        }

        /// <summary>
        /// Unit labels for the same cases as GetLengthFactor; an unlisted unit gives "mm", and an
        /// exception gives an empty string.
        /// </summary>
        private string GetLengthFactorText(eLengthUnit unit)
        {
            try
            {
                switch (unit)
                {
                    case eLengthUnit.Zentimeter:
                        return "cm";
                    case eLengthUnit.Millimeter:
                        return "mm";
                    case eLengthUnit.Dezimeter:
                        return "dm";
                    case eLengthUnit.Meter:
                        return "m";
                    case eLengthUnit.Inch:
                        return "in";
                    case eLengthUnit.Foot:
                        return "ft";
                    case eLengthUnit.Yard:
                        return "yd";
                    default:
                        return "mm";
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return "";
            }
        }

        /// <summary>
        /// Empty key hooks for a derived command.
        /// </summary>
        public virtual void OnContainerKeyDown(object sender, KeyEventArgs e)
        {

        }

        public virtual void OnContainerKeyPress(object sender, KeyPressEventArgs e)
        {

        }

        public virtual void OnContainerKeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Empty hook for a derived command.
        /// </summary>
        public virtual void ChangeBoxType1(BeaverDll.eBoxTypes boxType)
        {

        }

    }
}
