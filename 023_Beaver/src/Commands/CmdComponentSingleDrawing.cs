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
    /// <summary>
    /// Opens a 2D drawing window for each selected component; after one click the command ends.
    /// </summary>
    public class CmdComponentSingleDrawing : CmdMdiBase
    {
        #region Konstruktoren
        public CmdComponentSingleDrawing(MDIParent parent)
            : base(parent)
        {
            if (eg == null)
            {
                return;
            }

            this.mTextFunction = eg.StrMan.com.BauT_Zei_Erst;
            this.mTextStep1 = eg.StrMan.sel.BauT_Sel;
            SetStepOne();
        }
        #endregion
        #region Hilfsfunktionen
        public void SetStepOne()
        {
            if (eg == null)
                return;
            eg.view.ClearBoxes();
            eg.view.ClearRunningObjs();
            eg.view.RefreshBoxes();

            this.mStep = 1;
            ShowCurrendStatus();

            
            eg.D3DModelCache.mParameter.mPickTyp = ePickTypes.NodeFilter | ePickTypes.RayArrow;
            HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Strich);

            eg.D3DModelCache.mParameter.mPickFilter = null;
            eg.D3DModelCache.mParameter.mUnPickFilter = new intCollection();
            eg.D3DModelCache.mParameter.mUnPickFilter.Add((int)TreeCNCBaseObjTyps.NotDefinedElement);
            eg.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCBaseObjTyps.CutRD_Dir);
            eg.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCBaseObjTyps.CutRD_Fac);
            eg.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCBaseObjTyps.W_BorderBlock);
            // Raw type ids are excluded from picking here along with the named types.
            eg.D3DModelCache.mParameter.mUnPickFilter.Add(80699);
            eg.D3DModelCache.mParameter.mUnPickFilter.Add(44000);
            eg.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCTreeTypes.Machine);
            eg.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCTreeTypes.Plattenlaminet);
            eg.D3DModelCache.mParameter.mUnPickFilter.Add((int) TreeCNCTreeTypes.JoinedDXFPanel);
            for (int ii = (int) TreeCNCBaseObjTyps.Text; ii != (int) TreeCNCBaseObjTyps.Text + 58; ii++)
                eg.D3DModelCache.mParameter.mUnPickFilter.Add(ii);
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
                            (eg.D3DModelCache.boxCollection.Count) > 0)
                        {
                            List<int> list = new List<int>();
                            foreach(MBaseObj obj in eg.D3DModelCache.boxCollection)
                                list.Add(obj.mTreeID);
                            if (list.Count == 0 && cmdArgs.currentTreeID > 0)
                                list.Add(cmdArgs.currentTreeID);
                            for (int ii = 0; ii < list.Count; ii++)
                            #region Ansicht öffnen
                            {
                                ChildViewName csurf1 = new ChildViewName(this.Mdi, false,eViewTypes.SingleComponent, null, list[ii]);
                                VisualAngles angle = sender.GetVisualAngles();
                                if (sender is ChildView3D)
                                {
                                    // View angles from a 3D view are turned into degrees rounded
                                    // to three places, Z with flipped sign, and kept within ±360.
                                    // For example rotZ = -π/2 gives 90.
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
                                ChildSingleCompDrawing2D lcsurf = new ChildSingleCompDrawing2D(list[ii],
                                    0, angle, eg.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == eAngleUnit.Degree);
                                lcsurf.printManager = eg.project.PrinterDefaults.Clone();

                                csurf1.miCompoID = list[ii];
                                // With one component the user may cancel the naming dialog, and
                                // then no window opens. With more than one, names are set
                                // automatically with a running number so they stay unique.
                                if (list.Count == 1)
                                {
                                    if (!csurf1.SetWindowName(lcsurf.printManager))
                                        continue;
                                }
                                else
                                {
                                    csurf1.SetWindowName(lcsurf.printManager, true, false);
                                    csurf1.WindowName = eg.IncreaseWindowMenuItemCount().ToString() + " : " + csurf1.WindowName;
                                }
                                lcsurf.SetViewInfo(null, (int)eMViews.Alles, csurf1.mViewInfo.viewCaption);
                                eg.AddChild(lcsurf, true);
                                Mdi.ShowDialogInMenu(csurf1.WindowName);
                                lcsurf.Text = csurf1.WindowName;
                                lcsurf.mViewNumber = csurf1.ViewNumber;
                                Mdi.ChangeName();
                            }
                            #endregion
                        }
                    }

                    eg.view.ClearBoxes();
                    eg.view.RefreshBoxes();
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
