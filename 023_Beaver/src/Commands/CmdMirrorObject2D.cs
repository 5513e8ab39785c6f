/*
 * Mirrors the selected dimension objects of the 2D view across a line picked with two points,
 * optionally shifted along the line's normal. The mirrored clones either replace the originals or
 * are added as new objects. The constructor strips every non-dimension object from the selection
 * box list, so all later steps work on dimensions only. Clicks advance mStep. The third left click
 * builds a preview through MirrorObjects and opens a distance dialog, which feeds new offsets back
 * through RefreshPreview1. The preview list theRunningObjs is shared state: its first three
 * entries are the helper line and two arrows, followed by one clone per box object, and
 * FinishCommand depends on that order.
 */
namespace Beaver.Commands
{
    using BeaverDll;
    using BeaverDll.Common;
    using BeaverDll.View2D;
    using Beaver;
    using Beaver.Forms;
    using Beaver.Undo;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class CmdMirrorObject2D : CmdCreateObj2D
    {
        /// <summary>
        /// Offset of the mirror line along its normal, before division by mMasure; RefreshPreview1
        /// updates it, and it is reused, times 100, as the dialog's start value the next time step
        /// 3 is reached.
        /// </summary>
        double mDisplacement;

        public CmdMirrorObject2D(MDIParent parent) 
            : base(parent)
        {
            Obj2DList boxObjs = mChildView.graphics2D.TheBoxObjs;
            int cnt = boxObjs.Count;
            // Removes non-dimension entries in place; i only advances when an entry is kept,
            // because RemoveAt shifts the next entry into slot i.
            int i = 0;
            while (i != boxObjs.Count)
                if (boxObjs[i].typ != eObj2DTypes.Dimension)
                    boxObjs.RemoveAt(i);
                else
                    i++;

            // A changed count means something was dropped, so the user is told and the view is
            // repainted.
            if (cnt != boxObjs.Count)
            {
                MessageBox.Show(mMdiParent.StrMan.FindStringByKey("Msg-Mirror"), mMdiParent.StrMan.genRL.Hinweis, MessageBoxButtons.OK);
                mChildView.Repaint2D();
            }

            // With no dimensions left, the prompt texts stay unset and no status is shown.
            if (boxObjs.Count != 0)
            {
                mTextFunction = mMdiParent.StrMan.FindStringByKey("Mirror");
                mTextStep1 = mMdiParent.StrMan.genRL.Ax_Pt;
                mTextStep2 = mMdiParent.StrMan.genRL.Zweit_Pt;
                ShowCurrendStatus();
            }
        }

        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            try
            {
                if (mMouseButtonMiddle == true)
                    return;

                // Right click moves mStep back by one: landing on -1 resets the command, landing
                // on 0 runs the what-bar click handler, and landing on 1 or 2 only refreshes the
                // prompt.
                if (mMouseButtonRigth == true)
                    switch (--mStep)
                    {
                        case -1:
                            ResetCommand();
                            break;

                        case 0:
                            mMdiParent.currentWhatbar.Whatbar_Click();
                            break;

                        case 1:
                            ShowCurrendStatus();
                            break;

                        case 2:
                            ShowCurrendStatus();
                            break;
                    }
                else
                    switch (++mStep)
                    {
                        case 2:
                            ShowCurrendStatus();
                            break;

                        // Third left click: both line points are known, so the preview is built
                        // with the current offset before the dialog opens; the dialog gets the
                        // offset times 100 and passes changes back through RefreshPreview1.
                        case 3:
                            MirrorObjects(mDisplacement);
                            using (AuxLineParaDlg f = new AuxLineParaDlg(this, mDisplacement * 100, mMdiParent.StrMan.FindStringByKey("Dis-Mirror"), true))
                            {
                                f.ShowDialog();
                                if (f.isOK == true)
                                {
                                    // Yes keeps the originals and adds mirrored copies, and No
                                    // replaces them; Cancel, or a dialog not confirmed, drops back
                                    // to step 1 so the mirror line can be picked again.
                                    DialogResult res = MessageBox.Show(mMdiParent.StrMan.FindStringByKey("makeCopy"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                    if (res != DialogResult.Cancel)
                                    {
                                        FinishCommand(res == DialogResult.Yes);
                                        return;
                                    }
                                }
                                mStep = 1;
                                ShowCurrendStatus();
                            }
                            break;
                    }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (mChildView.IsBeingDragged == true || mMouseButtonRigth == true)
                    return;

                base.OnContainerMouseMove(sender, e);
                mChildView.ClearRunningObjs();

                switch (mStep)
                {
                    case 1:
                        GetRunningPoint1();
                        break;

                    case 2:
                        GetRunningPoint2();
                        // In step 2 the line from the fixed first point to the cursor is shown as
                        // the prospective mirror axis.
                        if (mP2 != null)
                            mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP1, mP2));
                        break;

                    default:
                        break;
                }

                mChildView.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void RefreshPreview1(double dis)
        {
            mDisplacement = dis;
            MirrorObjects(dis);
        }

        /// <summary>
        /// Commits the preview under a single undo entry: bCopy true adds every clone to theExtObjs
        /// as a placed object, and false swaps originals for their clones.
        /// </summary>
        void FinishCommand(bool bCopy)
        {
            try
            {
                UndoBaseObj uBase = new UndoBaseObj();

                // Drops the helper line and the two arrows that MirrorObjects puts first, leaving
                // only the clones.
                mChildView.graphics2D.theRunningObjs.RemoveAt(0);
                mChildView.graphics2D.theRunningObjs.RemoveAt(0);
                mChildView.graphics2D.theRunningObjs.RemoveAt(0);

                if (bCopy == true)
                    foreach (Obj2D obj in mChildView.graphics2D.theRunningObjs)
                    {
                        uBase.AddPartial(new UndoObj2D(null, eUndoTyp.Place, obj, mChildView.graphics2D.theExtObjs));
                        mChildView.graphics2D.theExtObjs.Add(obj);
                    }
                else
                {
                    int i = 0;
                    Obj2D o;
                    foreach (Obj2D obj in mChildView.graphics2D.TheBoxObjs)
                        if (obj.mFilterNumber != (int)eObjFilter.View2D_SolBruecke)
                        {
                            o = mChildView.graphics2D.theRunningObjs[i++];
                            uBase.AddPartial(new UndoObj2D(obj, eUndoTyp.Replace, o, mChildView.graphics2D.thePartialObjs.Replace(obj, o)));
                        }
                        else
                            i++;
                }
                mMdiParent.AddUndo(uBase);
                mMdiParent.currentWhatbar.Whatbar_Click();
                mChildView.RefreshAll(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        void MirrorObjects(double dis)
        {
            // Unit normal of the line P1 to P2: the direction (dx, dy) turned by 90 degrees to
            // (-dy, dx).
            VecXY Y = VecXY.Normalize(mP1.Y - mP2.Y, mP2.X - mP1.X);
            // d is twice the signed distance from the origin to the shifted mirror line, which
            // lies dis/mMasure further along Y than the picked line.
            double d = 2 * (VecXY.Dot(mP1, Y) + dis / mGraphic.mMasure);
            // Reflection I - 2·Y·Yᵀ plus the translation d·Y. Example: P1 (0,0) and P2 (1,0) give
            // Y (0,1) and the matrix (1, 0, 0, -1, 0, d), so y becomes d - y, a reflection about y
            // = d/2 = dis/mMasure.
            Matrix32 m = new Matrix32(1 - 2 * Y.X * Y.X, -2 * Y.X * Y.Y,
                                                    -2 * Y.X * Y.Y, 1 - 2 * Y.Y * Y.Y,
                                                    d * Y.X, d * Y.Y);
            mChildView.ClearRunningObjs();
            mChildView.graphics2D.theRunningObjs.Add(new Line2D(mP1, mP2));
            // Red arrows from both line points show the size and direction of the offset.
            mChildView.graphics2D.theRunningObjs.Add(new Obj2DArrow(mP1, mP1 + Y * (dis / mGraphic.mMasure), Color.Red));
            mChildView.graphics2D.theRunningObjs.Add(new Obj2DArrow(mP2, mP2 + Y * (dis / mGraphic.mMasure), Color.Red));
            foreach (Obj2D obj in mChildView.graphics2D.TheBoxObjs)
                if (obj.typ == eObj2DTypes.Dimension)
                    mChildView.graphics2D.theRunningObjs.Add(obj.GetTransformedClone(m));
            mChildView.RefreshRunnings();
        }

    }//Class
}
