/*
 * Serializable ridge lap settings: cut offset, drill diameter, step angle and a visibility flag.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class RidgeLapDlg
    {
        public double mdCutOffset;

        public double mdDrillDiam;

        public double mdStepAngle;

        public bool mbVisibleWork;
    }
}
