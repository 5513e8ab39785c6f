/*
 * Opens a 2D single-component drawing window for each selected component and then ends the
 * command. SetStepOne sets up click selection with an unpick list. OnCmdComeBack gathers tree ids
 * from the selection boxes, or takes the clicked id when there are none. It then creates, names
 * and registers one ChildSingleCompDrawing2D per id, converting a 3D sender's view angles to
 * degrees first. Every non-drag click, left or right, ends by clearing the boxes and stepping the
 * command back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DoubleEdit;

using Beaver.Buttons;
using Beaver.Intern.Views;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverDll;

namespace Beaver.Commands
{
    public class CmdComponentSingleDrawing : CmdMdiBase
    {
        #region Konstruktoren
        public CmdComponentSingleDrawing(MDIParent parent)
            : base(parent)
        {
            if (mMdiParent == null)
            {
                return;
            }

            this.mTextFunction = mMdiParent.StrMan.com.BauT_Zei_Erst;
            this.mTextStep1 = mMdiParent.StrMan.sel.BauT_Sel;
            SetStepOne();
        }
        #endregion
        #region Hilfsfunktionen
        public void SetStepOne()
        {
            if (mMdiParent == null)
                return;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();

            this.mStep = 1;
            ShowCurrendStatus();

            
            // Only an unpick list is set here, and mPickFilter is cleared.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.NodeFilter | ePickTypes.RayArrow;
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Strich);

            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            // The unpickable types are several named types, the literal ids 80699 and 44000, the
            // Machine, Plattenlaminet and JoinedDXFPanel tree types, and the 58 ids from Text to
            // Text + 57.
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int)TreeCNCBaseObjTyps.NotDefinedElement);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCBaseObjTyps.CutRD_Dir);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCBaseObjTyps.CutRD_Fac);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCBaseObjTyps.W_BorderBlock);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(80699);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(44000);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCTreeTypes.Machine);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCTreeTypes.Plattenlaminet);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCTreeTypes.JoinedDXFPanel);
            for (int ii = (int) TreeCNCBaseObjTyps.Text; ii != (int) TreeCNCBaseObjTyps.Text + 58; ii++)
                mMdiParent.D3DModelCache.mParameter.mUnPickFilter.Add(ii);
        }

        #endregion
        #region OnMouseClickLeft

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (!sender.IsBeingDragged)
                {
                    if (!cmdArgs.isMouseButtonRigth)
                    {
                        // A click on a component, or boxes already collected, both lead to
                        // drawings. The collected boxes are used; the clicked id is used
                        // only when no boxes are collected.
                        if (cmdArgs.currentTreeID > 0 ||
                            (mMdiParent.D3DModelCache.boxCollection.Count) > 0)
                        {
                            List<int> list = new List<int>();
                            foreach(MBaseObj obj in mMdiParent.D3DModelCache.boxCollection)
                                list.Add(obj.mTreeID);
                            if (list.Count == 0 && cmdArgs.currentTreeID > 0)
                                list.Add(cmdArgs.currentTreeID);
                            for (int ii = 0; ii < list.Count; ii++)
                            #region Ansicht öffnen
                            {
                                // csurf1 only supplies the window name, view number and caption;
                                // the drawing itself is lcsurf.
                                ChildViewName csurf1 = new ChildViewName(this.Mdi, false,eViewTypes.SingleComponent, null, list[ii]);
                                VisualAngles angle = sender.GetVisualAngles();
                                if (sender is ChildView3D)
                                {
                                    // For a 3D sender the angles go from radians to degrees, with
                                    // rotZ's sign flipped, then are rounded to three decimals and
                                    // wrapped into -360..360. Example: rotZ = -7 rad gives 401.07,
                                    // which one subtraction brings to 41.07. Other senders pass
                                    // their angles unchanged.
                                    double dRotz = Math.Round(angle.rotZ * -180 / Math.PI, 3);
                                    double dRotx = Math.Round(angle.rotX * 180 / Math.PI, 3);
                                    while (dRotz > 360.0)
                                        dRotz -= 360.0;
                                    while (dRotz < -360.0)
                                        dRotz += 360.0;
                                    while (dRotx > 360.0)
                                        dRotx -= 360.0;
                                    while (dRotx < -360.0)
                                        dRotx += 360.0;
                                    angle = new VisualAngles(dRotx, dRotz);
                                }
                                // The last argument is true when the project's angle unit is
                                // degrees.
                                ChildSingleCompDrawing2D lcsurf = new ChildSingleCompDrawing2D(list[ii],
                                    0, angle, mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == eAngleUnit.Degree);
                                // Each window gets its own clone of the project's printer
                                // defaults.
                                lcsurf.printManager = mMdiParent.project.PrinterDefaults.Clone();

                                csurf1.miCompoID = list[ii];
                                // A single drawing is skipped when SetWindowName returns false.
                                // With several drawings the name is set with fixed flags and
                                // prefixed with a running counter, as in "3 : name".
                                if (list.Count == 1)
                                {
                                    if (!csurf1.SetWindowName(lcsurf.printManager))
                                        continue;
                                }
                                else
                                {
                                    csurf1.SetWindowName(lcsurf.printManager, true, false);
                                    csurf1.WindowName = mMdiParent.IncreaseWindowMenuItemCount().ToString() + " : " + csurf1.WindowName;
                                }
                                lcsurf.SetViewInfo(null, (int)eMViews.Alles, csurf1.mViewInfo.viewCaption);
                                mMdiParent.AddChild(lcsurf, true);
                                Mdi.ShowDialogInMenu(csurf1.WindowName);
                                lcsurf.Text = csurf1.WindowName;
                                lcsurf.mViewNumber = csurf1.ViewNumber;
                                Mdi.ChangeName();
                            }
                            #endregion
                        }
                    }

                    // Reached on any non-drag click, so the command ends after one round of
                    // drawings or after a right click.
                    mMdiParent.view.ClearBoxes();
                    mMdiParent.view.RefreshBoxes();
                    Mdi.SetOneCommandBack(sender);
                }       
            }
            catch (Exception lException)
            {
                Globals.AddError(lException);
            }
        }
        #endregion
    }
}
