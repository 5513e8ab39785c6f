using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BeaverDll;
using MCppLink;
using BeaverDll.Common;


namespace Beaver.Forms.Defaults
{
  /// <summary>
  /// Serializable, so field names and types are part of the stored form.
  /// </summary>
  [Serializable]
  public class TannerPunchDlg 
  {
    public double mdDeepDiameter;         // [dim] depth
    public double mdDeepDepth;            // [dim] widthHor          
    public int miARF;                     // 1, 2
    public double mdDepth1         = 1.5; // [dim] fAnzLoch1
    public double mdDepth2         = 1.5; // [dim] fAnzLoch2
    public double mdLength         = 25;  // [dim] Laenge_li
    public double mdBoreDiameter   = 1.6; // [dim] Bohrdurchmesser
    /// <summary>
    /// With mbBoringsAuto true, the count and spacing are meant to be found automatically rather
    /// than taken from these fields.
    /// </summary>
    public int miCntBorings        = 1;   // [dim] 
    public double mdDisBoring      = 5;   // [dim] 
    public bool mbBoringsAuto      = true;   // [dim] 
   } // END OF CLASS
} // END OF NAMESPACE
