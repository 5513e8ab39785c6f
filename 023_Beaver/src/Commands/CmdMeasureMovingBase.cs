/*
 * Runs the shared selection cycle for commands that act on picked 2D objects, measurement chains
 * in particular. Step one picks components, and step two is left to derived classes through
 * SetStep2. OnCmdComeBack routes clicks: a right click moves mStep back and a left click moves it
 * on. SetStep1 either restarts the cycle or, when the command was started past step one, carries
 * on from the existing selection. CreateObj2DBufferAndCheckTheObjs turns mSelObjs into the 2D
 * objects in mSelObjs2D and sets two flags that derived commands can test.
 */
namespace Beaver.Commands
{
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View2D;
    using BeaverDll.View3D.XModel;
    using System;
    using System.Windows.Forms;

    public class CmdMeasureMovingBase : CmdMdiBase
    {
        /// <summary>
        /// True when every selected measurement chain runs along the same line direction, ignoring
        /// sign; set by CreateObj2DBufferAndCheckTheObjs.
        /// </summary>
        protected bool mMeasureLinesInSameDirection;
        public MObjCollection mSelObjs;
        /// <summary>
        /// Holds the Obj2D found in the mTag of each entry of mSelObjs; it is cleared and rebuilt
        /// on each call of CreateObj2DBufferAndCheckTheObjs.
        /// </summary>
        public Obj2DList mSelObjs2D;
        /// <summary>
        /// The step the command was started at; a value above 1 sends SetStep1, and a left click
        /// with a selection, into the start-step path instead of resetting to step one.
        /// </summary>
        protected int mStartStep;
        /// <summary>
        /// True when the selection holds a 2D object that is not a measurement chain; it starts
        /// true and is reset to false at each rebuild of mSelObjs2D.
        /// </summary>
        protected bool mOtherObj2Dselected;

        public CmdMeasureMovingBase(MDIParent parent)
            : base(parent)
        {
            mSelObjs = new MObjCollection();
            mSelObjs2D = new Obj2DList();
            mStartStep = 1;
            mOtherObj2Dselected = true;
        }

        /// <summary>
        /// Same as the other constructor, but it keeps iStartStep so a derived command can start
        /// past step one.
        /// </summary>
        public CmdMeasureMovingBase(MDIParent parent, int iStartStep)
            : base(parent)
        {
            mSelObjs = new MObjCollection();
            mSelObjs2D = new Obj2DList();
            mStartStep = 1;
            mOtherObj2Dselected = true;
            mStartStep = iStartStep;
        }

        protected virtual void SetStep1()
        {
            // Started past step one: with no selection, the first model-cache box (if any) becomes
            // the selection and step two follows; with a selection, the current whatbar's
            // Whatbar_Click is called.
            if (mStartStep > 1)
            {
                if (mSelObjs.Count == 0)
                {
                    if (mMdiParent.D3DModelCache.boxCollection.Count != 0)
                    {
                        mSelObjs.Add(mMdiParent.D3DModelCache.boxCollection[0]);
                    }
                    SetStep2();
                }
                else
                {
                    mMdiParent.currentWhatbar.Whatbar_Click();
                }
            }
            else
            {
                // Normal restart: back to step one with an empty selection, one-click component
                // picking and the un-pick filter removed.
                mStep = 1;
                ShowCurrendStatus();
                mSelObjs.Clear();
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Component, 1);
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            }
        }

        /// <summary>
        /// Hook for derived commands, called once a selection has been made.
        /// </summary>
        protected virtual void SetStep2()
        {
        }

        protected void CreateObj2DBufferAndCheckTheObjs()
        {
            // Without a parent nothing is rebuilt, so mSelObjs2D and both flags keep their
            // previous values.
            if (mMdiParent == null)
            {
                return;
            }
            mSelObjs2D.Clear();
            VecXY firstDir = null;
            mMeasureLinesInSameDirection = true;
            mOtherObj2Dselected = false;
            if (mSelObjs.Count > 0)
            {
                foreach (MBaseObj mObj in mSelObjs)
                {
                    // Entries whose mTag is not an Obj2D are skipped and change neither flag.
                    Obj2D mTag = mObj.mTag as Obj2D;
                    if (mTag != null)
                    {
                        mSelObjs2D.Add(mTag);
                        if (mTag is Obj2DMeasurementChain)
                        {
                            Obj2DMeasurementChain obj = (Obj2DMeasurementChain)mTag;
                            // The first chain sets the reference direction, and each later chain
                            // is compared to it. Example: (1,0) and (-1,0) both become (1,0) and
                            // match, while (1,0) against (0,1) differs by about 1.414, which is
                            // above 0.001, so the flag turns false.
                            if (null == firstDir)
                            {
                                firstDir = VecXYAbsolute(VecXY.Normalize(obj.mViewLine.Dir));
                            }
                            else if ((VecXYAbsolute(VecXY.Normalize(obj.mViewLine.Dir)) - firstDir).Length() > 0.001)
                            {
                                mMeasureLinesInSameDirection = false;
                            }
                        }
                        else
                        {
                            mOtherObj2Dselected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new VecXY from the input and makes its X and Y absolute, so directions that
        /// differ only in sign compare equal.
        /// </summary>
        private VecXY VecXYAbsolute(VecXY pointXY)
        {
            VecXY buffer = new VecXY(pointXY);
            buffer.X = Math.Abs(buffer.X);
            buffer.Y = Math.Abs(buffer.Y);
            return buffer;
        }

        protected void GoBack()
        {
            // Clears boxes and running objects, redraws, then lets the parent step one command
            // back for the current child view.
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                mChildView = sender;
                // Clicks that arrive while the view is being dragged are ignored.
                if (!sender.IsBeingDragged)
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        // A right click moves one step back: reaching 0 clears the parent's
                        // command list and reaching 1 restarts step one; any other result only
                        // leaves mStep lowered.
                        switch (--mStep)
                        {
                            case 0:
                                mMdiParent.CommandsClear(true);
                                return;

                            case 1:
                                SetStep1();
                                return;
                        }
                    }
                    else
                    {
                        mCurrentTreeID = cmdArgs.currentTreeID;
                        // With a selection already present, a left click either calls the whatbar
                        // (later start step) or restarts step one, and nothing else runs.
                        if (mSelObjs.Count != 0)
                        {
                            if (mStartStep > 1)
                                mMdiParent.currentWhatbar.Whatbar_Click();
                            else
                                SetStep1();
                            return;
                        }
                        if (mStep == 1)
                        {
                            mSelObjs.Clear();
                            // If a 2D object other than the two dimension types is under the
                            // cursor, the first model-cache box becomes the selection; otherwise
                            // CmdCopyComponents.CreateSelObjBuffer fills it.
                            if (cmdArgs.currentObj2D != null && cmdArgs.currentObj2D.typ != eObj2DTypes.OBJDIMENSIONNAMED
                                && cmdArgs.currentObj2D.typ != eObj2DTypes.OBJDIMENSIONPROPERTIES)
                            {
                                mSelObjs.Add(mMdiParent.D3DModelCache.boxCollection[0]);
                            }
                            else
                            {
                                CmdCopyComponents.CreateSelObjBuffer(mMdiParent, ref mSelObjs, false);
                            }
                            SetStep2();
                        }
                        else if (mStep == 2)
                        {
                            // The model-cache box collection is emptied and refilled with clones
                            // of the selected objects. The 2D buffer and flags are then rebuilt
                            // before the cycle restarts.
                            MObjCollection mTarget = mMdiParent.D3DModelCache.boxCollection;
                            mTarget.Clear();
                            foreach (MBaseObj mObj in mSelObjs)
                            {
                                mTarget.Add(mObj.Clone());
                            }
                            CreateObj2DBufferAndCheckTheObjs();
                            SetStep1();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception is recorded through Globals.AddError and does not leave the
                // handler.
                Globals.AddError(err);
            }
        }

        public override void OnContainerKeyUp(object sender, KeyEventArgs e)
        {
            // F3 replaces the pick filter with the one returned by GetPickFilterFromDlg, which is
            // given the current filter.
            if (e.KeyCode == Keys.F3)
                mMdiParent.D3DModelCache.mParameter.mPickFilter = GetPickFilterFromDlg(mMdiParent.D3DModelCache.mParameter.mPickFilter, true, true, true, true, true, true);
        }
    }
}
