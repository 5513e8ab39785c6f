/*
 * Declares one enum whose nine members are numbered zero to eight in declaration order.
 */
using System.Windows.Forms;
 
 
using MaterialDlg;
using BeaverDll.View3D;
using BeaverDll.Common;


namespace SeldeNia.HRBDefaults
{
    public enum eApertureForm { rectangle, rhomb, circle, arc, arcBottom, triangle, free, trapezLeft, trapezRight };

 
}
