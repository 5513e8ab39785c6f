/*
 * Shows a dialog for two view angles in degrees, about Z and about X. On load, if the active child
 * is a 3D view, it asks whether to take over that view's current direction; its answer decides
 * whether the boxes show the converted view angles, the stored ones, or whether the dialog closes
 * at once. The static fields keep the last confirmed values for the next opening, and EndOK writes
 * the entries back to them.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Beaver.Forms.Generell
{
    public partial class CreatePerspectiveDlg : BeaverBaseForm
    {

        /// <summary>
        /// Static, so these degree values outlive each dialog instance and become the defaults next
        /// time it opens.
        /// </summary>
        public static double mdAnZ = 30.0;
        public static double mdAnX = 30.0;
        public CreatePerspectiveDlg(MDIParent parent)
            : base(parent)
        {
            InitializeComponent();
        }

        #region (Fenstermethoden)

        private void CreatePerspectiveDlg_Load(object sender, EventArgs e)
        {
            // Turns off the two standard buttons that the designer code sets visible.
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;

            ChildView3D childView = mMdiParent.ActiveChild as ChildView3D;
            if (null != childView)
            {
                BeaverDll.Common.VisualAngles va = childView.GetVisualAngles();

                string caption = mMdiParent.StrMan.FindStringByKey("Perspektive");
                // Yes copies the view's direction, No keeps the stored angles, and any other
                // result closes the dialog before the boxes are filled.
                switch (MessageBoxEx.Show(mMdiParent.StrMan.FindStringByKey("Blickricht-Uebernimm"), caption, MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.No:
                        break;

                    case DialogResult.Yes:
                        // Radians become degrees rounded to three places, with the Z sign flipped:
                        // rotZ = π/2 gives -90.
                        mdAnZ = System.Math.Round(va.rotZ * -180.0 / System.Math.PI, 3);
                        mdAnX = System.Math.Round(va.rotX * 180.0 / System.Math.PI, 3);
                        // Brings each angle into the range -360 to 360; for example 450 becomes
                        // 90.
                        while (mdAnZ > 360.0)
                            mdAnZ -= 360.0;
                        while (mdAnZ < -360.0)
                            mdAnZ += 360.0;

                        while (mdAnX > 360.0)
                            mdAnX -= 360.0;
                        while (mdAnX < -360.0)
                            mdAnX += 360.0;
                        break;

                    default:
                        Close();
                        return;
                }
            }

            dbAnX.dValue = mdAnX;
            dbAnZ.dValue = mdAnZ;
        }
        /// <summary>
        /// Saves the entered angles as the next defaults; returning true accepts the dialog.
        /// </summary>
        protected override bool EndOK()
        {
            mdAnX = dbAnX.dValue;
            mdAnZ = dbAnZ.dValue;
            return true;
        }

        public double angleX
        {
            get
            {
                return dbAnX.dValue;
            }
        }

        public double angleZ
        {
            get
            {
                return dbAnZ.dValue;
            }
        }

        #endregion
    }
}
