/*
 * Holds a single integer radius setting that starts at -1.
 */
using System.Windows.Forms;

namespace Beaver.Forms.Defaults
{
    public class CatchSettingsDlg
    {
        public int mRadius = -1;

        public CatchSettingsDlg()
        {

        }
    }
}
