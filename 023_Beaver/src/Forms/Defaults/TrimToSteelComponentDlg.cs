using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


namespace Beaver.Forms.Defaults
{
  public class TrimComponentDlg
  {
    public double mdZugabe;
    public bool mbAddCut;
  }


  // Für die Anpaßdialoge für die Messer A bis D
  [Serializable]
  public class TrimToSteelCompDlg 
  {
    public double mdDistToBar = 1.0;
    public double mdDistToFlaTop = 0.5;
    public double mdDistToFlaBot = 0.5;
    public double mdDistToFlansh = 0.5;
    public double mdDistToRadius = 0.5;
  }

} // END OF NAMESPACE
