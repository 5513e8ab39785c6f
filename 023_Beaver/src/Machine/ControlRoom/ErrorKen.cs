/*
 * Holds negative integer error codes, -10 and -11, one for each of two planes.
 */
using System.Windows.Forms;
using BeaverDll.Common;
using WW.Cad.Model.Entities;
using WW.Cad.Model;

namespace Beaver.Machine.ControlRoom
{
    public class ErrorKen 
    {
        ////////////////////////////////////////
        // COMPOALONGCUTPLANE
        public const int COMPOALONGCUT_PLANE1_IS_NOT_INLINE = -10;
        public const int COMPOALONGCUT_PLANE2_IS_NOT_INLINE = -11;
    }
}
