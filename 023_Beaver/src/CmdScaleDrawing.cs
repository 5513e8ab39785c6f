/*
 * Holds two 2D scaling commands. CmdScaleDrawing changes the measure of the current partial
 * graphic through a dialog, previewing the drawing box scaled about its lower-left corner. On
 * confirmation it transforms every partial layer and adjusts the graphic's transformation matrices
 * so that this corner stays in place. CmdScaleImage2D rescales one image in one of two ways:
 * dragging a corner while the opposite corner stays fixed, or drawing a reference line and
 * entering a new length while one corner stays fixed. Only the image command records an undo
 * entry, a Replace of the selected object with the scaled image.
 */
using System;
using System.Windows.Forms;

using BeaverDll.View2D;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using Beaver.Forms;
using Beaver.Undo;

namespace Beaver
{
    namespace Commands
    {
        public class CmdScaleDrawing : CmdCreateObj2D
        {
            /// <summary>
            /// The drawing box taken at construction; every preview is derived from this box, never
            /// from the previous preview.
            /// </summary>
            BeaverDll.View2D.Rect2D mPrevBox;

            public CmdScaleDrawing(MDIParent parent)
                : base(parent)
            {
                mGraphic = mChildView.graphics2D[mChildView.PartialItem];
                mPrevBox = mChildView.graphics2D.GetDrawingBox(mGraphic, false);
                mChildView.graphics2D.theRunningObjs.Add(mPrevBox);
                mChildView.RefreshRunnings();
                // The lower-left corner of the box (centre minus half the width and height), used
                // as the fixed point of the scaling.
                mP1 = new VecXY(mPrevBox.mCenter.X - mPrevBox.mWidth * 0.5, mPrevBox.mCenter.Y - mPrevBox.mHeight * 0.5);

                // The modal dialog opens from the constructor, so the whole command completes
                // before the constructor returns.
                ShowParamDlg();
            }

            public override void RefreshPreview1(double scal)
            {
                try
                {
                    // The factor comes from the current measure and the given value; for example,
                    // mMasure 1 and scal 0.02 give 1 / 2 = 0.5.
                    double scale = mGraphic.mMasure / (scal * 100);
                    mMatrix = BeaverDll.Common.Matrix43.Scal(scale, scale, scale);
                    // The origin mP1 * (1 - scale) keeps mP1 fixed: p maps to scale * p + (1 -
                    // scale) * mP1, so mP1 maps to itself.
                    mMatrix.SetOrigin(mP1 * (1 - scale));

                    // Each preview replaces index 0 with a transform of the original box, so
                    // repeated calls do not compound the factor.
                    mChildView.graphics2D.theRunningObjs[0] = ((Obj2D)mPrevBox).TransCoordinates(mMatrix, null);
                    mChildView.RefreshRunnings();
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }

            private void ShowParamDlg()
            {
                try
                {
                    // The layers below are transformed with mMatrix, which this class sets only in
                    // RefreshPreview1.
                    AuxLineParaDlg pDlg = new AuxLineParaDlg(this, mGraphic.mMasure, mMdiParent.StrMan.FindStringByKey("Maszstab"), false);
                    pDlg.ShowDialog(mMdiParent.ActiveChild);
                    if (pDlg.isOK)
                    {
                        PartialObjects objs = mChildView.graphics2D.thePartialObjs;
                        for (int i = 0; i != objs.Count; ++i)
                        {
                            objs[i] = objs[i].GetTransformedLayer(mMatrix, null);
                        }
                        if (mGraphic.mObjs2D != null)
                        {
                            if (mGraphic.mObjs2D.Count != 0)
                            {
                                // The model matrix is scaled by the ratio of old to new measure;
                                // for example, 0.5 to 1.0 gives 0.5. Its translation is zeroed
                                // first so that only the linear part is multiplied.
                                double scale = mGraphic.mMasure / pDlg.mDistance;
                                mGraphic.mTransMatrix.SetOrigin(0, 0, 0);
                                mGraphic.mTransMatrix *= Matrix43.Scal(scale, scale, scale);
                                // For the new translation, mP1 is mapped back through the
                                // still-old inverse and forward through the new matrix, and the
                                // difference puts it back on mP1. The inverse is recomputed only
                                // after this.
                                mGraphic.mTransMatrix.SetOrigin(mP1 - mGraphic.mTransMatrix.MultPoint2(mGraphic.mTransMatrixInv.MultPoint2(mP1)));
                                mGraphic.mTransMatrixInv = Matrix43.Invert0(mGraphic.mTransMatrix);
                            }
                        }
                        // The new measure is stored after the matrix step, because that step needs
                        // the old value.
                        mGraphic.mMasure = pDlg.mDistance;
                        mChildView.graphics2D.SetCurrentLayer();
                    }
                    // The view refreshes whether or not the dialog was confirmed.
                    mChildView.RefreshAll(false);
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }
        }

        public class CmdScaleImage2D : CmdCreateObj2D
        {
            /// <summary>
            /// Only read here; every scaled preview is a new Image2D built from its values.
            /// </summary>
            private Image2D mImage;
            /// <summary>
            /// After SetVariaPoint, the vector from the fixed opposite corner to the dragged
            /// corner.
            /// </summary>
            private VecXY mP0;

            /// <summary>
            /// False means free scaling by dragging and true means scaling by reference length; the
            /// toolbar buttons switch it.
            /// </summary>
            private bool mbRefLen;

            public CmdScaleImage2D(MDIParent parent, BeaverDll.View2D.Image2D image)
                : base(parent)
            {
                mTextFunction = mMdiParent.StrMan.FindStringByKey("Skal-Frei");
                mTextStep1 = mMdiParent.StrMan.sel.Anf_Pt_Sel;
                mTextStep2 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
                ShowCurrendStatus();

                // The first button clears the how-bar and starts checked, which matches the free
                // mode that mbRefLen = false selects.
                AddToolBarButton(mMdiParent.StrMan.FindStringByKey("Skal-Frei"), "Images.MovePolyEdge.ico", true, false);
                AddToolBarButton(mMdiParent.StrMan.FindStringByKey("Skal-RefLae"), "Images.AuxLine2P.ico", false, true);

                Globals.mPickCenterpoint = false;
                mImage = image;
            }

            public override void OnContainerClick(object sender, EventArgs e)
            {
                try
                {
                    if (mMouseButtonRigth == true)
                    {
                        // Stepping back to 0 ends the command, and stepping back to 1 drops the
                        // preview and waits for a new first point.
                        switch (--mStep)
                        {
                            case 0:
                                mMdiParent.currentWhatbar.Whatbar_Click();
                                break;
                            case 1:
                                mChildView.ClearRunningObjs();
                                mChildView.RefreshRunnings();
                                ShowCurrendStatus();
                                break;
                        }
                        return;
                    }

                    switch (++mStep)
                    {
                        // On the click that raises the step to 2, free mode snaps the first point
                        // to the nearest image corner; reference mode keeps it as the line start.
                        case 2:
                            if (mbRefLen == false)
                            {
                                SetVariaPoint();
                            }
                            ShowCurrendStatus();
                            break;
                        // The click that raises the step to 3 opens the length dialog in reference
                        // mode, or commits the dragged preview in free mode.
                        case 3:
                            if (mbRefLen == true)
                            {
                                ShowParamsDialog();
                            }
                            else
                            {
                                FinishCommand();
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }

            public override void OnContainerMouseMove(Object sender, MouseEventArgs e)
            {
                try
                {
                    base.OnContainerMouseMove(sender, e);
                    mChildView.ClearRunningObjs();
                    if (mStep == 1)
                    {
                        GetRunningPoint1();
                    }
                    else
                    {
                        GetRunningPoint2();

                        // In reference mode the preview is only the line from the start point to
                        // the cursor.
                        if (mbRefLen == true)
                        {
                            mChildView.ClearRunningObjs();
                            mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP1, mP2));
                        }
                        else
                        {
                            ScaleImage();
                        }

                    }
                    mChildView.RefreshRunnings();
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }
            }

            private void FinishCommand()
            {
                // TheBoxObjs[0] is replaced by theRunningObjs[0] in the partial objects, and the
                // undo keeps both along with the container that Replace returns. Both scaling
                // paths leave the scaled image at index 0 of the running objects.
                D2DMultyGraphics graphics = mChildView.graphics2D;
                //Undoing
                UndoBaseObj mUndoObj = new UndoBaseObj();
                mUndoObj.AddPartial(new UndoObj2D(graphics.TheBoxObjs[0],
                    eUndoTyp.Replace, graphics.theRunningObjs[0],
                    graphics.thePartialObjs.Replace(graphics.TheBoxObjs[0], graphics.theRunningObjs[0])));
                mMdiParent.AddUndo(mUndoObj);

                mMdiParent.currentWhatbar.Whatbar_Click();
                mChildView.RefreshAll(false);
            }

            private void SetVariaPoint()
            {
                // With this cf, w and h are half the image extent, so mPos is the centre and the
                // corners are mPos ± (w, h).
                double cf = mImage.mFac / 2541.045 * 0.5;
                double w = mImage.mImg.Width * cf;
                double h = mImage.mImg.Height * cf;

                // The search starts with the (-w, -h) corner, and a later corner wins only if it
                // is strictly closer, so ties keep the earlier one. In each case mP0 holds the
                // corner diagonally opposite the nearest one.
                VecXY near = new VecXY(mImage.mPos.X - w, mImage.mPos.Y - h);
                double miDist = mP1.GetDistanceTo(near);
                mP0 = new VecXY(mImage.mPos.X + w, mImage.mPos.Y + h);

                VecXY test = new VecXY(mImage.mPos.X + w, mImage.mPos.Y - h);
                double tDist = mP1.GetDistanceTo(test);
                if (tDist < miDist)
                {
                    miDist = tDist;
                    near = test;
                    mP0 = new VecXY(mImage.mPos.X - w, mImage.mPos.Y + h);
                }
                test = new VecXY(mImage.mPos.X + w, mImage.mPos.Y + h);
                tDist = mP1.GetDistanceTo(test);
                if (tDist < miDist)
                {
                    miDist = tDist;
                    near = test;
                    mP0 = new VecXY(mImage.mPos.X - w, mImage.mPos.Y - h);
                }
                test = new VecXY(mImage.mPos.X - w, mImage.mPos.Y + h);
                tDist = mP1.GetDistanceTo(test);
                if (tDist < miDist)
                {
                    miDist = tDist;
                    near = test;
                    mP0 = new VecXY(mImage.mPos.X + w, mImage.mPos.Y - h);
                }
                // mP1 snaps to the nearest corner, and mP0 becomes the vector from the opposite
                // corner to it. For example, centre (0, 0), w 2, h 1 and a click at (1.8, 0.9)
                // give mP1 (2, 1) and mP0 (4, 2).
                mP1 = near;
                mP0 = mP1 - mP0;
            }

            private void ScaleImage()
            {
                // A scaled copy is built on each mouse move, and mImage keeps its original values.
                Image2D image = new Image2D(mImage.mPartialRef, mImage.mImg, mImage.mPos, mImage.mPath, mImage.mFac);
                double chgX = mP2.X - mP1.X;
                double chgY = mP2.Y - mP1.Y;

                // The larger drag component decides the scaling: the factor grows by that
                // component over the same component of mP0. The centre moves by half the change,
                // so the opposite corner stays fixed. For example, mP0 (4, 2) and a drag of 2 in X
                // give factor × 1.5 and a centre shift of (1, 0.5).
                if (Math.Abs(chgX) > Math.Abs(chgY))
                {
                    image.mFac = mImage.mFac * (1 + chgX / mP0.X);
                    image.mPos = new VecXY(mImage.mPos.X + chgX * 0.5, mImage.mPos.Y + chgX * 0.5 * mP0.Y / mP0.X);
                }
                else
                {
                    image.mFac = mImage.mFac * (1 + chgY / mP0.Y);
                    image.mPos = new VecXY(mImage.mPos.X + chgY * 0.5 * mP0.X / mP0.Y, mImage.mPos.Y + chgY * 0.5);
                }
                // Inserted at index 0 so FinishCommand finds the image there.
                mChildView.graphics2D.theRunningObjs.Insert(0, image);
            }

            private void ScaleImage(double s)
            {
                // Times the image size, cf gives half the growth, so the centre moves by half the
                // added width and height and the (-w, -h) corner stays fixed; for example, s = 2
                // moves the centre by w and h.
                double cf = mImage.mFac / 2541.045 * 0.5 * (s - 1);
                Image2D image = new Image2D(mImage.mPartialRef, mImage.mImg, mImage.mPos, mImage.mPath, mImage.mFac);

                image.mFac = mImage.mFac * s;
                image.mPos = new VecXY(mImage.mPos.X + mImage.mImg.Width * cf, mImage.mPos.Y + mImage.mImg.Height * cf);
                // The running objects are cleared so the scaled image is the only one, at index 0.
                mChildView.graphics2D.theRunningObjs.Clear();
                mChildView.graphics2D.theRunningObjs.Add(image);
            }

            private void ShowParamsDialog()
            {
                Line2D line = (Line2D)mChildView.graphics2D.theRunningObjs[0];
                // The line length is the distance times mMasure times 100, passed as both the old
                // and the new value.
                double newLen = line.mP1.GetDistanceTo(line.mP2) * mGraphic.mMasure * 100;
                double oldLen = newLen;
                using (AuxLineParaDlg fDlg = new AuxLineParaDlg(this, oldLen, newLen,
                    mMdiParent.StrMan.FindStringByKey("NewLen"), mMdiParent.StrMan.FindStringByKey("CurLen"), DoubleEdit.eMeasureTyp.sizeMM))
                {
                    fDlg.SetDoubleBoxInactive(1);
                    fDlg.ShowDialog();
                    if (fDlg.isOK == true)
                    {
                        // The factor is the ratio of the two dialog values, so 150 over 100 scales
                        // by 1.5; cancelling goes back through SetStep1 instead.
                        ScaleImage(fDlg.mDistance / fDlg.mDistance2);
                        FinishCommand();
                    }
                    else
                    {
                        SetStep1();
                    }
                }
            }

            private void AddToolBarButton(string text, string imgPath, bool clearBar, bool lastItem)
            {
                ButtonItem button = new ButtonItem(text);
                // The icon is loaded from a resource relative to MDIParent and resized to the
                // project's button size.
                button.Image = new System.Drawing.Bitmap(new System.Drawing.Bitmap(typeof(MDIParent), imgPath),
                    mMdiParent.mProject.defaultValues.ButtonSize);
                button.Size = button.ImageFixedSize = mMdiParent.mProject.defaultValues.ButtonSize;
                button.Click += new EventHandler(ButtonItem_Click);
                mMdiParent.sTooltip.SetSuperTooltip(button, new SuperTooltipInfo(text, "", "", null, null, eTooltipColor.System));
                mMdiParent.addToHowBar(button, clearBar, lastItem);

                // The clearBar flag also sets the initial check state, so only the first button
                // the constructor adds starts checked.
                button.Checked = clearBar;
            }

            private void ButtonItem_Click(object sender, EventArgs e)
            {
                // Switching mode restarts at step 1; the two buttons are told apart by comparing
                // the sender with how-bar items 0 and 1.
                mStep = 1;
                ButtonItem item = (ButtonItem)sender;
                item.Checked = true;
                if (item == mMdiParent.howToolbar.Items[0])
                {
                    ((ButtonItem)mMdiParent.howToolbar.Items[1]).Checked = false;
                    mTextStep1 = mMdiParent.StrMan.sel.Anf_Pt_Sel;
                    mTextStep2 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
                    mbRefLen = false;
                }
                else
                {
                    ((ButtonItem)mMdiParent.howToolbar.Items[0]).Checked = false;
                    mTextStep1 = mMdiParent.StrMan.com.Start_Pt_Set;
                    mTextStep2 = mMdiParent.StrMan.com.End_Pt_Set;
                    mbRefLen = true;
                }
                // Picking stays enabled only in free mode.
                Globals.mPickEnable = !mbRefLen;
                mTextFunction = item.Name;
                ShowCurrendStatus();
            }
        }
    }
}
