/*
 * Moves the first object of a layer list by a two-point vector. Step 1 takes the start point and
 * step 2 the target point. Meanwhile every boxed object is previewed, shifted by the target minus
 * the start. FinishCommand replaces the list's content with a translated copy and records a
 * Replace undo.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View2D;

using Beaver;
using Beaver.Undo;
using Beaver.Forms;

namespace Beaver.Commands
{
    public class CmdMoveBlockInfo : CmdCreateObj2D
    {
        private LayerObjects mObjs;

        public CmdMoveBlockInfo(MDIParent parent, LayerObjects objs) : base(parent)
        {
            mTextFunction = mMdiParent.StrMan.genRL.Verschieb;
            mTextStep1 = mMdiParent.StrMan.sel.Anf_Pt_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.Ziel_Pt_Sel;
            ShowCurrendStatus();
            mObjs = objs;
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                if (mChildView.IsBeingDragged || mMouseButtonRigth)
                    return; //kein RunningObj anzeigen

                mChildView.ClearRunningObjs();
                switch (mStep)
                {
                    case 1: GetRunningPoint1(); break;
                    case 2:
                        GetRunningPoint2();
                        if (mP2 != null)
                        {
                            // Example: start (1, 1) and cursor (4, 3) preview every boxed object
                            // shifted by (3, 2).
                            VecXY deltaP = mP2 - mP1;
                            foreach (Obj2D obj in mChildView.graphics2D.TheBoxObjs)
                            {
                                mChildView.graphics2D.theRunningObjs.Add(obj.GetTransformedClone(deltaP));
                            }
                        }
                        break;
                }
                mChildView.RefreshRunnings();
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        protected override void FinishCommand(int iStep)
        {
            try
            {
                UndoBaseObj undo = new UndoBaseObj();
                // Only the first entry is moved; Clear drops any other entries, so the list ends
                // up holding just the translated copy.
                Obj2D obj2d = mObjs[0];
                //aktuelle Objekt kopieren!
                mObjs.Clear();
                mObjs.Add(obj2d.TransCoordinates(Matrix43.Translation(mP2.X - mP1.X, mP2.Y - mP1.Y, 0), null));
                // The copy's material link is reset to -1.
                mObjs[0].mMaterialItem = -1;
                // The Replace undo pairs the original object with the copy now held in mObjs.
                undo.AddPartial(new UndoObj2D(obj2d, eUndoTyp.Replace, mObjs[0], mObjs));
                mMdiParent.AddUndo(undo);

                mMdiParent.CommandsClear();
                mChildView.ClearRunningObjs();
                // The boxes are cleared together with the preview, before the full refresh.
                mChildView.graphics2D.TheBoxObjs.Clear();
                mChildView.RefreshAll(false);
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }
    }
}
