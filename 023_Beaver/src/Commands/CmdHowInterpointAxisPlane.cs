using Beaver.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using WW.Cad.Model;

namespace Beaver.Commands
{
    /// <summary>
    /// Daten für die Kompontente Kraftschäftung an Achsen und flächen Messen
    /// </summary>
    public class CmdHowInterpointAxisPlane : CmdHowBase
    {
        /// <summary>
        /// Only the function and step texts are set here; the steps are left to CmdHowBase.
        /// </summary>
        public CmdHowInterpointAxisPlane(CmdMdiBase parentCmd) : base(parentCmd)
        {
            mTextFunction = mMdiParent.StrMan.com.Fun_Schn_Pt_AE;
            mTextStep1 = mMdiParent.StrMan.sel.Axe_Sel;
            mTextStep2 = mMdiParent.StrMan.sel.BundS_Sel;
        }
    }
}
