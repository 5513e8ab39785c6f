/*
 * Holds one flag, mDontShowHintNextTime, which starts false.
 */
namespace Beaver.Forms.Defaults
{
    public class BlockedCommandHintDlg
    {
        public bool mDontShowHintNextTime = false;

        public BlockedCommandHintDlg()
        {
        }

    }
}
