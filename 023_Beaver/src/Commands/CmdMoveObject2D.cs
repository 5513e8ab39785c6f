/*
 * Moves or copies the selected box objects in the 2D view by a vector picked as a start point and
 * a target point, then edited in a placement dialog. While the target is picked, mouse moves
 * preview translated clones. FinishCommand opens CopyComponentPlacingXYZDlg, which adjusts the X
 * and Y offset and the copy count through the RefreshPreview callbacks, all of which rebuild
 * theRunningObjs through ShowRunningObjs. The preview list holds whole sets of clones, one per box
 * object in box order, and the commit step relies on that layout.
 */
namespace Beaver.Commands
{
    using BeaverDll.Common;
    using BeaverDll.View2D;
    using BeaverDll;
    using Beaver;
    using Beaver.Forms;
    using Beaver.Undo;
    using System;
    using System.Windows.Forms;

    public class CmdMoveObject2D : CmdCreateObj2D
    {
        /// <summary>
        /// Offset applied per copy, in the coordinates of mP1 and mP2; the preview callbacks
        /// overwrite its components.
        /// </summary>
        private VecXY mVec;
        /// <summary>
        /// True adds the clones as new objects and allows several copies; false replaces the
        /// originals with the first set.
        /// </summary>
        private bool mbCopy;

        public CmdMoveObject2D(MDIParent parent, bool bCopy)
            : base(parent)
        {
            if (bCopy)
                mTextFunction = mMdiParent.StrMan.genRL.Kopieren;
            else
                mTextFunction = mMdiParent.StrMan.genRL.Verschieb;
            mTextStep1 = mMdiParent.StrMan.sel.Anf_Pt_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
            mbCopy = bCopy;
            ShowCurrendStatus();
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

                        if (mP2 != null)
                        {
                            // The preview offset is the raw vector from the start point to the
                            // cursor.
                            VecXY v = mP2 - mP1;

                            foreach (Obj2D obj in mChildView.graphics2D.TheBoxObjs)
                                mChildView.graphics2D.theRunningObjs.Add(obj.GetTransformedClone(v));
                        }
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

        protected override void FinishCommand(int iStep)
        {
            try
            {
                // Drops leading entries so that exactly one set of clones remains, the set the
                // mouse-move preview appended last.
                int cnt = mChildView.graphics2D.theRunningObjs.Count - mChildView.graphics2D.TheBoxObjs.Count;
                for (int j = 0; j != cnt; j++)
                    mChildView.graphics2D.theRunningObjs.RemoveAt(0);

                mVec = new VecXY(mP2.X - mP1.X, mP2.Y - mP1.Y);
                // The dialog gets the offset multiplied by mMasure and by 100; its edits come back
                // through RefreshPreview1 to RefreshPreview3.
                using (CopyComponentPlacingXYZDlg f = new CopyComponentPlacingXYZDlg(this, mVec.X * mGraphic.mMasure * 100, mVec.Y * mGraphic.mMasure * 100, mbCopy))
                {
                    f.ShowDialog();
                    // Not confirmed: the preview is removed and the command ends through the
                    // what-bar handler without any change.
                    if (f.isOK == false)
                    {
                        mChildView.ClearRunningObjs();
                        mChildView.RefreshRunnings();
                        mMdiParent.currentWhatbar.Whatbar_Click();
                        return;
                    }
                }

                UndoBaseObj uBase = new UndoBaseObj();
                if (mbCopy)
                    foreach (Obj2D obj in mChildView.graphics2D.theRunningObjs)
                    {
                        uBase.AddPartial(new UndoObj2D(null, eUndoTyp.Place, obj, mChildView.graphics2D.theExtObjs));
                        mChildView.graphics2D.theExtObjs.Add(obj);
                    }
                else
                {
                    int i = 0;
                    // Move: each original is paired with the clone at the same index, so only the
                    // first set is used.
                    foreach (Obj2D obj in mChildView.graphics2D.TheBoxObjs)
                    {
                        Obj2D o = mChildView.graphics2D.theRunningObjs[i++];
                        uBase.AddPartial(new UndoObj2D(obj, eUndoTyp.Replace, o, mChildView.graphics2D.thePartialObjs.Replace(obj, o)));
                    }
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

        public override void RefreshPreview1(double disX)
        {
            // Divides by mMasure to get back to point coordinates, then rebuilds the preview with
            // the same copy count.
            mVec.X = disX / mGraphic.mMasure;
            ShowRunningObjs(-1);
        }

        public override void RefreshPreview2(double disY)
        {
            mVec.Y = disY / mGraphic.mMasure;
            ShowRunningObjs(-1);
        }

        public override void RefreshPreview3(double cntCopy)
        {
            ShowRunningObjs((int)cntCopy);
        }

        /// <summary>
        /// A negative cntCopy keeps the current number of copies but recomputes them for a changed
        /// mVec; otherwise the preview grows or shrinks to cntCopy sets.
        /// </summary>
        void ShowRunningObjs(int cntCopy)
        {
            if (cntCopy < 0)
            {
                // The current copy count comes from the list size: 3 box objects and 6 entries
                // give 2 copies, rebuilt at mVec and 2·mVec.
                cntCopy = mChildView.graphics2D.theRunningObjs.Count / mChildView.graphics2D.TheBoxObjs.Count;
                mChildView.ClearRunningObjs();
                VecXY v = new VecXY();
                for (int i = 0; i != cntCopy; i++)
                {
                    v += mVec;
                    foreach (Obj2D obj in mChildView.graphics2D.TheBoxObjs)
                        mChildView.graphics2D.theRunningObjs.Add(obj.GetTransformedClone(v));
                }
            }
            else
            {
                int cntObjs = mChildView.graphics2D.theRunningObjs.Count / mChildView.graphics2D.TheBoxObjs.Count;
                if (cntObjs < cntCopy)
                {
                    VecXY v;
                    // Only missing sets are appended, set i at (i+1)·mVec, so existing clones stay
                    // as they are.
                    for (int i = cntObjs; i != cntCopy; i++)
                    {
                        v = mVec * (i + 1);
                        foreach (Obj2D obj in mChildView.graphics2D.TheBoxObjs)
                            mChildView.graphics2D.theRunningObjs.Add(obj.GetTransformedClone(v));
                    }
                }
                else
                {
                    // Number of entries to cut from the end: 3 objects, 4 copies and a cntCopy of
                    // 2 remove 6 entries.
                    cntObjs = mChildView.graphics2D.TheBoxObjs.Count * (cntObjs - cntCopy);
                    int cnt = mChildView.graphics2D.theRunningObjs.Count;
                    while (cntObjs-- > 0)
                        mChildView.graphics2D.theRunningObjs.RemoveAt(--cnt);
                }
            }
            mChildView.RefreshRunnings();
        }

    }//Class
}
