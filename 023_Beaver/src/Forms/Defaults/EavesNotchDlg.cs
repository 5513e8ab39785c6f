/*
 * Serializable eaves-notch defaults: integer codes for peg reference side and ARF, notch depth 2
 * and notch length 60.
 */
using System;
using System.Xml.Serialization;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class EavesNotchDlg
    {
        public int miPegRefSide;
        public int miARF;
        public double mdEavesNotchDepth = 2;
        public double mdEavesNotchLength = 60;

        public EavesNotchDlg()
        {
        }
    }
}
