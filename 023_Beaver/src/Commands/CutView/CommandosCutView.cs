/*
 * Holds four mouse-driven commands for the 3D view. Three of them build a sectional drawing: one
 * along a fixed world axis, one parallel to a picked edge, and one in a picked plane. The fourth
 * moves an existing cut. Each command keeps a step counter in mStep. A left click acts on the
 * current step and advances it, a right click steps back, and a mouse move clears the old preview
 * ("running") objects and draws new ones for the current step. The sectional commands finish with
 * a dialog, a placed sectional symbol and a new ChildSectionalDrawing window. The move command
 * picks a cut and two points on its plane, then shifts the cut's origin attributes and its first
 * movement record, with an undo entry.
 */
namespace Beaver.Commands.CutView
{
    using Beaver.Forms;
    using Beaver.Forms.Defaults;
    using Beaver.Intern.Views;
    using Beaver.Undo;
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View3D.XModel;
    using MCppLink;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Sectional view whose line runs along world X when the direction is horizontal and along
    /// world Y otherwise. Step 1 fixes the line with SetDir, steps 2 and 3 call SetAxis(1) and
    /// SetAxis(2), and step 4 takes the depth and opens the dialog.
    /// </summary>
    public class CmdHowCutViewOrtho : CmdHowCutViewBase
    {
        /// <summary>
        /// SetText fills the function text and the step 1 text from the line direction. The texts
        /// for steps 2 to 4 do not depend on the direction, so they are assigned directly. SetStep1
        /// runs last, once all texts are in place.
        /// </summary>
        public CmdHowCutViewOrtho(MDIParent parent, Beaver.Commands.Auxiliary.eAuxLineDir VertHoriz) : base(parent, VertHoriz)
        {
            this.SetText();
            this.mTextStep2 = base.mMdiParent.StrMan.com.Pt1_Schn;
            this.mTextStep3 = base.mMdiParent.StrMan.com.Pt2_Schn;
            this.mTextStep4 = base.mMdiParent.StrMan.com.Schn_Tief_Set;
            this.SetStep1();
        }

        /// <summary>
        /// Only the horizontal and vertical directions set texts. Any other eAuxLineDir value
        /// leaves mTextFunction and mTextStep1 as the base constructor left them. The vertical step
        /// text is looked up by key instead of through a named member.
        /// </summary>
        private void SetText()
        {
            if (base.mLineDir == Beaver.Commands.Auxiliary.eAuxLineDir.horizontal)
            {
                base.mTextFunction = base.mMdiParent.StrMan.com.Fun_Hor_Schn;
                base.mTextStep1 = base.mMdiParent.StrMan.com.Horiz_Set;
            }
            else if (base.mLineDir == Beaver.Commands.Auxiliary.eAuxLineDir.vertical)
            {
                base.mTextFunction = base.mMdiParent.StrMan.com.Fun_Vert_Schn;
                base.mTextStep1 = base.mMdiParent.StrMan.FindStringByKey("vert_set");
            }
        }

        /// <summary>
        /// The reference edge is a ray through p along world X for horizontal lines and along world
        /// Y for every other direction. Example: p = (2, 3, 0) with a horizontal line gives a ray
        /// from (2, 3, 0) with direction (1, 0, 0).
        /// </summary>
        private void MakeRefEdge(VecXYZ p)
        {
            if (base.mLineDir == Beaver.Commands.Auxiliary.eAuxLineDir.horizontal)
            {
                base.mRefEdge = new EqRay(p.X, p.Y, p.Z, 1.0, 0.0, 0.0);
            }
            else
            {
                base.mRefEdge = new EqRay(p.X, p.Y, p.Z, 0.0, 1.0, 0.0);
            }
        }

        /// <summary>
        /// Click handler for the step sequence. A right click undoes one step, and a left click
        /// performs the current step. A step advances only when its setter reports success, so a
        /// missed pick leaves the user on the same step.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            int step;
            try
            {
                base.mChildView = (ChildViewBase) sender;
                if (!base.mChildView.IsBeingDragged && base.mMouseButtonRigth)
                {
                    // The step is decremented before the switch. Example: a right click at step 3
                    // makes mStep 2 and calls SetStep2, while a right click at step 1 makes mStep
                    // 0 and leaves the command through GoBack. A decremented value outside 0 to 3
                    // has no case here, so control carries on into the left-click switch with that
                    // value.
                    step = --this.mStep;
                    switch (step)
                    {
                        case 0:
                            this.GoBack();
                            return;

                        case 1:
                            this.SetStep1();
                            return;

                        case 2:
                            this.SetStep2();
                            return;

                        case 3:
                            this.SetStep3();
                            return;
                    }
                }
                // This block is reached for left clicks and for right clicks whose decremented
                // step had no case above. Dragging the view skips it entirely.
                if (!base.mChildView.IsBeingDragged)
                {
                    step = this.mStep;
                    switch (step)
                    {
                        case 1:
                            if (this.SetDir())
                            {
                                this.SetStep2();
                            }
                            break;

                        case 2:
                            if (this.SetAxis(1))
                            {
                                this.SetStep3();
                            }
                            break;

                        case 3:
                            if (this.SetAxis(2))
                            {
                                this.SetStep4();
                            }
                            break;

                        case 4:
                        {
                            VecXYZ xyz = null;
                            // GetPlacePoints fills mDepthPoint on mRefPlane. When it returns
                            // false, nothing else happens and the command waits at step 4 for
                            // another click.
                            if (this.GetPlacePoints(base.mRefPlane, ref base.mDepthPoint, ref xyz))
                            {
                                VecXYZ xyz2 = null;
                                VisualAngles angles = null;
                                this.CreateViewParameter(ref xyz2, ref angles);
                                // The view depth is the length of mRefDir, and the dialog receives
                                // it multiplied by 100. Example: a length of 0.35 shows as 35 in
                                // mDepthCM.
                                base.mViewDepth = this.mRefDir.Length();
                                Beaver.Forms.Defaults.SectionalDrawingDlg dlg2 = new Beaver.Forms.Defaults.SectionalDrawingDlg();
                                // The defaults object is filled with the names from
                                // GetUsedCharacter before the dialog opens, and the dialog edits
                                // it. The result is read back through dlg.Data.
                                dlg2.SetNames(base.GetUsedCharacter());
                                dlg2.mDepthCM = base.mViewDepth * 100.0;
                                using (Beaver.Forms.SectionalDrawingDlg dlg = new Beaver.Forms.SectionalDrawingDlg(base.mMdiParent, dlg2))
                                {
                                    dlg.ShowDialog();
                                    if (dlg.isOK)
                                    {
                                        // The window name starts as the name typed in the dialog,
                                        // together with the view angles. SetWindowName below
                                        // decides whether the name is accepted.
                                        ChildViewName name = new ChildViewName(base.mMdiParent, false) {
                                            WindowName = dlg.Data.mName,
                                            VisuAngles = angles
                                        };
                                        // In this command the symbol is placed before the window
                                        // name is checked. A window is created only when the
                                        // returned id is greater than zero.
                                        int id = this.Place_SectionalSymbol(xyz2, angles, dlg.Data);
                                        if (id > 0)
                                        {
                                            ChildSectionalDrawing drawing = new ChildSectionalDrawing(xyz2, angles, dlg.Data, id);
                                            drawing.printManager = base.mMdiParent.project.PrinterDefaults;
                                            if (!name.SetWindowName(drawing.printManager))
                                            {
                                                // This return skips the GoBack call further down, so
                                                // the command remains at step 4.
                                                return;
                                            }
                                            drawing.Text = name.WindowName;
                                            drawing.mViewNumber = name.ViewNumber;
                                            // 0x14084 is the same value that
                                            // CmdCutViewMove.SetStep1 puts into the pick filter.
                                            drawing.SetViewInfo(null, 0x14084, name.mViewInfo.viewCaption);
                                            base.mMdiParent.AddChild(drawing, true);
                                            base.mMdiParent.ShowDialogInMenu(drawing.Text);
                                            base.mMdiParent.ChangeName();
                                        }
                                    }
                                }
                                // Once a depth point was found, GoBack runs whether the dialog was
                                // confirmed or cancelled.
                                this.GoBack();
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Every exception in the handler is passed to Globals.AddError, and mStep keeps
                // whatever value it had reached.
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// The preview is drawn only while no mouse drag is in progress and the right button is not
        /// flagged. Each case clears the boxes and the running objects first, so only the preview
        /// for the current step is visible, and then refreshes the boxes.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                base.mChildView = (ChildViewBase) sender;
                if (!base.mChildView.IsBeingDragged && !base.mMouseButtonRigth)
                {
                    switch (this.mStep)
                    {
                        case 1:
                            base.mMdiParent.view.ClearBoxes();
                            base.mMdiParent.view.ClearRunningObjs();
                            this.Place_RunningLine();
                            base.mMdiParent.view.RefreshBoxes();
                            break;

                        case 2:
                            base.mMdiParent.view.ClearBoxes();
                            base.mMdiParent.view.ClearRunningObjs();
                            this.Place_RunningParaEdgePoint(1);
                            base.mMdiParent.view.RefreshBoxes();
                            break;

                        case 3:
                            base.mMdiParent.view.ClearBoxes();
                            base.mMdiParent.view.ClearRunningObjs();
                            this.Place_RunningParaEdgePoint(2);
                            base.mMdiParent.view.RefreshBoxes();
                            break;

                        case 4:
                            base.mMdiParent.view.ClearBoxes();
                            base.mMdiParent.view.ClearRunningObjs();
                            this.Place_RunningCutDepth();
                            base.mMdiParent.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Draws the step 1 preview: a yellow cursor marker and a red line segment through the
        /// cursor's point on mRefPlane. Without a reference plane or a cursor point, nothing is
        /// drawn.
        /// </summary>
        private void Place_RunningLine()
        {
            try
            {
                if (base.mRefPlane == null)
                {
                    return;
                }
                VecXYZ p = null;
                if (!base.Get_RunningCursorPointsOnPlane(base.mRefPlane, ref base.mCursorWorld, ref p))
                {
                    return;
                }
                if (base.mCursorWorld == null)
                {
                    return;
                }
                // The reference plane's anchor takes the cursor's Z, so the plane's height follows
                // the cursor while the line is being placed.
                base.mRefPlane.P.Z = base.mCursorWorld.Z;
                if (base.mCursorWorld != null)
                {
                    base.AddRuningCursorObj(base.mCursorWorld, Color.Yellow);
                }
                // The segment extends one unit on each side of p along the line direction.
                // Example: p = (5, 2, 1) with a horizontal line gives the segment from (4, 2, 1)
                // to (6, 2, 1).
                VecXYZ xyz2 = (base.mLineDir == Beaver.Commands.Auxiliary.eAuxLineDir.horizontal) ? new VecXYZ(1.0, 0.0, 0.0) : new VecXYZ(0.0, 1.0, 0.0);
                VecXYZ p0 = p - xyz2;
                VecXYZ p1 = p + xyz2;
                Line3DObj item = new Line3DObj(p0, p1, Color.Red);
                if (item != null)
                {
                    // The segment goes into runningCollection. ClearRunningObjs empties that
                    // collection on the next mouse move.
                    base.Mdi.project.D3DModelCache.runningCollection.Add(item);
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Depth is picked on planes, so the pick type is switched before the step changes. Without
        /// mMdiParent only the pick type is changed and mStep is left as it was.
        /// </summary>
        protected void SetStep4()
        {
            base.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.plane;
            if (base.mMdiParent != null)
            {
                base.mMdiParent.view.ClearBoxes();
                base.mMdiParent.view.RefreshBoxes();
                this.mStep = 4;
                this.ShowCurrendStatus();
            }
        }

        /// <summary>
        /// Fixes the line at the point clicked on mRefPlane. It returns false without changing
        /// anything when no point is found, so OnContainerClick stays at step 1.
        /// </summary>
        protected override bool SetDir()
        {
            try
            {
                VecXYZ p = null;
                if (!base.Get_RunningCursorPointsOnPlane(base.mRefPlane, ref base.mCursorWorld, ref p))
                {
                    return false;
                }
                if (p != null)
                {
                    this.MakeRefEdge(p);
                    VecXYZ nachbarpunkt = EqRay.SounderPoint(base.mRefEdge, p);
                    this.mRefDir = p - nachbarpunkt;
                    // For a horizontal line, the reference plane becomes the plane through p with
                    // normal (0, 1, 0). For any other direction, mRefPlane keeps the plane it had.
                    if (base.mLineDir == Beaver.Commands.Auxiliary.eAuxLineDir.horizontal)
                    {
                        base.mRefPlane.N = new VecXYZ(0.0, 1.0, 0.0);
                        base.mRefPlane.P = p;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
                return false;
            }
        }

        /// <summary>
        /// The function text is always shown. The to-do text is written only when the step has a
        /// non-empty text, and mTextStepExt is appended to it.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            base.mMdiParent.SetStatusBarText_Function(base.mTextFunction);
            string stepText = this.getStepText(base.mStep);
            if (stepText.Length > 0)
            {
                base.mMdiParent.SetStatusBarText_ToDo(stepText + base.mTextStepExt);
            }
        }
    }

    /// <summary>
    /// Sectional view parallel to a picked edge. Step 1 takes the edge shown under the cursor, step
    /// 2 calls SetDir, steps 3 and 4 call SetAxis(1) and SetAxis(2), and step 5 takes the depth and
    /// opens the dialog.
    /// </summary>
    public class CmdHowCutViewPara : CmdHowCutViewBase
    {
        /// <summary>
        /// Without an MDI parent the constructor sets no texts and does not call SetStep1.
        /// </summary>
        public CmdHowCutViewPara(MDIParent parent) : base(parent, Beaver.Commands.Auxiliary.eAuxLineDir.vertical)
        {
            if (base.mMdiParent != null)
            {
                base.mTextFunction = base.mMdiParent.StrMan.com.Fun_Sch_Para;
                base.mTextStep1 = base.mMdiParent.StrMan.sel.Kante_Sel;
                base.mTextStep2 = base.mMdiParent.StrMan.com.Para_Set;
                base.mTextStep3 = base.mMdiParent.StrMan.com.Pt1_Schn;
                base.mTextStep4 = base.mMdiParent.StrMan.com.Pt2_Schn;
                base.mTextStep5 = base.mMdiParent.StrMan.com.Schn_Tief_Set;
                this.SetStep1();
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            int step;
            try
            {
                base.mChildView = (ChildViewBase) sender;
                if (!base.mChildView.IsBeingDragged && base.mMouseButtonRigth)
                {
                    // Same decrement-then-switch pattern as the ortho command, extended to five
                    // steps. Example: a right click at step 5 makes mStep 4 and calls SetStep4,
                    // while step 1 drops to 0 and calls GoBack.
                    step = --this.mStep;
                    switch (step)
                    {
                        case 0:
                            this.GoBack();
                            return;

                        case 1:
                            this.SetStep1();
                            return;

                        case 2:
                            this.SetStep2();
                            return;

                        case 3:
                            this.SetStep3();
                            return;

                        case 4:
                            this.SetStep4();
                            return;

                        case 5:
                            this.SetStep5();
                            return;
                    }
                }
                if (!base.mChildView.IsBeingDragged)
                {
                    step = this.mStep;
                    switch (step)
                    {
                        // Step 1 advances without a check; the edge is the one previewed in
                        // OnContainerMouseMove. The return ends the handler, so SetStep2 is the
                        // only action taken for this click.
                        case 1:
                            this.SetStep2();
                            return;

                        case 2:
                            if (this.SetDir())
                            {
                                this.SetStep3();
                            }
                            break;

                        case 3:
                            if (this.SetAxis(1))
                            {
                                this.SetStep4();
                            }
                            return;

                        case 4:
                            if (this.SetAxis(2))
                            {
                                this.SetStep5();
                            }
                            return;

                        case 5:
                        {
                            VecXYZ xyz = null;
                            // Step 5 works like step 4 of the ortho command. When no depth point
                            // is found, the command stays at step 5.
                            if (this.GetPlacePoints(base.mRefPlane, ref base.mDepthPoint, ref xyz))
                            {
                                VecXYZ xyz2 = null;
                                VisualAngles angles = null;
                                this.CreateViewParameter(ref xyz2, ref angles);
                                base.mViewDepth = this.mRefDir.Length();
                                Beaver.Forms.Defaults.SectionalDrawingDlg dlg2 = new Beaver.Forms.Defaults.SectionalDrawingDlg();
                                dlg2.SetNames(base.GetUsedCharacter());
                                dlg2.mDepthCM = base.mViewDepth * 100.0;
                                using (Beaver.Forms.SectionalDrawingDlg dlg = new Beaver.Forms.SectionalDrawingDlg(base.mMdiParent, dlg2))
                                {
                                    dlg.ShowDialog();
                                    if (dlg.isOK)
                                    {
                                        ChildViewName name = new ChildViewName(base.mMdiParent, false) {
                                            WindowName = dlg.Data.mName,
                                            VisuAngles = angles
                                        };
                                        // Here the window object is built with symbol id 0 first.
                                        // The symbol is placed only after SetWindowName succeeds,
                                        // its id is stored in mSymbolTreeID, and the window is
                                        // added only when that id is greater than zero.
                                        ChildSectionalDrawing drawing = new ChildSectionalDrawing(xyz2, angles, dlg.Data, 0) {
                                            printManager = base.mMdiParent.project.PrinterDefaults
                                        };
                                        if (name.SetWindowName(drawing.printManager))
                                        {
                                            drawing.mSymbolTreeID = this.Place_SectionalSymbol(xyz2, angles, dlg.Data);
                                            if (drawing.mSymbolTreeID > 0)
                                            {
                                                drawing.Text = name.WindowName;
                                                drawing.mViewNumber = name.ViewNumber;
                                                drawing.SetViewInfo(null, 0x14084, name.mViewInfo.viewCaption);
                                                base.mMdiParent.AddChild(drawing, true);
                                                base.mMdiParent.ShowDialogInMenu(drawing.Text);
                                                base.mMdiParent.ChangeName();
                                            }
                                        }
                                    }
                                }
                                // GoBack runs after the dialog whatever its outcome, as long as a
                                // depth point was found.
                                this.GoBack();
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            try
            {
                base.mChildView = (ChildViewBase) sender;
                if (!base.mChildView.IsBeingDragged && !base.mMouseButtonRigth)
                {
                    switch (this.mStep)
                    {
                        // At step 1 the reference plane's anchor takes the Z of the point under
                        // the cursor, when there is one. The edge preview is then drawn in that
                        // plane.
                        case 1:
                        {
                            base.mMdiParent.view.ClearBoxes();
                            base.mMdiParent.view.ClearRunningObjs();
                            VecXYZ xyz = null;
                            base.Get_RunningCursorPoint(ref xyz);
                            if (xyz != null)
                            {
                                base.mRefPlane.P.Z = xyz.Z;
                            }
                            this.Place_RunningReferenceEdgeInPlane();
                            base.mMdiParent.view.RefreshBoxes();
                            break;
                        }
                        case 2:
                            base.mMdiParent.view.ClearBoxes();
                            base.mMdiParent.view.ClearRunningObjs();
                            this.Place_RunningParaEdge();
                            base.mMdiParent.view.RefreshBoxes();
                            break;

                        case 3:
                            base.mMdiParent.view.ClearBoxes();
                            base.mMdiParent.view.ClearRunningObjs();
                            this.Place_RunningParaEdgePoint(1);
                            base.mMdiParent.view.RefreshBoxes();
                            break;

                        case 4:
                            base.mMdiParent.view.ClearBoxes();
                            base.mMdiParent.view.ClearRunningObjs();
                            this.Place_RunningParaEdgePoint(2);
                            base.mMdiParent.view.RefreshBoxes();
                            break;

                        case 5:
                            base.mMdiParent.view.ClearBoxes();
                            base.mMdiParent.view.ClearRunningObjs();
                            this.Place_RunningCutDepth();
                            base.mMdiParent.view.RefreshBoxes();
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// The pick type is switched to planes even when there is no MDI parent. The step number
        /// and status change only when a parent exists.
        /// </summary>
        protected void SetStep4()
        {
            base.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.plane;
            if (base.mMdiParent != null)
            {
                base.mMdiParent.view.ClearBoxes();
                base.mMdiParent.view.RefreshBoxes();
                this.mStep = 4;
                this.ShowCurrendStatus();
            }
        }

        /// <summary>
        /// Same as SetStep4, but for the depth step: planes are picked and mStep becomes 5.
        /// </summary>
        protected void SetStep5()
        {
            base.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.plane;
            if (base.mMdiParent != null)
            {
                base.mMdiParent.view.ClearBoxes();
                base.mMdiParent.view.RefreshBoxes();
                this.mStep = 5;
                this.ShowCurrendStatus();
            }
        }

        /// <summary>
        /// The step text comes from this.mStep, and the suffix held in mTextStepExt is appended
        /// when the text is not empty.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            base.mMdiParent.SetStatusBarText_Function(base.mTextFunction);
            string stepText = this.getStepText(this.mStep);
            if (stepText.Length > 0)
            {
                base.mMdiParent.SetStatusBarText_ToDo(stepText + base.mTextStepExt);
            }
        }
    }

    /// <summary>
    /// Sectional view in a picked plane. Step 1 hands control to the HowSelectPlane buttons, and
    /// OnCmdComeBack receives the result and enters step 2. Step 2 anchors the plane at a model
    /// point, steps 3 and 4 call SetAxis(1) and SetAxis(2), and step 5 takes the depth and opens
    /// the dialog.
    /// </summary>
    public class CmdHowCutViewPlane : CmdHowCutViewBase
    {
        public CmdHowCutViewPlane(MDIParent parent) : base(parent, Beaver.Commands.Auxiliary.eAuxLineDir.vertical)
        {
            // The base constructor is given the vertical direction, and mLineDir is then
            // overwritten with plane.
            base.mLineDir = Beaver.Commands.Auxiliary.eAuxLineDir.plane;
            base.mTextFunction = base.mMdiParent.StrMan.com.Fun_Sch_Para;
            base.mTextStep1 = base.mMdiParent.StrMan.sel.Ebene_Sel;
            base.mTextStep2 = base.mMdiParent.StrMan.com.Para_Set;
            base.mTextStep3 = base.mMdiParent.StrMan.com.Pt1_Schn;
            base.mTextStep4 = base.mMdiParent.StrMan.com.Pt2_Schn;
            base.mTextStep5 = base.mMdiParent.StrMan.com.Schn_Tief_Set;
            this.SetStep1();
        }

        /// <summary>
        /// While the plane selection runs as CmdHowSelectPlane3P, its current step text is shown in
        /// parentheses after this command's text, for example "text ( sub-text )". Any other
        /// command clears the suffix. The status line is refreshed in both cases.
        /// </summary>
        public override void OnSendStepTextExtension(Beaver.Commands.CmdMdiBase cmdArgs)
        {
            if (cmdArgs is CmdHowSelectPlane3P)
            {
                base.mTextStepExt = " ( " + cmdArgs.getStepText(cmdArgs.step) + " )";
            }
            else
            {
                base.mTextStepExt = "";
            }
            this.ShowCurrendStatus();
        }

        public override void OnCmdComeBack(ChildViewBase sender, Beaver.Commands.CmdMdiBase cmdArgs)
        {
            // A right click that comes back from step 0 of the selection clears all commands. A
            // right click from a later step clears the boxes and starts the plane selection again.
            if (cmdArgs.isMouseButtonRigth)
            {
                if (cmdArgs.step == 0)
                {
                    base.mMdiParent.CommandsClear(true);
                }
                else
                {
                    base.mMdiParent.view.ClearBoxes();
                    base.mMdiParent.view.RefreshBoxes();
                    this.SetStep1();
                }
            }
            else
            {
                // A left-click return accepts the plane. The command moves to step 2, hides the
                // selection toolbar and switches picking to model facets.
                this.mStep = 2;
                base.mTextStepExt = "";
                base.mMdiParent.howToolbar.Hide();
                base.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.normfacet;
                this.ShowCurrendStatus();
                // The reference plane is taken from the first entry of boxCollection, so that
                // collection must hold at least one entry at this point.
                base.mRefPlane = base.mMdiParent.D3DModelCache.boxCollection[0].mIdentPoint;
                // mRefDir is the product of the plane normal with (0, 0, 1). When that product is
                // shorter than 1E-05, the X axis is used instead; otherwise it is normalized to
                // unit length.
                base.mRefDir = base.mRefPlane.N * new VecXYZ(0f, 0f, 1f);
                if (base.mRefDir.Length() < 1E-05)
                {
                    base.mRefDir = new VecXYZ(1.0, 0.0, 0.0);
                }
                else
                {
                    base.mRefDir.Normalize();
                }
                // The preview edge starts at the origin with direction mRefDir scaled to length 4.
                // OnContainerMouseMove moves its origin to follow the cursor.
                base.mRefEdge = new EqRay(false, new VecXYZ(), base.mRefDir * 4.0);
                base.mMdiParent.view.ClearBoxes();
                base.mMdiParent.view.RefreshBoxes();
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            int step;
            if (!base.mChildView.IsBeingDragged)
            {
                try
                {
                    if (base.mMouseButtonRigth)
                    {
                        // Right click: the step is decremented and its setter is called. From step
                        // 5 (decremented to 4), SetStep1 runs, so the command returns to plane
                        // selection rather than to step 4. The status line is refreshed after the
                        // switch.
                        step = --this.mStep;
                        switch (step)
                        {
                            case 1:
                                this.SetStep1();
                                break;

                            case 2:
                                this.SetStep2();
                                break;

                            case 3:
                                this.SetStep3();
                                break;

                            case 4:
                                this.SetStep1();
                                break;
                        }
                        this.ShowCurrendStatus();
                    }
                    else
                    {
                        // The post-increment switches on the old step while mStep already holds
                        // the next one. Example: a click at step 3 runs SetAxis(1) and leaves
                        // mStep at 4, so ShowCurrendStatus shows the step 4 text.
                        step = this.mStep++;
                        switch (step)
                        {
                            case 2:
                                // The plane anchor moves to the model point under the cursor.
                                // Without a point, mStep is pushed back to 2 so the click can be
                                // repeated.
                                if (base.mCurrentModelPoint != null)
                                {
                                    base.mRefPlane.P = base.mCurrentModelPoint;
                                    this.ShowCurrendStatus();
                                }
                                else
                                {
                                    this.mStep = 2;
                                }
                                break;

                            case 3:
                                // The SetAxis result is not checked, so the step advances even
                                // when the pick fails.
                                this.SetAxis(1);
                                this.ShowCurrendStatus();
                                break;

                            case 4:
                                this.SetAxis(2);
                                this.ShowCurrendStatus();
                                // The edge direction must take the current plane normal before the
                                // normal is replaced by its product with mRefDir. Reversing these
                                // two lines would give the edge the new normal.
                                base.mRefEdge.Dir = base.mRefPlane.N;
                                base.mRefPlane.N *= this.mRefDir;
                                break;

                            case 5:
                            {
                                VecXYZ xyz = null;
                                // The depth step mirrors the other two commands, but every outcome
                                // ends in SetStep1, which restarts plane selection instead of
                                // leaving the command.
                                if (this.GetPlacePoints(base.mRefPlane, ref base.mDepthPoint, ref xyz))
                                {
                                    VecXYZ xyz2 = null;
                                    VisualAngles angles = null;
                                    this.CreateViewParameter(ref xyz2, ref angles);
                                    base.mViewDepth = this.mRefDir.Length();
                                    Beaver.Forms.Defaults.SectionalDrawingDlg dlg2 = new Beaver.Forms.Defaults.SectionalDrawingDlg();
                                    dlg2.SetNames(base.GetUsedCharacter());
                                    dlg2.mDepthCM = base.mViewDepth * 100.0;
                                    using (Beaver.Forms.SectionalDrawingDlg dlg = new Beaver.Forms.SectionalDrawingDlg(base.mMdiParent, dlg2))
                                    {
                                        dlg.ShowDialog();
                                        if (dlg.isOK)
                                        {
                                            ChildViewName name = new ChildViewName(base.mMdiParent, false) {
                                                WindowName = dlg.Data.mName,
                                                VisuAngles = angles
                                            };
                                            ChildSectionalDrawing drawing = new ChildSectionalDrawing(xyz2, angles, dlg.Data, 0) {
                                                printManager = base.mMdiParent.project.PrinterDefaults
                                            };
                                            if (name.SetWindowName(drawing.printManager))
                                            {
                                                // In this command the window is added without
                                                // checking the symbol id that Place_SectionalSymbol
                                                // returns.
                                                drawing.mSymbolTreeID = this.Place_SectionalSymbol(xyz2, angles, dlg.Data);
                                                drawing.Text = name.WindowName;
                                                drawing.mViewNumber = name.ViewNumber;
                                                drawing.SetViewInfo(null, 0x14084, name.mViewInfo.viewCaption);
                                                base.mMdiParent.AddChild(drawing, true);
                                                base.mMdiParent.ShowDialogInMenu(drawing.Text);
                                                base.mMdiParent.ChangeName();
                                                this.SetStep1();
                                            }
                                            else
                                            {
                                                this.SetStep1();
                                            }
                                        }
                                        else
                                        {
                                            this.SetStep1();
                                        }
                                        break;
                                    }
                                }
                                // This line is reached when GetPlacePoints finds no depth point.
                                this.SetStep1();
                                break;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Globals.AddError(exception);
                }
            }
        }

        /// <summary>
        /// Only the running objects are cleared and refreshed here; the selection boxes are left as
        /// they are.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            if (!base.mChildView.IsBeingDragged)
            {
                try
                {
                    base.mMdiParent.view.ClearRunningObjs();
                    switch (this.mStep)
                    {
                        case 2:
                            if (base.mCurrentModelPoint != null)
                            {
                                // The edge origin sits two units back along mRefDir from the
                                // cursor point. With the length-4 direction from OnCmdComeBack,
                                // the preview edge reaches two units past the cursor.
                                base.mRefEdge.Org = base.mCurrentModelPoint - (this.mRefDir * 2.0);
                                base.AddRuningCursorObj(base.mCurrentModelPoint, Color.Red);
                                base.mMdiParent.D3DModelCache.runningCollection.Add(new Line3DObj(base.mRefEdge, Color.Blue));
                            }
                            break;

                        case 3:
                            this.Place_RunningParaEdgePoint(1);
                            break;

                        case 4:
                            this.Place_RunningParaEdgePoint(2);
                            break;

                        case 5:
                            this.Place_RunningCutDepth();
                            break;
                    }
                    base.mMdiParent.view.RefreshRunnings();
                }
                catch (Exception exception)
                {
                    Globals.AddError(exception);
                }
            }
        }

        /// <summary>
        /// Step 1 installs a HowSelectPlane button set with this command as its owner, limited to
        /// plane boxes. The selected plane comes back through OnCmdComeBack.
        /// </summary>
        protected override void SetStep1()
        {
            this.mStep = 1;
            base.mMdiParent.currentHowBtns = new Beaver.Buttons.HowSelectPlane(this, eSelectDialogTypes.finish, eBoxTypes.plane, 1);
        }
    }

    /// <summary>
    /// Moves an existing cut. Step 1 picks the cut, step 2 picks the start point, step 3 picks the
    /// drop point, and step 4 is a confirming click that applies the shift and records an undo
    /// entry.
    /// </summary>
    internal class CmdCutViewMove : CmdMdiBase
    {
        /// <summary>
        /// -1 means no cut has been picked yet.
        /// </summary>
        private int mCutID = -1;
        /// <summary>
        /// The cut's XY plane, scaled by 0.01 so that it matches the points picked in the view.
        /// Both picked points are projected onto it.
        /// </summary>
        private EqPlane mRefPlane;
        /// <summary>
        /// The cut's axis in the cut's own units. It is used only to preview the moved line.
        /// </summary>
        private EqRay mCutLine;

        /// <summary>
        /// mTextStep4 is assigned first because it is appended to the step 2 and step 3 texts.
        /// SetStep1 calls ShowCurrendStatus, so every text is set before it runs.
        /// </summary>
        internal CmdCutViewMove(MDIParent parent, string cmdText) : base(parent)
        {
            this.mTextStep4 = base.mMdiParent.StrMan.keeCom.CLICK_Best;
            this.mTextFunction = cmdText;
            this.mTextStep1 = base.mMdiParent.StrMan.FindStringByKey("Schnitt") + " " + base.mMdiParent.StrMan.FindStringByKey("Selekt");
            this.mTextStep2 = base.mMdiParent.StrMan.FindStringByKey("Anf-Pt-Sel") + this.mTextStep4;
            this.mTextStep3 = base.mMdiParent.StrMan.FindStringByKey("Absetz-Pt-Klick") + this.mTextStep4;
            this.SetStep1();
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            FormularCut cut;
            if (!base.mChildView.IsBeingDragged)
            {
                try
                {
                    if (base.mMouseButtonRigth)
                    {
                        switch (--this.mStep)
                        {
                            case 1:
                                this.SetStep1();
                                break;

                            case 2:
                                this.SetStep2();
                                break;

                            case 3:
                                this.SetStep3();
                                break;
                        }
                        this.ShowCurrendStatus();
                    }
                    else
                    {
                        // The post-increment switches on the old step while mStep already holds
                        // the next one. Example: a valid click at step 2 ends with SetStep3
                        // setting mStep to 3.
                        switch (this.mStep++)
                        {
                            case 1:
                                // Picks are filtered to cut symbols at this step, so the current
                                // tree id is the cut to move. Without an id, mStep is set back to
                                // 1 so the cut has to be picked again.
                                if (base.mCurrentTreeID != -1)
                                {
                                    this.mCutID = base.mCurrentTreeID;
                                    base.mMdiParent.view.ClearBoxes();
                                    base.mMdiParent.view.RefreshBoxes();
                                    // The axis and the plane are read from the cut once, here, and
                                    // steps 2 to 4 reuse them.
                                    cut = new FormularCut(base.mMdiParent.NcTree, this.mCutID, 0);
                                    this.mCutLine = cut.GetAxis();
                                    this.mRefPlane = cut.GetPlaneXY(0.0) * 0.01;
                                    this.SetStep2();
                                }
                                else
                                {
                                    this.mStep = 1;
                                }
                                break;

                            case 2:
                                // The first point is the cursor point projected onto the cut
                                // plane, so the move is measured within that plane.
                                this.mSelPoint1 = new VecXYZ();
                                base.Get_RunningCursorPoint(ref this.mSelPoint1);
                                this.mSelPoint1 = EqPlane.GetPointProjection(this.mRefPlane, this.mSelPoint1);
                                this.SetStep3();
                                break;

                            case 3:
                            {
                                // The second point is projected the same way. Blue and red markers
                                // show the cursor point and its projection, and the command then
                                // waits at step 4 for the confirming click.
                                this.mSelPoint2 = new VecXYZ();
                                base.Get_RunningCursorPoint(ref this.mSelPoint2);
                                this.mSelPoint2 = EqPlane.GetPointProjection(this.mRefPlane, this.mSelPoint2);
                                VecXYZ pointProjection = EqPlane.GetPointProjection(this.mRefPlane, this.mSelPoint2);
                                if (pointProjection.GetDistanceTo(this.mSelPoint2) > 0.001)
                                {
                                    base.AddRuningCursorObj(this.mSelPoint2, Color.Blue);
                                    CmdMdiBase.AddRunningLine(base.mMdiParent, this.mSelPoint2, pointProjection, Color.Blue);
                                    base.AddRuningCursorObj(pointProjection, Color.Red);
                                }
                                else
                                {
                                    base.AddRuningCursorObj(pointProjection, Color.Red);
                                }
                                // The preview of the moved cut line adds the in-plane shift,
                                // multiplied by 100, to the axis origin, then scales the whole ray
                                // by 0.01. Example: a shift of (0.2, 0, 0) moves the axis origin
                                // by 20 along X.
                                CmdMdiBase.AddRunningLine(base.mMdiParent, new EqRay(false, this.mCutLine.Org + ((pointProjection - this.mSelPoint1) * 100.0), this.mCutLine.Dir) * 0.01, Color.Red);
                                this.SetStep4();
                                break;
                            }
                            case 4:
                            {
                                base.mMdiParent.view.ClearRunningObjs();
                                base.mMdiParent.view.RefreshRunnings();
                                // The cut's subtree is copied into a separate tree before anything
                                // changes, and that copy is stored as a Replace undo entry. The
                                // entry is added only when it was not disposed while the partial
                                // tree was added.
                                NCTreeStructW gruppeLoad = new NCTreeStructW(false);
                                gruppeLoad.BOUGH_InsertNode(0, true, base.mMdiParent.NcTree, this.mCutID);
                                UndoNcTreeObj undoItem = new UndoNcTreeObj(base.mMdiParent.NcTree, eUndoTyp.Replace);
                                undoItem.AddPartialTree(gruppeLoad, this.mCutID, this.mCutID);
                                if (!undoItem.disposed)
                                {
                                    base.mMdiParent.AddUndo(undoItem);
                                }
                                // Making the cut the current node directs the attribute and
                                // movement calls that follow to it.
                                base.mMdiParent.NcTree.NODE_SetAsCurrent(this.mCutID);
                                // p is the shift within the plane, in view units, and the origin
                                // attributes receive it unscaled. Example: with start point (1, 0,
                                // 0) and drop point (1.5, 0, 0), p is (0.5, 0, 0) and OriX grows
                                // by 0.5.
                                VecXYZ p = EqPlane.GetPointProjection(this.mRefPlane, this.mSelPoint2) - this.mSelPoint1;
                                double oriX = Beaver.Common.TreeCNC.GetAttibuteDouble(base.mMdiParent.NcTree, "OriX");
                                double oriY = Beaver.Common.TreeCNC.GetAttibuteDouble(base.mMdiParent.NcTree, "OriY");
                                double oriZ = Beaver.Common.TreeCNC.GetAttibuteDouble(base.mMdiParent.NcTree, "OriZ");
                                base.mMdiParent.NcTree.NODE_AttribSet("OriX", (oriX + p.X).ToString(), false);
                                base.mMdiParent.NcTree.NODE_AttribSet("OriY", (oriY + p.Y).ToString(), false);
                                base.mMdiParent.NcTree.NODE_AttribSet("OriZ", (oriZ + p.Z).ToString(), false);
                                // The movement values use units 100 times larger, so p becomes
                                // (50, 0, 0) in the example above.
                                p *= 100.0;
                                int movementCount = base.mMdiParent.NcTree.NODE_MovementGetCnt();
                                // All movements are copied before NODE_MovementsClear removes
                                // them. Only the first movement with lTyp 1 is shifted, because of
                                // the break, and all movements are re-added in their original
                                // order.
                                List<MovementW> list = new List<MovementW>();
                                for (int i = 0; i < movementCount; i++)
                                {
                                    list.Add(base.mMdiParent.NcTree.NODE_MovementGet(i));
                                }
                                foreach (MovementW w in list)
                                {
                                    if (w.lTyp == 1)
                                    {
                                        w.cValX = (w.dValX + p.X).ToString();
                                        w.cValY = (w.dValY + p.Y).ToString();
                                        w.cValZ = (w.dValZ + p.Z).ToString();
                                        break;
                                    }
                                }
                                base.mMdiParent.NcTree.NODE_MovementsClear();
                                foreach (MovementW w2 in list)
                                {
                                    base.mMdiParent.NcTree.NODE_MovementAdd(w2.lTyp, w2.cValX, w2.cValY, w2.cValZ);
                                }
                                // The view objects of the cut and the solid model are rebuilt so
                                // the shift becomes visible. The command then returns to step 1
                                // for another cut.
                                base.mMdiParent.view.CreateBoughObjects_Replace(this.mCutID);
                                base.mMdiParent.view.RefreshSolidModel(true);
                                this.SetStep1();
                                break;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Globals.AddError(exception);
                }
            }
        }

        /// <summary>
        /// Mouse-move previews are shown only when no drag is in progress. Steps 1 to 3 each redraw
        /// their preview, and step 4 draws nothing new.
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            base.OnContainerMouseMove(sender, e);
            if (!base.mChildView.IsBeingDragged)
            {
                try
                {
                    switch (this.mStep)
                    {
                        case 1:
                            base.mMdiParent.view.ClearRunningObjs();
                            base.mMdiParent.view.ClearBoxes();
                            // The hovered element is highlighted while a cut is being picked. The
                            // pick filter set in SetStep1 decides which elements can be hovered.
                            if (base.currentTreeID != -1)
                            {
                                base.mMdiParent.view.SetBoxElement(base.currentTreeID);
                            }
                            base.mMdiParent.view.RefreshRunnings();
                            base.mMdiParent.view.RefreshBoxes();
                            break;

                        case 2:
                        {
                            base.mMdiParent.view.ClearRunningObjs();
                            VecXYZ p = new VecXYZ();
                            base.Get_RunningCursorPoint(ref p);
                            VecXYZ pointProjection = EqPlane.GetPointProjection(this.mRefPlane, p);
                            // When the cursor point lies more than 0.001 from the plane, a blue
                            // marker and a connecting line to its projection are drawn as well.
                            // Otherwise only the red projected point is shown.
                            if (pointProjection.GetDistanceTo(p) > 0.001)
                            {
                                base.AddRuningCursorObj(p, Color.Blue);
                                CmdMdiBase.AddRunningLine(base.mMdiParent, p, pointProjection, Color.Blue);
                                base.AddRuningCursorObj(pointProjection, Color.Red);
                            }
                            else
                            {
                                base.AddRuningCursorObj(pointProjection, Color.Red);
                            }
                            base.mMdiParent.view.RefreshRunnings();
                            break;
                        }
                        case 3:
                        {
                            base.mMdiParent.view.ClearRunningObjs();
                            // Step 3 shows the running point on the plane and the projected cursor
                            // point, then the red preview of the moved cut line, computed as in
                            // step 3 of the click handler.
                            this.Place_RunningPoint(this.mRefPlane);
                            VecXYZ p = new VecXYZ();
                            base.Get_RunningCursorPoint(ref p);
                            VecXYZ point = EqPlane.GetPointProjection(this.mRefPlane, p);
                            if (point.GetDistanceTo(p) > 0.001)
                            {
                                base.AddRuningCursorObj(p, Color.Blue);
                                CmdMdiBase.AddRunningLine(base.mMdiParent, p, point, Color.Blue);
                                base.AddRuningCursorObj(point, Color.Red);
                            }
                            else
                            {
                                base.AddRuningCursorObj(point, Color.Red);
                            }
                            CmdMdiBase.AddRunningLine(base.mMdiParent, new EqRay(false, this.mCutLine.Org + ((point - this.mSelPoint1) * 100.0), this.mCutLine.Dir) * 0.01, Color.Red);
                            base.mMdiParent.view.RefreshRunnings();
                            break;
                        }
                    }
                }
                catch (Exception exception)
                {
                    Globals.AddError(exception);
                }
            }
        }

        /// <summary>
        /// Only elements matching 0x14084 can be picked in this step, and the un-pick filter is
        /// removed.
        /// </summary>
        private void SetStep1()
        {
            try
            {
                this.mStep = 1;
                this.ShowCurrendStatus();
                base.mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                base.mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(0x14084);
                base.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Both filters are removed and picking switches to model facets, so the start and drop
        /// points land on model surfaces.
        /// </summary>
        private void SetStep2()
        {
            try
            {
                this.mStep = 2;
                this.ShowCurrendStatus();
                base.mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
                base.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
                base.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.normfacet;
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Only the step number and the status line change; the pick settings from step 2 stay in
        /// effect.
        /// </summary>
        private void SetStep3()
        {
            try
            {
                this.mStep = 3;
                this.ShowCurrendStatus();
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }

        /// <summary>
        /// Step 4 waits for the confirming click, with the pick settings left as they were.
        /// </summary>
        private void SetStep4()
        {
            try
            {
                this.mStep = 4;
                this.ShowCurrendStatus();
            }
            catch (Exception exception)
            {
                Globals.AddError(exception);
            }
        }
    }
}
