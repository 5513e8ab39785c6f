/*
 * Draws a circle from a centre and a second point. The first click sets the centre. The second
 * click either opens the parameter dialog or finishes at once, depending on mbShowDlg. Mouse moves
 * go to the inherited OnMouseMove handler.
 */
using BeaverDll.Common;
using BeaverDll.View2D;
using DoubleEdit;
using System;
using System.Windows.Forms;

namespace Beaver.Commands
{
    public class CmdCreateCircle_CP : CmdCreateCircle2D
    {
        public CmdCreateCircle_CP(MDIParent parent) : base(parent)
        {
            mTextFunction = parent.StrMan.FindStringByKey("DrawCircle_CP");
            mTextStep1 = parent.StrMan.FindStringByKey("SetCenter");

            SetStep1();
        }

        public override void OnContainerClick(object sender, System.EventArgs e)
        {
            try
            {
                if (mMouseButtonMiddle)
                {
                    return;
                }

                // Right click steps back. Reaching step 0 resets the command.
                if (mMouseButtonRigth)
                {
                    switch (--mStep)
                    {
                        case 0:
                            ResetCommand();
                            break;

                        case 1:
                            ShowCurrendStatus();
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    switch (++mStep)
                    {
                        case 2:
                            ShowCurrendStatus();
                            break;

                        // Second point accepted. With mbShowDlg set, ShowParamDlg receives both
                        // points; otherwise the circle is created directly.
                        case 3:
                            if (mbShowDlg)
                            {
                                ShowParamDlg(mP1, mP2);
                            }
                            else
                            {
                                FinishCommand(1);
                            }
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(sender, e);
        }

        /// <summary>
        /// The function text always carries the F4-on or F4-off string, which reflects mbShowDlg.
        /// </summary>
        public override void ShowCurrendStatus()
        {
            if (mbShowDlg)
            {
                mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-on"));
            }
            else
            {
                mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-off"));
            }
            // Extra step text is appended in parentheses only when it is non-empty.
            if (mTextStepExt != null && mTextStepExt.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + " ( " + mTextStepExt + " )");
            }
            else
            {
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep));
            }
        }
    }
}
