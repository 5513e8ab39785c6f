using System.Windows.Forms;

using BeaverDll.Common;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Generell {
	/// <summary>
	/// Summary description for InfoTwoPoints.
	/// </summary>
	public class CmdInfoTwoPoints : CmdMdiBase {
		protected BeaverDll.Forms.InfoTwoPoints mInfoTwoPointsDlg;

		public CmdInfoTwoPoints(MDIParent parent) : base(parent) {
			this.mTextFunction = mMdiParent.StrMan.com.Fun_Mess;
			SetStepOne();
		}

		/// <summary>
		/// step1 : click on the first point
		/// </summary>
		protected virtual void SetStepOne() {
			HowCommandStart = new CmdHowSelectPoint(this, true, false);
		}

		/// <summary>
		/// A right click closes an open dialog and restarts picking; with no dialog it leaves the
		/// command.
		/// </summary>
		public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs) {
			// see if esc or completed
			if (cmdArgs.isMouseButtonRigth) {
				if (mInfoTwoPointsDlg != null && !mInfoTwoPointsDlg.IsDisposed) {
					mInfoTwoPointsDlg.Close();
					SetStepOne();
				}
				else {
					mMdiParent.ResetRaltaliaSurface();
				}
				return;
			}
			ShowInfoPointsDlg(mSelPoint1, mSelPoint2);
			SetStepOne();
		}

		/// <summary>
		/// Show the information in a dlg
		/// </summary>
		/// <param name="P1">first point of the coordinate system</param>
		/// <param name="P2">second point</param>
		public void ShowInfoPointsDlg(VecXYZ P1, VecXYZ P2) {
			// is there an open dialog already?
			if (mInfoTwoPointsDlg == null || mInfoTwoPointsDlg.IsDisposed) {
				// The dialog is created once and then reused: later measurements only update its
				// two points.
				mInfoTwoPointsDlg = new BeaverDll.Forms.InfoTwoPoints(P1, P2, mMdiParent.GetLengthFactor(mMdiParent.mProject.defaultValues.mSelectLengthUnitDlg.mLengthUnitIn));
				mInfoTwoPointsDlg.Show();
				return;
			}

			mInfoTwoPointsDlg.point1 = P1;
			mInfoTwoPointsDlg.point2 = P2;
			return;
		}
        
        /// <summary>
        /// Closes the dialog when the command is cleared so it does not outlive the command.
        /// </summary>
        public override void OnSendClearCommands() {
            if (this.mInfoTwoPointsDlg != null) {
                this.mInfoTwoPointsDlg.Close();
            }
        }
    }
}
