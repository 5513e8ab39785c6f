/*
 * Global-namespace delegate type taking a solid model and a layer number.
 */
using BeaverDll.Common;
using BeaverDll.View3D;
using MaterialDlg;

public delegate void IsReadyToRefreshHandler(D3DSolidModel model, int currentLayer);
