/*
 * Lets the user pick one element in the 3D model and opens a 2D area view for it. The constructor
 * sets the status texts and calls SetStep1, which installs a click selection and a pick filter of
 * allowed machine numbers. When a pick comes back, OnCmdComeBack works out which tree node the
 * view is built on and then either ends the command or re-arms the selection.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View2D;
using DevComponents.DotNetBar;

namespace Beaver.Commands.Generell
{
    public class CmdAreaView : CmdMdiBase
    {
        public CmdAreaView(MDIParent parent) : base(parent)
        {
            mTextFunction = parent.btnNewAreaView.Text;
            mTextStep1 = parent.StrMan.sel.BauT_Ausw;
            SetStep1();
        }

        private void SetStep1()
        {
            try
            {
                // The pick filter is replaced by a fresh collection on every call, so a repeated
                // SetStep1 never piles up entries from an earlier run.
                HowCommandStart = new CmdHowSelectOnClick(this, eBoxTypes.Junction, 1, false, true);

                //Erlaubte Objekttypen im HowSelect
                mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10502);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(83010);

                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80469);

                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80512);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10503);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10504);

                // Zapfen Zapfenloch Gruppe
                for (int i = 80400; i < 80450; i++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);

                // This loop and the one above use exclusive upper bounds, so they add 80400 to
                // 80449 and 80460 to 80464. The two loops below are inclusive and add 40001 to
                // 40008 and 90001 to 90005.
                for (int i = 80460; i < 80465; i++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);

                for (int i = 40001; i <= 40008; i++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);

                for (int i = 90001; i <= 90005; i++)
                    mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);


                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10514);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10511);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10512);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10513);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                // Any click other than a right click opens the view, while a right click only
                // calls ResetRaltaliaSurface.
                if (!cmdArgs.isMouseButtonRigth)
                {
                    // id first holds the picked node's machine number and is then reused as the
                    // tree node the view opens on. For 10503 and 80512 it becomes the ancestor
                    // that NODE_FindParent finds with 83010 or 80513, and any other pick uses the
                    // picked node itself.
                    int id = mMdiParent.NcTree.NODE_GetMachineNumber(cmdArgs.mCurrentTreeID);
                    if (id == 10503)
                        id = mMdiParent.NcTree.NODE_FindParent(cmdArgs.mCurrentTreeID, 83010);
                    else if (id == 80512)
                        id = mMdiParent.NcTree.NODE_FindParent(cmdArgs.mCurrentTreeID, 80513);
                    else
                        id = cmdArgs.mCurrentTreeID;

                    // On success all commands are cleared. On failure SetStep1 rebuilds the
                    // selection and pick filter, so the user can pick another element instead of
                    // the command ending.
                    if (mMdiParent.view.Open2DAreaView(mMdiParent.mProject.PrinterDefaults.Clone(), null, id, true, true))
                        mMdiParent.CommandsClear();
                    else
                        SetStep1();
                }
                else
                {
                    mMdiParent.ResetRaltaliaSurface();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}
