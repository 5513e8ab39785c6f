/*
 * Delegate types spread across several namespaces, each fixing only a callback signature.
 * DialogClosedHandler sits in the global namespace, so callers need no using directive for it.
 */
using System.Collections.Generic;
//
using SeldeNia.HrbCommands;
using SeldeNia.HRBForms;
using BeaverDll.Common;
using BeaverDll.View3D;

public delegate void DialogClosedHandler(bool isOk);

namespace SeldeNia.HrbCommands
{
    public delegate void CmdFinishedHandler(List<VecXYZ> pnts);  
}

namespace SeldeNia.HRBForms
{
    public delegate void DoRefreshHandler2(double d);
}

namespace SeldeNia.HRBForms.Apertures
{
    public delegate void ToHighlightHandler(int idx);
}

namespace SeldeNia.HrbCommands.Create
{
    public delegate void RefreshCornerHandler(D3DSolidModel mModel);
}
