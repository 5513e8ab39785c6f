using System;
using System.Windows.Forms;

using BeaverDll.Common;
using BeaverDll;
using Beaver.Commands;
using Beaver.Forms;
using MCppLink;

using Array = System.Array;

namespace Beaver.Intern.Commands
{
    //--------------------------------------------------------------------------------
    /// <summary>
    /// Kommando zum Setzen eine Punktes über die Numerische Eingabe der XYZ Koordinaten.
    /// </summary>
    public class CmdHowPointNum : CmdHowBase
    {
        public CmdHowPointNum(CmdMdiBase parentCmd, eBoxTypes SelCompBoxTyp) : base(parentCmd)
        {
            mStep = 1;
            mSelCompBoxTyp = SelCompBoxTyp;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Pt-Tast-Eingbn");

            // The constructor runs the whole dialog step at once, so creating this object opens a
            // modal dialog.
            SetStepOne();
        }

        //------------------------------------------------------------------------------------------------

        private void SetStepOne()
        {
            ClearCurrentSelections();
            mStep = 1;
            SendStep(this);

            using (PlacingXYZDlg dlg = new PlacingXYZDlg(this, eXYZDlgTyp.koords))
            {
                dlg.ShowDialog();
                // On cancel no point is set, but the command is still stepped back below.
                if (!dlg.canceled)
                {
                    // The point goes to the current command taken from mMdiParent, not to this step's
                    // parent command.
                    CmdMdiBase box = mMdiParent.currentCommand;
                    // The dialog returns centimetres, so multiplying by 0.01 gives metres, for
                    // example 250 becomes 2.5. The plane normal is the Z axis through that point.
                    EqPlane plane = new EqPlane(dlg.NewDeltaCM * 0.01, new VecXYZ(0, 0, 1));
                    box.SetCurrentPoint(plane);
                }
            }

            // Immer erst vorhandenen Befehl Beenden, um den offenen Befehl freizgeben
            if (mMdiParent.ActiveChild is ChildViewBase)
            {
                ChildViewBase childView = (ChildViewBase)mMdiParent.ActiveChild;
                mMdiParent.SetOneCommandBack(childView);
            }

        }


    }
}
