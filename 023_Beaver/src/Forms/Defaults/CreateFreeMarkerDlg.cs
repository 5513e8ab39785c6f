/*
 * Serializable holder of a notch flag, off by default, and a notch depth starting at zero.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class CreateFreeMarkerDlg
    {
        public bool mbDesignNotch = false;
        public double mdDepthNotch = 0;

        public CreateFreeMarkerDlg()
        { 
        
        }
    }
}
