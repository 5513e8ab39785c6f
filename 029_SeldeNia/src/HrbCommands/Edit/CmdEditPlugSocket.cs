/*
 * Lets the user pick a component inside an HRB wall and opens InsertPlugSocketDlg for its ancestor
 * with machine number 80232. In step 1 the pick filter admits machine numbers 12000 and 12001, and
 * the component under the cursor is highlighted on mouse move. A click runs SetSecondStep, which
 * finds the wall and the ancestor, shows the dialog modally, clears the highlights and calls
 * SetFirstStep to wait for the next pick.
 */
using System;
using BeaverDll.View3D;
using MCppLink;
using BeaverDll.Common;
using SeldeNia.HRBForms.Edit;
using System.Windows.Forms;

namespace SeldeNia.HrbCommands.Edit
{
    class CmdEditPlugSocket : CommandBase
    {
        private D3DSolidModel mModel;
        private CommonHRB.TimberFinderFromTree mTf;
        private int mOldCompoId = -1;

        internal CmdEditPlugSocket(Plugin plugin, string cmdText)
            : base(plugin)
        {
            mCommandText = cmdText;
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelPlug");
            SetFirstStep();
            // mModel is assigned after SetFirstStep, which works on Raltalia.ViewModell directly.
            mModel = mPlugInHRB.Raltalia.ViewModell;
        }

        internal override void SetFirstStep()
        {
            mCmdStep = 1;
            ShowCommandAndStatus();

            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter =
                new intCollection();
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(12001);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mPickFilter.Add(12000);
            mPlugInHRB.Raltalia.ViewModell.mParameter.mUnPickFilter = null;
            mOldCompoId = -1;
            // The tree finder is created only once and is reused for later picks.
            if (mTf == null)
                mTf = new SeldeNia.CommonHRB.TimberFinderFromTree(
                    mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
        }

        internal override void SetSecondStep()
        {
            try
            {
                if (mPlugInHRB.Raltalia.currentPickedObj == null) return;
                PickParameter currPickObj = mPlugInHRB.Raltalia.currentPickedObj;
                int id = currPickObj.mCurrentTreeID;
                // wallId is a separate copy because FindHRBWallFromPickedID overwrites its
                // argument, so id stays the picked ID for the ancestor search.
                int wallId = id;
                if (!mTf.FindHRBWallFromPickedID(ref wallId))
                    return;
                NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                // A pick with no ancestor of machine number 80232 returns silently and leaves step
                // 1 active.
                if (tree.NODE_FindParent(id, 80232) == -1) return;
                id = tree.NODE_FindParent(id, 80232);

                InsertPlugSocketDlg plugDlg = (new InsertPlugSocketDlg(
                    mPlugInHRB, id, mCommandText));
                // ShowDialog blocks, so highlights are cleared and picking restarts only after the
                // dialog closes.
                plugDlg.ShowDialog();

                //Highlight löschen
                mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                mPlugInHRB.Raltalia.ClearRunningsFromPlugin();

                SetFirstStep();
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        internal override void OnClick_Window(object sender, System.EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1: SetSecondStep(); return;
                default: break;
            }
            SetStepsBack(40);
        }

        /// <summary>
        /// Right-click in step 1 resets the pick filter and the stored component ID.
        /// </summary>
        internal override void OnRightClick_Window()
        {
            switch (mCmdStep)
            {
                case 1: SetFirstStep(); return;
                default: break;
            }
        }

        internal override void OnMouseMove_Window(
            object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                //Tüftel Box im Raltalia löschen
                mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                switch (mCmdStep)
                {
                    case 1:
                        if (mPlugInHRB.Raltalia.currentPickedObj != null)
                            HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj
                                , ref mOldCompoId);
                        break;
                    default: break;
                }
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        /// <summary>
        /// Only components with an ancestor of machine number 41010 are highlighted; any other pick
        /// is treated like an empty pick and only refreshes the boxes. A highlight is drawn when
        /// the ID differs from oldCompoID.
        /// </summary>
        internal override bool HighligthTheWall(PickParameter CurrPickObj, 
            ref int oldCompoID)
        {
            try
            {
                if (CurrPickObj != null)
                {
                    int id = CurrPickObj.mCurrentTreeID;
                    VecXYZ pickPos = CurrPickObj.mCurModelPoint;

                    if (mPlugInHRB.Raltalia.getNCTreeStruct.NODE_FindParent(
                        id, 41010) < 0) id = -1;
                    if (id < 0 || pickPos == null)
                    {
                        RefreshRaltaLiaBoxes();
                        return false;
                    }
                    if (id != oldCompoID)
                    {
                        HighlightComponent(
                            BeaverDll.eBoxTypes.TransparetBoxMitKantenOhneBodenHell,
                            pickPos, id);
                        RefreshRaltaLiaBoxes();
                        DeleteRaltaLiaBoxes(id);
                        return true;
                    }
                    oldCompoID = id;
                }
                return false;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
                return false;
            }
        }
    }
}
