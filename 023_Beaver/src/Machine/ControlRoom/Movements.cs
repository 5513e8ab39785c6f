/*
 * Defines distinct integer codes 1, 2 and 3 for three movement kinds.
 */
using System.Windows.Forms;
using BeaverDll.Common;

namespace Beaver.Machine.ControlRoom
{
    public class Movements 
    {
        public const int TRANSLATION = 1;
        public const int ROTATION = 2;
        public const int MIRROW = 3;
    }
}
