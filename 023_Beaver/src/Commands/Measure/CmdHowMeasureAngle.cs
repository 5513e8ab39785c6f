/*
 * Lets the user measure an angle in a 2D view with four clicks: a pivot point, two vertex points
 * and a placement point, with mStep tracking which one is being picked. OnContainerMouseMove
 * redraws a preview for the current step and may snap the third point to the axes near 0°, 90° or
 * 180°. OnContainerClick moves forward on a left click and back on a right click. SetStepOne to
 * SetStepFour reset the point of their own step and every later one, so stepping back discards
 * only what comes after. A finished angle is added to the view's external objects with an undo
 * entry, and the command then restarts at step 1.
 */
using System;
using System.Windows.Forms;

using BeaverDll.Common;
using DoubleEdit;
using BeaverDll;

using BeaverDll.View2D;

using System.Drawing;

namespace Beaver.Commands.Measure
{
    /// <summary>
    /// Ausmessung vom Winkel
    /// </summary>
    public class CmdHowMeasureAngle : CmdHowMeasureBase
    {
        #region Members
        /// <summary>
        /// Null means the point has not been picked yet; the click handler advances only when the
        /// point of the current step is set.
        /// </summary>
        private VecXYZ mPoint2;
        private VecXYZ mPoint3;
        private VecXYZ mPoint4;

        /// <summary>
        /// Toleranz > 0 <br/>
        /// Imput Winkel mit Toleranz wird gerundet auf 90°
        /// </summary>
        public double mRasterTolDeg = 3.0;
        #endregion

        #region Construktor
        /// <summary>
        /// CmdMeasureAngle Initialisieren mit Parentcmd
        /// </summary>
        public CmdHowMeasureAngle(CmdMdiBase parentCmd) : base(parentCmd)
        {            
            mTextFunction = mMdiParent.StrMan.com.Fun_Wi_Mass;
            mTextStep1 = mMdiParent.StrMan.genRL.Dreh_Pt;//"Drehpunkt";	
            mTextStep2 = mMdiParent.StrMan.genRL.Scheitel_Pt + "1";//Scheitelpunkt
            mTextStep3 = mMdiParent.StrMan.genRL.Scheitel_Pt + "2";
            mTextStep4 = mMdiParent.StrMan.com.Absetz_Pt_Klick;

            // SetStepOne clears all points and the view's running objects, so the command starts
            // from an empty preview.
            SetStepOne(); 
        }
        #endregion

        #region Functions
        #region Step Functions
        /// <summary>
        /// Schritt Eins
        /// </summary>
        private void SetStepOne()
        {
            // Only step 1 also clears the view's boxes and running objects; steps 2 to 4 reset
            // just their points.
            mStartPoint = mPoint2 = mPoint3 = mPoint4 = null;
            Mdi.view.ClearBoxes();
            Mdi.view.ClearRunningObjs();
            mStep = 1;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;

            ShowCurrendStatus();
        }

        /// <summary>
        /// Schritt Zwei
        /// </summary>
        private void SetStepTwo()
        {
            mPoint2 = mPoint3 = mPoint4 = null;
            mStep = 2;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Schritt Drei
        /// </summary>
        private void SetStepThree()
        {
            mPoint3 = mPoint4 = null;
            mStep = 3;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
            ShowCurrendStatus();
        }

        /// <summary>
        /// Schritt Vier
        /// </summary>
        private void SetStepFour()
        {
            mPoint4 = null;
            mStep = 4;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Point;
            ShowCurrendStatus();
        }
        /// <summary>
        /// Schritt Fünf
        /// </summary>
        private void SetStepFive()
        {
            // Only sets mStep; unlike the other steps, it changes neither the pick type nor the
            // status text.
            mStep = 5;
        }
        #endregion

        #region overwritings
        /// <summary>
        /// neuer StatusText ausgeben
        /// </summary>
        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);

            // The to-do text is written only when the step has a text, with mTextStepExt appended;
            // the function text is always written.
            string text = getStepText(mStep);
            if (text.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(text+ mTextStepExt);

            base.ShowCurrendStatus();
        }

        /// <summary>
        /// Fügt running obj models hinzu und refreshed die Childview
        /// </summary>
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            if (sender == null)
                return;

            // The base handler runs first. The preview is drawn only when the view is not being
            // dragged and the right button is not held.
            base.OnContainerMouseMove(sender, e);

            try
            {
                mChildView = (ChildViewBase)sender;

                if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
                {
                    switch(mStep)
                    {
                        case 1:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            // In step 1 the candidate start point follows the cursor; without one,
                            // RefreshRunnings receives null.
                            mStartPoint = GetRunningPointStart();
                            if (mStartPoint != null)
                            {
                                AddRuningCursorObj(mStartPoint, Color.Red);
                                mChildView.RefreshRunnings(mStartPointParentObj2.partialGraphics);
                            }
                            else
                                mChildView.RefreshRunnings(null);
                            break;

                        case 2:
                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();
                            // In step 2 an arrow is drawn from the start point to the candidate
                            // second point.
                            mPoint2 = GetRunningPointSequencing();
                            if (mStartPoint != null && mPoint2 != null)
                            {
                                AddRunningArrowObj(mStartPoint, mPoint2);
                                AddRuningCursorObj(mPoint2, Color.Red);
                            }
                            mChildView.RefreshRunnings(mStartPointParentObj2.partialGraphics);
                            break;
                        case 3:
                        case 4:

                            mMdiParent.view.ClearBoxes();
                            mMdiParent.view.ClearRunningObjs();

                            string angleInfo = "";

                            // Aktulisieren
                            if (mStep == 3)
                                mPoint3 = GetRunningPointSequencing();

                            // In step 3 the third point follows the cursor; in step 4 it stays as
                            // clicked, and only the fourth point moves.
                            if (mStartPoint != null && mPoint2 != null && mPoint3 != null)
                            {                         
                                if (mStep == 3)
                                {                                    
                                    // Snapping applies only to Nearest or Default pick results, so
                                    // a point from any other result kind keeps its exact position.
                                    ePickResults testtyp = mMdiParent.D3DModelCache.mParameter.mPickResultTyp;
                                    if (testtyp == ePickResults.Nearest || testtyp == ePickResults.Default)
                                    {
                                        VecXY temp = new VecXY(mPoint3.X - mStartPoint.X, mPoint3.Y - mStartPoint.Y);
                                        // Atan2 gives the direction from the start point in
                                        // degrees, from -180 to 180. Within mRasterTolDeg of ±90
                                        // the X of P3 is set to the start's X; within it of 0 or
                                        // ±180 the Y is set to the start's Y. For example, start
                                        // (0, 0) and P3 (0.05, 1) give about 87.1°, which is 2.9°
                                        // from 90, so with 3.0 P3 becomes (0, 1).
                                        double angle = Math.Atan2(temp.Y, temp.X) * 180.0 / Math.PI;

                                        angleInfo = " P3: " + doubleObj.ConvertToText(angle, 1);
                                        //Koordinaten-Achsen Tol
                                        if (Math.Abs(90 - Math.Abs(angle)) < mRasterTolDeg)
                                        {
                                            //Toleranz applizieren Punkt 90 Grad
                                            mPoint3.X = mStartPoint.X;
                                            angleInfo = " P3: 90°";
                                        }
                                        else if (Math.Abs(180 - Math.Abs(angle)) < mRasterTolDeg || Math.Abs(angle) < mRasterTolDeg)
                                        {
                                            //Toleranz applizieren Punkt 0 oder 180 Grad
                                            mPoint3.Y = mStartPoint.Y;
                                            angleInfo = " P3: 0°/180°";
                                        }
                                        angleInfo += testtyp.ToString();
                                    }
                                }
                                AddRunningArrowObj(mStartPoint, mPoint3);
                                AddRunningArrowObj(mStartPoint, mPoint2);
                                AddRuningCursorObj(mStartPoint, Color.Red);
                            }

                            // Richtungslinien zeichnen
                            if (mStartPoint != null && mPoint2 != null && mPoint3 != null && mStartPoint.GetDistanceTo(mPoint2) > 0.0001 && mPoint2.GetDistanceTo(mPoint3) > 0.0001)
                            {
                                // The angle preview needs start-to-second and second-to-third
                                // distances above 0.0001. In step 3 the third point also serves as
                                // the placement point; in step 4 the cursor supplies it.
                                if(mStep==4)
                                    mPoint4 = GetRunningPointSequencing();
                                else
                                    mPoint4 = mPoint3;

                                // The preview is created with null as the last argument, while the
                                // step-4 click passes mMdiParent.NcTree; it is added only to
                                // theRunningObjs.
                                if (mPoint4 != null)
                                {
                                    //require r = Dreh Punkt
                                    //require a = Anfangs Punkt
                                    //require m = Mittel Punkt
                                    //require e = End Punkt
                                    Obj2DMeasureAngle measureAngle = CreateMeasureAngleObj(mStartPoint,
                                                                                mPoint2,
                                                                                mPoint3,
                                                                                mPoint4,
                                                                                mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == eAngleUnit.Grad,
                                                                                null);
                                    AddRuningCursorObj(mPoint4, Color.Red);
                                    mChildView.graphics2D.theRunningObjs.Add(measureAngle);
                                }
                            }
                            mChildView.RefreshRunnings(mStartPointParentObj2.partialGraphics);
                            break;
                    }
                }
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Erweitert die Click-Event der Klasse MouseCommand
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (sender == null)
                    return;

                // Only 2D child views are handled; clicks from any other sender are ignored.
                if (sender is ChildViewBase2D)
                {
                    mChildView = (ChildViewBase)sender;

                    if (!mChildView.IsBeingDragged && isMouseButtonRigth)
                    {
                        // A right click first decrements mStep and then resets that step. From
                        // step 3, mStep becomes 2 and SetStepTwo clears the second to fourth
                        // points; from step 1 it becomes 0 and GoBack is called.
                        switch (--mStep)
                        {
                            case 0:
                                GoBack();
                                break;
                            case 1:
                                SetStepOne();
                                break;
                            case 2:
                                SetStepTwo();
                                break;
                            case 3:
                                SetStepThree();
                                break;
                            case 4:
                                SetStepFour();
                                break;
                        }
                    }
                    else if (mChildView.IsBeingDragged)
                        return;
                    else
                    {
                        // A left click advances only when the current step has a point, so a click
                        // without a valid pick keeps the step.
                        switch (mStep)
                        {
                            case 1:
                                if (mStartPoint != null)
                                    SetStepTwo();
                                break;
                            case 2:
                                if (mPoint2 != null)
                                    SetStepThree();
                                break;
                            case 3:
                                if (mPoint3 != null)
                                    SetStepFour();
                                break;
                            case 4:
                                // The finished angle is created with NcTree, shares
                                // partialGraphics with the start point's parent object and is
                                // added to theExtObjs with a Place undo entry. When creation
                                // returns null nothing is added, and in both cases the command
                                // restarts at step 1.
                                if (mPoint4 != null)
                                {
                                    //require r = Dreh Punkt
                                    //require a = Anfangs Punkt
                                    //require m = Mittel Punkt
                                    //require e = End Punkt
                                    Obj2DMeasureAngle measureAngle = CreateMeasureAngleObj(mStartPoint, mPoint2, mPoint3, mPoint4, mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == eAngleUnit.Grad, mMdiParent.NcTree);
                                    if (measureAngle != null)
                                    {
                                        measureAngle.partialGraphics = mStartPointParentObj2.partialGraphics;
                                        mChildView.graphics2D.theExtObjs.Add(measureAngle);

                                        // The undo entry refers to the same theExtObjs list that
                                        // the object was just added to.
                                        var undo = new Undo.UndoObj2D(measureAngle, Undo.eUndoTyp.Place, measureAngle, mChildView.graphics2D.theExtObjs);
                                        undo.text = mMdiParent.StrMan.FindStringByKey("Winkelmasz");
                                        mMdiParent.AddUndo(undo);

                                        mChildView.RefreshAll(false);
                                    }
                                    SetStepOne();
                                }
                                else
                                    SetStepOne();
                                break;
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                Globals.AddError(e1);
            }
        }
        #endregion
        #endregion
    }
}
